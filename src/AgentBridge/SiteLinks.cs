using System;
using System.Diagnostics;
using System.Text.Json;
using Localization;

namespace AgentBridge
{
    /// <summary>Shared server configuration; set BaseUrl from settings.</summary>
    public static class SiteLinks
    {
        public static string BaseUrl { get; set; }

        /// <summary>Server base URL. Uses BaseUrl if set, then env vars, then default.</summary>
        public static string ResolveBaseUrl()
        {
            // Only null falls through to the next source, so a BaseUrl that is empty or only
            // slashes yields an empty string. Trailing slashes are trimmed before the suffixes are
            // appended.
            return BaseUrl?.TrimEnd('/')
                   ?? Environment.GetEnvironmentVariable(StringTable.GetString48())?.TrimEnd('/')
                   ?? Environment.GetEnvironmentVariable(StringTable.GetString49())?.TrimEnd('/')
                   ?? StringTable.GetString50();
        }

        public static string GetRootedUrl()
        {
            return ResolveBaseUrl() + StringTable.GetString51();
        }

        public static string GetAltRootedUrl()
        {
            return ResolveBaseUrl() + StringTable.GetString52();
        }

        public static string GetOtherRootedUrl()
        {
            return ResolveBaseUrl() + StringTable.GetString53();
        }

        /// <summary>Open URL in default browser.</summary>
        public static void OpenInBrowser(string url)
        {
            try
            {
                // On .NET 7 UseShellExecute defaults to false, which cannot start a URL; true
                // hands it to the default browser.
                Process.Start(new ProcessStartInfo(url) { UseShellExecute = true });
            }
            catch
            {
                // Ignore on headless or when no browser available
            }
        }
    }

    public static class ServerDefaults
    {
        /// <summary>The server used when neither the settings nor the environment name one.</summary>
        public static string GetDefaultUrl() => StringTable.GetString50();
    }
}
