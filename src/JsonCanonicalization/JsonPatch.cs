/*
 * Applies a sequence of patch entries to a deep copy of a JSON object and returns that copy.
 * Malformed entries, unknown operations and bad paths raise PatchException. ParsePointer splits
 * each entry's path into segments and Resolve walks them. The comparing operation checks equality
 * through Canonicalizer, so key order and numeric type do not matter. The two operations that read
 * a source path run as recursive Apply calls with one-entry patches built on the spot. Entries run
 * in order, and each sees the result of the ones before it.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Text.Json.Nodes;
using StringResources;


namespace JsonCanonicalization;

/// <summary>
/// JSON Patch (RFC 6902) - implementasi sederhana cukup untuk RecordJson.
/// Mendukung op: add, remove, replace, move, copy, test
/// Path menggunakan JSON Pointer (RFC 6901) dengan perlakuan:
///   - "-" pada add/insert artinya append
///   - root path "" (string kosong) adalah root objek
/// </summary>
public static class JsonPatch
{
    /// <summary>
    /// Holds the same six names that the branches in Apply test against.
    /// </summary>
    public static readonly string[] OperationNames = new[] { StringTable.TextString20(), StringTable.TextString21(), StringTable.TextString22(), StringTable.TextString18(), StringTable.TextString19(), StringTable.TextString17() };

    public static JsonObject Apply(JsonObject document, JsonArray patch)
    {
        // Working on a clone leaves the caller's document unchanged, and a failure part-way never
        // exposes a half-applied result.
        JsonObject result = (JsonObject)document.DeepClone();

        foreach (JsonNode? entry in patch)
        {
            // A null or non-object entry is rejected before any of its members are read.
            if (entry is not JsonObject operation)
                throw new PatchException(StringTable.TextString12());

            // If this member exists but is not a string, GetValue throws a library exception
            // instead of PatchException.
            string? op = operation[StringTable.TextString13()]?.GetValue<string>();
            if (op == null)
                throw new PatchException(StringTable.TextString14());

            string? path = operation[StringTable.TextString15()]?.GetValue<string>();
            if (path == null)
                throw new PatchException(StringTable.TextString16());

            if (op == StringTable.TextString17())
            {
                JsonNode? node = Resolve(result, ParsePointer(path));

                // With no value member the right side canonicalizes as null, so it matches only a
                // target holding JSON null. A target of 1 and a value of 1.0 match, because both
                // pass through double.
                if (Canonicalizer.Canonicalize(node) != Canonicalizer.Canonicalize(operation[StringTable.TextString23()]))
                {
                    throw new PatchException(StringTable.TextString24() + path);
                }

                // A successful comparison leaves the result untouched.
                continue;
            }

            if (op == StringTable.TextString18() || op == StringTable.TextString19())
            {
                string? fromPath = operation[StringTable.TextString25()]?.GetValue<string>();
                if (fromPath == null)
                    throw new PatchException(StringTable.TextString26());
                JsonNode? value = null;

                // The source is cloned because a node can belong to only one parent. The value
                // stays null when the source holds JSON null, and a missing source path throws
                // inside Resolve.
                if (Resolve(result, ParsePointer(fromPath)) is JsonNode source)
                    value = source.DeepClone();

                if (op == StringTable.TextString19())
                {
                    // For the variant that also deletes, the source is removed before the value is
                    // added, so array indices in the target path refer to the already shortened
                    // array. Example: moving /a/0 to /a/2 in [x,y,z] gives [y,z], then [y,z,x].
                    result = Apply(result, new JsonArray(new JsonObject() {[StringTable.TextString13()] = StringTable.TextString22(), [StringTable.TextString15()] = fromPath}));
                }

                // The add step overwrites an existing object member, so copying onto a key that is
                // already present replaces it.
                result = Apply(result, new JsonArray(new JsonObject() {[StringTable.TextString13()] = StringTable.TextString20(), [StringTable.TextString15()] = path, [StringTable.TextString23()] = value}));
                continue;
            }

            if (op == StringTable.TextString20() || op == StringTable.TextString21() || op == StringTable.TextString22())
            {
                List<string> parts = ParsePointer(path);
                // An empty path addresses the root, which these three operations cannot edit.
                if (parts.Count == 0)
                    throw new PatchException(StringTable.TextString27());

                // The parent is resolved from every segment but the last. A parent that holds JSON
                // null is reported with the full path.
                JsonNode parentTarget = Resolve(result, parts.Take(parts.Count - 1).ToList()) ?? throw new PatchException(StringTable.TextString28() + path);
                string key = parts[parts.Count - 1];
                // Cloning keeps the patch's own node out of the result, since attaching a node
                // that already has a parent throws.
                JsonNode? value = operation.ContainsKey(StringTable.TextString23()) ? operation[StringTable.TextString23()]?.DeepClone() : null;

                // The operation that the branch above applies without a value is the only one that
                // may omit it. The other two require the member to be present, even when its value
                // is JSON null.
                if (op != StringTable.TextString22() && !operation.ContainsKey(StringTable.TextString23()))
                    throw new PatchException(op + StringTable.TextString29());

                if (parentTarget is JsonArray arr)
                {
                    if (op == StringTable.TextString20()) // add
                    {
                        if (key == StringTable.TextString30())
                        {
                            arr.Add(value);
                        }
                        else
                        {
                            // ParseIndex accepts any int, so Insert itself rejects negative
                            // indices and indices above Count with ArgumentOutOfRangeException. An
                            // index equal to Count appends.
                            int index = ParseIndex(key, path);
                            arr.Insert(index, value);
                        }
                    }
                    else if (op == StringTable.TextString21()) // replace
                    {
                        // The index must already exist, here and for removal below; an
                        // out-of-range index surfaces as a library exception.
                        arr[ParseIndex(key, path)] = value;
                    }
                    else // remove
                    {
                        // Later elements shift down by one position.
                        arr.RemoveAt(ParseIndex(key, path));
                    }
                }
                else if (parentTarget is JsonObject obj)
                {
                    if (op == StringTable.TextString20())
                    {
                        // Setting the member adds it, or overwrites any value already there.
                        obj[key] = value;
                    }
                    else if (op == StringTable.TextString21())
                    {
                        if (!obj.ContainsKey(key))
                            throw new PatchException(StringTable.TextString31() + path);
                        obj[key] = value;
                    }
                    else
                    {
                        if (!obj.ContainsKey(key))
                            throw new PatchException(StringTable.TextString32() + path);
                        obj.Remove(key);
                    }
                }
                else
                {
                    // A scalar parent has no members or elements to edit.
                    throw new PatchException(StringTable.TextString33() + op + StringTable.TextString34() + path);
                }

                continue;
            }

            // Any name that none of the branches above matched ends here.
            throw new PatchException(StringTable.TextString35() + op + StringTable.TextString36());
        }

        return result;
    }

    public static List<string> ParsePointer(string pointer)
    {
        // An empty pointer means the root and yields no segments.
        if (pointer.Length == 0)
            return new List<string>();
        if (!pointer.StartsWith('/'))
        {
            throw new PatchException(StringTable.TextString37() + pointer);
        }

        // Splitting "/x/y" gives three pieces; the leading empty piece is dropped, leaving two.
        // "/" yields one empty segment, which names a member with an empty name. Each segment then
        // goes through two replacements from the table, in sequence.
        return pointer.Split('/').Skip(1).Select(segment => segment.Replace(StringTable.TextString42(), StringTable.TextString38()).Replace(StringTable.TextString43(), StringTable.TextString44())).ToList();
    }

    /// <summary>
    /// Walks one segment per level; with no segments the root itself is returned. An array segment
    /// is parsed as an index, and an out-of-range index throws from the array indexer. A missing
    /// member, or a step into a scalar or null, throws PatchException naming the whole path.
    /// </summary>
    public static JsonNode? Resolve(JsonNode? root, IList<string> parts)
    {
        foreach (var part in parts)
        {
            JsonNode? child = root switch
            {
                JsonArray jsonArray => jsonArray[ParseIndex(part, string.Join(StringTable.TextString38(), parts))],
                JsonObject jsonObject =>
                    jsonObject.ContainsKey(part) ? jsonObject[part] : throw new PatchException(StringTable.TextString39() + string.Join(StringTable.TextString38(), parts)),
                _ => throw new PatchException(StringTable.TextString39() + string.Join(StringTable.TextString38(), parts)),
            };
            root = child;
        }

        // Returns null when the last segment names a member that holds JSON null.
        return root;
    }

    private static int ParseIndex(string token, string path)
    {
        // int.TryParse allows a leading sign and surrounding whitespace, so "-1" and " 2" parse
        // here, and range checks are left to the array calls.
        if (!int.TryParse(token, out int index))
            throw new PatchException(StringTable.TextString40() + path);
        return index;
    }
}
