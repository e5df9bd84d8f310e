/*
 * Supplies the node functions for a bottom-up fold over Syntax trees that yields an int for each
 * node. Whatever drives the fold folds the children first and passes them in as Folded<...,int>
 * arguments. Each function here then either passes one child's ResultValue through, adds two
 * children's ResultValue values, or returns 0 for an empty case. A parent's number is therefore
 * the sum of its children's numbers. Positions, Positioning, identifiers, keywords, object
 * references and the Unit context are taken only to fit the expected signatures and are never
 * read. Two factories return closures that delay the addition until a position array arrives.
 */
using System;
using System.Collections.Immutable;
using System.Diagnostics;
using Microsoft.FSharp.Collections;
using Microsoft.FSharp.Core;
using Syntax = Vallavan.Syntax;
using static Microsoft.FSharp.Core.OptimizedClosures;

namespace Vallavan.Folder
{
    public static partial class SuperCombiner
    {
        /// <summary>
        /// Node function for a ConcreteActionChange with its positions. It returns the child's
        /// folded value unchanged, so this level adds nothing to the total. The base type is an
        /// OptimizedClosures FSharpFunc, so a caller can pass all arguments in one Invoke call
        /// instead of applying them one by one.
        /// </summary>
        [Serializable]
        internal sealed class ConcreteActionChangeSelector2 : FSharpFunc<Unit, Folded<Syntax.ConcreteActionChange, int>, ImmutableArray<Syntax.Position>, int>
        {
            /// <summary>
            /// The constructor is empty because the type keeps no state; the shared Instance below
            /// is meant to be used instead of new objects.
            /// </summary>
            [DebuggerNonUserCode]
            internal ConcreteActionChangeSelector2()
            {
            }

            /// <summary>
            /// ctx and p are accepted but ignored; only cacacc affects the result.
            /// </summary>
            public override int Invoke(Unit ctx, Folded<Syntax.ConcreteActionChange, int> cacacc, ImmutableArray<Syntax.Position> p)
            {
                return cacacc.ResultValue;
            }

            /// <summary>
            /// A single shared instance is enough, since Invoke reads no fields and so gives the
            /// same answer for the same arguments every time.
            /// </summary>
            internal static readonly ConcreteActionChangeSelector2 Instance = new ConcreteActionChangeSelector2();
        }

        /// <summary>
        /// Adds the folded identifier and the folded page action; the Positioning argument does not
        /// affect the sum. For example, an identifier folded to 0 and a page action folded to 2
        /// give 2.
        /// </summary>
        [Serializable]
        internal sealed class IdentifierPageActionCombiner : FSharpFunc<Unit, Syntax.Positioning, Folded<Syntax.Identifier, int>, Folded<Syntax.PageAction, int>, int>
        {
            [DebuggerNonUserCode]
            internal IdentifierPageActionCombiner()
            {
            }

            public override int Invoke(Unit ctx, Syntax.Positioning p, Folded<Syntax.Identifier, int> aidacc, Folded<Syntax.PageAction, int> paacc)
            {
                // This is plain int addition, so operand order does not change the result. In an
                // unchecked context, a total above int.MaxValue wraps to a negative number instead
                // of throwing.
                return aidacc.ResultValue + paacc.ResultValue;
            }

            internal static readonly IdentifierPageActionCombiner Instance = new IdentifierPageActionCombiner();
        }

        /// <summary>
        /// Identifier plus property with no position argument. Its body matches
        /// IdentifierAndPropertyCombiner, but the two are separate types, so editing one leaves the
        /// other unchanged.
        /// </summary>
        [Serializable]
        internal sealed class IdentifierPropertyCombiner7 : FSharpFunc<Unit, Folded<Syntax.Identifier, int>, Folded<Syntax.Property, int>, int>
        {
            [DebuggerNonUserCode]
            internal IdentifierPropertyCombiner7()
            {
            }

            public override int Invoke(Unit ctx, Folded<Syntax.Identifier, int> aidacc, Folded<Syntax.Property, int> pacc)
            {
                return aidacc.ResultValue + pacc.ResultValue;
            }

            internal static readonly IdentifierPropertyCombiner7 Instance = new IdentifierPropertyCombiner7();
        }

