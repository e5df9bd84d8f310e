/*
 * Holds four immutable lookup tables for a report, each mapping a key to an Int64 value: three are
 * keyed by int and one by DeclarationNameDispatchKey. Values are set once in the constructor and
 * read back through properties. Unlike the page index, equality and hashing here are computed
 * entirely inline over all four tables, so the typed Equals, the comparer-based Equals and
 * GetHashCode(comp) must keep covering the same fields.
 */
using Microsoft.FSharp.Core;
using static Microsoft.FSharp.Core.LanguagePrimitives;
using static Microsoft.FSharp.Core.LanguagePrimitives.HashCompare;
using System;
using System.Collections;
using System.Collections.Frozen;
using System.Diagnostics;
using System.Diagnostics.CodeAnalysis;

namespace Vallavan.Graph
{
    /// <summary>
    /// F# record marker; the CompilationMapping sequence numbers 0 to 3 on the properties fix the
    /// field order used by reflection and "%+A" formatting, matching the constructor parameter
    /// order.
    /// </summary>
    [Serializable]
    [CompilationMapping(SourceConstructFlags.RecordType)]
    public sealed class ReportDispatchIndex : IEquatable<ReportDispatchIndex>, IStructuralEquatable
    {
        [field: DebuggerBrowsable(DebuggerBrowsableState.Never)]
        internal FrozenDictionary<int, Int64> runMap;

        [CompilationMapping(SourceConstructFlags.Field, 0)]
        public FrozenDictionary<int, Int64> Run
        {
            [DebuggerNonUserCode]
            get
            {
                return this.runMap;
            }
        }

        [field: DebuggerBrowsable(DebuggerBrowsableState.Never)]
        internal FrozenDictionary<int, Int64> requestPageMap;

        [CompilationMapping(SourceConstructFlags.Field, 1)]
        public FrozenDictionary<int, Int64> RequestPage
        {
            [DebuggerNonUserCode]
            get
            {
                return this.requestPageMap;
            }
        }

        [field: DebuggerBrowsable(DebuggerBrowsableState.Never)]
        internal FrozenDictionary<int, Int64> executeMap;

        [CompilationMapping(SourceConstructFlags.Field, 2)]
        public FrozenDictionary<int, Int64> Execute
        {
            [DebuggerNonUserCode]
            get
            {
                return this.executeMap;
            }
        }

        /// <summary>
        /// The only table keyed by DeclarationNameDispatchKey; whether a lookup hits depends on
        /// that key type's equality and hash.
        /// </summary>
        [field: DebuggerBrowsable(DebuggerBrowsableState.Never)]
        internal FrozenDictionary<DeclarationNameDispatchKey, Int64> dataItemMap;

        [CompilationMapping(SourceConstructFlags.Field, 3)]
        public FrozenDictionary<DeclarationNameDispatchKey, Int64> DataItem
        {
            [DebuggerNonUserCode]
            get
            {
                return this.dataItemMap;
            }
        }

        /// <summary>
        /// Keeps this type's fields and properties from being trimmed while the constructor is
        /// kept, so reflection-based formatting still reaches them.
        /// </summary>
        [DynamicDependency(DynamicallyAccessedMemberTypes.PublicFields | DynamicallyAccessedMemberTypes.NonPublicFields | DynamicallyAccessedMemberTypes.PublicProperties | DynamicallyAccessedMemberTypes.NonPublicProperties, typeof(ReportDispatchIndex))]
        public ReportDispatchIndex(FrozenDictionary<int, Int64> run, FrozenDictionary<int, Int64> requestPage, FrozenDictionary<int, Int64> execute, FrozenDictionary<DeclarationNameDispatchKey, Int64> dataItem)
        {
            // Stores the four arguments as passed, with no null checks or copies.
            this.runMap = run;
            this.requestPageMap = requestPage;
            this.executeMap = execute;
            this.dataItemMap = dataItem;
        }

        public override string ToString()
        {
            return ExtraTopLevelOperators.PrintFormatToString<FSharpFunc<ReportDispatchIndex, string>>(new PrintfFormat<FSharpFunc<ReportDispatchIndex, string>, Unit, string, string, ReportDispatchIndex>
                ("%+A")).Invoke(this);
        }

