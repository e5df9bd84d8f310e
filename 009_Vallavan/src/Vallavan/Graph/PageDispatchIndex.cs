/*
 * Holds one immutable lookup table per kind of page trigger, each mapping a key to an Int64 value:
 * seven tables keyed by int, four keyed by DeclarationNameDispatchKey, one keyed by PageEvent and
 * one keyed by PageFieldEvent. The constructor is the only place the tables are set, and the
 * read-only properties hand back the same FrozenDictionary instances. Equality is structural: both
 * typed Equals overloads compare a leading group of tables inline, stop at the first mismatch, and
 * pass the rest of the decision to DispatchIndexOperations, which also computes the hash. The
 * object overloads only narrow the argument to this type before calling the typed ones.
 */
using Microsoft.FSharp.Core;
using static Microsoft.FSharp.Core.LanguagePrimitives;
using static Microsoft.FSharp.Core.LanguagePrimitives.HashCompare;
using System;
using System.Collections;
using System.Collections.Frozen;
using System.Diagnostics;
using System.Diagnostics.CodeAnalysis;
using Support;

namespace Vallavan.Graph
{
    /// <summary>
    /// Marked as an F# record type, so F# reflection and the "%+A" formatter in ToString treat the
    /// properties as record fields, in the order given by their CompilationMapping sequence
    /// numbers.
    /// </summary>
    [Serializable]
    [CompilationMapping(SourceConstructFlags.RecordType)]
    public sealed class PageDispatchIndex : IEquatable<PageDispatchIndex>, IStructuralEquatable
    {
        /// <summary>
        /// Backing store for Run, hidden from the debugger view so each table shows once, through
        /// its property; every other map field follows the same pattern.
        /// </summary>
        [field: DebuggerBrowsable(DebuggerBrowsableState.Never)]
        internal FrozenDictionary<int, Int64> runMap;

        /// <summary>
        /// Sequence number 0 is this field's position in the record; the numbers 0 to 12 run in the
        /// same order as the constructor parameters, so adding or reordering a table means
        /// renumbering these and updating the constructor together.
        /// </summary>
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
        internal FrozenDictionary<int, Int64> closePageMap;

        [CompilationMapping(SourceConstructFlags.Field, 1)]
        public FrozenDictionary<int, Int64> ClosePage
        {
            [DebuggerNonUserCode]
            get
            {
                return this.closePageMap;
            }
        }

        [field: DebuggerBrowsable(DebuggerBrowsableState.Never)]
        internal FrozenDictionary<int, Int64> insertRecordMap;

        [CompilationMapping(SourceConstructFlags.Field, 2)]
        public FrozenDictionary<int, Int64> InsertRecord
        {
            [DebuggerNonUserCode]
            get
            {
                return this.insertRecordMap;
            }
        }

        [field: DebuggerBrowsable(DebuggerBrowsableState.Never)]
        internal FrozenDictionary<int, Int64> modifyRecordMap;

        [CompilationMapping(SourceConstructFlags.Field, 3)]
        public FrozenDictionary<int, Int64> ModifyRecord
        {
            [DebuggerNonUserCode]
            get
            {
                return this.modifyRecordMap;
            }
        }

        [field: DebuggerBrowsable(DebuggerBrowsableState.Never)]
        internal FrozenDictionary<int, Int64> deleteRecordMap;

        [CompilationMapping(SourceConstructFlags.Field, 4)]
        public FrozenDictionary<int, Int64> DeleteRecord
        {
            [DebuggerNonUserCode]
            get
            {
                return this.deleteRecordMap;
            }
        }

        [field: DebuggerBrowsable(DebuggerBrowsableState.Never)]
        internal FrozenDictionary<int, Int64> newRecordMap;

        [CompilationMapping(SourceConstructFlags.Field, 5)]
        public FrozenDictionary<int, Int64> NewRecord
        {
            [DebuggerNonUserCode]
            get
            {
                return this.newRecordMap;
            }
        }

        [field: DebuggerBrowsable(DebuggerBrowsableState.Never)]
        internal FrozenDictionary<int, Int64> afterGetRecordMap;

        [CompilationMapping(SourceConstructFlags.Field, 6)]
        public FrozenDictionary<int, Int64> AfterGetRecord
        {
            [DebuggerNonUserCode]
            get
            {
                return this.afterGetRecordMap;
            }
        }

        /// <summary>
        /// From here four tables are keyed by DeclarationNameDispatchKey rather than int, so a
        /// lookup hits only when that key type's own equality and hash match.
        /// </summary>
        [field: DebuggerBrowsable(DebuggerBrowsableState.Never)]
        internal FrozenDictionary<DeclarationNameDispatchKey, Int64> fieldLookupMap;

