/*
 * Supplies the per-case functions of a fold that turns formula, sort, table-view, page-control,
 * control-area and page-action syntax into sequences of PositionalNode. Each case receives the
 * NodePath context plus the node's own fields, with child nodes already folded into Folded values,
 * and it builds its answer only from those children's Result sequences, joined left to right with
 * Seq.append. Identifiers, sort directions, positions, object references and the context add no
 * nodes. Leaf cases return a sequence captured at construction. Stateless cases share one static
 * Instance, and PageGroupBinder splits its case into two calls so that the actions result is
 * joined last.
 */
namespace Vallavan.Semantics.PositionalTree;

using System;
using System.Collections.Generic;
using Microsoft.FSharp.Collections;
using Microsoft.FSharp.Core;

static partial class PositionalNodeFolders
{
    internal sealed partial class AppendCalcFormulaResults : OptimizedClosures.FSharpFunc<Vallavan.Semantics.SemanticAnalysis.NodePath, Vallavan.Syntax.CalcMethod, Boolean, Vallavan.Folder.Folded<Vallavan.Syntax.QualifiedName, IEnumerable<Vallavan.Semantics.PositionalNode>>, Vallavan.Folder.Folded<FSharpList<Vallavan.Syntax.Condition>, IEnumerable<Vallavan.Semantics.PositionalNode>>, IEnumerable<Vallavan.Semantics.PositionalNode>>
    {
        /// <summary>
        /// Unlike the stateless cases below, this case carries data, so it takes the leading
        /// sequence through its constructor and has no shared Instance.
        /// </summary>
        internal AppendCalcFormulaResults(IEnumerable<Vallavan.Semantics.PositionalNode> initial) {
            this.initial = initial;
        }

        /// <summary>
        /// Yields initial, then the destination's nodes, then the conditions' nodes. For initial
        /// [a], destination [b] and conditions [c, d], the result enumerates a, b, c, d. Neither
        /// the CalcMethod nor the neg flag changes the output. Because Seq.append is lazy, no input
        /// is enumerated until the caller walks the result.
        /// </summary>
        public override IEnumerable<Vallavan.Semantics.PositionalNode> Invoke(Vallavan.Semantics.SemanticAnalysis.NodePath ctx, Vallavan.Syntax.CalcMethod cm, Boolean neg, Vallavan.Folder.Folded<Vallavan.Syntax.QualifiedName, IEnumerable<Vallavan.Semantics.PositionalNode>> destinationacc, Vallavan.Folder.Folded<FSharpList<Vallavan.Syntax.Condition>, IEnumerable<Vallavan.Semantics.PositionalNode>> conditionsacc) =>
            Microsoft.FSharp.Collections.SeqModule.Append<Vallavan.Semantics.PositionalNode>(Microsoft.FSharp.Collections.SeqModule.Append<Vallavan.Semantics.PositionalNode>(this.initial, (destinationacc.Result)), (conditionsacc.Result));
    }

    /// <summary>
    /// Joins one folded OrderByExpression with a folded list of OrderByExpression values, so a
    /// chain of these calls flattens a whole ordering list into one node sequence.
    /// </summary>
    [Serializable]
    internal sealed class AppendOrderBySequence : OptimizedClosures.FSharpFunc<Vallavan.Semantics.SemanticAnalysis.NodePath, Vallavan.Folder.Folded<Vallavan.Syntax.OrderByExpression, IEnumerable<Vallavan.Semantics.PositionalNode>>, Vallavan.Folder.Folded<FSharpList<Vallavan.Syntax.OrderByExpression>, IEnumerable<Vallavan.Semantics.PositionalNode>>, IEnumerable<Vallavan.Semantics.PositionalNode>>
    {
        /// <summary>
        /// Holds no state, so one shared object serves every call; each Instance field in this file
        /// follows the same pattern.
        /// </summary>
        internal static readonly AppendOrderBySequence Instance = new AppendOrderBySequence();

        internal AppendOrderBySequence() {
        }

