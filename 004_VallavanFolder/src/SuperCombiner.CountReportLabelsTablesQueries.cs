/*
 * Supplies the integer callbacks that a fold over report, label, table, key, field and query
 * syntax trees plugs in so that each node yields a number. Each callback adds up the ResultValue
 * of the child Folded accumulators it is handed; leaf cases, and thunks taking unit, return 0, and
 * positions are accepted but never read. The multi-argument classes derive from FSharp.Core's
 * OptimizedClosures.FSharpFunc, so a caller can pass every argument in one Invoke instead of
 * applying them one by one. Most classes capture no state and expose one shared static instance.
 * The three factory classes instead return a new closure that still waits for the node's
 * positions.
 */
using System;
using System.Collections.Immutable;
using Microsoft.FSharp.Collections;
using Microsoft.FSharp.Core;
using Vallavan.Syntax;

namespace Vallavan.Folder
{
    public static partial class SuperCombiner
    {
        /// <summary>
        /// Reduces a node that wraps one report label to that label's already folded value, so the
        /// node adds nothing of its own; for example an rlacc whose ResultValue is 3 gives 3.
        /// </summary>
        [Serializable]
        internal sealed class ReportLabelCountSelector : OptimizedClosures.FSharpFunc<Unit, Folded<ReportLabel, int>, ImmutableArray<Position>, int>
        {
            internal ReportLabelCountSelector()
            {
            }

            /// <summary>
            /// ctx is the unit value every callback here receives and ignores, and p is the node's
            /// position array, which does not affect the result.
            /// </summary>
            public override int Invoke(Unit ctx, Folded<ReportLabel, int> rlacc, ImmutableArray<Position> p)
            {
                return rlacc.ResultValue;
            }

            /// <summary>
            /// The class holds no fields, so one shared instance can serve every call; callers
            /// reference it here rather than constructing a new one.
            /// </summary>
            internal static readonly ReportLabelCountSelector ReportLabelCountSelectorInstance = new ReportLabelCountSelector();
        }

        /// <summary>
        /// Takes unit and returns 0, giving the fold a zero value without having to build an int
        /// directly.
        /// </summary>
        [Serializable]
        internal sealed class ZeroCountThunk : FSharpFunc<Unit, int>
        {
            internal ZeroCountThunk()
            {
            }

            public override int Invoke(Unit ctx)
            {
                return 0;
            }

            internal static readonly ZeroCountThunk ZeroCountThunkInstance = new ZeroCountThunk();
        }

        /// <summary>
        /// Combines two report label accumulators by integer addition, so the result is order
        /// independent: 2 and 5 give 7, as do 5 and 2.
        /// </summary>
        [Serializable]
        internal sealed class ReportLabelCountSum : OptimizedClosures.FSharpFunc<Unit, Folded<ReportLabel, int>, Folded<ReportLabel, int>, int>
        {
            internal ReportLabelCountSum()
            {
            }

            public override int Invoke(Unit ctx, Folded<ReportLabel, int> rl1acc, Folded<ReportLabel, int> rl2acc)
            {
                // Plain int addition; a total beyond int.MaxValue behaves as the build's checked
                // or unchecked setting decides.
                return rl1acc.ResultValue + rl2acc.ResultValue;
            }

            internal static readonly ReportLabelCountSum ReportLabelCountSumInstance = new ReportLabelCountSum();
        }

        /// <summary>
        /// Leaf callback for a label: the identifier, the string, the optional attributes and the
        /// positions are all ignored, so a label counts 0 whether attributesOpt is None or Some.
        /// </summary>
        [Serializable]
        internal sealed class ZeroLabelFolder : OptimizedClosures.FSharpFunc<Unit, Identifier, string, FSharpOption<LabelAttributes>, ImmutableArray<Position>, int>
        {
            internal ZeroLabelFolder()
            {
            }

