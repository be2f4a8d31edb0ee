using System.Text.Json.Nodes;
using App.Validation;
using Xunit;

namespace VelreLix.Tests.AppValidation;

public class ValidationRulesTests
{
    /// <summary>
    /// Without a wildcard, only an exact match counts. With "*", any suffix matches, including
    /// "[]".
    /// </summary>
    [Theory]
    [InlineData("curve", "curve", true)]
    [InlineData("curve", "curves", false)]
    [InlineData("curve*", "curve[]", true)]
    [InlineData("curve*", "brep", false)]
    public void GlobMatchesExactOrByWildcard(string accepted, string actual, bool expected) =>
        Assert.Equal(expected, Glob.Matches(accepted, actual));

    [Fact]
    public void GlobCollectionForms()
    {
        // ToCollection appends "[]" only once, so calling it twice changes nothing.
        Assert.Equal("curve[]", Glob.ToCollection("curve"));
        Assert.Equal("curve[]", Glob.ToCollection("curve[]"));
        Assert.True(Glob.IsCollection("curve[]"));
        Assert.False(Glob.IsCollection("curve"));
        // With two entries in the list, the default is the collection form. With one entry, it is
        // the plain form.
        Assert.Equal("curve[]", new NodeDefinition("o", "ref", ["a", "b"], "curve").DefaultValue());
        Assert.Equal("curve", new NodeDefinition("o", "ref", ["a"], "curve").DefaultValue());
    }

    [Fact]
    public void IdResolverReadsIdsOnceAndSkipsNumbers()
    {
        // References come in order of first use, each only once. 2.5e-3 is read as a number, not
        // as an identifier "e".
        Assert.Equal(new[] { "width", "frame.u", "_n2" }, IdResolver.ParseReferences("(width + 2.5e-3) * frame.u / width - _n2"));
        Assert.Empty(IdResolver.ParseReferences("1 + 2"));
    }

    [Theory]
    [InlineData("")]
    [InlineData("(a + b")]
    [InlineData("a) + (b")]
    [InlineData("a + $b")]
    public void IdResolverReportsStructuralErrors(string path)
    {
        Assert.NotNull(IdResolver.FindStructuralError(path));
        Assert.Throws<DefinitionException>(() => IdResolver.ParseReferences(path));
    }

    [Fact]
    public void ElementBoundsAreReadFromText()
    {
        // Min and Max are parsed from text. An empty step text gives null.
        var element = new ElementDefinition("w", "Width", "number", JsonValue.Create(2.5), "0", "10.5", "", null, null, []);
        Assert.Equal(0, element.Min());
        Assert.Equal(10.5, element.Max());
        Assert.Null(element.Step());
        Assert.Equal(2.5, element.DefaultNumber());
    }

    [Fact]
    public void JsonValuesReadTypedValuesWithDefaults()
    {
        var o = JsonNode.Parse("""{"s":"x","n":2,"b":true}""")!.AsObject();
        Assert.Equal("x", JsonValues.GetString(o, "s"));
        // A value of the wrong type gives the default: "n" is a number, so GetString returns "d".
        Assert.Equal("d", JsonValues.GetString(o, "n", "d"));
        Assert.Equal(2, JsonValues.GetNumber(o, "n"));
        Assert.Null(JsonValues.GetNullableNumber(o, "s"));
        Assert.True(JsonValues.GetBool(o, "b"));
        Assert.True(JsonValues.IsNumber(JsonValue.Create(1.5)));
        Assert.False(JsonValues.IsBoolean(o["s"]));
    }

    [Theory]
    [InlineData("a", true)]
    [InlineData("_a1", true)]
    [InlineData("1a", false)]
    [InlineData("a-b", false)]
    [InlineData("", false)]
    public void IdentifiersStartWithLetterOrUnderscore(string id, bool expected) =>
        Assert.Equal(expected, JsonValues.IsIdentifier(id));

    [Fact]
    public void MetricsFollowDottedPaths()
    {
        var metrics = new MetricsReader { Document = JsonNode.Parse("""{"a":{"b":{"c":4}},"t":"x"}""")!.AsObject() };
        Assert.Equal(4, metrics.GetMetric("a.b.c"));
        // A missing path, or a path ending on a non-number such as "t", gives the default.
        Assert.Equal(-1, metrics.GetMetric("a.b.x", -1));
        Assert.Equal(-1, metrics.GetMetric("t", -1));
        Assert.IsType<JsonObject>(MetricsReader.FindMetricNode(metrics.Document, "a.b"));
        Assert.Null(MetricsReader.FindMetricNode(metrics.Document, "a.c"));
    }

    [Fact]
    public void CodexFramesAndPrompt()
    {
        // Usage is input plus output: 1200 + 350 = 1550. A frame without usage gives null.
        Assert.Equal(1550, CliLaunchHelpers.SumTokenUsage(JsonNode.Parse("""{"type":"turn.completed","usage":{"input_tokens":1200,"output_tokens":350}}""")!.AsObject()));
        Assert.Null(CliLaunchHelpers.SumTokenUsage(JsonNode.Parse("""{"type":"item.completed"}""")!.AsObject()));
        Assert.True(CliLaunchHelpers.IsResultType(JsonNode.Parse("""{"type":"session"}""")!.AsObject()));
        // The system prompt is prepended only when the flag is true.
        Assert.Equal("q", CliLaunchHelpers.PrependSystemPrompt("sys", "q", false));
        Assert.StartsWith("sys", CliLaunchHelpers.PrependSystemPrompt("sys", "q", true));
    }
}
