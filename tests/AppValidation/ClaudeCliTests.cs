using System.Text.Json.Nodes;
using App.Validation;
using Xunit;

namespace VelreLix.Tests.AppValidation;

public class ClaudeCliTests
{
    [Fact]
    public void FindsConfiguredExecutableAndFailsWithoutOne()
    {
        var exe = Path.GetTempFileName();
        try
        {
            // An existing file passed as the configured path is returned unchanged.
            Assert.Equal(exe, ClaudeCli.FindExecutable(exe));
        }
        finally
        {
            File.Delete(exe);
        }

        var home = Environment.GetEnvironmentVariable("HOME");
        var path = Environment.GetEnvironmentVariable("PATH");
        var empty = Directory.CreateTempSubdirectory().FullName;
        try
        {
            // HOME and PATH point at an empty folder so no installed copy can be found. The
            // environment is process-wide, so both are restored in finally.
            Environment.SetEnvironmentVariable("HOME", empty);
            Environment.SetEnvironmentVariable("PATH", empty);
            var error = Assert.Throws<InvalidOperationException>(() => ClaudeCli.FindExecutable(Path.Combine(empty, "missing")));
            Assert.Contains("Claude Code was not found", error.Message);
        }
        finally
        {
            Environment.SetEnvironmentVariable("HOME", home);
            Environment.SetEnvironmentVariable("PATH", path);
        }
    }

    [Fact]
    public void StartInfoRedirectsStreamsAndSetsOnlyTheGivenKey()
    {
        // The token is set in this process to check that it does not reach the child. It is
        // cleared right after so other tests never see it.
        Environment.SetEnvironmentVariable("ANTHROPIC_AUTH_TOKEN", "inherited");
        var withKey = ClaudeCli.CreateStartInfo("/bin/claude", ["-p", "a b"], "/work", "k1");
        var withoutKey = ClaudeCli.CreateStartInfo("/bin/claude", [], "/work", null);
        Environment.SetEnvironmentVariable("ANTHROPIC_AUTH_TOKEN", null);

        // "a b" stays one argument, because ArgumentList passes each item without shell splitting.
        Assert.Equal(new[] { "-p", "a b" }, withKey.ArgumentList);
        Assert.True(withKey.RedirectStandardInput && withKey.RedirectStandardOutput && withKey.RedirectStandardError);
        Assert.False(withKey.UseShellExecute);
        Assert.Equal("k1", withKey.Environment["ANTHROPIC_API_KEY"]);
        Assert.False(withKey.Environment.ContainsKey("ANTHROPIC_AUTH_TOKEN"));
        // With a null key, no API key variable is added.
        Assert.False(withoutKey.Environment.ContainsKey("ANTHROPIC_API_KEY"));
    }

    [Fact]
    public void MessagesAreStreamJsonLines()
    {
        // Quotes in the text round-trip through JSON escaping.
        var message = JsonNode.Parse(ClaudeCli.SerializeMessage("hello \"there\""))!;
        Assert.Equal("user", message["type"]!.GetValue<string>());
        Assert.Equal("hello \"there\"", message["message"]!["content"]!.GetValue<string>());

        var first = JsonNode.Parse(ClaudeCli.CreateSessionPayload())!;
        var second = JsonNode.Parse(ClaudeCli.CreateSessionPayload())!;
        Assert.Equal("control_request", first["type"]!.GetValue<string>());
        Assert.Equal("initialize", first["request"]!["subtype"]!.GetValue<string>());
        // Each session payload gets a fresh request_id.
        Assert.NotEqual(first["request_id"]!.GetValue<string>(), second["request_id"]!.GetValue<string>());
    }
}
