/*
 * Identifies a module by its Guid, name and publisher without any version, as a record of three
 * values set in the constructor. Two references are equal when all three values match, and the
 * strings are compared by case-sensitive ordinal equality. Ordering sorts by Id, then Name, then
 * Publisher, and returns the first nonzero result. Hash codes mix the same three values, so
 * references that are equal under Equals get equal hashes and can serve as keys in dictionaries
 * and sets. The overloads that take an IComparer or IEqualityComparer apply it to the Guid only,
 * while the strings always follow ordinal rules.
 */
using Microsoft.FSharp.Core;
using System;
using System.Collections;
using System.Diagnostics;
using System.Diagnostics.CodeAnalysis;
using static Microsoft.FSharp.Core.LanguagePrimitives.HashCompare;
namespace Vallavan.SymbolReference.Index
{
    [Serializable]
    [CompilationMapping(SourceConstructFlags.RecordType)]
    public sealed class VersionLessModuleReference : IEquatable<global::Vallavan.SymbolReference.Index.VersionLessModuleReference>, IStructuralEquatable, IComparable<global::Vallavan.SymbolReference.Index.VersionLessModuleReference>, IComparable, IStructuralComparable
    {
        /// <summary>
        /// Backing value for Id; it is the first key in every ordering and the last value mixed
        /// into the hash.
        /// </summary>
        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        internal Guid moduleId;

        [CompilationMapping(SourceConstructFlags.Field, 0)]
        public Guid Id
        {
            [DebuggerNonUserCode]
            get
            {
                return moduleId;
            }
        }

        /// <summary>
        /// Backing value for Name; it is compared second, by ordinal string order, and a null value
        /// is tolerated by comparison, equality and hashing.
        /// </summary>
        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        internal string moduleName;

        [CompilationMapping(SourceConstructFlags.Field, 1)]
        public string Name
        {
            [DebuggerNonUserCode]
            get
            {
                return moduleName;
            }
        }

        /// <summary>
        /// Backing value for Publisher; it is the final tiebreaker in ordering and the first value
        /// mixed into the hash.
        /// </summary>
        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        internal string publisherName;

        [CompilationMapping(SourceConstructFlags.Field, 2)]
        public string Publisher
        {
            [DebuggerNonUserCode]
            get
            {
                return publisherName;
            }
        }

        /// <summary>
        /// Stores the three values as given with no validation, so null or empty strings are
        /// accepted.
        /// </summary>
        [DynamicDependency(DynamicallyAccessedMemberTypes.PublicFields | DynamicallyAccessedMemberTypes.NonPublicFields | DynamicallyAccessedMemberTypes.PublicProperties | DynamicallyAccessedMemberTypes.NonPublicProperties, typeof(global::Vallavan.SymbolReference.Index.VersionLessModuleReference))]
        public VersionLessModuleReference(Guid id, string name, string publisher)
        {
            moduleId = id;
            moduleName = name;
            publisherName = publisher;
        }

        /// <summary>
        /// Uses F# %+A structured printing, so the text lists the record's fields with their
        /// values.
        /// </summary>
        public override string ToString()
        {
            return ExtraTopLevelOperators.PrintFormatToString<FSharpFunc<global::Vallavan.SymbolReference.Index.VersionLessModuleReference, string>>(new PrintfFormat<FSharpFunc<global::Vallavan.SymbolReference.Index.VersionLessModuleReference, string>, Unit, string, string, global::Vallavan.SymbolReference.Index.VersionLessModuleReference>("%+A")).Invoke(this);
        }

        /// <summary>
        /// Orders lexicographically: the Guid goes through the F# generic comparer, then Name and
        /// Publisher are compared by ordinal character codes. For example, equal Ids with the names
        /// "Base" and "base" give a negative result, because 'B' sorts before 'b' ordinally. A null
        /// argument gives 1, so null sorts before any instance.
        /// </summary>
        public int CompareTo(global::Vallavan.SymbolReference.Index.VersionLessModuleReference obj)
        {
            if (this != null)
            {
                if (obj != null)
                {
                    int num = GenericComparisonWithComparerIntrinsic<Guid>(LanguagePrimitives.GenericComparer, moduleId, obj.moduleId);
                    if (num < 0)
                    {
                        return num;
                    }
                    if (num > 0)
                    {
                        return num;
                    }
                    int num2;
                    num2 = string.CompareOrdinal(moduleName, obj.moduleName);
                    if (num2 < 0)
                    {
                        return num2;
                    }
                    if (num2 > 0)
                    {
                        return num2;
                    }
                    return string.CompareOrdinal(publisherName, obj.publisherName);
                }
                return 1;
            }
            if (obj != null)
            {
                return -1;
            }
            return 0;
        }

        /// <summary>
        /// Casts and delegates to the typed overload; a null argument casts to null and gives 1,
        /// while an object of another type throws InvalidCastException.
        /// </summary>
        public int CompareTo(object obj)
        {
            return CompareTo((global::Vallavan.SymbolReference.Index.VersionLessModuleReference)obj);
        }