        /// <summary>
        /// Adds one identifier's folded value to the folded value of an identifier list. The list
        /// arrives as a single Folded value, so only its one ResultValue is added here, however the
        /// list itself was folded.
        /// </summary>
        [Serializable]
        internal sealed class IdentifierListCombiner : FSharpFunc<Unit, Syntax.Positioning, Folded<Syntax.Identifier, int>, Folded<FSharpList<Syntax.Identifier>, int>, int>
        {
            [DebuggerNonUserCode]
            internal IdentifierListCombiner()
            {
            }

            public override int Invoke(Unit ctx, Syntax.Positioning psng, Folded<Syntax.Identifier, int> aidacc, Folded<FSharpList<Syntax.Identifier>, int> idsacc)
            {
                return aidacc.ResultValue + idsacc.ResultValue;
            }

            internal static readonly IdentifierListCombiner Instance = new IdentifierListCombiner();
        }

        /// <summary>
        /// Result for a case with nothing to fold. Returning 0, the identity for addition, leaves
        /// any enclosing sum unchanged; NoneFolder, VoidFolder, BlankFolder, NullFolder and
        /// NilFolder have the same body.
        /// </summary>
        [Serializable]
        internal sealed class EmptyFolder2 : FSharpFunc<Unit, int>
        {
            [DebuggerNonUserCode]
            internal EmptyFolder2()
            {
            }

            public override int Invoke(Unit ctx)
            {
                return 0;
            }

            internal static readonly EmptyFolder2 Instance = new EmptyFolder2();
        }

        /// <summary>
        /// Combines two action changes by adding their folded values, for example 1 and 2 give 3.
        /// </summary>
        [Serializable]
        internal sealed class ActionChangePairCombiner : FSharpFunc<Unit, Folded<Syntax.ActionChange, int>, Folded<Syntax.ActionChange, int>, int>
        {
            [DebuggerNonUserCode]
            internal ActionChangePairCombiner()
            {
            }

            public override int Invoke(Unit ctx, Folded<Syntax.ActionChange, int> ac1acc, Folded<Syntax.ActionChange, int> ac2acc)
            {
                return ac1acc.ResultValue + ac2acc.ResultValue;
            }

            internal static readonly ActionChangePairCombiner Instance = new ActionChangePairCombiner();
        }

        /// <summary>
        /// Single action change: its folded value is forwarded without adding anything.
        /// </summary>
        [Serializable]
        internal sealed class ActionChangeSelector : FSharpFunc<Unit, Folded<Syntax.ActionChange, int>, int>
        {
            [DebuggerNonUserCode]
            internal ActionChangeSelector()
            {
            }

            public override int Invoke(Unit ctx, Folded<Syntax.ActionChange, int> acacc)
            {
                return acacc.ResultValue;
            }

            internal static readonly ActionChangeSelector Instance = new ActionChangeSelector();
        }

        /// <summary>
        /// Concrete view change with positions; the child's value is forwarded and the position
        /// array is ignored.
        /// </summary>
        [Serializable]
        internal sealed class ConcreteViewChangeSelector2 : FSharpFunc<Unit, Folded<Syntax.ConcreteViewChange, int>, ImmutableArray<Syntax.Position>, int>
        {
            [DebuggerNonUserCode]
            internal ConcreteViewChangeSelector2()
            {
            }

            public override int Invoke(Unit ctx, Folded<Syntax.ConcreteViewChange, int> cvcacc, ImmutableArray<Syntax.Position> p)
            {
                return cvcacc.ResultValue;
            }

            internal static readonly ConcreteViewChangeSelector2 Instance = new ConcreteViewChangeSelector2();
        }

        /// <summary>
        /// Takes five arguments: Positioning, an optional identifier, a list of view tuples, and a
        /// keyword identifier. Only the two Folded values are read. For example, an optional
        /// identifier folded to 0 and a view list folded to 5 give 5, whatever the keyword is.
        /// </summary>
        [Serializable]
        internal sealed class KeywordIdentifierViewCombiner : FSharpFunc<Unit, Syntax.Positioning, Folded<FSharpOption<Syntax.Identifier>, int>, Folded<FSharpList<Tuple<Syntax.Identifier, Syntax.Property, FSharpOption<Syntax.PageExtensionLayout>, ImmutableArray<Syntax.Position>>>, int>, Syntax.Identifier, int>
        {
            [DebuggerNonUserCode]
            internal KeywordIdentifierViewCombiner()
            {
            }

