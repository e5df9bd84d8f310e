/*
 * Supplies the unit-result callbacks that a fold over report syntax calls once a node's children
 * have been folded. Every accumulator here is a Folded<_, Unit>, so all the work reduces to
 * producing the F# unit value. Combiners merge two folded results into one, selectors pass through
 * an accumulator's ResultValue, and no-op functions map unit to unit. The binders are curried in
 * two stages: Invoke on the binder takes the syntax pieces and returns a binding object holding
 * them, and that object's Invoke then takes the positions. Each class with an Instance field
 * exposes a shared instance built once during type initialization.
 */
using System;
using System.Diagnostics;
using System.Collections.Immutable;
using Vallavan.Syntax;
using Microsoft.FSharp.Core;
using Microsoft.FSharp.Collections;

namespace Vallavan.Folder
{
    public static partial class SuperCombiner
    {
        internal sealed partial class CombineReportDataItems :
            OptimizedClosures.FSharpFunc<Unit, Folded<ReportDataItems, Unit>, Folded<ReportDataItems, Unit>, Unit>
        {
            /// <summary>
            /// Callers reuse this instance instead of allocating a new combiner each time; it is
            /// created once, when SuperCombiner.CombineReportDataItems is first initialized.
            /// </summary>
            internal static readonly CombineReportDataItems Instance = new CombineReportDataItems();
        }

        /// <summary>
        /// Handles a report data item element in two stages. The context, identifier, object
        /// reference and the folded element and property results come first; the positions arrive
        /// later through the returned binding.
        /// </summary>
        [Serializable]
        internal sealed class ReportElementBinder : OptimizedClosures.FSharpFunc<Unit, Identifier, ObjectReference, Folded<ReportDataItemElement, Unit>, Folded<Property, Unit>,
            FSharpFunc<ImmutableArray<Position>, Unit>>
        {
            [DebuggerNonUserCode]
            internal ReportElementBinder()
            {
            }

            /// <summary>
            /// Captures all five arguments in a new ReportElementBinding rather than computing
            /// anything now. So the result can only be produced once a caller applies it to an
            /// ImmutableArray&lt;Position&gt;.
            /// </summary>
            [DebuggerNonUserCode]
            public override FSharpFunc<ImmutableArray<Position>, Unit> Invoke(Unit ctx, Identifier id,
                ObjectReference tref, Folded<ReportDataItemElement, Unit> eltacc, Folded<Property, Unit> pacc)
            {
                return new ReportElementBinding(this, ctx, id, tref, eltacc, pacc);
            }

            /// <summary>
            /// A shared instance; each call to Invoke still allocates a fresh ReportElementBinding,
            /// because the captured arguments differ from call to call.
            /// </summary>
            internal static readonly ReportElementBinder Instance = new ReportElementBinder();
        }

        /// <summary>
        /// The second-stage function that ReportElementBinder returns. It carries the first-stage
        /// arguments in public fields so the positions step can see them.
        /// </summary>
        [Serializable]
        internal sealed class ReportElementBinding : FSharpFunc<ImmutableArray<Position>, Unit>
        {
            /// <summary>
            /// Holds the binder that created this binding. DebuggerBrowsable(Never) hides it from
            /// the debugger's variable windows, so only the captured arguments show when a binding
            /// is inspected.
            /// </summary>
            [DebuggerBrowsable(DebuggerBrowsableState.Never)]
            public ReportElementBinder Factory;

            /// <summary>
            /// These fields are set only in the constructor, from the arguments given to
            /// ReportElementBinder.Invoke.
            /// </summary>
            public Unit ctx;
            public Identifier id;
            public ObjectReference tref;
            public Folded<ReportDataItemElement, Unit> eltacc;
            public Folded<Property, Unit> pacc;

            [DebuggerNonUserCode]
            internal ReportElementBinding(ReportElementBinder a, Unit ctx, Identifier id, ObjectReference tref,
                Folded<ReportDataItemElement, Unit> eltacc, Folded<Property, Unit> pacc)
            {
                Factory = a;
                this.ctx = ctx;
                this.id = id;
                this.tref = tref;
                this.eltacc = eltacc;
                this.pacc = pacc;
            }

