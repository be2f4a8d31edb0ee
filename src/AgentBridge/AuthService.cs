using System.Security.Cryptography;
using System.Text;
using System.Text.Json;
using VelreLix.Revit.Auth;
using Localization;

namespace AgentBridge;

/// <summary>
/// Persisted Firebase Auth session for the Rhino plugin. Stores the refresh token
/// on disk under the user's Application Data, encrypted at rest with DPAPI
/// (user scope — no admin needed, no other Windows accounts on this PC can read
/// it). GetIdTokenAsync refreshes the ID token when it's expired or near expiry.
/// </summary>
public sealed class AuthService
{
    // Process-lifetime singleton. Every caller grabs the SAME instance, so the in-memory
    // FirebaseSession (and its Email + RefreshToken) reflects whatever was last persisted
    // or loaded — no per-call disk reads needed.
    private static readonly Lazy<AuthService> instance = new(() => new AuthService());
    public static AuthService GetInstance() => instance.Value;

    // On-disk record: the refresh token base64-DPAPI-wrapped, plus the account details.
    private sealed record PersistedAuth(string RefreshTokenProtected, string? Email, string? Uid);

    private FirebaseSession? session;
    private string? email;

    private AuthService()
    {
        // Runs once, on first GetInstance, so later callers rely on the in-memory state only.
        Load();
    }

    // True when a session (and thus a refresh token) is loaded. Cheap, no I/O.
    public bool HasSession() => session != null;

    // Email persisted from the last successful login. Null when not signed in.
    public string? Email => email;
    // Firebase UID of the signed-in partner. Null when not signed in.
    public string? Uid => session?.Uid;

    // Current path: settings file in the per-user ApplicationData folder. Saves always go here.
    //
    // Legacy path: an older folder under the same ApplicationData root, still read as a fallback
    // for installs that logged in before the move.
    private static string SettingsPath() => Path.Combine(Environment.GetFolderPath(Environment.SpecialFolder.ApplicationData), StringTable.W(), StringTable.w());
    private static string LegacyPath() => Path.Combine(Environment.GetFolderPath(Environment.SpecialFolder.ApplicationData), StringTable.X(), StringTable.w());

    // Runs the interactive sign-in and persists the resulting session so the auth panel
    // header reads accurately across rhino restarts.
    public async Task SignInAsync(string? source = null)
    {
        FirebaseSession signedIn = await SignInFlow.SignInAsync(source).ConfigureAwait(false);
        session = signedIn;
        email = signedIn.Email;
        // Saving happens only after the interactive flow returns; if it throws, the previous
        // session stays in place.
        Save(signedIn.RefreshToken, email, signedIn.Uid);
    }

    // Wipe the stored session. Used by the in-app auth UI when the user clicks "Sign
    // out". Idempotent — no-op when there's nothing stored.
    public void SignOut()
    {
        session = null;
        email = null;
        // Both files are deleted so the legacy fallback in Load cannot restore a session after
        // sign-out.
        try { if (File.Exists(SettingsPath())) File.Delete(SettingsPath()); } catch { }
        try { if (File.Exists(LegacyPath())) File.Delete(LegacyPath()); } catch { }
    }

    // Returns a valid ID token, refreshing it when it expires within five minutes.
    // Null when not signed in or when the refresh token was rejected.
    public async Task<string?> GetIdTokenAsync()
    {
        if (session == null)
            return null;
        // Tokens within five minutes of expiry count as expired, so a token is not handed out just
        // before it lapses mid-request.
        if (session.ExpiresAt > DateTimeOffset.UtcNow.AddMinutes(5))
            return session.IdToken;
        try
        {
            FirebaseSession refreshed = await FirebaseAuthService.RefreshSessionAsync(session.RefreshToken).ConfigureAwait(false);
            // The refreshed session has its Email replaced with the email from the last sign-in,
            // so it survives each refresh.
            session = refreshed with { Email = email };
            Save(session.RefreshToken, email, session.Uid);
            return session.IdToken;
        }
        catch (FirebaseAuthException) { SignOut(); return null; }
    }

    // Tries the current location first, falls back to the legacy location.
    // Any failure leaves the in-memory state untouched; never throws.
    private void Load()
    {
        try
        {
            // The current file wins when both exist; the legacy file is only read when the current
            // one is missing.
            string? path = File.Exists(SettingsPath()) ? SettingsPath() : File.Exists(LegacyPath()) ? LegacyPath() : null;
            if (path == null) return;
            PersistedAuth? persisted = JsonSerializer.Deserialize<PersistedAuth>(json: File.ReadAllText(path));
            if (persisted == null) return;
            string? refreshToken = Unprotect(persisted.RefreshTokenProtected);
            // An undecodable token, such as one written by another Windows user, leaves the
            // service signed out rather than failing.
            if (refreshToken == null) return;
            email = persisted.Email;
            // The ID token is left as a placeholder with an expiry of MinValue, so the first
            // GetIdTokenAsync call always refreshes before handing out a token.
            session = new FirebaseSession(IdToken: StringTable.x(), RefreshToken: refreshToken, Uid: persisted.Uid!, Email: persisted.Email!, ExpiresAt: DateTimeOffset.MinValue);
        }
        catch { }
    }

    private static void Save(string refreshToken, string? email, string? uid)
    {
        // Always writes to the current path; the legacy file is left in place.
        try
        {
            string path = SettingsPath();
            // The settings folder may not exist yet on first sign-in.
            Directory.CreateDirectory(Path.GetDirectoryName(path)!);
            PersistedAuth persisted = new(RefreshTokenProtected: Protect(refreshToken), Email: email, Uid: uid);
            File.WriteAllText(path, JsonSerializer.Serialize(persisted));
        }
        catch { /* best-effort */ }
    }

    private static string Protect(string plaintext) => Convert.ToBase64String(ProtectedData.Protect(Encoding.UTF8.GetBytes(plaintext), null, DataProtectionScope.CurrentUser));

    private static string? Unprotect(string protectedBase64)
    {
        try
        {
            // A null entropy with CurrentUser scope must match Protect exactly, or decryption
            // fails and null is returned.
            byte[] bytes = ProtectedData.Unprotect(Convert.FromBase64String(protectedBase64), null, DataProtectionScope.CurrentUser);
            return Encoding.UTF8.GetString(bytes);
        }
        catch { return null; }
    }
}