            public override int Invoke(Unit ctx, Identifier lid, string str, FSharpOption<LabelAttributes> attributesOpt, ImmutableArray<Position> p)
            {
                return 0;
            }

            internal static readonly ZeroLabelFolder ZeroLabelFolderInstance = new ZeroLabelFolder();
        }

        /// <summary>
        /// Leaf callback for an identifier with a list of identifier-equals-string pairs; it
        /// returns 0 whatever the list holds, so an empty list and a long one count the same.
        /// </summary>
        [Serializable]
        internal sealed class ZeroIdentifierListFolder : OptimizedClosures.FSharpFunc<Unit, Identifier, FSharpList<IdentifierEqualsString>, ImmutableArray<Position>, int>
        {
            internal ZeroIdentifierListFolder()
            {
            }

            public override int Invoke(Unit ctx, Identifier lid, FSharpList<IdentifierEqualsString> idss, ImmutableArray<Position> p)
            {
                return 0;
            }

            internal static readonly ZeroIdentifierListFolder ZeroIdentifierListFolderInstance = new ZeroIdentifierListFolder();
        }

        /// <summary>
        /// Adds the identifier's folded value to the report columns' folded value; with 0 for the
        /// identifier and 4 for the columns it yields 4.
        /// </summary>
        [Serializable]
        internal sealed class IdentifierColumnsCountSum : OptimizedClosures.FSharpFunc<Unit, Folded<Identifier, int>, Folded<ReportColumns, int>, int>
        {
            internal IdentifierColumnsCountSum()
            {
            }

            public override int Invoke(Unit ctx, Folded<Identifier, int> idacc, Folded<ReportColumns, int> rcacc)
            {
                return idacc.ResultValue + rcacc.ResultValue;
            }

            internal static readonly IdentifierColumnsCountSum IdentifierColumnsCountSumInstance = new IdentifierColumnsCountSum();
        }

        /// <summary>
        /// The Positioning argument is skipped, and only the identifier and data item accumulators
        /// are summed, so two nodes that differ only in positioning get equal results.
        /// </summary>
        [Serializable]
        internal sealed class PositionedIdentifierDataSum : OptimizedClosures.FSharpFunc<Unit, Positioning, Folded<Identifier, int>, Folded<ReportDataItems, int>, int>
        {
            internal PositionedIdentifierDataSum()
            {
            }

            public override int Invoke(Unit ctx, Positioning pos, Folded<Identifier, int> idacc, Folded<ReportDataItems, int> rdiacc)
            {
                return idacc.ResultValue + rdiacc.ResultValue;
            }

            internal static readonly PositionedIdentifierDataSum PositionedIdentifierDataSumInstance = new PositionedIdentifierDataSum();
        }

        /// <summary>
        /// Same identifier-plus-property addition as the three-argument variant below, but without
        /// a positions parameter, so it fits a node shape that carries none.
        /// </summary>
        [Serializable]
        internal sealed class IdentifierPropertySum2 : OptimizedClosures.FSharpFunc<Unit, Folded<Identifier, int>, Folded<Property, int>, int>
        {
            internal IdentifierPropertySum2()
            {
            }

            public override int Invoke(Unit ctx, Folded<Identifier, int> idacc, Folded<Property, int> pacc)
            {
                return idacc.ResultValue + pacc.ResultValue;
            }

            /// <summary>
            /// The field name has no trailing 2 even though the class does; code elsewhere has to
            /// use IdentifierPropertySumInstance.
            /// </summary>
            internal static readonly IdentifierPropertySum2 IdentifierPropertySumInstance = new IdentifierPropertySum2();
        }

        /// <summary>
        /// Another unit-to-0 thunk, kept as its own class and instance, so it can be handed to a
        /// different fold slot from the other zero thunks.
        /// </summary>
        [Serializable]
        internal sealed class ZeroValueThunk : FSharpFunc<Unit, int>
        {
            internal ZeroValueThunk()
            {
            }

            public override int Invoke(Unit ctx)
            {
                return 0;
            }

