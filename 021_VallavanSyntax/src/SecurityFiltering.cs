/*
 * Wraps the filtering-mode text as a one-case union, marked with FSharp.Core mapping attributes,
 * and compares, equates and hashes it by its exact characters.
 */
using System;
using Microsoft.FSharp.Core;

namespace Vallavan.Syntax
{
    /// <summary>
    /// The <c>SecurityFiltering(...)</c> modifier of a record variable; <see cref="Item"/> is the
    /// filtering mode as written (Filtered, Validated, Ignored, Disallowed).
    /// </summary>
    [CompilationMapping(SourceConstructFlags.SumType)]
    [Serializable]
    public sealed class SecurityFiltering : IEquatable<SecurityFiltering>, IComparable<SecurityFiltering>, IComparable
    {
        internal readonly string item;

        /// <summary>
        /// The item is stored as given: no check on the mode text and no change to its case.
        /// </summary>
        internal SecurityFiltering(string item) => this.item = item;

        [CompilationMapping(SourceConstructFlags.UnionCase, 0)]
        public static SecurityFiltering NewSecurityFiltering(string item) => new SecurityFiltering(item);

        /// <summary>
        /// There is one case, so the tag is always 0.
        /// </summary>
        public int Tag => 0;

        [CompilationMapping(SourceConstructFlags.Field, 0, 0)]
        public string Item => item;

        public override string ToString() => "SecurityFiltering " + item;
        /// <summary>
        /// Equality is ordinal, so "Filtered" and "filtered" are not equal; two null items are
        /// equal.
        /// </summary>
        public bool Equals(SecurityFiltering other) => other is not null && string.Equals(item, other.item, StringComparison.Ordinal);
        public override bool Equals(object obj) => obj is SecurityFiltering other && Equals(other);
        /// <summary>
        /// A null item hashes to 0; otherwise this uses the string's own hash, which agrees with
        /// the ordinal Equals above.
        /// </summary>
        public override int GetHashCode() => item?.GetHashCode() ?? 0;
        public int CompareTo(SecurityFiltering other) => other is null ? 1 : string.CompareOrdinal(item, other.item);
        /// <summary>
        /// The cast uses as, so any non-SecurityFiltering object becomes null and compares as 1.
        /// </summary>
        public int CompareTo(object obj) => CompareTo(obj as SecurityFiltering);
    }
}
