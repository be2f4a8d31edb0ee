using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.IO;
using System.Linq;
using System.Text;
using System.Text.Json;
using System.Text.Json.Nodes;
using Localization;

namespace App.Validation;

/// <summary>
/// Stateless helpers that translate an elaborator turn into codex CLI arguments and parse the resulting JSONL stream.
/// </summary>
public static class CliLaunchHelpers
{
    /// <summary>
    /// Resolves the <c>codex</c> executable. Honours an explicit configured path first, then the well-known npm global
    /// install location, then a PATH-style search. Throws a precise error when nothing is found.
    /// </summary>
    public static string ResolveExecutablePath(string configured)
    {
        // A configured path that does not exist is skipped silently, so the search continues
        // rather than failing on a stale setting.
        if (!string.IsNullOrWhiteSpace(configured) && File.Exists(configured))
        {
            return configured;
        }

        // The npm global location is checked before PATH, so it wins over any other install that
        // appears on PATH.
        string npmGlobal = Path.Combine(Environment.GetFolderPath(Environment.SpecialFolder.ApplicationData), "npm", "codex.cmd");
        if (File.Exists(npmGlobal))
        {
            return npmGlobal;
        }

        string pathVariable = Environment.GetEnvironmentVariable("PATH") ?? string.Empty;
        foreach (string directory in pathVariable.Split(Path.PathSeparator))
        {
            if (string.IsNullOrWhiteSpace(directory))
            {
                continue;
            }

            foreach (string candidate in new[] { StringTable.GetString492(), "codex.cmd", StringTable.GetString493() })
            {
                // Entries are trimmed because PATH entries can carry stray spaces around the
                // separators.
                string combined = Path.Combine(directory.Trim(), candidate);
                if (File.Exists(combined))
                {
                    return combined;
                }
            }
        }

        throw new InvalidOperationException(
            "`codex` executable could not be located. Install it via `npm install -g @openai/codex` or pass an explicit executable path.");
    }

    /// <summary>
    /// Builds the prompt sent to codex for one elaborator turn. The playbook is inlined only on the first turn so
    /// follow-ups stay small; subsequent turns rely on the resumed codex thread.
    /// </summary>
    public static string PrependSystemPrompt(string systemPrompt, string userText, bool firstTurn)
    {
        // Later turns send the user text alone, since the resumed thread already holds the system
        // prompt from the first turn.
        if (!firstTurn)
        {
            return userText;
        }

        return systemPrompt
            + "\n\n--- USER REQUEST ---\n"
            + userText;
    }

    /// <summary>
    /// Assembles the codex command-line arguments for one JSON-exec turn.
    /// When <paramref name="threadId"/> is null/empty, starts a fresh thread and forwards <paramref name="workspace"/> via
    /// <c>--cd</c>; otherwise issues a <c>resume</c> against the existing session.
    /// </summary>
    public static List<string> BuildCliArguments(
        string mcpUrl,
        string tokenHeaderName,
        string token,
        string model,
        string effort,
        string threadId,
        string workspace,
        McpToolCatalog? rhinoMcp = null)
    {
        List<string> args = new() { "exec" };

        // Whitespace-only thread ids count as no thread, so they start a fresh session rather than
        // issuing a resume with a blank id.
        bool isResume = !string.IsNullOrWhiteSpace(threadId);
        if (isResume)
        {
            args.Add("resume");
            args.Add(threadId!);
        }

        args.Add("--json");
        args.Add("--skip-git-repo-check");

        // Only a fresh thread gets --cd and --ephemeral; a resumed turn adds a different flag
        // instead, so the workspace argument is ignored when threadId is set.
        if (!isResume)
        {
            args.Add("--cd");
            args.Add(workspace);
            args.Add("--ephemeral");
        }
        else
        {
            args.Add(StringTable.GetString502());
        }

        if (!string.IsNullOrWhiteSpace(model))
        {
            args.Add("--model");
            args.Add(model!);
        }

        if (!string.IsNullOrWhiteSpace(effort))
        {
            args.Add("-c");
            // Values go through TomlString because -c overrides are parsed as TOML, and a bare
            // value containing quotes or backslashes would change the parsed setting.
            args.Add("model_reasoning_effort=" + TomlString(effort));
        }

        args.Add("-c");
        args.Add("mcp_servers.archi-catalog.url=" + TomlString(mcpUrl));
        args.Add("-c");
        args.Add($"mcp_servers.{StringTable.GetString508()}{StringTable.GetString509()}{tokenHeaderName}={TomlString(token)}{StringTable.GetString510()}");

        if (rhinoMcp is not null)
        {
            string rhino = StringTable.GetString363();
            args.Add("-c");
            args.Add("mcp_servers." + rhino + ".url=" + TomlString(rhinoMcp.GetUrl()));
            args.Add("-c");
            // The rhino server starts with only rhino_get_capabilities enabled; the loop below
            // then adds one setting per name in McpToolCatalog.ToolNames.
            args.Add("mcp_servers." + rhino + ".enabled_tools=[\"rhino_get_capabilities\"]");

            foreach (string tool in McpToolCatalog.ToolNames)
            {
                args.Add("-c");
                args.Add($"mcp_servers.{rhino}{StringTable.GetString513()}{tool}{StringTable.GetString514()}");
            }
        }

        // The trailing dash makes codex read the prompt from stdin, which is why CreateStartInfo
        // redirects standard input.
        args.Add("-");
        return args;
    }