            /// <summary>
            /// Finishes the two-stage call. Returning null yields unit, because F# represents the
            /// unit value () as null at runtime.
            /// </summary>
            public override Unit Invoke(ImmutableArray<Position> p)
            {
                return null;
            }
        }

        /// <summary>
        /// Maps unit to unit. It fits any fold slot typed Unit -&gt; Unit, such as a leaf with no
        /// children to combine.
        /// </summary>
        [Serializable]
        internal sealed class UnitNoOpFunction : FSharpFunc<Unit, Unit>
        {
            [DebuggerNonUserCode]
            internal UnitNoOpFunction()
            {
            }

            /// <summary>
            /// DebuggerNonUserCode sits only on the constructor, so the debugger can still stop in
            /// this Invoke under Just My Code.
            /// </summary>
            public override Unit Invoke(Unit ctx)
            {
                return null;
            }

            internal static readonly UnitNoOpFunction Instance = new UnitNoOpFunction();
        }

        /// <summary>
        /// Merges two folded ReportColumns results. Both carry only unit, so nothing is lost by
        /// returning unit without reading either one.
        /// </summary>
        [Serializable]
        internal sealed class CombineReportColumns : OptimizedClosures.FSharpFunc<Unit, Folded<ReportColumns, Unit>,
            Folded<ReportColumns, Unit>, Unit>
        {
            [DebuggerNonUserCode]
            internal CombineReportColumns()
            {
            }

            /// <summary>
            /// OptimizedClosures lets a caller pass all three arguments in one Invoke call, instead
            /// of applying them one at a time through intermediate closures.
            /// </summary>
            public override Unit Invoke(Unit ctx, Folded<ReportColumns, Unit> dsi1acc, Folded<ReportColumns, Unit> dsi2acc)
            {
                return null;
            }

            internal static readonly CombineReportColumns Instance = new CombineReportColumns();
        }

        /// <summary>
        /// Two-stage like ReportElementBinder. For example, Instance.Invoke((), id, eacc, pacc,
        /// epos) returns an ExpressionPropertyBinding holding those five values, and applying that
        /// to an ImmutableArray&lt;Position&gt; returns unit.
        /// </summary>
        [Serializable]
        internal sealed class ExpressionPropertyBinder : OptimizedClosures.FSharpFunc<Unit, Identifier, Folded<Expression, Unit>,
            Folded<Property, Unit>, Position, FSharpFunc<ImmutableArray<Position>, Unit>>
        {
            [DebuggerNonUserCode]
            internal ExpressionPropertyBinder()
            {
            }

            [DebuggerNonUserCode]
            public override FSharpFunc<ImmutableArray<Position>, Unit> Invoke(Unit ctx, Identifier id,
                Folded<Expression, Unit> eacc, Folded<Property, Unit> pacc, Position epos)
            {
                // The single expression position, epos, is captured here, separately from the
                // positions array supplied in the second stage.
                return new ExpressionPropertyBinding(this, ctx, id, eacc, pacc, epos);
            }

            internal static readonly ExpressionPropertyBinder Instance = new ExpressionPropertyBinder();
        }

        /// <summary>
        /// Second stage of ExpressionPropertyBinder. It stores the identifier, the folded
        /// expression and property results, and the expression position.
        /// </summary>
        [Serializable]
        internal sealed class ExpressionPropertyBinding : FSharpFunc<ImmutableArray<Position>, Unit>
        {
            [DebuggerBrowsable(DebuggerBrowsableState.Never)]
            public ExpressionPropertyBinder Factory;

            public Unit ctx;
            public Identifier id;
            public Folded<Expression, Unit> eacc;
            public Folded<Property, Unit> pacc;
            public Position epos;

            [DebuggerNonUserCode]
            internal ExpressionPropertyBinding(ExpressionPropertyBinder a, Unit ctx, Identifier id, Folded<Expression, Unit> eacc, Folded<Property, Unit> pacc,
                Position epos)
            {
                Factory = a;
                this.ctx = ctx;
                this.id = id;
                this.eacc = eacc;
                this.pacc = pacc;
                this.epos = epos;
            }

