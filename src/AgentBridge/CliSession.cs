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
    private readonly Action<string, object> emit;
    private readonly string tag;
    private Process? currentProcess;
    private StreamWriter? input;
    private readonly StringBuilder stderrBuffer = new();
    private readonly object sync = new();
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
    public bool IsRunning() => currentProcess is { HasExited: false } || (IsCodexProvider() && codexConnected);
    public bool IsBusy() => busy;
    private void SetBusy(bool value) => busy = value;
    public string? LastError { get; private set; }
    public void ApplyOptions(SessionOptions options)
    {
        var v = IsRunning() && (options.Model != GetOptions().Model || options.Effort != GetOptions().Effort || options.Provider != GetOptions().Provider || options.Executable() != GetOptions().Executable() || options.ApiKey() != GetOptions().ApiKey());
        SetOptions(options);
        if (v) Stop();
    }
    private async Task WatchExitAsync(Process process, int generation)
    {
        await Task.Delay(2500).ConfigureAwait(false);
        // Only a still-busy run of the same process and generation is stopped, so a run started
        // during the delay is left alone. The session id is read before Stop and sent with the
        // exit payload.
        lock (sync) if (ReferenceEquals(currentProcess, process) && this.generation == generation && IsBusy()) { var v = SessionId; Stop(); emit(StringTable.dC(), new ExitPayload<string, string>(StringTable.GetString841(), v)); }
    }
    public void Stop()
    {
        Process? v; StreamWriter? w;
        // The process and writer are detached under the lock, then closed and killed outside it.
        // With no current process this returns without emitting state.
        lock (sync) { v = currentProcess; if (v is null) return; currentProcess = null; w = input; input = null; codexConnected = false; SetBusy(false); emit(StringTable.ct(), GetState()); }
        try { w?.Close(); } catch { }
        // Kill(true) ends the whole process tree.
        try { if (!v.HasExited) v.Kill(true); } catch { }
    }
    private async Task MonitorProcessAsync(Process process, Task stdout, Task stderr)
    {
        await process.WaitForExitAsync().ConfigureAwait(false);
        // Both readers must finish first, so stderrBuffer holds every line before LastError is
        // taken from it.
        await Task.WhenAll(stdout, stderr).ConfigureAwait(false);
        OnProcessExited(process);
    }
    private void OnProcessExited(Process p)
    {
        // If ExitCode cannot be read, -1 stays and the exit counts as a failure.
        int v = -1; try { v = p.ExitCode; } catch { }
        lock (sync)
        {
            // A process already replaced, or detached by Stop, reports nothing here.
            if (!ReferenceEquals(currentProcess, p)) return;
            currentProcess = null; SetBusy(false);
            string v2 = stderrBuffer.ToString().Trim();
            // Only the last 600 characters are kept: 1000 characters of stderr keep characters 400
            // to 999.
            if (v != 0 && v2.Length > 0) LastError = (v2.Length <= 600 ? v2 : v2[^600..]);
            emit(StringTable.ct(), GetState());
            if (v != 0) emit(StringTable.dC(), new ErrorPayload<string, string>(StringTable.dE(), LastError ?? (StringTable.de() + v)));
        }
    }
    private async Task ReadStdoutAsync(Process process)
    {
        var v = process.StandardOutput;
        try
        {
            while (await v.ReadLineAsync().ConfigureAwait(false) is { } x)
            {
                if (x.Length == 0) continue;
                lock (sync)
                {
                    // Once the process is no longer current, its remaining output is dropped.
                    if (!ReferenceEquals(currentProcess, process)) break;
                    JsonElement root;
                    // Clone keeps the element valid after the document is disposed. Lines that are
                    // not JSON are passed on raw and skip HandleMessage.
                    try { using var doc = JsonDocument.Parse(x); root = doc.RootElement.Clone(); } catch { emit(StringTable.gc(), new LinePayload<string, string>(StringTable.gD(), x)); continue; }
                    HandleMessage(root);
                    emit(StringTable.gc(), root);
                }
            }
        }
        catch (Exception v5) { RhinoApp.WriteLine(StringTable.gd() + v5.Message); }
    }
    private async Task ReadStderrAsync(Process process)
    {
        var v = process.StandardError;
        try
        {
            while (await v.ReadLineAsync().ConfigureAwait(false) is { } x)
            {
                if (x.Length == 0) continue;
                lock (sync)
                {
                    if (!ReferenceEquals(currentProcess, process)) break;
                    lock (stderrBuffer)
                    {
                        stderrBuffer.AppendLine(x);
                        // The buffer keeps the last 8000 characters: at 8050, the first 50 are
                        // removed.
                        if (stderrBuffer.Length > 8000) stderrBuffer.Remove(0, stderrBuffer.Length - 8000);
                    }
                    emit(StringTable.gc(), new LinePayload<string, string>(StringTable.gg(), x));
                }
            }
        }
        catch { }
    }
    private void HandleMessage(JsonElement root)
    {
        string? v = root.TryGetProperty(StringTable.dF(), out var v2) ? v2.GetString() : null;
        if (v == StringTable.df())
        {
            if (root.TryGetProperty(StringTable.dg(), out var x) && x.GetString() == StringTable.dH())
            {
                if (root.TryGetProperty(StringTable.dh(), out var v3)) SessionId = v3.GetString();
                bool v4 = true;
                // v4 turns false if any array entry matches both properties.
                if (root.TryGetProperty(StringTable.dI(), out var v5))
                    foreach (var v6 in v5.EnumerateArray())
                        if (v6.TryGetProperty(StringTable.Br(), out var v7) && v7.GetString() == StringTable.di() && v6.TryGetProperty(StringTable.dJ(), out var v9) && v9.GetString() == StringTable.dj())
                            v4 = false;
                // Null entries become StringTable.x() so the list holds no nulls.
                var v8 = root.TryGetProperty(StringTable.dK(), out var v10) ? v10.EnumerateArray().Select(p => p.GetString() ?? StringTable.x()).ToList() : new List<string>();
                emit(StringTable.Dy(), new SessionStartedPayload<string, bool, List<string>, string>(SessionId, v4, v8, root.TryGetProperty(StringTable.dk(), out var v11) ? v11.GetString() : null));
                if (v4) return;
                RhinoApp.WriteLine(StringTable.dL());
                return;
            }
            if (!root.TryGetProperty(StringTable.dg(), out var v12F) || v12F.GetString() != StringTable.dl()) return;
            string? v12G = root.TryGetProperty(StringTable.dE(), out var v12H) ? v12H.GetString() : null;
            // Only these four values are copied into LastError; any other is ignored.
            if (v12G == StringTable.dM() || v12G == StringTable.dm() || v12G == StringTable.dN() || v12G == StringTable.dn()) LastError = v12G;
            return;
        }
        if (v != StringTable.dG()) return;
        // A result message ends the busy state. A missing or non-numeric cost adds 0 to the
        // running total.
        SetBusy(false);
        double cost = root.TryGetProperty(StringTable.dO(), out var costProp) && costProp.ValueKind == JsonValueKind.Number ? costProp.GetDouble() : 0d;
        totalCost += cost;
        bool isError = root.TryGetProperty(StringTable.@do(), out var errorProp) && errorProp.ValueKind == JsonValueKind.True;
        // GetString throws when the property is neither a string nor null, and GetDouble for the
        // duration throws on a non-number. An exception here ends the stdout reader through its
        // catch.
        string? text = root.TryGetProperty(StringTable.dg(), out var textProp) ? textProp.GetString() : StringTable.x();
        string? subtype = root.TryGetProperty(StringTable.dG(), out var subtypeProp) && subtypeProp.ValueKind == JsonValueKind.String ? subtypeProp.GetString() : null;
        if (root.TryGetProperty(StringTable.dh(), out var sessionProp)) SessionId = sessionProp.GetString();
        // The error text is the subtype, or the message text when there is no subtype.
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
        object defaultPath = FindDefaultClaudePath();
        // If the path cannot be resolved, a failure payload carrying the resolver's message is
        // returned.
        string v; try { v = App.Validation.ClaudeCli.FindExecutable(claudePath); } catch (Exception v2) { return new ProviderFailurePayload<bool, bool, string, object>(false, false, v2.Message, defaultPath); }
        string v3 = StringTable.x();
        try
        {
            var (_, v5, _) = await RunCliAsync(v, new[] { StringTable.GT() }, StringTable.Gt(), apiKey, 15000).ConfigureAwait(false);
            v3 = v5.Trim();
        }
        catch (Exception ex) { return new ErrorResultPayload<bool, bool, string, string, object>(true, false, v3, StringTable.GU() + ex.Message, defaultPath); }

        try
        {
            var (claudeExit, claudeOut, claudeErr) = await RunCliAsync(v, new[] { StringTable.Gu(), StringTable.dJ() }, StringTable.Gt(), apiKey, 20000).ConfigureAwait(false);
            string claudeCombined = (claudeOut + StringTable.da() + claudeErr).Trim();
            try
            {
                // JSON is parsed from the first '{' on, so leading text is tolerated. A parse
                // failure falls through to the text check below.
                int idx = claudeOut.IndexOf('{');
                if (idx >= 0)
                {
                    using var doc = JsonDocument.Parse(claudeOut[idx..]);
                    var login = doc.RootElement;
                    bool conn = login.TryGetProperty(StringTable.GV(), out var c) && c.ValueKind == JsonValueKind.True;
                    string? acct = login.TryGetProperty(StringTable.Gv(), out var a) ? a.GetString() : null;
                    string? method = login.TryGetProperty(StringTable.Fq(), out var m) ? m.GetString() : null;
                    return new ParsedResultPayload<bool, bool, string, string, string, string, object>(true, conn, v3, acct, method, conn ? StringTable.Gw() + (method == null ? StringTable.x() : StringTable.GX() + method) + StringTable.Gx() + acct : StringTable.GW(), defaultPath);
                }
            }
            catch { }

            // Success needs exit code 0 and neither marker in the combined output, compared
            // case-insensitively.
            bool acctOk = claudeExit == 0 && !claudeCombined.Contains(StringTable.GY(), StringComparison.OrdinalIgnoreCase) && !claudeCombined.Contains(StringTable.Gy(), StringComparison.OrdinalIgnoreCase);
            // The message is cut to 400 characters.
            return new ParsedResultPayload<bool, bool, string, string, string, string, object>(true, acctOk, v3, null, null, claudeCombined.Length > 400 ? claudeCombined.Substring(0, 400) : claudeCombined, defaultPath);
        }
        catch (Exception ex) { return new ErrorResultPayload<bool, bool, string, string, object>(true, false, v3, ex.Message, defaultPath); }
    }
    private static async Task<(int exit, string stdout, string stderr)> RunCliAsync(
        string exe, IEnumerable<string> args, string keyEnvVar, string? apiKey, int timeoutMs)
    {
        var v = new ProcessStartInfo { FileName = exe, UseShellExecute = false, CreateNoWindow = true, RedirectStandardOutput = true, RedirectStandardError = true, StandardOutputEncoding = Encoding.UTF8, StandardErrorEncoding = Encoding.UTF8 };
        foreach (var v2 in args) v.ArgumentList.Add(v2);
        // These variables are removed from the inherited environment before the child starts.
        v.Environment.Remove(StringTable.gH()); v.Environment.Remove(StringTable.gh());
        // A given key is set in keyEnvVar. With no key, only that variable is removed, so an
        // inherited value is not used.
        if (!string.IsNullOrWhiteSpace(apiKey)) v.Environment[keyEnvVar] = apiKey;
        else if (keyEnvVar == StringTable.Gt()) v.Environment.Remove(keyEnvVar);
        using var v3 = Process.Start(v) ?? throw new InvalidOperationException(StringTable.gI() + exe);
        // Reading starts before the wait, so full pipes cannot block the child while it is waited
        // on.
        var v4 = v3.StandardOutput.ReadToEndAsync();
        var v5 = v3.StandardError.ReadToEndAsync();
        // WaitForExit(int) blocks, so it runs on the thread pool. On timeout the tree is killed
        // and TimeoutException is thrown for the callers to catch.
        if (!await Task.Run(() => v3.WaitForExit(timeoutMs)).ConfigureAwait(false))
        {
            try { v3.Kill(true); } catch { }
            throw new TimeoutException(StringTable.gi());
        }
        int v6 = v3.ExitCode;
        // Awaiting the reads ensures all output has arrived before the tuple is returned.
        string v7 = await v4.ConfigureAwait(false), v8 = await v5.ConfigureAwait(false);
        return (v6, v7, v8);
    }
}
