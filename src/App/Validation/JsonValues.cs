/*
 * Reads typed values from System.Text.Json nodes for the definition parser and the metrics reader,
 * falling back to a caller-given default instead of throwing when a key is missing or holds
 * another kind of value. Values parsed from text wrap a JsonElement and are judged by its
 * ValueKind. Values built from CLR objects are probed with TryGetValue across several numeric
 * types.
 */
using System.Globalization;
using System.Linq;
using System.Text.Json.Nodes;
using Localization;

namespace App.Validation;

public static class JsonValues
{
    /// <summary>
    /// Only a real string counts. A number, bool, object, array, JSON null or missing key yields
    /// dflt.
    /// </summary>
    public static string GetString(JsonObject o, string key, string dflt = "")
    {
        if (o[key] is JsonValue v && v.TryGetValue<string>(out var s)) return s;
        return dflt;
    }
    public static bool GetBool(JsonObject o, string key, bool dflt = false)
    {
        if (o[key] is JsonValue v && v.TryGetValue<bool>(out var b)) return b;
        return dflt;
    }
    public static double GetNumber(JsonObject o, string key, double dflt = 0)
    {
        if (o[key] is JsonValue v && IsNumber(v)) return ToDouble(v);
        return dflt;
    }

    public static double? GetNullableNumber(JsonObject o, string key)
    {
        if (o[key] is JsonValue v && IsNumber(v)) return ToDouble(v);
        return null;
    }

    /// <summary>
    /// A parsed number is recognised by ValueKind alone. A constructed value passes if any of the
    /// five numeric TryGetValue probes succeeds.
    /// </summary>
    public static bool IsNumber(JsonNode? n)
    {
        if (n is not JsonValue v) return false;
        if (v.TryGetValue<System.Text.Json.JsonElement>(out var e)) return e.ValueKind == System.Text.Json.JsonValueKind.Number;
        return v.TryGetValue<double>(out _) || v.TryGetValue<int>(out _) || v.TryGetValue<long>(out _) || v.TryGetValue<decimal>(out _) || v.TryGetValue<float>(out _);
    }

    public static bool IsBoolean(JsonNode? n)
    {
        if (n is not JsonValue v) return false;
        if (v.TryGetValue<System.Text.Json.JsonElement>(out var e)) return e.ValueKind is System.Text.Json.JsonValueKind.True or System.Text.Json.JsonValueKind.False;
        return v.TryGetValue<bool>(out _);
    }

    public static bool TryGetString(JsonNode? n, out string s)
    {
        s = StringTable.GetString8();
        if (n is not JsonValue v) return false;
        if (v.TryGetValue<System.Text.Json.JsonElement>(out var e))
        {
            if (e.ValueKind != System.Text.Json.JsonValueKind.String) return false;
            s = e.GetString() ?? StringTable.GetString8();
            return true;
        }
        return v.TryGetValue<string>(out s);
    }

    /// <summary>
    /// Tries the backing types in order, turning a bool into 1 or 0, and throws DefinitionException
    /// for anything else. A JsonElement-backed value goes straight to GetDouble, so callers test
    /// IsNumber first, as GetNumber and GetMetric do.
    /// </summary>
    public static double ToDouble(JsonValue v)
    {
        if (v.TryGetValue<System.Text.Json.JsonElement>(out var e)) return e.GetDouble();
        if (v.TryGetValue<double>(out var d)) return d;
        if (v.TryGetValue<int>(out var i)) return i;
        if (v.TryGetValue<long>(out var l)) return l;
        if (v.TryGetValue<decimal>(out var m)) return (double)m;
        if (v.TryGetValue<float>(out var f)) return f;
        if (v.TryGetValue<bool>(out var b)) return b ? 1 : 0;
        throw new DefinitionException(StringTable.GetString403() + v.ToJsonString());
    }

    /// <summary>
    /// Accepts 1 to 48 characters: a first character that is a letter or underscore, and then
    /// letters, digits or underscores. char.IsLetter accepts Unicode letters beyond ASCII. For
    /// example, "_a1" passes, while "1a" and a 49-character id fail.
    /// </summary>
    public static bool IsIdentifier(string s)
    {
        if (string.IsNullOrEmpty(s) || s.Length > 48) return false;
        if (!char.IsLetter(s[0]) && s[0] != '_') return false;
        return s.All(c => char.IsLetterOrDigit(c) || c == '_');
    }

    /// <summary>
    /// The invariant culture keeps the output the same whatever the current thread culture is.
    /// </summary>
    public static string FormatNumber(double d) => d.ToString(StringTable.GetString404(), CultureInfo.InvariantCulture);
}
