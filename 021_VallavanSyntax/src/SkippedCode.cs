/*
 * Wraps one CompilationUnitPosition as a one-case union value. Equality, hashing and ordering all
 * defer to that position.
 */
using System;
using System.Collections;
using System.Diagnostics;

namespace Vallavan.Syntax
{
    /// <summary>
    /// A stretch of source text that the lexer skipped (an inactive conditional-compilation branch).
    /// </summary>
    [Serializable]
    [DebuggerDisplay("SkippedCode {Item}")]
    public sealed class SkippedCode : IEquatable<SkippedCode>, IStructuralEquatable, IComparable<SkippedCode>, IComparable, IStructuralComparable
    {
        internal readonly CompilationUnitPosition item;
        /// <summary>
        /// The constructor is private, so NewSkippedCode is the only way to create an instance.
        /// </summary>
        private SkippedCode(CompilationUnitPosition item) { this.item = item; }

        public static SkippedCode NewSkippedCode(CompilationUnitPosition item) => new(item);

        public CompilationUnitPosition Item => item;
        public int Tag => 0;

        public override string ToString() => $"SkippedCode {item}";
        public bool Equals(SkippedCode other) => other is not null && item.Equals(other.item);
        public override bool Equals(object obj) => obj is SkippedCode s && Equals(s);
        /// <summary>
        /// The structural overloads ignore the comparer they are given and use the position's own
        /// equality and hash.
        /// </summary>
        public bool Equals(object obj, IEqualityComparer comp) => Equals(obj);
        public override int GetHashCode() => item.GetHashCode();
        public int GetHashCode(IEqualityComparer comp) => GetHashCode();
        /// <summary>
        /// A null other sorts before this; otherwise the order of the two positions decides.
        /// </summary>
        public int CompareTo(SkippedCode other) => other is null ? 1 : item.CompareTo(other.item);
        public int CompareTo(object obj) => CompareTo((SkippedCode)obj);
        /// <summary>
        /// The cast throws InvalidCastException for other types, and the comparer is ignored.
        /// </summary>
        public int CompareTo(object obj, IComparer comp) => CompareTo((SkippedCode)obj);
    }
}