            internal static readonly ZeroValueThunk ZeroValueThunkInstance = new ZeroValueThunk();
        }

        /// <summary>
        /// Sums two data set change accumulators; 1 and 1 give 2.
        /// </summary>
        [Serializable]
        internal sealed class DataSetChangeSum : OptimizedClosures.FSharpFunc<Unit, Folded<DataSetChange, int>, Folded<DataSetChange, int>, int>
        {
            internal DataSetChangeSum()
            {
            }

            public override int Invoke(Unit ctx, Folded<DataSetChange, int> dsc1acc, Folded<DataSetChange, int> dsc2acc)
            {
                return dsc1acc.ResultValue + dsc2acc.ResultValue;
            }

            internal static readonly DataSetChangeSum DataSetChangeSumInstance = new DataSetChangeSum();
        }

        /// <summary>
        /// Passes through the concrete data set change's folded value and drops the positions, so
        /// the wrapper node counts exactly what its inner change counted.
        /// </summary>
        [Serializable]
        internal sealed class ConcreteDataSetChangeCount : OptimizedClosures.FSharpFunc<Unit, Folded<ConcreteDataSetChange, int>, ImmutableArray<Position>, int>
        {
            internal ConcreteDataSetChangeCount()
            {
            }

            public override int Invoke(Unit ctx, Folded<ConcreteDataSetChange, int> cdscacc, ImmutableArray<Position> pos)
            {
                return cdscacc.ResultValue;
            }

            internal static readonly ConcreteDataSetChangeCount ConcreteDataSetChangeCountInstance = new ConcreteDataSetChangeCount();
        }

        /// <summary>
        /// Unit-to-0 thunk with the same behaviour as ZeroCountThunk, exposed through its own
        /// singleton.
        /// </summary>
        [Serializable]
        internal sealed class ZeroIntThunk : FSharpFunc<Unit, int>
        {
            internal ZeroIntThunk()
            {
            }

            public override int Invoke(Unit ctx)
            {
                return 0;
            }

            internal static readonly ZeroIntThunk ZeroIntThunkInstance = new ZeroIntThunk();
        }

        /// <summary>
        /// Adds two key accumulators; a node with key values 2 and 3 gets 5.
        /// </summary>
        [Serializable]
        internal sealed class KeySum : OptimizedClosures.FSharpFunc<Unit, Folded<Key, int>, Folded<Key, int>, int>
        {
            internal KeySum()
            {
            }

            public override int Invoke(Unit ctx, Folded<Key, int> k1acc, Folded<Key, int> k2acc)
            {
                return k1acc.ResultValue + k2acc.ResultValue;
            }

            internal static readonly KeySum KeySumInstance = new KeySum();
        }

        /// <summary>
        /// Unlike the direct summers, this callback takes the node's flag, name, field list
        /// accumulator and property accumulator, and returns a function that still expects the
        /// positions. The count comes out only when that second Invoke runs.
        /// </summary>
        [Serializable]
        internal sealed class IdentifierPropertyClosureFactory : OptimizedClosures.FSharpFunc<Unit, bool, Identifier, Folded<FSharpList<Identifier>, int>, Folded<Property, int>, FSharpFunc<ImmutableArray<Position>, int>>
        {
            internal IdentifierPropertyClosureFactory()
            {
            }

            public override FSharpFunc<ImmutableArray<Position>, int> Invoke(Unit ctx, bool includeFlag, Identifier nameIdentifier, Folded<FSharpList<Identifier>, int> fieldsacc, Folded<Property, int> pacc)
            {
                // A fresh closure is allocated for each call because it captures per-node
                // arguments; it keeps a reference back to this factory in Owner.
                return new IdentifierPropertyClosure(this, ctx, includeFlag, nameIdentifier, fieldsacc, pacc);
            }

            internal static readonly IdentifierPropertyClosureFactory IdentifierPropertyClosureFactoryInstance = new IdentifierPropertyClosureFactory();
        }

