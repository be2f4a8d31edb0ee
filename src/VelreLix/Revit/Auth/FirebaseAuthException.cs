using System;

namespace VelreLix.Revit.Auth
{
    /// <summary>Raised when signing in or refreshing the session fails; only a message is kept.</summary>
    public sealed class FirebaseAuthException : Exception
    {
        public FirebaseAuthException(string message) : base(message)
        {
        }
    }
}
