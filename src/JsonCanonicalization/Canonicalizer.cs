/*
 * Turns JSON-like values into one fixed text, so that equal content gives equal text whatever the
 * key insertion order or the numeric CLR type. It accepts System.Text.Json nodes, string-keyed
 * dictionaries, sequences and scalars. The object overload passes any JsonNode to the node
 * overload, and both overloads recurse into their own children. Normalize runs canonicalization
 * and then ComputeShortHash to give a short SHA-1 fingerprint. All literals, separators and format
 * strings come from StringTable.
 */
using System;
using System.Collections.Generic;
using System.Globalization;
using System.Linq;
using System.Text;
using System.Text.Json;
using System.Text.Json.Nodes;
using StringResources;


namespace JsonCanonicalization;

/// <summary>
/// Kanonikalisasi Record JSON: kunci objek diurutkan secara ordinal dan angka diformat seragam via Double
/// dengan InvariantCulture.
/// </summary>
public static class Canonicalizer
{
    /// <summary>
    /// Kanonikal dari generic value: Map, List, String, Boolean, angka, null.
    /// </summary>
    public static string Canonicalize(object? value) => value switch
    {
        null => StringTable.TextString00(),
        JsonNode node => Canonicalize(node),
        bool b => b ? StringTable.TextString02() : StringTable.TextString01(),
        string s => JsonSerializer.Serialize(s),
        double d => d.ToString(StringTable.TextString03(), CultureInfo.InvariantCulture),
        float f => ((double) f).ToString(StringTable.TextString03(), CultureInfo.InvariantCulture),
        int i => ((double) i).ToString(StringTable.TextString03(), CultureInfo.InvariantCulture),
        long l => ((double) l).ToString(StringTable.TextString03(), CultureInfo.InvariantCulture),
        decimal d => ((double) d).ToString(StringTable.TextString03(), CultureInfo.InvariantCulture),
        IReadOnlyDictionary<string, object?> map => StringTable.TextString04() +
            string.Join(StringTable.TextString05(), map.Keys.OrderBy(key => key, StringComparer.Ordinal).Select(key => JsonSerializer.Serialize(key) + StringTable.TextString41() + Canonicalize(map[key]))) +
            StringTable.TextString06(),
        IDictionary<string, object?> map => StringTable.TextString04() +
            string.Join(StringTable.TextString05(), map.Keys.OrderBy(key => key, StringComparer.Ordinal).Select(key => JsonSerializer.Serialize(key) + StringTable.TextString41() + Canonicalize(map[key]))) +
            StringTable.TextString06(),
        System.Collections.IEnumerable enumerable => StringTable.TextString07() +
            string.Join(StringTable.TextString08(), enumerable.Cast<object?>().Select(Canonicalize)) +
            StringTable.TextString09(),
        _ => value.ToString() ?? StringTable.TextString10(),
    };

