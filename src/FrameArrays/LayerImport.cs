/*
 * Mirrors an export session's entries into a Rhino document as objects tagged with a fixed set of
 * user strings, so later runs can find them again by definition id and a title-plus-order key.
 * SyncDefinition ties the pieces together: CollectObjects indexes the tagged objects already
 * present, EnsureLayerPath and ParseColor prepare the target layer, and BuildAttributes writes the
 * same user strings that CollectObjects reads back. DetachObjects strips exactly those keys, so
 * the objects stop matching CollectObjects, while DeleteObjects removes them; each mutating method
 * wraps its changes in one undo record.
 */
#nullable enable
using System.Drawing;
using System.Globalization;
using Rhino;
using Rhino.DocObjects;
using Resources;
using static System.StringComparer;

namespace FrameArrays;

/// <summary>Generation af Rhino-layere og identificerede objekter. Alle data lever i
/// brugerstrenge på objektet.</summary>
public static class LayerImport
{
    /// <summary>Brugerstrengnøgler der styres af definitionen.</summary>
    public static readonly string[] ManagedUserStrings =
    {
        StringTable.GetCachedString7(), StringTable.GetCachedString9(), StringTable.GetCachedString10(), StringTable.GetCachedString11(), StringTable.GetCachedString12(),
    };

    public const string DefinitionTag = "Definition";

    /// <summary>Parser en hex-farve (3 eller 6 cifre), ellers et navngivet farveord. Ukendt → null.</summary>
    public static Color? ParseColor(string spec)
    {
        // Null, empty or whitespace-only input yields null rather than throwing.
        if (string.IsNullOrWhiteSpace(spec)) return null;
        string s = spec.Trim();
        if (s.StartsWith(StringTable.GetCachedString4(), StringComparison.Ordinal))
        {
            string hex = s[1..];
            // Three-digit shorthand doubles each digit, so "abc" becomes "aabbcc".
            if (hex.Length == 3)
                hex = string.Concat(hex.Select(c => new string(c, 2)));
            // The six digits parse as one integer that is split into bytes with full alpha, so
            // "aabbcc" gives R 170, G 187, B 204; any other length or a non-hex digit yields null.
            return hex.Length == 6 && int.TryParse(hex, NumberStyles.HexNumber,
                CultureInfo.InvariantCulture, out int rgb)
                ? Color.FromArgb(255, (rgb >> 16) & 255, (rgb >> 8) & 255, rgb & 255)
                : null;
        }

        // Color.FromName returns a value even for unknown names, so IsKnownColor decides between
        // the named color and null.
        Color named = Color.FromName(s);
        return named.IsKnownColor ? named : null;
    }

    /// <summary>Sikrer at hele layerstien findes og returnerer leaf-indekset.</summary>
    public static int EnsureLayerPath(RhinoDoc doc, string fullPath, Color? color = null)
    {
        // Splitting, trimming and dropping blank segments keeps stray separators or spaces from
        // producing empty or padded layer names.
        var parts = fullPath.Split(new[] { StringTable.GetCachedString5() }, StringSplitOptions.RemoveEmptyEntries)
                            .Select(p => p.Trim())
                            .Where(p => p.Length > 0)
                            .ToList();
        // An empty path falls back to a single default layer name, so a leaf index is still
        // returned.
        if (parts.Count == 0) parts.Add(StringTable.GetCachedString6());

        Guid? parent = null;
        var leaf = -1;
        for (var i = 0; i < parts.Count; i++)
        {
            // Each level is looked up by its full prefix path (for parts A, B, C: A, then A joined
            // with B, then all three), so a same-named layer under another parent is not matched.
            string subpath = string.Join(StringTable.GetCachedString5(), parts.Take(i + 1));
            leaf = doc.Layers.FindByFullPath(subpath, -1);
            if (leaf < 0)
            {
                var layer = new Layer { Name = parts[i] };
                if (parent.HasValue) layer.ParentLayerId = parent.Value;
                // The color is applied only when the leaf is created here; an existing leaf keeps
                // its color.
                if (color.HasValue && i == parts.Count - 1) layer.Color = color.Value;
                leaf = doc.Layers.Add(layer);
            }
            // The found or new layer's id becomes the parent for the next level.
            parent = doc.Layers[leaf].Id;
        }

        return leaf;
    }