    /// <summary>
    /// Backslashes are escaped before quotes; the other order would double the backslash that the
    /// quote escape adds. For example, a"b becomes "a\"b".
    /// </summary>
    private static string TomlString(string s) => "\"" + s.Replace("\\", "\\\\").Replace("\"", "\\\"") + "\"";

    /// <summary>
    /// Builds a <see cref="ProcessStartInfo"/> with the standard streams the session depends on. The prompt is fed
    /// through stdin so it cannot be exposed via the process command line.
    /// </summary>
    public static ProcessStartInfo CreateStartInfo(string exe, IEnumerable<string> args, string workingDirectory, string? apiKey = null)
    {
        ProcessStartInfo startInfo = new()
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

        foreach (string arg in args)
        {
            // ArgumentList passes each argument as its own entry, so values with spaces or quotes
            // need no manual command-line quoting.
            startInfo.ArgumentList.Add(arg);
        }

        // The key is set only when present, so an inherited CODEX_API_KEY in the environment is
        // left as it is when none is given.
        if (!string.IsNullOrWhiteSpace(apiKey))
        {
            startInfo.Environment["CODEX_API_KEY"] = apiKey;
        }

        return startInfo;
    }

    /// <summary>
    /// Maps one codex JSONL line to the normalized event shape consumed by the session. Returns null for lines
    /// that need no forwarding.
    /// </summary>
    public static JsonObject? ToSessionEvent(JsonObject frame)
    {
        // GetValue<string> throws if "type" is present but not a string, so a malformed frame
        // raises an exception here instead of returning null.
        string? type = frame["type"]?.GetValue<string>();
        JsonObject? item = frame["item"] as JsonObject;
        string? itemType = item?["type"]?.GetValue<string>();

        if (type == StringTable.GetString522() && itemType == StringTable.GetString523())
        {
            return new JsonObject
            {
                ["type"] = StringTable.GetString524(),
                [StringTable.GetString525()] = new JsonObject
                {
                    ["type"] = StringTable.GetString526(),
                    [StringTable.GetString527()] = new JsonObject
                    {
                        ["type"] = StringTable.GetString528(),
                        [StringTable.GetString353()] = item![StringTable.GetString353()]?.DeepClone(),
                        [StringTable.GetString355()] = StringTable.GetString529()
                            + (item[StringTable.GetString530()]?.GetValue<string>() ?? StringTable.GetString508())
                            + StringTable.GetString531()
                            + item[StringTable.GetString532()]?.GetValue<string>(),
                        [StringTable.GetString533()] = item[StringTable.GetString534()]?.DeepClone() ?? new JsonObject(),
                    },
                },
            };
        }

        if (type == StringTable.GetString535() && itemType == StringTable.GetString523())
        {
            // An item carrying an error object is reported as a failed tool result with the error
            // text; otherwise its result node is serialized as JSON text, or empty when absent.
            JsonObject? error = item![StringTable.GetString536()] as JsonObject;
            bool isError = error is not null;
            string content = isError
                ? error![StringTable.GetString538()]?.GetValue<string>() ?? StringTable.GetString539()
                : item[StringTable.GetString537()]?.ToJsonString() ?? string.Empty;

            return new JsonObject
            {
                ["type"] = StringTable.GetString486(),
                [StringTable.GetString538()] = new JsonObject
                {
                    [StringTable.GetString367()] = StringTable.GetString486(),
                    [StringTable.GetString540()] = new JsonArray
                    {
                        new JsonObject
                        {
                            ["type"] = StringTable.GetString541(),
                            [StringTable.GetString542()] = item[StringTable.GetString353()]?.DeepClone(),
                            [StringTable.GetString543()] = isError,
                            [StringTable.GetString540()] = content,
                        },
                    },
                },
            };
        }

        if (type == StringTable.GetString535() && itemType == StringTable.GetString544())
        {
            string? text = item![StringTable.GetString545()]?.GetValue<string>();
            // Completed message items with null or empty text produce no event and fall through to
            // the null return.
            if (!string.IsNullOrEmpty(text))
            {
                return new JsonObject
                {
                    ["type"] = StringTable.GetString524(),
                    [StringTable.GetString525()] = new JsonObject
                    {
                        ["type"] = StringTable.GetString546(),
                        [StringTable.GetString547()] = new JsonObject
                        {
                            ["type"] = StringTable.GetString548(),
                            [StringTable.GetString545()] = text,
                        },
                    },
                };
            }
        }

        return null;
    }

