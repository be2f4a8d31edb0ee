using System.Globalization;
using System.Text.Json;
using System.Text.Json.Nodes;
using Localization;

namespace App.Validation;

/// <summary>
/// Agent card for one chat turn: system prompt, tool schemas, capabilities, card schema and revision,
/// request id and expiry.
/// </summary>
public sealed record AgentCard(
    string SystemPrompt,
    JsonArray ToolSchemas,
    IReadOnlyList<string> Capabilities,
    string CardSchema,
    string CardRevision,
    string RequestId,
    DateTimeOffset ExpiresAt)
{
    /// <summary>Returns true while the card is still valid at <paramref name="now"/>.</summary>
    public bool IsValidAt(DateTimeOffset now) => now < ExpiresAt;
}

/// <summary>Raised when an agent card is missing, malformed or expired.</summary>
public sealed class AgentCardException(string message) : Exception(message);

/// <summary>
/// Parses agent cards from JSON. The tool schema array is deep-cloned, so a parsed card does not
/// share nodes with the parsed document.
/// </summary>
public static class AgentCardParser
{
    /// <summary>Schema identifier of the supported agent card.</summary>
    public const string SupportedSchema = "velrelix.agent.card/1";

    /// <summary>Parses an agent card that must also still be valid at <paramref name="now"/>.</summary>
    public static AgentCard ParseAndValidate(string? json, DateTimeOffset now)
    {
        // Structure is checked before expiry, so a malformed card reports its structural error,
        // not expiry.
        var card = Parse(json, now);
        // Expiry is exclusive: a card is rejected at exactly ExpiresAt.
        if (!card.IsValidAt(now))
            throw new AgentCardException("The agent contract has expired. Request a new snapshot from the add-in and retry.");
        return card;
    }

    /// <summary>Parses an agent card without checking its expiry.</summary>
    public static AgentCard Parse(string? json, DateTimeOffset now)
    {
        // Null, empty and whitespace-only input is rejected before any JSON parsing.
        if (string.IsNullOrWhiteSpace(json))
            throw new AgentCardException("No agent contract was supplied.");

        JsonNode? decoded;
        try { decoded = JsonNode.Parse(json); }
        catch (JsonException exception) { throw new AgentCardException($"The agent contract is not valid JSON: {exception.Message}{StringTable.GetString112()}"); }

        if (decoded is not JsonObject root)
            throw new AgentCardException("The agent contract must be a JSON object.");

        // The schema must match exactly and case-sensitively. A missing, non-string or blank value
        // is reported as "<missing>".
        var cardSchema = StringValue(root, "cardSchema");
        if (cardSchema != SupportedSchema)
            throw new AgentCardException($"Unrecognised agent card schema '{(string.IsNullOrWhiteSpace(cardSchema) ? "<missing>" : cardSchema)}'; expected '{SupportedSchema}'.");

        var systemPrompt = StringValue(root, "systemPrompt");
        if (string.IsNullOrWhiteSpace(systemPrompt))
            throw new AgentCardException("The agent contract is missing its system prompt.");

        // An empty tool schema array is accepted. Only absence or a non-array value is rejected.
        if (root["toolSchemas"] is not JsonArray toolSchemas)
            throw new AgentCardException("The agent contract is missing its tool schemas.");

        // A timestamp without an offset is taken as UTC, and the result is normalised to UTC. A
        // non-string value reaches TryParse as null and fails.
        if (!DateTimeOffset.TryParse(StringValue(root, "expiresAt"), CultureInfo.InvariantCulture,
                DateTimeStyles.AdjustToUniversal | DateTimeStyles.AssumeUniversal, out var expiresAt))
            throw new AgentCardException("The agent contract has no valid expiry.");

        var capabilities = new List<string>();
        // Capabilities are optional. Non-string and blank entries are dropped silently, while
        // duplicates are kept.
        if (root["capabilities"] is JsonArray declared)
            foreach (var item in declared)
                if (item is JsonValue value && value.TryGetValue(out string? name) && !string.IsNullOrWhiteSpace(name))
                    capabilities.Add(name);

        // cardRevision and requestId fall back to the same table default when absent or not
        // strings.
        return new AgentCard(
            systemPrompt,
            (JsonArray)toolSchemas.DeepClone(),
            capabilities,
            cardSchema,
            StringValue(root, "cardRevision") ?? StringTable.GetString454(),
            StringValue(root, "requestId") ?? StringTable.GetString454(),
            expiresAt);
    }

    /// <summary>
    /// Returns null for a missing key, JSON null or a non-string value, so all three count as
    /// absent.
    /// </summary>
    private static string? StringValue(JsonObject o, string key)
        => o[key] is JsonValue v && v.TryGetValue(out string? s) ? s : null;
}
