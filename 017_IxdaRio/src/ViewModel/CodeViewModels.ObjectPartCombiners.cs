/*
 * Supplies the callbacks that a fold over page, table, area, action and report syntax uses to
 * collect Container sequences. Each combiner gets the current NodePath and the already folded
 * results of a node's parts, and returns one IEnumerable<Container>. A combiner either passes one
 * part's Result through unchanged or joins several with F# Seq.append, so the output order follows
 * the argument order and nothing is enumerated until a caller enumerates it. The *Initial classes
 * return the sequence they were built with for any path. Combiners with no fields are shared
 * through a static Instance. PageGroupCombiner takes its arguments in two steps, returning a
 * closure that waits for the page-action result.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Reactive.Linq;
using System.ComponentModel;
using System.Diagnostics;
using System.Diagnostics.CodeAnalysis;
using System.Threading.Tasks.Dataflow;
using Vallavan.License;
using Vallavan.FileSystem;
using Vallavan.Semantics;
using Microsoft.FSharp.Core;
using Microsoft.FSharp.Control;
using Microsoft.FSharp.Linq;
using Vallavan.Folder;
using Vallavan.Folder;
using Microsoft.FSharp.Collections;
using Vallavan.Syntax;
using static Vallavan.Semantics.SemanticAnalysis;
using System.Collections.Immutable;

namespace IxdaRio.ViewModel;

public static partial class CodeViewModels
{
    internal sealed partial class TableViewCombiner : OptimizedClosures.FSharpFunc<NodePath, Folded<FSharpList<Identifier>, IEnumerable<Container>>, FSharpOption<SortDirection>, Folded<FSharpList<Condition>, IEnumerable<Container>>, IEnumerable<Container>>
    {
        /// <summary>
        /// Yields the field containers first, then the condition containers; for example, fields
        /// [a, b] and conditions [c] give a, b, c. The sort direction and the path do not affect
        /// the result.
        /// </summary>
        public override IEnumerable<Container> Invoke(NodePath ctx, Folded<FSharpList<Identifier>, IEnumerable<Container>> fieldsacc, FSharpOption<SortDirection> sd, Folded<FSharpList<Condition>, IEnumerable<Container>> conditionsacc) => Microsoft.FSharp.Collections.SeqModule.Append(fieldsacc.Result, conditionsacc.Result);
        /// <summary>
        /// One shared instance is enough because the combiner holds no state.
        /// </summary>
        internal static readonly TableViewCombiner Instance = new TableViewCombiner();
    }

    /// <summary>
    /// Returns a fixed container sequence for table nodes, whatever path it is called with.
    /// </summary>
    [Serializable]
    internal sealed class TableViewInitial : FSharpFunc<NodePath, IEnumerable<Container>>
    {
        /// <summary>
        /// Set once in the constructor and returned as is on every call, so every caller gets the
        /// same sequence object.
        /// </summary>
        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        public IEnumerable<Container> initial;

        [DebuggerNonUserCode]
        internal TableViewInitial(IEnumerable<Container> initial)
        {
            this.initial = initial;
        }

        /// <summary>
        /// The path argument is ignored, so every table node folded through this function starts
        /// from the same sequence.
        /// </summary>
        public override IEnumerable<Container> Invoke(NodePath ctx) => initial;
    }

    /// <summary>
    /// Joins the folded results of two sibling page controls into one sequence.
    /// </summary>
    [Serializable]
    internal sealed class PageControlPairCombiner : OptimizedClosures.FSharpFunc<NodePath, Folded<PageControl, IEnumerable<Container>>, Folded<PageControl, IEnumerable<Container>>, IEnumerable<Container>>
    {
        [DebuggerNonUserCode]
        internal PageControlPairCombiner()
        {
        }

        /// <summary>
        /// The first control's containers come before the second's, and Seq.append keeps that order
        /// lazily. If either part is empty, the result is just the other part.
        /// </summary>
        public override IEnumerable<Container> Invoke(NodePath ctx, Folded<PageControl, IEnumerable<Container>> pc1acc, Folded<PageControl, IEnumerable<Container>> pc2acc) => Microsoft.FSharp.Collections.SeqModule.Append(pc1acc.Result, pc2acc.Result);
        /// <summary>
        /// Shared, stateless instance.
        /// </summary>
        internal static readonly PageControlPairCombiner Instance = new PageControlPairCombiner();
    }

    /// <summary>
    /// Folds a concrete page control that carries a position array.
    /// </summary>
    [Serializable]
    internal sealed class ConcretePageControlCombiner : OptimizedClosures.FSharpFunc<NodePath, Folded<ConcretePageControl, IEnumerable<Container>>, ImmutableArray<Position>, IEnumerable<Container>>
    {
        [DebuggerNonUserCode]
        internal ConcretePageControlCombiner()
        {
        }

        /// <summary>
        /// The positions do not change the output: the result is the concrete control's folded
        /// containers, unchanged.
        /// </summary>
        public override IEnumerable<Container> Invoke(NodePath ctx, Folded<ConcretePageControl, IEnumerable<Container>> cpcacc, ImmutableArray<Position> p) => cpcacc.Result;
        /// <summary>
        /// Shared, stateless instance.
        /// </summary>
        internal static readonly ConcretePageControlCombiner Instance = new ConcretePageControlCombiner();
    }

    /// <summary>
    /// Same pass-through rule as ConcretePageControlCombiner, but for a general page control with
    /// positions.
    /// </summary>
    [Serializable]
    internal sealed class PositionedPageControlCombiner : OptimizedClosures.FSharpFunc<NodePath, Folded<PageControl, IEnumerable<Container>>, ImmutableArray<Position>, IEnumerable<Container>>
    {
        [DebuggerNonUserCode]
        internal PositionedPageControlCombiner()
        {
        }

        /// <summary>
        /// Returns the inner control's containers, whatever positions are given.
        /// </summary>
        public override IEnumerable<Container> Invoke(NodePath ctx, Folded<PageControl, IEnumerable<Container>> pcacc, ImmutableArray<Position> p) => pcacc.Result;
        internal static readonly PositionedPageControlCombiner Instance = new PositionedPageControlCombiner();
    }

    /// <summary>
    /// Folds a labelled property: the label identifier adds no containers of its own.
    /// </summary>
    [Serializable]
    internal sealed class LabelPropertyCombiner : OptimizedClosures.FSharpFunc<NodePath, Identifier, Folded<Property, IEnumerable<Container>>, IEnumerable<Container>>
    {
        [DebuggerNonUserCode]
        internal LabelPropertyCombiner()
        {
        }

        /// <summary>
        /// The result is exactly the property's folded containers.
        /// </summary>
        public override IEnumerable<Container> Invoke(NodePath ctx, Identifier lid, Folded<Property, IEnumerable<Container>> pacc) => pacc.Result;
        internal static readonly LabelPropertyCombiner Instance = new LabelPropertyCombiner();
    }

    /// <summary>
    /// Folds a field that has an expression and a property.
    /// </summary>
    [Serializable]
    internal sealed class FieldExpressionCombiner : OptimizedClosures.FSharpFunc<NodePath, Identifier, Folded<Expression, IEnumerable<Container>>, Folded<Property, IEnumerable<Container>>, Position, IEnumerable<Container>>
    {
        [DebuggerNonUserCode]
        internal FieldExpressionCombiner()
        {
        }

        /// <summary>
        /// The expression's containers come before the property's. The field identifier and the
        /// expression position are not added to the output.
        /// </summary>
        public override IEnumerable<Container> Invoke(NodePath ctx, Identifier fid, Folded<Expression, IEnumerable<Container>> eacc, Folded<Property, IEnumerable<Container>> pacc, Position epos) => Microsoft.FSharp.Collections.SeqModule.Append(eacc.Result, pacc.Result);
        internal static readonly FieldExpressionCombiner Instance = new FieldExpressionCombiner();
    }

    /// <summary>
    /// Folds a property that has an identifier and a type identifier.
    /// </summary>
    [Serializable]
    internal sealed class TypedPropertyCombiner : OptimizedClosures.FSharpFunc<NodePath, Identifier, Identifier, Folded<Property, IEnumerable<Container>>, IEnumerable<Container>>
    {
        [DebuggerNonUserCode]
        internal TypedPropertyCombiner()
        {
        }

        /// <summary>
        /// Neither identifier adds containers; the property's folded result passes through.
        /// </summary>
        public override IEnumerable<Container> Invoke(NodePath ctx, Identifier pid, Identifier typ, Folded<Property, IEnumerable<Container>> pacc) => pacc.Result;
        internal static readonly TypedPropertyCombiner Instance = new TypedPropertyCombiner();
    }

    /// <summary>
    /// Same shape and rule as TypedPropertyCombiner, kept as a separate class for member
    /// properties.
    /// </summary>
    [Serializable]
    internal sealed class TypedMemberPropertyCombiner : OptimizedClosures.FSharpFunc<NodePath, Identifier, Identifier, Folded<Property, IEnumerable<Container>>, IEnumerable<Container>>
    {
        [DebuggerNonUserCode]
        internal TypedMemberPropertyCombiner()
        {
        }

        /// <summary>
        /// Passes the property's folded containers through unchanged.
        /// </summary>
        public override IEnumerable<Container> Invoke(NodePath ctx, Identifier pid, Identifier typ, Folded<Property, IEnumerable<Container>> pacc) => pacc.Result;
        internal static readonly TypedMemberPropertyCombiner Instance = new TypedMemberPropertyCombiner();
    }

    /// <summary>
    /// Folds a property that points at another object through an ObjectReference.
    /// </summary>
    [Serializable]
    internal sealed class ObjectReferencePropertyCombiner : OptimizedClosures.FSharpFunc<NodePath, Identifier, ObjectReference, Folded<Property, IEnumerable<Container>>, IEnumerable<Container>>
    {
        [DebuggerNonUserCode]
        internal ObjectReferencePropertyCombiner()
        {
        }

        /// <summary>
        /// The reference itself does not add containers here; only the property's folded result is
        /// returned.
        /// </summary>
        public override IEnumerable<Container> Invoke(NodePath ctx, Identifier pid, ObjectReference poref, Folded<Property, IEnumerable<Container>> pacc) => pacc.Result;
        internal static readonly ObjectReferencePropertyCombiner Instance = new ObjectReferencePropertyCombiner();
    }

    /// <summary>
    /// Folds a usage entry that names an object reference and has a property.
    /// </summary>
    [Serializable]
    internal sealed class UsageReferencePropertyCombiner : OptimizedClosures.FSharpFunc<NodePath, Identifier, ObjectReference, Folded<Property, IEnumerable<Container>>, IEnumerable<Container>>
    {
        [DebuggerNonUserCode]
        internal UsageReferencePropertyCombiner()
        {
        }

        /// <summary>
        /// Returns the property's containers; the identifier and reference do not add to the
        /// sequence.
        /// </summary>
        public override IEnumerable<Container> Invoke(NodePath ctx, Identifier uid, ObjectReference cid, Folded<Property, IEnumerable<Container>> pacc) => pacc.Result;
        internal static readonly UsageReferencePropertyCombiner Instance = new UsageReferencePropertyCombiner();
    }

    /// <summary>
    /// First step of a curried combiner: it takes the path, kind, identifier, property result and
    /// control result, and defers the page-action result to a second call.
    /// </summary>
    [Serializable]
    internal sealed class PageGroupCombiner : OptimizedClosures.FSharpFunc<NodePath, PageGroupKind, Identifier, Folded<Property, IEnumerable<Container>>, Folded<PageControl, IEnumerable<Container>>, FSharpFunc<Folded<PageAction, IEnumerable<Container>>, IEnumerable<Container>>>
    {
        [DebuggerNonUserCode]
        internal PageGroupCombiner()
        {
        }

        /// <summary>
        /// Builds a closure that captures all five arguments. Nothing is concatenated until that
        /// closure is invoked with the page-action result.
        /// </summary>
        [DebuggerNonUserCode]
        public override FSharpFunc<Folded<PageAction, IEnumerable<Container>>, IEnumerable<Container>> Invoke(NodePath ctx, PageGroupKind kind, Identifier id, Folded<Property, IEnumerable<Container>> pacc, Folded<PageControl, IEnumerable<Container>> pcacc) => new PageGroupActionCombiner(this, ctx, kind, id, pacc, pcacc);
        /// <summary>
        /// Shared instance; each Invoke makes a new closure, so calls do not share state.
        /// </summary>
        internal static readonly PageGroupCombiner Instance = new PageGroupCombiner();
    }

    /// <summary>
    /// Second step of PageGroupCombiner: it holds the first-step arguments until the page-action
    /// fold result arrives.
    /// </summary>
    [Serializable]
    internal sealed class PageGroupActionCombiner : FSharpFunc<Folded<PageAction, IEnumerable<Container>>, IEnumerable<Container>>
    {
        /// <summary>
        /// Points back to the combiner that created this closure.
        /// </summary>
        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        public PageGroupCombiner owner;
        /// <summary>
        /// Fields are public and set only by the constructor; they keep the first-step arguments
        /// for Invoke.
        /// </summary>
        public NodePath ctx;
        public PageGroupKind kind;
        public Identifier id;
        public Folded<Property, IEnumerable<Container>> pacc;
        public Folded<PageControl, IEnumerable<Container>> pcacc;

        [DebuggerNonUserCode]
        internal PageGroupActionCombiner(PageGroupCombiner owner, NodePath ctx, PageGroupKind kind, Identifier id, Folded<Property, IEnumerable<Container>> pacc, Folded<PageControl, IEnumerable<Container>> pcacc)
        {
            this.owner = owner;
            this.ctx = ctx;
            this.kind = kind;
            this.id = id;
            this.pacc = pacc;
            this.pcacc = pcacc;
        }

        /// <summary>
        /// Finishes the page group fold once the page-action result is known.
        /// </summary>
        public override IEnumerable<Container> Invoke(Folded<PageAction, IEnumerable<Container>> paacc)
        {
            PageGroupCombiner owner = this.owner;
            NodePath ctx = this.ctx;
            PageGroupKind kind = this.kind;
            Identifier id = this.id;
            Folded<Property, IEnumerable<Container>> pacc = this.pacc;
            Folded<PageControl, IEnumerable<Container>> pcacc = this.pcacc;
            // The output order is properties, then controls, then actions; for example, properties
            // [p], controls [c1, c2] and actions [a] give p, c1, c2, a. The kind and identifier do
            // not appear in the output.
            return Microsoft.FSharp.Collections.SeqModule.Append(Microsoft.FSharp.Collections.SeqModule.Append(pacc.Result, pcacc.Result), paacc.Result);
        }
    }

    /// <summary>
    /// Fixed container sequence for page nodes, returned for any path.
    /// </summary>
    [Serializable]
    internal sealed class PageInitial : FSharpFunc<NodePath, IEnumerable<Container>>
    {
        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        public IEnumerable<Container> initial;

        [DebuggerNonUserCode]
        internal PageInitial(IEnumerable<Container> initial)
        {
            this.initial = initial;
        }

        /// <summary>
        /// Returns the stored sequence itself, so every page node sees the same object.
        /// </summary>
        public override IEnumerable<Container> Invoke(NodePath ctx) => initial;
    }

    /// <summary>
    /// Joins the folded results of two sibling page control areas.
    /// </summary>
    [Serializable]
    internal sealed class PageControlAreaPairCombiner : OptimizedClosures.FSharpFunc<NodePath, Folded<PageControlArea, IEnumerable<Container>>, Folded<PageControlArea, IEnumerable<Container>>, IEnumerable<Container>>
    {
        [DebuggerNonUserCode]
        internal PageControlAreaPairCombiner()
        {
        }

        /// <summary>
        /// The first area's containers come before the second's, joined lazily with Seq.append.
        /// </summary>
        public override IEnumerable<Container> Invoke(NodePath ctx, Folded<PageControlArea, IEnumerable<Container>> pca1acc, Folded<PageControlArea, IEnumerable<Container>> pca2acc) => Microsoft.FSharp.Collections.SeqModule.Append(pca1acc.Result, pca2acc.Result);
        internal static readonly PageControlAreaPairCombiner Instance = new PageControlAreaPairCombiner();
    }

    /// <summary>
    /// Folds a named area that has controls and properties.
    /// </summary>
    [Serializable]
    internal sealed class AreaCombiner : OptimizedClosures.FSharpFunc<NodePath, Identifier, Folded<PageControl, IEnumerable<Container>>, Folded<Property, IEnumerable<Container>>, IEnumerable<Container>>
    {
        [DebuggerNonUserCode]
        internal AreaCombiner()
        {
        }

        /// <summary>
        /// Control containers come before property containers; the area identifier adds nothing.
        /// </summary>
        public override IEnumerable<Container> Invoke(NodePath ctx, Identifier aid, Folded<PageControl, IEnumerable<Container>> pcacc, Folded<Property, IEnumerable<Container>> pacc) => Microsoft.FSharp.Collections.SeqModule.Append(pcacc.Result, pacc.Result);
        internal static readonly AreaCombiner Instance = new AreaCombiner();
    }

    /// <summary>
    /// Fixed container sequence for action nodes, returned whatever path is passed.
    /// </summary>
    [Serializable]
    internal sealed class ActionInitial : FSharpFunc<NodePath, IEnumerable<Container>>
    {
        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        public IEnumerable<Container> initial;

        [DebuggerNonUserCode]
        internal ActionInitial(IEnumerable<Container> initial)
        {
            this.initial = initial;
        }

        /// <summary>
        /// The same stored sequence is returned on each call, for any path.
        /// </summary>
        public override IEnumerable<Container> Invoke(NodePath ctx) => initial;
    }

    /// <summary>
    /// Joins the folded results of two sibling page actions, keeping their order.
    /// </summary>
    [Serializable]
    internal sealed class PageActionPairCombiner : OptimizedClosures.FSharpFunc<NodePath, Folded<PageAction, IEnumerable<Container>>, Folded<PageAction, IEnumerable<Container>>, IEnumerable<Container>>
    {
        [DebuggerNonUserCode]
        internal PageActionPairCombiner()
        {
        }

        /// <summary>
        /// The first action's containers come before the second's.
        /// </summary>
        public override IEnumerable<Container> Invoke(NodePath ctx, Folded<PageAction, IEnumerable<Container>> pa1cc, Folded<PageAction, IEnumerable<Container>> pa2cc) => Microsoft.FSharp.Collections.SeqModule.Append(pa1cc.Result, pa2cc.Result);
        internal static readonly PageActionPairCombiner Instance = new PageActionPairCombiner();
    }

    /// <summary>
    /// Folds an action that is made only of properties.
    /// </summary>
    [Serializable]
    internal sealed class ActionPropertyCombiner : OptimizedClosures.FSharpFunc<NodePath, Identifier, Folded<Property, IEnumerable<Container>>, IEnumerable<Container>>
    {
        [DebuggerNonUserCode]
        internal ActionPropertyCombiner()
        {
        }

        /// <summary>
        /// Passes the property containers through; the action identifier is not added.
        /// </summary>
        public override IEnumerable<Container> Invoke(NodePath ctx, Identifier aid, Folded<Property, IEnumerable<Container>> pacc) => pacc.Result;
        internal static readonly ActionPropertyCombiner Instance = new ActionPropertyCombiner();
    }

    /// <summary>
    /// Like the other *Initial classes, but it also takes an identifier; it returns the same
    /// sequence for any path and identifier.
    /// </summary>
    [Serializable]
    internal sealed class IdentifiedInitial : OptimizedClosures.FSharpFunc<NodePath, Identifier, IEnumerable<Container>>
    {
        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        public IEnumerable<Container> initial;

        [DebuggerNonUserCode]
        internal IdentifiedInitial(IEnumerable<Container> initial)
        {
            this.initial = initial;
        }

        /// <summary>
        /// Both arguments are ignored, so the result depends only on the constructor argument.
        /// </summary>
        public override IEnumerable<Container> Invoke(NodePath ctx, Identifier aid) => initial;
    }

    /// <summary>
    /// Folds a page action that has properties and nested page actions.
    /// </summary>
    [Serializable]
    internal sealed class PageActionCombiner : OptimizedClosures.FSharpFunc<NodePath, Identifier, Folded<Property, IEnumerable<Container>>, Folded<PageAction, IEnumerable<Container>>, IEnumerable<Container>>
    {
        [DebuggerNonUserCode]
        internal PageActionCombiner()
        {
        }

        /// <summary>
        /// Property containers come before the nested actions' containers; for example, [p] and
        /// [a1, a2] give p, a1, a2.
        /// </summary>
        public override IEnumerable<Container> Invoke(NodePath ctx, Identifier aid, Folded<Property, IEnumerable<Container>> pacc, Folded<PageAction, IEnumerable<Container>> paacc) => Microsoft.FSharp.Collections.SeqModule.Append(pacc.Result, paacc.Result);
        internal static readonly PageActionCombiner Instance = new PageActionCombiner();
    }

    /// <summary>
    /// Folds a report that has its own identifier, a folded identifier part and properties.
    /// </summary>
    [Serializable]
    internal sealed class ReportCombiner : OptimizedClosures.FSharpFunc<NodePath, Identifier, Folded<Identifier, IEnumerable<Container>>, Folded<Property, IEnumerable<Container>>, IEnumerable<Container>>
    {
        [DebuggerNonUserCode]
        internal ReportCombiner()
        {
        }

        /// <summary>
        /// The identifier part's containers come before the property containers.
        /// </summary>
        public override IEnumerable<Container> Invoke(NodePath ctx, Identifier aid, Folded<Identifier, IEnumerable<Container>> ridacc, Folded<Property, IEnumerable<Container>> pacc) => Microsoft.FSharp.Collections.SeqModule.Append(ridacc.Result, pacc.Result);
        internal static readonly ReportCombiner Instance = new ReportCombiner();
    }

    /// <summary>
    /// Folds a report action that is made of properties.
    /// </summary>
    [Serializable]
    internal sealed class ReportActionCombiner : OptimizedClosures.FSharpFunc<NodePath, Identifier, Folded<Property, IEnumerable<Container>>, IEnumerable<Container>>
    {
        [DebuggerNonUserCode]
        internal ReportActionCombiner()
        {
        }

        /// <summary>
        /// Returns the property containers unchanged; the action identifier adds nothing.
        /// </summary>
        public override IEnumerable<Container> Invoke(NodePath ctx, Identifier aid, Folded<Property, IEnumerable<Container>> pacc) => pacc.Result;
        internal static readonly ReportActionCombiner Instance = new ReportActionCombiner();
    }
}