        /// <summary>
        /// Folds the four table hashes into one int, starting from 0 and working from the last
        /// field back to the first: dataItem, execute, requestPage, run. Each step adds the table
        /// hash plus num shifted left by 6 and right by 2 to the constant -1640531527, so order
        /// matters and swapping two tables' contents changes the result. The arithmetic wraps on
        /// overflow in the default unchecked context.
        /// </summary>
        public Int32 GetHashCode(IEqualityComparer comp)
        {
            if ((this) != null)
            {
                Int32 num = 0;
                // Example: with num at 0 and a dataItem hash of 5, num becomes -1640531527 + (5 +
                // 0 + 0) = -1640531522, which then feeds the shifts in the next step; the right
                // shift on a signed int fills in sign bits.
                num = -1640531527 + (HashCompare.GenericHashWithComparerIntrinsic<FrozenDictionary<DeclarationNameDispatchKey, Int64>>(comp, this.dataItemMap) + (num << 6) + (num >> 2));
                num = -1640531527 + (HashCompare.GenericHashWithComparerIntrinsic<FrozenDictionary<int, Int64>>(comp, this.executeMap) + (num << 6) + (num >> 2));
                num = -1640531527 + (HashCompare.GenericHashWithComparerIntrinsic<FrozenDictionary<int, Int64>>(comp, this.requestPageMap) + (num << 6) + (num >> 2));
                num = -1640531527 + (HashCompare.GenericHashWithComparerIntrinsic<FrozenDictionary<int, Int64>>(comp, this.runMap) + (num << 6) + (num >> 2));
                return num;
            }
            else
            {
                return 0;
            }
        }

        public sealed override Int32 GetHashCode()
        {
            // Uses F#'s GenericEqualityComparer, so this matches GetHashCode(comp) when that
            // comparer is given.
            return this.GetHashCode(LanguagePrimitives.GenericEqualityComparer);
        }

        /// <summary>
        /// Compares run, requestPage, execute and dataItem in that order with the supplied comparer
        /// and returns false at the first mismatch; the last comparison's result is returned
        /// directly. A null obj gives false.
        /// </summary>
        public Boolean Equals(ReportDispatchIndex obj, IEqualityComparer comp)
        {
            if ((this) != null)
            {
                if ((obj) != null)
                {
                    if (HashCompare.GenericEqualityWithComparerIntrinsic<FrozenDictionary<int, Int64>>(comp, this.runMap, obj.runMap))
                    {
                        if (HashCompare.GenericEqualityWithComparerIntrinsic<FrozenDictionary<int, Int64>>(comp, this.requestPageMap, obj.requestPageMap))
                        {
                            if (HashCompare.GenericEqualityWithComparerIntrinsic<FrozenDictionary<int, Int64>>(comp, this.executeMap, obj.executeMap))
                            {
                                return HashCompare.GenericEqualityWithComparerIntrinsic<FrozenDictionary<DeclarationNameDispatchKey, Int64>>(comp, this.dataItemMap, obj.dataItemMap);
                            }
                            else
                            {
                                return false;
                            }
                        }
                        else
                        {
                            return false;
                        }
                    }
                    else
                    {
                        return false;
                    }
                }
                else
                {
                    return false;
                }
            }
            else
            {
                return obj == null;
            }
        }

        /// <summary>
        /// Any argument that is not a ReportDispatchIndex, null included, is unequal without using
        /// the comparer.
        /// </summary>
        public Boolean Equals(Object obj, IEqualityComparer comp)
        {
            switch (obj)
            {
                case ReportDispatchIndex y:
                    return this.Equals(y, comp);
                default:
                    return false;
            }
        }

        /// <summary>
        /// Checks the same four tables in the same order as the comparer overload, but uses
        /// GenericEqualityERIntrinsic instead of a supplied comparer.
        /// </summary>
        public Boolean Equals(ReportDispatchIndex obj)
        {
            if ((this) != null)
            {
                if ((obj) != null)
                {
                    if (GenericEqualityERIntrinsic(this.runMap, obj.runMap))
                    {
                        if (GenericEqualityERIntrinsic(this.requestPageMap, obj.requestPageMap))
                        {
                            if (GenericEqualityERIntrinsic(this.executeMap, obj.executeMap))
                            {
                                return GenericEqualityERIntrinsic(this.dataItemMap, obj.dataItemMap);
                            }
                            else
                            {
                                return false;
                            }
                        }
                        else
                        {
                            return false;
                        }
                    }
                    else
                    {
                        return false;
                    }
                }
                else
                {
                    return false;
                }
            }
            else
            {
                return obj == null;
            }
        }

        /// <summary>
        /// Narrows to ReportDispatchIndex and reuses the typed overload; null or any other type
        /// gives false.
        /// </summary>
        public sealed override Boolean Equals(Object obj)
        {
            switch (obj)
            {
                case ReportDispatchIndex y:
                    return this.Equals(y);
                default:
                    return false;
            }
        }
    }

}
