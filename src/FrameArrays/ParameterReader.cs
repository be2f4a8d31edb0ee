/*
 * Answers questions about one component definition's settings: whether a setting is present,
 * whether it holds a reference of a given form, numeric values with an optional fallback, and
 * per-index signature strings kept in a mutable map.
 */
#nullable enable
using System.Text.Json.Nodes;
using App.Validation;
using Resources;

namespace FrameArrays;

/// <summary>Læser parameterværdier og signaturer for en definition.</summary>
public sealed partial class ParameterReader
{
    readonly ComponentDefinition spec;
    readonly IReadOnlyDictionary<string, double> values;
    readonly ScaleContext context;
    readonly Dictionary<int, string> signatures;

    public string DefinitionId => spec.Id();

    /// <summary>
    /// True only when the key exists and its JSON node is not null.
    /// </summary>
    public bool HasValue(string name) => spec.Settings.ContainsKey(name) && spec.Settings[name] is not null;

    public double GetNumber(string name, double? fallback = null) => GetNumber(name, (SheetFrame?)null, fallback);

    /// <summary>
    /// Math.Round's default rounds halves to even, so 2.5 becomes 2 and 3.5 becomes 4.
    /// </summary>
    public int GetNumber(string name, int? fallback = null) => (int)Math.Round(GetNumber(name, (double?)fallback));

    public bool IsSet(string name)
    {
        if (!spec.Settings.TryGetValue(name, out JsonNode? node) || node is null) return false;
        // A plain string setting counts as set only when it starts with the expected prefix.
        if (JsonValues.TryGetString(node, out string? id))
            return id.StartsWith(StringTable.GetCachedString54());
        // An object setting is checked through the references parsed from one of its fields; any
        // other node shape is not set.
        if (node is JsonObject obj && JsonValues.TryGetString(obj[StringTable.GetCachedString59()], out string? tag))
            return IdResolver.ParseReferences(tag).Any(i => i.StartsWith(StringTable.GetCachedString55()));
        return false;
    }

    public void SetSignature(int index, string signature) => signatures[index] = signature;
    /// <summary>
    /// Unknown indexes return a default string instead of throwing.
    /// </summary>
    public string GetSignature(int index) => signatures.TryGetValue(index, out string? value) ? value : StringTable.GetCachedString62();
}
