using System.Text.Json.Nodes;

namespace AgentBridge;

/// <summary>
/// A definition the agent proposed: its key, title, definition and version ids, when it was made,
/// its revision, its parameter values and whether it has been applied to the document.
/// </summary>
public sealed class ProposalEntry(string key, string title, string definitionId, string versionId, DateTimeOffset createdAt, int revision, JsonObject parameters, bool applied)
{
    public readonly JsonObject Parameters = parameters;

    public string Key() => key;

    public string Title() => title;

    public string DefinitionId() => definitionId;

    public string VersionId() => versionId;

    public DateTimeOffset CreatedAt() => createdAt;

    public int Revision() => revision;

    public bool IsApplied() => applied;
}
