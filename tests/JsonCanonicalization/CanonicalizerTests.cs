using System.Text.Json.Nodes;
using JsonCanonicalization;
using Xunit;

namespace VelreLix.Tests.JsonCanonicalization;

public class CanonicalizerTests
{
    [Fact]
    public void KeyOrderDoesNotChangeTextOrHash()
    {
        var a = JsonNode.Parse("""{"b":[1,2.5,{"y":true,"x":null}],"a":"s"}""");
        // Key order and the number form (1 vs 1.0) must not affect the canonical text.
        var b = JsonNode.Parse("""{"a":"s","b":[1.0,2.5,{"x":null,"y":true}]}""");

        Assert.Equal(Canonicalizer.Canonicalize(a), Canonicalizer.Canonicalize(b));
        Assert.Equal(Canonicalizer.Normalize(a), Canonicalizer.Normalize(b));
        // The short hash is always 16 characters long.
        Assert.Equal(16, Canonicalizer.Normalize(a).Length);
    }

    [Fact]
    public void DifferentValuesGiveDifferentHashes()
    {
        var a = JsonNode.Parse("""{"a":[1,2]}""");
        var b = JsonNode.Parse("""{"a":[2,1]}""");
        var c = JsonNode.Parse("""{"a":[1,2],"b":false}""");

        Assert.NotEqual(Canonicalizer.Normalize(a), Canonicalizer.Normalize(b));
        Assert.NotEqual(Canonicalizer.Normalize(a), Canonicalizer.Normalize(c));
        // The canonical text of a value, stored as a string, must hash differently from the value
        // itself.
        var strings = new JsonObject { ["a"] = Canonicalizer.Canonicalize(a!["a"]) };
        Assert.NotEqual(Canonicalizer.Normalize(a), Canonicalizer.Normalize(strings));
        // A JSON type counts as well: true, 1 and null differ from their quoted forms.
        Assert.NotEqual(Canonicalizer.Normalize(JsonNode.Parse("""[true,1,null]""")), Canonicalizer.Normalize(JsonNode.Parse("""["true","1","null"]""")));
    }

    [Fact]
    public void ClrValuesCanonicalizeLikeTheirJson()
    {
        // A CLR dictionary and list, with the int 1, canonicalize the same as the parsed JSON with
        // 1.0.
        var map = new Dictionary<string, object?> { ["z"] = 1, ["a"] = new List<object?> { true, null, "t" } };
        var node = JsonNode.Parse("""{"a":[true,null,"t"],"z":1.0}""");

        Assert.Equal(Canonicalizer.Canonicalize(node), Canonicalizer.Canonicalize((object?)map));
        // Normalize on a CLR value equals the short hash of its canonical text.
        Assert.Equal(Canonicalizer.ComputeShortHash(Canonicalizer.Canonicalize(node)), Canonicalizer.Normalize((object?)map));
    }
}