    /// <summary>
    /// Kanonikal dari <see cref="JsonNode"/> .NET; angka dikonversi seragam via Double.
    /// </summary>
    public static string Canonicalize(JsonNode? node)
    {
        // Objects and arrays recurse through this same overload, so nested content is normalized
        // at every depth.
        switch (node)
        {
            case null:
                return StringTable.TextString00();
            // Keys are sorted by ordinal comparison of UTF-16 code units, so "B" sorts before "a"
            // and insertion order never changes the output. Each key goes through JsonSerializer,
            // so its quoting and escaping match how string values are written.
            case JsonObject obj:
                return StringTable.TextString04() + string.Join(StringTable.TextString05(),
                        obj.Select(kv => kv.Key).OrderBy(key => key, StringComparer.Ordinal).Select(key =>
                            JsonSerializer.Serialize(key) + StringTable.TextString41() + Canonicalize(obj[key]))) +
                    StringTable.TextString06();
            // Array element order is kept as it is; only object members are reordered.
            case JsonArray arr:
                return StringTable.TextString07() + string.Join(StringTable.TextString08(), arr.Select(Canonicalize)) + StringTable.TextString09();
            case JsonValue val:
                // A value parsed from JSON text holds a JsonElement and is handled here by its
                // kind. A value created from a CLR value usually holds none and falls through to
                // the typed checks below.
                if (val.TryGetValue(out JsonElement elem))
                {
                    switch (elem.ValueKind)
                    {
                        case JsonValueKind.Null:
                            return StringTable.TextString00();
                        case JsonValueKind.True:
                            return StringTable.TextString02();
                        case JsonValueKind.False:
                            return StringTable.TextString01();
                        case JsonValueKind.Number:
                            {
                                // Every number passes through double before formatting, so 1, 1.0
                                // and 1e0 give the same text. Integers above 2^53 are rounded
                                // first: 9007199254740993 and 9007199254740992 come out identical.
                                return elem.GetDouble().ToString(StringTable.TextString03(), CultureInfo.InvariantCulture);
                            }
                        case JsonValueKind.String:
                            // Strings are quoted and escaped as JSON, so they never read as another value.
                            return JsonSerializer.Serialize(elem.GetString() ?? StringTable.TextString10());
                        default:
                            // Any other kind is emitted as its raw source text, without key
                            // sorting.
                            return elem.GetRawText();
                    }
                }

                // fallback via .NET JsonNode TryGetValue
                if (val.TryGetValue(out bool bv))
                    return bv ? StringTable.TextString02() : StringTable.TextString01();
                // The typed checks run in a fixed order and the first match wins. int and long are
                // widened to double and share its format, so 5 held as int and 5.0 held as double
                // give the same text.
                if (val.TryGetValue(out string? s))
                    return JsonSerializer.Serialize(s);
                if (val.TryGetValue(out double d))
                    return d.ToString(StringTable.TextString03(), CultureInfo.InvariantCulture);
                if (val.TryGetValue(out int i))
                    return ((double) i).ToString(StringTable.TextString03(), CultureInfo.InvariantCulture);
                if (val.TryGetValue(out long l))
                    return ((double) l).ToString(StringTable.TextString03(), CultureInfo.InvariantCulture);
                // A value of any other CLR type uses the node's own serialization, without
                // normalization.
                return val.ToJsonString();
            default:
                return node.ToJsonString();
        }
    }

    /// <summary>
    /// Equal canonical text always gives the same fingerprint, so two records that differ only in
    /// key order or numeric type hash alike.
    /// </summary>
    public static string Normalize(object? value) => ComputeShortHash(Canonicalize(value));

    public static string Normalize(JsonNode? node) => ComputeShortHash(Canonicalize(node));

    /// <summary>
    /// Hitung SHA-1 dari UTF-8 string, kembalikan representasi 8 byte pertama.
    /// </summary>
    public static string ComputeShortHash(string text)
    {
        // Hashing UTF-8 bytes ties the result to the text itself, not to how .NET stores strings
        // in memory.
        byte[] bytes = Encoding.UTF8.GetBytes(text);
        byte[] hash = System.Security.Cryptography.SHA1.HashData(bytes);
        var sb = new StringBuilder(16);
        // SHA-1 yields 20 bytes and only the first 8 are kept, so the fingerprint carries 64 bits
        // and distinct inputs can share one.
        for (int i = 0; i < 8; i++)
        {
            // Each byte is formatted with the table's format string and appended in order.
            sb.Append(hash[i].ToString(StringTable.TextString11()));
        }

        return sb.ToString();
    }

    /// <summary>
    /// Pembulatan standard RoundingMode.HALF_EVEN (banker's rounding) ke 6 digit.
    /// </summary>
    public static double RoundNumber(double value)
    {
        // Ties go to the even neighbour at the sixth decimal. Most decimal halves are not exact in
        // binary, so whether a value counts as a tie depends on the stored double, not on its
        // written decimal form.
        return Math.Round(value, 6, MidpointRounding.ToEven);
    }
}
