/*
 * Connects subscribed sinks to an assistant CLI session through a single shared instance. Callers
 * register a sink with Subscribe and keep the returned delegate to unsubscribe later; Publish
 * sends each named event to a snapshot of the current sinks. ReportAsync reads a prompt from a
 * JSON payload, refuses empty or overlapping requests and waits for the session. It then appends
 * context from the assistant session, the active Rhino document and the active definition, sends
 * the result to the CLI and returns the CLI's state.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Text.Json;
using System.Text.Json.Nodes;
using System.Threading;
using System.Threading.Tasks;
using Localization;
using Rhino;

namespace AgentBridge;

/// <summary>
/// Routes assistant messages to subscribed sinks and hands prompts, enriched with the active document's
/// context, to the CLI session.
/// </summary>
public sealed partial class MessageRouter : IDisposable
{
    /// <summary>
    /// Lazy in its default thread-safe mode builds the router once, on the first read of Instance,
    /// even under concurrent access.
    /// </summary>
    static readonly Lazy<MessageRouter> s_instance = new(() => new MessageRouter());

    readonly List<Action<string, object>> _sinks = new();
    readonly object _sinkLock = new();
    readonly AssistantSession _session;

    CliSession _cli;
    string? _bootstrapDesignId = null;
    string? _sessionKey = null;
    const string Source = "rhino_mcp";

    readonly SemaphoreSlim _assistantLock = new(1, 1);

    public static MessageRouter Instance => s_instance.Value;

    static bool IsSupportedProvider(string provider)
    {
        return provider == StringTable.GetString356() || provider == StringTable.GetString357();
    }

    static string NormalizeProvider(string provider)
    {
        // Any unsupported value maps to a fallback string, and both supported values map to the
        // same result, the second one.
        if (!IsSupportedProvider(provider)) return StringTable.TextAt400();
        return StringTable.GetString357();
    }

    public bool IsReady => _session.IsVisible();

    public bool IsRunning => _session.ActiveDefinition != null && !_session.IsSelected();

    public void SetVisible(bool visible)
    {
        _session.ApplyVisibility(visible);
    }

    /// <summary>
    /// The returned delegate removes the sink again; List.Remove drops one matching entry per call,
    /// so a sink added twice must be removed twice.
    /// </summary>
    public Action Subscribe(Action<string, object> sink)
    {
        lock (_sinkLock)
        {
            _sinks.Add(sink);
        }

        return () =>
        {
            lock (_sinkLock)
            {
                _sinks.Remove(sink);
            }
        };
    }

    void Publish(string name, object payload)
    {
        // Copying under the lock means the lock is not held during callbacks, and a sink can
        // subscribe or unsubscribe while it is being called without changing the collection being
        // enumerated.
        Action<string, object>[] sinks;
        lock (_sinkLock)
        {
            sinks = _sinks.ToArray();
        }

        foreach (var sink in sinks)
        {
            // A throwing sink is logged and skipped so later sinks still receive the event.
            try { sink(name, payload); }
            catch (Exception ex) { RhinoApp.WriteLine(StringTable.TextAt401() + ex.Message); }
        }
    }

    /// <summary>
    /// Falls back to dflt when p is not an object, the key is absent or the value is not a JSON
    /// string; for example {"k": 5} read with key "k" yields dflt.
    /// </summary>
    static string ReadString(JsonElement p, string key, string dflt = "")
    {
        if (p.ValueKind != JsonValueKind.Object || !p.TryGetProperty(key, out var v) || v.ValueKind != JsonValueKind.String)
            return dflt;

        return v.GetString() ?? dflt;
    }

    /// <summary>
    /// dflt applies only when the key is missing; a present value that is anything but JSON true,
    /// including false, the string "true" or 1, yields false.
    /// </summary>
    static bool ReadBool(JsonElement p, string key, bool dflt = false)
    {
        if (p.ValueKind != JsonValueKind.Object || !p.TryGetProperty(key, out var v))
            return dflt;

        return v.ValueKind == JsonValueKind.True;
    }

    async Task<object> ReportAsync(JsonElement payload)
    {
        string prompt = ReadString(payload, StringTable.TextAt736(), StringTable.GetString47()).Trim();
        if (prompt.Length == 0)
            throw new InvalidOperationException(StringTable.TextAt737());
        // Checked before the wait, so a busy CLI is refused before anything in the session is
        // touched.
        if (_cli?.IsBusy() ?? false)
            throw new InvalidOperationException(StringTable.TextAt738());

        // ConfigureAwait(true) resumes on the captured context, so the session and document reads
        // that follow run there.
        await WaitForSessionAsync(payload).ConfigureAwait(true);

        // _cli is read after the wait, so the prompt goes to whichever CLI session is current once
        // waiting finishes.
        CliSession cli = _cli;
        _session.ResetRevision();

        RhinoDoc doc = RhinoDoc.ActiveDoc;
        // Counts selected objects, leaving out lights and grips; the count is 0 when no document
        // is active.
        int selectedCount = doc != null ? doc.Objects.GetSelectedObjects(false, false).Count() : 0;

        // A blank document name is replaced by a fixed label; the text also carries the unit
        // system, the object count and the process id.
        string documentContext = doc != null
            ? $"{StringTable.TextAt739()}{(string.IsNullOrWhiteSpace(doc.Name) ? StringTable.TextAt740() : doc.Name)}{StringTable.TextAt741()}{doc.ModelUnitSystem}{StringTable.GetString128()}{doc.Objects.Count}{StringTable.TextAt742()}{Environment.ProcessId}"
            : StringTable.GetString47();

        string sessionContext = $"{StringTable.TextAt743()}{_session.GetLabel()}{StringTable.TextAt744()}{_session.GetTitle()}{StringTable.TextAt745()}{selectedCount}{StringTable.TextAt746()}";

        var definition = _session.ActiveDefinition;
        string definitionContext = definition == null
            ? StringTable.TextAt747()
            : $"{StringTable.GetString748()}{definition.GetDefinitionId()}{StringTable.GetString749()}{definition.GetVersionId()}{StringTable.GetString750()}";

        // The CLI receives the trimmed prompt followed by session, document and definition context
        // and a closing fragment, in that order.
        string context = string.Concat(sessionContext, documentContext, definitionContext, StringTable.TextAt475());
        cli.SendPrompt(string.Concat(prompt, context));
        return cli.GetState();
    }

    public void Dispose()
    {
        _cli?.Dispose();
        _mcpServer.Dispose();
    }

    JsonArray CreateArtifactsForBridge()
    {
        var snapshot = _startedSession?.ArtifactsForFrontend();
        if (snapshot == null) return new JsonArray();
        // DeepClone gives the caller its own tree: a JsonNode can have only one parent, so the
        // snapshot's nodes could not be attached elsewhere, and edits to the copy leave the
        // snapshot unchanged.
        return (JsonArray)snapshot.DeepClone();
    }
}
