// Does the host's part for the plug-in, and no more: makes a document and makes it active, loads the plug-in as
// the host does, then plays the panel's web page. It wires a WebMessageBridge and its EventSubscription as
// WebViewPanel does, hands each line of standard input (one web message, JSON) to the bridge, and prints every
// reply and event the bridge posts. Between messages the host goes idle, which lets document events out.
using AgentBridge;
using Rhino;
using Rhino.Geometry;
using Rhino.PlugIns;
using VelreLix.Rhino;

var doc = new RhinoDoc { Name = "example.3dm", ModelUnitSystem = UnitSystem.Millimeters };
RhinoDoc.ActiveDoc = doc;

if (PlugIn.LoadPlugIn(typeof(VelreLixRhinoPlugin), out var loadError) is null)
{
    Console.WriteLine("Unable to load the VelreLix plug-in: " + loadError);
    // The plug-in subscribes to the document's events as it loads; after a failed load the host does it.
    DocumentWatcher.Subscribe();
}

var bridge = new WebMessageBridge(json => Console.WriteLine("posted " + json));
try
{
    bridge.Handler = new EventSubscription((name, payload) => bridge.PostEvent(name, payload));
}
catch (Exception ex)
{
    Console.WriteLine("The panel bridge is unavailable: " + ex.Message);
}
DocumentWatcher.RegisterSink((name, payload) => bridge.PostEvent(name, payload));

// What a user does in the host before the page asks anything: two objects, one of them selected.
var box = doc.Objects.Add(new Box(Plane.WorldXY, new Interval(0, 2000), new Interval(0, 1000), new Interval(0, 500)).ToBrep());
doc.Objects.Add(new Circle(Plane.WorldXY, 500).ToNurbsCurve());
doc.Objects.FindId(box)!.Select(true);
GoIdle();

while (Console.ReadLine() is { } line)
{
    if (line.Trim().Length == 0) continue;
    Console.WriteLine("message " + line);
    await bridge.HandleMessageAsync(line);
    GoIdle();
}

// The host stays idle for longer than the document watcher's quiet period.
static void GoIdle()
{
    Thread.Sleep(350);
    RhinoApp.RaiseIdle();
}
