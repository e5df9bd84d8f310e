/*
 * Supplies the function objects that a fold over syntax nodes uses to merge the results of a
 * node's children into one sequence of r for each kind of node. Each object takes the current
 * NodePath and the Folded results of the node's children. It returns one child's Result unchanged,
 * a fixed sequence held in a field, or the two children's Results joined lazily in argument order.
 * Stateless combiners are reached through one static readonly instance per type argument. The
 * Binder classes instead capture their arguments in a Binding object, which builds its sequence
 * only when it is given an array of positions.
 */
using Microsoft.FSharp.Collections;
using Microsoft.FSharp.Core;
using static Vallavan.Semantics.SemanticAnalysis;
using Vallavan.Syntax;
using System;
using System.Collections.Generic;
using System.Collections.Immutable;
using System.Diagnostics;

namespace Vallavan.Semantics
{
    public static partial class NodePathContextBuilder
    {
        internal sealed partial class InitialSequence<r> : FSharpFunc<NodePath, IEnumerable<r>>
        {
            [DebuggerNonUserCode]
            internal InitialSequence(IEnumerable<r> _initial)
            {
                // Stores the reference as given. Every later Invoke returns this same object, so a
                // lazy sequence is enumerated again by each consumer that walks it.
                this.initial = _initial;
            }
            /// <summary>
            /// Returns the stored sequence whatever path it is called for, so every node that
            /// reaches this function gets the same starting value.
            /// </summary>
            public override IEnumerable<r> Invoke(NodePath ctx)
            {
                return initial;
            }
        }
        /// <summary>
        /// Merges the folded results of two ControlChange children into one sequence, with the
        /// first child's items before the second's.
        /// </summary>
        internal sealed class AppendControlChanges<r> : OptimizedClosures.FSharpFunc<NodePath, Folder.Folded<ControlChange, IEnumerable<r>>, Folder.Folded<ControlChange, IEnumerable<r>>, IEnumerable<r>>
        {
            /// <summary>
            /// One shared instance exists for each closed type r. It holds no state, so the fold
            /// can pass the same object for every node instead of allocating a new one.
            /// </summary>
            internal static readonly NodePathContextBuilder.AppendControlChanges<r> AppendControlChangesInstance = new NodePathContextBuilder.AppendControlChanges<r>();

            [DebuggerNonUserCode]
            internal AppendControlChanges()
            {
            }
            /// <summary>
            /// This override of the OptimizedClosures base lets F# callers supply all three
            /// arguments in one call. A call with fewer arguments goes through the base class's
            /// partial application, which still ends here.
            /// </summary>
            public override IEnumerable<r> Invoke(NodePath ctx, Folder.Folded<ControlChange, IEnumerable<r>> cc1acc, Folder.Folded<ControlChange, IEnumerable<r>> cc2acc)
            {
                // SeqModule.Append is lazy: neither Result is enumerated until the returned
                // sequence is. It then yields all of cc1acc's items followed by cc2acc's; for
                // example, [a; b] and [c] give a, b, c, and two empty inputs give an empty
                // sequence.
                return SeqModule.Append<r>(cc1acc.Result, cc2acc.Result);
            }
        }
        /// <summary>
        /// For a node with a single folded ControlChange child, passes that child's Result up as
        /// the node's result.
        /// </summary>
        internal sealed class ControlChangeResult<r> : OptimizedClosures.FSharpFunc<NodePath, Folder.Folded<ControlChange, IEnumerable<r>>, IEnumerable<r>>
        {
            internal static readonly NodePathContextBuilder.ControlChangeResult<r> ControlChangeResultInstance = new NodePathContextBuilder.ControlChangeResult<r>();