            public override int Invoke(Unit ctx, Syntax.Positioning p, Folded<FSharpOption<Syntax.Identifier>, int> idOptacc, Folded<FSharpList<Tuple<Syntax.Identifier, Syntax.Property, FSharpOption<Syntax.PageExtensionLayout>, ImmutableArray<Syntax.Position>>>, int> viewacc, Syntax.Identifier keywordId)
            {
                return idOptacc.ResultValue + viewacc.ResultValue;
            }

            internal static readonly KeywordIdentifierViewCombiner Instance = new KeywordIdentifierViewCombiner();
        }

        /// <summary>
        /// Adds identifier and property results, for example 1 and 3 give 4.
        /// </summary>
        [Serializable]
        internal sealed class IdentifierAndPropertyCombiner : FSharpFunc<Unit, Folded<Syntax.Identifier, int>, Folded<Syntax.Property, int>, int>
        {
            [DebuggerNonUserCode]
            internal IdentifierAndPropertyCombiner()
            {
            }

            public override int Invoke(Unit ctx, Folded<Syntax.Identifier, int> idacc, Folded<Syntax.Property, int> pacc)
            {
                return idacc.ResultValue + pacc.ResultValue;
            }

            internal static readonly IdentifierAndPropertyCombiner Instance = new IdentifierAndPropertyCombiner();
        }

        /// <summary>
        /// Optional identifier plus identifier list, summed; the Positioning and keyword identifier
        /// arguments are ignored.
        /// </summary>
        [Serializable]
        internal sealed class OptionalIdentifierListCombiner : FSharpFunc<Unit, Syntax.Positioning, Folded<FSharpOption<Syntax.Identifier>, int>, Folded<FSharpList<Syntax.Identifier>, int>, Syntax.Identifier, int>
        {
            [DebuggerNonUserCode]
            internal OptionalIdentifierListCombiner()
            {
            }

            public override int Invoke(Unit ctx, Syntax.Positioning p, Folded<FSharpOption<Syntax.Identifier>, int> idOptacc, Folded<FSharpList<Syntax.Identifier>, int> viewacc, Syntax.Identifier keywordId)
            {
                return idOptacc.ResultValue + viewacc.ResultValue;
            }

            internal static readonly OptionalIdentifierListCombiner Instance = new OptionalIdentifierListCombiner();
        }

        /// <summary>
        /// Another zero result for an empty case, so it contributes nothing to parent totals.
        /// </summary>
        [Serializable]
        internal sealed class NoneFolder : FSharpFunc<Unit, int>
        {
            [DebuggerNonUserCode]
            internal NoneFolder()
            {
            }

            public override int Invoke(Unit ctx)
            {
                return 0;
            }

            internal static readonly NoneFolder Instance = new NoneFolder();
        }

        /// <summary>
        /// Sum of two view changes' folded values.
        /// </summary>
        [Serializable]
        internal sealed class ViewChangePairCombiner : FSharpFunc<Unit, Folded<Syntax.ViewChange, int>, Folded<Syntax.ViewChange, int>, int>
        {
            [DebuggerNonUserCode]
            internal ViewChangePairCombiner()
            {
            }

            public override int Invoke(Unit ctx, Folded<Syntax.ViewChange, int> view1acc, Folded<Syntax.ViewChange, int> view2acc)
            {
                return view1acc.ResultValue + view2acc.ResultValue;
            }

            internal static readonly ViewChangePairCombiner Instance = new ViewChangePairCombiner();
        }

        /// <summary>
        /// Single view change: its folded value is forwarded unchanged.
        /// </summary>
        [Serializable]
        internal sealed class ViewChangeSelector : FSharpFunc<Unit, Folded<Syntax.ViewChange, int>, int>
        {
            [DebuggerNonUserCode]
            internal ViewChangeSelector()
            {
            }

            public override int Invoke(Unit ctx, Folded<Syntax.ViewChange, int> viewacc)
            {
                return viewacc.ResultValue;
            }

            internal static readonly ViewChangeSelector Instance = new ViewChangeSelector();
        }

