using System.Diagnostics;
using App.Validation;
using Localization;
using VelreLix.Definition.Core;

namespace AgentBridge;

/// <summary>The executable of the agent CLI that was last started.</summary>
public static class ProviderInfo
{
    internal static string? Executable;

    public static string? GetExecutable() => Executable;
}

public sealed partial class CliSession
{
    private readonly McpHttpServer server;
    private readonly string systemPrompt;

    /// <summary>
    /// A session of the agent CLI that reaches this application's tools through <paramref name="server"/>;
    /// <paramref name="emit"/> receives every state change and line of output.
    /// </summary>
    public CliSession(Action<string, object> emit, string tag, SessionOptions options, McpHttpServer server, string systemPrompt)
    {
        this.emit = emit;
        this.tag = tag;
        this.options = options;
        this.server = server;
        this.systemPrompt = systemPrompt;
    }

    /// <summary>The configured executable when it exists, else the one found without configuration, else null.</summary>
    private static object FindDefaultClaudePath()
    {
        try { return ClaudeCli.FindExecutable(null); } catch { return null!; }
    }

    private static async Task<object> ProbeCodexAsync(string? codexPath, string? apiKey)
    {
        string exe;
        try { exe = CliLaunchHelpers.ResolveExecutablePath(codexPath ?? ""); }
        catch (Exception ex) { return new ProviderFailurePayload<bool, bool, string, object>(false, false, ex.Message, null!); }
        try
        {
            var (exit, stdout, stderr) = await RunCliAsync(exe, ["--version"], "CODEX_API_KEY", apiKey, 15000).ConfigureAwait(false);
            return new ParsedResultPayload<bool, bool, string, string, string, string, object>(true, exit == 0, stdout.Trim(), null!, null!, (stdout + stderr).Trim(), exe);
        }
        catch (Exception ex) { return new ErrorResultPayload<bool, bool, string, string, object>(true, false, "", ex.Message, exe); }
    }

    /// <summary>
    /// Sends one user turn. Claude runs as one process that takes each turn as a line on its
    /// standard input; Codex runs one process per turn that reads the prompt to the end of its input.
    /// </summary>
    public void SendPrompt(string prompt)
    {
        lock (sync)
        {
            bool codex = IsCodexProvider();
            if (codex || currentProcess is null) Start(codex, prompt);
            if (!codex)
            {
                input!.WriteLine(ClaudeCli.SerializeMessage(prompt));
                input.Flush();
            }
            SetBusy(true);
            emit(StringTable.ct(), GetState());
        }
    }

    private void Start(bool codex, string prompt)
    {
        var workspace = Path.Combine(Path.GetTempPath(), tag);
        Directory.CreateDirectory(workspace);
        var options = GetOptions();
        ProcessStartInfo startInfo;
        if (codex)
        {
            var exe = CliLaunchHelpers.ResolveExecutablePath(options.Executable());
            var args = CliLaunchHelpers.BuildCliArguments(server.Endpoint, McpHttpServer.AgentHeader, server.AuthToken, options.Model, options.Effort, SessionId!, workspace);
            startInfo = CliLaunchHelpers.CreateStartInfo(exe, args, workspace, options.ApiKey());
        }
        else
        {
            var exe = ClaudeCli.FindExecutable(options.Executable());
            var args = ClaudeCli.BuildArguments(server.BuildConfigJson(), systemPrompt, options.Model, options.Effort, SessionId);
            startInfo = ClaudeCli.CreateStartInfo(exe, args, workspace, options.ApiKey());
        }
        ProviderInfo.Executable = startInfo.FileName;
        var process = Process.Start(startInfo) ?? throw new InvalidOperationException(startInfo.FileName);
        currentProcess = process;
        input = process.StandardInput;
        generation++;
        lastTick = Environment.TickCount64;
        if (codex)
        {
            codexConnected = true;
            input.Write(CliLaunchHelpers.PrependSystemPrompt(systemPrompt, prompt, SessionId is null));
            input.Close();
            input = null;
        }
        else
        {
            input.WriteLine(ClaudeCli.CreateSessionPayload());
        }
        _ = MonitorProcessAsync(process, ReadStdoutAsync(process), ReadStderrAsync(process));
    }
}
