using System;
using System.IO;
using System.Reflection;
using Rhino;
using Rhino.PlugIns;
using Rhino.UI;
using AgentBridge;
using VelreLix.Rhino.Agent;
using VelreLix.Rhino.Panel;
using Localization;

namespace VelreLix.Rhino;

public class VelreLixRhinoPlugin : PlugIn
{
    // Settings keys
    private const string BaseUrlSetting = "BaseUrl";
    private const string DockedOnceKey = "DockedOnce";
    private const string ToolbarShownKey = "ToolbarShownOnce";

    public const string VersionEndpoint = "/api/velrelix/rhino-plugin/version";

    public const string PluginSlug = "rhino-plugin";
    private static VelreLixRhinoPlugin? _instance;

    private bool _firstRunPending;

    public static VelreLixRhinoPlugin? Instance
    {
        get => _instance;
        private set => _instance = value;
    }

    /// <summary>
    /// Runtime version (3-part semver) — sourced from the assembly.
    /// </summary>
    public static string GetVersionString()
        => Assembly.GetExecutingAssembly().GetName().Version?.ToString(3) ?? StringTable.ai();

    public VelreLixRhinoPlugin()
    {
        // Instance is set when the plugin object is constructed, before OnLoad runs, so it can be
        // non-null while loading has not finished.
        _instance = this;
    }

    public override PlugInLoadTime LoadTime => PlugInLoadTime.AtStartup;

    protected override LoadReturnCode OnLoad(ref string errorMessage)
    {
        // These overwrite the UpdateChecker defaults before any check runs, so the version request
        // and its messages use this plugin's path and wording.
        UpdateChecker.VersionPath = StringTable.ak();
        UpdateChecker.ProductName = StringTable.aL();
        UpdateChecker.UpdateFooter = StringTable.al();
        string savedUrl = Settings.GetString(StringTable.aM(), StringTable.x());
        // A blank saved value leaves SiteLinks.BaseUrl at whatever it already holds, rather than
        // clearing it.
        if (!string.IsNullOrWhiteSpace(savedUrl))
            SiteLinks.BaseUrl = savedUrl;

        DocumentWatcher.Subscribe();

        Panels.RegisterPanel(this, typeof(VelreLixPanelHost), StringTable.W(),
            IconFactory.CreateIcon(StringTable.am(), 22), PanelType.System);

        Panels.RegisterPanel(this, typeof(AgentPanel), StringTable.aN(),
            IconFactory.CreateIcon(StringTable.an(), 20), PanelType.System);

        // Until the panel has been docked once, open it on the first idle
        // event after startup.
        if (!Settings.GetBool(StringTable.aO(), false))
        {
            // The flag lets OnFirstIdle skip opening the panel if it has already been opened by
            // some other route before the first idle event.
            _firstRunPending = true;
            RhinoApp.Idle += OnFirstIdle;
        }

        ShowPluginToolbarOnFirstRun();
        RhinoApp.WriteLine(StringTable.ao() + GetVersionString() + StringTable.aP());
        return LoadReturnCode.Success;
    }

    /// <summary>
    /// Opens the plugin's own toolbar file and, the first time the plugin
    /// loads, makes its groups visible.
    /// </summary>
    private void ShowPluginToolbarOnFirstRun()
    {
        try
        {
            var asmDir = Path.GetDirectoryName(Assembly.GetExecutingAssembly().Location) ?? StringTable.x();
            var ruiPath = Path.Combine(asmDir, StringTable.ap());
            // If the toolbar file is missing from the assembly folder, this returns without
            // setting the shown-once flag, so the check repeats on every load.
            if (!File.Exists(ruiPath)) return;

            var files = RhinoApp.ToolbarFiles;
            ToolbarFile? file = null;
            foreach (ToolbarFile f in files)
            {
                if (string.Equals(f.Path, ruiPath, StringComparison.OrdinalIgnoreCase)) { file = f; break; }
            }
            // The file may already be open from an earlier session; looking it up first by
            // case-insensitive path avoids opening it twice.
            if (file == null) file = files.Open(ruiPath);
            if (file == null) return;

            if (!Settings.GetBool(StringTable.aQ(), false))
            {
                for (int i = 0; i < file.GroupCount; i++)
                {
                    var g = file.GetGroup(i);
                    if (g != null) g.Visible = true;
                }
                // The flag is set only after the groups have been made visible, so any groups the
                // user hides later stay hidden on the next load.
                Settings.SetBool(StringTable.aQ(), true);
                SaveSettings();
            }
        }
        catch (Exception ex)
        {
            RhinoApp.WriteLine(StringTable.aq() + ex.Message + StringTable.aR());
        }
    }