        /// <summary>
        /// Holds the arguments captured by IdentifierPropertyClosureFactory until the positions
        /// arrive; the fields are public and set once in the constructor.
        /// </summary>
        [Serializable]
        internal sealed class IdentifierPropertyClosure : FSharpFunc<ImmutableArray<Position>, int>
        {
            public IdentifierPropertyClosureFactory Owner;
            public Unit ctx;
            public bool IncludeFlag;
            public Identifier NameIdentifier;
            public Folded<FSharpList<Identifier>, int> fieldsacc;
            public Folded<Property, int> pacc;

            internal IdentifierPropertyClosure(IdentifierPropertyClosureFactory owner, Unit ctx, bool includeFlag, Identifier nameIdentifier, Folded<FSharpList<Identifier>, int> fieldsacc, Folded<Property, int> pacc)
            {
                Owner = owner;
                this.ctx = ctx;
                IncludeFlag = includeFlag;
                NameIdentifier = nameIdentifier;
                this.fieldsacc = fieldsacc;
                this.pacc = pacc;
            }

            /// <summary>
            /// The result depends only on fieldsacc and pacc: with field list value 4 and property
            /// value 1 it returns 5 whether IncludeFlag is true or false and whatever
            /// NameIdentifier is.
            /// </summary>
            public override int Invoke(ImmutableArray<Position> p)
            {
                return fieldsacc.ResultValue + pacc.ResultValue;
            }
        }

        /// <summary>
        /// Returns the single key accumulator's value unchanged, ignoring positions; a kacc of 2
        /// gives 2.
        /// </summary>
        [Serializable]
        internal sealed class KeyCountSelector : OptimizedClosures.FSharpFunc<Unit, Folded<Key, int>, ImmutableArray<Position>, int>
        {
            internal KeyCountSelector()
            {
            }

            public override int Invoke(Unit ctx, Folded<Key, int> kacc, ImmutableArray<Position> p)
            {
                return kacc.ResultValue;
            }

            internal static readonly KeyCountSelector KeyCountSelectorInstance = new KeyCountSelector();
        }

        /// <summary>
        /// Adds two field accumulators, so folding a run of fields into pairs builds the total step
        /// by step, for example 1+1 then 2+1.
        /// </summary>
        [Serializable]
        internal sealed class FieldSum : OptimizedClosures.FSharpFunc<Unit, Folded<Field, int>, Folded<Field, int>, int>
        {
            internal FieldSum()
            {
            }

            public override int Invoke(Unit ctx, Folded<Field, int> f1acc, Folded<Field, int> f2acc)
            {
                return f1acc.ResultValue + f2acc.ResultValue;
            }

            internal static readonly FieldSum FieldSumInstance = new FieldSum();
        }

        /// <summary>
        /// The tuple fh with its int, Identifier and TypeDefinition is not read; only the type
        /// definition and property accumulators are added, so 3 and 2 give 5.
        /// </summary>
        [Serializable]
        internal sealed class TypeDefinitionPropertySum : OptimizedClosures.FSharpFunc<Unit, Tuple<int, Identifier, TypeDefinition>, Folded<TypeDefinition, int>, Folded<Property, int>, ImmutableArray<Position>, int>
        {
            internal TypeDefinitionPropertySum()
            {
            }

            public override int Invoke(Unit ctx, Tuple<int, Identifier, TypeDefinition> fh, Folded<TypeDefinition, int> tdacc, Folded<Property, int> pacc, ImmutableArray<Position> p)
            {
                return tdacc.ResultValue + pacc.ResultValue;
            }

            internal static readonly TypeDefinitionPropertySum TypeDefinitionPropertySumInstance = new TypeDefinitionPropertySum();
        }

        /// <summary>
        /// Leaf callback that maps any system field to 0.
        /// </summary>
        [Serializable]
        internal sealed class SystemFieldZero : OptimizedClosures.FSharpFunc<Unit, SystemField, int>
        {
            internal SystemFieldZero()
            {
            }

