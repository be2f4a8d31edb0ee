/*
 * Builds a JSON summary of document objects looked up by id, skipping ids that are not found. Each
 * object is classified, labelled with a running count per kind and measured in metres using the
 * model unit scale. Breps also get an area, a volume when solid, and up to twelve planar faces
 * with a normal, a compass orientation and a size. ToText serializes the result, and ParseNameSet
 * reads its item ids back.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Text.Json.Nodes;
using Rhino;
using Rhino.Geometry;
namespace FrameArrays;
public static class SummaryBuilder
{
    static readonly string[] CompassPoints = { "N", "NE", "E", "SE", "S", "SW", "W", "NW" };
    public static JsonObject Summarize(RhinoDoc doc, IEnumerable<Guid> ids)
    {
        // For millimetre models s is 0.001. A non-positive or NaN scale falls back to 1, which
        // leaves values in model units.
        double s = RhinoMath.UnitScale(doc.ModelUnitSystem, UnitSystem.Meters); if (s <= 0 || double.IsNaN(s)) s = 1;
        var list = new JsonArray();
        var types = new Dictionary<string, int>();
        foreach (var id in ids)
        {
            var obj = doc.Objects.FindId(id); if (obj is null) continue;
            var g = obj.Geometry;
            // Extrusions and surfaces become breps so they share the area and face code below.
            Brep? b = g as Brep ?? (g as Extrusion)?.ToBrep(true) ?? (g as Surface)?.ToBrep();
            // Curves and meshes are tested first, and solid is tested before single-face, so a
            // closed one-face brep counts as solid.
            var kind = g is Curve ? "curve" : g is Mesh ? "mesh" : (b is not null && b.IsSolid) ? "solid" : (b is not null && b.Faces.Count == 1) ? "single-face" : b is not null ? "surface" : "other";
            // The counter feeds labels such as "solid #2".
            types[kind] = types.GetValueOrDefault(kind) + 1;
            BoundingBox bb = g.GetBoundingBox(true);
            // Mesh and other kinds get an empty type. The layer is empty when its index is out of
            // range.
            JsonObject o = new() { ["label"] = kind + " #" + types[kind], ["id"] = id.ToString(), ["type"] = kind switch { "curve" => "curve", "solid" => "solid", "single-face" => "single-face", "surface" => "surface", _ => "" }, ["source"] = g.ObjectType.ToString(), ["layer"] = obj.Attributes.LayerIndex >= 0 && obj.Attributes.LayerIndex < doc.Layers.Count ? doc.Layers[obj.Attributes.LayerIndex].FullPath : "", ["object_name"] = obj.Name ?? "", ["bbox"] = new JsonObject { ["dx"] = Round((bb.Max.X - bb.Min.X) * s), ["dy"] = Round((bb.Max.Y - bb.Min.Y) * s), ["dz"] = Round((bb.Max.Z - bb.Min.Z) * s), ["z_min"] = Round(bb.Min.Z * s) } };
            if (g is Curve c)
            {
                o["length_m"] = Round(c.GetLength() * s); o["closed"] = c.IsClosed; o["planar"] = c.IsPlanar(doc.ModelAbsoluteTolerance * 10);
            }
            if (b is not null)
            {
                // Area scales by s squared and volume by s cubed; Abs keeps the volume
                // non-negative.
                var am = AreaMassProperties.Compute(b, true, false, false, false); if (am is not null) o["area_m2"] = Round(am.Area * s * s);
                if (b.IsSolid) { var vm = VolumeMassProperties.Compute(b, true, false, false, false); if (vm is not null) o["volume_m3"] = Round(Math.Abs(vm.Volume) * s * s * s); }
                var faces = new JsonArray();
                foreach (var f in b.Faces)
                {
                    // Non-planar faces are skipped and do not count toward the twelve.
                    if (f.TryGetPlane(out Plane pl, doc.ModelAbsoluteTolerance * 10))
                    {
                        // The normal is flipped when the face is reversed, so it follows the
                        // face's own orientation.
                        var n = pl.Normal; if (f.OrientationIsReversed) n.Reverse(); n.Unitize();
                        BoundingBox fb = f.GetBoundingBox(true);
                        // Faces with |nZ| > 0.99 are up or down. Otherwise the azimuth is measured
                        // from +Y toward +X and binned in 45-degree sectors: normal (1,0,0) gives
                        // 90, plus 22.5 is 112.5, divided by 45 is 2, so "E". Horizontal faces
                        // report X and Y extents; others report their larger horizontal extent and
                        // their height.
                        JsonObject jo = new() { ["normal"] = new JsonArray { Round(n.X), Round(n.Y), Round(n.Z) }, ["orientation"] = Math.Abs(n.Z) > 0.99 ? (n.Z > 0 ? "up" : "down") : CompassPoints[(int)(((Math.Atan2(n.X, n.Y) * 180 / Math.PI + 360) % 360 + 22.5) % 360 / 45)], ["size_m"] = Math.Abs(n.Z) > 0.99 ? new JsonArray { Round((fb.Max.X - fb.Min.X) * s), Round((fb.Max.Y - fb.Min.Y) * s) } : new JsonArray { Round(Math.Max(fb.Max.X - fb.Min.X, fb.Max.Y - fb.Min.Y) * s), Round((fb.Max.Z - fb.Min.Z) * s) } };
                        var fam = AreaMassProperties.Compute(f.DuplicateFace(false), true, false, false, false); if (fam is not null) jo["area_m2"] = Round(fam.Area * s * s);
                        faces.Add(jo); if (faces.Count >= 12) break;
                    }
                }
                o["faces"] = faces;
            }
            list.Add(o);
        }
        return new JsonObject { ["units"] = doc.ModelUnitSystem.ToString(), ["object_count"] = list.Count, ["items"] = list, ["mass_properties"] = "approximate" };
    }
    public static string ToText(JsonObject summary) => summary.ToJsonString();
    public static HashSet<string> ParseNameSet(JsonObject summary)
    {
        // Expects every item to carry a string id; a summary without items gives an empty set.
        var items = summary["items"] as JsonArray ?? new(); return items.Select(n => n!["id"]!.GetValue<string>()).ToHashSet(StringComparer.OrdinalIgnoreCase);
    }
    /// <summary>
    /// Three decimals is millimetre precision for values in metres.
    /// </summary>
    static double Round(double v) => Math.Round(v, 3);
}
