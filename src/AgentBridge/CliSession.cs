/*
 * Runs a command-line agent as a child process and turns each line it writes into events passed to
 * the emit callback, while tracking session id, busy flag, running cost and last error. The live
 * process is held in currentProcess, and the reader loops and exit handlers compare against it
 * under the sync lock, so output or exit from a stopped or replaced process is dropped. Stop
 * detaches the process and its input writer under the lock, then closes and kills them outside it.
 * The static probe methods run the CLI briefly with a timeout to report version and login state,
 * separate from any session.
 */
using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.IO;
using System.Linq;
using System.Text;
using System.Text.Json;
using System.Threading.Tasks;
using VelreLix.Definition.Core;
using Localization;
using Rhino;

namespace AgentBridge;

public sealed partial class CliSession : IDisposable
{
    /// <summary>
    /// Receives an event name and payload; nearly every call happens while sync is held, often on a
    /// stream-reader thread.
    /// </summary>
    private readonly Action<string, object> emit;
    private readonly string tag;
    private Process? currentProcess;
    private StreamWriter? input;
    private readonly StringBuilder stderrBuffer = new();
    private readonly object sync = new();
    /// <summary>
    /// Goes into result and state payloads, and WatchExitAsync compares it so a watchdog armed for
    /// an earlier generation does nothing.
    /// </summary>
    private int generation;
    private double totalCost;
    private long lastTick;
    private string? lastText;
    private bool codexConnected;
    private SessionOptions options;
    private bool busy;
    private bool IsCodexProvider() => GetOptions().Provider == StringTable.DW() || GetOptions().Provider == StringTable.Dw();
    public SessionOptions GetOptions() => options;
    private void SetOptions(SessionOptions value) => options = value;
    public string? SessionId { get; private set; }
    /// <summary>
    /// A codex-provider session counts as running while its connection flag is set, even without a
    /// live process.
    /// </summary>
    public bool IsRunning() => currentProcess is { HasExited: false } || (IsCodexProvider() && codexConnected);
    public bool IsBusy() => busy;
    private void SetBusy(bool value) => busy = value;
    public string? LastError { get; private set; }
    public void ApplyOptions(SessionOptions options)
    {
        // A restart is needed only if a process is running and one of the five launch settings
        // differs; Stop runs after the new options are stored, and it only tears the process down.
        var restart = IsRunning() && (options.Model != GetOptions().Model || options.Effort != GetOptions().Effort || options.Provider != GetOptions().Provider || options.Executable() != GetOptions().Executable() || options.ApiKey() != GetOptions().ApiKey());
        SetOptions(options);
        if (restart) Stop();
    }
    private async Task WatchExitAsync(Process process, int generation)
    {
        // Waits 2.5 seconds before checking; a fast exit or a finished request makes the check
        // fail and nothing happens.
        await Task.Delay(2500).ConfigureAwait(false);
        // Stop is called while sync is already held, which works because Monitor locks are
        // reentrant; the session id is captured first so the exit payload carries it.
        lock (sync) if (ReferenceEquals(currentProcess, process) && this.generation == generation && IsBusy()) { var sessionId = SessionId; Stop(); emit(StringTable.dC(), new ExitPayload<string, string>(StringTable.GetString841(), sessionId)); }
    }
    public void Stop()
    {
        Process? process; StreamWriter? writer;
        // With no current process this returns without emitting; otherwise the state event goes
        // out after the process, writer and connection flag are cleared, so it reports not
        // running.
        lock (sync) { process = currentProcess; if (process is null) return; currentProcess = null; writer = input; input = null; codexConnected = false; SetBusy(false); emit(StringTable.ct(), GetState()); }
        try { writer?.Close(); } catch { }
        // Kill(true) ends the whole process tree; errors are swallowed because the process may
        // exit between the check and the kill.
        try { if (!process.HasExited) process.Kill(true); } catch { }
    }
    private async Task MonitorProcessAsync(Process process, Task stdout, Task stderr)
    {
        await process.WaitForExitAsync().ConfigureAwait(false);
        // Both readers are drained before the exit is handled, so the last output lines are
        // processed before the final state event.
        await Task.WhenAll(stdout, stderr).ConfigureAwait(false);
        OnProcessExited(process);
    }
    private void OnProcessExited(Process p)
    {
        // If ExitCode cannot be read, -1 stays and the exit is treated as a failure.
        int exitCode = -1; try { exitCode = p.ExitCode; } catch { }
        lock (sync)
        {
            // Stop clears currentProcess first, so a deliberate stop reaches here as a stale
            // process and raises no error event.
            if (!ReferenceEquals(currentProcess, p)) return;
            currentProcess = null; SetBusy(false);
            string stderr = stderrBuffer.ToString().Trim();
            // Only the last 600 characters are kept; a 1000-character stderr becomes characters
            // 400 to 999.
            if (exitCode != 0 && stderr.Length > 0) LastError = (stderr.Length <= 600 ? stderr : stderr[^600..]);
            emit(StringTable.ct(), GetState());
            // When LastError is null, the message is built by appending the exit code to a fixed
            // prefix.
            if (exitCode != 0) emit(StringTable.dC(), new ErrorPayload<string, string>(StringTable.dE(), LastError ?? (StringTable.de() + exitCode)));
        }
    }
    private async Task ReadStdoutAsync(Process process)
    {
        var reader = process.StandardOutput;
        try
        {
            while (await reader.ReadLineAsync().ConfigureAwait(false) is { } line)
            {
                if (line.Length == 0) continue;
                lock (sync)
                {
                    // A replaced or stopped process ends this loop on its next line.
                    if (!ReferenceEquals(currentProcess, process)) break;
                    JsonElement root;
                    // Clone is needed because the document is disposed at the end of the using;
                    // lines that are not JSON are emitted raw and skipped.
                    try { using var doc = JsonDocument.Parse(line); root = doc.RootElement.Clone(); } catch { emit(StringTable.gc(), new LinePayload<string, string>(StringTable.gD(), line)); continue; }
                    // HandleMessage runs first, so derived session and result events go out before
                    // the raw message.
                    HandleMessage(root);
                    emit(StringTable.gc(), root);
                }
            }
        }
        catch (Exception ex) { RhinoApp.WriteLine(StringTable.gd() + ex.Message); }
    }
    private async Task ReadStderrAsync(Process process)
    {
        var reader = process.StandardError;
        try
        {
            while (await reader.ReadLineAsync().ConfigureAwait(false) is { } line)
            {
                if (line.Length == 0) continue;
                lock (sync)
                {
                    if (!ReferenceEquals(currentProcess, process)) break;
                    // The buffer has its own lock as well as sync; OnProcessExited reads it
                    // holding only sync.
                    lock (stderrBuffer)
                    {
                        stderrBuffer.AppendLine(line);
                        // Keeps only the newest 8000 characters: at length 8050 the first 50 are
                        // removed.
                        if (stderrBuffer.Length > 8000) stderrBuffer.Remove(0, stderrBuffer.Length - 8000);
                    }
                    emit(StringTable.gc(), new LinePayload<string, string>(StringTable.gg(), line));
                }
            }
        }
        catch { }
    }
    /// <summary>
    /// Acts on two message types and ignores all others; everything runs under the caller's sync
    /// lock.
    /// </summary>
    private void HandleMessage(JsonElement root)
    {
        string? type = root.TryGetProperty(StringTable.dF(), out var typeProp) ? typeProp.GetString() : null;
        if (type == StringTable.df())
        {
            if (root.TryGetProperty(StringTable.dg(), out var kindProp) && kindProp.GetString() == StringTable.dH())
            {
                if (root.TryGetProperty(StringTable.dh(), out var sessionIdProp)) SessionId = sessionIdProp.GetString();
                // Starts true and is cleared by any matching entry, so one match marks the session
                // not connected.
                bool connected = true;
                // connected turns false if any array entry matches both properties.
                if (root.TryGetProperty(StringTable.dI(), out var entries))
                    foreach (var entry in entries.EnumerateArray())
                        if (entry.TryGetProperty(StringTable.Br(), out var firstProp) && firstProp.GetString() == StringTable.di() && entry.TryGetProperty(StringTable.dJ(), out var secondProp) && secondProp.GetString() == StringTable.dj())
                            connected = false;
                // Null tool names are replaced with the same fallback text used for missing values
                // elsewhere.
                var tools = root.TryGetProperty(StringTable.dK(), out var toolsProp) ? toolsProp.EnumerateArray().Select(p => p.GetString() ?? StringTable.x()).ToList() : new List<string>();
                emit(StringTable.Dy(), new SessionStartedPayload<string, bool, List<string>, string>(SessionId, connected, tools, root.TryGetProperty(StringTable.dk(), out var modelProp) ? modelProp.GetString() : null));
                if (connected) return;
                RhinoApp.WriteLine(StringTable.dL());
                return;
            }
            // Apart from the session-start kind, only one other kind is read, and LastError
            // changes only for four specific error values.
            if (!root.TryGetProperty(StringTable.dg(), out var noticeKindProp) || noticeKindProp.GetString() != StringTable.dl()) return;
            string? error = root.TryGetProperty(StringTable.dE(), out var errorValueProp) ? errorValueProp.GetString() : null;
            if (error == StringTable.dM() || error == StringTable.dm() || error == StringTable.dN() || error == StringTable.dn()) LastError = error;
            return;
        }
        if (type != StringTable.dG()) return;
        // A result message ends the current request, so busy is cleared before the payload is
        // built.
        SetBusy(false);
        // A missing or non-numeric cost counts as 0, so the running total is unchanged.
        double cost = root.TryGetProperty(StringTable.dO(), out var costProp) && costProp.ValueKind == JsonValueKind.Number ? costProp.GetDouble() : 0d;
        totalCost += cost;
        bool isError = root.TryGetProperty(StringTable.@do(), out var errorProp) && errorProp.ValueKind == JsonValueKind.True;
        string? text = root.TryGetProperty(StringTable.dg(), out var textProp) ? textProp.GetString() : StringTable.x();
        string? subtype = root.TryGetProperty(StringTable.dG(), out var subtypeProp) && subtypeProp.ValueKind == JsonValueKind.String ? subtypeProp.GetString() : null;
        if (root.TryGetProperty(StringTable.dh(), out var sessionProp)) SessionId = sessionProp.GetString();
        // The error detail is the subtype when present, otherwise the text, and it is null for a
        // successful result.
        emit(StringTable.dC(), new ResultPayload<string, string, string, double, double, int, string, double>(
            isError ? StringTable.dE() : StringTable.dP(),
            text,
            subtype,
            cost,
            totalCost,
            generation,
            isError ? (subtype ?? text) : null,
            root.TryGetProperty(StringTable.dp(), out var durationProp) ? durationProp.GetDouble() : 0d));
    }
    /// <summary>
    /// Builds a fresh snapshot on each call; it is emitted after every change in running or busy
    /// state.
    /// </summary>
    public object GetState() => new StatePayload<bool, bool, string, string, string, string, string, double, int, string>(
        IsRunning(),
        IsBusy(),
        GetOptions().Provider,
        GetOptions().Model,
        GetOptions().Effort,
        SessionId,
        ProviderInfo.GetExecutable(),
        totalCost,
        generation,
        LastError);
    public void Dispose() => Stop();
    public static Task<object> StartProviderAsync(string provider, string cliPath, string apiKey) =>
        provider == StringTable.DW() || provider == StringTable.Dw() ? ProbeCodexAsync(cliPath, apiKey) : ProbeClaudeAsync(cliPath, apiKey);
    private static async Task<object> ProbeClaudeAsync(string? claudePath, string? apiKey)
    {
        // The default path goes into every returned payload, failures included.
        object defaultPath = FindDefaultClaudePath();
        // The first flag is false only when no executable can be located.
        string exe; try { exe = App.Validation.ClaudeCli.FindExecutable(claudePath); } catch (Exception ex) { return new ProviderFailurePayload<bool, bool, string, object>(false, false, ex.Message, defaultPath); }
        string version = StringTable.x();
        try
        {
            // The version output is trimmed and kept; a failure or a 15-second timeout returns a
            // failure payload that still carries the version.
            var (_, output, _) = await RunCliAsync(exe, new[] { StringTable.GT() }, StringTable.Gt(), apiKey, 15000).ConfigureAwait(false);
            version = output.Trim();
        }
        catch (Exception ex) { return new ErrorResultPayload<bool, bool, string, string, object>(true, false, version, StringTable.GU() + ex.Message, defaultPath); }

        try
        {
            var (claudeExit, claudeOut, claudeErr) = await RunCliAsync(exe, new[] { StringTable.Gu(), StringTable.dJ() }, StringTable.Gt(), apiKey, 20000).ConfigureAwait(false);
            string claudeCombined = (claudeOut + StringTable.da() + claudeErr).Trim();
            try
            {
                // The JSON may follow other text, so parsing starts at the first brace; any parse
                // error falls through to the text check below.
                int idx = claudeOut.IndexOf('{');
                if (idx >= 0)
                {
                    using var doc = JsonDocument.Parse(claudeOut[idx..]);
                    var login = doc.RootElement;
                    bool conn = login.TryGetProperty(StringTable.GV(), out var connectedProp) && connectedProp.ValueKind == JsonValueKind.True;
                    string? acct = login.TryGetProperty(StringTable.Gv(), out var accountProp) ? accountProp.GetString() : null;
                    string? method = login.TryGetProperty(StringTable.Fq(), out var methodProp) ? methodProp.GetString() : null;
                    // If connected, the message joins fixed text with the account, and adds the
                    // method segment only when a method is present.
                    return new ParsedResultPayload<bool, bool, string, string, string, string, object>(true, conn, version, acct, method, conn ? StringTable.Gw() + (method == null ? StringTable.x() : StringTable.GX() + method) + StringTable.Gx() + acct : StringTable.GW(), defaultPath);
                }
            }
            catch { }

            // Without parsable JSON, login is judged by a zero exit and neither marker text in the
            // combined output, ignoring case.
            bool acctOk = claudeExit == 0 && !claudeCombined.Contains(StringTable.GY(), StringComparison.OrdinalIgnoreCase) && !claudeCombined.Contains(StringTable.Gy(), StringComparison.OrdinalIgnoreCase);
            // The combined output is cut to its first 400 characters.
            return new ParsedResultPayload<bool, bool, string, string, string, string, object>(true, acctOk, version, null, null, claudeCombined.Length > 400 ? claudeCombined.Substring(0, 400) : claudeCombined, defaultPath);
        }
        catch (Exception ex) { return new ErrorResultPayload<bool, bool, string, string, object>(true, false, version, ex.Message, defaultPath); }
    }
    private static async Task<(int exit, string stdout, string stderr)> RunCliAsync(
        string exe, IEnumerable<string> args, string keyEnvVar, string? apiKey, int timeoutMs)
    {
        var startInfo = new ProcessStartInfo { FileName = exe, UseShellExecute = false, CreateNoWindow = true, RedirectStandardOutput = true, RedirectStandardError = true, StandardOutputEncoding = Encoding.UTF8, StandardErrorEncoding = Encoding.UTF8 };
        foreach (var arg in args) startInfo.ArgumentList.Add(arg);
        // Two inherited environment variables are removed before the key is applied.
        startInfo.Environment.Remove(StringTable.gH()); startInfo.Environment.Remove(StringTable.gh());
        // A blank key clears the key variable when it is that one name, so a value inherited from
        // the parent is not used.
        if (!string.IsNullOrWhiteSpace(apiKey)) startInfo.Environment[keyEnvVar] = apiKey;
        else if (keyEnvVar == StringTable.Gt()) startInfo.Environment.Remove(keyEnvVar);
        using var process = Process.Start(startInfo) ?? throw new InvalidOperationException(StringTable.gI() + exe);
        // Both streams are read at once before waiting, so a full pipe buffer cannot block the
        // child and stall WaitForExit.
        var stdoutTask = process.StandardOutput.ReadToEndAsync();
        var stderrTask = process.StandardError.ReadToEndAsync();
        // The blocking wait runs on the thread pool; on timeout the process tree is killed and
        // TimeoutException is thrown to the probe's catch.
        if (!await Task.Run(() => process.WaitForExit(timeoutMs)).ConfigureAwait(false))
        {
            try { process.Kill(true); } catch { }
            throw new TimeoutException(StringTable.gi());
        }
        int exit = process.ExitCode;
        string stdout = await stdoutTask.ConfigureAwait(false), stderr = await stderrTask.ConfigureAwait(false);
        return (exit, stdout, stderr);
    }
}
