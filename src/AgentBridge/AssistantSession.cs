/*
 * Holds one assistant session's state for the active Rhino document: its proposals, revision,
 * selection, title, label and visibility, plus at most one pending question. DispatchAsync routes
 * a named request to a document read, a computation, a question or a script run, and most of these
 * go through InvokeAsync. AskQuestionAsync posts a proposal message, then waits for
 * TryCompleteQuestion to supply an answer that matches the question id. Both of those methods
 * guard the pending answer with _sync. Changes are reported outward through the _post callback, as
 * PublishState and ApplyVisibility do.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Text.Json.Nodes;
using System.Threading.Tasks;
using Localization;
using Rhino;

namespace AgentBridge;

public sealed partial class AssistantSession
{
	public const int RetryLimit = 4;
	public const string ParametricMode = "parametric";
	public const string FlattenMode = "flatten";
	public const string SupervisedMode = "supervised";
	public const string UnsupervisedMode = "unsupervised";
	private const int EntryLimit = 30;

	private readonly Action<string, object> _post;
	private readonly object _sync;
	private readonly List<ProposalEntry> _proposals;
	private int _revision;
	private bool _selected;
	private string _title;
	private string _label;
	private bool _visible;
	/// <summary>
	/// Only one question can wait at a time, because starting a new question cancels the earlier
	/// source before replacing it.
	/// </summary>
	private TaskCompletionSource<string> _pendingAnswer;
	private string _pendingQuestionId;
	private int _retryCount;
	private string _lastError;

	public JsonObject Config { get; private set; }

	public JsonObject Metadata { get; private set; }

	public JsonObject Payload { get; private set; }

	public string DocumentName { get; private set; }

	public int GetRevision() => _revision;

	private void SetRevision(int value) => _revision = value;

	public bool IsSelected() => _selected;

	private void SetSelected(bool value) => _selected = value;

	public string GetTitle() => _title;

	public void SetTitle(string value) => _title = value;

	public string GetLabel() => _label;

	public void SetLabel(string value) => _label = value;

	public bool HasDefaultLabel() => GetLabel() == StringTable.dy();

	public bool IsVisible() => _visible;

	public void SetVisible(bool value) => _visible = value;

	/// <summary>
	/// This is the first entry whose key equals DocumentName, or null when no entry matches.
	/// </summary>
	private ProposalEntry CurrentProposal => _proposals.FirstOrDefault(entry => entry.Key() == DocumentName);

	private void Post(string name, object payload)
	{
		_post(name, payload);
	}

	private static RhinoDoc ActiveDocument()
	{
		return RhinoDoc.ActiveDoc ?? throw new InvalidOperationException(StringTable.BC());
	}

	/// <summary>
	/// Names are compared in order, and the Compute pair differs only by its boolean flag. A name
	/// that matches none of them throws, with the name appended to the message.
	/// </summary>
	public async Task<JsonObject> DispatchAsync(string name, JsonObject args)
	{
		if (name == StringTable.GetString765())
		{
			return await InvokeAsync(() => ReadDocument()).ConfigureAwait(false);
		}
		if (name == StringTable.GetString766())
		{
			return await InvokeAsync(() => Compute(args, false)).ConfigureAwait(false);
		}
		if (name == StringTable.GetString767())
		{
			return await InvokeAsync(() => Compute(args, true)).ConfigureAwait(false);
		}
		if (name == StringTable.GetString768())
		{
			// If the argument is missing or is not an object, the `as` cast passes null on to
			// ComputeFrom.
			return await InvokeAsync(() => ComputeFrom(args[StringTable.EB()] as JsonObject)).ConfigureAwait(false);
		}
		if (name == StringTable.GetString769())
		{
			return await AskQuestionAsync(args).ConfigureAwait(false);
		}
		if (name == StringTable.gJ())
		{
			return await InvokeAsync(() => ComputeDirect(args)).ConfigureAwait(false);
		}
		if (name == StringTable.gj())
		{
			return await RunScriptAsync(args).ConfigureAwait(false);
		}
		throw new InvalidOperationException(StringTable.GetString770() + name);
	}

	/// <summary>
	/// A missing array gives an empty list, and ids of zero length are dropped, so a null node
	/// never reaches the result.
	/// </summary>
	private static List<string> ReadIds(JsonObject proposal)
	{
		return (proposal[StringTable.Eh()] as JsonArray)?
			.Select(node => node?.GetValue<string>() ?? StringTable.x())
			.Where(id => id.Length > 0)
			.ToList() ?? new List<string>();
	}

	private void PublishState()
	{
		Post(StringTable.Ej(), BuildState());
	}

	public object BuildState()
	{
		return new DocumentState<string, List<ProposalTuple<string, string, string, string, long, int, JsonObject, bool, bool>>>(
			DocumentName,
			_proposals.Select(ToTuple).ToList());
	}

	/// <summary>
	/// Returns null unless the error starts with the expected prefix, and returns a fixed token
	/// when the marker is absent. Otherwise it takes the text after the marker up to the first
	/// space and trims it, so a rest of "abc def" yields "abc".
	/// </summary>
	private static string ParseErrorToken(string error)
	{
		if (string.IsNullOrEmpty(error) || !error.StartsWith(StringTable.EU(), StringComparison.Ordinal))
		{
			return null;
		}
		int marker = error.IndexOf(StringTable.Eu(), StringComparison.Ordinal);
		if (marker < 0)
		{
			return StringTable.EV();
		}
		string rest = error.Substring(marker + StringTable.Eu().Length);
		int space = rest.IndexOf(' ');
		return (space < 0 ? rest : rest.Substring(0, space)).Trim();
	}

	private async Task<JsonObject> AskQuestionAsync(JsonObject args)
	{
		string proposalId = args[StringTable.GetString762()]?.GetValue<string>() ?? StringTable.x();
		List<string> ids = (args[StringTable.GetString761()] as JsonArray)?
			.Select(node => node?.GetValue<string>() ?? StringTable.x())
			.Where(id => id.Length > 0)
			.ToList() ?? new List<string>();

		TaskCompletionSource<string> pending;
		lock (_sync)
		{
			_pendingAnswer?.TrySetCanceled();
			// Continuations run asynchronously, so TrySetResult, which is called under the lock in
			// TryCompleteQuestion, does not resume the awaiting code inline while the lock is
			// held.
			pending = new TaskCompletionSource<string>(TaskCreationOptions.RunContinuationsAsynchronously);
			_pendingAnswer = pending;
			_pendingQuestionId = Guid.NewGuid().ToString(StringTable.Fk());
		}

		JsonObject proposal;
		// If building the proposal fails, an empty object is used instead, so the question is
		// still posted.
		try
		{
			proposal = await InvokeAsync(() => ProposalBuilder.SelectAndSummarize(ActiveDocument(), Payload, proposalId, ids)).ConfigureAwait(false);
		}
		catch
		{
			proposal = new JsonObject();
		}

		Post(StringTable.GetString763(), new ProposalMessage<string, string, List<string>, JsonObject>(_pendingQuestionId, proposalId, ids, proposal));

		// After five minutes the pending source is cleared, so a late TryCompleteQuestion returns
		// false and the caller gets a null answer plus an extra entry.
		Task completed = await Task.WhenAny(pending.Task, Task.Delay(TimeSpan.FromMinutes(5))).ConfigureAwait(false);
		try
		{
			if (completed != pending.Task)
			{
				lock (_sync)
				{
					_pendingAnswer = null;
				}
				return new JsonObject
				{
					[StringTable.gy()] = null,
					[StringTable.ET()] = StringTable.GetString764(),
				};
			}
			return new JsonObject
			{
				[StringTable.gy()] = await pending.Task.ConfigureAwait(false),
			};
		}
		finally
		{
			// Selection is cleared after every outcome, including timeout. Any error here is
			// ignored, so the result already chosen is still returned.
			try
			{
				await InvokeAsync(() =>
				{
					ProposalBuilder.ClearSelection(RhinoDoc.ActiveDoc);
					return 0;
				}).ConfigureAwait(false);
			}
			catch
			{
			}
		}
	}

	/// <summary>
	/// Returns false when nothing is pending or when the id belongs to another question. Otherwise
	/// it sets the answer once and clears the source.
	/// </summary>
	public bool TryCompleteQuestion(string questionId, string answer)
	{
		lock (_sync)
		{
			if (_pendingAnswer == null || _pendingQuestionId != questionId)
			{
				return false;
			}
			_pendingAnswer.TrySetResult(answer);
			_pendingAnswer = null;
			return true;
		}
	}

	public void ResetRevision()
	{
		SetRevision(0);
	}

	/// <summary>
	/// The overlay is shown only when the session is visible, geometry exists and nothing is
	/// selected; in every other case it is hidden. A message is posted only when the visibility
	/// value actually changed.
	/// </summary>
	public void ApplyVisibility(bool visible)
	{
		bool changed = IsVisible() != visible;
		SetVisible(visible);
		if (ActiveProposal != null)
		{
			RhinoDoc doc = ActiveDocument();
			if (visible && Geometry != null && !IsSelected())
			{
				ConduitController.Show(doc, ActiveProposal.Key(), Geometry, ActiveProposal.Title());
			}
			else
			{
				ConduitController.Hide(doc, ActiveProposal.Key(), false);
			}
		}
		if (changed)
		{
			Post(StringTable.Ey(), new VisibilityMessage<bool>(visible));
		}
	}

	/// <summary>
	/// When there is no active proposal, the key, title and ids fields are null and the first flag
	/// is false.
	/// </summary>
	public object BuildSnapshot()
	{
		return new SnapshotMessage<bool, string, string, string, JsonArray, JsonObject, JsonObject, bool, int, bool, string, string, string>(
			ActiveProposal != null,
			ActiveProposal?.Key(),
			ActiveProposal?.Title(),
			GetTitle(),
			ActiveProposal == null ? null : DescribeIds(ActiveProposal),
			Metadata,
			Evaluation?.Document,
			IsSelected(),
			GetRevision(),
			IsVisible(),
			DocumentName,
			GetLabel(),
			ScriptHost.GetEngineStatus());
	}

	/// <summary>
	/// The creation time is sent as Unix milliseconds, and the last flag marks the entry whose key
	/// equals DocumentName.
	/// </summary>
	private ProposalTuple<string, string, string, string, long, int, JsonObject, bool, bool> ToTuple(ProposalEntry entry)
	{
		return new ProposalTuple<string, string, string, string, long, int, JsonObject, bool, bool>(
			entry.Key(),
			entry.Title(),
			entry.DefinitionId(),
			entry.VersionId(),
			entry.CreatedAt().ToUnixTimeMilliseconds(),
			entry.Revision(),
			entry.Parameters,
			entry.IsApplied(),
			entry.Key() == DocumentName);
	}
}
