using System.Text.Json.Nodes;
using Localization;

namespace App.Validation;

/// <summary>
/// A setting of a command: its name, value kind, whether it must be given, its default, the values
/// it allows and whether it may vary per item.
/// </summary>
public sealed class RecipeArg(string name, string kind, bool required, JsonNode? dflt, string[]? allowed, bool per)
{
    public string GetName() => name;

    public string Kind() => kind;

    public bool IsRequired() => required;

    public string[]? AllowedValues => allowed;

    /// <summary>A path expression evaluates to a number, so only numeric settings take one.</summary>
    public bool AllowsPath() => kind == StringTable.GetString93() || kind == StringTable.GetString94();

    /// <summary>Scope references vary per item, so only per-item settings take them.</summary>
    public bool AllowsScope() => per;
}

/// <summary>
/// An input of a command: its name, the kinds it accepts and whether it must be connected.
/// </summary>
public sealed class RecipeInput(string name, string[] kinds, bool required)
{
    public string GetName() => name;

    public string[] AcceptedKinds() => kinds;

    public bool IsRequired() => required;
}
