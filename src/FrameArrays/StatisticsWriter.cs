/*
 * Computes summary measurements for an export session and writes them into the session's metrics
 * JSON, converted from model units back to metres. The constructor fixes the scale and tolerance
 * once; WriteStatistics then sums area, solid volume, curve length and the overall bounding box
 * over all entries, records per-step counts and kinds, copies the context's observed extremes and
 * rebuilds the tag lists grouped by title.
 */
#nullable enable
using System.Text.Json.Nodes;
using Rhino;
using Rhino.DocObjects;
using Rhino.Geometry;
using App.Validation;
using Resources;

namespace FrameArrays;

/// <summary>Rhino-backend med dokumentets enhedsskala og tolerance.</summary>
public sealed class StatisticsWriter
{
    readonly RhinoDoc document;
    readonly double unitScale;
    readonly double tolerance;
    readonly Func<Guid, RhinoObject?> findObject;

    public StatisticsWriter(RhinoDoc doc, Func<Guid, RhinoObject?>? find = null)
    {
        document = doc;
        // Model units per metre, so a millimetre model gives 1000.
        unitScale = RhinoMath.UnitScale(UnitSystem.Meters, doc.ModelUnitSystem);
        // Ugyldig skala (NaN/0) falder tilbage til 1:1.
        if (unitScale <= 0 || double.IsNaN(unitScale))
            unitScale = 1.0;

        // Modellens absolutte tolerance; ≤ 0 falder tilbage til 0,001.
        tolerance = doc.ModelAbsoluteTolerance > 0 ? doc.ModelAbsoluteTolerance : 0.001;
        // Object lookup can be supplied by the caller; it defaults to the document's own id
        // search.
        findObject = find ?? (id => doc.Objects.FindId(id));
    }

    public double UnitScale => unitScale;
    public double Tolerance => tolerance;

    void WriteStatistics(FrameDefinition def, ExportSession result, Dictionary<string, ExportBatch> values, ScaleContext ctx)
    {
        JsonObject a = result.Metrics.Document;

        var area = 0.0;
        var volume = 0.0;
        var length = 0.0;
        var box = BoundingBox.Empty;

        foreach (ExportEntry item in result.Entries)
        {
            BoundingBox bb = item.Shape.GetBoundingBox(accurate: true);
            // Invalid boxes are skipped, so an empty session leaves the box invalid.
            if (bb.IsValid) box.Union(bb);

            switch (item.Shape)
            {
                case Brep b:
                    AreaMassProperties? am = AreaMassProperties.Compute(b, true, false, false, false);
                    if (am is not null) area += am.Area;
                    // Area is summed for every Brep, but volume only for closed solids.
                    if (!b.IsSolid) break;
                    VolumeMassProperties? vm = VolumeMassProperties.Compute(b, true, false, false, false);
                    // Abs keeps the total positive even when a solid reports a negative volume.
                    if (vm is not null) volume += Math.Abs(vm.Volume);
                    break;
                case Curve c:
                    length += c.GetLength();
                    break;
            }
        }

        result.Bounds = box;
        // Area divides by the scale squared and volume by its cube; in a millimetre model,
        // 2,000,000 of area becomes 2.
        double toUser = 1.0 / unitScale;

        a[StringTable.GetCachedString39()] = result.Entries.Count;
        a[StringTable.GetCachedString40()] = Math.Round(area * toUser * toUser, 4);
        a[StringTable.GetCachedString41()] = Math.Round(volume * toUser * toUser * toUser, 4);
        a[StringTable.GetCachedString42()] = Math.Round(length * toUser, 4);

        // Dimensions are written only when at least one entry had a valid box.
        if (box.IsValid)
        {
            a[StringTable.GetCachedString43()] = Math.Round((box.Max.X - box.Min.X) * toUser, 4);
            a[StringTable.GetCachedString44()] = Math.Round((box.Max.Y - box.Min.Y) * toUser, 4);
            a[StringTable.GetCachedString45()] = Math.Round((box.Max.Z - box.Min.Z) * toUser, 4);
        }

        var choices = new JsonObject();
        foreach (ComponentDefinition param in def.Steps())
        {
            // Steps without a batch in values are left out of the choices object.
            if (!values.TryGetValue(param.Id(), out ExportBatch? v)) continue;
            choices[param.Id()] = new JsonObject
            {
                [StringTable.GetCachedString39()] = v.IsFrameBatch ? v.Frames.Count : v.Geometry.Count,
                [StringTable.GetCachedString46()] = v.Kind,
            };
        }
        a[StringTable.GetCachedString47()] = choices;

        // NaN = ingen observeret værdi.
        if (!double.IsNaN(ctx.maxLength)) a[StringTable.GetCachedString48()] = Math.Round(ctx.maxLength, 4);
        if (!double.IsNaN(ctx.minLength)) a[StringTable.GetCachedString49()] = Math.Round(ctx.minLength, 4);

        // Groups are cleared first so titles from an earlier run do not linger; each title maps to
        // its entries' tags in entry order.
        result.Metrics.Groups.Clear();
        foreach (IGrouping<string, ExportEntry> group in result.Entries.GroupBy(entry => entry.Title))
            result.Metrics.Groups[group.Key] = group.Select(entry => entry.Tag).ToList();
    }
}
