using System.Text.Json.Nodes;
using App.Validation;
using Xunit;

namespace VelreLix.Tests.AppValidation;

public class AgentCardParserTests
{
    /// <summary>
    /// A fixed clock keeps the expiry checks independent of the real time. The card below expires
    /// one hour after it.
    /// </summary>
    private static readonly DateTimeOffset Now = new(2026, 12, 14, 12, 0, 0, TimeSpan.Zero);

    private static JsonObject Card() => new()
    {
        ["cardSchema"] = AgentCardParser.SupportedSchema,
        ["systemPrompt"] = "You help with models.",
        ["toolSchemas"] = new JsonArray(new JsonObject { ["name"] = "bake" }),
        ["capabilities"] = new JsonArray("read", 3, " ", "write"),
        ["cardRevision"] = "r2",
        ["requestId"] = "q1",
        ["expiresAt"] = "2026-12-14T13:00:00Z",
    };

    [Fact]
    public void ValidCardGivesPromptToolsAndExpiry()
    {
        var card = AgentCardParser.ParseAndValidate(Card().ToJsonString(), Now);

        Assert.Equal("You help with models.", card.SystemPrompt);
        Assert.Equal("bake", card.ToolSchemas[0]!["name"]!.GetValue<string>());
        Assert.Equal(new[] { "read", "write" }, card.Capabilities);
        Assert.Equal(new DateTimeOffset(2026, 12, 14, 13, 0, 0, TimeSpan.Zero), card.ExpiresAt);
        Assert.Equal(("r2", "q1"), (card.CardRevision, card.RequestId));
    }

    [Theory]
    [InlineData("expiresAt", "2026-12-14T12:00:00Z")]
    [InlineData("cardSchema", "velrelix.agent.card/2")]
    [InlineData("systemPrompt", null)]
    [InlineData("toolSchemas", null)]
    [InlineData("expiresAt", "soon")]
    public void ExpiredWrongSchemaOrMissingFieldIsRejected(string key, string? value)
    {
        var card = Card();
        if (value is null) card.Remove(key); else card[key] = value;

        Assert.Throws<AgentCardException>(() => AgentCardParser.ParseAndValidate(card.ToJsonString(), Now));
    }

    [Theory]
    [InlineData("")]
    [InlineData("[]")]
    public void EmptyOrNonObjectInputIsRejected(string json) =>
        Assert.Throws<AgentCardException>(() => AgentCardParser.Parse(json, Now));
}
