using System;
using System.Net.Http;
using System.Net.Http.Json;
using System.Threading;
using System.Threading.Tasks;
using System.Text.Json.Serialization;

namespace AgentBridge;

/// <summary>
/// Client for the local agent card endpoint: holds the card schema
/// constants, the shared HTTP client and the cached probe state.
/// </summary>
public static class AgentCardClient
{
    private const string CardPath = "/api/velrelix/agent/card";
    public const int SchemaVersion = 1;
    public const string SchemaId = App.Validation.AgentCardParser.SupportedSchema;

    private static readonly HttpClient _http = new()
    {
        Timeout = TimeSpan.FromSeconds(20),
    };
    /// <summary>
    /// Allows one probe at a time, so concurrent callers don't race on the cached port and
    /// diagnostics.
    /// </summary>
    private static readonly SemaphoreSlim _probeGate = new(1, 1);

    private static string _requiredPluginVersion = "";

    /// <summary>Clear the cached port and diagnostics so the next call re-reads the card.</summary>
    public static void Reset()
    {
        _cachedSuccessPort = null;
        _requiredPluginVersion = "";
    }

    private sealed class ErrorResponse
    {
        [JsonPropertyName("error")]
        public string? Error { get; set; }
        [JsonPropertyName("message")]
        public string? Message { get; set; }
        [JsonPropertyName("minimum_plugin_version")]
        public string? MinimumPluginVersion { get; set; }
    }

    /// <summary>
    /// Any failure to parse the body, including non-JSON or empty content, yields null so the
    /// caller can fall back to the status code alone.
    /// </summary>
    private static async Task<ErrorResponse?> TryReadBridgeErrorAsync(
        HttpResponseMessage resp)
    {
        try
        {
            return await resp.Content.ReadFromJsonAsync<ErrorResponse>();
        }
        catch
        {
            return null;
        }
    }

    /// <summary>The port that last served a card; later fetches go there until Reset.</summary>
    private static int? _cachedSuccessPort;

    /// <summary>
    /// Fetches the agent card from the server and checks it. A refusal carries the server's
    /// message, and the plug-in version it asks for is kept for diagnostics.
    /// </summary>
    public static async Task<App.Validation.AgentCard> FetchAsync(CancellationToken cancellationToken = default)
    {
        await _probeGate.WaitAsync(cancellationToken).ConfigureAwait(false);
        try
        {
            var url = new UriBuilder(SiteLinks.ResolveBaseUrl() + CardPath);
            if (_cachedSuccessPort is int port) url.Port = port;
            using var response = await _http.GetAsync(url.Uri, cancellationToken).ConfigureAwait(false);
            if (!response.IsSuccessStatusCode)
            {
                var error = await TryReadBridgeErrorAsync(response).ConfigureAwait(false);
                _requiredPluginVersion = error?.MinimumPluginVersion ?? "";
                throw new App.Validation.AgentCardException(error?.Message ?? error?.Error ?? $"HTTP {(int)response.StatusCode}");
            }
            var card = App.Validation.AgentCardParser.ParseAndValidate(
                await response.Content.ReadAsStringAsync(cancellationToken).ConfigureAwait(false), DateTimeOffset.UtcNow);
            _cachedSuccessPort = url.Port;
            return card;
        }
        finally
        {
            _probeGate.Release();
        }
    }
}