    private void OnFirstIdle(object sender, EventArgs e)
    {
        // Unsubscribing before the flag check makes this handler run at most once per session.
        RhinoApp.Idle -= OnFirstIdle;
        if (!_firstRunPending) return;
        _firstRunPending = false;
        OpenMainPanel();
    }

    /// <summary>
    /// Show the panel and, exactly once, open it as a tab next to Layers.
    /// If it is already visible, this does nothing.
    /// </summary>
    public void OpenMainPanel()
    {
        var panelId = typeof(VelreLixPanelHost).GUID;
        // An already visible panel leaves the docked-once flag untouched, so the first non-visible
        // open still places it beside Layers.
        if (Panels.IsPanelVisible(panelId)) return;

        if (!Settings.GetBool(StringTable.aO(), false))
        {
            try { Panels.OpenPanelAsSibling(panelId, PanelIds.Layers, true); }
            catch { Panels.OpenPanel(panelId); } // fallback: open our own tab
            // The flag is set whether placing beside Layers worked or the fallback was used, so
            // the sibling placement is attempted only once.
            Settings.SetBool(StringTable.aO(), true);
            SaveSettings();
        }
        else
        {
            Panels.OpenPanel(panelId);
        }
    }

    /// <summary>
    /// Opens the agent panel and floats it when it shares a dock bar with
    /// the main panel.
    /// </summary>
    public void EnsurePanelFloats()
    {
        var attachId = typeof(AgentPanel).GUID;
        var panelId = typeof(VelreLixPanelHost).GUID;
        // The panel is opened before its dock bar is read, so the lookup refers to where it was
        // actually placed.
        Panels.OpenPanel(attachId, true);
        try
        {
            var attachBar = Panels.PanelDockBar(attachId);
            var panelBar = Panels.PanelDockBar(panelId);
            // An empty dock bar id means no dock bar was found, and that case must not count as
            // sharing one with the main panel.
            if (attachBar != Guid.Empty && attachBar == panelBar)
            {
                // Split the shared tab group so the agent panel does not
                // stay another tab of the main panel.
                Panels.FloatPanel(attachId, Panels.FloatPanelMode.Show);
                RhinoApp.WriteLine(StringTable.ar());
            }
        }
        catch (Exception ex)
        {
            RhinoApp.WriteLine(StringTable.aS() + ex.Message + StringTable.@as());
        }
    }

    protected override void OnShutdown()
    {
        DocumentWatcher.Unsubscribe();
        base.OnShutdown();
    }

    public static event Action? BaseUrlChanged;

    /// <summary>
    /// Raised to ask a panel to navigate to a path.
    /// </summary>
    public static event Action<PanelTarget, string>? PanelNavigateRequested;

    public static void RaisePanelRequested(PanelTarget target, string path)
    {
        PanelNavigateRequested?.Invoke(target, path);
    }

    public void SetBaseUrl(string url)
    {
        string normalized = string.IsNullOrWhiteSpace(url)
            ? StringTable.x()
            : url.Trim().TrimEnd('/');
        Settings.SetString(StringTable.aM(), normalized);
        // An empty value is stored as is but exposed as null, which matches GetBaseUrl's treatment
        // of blank values.
        SiteLinks.BaseUrl = normalized.Length == 0 ? null : normalized;
        SaveSettings();
        BaseUrlChanged?.Invoke();
    }

    public string? GetBaseUrl()
    {
        string? value = Settings.GetString(StringTable.aM(), StringTable.x());
        return string.IsNullOrWhiteSpace(value) ? null : value;
    }
}
