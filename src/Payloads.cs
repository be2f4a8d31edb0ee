// Messages the plug-in posts to its web page and its agent; each is serialised under the names it is made with.
using System.Text.Json.Nodes;

/// <summary>
/// The positional parameter names become the JSON keys unchanged, so renaming a parameter changes
/// what the web page or agent reads. Each field takes its own type parameter, so a record holds
/// whatever value it is built with.
/// </summary>
public sealed record SharedBufferInfo<T1, T2>(T1 id, T2 length);

public sealed record ExitPayload<T1, T2>(T1 status, T2 sessionId);

public sealed record ErrorPayload<T1, T2>(T1 status, T2 error);

public sealed record LinePayload<T1, T2>(T1 stream, T2 line);

public sealed record SessionStartedPayload<T1, T2, T3, T4>(T1 sessionId, T2 connected, T3 tools, T4 model);

public sealed record ResultPayload<T1, T2, T3, T4, T5, T6, T7, T8>(T1 status, T2 text, T3 subtype, T4 cost, T5 totalCost, T6 generation, T7 error, T8 durationMs);

public sealed record StatePayload<T1, T2, T3, T4, T5, T6, T7, T8, T9, T10>(T1 running, T2 busy, T3 provider, T4 model, T5 effort, T6 sessionId, T7 cli, T8 totalCost, T9 generation, T10 lastError);

public sealed record ProviderFailurePayload<T1, T2, T3, T4>(T1 installed, T2 connected, T3 message, T4 defaultPath);

public sealed record ErrorResultPayload<T1, T2, T3, T4, T5>(T1 installed, T2 connected, T3 version, T4 message, T5 defaultPath);

public sealed record ParsedResultPayload<T1, T2, T3, T4, T5, T6, T7>(T1 installed, T2 connected, T3 version, T4 account, T5 method, T6 message, T7 defaultPath);

public sealed record DocumentState<T1, T2>(T1 documentName, T2 proposals);

public sealed record ProposalTuple<T1, T2, T3, T4, T5, T6, T7, T8, T9>(T1 key, T2 title, T3 definitionId, T4 versionId, T5 createdAt, T6 revision, T7 parameters, T8 applied, T9 active);

public sealed record ProposalMessage<T1, T2, T3, T4>(T1 questionId, T2 proposalId, T3 ids, T4 proposal);

public sealed record VisibilityMessage<T1>(T1 visible);

/// <summary>
/// Values are matched to fields by position, so the thirteen arguments at each call must keep this
/// order.
/// </summary>
public sealed record SnapshotMessage<T1, T2, T3, T4, T5, T6, T7, T8, T9, T10, T11, T12, T13>(T1 hasProposal, T2 key, T3 title, T4 sessionTitle, T5 ids, T6 metadata, T7 evaluation, T8 selected, T9 revision, T10 visible, T11 documentName, T12 label, T13 engine);
