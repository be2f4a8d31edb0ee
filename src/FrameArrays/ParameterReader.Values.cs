#nullable enable
using System.Text.Json.Nodes;
using App.Validation;
using Resources;

namespace FrameArrays;

public sealed partial class ParameterReader
{
    public ParameterReader(ComponentDefinition spec, IReadOnlyDictionary<string, double> values, ScaleContext context)
    {
        this.spec = spec;
        this.values = values;
        this.context = context;
        signatures = new Dictionary<int, string>();
    }

    public string GetText(string name) =>
        spec.Settings.TryGetValue(name, out JsonNode? node) && JsonValues.TryGetString(node, out string text) ? text : "";

    public bool GetFlag(string name) =>
        spec.Settings.TryGetValue(name, out JsonNode? node) && JsonValues.IsBoolean(node) && node!.GetValue<bool>();

    /// <summary>
    /// A number is a literal, a reference into the parameter values, or a variable of the frame,
    /// read in metres; without any of them the fallback is taken, and without one it is an error.
    /// </summary>
    public double GetNumber(string name, SheetFrame? frame, double? fallback)
    {
        spec.Settings.TryGetValue(name, out JsonNode? node);
        if (JsonValues.IsNumber(node)) return JsonValues.ToDouble(node!.AsValue());
        if (JsonValues.TryGetString(node, out string text))
        {
            string parameter = StringTable.GetCachedString54(), variable = StringTable.GetCachedString55();
            if (text.StartsWith(parameter) && values.TryGetValue(text[parameter.Length..], out double value)) return value;
            if (frame is not null && text.StartsWith(variable) && frame.LookupValue(text[variable.Length..], 1.0 / context.scale) is double read) return read;
        }
        return fallback ?? throw new ExportException($"{DefinitionId}: {name}");
    }
}