        [CompilationMapping(SourceConstructFlags.Field, 7)]
        public FrozenDictionary<DeclarationNameDispatchKey, Int64> FieldLookup
        {
            [DebuggerNonUserCode]
            get
            {
                return this.fieldLookupMap;
            }
        }

        [field: DebuggerBrowsable(DebuggerBrowsableState.Never)]
        internal FrozenDictionary<DeclarationNameDispatchKey, Int64> fieldDrillDownMap;

        [CompilationMapping(SourceConstructFlags.Field, 8)]
        public FrozenDictionary<DeclarationNameDispatchKey, Int64> FieldDrillDown
        {
            [DebuggerNonUserCode]
            get
            {
                return this.fieldDrillDownMap;
            }
        }

        [field: DebuggerBrowsable(DebuggerBrowsableState.Never)]
        internal FrozenDictionary<DeclarationNameDispatchKey, Int64> fieldValidationMap;

        [CompilationMapping(SourceConstructFlags.Field, 9)]
        public FrozenDictionary<DeclarationNameDispatchKey, Int64> FieldValidation
        {
            [DebuggerNonUserCode]
            get
            {
                return this.fieldValidationMap;
            }
        }

        [field: DebuggerBrowsable(DebuggerBrowsableState.Never)]
        internal FrozenDictionary<DeclarationNameDispatchKey, Int64> actionMap;

        [CompilationMapping(SourceConstructFlags.Field, 10)]
        public FrozenDictionary<DeclarationNameDispatchKey, Int64> Action
        {
            [DebuggerNonUserCode]
            get
            {
                return this.actionMap;
            }
        }

        /// <summary>
        /// The last two tables are keyed by PageEvent and PageFieldEvent; as with the other keys,
        /// their equality and hash decide both whether a lookup finds an entry and how whole
        /// indexes compare.
        /// </summary>
        [field: DebuggerBrowsable(DebuggerBrowsableState.Never)]
        internal FrozenDictionary<PageEvent, Int64> eventMap;

        [CompilationMapping(SourceConstructFlags.Field, 11)]
        public FrozenDictionary<PageEvent, Int64> Event
        {
            [DebuggerNonUserCode]
            get
            {
                return this.eventMap;
            }
        }

        [field: DebuggerBrowsable(DebuggerBrowsableState.Never)]
        internal FrozenDictionary<PageFieldEvent, Int64> fieldEventMap;

        [CompilationMapping(SourceConstructFlags.Field, 12)]
        public FrozenDictionary<PageFieldEvent, Int64> FieldEvent
        {
            [DebuggerNonUserCode]
            get
            {
                return this.fieldEventMap;
            }
        }

        /// <summary>
        /// DynamicDependency tells the trimmer to keep all public and non-public fields and
        /// properties of this type whenever the constructor is kept, so reflection-based formatting
        /// such as ToString can still reach them.
        /// </summary>
        [DynamicDependency(DynamicallyAccessedMemberTypes.PublicFields | DynamicallyAccessedMemberTypes.NonPublicFields | DynamicallyAccessedMemberTypes.PublicProperties | DynamicallyAccessedMemberTypes.NonPublicProperties, typeof(PageDispatchIndex))]
        public PageDispatchIndex(FrozenDictionary<int, Int64> run, FrozenDictionary<int, Int64> closePage, FrozenDictionary<int, Int64> insertRecord, FrozenDictionary<int, Int64> modifyRecord, FrozenDictionary<int, Int64> deleteRecord, FrozenDictionary<int, Int64> newRecord, FrozenDictionary<int, Int64> afterGetRecord, FrozenDictionary<DeclarationNameDispatchKey, Int64> fieldLookup, FrozenDictionary<DeclarationNameDispatchKey, Int64> fieldDrillDown, FrozenDictionary<DeclarationNameDispatchKey, Int64> fieldValidation, FrozenDictionary<DeclarationNameDispatchKey, Int64> action, FrozenDictionary<PageEvent, Int64> @event, FrozenDictionary<PageFieldEvent, Int64> fieldEvent)
        {
            // Each argument is stored as passed, with no null check and no copy, so the index
            // shares the caller's FrozenDictionary instances; those are read-only, so sharing them
            // does not let either side change the entries the other sees.
            this.runMap = run;
            this.closePageMap = closePage;
            this.insertRecordMap = insertRecord;
            this.modifyRecordMap = modifyRecord;
            this.deleteRecordMap = deleteRecord;
            this.newRecordMap = newRecord;
            this.afterGetRecordMap = afterGetRecord;
            this.fieldLookupMap = fieldLookup;
            this.fieldDrillDownMap = fieldDrillDown;
            this.fieldValidationMap = fieldValidation;
            this.actionMap = action;
            this.eventMap = @event;
            this.fieldEventMap = fieldEvent;
        }