        /// <summary>
        /// Optional identifier plus a list of analysis views. The keyword identifier and the
        /// Positioning argument do not take part; for example, 0 and 2 give 2.
        /// </summary>
        [Serializable]
        internal sealed class OptionalIdentifierAnalysisViewCombiner : FSharpFunc<Unit, Syntax.Positioning, Folded<FSharpOption<Syntax.Identifier>, int>, Folded<FSharpList<Syntax.AnalysisView>, int>, Syntax.Identifier, int>
        {
            [DebuggerNonUserCode]
            internal OptionalIdentifierAnalysisViewCombiner()
            {
            }

            public override int Invoke(Unit ctx, Syntax.Positioning p, Folded<FSharpOption<Syntax.Identifier>, int> idOptAcc, Folded<FSharpList<Syntax.AnalysisView>, int> avsacc, Syntax.Identifier keywordId)
            {
                return idOptAcc.ResultValue + avsacc.ResultValue;
            }

            internal static readonly OptionalIdentifierAnalysisViewCombiner Instance = new OptionalIdentifierAnalysisViewCombiner();
        }

        /// <summary>
        /// Identifier plus property, with a position array that is accepted but not read.
        /// </summary>
        [Serializable]
        internal sealed class IdentifierPropertyPositionCombiner : FSharpFunc<Unit, Folded<Syntax.Identifier, int>, Folded<Syntax.Property, int>, ImmutableArray<Syntax.Position>, int>
        {
            [DebuggerNonUserCode]
            internal IdentifierPropertyPositionCombiner()
            {
            }

            public override int Invoke(Unit ctx, Folded<Syntax.Identifier, int> idacc, Folded<Syntax.Property, int> pacc, ImmutableArray<Syntax.Position> p)
            {
                return idacc.ResultValue + pacc.ResultValue;
            }

            internal static readonly IdentifierPropertyPositionCombiner Instance = new IdentifierPropertyPositionCombiner();
        }

        /// <summary>
        /// Has the same shape and body as OptionalIdentifierListCombiner: the optional identifier
        /// result plus the identifier list result, with the keyword ignored.
        /// </summary>
        [Serializable]
        internal sealed class KeywordIdentifierListCombiner : FSharpFunc<Unit, Syntax.Positioning, Folded<FSharpOption<Syntax.Identifier>, int>, Folded<FSharpList<Syntax.Identifier>, int>, Syntax.Identifier, int>
        {
            [DebuggerNonUserCode]
            internal KeywordIdentifierListCombiner()
            {
            }

            public override int Invoke(Unit ctx, Syntax.Positioning p, Folded<FSharpOption<Syntax.Identifier>, int> idOptAcc, Folded<FSharpList<Syntax.Identifier>, int> avsacc, Syntax.Identifier keyword)
            {
                return idOptAcc.ResultValue + avsacc.ResultValue;
            }

            internal static readonly KeywordIdentifierListCombiner Instance = new KeywordIdentifierListCombiner();
        }

        /// <summary>
        /// Adds one analysis view change's result to the result of an analysis view change list.
        /// For example, an element folded to 1 and a list folded to 4 give 5.
        /// </summary>
        [Serializable]
        internal sealed class AnalysisViewChangeListCombiner : FSharpFunc<Unit, Folded<Syntax.AnalysisViewChange, int>, Folded<FSharpList<Syntax.AnalysisViewChange>, int>, int>
        {
            [DebuggerNonUserCode]
            internal AnalysisViewChangeListCombiner()
            {
            }

            public override int Invoke(Unit ctx, Folded<Syntax.AnalysisViewChange, int> aview1acc, Folded<FSharpList<Syntax.AnalysisViewChange>, int> aview2acc)
            {
                return aview1acc.ResultValue + aview2acc.ResultValue;
            }

            internal static readonly AnalysisViewChangeListCombiner Instance = new AnalysisViewChangeListCombiner();
        }

        /// <summary>
        /// Whole list of analysis view changes: the list's folded value is returned as is.
        /// </summary>
        [Serializable]
        internal sealed class AnalysisViewChangeListSelector : FSharpFunc<Unit, Folded<FSharpList<Syntax.AnalysisViewChange>, int>, int>
        {
            [DebuggerNonUserCode]
            internal AnalysisViewChangeListSelector()
            {
            }

            public override int Invoke(Unit ctx, Folded<FSharpList<Syntax.AnalysisViewChange>, int> avsacc)
            {
                return avsacc.ResultValue;
            }

