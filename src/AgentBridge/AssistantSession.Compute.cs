using System.Drawing;
using System.Text.Json;
using System.Text.Json.Nodes;
using App.Validation;
using FrameArrays;
using Rhino;
using Rhino.Display;
using Rhino.Geometry;

namespace AgentBridge;

public sealed partial class AssistantSession
{
	public AssistantSession(Action<string, object> post)
	{
		_post = post;
		_sync = new object();
		_proposals = new List<ProposalEntry>();
	}

	/// <summary>The definition the agent works on.</summary>
	public ScriptDefinition ActiveDefinition { get; private set; }

	private ProposalEntry ActiveProposal => CurrentProposal;

	/// <summary>The result of the last computation, shown as the preview of the active proposal.</summary>
	private ExportSession Geometry { get; set; }

	private MetricsReader Evaluation => Geometry?.Metrics;

	/// <summary>Runs work on the host's user interface thread and hands back its result.</summary>
	private static Task<T> InvokeAsync<T>(Func<T> work)
	{
		var done = new TaskCompletionSource<T>(TaskCreationOptions.RunContinuationsAsynchronously);
		RhinoApp.InvokeOnUiThread((Action)(() =>
		{
			try { done.TrySetResult(work()); }
			catch (Exception ex) { done.TrySetException(ex); }
		}));
		return done.Task;
	}

	/// <summary>A summary of every object of the active document.</summary>
	private JsonObject ReadDocument()
	{
		RhinoDoc doc = ActiveDocument();
		return SummaryBuilder.Summarize(doc, doc.Objects.Select(o => o.Id));
	}

	/// <summary>
	/// Reads the definition the agent sent and makes it the active proposal; applying it also syncs
	/// the result into the document on the definition's layer.
	/// </summary>
	private JsonObject Compute(JsonObject args, bool apply)
	{
		var definition = ArchitectureDefinition.Parse(args);
		string key = definition.Name;
		ActiveDefinition = new ScriptDefinition(definition.Version, key, definition.Name, apply ? FlattenMode : ParametricMode,
			definition.Source, Array.Empty<string>(), definition.Components.Count, DateTimeOffset.UtcNow);
		Geometry = new ExportSession();
		var parameters = new JsonObject(definition.CollectDefaults());
		lock (_sync)
		{
			DocumentName = key;
			Payload = args;
			_proposals.RemoveAll(entry => entry.Key() == key);
			_proposals.Insert(0, new ProposalEntry(key, definition.Name, key, definition.Version, DateTimeOffset.UtcNow, ++_revision, parameters, apply));
			if (_proposals.Count > EntryLimit) _proposals.RemoveAt(EntryLimit);
		}
		if (apply)
		{
			LayerImport.SyncDefinition(ActiveDocument(), new FrameDefinition(key, definition.Name, definition.Sections, definition.Name, ""), Geometry);
		}
		ApplyVisibility(IsVisible());
		PublishState();
		return JsonSerializer.SerializeToNode(BuildSnapshot())!.AsObject();
	}

	private JsonObject ComputeFrom(JsonObject proposal) => Compute(proposal ?? throw new ArgumentNullException(nameof(proposal)), false);

	private JsonObject ComputeDirect(JsonObject args) => Compute(args, true);

	private async Task<JsonObject> RunScriptAsync(JsonObject args)
	{
		var result = await ScriptHost.RunScriptAsync(JsonValues.GetString(args, "code")).ConfigureAwait(false);
		return JsonSerializer.SerializeToNode(result)!.AsObject();
	}

	private static JsonArray DescribeIds(ProposalEntry entry) => new(ReadIds(entry.Parameters).Select(id => (JsonNode)id).ToArray());

	/// <summary>The parameter values of the proposals that were applied to the document.</summary>
	public JsonArray ArtifactsForFrontend()
	{
		lock (_sync)
		{
			return new JsonArray(_proposals.Where(entry => entry.IsApplied()).Select(entry => (JsonNode)entry.Parameters.DeepClone()).ToArray());
		}
	}
}

/// <summary>Builds what the agent shows the user with a question, and clears it again.</summary>
internal static class ProposalBuilder
{
	/// <summary>Selects the objects the question is about and summarises them.</summary>
	public static JsonObject SelectAndSummarize(RhinoDoc doc, JsonObject payload, string proposalId, List<string> ids)
	{
		var guids = ids.Select(id => Guid.TryParse(id, out var guid) ? guid : Guid.Empty).Where(guid => guid != Guid.Empty).ToList();
		foreach (var guid in guids) doc.Objects.FindId(guid)?.Select(true);
		return SummaryBuilder.Summarize(doc, guids);
	}

	/// <summary>Deselects what the question selected.</summary>
	public static void ClearSelection(RhinoDoc doc)
	{
		if (doc is null) return;
		foreach (var obj in doc.Objects.GetSelectedObjects(false, false)) obj.Select(false);
	}
}

/// <summary>Shows and hides the preview of proposals in the viewports.</summary>
internal static class ConduitController
{
	private sealed class PreviewConduit : DisplayConduit
	{
		public readonly Dictionary<string, ExportSession> Shown = new();

		protected override void CalculateBoundingBox(CalculateBoundingBoxEventArgs e)
		{
			foreach (var entry in Shown.Values.SelectMany(session => session.Entries))
				if (entry.Shape is not null) e.IncludeBoundingBox(entry.Shape.GetBoundingBox(false));
		}

		protected override void PostDrawObjects(DrawEventArgs e)
		{
			foreach (var mesh in Shown.Values.SelectMany(session => session.Entries).Select(entry => entry.Shape).OfType<Mesh>())
				e.Display.DrawMeshShaded(mesh, new DisplayMaterial(Color.LightSkyBlue));
		}
	}

	private static readonly PreviewConduit Preview = new();

	public static void Show(RhinoDoc doc, string key, ExportSession geometry, string title)
	{
		Preview.Shown[key] = geometry;
		Preview.Enabled = true;
		doc.Views.Redraw();
	}

	public static void Hide(RhinoDoc doc, string key, bool visible)
	{
		Preview.Shown.Remove(key);
		Preview.Enabled = Preview.Shown.Count > 0;
		doc.Views.Redraw();
	}
}