        public override string ToString()
        {
            // Formats through F#'s "%+A" structured printer, which walks the record fields by
            // reflection; a new format object is built on every call.
            return ExtraTopLevelOperators.PrintFormatToString<FSharpFunc<PageDispatchIndex, string>>(new PrintfFormat<FSharpFunc<PageDispatchIndex, string>, Unit, string, string, PageDispatchIndex>
                ("%+A")).Invoke(this);
        }

        /// <summary>
        /// Hashes with the given comparer by handing the whole instance to
        /// DispatchIndexOperations.HashPageDispatchIndex; any change to which tables Equals
        /// compares has to keep this hash consistent, because equal instances must hash equally.
        /// </summary>
        public Int32 GetHashCode(IEqualityComparer comp)
        {
            if ((this) != null)
            {
                return DispatchIndexOperations.HashPageDispatchIndex(comp, this, null);
            }
            else
            {
                return 0;
            }
        }

        public sealed override Int32 GetHashCode()
        {
            // Uses F#'s GenericEqualityComparer, so the parameterless hash matches
            // GetHashCode(comp) whenever callers pass that same comparer.
            return this.GetHashCode(LanguagePrimitives.GenericEqualityComparer);
        }

        /// <summary>
        /// Compares using a caller-supplied comparer: run, closePage, insertRecord, modifyRecord
        /// and deleteRecord are checked here in that order. The first unequal pair returns false at
        /// once, and only when all five match does DispatchIndexOperations.PageDispatchIndexEquals
        /// decide the result. A null obj gives false.
        /// </summary>
        public Boolean Equals(PageDispatchIndex obj, IEqualityComparer comp)
        {
            if ((this) != null)
            {
                if ((obj) != null)
                {
                    if (HashCompare.GenericEqualityWithComparerIntrinsic<FrozenDictionary<int, Int64>>(comp, this.runMap, obj.runMap))
                    {
                        if (HashCompare.GenericEqualityWithComparerIntrinsic<FrozenDictionary<int, Int64>>(comp, this.closePageMap, obj.closePageMap))
                        {
                            if (HashCompare.GenericEqualityWithComparerIntrinsic<FrozenDictionary<int, Int64>>(comp, this.insertRecordMap, obj.insertRecordMap))
                            {
                                if (HashCompare.GenericEqualityWithComparerIntrinsic<FrozenDictionary<int, Int64>>(comp, this.modifyRecordMap, obj.modifyRecordMap))
                                {
                                    if (HashCompare.GenericEqualityWithComparerIntrinsic<FrozenDictionary<int, Int64>>(comp, this.deleteRecordMap, obj.deleteRecordMap))
                                    {
                                        // Reached only after the five leading tables matched; the
                                        // value of this call is the final answer.
                                        return DispatchIndexOperations.PageDispatchIndexEquals(this, obj, comp, null);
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
        /// Accepts any object for IStructuralEquatable; anything that is not a PageDispatchIndex,
        /// null included, compares unequal without consulting the comparer.
        /// </summary>
        public Boolean Equals(Object obj, IEqualityComparer comp)
        {
            switch (obj)
            {
                case PageDispatchIndex y:
                    return this.Equals(y, comp);
                default:
                    return false;
            }
        }

        /// <summary>
        /// IEquatable path: checks only run, closePage and insertRecord inline, in that order, then
        /// leaves the result to DispatchIndexOperations.PageDispatchIndexEqualsDefault. It compares
        /// with GenericEqualityERIntrinsic instead of a passed comparer, so its rules are fixed
        /// rather than chosen by the caller.
        /// </summary>
        public Boolean Equals(PageDispatchIndex obj)
        {
            if ((this) != null)
            {
                if ((obj) != null)
                {
                    if (GenericEqualityERIntrinsic(this.runMap, obj.runMap))
                    {
                        if (GenericEqualityERIntrinsic(this.closePageMap, obj.closePageMap))
                        {
                            if (GenericEqualityERIntrinsic(this.insertRecordMap, obj.insertRecordMap))
                            {
                                return DispatchIndexOperations.PageDispatchIndexEqualsDefault(this, obj, null);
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
        /// Overrides object equality by narrowing to PageDispatchIndex and reusing the typed
        /// overload; null or any other type returns false.
        /// </summary>
        public sealed override Boolean Equals(Object obj)
        {
            switch (obj)
            {
                case PageDispatchIndex y:
                    return this.Equals(y);
                default:
                    return false;
            }
        }
    }

}