            internal static readonly AnalysisViewChangeListSelector Instance = new AnalysisViewChangeListSelector();
        }

        /// <summary>
        /// Report data items with positions: the child value is forwarded and the positions are
        /// dropped.
        /// </summary>
        [Serializable]
        internal sealed class ReportDataItemsSelector : FSharpFunc<Unit, Folded<Syntax.ReportDataItems, int>, ImmutableArray<Syntax.Position>, int>
        {
            [DebuggerNonUserCode]
            internal ReportDataItemsSelector()
            {
            }

            public override int Invoke(Unit ctx, Folded<Syntax.ReportDataItems, int> dsiacc, ImmutableArray<Syntax.Position> p)
            {
                return dsiacc.ResultValue;
            }

            internal static readonly ReportDataItemsSelector Instance = new ReportDataItemsSelector();
        }

        /// <summary>
        /// Zero for an empty case, like the other folders that return 0.
        /// </summary>
        [Serializable]
        internal sealed class VoidFolder : FSharpFunc<Unit, int>
        {
            [DebuggerNonUserCode]
            internal VoidFolder()
            {
            }

            public override int Invoke(Unit ctx)
            {
                return 0;
            }

            internal static readonly VoidFolder Instance = new VoidFolder();
        }

        /// <summary>
        /// Sum of two report data items results.
        /// </summary>
        [Serializable]
        internal sealed class ReportDataItemsPairCombiner : FSharpFunc<Unit, Folded<Syntax.ReportDataItems, int>, Folded<Syntax.ReportDataItems, int>, int>
        {
            [DebuggerNonUserCode]
            internal ReportDataItemsPairCombiner()
            {
            }

            public override int Invoke(Unit ctx, Folded<Syntax.ReportDataItems, int> dsi1acc, Folded<Syntax.ReportDataItems, int> dsi2acc)
            {
                return dsi1acc.ResultValue + dsi2acc.ResultValue;
            }

            internal static readonly ReportDataItemsPairCombiner Instance = new ReportDataItemsPairCombiner();
        }

        /// <summary>
        /// Unlike the combiners above, this returns a function rather than an int. It captures the
        /// identifier, object reference, element result and property result, and does the addition
        /// only when the returned closure is given a position array.
        /// </summary>
        [Serializable]
        internal sealed class ReportElementClosureFactory : FSharpFunc<Unit, Syntax.Identifier, Syntax.ObjectReference, Folded<Syntax.ReportDataItemElement, int>, Folded<Syntax.Property, int>, FSharpFunc<ImmutableArray<Syntax.Position>, int>>
        {
            [DebuggerNonUserCode]
            internal ReportElementClosureFactory()
            {
            }

            [DebuggerNonUserCode]
            public override FSharpFunc<ImmutableArray<Syntax.Position>, int> Invoke(Unit ctx, Syntax.Identifier id, Syntax.ObjectReference tref, Folded<Syntax.ReportDataItemElement, int> eltacc, Folded<Syntax.Property, int> pacc)
            {
                // A new closure is created on every call because it captures the arguments of that
                // call; a shared singleton could not hold them.
                return new ReportElementClosure(this, ctx, id, tref, eltacc, pacc);
            }

            internal static readonly ReportElementClosureFactory Instance = new ReportElementClosureFactory();
        }

        /// <summary>
        /// Closure produced by ReportElementClosureFactory. Its fields are public and set once by
        /// the constructor, and Invoke reads only eltacc and pacc.
        /// </summary>
        [Serializable]
        internal sealed class ReportElementClosure : FSharpFunc<ImmutableArray<Syntax.Position>, int>
        {
            /// <summary>
            /// The back reference to the factory is hidden from debugger variable windows and is
            /// not used by Invoke.
            /// </summary>
            [DebuggerBrowsable(DebuggerBrowsableState.Never)]
            public ReportElementClosureFactory Factory;

            public Unit ctx;

            /// <summary>
            /// id and tref are stored with the other arguments but never read when the closure
            /// runs.
            /// </summary>
            public Syntax.Identifier id;

            public Syntax.ObjectReference tref;

            public Folded<Syntax.ReportDataItemElement, int> eltacc;

            public Folded<Syntax.Property, int> pacc;