            /// <summary>
            /// Applying the positions completes the binding and yields unit, as null.
            /// </summary>
            public override Unit Invoke(ImmutableArray<Position> p)
            {
                return null;
            }
        }

        /// <summary>
        /// Another unit-to-unit function, kept as its own type so its fold slot has a distinct
        /// singleton.
        /// </summary>
        [Serializable]
        internal sealed class UnitNoOpThunk : FSharpFunc<Unit, Unit>
        {
            [DebuggerNonUserCode]
            internal UnitNoOpThunk()
            {
            }

            public override Unit Invoke(Unit ctx)
            {
                return null;
            }

            internal static readonly UnitNoOpThunk Instance = new UnitNoOpThunk();
        }

        /// <summary>
        /// Merges two folded ReportDataItemElement results into unit.
        /// </summary>
        [Serializable]
        internal sealed class CombineReportDataItemElements : OptimizedClosures.FSharpFunc<Unit, Folded<ReportDataItemElement, Unit>,
            Folded<ReportDataItemElement, Unit>, Unit>
        {
            [DebuggerNonUserCode]
            internal CombineReportDataItemElements()
            {
            }

            public override Unit Invoke(Unit ctx, Folded<ReportDataItemElement, Unit> di1acc,
                Folded<ReportDataItemElement, Unit> di2acc)
            {
                return null;
            }

            internal static readonly CombineReportDataItemElements Instance = new CombineReportDataItemElements();
        }

        /// <summary>
        /// Takes a folded ReportElement and passes its ResultValue through unchanged, rather than
        /// building a new unit value.
        /// </summary>
        [Serializable]
        internal sealed class ReportElementDataSelector : OptimizedClosures.FSharpFunc<Unit, Folded<ReportElement, Unit>, Unit>
        {
            [DebuggerNonUserCode]
            internal ReportElementDataSelector()
            {
            }

            public override Unit Invoke(Unit ctx, Folded<ReportElement, Unit> reacc)
            {
                // ResultValue is read from the accumulator, so whatever that accumulator holds
                // flows on to the caller.
                return reacc.ResultValue;
            }

            internal static readonly ReportElementDataSelector Instance = new ReportElementDataSelector();
        }

        /// <summary>
        /// Passes through the ResultValue of a folded ReportLayout.
        /// </summary>
        [Serializable]
        internal sealed class ReportLayoutDataSelector : OptimizedClosures.FSharpFunc<Unit, Folded<ReportLayout, Unit>, Unit>
        {
            [DebuggerNonUserCode]
            internal ReportLayoutDataSelector()
            {
            }

            public override Unit Invoke(Unit ctx, Folded<ReportLayout, Unit> rlacc)
            {
                return rlacc.ResultValue;
            }

            internal static readonly ReportLayoutDataSelector Instance = new ReportLayoutDataSelector();
        }

        /// <summary>
        /// Unit-to-unit step for a further slot of the fold.
        /// </summary>
        [Serializable]
        internal sealed class UnitNoOpStep : FSharpFunc<Unit, Unit>
        {
            [DebuggerNonUserCode]
            internal UnitNoOpStep()
            {
            }

            public override Unit Invoke(Unit ctx)
            {
                return null;
            }

            internal static readonly UnitNoOpStep Instance = new UnitNoOpStep();
        }

        /// <summary>
        /// Merges two folded ReportLayout results into unit.
        /// </summary>
        [Serializable]
        internal sealed class CombineReportLayouts : OptimizedClosures.FSharpFunc<Unit, Folded<ReportLayout, Unit>,
            Folded<ReportLayout, Unit>, Unit>
        {
            [DebuggerNonUserCode]
            internal CombineReportLayouts()
            {
            }

            public override Unit Invoke(Unit ctx, Folded<ReportLayout, Unit> rl1acc, Folded<ReportLayout, Unit> rl2acc)
            {
                return null;
            }

            internal static readonly CombineReportLayouts Instance = new CombineReportLayouts();
        }

