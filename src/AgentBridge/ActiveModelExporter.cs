namespace AgentBridge;

using System.Text.Json;
using VelreLix.Rhino.Bridge;
using Rhino;

/// <summary>
/// Export of the active document as a .3dm payload.
/// </summary>
public static class ActiveModelExporter
{
    /// <summary>
    /// Writes the active doc's layers and (selected or all) objects into a .3dm file
    /// and returns it base64-encoded together with the document name and unit system.
    /// </summary>
    public static ActiveModelDto ExportActiveModel(bool selectionOnly)
    {
        var doc = RhinoDoc.ActiveDoc ?? throw new InvalidOperationException("No active Rhino document.");

        // Build a single .3dm file containing the doc's layers + (selected or all) objects.
        var file = new Rhino.FileIO.File3dm();
        file.Settings.ModelUnitSystem = doc.ModelUnitSystem;

        var layerRemap = new Dictionary<int, int>();
        foreach (var layer in doc.Layers)
        {
            if (layer.IsDeleted) continue;
            var copy = new Rhino.DocObjects.Layer
            {
                Name = layer.Name,
                Id = layer.Id,
                ParentLayerId = layer.ParentLayerId,
                Color = layer.Color,
                PlotColor = layer.PlotColor,
                PlotWeight = layer.PlotWeight,
                IsVisible = layer.IsVisible,
                IsLocked = layer.IsLocked
            };
            // The index a layer receives in the file is its position in AllLayers, recorded before
            // it is added.
            var newIndex = file.AllLayers.Count;
            file.AllLayers.Add(copy);
            // Maps document layer index to file layer index, because deleted layers leave gaps in
            // the document's numbering.
            layerRemap[layer.Index] = newIndex;
        }

        var sourceObjects = selectionOnly
            ? doc.Objects.GetSelectedObjects(includeLights: false, includeGrips: false)
            : doc.Objects;

        var addedCount = 0;
        foreach (var ro in sourceObjects)
        {
            if (ro?.Geometry is not Rhino.Geometry.GeometryBase geo) continue;

            var attrs = ro.Attributes.Duplicate();
            // Objects whose layer was not copied go to file layer 0.
            attrs.LayerIndex = layerRemap.TryGetValue(attrs.LayerIndex, out var newIdx) ? newIdx : 0;
            file.Objects.Add(geo, attrs);
            addedCount++;
        }

        // Refuses to return an empty file, whether nothing was selected or the document has no
        // geometry.
        if (addedCount == 0)
        {
            throw new InvalidOperationException(
                selectionOnly
                    ? "No objects selected in Rhino."
                    : "No geometry found in the active Rhino document.");
        }

        // Written in version 7 format.
        var blob = file.ToByteArray(new Rhino.FileIO.File3dmWriteOptions { Version = 7 });
        var name = string.IsNullOrWhiteSpace(doc.Name) ? "rhino-active-model" : doc.Name;

        return new ActiveModelDto(
            Convert.ToBase64String(blob),
            name,
            UnitNames.UnitName(doc.ModelUnitSystem));
    }
}