        /// <summary>
        /// cacc's nodes come before csacc's. With cacc yielding [n1] and csacc yielding [n2, n3],
        /// the result enumerates n1, n2, n3. If cacc is empty, the result is just csacc's nodes.
        /// </summary>
        public override IEnumerable<Vallavan.Semantics.PositionalNode> Invoke(Vallavan.Semantics.SemanticAnalysis.NodePath ctx, Vallavan.Folder.Folded<Vallavan.Syntax.OrderByExpression, IEnumerable<Vallavan.Semantics.PositionalNode>> cacc, Vallavan.Folder.Folded<FSharpList<Vallavan.Syntax.OrderByExpression>, IEnumerable<Vallavan.Semantics.PositionalNode>> csacc) =>
            Microsoft.FSharp.Collections.SeqModule.Append<Vallavan.Semantics.PositionalNode>((cacc.Result), (csacc.Result));
    }

    /// <summary>
    /// Case for a sort clause made of a direction and a list of field identifiers.
    /// </summary>
    [Serializable]
    internal sealed class PassSortFieldsResult : OptimizedClosures.FSharpFunc<Vallavan.Semantics.SemanticAnalysis.NodePath, Vallavan.Syntax.SortDirection, Vallavan.Folder.Folded<FSharpList<Vallavan.Syntax.Identifier>, IEnumerable<Vallavan.Semantics.PositionalNode>>, IEnumerable<Vallavan.Semantics.PositionalNode>>
    {
        internal static readonly PassSortFieldsResult Instance = new PassSortFieldsResult();

        internal PassSortFieldsResult() {
        }

        /// <summary>
        /// Returns the folded field list's nodes as they are; the SortDirection adds nothing, so a
        /// sort clause contributes exactly the nodes of its fields.
        /// </summary>
        public override IEnumerable<Vallavan.Semantics.PositionalNode> Invoke(Vallavan.Semantics.SemanticAnalysis.NodePath ctx, Vallavan.Syntax.SortDirection sd, Vallavan.Folder.Folded<FSharpList<Vallavan.Syntax.Identifier>, IEnumerable<Vallavan.Semantics.PositionalNode>> fieldsacc) =>
            fieldsacc.Result;
    }

    /// <summary>
    /// Case for a table view built from a folded field list, an optional sort direction and folded
    /// conditions.
    /// </summary>
    [Serializable]
    internal sealed class AppendTableViewResults : OptimizedClosures.FSharpFunc<Vallavan.Semantics.SemanticAnalysis.NodePath, Vallavan.Folder.Folded<FSharpList<Vallavan.Syntax.Identifier>, IEnumerable<Vallavan.Semantics.PositionalNode>>, FSharpOption<Vallavan.Syntax.SortDirection>, Vallavan.Folder.Folded<FSharpList<Vallavan.Syntax.Condition>, IEnumerable<Vallavan.Semantics.PositionalNode>>, IEnumerable<Vallavan.Semantics.PositionalNode>>
    {
        internal static readonly AppendTableViewResults Instance = new AppendTableViewResults();

        internal AppendTableViewResults() {
        }

        /// <summary>
        /// Field nodes come first, then condition nodes. The optional sort direction is not
        /// inspected, so None and Some give the same sequence. For fields [f1] and conditions [c1,
        /// c2], the result is f1, c1, c2.
        /// </summary>
        public override IEnumerable<Vallavan.Semantics.PositionalNode> Invoke(Vallavan.Semantics.SemanticAnalysis.NodePath ctx, Vallavan.Folder.Folded<FSharpList<Vallavan.Syntax.Identifier>, IEnumerable<Vallavan.Semantics.PositionalNode>> fieldsacc, FSharpOption<Vallavan.Syntax.SortDirection> sd, Vallavan.Folder.Folded<FSharpList<Vallavan.Syntax.Condition>, IEnumerable<Vallavan.Semantics.PositionalNode>> conditionsacc) =>
            Microsoft.FSharp.Collections.SeqModule.Append<Vallavan.Semantics.PositionalNode>((fieldsacc.Result), (conditionsacc.Result));
    }

    /// <summary>
    /// Leaf case for page controls: a one-argument closure that hands back the sequence given to
    /// its constructor.
    /// </summary>
    [Serializable]
    internal sealed class PageControlsInitial : FSharpFunc<Vallavan.Semantics.SemanticAnalysis.NodePath, IEnumerable<Vallavan.Semantics.PositionalNode>>
    {
        /// <summary>
        /// Public and assignable, so Invoke returns whatever sequence this field references at the
        /// moment of the call, not necessarily the one passed to the constructor.
        /// </summary>
        public IEnumerable<Vallavan.Semantics.PositionalNode> initial;