        /// <summary>
        /// Returns the folded property's ResultValue. Its result depends only on pacc; the
        /// identifier lid does not affect it.
        /// </summary>
        [Serializable]
        internal sealed class PropertyDataSelector : OptimizedClosures.FSharpFunc<Unit, Identifier, Folded<Property, Unit>, Unit>
        {
            [DebuggerNonUserCode]
            internal PropertyDataSelector()
            {
            }

            public override Unit Invoke(Unit ctx, Identifier lid, Folded<Property, Unit> pacc)
            {
                return pacc.ResultValue;
            }

            internal static readonly PropertyDataSelector Instance = new PropertyDataSelector();
        }

        /// <summary>
        /// Passes through the ResultValue of a folded ReportLabel. The positions array p does not
        /// change the result.
        /// </summary>
        [Serializable]
        internal sealed class ReportLabelPositionSelector : OptimizedClosures.FSharpFunc<Unit, Folded<ReportLabel, Unit>,
            ImmutableArray<Position>, Unit>
        {
            [DebuggerNonUserCode]
            internal ReportLabelPositionSelector()
            {
            }

            public override Unit Invoke(Unit ctx, Folded<ReportLabel, Unit> rlacc, ImmutableArray<Position> p)
            {
                return rlacc.ResultValue;
            }

            internal static readonly ReportLabelPositionSelector Instance = new ReportLabelPositionSelector();
        }

        /// <summary>
        /// Unit-to-unit handler for yet another slot of the fold.
        /// </summary>
        [Serializable]
        internal sealed class UnitNoOpHandler : FSharpFunc<Unit, Unit>
        {
            [DebuggerNonUserCode]
            internal UnitNoOpHandler()
            {
            }

            public override Unit Invoke(Unit ctx)
            {
                return null;
            }

            internal static readonly UnitNoOpHandler Instance = new UnitNoOpHandler();
        }

        /// <summary>
        /// Merges two folded ReportLabel results into unit.
        /// </summary>
        [Serializable]
        internal sealed class CombineReportLabels : OptimizedClosures.FSharpFunc<Unit, Folded<ReportLabel, Unit>,
            Folded<ReportLabel, Unit>, Unit>
        {
            [DebuggerNonUserCode]
            internal CombineReportLabels()
            {
            }

            public override Unit Invoke(Unit ctx, Folded<ReportLabel, Unit> rl1acc, Folded<ReportLabel, Unit> rl2acc)
            {
                return null;
            }

            internal static readonly CombineReportLabels Instance = new CombineReportLabels();
        }

        /// <summary>
        /// Unlike the two-stage binders, this one takes the positions in the same call, with the
        /// identifier, the string and the optional label attributes, and returns unit directly.
        /// </summary>
        [Serializable]
        internal sealed class LabelAttributesBinder : OptimizedClosures.FSharpFunc<Unit, Identifier, string,
            FSharpOption<LabelAttributes>, ImmutableArray<Position>, Unit>
        {
            [DebuggerNonUserCode]
            internal LabelAttributesBinder()
            {
            }

            /// <summary>
            /// attributesOpt is an F# option; None is represented as null, so code that reads it
            /// must test for that before use.
            /// </summary>
            public override Unit Invoke(Unit ctx, Identifier lid, string str, FSharpOption<LabelAttributes> attributesOpt,
                ImmutableArray<Position> p)
            {
                return null;
            }

            internal static readonly LabelAttributesBinder Instance = new LabelAttributesBinder();
        }

        /// <summary>
        /// Takes an identifier, an F# list of IdentifierEqualsString entries and the positions all
        /// at once, and yields unit; an empty list is the F# empty list, not null.
        /// </summary>
        [Serializable]
        internal sealed class IdentifierEqualsListBinder : OptimizedClosures.FSharpFunc<Unit, Identifier, FSharpList<IdentifierEqualsString>,
            ImmutableArray<Position>, Unit>
        {
            [DebuggerNonUserCode]
            internal IdentifierEqualsListBinder()
            {
            }

            public override Unit Invoke(Unit ctx, Identifier lid, FSharpList<IdentifierEqualsString> idss,
                ImmutableArray<Position> p)
            {
                return null;
            }

            internal static readonly IdentifierEqualsListBinder Instance = new IdentifierEqualsListBinder();
        }