            [DebuggerNonUserCode]
            internal ControlChangeResult()
            {
            }
            public override IEnumerable<r> Invoke(NodePath ctx, Folder.Folded<ControlChange, IEnumerable<r>> ccacc)
            {
                // Returns the same reference without wrapping it, so an empty child result stays
                // empty and the caller sees exactly what the child produced.
                return ccacc.Result;
            }
        }
        /// <summary>
        /// Takes a folded ConcreteActionChange together with the node's position array and returns
        /// the change's Result, so the positions add nothing to the sequence.
        /// </summary>
        internal sealed class ConcreteActionChangeResult<r> : OptimizedClosures.FSharpFunc<NodePath, Folder.Folded<ConcreteActionChange, IEnumerable<r>>, ImmutableArray<Position>, IEnumerable<r>>
        {
            internal static readonly NodePathContextBuilder.ConcreteActionChangeResult<r> ConcreteActionChangeResultInstance = new NodePathContextBuilder.ConcreteActionChangeResult<r>();

            [DebuggerNonUserCode]
            internal ConcreteActionChangeResult()
            {
            }
            public override IEnumerable<r> Invoke(NodePath ctx, Folder.Folded<ConcreteActionChange, IEnumerable<r>> cacacc, ImmutableArray<Position> p)
            {
                return cacacc.Result;
            }
        }
        /// <summary>
        /// Joins the folded result of an identifier with the folded result of its page actions,
        /// with the identifier's items first.
        /// </summary>
        internal sealed class AppendIdentifierAndPageActions<r> : OptimizedClosures.FSharpFunc<NodePath, Positioning, Folder.Folded<Identifier, IEnumerable<r>>, Folder.Folded<Vallavan.Syntax.PageAction, IEnumerable<r>>, IEnumerable<r>>
        {
            internal static readonly NodePathContextBuilder.AppendIdentifierAndPageActions<r> AppendIdentifierAndPageActionsInstance = new NodePathContextBuilder.AppendIdentifierAndPageActions<r>();

            [DebuggerNonUserCode]
            internal AppendIdentifierAndPageActions()
            {
            }
            /// <summary>
            /// The returned sequence is built from aidacc and paacc only. ctx and p are taken so
            /// that the signature matches the callback shape the fold supplies.
            /// </summary>
            public override IEnumerable<r> Invoke(NodePath ctx, Positioning p, Folder.Folded<Identifier, IEnumerable<r>> aidacc, Folder.Folded<Vallavan.Syntax.PageAction, IEnumerable<r>> paacc)
            {
                return SeqModule.Append<r>(aidacc.Result, paacc.Result);
            }
        }
        /// <summary>
        /// Has the same shape as the page-action combiner but without Positioning. It joins an
        /// identifier's result with a property's result.
        /// </summary>
        internal sealed class AppendIdentifierAndProperties<r> : OptimizedClosures.FSharpFunc<NodePath, Folder.Folded<Identifier, IEnumerable<r>>, Folder.Folded<Property, IEnumerable<r>>, IEnumerable<r>>
        {
            internal static readonly NodePathContextBuilder.AppendIdentifierAndProperties<r> AppendIdentifierAndPropertiesInstance = new NodePathContextBuilder.AppendIdentifierAndProperties<r>();

            [DebuggerNonUserCode]
            internal AppendIdentifierAndProperties()
            {
            }
            public override IEnumerable<r> Invoke(NodePath ctx, Folder.Folded<Identifier, IEnumerable<r>> aidacc, Folder.Folded<Property, IEnumerable<r>> pacc)
            {
                // Example: if the identifier yields [x] and the property yields [y; z],
                // enumerating the result gives x, y, z, in that order.
                return SeqModule.Append<r>(aidacc.Result, pacc.Result);
            }
        }
        /// <summary>
        /// Joins an identifier's folded result with the folded result of a whole identifier list.
        /// The list has already been reduced to one sequence, so no per-element work happens here.
        /// </summary>
        internal sealed class AppendIdentifierAndIdentifierList<r> : OptimizedClosures.FSharpFunc<NodePath, Positioning, Folder.Folded<Identifier, IEnumerable<r>>, Folder.Folded<FSharpList<Identifier>, IEnumerable<r>>, IEnumerable<r>>
        {
            internal static readonly NodePathContextBuilder.AppendIdentifierAndIdentifierList<r> AppendIdentifierAndIdentifierListInstance = new NodePathContextBuilder.AppendIdentifierAndIdentifierList<r>();

