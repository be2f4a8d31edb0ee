/*
 * Holds one version of a script definition as a mutable class with record-style members: a public
 * constructor, a private copy constructor behind Clone, getter and setter pairs, a ToString that
 * prints every field, member-wise equality and hashing, and a Deconstruct. Equals, GetHashCode,
 * ToString and the copy constructor all cover the same eleven values, which are the eight
 * constructor arguments plus Metadata, Extras and the lock flag. A new field therefore has to be
 * added to all four to keep them consistent.
 */
using System;
using System.Collections.Generic;
using System.Runtime.CompilerServices;
using System.Text;
using System.Text.Json.Nodes;
using Localization;

namespace AgentBridge
{
    /// <summary>
    /// One stored version of a script definition: its ids, name, mode, JSON body, assumptions and parameter count.
    /// </summary>
    public sealed class ScriptDefinition : IEquatable<ScriptDefinition>
    {
        private string _versionId;
        private string _definitionId;
        private string _name;
        private string _mode;
        private JsonObject _json;
        private IReadOnlyList<string> _assumptions;
        private int _paramCount;
        private DateTimeOffset _createdAt;
        private bool _isLocked;

        /// <summary>
        /// Metadata and Extras stay null and the lock flag stays false until set; no argument is
        /// checked for null.
        /// </summary>
        public ScriptDefinition(string VersionId, string DefinitionId, string Name, string Mode, JsonObject Json, IReadOnlyList<string> Assumptions, int ParamCount, DateTimeOffset At)
        {
            _versionId = VersionId;
            _definitionId = DefinitionId;
            _name = Name;
            _mode = Mode;
            _json = Json;
            _assumptions = Assumptions;
            _paramCount = ParamCount;
            _createdAt = At;
        }

        /// <summary>
        /// Copies references only, so the clone shares its JsonObject, assumption list, Metadata
        /// and Extras instances with the original, and a change made to those objects through
        /// either one shows in both.
        /// </summary>
        private ScriptDefinition(ScriptDefinition original)
        {
            _versionId = original._versionId;
            _definitionId = original._definitionId;
            _name = original._name;
            _mode = original._mode;
            _json = original._json;
            _assumptions = original._assumptions;
            _paramCount = original._paramCount;
            _createdAt = original._createdAt;
            Metadata = original.Metadata;
            Extras = original.Extras;
            _isLocked = original._isLocked;
        }

        /// <summary>
        /// Part of equality and hashing; the class is sealed, so this is always the same type and
        /// never makes two instances differ.
        /// </summary>
        private Type EqualityContract => typeof(ScriptDefinition);

        public string GetVersionId() => _versionId;

        /// <summary>
        /// Equality and the hash read every field these setters change, so changing one while the
        /// instance is a key in a dictionary or set leaves it filed under a stale hash.
        /// </summary>
        public void SetVersionId(string value) => _versionId = value;

        public string GetDefinitionId() => _definitionId;

        public void SetDefinitionId(string value) => _definitionId = value;

        public string GetName() => _name;

        public void SetName(string value) => _name = value;

        public string GetMode() => _mode;

        public void SetMode(string value) => _mode = value;

        public JsonObject GetJson() => _json;

        public void SetJson(JsonObject value) => _json = value;

        public IReadOnlyList<string> GetAssumptions() => _assumptions;

        public void SetAssumptions(IReadOnlyList<string> value) => _assumptions = value;

        public int GetParamCount() => _paramCount;

        public void SetParamCount(int value) => _paramCount = value;

        public DateTimeOffset GetCreatedAt() => _createdAt;

        public void SetCreatedAt(DateTimeOffset value) => _createdAt = value;

        public JsonObject Metadata { get; set; }

        public JsonObject Extras { get; set; }

        public bool GetIsLocked() => _isLocked;

        public void SetIsLocked(bool value) => _isLocked = value;

        public override string ToString()
        {
            var builder = new StringBuilder();
            builder.Append(StringTable.TextAt402());
            builder.Append(StringTable.GetString59());
            // PrintMembers always returns true, so a space always comes before the closing brace.
            if (PrintMembers(builder))
                builder.Append(' ');
            builder.Append('}');
            return builder.ToString();
        }

        private bool PrintMembers(StringBuilder builder)
        {
            // Throws InsufficientExecutionStackException when the stack is close to exhausted,
            // rather than letting a deep chain of ToString calls overflow it.
            RuntimeHelpers.EnsureSufficientExecutionStack();
            builder.Append(StringTable.TextAt403()).Append(_versionId);
            builder.Append(StringTable.TextAt404()).Append(_definitionId);
            builder.Append(StringTable.GetString278()).Append(_name);
            builder.Append(StringTable.TextAt405()).Append(_mode);
            // Append(object) uses each value's own ToString: the JsonObject appends its JSON text,
            // while a List<string> of assumptions would append its type name rather than its
            // items.
            builder.Append(StringTable.TextAt406()).Append(_json);
            builder.Append(StringTable.TextAt407()).Append(_assumptions);
            builder.Append(StringTable.TextAt408()).Append(_paramCount.ToString());
            builder.Append(StringTable.TextAt409()).Append(_createdAt.ToString());
            builder.Append(StringTable.TextAt410()).Append(Metadata);
            builder.Append(StringTable.TextAt411()).Append(Extras);
            builder.Append(StringTable.TextAt412()).Append(_isLocked.ToString());
            return true;
        }