        /// <summary>
        /// Combines a folded identifier with folded report columns into unit.
        /// </summary>
        [Serializable]
        internal sealed class IdentifierColumnsCombiner : OptimizedClosures.FSharpFunc<Unit, Folded<Identifier, Unit>,
            Folded<ReportColumns, Unit>, Unit>
        {
            [DebuggerNonUserCode]
            internal IdentifierColumnsCombiner()
            {
            }

            public override Unit Invoke(Unit ctx, Folded<Identifier, Unit> idacc, Folded<ReportColumns, Unit> rcacc)
            {
                return null;
            }

            internal static readonly IdentifierColumnsCombiner Instance = new IdentifierColumnsCombiner();
        }

        /// <summary>
        /// Combines a Positioning value, a folded identifier and folded report data items into
        /// unit.
        /// </summary>
        [Serializable]
        internal sealed class PositionedDataItemsBinder : OptimizedClosures.FSharpFunc<Unit, Positioning, Folded<Identifier, Unit>,
            Folded<ReportDataItems, Unit>, Unit>
        {
            [DebuggerNonUserCode]
            internal PositionedDataItemsBinder()
            {
            }

            public override Unit Invoke(Unit ctx, Positioning pos, Folded<Identifier, Unit> idacc,
                Folded<ReportDataItems, Unit> rdiacc)
            {
                return null;
            }

            internal static readonly PositionedDataItemsBinder Instance = new PositionedDataItemsBinder();
        }

        /// <summary>
        /// Combines a folded identifier with a folded property into unit.
        /// </summary>
        [Serializable]
        internal sealed class IdentifierPropertyCombiner4 : OptimizedClosures.FSharpFunc<Unit, Folded<Identifier, Unit>, Folded<Property, Unit>, Unit>
        {
            [DebuggerNonUserCode]
            internal IdentifierPropertyCombiner4()
            {
            }

            public override Unit Invoke(Unit ctx, Folded<Identifier, Unit> idacc, Folded<Property, Unit> pacc)
            {
                return null;
            }

            internal static readonly IdentifierPropertyCombiner4 Instance = new IdentifierPropertyCombiner4();
        }

        /// <summary>
        /// Unit-to-unit initializer slot.
        /// </summary>
        [Serializable]
        internal sealed class UnitNoOpInitializer : FSharpFunc<Unit, Unit>
        {
            [DebuggerNonUserCode]
            internal UnitNoOpInitializer()
            {
            }

            public override Unit Invoke(Unit ctx)
            {
                return null;
            }

            internal static readonly UnitNoOpInitializer Instance = new UnitNoOpInitializer();
        }

        /// <summary>
        /// Merges two folded DataSetChange results into unit.
        /// </summary>
        [Serializable]
        internal sealed class CombineDataSetChanges : OptimizedClosures.FSharpFunc<Unit, Folded<DataSetChange, Unit>,
            Folded<DataSetChange, Unit>, Unit>
        {
            [DebuggerNonUserCode]
            internal CombineDataSetChanges()
            {
            }

            public override Unit Invoke(Unit ctx, Folded<DataSetChange, Unit> dsc1acc,
                Folded<DataSetChange, Unit> dsc2acc)
            {
                return null;
            }

            internal static readonly CombineDataSetChanges Instance = new CombineDataSetChanges();
        }

        /// <summary>
        /// Passes through the ResultValue of a folded ConcreteDataSetChange. The positions argument
        /// pos does not change the result.
        /// </summary>
        [Serializable]
        internal sealed class ConcreteDataSetChangeSelector : OptimizedClosures.FSharpFunc<Unit, Folded<ConcreteDataSetChange, Unit>,
            ImmutableArray<Position>, Unit>
        {
            [DebuggerNonUserCode]
            internal ConcreteDataSetChangeSelector()
            {
            }

            public override Unit Invoke(Unit ctx, Folded<ConcreteDataSetChange, Unit> cdscacc, ImmutableArray<Position> pos)
            {
                return cdscacc.ResultValue;
            }

            internal static readonly ConcreteDataSetChangeSelector Instance = new ConcreteDataSetChangeSelector();
        }