            [DebuggerNonUserCode]
            internal AppendIdentifierAndIdentifierList()
            {
            }
            public override IEnumerable<r> Invoke(NodePath ctx, Positioning psng, Folder.Folded<Identifier, IEnumerable<r>> aidacc, Folder.Folded<FSharpList<Identifier>, IEnumerable<r>> idsacc)
            {
                // An empty identifier list leaves only aidacc's items. Append does not remove
                // duplicates, so an item produced by both sides appears twice.
                return SeqModule.Append<r>(aidacc.Result, idsacc.Result);
            }
        }
        /// <summary>
        /// Works like InitialSequence but exposes its sequence as a public field. The fold uses it
        /// as a starting value that does not depend on the path.
        /// </summary>
        internal sealed class ConstantSequence<r> : FSharpFunc<NodePath, IEnumerable<r>>
        {
            /// <summary>
            /// Because the field is public and writable, code holding this instance can replace it,
            /// and later Invoke calls then return the new sequence.
            /// </summary>
            public IEnumerable<r> initial;

            [DebuggerNonUserCode]
            internal ConstantSequence(IEnumerable<r> _initial)
            {
                this.initial = _initial;
            }
            public override IEnumerable<r> Invoke(NodePath ctx)
            {
                return initial;
            }
        }
        /// <summary>
        /// Merges two folded ActionChange results in argument order. This is the action counterpart
        /// of AppendControlChanges.
        /// </summary>
        internal sealed class AppendActionChanges<r> : OptimizedClosures.FSharpFunc<NodePath, Folder.Folded<ActionChange, IEnumerable<r>>, Folder.Folded<ActionChange, IEnumerable<r>>, IEnumerable<r>>
        {
            internal static readonly NodePathContextBuilder.AppendActionChanges<r> AppendActionChangesInstance = new NodePathContextBuilder.AppendActionChanges<r>();

            [DebuggerNonUserCode]
            internal AppendActionChanges()
            {
            }
            public override IEnumerable<r> Invoke(NodePath ctx, Folder.Folded<ActionChange, IEnumerable<r>> ac1acc, Folder.Folded<ActionChange, IEnumerable<r>> ac2acc)
            {
                return SeqModule.Append<r>(ac1acc.Result, ac2acc.Result);
            }
        }
        /// <summary>
        /// Passes the folded result of a single ActionChange child up unchanged.
        /// </summary>
        internal sealed class ActionChangeResult<r> : OptimizedClosures.FSharpFunc<NodePath, Folder.Folded<ActionChange, IEnumerable<r>>, IEnumerable<r>>
        {
            internal static readonly NodePathContextBuilder.ActionChangeResult<r> ActionChangeResultInstance = new NodePathContextBuilder.ActionChangeResult<r>();

            [DebuggerNonUserCode]
            internal ActionChangeResult()
            {
            }
            public override IEnumerable<r> Invoke(NodePath ctx, Folder.Folded<ActionChange, IEnumerable<r>> acacc)
            {
                return acacc.Result;
            }
        }
        /// <summary>
        /// Returns the folded ConcreteViewChange result; as with the action version, the position
        /// array does not change the output.
        /// </summary>
        internal sealed class ConcreteViewChangeResult<r> : OptimizedClosures.FSharpFunc<NodePath, Folder.Folded<ConcreteViewChange, IEnumerable<r>>, ImmutableArray<Position>, IEnumerable<r>>
        {
            internal static readonly NodePathContextBuilder.ConcreteViewChangeResult<r> ConcreteViewChangeResultInstance = new NodePathContextBuilder.ConcreteViewChangeResult<r>();