        internal PageControlsInitial(IEnumerable<Vallavan.Semantics.PositionalNode> initial) {
            this.initial = initial;
        }

        /// <summary>
        /// The stored reference is returned directly rather than a new sequence, so two calls give
        /// the same object, and enumerating it twice walks the same source twice.
        /// </summary>
        public override IEnumerable<Vallavan.Semantics.PositionalNode> Invoke(Vallavan.Semantics.SemanticAnalysis.NodePath ctx) => this.initial;
    }

    /// <summary>
    /// Joins two folded page controls into one sequence, which lets a run of controls be flattened
    /// pairwise.
    /// </summary>
    [Serializable]
    internal sealed class AppendPageControlSequence : OptimizedClosures.FSharpFunc<Vallavan.Semantics.SemanticAnalysis.NodePath, Vallavan.Folder.Folded<Vallavan.Syntax.PageControl, IEnumerable<Vallavan.Semantics.PositionalNode>>, Vallavan.Folder.Folded<Vallavan.Syntax.PageControl, IEnumerable<Vallavan.Semantics.PositionalNode>>, IEnumerable<Vallavan.Semantics.PositionalNode>>
    {
        internal static readonly AppendPageControlSequence Instance = new AppendPageControlSequence();

        internal AppendPageControlSequence() {
        }

        /// <summary>
        /// pc1acc's nodes precede pc2acc's. If either side is empty, the result holds only the
        /// other side's nodes, in their original order.
        /// </summary>
        public override IEnumerable<Vallavan.Semantics.PositionalNode> Invoke(Vallavan.Semantics.SemanticAnalysis.NodePath ctx, Vallavan.Folder.Folded<Vallavan.Syntax.PageControl, IEnumerable<Vallavan.Semantics.PositionalNode>> pc1acc, Vallavan.Folder.Folded<Vallavan.Syntax.PageControl, IEnumerable<Vallavan.Semantics.PositionalNode>> pc2acc) =>
            Microsoft.FSharp.Collections.SeqModule.Append<Vallavan.Semantics.PositionalNode>((pc1acc.Result), (pc2acc.Result));
    }

    /// <summary>
    /// Case for a concrete page control wrapped together with an immutable array of positions.
    /// </summary>
    [Serializable]
    internal sealed class ConcretePageControlResult : OptimizedClosures.FSharpFunc<Vallavan.Semantics.SemanticAnalysis.NodePath, Vallavan.Folder.Folded<Vallavan.Syntax.ConcretePageControl, IEnumerable<Vallavan.Semantics.PositionalNode>>, System.Collections.Immutable.ImmutableArray<Vallavan.Syntax.Position>, IEnumerable<Vallavan.Semantics.PositionalNode>>
    {
        internal static readonly ConcretePageControlResult Instance = new ConcretePageControlResult();

        internal ConcretePageControlResult() {
        }

        /// <summary>
        /// The positions array p is not read. The concrete control's folded nodes are returned
        /// unchanged, so this wrapper adds no nodes of its own.
        /// </summary>
        public override IEnumerable<Vallavan.Semantics.PositionalNode> Invoke(Vallavan.Semantics.SemanticAnalysis.NodePath ctx, Vallavan.Folder.Folded<Vallavan.Syntax.ConcretePageControl, IEnumerable<Vallavan.Semantics.PositionalNode>> cpcacc, System.Collections.Immutable.ImmutableArray<Vallavan.Syntax.Position> p) =>
            cpcacc.Result;
    }

    [Serializable]
    internal sealed class PageControlResult : OptimizedClosures.FSharpFunc<Vallavan.Semantics.SemanticAnalysis.NodePath, Vallavan.Folder.Folded<Vallavan.Syntax.PageControl, IEnumerable<Vallavan.Semantics.PositionalNode>>, System.Collections.Immutable.ImmutableArray<Vallavan.Syntax.Position>, IEnumerable<Vallavan.Semantics.PositionalNode>>
    {
        internal static readonly PageControlResult Instance = new PageControlResult();

        internal PageControlResult() {
        }

        /// <summary>
        /// As in ConcretePageControlResult, the positions are dropped, and the wrapped control's nodes are returned
        /// unchanged.
        /// </summary>
        public override IEnumerable<Vallavan.Semantics.PositionalNode> Invoke(Vallavan.Semantics.SemanticAnalysis.NodePath ctx, Vallavan.Folder.Folded<Vallavan.Syntax.PageControl, IEnumerable<Vallavan.Semantics.PositionalNode>> pcacc, System.Collections.Immutable.ImmutableArray<Vallavan.Syntax.Position> p) =>
            pcacc.Result;
    }

