/*
 * Holds a metrics JSON document and resolves dotted keys against it, either to a number with a
 * fallback or to the raw node. Both lookups split the key on '.' and go down one object property
 * for each part.
 */
using System;
using System.Collections.Generic;
using System.Text.Json.Nodes;

namespace App.Validation;

public sealed class MetricsReader
{
    public JsonObject Document { get; set; } = new();
    public List<string> Tags { get; } = new();
    public Dictionary<string, List<string>> Groups { get; } = new(StringComparer.Ordinal);

    /// <summary>
    /// For example, "cpu.load" reads Document["cpu"]["load"]. A missing part, a non-object along
    /// the path or a non-numeric leaf returns dflt.
    /// </summary>
    public double GetMetric(string key, double dflt = 0)
    {
        JsonNode? node = Document;
        foreach (var part in key.Split('.'))
        {
            if (node is not JsonObject obj || !obj.ContainsKey(part)) return dflt;
            node = obj[part];
        }
        if (node is not JsonValue value || !JsonValues.IsNumber(value)) return dflt;
        return JsonValues.ToDouble(value);
    }

    /// <summary>
    /// Returns null both for a missing path and for a property that holds JSON null.
    /// </summary>
    public static JsonNode? FindMetricNode(JsonObject metrics, string key)
    {
        JsonNode? node = metrics;
        foreach (var part in key.Split('.'))
        {
            if (node is not JsonObject obj || !obj.ContainsKey(part)) return null;
            node = obj[part];
        }
        return node;
    }
}
