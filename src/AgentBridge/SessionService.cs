using System;
using System.Net.Http;
using System.Net.Http.Headers;
using System.Net.Http.Json;
using System.Text.Json.Serialization;
using System.Threading.Tasks;
using VelreLix.Rhino;
using VelreLix.Rhino.Bridge;
using Localization;
using Rhino;

namespace AgentBridge;

public static class SessionService
{
    /// <summary>
    /// Holds the sign-in in progress so concurrent callers share one attempt; replaced only once it
    /// has completed, so a failed or finished sign-in can be retried.
    /// </summary>
    private static Task<object?>? sessionTask;
    private static readonly object sessionLock = new();

    // HttpClient compartido para pedirle el token a la nube.
    private static readonly HttpClient httpClient = new HttpClient
    {
        Timeout = TimeSpan.FromSeconds(20),
    };

    /// <summary>
    /// Construye los datos de sesión del plugin con lo que guardó el login
    /// web. Con eso la cuenta que se muestra en el panel es la real de
    /// Firebase, no un identificador local. Devuelve la sesión indicando si
    /// había alguien logueado.
    /// </summary>
    public static SessionDto CreateSessionDto()
    {
        var auth = AuthService.GetInstance();
        // Uid and Email are sent only when HasSession is true, so the panels never see an
        // account without a session.
        return new SessionDto(auth.HasSession(), auth.HasSession() ? auth.Uid : null, auth.HasSession() ? auth.Email : null);
    }

    /// <summary>
    /// Pide a la nube un custom token de Firebase para la sesion actual.
    /// Lanza InvalidOperationException con mensaje entendible si falla.
    /// </summary>
    public static async Task<SessionTokenDto> RequestSessionTokenAsync()
    {
        // Without an ID token there is nothing to exchange, so this fails before any request is
        // sent.
        var idToken = await AuthService.GetInstance().GetIdTokenAsync().ConfigureAwait(true)
            ?? throw new InvalidOperationException(StringTable.fJ());

        using var request = new HttpRequestMessage(HttpMethod.Post, SiteLinks.ResolveBaseUrl() + StringTable.fj());
        request.Headers.Authorization = new AuthenticationHeaderValue(StringTable.fK(), idToken);
        request.Headers.UserAgent.ParseAdd(StringTable.fk() + VelreLixRhinoPlugin.GetVersionString());
        request.Content = JsonContent.Create(new TokenRequest<string>(StringTable.fL()));

        using var response = await httpClient.SendAsync(request).ConfigureAwait(true);
        // A 401 means the stored session is no longer accepted: it is signed out and the panels
        // are told before throwing, so they stop showing the old account.
        if (response.StatusCode == System.Net.HttpStatusCode.Unauthorized)
        {
            // La sesión ya no vale: descartarla y avisar en el panel.
            AuthService.GetInstance().SignOut();
            DocumentWatcher.NotifySinks(CreateSessionDto());
            throw new InvalidOperationException(StringTable.fl());
        }

        // The body is read before checking the status so that an error reply's message can be
        // shown to the user. A body that is not JSON, such as a gateway's error page, carries none.
        SessionResponse? body;
        try { body = await response.Content.ReadFromJsonAsync<SessionResponse>().ConfigureAwait(true); }
        catch (System.Text.Json.JsonException) { body = null; }
        if (!response.IsSuccessStatusCode || string.IsNullOrEmpty(body?.CustomToken))
        {
            // If the body has no message, the text carries the numeric status code, for example
            // 500.
            throw new InvalidOperationException(body?.Message ?? $"{StringTable.fM()}{(int)response.StatusCode}{StringTable.FP()}");
        }

        // Resuelve el UID de Firebase: el del token, o el guardado antes.
        return new SessionTokenDto(body.CustomToken, body.Uid ?? AuthService.GetInstance().Uid ?? StringTable.x(), body.Email);
    }

    /// <summary>
    /// Inicia la sesion de Firebase. Si ya hay un inicio en curso, devuelve
    /// esa misma tarea.
    /// </summary>
    public static Task<object?> GetSessionTaskAsync()
    {
        // The check and the replacement happen under the lock so two callers cannot start two
        // sign-ins at once.
        lock (sessionLock)
        {
            if (sessionTask == null || sessionTask.IsCompleted)
            {
                sessionTask = LoadSessionAsync();
            }

            return sessionTask;
        }
    }

    private static async Task<object?> LoadSessionAsync()
    {
        try
        {
            await AuthService.GetInstance().SignInAsync(StringTable.fL()).ConfigureAwait(true);
            RhinoApp.WriteLine(StringTable.fm() + AuthService.GetInstance().Email + StringTable.Ck());
        }
        catch (Exception ex)
        {
            RhinoApp.WriteLine(StringTable.fN() + ex.Message);
            throw;
        }
        finally
        {
            // Runs on success and on failure, so the panels always get the resulting session
            // state.
            DocumentWatcher.NotifySinks(CreateSessionDto());
        }

        return new SessionPair<string, string>(AuthService.GetInstance().Uid, AuthService.GetInstance().Email);
    }

    /// <summary>
    /// Cierra la sesion, reinicia el navegador y vuelve a preparar el
    /// entorno de WebView2. Avisa a los paneles con la sesion resultante.
    /// </summary>
    public static async Task<object?> ReinitializeBrowserAsync()
    {
        // Signing out and clearing the browser data come before the environment is prepared again,
        // so the new pages start without the old login.
        AuthService.GetInstance().SignOut();
        BrowserReset.ClearData();
        AgentCardClient.Reset();
        try
        {
            await WebViewEnvironmentProvider.GetOrCreateEnvironmentAsync().ConfigureAwait(true);
        }
        catch
        {
            // Sin entorno de WebView2 se sigue igual.
        }

        // The panels are told even when the environment could not be created.
        DocumentWatcher.NotifySinks(CreateSessionDto());
        return null;
    }

    // Respuesta de la nube con el custom token.
    private sealed record SessionResponse(
        [property: JsonPropertyName("customToken")] string? CustomToken,
        [property: JsonPropertyName("uid")] string? Uid,
        [property: JsonPropertyName("email")] string? Email,
        [property: JsonPropertyName("message")] string? Message);
}