    /// <summary>
    /// Case for a label control: an identifier plus folded properties.
    /// </summary>
    [Serializable]
    internal sealed class LabelControlResult : OptimizedClosures.FSharpFunc<Vallavan.Semantics.SemanticAnalysis.NodePath, Vallavan.Syntax.Identifier, Vallavan.Folder.Folded<Vallavan.Syntax.Property, IEnumerable<Vallavan.Semantics.PositionalNode>>, IEnumerable<Vallavan.Semantics.PositionalNode>>
    {
        internal static readonly LabelControlResult Instance = new LabelControlResult();

        internal LabelControlResult() {
        }

        /// <summary>
        /// A label yields only its properties' nodes; the identifier lid contributes none, so two
        /// labels with equal properties fold to equal results.
        /// </summary>
        public override IEnumerable<Vallavan.Semantics.PositionalNode> Invoke(Vallavan.Semantics.SemanticAnalysis.NodePath ctx, Vallavan.Syntax.Identifier lid, Vallavan.Folder.Folded<Vallavan.Syntax.Property, IEnumerable<Vallavan.Semantics.PositionalNode>> pacc) =>
            pacc.Result;
    }

    /// <summary>
    /// Case for a field control: an identifier, a folded source expression, folded properties and a
    /// single Position.
    /// </summary>
    [Serializable]
    internal sealed class FieldControlResults : OptimizedClosures.FSharpFunc<Vallavan.Semantics.SemanticAnalysis.NodePath, Vallavan.Syntax.Identifier, Vallavan.Folder.Folded<Vallavan.Syntax.Expression, IEnumerable<Vallavan.Semantics.PositionalNode>>, Vallavan.Folder.Folded<Vallavan.Syntax.Property, IEnumerable<Vallavan.Semantics.PositionalNode>>, Vallavan.Syntax.Position, IEnumerable<Vallavan.Semantics.PositionalNode>>
    {
        internal static readonly FieldControlResults Instance = new FieldControlResults();

        internal FieldControlResults() {
        }

        /// <summary>
        /// Expression nodes come before property nodes; the field identifier and epos are dropped.
        /// With eacc yielding [e1, e2] and pacc yielding [p1], the result is e1, e2, p1.
        /// </summary>
        public override IEnumerable<Vallavan.Semantics.PositionalNode> Invoke(Vallavan.Semantics.SemanticAnalysis.NodePath ctx, Vallavan.Syntax.Identifier fid, Vallavan.Folder.Folded<Vallavan.Syntax.Expression, IEnumerable<Vallavan.Semantics.PositionalNode>> eacc, Vallavan.Folder.Folded<Vallavan.Syntax.Property, IEnumerable<Vallavan.Semantics.PositionalNode>> pacc, Vallavan.Syntax.Position epos) =>
            Microsoft.FSharp.Collections.SeqModule.Append<Vallavan.Semantics.PositionalNode>((eacc.Result), (pacc.Result));
    }

    /// <summary>
    /// Case for a system part: two identifiers plus folded properties.
    /// </summary>
    [Serializable]
    internal sealed class SystemPartControlResult : OptimizedClosures.FSharpFunc<Vallavan.Semantics.SemanticAnalysis.NodePath, Vallavan.Syntax.Identifier, Vallavan.Syntax.Identifier, Vallavan.Folder.Folded<Vallavan.Syntax.Property, IEnumerable<Vallavan.Semantics.PositionalNode>>, IEnumerable<Vallavan.Semantics.PositionalNode>>
    {
        internal static readonly SystemPartControlResult Instance = new SystemPartControlResult();

        internal SystemPartControlResult() {
        }

        /// <summary>
        /// Neither pid nor typ is read; only the property nodes are returned.
        /// </summary>
        public override IEnumerable<Vallavan.Semantics.PositionalNode> Invoke(Vallavan.Semantics.SemanticAnalysis.NodePath ctx, Vallavan.Syntax.Identifier pid, Vallavan.Syntax.Identifier typ, Vallavan.Folder.Folded<Vallavan.Syntax.Property, IEnumerable<Vallavan.Semantics.PositionalNode>> pacc) =>
            pacc.Result;
    }

