namespace App.Validation;

/// <summary>
/// Kind names and the patterns that accept them. A collection kind is its element kind followed
/// by "[]"; a pattern ending in "*" accepts every kind that starts with what comes before it.
/// </summary>
public static class Glob
{
    public static string KindOf(string kind) => kind.Trim();

    public static bool IsCollection(string kind) => kind.EndsWith("[]", StringComparison.Ordinal);

    public static string ToCollection(string kind) => IsCollection(kind) ? kind : kind + "[]";

    public static bool Matches(string accepted, string actual) =>
        accepted == actual || (accepted.EndsWith('*') && actual.StartsWith(accepted[..^1], StringComparison.Ordinal));
}