            [DebuggerNonUserCode]
            internal ConcreteViewChangeResult()
            {
            }
            public override IEnumerable<r> Invoke(NodePath ctx, Folder.Folded<ConcreteViewChange, IEnumerable<r>> cvcacc, ImmutableArray<Position> p)
            {
                return cvcacc.Result;
            }
        }
        /// <summary>
        /// Five-argument combiner for a node that has an optional identifier, a folded list of
        /// layout tuples and a keyword identifier. It joins the optional identifier's result with
        /// the layout list's result.
        /// </summary>
        internal sealed class AppendOptionalIdentifierAndViewLayouts<r> : OptimizedClosures.FSharpFunc<NodePath, Positioning, Folder.Folded<FSharpOption<Identifier>, IEnumerable<r>>, Folder.Folded<FSharpList<Tuple<Identifier, Property, FSharpOption<PageExtensionLayout>, ImmutableArray<Position>>>, IEnumerable<r>>, Identifier, IEnumerable<r>>
        {
            internal static readonly NodePathContextBuilder.AppendOptionalIdentifierAndViewLayouts<r> AppendOptionalIdentifierAndViewLayoutsInstance = new NodePathContextBuilder.AppendOptionalIdentifierAndViewLayouts<r>();

            [DebuggerNonUserCode]
            internal AppendOptionalIdentifierAndViewLayouts()
            {
            }
            /// <summary>
            /// The Option has already been folded, so Some and None are handled the same way here:
            /// only idOptacc.Result is read, whatever the fold produced for each case.
            /// </summary>
            public override IEnumerable<r> Invoke(NodePath ctx, Positioning p, Folder.Folded<FSharpOption<Identifier>, IEnumerable<r>> idOptacc, Folder.Folded<FSharpList<Tuple<Identifier, Property, FSharpOption<PageExtensionLayout>, ImmutableArray<Position>>>, IEnumerable<r>> viewacc, Identifier keywordId)
            {
                // The identifier's items come first, followed by the items from every layout tuple
                // in the order the fold produced them.
                return SeqModule.Append<r>(idOptacc.Result, viewacc.Result);
            }
        }
        /// <summary>
        /// Has the same signature and body as AppendIdentifierAndProperties, kept as a separate
        /// type with its own shared instance.
        /// </summary>
        internal sealed class AppendIdentifierAndPropertyChange<r> : OptimizedClosures.FSharpFunc<NodePath, Folder.Folded<Identifier, IEnumerable<r>>, Folder.Folded<Property, IEnumerable<r>>, IEnumerable<r>>
        {
            internal static readonly NodePathContextBuilder.AppendIdentifierAndPropertyChange<r> AppendIdentifierAndPropertyChangeInstance = new NodePathContextBuilder.AppendIdentifierAndPropertyChange<r>();

            [DebuggerNonUserCode]
            internal AppendIdentifierAndPropertyChange()
            {
            }
            public override IEnumerable<r> Invoke(NodePath ctx, Folder.Folded<Identifier, IEnumerable<r>> idacc, Folder.Folded<Property, IEnumerable<r>> pacc)
            {
                return SeqModule.Append<r>(idacc.Result, pacc.Result);
            }
        }
        /// <summary>
        /// The identifier-list counterpart of AppendOptionalIdentifierAndViewLayouts: it joins the
        /// optional identifier's result with the result of a folded list of identifiers.
        /// </summary>
        internal sealed class OptionalIdentifierAndViewIdentifiers<r> : OptimizedClosures.FSharpFunc<NodePath, Positioning, Folder.Folded<FSharpOption<Identifier>, IEnumerable<r>>, Folder.Folded<FSharpList<Identifier>, IEnumerable<r>>, Identifier, IEnumerable<r>>
        {
            internal static readonly NodePathContextBuilder.OptionalIdentifierAndViewIdentifiers<r> OptionalIdentifierAndViewIdentifiersInstance = new NodePathContextBuilder.OptionalIdentifierAndViewIdentifiers<r>();