            public override int Invoke(Unit ctx, SystemField sf)
            {
                return 0;
            }

            internal static readonly SystemFieldZero SystemFieldZeroInstance = new SystemFieldZero();
        }

        /// <summary>
        /// Adds one system field's folded value to the folded value of a system field list; with 0
        /// and 6 the result is 6.
        /// </summary>
        [Serializable]
        internal sealed class SystemFieldListSum : OptimizedClosures.FSharpFunc<Unit, Folded<SystemField, int>, Folded<FSharpList<SystemField>, int>, int>
        {
            internal SystemFieldListSum()
            {
            }

            public override int Invoke(Unit ctx, Folded<SystemField, int> sfacc, Folded<FSharpList<SystemField>, int> sfsacc)
            {
                return sfacc.ResultValue + sfsacc.ResultValue;
            }

            internal static readonly SystemFieldListSum SystemFieldListSumInstance = new SystemFieldListSum();
        }

        /// <summary>
        /// Identifier-plus-property sum for nodes that also carry positions, which are ignored; 1
        /// and 2 give 3.
        /// </summary>
        [Serializable]
        internal sealed class IdentifierPropertyCount3 : OptimizedClosures.FSharpFunc<Unit, Folded<Identifier, int>, Folded<Property, int>, ImmutableArray<Position>, int>
        {
            internal IdentifierPropertyCount3()
            {
            }

            public override int Invoke(Unit ctx, Folded<Identifier, int> idacc, Folded<Property, int> pacc, ImmutableArray<Position> p)
            {
                return idacc.ResultValue + pacc.ResultValue;
            }

            internal static readonly IdentifierPropertyCount3 IdentifierPropertyCountInstance = new IdentifierPropertyCount3();
        }

        /// <summary>
        /// Passes a single field's folded value through unchanged and ignores the positions.
        /// </summary>
        [Serializable]
        internal sealed class FieldCountSelector : OptimizedClosures.FSharpFunc<Unit, Folded<Field, int>, ImmutableArray<Position>, int>
        {
            internal FieldCountSelector()
            {
            }

            public override int Invoke(Unit ctx, Folded<Field, int> facc, ImmutableArray<Position> p)
            {
                return facc.ResultValue;
            }

            internal static readonly FieldCountSelector FieldCountSelectorInstance = new FieldCountSelector();
        }

        /// <summary>
        /// Unit-to-0 thunk, its own type and shared instance like the other zero thunks.
        /// </summary>
        [Serializable]
        internal sealed class ZeroFieldCountThunk : FSharpFunc<Unit, int>
        {
            internal ZeroFieldCountThunk()
            {
            }

            public override int Invoke(Unit ctx)
            {
                return 0;
            }

            internal static readonly ZeroFieldCountThunk ZeroFieldCountThunkInstance = new ZeroFieldCountThunk();
        }

        /// <summary>
        /// Adds two field group accumulators; 4 and 0 give 4.
        /// </summary>
        [Serializable]
        internal sealed class FieldGroupSum : OptimizedClosures.FSharpFunc<Unit, Folded<FieldGroup, int>, Folded<FieldGroup, int>, int>
        {
            internal FieldGroupSum()
            {
            }

            public override int Invoke(Unit ctx, Folded<FieldGroup, int> fg1acc, Folded<FieldGroup, int> fg2acc)
            {
                return fg1acc.ResultValue + fg2acc.ResultValue;
            }

            internal static readonly FieldGroupSum FieldGroupSumInstance = new FieldGroupSum();
        }

        /// <summary>
        /// Works like IdentifierPropertyClosureFactory but captures an optional int and an
        /// identifier, returning a new closure that waits for the positions before it yields the
        /// count.
        /// </summary>
        [Serializable]
        internal sealed class OptionalIdentifierClosureFactory : OptimizedClosures.FSharpFunc<Unit, FSharpOption<int>, Identifier, Folded<FSharpList<Identifier>, int>, Folded<Property, int>, FSharpFunc<ImmutableArray<Position>, int>>
        {
            internal OptionalIdentifierClosureFactory()
            {
            }

