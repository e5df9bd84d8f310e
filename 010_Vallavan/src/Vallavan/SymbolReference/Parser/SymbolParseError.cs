/*
 * Records one symbol parse failure as three strings: a file path, an object name and an object
 * type name. The type gives this triple value equality, hashing and ordering. Ordering compares
 * the fields ordinally with FilePath first, equality compares all three ordinally, and hashing
 * mixes them in reverse order.
 */
using System;
using System.Collections;
using System.Diagnostics;
using System.Diagnostics.CodeAnalysis;
using Microsoft.FSharp.Core;

namespace Vallavan.SymbolReference.Parser {
    [Serializable]
    [CompilationMapping(SourceConstructFlags.RecordType)]
    public sealed class SymbolParseError : IEquatable<SymbolParseError>, IStructuralEquatable, IComparable<SymbolParseError>, IComparable, IStructuralComparable {
        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        internal string filePath;

        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        internal string objectName;

        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        internal string objectTypeName;

        [CompilationMapping(SourceConstructFlags.Field, 0)]
        public string FilePath {
            [DebuggerNonUserCode] get => filePath;
        }

        [CompilationMapping(SourceConstructFlags.Field, 1)]
        public string ObjectName {
            [DebuggerNonUserCode] get => objectName;
        }

        [CompilationMapping(SourceConstructFlags.Field, 2)]
        public string ObjectTypeName {
            [DebuggerNonUserCode] get => objectTypeName;
        }

        [DynamicDependency(DynamicallyAccessedMemberTypes.PublicFields | DynamicallyAccessedMemberTypes.NonPublicFields |
                           DynamicallyAccessedMemberTypes.PublicProperties |
                           DynamicallyAccessedMemberTypes.NonPublicProperties, typeof(SymbolParseError))]
        public SymbolParseError(string filePath, string objectName, string objectTypeName) {
            this.filePath = filePath;
            this.objectName = objectName;
            this.objectTypeName = objectTypeName;
        }

        public override string ToString() => ExtraTopLevelOperators.PrintFormatToString(
            new PrintfFormat<FSharpFunc<SymbolParseError, string>, Unit, string, string, SymbolParseError>("%+A")
        ).Invoke(this);

        /// <summary>
        /// Orders by FilePath, then ObjectName, then ObjectTypeName, each by ordinal character
        /// codes. For example, "B" sorts before "a" because 'B' (66) is less than 'a' (97). A null
        /// argument returns 1, so this instance sorts after it. A null field sorts before any
        /// non-null string.
        /// </summary>
        public int CompareTo(SymbolParseError obj) {
            if (obj is null) return 1;
            int result = string.CompareOrdinal(filePath, obj.filePath);
            if (result != 0) return result;
            result = string.CompareOrdinal(objectName, obj.objectName);
            if (result != 0) return result;
            return string.CompareOrdinal(objectTypeName, obj.objectTypeName);
        }

        /// <summary>
        /// The cast throws InvalidCastException for an object of another type. A null argument
        /// casts to null and yields 1.
        /// </summary>
        public int CompareTo(object obj) => CompareTo((SymbolParseError)obj);

        /// <summary>
        /// The comparer argument is not passed on, so ordering is ordinal whatever comparer is
        /// given.
        /// </summary>
        public int CompareTo(object obj, IComparer comp) => CompareTo((SymbolParseError)obj);

        /// <summary>
        /// Mixes ObjectTypeName, then ObjectName, then FilePath with the same shift-and-add step
        /// that SymbolAst uses, and a null field contributes 0. On .NET Core, string hash codes are
        /// randomized per process, so these values should not be stored.
        /// </summary>
        public int GetHashCode(IEqualityComparer comp) {
            int hash = 0;
            hash = -1640531527 + ((objectTypeName?.GetHashCode() ?? 0) + ((hash << 6) + (hash >> 2)));
            hash = -1640531527 + ((objectName?.GetHashCode() ?? 0) + ((hash << 6) + (hash >> 2)));
            hash = -1640531527 + ((filePath?.GetHashCode() ?? 0) + ((hash << 6) + (hash >> 2)));
            return hash;
        }

        public sealed override int GetHashCode() =>
            GetHashCode(LanguagePrimitives.GenericEqualityComparer);

        /// <summary>
        /// string.Equals here is ordinal and case-sensitive, and two null fields count as equal. A
        /// null obj returns false.
        /// </summary>
        public bool Equals(SymbolParseError obj, IEqualityComparer comp) =>
            !(obj is null) && string.Equals(filePath, obj.filePath)
                           && string.Equals(objectName, obj.objectName)
                           && string.Equals(objectTypeName, obj.objectTypeName);

        public bool Equals(object obj, IEqualityComparer comp) =>
            obj is SymbolParseError other && Equals(other, comp);

        public bool Equals(SymbolParseError obj) =>
            !(obj is null) && string.Equals(filePath, obj.filePath)
                           && string.Equals(objectName, obj.objectName)
                           && string.Equals(objectTypeName, obj.objectTypeName);

        public sealed override bool Equals(object obj) => obj is SymbolParseError other && Equals(other);
    }
}