    [Serializable]
    internal sealed class UserControlResult : OptimizedClosures.FSharpFunc<Vallavan.Semantics.SemanticAnalysis.NodePath, Vallavan.Syntax.Identifier, Vallavan.Syntax.Identifier, Vallavan.Folder.Folded<Vallavan.Syntax.Property, IEnumerable<Vallavan.Semantics.PositionalNode>>, IEnumerable<Vallavan.Semantics.PositionalNode>>
    {
        internal static readonly UserControlResult Instance = new UserControlResult();

        internal UserControlResult() {
        }

        /// <summary>
        /// Same shape and behaviour as SystemPartControlResult: only the property nodes are passed on.
        /// </summary>
        public override IEnumerable<Vallavan.Semantics.PositionalNode> Invoke(Vallavan.Semantics.SemanticAnalysis.NodePath ctx, Vallavan.Syntax.Identifier pid, Vallavan.Syntax.Identifier typ, Vallavan.Folder.Folded<Vallavan.Syntax.Property, IEnumerable<Vallavan.Semantics.PositionalNode>> pacc) =>
            pacc.Result;
    }

    /// <summary>
    /// Case for a part that names another object through an ObjectReference.
    /// </summary>
    [Serializable]
    internal sealed class PartControlResult : OptimizedClosures.FSharpFunc<Vallavan.Semantics.SemanticAnalysis.NodePath, Vallavan.Syntax.Identifier, Vallavan.Syntax.ObjectReference, Vallavan.Folder.Folded<Vallavan.Syntax.Property, IEnumerable<Vallavan.Semantics.PositionalNode>>, IEnumerable<Vallavan.Semantics.PositionalNode>>
    {
        internal static readonly PartControlResult Instance = new PartControlResult();

        internal PartControlResult() {
        }

        /// <summary>
        /// The ObjectReference arrives raw rather than as a Folded value, so no nodes come from it;
        /// the result is the properties' nodes alone.
        /// </summary>
        public override IEnumerable<Vallavan.Semantics.PositionalNode> Invoke(Vallavan.Semantics.SemanticAnalysis.NodePath ctx, Vallavan.Syntax.Identifier pid, Vallavan.Syntax.ObjectReference poref, Vallavan.Folder.Folded<Vallavan.Syntax.Property, IEnumerable<Vallavan.Semantics.PositionalNode>> pacc) =>
            pacc.Result;
    }

    [Serializable]
    internal sealed class ChartPartControlResult : OptimizedClosures.FSharpFunc<Vallavan.Semantics.SemanticAnalysis.NodePath, Vallavan.Syntax.Identifier, Vallavan.Syntax.ObjectReference, Vallavan.Folder.Folded<Vallavan.Syntax.Property, IEnumerable<Vallavan.Semantics.PositionalNode>>, IEnumerable<Vallavan.Semantics.PositionalNode>>
    {
        internal static readonly ChartPartControlResult Instance = new ChartPartControlResult();

        internal ChartPartControlResult() {
        }

        /// <summary>
        /// Like PartControlResult: the identifier and the object reference are dropped, and the property nodes
        /// pass through.
        /// </summary>
        public override IEnumerable<Vallavan.Semantics.PositionalNode> Invoke(Vallavan.Semantics.SemanticAnalysis.NodePath ctx, Vallavan.Syntax.Identifier uid, Vallavan.Syntax.ObjectReference cid, Vallavan.Folder.Folded<Vallavan.Syntax.Property, IEnumerable<Vallavan.Semantics.PositionalNode>> pacc) =>
            pacc.Result;
    }

    /// <summary>
    /// Derives from the five-argument optimized closure base whose result type is itself a
    /// function. This is how a case that needs a sixth argument, the folded actions, is expressed
    /// here.
    /// </summary>
    [Serializable]
    internal sealed class PageGroupBinder : OptimizedClosures.FSharpFunc<Vallavan.Semantics.SemanticAnalysis.NodePath, Vallavan.Syntax.PageGroupKind, Vallavan.Syntax.Identifier, Vallavan.Folder.Folded<Vallavan.Syntax.Property, IEnumerable<Vallavan.Semantics.PositionalNode>>, Vallavan.Folder.Folded<Vallavan.Syntax.PageControl, IEnumerable<Vallavan.Semantics.PositionalNode>>, FSharpFunc<Vallavan.Folder.Folded<Vallavan.Syntax.PageAction, IEnumerable<Vallavan.Semantics.PositionalNode>>, IEnumerable<Vallavan.Semantics.PositionalNode>>>
    {
        internal static readonly PageGroupBinder Instance = new PageGroupBinder();

