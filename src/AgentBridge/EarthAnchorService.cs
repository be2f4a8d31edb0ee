/*
 * Moves the document's Earth anchor between Rhino and DTO or JSON form: ReadEarthAnchor reports
 * latitude, longitude, rotation and elevation, and ApplyEarthAnchor overwrites them from a JSON
 * payload. Rotation in degrees is stored as a model north vector (sin θ, cos θ, 0), and
 * NorthToRotation inverts it, so a written value reads back normalized to [0, 360).
 */
using System;
using System.Text.Json;
using VelreLix.Rhino;
using VelreLix.Rhino.Bridge;
using Localization;
using Rhino;
using Rhino.DocObjects;
using Rhino.Geometry;

namespace AgentBridge;

public static class EarthAnchorService
{
    /// <summary><see cref="EarthAnchorDto" /> — GIS / 地理锚点同步。</summary>
    public static EarthAnchorDto? ReadEarthAnchor(RhinoDoc doc)
    {
        var anchor = doc.EarthAnchorPoint;
        // No anchor, or one without an Earth location, reports null rather than zeros.
        if (anchor is null || !anchor.EarthLocationIsSet()) return null;
        return new EarthAnchorDto(
            anchor.EarthBasepointLatitude,
            anchor.EarthBasepointLongitude,
            NorthToRotation(anchor.ModelNorth),
            anchor.EarthBasepointElevation);
    }

    /// <summary>强制覆盖当前文档的锚点设置。</summary>
    public static object? ApplyEarthAnchor(JsonElement payload)
    {
        var doc = RhinoDoc.ActiveDoc;
        if (doc is null)
            throw new InvalidOperationException(StringTable.BC());
        if (payload.ValueKind != JsonValueKind.Object)
            throw new InvalidOperationException(StringTable.BO());

        // Latitude and longitude are required: GetProperty throws KeyNotFoundException when absent
        // and GetDouble throws on a non-number; rotation and elevation default to 0.
        var lat = payload.GetProperty(StringTable.Bo()).GetDouble();
        var lon = payload.GetProperty(StringTable.BP()).GetDouble();
        var rotation = payload.TryGetProperty(StringTable.Bp(), out var r)
                       && r.ValueKind == JsonValueKind.Number
            ? r.GetDouble()
            : 0.0;
        var elevation = payload.TryGetProperty(StringTable.BQ(), out var e)
                        && e.ValueKind == JsonValueKind.Number
            ? e.GetDouble()
            : 0.0;

        var basePoint = Point3d.Origin;
        // Taken only from an array of exactly three numbers; anything else keeps the origin.
        if (payload.TryGetProperty(StringTable.Bq(), out var bp)
            && bp.ValueKind == JsonValueKind.Array
            && bp.GetArrayLength() == 3)
        {
            basePoint = new Point3d(
                bp[0].GetDouble(),
                bp[1].GetDouble(),
                bp[2].GetDouble());
        }

        // The anchor is edited and then assigned back, and that assignment is what stores the
        // change.
        var anchor = doc.EarthAnchorPoint ?? new EarthAnchorPoint();
        anchor.EarthBasepointLatitude = lat;
        anchor.EarthBasepointLongitude = lon;
        anchor.EarthBasepointElevation = elevation;
        anchor.ModelBasePoint = basePoint;

        var rad = -rotation * Math.PI / 180.0;
        // Example: rotation 0 gives north (0, 1, 0) and east (1, 0, 0); rotation 90 gives north
        // (1, 0, 0) and east (0, -1, 0).
        var northUnit = new Vector3d(Math.Sin(-rad), Math.Cos(rad), 0.0);
        anchor.ModelNorth = northUnit.IsValid ? northUnit : Vector3d.YAxis;
        anchor.ModelEast = Vector3d.CrossProduct(anchor.ModelNorth, Vector3d.ZAxis);
        anchor.Name = StringTable.BR();
        doc.EarthAnchorPoint = anchor;

        return null;
    }

    private static double NorthToRotation(Vector3d modelNorth)
    {
        // An invalid or zero vector reports 0; north (-1, 0, 0) gives atan2 of -90, which the
        // double modulo turns into 270.
        if (!modelNorth.IsValid || modelNorth.IsZero) return 0;
        // Inverse of the rotation formula, normalized to [0, 360): north (1, 0, 0) gives 90,
        // matching the 90 written for that vector.
        return ((Math.Atan2(modelNorth.X, modelNorth.Y) * 180.0 / Math.PI) % 360 + 360) % 360;
    }
}
