/*
 * Defines the plug-in's Rhino commands: a panel toggle, a hidden script runner, sign-in and
 * sign-out, floating the panel, pausing or resuming the agent, and setting the server address.
 * Each command does one short step and reports through the command line, a command result or a
 * static field. The script runner is driven through static state: a caller writes PendingScript,
 * runs the command, then reads LastResult, while CallCount counts every run.
 */
using System;
using Localization;

#nullable enable
namespace VelreLix.Rhino.Commands;

/// <summary>
/// Single command for the panel: closes it when visible, opens it otherwise. Panel content
/// itself lives in <see cref="Panel.VelreLixPanelHost"/>.
/// </summary>
public class VelreLixCommand : global::Rhino.Commands.Command
{
    public override string EnglishName => StringTable.W();

    protected override global::Rhino.Commands.Result RunCommand(global::Rhino.RhinoDoc doc, global::Rhino.Commands.RunMode mode)
    {
        // The panel is identified by its host type's GUID, so the visibility check and the close
        // use the same id.
        var id = typeof(global::VelreLix.Rhino.Panel.VelreLixPanelHost).GUID;
        if (global::Rhino.UI.Panels.IsPanelVisible(id))
            global::Rhino.UI.Panels.ClosePanel(id);
        else
            VelreLixRhinoPlugin.Instance?.OpenMainPanel();
        return global::Rhino.Commands.Result.Success;
    }
}

/// <summary>
/// Hidden command that runs the script queued in <see cref="PendingScript"/> and stores the
/// outcome in <see cref="LastResult"/>.
/// </summary>
[global::Rhino.Commands.CommandStyle(global::Rhino.Commands.Style.Hidden)]
public class VelreLixRunAgentScriptCommand : global::Rhino.Commands.Command
{
    internal static string? PendingScript;           // input slot, consumed by the next run.
    /// <summary>
    /// Set on every run, including empty input and caught exceptions, so it always describes the
    /// latest run.
    /// </summary>
    internal static AgentBridge.ScriptHost.ScriptResult? LastResult;
    internal static int CallCount;

    public override string EnglishName => StringTable.Cg();

    protected override global::Rhino.Commands.Result RunCommand(
        global::Rhino.RhinoDoc doc,
        global::Rhino.Commands.RunMode mode)
    {
        // Incremented before any checks, so empty and failing runs are counted too.
        CallCount++;
        var code = PendingScript;         // input consumed here.
        // Clearing the slot before running means a queued script runs at most once, even if it
        // throws.
        PendingScript = null;

        try
        {
            // Whitespace-only input counts as empty: a failed result with zero counts is stored
            // and the command returns Nothing rather than Failure.
            if (string.IsNullOrWhiteSpace(code))
            {
                LastResult = new AgentBridge.ScriptHost.ScriptResult(false,
                    StringTable.ba(), StringTable.x(), StringTable.CH(), 0, 0, false);
                return global::Rhino.Commands.Result.Nothing;
            }
            LastResult = AgentBridge.ScriptHost.RunScript(code);
            // The command result follows the script's Ok flag.
            return LastResult.Ok ? global::Rhino.Commands.Result.Success : global::Rhino.Commands.Result.Failure;
        }
        catch (Exception ex)
        {
            var sb = new System.Text.StringBuilder();
            // Walks the inner-exception chain outward to inward, joining type names with a
            // separator and appending each message; a TargetInvocationException contributes only
            // its type name, so the wrapped exception's message carries the detail.
            for (Exception? e = ex; e is not null; e = e.InnerException)
            {
                if (sb.Length > 0) sb.Append(StringTable.Ch());
                sb.Append(e.GetType().Name);
                if (e.Message.Length > 0 && e is not System.Reflection.TargetInvocationException)
                    sb.Append(StringTable.CI()).Append(e.Message);
            }
            // The joined chain follows a fixed prefix in the error text; both counts are zero.
            LastResult = new AgentBridge.ScriptHost.ScriptResult(
                false, StringTable.Ci(), StringTable.x(), StringTable.CJ() + sb, 0, 0, false);
            return global::Rhino.Commands.Result.Failure;
        }
    }
}

/// <summary>
/// Reports the signed-in user, or starts a session when nobody is signed in.
/// </summary>
public class VelreLixSignInCommand : global::Rhino.Commands.Command
{
    public override string EnglishName => StringTable.Cj();

