/*
 * Holds four values (an id, a kind, a list of guid strings and a role) in a mutable class with
 * value-style equality. Equals, GetHashCode, ToString, Clone and Deconstruct all read the same
 * four fields, so two instances are equal only when every field matches. The setters change fields
 * that GetHashCode reads, so an instance must not be changed while it is a key in a hash-based
 * collection.
 */
using System;
using System.Collections.Generic;
using System.Runtime.CompilerServices;
using Localization;

namespace App.Validation
{
    public sealed class ArtifactRef : IEquatable<ArtifactRef>
    {
        private string id;
        private string kind;
        /// <summary>
        /// Compared and hashed with the list's own Equals and GetHashCode, which for arrays and
        /// List&lt;string&gt; is reference identity. Two separate lists holding the same strings
        /// therefore make the instances unequal.
        /// </summary>
        private IReadOnlyList<string> guids;
        private string role;

        public ArtifactRef(
            string Id,
            string Kind,
            IReadOnlyList<string> Guids,
            string Role)
        {
            id = Id;
            kind = Kind;
            guids = Guids;
            role = Role;
        }

        /// <summary>
        /// Only Clone calls this constructor. It copies field references, so the copy shares the
        /// same guids list.
        /// </summary>
        private ArtifactRef(ArtifactRef original)
        {
            id = original.id;
            kind = original.kind;
            guids = original.guids;
            role = original.role;
        }

        /// <summary>
        /// Used in both Equals and GetHashCode. The class is sealed, so this is always
        /// typeof(ArtifactRef) and the check never rejects an ArtifactRef.
        /// </summary>
        private Type EqualityContract => typeof(ArtifactRef);

        public string GetId() => id;

        public void SetId(string value) => id = value;

        public string GetKind() => kind;

        public void SetKind(string value) => kind = value;

        public IReadOnlyList<string> GetGuids() => guids;

        public void SetGuids(IReadOnlyList<string> value) => guids = value;

        public string GetRole() => role;

        public void SetRole(string value) => role = value;

        public override string ToString()
        {
            var builder = new System.Text.StringBuilder();
            builder.Append(StringTable.GetString330());
            builder.Append(StringTable.GetString225());
            // PrintMembers always returns true, so a space is always written before the closing
            // brace.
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
            builder.Append(StringTable.GetString331());
            builder.Append(GetId());
            builder.Append(StringTable.GetString332());
            builder.Append(GetKind());
            builder.Append(StringTable.GetString333());
            // Append(object) calls the list's ToString, which for arrays and List<string> gives
            // the type name rather than the guid strings.
            builder.Append(GetGuids());
            builder.Append(StringTable.GetString334());
            builder.Append(GetRole());
            return true;
        }

        public static bool operator !=(ArtifactRef? left, ArtifactRef? right) => !(left == right);

        public static bool operator ==(ArtifactRef? left, ArtifactRef? right) =>
            ReferenceEquals(left, right) || (left is not null && left.Equals(right));

        public override int GetHashCode()
        {
            int hash = EqualityComparer<Type>.Default.GetHashCode(EqualityContract);
            // The multiply-and-add chain relies on unchecked integer overflow, and
            // EqualityComparer.Default hashes a null field as 0.
            hash = hash * -1521134295 + EqualityComparer<string>.Default.GetHashCode(id);
            hash = hash * -1521134295 + EqualityComparer<string>.Default.GetHashCode(kind);
            hash = hash * -1521134295 + EqualityComparer<IReadOnlyList<string>>.Default.GetHashCode(guids);
            hash = hash * -1521134295 + EqualityComparer<string>.Default.GetHashCode(role);
            return hash;
        }

        public override bool Equals(object? obj) => Equals(obj as ArtifactRef);

        public bool Equals(ArtifactRef? other) =>
            ReferenceEquals(this, other) ||
            (other is not null &&
             EqualityContract == other.EqualityContract &&
             EqualityComparer<string>.Default.Equals(id, other.id) &&
             EqualityComparer<string>.Default.Equals(kind, other.kind) &&
             EqualityComparer<IReadOnlyList<string>>.Default.Equals(guids, other.guids) &&
             EqualityComparer<string>.Default.Equals(role, other.role));

        public ArtifactRef Clone() => new ArtifactRef(this);

        public void Deconstruct(
            out string Id,
            out string Kind,
            out IReadOnlyList<string> Guids,
            out string Role)
        {
            Id = GetId();
            Kind = GetKind();
            Guids = GetGuids();
            Role = GetRole();
        }
    }
}
