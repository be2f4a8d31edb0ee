/*
 * Asks a server for version information and turns it into a status for the running plugin, caching
 * the first result for the rest of the process. CheckForUpdateAsync returns the cached status or
 * awaits FetchStatusAsync, which appends VersionPath to the resolved base URL, reads the JSON body
 * into VersionResponse and compares the assembly version against it with IsOlder. VersionPath,
 * ProductName and UpdateFooter are shared static settings that a host can overwrite before the
 * first check, and the update message text is built from them. Any exception during the fetch
 * becomes a status with false and no message.
 */
using System;
using System.Linq;
using System.Net.Http;
using System.Net.Http.Json;
using System.Reflection;
using System.Text.Json.Serialization;
using System.Threading.Tasks;
using VelreLix.Revit.Auth;
using Localization;

namespace AgentBridge;

public static class UpdateChecker
{
    /// <summary>
    /// Shared by every fetch; a server slower than 10 seconds ends the request with an exception
    /// that the catch in FetchStatusAsync turns into a false status.
    /// </summary>
    private static readonly HttpClient Client = new HttpClient
    {
        Timeout = TimeSpan.FromSeconds(10.0)
    };

    private static string versionPath = StringTable.aJ();

    // user-facing product name
    private static string productName = StringTable.aj();

    private static string updateFooter = StringTable.aK();

    /// <summary>
    /// Null until the first check completes, then holds that result even when it came from a
    /// failure, so later calls never fetch again.
    /// </summary>
    private static VersionStatus cachedStatus;

    public static string VersionPath
    {
        get => versionPath;
        set => versionPath = value;
    }

    public static string ProductName
    {
        get => productName;
        set => productName = value;
    }

    public static string UpdateFooter
    {
        get => updateFooter;
        set => updateFooter = value;
    }

    /// <summary>
    /// Runtime version from the assembly in three-part form.
    /// </summary>
    public static string GetCurrentVersion()
        => Assembly.GetExecutingAssembly().GetName().Version?.ToString(3) ?? StringTable.ai();

    /// <summary>
    /// Checks for a newer version of the plugin via the VelreLix API.
    /// A network failure or malformed response resolves to a non-visible
    /// status — it is never fatal to the plugin.
    /// </summary>
    public static async Task<VersionStatus> CheckForUpdateAsync()
    {
        if (cachedStatus != null)
            return cachedStatus;
        return cachedStatus = await FetchStatusAsync().ConfigureAwait(false);
    }

    private static async Task<VersionStatus> FetchStatusAsync()
    {
        try
        {
            var response = await Client.GetAsync(SiteLinks.ResolveBaseUrl() + VersionPath)
                .ConfigureAwait(false);
            if (!response.IsSuccessStatusCode)
                return new VersionStatus(false, null, null);

            var version = await response.Content
                .ReadFromJsonAsync<VersionResponse>()
                .ConfigureAwait(false);
            // A null body or one without minVersion is treated as carrying no version information.
            if (version?.MinVersion == null)
                return new VersionStatus(false, null, null);

            var current = GetCurrentVersion();
            // Being below the minimum is checked before being below the latest; its message names
            // the latest version if given, otherwise the minimum.
            if (IsOlder(current, version.MinVersion))
            {
                return new VersionStatus(
                    true,
                    $"{StringTable.ff()}{ProductName}{StringTable.BI()}{current}{StringTable.fG()}" +
                    $"{StringTable.fg()}{version.LatestVersion ?? version.MinVersion}" +
                    $"{StringTable.fH()}",
                    version.DownloadUrl);
            }

            if (version.LatestVersion != null && IsOlder(current, version.LatestVersion))
            {
                return new VersionStatus(
                    true,
                    $"{ProductName}{StringTable.bf()}{version.LatestVersion}{StringTable.fh()}{current}{StringTable.fI()}" +
                    UpdateFooter,
                    version.DownloadUrl);
            }

            // Up to date, so there is no message, but the download link is still passed on.
            return new VersionStatus(false, null, version.DownloadUrl);
        }
        catch
        {
            return new VersionStatus(false, null, null);
        }
    }

    /// <summary>
    /// Compares numeric dot-separated versions (for example "1.0.0" &lt; "2.0.0").
    /// </summary>
    private static bool IsOlder(string current, string minimum)
    {
        var cur = ParseVersion(current);
        var min = ParseVersion(minimum);
        // The shorter version is padded with zeros, so "1.2" against "1.2.0" is equal and gives
        // false, while "1.2.9" against "1.10" stops at 2 < 10 and gives true.
        var length = Math.Max(cur.Length, min.Length);
        for (var i = 0; i < length; i++)
        {
            var c = i < cur.Length ? cur[i] : 0;
            var m = i < min.Length ? min[i] : 0;
            if (c != m)
                return c < m;
        }

        return false;
    }

    /// <summary>
    /// A part that is not a plain integer becomes 0, so "1.2-beta" parses as [1, 0].
    /// </summary>
    private static int[] ParseVersion(string v)
        => v.Split('.')
            .Select(p => int.TryParse(p, out var n) ? n : 0)
            .ToArray();

    // server response: { minVersion, latestVersion, downloadUrl }
    private sealed record VersionResponse(
        [property: JsonPropertyName("minVersion")] string MinVersion,
        [property: JsonPropertyName("latestVersion")] string LatestVersion,
        [property: JsonPropertyName("downloadUrl")] string DownloadUrl);
}