        internal PageGroupBinder() {
        }

        /// <summary>
        /// Takes five arguments and returns a one-argument function rather than the final sequence,
        /// so a group's actions are folded separately from its properties and controls. The
        /// returned PageGroupContinuation holds the first five results until the actions result arrives.
        /// </summary>
        public override FSharpFunc<Vallavan.Folder.Folded<Vallavan.Syntax.PageAction, IEnumerable<Vallavan.Semantics.PositionalNode>>, IEnumerable<Vallavan.Semantics.PositionalNode>> Invoke(Vallavan.Semantics.SemanticAnalysis.NodePath ctx, Vallavan.Syntax.PageGroupKind kind, Vallavan.Syntax.Identifier id, Vallavan.Folder.Folded<Vallavan.Syntax.Property, IEnumerable<Vallavan.Semantics.PositionalNode>> pacc, Vallavan.Folder.Folded<Vallavan.Syntax.PageControl, IEnumerable<Vallavan.Semantics.PositionalNode>> pcacc) =>
            new PageGroupContinuation(this, ctx, kind, id, pacc, pcacc);
    }

    /// <summary>
    /// Second stage of PageGroupBinder: it keeps the context, group kind, identifier and the two earlier
    /// accumulators. Only pacc and pcacc are read when it is invoked. The other captured values are
    /// held but never read here.
    /// </summary>
    [Serializable]
    internal sealed class PageGroupContinuation : FSharpFunc<Vallavan.Folder.Folded<Vallavan.Syntax.PageAction, IEnumerable<Vallavan.Semantics.PositionalNode>>, IEnumerable<Vallavan.Semantics.PositionalNode>>
    {
        public PageGroupBinder parent;

        public Vallavan.Semantics.SemanticAnalysis.NodePath ctx;

        public Vallavan.Syntax.PageGroupKind kind;

        public Vallavan.Syntax.Identifier id;

        /// <summary>
        /// Folded properties of the group; their nodes are emitted first when the continuation is
        /// invoked.
        /// </summary>
        public Vallavan.Folder.Folded<Vallavan.Syntax.Property, IEnumerable<Vallavan.Semantics.PositionalNode>> pacc;

        /// <summary>
        /// Folded controls of the group; their nodes follow the property nodes and precede the
        /// action nodes.
        /// </summary>
        public Vallavan.Folder.Folded<Vallavan.Syntax.PageControl, IEnumerable<Vallavan.Semantics.PositionalNode>> pcacc;

        /// <summary>
        /// Copies each argument into the matching field unchanged; nothing is combined until Invoke
        /// is called.
        /// </summary>
        internal PageGroupContinuation(PageGroupBinder parent, Vallavan.Semantics.SemanticAnalysis.NodePath ctx, Vallavan.Syntax.PageGroupKind kind, Vallavan.Syntax.Identifier id, Vallavan.Folder.Folded<Vallavan.Syntax.Property, IEnumerable<Vallavan.Semantics.PositionalNode>> pacc, Vallavan.Folder.Folded<Vallavan.Syntax.PageControl, IEnumerable<Vallavan.Semantics.PositionalNode>> pcacc) {
            this.parent = parent;
            this.ctx = ctx;
            this.kind = kind;
            this.id = id;
            this.pacc = pacc;
            this.pcacc = pcacc;
        }

        /// <summary>
        /// Result order is properties, controls, then actions. For pacc [p], pcacc [c1, c2] and
        /// paacc [a], the sequence is p, c1, c2, a. Calling the same continuation again with a
        /// different actions result reuses the same captured property and control sequences.
        /// </summary>
        public override IEnumerable<Vallavan.Semantics.PositionalNode> Invoke(Vallavan.Folder.Folded<Vallavan.Syntax.PageAction, IEnumerable<Vallavan.Semantics.PositionalNode>> paacc) {
            return Microsoft.FSharp.Collections.SeqModule.Append<Vallavan.Semantics.PositionalNode>(Microsoft.FSharp.Collections.SeqModule.Append<Vallavan.Semantics.PositionalNode>((this.pacc.Result), (this.pcacc.Result)), (paacc.Result));
        }
    }

