// Stand-in for the sign-in service's token endpoint, which cannot be had here and is not rebuilt:
// every refresh is refused, so the plug-in stays signed out.
using System.Threading.Tasks;

namespace VelreLix.Revit.Auth
{
    public static class FirebaseAuthService
    {
        public static Task<FirebaseSession> RefreshSessionAsync(string refreshToken) =>
            Task.FromException<FirebaseSession>(new FirebaseAuthException("The sign-in service is not available."));
    }
}
