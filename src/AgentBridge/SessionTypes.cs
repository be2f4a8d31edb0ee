namespace AgentBridge;

/// <summary>The body of a session token request: where the request comes from.</summary>
public sealed record TokenRequest<T>(T source);

/// <summary>The signed-in user's id and e-mail address.</summary>
public sealed record SessionPair<T1, T2>(T1 uid, T2 email);

/// <summary>
/// Clears the embedded browser's stored data (cookies, cache) once it has been asked to: the
/// request is kept until the next message that needs a session.
/// </summary>
public static class BrowserReset
{
    private static volatile bool pending;

    public static void ClearData() => pending = true;

    public static Task ResetAsync()
    {
        if (!pending) return Task.CompletedTask;
        pending = false;
        var folder = WebViewEnvironmentProvider.GetUserDataFolder();
        if (Directory.Exists(folder)) Directory.Delete(folder, true);
        return Task.CompletedTask;
    }
}