        /// <summary>
        /// Follows the same ordering as the typed overload, but the supplied comparer decides only
        /// the Guid step; the null check is made on the uncast argument.
        /// </summary>
        public int CompareTo(object obj, global::System.Collections.IComparer comp)
        {
            global::Vallavan.SymbolReference.Index.VersionLessModuleReference versionLessModuleReference = (global::Vallavan.SymbolReference.Index.VersionLessModuleReference)obj;
            if (this != null)
            {
                if (obj != null)
                {
                    int num = GenericComparisonWithComparerIntrinsic<Guid>(comp, moduleId, versionLessModuleReference.moduleId);
                    if (num < 0)
                    {
                        return num;
                    }
                    if (num > 0)
                    {
                        return num;
                    }
                    int num2 = string.CompareOrdinal(moduleName, versionLessModuleReference.moduleName);
                    if (num2 < 0)
                    {
                        return num2;
                    }
                    if (num2 > 0)
                    {
                        return num2;
                    }
                    return string.CompareOrdinal(publisherName, versionLessModuleReference.publisherName);
                }
                return 1;
            }
            if (obj != null)
            {
                return -1;
            }
            return 0;
        }

        /// <summary>
        /// Folds Publisher, then Name, then Id into one value. Each step adds the fixed constant,
        /// the field's hash, and the running value shifted left by 6 plus the running value shifted
        /// right by 2, with a null string counting as 0. For example, a null publisher makes the
        /// first step yield just the constant, because the running value starts at 0.
        /// </summary>
        public int GetHashCode(global::System.Collections.IEqualityComparer comp)
        {
            int thisHashValue = 0;
            if (this != null)
            {
                int thatHashValue = -1640531527;
                string item = publisherName;
                thisHashValue = thatHashValue + (((item != null) ? item.GetHashCode() : 0) + ((thisHashValue << 6) + (thisHashValue >> 2)));
                int thatHashValue2 = -1640531527;
                item = moduleName;
                thisHashValue = thatHashValue2 + (((item != null) ? item.GetHashCode() : 0) + ((thisHashValue << 6) + (thisHashValue >> 2)));
                thisHashValue = -1640531527 + (GenericHashWithComparerIntrinsic<Guid>(comp, moduleId) + ((thisHashValue << 6) + (thisHashValue >> 2)));
                return thisHashValue;
            }
            return 0;
        }

        /// <summary>
        /// Passes F#'s generic equality comparer for the Guid step, which keeps this hash
        /// consistent with the parameterless Equals.
        /// </summary>
        public sealed override int GetHashCode()
        {
            return GetHashCode(LanguagePrimitives.GenericEqualityComparer);
        }

        /// <summary>
        /// Returns true only when the Id matches under the supplied comparer and both Name and
        /// Publisher match by ordinal equality. The checks stop at the first difference, and a null
        /// argument gives false.
        /// </summary>
        public bool Equals(global::Vallavan.SymbolReference.Index.VersionLessModuleReference obj, global::System.Collections.IEqualityComparer comp)
        {
            if (this != null)
            {
                if (obj != null)
                {
                    if (GenericEqualityWithComparerIntrinsic<Guid>(comp, moduleId, obj.moduleId))
                    {
                        if (string.Equals(moduleName, obj.moduleName))
                        {
                            return string.Equals(publisherName, obj.publisherName);
                        }
                        return false;
                    }
                    return false;
                }
                return false;
            }
            return obj == null;
        }

        /// <summary>
        /// Returns false for null or for any object of another type, rather than throwing as
        /// CompareTo(object) does.
        /// </summary>
        public bool Equals(object obj, global::System.Collections.IEqualityComparer comp)
        {
            global::Vallavan.SymbolReference.Index.VersionLessModuleReference versionLessModuleReference = this;
            global::Vallavan.SymbolReference.Index.VersionLessModuleReference obj2 = obj as global::Vallavan.SymbolReference.Index.VersionLessModuleReference;
            if (obj2 != null)
            {
                return versionLessModuleReference.Equals(obj2, comp);
            }
            return false;
        }

        /// <summary>
        /// Runs the same field-by-field test as the comparer overload, but compares the Guid with
        /// F# generic equality.
        /// </summary>
        public bool Equals(global::Vallavan.SymbolReference.Index.VersionLessModuleReference obj)
        {
            if (this != null)
            {
                if (obj != null)
                {
                    if (GenericEqualityERIntrinsic<Guid>(moduleId, obj.moduleId))
                    {
                        if (string.Equals(moduleName, obj.moduleName))
                        {
                            return string.Equals(publisherName, obj.publisherName);
                        }
                        return false;
                    }
                    return false;
                }
                return false;
            }
            return obj == null;
        }

        /// <summary>
        /// Serves as the object override used by hash-based collections: it returns false for null
        /// or for other types, and otherwise defers to the typed Equals.
        /// </summary>
        public sealed override bool Equals(object obj)
        {
            global::Vallavan.SymbolReference.Index.VersionLessModuleReference obj2 = obj as global::Vallavan.SymbolReference.Index.VersionLessModuleReference;
            if (obj2 != null)
            {
                return Equals(obj2);
            }
            return false;
        }
    }
}