        public static bool operator !=(ScriptDefinition left, ScriptDefinition right) => !(left == right);

        /// <summary>
        /// Two nulls are equal through ReferenceEquals; a null left side with a non-null right side
        /// is unequal without calling Equals.
        /// </summary>
        public static bool operator ==(ScriptDefinition left, ScriptDefinition right)
        {
            return ReferenceEquals(left, right) || (left is not null && left.Equals(right));
        }

        public override int GetHashCode()
        {
            // Each step computes h = h * -1521134295 + fieldHash, wrapping on overflow in the
            // default unchecked context, and a null field hashes to 0; for example h = 1 and a
            // field hash of 0 give -1521134295.
            const int factor = -1521134295;
            int hash = EqualityComparer<Type>.Default.GetHashCode(EqualityContract);
            hash = hash * factor + EqualityComparer<string>.Default.GetHashCode(_versionId);
            hash = hash * factor + EqualityComparer<string>.Default.GetHashCode(_definitionId);
            hash = hash * factor + EqualityComparer<string>.Default.GetHashCode(_name);
            hash = hash * factor + EqualityComparer<string>.Default.GetHashCode(_mode);
            // JsonObject does not override GetHashCode, so JSON bodies, Metadata and Extras
            // contribute their reference identity.
            hash = hash * factor + EqualityComparer<JsonObject>.Default.GetHashCode(_json);
            hash = hash * factor + EqualityComparer<IReadOnlyList<string>>.Default.GetHashCode(_assumptions);
            hash = hash * factor + EqualityComparer<int>.Default.GetHashCode(_paramCount);
            hash = hash * factor + EqualityComparer<DateTimeOffset>.Default.GetHashCode(_createdAt);
            hash = hash * factor + EqualityComparer<JsonObject>.Default.GetHashCode(Metadata);
            hash = hash * factor + EqualityComparer<JsonObject>.Default.GetHashCode(Extras);
            hash = hash * factor + EqualityComparer<bool>.Default.GetHashCode(_isLocked);
            return hash;
        }

        public override bool Equals(object obj) => Equals(obj as ScriptDefinition);

        public bool Equals(ScriptDefinition other)
        {
            if (ReferenceEquals(this, other)) return true;
            if (other is null) return false;

            // The JsonObject fields compare by reference because JsonObject does not override
            // Equals, so two definitions with identical but separately built JSON are unequal.
            return EqualityContract == other.EqualityContract
                && EqualityComparer<string>.Default.Equals(_versionId, other._versionId)
                && EqualityComparer<string>.Default.Equals(_definitionId, other._definitionId)
                && EqualityComparer<string>.Default.Equals(_name, other._name)
                && EqualityComparer<string>.Default.Equals(_mode, other._mode)
                && EqualityComparer<JsonObject>.Default.Equals(_json, other._json)
                && EqualityComparer<IReadOnlyList<string>>.Default.Equals(_assumptions, other._assumptions)
                && EqualityComparer<int>.Default.Equals(_paramCount, other._paramCount)
                && EqualityComparer<DateTimeOffset>.Default.Equals(_createdAt, other._createdAt)
                && EqualityComparer<JsonObject>.Default.Equals(Metadata, other.Metadata)
                && EqualityComparer<JsonObject>.Default.Equals(Extras, other.Extras)
                && EqualityComparer<bool>.Default.Equals(_isLocked, other._isLocked);
        }

        /// <summary>
        /// Unlike Deconstruct, the clone carries over Metadata, Extras and the lock flag.
        /// </summary>
        public ScriptDefinition Clone() => new ScriptDefinition(this);

        /// <summary>
        /// Yields only the eight constructor values, so building a new definition from the
        /// deconstructed parts drops Metadata, Extras and the lock flag.
        /// </summary>
        public void Deconstruct(out string VersionId, out string DefinitionId, out string Name, out string Mode, out JsonObject Json, out IReadOnlyList<string> Assumptions, out int ParamCount, out DateTimeOffset At)
        {
            VersionId = GetVersionId();
            DefinitionId = GetDefinitionId();
            Name = GetName();
            Mode = GetMode();
            Json = GetJson();
            Assumptions = GetAssumptions();
            ParamCount = GetParamCount();
            At = GetCreatedAt();
        }
    }
}
