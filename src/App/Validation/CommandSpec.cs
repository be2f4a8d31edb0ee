/*
 * Describes one command: its name, named inputs, typed arguments, output kind and an optional
 * group, with lookups by input or argument name. It is a mutable class with value-style equality,
 * hashing, text output, cloning and deconstruction over all five members. Group alone is
 * init-only, so after construction it can differ only on a new instance.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Runtime.CompilerServices;
using Localization;

namespace App.Validation
{
    public sealed class CommandSpec : IEquatable<CommandSpec>
    {
        private string name;
        private RecipeInput[] inputs;
        private RecipeArg[] args;
        private string output;

        /// <summary>
        /// Group may be omitted and is then null. Nothing is checked here, so a null array is
        /// accepted and only throws later, when FindInput or FindArg passes it to LINQ.
        /// </summary>
        public CommandSpec(
            string Name,
            RecipeInput[] Inputs,
            RecipeArg[] Args,
            string Output,
            string? Group = null)
        {
            name = Name;
            inputs = Inputs;
            args = Args;
            output = Output;
            this.Group = Group;
        }

        /// <summary>
        /// Copies array references, so a clone shares its inputs and args arrays, and a change to
        /// their elements shows in both.
        /// </summary>
        private CommandSpec(CommandSpec original)
        {
            name = original.name;
            inputs = original.inputs;
            args = original.args;
            output = original.output;
            Group = original.Group;
        }

        private Type EqualityContract => typeof(CommandSpec);

        public string GetName() => name;

        public void SetName(string value) => name = value;

        public RecipeInput[] GetInputs() => inputs;

        public void SetInputs(RecipeInput[] value) => inputs = value;

        public RecipeArg[] GetArgs() => args;

        public void SetArgs(RecipeArg[] value) => args = value;

        public string GetOutput() => output;

        public void SetOutput(string value) => output = value;

        public string? Group { get; init; }

        /// <summary>
        /// Linear search that returns the first input whose name is equal under ordinal ==, or null
        /// when none matches. With duplicate names, the later inputs are never found.
        /// </summary>
        public RecipeInput? FindInput(string n) =>
            GetInputs().FirstOrDefault(i => i.GetName() == n);

        /// <summary>
        /// Same first-match rule over the arguments. A name the spec does not declare returns null
        /// rather than throwing.
        /// </summary>
        public RecipeArg? FindArg(string n) =>
            GetArgs().FirstOrDefault(a => a.GetName() == n);

        public override string ToString()
        {
            var builder = new System.Text.StringBuilder();
            builder.Append(StringTable.GetString235());
            builder.Append(StringTable.GetString225());
            if (PrintMembers(builder))
            {
                builder.Append(@" ");
            }
            builder.Append('}');
            return builder.ToString();
        }

        private bool PrintMembers(System.Text.StringBuilder builder)
        {
            RuntimeHelpers.EnsureSufficientExecutionStack();
            builder.Append(StringTable.GetString226());
            builder.Append(GetName());
            builder.Append(StringTable.GetString236());
            // Append(object) writes the array's type name rather than its elements, and the args
            // array below behaves the same way.
            builder.Append(GetInputs());
            builder.Append(StringTable.GetString237());
            builder.Append(GetArgs());
            builder.Append(StringTable.GetString238());
            builder.Append(GetOutput());
            builder.Append(StringTable.GetString239());
            builder.Append(Group);
            return true;
        }

        public static bool operator !=(CommandSpec? left, CommandSpec? right) => !(left == right);

        public static bool operator ==(CommandSpec? left, CommandSpec? right) =>
            ReferenceEquals(left, right) || (left is not null && left.Equals(right));

        public override int GetHashCode()
        {
            int hash = EqualityComparer<Type>.Default.GetHashCode(EqualityContract);
            hash = hash * -1521134295 + EqualityComparer<string>.Default.GetHashCode(name);
            hash = hash * -1521134295 + EqualityComparer<RecipeInput[]>.Default.GetHashCode(inputs);
            hash = hash * -1521134295 + EqualityComparer<RecipeArg[]>.Default.GetHashCode(args);
            hash = hash * -1521134295 + EqualityComparer<string>.Default.GetHashCode(output);
            // The null-forgiving operator only silences the compiler; a null Group hashes as 0.
            hash = hash * -1521134295 + EqualityComparer<string?>.Default.GetHashCode(Group!);
            return hash;
        }

        public override bool Equals(object? obj) => Equals(obj as CommandSpec);

        /// <summary>
        /// Arrays are compared by reference. Two specs built separately with identical contents are
        /// therefore unequal, while a spec and its Clone stay equal until one of them is changed.
        /// </summary>
        public bool Equals(CommandSpec? other) =>
            ReferenceEquals(this, other) ||
            (other is not null &&
             EqualityContract == other.EqualityContract &&
             EqualityComparer<string>.Default.Equals(name, other.name) &&
             EqualityComparer<RecipeInput[]>.Default.Equals(inputs, other.inputs) &&
             EqualityComparer<RecipeArg[]>.Default.Equals(args, other.args) &&
             EqualityComparer<string>.Default.Equals(output, other.output) &&
             EqualityComparer<string?>.Default.Equals(Group, other.Group));

        public CommandSpec Clone() => new CommandSpec(this);

        public void Deconstruct(
            out string Name,
            out RecipeInput[] Inputs,
            out RecipeArg[] Args,
            out string Output,
            out string? Group)
        {
            Name = GetName();
            Inputs = GetInputs();
            Args = GetArgs();
            Output = GetOutput();
            Group = this.Group;
        }
    }
}
