/*
 * Builds a fixed, process-wide table of command specifications and the lookups over it. Specs
 * lists each command with its named inputs (each accepting a set of kinds), its typed arguments
 * built by the private helpers, an output kind and a group. SpecsByName indexes those specs by
 * name for FindSpec, and PairRules attaches pairs of argument names to some commands. Every name,
 * kind and label is read from Localization.StringTable during type initialization, so the tables
 * are built once, in field order, on first access to the class.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Text.Json.Nodes;
using static Localization.StringTable;

namespace App.Validation
{
    /// <summary>
    /// SpecsByName is derived from Specs, but PairRules is written out by hand. PairRules must be
    /// kept in step with command and argument names whenever either changes.
    /// </summary>
    public static class CommandCatalog
    {
        /// <summary>
        /// readonly guards only the field, and its elements can still be replaced. Three entries
        /// (GetString71, GetString244, GetString245) also serve as argument names in Specs, and two
        /// (GetString240, GetString241) as choice values.
        /// </summary>
        public static readonly string[] KnownNames =
        {
            GetString240(),
            GetString241(),
            GetString242(),
            GetString243(),
            GetString71(),
            GetString244(),
            GetString245()
        };

        /// <summary>
        /// GetSpecNames returns the specs in this order. For each input, the first string passed to
        /// Req or Opt is the input's name and the rest are its accepted kinds. An input's name
        /// often equals its first kind, as in Opt(GetString143(), GetString143(), GetString144()).
        /// Commands without arguments use Array.Empty&lt;RecipeArg&gt;(). Names must be unique
        /// under ordinal comparison, because a duplicate makes ToDictionary throw during
        /// initialization and the class then fails on every access. Outputs can match other inputs:
        /// the first spec outputs GetString221, which GetString271's required input accepts.
        /// </summary>
        public static readonly CommandSpec[] Specs =
        {
            new CommandSpec(
                Name: GetString246(),
                Inputs: new[] { Opt(GetString143(), GetString143(), GetString144()) },
                Args: new[]
                {
                    DoubleArg(GetString244(), true, null, true),
                    DoubleArg(GetString247(), true, null, true),
                    ChoiceArg(GetString248(), GetString249(), new[] { GetString249(), GetString250() })
                },
                Output: GetString221(),
                Group: GetString251()
            ),

            new CommandSpec(
                Name: GetString252(),
                Inputs: new[] { Opt(GetString143(), GetString143(), GetString144()) },
                Args: new[] { DoubleArg(GetString253(), true, null, true) },
                Output: GetString221(),
                Group: GetString251()
            ),

            new CommandSpec(
                Name: GetString254(),
                Inputs: new[] { Opt(GetString143(), GetString143(), GetString144()) },
                Args: new[]
                {
                    DoubleArg(GetString253(), true, null, true),
                    IntArg(GetString255(), true, null, true)
                },
                Output: GetString221(),
                Group: GetString251()
            ),

            new CommandSpec(
                Name: GetString256(),
                Inputs: new[] { Opt(GetString143(), GetString143(), GetString144()) },
                Args: new[]
                {
                    DoubleArg(GetString215(), true, null, true),
                    ChoiceArg(GetString257(), GetString258(), new[]
                    {
                        GetString258(), GetString259(), GetString260(),
                        GetString240(), GetString241(), GetString261()
                    })
                },
                Output: GetString221(),
                Group: GetString251()
            ),

            new CommandSpec(
                Name: GetString262(),
                Inputs: new[] { Req(GetString220(), GetString220(), GetString218(), GetString222()) },
                Args: new[]
                {
                    ChoiceArg(GetString263(), GetString264(), new[] { GetString264(), GetString249() })
                },
                Output: GetString143(),
                Group: GetString144()
            ),

            new CommandSpec(
                Name: GetString265(),
                Inputs: new[] { Req(GetString143(), GetString143()) },
                Args: new[]
                {
                    ChoiceArg(GetString257(), GetString240(), new[] { GetString240(), GetString241() }),
                    DoubleArg(GetString266(), false, null),
                    IntArg(GetString71(), false, null),
                    DoubleArg(GetString267(), false, 0.0),
                    ChoiceArg(GetString248(), GetString249(), new[] { GetString268(), GetString249(), GetString269() }),
                    BoolArg(GetString270(), false)
                },
                Output: GetString144(),
                Group: GetString144()
            ),

            new CommandSpec(
                Name: GetString271(),
                Inputs: new[] { Req(GetString221(), GetString221(), GetString217()) },
                Args: new[]
                {
                    DoubleArg(GetString266(), false, null),
                    IntArg(GetString71(), false, null),
                    BoolArg(GetString270(), true)
                },
                Output: GetString144(),
                Group: GetString144()
            ),

            new CommandSpec(
                Name: GetString272(),
                Inputs: new[] { Req(GetString273(), GetString129(), GetString143(), GetString144()) },
                Args: new[]
                {
                    IntArg(GetString71(), true, null),
                    DoubleArg(GetString266(), true, null),
                    ChoiceArg(GetString257(), GetString260(), new[]
                    {
                        GetString260(), GetString258(), GetString259(),
                        GetString240(), GetString241(), GetString261()
                    }),
                    DoubleArg(GetString268(), false, 0.0)
                },
                Output: GetString144(),
                Group: GetString144()
            ),

            new CommandSpec(
                Name: GetString274(),
                Inputs: new[] { Req(GetString143(), GetString143()) },
                Args: new[]
                {
                    DoubleArg(GetString275(), false, null),
                    IntArg(GetString276(), false, null),
                    DoubleArg(GetString277(), false, null),
                    IntArg(GetString278(), false, null),
                    DoubleArg(GetString279(), false, 0.0),
                    DoubleArg(GetString280(), false, 0.0),
                    BoolArg(GetString270(), false)
                },
                Output: GetString144(),
                Group: GetString144()
            ),

            new CommandSpec(
                Name: GetString281(),
                Inputs: new[]
                {
                    Req(GetString282(), GetString220(), GetString218(), GetString222(), GetString223(), GetString219())
                },
                Args: Array.Empty<RecipeArg>(),
                Output: GetString217(),
                Group: GetString217()
            ),

            new CommandSpec(
                Name: GetString283(),
                Inputs: new[] { Req(GetString144(), GetString144(), GetString143()) },
                Args: new[]
                {
                    DoubleArg(GetString284(), true, null, true),
                    DoubleArg(GetString247(), true, null, true),
                    DoubleArg(GetString285(), false, null, true),
                    DoubleArg(GetString286(), false, 0.0, true),
                    DoubleArg(GetString245(), false, null, true),
                    DoubleArg(GetString267(), false, 0.0, true),
                    DoubleArg(GetString287(), false, 0.0, true),
                    DoubleArg(GetString288(), false, 0.0, true),
                    ChoiceArg(GetString289(), GetString249(), new[] { GetString249(), GetString268() })
                },
                Output: GetString219(),
                Group: GetString290()
            ),

            new CommandSpec(
                Name: GetString291(),
                Inputs: new[] { Req(GetString143(), GetString143(), GetString144()) },
                Args: new[]
                {
                    DoubleArg(GetString244(), true, null, true),
                    DoubleArg(GetString247(), true, null, true),
                    DoubleArg(GetString245(), true, null, true),
                    ChoiceArg(GetString289(), GetString292(), new[] { GetString292(), GetString250(), GetString249() })
                },
                Output: GetString219(),
                Group: GetString290()
            ),

            new CommandSpec(
                Name: GetString293(),
                Inputs: new[]
                {
                    Req(GetString282(), GetString221(), GetString217(), GetString220(), GetString218(), GetString222())
                },
                Args: new[]
                {
                    DoubleArg(GetString294(), true, null),
                    ChoiceArg(GetString295(), GetString261(), new[]
                    {
                        GetString261(), GetString260(), GetString258(), GetString259()
                    }),
                    BoolArg(GetString296(), false)
                },
                Output: GetString219(),
                Group: GetString290()
            ),

            new CommandSpec(
                Name: GetString297(),
                Inputs: new[] { Req(GetString221(), GetString221(), GetString217()) },
                Args: new[]
                {
                    DoubleArg(GetString294(), true, null),
                    ChoiceArg(GetString298(), GetString299(), new[] { GetString299(), GetString300() }),
                    ChoiceArg(GetString250(), GetString301(), new[] { GetString301(), GetString302() })
                },
                Output: GetString217(),
                Group: GetString217()
            ),

            new CommandSpec(
                Name: GetString303(),
                Inputs: new[] { Req(GetString217(), GetString217()) },
                Args: new[] { BoolArg(GetString304(), false) },
                Output: GetString222(),
                Group: GetString290()
            ),

            new CommandSpec(
                Name: GetString305(),
                Inputs: new[] { Req(GetString221(), GetString221(), GetString217()) },
                Args: new[]
                {
                    DoubleArg(GetString244(), true, null),
                    DoubleArg(GetString245(), true, null),
                    ChoiceArg(GetString248(), GetString249(), new[] { GetString249(), GetString306(), GetString307() })
                },
                Output: GetString219(),
                Group: GetString290()
            ),

            new CommandSpec(
                Name: GetString308(),
                Inputs: new[] { Req(GetString221(), GetString221(), GetString217()) },
                Args: new[]
                {
                    DoubleArg(GetString253(), true, null),
                    BoolArg(GetString309(), true)
                },
                Output: GetString219(),
                Group: GetString290()
            ),

            new CommandSpec(
                Name: GetString310(),
                Inputs: new[] { Req(GetString220(), GetString220(), GetString218(), GetString222()) },
                Args: new[]
                {
                    DoubleArg(GetString275(), false, null),
                    IntArg(GetString276(), false, null),
                    DoubleArg(GetString277(), false, null),
                    IntArg(GetString278(), false, null),
                    DoubleArg(GetString311(), false, 0.0)
                },
                Output: GetString218(),
                Group: GetString290()
            ),

            new CommandSpec(
                Name: GetString312(),
                Inputs: new[] { Req(GetString223(), GetString223(), GetString219()) },
                Args: new[]
                {
                    DoubleArg(GetString266(), false, null),
                    IntArg(GetString71(), false, null),
                    ChoiceArg(GetString257(), GetString260(), new[] { GetString260(), GetString258(), GetString259() }),
                    DoubleArg(GetString268(), false, 0.0)
                },
                Output: GetString217(),
                Group: GetString217()
            ),

            new CommandSpec(
                Name: GetString313(),
                Inputs: new[]
                {
                    Req(GetString129(), GetString129()),
                    Opt(GetString143(), GetString143())
                },
                Args: new[]
                {
                    IntArg(GetString71(), true, null),
                    DoubleArg(GetString266(), true, null),
                    ChoiceArg(GetString295(), GetString258(), new[]
                    {
                        GetString258(), GetString259(), GetString260(),
                        GetString240(), GetString241(), GetString261()
                    })
                },
                Output: GetString142(),
                Group: GetString314()
            ),

            new CommandSpec(
                Name: GetString315(),
                Inputs: new[]
                {
                    Req(GetString129(), GetString129()),
                    Opt(GetString143(), GetString143(), GetString144())
                },
                Args: new[]
                {
                    DoubleArg(GetString316(), false, 0.0, true),
                    DoubleArg(GetString317(), false, 0.0, true),
                    DoubleArg(GetString318(), false, 0.0, true),
                    ChoiceArg(GetString319(), GetString320(), new[] { GetString320(), GetString143() }),
                    BoolArg(GetString321(), false)
                },
                Output: GetString142(),
                Group: GetString314()
            ),

            new CommandSpec(
                Name: GetString322(),
                Inputs: new[]
                {
                    Req(GetString129(), GetString129()),
                    Opt(GetString143(), GetString143(), GetString144())
                },
                Args: new[]
                {
                    DoubleArg(GetString323(), true, null, true),
                    ChoiceArg(GetString257(), GetString260(), new[]
                    {
                        GetString260(), GetString258(), GetString259(),
                        GetString240(), GetString241(), GetString261()
                    }),
                    ChoiceArg(GetString324(), GetString249(), new[] { GetString249(), GetString143() })
                },
                Output: GetString142(),
                Group: GetString314()
            ),

            new CommandSpec(
                Name: GetString325(),
                Inputs: new[]
                {
                    Req(GetString129(), GetString129()),
                    Opt(GetString143(), GetString143(), GetString144())
                },
                Args: new[]
                {
                    DoubleArg(GetString326(), true, null, true),
                    ChoiceArg(GetString324(), GetString249(), new[] { GetString249(), GetString143(), GetString263() })
                },
                Output: GetString142(),
                Group: GetString314()
            ),

            new CommandSpec(
                Name: GetString327(),
                Inputs: new[] { Req(GetString219(), GetString219(), GetString223()) },
                Args: Array.Empty<RecipeArg>(),
                Output: GetString219(),
                Group: GetString95()
            ),

            new CommandSpec(
                Name: GetString328(),
                Inputs: new[]
                {
                    Req(GetString219(), GetString219(), GetString223()),
                    Req(GetString329(), GetString219(), GetString223())
                },
                Args: Array.Empty<RecipeArg>(),
                Output: GetString219(),
                Group: GetString95()
            )
        };

        /// <summary>
        /// Must stay below Specs, because static field initializers run in textual order and an
        /// earlier position would read a null Specs and throw. Keys are captured once: a later
        /// SetName on a spec leaves its old key in place. Ordinal comparison makes lookup
        /// case-sensitive, so a name that differs only in case finds nothing.
        /// </summary>
        private static readonly Dictionary<string, CommandSpec> SpecsByName =
            Specs.ToDictionary(o => o.GetName(), StringComparer.Ordinal);

        /// <summary>
        /// Maps a command name to pairs of its argument names. Each key names a command in Specs.
        /// In every pair, both arguments are declared optional with no default in that command's
        /// spec; for example, GetString266 and GetString71 are both optional for GetString265. A
        /// command missing from the map has no pairs. GetString272 is one such command, and there
        /// both GetString71 and GetString266 are required. Nothing here checks that a pair's names
        /// exist among the command's arguments.
        /// </summary>
        public static readonly Dictionary<string, string[][]> PairRules = new Dictionary<string, string[][]>(StringComparer.Ordinal)
        {
            [GetString265()] = new[]
            {
                new[] { GetString266(), GetString71() },
            },
            [GetString271()] = new[]
            {
                new[] { GetString266(), GetString71() },
            },
            [GetString274()] = new[]
            {
                new[] { GetString275(), GetString276() },
                new[] { GetString277(), GetString278() },
            },
            [GetString310()] = new[]
            {
                new[] { GetString275(), GetString276() },
                new[] { GetString277(), GetString278() },
            },
            [GetString312()] = new[]
            {
                new[] { GetString266(), GetString71() },
            },
        };

        /// <summary>
        /// Returns null for an unknown name instead of throwing. A null name makes
        /// Dictionary.TryGetValue throw ArgumentNullException.
        /// </summary>
        public static CommandSpec? FindSpec(string name) =>
            SpecsByName.TryGetValue(name, out var value) ? value : null;

        /// <summary>
        /// Lazily projects Specs, so names come in Specs order and reflect any SetName made before
        /// enumeration, unlike the fixed keys of SpecsByName.
        /// </summary>
        public static IEnumerable<string> GetSpecNames() =>
            Specs.Select(o => o.GetName());

        /// <summary>
        /// Numeric argument of kind GetString93. A default is stored as a JSON number only when
        /// dflt has a value, otherwise null, and the choice list is always null. For example,
        /// DoubleArg(GetString267(), false, 0.0) yields an optional argument defaulting to 0.0.
        /// DoubleArg(GetString244(), true, null, true) yields a required one with no default and
        /// per set.
        /// </summary>
        private static RecipeArg DoubleArg(string n, bool req, double? dflt, bool per = false) =>
            new RecipeArg(n, GetString93(), req, dflt.HasValue ? JsonValue.Create(dflt.Value) : null, null, per);

        /// <summary>
        /// Same shape as DoubleArg, but with kind GetString94 and an integer default. For example,
        /// IntArg(GetString71(), false, null) is optional with no default.
        /// </summary>
        private static RecipeArg IntArg(string n, bool req, int? dflt, bool per = false) =>
            new RecipeArg(n, GetString94(), req, dflt.HasValue ? JsonValue.Create(dflt.Value) : null, null, per);

        /// <summary>
        /// Boolean arguments are never required and always carry a default, so an omitted one still
        /// has a value; per is always false.
        /// </summary>
        private static RecipeArg BoolArg(string n, bool dflt) =>
            new RecipeArg(n, GetString95(), false, JsonValue.Create(dflt), null, false);

        /// <summary>
        /// Choice arguments are never required; dflt is stored as a JSON string and values as the
        /// allowed list. The helper does not check that dflt is among values. Each call in Specs
        /// passes one that is, in most cases the first listed.
        /// </summary>
        private static RecipeArg ChoiceArg(string n, string dflt, string[] values) =>
            new RecipeArg(n, GetString174(), false, JsonValue.Create(dflt), values, false);

        /// <summary>
        /// The first argument is the input's name and the params array holds its accepted kinds.
        /// For example, Req(GetString129(), GetString129()) accepts exactly one kind.
        /// </summary>
        private static RecipeInput Req(string n, params string[] kinds) =>
            new RecipeInput(n, kinds, true);

        /// <summary>
        /// Optional counterpart of Req, with the same name-then-kinds layout.
        /// </summary>
        private static RecipeInput Opt(string n, params string[] kinds) =>
            new RecipeInput(n, kinds, false);
    }
}
