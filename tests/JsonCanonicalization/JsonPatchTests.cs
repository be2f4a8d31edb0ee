using System.Text.Json.Nodes;
using JsonCanonicalization;
using Xunit;

namespace VelreLix.Tests.JsonCanonicalization;

public class JsonPatchTests
{
    private static JsonObject Document() =>
        JsonNode.Parse("""{"a":{"b":[1,2,3],"c":"x"},"d/e":1,"f~g":2}""")!.AsObject();

    private static JsonArray Patch(string json) => JsonNode.Parse(json)!.AsArray();

    [Fact]
    public void AppliesEveryOperationOnNestedDocument()
    {
        var document = Document();
        // The operations run in order, so array indexes shift: [1,2,3] becomes [1,2,3,4], then
        // [0,1,2,3,4], then [0,2,3,4]. "~1" decodes to "/" and "~0" to "~".
        var result = JsonPatch.Apply(document, Patch("""
            [
              {"op":"test","path":"/a/c","value":"x"},
              {"op":"add","path":"/a/b/-","value":4},
              {"op":"add","path":"/a/b/0","value":0},
              {"op":"replace","path":"/a/c","value":{"k":true}},
              {"op":"remove","path":"/a/b/1"},
              {"op":"move","from":"/d~1e","path":"/moved"},
              {"op":"copy","from":"/f~0g","path":"/a/copied"}
            ]
            """));

        Assert.Equal("""{"a":{"b":[0,2,3,4],"c":{"k":true},"copied":2},"f~g":2,"moved":1}""", result.ToJsonString());
        // Apply returns a new document and leaves its input unchanged.
        Assert.Equal(Document().ToJsonString(), document.ToJsonString());
    }

    /// <summary>
    /// Each case fails on one rule: a failed test, a missing target or parent, a path without a
    /// leading "/", a non-numeric array index, an empty path, a missing value or from, an unknown
    /// or missing op, or an operation that is not an object.
    /// </summary>
    [Theory]
    [InlineData("""[{"op":"test","path":"/a/c","value":"y"}]""")]
    [InlineData("""[{"op":"remove","path":"/a/missing"}]""")]
    [InlineData("""[{"op":"replace","path":"/nope/x","value":1}]""")]
    [InlineData("""[{"op":"add","path":"a","value":1}]""")]
    [InlineData("""[{"op":"remove","path":"/a/b/x"}]""")]
    [InlineData("""[{"op":"add","path":"","value":1}]""")]
    [InlineData("""[{"op":"replace","path":"/a/c"}]""")]
    [InlineData("""[{"op":"move","path":"/a/c"}]""")]
    [InlineData("""[{"op":"frobnicate","path":"/a"}]""")]
    [InlineData("""[{"path":"/a"}]""")]
    [InlineData("""[1]""")]
    public void FailingOperationThrowsAndLeavesInputUnchanged(string patch)
    {
        var document = Document();

        Assert.Throws<PatchException>(() => JsonPatch.Apply(document, Patch(patch)));
        Assert.Equal(Document().ToJsonString(), document.ToJsonString());
    }

    [Fact]
    public void LaterFailureDiscardsEarlierOperations()
    {
        var document = Document();

        Assert.Throws<PatchException>(() => JsonPatch.Apply(document, Patch("""
            [{"op":"add","path":"/new","value":1},{"op":"test","path":"/new","value":2}]
            """)));
        // A later failure discards the earlier add, so the patch applies as a whole or not at all.
        Assert.False(document.ContainsKey("new"));
    }
}