    /// <summary>
    /// Reads the text of a completed message item. Returns null for any other frame.
    /// </summary>
    public static string? ReadMessageText(JsonObject frame)
    {
        // This matches the same frame and item types as the message branch of ToSessionEvent,
        // so both read the same completed text.
        if (!(frame["type"]?.GetValue<string>() == StringTable.GetString535() && ((frame["item"] as JsonObject)?["type"]?.GetValue<string>() == StringTable.GetString544())))
        {
            return null;
        }

        return (frame["item"] as JsonObject)?[StringTable.GetString545()]?.GetValue<string>();
    }

    /// <summary>
    /// Best-effort token extraction from a codex JSONL frame. Recognises <c>turn.completed.usage</c>; returns null
    /// when the frame carries no usage info.
    /// </summary>
    public static long? SumTokenUsage(JsonObject frame)
    {
        // Usage is read only from turn-completion frames, so callers can pass every frame and add
        // up the non-null results without counting twice.
        if (frame["type"]?.GetValue<string>() != "turn.completed")
        {
            return null;
        }

        JsonObject? usage = frame["usage"] as JsonObject;
        if (usage is null)
        {
            return null;
        }

        // Only input and output tokens are counted; for example 1200 input and 350 output give
        // 1550. A usage object with neither key gives 0 rather than null.
        return ReadLong(usage, "input_tokens") + ReadLong(usage, "output_tokens");
    }

    /// <summary>
    /// Returns true when the frame is a marker that codex finished its turn (<c>turn.completed</c> or <c>session</c>).
    /// </summary>
    public static bool IsResultType(JsonObject frame)
    {
        string? type = frame["type"]?.GetValue<string>();
        return type == "turn.completed" || type == "session";
    }

    /// <summary>
    /// Missing keys, non-numeric values and numbers that do not fit a long all read as 0, so a
    /// partial usage object still yields a sum instead of failing.
    /// </summary>
    private static long ReadLong(JsonObject obj, string key)
    {
        return obj[key] is JsonValue value && value.TryGetValue(out long number) ? number : 0L;
    }
}
