using System;


namespace JsonCanonicalization;

/// <summary>
/// Exception JSON-specific (terhadap implementasi .NET seperti <see cref="System.Text.Json.JsonException"/>).
/// </summary>
public sealed class PatchException : Exception
{
    /// <summary>
    /// The same exception type is used for malformed patches, bad pointers, missing paths and
    /// failed tests.
    /// </summary>
    public PatchException(string message) : base(message)
    {
    }
}
