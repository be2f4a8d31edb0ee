/*
 * Hosts a web bundle in a WPF control for a Rhino panel, showing a text message until WebView2 has
 * been set up on the first Loaded event, after which it navigates to the base URL plus the panel's
 * relative path. Messages from the page go to a WebMessageBridge, which answers through
 * PostWebMessage and ShareBuffer. Document events and panel events are moved onto the dispatcher
 * and posted through the same bridge. A static map keeps one live instance per PanelTarget:
 * constructing a new instance, or dispatcher shutdown, runs the teardown. Navigation to URIs that
 * are not allowed is sent to the system browser instead.
 */
using VelreLix.Rhino;
using VelreLix.Rhino.Bridge;
using VelreLix.Rhino.Panel;
using Localization;
using Microsoft.Web.WebView2.Core;
using Microsoft.Web.WebView2.Wpf;
using System.Windows.Controls;
namespace AgentBridge
{
  /// <summary>Hosts the feature web bundle inside the Rhino panel.</summary>
  public abstract class WebViewPanel : UserControl
  {
    // One live host per target: constructing a new instance for the same target
    // tears down the previous one.
    private static readonly Dictionary<PanelTarget, WebViewPanel> Keepers = new();
    /// <summary>
    /// Lock object taken around every read and write of Keepers.
    /// </summary>
    private static readonly object KeepersGate = new();

    private readonly WebView2 _web;
    private readonly WebMessageBridge _bridge;
    private readonly TextBlock _message;
    /// <summary>
    /// Unsubscribe action returned by DocumentWatcher.RegisterSink. Non-null means the sink is
    /// registered, which makes SubscribeHostBridge a no-op.
    /// </summary>
    private Action? _unsubscribeBridge;
    /// <summary>
    /// Null until initialization finishes and again after teardown. Most handlers check it and
    /// skip, or queue, their work while it is null.
    /// </summary>
    private Microsoft.Web.WebView2.Core.CoreWebView2? _core;
    /// <summary>
    /// Path from PanelNavigateRequested that arrived before the core existed. Only the latest is
    /// kept, and it is used once at initialization.
    /// </summary>
    private string? _pendingSourcePath;

    protected abstract PanelTarget GetTarget();

    /// <summary>Path inside the bundle root, appended to the base URL.</summary>
    protected abstract string GetRelativePath();

    /// <summary>URL the host navigates to: the base URL followed by the relative path.</summary>
    private string FullUrl => SiteLinks.ResolveBaseUrl() + GetRelativePath();

    protected WebViewPanel()
    {
      // Fallback text shown until WebView2 is ready. If initialization fails, its text is replaced
      // with the error.
      _message = new TextBlock
      {
        Margin = new System.Windows.Thickness(12),
        TextWrapping = System.Windows.TextWrapping.Wrap,
        Text = StringTable.RenderingDesignerUnavailable
      };
      _web = new WebView2
      {
        Visibility = System.Windows.Visibility.Collapsed
      };

      // Both children share the single Grid cell, so whichever is visible fills the panel.
      Grid root = new();
      root.Children.Add(_message);
      root.Children.Add(_web);
      Content = root;

      // The bridge reaches the page only through these two delegates on this host.
      _bridge = new WebMessageBridge(PostWebMessage, ShareBuffer);
      // If the subscription can't be created, the failure is logged and Handler stays unset, but
      // the panel still builds.
      try
      {
        _bridge.Handler = new EventSubscription(NotifyPanelChanged);
      }
      catch (Exception panelBridgeEx)
      {
        Rhino.RhinoApp.WriteLine(
            StringTable.PanelBridgeUnavailable + panelBridgeEx.Message + StringTable.PanelBridgeUnavailableSuffix);
      }

      Loaded += OnLoaded;
      IsVisibleChanged += OnIsVisibleChanged;

      // Registered at construction. The second call after initialization returns early because
      // _unsubscribeBridge is already set.
      SubscribeHostBridge();

      VelreLixRhinoPlugin.BaseUrlChanged += OnBaseUrlChanged;
      VelreLixRhinoPlugin.PanelNavigateRequested += OnNavigationChanged;

      // Drop any prior keeper for the same target.
      lock (KeepersGate)
      {
        // Example: panel P1 holds target A. Constructing P2 for A tears down P1, then P2 replaces
        // it in the map.
        if (Keepers.TryGetValue(GetTarget(), out WebViewPanel? existing) && !ReferenceEquals(existing, this))
        {
          existing.TeardownForKeeperHandOff();
        }
        Keepers[GetTarget()] = this;
      }

      Dispatcher.ShutdownStarted += OnShutdownStarted;
    }

