/*
 * Validates an architecture definition and appends readable messages to two caller-owned lists.
 * Option references missing from the supplied guid set go to the blocking list, and every other
 * finding goes to the problems list. ValidateDefinition works in passes over one definition. It
 * checks duplicate ids, option references and component defaults. It then walks the sections in
 * list order, building a map from reference strings to value kinds that later sections are checked
 * against. Finally it checks tags, keeps sections reachable from the tags, and looks for unused
 * components. The private helpers format suggestions and metrics, check single setting values, and
 * turn report checks into a verdict.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Text.Json.Nodes;

using VelreLix.Definition.Verify;

using Localization;

namespace App.Validation;

public static class DefinitionValidator
{
    /// <summary>
    /// Suggest the candidate with the smallest edit distance (Levenshtein distance) to a
    /// wrong value. Returns the fallback text when nothing is close enough.
    /// </summary>
    private static string ClosestMatch(string wrong, IEnumerable<string> candidates)
    {
        string best = StringTable.GetString8();
        int bestDistance = int.MaxValue;

        foreach (string candidate in candidates)
        {
            int distance = Levenshtein(wrong, candidate);
            // The strict comparison keeps the earliest candidate when two are equally close.
            if (distance < bestDistance)
            {
                bestDistance = distance;
                best = candidate;
            }
        }

        // The threshold is half the wrong value's length, clamped to between 1 and 3. A
        // 1-character value gives 0, raised to 1. A 6-character value gives 3. A 10-character
        // value gives 5, capped at 3.
        int threshold = Math.Max(1, Math.Min(3, wrong.Length / 2));
        // A candidate with an empty name never produces a suggestion, even at distance zero.
        return bestDistance <= threshold && best.Length > 0
            ? StringTable.GetString15() + best + StringTable.GetString16()
            : StringTable.GetString8();
    }

    /// <summary>
    /// Computes edit distance row by row, keeping only two rows of length b.Length + 1 instead of
    /// the full table. For "kitten" and "sitting" the result is 3.
    /// </summary>
    private static int Levenshtein(string a, string b)
    {
        int[] previous = new int[b.Length + 1];
        int[] current = new int[b.Length + 1];

        for (int j = 0; j <= b.Length; j++)
        {
            // Row zero is the cost of building b's first j characters from an empty string, which
            // is j insertions.
            previous[j] = j;
        }

        for (int i = 1; i <= a.Length; i++)
        {
            // Column zero is the cost of deleting the first i characters of a.
            current[0] = i;
            for (int j = 1; j <= b.Length; j++)
            {
                // The cell takes the cheapest of a deletion, an insertion, or a substitution that
                // costs nothing when the characters match.
                current[j] = Math.Min(
                    Math.Min(previous[j] + 1, current[j - 1] + 1),
                    previous[j - 1] + (a[i - 1] == b[j - 1] ? 0 : 1));
            }

            (previous, current) = (current, previous);
        }

        // After the last swap, previous holds the final row, so its last cell is the full
        // distance.
        return previous[b.Length];
    }

    /// <summary>
    /// Format the numeric metrics found in a metrics document as a list of key/value pairs.
    /// </summary>
    private static string DescribeSource(MetricsReader source)
    {
        // Metrics that are missing, not JSON values, or not numbers are skipped silently, so the
        // result may be empty.
        var parts = new List<string>();
        foreach (var key in new[]
                 {
                     StringTable.GetString71(), StringTable.GetString79(), StringTable.GetString80(),
                     StringTable.GetString81(), StringTable.GetString82(), StringTable.GetString83(),
                     StringTable.GetString84()
                 })
        {
            if (MetricsReader.FindMetricNode(source.Document, key) is not JsonValue value || !JsonValues.IsNumber(value))
                continue;

            parts.Add(key + StringTable.GetString85() + JsonValues.FormatNumber(JsonValues.ToDouble(value)));
        }

        return string.Join(StringTable.GetString45(), parts);
    }

    /// <summary>
    /// Findings are appended rather than thrown, so one call reports every problem it finds.
    /// Passing null for docGuids skips the option-reference check entirely.
    /// </summary>
    public static void ValidateDefinition(
        ArchitectureDefinition def,
        ISet<string>? docGuids,
        List<string> problems,
        List<string> blocks)
    {
        // A duplicated id is reported once per group, however many times it repeats.
        foreach (var grp in def.Options.GroupBy(k => k.Id()).Where(grp => grp.Count() > 1))
        {
            problems.Add(StringTable.GetString86() + grp.Key + StringTable.GetString87());
        }

        foreach (var grp in def.Components.GroupBy(p => p.Id()).Where(grp => grp.Count() > 1))
        {
            problems.Add(StringTable.GetString88() + grp.Key + StringTable.GetString87());
        }

        foreach (var grp in def.Sections.GroupBy(blk => blk.Id()).Where(grp => grp.Count() > 1))
        {
            problems.Add(StringTable.GetString89() + grp.Key + StringTable.GetString87());
        }

        if (docGuids is not null)
        {
            // Only option references are checked against the guid set, and each unmatched
            // reference produces its own blocking entry.
            foreach (var key in def.Options)
            {
                var keyRef = key.References();
                foreach (var p in keyRef.Where(g => !docGuids.Contains(g)))
                {
                    blocks.Add(StringTable.GetString90() + key.Id() + StringTable.GetString91() + p + StringTable.GetString92());
                }
            }
        }

        foreach (var element in def.Components)
        {
            string kind = element.Kind();

            if (kind == StringTable.GetString93() || kind == StringTable.GetString94())
            {
                // A non-numeric default skips the range, step and rounding checks for this
                // component, so only one message is raised for it.
                if (!JsonValues.IsNumber(element.Default))
                {
                    problems.Add(StringTable.GetString97() + element.Id() + StringTable.GetString98());
                    continue;
                }

                // This chain reports only the first failure among a missing bound, an empty or
                // inverted range, and a default outside the range. With min 5 and max 5, only the
                // range message is added.
                if (element.Min() is null || element.Max() is null)
                {
                    problems.Add(StringTable.GetString97() + element.Id() + StringTable.GetString99());
                }
                else if (element.Min() >= element.Max())
                {
                    problems.Add(StringTable.GetString97() + element.Id() + StringTable.GetString100());
                }
                else if (element.DefaultNumber() < element.Min() || element.DefaultNumber() > element.Max())
                {
                    problems.Add(StringTable.GetString97() + element.Id() + StringTable.GetString101()
                        + JsonValues.FormatNumber(element.DefaultNumber()) + StringTable.GetString102()
                        + JsonValues.FormatNumber(element.Min().Value) + StringTable.GetString45()
                        + JsonValues.FormatNumber(element.Max().Value) + StringTable.GetString64());
                }

                if (element.Step() <= 0)
                    problems.Add(StringTable.GetString97() + element.Id() + StringTable.GetString103());

                // This kind additionally requires a whole-number default. A default of 2.5 gives
                // |2.5 − round(2.5)| = 0.5, which exceeds 1e-9 and is reported.
                if (kind == StringTable.GetString94() && JsonValues.IsNumber(element.Default)
                    && Math.Abs(element.DefaultNumber() - Math.Round(element.DefaultNumber())) > 1e-9)
                    problems.Add(StringTable.GetString97() + element.Id() + StringTable.GetString104() + JsonValues.FormatNumber(element.DefaultNumber()));
            }
            else if (kind == StringTable.GetString95())
            {
                if (!JsonValues.IsBoolean(element.Default))
                    problems.Add(StringTable.GetString97() + element.Id() + StringTable.GetString105());
            }
            else if (kind == StringTable.GetString96())
            {
                // A component of this kind needs at least two members. Its default must be a
                // string naming one of them, checked only once the member count passes.
                if (element.Members().Count < 2)
                {
                    problems.Add(StringTable.GetString97() + element.Id() + StringTable.GetString106());
                }
                else if (!JsonValues.TryGetString(element.Default, out var member) || !element.Members().Contains(member))
                {
                    problems.Add(StringTable.GetString97() + element.Id() + StringTable.GetString107());
                }
            }
        }

        var paramIds = def.Components.Select(param => param.Id()).ToHashSet(StringComparer.Ordinal);
        var numericParams = def.Components.Where(param => param.IsNumeric()).Select(param => param.Id()).ToHashSet(StringComparer.Ordinal);
        // Maps each reference string a section source may use to the kind of value it yields.
        // Options are keyed with a prefix, while sections are added under their bare id once
        // validated, so only earlier sections can be referenced.
        var resolvedValues = new Dictionary<string, string>(StringComparer.Ordinal);

        foreach (var key in def.Options)
        {
            resolvedValues[StringTable.GetString108() + key.Id()] = Glob.KindOf(key.DefaultValue());
        }

        // Holds the ids of sections already processed, which a source target may name without a
        // prefix.
        var resolvedKeys = new HashSet<string>(StringComparer.Ordinal);
        foreach (var blk in def.Sections)
        {
            var schema = CommandCatalog.FindSpec(blk.Kind());
            if (schema is null)
            {
                problems.Add(StringTable.GetString109() + blk.Id() + StringTable.GetString110() + blk.Kind()
                    + StringTable.GetString111() + string.Join(StringTable.GetString45(), CommandCatalog.GetSpecNames()) + StringTable.GetString112());
                // A section of unknown kind is still marked resolved, so later references to it
                // are not reported a second time. Because it gets no entry in resolvedValues,
                // those references fall back to the default kind.
                resolvedKeys.Add(blk.Id());
                continue;
            }

            foreach (var src in blk.Sources())
            {
                var rawSource = new KeyValuePair<string, string>(src.Key, src.Value[0]);

                var key = schema.FindInput(rawSource.Key);
                if (key is null)
                {
                    problems.Add(StringTable.GetString109() + blk.Id() + StringTable.GetString113() + blk.Kind()
                        + StringTable.GetString114() + rawSource.Key + StringTable.GetString87()
                        + ClosestMatch(rawSource.Key, schema.GetInputs().Select(k => k.GetName()))
                        + StringTable.GetString115() + string.Join(StringTable.GetString45(), schema.GetInputs().Select(k => k.GetName()))
                        + StringTable.GetString112());
                    continue;
                }

                // A source with several targets is only allowed when the input accepts some
                // collection kind.
                if (src.Value.Count > 1)
                {
                    if (!key.AcceptedKinds().Any(Glob.IsCollection))
                    {
                        problems.Add(StringTable.GetString109() + blk.Id() + StringTable.GetString116() + rawSource.Key
                            + StringTable.GetString117() + string.Join(StringTable.GetString118(), key.AcceptedKinds()) + StringTable.GetString112());
                        continue;
                    }
                }

                foreach (var rawTgt in src.Value)
                {
                    // Prefixed targets must name a known option.
                    if (rawTgt.StartsWith(StringTable.GetString108()))
                    {
                        if (!resolvedValues.ContainsKey(rawTgt))
                        {
                            problems.Add(StringTable.GetString109() + blk.Id() + StringTable.GetString116() + rawSource.Key
                                + StringTable.GetString119() + rawTgt + StringTable.GetString87());
                            continue;
                        }
                    }
                    else if (rawTgt.StartsWith(StringTable.GetString120()))
                    {
                        problems.Add(StringTable.GetString109() + blk.Id() + StringTable.GetString116() + rawSource.Key
                            + StringTable.GetString121() + rawTgt + StringTable.GetString87());
                        continue;
                    }
                    else if (!resolvedKeys.Contains(rawTgt))
                    {
                        if (resolvedValues.ContainsKey(StringTable.GetString108() + rawTgt))
                        {
                            problems.Add(StringTable.GetString109() + blk.Id() + StringTable.GetString116() + rawSource.Key
                                + StringTable.GetString122() + rawTgt + StringTable.GetString123() + rawTgt + StringTable.GetString87());
                            continue;
                        }

                        if (def.FindSection(rawTgt) is null)
                        {
                            problems.Add(StringTable.GetString109() + blk.Id() + StringTable.GetString116() + rawSource.Key
                                + StringTable.GetString124() + rawTgt + StringTable.GetString125()
                                + OrNone(def.Options.Select(k => k.Id())) + StringTable.GetString126()
                                + OrNone(resolvedKeys) + StringTable.GetString112());
                            continue;
                        }

                        problems.Add(StringTable.GetString109() + blk.Id() + StringTable.GetString116() + rawSource.Key
                            + StringTable.GetString127() + rawTgt + StringTable.GetString128());
                        continue;
                    }

                    // Resolved sections lacking a recorded kind, such as those of unknown kind,
                    // are matched using the fallback kind.
                    var valTgt = resolvedValues.TryGetValue(rawTgt, out var r) ? r : StringTable.GetString129();

                    if (!key.AcceptedKinds().Any(k => Glob.Matches(k, valTgt)))
                    {
                        problems.Add(StringTable.GetString109() + blk.Id() + StringTable.GetString116() + rawSource.Key
                            + StringTable.GetString130() + string.Join(StringTable.GetString118(), key.AcceptedKinds())
                            + StringTable.GetString131() + rawTgt + StringTable.GetString132() + valTgt);
                    }
                }
            }

            // Required inputs are checked against the section's Inputs map, separately from the
            // per-source checks above.
            foreach (var ctr in schema.GetInputs().Where(p => p.IsRequired() && !blk.Inputs().ContainsKey(p.GetName())))
            {
                problems.Add(StringTable.GetString109() + blk.Id() + StringTable.GetString113() + blk.Kind()
                    + StringTable.GetString133() + ctr.GetName() + StringTable.GetString87());
            }

            foreach (var entry in blk.Settings)
            {
                var valueDef = schema.FindArg(entry.Key);
                if (valueDef is null)
                {
                    problems.Add(StringTable.GetString109() + blk.Id() + StringTable.GetString113() + blk.Kind()
                        + StringTable.GetString134() + entry.Key + StringTable.GetString87()
                        + ClosestMatch(entry.Key, schema.GetArgs().Select(x => x.GetName()))
                        + StringTable.GetString135() + string.Join(StringTable.GetString45(), schema.GetArgs().Select(x => x.GetName()))
                        + StringTable.GetString112());
                }
                else
                {
                    // A known setting is checked for its shape, references and literal kind.
                    CheckValue(blk, valueDef, entry.Value, paramIds, numericParams, problems);
                }
            }

            foreach (var missing in schema.GetArgs().Where(x => x.IsRequired() && !blk.Settings.ContainsKey(x.GetName())))
            {
                problems.Add(StringTable.GetString136() + StringTable.GetString137() + blk.Id() + StringTable.GetString138()
                    + blk.Kind() + StringTable.GetString139() + missing.GetName() + StringTable.GetString140() + missing.Kind());
            }

            if (CommandCatalog.PairRules.TryGetValue(blk.Kind(), out var groups))
            {
                foreach (var group in groups)
                {
                    // Exactly one name in each group must be set, so having none or two is
                    // reported the same way.
                    if (group.Count(name => blk.Settings.ContainsKey(name)) != 1)
                    {
                        problems.Add(StringTable.GetString109() + blk.Id() + StringTable.GetString113() + blk.Kind()
                            + StringTable.GetString141() + string.Join(StringTable.GetString57(), group) + StringTable.GetString112());
                    }
                }
            }

            // When the schema output is the special marker, the section's kind is copied from
            // whatever its designated input resolves to. Otherwise the schema output is used as
            // is, with the fallback kind used if the input is missing or unresolved.
            string result = schema.GetOutput() == StringTable.GetString142()
                ? blk.Inputs().TryGetValue(StringTable.GetString129(), out var inputRef) && resolvedValues.TryGetValue(inputRef, out var inputKind)
                    ? inputKind
                    : StringTable.GetString129()
                : schema.GetOutput();

            // When the mode input resolves to this kind and the schema's mode input accepts it,
            // the section's result becomes the collection form of its kind.
            if (blk.Inputs().TryGetValue(StringTable.GetString143(), out var modeRef)
                && resolvedValues.TryGetValue(modeRef, out var mode)
                && mode == StringTable.GetString144())
            {
                var modeParam = schema.FindInput(StringTable.GetString143());
                if (modeParam is not null && modeParam.AcceptedKinds().Contains(StringTable.GetString144()))
                {
                    result = Glob.ToCollection(result);
                }
            }

            // Recording the section only after all its checks is what makes self-references and
            // forward references fail above.
            resolvedValues[blk.Id()] = result;
            resolvedKeys.Add(blk.Id());
        }

        // Tags may only name sections processed above, not options. A tag whose resolved kind is
        // one of the two excluded kinds is rejected.
        foreach (var tag in def.Tags)
        {
            if (!resolvedKeys.Contains(tag))
            {
                problems.Add(StringTable.GetString145() + tag + StringTable.GetString87());
            }
            else if (resolvedValues.TryGetValue(tag, out var tagKind)
                     && (tagKind == StringTable.GetString143() || tagKind == StringTable.GetString144()))
            {
                problems.Add(StringTable.GetString146() + tag + StringTable.GetString147());
            }
        }

        var keepIds = new HashSet<string>(def.Tags, StringComparer.Ordinal);

        // Walking backwards works because a valid source only names earlier sections. One reverse
        // pass therefore reaches every section a tag depends on transitively. With tag C, where C
        // reads B and B reads A, C adds B, and then B adds A.
        for (int ib = def.Sections.Count - 1; ib >= 0; ib--)
        {
            if (keepIds.Contains(def.Sections[ib].Id()))
            {
                foreach (var vs in def.Sections[ib].Sources().SelectMany(kv => kv.Value).Where(s => !s.StartsWith(StringTable.GetString120())))
                {
                    keepIds.Add(vs);
                }
            }
        }

        // A section that no tag reaches, directly or through sources, is reported as unused.
        foreach (var blk in def.Sections.Where(blk => !keepIds.Contains(blk.Id())))
        {
            problems.Add(StringTable.GetString109() + blk.Id() + StringTable.GetString148());
        }

        foreach (var element in def.Components)
        {
            // A component counts as used only if some section setting references it, as a direct
            // reference string or inside a path object.
            if (!def.Sections.Any(blk => blk.Settings.Values.Any(v => IsPidRef(v, element.Id()))))
            {
                problems.Add(StringTable.GetString97() + element.Id() + StringTable.GetString149());
            }
        }
    }

    /// <summary>
    /// Whether a JSON value references the given parameter: either a string holding the
    /// parameter reference prefix and id, or an object whose path mentions the id.
    /// </summary>
    private static bool IsPidRef(JsonNode? v, string pid)
    {
        string s;

        if (JsonValues.TryGetString(v, out s))
        {
            return s == StringTable.GetString150() + pid;
        }

        // The path field is parsed for references, and a parse that throws is treated as no
        // reference.
        if (v is JsonObject o && JsonValues.TryGetString(o[StringTable.GetString151()], out s))
        {
            try
            {
                return IdResolver.ParseReferences(s).Contains(pid);
            }
            catch
            {
                // not a valid full path, so it can't reference the pid
            }
        }

        return false;
    }

    /// <summary>
    /// Format a set of ids for a problem message, or the "none found" text when there aren't any.
    /// </summary>
    private static string OrNone(IEnumerable<string> ids)
    {
        var l = ids.ToList();
        return l.Count == 0 ? StringTable.GetString152() : string.Join(StringTable.GetString45(), l);
    }

    /// <summary>
    /// Check one value of a section against its value definition: path objects, parameter
    /// and scope references, allowed members and the literal's kind.
    /// </summary>
    private static void CheckValue(ComponentDefinition n, RecipeArg a, JsonNode? v, ISet<string> paramIds, ISet<string> numericParams, List<string> problems)
    {
        // Every message for this value starts with the section id and argument name.
        string where = StringTable.GetString109() + n.Id() + StringTable.GetString153() + a.GetName() + StringTable.GetString87();

        // Object values must carry a string path field, and the argument must accept paths. The
        // path must also pass the structural check before its references are inspected, and each
        // of these stops at its first failure.
        if (v is JsonObject o)
        {
            if (!JsonValues.TryGetString(o[StringTable.GetString151()], out string path))
            {
                problems.Add(where + StringTable.GetString154());
                return;
            }

            if (!a.AllowsPath())
            {
                problems.Add(where + StringTable.GetString155());
                return;
            }

            string? structural = IdResolver.FindStructuralError(path);
            if (structural != null)
            {
                problems.Add(where + StringTable.GetString156() + structural);
                return;
            }

            var parsed = IdResolver.ParseReferences(path);
            // References with this prefix are scope names. Their remainder must be a known name,
            // and they are allowed only where the argument accepts scopes.
            var parsedRefs = parsed.Where(s => s.StartsWith(StringTable.GetString597())).ToList();
            var unknownRefs = parsedRefs.Where(s => !CommandCatalog.KnownNames.Contains(s.Substring(6))).ToList();

            if (unknownRefs.Count > 0)
            {
                problems.Add(where + StringTable.GetString157() + string.Join(StringTable.GetString45(), unknownRefs)
                    + StringTable.GetString158() + string.Join(StringTable.GetString159(), CommandCatalog.KnownNames) + StringTable.GetString112());
            }

            if (parsedRefs.Count > 0 && !a.AllowsScope())
            {
                problems.Add(where + StringTable.GetString160());
            }

            // Every other reference in the path must name a numeric component. All offending ids
            // are listed in one message.
            var nonNumericHits = parsed.Where(id => !id.StartsWith(StringTable.GetString597()) && !numericParams.Contains(id)).ToList();
            if (nonNumericHits.Count > 0)
            {
                problems.Add(where + StringTable.GetString161() + string.Join(StringTable.GetString45(), nonNumericHits)
                    + StringTable.GetString162() + (a.AllowsScope() ? StringTable.GetString163() : StringTable.GetString8()));
            }

            return;
        }

        string s;
        if (JsonValues.TryGetString(v, out s))
        {
            // A parameter reference must name a known component. When the argument also accepts
            // paths, the component must be numeric.
            if (s.StartsWith(StringTable.GetString150()))
            {
                string x = s[3..];
                if (!paramIds.Contains(x))
                {
                    problems.Add(where + StringTable.GetString164() + x + StringTable.GetString87());
                    return;
                }

                if (a.AllowsPath() && !numericParams.Contains(x))
                {
                    problems.Add(where + StringTable.GetString165() + x + StringTable.GetString166());
                }

                return;
            }

            // A scope reference must be allowed by the argument and must name a known entry. An
            // unknown name is reported together with the full list of known names.
            if (s.StartsWith(StringTable.GetString167()))
            {
                string name = s[7..];

                if (!a.AllowsScope())
                {
                    problems.Add(where + StringTable.GetString168());
                    return;
                }

                if (!CommandCatalog.KnownNames.Contains(name))
                {
                    problems.Add(where + StringTable.GetString169() + name + StringTable.GetString170()
                        + string.Join(StringTable.GetString171(), CommandCatalog.KnownNames) + StringTable.GetString112());
                }

                return;
            }

            // Strings with this prefix are always rejected as setting values.
            if (s.StartsWith(StringTable.GetString120()))
            {
                problems.Add(where + StringTable.GetString172() + s + StringTable.GetString173());
                return;
            }

            // Any other plain string is accepted only for the one string-typed kind, and then only
            // if it is in AllowedValues when that list is set.
            if (a.Kind() != StringTable.GetString174())
            {
                problems.Add(where + StringTable.GetString175() + a.Kind() + StringTable.GetString176() + s + StringTable.GetString87());
                return;
            }

            if (a.AllowedValues is not null && !a.AllowedValues.Contains(s))
            {
                problems.Add(where + StringTable.GetString177() + string.Join(StringTable.GetString118(), a.AllowedValues));
            }

            return;
        }

        // Non-string literals are checked against the argument's kind. Kinds not listed here are
        // accepted without any check.
        string kind = a.Kind();
        if (kind == StringTable.GetString93())
        {
            if (!JsonValues.IsNumber(v))
            {
                problems.Add(where + StringTable.GetString178());
            }
        }
        else if (kind == StringTable.GetString94())
        {
            // The short-circuit means v is only unwrapped once it is known to be a number. A value
            // of 3.5 leaves a remainder of 0.5 and is reported.
            if (!JsonValues.IsNumber(v) || Math.Abs(JsonValues.ToDouble(v!.AsValue()) % 1d) > 1e-9)
            {
                problems.Add(where + StringTable.GetString179());
            }
        }
        else if (kind == StringTable.GetString95())
        {
            if (!JsonValues.IsBoolean(v))
            {
                problems.Add(where + StringTable.GetString180());
            }
        }
        else if (kind == StringTable.GetString174())
        {
            // A non-string literal given for the string-typed kind is always reported.
            problems.Add(where + StringTable.GetString181());
        }
    }

    /// <summary>
    /// The verdict follows the most severe failed check: failures first, then warnings, then
    /// success. Failed checks of both severities are copied to Problems, failures before warnings,
    /// and failed checks of the third severity become Notes. Passed checks are never copied, and
    /// the same report instance is updated and returned.
    /// </summary>
    private static VerificationReport Summarize(VerificationReport rep)
    {
        var fails = rep.Checks.Where(c => c.GetSeverity() == StringTable.GetString20() && !c.GetPassed()).ToList();
        var warns = rep.Checks.Where(c => c.GetSeverity() == StringTable.GetString9() && !c.GetPassed()).ToList();
        rep.SetVerdict(fails.Count > 0 ? Verdict.Fails : warns.Count > 0 ? Verdict.Warns : Verdict.Succeeds);

        foreach (var c in fails.Concat(warns))
        {
            rep.Problems.Add(StringTable.GetString182() + c.GetName() + StringTable.GetString183() + c.GetDescription());
        }

        foreach (var c in rep.Checks.Where(c => c.GetSeverity() == StringTable.GetString36() && !c.GetPassed()))
        {
            rep.Notes.Add(StringTable.GetString182() + c.GetName() + StringTable.GetString183() + c.GetDescription());
        }

        return rep;
    }

    /// <summary>
    /// Record one check's result in the report's check list, returning
    /// `ok` back unchanged so the call site can gate ensuing work on the
    /// same outcome.
    /// </summary>
    private static bool RecordCheck(VerificationReport report, string id, bool ok, string sev, string detail)
    {
        // Each call appends a new entry, so recording the same id twice leaves two checks in the
        // report.
        var check = new ReportCheck();
        check.SetName(id);
        check.SetPassed(ok);
        check.SetSeverity(sev);
        check.SetDescription(detail);
        report.Checks.Add(check);
        return ok;
    }
}