            public override FSharpFunc<ImmutableArray<Position>, int> Invoke(Unit ctx, FSharpOption<int> optionalNumber, Identifier id, Folded<FSharpList<Identifier>, int> fieldsacc, Folded<Property, int> pacc)
            {
                return new OptionalIdentifierClosure(this, ctx, optionalNumber, id, fieldsacc, pacc);
            }

            internal static readonly OptionalIdentifierClosureFactory OptionalIdentifierClosureFactoryInstance = new OptionalIdentifierClosureFactory();
        }

        /// <summary>
        /// Stores the factory's arguments in public fields until Invoke receives the positions.
        /// </summary>
        [Serializable]
        internal sealed class OptionalIdentifierClosure : FSharpFunc<ImmutableArray<Position>, int>
        {
            public OptionalIdentifierClosureFactory Owner;
            public Unit ctx;
            public FSharpOption<int> OptionalNumber;
            public Identifier Id;
            public Folded<FSharpList<Identifier>, int> fieldsacc;
            public Folded<Property, int> pacc;

            internal OptionalIdentifierClosure(OptionalIdentifierClosureFactory owner, Unit ctx, FSharpOption<int> optionalNumber, Identifier id, Folded<FSharpList<Identifier>, int> fieldsacc, Folded<Property, int> pacc)
            {
                Owner = owner;
                this.ctx = ctx;
                OptionalNumber = optionalNumber;
                Id = id;
                this.fieldsacc = fieldsacc;
                this.pacc = pacc;
            }

            /// <summary>
            /// Adds only fieldsacc and pacc, so OptionalNumber being None or Some 7 and any Id give
            /// the same result; 2 and 3 give 5.
            /// </summary>
            public override int Invoke(ImmutableArray<Position> p)
            {
                return fieldsacc.ResultValue + pacc.ResultValue;
            }
        }

        /// <summary>
        /// Two-step callback for a field group modification: it captures the identifier
        /// accumulator, the modification, the field list accumulator and the property accumulator,
        /// and returns a closure that waits for the positions.
        /// </summary>
        [Serializable]
        internal sealed class FieldGroupModificationClosureFactory : OptimizedClosures.FSharpFunc<Unit, Folded<Identifier, int>, FieldGroupModification, Folded<FSharpList<Identifier>, int>, Folded<Property, int>, FSharpFunc<ImmutableArray<Position>, int>>
        {
            internal FieldGroupModificationClosureFactory()
            {
            }

            public override FSharpFunc<ImmutableArray<Position>, int> Invoke(Unit ctx, Folded<Identifier, int> aidacc, FieldGroupModification modification, Folded<FSharpList<Identifier>, int> fieldsacc, Folded<Property, int> pacc)
            {
                // A new closure per call, since each captures its own accumulators; Owner points
                // back to this factory.
                return new FieldGroupModificationClosure2(this, ctx, aidacc, modification, fieldsacc, pacc);
            }

            internal static readonly FieldGroupModificationClosureFactory FieldGroupModificationClosureFactoryInstance = new FieldGroupModificationClosureFactory();
        }

        /// <summary>
        /// Holds the captured arguments of FieldGroupModificationClosureFactory in public fields
        /// set once by the constructor.
        /// </summary>
        [Serializable]
        internal sealed class FieldGroupModificationClosure2 : FSharpFunc<ImmutableArray<Position>, int>
        {
            public FieldGroupModificationClosureFactory Owner;
            public Unit ctx;
            public Folded<Identifier, int> aidacc;
            public FieldGroupModification Modification;
            public Folded<FSharpList<Identifier>, int> fieldsacc;
            public Folded<Property, int> pacc;

