using System.Text.Json.Nodes;
using AgentBridge;
using Rhino;
using Rhino.Commands;
using Rhino.DocObjects;
using Rhino.Geometry;
using Xunit;

namespace VelreLix.Tests.AgentBridge;

public sealed class DocumentWatcherTests : IDisposable
{
    private readonly List<JsonObject> events = new();
    private readonly Action unregister;
    private readonly RhinoDoc doc = new();

    public DocumentWatcherTests()
    {
        // ActiveDoc is static, so each test installs its own document.
        RhinoDoc.ActiveDoc = doc;
        DocumentWatcher.Subscribe();
        var bridge = new WebMessageBridge(json => events.Add(JsonNode.Parse(json)!.AsObject()));
        unregister = DocumentWatcher.RegisterSink((name, payload) => bridge.PostEvent(name, payload));
        // Drains anything queued while setting up, so each test sees only its own events.
        GoIdle();
        events.Clear();
    }

    public void Dispose() => unregister();

    private static void GoIdle()
    {
        // Waits past the watcher's quiet period, then raises idle. Events are posted only on an
        // idle that comes after that period.
        Thread.Sleep(350);
        RhinoApp.RaiseIdle();
    }

    private Guid Add() => doc.Objects.Add(new LineCurve(Point3d.Origin, new Point3d(1, 0, 0)));

    private static string[] Ids(JsonNode? array) => array!.AsArray().Select(n => n!.GetValue<string>()).ToArray();

    [Fact]
    public void AddsAndDeletesPostOneGeometryEventAfterTheQuietPeriod()
    {
        var kept = Add();
        var dropped = Add();
        var deleted = Add();
        // An id added and then deleted within one quiet period is reported only under deletedIds.
        doc.Objects.Delete(doc.Objects.FindId(dropped)!, true);
        // An idle raised before the quiet period has passed posts nothing.
        RhinoApp.RaiseIdle();
        Assert.Empty(events);

        GoIdle();
        var geometry = Assert.Single(events);
        Assert.Equal(StimuliNames.SelectionGeometry, geometry["event"]!.GetValue<string>());
        Assert.Equal(new[] { kept.ToString(), deleted.ToString() }, Ids(geometry["payload"]!["addedIds"]));
        Assert.Equal(new[] { dropped.ToString() }, Ids(geometry["payload"]!["deletedIds"]));

        // An idle with no new changes posts no further event.
        GoIdle();
        Assert.Single(events);
    }

    [Fact]
    public void AnIdDeletedAndAddedAgainIsOnlyAdded()
    {
        var id = Add();
        GoIdle();
        events.Clear();

        doc.Objects.Delete(doc.Objects.FindId(id)!, true);
        // Re-adding under the same ObjectId within the period cancels the delete.
        doc.Objects.Add(new LineCurve(Point3d.Origin, new Point3d(2, 0, 0)), new ObjectAttributes { ObjectId = id });
        GoIdle();

        var geometry = Assert.Single(events);
        Assert.Equal(new[] { id.ToString() }, Ids(geometry["payload"]!["addedIds"]));
        Assert.Empty(Ids(geometry["payload"]!["deletedIds"]));
    }

    [Fact]
    public void SelectingPostsTheSelectionWithCountAndIds()
    {
        var a = Add();
        var b = Add();
        GoIdle();
        events.Clear();

        // Two selection changes in one period give one event, with ids in selection order.
        doc.Objects.FindId(a)!.Select(true);
        doc.Objects.FindId(b)!.Select(true);
        GoIdle();

        var selection = Assert.Single(events);
        Assert.Equal(StimuliNames.SelectionChanged, selection["event"]!.GetValue<string>());
        Assert.Equal(2, selection["payload"]!["count"]!.GetValue<int>());
        Assert.Equal(new[] { a.ToString(), b.ToString() }, Ids(selection["payload"]!["ids"]));
    }

    [Fact]
    public void NothingIsPostedWhileACommandRuns()
    {
        var command = new IdleCommand(this);

        // GoIdle runs inside the command. The add is held back until the first idle after the
        // command ends.
        Assert.True(RhinoApp.RunScript(command.EnglishName, false));

        Assert.Equal(0, command.EventsDuringCommand);
        GoIdle();
        Assert.Single(events);
    }

    private sealed class IdleCommand(DocumentWatcherTests test) : Command
    {
        /// <summary>
        /// Stays -1 if RunCommand never ran.
        /// </summary>
        public int EventsDuringCommand { get; private set; } = -1;

        public override string EnglishName => "TestIdleDuringCommand";

        protected override Result RunCommand(RhinoDoc doc, RunMode mode)
        {
            test.Add();
            GoIdle();
            EventsDuringCommand = test.events.Count;
            return Result.Success;
        }
    }
}