            [DebuggerNonUserCode]
            internal OptionalIdentifierAndViewIdentifiers()
            {
            }
            public override IEnumerable<r> Invoke(NodePath ctx, Positioning p, Folder.Folded<FSharpOption<Identifier>, IEnumerable<r>> idOptacc, Folder.Folded<FSharpList<Identifier>, IEnumerable<r>> viewacc, Identifier keywordId)
            {
                // Example: an optional identifier that yields nothing, joined with a list that
                // yields [v1; v2], gives v1, v2.
                return SeqModule.Append<r>(idOptacc.Result, viewacc.Result);
            }
        }
        /// <summary>
        /// Path-independent starting sequence used by the view part of the fold. It behaves the
        /// same as ConstantSequence.
        /// </summary>
        internal sealed class ConstantViewSequence<r> : FSharpFunc<NodePath, IEnumerable<r>>
        {
            /// <summary>
            /// Public and writable, so a replaced value is what later Invoke calls return.
            /// </summary>
            public IEnumerable<r> initial;

            [DebuggerNonUserCode]
            internal ConstantViewSequence(IEnumerable<r> _initial)
            {
                this.initial = _initial;
            }
            public override IEnumerable<r> Invoke(NodePath ctx)
            {
                return initial;
            }
        }
        /// <summary>
        /// Merges two folded ViewChange results, with the first view's items before the second's.
        /// </summary>
        internal sealed class AppendViewChanges<r> : OptimizedClosures.FSharpFunc<NodePath, Folder.Folded<ViewChange, IEnumerable<r>>, Folder.Folded<ViewChange, IEnumerable<r>>, IEnumerable<r>>
        {
            internal static readonly NodePathContextBuilder.AppendViewChanges<r> AppendViewChangesInstance = new NodePathContextBuilder.AppendViewChanges<r>();

            [DebuggerNonUserCode]
            internal AppendViewChanges()
            {
            }
            public override IEnumerable<r> Invoke(NodePath ctx, Folder.Folded<ViewChange, IEnumerable<r>> view1acc, Folder.Folded<ViewChange, IEnumerable<r>> view2acc)
            {
                return SeqModule.Append<r>(view1acc.Result, view2acc.Result);
            }
        }
        /// <summary>
        /// Passes a single folded ViewChange result up unchanged.
        /// </summary>
        internal sealed class ViewChangeResult<r> : OptimizedClosures.FSharpFunc<NodePath, Folder.Folded<ViewChange, IEnumerable<r>>, IEnumerable<r>>
        {
            internal static readonly NodePathContextBuilder.ViewChangeResult<r> ViewChangeResultInstance = new NodePathContextBuilder.ViewChangeResult<r>();

            [DebuggerNonUserCode]
            internal ViewChangeResult()
            {
            }
            public override IEnumerable<r> Invoke(NodePath ctx, Folder.Folded<ViewChange, IEnumerable<r>> viewacc)
            {
                return viewacc.Result;
            }
        }
        /// <summary>
        /// Returns the folded ReportDataItems result for a node that also carries a position array;
        /// the positions do not affect the sequence.
        /// </summary>
        internal sealed class ReportDataItemsResult<r> : OptimizedClosures.FSharpFunc<NodePath, Folder.Folded<ReportDataItems, IEnumerable<r>>, ImmutableArray<Position>, IEnumerable<r>>
        {
            internal static readonly NodePathContextBuilder.ReportDataItemsResult<r> ReportDataItemsResultInstance = new NodePathContextBuilder.ReportDataItemsResult<r>();

            [DebuggerNonUserCode]
            internal ReportDataItemsResult()
            {
            }
            public override IEnumerable<r> Invoke(NodePath ctx, Folder.Folded<ReportDataItems, IEnumerable<r>> dsiacc, ImmutableArray<Position> p)
            {
                return dsiacc.Result;
            }
        }
        /// <summary>
        /// Path-independent starting sequence for the report part of the fold.
        /// </summary>
        internal sealed class ConstantReportSequence<r> : FSharpFunc<NodePath, IEnumerable<r>>
        {
            public IEnumerable<r> initial;