    [Serializable]
    internal sealed class ControlAreasInitial : FSharpFunc<Vallavan.Semantics.SemanticAnalysis.NodePath, IEnumerable<Vallavan.Semantics.PositionalNode>>
    {
        public IEnumerable<Vallavan.Semantics.PositionalNode> initial;

        internal ControlAreasInitial(IEnumerable<Vallavan.Semantics.PositionalNode> initial) {
            this.initial = initial;
        }

        /// <summary>
        /// Leaf case like PageControlsInitial: returns the captured sequence unchanged, whatever the context.
        /// </summary>
        public override IEnumerable<Vallavan.Semantics.PositionalNode> Invoke(Vallavan.Semantics.SemanticAnalysis.NodePath ctx) => this.initial;
    }

    /// <summary>
    /// Joins two folded control areas, first then second, so a list of areas flattens into one
    /// sequence.
    /// </summary>
    [Serializable]
    internal sealed class AppendControlAreaSequence : OptimizedClosures.FSharpFunc<Vallavan.Semantics.SemanticAnalysis.NodePath, Vallavan.Folder.Folded<Vallavan.Syntax.PageControlArea, IEnumerable<Vallavan.Semantics.PositionalNode>>, Vallavan.Folder.Folded<Vallavan.Syntax.PageControlArea, IEnumerable<Vallavan.Semantics.PositionalNode>>, IEnumerable<Vallavan.Semantics.PositionalNode>>
    {
        internal static readonly AppendControlAreaSequence Instance = new AppendControlAreaSequence();

        internal AppendControlAreaSequence() {
        }

        /// <summary>
        /// pca1acc's nodes precede pca2acc's, and ctx has no effect on the result.
        /// </summary>
        public override IEnumerable<Vallavan.Semantics.PositionalNode> Invoke(Vallavan.Semantics.SemanticAnalysis.NodePath ctx, Vallavan.Folder.Folded<Vallavan.Syntax.PageControlArea, IEnumerable<Vallavan.Semantics.PositionalNode>> pca1acc, Vallavan.Folder.Folded<Vallavan.Syntax.PageControlArea, IEnumerable<Vallavan.Semantics.PositionalNode>> pca2acc) =>
            Microsoft.FSharp.Collections.SeqModule.Append<Vallavan.Semantics.PositionalNode>((pca1acc.Result), (pca2acc.Result));
    }

    [Serializable]
    internal sealed class ControlAreaResults : OptimizedClosures.FSharpFunc<Vallavan.Semantics.SemanticAnalysis.NodePath, Vallavan.Syntax.Identifier, Vallavan.Folder.Folded<Vallavan.Syntax.PageControl, IEnumerable<Vallavan.Semantics.PositionalNode>>, Vallavan.Folder.Folded<Vallavan.Syntax.Property, IEnumerable<Vallavan.Semantics.PositionalNode>>, IEnumerable<Vallavan.Semantics.PositionalNode>>
    {
        internal static readonly ControlAreaResults Instance = new ControlAreaResults();

        internal ControlAreaResults() {
        }

        /// <summary>
        /// For this element, control nodes come before property nodes, the reverse of the order in
        /// PageGroupContinuation. The identifier adds nothing.
        /// </summary>
        public override IEnumerable<Vallavan.Semantics.PositionalNode> Invoke(Vallavan.Semantics.SemanticAnalysis.NodePath ctx, Vallavan.Syntax.Identifier aid, Vallavan.Folder.Folded<Vallavan.Syntax.PageControl, IEnumerable<Vallavan.Semantics.PositionalNode>> pcacc, Vallavan.Folder.Folded<Vallavan.Syntax.Property, IEnumerable<Vallavan.Semantics.PositionalNode>> pacc) =>
            Microsoft.FSharp.Collections.SeqModule.Append<Vallavan.Semantics.PositionalNode>((pcacc.Result), (pacc.Result));
    }

    /// <summary>
    /// Leaf case for page actions: like the other Initial classes, it returns the sequence captured
    /// at construction whatever the context.
    /// </summary>
    [Serializable]
    internal sealed class PageActionsInitial : FSharpFunc<Vallavan.Semantics.SemanticAnalysis.NodePath, IEnumerable<Vallavan.Semantics.PositionalNode>>
    {
        public IEnumerable<Vallavan.Semantics.PositionalNode> initial;