            [DebuggerNonUserCode]
            internal ReportElementClosure(ReportElementClosureFactory factory, Unit ctx, Syntax.Identifier id, Syntax.ObjectReference tref, Folded<Syntax.ReportDataItemElement, int> eltacc, Folded<Syntax.Property, int> pacc)
            {
                Factory = factory;
                this.ctx = ctx;
                this.id = id;
                this.tref = tref;
                this.eltacc = eltacc;
                this.pacc = pacc;
            }

            /// <summary>
            /// The position array p is ignored. The result is eltacc plus pacc, for example 2 and 1
            /// give 3 for any p.
            /// </summary>
            public override int Invoke(ImmutableArray<Syntax.Position> p)
            {
                return eltacc.ResultValue + pacc.ResultValue;
            }
        }

        /// <summary>
        /// Zero for an empty case; same body as the other zero folders.
        /// </summary>
        [Serializable]
        internal sealed class BlankFolder : FSharpFunc<Unit, int>
        {
            [DebuggerNonUserCode]
            internal BlankFolder()
            {
            }

            public override int Invoke(Unit ctx)
            {
                return 0;
            }

            internal static readonly BlankFolder Instance = new BlankFolder();
        }

        /// <summary>
        /// Sum of two report columns results.
        /// </summary>
        [Serializable]
        internal sealed class ReportColumnsPairCombiner : FSharpFunc<Unit, Folded<Syntax.ReportColumns, int>, Folded<Syntax.ReportColumns, int>, int>
        {
            [DebuggerNonUserCode]
            internal ReportColumnsPairCombiner()
            {
            }

            public override int Invoke(Unit ctx, Folded<Syntax.ReportColumns, int> dsi1acc, Folded<Syntax.ReportColumns, int> dsi2acc)
            {
                return dsi1acc.ResultValue + dsi2acc.ResultValue;
            }

            internal static readonly ReportColumnsPairCombiner Instance = new ReportColumnsPairCombiner();
        }

        /// <summary>
        /// Factory like ReportElementClosureFactory, but it captures an expression result, a
        /// property result and a single Position epos. It returns a closure that waits for a
        /// position array before adding.
        /// </summary>
        [Serializable]
        internal sealed class ExpressionClosureFactory : FSharpFunc<Unit, Syntax.Identifier, Folded<Syntax.Expression, int>, Folded<Syntax.Property, int>, Syntax.Position, FSharpFunc<ImmutableArray<Syntax.Position>, int>>
        {
            [DebuggerNonUserCode]
            internal ExpressionClosureFactory()
            {
            }

            [DebuggerNonUserCode]
            public override FSharpFunc<ImmutableArray<Syntax.Position>, int> Invoke(Unit ctx, Syntax.Identifier id, Folded<Syntax.Expression, int> eacc, Folded<Syntax.Property, int> pacc, Syntax.Position epos)
            {
                // A fresh closure is created on each call because the captured arguments differ
                // from call to call.
                return new ExpressionClosure(this, ctx, id, eacc, pacc, epos);
            }

            internal static readonly ExpressionClosureFactory Instance = new ExpressionClosureFactory();
        }

        /// <summary>
        /// Closure produced by ExpressionClosureFactory. Its captured fields are set once in the
        /// constructor.
        /// </summary>
        [Serializable]
        internal sealed class ExpressionClosure : FSharpFunc<ImmutableArray<Syntax.Position>, int>
        {
            [DebuggerBrowsable(DebuggerBrowsableState.Never)]
            public ExpressionClosureFactory Factory;

            public Unit ctx;

            public Syntax.Identifier id;

            public Folded<Syntax.Expression, int> eacc;

            public Folded<Syntax.Property, int> pacc;

            /// <summary>
            /// epos and id are kept with the other captured arguments but do not affect the result.
            /// </summary>
            public Syntax.Position epos;

            [DebuggerNonUserCode]
            internal ExpressionClosure(ExpressionClosureFactory factory, Unit ctx, Syntax.Identifier id, Folded<Syntax.Expression, int> eacc, Folded<Syntax.Property, int> pacc, Syntax.Position epos)
            {
                Factory = factory;
                this.ctx = ctx;
                this.id = id;
                this.eacc = eacc;
                this.pacc = pacc;
                this.epos = epos;
            }

            /// <summary>
            /// Ignores the positions it receives and returns eacc plus pacc; for example, an
            /// expression folded to 3 and a property folded to 0 give 3.
            /// </summary>
            public override int Invoke(ImmutableArray<Syntax.Position> p)
            {
                return eacc.ResultValue + pacc.ResultValue;
            }
        }

