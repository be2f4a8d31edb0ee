using System.Text.Json.Nodes;
using AgentBridge;
using Rhino;
using Rhino.Geometry;
using Xunit;

namespace VelreLix.Tests.AgentBridge;

public class WebMessageBridgeTests
{
    private readonly List<JsonObject> posted = new();
    private readonly WebMessageBridge bridge;
    /// <summary>
    /// Millimetres matter for the zoom test, where metre values are scaled by 1000.
    /// </summary>
    private readonly RhinoDoc doc = new() { ModelUnitSystem = UnitSystem.Millimeters };

    public WebMessageBridgeTests()
    {
        bridge = new WebMessageBridge(json => posted.Add(JsonNode.Parse(json)!.AsObject()));
        RhinoDoc.ActiveDoc = doc;
    }

    private async Task<JsonObject> SendAsync(string name, string? payload = null)
    {
        posted.Clear();
        // The message is {"id","name"} plus an optional payload. Every reply must echo the id.
        await bridge.HandleMessageAsync($$"""{"id":"m1","name":"{{name}}"{{(payload is null ? "" : ",\"payload\":" + payload)}}}""");
        var reply = Assert.Single(posted);
        Assert.Equal("m1", reply["id"]!.GetValue<string>());
        return reply;
    }

    private Guid AddBox(double size) =>
        doc.Objects.Add(new Box(Plane.WorldXY, new Interval(0, size), new Interval(0, size), new Interval(0, size)).ToBrep());

    [Fact]
    public void EarthAnchorNorthReadsInDegreesClockwise()
    {
        // A document without an earth anchor gives null.
        Assert.Null(EarthAnchorService.ReadEarthAnchor(doc));
        // ModelNorth along +X reads as 90, so north is measured clockwise from +Y.
        doc.EarthAnchorPoint = new() { EarthBasepointLatitude = 47, EarthBasepointLongitude = 8, ModelNorth = Vector3d.XAxis };

        Assert.Equal(new(47, 8, 90, 0), EarthAnchorService.ReadEarthAnchor(doc));
    }

    [Fact]
    public async Task SunPositionSetsTheDocumentSun()
    {
        // Setting a position also enables the sun and turns manual control on.
        var reply = await SendAsync(BridgeProtocol.SunPosition, """{"azimuth":135,"altitude":40}""");

        Assert.True(reply["ok"]!.GetValue<bool>());
        var sun = doc.Lights.Sun;
        Assert.Equal((true, true, 135.0, 40.0), (sun.Enabled, sun.ManualControlOn, sun.Azimuth, sun.Altitude));

        await SendAsync(BridgeProtocol.SunPosition, """{"azimuth":10,"altitude":5,"enabled":false}""");
        Assert.False(sun.Enabled);

        // A payload missing altitude fails with an error text and leaves the earlier azimuth of 10
        // unchanged.
        var missing = await SendAsync(BridgeProtocol.SunPosition, """{"azimuth":10}""");
        Assert.False(missing["ok"]!.GetValue<bool>());
        Assert.False(string.IsNullOrEmpty(missing["error"]!.GetValue<string>()));
        Assert.Equal(10.0, sun.Azimuth);
    }

    [Fact]
    public async Task GetSelectionRepliesWithSelectedIds()
    {
        var selected = AddBox(1);
        AddBox(2);
        doc.Objects.FindId(selected)!.Select(true);

        var reply = await SendAsync(BridgeProtocol.GetSelection);

        Assert.Equal(new[] { selected.ToString() }, reply["result"]!["ids"]!.AsArray().Select(n => n!.GetValue<string>()));
    }

    [Fact]
    public async Task ZoomToMetreBoxOrToObjects()
    {
        var views = doc.Views.GetStandardRhinoViews();

        // The bbox is min x,y,z then max x,y,z in metres. In this millimetre document, 1.5 m
        // becomes 1500.
        await SendAsync(BridgeProtocol.Zoom, """{"bbox":[0,0,0,1.5,2,3]}""");
        Assert.All(views, v => Assert.Equal((1500.0, 2000.0, 3000.0), (v.ActiveViewport.ZoomedTo.Max.X, v.ActiveViewport.ZoomedTo.Max.Y, v.ActiveViewport.ZoomedTo.Max.Z)));

        var id = AddBox(40);
        // An id that does not parse as a Guid is skipped. The 40-unit box is already in model
        // units, so it is not scaled.
        await SendAsync(BridgeProtocol.Zoom, $$"""{"guids":["{{id}}","not-a-guid"]}""");
        Assert.All(views, v => Assert.Equal(40.0, v.ActiveViewport.ZoomedTo.Max.X));

        // A bbox with fewer than six numbers still replies ok but leaves every view where it was.
        var reply = await SendAsync(BridgeProtocol.Zoom, """{"bbox":[1,2]}""");
        Assert.True(reply["ok"]!.GetValue<bool>());
        Assert.All(views, v => Assert.Equal(40.0, v.ActiveViewport.ZoomedTo.Max.X));
    }

    [Fact]
    public async Task ClearLegendsAndUnknownLegendColors()
    {
        // Clearing succeeds with or without a profile, and leaves the legend conduit empty and
        // disabled.
        Assert.True((await SendAsync(BridgeProtocol.ClearLegends, """{"profile":"heat"}"""))["ok"]!.GetValue<bool>());
        Assert.True((await SendAsync(BridgeProtocol.ClearLegends))["ok"]!.GetValue<bool>());
        Assert.Empty(LegendConduit.Default.Legends);
        Assert.False(LegendConduit.Default.Enabled);

        // Asking for colours of a profile that has no legend fails.
        var colors = await SendAsync(BridgeProtocol.LegendColors, """{"profile":"heat","bytes":"AAAA"}""");
        Assert.False(colors["ok"]!.GetValue<bool>());
    }

    [Fact]
    public async Task ReplyRules()
    {
        var unknown = await SendAsync("noSuchAction");
        Assert.False(unknown["ok"]!.GetValue<bool>());
        Assert.Contains("noSuchAction", unknown["error"]!.GetValue<string>());
        Assert.Null(unknown["result"]);

        // A known action can still reply with ok false.
        var invoke = await SendAsync(BridgeProtocol.SignOut);
        Assert.False(invoke["ok"]!.GetValue<bool>());

        posted.Clear();
        // Valid JSON that is not an object gets no reply at all. Unparsable text gets exactly one
        // failing reply.
        await bridge.HandleMessageAsync("[1,2]");
        await bridge.HandleMessageAsync("\"text\"");
        Assert.Empty(posted);

        await bridge.HandleMessageAsync("{not json");
        Assert.False(Assert.Single(posted)["ok"]!.GetValue<bool>());
    }
}
