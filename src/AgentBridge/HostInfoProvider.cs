/*
 * Builds the HostInfoDto describing the running Rhino session, filling document fields from the
 * active document and using UnitNames, EarthAnchorService and SessionService for units, anchor and
 * session data.
 */
using System.Collections.Generic;
using System.Linq;
using Rhino;
using VelreLix.Rhino;
using VelreLix.Rhino.Bridge;
using Localization;

namespace AgentBridge;

public static class HostInfoProvider
{
    // 汇总宿主信息：Rhino 版本、插件版本、当前文件名、模型单位、地理锚点、
    // 选中对象数、对象总数与图层列表（按 FullPath）；无文档时取默认值。
    public static HostInfoDto GetHostInfo()
    {
        var doc = RhinoDoc.ActiveDoc;

        var layers = new List<LayerInfoDto>();
        var selCount = 0;
        var totalCount = 0;
        string? fileName = null;
        // Same string UnitNames returns for UnitSystem.None, so no document reports as unitless.
        var modelUnit = StringTable.ba();
        EarthAnchorDto? anchor = null;

        if (doc is not null)
        {
            // A blank document name is reported as null.
            fileName = string.IsNullOrWhiteSpace(doc.Name) ? null : doc.Name;
            modelUnit = UnitNames.UnitName(doc.ModelUnitSystem);
            // Lights and grips are left out of the selection count.
            selCount = doc.Objects.GetSelectedObjects(includeLights: false, includeGrips: false).Count();
            totalCount = doc.Objects.Count;

            foreach (var lyr in doc.Layers)
            {
                // Deleted layers remain in the table and are skipped.
                if (lyr.IsDeleted) continue;
                // Color is the StringTable.bB() prefix followed by R, G and B, each formatted with
                // StringTable.bb().
                layers.Add(new LayerInfoDto(
                    lyr.FullPath,
                    lyr.IsVisible,
                    StringTable.bB()
                    + lyr.Color.R.ToString(StringTable.bb())
                    + lyr.Color.G.ToString(StringTable.bb())
                    + lyr.Color.B.ToString(StringTable.bb())));
            }

            anchor = EarthAnchorService.ReadEarthAnchor(doc);
        }

        return new HostInfoDto(
            5,
            RhinoApp.Version.ToString(),
            VelreLixRhinoPlugin.GetVersionString(),
            fileName,
            modelUnit,
            anchor,
            selCount,
            totalCount,
            layers,
            SessionService.CreateSessionDto(),
            LegendDefaults.Names);
    }
}