        /// <summary>
        /// Zero for an empty case.
        /// </summary>
        [Serializable]
        internal sealed class NullFolder : FSharpFunc<Unit, int>
        {
            [DebuggerNonUserCode]
            internal NullFolder()
            {
            }

            public override int Invoke(Unit ctx)
            {
                return 0;
            }

            internal static readonly NullFolder Instance = new NullFolder();
        }

        /// <summary>
        /// Sum of two report data item elements' results.
        /// </summary>
        [Serializable]
        internal sealed class ReportDataItemElementPairCombiner : FSharpFunc<Unit, Folded<Syntax.ReportDataItemElement, int>, Folded<Syntax.ReportDataItemElement, int>, int>
        {
            [DebuggerNonUserCode]
            internal ReportDataItemElementPairCombiner()
            {
            }

            public override int Invoke(Unit ctx, Folded<Syntax.ReportDataItemElement, int> di1acc, Folded<Syntax.ReportDataItemElement, int> di2acc)
            {
                return di1acc.ResultValue + di2acc.ResultValue;
            }

            internal static readonly ReportDataItemElementPairCombiner Instance = new ReportDataItemElementPairCombiner();
        }

        /// <summary>
        /// Single report element: its folded value is forwarded unchanged.
        /// </summary>
        [Serializable]
        internal sealed class ReportElementSelector : FSharpFunc<Unit, Folded<Syntax.ReportElement, int>, int>
        {
            [DebuggerNonUserCode]
            internal ReportElementSelector()
            {
            }

            public override int Invoke(Unit ctx, Folded<Syntax.ReportElement, int> reacc)
            {
                return reacc.ResultValue;
            }

            internal static readonly ReportElementSelector Instance = new ReportElementSelector();
        }

        /// <summary>
        /// Single report layout: its folded value is forwarded unchanged.
        /// </summary>
        [Serializable]
        internal sealed class ReportLayoutSelector : FSharpFunc<Unit, Folded<Syntax.ReportLayout, int>, int>
        {
            [DebuggerNonUserCode]
            internal ReportLayoutSelector()
            {
            }

            public override int Invoke(Unit ctx, Folded<Syntax.ReportLayout, int> rlacc)
            {
                return rlacc.ResultValue;
            }

            internal static readonly ReportLayoutSelector Instance = new ReportLayoutSelector();
        }

        /// <summary>
        /// Zero for an empty case, the last of the six folders with this body.
        /// </summary>
        [Serializable]
        internal sealed class NilFolder : FSharpFunc<Unit, int>
        {
            [DebuggerNonUserCode]
            internal NilFolder()
            {
            }

            public override int Invoke(Unit ctx)
            {
                return 0;
            }

            internal static readonly NilFolder Instance = new NilFolder();
        }

        /// <summary>
        /// Sum of two report layouts' results, for example 2 and 2 give 4.
        /// </summary>
        [Serializable]
        internal sealed class ReportLayoutPairCombiner : FSharpFunc<Unit, Folded<Syntax.ReportLayout, int>, Folded<Syntax.ReportLayout, int>, int>
        {
            [DebuggerNonUserCode]
            internal ReportLayoutPairCombiner()
            {
            }

            public override int Invoke(Unit ctx, Folded<Syntax.ReportLayout, int> rl1acc, Folded<Syntax.ReportLayout, int> rl2acc)
            {
                return rl1acc.ResultValue + rl2acc.ResultValue;
            }

            internal static readonly ReportLayoutPairCombiner Instance = new ReportLayoutPairCombiner();
        }

        /// <summary>
        /// The identifier argument lid is ignored; only the property's folded value is returned.
        /// </summary>
        [Serializable]
        internal sealed class PropertySelector3 : FSharpFunc<Unit, Syntax.Identifier, Folded<Syntax.Property, int>, int>
        {
            [DebuggerNonUserCode]
            internal PropertySelector3()
            {
            }

            public override int Invoke(Unit ctx, Syntax.Identifier lid, Folded<Syntax.Property, int> pacc)
            {
                return pacc.ResultValue;
            }

            internal static readonly PropertySelector3 Instance = new PropertySelector3();
        }
    }
}