    /// <summary>Releases subscriptions and the WebView2 host when this instance is replaced as the target's keeper.</summary>
    private void TeardownForKeeperHandOff()
    {
      // Static plugin events are removed first so they stop calling into a host whose WebView2 is
      // being disposed.
      Dispatcher.ShutdownStarted -= OnShutdownStarted;
      VelreLixRhinoPlugin.BaseUrlChanged -= OnBaseUrlChanged;
      VelreLixRhinoPlugin.PanelNavigateRequested -= OnNavigationChanged;

      _unsubscribeBridge?.Invoke();
      _unsubscribeBridge = null;

      _bridge.Handler?.Dispose();
      _bridge.Handler = null;

      // Clearing _core before disposal makes queued dispatcher lambdas that check _core do
      // nothing.
      _core = null;
      try { _web.Dispose(); }
      catch (Exception ex) { Rhino.RhinoApp.WriteLine(StringTable.WebFeatureDisposeFailed + ex.Message); }
    }

    private void OnBaseUrlChanged()
    {
      // Runs on the dispatcher because CoreWebView2 must be used from its UI thread. Before
      // initialization nothing happens, since initialization reads FullUrl itself.
      _ = Dispatcher.InvokeAsync(() =>
      {
        if (_core == null)
        {
          return;
        }
        _core.Navigate(FullUrl);
      });
    }

    private void OnLoaded(object sender, System.Windows.RoutedEventArgs e)
    {
      // Not awaited. Failures are caught and reported inside the method.
      _ = EnsureWebViewInitializedAsync();
    }

    private void OnIsVisibleChanged(object sender, System.Windows.DependencyPropertyChangedEventArgs e) 
    {        
      // Acts only on becoming visible, never on hiding.
      if (e.NewValue is bool visible && visible)
      {
        TryShowWebIfCoreReady();
      }
    }

    private void SubscribeHostBridge()
    {
      if (_unsubscribeBridge != null)
      {
        return;
      }

      _unsubscribeBridge = DocumentWatcher.RegisterSink(PostEventMessage);

    }

    private void OnShutdownStarted(object? sender, EventArgs e) => TeardownForKeeperHandOff();

    private void OnWebMessageReceived(object? sender, CoreWebView2WebMessageReceivedEventArgs e)
    {
      // The returned task is discarded, so messages are not processed one after another.
      _ = _bridge.HandleMessageAsync(e.WebMessageAsJson);
    }

    private async Task EnsureWebViewInitializedAsync()
    {
      // Already attached to CoreWebView2: refresh the host and make sure it shows the bundle.
      if (_core is not null)
      {
        TryShowWebIfCoreReady();
        // If the current source is empty or does not start with the base URL (case-insensitive),
        // for example after the base URL changed, FullUrl is reloaded. A page already under the
        // base URL keeps its route.
        if (!(_core!.Source ?? string.Empty).StartsWith(SiteLinks.ResolveBaseUrl(), StringComparison.OrdinalIgnoreCase))
        {
          _core.Navigate(FullUrl);
        }
        return;
      }

      try
      {
        CoreWebView2Environment env = await WebViewEnvironmentProvider.GetOrCreateEnvironmentAsync();
        await _web.EnsureCoreWebView2Async(env);
        // A second Loaded that awaited alongside the first leaves the set-up to the first.
        if (_core is not null) return;
        _core = _web.CoreWebView2;
        _core.Settings.IsGeneralAutofillEnabled = false;
        _core.Settings.IsPasswordAutosaveEnabled = false;
        _core.Settings.AreDevToolsEnabled = true;
        _core.Settings.IsStatusBarEnabled = false;

        // Script built from the plugin version. It runs in every new document before that page's
        // own scripts.
        await _core.AddScriptToExecuteOnDocumentCreatedAsync(
          WebViewEnvironmentProvider.BuildUserAgent(VelreLixRhinoPlugin.GetVersionString()));
        _core.WebMessageReceived += OnWebMessageReceived;
        _core.NavigationStarting += OnCoreNavigationStarting;
        _core.NewWindowRequested += OnNewWindowRequested;
        // Process failures are only written to the Rhino command line. The view is not recreated.
        _core.ProcessFailed += (v, e) =>
          Rhino.RhinoApp.WriteLine($"{StringTable.WebViewProcessFailedPrefix}{e.ProcessFailedKind}{StringTable.WebViewProcessFailedSuffix}");

        SubscribeHostBridge();

        _message.Visibility = System.Windows.Visibility.Collapsed;
        _web.Visibility = System.Windows.Visibility.Visible;
        // A queued path replaces the default relative path, and the field is cleared so it is used
        // only once.
        string? pending = _pendingSourcePath;
        _pendingSourcePath = null;
        _core.Navigate(pending is null ? FullUrl : SiteLinks.ResolveBaseUrl() + pending);
      }
      catch (Exception ex)
      {
        // The fallback message keeps showing, and the web view stays collapsed when the failure
        // happened before it was shown.
        _message.Text = StringTable.WebViewUnavailablePrefix + ex.Message + StringTable.WebViewUnavailableSuffix;
        Rhino.RhinoApp.WriteLine(
          $"{StringTable.WebViewInitFailed}{ex}");
      }
    }