        /// <summary>
        /// Unit-to-unit finalizer slot.
        /// </summary>
        [Serializable]
        internal sealed class UnitNoOpFinalizer : FSharpFunc<Unit, Unit>
        {
            [DebuggerNonUserCode]
            internal UnitNoOpFinalizer()
            {
            }

            public override Unit Invoke(Unit ctx)
            {
                return null;
            }

            internal static readonly UnitNoOpFinalizer Instance = new UnitNoOpFinalizer();
        }

        /// <summary>
        /// Merges two folded Key results into unit.
        /// </summary>
        [Serializable]
        internal sealed class CombineKeys : OptimizedClosures.FSharpFunc<Unit, Folded<Key, Unit>, Folded<Key, Unit>, Unit>
        {
            [DebuggerNonUserCode]
            internal CombineKeys()
            {
            }

            public override Unit Invoke(Unit ctx, Folded<Key, Unit> k1acc, Folded<Key, Unit> k2acc)
            {
                return null;
            }

            internal static readonly CombineKeys Instance = new CombineKeys();
        }

        /// <summary>
        /// Two-stage binder for an entity's fields. The first call takes a bool, a name identifier,
        /// the folded list of field identifiers and the folded property; the positions come later.
        /// </summary>
        [Serializable]
        internal sealed class EntityFieldsBinder : OptimizedClosures.FSharpFunc<Unit, bool, Identifier, Folded<FSharpList<Identifier>, Unit>,
            Folded<Property, Unit>, FSharpFunc<ImmutableArray<Position>, Unit>>
        {
            [DebuggerNonUserCode]
            internal EntityFieldsBinder()
            {
            }

            [DebuggerNonUserCode]
            public override FSharpFunc<ImmutableArray<Position>, Unit> Invoke(Unit ctx, bool e, Identifier n,
                Folded<FSharpList<Identifier>, Unit> fieldsacc, Folded<Property, Unit> pacc)
            {
                // As with the other binders, nothing is computed here; the arguments are only
                // captured for the positions stage.
                return new EntityFieldsBinding(this, ctx, e, n, fieldsacc, pacc);
            }

            internal static readonly EntityFieldsBinder Instance = new EntityFieldsBinder();
        }

        /// <summary>
        /// Second stage of EntityFieldsBinder, holding its five first-stage arguments.
        /// </summary>
        [Serializable]
        internal sealed class EntityFieldsBinding : FSharpFunc<ImmutableArray<Position>, Unit>
        {
            [DebuggerBrowsable(DebuggerBrowsableState.Never)]
            public EntityFieldsBinder Factory;

            public Unit ctx;
            /// <summary>
            /// Holds the bool that was passed as e.
            /// </summary>
            public bool Flag;
            /// <summary>
            /// Holds the identifier that was passed as n.
            /// </summary>
            public Identifier Name;
            public Folded<FSharpList<Identifier>, Unit> fieldsacc;
            public Folded<Property, Unit> pacc;

            [DebuggerNonUserCode]
            internal EntityFieldsBinding(EntityFieldsBinder a, Unit ctx, bool e, Identifier n, Folded<FSharpList<Identifier>, Unit> fieldsacc,
                Folded<Property, Unit> pacc)
            {
                Factory = a;
                this.ctx = ctx;
                this.Flag = e;
                this.Name = n;
                this.fieldsacc = fieldsacc;
                this.pacc = pacc;
            }

            /// <summary>
            /// Applying the positions yields unit, as null.
            /// </summary>
            public override Unit Invoke(ImmutableArray<Position> p)
            {
                return null;
            }
        }

        [Serializable]
        internal sealed partial class KeyPositionsFunc : OptimizedClosures.FSharpFunc<Unit, Folded<Key, Unit>, ImmutableArray<Position>, Unit>
        {
            [DebuggerNonUserCode]
            internal KeyPositionsFunc()
            {
            }

            /// <summary>
            /// Passes through the folded key's ResultValue. The positions array p does not change
            /// the result.
            /// </summary>
            public override Unit Invoke(Unit ctx, Folded<Key, Unit> kacc, ImmutableArray<Position> p)
            {
                return kacc.ResultValue;
            }
        }
    }
}
