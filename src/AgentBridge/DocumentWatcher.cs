/*
 * Rhino event handlers only set dirty flags, collect pending added and deleted object ids, and
 * stamp the time of the latest transition. The Idle handler does the emitting, once 300 ms have
 * passed since that stamp and no command is running. It first sends a geometry event carrying the
 * accumulated ids and reason, then a selection event listing the currently selected ids.
 * clientsGate guards the sink list and both pending id sets. Nothing is emitted until Subscribe
 * has attached the handlers, while NotifySinks sends a session payload straight away.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading;
using Rhino;

namespace AgentBridge;

// Watches the active Rhino document's selection and geometry changes
// and, once the quiet window has passed on idle, pushes snapshots to
// every registered sink.
//
// Threading: Rhino's selection, object and document events fire on the
// Rhino UI thread. The watcher only marks state there; the snapshot is
// taken in the Idle handler and handed to the sinks.

public static class DocumentWatcher
{
    /// <summary>
    /// The subscribed flag stops repeated calls from attaching every handler twice, which would
    /// deliver each event twice.
    /// </summary>
    public static void Subscribe()
    {
        if(subscribed) return;

        subscribed = true;
        RhinoDoc.SelectObjects           += OnSelectObjects;
        RhinoDoc.DeselectObjects         += OnSelectObjects;
        RhinoDoc.DeselectAllObjects      += OnDeselectAllObjects;
        RhinoDoc.AddRhinoObject          += OnAdd;
        RhinoDoc.DeleteRhinoObject       += OnDelete;
        RhinoDoc.UndeleteRhinoObject     += OnAdd;
        RhinoDoc.ReplaceRhinoObject      += OnReplace;
        RhinoDoc.EndOpenDocument         += OnDocListChanged;
        RhinoDoc.NewDocument             += OnDocListChanged;
        RhinoDoc.CloseDocument           += OnDocCloseDocument;
        RhinoDoc.ActiveDocumentChanged   += OnActiveDocumentChanged;
        Rhino.Commands.Command.EndCommand += OnEndCommand;
        RhinoApp.Idle                    += OnIdle;
    }

    /// <summary>
    /// Detaches the same handler list that Subscribe attached, but leaves registered sinks and
    /// pending ids untouched.
    /// </summary>
    public static void Unsubscribe()
    {
        if(!subscribed) return;

        subscribed = false;
        RhinoDoc.SelectObjects           -= OnSelectObjects;
        RhinoDoc.DeselectObjects         -= OnSelectObjects;
        RhinoDoc.DeselectAllObjects      -= OnDeselectAllObjects;
        RhinoDoc.AddRhinoObject          -= OnAdd;
        RhinoDoc.DeleteRhinoObject       -= OnDelete;
        RhinoDoc.UndeleteRhinoObject     -= OnAdd;
        RhinoDoc.ReplaceRhinoObject      -= OnReplace;
        RhinoDoc.EndOpenDocument         -= OnDocListChanged;
        RhinoDoc.NewDocument             -= OnDocListChanged;
        RhinoDoc.CloseDocument           -= OnDocCloseDocument;
        RhinoDoc.ActiveDocumentChanged   -= OnActiveDocumentChanged;
        Rhino.Commands.Command.EndCommand -= OnEndCommand;
        RhinoApp.Idle                    -= OnIdle;
    }

    // Register a sink for emissions. The returned action removes it again.
    public static Action RegisterSink(Action<string, object?> sink)
    {
        // The lock pairs with the copies taken in OnIdle and NotifySinks, so the list is never
        // changed while it is being copied.
        lock(clientsGate)
        {
            clients.Add(sink);
        }

        // List.Remove drops only the first matching delegate, so a sink registered twice needs
        // both returned actions to be called.
        return () =>
        {
            lock(clientsGate)
            {
                clients.Remove(sink);
            }
        };
    }

    /// <summary>
    /// Unlike the object handlers, the selection handlers ignore SuppressEvents. The selected ids
    /// are read later, in OnIdle.
    /// </summary>
    private static void OnSelectObjects(object? sender, Rhino.DocObjects.RhinoObjectSelectionEventArgs event_args)
    {
        selectionDirty = true;
        NoteTransition();
    }

    private static void OnDeselectAllObjects(object? sender, Rhino.DocObjects.RhinoDeselectAllObjectsEventArgs event_args)
    {
        selectionDirty = true;
        NoteTransition();
    }

    /// <summary>
    /// Removing the id from pendingDeletes means that a delete followed by an undelete within one
    /// quiet window reports the object only as added.
    /// </summary>
    private static void OnAdd(object? sender, Rhino.DocObjects.RhinoObjectEventArgs event_args)
    {
        if(SuppressEvents) return;

        lock(clientsGate)
        {
            pendingAdds.Add(event_args.ObjectId);
            pendingDeletes.Remove(event_args.ObjectId);
        }

        QueueGeometryEmission(StimuliNames.SelectionGeometry);
    }

    /// <summary>
    /// Likewise, an add followed by a delete within one window leaves the id only in deletedIds.
    /// </summary>
    private static void OnDelete(object? sender, Rhino.DocObjects.RhinoObjectEventArgs event_args)
    {
        if(SuppressEvents) return;

        lock(clientsGate)
        {
            pendingDeletes.Add(event_args.ObjectId);
            pendingAdds.Remove(event_args.ObjectId);
        }

        QueueGeometryEmission(StimuliNames.SelectionGeometry);
    }

    /// <summary>
    /// A replaced object is reported as added, under the same id.
    /// </summary>
    private static void OnReplace(object? sender, Rhino.DocObjects.RhinoReplaceObjectEventArgs event_args)
    {
        if(SuppressEvents) return;

        lock(clientsGate)
        {
            pendingAdds.Add(event_args.ObjectId);
        }

        QueueGeometryEmission(StimuliNames.SelectionGeometry);
    }

    private static void OnDocListChanged(object? sender, DocumentOpenEventArgs event_args) => QueueGeometryEmission(StimuliNames.DocumentList);
    private static void OnDocListChanged(object? sender, DocumentEventArgs event_args) => QueueGeometryEmission(StimuliNames.DocumentList);
    private static void OnDocCloseDocument(object? sender, DocumentEventArgs event_args) => QueueGeometryEmission(StimuliNames.DocumentClosed);
    private static void OnActiveDocumentChanged(object? sender, DocumentEventArgs event_args) => QueueGeometryEmission(StimuliNames.DocumentActivated);
    /// <summary>
    /// Restarting the quiet window here makes an emission wait at least 300 ms after a command
    /// ends.
    /// </summary>
    private static void OnEndCommand(object? sender, Rhino.Commands.CommandEventArgs event_args) => NoteTransition();

    /// <summary>
    /// Interlocked keeps the 64-bit timestamp write atomic, matching the Interlocked.Read in
    /// OnIdle.
    /// </summary>
    private static void NoteTransition() => Interlocked.Exchange(ref transitionAtMilliseconds, idleWatch.ElapsedMilliseconds);

    /// <summary>
    /// The last reason written wins. For example, a document activation followed by an object add
    /// within one window is emitted with reason SelectionGeometry.
    /// </summary>
    private static void QueueGeometryEmission(string reason)
    {
        if(SuppressEvents && reason == StimuliNames.SelectionGeometry) return;

        geometrySelectionDirty = true;
        pendingReason = reason;
        MeshPackExporter.RecordExport();
        NoteTransition();
    }

    private static void OnIdle(object? sender, EventArgs event_args)
    {
        // Idle fires repeatedly, so this returns early when nothing is pending.
        if(!selectionDirty && !geometrySelectionDirty) return;

        // Example: last transition at 1000 ms, so idle at 1200 ms gives 200 < 300 and waits, while
        // idle at 1300 ms proceeds.
        if(idleWatch.ElapsedMilliseconds - Interlocked.Read(ref transitionAtMilliseconds) < QuietWindowMilliseconds) return;

        // Deferring while a command runs lets its end, through OnEndCommand, start a fresh quiet
        // window.
        if(Rhino.Commands.Command.InCommand()) return;

        Action<string, object?>[] clients_snapshot;
        // Iterating a copy means sinks may register or unregister during their callbacks without
        // disturbing this loop.
        lock (clientsGate) { clients_snapshot = clients.ToArray(); }


        // Without sinks, pending changes are discarded, so a sink registered later receives no
        // stale ids.
        if(clients_snapshot.Length == 0)
        {
            selectionDirty          = false;
            geometrySelectionDirty  = false;
            lock(clientsGate) { pendingAdds.Clear(); pendingDeletes.Clear(); }

            return;
        }

        RhinoDoc document = RhinoDoc.ActiveDoc;

        if(geometrySelectionDirty)
        {
            geometrySelectionDirty = false;

            string[] addedIds = [];
            string[] deletedIds = [];

            lock(clientsGate)
            {
                // The ids are copied and cleared under one lock, so every pending id lands in
                // exactly one emission.
                addedIds    = [..pendingAdds.Select(g => g.ToString())];
                deletedIds  = [..pendingDeletes.Select(g => g.ToString())];
                pendingAdds.Clear();
                pendingDeletes.Clear();
            }

            // An empty document name becomes null. pendingReason is not reset here, so it carries
            // over into later emissions.
            var context = new
            {
                documentName = document?.Name is { Length: > 0 } n ? n : null,
                reason       = pendingReason,
                addedIds     = addedIds,
                deletedIds   = deletedIds
            };

            // The event name always comes from SelectionGeometry; the actual reason travels inside
            // the payload.
            foreach(Action<string, object?> sink in clients_snapshot)
                Notify(sink, EventNames.ForStimulus(StimuliNames.SelectionGeometry), context);
        }

        // When both flags are set, the geometry event is sent before the selection event.
        if(selectionDirty)
        {
            selectionDirty = false;

            // A null active document yields count 0 and an empty id list.
            string[] ids = document is null ? [] : [..document.Objects.GetSelectedObjects(false, false).Select(o => o.Id.ToString())];
            var ctx = new { count = ids.Length, ids = ids };

            foreach(Action<string, object?> sink in clients_snapshot)
                Notify(sink, EventNames.ForStimulus(StimuliNames.SelectionChanged), ctx);
        }
    }

    private static void Notify(Action<string, object?> sink, string name, object? payload)
    {
        // Catching per sink keeps one failing sink from stopping the others or throwing out of the
        // Rhino event handler.
        try { sink(name, payload); } catch (Exception e) { RhinoApp.WriteLine("VelreLix.Rhino.Plugin: broadcast notify failed: " + e.Message); }
    }

    // Push the session payload to every registered sink.
    public static void NotifySinks(object? sessionPayload)
    {

        // This bypasses the dirty flags and the quiet window and runs on the caller's thread.
        Action<string, object?>[] clients_snapshot;

        lock(clientsGate)
            clients_snapshot = clients.ToArray();

        foreach(Action<string, object?> sink in clients_snapshot)
            Notify(sink, EventNames.ForStimulus(StimuliNames.SessionInit), sessionPayload);
    }

    private const int QuietWindowMilliseconds = 300;

    private static readonly object clientsGate = new();
    /// <summary>
    /// Timestamps are measured against this stopwatch, which starts when the type initializes.
    /// </summary>
    private static readonly System.Diagnostics.Stopwatch idleWatch = System.Diagnostics.Stopwatch.StartNew();
    private static readonly List<Action<string, object?>> clients = new List<Action<string, object?>>();

    private static string pendingReason = StimuliNames.SelectionGeometry;

    /// <summary>
    /// Using sets removes duplicates, so an object replaced three times within one window is listed
    /// once.
    /// </summary>
    private static readonly HashSet<Guid> pendingAdds     = new HashSet<Guid>();
    private static readonly HashSet<Guid> pendingDeletes  = new HashSet<Guid>();

    private static bool subscribed;
    private static volatile bool selectionDirty;
    private static volatile bool geometrySelectionDirty;
    private static long transitionAtMilliseconds;
    /// <summary>
    /// While true, add, delete and replace events are ignored, but selection and document events
    /// are still queued.
    /// </summary>
    public static volatile bool SuppressEvents;
}
