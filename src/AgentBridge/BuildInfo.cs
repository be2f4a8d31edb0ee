using System.Reflection;

namespace AgentBridge;

public static class BuildInfo
{
    // Short git SHA (7 chars) captured from the assembly's InformationalVersion metadata
    // (`1.0.0+<sha>` format set by the build pipeline). Null on local dev builds that pre-date
    // the metadata being added — callers should handle null gracefully.
    public static string? GetShortCommitHash() => ShortCommitHash;

    /// <summary>
    /// Splits on '+' so a version like "1.0.0+abc1234def" yields two parts; no '+' yields one part.
    /// </summary>
    private static readonly string[]? VersionParts = Assembly.GetExecutingAssembly().GetCustomAttribute<AssemblyInformationalVersionAttribute>()?.InformationalVersion?.Split('+');

    /// <summary>
    /// Only an exact two-part split gives a hash, cut to at most seven characters; more than one
    /// '+' also yields null.
    /// </summary>
    private static readonly string? ShortCommitHash = VersionParts is [_, { } sha] ? sha[..Math.Min(7, sha.Length)] : null;
}
