/*
 * Immutable record holding the tokens, user id, optional email and expiry.
 */
using System;

namespace VelreLix.Revit.Auth
{
    public sealed record FirebaseSession(
        string IdToken,
        string RefreshToken,
        string Uid,
        string? Email,
        DateTimeOffset ExpiresAt);
}
