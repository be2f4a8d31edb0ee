using System.Text.Json.Nodes;

namespace AgentBridge;

/// <summary>
/// A definition the agent proposed: its key, title, definition and version ids, when it was made,
/// its revision, its parameter values and whether it has been applied to the document.
/// </summary>
public sealed class ProposalEntry(string key, string title, string definitionId, string versionId, DateTimeOffset createdAt, int revision, JsonObject parameters, bool applied)
{
    public readonly JsonObject n_ = parameters;

    public string a() => key;

    public string B() => title;

    public string b() => definitionId;

    public string C() => versionId;

    public DateTimeOffset E() => createdAt;

    public int d() => revision;

    public bool f() => applied;
}