        internal PageActionsInitial(IEnumerable<Vallavan.Semantics.PositionalNode> initial) {
            this.initial = initial;
        }

        /// <summary>
        /// Returns the stored reference itself, so the result reflects any later assignment to the
        /// public initial field.
        /// </summary>
        public override IEnumerable<Vallavan.Semantics.PositionalNode> Invoke(Vallavan.Semantics.SemanticAnalysis.NodePath ctx) => this.initial;
    }

    /// <summary>
    /// Joins two folded page actions in order, first then second.
    /// </summary>
    [Serializable]
    internal sealed class AppendPageActionSequence : OptimizedClosures.FSharpFunc<Vallavan.Semantics.SemanticAnalysis.NodePath, Vallavan.Folder.Folded<Vallavan.Syntax.PageAction, IEnumerable<Vallavan.Semantics.PositionalNode>>, Vallavan.Folder.Folded<Vallavan.Syntax.PageAction, IEnumerable<Vallavan.Semantics.PositionalNode>>, IEnumerable<Vallavan.Semantics.PositionalNode>>
    {
        internal static readonly AppendPageActionSequence Instance = new AppendPageActionSequence();

        internal AppendPageActionSequence() {
        }

        /// <summary>
        /// pa1cc's nodes precede pa2cc's. With pa1cc yielding [a1] and pa2cc yielding [], the
        /// result is just a1.
        /// </summary>
        public override IEnumerable<Vallavan.Semantics.PositionalNode> Invoke(Vallavan.Semantics.SemanticAnalysis.NodePath ctx, Vallavan.Folder.Folded<Vallavan.Syntax.PageAction, IEnumerable<Vallavan.Semantics.PositionalNode>> pa1cc, Vallavan.Folder.Folded<Vallavan.Syntax.PageAction, IEnumerable<Vallavan.Semantics.PositionalNode>> pa2cc) =>
            Microsoft.FSharp.Collections.SeqModule.Append<Vallavan.Semantics.PositionalNode>((pa1cc.Result), (pa2cc.Result));
    }

    /// <summary>
    /// Case for a single action: an identifier plus folded properties.
    /// </summary>
    [Serializable]
    internal sealed class ActionResult : OptimizedClosures.FSharpFunc<Vallavan.Semantics.SemanticAnalysis.NodePath, Vallavan.Syntax.Identifier, Vallavan.Folder.Folded<Vallavan.Syntax.Property, IEnumerable<Vallavan.Semantics.PositionalNode>>, IEnumerable<Vallavan.Semantics.PositionalNode>>
    {
        internal static readonly ActionResult Instance = new ActionResult();

        internal ActionResult() {
        }

        /// <summary>
        /// An action yields only its properties' nodes; the identifier aid is dropped.
        /// </summary>
        public override IEnumerable<Vallavan.Semantics.PositionalNode> Invoke(Vallavan.Semantics.SemanticAnalysis.NodePath ctx, Vallavan.Syntax.Identifier aid, Vallavan.Folder.Folded<Vallavan.Syntax.Property, IEnumerable<Vallavan.Semantics.PositionalNode>> pacc) =>
            pacc.Result;
    }

    /// <summary>
    /// Unlike the other Initial classes, this one takes two arguments, a context and an identifier,
    /// through the optimized two-argument base, yet it still answers with the captured sequence
    /// alone.
    /// </summary>
    [Serializable]
    internal sealed class SeparatorInitial : OptimizedClosures.FSharpFunc<Vallavan.Semantics.SemanticAnalysis.NodePath, Vallavan.Syntax.Identifier, IEnumerable<Vallavan.Semantics.PositionalNode>>
    {
        public IEnumerable<Vallavan.Semantics.PositionalNode> initial;

        internal SeparatorInitial(IEnumerable<Vallavan.Semantics.PositionalNode> initial) {
            this.initial = initial;
        }

        /// <summary>
        /// aid is not read, so every separator folded by this object yields the same sequence
        /// object, whatever its identifier.
        /// </summary>
        public override IEnumerable<Vallavan.Semantics.PositionalNode> Invoke(Vallavan.Semantics.SemanticAnalysis.NodePath ctx, Vallavan.Syntax.Identifier aid) => this.initial;
    }
}
