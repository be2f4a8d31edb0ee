using System.Globalization;
using System.Text.Json.Nodes;
using Localization;

namespace App.Validation;

/// <summary>
/// An option of a definition: references to document objects of one kind.
/// </summary>
public sealed class NodeDefinition(string id, string type, List<string> values, string kind)
{
    public string Id() => id;

    public List<string> References() => values;

    /// <summary>
    /// The kind the option stands for: its own kind, in collection form when it holds more than
    /// one reference.
    /// </summary>
    public string DefaultValue() => values.Count > 1 ? Glob.ToCollection(kind) : kind;
}

/// <summary>
/// A parameter of a definition: a value with its kind, bounds, step and members.
/// </summary>
public sealed class ElementDefinition(string id, string displayName, string kind, JsonNode? value,
    string min, string max, string step, string? unit, string? description, List<string> members)
{
    public string Id() => id;

    public JsonNode? Default => value;

    public string Kind() => kind;

    /// <summary>Bounds and step are given as text; blank or unreadable text gives null.</summary>
    public double? Min() => ParseNumber(min);

    public double? Max() => ParseNumber(max);

    public double? Step() => ParseNumber(step);

    public double DefaultNumber() => JsonValues.ToDouble(value!.AsValue());

    public List<string> Members() => members;

    public bool IsNumeric() => kind == StringTable.GetString93() || kind == StringTable.GetString94();

    private static double? ParseNumber(string text) =>
        double.TryParse(text, NumberStyles.Float, CultureInfo.InvariantCulture, out var number) ? number : null;
}

/// <summary>
/// A section (one step) of a definition: the command it runs, its inputs with their first
/// targets, its settings, and every target of each input.
/// </summary>
public sealed class ComponentDefinition(string id, string kind, Dictionary<string, string> inputs,
    Dictionary<string, JsonNode?> settings, Dictionary<string, IReadOnlyList<string>> sources)
{
    public string Id() => id;

    public string Kind() => kind;

    public Dictionary<string, string> Inputs() => inputs;

    public Dictionary<string, IReadOnlyList<string>> Sources() => sources;

    public Dictionary<string, JsonNode?> Settings => settings;
}