    /// <summary>key = titel + rækkefølge, value = eksisterende objekt og hash.</summary>
    public static Dictionary<string, (RhinoObject obj, string hash)> CollectObjects(RhinoDoc doc, string definitionId)
    {
        // Ordinal comparison makes keys case-sensitive and culture-independent.
        var map = new Dictionary<string, (RhinoObject, string)>(Ordinal);
        foreach (RhinoObject o in doc.Objects)
        {
            ObjectAttributes a = o.Attributes;
            // Only objects carrying the marker value and this definition id are considered.
            if (a.GetUserString(StringTable.GetCachedString7()) != StringTable.GetCachedString8()) continue;
            if (a.GetUserString(StringTable.GetCachedString9()) != definitionId) continue;
            string id = a.GetUserString(StringTable.GetCachedString10()) + StringTable.GetCachedString4() + a.GetUserString(StringTable.GetCachedString11());
            // When several objects share a key, the last one enumerated overwrites the others;
            // FindDuplicateKeys reports that case.
            map[id] = (o, a.GetUserString(StringTable.GetCachedString12()));
        }
        return map;
    }

    /// <summary>key = titel + rækkefølge, value = eksisterende objekts id. Enkelhedsvariant.</summary>
    public static Dictionary<string, Guid> ObjectIdsByKey(RhinoDoc doc, string definitionId) =>
        CollectObjects(doc, definitionId).ToDictionary(kv => kv.Key, kv => kv.Value.obj.Id);

    /// <summary>
    /// Writes the same five user strings that CollectObjects reads; the tag stored last is the hash
    /// SyncDefinition compares to decide whether an object can be kept.
    /// </summary>
    static ObjectAttributes BuildAttributes(string definitionId, ExportEntry item, int layerIndex, string name)
    {
        var a = new ObjectAttributes { LayerIndex = layerIndex };
        a.Name = $"{name}" + StringTable.GetCachedString13() + $"{item.Title}" + StringTable.GetCachedString13() + $"{item.Order}";

        a.SetUserString(StringTable.GetCachedString7(), StringTable.GetCachedString8());
        a.SetUserString(StringTable.GetCachedString9(), definitionId);
        a.SetUserString(StringTable.GetCachedString10(), item.Title);
        // Order is stored as text and joined with the title to form the lookup key.
        a.SetUserString(StringTable.GetCachedString11(), item.Order.ToString());
        a.SetUserString(StringTable.GetCachedString12(), item.Tag);
        return a;
    }