    private void OnCoreNavigationStarting(object? sender, CoreWebView2NavigationStartingEventArgs e)
    {
      // Allowed URIs load normally. Any other URI is cancelled here and opened in the system
      // browser.
      if (WebViewEnvironmentProvider.IsAllowedUri(e.Uri))
      {
        return;
      }

      e.Cancel = true;
      SiteLinks.OpenInBrowser(e.Uri);
    }

    private void OnNewWindowRequested(object? sender, CoreWebView2NewWindowRequestedEventArgs e)
    {
      // Marking the request handled means no popup window is created. Allowed targets load in this
      // view instead.
      e.Handled = true;
      if (WebViewEnvironmentProvider.IsAllowedUri(e.Uri))
      {
        _core?.Navigate(e.Uri);
        return;
      }

      SiteLinks.OpenInBrowser(e.Uri);
    }

    private bool ShareBuffer(string id, byte[] bytes)
    {
      // Buffers are shared only from the UI thread with a live core. Returning false tells the
      // bridge the share did not happen.
      if (_core is null || !Dispatcher.CheckAccess())
      {
        return false;
      }

      return WebViewBridge.TryShareBuffer(_core, id, bytes);
    }

    private void PostWebMessage(string json)
    {
      if (_core is null)
      {
        return;
      }

      // On the UI thread the message is posted directly. From other threads it is queued.
      if (Dispatcher.CheckAccess())
      {
        _core.PostWebMessageAsJson(json);
        return;
      }

      // The lambda reads _core when it runs, not when it is queued, and skips a core cleared since.
      _ = Dispatcher.InvokeAsync(() => _core?.PostWebMessageAsJson(json));
    }

    private void PostEventMessage(string name, object? payload)
    {
      _ = Dispatcher.InvokeAsync(() =>
      {
        // A session update with SignedIn false clears cookies, and the event is still posted to
        // the page afterwards.
        if (name == StringTable.EventSessionUpdated
            && payload is SessionDto session
            && !session.SignedIn)
        {
          _ = ClearBrowserSessionAsync();
        }

        _bridge.PostEvent(name, payload);
      });
    }

    /// <summary>
    /// After a sign-out, deletes the browser cookies and reloads the bundle so the web app
    /// falls back to its signed-out state.
    /// </summary>
    private async Task ClearBrowserSessionAsync()
    {
      if (_core is null)
      {
        return;
      }

      try
      {
        _core.CookieManager.DeleteAllCookies();
        await Task.CompletedTask;
        _core.Navigate(FullUrl);
      }
      catch
      {
        // Best effort.
      }
    }

    private void OnNavigationChanged(PanelTarget target, string path)
    {
      // Requests for other targets are ignored, because every instance receives this static event.
      if (target != GetTarget())
      {
        return;
      }

      _ = Dispatcher.InvokeAsync(() =>
      {
        if (_core == null)
        {
          // A later request before initialization overwrites an earlier one.
          _pendingSourcePath = path;
          return;
        }

        _core.Navigate(SiteLinks.ResolveBaseUrl() + path);
      });
    }

    private void NotifyPanelChanged(string name, object? payload)
    {
      // Panel events may arrive on any thread, so posting is queued on the dispatcher.
      _ = Dispatcher.InvokeAsync(() =>
      {
        _bridge.PostEvent(name, payload);
      });
    }

    private void TryShowWebIfCoreReady()
    {
      // Does nothing while loading or after a failure, when the web view is collapsed or no core
      // exists.
      if (_core is null || _web.Visibility != System.Windows.Visibility.Visible)
      {
        return;
      }

      _web.Visibility = System.Windows.Visibility.Hidden;
      // The view is hidden now and made visible again once the dispatcher reaches Background
      // priority, so it goes through a hide-and-show cycle.
      _ = Dispatcher.BeginInvoke(new Action(RestoreWebVisibility), System.Windows.Threading.DispatcherPriority.Background);
    }

    private void RestoreWebVisibility()
    {
      // Skips restoring the view if teardown cleared the core in the meantime.
      if (_core is not null)
      {
        _web.Visibility = System.Windows.Visibility.Visible;
      }
    }
  }
}
