/*
 * Defines two immutable F# record types for reporting closed stores. ClosedStoreInfo holds one
 * store's name, the seconds it was closed and a list of names of stores still alive.
 * ClosedStoresResult wraps a list of those records. Both types take every value through the
 * constructor and expose it only through getters, so an instance cannot change after it is built.
 * Equality, hashing and ordering are structural: fields are visited in declaration order, lists
 * are compared element by element, and the typed, object and comparer-taking overloads all run the
 * same field-by-field logic.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Diagnostics;
using System.Diagnostics.CodeAnalysis;
using Microsoft.FSharp.Core;
using Microsoft.FSharp.Collections;
using Microsoft.FSharp.Reflection;

namespace IxdaRio.Automation
{
    /// <summary>
    /// A record for one closed store, ordered and compared by Store, then ClosedForSeconds, then
    /// Alive. Two instances with equal fields compare equal and hash from the same three values.
    /// </summary>
    [Serializable]
    [CompilationMapping(SourceConstructFlags.RecordType)]
    public sealed class ClosedStoreInfo : IEquatable<ClosedStoreInfo>, IStructuralEquatable, IComparable<ClosedStoreInfo>, IComparable, IStructuralComparable
    {
        /// <summary>
        /// The store name. The constructor does not check it, so it may be null, and ordinal
        /// comparison sorts null before any non-null name.
        /// </summary>
        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        internal readonly string storeName;

        /// <summary>
        /// Seconds the store was closed. Any double is accepted, including negative values and NaN.
        /// NaN changes the result of equality, and the two Equals overloads below handle it
        /// differently.
        /// </summary>
        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        internal readonly double closedSeconds;

        /// <summary>
        /// Names of stores still alive. FSharpList is immutable, so keeping the caller's list by
        /// reference cannot let later edits reach this record.
        /// </summary>
        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        internal readonly FSharpList<string> aliveStoreNames;

        /// <summary>
        /// The DynamicDependency attribute keeps this type's fields and properties from being
        /// trimmed away, so reflection-based printing such as %+A still finds them. The three
        /// arguments are stored as given, with no validation.
        /// </summary>
        [DynamicDependency(DynamicallyAccessedMemberTypes.PublicFields | DynamicallyAccessedMemberTypes.NonPublicFields | DynamicallyAccessedMemberTypes.PublicProperties | DynamicallyAccessedMemberTypes.NonPublicProperties, typeof(ClosedStoreInfo))]
        public ClosedStoreInfo(string store, double closedForSeconds, FSharpList<string> alive)
        {
            this.storeName = store;
            this.closedSeconds = closedForSeconds;
            this.aliveStoreNames = alive;
        }

        /// <summary>
        /// Field index 0 marks this as the first field of the record, which is also the first field
        /// CompareTo and Equals examine.
        /// </summary>
        [CompilationMapping(SourceConstructFlags.Field, 0)]
        public string Store
        {
            [DebuggerNonUserCode]
            get
            {
                return this.storeName;
            }
        }

        [CompilationMapping(SourceConstructFlags.Field, 1)]
        public double ClosedForSeconds
        {
            [DebuggerNonUserCode]
            get
            {
                return this.closedSeconds;
            }
        }

        [CompilationMapping(SourceConstructFlags.Field, 2)]
        public FSharpList<string> Alive
        {
            [DebuggerNonUserCode]
            get
            {
                return this.aliveStoreNames;
            }
        }

        /// <summary>
        /// %+A renders the record in F# structured form with each field's name next to its value.
        /// The format object is rebuilt on every call.
        /// </summary>
        public override string ToString()
        {
            return ExtraTopLevelOperators.PrintFormatToString<FSharpFunc<ClosedStoreInfo, string>>(new PrintfFormat<FSharpFunc<ClosedStoreInfo, string>, Unit, string, string, ClosedStoreInfo>("%+A")).Invoke(this);
        }

        /// <summary>
        /// Returns at the first field that differs: Store by ordinal order, then ClosedForSeconds,
        /// then Alive. Only the sign of the result carries meaning, because CompareOrdinal may
        /// return any negative or positive int rather than just -1 or 1.
        /// </summary>
        public int CompareTo(ClosedStoreInfo obj)
        {
            if (this != null)
            {
                ClosedStoreInfo obj2 = obj;
                if (obj2 != null)
                {
                    int num;
                    IComparer genericComparer = LanguagePrimitives.GenericComparer;
                    // Ordinal comparison looks at UTF-16 code units and ignores culture. For
                    // example, "B" (66) comes before "a" (97), so CompareOrdinal("B", "a") is
                    // negative.
                    num = (string.CompareOrdinal(this.storeName, obj2.storeName));
                    if (num < 0)
                    {
                        return num;
                    }
                    if (num > 0)
                    {
                        return num;
                    }
                    genericComparer = LanguagePrimitives.GenericComparer;
                    // The three explicit tests settle every pair of ordinary numbers. The generic
                    // comparison runs only when a NaN makes all three false, as in 3.0 against
                    // NaN.
                    int ds = ((closedSeconds < obj2.closedSeconds) ? (-1) : ((closedSeconds > obj2.closedSeconds) ? 1 : ((closedSeconds == obj2.closedSeconds) ? 0 : LanguagePrimitives.HashCompare.GenericComparisonWithComparerIntrinsic<double>(genericComparer, closedSeconds, obj2.closedSeconds))));
                    if (ds < 0)
                    {
                        return ds;
                    }
                    if (ds > 0)
                    {
                        return ds;
                    }
                    genericComparer = LanguagePrimitives.GenericComparer;
                    FSharpList<string> obj3 = this.aliveStoreNames;
                    FSharpList<string> obj4 = obj2.aliveStoreNames;
                    // F# lists compare element by element from the head, and a shorter prefix
                    // sorts first, so ["a"] comes before ["a"; "b"].
                    return obj3.CompareTo((object)obj4, genericComparer);
                }
                // A non-null record sorts after a null one.
                return 1;
            }
            if (obj != null)
            {
                return -1;
            }
            return 0;
        }

        /// <summary>
        /// Casts the argument, so an object of another type throws InvalidCastException. A null
        /// argument reaches the typed overload and yields 1.
        /// </summary>
        public int CompareTo(object obj)
        {
            return this.CompareTo((ClosedStoreInfo)obj);
        }

        /// <summary>
        /// Uses the same field order as the typed overload, but passes the caller's comparer into
        /// the NaN fallback and the list comparison instead of the generic comparer.
        /// </summary>
        public int CompareTo(object obj, IComparer comp)
        {
            ClosedStoreInfo closedStoreInfo = (ClosedStoreInfo)obj;
            if (this != null)
            {
                ClosedStoreInfo closedStoreInfo2 = (ClosedStoreInfo)obj;
                if (closedStoreInfo2 != null)
                {
                    int num = (string.CompareOrdinal(this.storeName, closedStoreInfo.storeName));
                    if (num < 0)
                    {
                        return num;
                    }
                    if (num > 0)
                    {
                        return num;
                    }
                    int ds = ((closedSeconds < closedStoreInfo.closedSeconds) ? (-1) : ((closedSeconds > closedStoreInfo.closedSeconds) ? 1 : ((closedSeconds == closedStoreInfo.closedSeconds) ? 0 : LanguagePrimitives.HashCompare.GenericComparisonWithComparerIntrinsic<double>(comp, closedSeconds, closedStoreInfo.closedSeconds))));
                    if (ds < 0)
                    {
                        return ds;
                    }
                    if (ds > 0)
                    {
                        return ds;
                    }
                    FSharpList<string> obj2 = this.aliveStoreNames;
                    FSharpList<string> obj3 = closedStoreInfo.aliveStoreNames;
                    return obj2.CompareTo((object)obj3, comp);
                }
                return 1;
            }
            if ((ClosedStoreInfo)obj != null)
            {
                return -1;
            }
            return 0;
        }

        /// <summary>
        /// Folds the fields into one int in reverse declaration order: Alive, then
        /// ClosedForSeconds, then Store. Each step adds a fixed constant to the field's hash plus
        /// the running value shifted left by 6 and right by 2. Starting from 0, the first step
        /// yields just the constant plus the hash of Alive.
        /// </summary>
        public int GetHashCode(IEqualityComparer comp)
        {
            if (this != null)
            {
                int num = 0;
                num = -1640531527 + (this.aliveStoreNames.GetHashCode(comp) + ((num << 6) + (num >> 2)));
                num = -1640531527 + (LanguagePrimitives.HashCompare.GenericHashWithComparerIntrinsic<double>(comp, closedSeconds) + ((num << 6) + (num >> 2)));
                // A null Store contributes 0. The string's own GetHashCode is used here, so comp
                // does not reach this field.
                num = -1640531527 + ((storeName?.GetHashCode() ?? 0) + ((num << 6) + (num >> 2)));
                return num;
            }
            return 0;
        }

        /// <summary>
        /// Routes through the comparer overload with F#'s generic equality comparer.
        /// </summary>
        public sealed override int GetHashCode()
        {
            return this.GetHashCode(LanguagePrimitives.GenericEqualityComparer);
        }

        /// <summary>
        /// Compares fields in order and stops at the first mismatch. ClosedForSeconds is tested
        /// with ==, so under this overload a NaN closing time is never equal, not even to itself.
        /// </summary>
        public bool Equals(ClosedStoreInfo obj, IEqualityComparer comp)
        {
            if (this != null)
            {
                ClosedStoreInfo closedStoreInfo = obj;
                if (closedStoreInfo != null)
                {
                    if (string.Equals(this.storeName, closedStoreInfo.storeName))
                    {
                        if (closedSeconds == closedStoreInfo.closedSeconds)
                        {
                            FSharpList<string> obj2 = this.aliveStoreNames;
                            FSharpList<string> obj3 = closedStoreInfo.aliveStoreNames;
                            return obj2.Equals((object)obj3, comp);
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
        /// Returns false, without throwing, for null or for any object that is not a
        /// ClosedStoreInfo.
        /// </summary>
        public bool Equals(object obj, IEqualityComparer comp)
        {
            ClosedStoreInfo x = this;
            ClosedStoreInfo closedStoreInfo = obj as ClosedStoreInfo;
            if (closedStoreInfo != null)
            {
                return x.Equals(closedStoreInfo, comp);
            }
            return false;
        }

        /// <summary>
        /// Checks the same fields in the same order as the comparer overload. Here, however, two
        /// NaN closing times count as equal, so a record holding NaN equals itself.
        /// </summary>
        public bool Equals(ClosedStoreInfo obj)
        {
            if (this != null)
            {
                ClosedStoreInfo closedStoreInfo = obj;
                if (closedStoreInfo != null)
                {
                    if (string.Equals(this.storeName, closedStoreInfo.storeName))
                    {
                        double num = closedSeconds;
                        double num2 = closedStoreInfo.closedSeconds;
                        // num != num is true only for NaN. NaN against NaN gives true, NaN against
                        // 1.0 gives false, and 2.0 against 2.0 passes through the first test.
                        bool num3 = num == num2 || (num != num && num2 != num2);
                        if (num3)
                        {
                            // The lists are equal when they have the same length and equal names
                            // in the same positions.
                            return LanguagePrimitives.HashCompare.GenericEqualityERIntrinsic<FSharpList<string>>(this.aliveStoreNames, closedStoreInfo.aliveStoreNames);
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
        /// The type test runs first, so null or a foreign type yields false instead of a cast
        /// error.
        /// </summary>
        public sealed override bool Equals(object obj)
        {
            ClosedStoreInfo x = obj as ClosedStoreInfo;
            if (x != null)
            {
                return this.Equals(x);
            }
            return false;
        }
    }

    /// <summary>
    /// Wraps a list of ClosedStoreInfo records. All equality, hashing and ordering go through that
    /// list, so two results match only when their lists hold matching records in the same order.
    /// </summary>
    [Serializable]
    [CompilationMapping(SourceConstructFlags.RecordType)]
    public sealed class ClosedStoresResult : IEquatable<ClosedStoresResult>, IStructuralEquatable, IComparable<ClosedStoresResult>, IComparable, IStructuralComparable
    {
        /// <summary>
        /// Entry order is significant: the same records in a different order compare unequal.
        /// </summary>
        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        internal readonly FSharpList<ClosedStoreInfo> survivorStores;

        [DynamicDependency(DynamicallyAccessedMemberTypes.PublicFields | DynamicallyAccessedMemberTypes.NonPublicFields | DynamicallyAccessedMemberTypes.PublicProperties | DynamicallyAccessedMemberTypes.NonPublicProperties, typeof(ClosedStoresResult))]
        public ClosedStoresResult(FSharpList<ClosedStoreInfo> survivors)
        {
            // Stores the list as given. An empty list is accepted and represents a result with no
            // entries.
            this.survivorStores = survivors;
        }

        [CompilationMapping(SourceConstructFlags.Field, 0)]
        public FSharpList<ClosedStoreInfo> Survivors
        {
            [DebuggerNonUserCode]
            get
            {
                return this.survivorStores;
            }
        }

        public override string ToString()
        {
            return ExtraTopLevelOperators.PrintFormatToString<FSharpFunc<ClosedStoresResult, string>>(new PrintfFormat<FSharpFunc<ClosedStoresResult, string>, Unit, string, string, ClosedStoresResult>("%+A")).Invoke(this);
        }

        /// <summary>
        /// With a single field, the ordering is the list ordering: records are compared pairwise
        /// from the head using each ClosedStoreInfo's comparison, and a shorter prefix sorts first.
        /// </summary>
        public int CompareTo(ClosedStoresResult obj)
        {
            if (this != null)
            {
                ClosedStoresResult obj2 = obj;
                if (obj2 != null)
                {
                    IComparer genericComparer = LanguagePrimitives.GenericComparer;
                    FSharpList<ClosedStoreInfo> obj3 = this.survivorStores;
                    FSharpList<ClosedStoreInfo> obj4 = obj2.survivorStores;
                    return obj3.CompareTo((object)obj4, genericComparer);
                }
                return 1;
            }
            if (obj != null)
            {
                return -1;
            }
            return 0;
        }

        public int CompareTo(object obj)
        {
            return this.CompareTo((ClosedStoresResult)obj);
        }

        /// <summary>
        /// Follows the typed overload but hands the caller's comparer to the list comparison.
        /// </summary>
        public int CompareTo(object obj, IComparer comp)
        {
            ClosedStoresResult closedStoresResult = (ClosedStoresResult)obj;
            if (this != null)
            {
                ClosedStoresResult closedStoresResult2 = (ClosedStoresResult)obj;
                if (closedStoresResult2 != null)
                {
                    FSharpList<ClosedStoreInfo> obj2 = this.survivorStores;
                    FSharpList<ClosedStoreInfo> obj3 = closedStoresResult.survivorStores;
                    return obj2.CompareTo((object)obj3, comp);
                }
                return 1;
            }
            if ((ClosedStoresResult)obj != null)
            {
                return -1;
            }
            return 0;
        }

        /// <summary>
        /// The running value is still 0 when the shifts are applied, so the hash is just the
        /// constant plus the list's hash.
        /// </summary>
        public int GetHashCode(IEqualityComparer comp)
        {
            if (this != null)
            {
                int num = 0;
                num = -1640531527 + (this.survivorStores.GetHashCode(comp) + ((num << 6) + (num >> 2)));
                return num;
            }
            return 0;
        }

        public sealed override int GetHashCode()
        {
            return this.GetHashCode(LanguagePrimitives.GenericEqualityComparer);
        }

        /// <summary>
        /// Compares the two lists with the caller's comparer once both sides are non-null.
        /// </summary>
        public bool Equals(ClosedStoresResult obj, IEqualityComparer comp)
        {
            if (this != null)
            {
                ClosedStoresResult closedStoresResult = obj;
                if (closedStoresResult != null)
                {
                    FSharpList<ClosedStoreInfo> obj2 = this.survivorStores;
                    FSharpList<ClosedStoreInfo> obj3 = closedStoresResult.survivorStores;
                    return obj2.Equals((object)obj3, comp);
                }
                return false;
            }
            return obj == null;
        }

        public bool Equals(object obj, IEqualityComparer comp)
        {
            ClosedStoresResult x = this;
            ClosedStoresResult closedStoresResult = obj as ClosedStoresResult;
            if (closedStoresResult != null)
            {
                return x.Equals(closedStoresResult, comp);
            }
            return false;
        }

        /// <summary>
        /// Delegates to F# equality on the list, which compares lengths and then the records
        /// pairwise.
        /// </summary>
        public bool Equals(ClosedStoresResult obj)
        {
            if (this != null)
            {
                ClosedStoresResult closedStoresResult = obj;
                if (closedStoresResult != null)
                {
                    return LanguagePrimitives.HashCompare.GenericEqualityERIntrinsic<FSharpList<ClosedStoreInfo>>(this.survivorStores, closedStoresResult.survivorStores);
                }
                return false;
            }
            return obj == null;
        }

        public sealed override bool Equals(object obj)
        {
            ClosedStoresResult x = obj as ClosedStoresResult;
            if (x != null)
            {
                return this.Equals(x);
            }
            return false;
        }
    }
}