    protected override global::Rhino.Commands.Result RunCommand(global::Rhino.RhinoDoc doc, global::Rhino.Commands.RunMode mode)
    {
        // With an existing session, only the email is printed and no new session is started.
        if (AgentBridge.AuthService.GetInstance().HasSession())
        {
            global::Rhino.RhinoApp.WriteLine(StringTable.CK() + AgentBridge.AuthService.GetInstance().Email + StringTable.Ck());
            return global::Rhino.Commands.Result.Success;
        }
        global::Rhino.RhinoApp.WriteLine(StringTable.CL());
        // The returned task is not awaited, so the command reports Success before sign-in
        // completes.
        AgentBridge.SessionService.GetSessionTaskAsync();
        return global::Rhino.Commands.Result.Success;
    }
}

/// <summary>
/// Sign-out: reinitialises the session browser.
/// </summary>
public class VelreLixSignOutCommand : global::Rhino.Commands.Command
{
    public override string EnglishName => StringTable.Cl();

    protected override global::Rhino.Commands.Result RunCommand(global::Rhino.RhinoDoc doc, global::Rhino.Commands.RunMode mode)
    {
        // Not awaited; the message prints and the command returns while reinitialisation may still
        // be running.
        AgentBridge.SessionService.ReinitializeBrowserAsync();
        global::Rhino.RhinoApp.WriteLine(StringTable.CM());
        return global::Rhino.Commands.Result.Success;
    }
}

/// <summary>
/// Makes sure the plug-in's panel is shown as a floating window.
/// </summary>
public class VelreLixAgentCommand : global::Rhino.Commands.Command
{
    public override string EnglishName => StringTable.Cm();

    protected override global::Rhino.Commands.Result RunCommand(global::Rhino.RhinoDoc doc, global::Rhino.Commands.RunMode mode)
    {
        var plugin = VelreLixRhinoPlugin.Instance;
        // Without a plug-in instance, nothing can float, so the command fails.
        if (plugin is null) return global::Rhino.Commands.Result.Failure;
        plugin.EnsurePanelFloats();
        global::Rhino.RhinoApp.WriteLine(StringTable.CN());
        return global::Rhino.Commands.Result.Success;
    }
}

/// <summary>
/// Pause/resume the agent without closing anything; does nothing while the agent is not running.
/// </summary>
public class VelreLixGhostCommand : global::Rhino.Commands.Command
{
    public override string EnglishName => StringTable.Cn();

    protected override global::Rhino.Commands.Result RunCommand(global::Rhino.RhinoDoc doc, global::Rhino.Commands.RunMode mode)
    {
        var router = AgentBridge.MessageRouter.Instance;
        // When the router is not running, nothing changes and the command returns Nothing.
        if (!router.IsRunning)
        {
            global::Rhino.RhinoApp.WriteLine(StringTable.CO());
            return global::Rhino.Commands.Result.Nothing;
        }
        // The visibility is set to the opposite of IsReady, and the printed message follows the
        // same flag.
        var paused = router.IsReady;
        router.SetVisible(!paused);
        global::Rhino.RhinoApp.WriteLine(paused ? StringTable.CP() : StringTable.Co());
        return global::Rhino.Commands.Result.Success;
    }
}

/// <summary>
/// Prompts for the server address the plug-in talks to and stores it, without restarting Rhino.
/// </summary>
public class VelreLixSetServerCommand : global::Rhino.Commands.Command
{
    public override string EnglishName => StringTable.Cp();

    protected override global::Rhino.Commands.Result RunCommand(global::Rhino.RhinoDoc doc, global::Rhino.Commands.RunMode mode)
    {
        var plugin = VelreLixRhinoPlugin.Instance;
        if (plugin == null)
            return global::Rhino.Commands.Result.Failure;

        // A null address is shown as an empty default in the prompt.
        var current = plugin.GetBaseUrl() ?? StringTable.x();
        // The prompt embeds the default server URL; accepting nothing lets Enter keep the current
        // value, which is passed in and returned by ref.
        var result = global::Rhino.Input.RhinoGet.GetString(
            StringTable.CQ() + AgentBridge.ServerDefaults.GetDefaultUrl() + StringTable.Bi(),
            true,
            ref current);
        // A cancelled or failed prompt returns its own result and leaves the stored address
        // unchanged.
        if (result != global::Rhino.Commands.Result.Success)
            return result;

        plugin.SetBaseUrl(current);
        // The echoed address is read back from the plug-in after setting, not taken from the typed
        // text.
        global::Rhino.RhinoApp.WriteLine(StringTable.Cq() + plugin.GetBaseUrl() + StringTable.CR());
        return global::Rhino.Commands.Result.Success;
    }
}