            internal FieldGroupModificationClosure2(FieldGroupModificationClosureFactory owner, Unit ctx, Folded<Identifier, int> aidacc, FieldGroupModification modification, Folded<FSharpList<Identifier>, int> fieldsacc, Folded<Property, int> pacc)
            {
                Owner = owner;
                this.ctx = ctx;
                this.aidacc = aidacc;
                Modification = modification;
                this.fieldsacc = fieldsacc;
                this.pacc = pacc;
            }

            /// <summary>
            /// Sums three accumulators, the identifier, the field list and the property; the
            /// Modification value is not read. Values 1, 2 and 3 give 6.
            /// </summary>
            public override int Invoke(ImmutableArray<Position> p)
            {
                return aidacc.ResultValue + fieldsacc.ResultValue + pacc.ResultValue;
            }
        }

        /// <summary>
        /// Returns the field group accumulator's value and ignores the positions, so a wrapper node
        /// counts what its group counted.
        /// </summary>
        [Serializable]
        internal sealed class FieldGroupCountSelector : OptimizedClosures.FSharpFunc<Unit, Folded<FieldGroup, int>, ImmutableArray<Position>, int>
        {
            internal FieldGroupCountSelector()
            {
            }

            public override int Invoke(Unit ctx, Folded<FieldGroup, int> fgacc, ImmutableArray<Position> p)
            {
                return fgacc.ResultValue;
            }

            internal static readonly FieldGroupCountSelector FieldGroupCountSelectorInstance = new FieldGroupCountSelector();
        }

        /// <summary>
        /// Passes through a query element's folded value; an eacc of 5 with any positions gives 5.
        /// </summary>
        [Serializable]
        internal sealed class QueryElementCountSelector : OptimizedClosures.FSharpFunc<Unit, Folded<QueryElement, int>, ImmutableArray<Position>, int>
        {
            internal QueryElementCountSelector()
            {
            }

            public override int Invoke(Unit ctx, Folded<QueryElement, int> eacc, ImmutableArray<Position> p)
            {
                return eacc.ResultValue;
            }

            internal static readonly QueryElementCountSelector QueryElementCountSelectorInstance = new QueryElementCountSelector();
        }

        /// <summary>
        /// Unit-to-0 thunk for the query fold, its own type and instance like the other zero
        /// thunks.
        /// </summary>
        [Serializable]
        internal sealed class ZeroQueryCountThunk : FSharpFunc<Unit, int>
        {
            internal ZeroQueryCountThunk()
            {
            }

            public override int Invoke(Unit ctx)
            {
                return 0;
            }

            internal static readonly ZeroQueryCountThunk ZeroQueryCountThunkInstance = new ZeroQueryCountThunk();
        }

        /// <summary>
        /// Adds two query element accumulators; 3 and 4 give 7.
        /// </summary>
        [Serializable]
        internal sealed class QueryElementSum : OptimizedClosures.FSharpFunc<Unit, Folded<QueryElement, int>, Folded<QueryElement, int>, int>
        {
            internal QueryElementSum()
            {
            }

            public override int Invoke(Unit ctx, Folded<QueryElement, int> e1acc, Folded<QueryElement, int> e2acc)
            {
                return e1acc.ResultValue + e2acc.ResultValue;
            }

            internal static readonly QueryElementSum QueryElementSumInstance = new QueryElementSum();
        }

        [Serializable]
        internal sealed partial class AbstractQueryElementCountSelector : OptimizedClosures.FSharpFunc<Unit, Folded<AbstractQueryElement, int>, ImmutableArray<Position>, int>
        {
            internal AbstractQueryElementCountSelector()
            {
            }

            /// <summary>
            /// Returns the abstract query element accumulator's value unchanged; the positions do
            /// not change the result.
            /// </summary>
            public override int Invoke(Unit ctx, Folded<AbstractQueryElement, int> aqeacc, ImmutableArray<Position> p)
            {
                return aqeacc.ResultValue;
            }
        }
    }
}
