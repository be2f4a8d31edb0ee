using System.Text.Json.Nodes;
using FrameArrays;
using Rhino;
using Rhino.Geometry;
using Xunit;

namespace VelreLix.Tests.FrameArrays;

public class SummaryBuilderTests
{
    [Fact]
    public void SummarizesBoxCurveAndMeshInMetres()
    {
        // The document is in millimetres but every reported figure is in metres, so 2000 mm is
        // expected as 2.0.
        var doc = new RhinoDoc { ModelUnitSystem = UnitSystem.Millimeters };
        var box = doc.Objects.Add(new Box(Plane.WorldXY, new Interval(0, 2000), new Interval(0, 1000), new Interval(0, 500)).ToBrep());
        var curve = doc.Objects.Add(new Rectangle3d(Plane.WorldXY, new Interval(0, 2000), new Interval(0, 1000)).ToNurbsCurve());
        var mesh = new Mesh();
        mesh.Vertices.Add(0, 0, 0);
        mesh.Vertices.Add(3000, 0, 0);
        mesh.Vertices.Add(0, 0, 1500);
        mesh.Faces.AddFace(0, 1, 2);
        var meshId = doc.Objects.Add(mesh);

        // The fresh Guid belongs to no object in the document, so it is skipped and object_count
        // stays at 3.
        var summary = SummaryBuilder.Summarize(doc, [box, curve, meshId, Guid.NewGuid()]);

        Assert.Equal("Millimeters", summary["units"]!.GetValue<string>());
        Assert.Equal(3, summary["object_count"]!.GetValue<int>());
        var items = summary["items"]!.AsArray();

        var solid = items[0]!;
        Assert.Equal("solid #1", solid["label"]!.GetValue<string>());
        Assert.Equal(2.0, solid["bbox"]!["dx"]!.GetValue<double>());
        // 2 × (2·1 + 2·0.5 + 1·0.5) = 7 m² for the 2 × 1 × 0.5 m box, whose volume is 1 m³.
        Assert.Equal(7.0, solid["area_m2"]!.GetValue<double>());
        Assert.Equal(1.0, solid["volume_m3"]!.GetValue<double>());
        var faces = solid["faces"]!.AsArray();
        Assert.Equal(6, faces.Count);
        // Faces come in a fixed order: bottom, top, then the sides S, E, N, W.
        Assert.Equal(new[] { "down", "up", "S", "E", "N", "W" }, faces.Select(f => f!["orientation"]!.GetValue<string>()));
        // The bottom face measures 2 m × 1 m.
        Assert.Equal(2.0, faces[0]!["area_m2"]!.GetValue<double>());

        var outline = items[1]!;
        Assert.Equal("curve", outline["type"]!.GetValue<string>());
        // The rectangle's perimeter is 2 × (2 + 1) = 6 m.
        Assert.Equal(6.0, outline["length_m"]!.GetValue<double>());
        Assert.True(outline["closed"]!.GetValue<bool>());
        Assert.True(outline["planar"]!.GetValue<bool>());

        var meshItem = items[2]!;
        Assert.Equal("mesh #1", meshItem["label"]!.GetValue<string>());
        // The mesh lies in the XZ plane, so dy is 0; 3000 mm and 1500 mm give 3.0 and 1.5.
        Assert.Equal(new[] { 3.0, 0.0, 1.5 }, new[] { "dx", "dy", "dz" }.Select(k => meshItem["bbox"]![k]!.GetValue<double>()));

        var text = SummaryBuilder.ToText(summary);
        // The text form must parse back to the same JSON.
        Assert.Equal(summary.ToJsonString(), JsonNode.Parse(text)!.ToJsonString());
        Assert.Equal(3, SummaryBuilder.ParseNameSet(summary).Count);
    }

    [Fact]
    public void OpenSurfaceHasAreaButNoVolume()
    {
        var doc = new RhinoDoc { ModelUnitSystem = UnitSystem.Meters };
        var id = doc.Objects.Add(new PlaneSurface(Plane.WorldXY, new Interval(0, 2), new Interval(0, 3)));

        var item = SummaryBuilder.Summarize(doc, [id])["items"]![0]!;

        Assert.Equal("single-face #1", item["label"]!.GetValue<string>());
        Assert.Equal(6.0, item["area_m2"]!.GetValue<double>());
        // An open surface gets no volume_m3 key at all, not a zero.
        Assert.Null(item["volume_m3"]);
    }
}
