using System.Diagnostics;
using System.Globalization;
using System.Text;
using System.Text.Json;
using System.Text.Json.Nodes;
using Localization;

namespace App.Validation;

/// <summary>Resolution and invocation of the Claude Code executable.</summary>
public static class ClaudeCli
{
    /// <summary>
    /// Resolves the claude executable: the configured path when it exists, then the standard install
    /// location, then PATH. Throws when nothing is found.
    /// PATH lookup uses File.Exists so the probe never reads exit codes off a process that may not respond.
    /// </summary>
    public static string FindExecutable(string? configured)
    {
        // A configured path that does not exist falls through to the other locations without an
        // error.
        if (!string.IsNullOrWhiteSpace(configured) && File.Exists(configured))
            return configured;

        // The standard location carries the .exe suffix only on Windows.
        var standard = Path.Combine(Environment.GetFolderPath(Environment.SpecialFolder.UserProfile),
            ".local", "bin", OperatingSystem.IsWindows() ? "claude.exe" : "claude");
        if (File.Exists(standard))
            return standard;

        // An unset PATH yields one empty entry, which is skipped.
        foreach (var dir in (Environment.GetEnvironmentVariable("PATH") ?? "").Split(Path.PathSeparator))
        {
            if (string.IsNullOrWhiteSpace(dir)) continue;
            // Names are tried in this order within each directory. The first PATH directory
            // holding any of them wins. On Windows an extensionless shell shim cannot be started.
            foreach (var name in OperatingSystem.IsWindows() ? new[] { "claude.exe", "claude.cmd" } : new[] { "claude", "claude.exe", "claude.cmd" })
            {
                // Trim tolerates spaces around PATH separators.
                var candidate = Path.Combine(dir.Trim(), name);
                if (File.Exists(candidate))
                    return candidate;
            }
        }

        throw new InvalidOperationException("Claude Code was not found. Install it (https://claude.com/claude-code) or set Claude:Executable in the configuration.");
    }

    /// <summary>
    /// Builds the argument list. System prompt and MCP config are inlined. When <paramref name="rhinoMcp"/>
    /// is set, further tools are added to the allowed tool list.
    /// </summary>
    public static List<string> BuildArguments(string mcpConfigJson, string systemPrompt, string model, string? effort, string? resumeSessionId, int maxTurns = 16, bool rhinoMcp = false)
    {
        // The extra entry is appended directly, with no separator added here.
        var allowed = StringTable.GetString464() + (rhinoMcp ? StringTable.GetString465() : "");

        // Both stream formats are stream-json, matching the lines that SerializeMessage and
        // CreateSessionPayload produce for stdin. The empty string after --tools stays a separate
        // argument, so that flag still receives a value.
        var args = new List<string>
        {
            "-p",
            "--input-format", "stream-json",
            "--output-format", "stream-json",
            "--verbose",
            StringTable.GetString471(),
            "--strict-mcp-config", "--mcp-config", mcpConfigJson,
            "--system-prompt", systemPrompt,
            "--tools", "",
            "--allowedTools", allowed,
            StringTable.GetString477(), StringTable.GetString478(),
            "--max-turns", maxTurns.ToString(CultureInfo.InvariantCulture),
            "--model", model,
        };
        // Effort and resume are appended after the fixed flags, and only when non-blank.
        if (!string.IsNullOrWhiteSpace(effort))
        {
            args.Add("--effort");
            args.Add(effort!);
        }
        if (!string.IsNullOrWhiteSpace(resumeSessionId))
        {
            args.Add("--resume");
            args.Add(resumeSessionId!);
        }
        return args;
    }

    /// <summary>
    /// Configures the child process: UTF-8 stdio, CLAUDE_CONFIG_DIR and ANTHROPIC_AUTH_TOKEN removed, and
    /// ANTHROPIC_API_KEY set from <paramref name="apiKey"/> or removed when none is given.
    /// </summary>
    public static ProcessStartInfo CreateStartInfo(string exe, IEnumerable<string> args, string workingDirectory, string? apiKey)
    {
        // All three streams are redirected, so the caller must drain stdout and stderr or the
        // child can block on a full pipe.
        var psi = new ProcessStartInfo
        {
            FileName = exe,
            UseShellExecute = false,
            CreateNoWindow = true,
            RedirectStandardInput = true,
            RedirectStandardOutput = true,
            RedirectStandardError = true,
            WorkingDirectory = workingDirectory,
            StandardOutputEncoding = Encoding.UTF8,
            StandardErrorEncoding = Encoding.UTF8,
        };
        // ArgumentList quotes each element on its own, so the inline JSON config and prompt need
        // no manual escaping.
        foreach (var arg in args)
            psi.ArgumentList.Add(arg);

        // The environment starts as a copy of this process's. Removing these keys stops inherited
        // values reaching the child. Removing an absent key does nothing.
        psi.Environment.Remove("CLAUDE_CONFIG_DIR");
        psi.Environment.Remove("ANTHROPIC_AUTH_TOKEN");
        // A supplied key replaces any inherited one. Without one, the inherited key is removed
        // too, so the child gets none.
        if (!string.IsNullOrWhiteSpace(apiKey))
            psi.Environment["ANTHROPIC_API_KEY"] = apiKey;
        else
            psi.Environment.Remove("ANTHROPIC_API_KEY");
        return psi;
    }

    /// <summary>One user turn in stream-json input format.</summary>
    public static string SerializeMessage(string text)
        => JsonSerializer.Serialize(new JsonObject { ["type"] = "user", ["message"] = new JsonObject { ["role"] = "user", ["content"] = text } });

    /// <summary>Initialize control request for streaming-input mode.</summary>
    public static string CreateSessionPayload()
        => JsonSerializer.Serialize(new JsonObject
        {
            ["type"] = "control_request",
            ["request_id"] = Guid.NewGuid().ToString("N"),
            ["request"] = new JsonObject { ["subtype"] = "initialize" },
        });
}