    /// <summary>Persisterer resultatet med navn og farve på layerne.
    /// Ændringer erstattes; objekter der ikke matcher fjernes.</summary>
    public static SyncResult SyncDefinition(RhinoDoc doc, FrameDefinition def, ExportSession result, bool replaceAll = false)
    {
        var existing = CollectObjects(doc, def.Id());
        // Keys the new result will occupy; existing objects whose key is not in this set are
        // stale.
        var produced = result.Entries.Select(entry => entry.Title + StringTable.GetCachedString4() + entry.Order).ToHashSet(Ordinal);

        var s = new SyncResult();

        // Every object added below goes onto this leaf layer, resolved before the undo record
        // opens.
        int layerIndex = EnsureLayerPath(doc, def.LayerPath(), ParseColor(def.Color()));
        s.LayerIndex = layerIndex;

        uint undoRecord = doc.BeginUndoRecord(StringTable.GetCachedString14() + def.Name());
        try
        {
            // Stale objects are deleted first and counted as Removed.
            foreach (var (id, (obj, _)) in existing)
            {
                if (produced.Contains(id)) continue;
                doc.Objects.Delete(obj, quiet: true);
                s.Removed++;
            }

            foreach (ExportEntry item in result.Entries)
            {
                string id = item.Title + StringTable.GetCachedString4() + item.Order;
                if (existing.TryGetValue(id, out (RhinoObject obj, string hash) prev))
                {
                    // A matching key with an equal hash is left untouched and counted as Kept;
                    // replaceAll turns every match into a delete-and-add counted as Replaced.
                    if (!replaceAll && prev.hash == item.Tag) { s.Kept++; continue; }
                    doc.Objects.Delete(prev.obj, quiet: true);
                    s.Replaced++;
                }
                else s.Added++;

                Guid added = doc.Objects.Add(item.Shape, BuildAttributes(def.Id(), item, layerIndex, def.Name()));
                // When TryGetValue found nothing, prev is the default with a null object, so a
                // rejected add (empty Guid) for a new key takes back the earlier Added increment.
                if (added == Guid.Empty && prev.obj is null) s.Added--;
            }
        }
        finally { if (undoRecord != 0) doc.EndUndoRecord(undoRecord); }
        doc.Views.Redraw();
        return s;
    }

    /// <summary>Fjerner de styrede brugerstrenge fra objekterne, men efterlader geometrien.</summary>
    public static int DetachObjects(RhinoDoc doc, string definitionId)
    {
        var n = 0;
        uint record = doc.BeginUndoRecord(StringTable.GetCachedString15());
        try
        {
            foreach (var (_, (obj, _)) in CollectObjects(doc, definitionId))
            {
                // Edits a duplicate and passes it to ModifyAttributes instead of changing the live
                // attributes.
                ObjectAttributes a = obj.Attributes.Duplicate();
                // The managed set includes the marker key, so after this loop CollectObjects no
                // longer finds the object.
                foreach (string key in ManagedUserStrings)
                    a.DeleteUserString(key);
                // This key lies outside the managed set, so it stays on the object.
                a.SetUserString(StringTable.GetCachedString16(), StringTable.GetCachedString17());
                doc.Objects.ModifyAttributes(obj, a, quiet: true);
                n++;
            }
        }
        finally { if (record != 0) doc.EndUndoRecord(record); }
        return n;
    }

    /// <summary>Fuldstændig rollback: fjerner objekterne. Respekterer undo-historie.</summary>
    public static int DeleteObjects(RhinoDoc doc, string definitionId)
    {
        // The list is built before the undo record and deletions start; the returned count is of
        // objects found, not of confirmed deletions.
        var found = CollectObjects(doc, definitionId).Values.Select(v => v.obj).ToList();
        uint record = doc.BeginUndoRecord(StringTable.GetCachedString18());
        try
        {
            foreach (var o in found) doc.Objects.Delete(o, quiet: true);
        }
        finally { if (record != 0) doc.EndUndoRecord(record); }
        doc.Views.Redraw();
        return found.Count;
    }

    /// <summary>Nøgler der forekommer på mere end ét objekt i samme definition.</summary>
    public static List<string> FindDuplicateKeys(RhinoDoc doc, string definitionId)
    {
        var counts = new Dictionary<string, int>(Ordinal);
        foreach (RhinoObject o in doc.Objects)
        {
            ObjectAttributes a = o.Attributes;
            // Same filter and key as CollectObjects, but counting instead of overwriting.
            if (a.GetUserString(StringTable.GetCachedString7()) != StringTable.GetCachedString8()) continue;
            if (a.GetUserString(StringTable.GetCachedString9()) != definitionId) continue;
            string id = a.GetUserString(StringTable.GetCachedString10()) + StringTable.GetCachedString4() + a.GetUserString(StringTable.GetCachedString11());
            counts[id] = counts.GetValueOrDefault(id) + 1;
        }
        return counts.Where(kv => kv.Value > 1).Select(kv => kv.Key).ToList();
    }
}