            [DebuggerNonUserCode]
            internal ConstantReportSequence(IEnumerable<r> _initial)
            {
                this.initial = _initial;
            }
            public override IEnumerable<r> Invoke(NodePath ctx)
            {
                return initial;
            }
        }
        /// <summary>
        /// Merges two folded ReportDataItems results in argument order, with dsi1acc's items before
        /// dsi2acc's.
        /// </summary>
        internal sealed class AppendReportDataItems<r> : OptimizedClosures.FSharpFunc<NodePath, Folder.Folded<ReportDataItems, IEnumerable<r>>, Folder.Folded<ReportDataItems, IEnumerable<r>>, IEnumerable<r>>
        {
            internal static readonly NodePathContextBuilder.AppendReportDataItems<r> AppendReportDataItemsInstance = new NodePathContextBuilder.AppendReportDataItems<r>();

            [DebuggerNonUserCode]
            internal AppendReportDataItems()
            {
            }
            public override IEnumerable<r> Invoke(NodePath ctx, Folder.Folded<ReportDataItems, IEnumerable<r>> dsi1acc, Folder.Folded<ReportDataItems, IEnumerable<r>> dsi2acc)
            {
                return SeqModule.Append<r>(dsi1acc.Result, dsi2acc.Result);
            }
        }
        /// <summary>
        /// Two-stage combiner. The first call takes the path, identifier, object reference and the
        /// folded element and property results, and returns a function that still needs the
        /// position array before it yields the sequence.
        /// </summary>
        internal sealed class ReportDataItemElementBinder<r> : OptimizedClosures.FSharpFunc<NodePath, Identifier, ObjectReference, Folder.Folded<ReportDataItemElement, IEnumerable<r>>, Folder.Folded<Property, IEnumerable<r>>, FSharpFunc<ImmutableArray<Position>, IEnumerable<r>>>
        {
            internal static readonly NodePathContextBuilder.ReportDataItemElementBinder<r> ReportDataItemElementBinderInstance = new NodePathContextBuilder.ReportDataItemElementBinder<r>();

            [DebuggerNonUserCode]
            internal ReportDataItemElementBinder()
            {
            }
            /// <summary>
            /// Each call allocates a new binding that captures all five arguments and this binder.
            /// No sequence is built until that function is applied to positions.
            /// </summary>
            [DebuggerNonUserCode]
            public override FSharpFunc<ImmutableArray<Position>, IEnumerable<r>> Invoke(NodePath ctx, Identifier id, ObjectReference tref, Folder.Folded<ReportDataItemElement, IEnumerable<r>> eltacc, Folder.Folded<Property, IEnumerable<r>> pacc)
            {
                return new NodePathContextBuilder.ReportDataItemElementBinding<r>(this, ctx, id, tref, eltacc, pacc);
            }
        }
        /// <summary>
        /// The function returned by ReportDataItemElementBinder. The fields below hold the
        /// arguments captured at the first stage, for use when positions arrive.
        /// </summary>
        internal sealed class ReportDataItemElementBinding<r> : FSharpFunc<ImmutableArray<Position>, IEnumerable<r>>
        {
            /// <summary>
            /// Points back to the binder that created this object and is hidden from debugger
            /// variable views.
            /// </summary>
            [DebuggerBrowsable(DebuggerBrowsableState.Never)]
            public NodePathContextBuilder.ReportDataItemElementBinder<r> Binder;

            public NodePath ctx;

            public Identifier id;

            public ObjectReference tref;

            public Folder.Folded<ReportDataItemElement, IEnumerable<r>> eltacc;

            public Folder.Folded<Property, IEnumerable<r>> pacc;

            /// <summary>
            /// Each field is assigned once, from the binder's Invoke arguments.
            /// </summary>
            [DebuggerNonUserCode]
            internal ReportDataItemElementBinding(NodePathContextBuilder.ReportDataItemElementBinder<r> _binder, NodePath _ctx, Identifier _id, ObjectReference _tref, Folder.Folded<ReportDataItemElement, IEnumerable<r>> _eltacc, Folder.Folded<Property, IEnumerable<r>> _pacc)
            {
                this.Binder = _binder;
                this.ctx = _ctx;
                this.id = _id;
                this.tref = _tref;
                this.eltacc = _eltacc;
                this.pacc = _pacc;
            }
            /// <summary>
            /// The output does not depend on p, so two calls with different position arrays yield
            /// equal sequences. Each call creates a new lazy Append over the same captured Results.
            /// </summary>
            public override IEnumerable<r> Invoke(ImmutableArray<Position> p)
            {
                // The element items come before the property items; for example, element [e] and
                // property [q1; q2] give e, q1, q2.
                return SeqModule.Append<r>(eltacc.Result, pacc.Result);
            }
        }
        /// <summary>
        /// Path-independent starting sequence used where properties are folded.
        /// </summary>
        internal sealed class ConstantPropertySequence<r> : FSharpFunc<NodePath, IEnumerable<r>>
        {
            public IEnumerable<r> initial;

