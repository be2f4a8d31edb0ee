/*
 * Supplies one WebView2 environment shared by the panels, with its profile in a per-user folder
 * under LocalApplicationData. It also gives the panel's start URL, a user-agent string and a check
 * on which URIs may load. The creation task is cached in a static field, so later callers await
 * the same task.
 */
using System.IO;
using System;
using Microsoft.Web.WebView2.Core;
using System.Threading.Tasks;
using Localization;

namespace AgentBridge;

public static class WebViewEnvironmentProvider
{
    private static Task<CoreWebView2Environment>? environmentTask;

    /// <summary>
    /// Carpeta del perfil de WebView2 (compartida entre los paneles).
    /// </summary>
    public static string GetUserDataFolder()
    {
        return Path.Combine(global::System.Environment.GetFolderPath(global::System.Environment.SpecialFolder.LocalApplicationData), StringTable.W(), StringTable.aV(), StringTable.av());
    }

    /// <summary>
    /// Devuelve el entorno de WebView2, reutilizando el mismo para que
    /// convivan varios controles.
    /// </summary>
    public static Task<CoreWebView2Environment> GetOrCreateEnvironmentAsync()
    {
        if (environmentTask != null)
        {
            return environmentTask;
        }

        // The folder is created before CreateAsync so the profile path exists, and passing null as
        // the first argument lets WebView2 use the installed runtime.
        System.IO.Directory.CreateDirectory(GetUserDataFolder());
        var options = new CoreWebView2EnvironmentOptions();
        environmentTask = CoreWebView2Environment.CreateAsync(null, GetUserDataFolder(), options);
        return environmentTask;
    }

    public static bool IsAllowedUri(string uri)
    {
        // Relative or malformed strings are refused outright.
        if (!Uri.TryCreate(uri, UriKind.Absolute, out var parsed))
        {
            return false;
        }

        // These three schemes are accepted whatever the host.
        if (parsed.Scheme == StringTable.aW() || parsed.Scheme == StringTable.aw() || parsed.Scheme == StringTable.aX())
        {
            return true;
        }

        // Without a parseable base URL there is no host to compare, so the URI is refused.
        if (!Uri.TryCreate(SiteLinks.ResolveBaseUrl(), UriKind.Absolute, out var baseUri))
        {
            return false;
        }

        if (string.Equals(parsed.Host, baseUri.Host, StringComparison.OrdinalIgnoreCase))
        {
            return true;
        }

        // If the host does not match the base host, it passes only by ending with one of these two
        // suffixes, compared ignoring case.
        return parsed.Host.EndsWith(StringTable.ax(), StringComparison.OrdinalIgnoreCase) || parsed.Host.EndsWith(StringTable.aY(), StringComparison.OrdinalIgnoreCase);
    }

    /// <summary>
    /// URL de la página web que se carga en el panel.
    /// </summary>
    public static string GetBaseUrl()
    {
        return SiteLinks.ResolveBaseUrl() + StringTable.ay();
    }

    public static string BuildUserAgent(string pluginVersion)
    {
        return StringTable.aZ() + pluginVersion + StringTable.az();
    }
}
