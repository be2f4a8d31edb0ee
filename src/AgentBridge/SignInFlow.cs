/*
 * Runs a browser-based loopback sign-in: it binds an HttpListener on a random local port, checks
 * that the port accepts TCP connections, opens the sign-in page with the callback URL and a fresh
 * state nonce, then waits up to five minutes for a single callback request. The callback counts
 * only if its state equals the nonce and both tokens are present, and the browser gets a success
 * or failure page either way. On success only the refresh token is exchanged through
 * FirebaseAuthService for a full session. Each failure path stops the listener, and the outer
 * finally closes it once StartListener has succeeded.
 */
using System;
using System.Diagnostics;
using System.Net;
using System.Net.Http.Json;
using System.Net.Sockets;
using System.Security.Cryptography;
using System.Text;
using System.Text.Json;
using System.Threading.Tasks;
using VelreLix.Revit.Auth;

namespace AgentBridge
{
    // Launches the browser, runs a one-shot HttpListener on a random 127.0.0.1 port,
    // and waits for /callback?idToken=...&refreshToken=...&email=...&state=...
    public static class SignInFlow
    {
        private static readonly TimeSpan SignInTimeout = TimeSpan.FromMinutes(5);

        /// <summary>
        /// The source value is added to the sign-in URL only when it is non-empty.
        /// </summary>
        public static async Task<FirebaseSession> SignInAsync(string? source = null)
        {
            // A 32-character hex nonce sent as state; the callback must echo it exactly or the
            // sign-in is rejected.
            string nonce = Guid.NewGuid().ToString("N");

            var (listener, callback, port) = StartListener();
            try
            {
                // A plain TCP connect, bounded to three seconds, confirms that loopback traffic
                // reaches the bound port before the browser is opened.
                bool ready = await IsListenerReadyAsync(port).ConfigureAwait(false);
                if (!ready)
                {
                    listener.Stop();
                    throw new FirebaseAuthException(
                        $"Could not reach the local auth listener on 127.0.0.1:{port}. "
                        + $"Check whether another application is using this port or if a firewall is blocking loopback traffic.");
                }

                string url = $"{SiteLinks.GetOtherRootedUrl()}?callback={Uri.EscapeDataString(callback)}&state={nonce}"
                           + (string.IsNullOrEmpty(source) ? "" : $"&source={Uri.EscapeDataString(source!)}");
                try
                {
                    // UseShellExecute lets the OS open the URL in the default browser instead of
                    // treating it as an executable.
                    Process.Start(new ProcessStartInfo(url) { UseShellExecute = true });
                }
                catch (Exception ex)
                {
                    listener.Stop();
                    throw new FirebaseAuthException("Failed to open sign-in browser: " + ex.Message);
                }

                HttpListenerContext context;
                try
                {
                    // A timeout or listener error stops the listener here and is rethrown
                    // unchanged.
                    context = await GetContextWithTimeoutAsync(listener).ConfigureAwait(false);
                }
                catch
                {
                    listener.Stop();
                    throw;
                }

                var qs = context.Request.QueryString;
                string? idToken = qs["idToken"];
                string? refreshToken = qs["refreshToken"];
                string? state = qs["state"];
                string? email = qs["email"];

                // A missing state or a stale one from another attempt fails the nonce comparison,
                // so the request is refused even if both tokens are present.
                bool ok = state == nonce && !string.IsNullOrEmpty(idToken) && !string.IsNullOrEmpty(refreshToken);

                // Errors while writing the page are swallowed so that ok alone decides the
                // outcome, and the listener stops after that single request.
                try { await WriteResponseAsync(context, ok).ConfigureAwait(false); } catch { } finally { listener.Stop(); }

                if (!ok)
                    throw new FirebaseAuthException("Sign-in was cancelled or returned an invalid response.");

                // Only the refresh token is passed on; the email from the query string replaces
                // whatever Email the refreshed session carries.
                return (await FirebaseAuthService.RefreshSessionAsync(refreshToken!).ConfigureAwait(false)) with { Email = email };
            }
            finally
            {
                listener.Close();
            }
        }

        private static (HttpListener listener, string callback, int port) StartListener()
        {
            var random = new Random();
            Exception? lastError = null;

            // Up to 15 random ports are tried; when Start throws, for example because the port is
            // taken, that listener is closed and another port is drawn.
            for (int attempt = 0; attempt < 15; attempt++)
            {
                // The upper bound is exclusive, so ports range from 43000 to 43998.
                int port = random.Next(43000, 43999);
                string callback = $"http://127.0.0.1:{port}/callback/";
                var listener = new HttpListener();
                listener.Prefixes.Add(callback);

                try
                {
                    listener.Start();
                    return (listener, callback, port);
                }
                catch (Exception ex)
                {
                    lastError = ex;
                    try { listener.Close(); } catch { }
                }
            }

            // Only the message of the last failed attempt is reported.
            throw new FirebaseAuthException(
                $"Failed to start the local auth listener on 127.0.0.1. "
                + (lastError != null ? lastError.Message : "Unknown error."));
        }

        private static async Task<bool> IsListenerReadyAsync(int port)
        {
            try
            {
                using var client = new TcpClient();
                var connectTask = client.ConnectAsync(IPAddress.Loopback, port);
                var completed = await Task.WhenAny(connectTask, Task.Delay(TimeSpan.FromSeconds(3))).ConfigureAwait(false);
                return completed == connectTask && client.Connected;
            }
            catch
            {
                return false;
            }
        }

        private static async Task<HttpListenerContext> GetContextWithTimeoutAsync(HttpListener listener)
        {
            var contextTask = listener.GetContextAsync();
            // On timeout the pending GetContextAsync task is left unfinished; the caller stops the
            // listener after this throws.
            var completed = await Task.WhenAny(contextTask, Task.Delay(SignInTimeout)).ConfigureAwait(false);
            if (completed != contextTask)
                throw new FirebaseAuthException("Sign-in timed out. Please try again.");

            // The task has already completed here, so awaiting it returns the context or rethrows
            // its exception.
            return await contextTask.ConfigureAwait(false);
        }

        private static async Task WriteResponseAsync(HttpListenerContext context, bool ok)
        {
            string html = ok
                ? "<html><body style='font-family:Segoe UI,sans-serif;padding:40px'>"
                + "<h2>Sign-in complete</h2>"
                + "<p>You can close this window and return to Revit.</p></body></html>"
                : "<html><body style='font-family:Segoe UI,sans-serif;padding:40px'>"
                + "<h2>Sign-in failed</h2><p>Please go back to Revit and try again.</p></body></html>";

            var bytes = Encoding.UTF8.GetBytes(html);
            context.Response.ContentType = "text/html; charset=utf-8";
            // The length is the UTF-8 byte count, set before anything is written to the body.
            context.Response.ContentLength64 = bytes.Length;
            try { await context.Response.OutputStream.WriteAsync(bytes).ConfigureAwait(false); }
            finally
            {
                // Closing the output stream completes the response to the browser.
                try { context.Response.OutputStream.Close(); } catch { }
            }
        }
    }
}