            [DebuggerNonUserCode]
            internal ConstantPropertySequence(IEnumerable<r> _initial)
            {
                this.initial = _initial;
            }
            public override IEnumerable<r> Invoke(NodePath ctx)
            {
                return initial;
            }
        }
        /// <summary>
        /// Merges two folded ReportColumns results, with the first argument's items before the
        /// second's.
        /// </summary>
        internal sealed class AppendReportColumns<r> : OptimizedClosures.FSharpFunc<NodePath, Folder.Folded<ReportColumns, IEnumerable<r>>, Folder.Folded<ReportColumns, IEnumerable<r>>, IEnumerable<r>>
        {
            internal static readonly NodePathContextBuilder.AppendReportColumns<r> AppendReportColumnsInstance = new NodePathContextBuilder.AppendReportColumns<r>();

            [DebuggerNonUserCode]
            internal AppendReportColumns()
            {
            }
            public override IEnumerable<r> Invoke(NodePath ctx, Folder.Folded<ReportColumns, IEnumerable<r>> dsi1acc, Folder.Folded<ReportColumns, IEnumerable<r>> dsi2acc)
            {
                return SeqModule.Append<r>(dsi1acc.Result, dsi2acc.Result);
            }
        }
        /// <summary>
        /// Two-stage combiner for an identifier with an expression and a property. Unlike the
        /// report-element binder, it also captures a single expression Position.
        /// </summary>
        internal sealed class ExpressionPropertyBinder<r> : OptimizedClosures.FSharpFunc<NodePath, Identifier, Folder.Folded<Expression, IEnumerable<r>>, Folder.Folded<Property, IEnumerable<r>>, Position, FSharpFunc<ImmutableArray<Position>, IEnumerable<r>>>
        {
            internal static readonly NodePathContextBuilder.ExpressionPropertyBinder<r> ExpressionPropertyBinderInstance = new NodePathContextBuilder.ExpressionPropertyBinder<r>();

            [DebuggerNonUserCode]
            internal ExpressionPropertyBinder()
            {
            }
            [DebuggerNonUserCode]
            public override FSharpFunc<ImmutableArray<Position>, IEnumerable<r>> Invoke(NodePath ctx, Identifier id, Folder.Folded<Expression, IEnumerable<r>> eacc, Folder.Folded<Property, IEnumerable<r>> pacc, Position epos)
            {
                // Allocates a new binding for each call. The position array still has to be
                // supplied to that binding before any sequence exists.
                return new NodePathContextBuilder.ExpressionPropertyBinding<r>(this, ctx, id, eacc, pacc, epos);
            }
        }
        internal sealed partial class ExpressionPropertyBinding<r> : FSharpFunc<ImmutableArray<Position>, IEnumerable<r>>
        {
            /// <summary>
            /// Holds the arguments captured by ExpressionPropertyBinder.Invoke. Binder refers back
            /// to the creating binder and is hidden from debugger views.
            /// </summary>
            [DebuggerBrowsable(DebuggerBrowsableState.Never)]
            public NodePathContextBuilder.ExpressionPropertyBinder<r> Binder;

            public NodePath ctx;

            public Identifier id;

            public Folder.Folded<Expression, IEnumerable<r>> eacc;

            public Folder.Folded<Property, IEnumerable<r>> pacc;

            /// <summary>
            /// The expression's own position, kept apart from the position array that a caller
            /// later passes to this function.
            /// </summary>
            public Position epos;
        }
    }
}
