/*
 * Turns a parsed JSON document into a checked, in-memory definition made of options, components,
 * sections, tags and general settings, and offers lookups and default collection over the result.
 * Parse checks the parts in a fixed order and throws DefinitionException at the first rule broken.
 * The Allowed* arrays drive the type and kind checks, and JsonValues supplies the string reads and
 * the identifier rule. The document passed in is kept in Source. FindComponent, FindSection,
 * FindOption and CollectDefaults then work over the lists that Parse built.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Text.Json.Nodes;
using Localization;

namespace App.Validation;

public sealed class ArchitectureDefinition
{
    public const string SchemaId = "velrelix.definition/0.1";

    /// <summary>
    /// Parse rejects any general kind outside these two. The first entry is also the default for
    /// the Kind property and for a document that gives no kind.
    /// </summary>
    public static readonly string[] AllowedKinds = { StringTable.GetString397(), StringTable.GetString402() };
    /// <summary>
    /// Option kinds that Parse accepts. The last entry, StringTable.GetString129, is also the
    /// default when an option gives no kind, so leaving the kind out always passes this check.
    /// </summary>
    public static readonly string[] AllowedOptionTypes =
    {
        StringTable.GetString220(), StringTable.GetString218(), StringTable.GetString221(), StringTable.GetString217(),
        StringTable.GetString223(), StringTable.GetString219(), StringTable.GetString222(), StringTable.GetString129()
    };
    /// <summary>
    /// Component types that Parse accepts. The first entry is the default for a component that
    /// gives no type.
    /// </summary>
    public static readonly string[] AllowedComponentTypes =
    {
        StringTable.GetString93(), StringTable.GetString94(), StringTable.GetString95(), StringTable.GetString96()
    };

    /// <summary>
    /// Starts at the same value Parse requires in the document's schema field, so a
    /// default-constructed object and a parsed one agree.
    /// </summary>
    public string Schema { get; set; } = StringTable.GetString349();
    public string Name { get; set; } = StringTable.GetString8();
    public string Version { get; set; } = StringTable.GetString8();
    public IReadOnlyList<NodeDefinition> Options { get; set; } = Array.Empty<NodeDefinition>();
    public IReadOnlyList<ElementDefinition> Components { get; set; } = Array.Empty<ElementDefinition>();
    public IReadOnlyList<ComponentDefinition> Sections { get; set; } = Array.Empty<ComponentDefinition>();
    public IReadOnlyList<string> Tags { get; set; } = Array.Empty<string>();
    public string Description { get; set; } = StringTable.GetString8();
    /// <summary>
    /// Init-only. Parse leaves it null when the general object has no summary or when the summary
    /// is blank after trimming.
    /// </summary>
    public string? Summary { get; init; }
    public string Kind { get; set; } = StringTable.GetString397();
    /// <summary>
    /// Parse stores the JsonObject it was given here, not a copy, so later edits to that document
    /// show through this property.
    /// </summary>
    public JsonObject Source { get; set; } = new();

    /// <summary>
    /// These three lookups scan their list in order and compare Id() by ordinal equality. With
    /// duplicate ids, the first match is returned, and null when nothing matches.
    /// </summary>
    public ElementDefinition? FindComponent(string id) => Components.FirstOrDefault(c => c.Id() == id);
    public ComponentDefinition? FindSection(string id) => Sections.FirstOrDefault(s => s.Id() == id);
    public NodeDefinition? FindOption(string id) => Options.FirstOrDefault(o => o.Id() == id);

    /// <summary>
    /// Builds an ordinal map from each component id to its default, with overrides applied. For
    /// example, components a (default 1) and b (JSON null default) with overrides {a:5, z:9} give
    /// {a:5, b:null}.
    /// </summary>
    public Dictionary<string, JsonNode?> CollectDefaults(JsonObject? overrides = null)
    {
        var o = new Dictionary<string, JsonNode?>(StringComparer.Ordinal);
        // Assigning by index means a repeated component id keeps the last default, while
        // FindComponent returns the first. DeepClone gives each value its own node, because a
        // JsonNode can have only one parent.
        foreach (var c in Components) o[c.Id()] = c.Default?.DeepClone();
        if (overrides is not null)
            foreach (var (k, val) in overrides)
                if (o.ContainsKey(k)) o[k] = val?.DeepClone();
        return o;
    }

    /// <summary>
    /// Parse checks parts in this order: schema, name, version, options, components, sections,
    /// tags, then kind. The first failing rule throws DefinitionException, and no partial
    /// definition is returned.
    /// </summary>
    public static ArchitectureDefinition Parse(JsonObject doc)
    {
        var schema = JsonValues.GetString(doc, StringTable.GetString348(), StringTable.GetString8());
        // Exact, case-sensitive match. A missing or non-string schema falls back to
        // StringTable.GetString8 and is then compared like any other value.
        if (schema != StringTable.GetString349())
            throw new DefinitionException($"{StringTable.GetString350()}{StringTable.GetString349()}{StringTable.GetString351()}{schema}{StringTable.GetString352()}");
        // The name is read with the same key (StringTable.GetString353) that is used later for
        // option, component and section ids.
        var name = JsonValues.GetString(doc, StringTable.GetString353(), StringTable.GetString8());
        if (string.IsNullOrWhiteSpace(name))
            throw new DefinitionException(StringTable.GetString354());
        var version = JsonValues.GetString(doc, StringTable.GetString355(), StringTable.GetString8());
        if (string.IsNullOrWhiteSpace(version)) throw new DefinitionException(StringTable.GetString356());

        var options = new List<NodeDefinition>();
        // A missing or non-array options entry throws. An empty array is accepted, unlike sections
        // and tags.
        var oroot = doc[StringTable.GetString357()] as JsonArray ?? throw new DefinitionException(StringTable.GetString358());
        foreach (var node in oroot)
        {
            if (node is not JsonObject oo) throw new DefinitionException(StringTable.GetString359());
            var oid = JsonValues.GetString(oo, StringTable.GetString353(), StringTable.GetString8());
            if (!JsonValues.IsIdentifier(oid)) throw new DefinitionException(string.Concat(StringTable.GetString360(), oid, StringTable.GetString361()));
            // The type defaults to the single accepted value, so only an explicit, different type
            // fails.
            var otype = JsonValues.GetString(oo, StringTable.GetString362(), StringTable.GetString363());
            if (otype != StringTable.GetString363()) throw new DefinitionException(string.Concat(StringTable.GetString90(), oid, StringTable.GetString364()));
            // A null entry becomes the StringTable.GetString8 text, while GetValue<string> on a
            // non-string entry throws from System.Text.Json. A missing or non-array values entry
            // becomes an empty list and fails the check below.
            var vals = (oo[StringTable.GetString365()] as JsonArray)?.Select(v => v?.GetValue<string>() ?? StringTable.GetString8()).ToList()
                ?? new List<string>();
            if (vals.Count == 0) throw new DefinitionException(string.Concat(StringTable.GetString90(), oid, StringTable.GetString366()));
            var okind = JsonValues.GetString(oo, StringTable.GetString367(), StringTable.GetString129());
            if (!AllowedOptionTypes.Contains(okind))
                throw new DefinitionException(string.Concat(StringTable.GetString90(), oid, StringTable.GetString368(), string.Join(StringTable.GetString118(), AllowedOptionTypes)));
            options.Add(new NodeDefinition(oid, otype, vals, okind));
        }

        var components = new List<ElementDefinition>();
        // Unlike options and sections, a missing components array just means no components.
        foreach (var node in (doc[StringTable.GetString369()] as JsonArray) ?? new JsonArray())
        {
            if (node is not JsonObject co) throw new DefinitionException(StringTable.GetString370());
            var cid = JsonValues.GetString(co, StringTable.GetString353(), StringTable.GetString8());
            if (!JsonValues.IsIdentifier(cid)) throw new DefinitionException(string.Concat(StringTable.GetString371(), cid, StringTable.GetString361()));
            var ctype = JsonValues.GetString(co, StringTable.GetString372(), StringTable.GetString93());
            if (!AllowedComponentTypes.Contains(ctype))
                throw new DefinitionException(string.Concat(StringTable.GetString97(), cid, StringTable.GetString373(), string.Join(StringTable.GetString118(), AllowedComponentTypes)));
            // The key must be present, but its value may be JSON null. That value becomes the
            // component default read by CollectDefaults.
            if (!co.ContainsKey(StringTable.GetString192())) throw new DefinitionException(string.Concat(StringTable.GetString97(), cid, StringTable.GetString374()));
            // Entries go through ToString, so non-string entries are kept as their JSON text
            // instead of failing.
            var links = (co[StringTable.GetString375()] as JsonArray)?.Select(v => v?.ToString() ?? StringTable.GetString8()).ToList()
                ?? new List<string>();
            // The display name falls back to the id. The two fields read with GetValue<string>
            // throw on a non-string value, while the GetString reads fall back to their defaults.
            components.Add(new ElementDefinition(cid, JsonValues.GetString(co, StringTable.GetString376(), cid), ctype, co[StringTable.GetString192()],
                JsonValues.GetString(co, StringTable.GetString196()), JsonValues.GetString(co, StringTable.GetString197()),
                JsonValues.GetString(co, StringTable.GetString377()), co[StringTable.GetString378()]?.GetValue<string>(), co[StringTable.GetString379()]?.GetValue<string>(),
                links));
        }

        var sections = new List<ComponentDefinition>();
        // Sections are required: a missing or non-array entry throws here, and an empty array
        // throws after the loop.
        var sroot = doc[StringTable.GetString380()] as JsonArray ?? throw new DefinitionException(StringTable.GetString381());
        foreach (var node in sroot)
        {
            if (node is not JsonObject so) throw new DefinitionException(StringTable.GetString382());
            var sid = JsonValues.GetString(so, StringTable.GetString353(), StringTable.GetString8());
            if (!JsonValues.IsIdentifier(sid)) throw new DefinitionException(string.Concat(StringTable.GetString383(), sid, StringTable.GetString361()));
            var title = JsonValues.GetString(so, StringTable.GetString384(), StringTable.GetString8());
            if (string.IsNullOrWhiteSpace(title)) throw new DefinitionException(string.Concat(StringTable.GetString109(), sid, StringTable.GetString385()));
            // choices keeps every entry for a key, and firstChoices keeps only its first. For
            // example, "x" gives ["x"] and "x", while ["x","y"] gives ["x","y"] and "x".
            var firstChoices = new Dictionary<string, string>(StringComparer.Ordinal);
            var choices = new Dictionary<string, IReadOnlyList<string>>(StringComparer.Ordinal);
            foreach (var (key, value) in (so[StringTable.GetString386()] as JsonObject) ?? new JsonObject())
            {
                var entries = new List<string>();
                if (value is JsonArray array)
                {
                    foreach (var item in array)
                    {
                        // One null, non-string or blank item rejects the whole section.
                        if (item is not JsonValue itemValue || !itemValue.TryGetValue<string>(out var itemText) || string.IsNullOrWhiteSpace(itemText))
                            throw new DefinitionException($"{StringTable.GetString109()}{sid}{StringTable.GetString387()}{key}{StringTable.GetString388()}");
                        entries.Add(itemText);
                    }
                    // Rejecting an empty array guarantees that entries[0] exists when firstChoices
                    // is filled below.
                    if (entries.Count == 0)
                        throw new DefinitionException($"{StringTable.GetString109()}{sid}{StringTable.GetString116()}{key}{StringTable.GetString389()}");
                }
                else if (value is JsonValue single && single.TryGetValue<string>(out var singleText) && !string.IsNullOrWhiteSpace(singleText))
                {
                    entries.Add(singleText);
                }
                else
                {
                    // Any other value is rejected here: a number, bool, object, JSON null or blank
                    // text.
                    throw new DefinitionException($"{StringTable.GetString109()}{sid}{StringTable.GetString116()}{key}{StringTable.GetString390()}");
                }
                firstChoices[key] = entries[0];
                choices[key] = entries;
            }
            var settings = new Dictionary<string, JsonNode?>(StringComparer.Ordinal);
            // Every setting is kept under its own key, whatever its JSON type, including null. A
            // missing settings object yields no settings.
            foreach (var (key, value) in (so[StringTable.GetString391()] as JsonObject) ?? new JsonObject())
                settings[key] = value;
            sections.Add(new ComponentDefinition(sid, title, firstChoices, settings, choices));
        }
        if (sections.Count == 0) throw new DefinitionException(StringTable.GetString392());

        var tags = (doc[StringTable.GetString393()] as JsonArray)?.Select(v => v?.GetValue<string>() ?? StringTable.GetString8()).ToList()
            ?? new List<string>();
        // At least one tag is required. Entries are read like option values, so null entries
        // become StringTable.GetString8.
        if (tags.Count == 0) throw new DefinitionException(StringTable.GetString394());

        // The general object is optional; without it, kind, summary and description take their
        // defaults.
        var general = (doc[StringTable.GetString395()] as JsonObject) ?? new JsonObject();
        var kind = JsonValues.GetString(general, StringTable.GetString396(), StringTable.GetString397());
        if (!AllowedKinds.Contains(kind)) throw new DefinitionException(StringTable.GetString398());

        string? summary = null;
        // A summary is taken only when the key holds a non-null node. It is trimmed, and text that
        // is blank after trimming leaves Summary null.
        if (general[StringTable.GetString401()] is not null)
        {
            var text = JsonValues.GetString(general, StringTable.GetString401(), StringTable.GetString8()).Trim();
            summary = text.Length > 0 ? text : null;
        }

        return new ArchitectureDefinition
        {
            Schema = schema, Name = name, Version = version,
            Options = options, Components = components, Sections = sections, Tags = tags,
            Description = JsonValues.GetString(general, StringTable.GetString399(), string.Concat(StringTable.GetString400(), version)),
            Kind = kind,
            Source = doc,
            Summary = summary
        };
    }
}
