/*
 * Supplies the callback objects that a fold over report syntax uses to gather one flat sequence of
 * Container values from report data items, columns, elements, layouts and labels. Each callback is
 * an F# function object whose Invoke receives a NodePath plus that node's parts or already-folded
 * children, and returns IEnumerable<Container>. Three shapes recur: Result callbacks pass a
 * child's folded Result through, Initial callbacks return one sequence captured at construction
 * whatever the input, and Append callbacks concatenate two folded results with the left one first.
 * Most callbacks with no fields expose one shared static Instance, and the data-item and column
 * callbacks defer their concatenation until a position array is applied.
 */
using System;
using System.Collections.Generic;
using System.Collections.Immutable;
using System.Linq;
using Microsoft.FSharp.Core;
using System.Reactive.Linq;
using Vallavan.Syntax;
using Vallavan.Folder;
using Vallavan.Folder;
using static Vallavan.Semantics.SemanticAnalysis;

namespace IxdaRio.ViewModel
{
    public static partial class CodeViewModels
    {
        /// <summary>
        /// Pass-through for a ReportDataItems node; the three-argument OptimizedClosures base lets
        /// the fold call Invoke with every argument at once instead of one curried step at a time.
        /// </summary>
        [Serializable]
        internal sealed class ReportDataItemsResult : OptimizedClosures.FSharpFunc<NodePath, Folded<ReportDataItems, IEnumerable<Container>>, ImmutableArray<Position>, IEnumerable<Container>>
        {
            /// <summary>
            /// Shared because the callback holds no state, so one object serves every call of every
            /// fold.
            /// </summary>
            internal static readonly ReportDataItemsResult Instance = new ReportDataItemsResult();

            internal ReportDataItemsResult()
            {
            }

            public override IEnumerable<Container> Invoke(NodePath ctx, Folded<ReportDataItems, IEnumerable<Container>> dsiacc, ImmutableArray<Position> p)
            {
                // The items' folded sequence comes back unchanged; neither the path nor the
                // positions affect the result.
                return dsiacc.Result;
            }
        }

        /// <summary>
        /// Initial value for the ReportDataItems fold: whatever sequence the constructor was given
        /// comes back for any path.
        /// </summary>
        [Serializable]
        internal sealed class ReportDataItemsInitial : FSharpFunc<NodePath, IEnumerable<Container>>
        {
            /// <summary>
            /// Returned by reference on each call, so every node that reaches this callback gets
            /// the same sequence object; if it is lazy, it is enumerated afresh each time a result
            /// containing it is walked.
            /// </summary>
            public IEnumerable<Container> initial;

            internal ReportDataItemsInitial(IEnumerable<Container> initial)
            {
                this.initial = initial;
            }

            public override IEnumerable<Container> Invoke(NodePath ctx)
            {
                return this.initial;
            }
        }

        /// <summary>
        /// Combines the folded results of two ReportDataItems parts into one sequence.
        /// </summary>
        [Serializable]
        internal sealed class AppendReportDataItems : OptimizedClosures.FSharpFunc<NodePath, Folded<ReportDataItems, IEnumerable<Container>>, Folded<ReportDataItems, IEnumerable<Container>>, IEnumerable<Container>>
        {
            internal static readonly AppendReportDataItems Instance = new AppendReportDataItems();

            internal AppendReportDataItems()
            {
            }

            /// <summary>
            /// dsi1acc and dsi2acc are the already folded first and second parts; ctx does not take
            /// part in the join.
            /// </summary>
            public override IEnumerable<Container> Invoke(NodePath ctx, Folded<ReportDataItems, IEnumerable<Container>> dsi1acc, Folded<ReportDataItems, IEnumerable<Container>> dsi2acc)
            {
                // Seq.append is lazy and keeps order: a first Result yielding [A, B] and a second
                // yielding [C] give A, B, C, and neither input is walked until the combined
                // sequence is enumerated.
                return Microsoft.FSharp.Collections.SeqModule.Append(dsi1acc.Result, dsi2acc.Result);
            }
        }

        /// <summary>
        /// First stage of a two-stage callback for one data item: the five-argument base takes the
        /// path, identifier, object reference and the folded element and property results, and the
        /// returned function waits for the item's positions.
        /// </summary>
        [Serializable]
        internal sealed class ReportDataItemResult : OptimizedClosures.FSharpFunc<NodePath, Identifier, ObjectReference, Folded<ReportDataItemElement, IEnumerable<Container>>, Folded<Property, IEnumerable<Container>>, FSharpFunc<ImmutableArray<Position>, IEnumerable<Container>>>
        {
            internal static readonly ReportDataItemResult Instance = new ReportDataItemResult();

            internal ReportDataItemResult()
            {
            }

            public override FSharpFunc<ImmutableArray<Position>, IEnumerable<Container>> Invoke(NodePath ctx, Identifier id, ObjectReference tref, Folded<ReportDataItemElement, IEnumerable<Container>> eltacc, Folded<Property, IEnumerable<Container>> pacc)
            {
                // Captures the arguments, with this callback as owner, in a new closure; no Result
                // is read here, so the concatenation happens only when positions are applied.
                return new ReportDataItemAtPositions(this, ctx, id, tref, eltacc, pacc);
            }
        }

        /// <summary>
        /// Second stage of ReportDataItemResult, holding everything the first stage received.
        /// </summary>
        [Serializable]
        internal sealed class ReportDataItemAtPositions : FSharpFunc<ImmutableArray<Position>, IEnumerable<Container>>
        {
            /// <summary>
            /// The first-stage callback that created this closure.
            /// </summary>
            public ReportDataItemResult owner;
            public NodePath ctx;
            public Identifier id;
            public ObjectReference tref;
            /// <summary>
            /// Folded results of the item's elements; their Result comes first in the output.
            /// </summary>
            public Folded<ReportDataItemElement, IEnumerable<Container>> eltacc;
            /// <summary>
            /// Folded results of the item's properties; their Result follows the element results.
            /// </summary>
            public Folded<Property, IEnumerable<Container>> pacc;

            /// <summary>
            /// Stores each argument in the public field of the same name without checking it.
            /// </summary>
            internal ReportDataItemAtPositions(ReportDataItemResult owner, NodePath ctx, Identifier id, ObjectReference tref, Folded<ReportDataItemElement, IEnumerable<Container>> eltacc, Folded<Property, IEnumerable<Container>> pacc)
            {
                this.owner = owner;
                this.ctx = ctx;
                this.id = id;
                this.tref = tref;
                this.eltacc = eltacc;
                this.pacc = pacc;
            }

            public override IEnumerable<Container> Invoke(ImmutableArray<Position> p)
            {
                // Both Result values are read at this call, not at capture, and joined lazily with
                // elements before properties; the positions, identifier and object reference do
                // not change the output.
                return Microsoft.FSharp.Collections.SeqModule.Append(this.eltacc.Result, this.pacc.Result);
            }
        }

        /// <summary>
        /// Initial value for the data item element fold, handed back unchanged for any path.
        /// </summary>
        [Serializable]
        internal sealed class ReportDataItemElementInitial : FSharpFunc<NodePath, IEnumerable<Container>>
        {
            public IEnumerable<Container> initial;

            internal ReportDataItemElementInitial(IEnumerable<Container> initial)
            {
                this.initial = initial;
            }

            public override IEnumerable<Container> Invoke(NodePath ctx)
            {
                return this.initial;
            }
        }

        /// <summary>
        /// Joins the folded results of two ReportColumns parts, left containers before right.
        /// </summary>
        [Serializable]
        internal sealed class AppendReportColumns : OptimizedClosures.FSharpFunc<NodePath, Folded<ReportColumns, IEnumerable<Container>>, Folded<ReportColumns, IEnumerable<Container>>, IEnumerable<Container>>
        {
            internal static readonly AppendReportColumns Instance = new AppendReportColumns();

            internal AppendReportColumns()
            {
            }

            public override IEnumerable<Container> Invoke(NodePath ctx, Folded<ReportColumns, IEnumerable<Container>> dsi1acc, Folded<ReportColumns, IEnumerable<Container>> dsi2acc)
            {
                return Microsoft.FSharp.Collections.SeqModule.Append(dsi1acc.Result, dsi2acc.Result);
            }
        }

        /// <summary>
        /// First stage for one column: takes the path, identifier, folded expression and property
        /// results and the expression's position, and returns a function of the column's positions.
        /// </summary>
        [Serializable]
        internal sealed class ReportColumnResult : OptimizedClosures.FSharpFunc<NodePath, Identifier, Folded<Expression, IEnumerable<Container>>, Folded<Property, IEnumerable<Container>>, Position, FSharpFunc<ImmutableArray<Position>, IEnumerable<Container>>>
        {
            internal static readonly ReportColumnResult Instance = new ReportColumnResult();

            internal ReportColumnResult()
            {
            }

            public override FSharpFunc<ImmutableArray<Position>, IEnumerable<Container>> Invoke(NodePath ctx, Identifier id, Folded<Expression, IEnumerable<Container>> eacc, Folded<Property, IEnumerable<Container>> pacc, Position epos)
            {
                // Defers the join; the two Folded values are captured now and their Result read
                // only once the positions are applied.
                return new ReportColumnAtPositions(this, ctx, id, eacc, pacc, epos);
            }
        }

        /// <summary>
        /// Second stage of ReportColumnResult, keeping every first-stage argument in a field.
        /// </summary>
        [Serializable]
        internal sealed class ReportColumnAtPositions : FSharpFunc<ImmutableArray<Position>, IEnumerable<Container>>
        {
            public ReportColumnResult owner;
            public NodePath ctx;
            public Identifier id;
            public Folded<Expression, IEnumerable<Container>> eacc;
            public Folded<Property, IEnumerable<Container>> pacc;
            /// <summary>
            /// Position given beside the expression, kept with the other captured arguments.
            /// </summary>
            public Position epos;

            internal ReportColumnAtPositions(ReportColumnResult owner, NodePath ctx, Identifier id, Folded<Expression, IEnumerable<Container>> eacc, Folded<Property, IEnumerable<Container>> pacc, Position epos)
            {
                this.owner = owner;
                this.ctx = ctx;
                this.id = id;
                this.eacc = eacc;
                this.pacc = pacc;
                this.epos = epos;
            }

            public override IEnumerable<Container> Invoke(ImmutableArray<Position> p)
            {
                // Yields the expression's containers first, then the property containers, for
                // example [E] and [P1, P2] give E, P1, P2; neither p nor epos alters the result.
                return Microsoft.FSharp.Collections.SeqModule.Append(this.eacc.Result, this.pacc.Result);
            }
        }

        /// <summary>
        /// Initial value for the report items fold; the constructor's sequence comes back for any
        /// path.
        /// </summary>
        [Serializable]
        internal sealed class ReportItemsInitial : FSharpFunc<NodePath, IEnumerable<Container>>
        {
            public IEnumerable<Container> initial;

            internal ReportItemsInitial(IEnumerable<Container> initial)
            {
                this.initial = initial;
            }

            public override IEnumerable<Container> Invoke(NodePath ctx)
            {
                return this.initial;
            }
        }

        /// <summary>
        /// Joins two folded data item element results, the first element's containers before the
        /// second's.
        /// </summary>
        [Serializable]
        internal sealed class AppendReportDataItemElements : OptimizedClosures.FSharpFunc<NodePath, Folded<ReportDataItemElement, IEnumerable<Container>>, Folded<ReportDataItemElement, IEnumerable<Container>>, IEnumerable<Container>>
        {
            internal static readonly AppendReportDataItemElements Instance = new AppendReportDataItemElements();

            internal AppendReportDataItemElements()
            {
            }

            public override IEnumerable<Container> Invoke(NodePath ctx, Folded<ReportDataItemElement, IEnumerable<Container>> di1acc, Folded<ReportDataItemElement, IEnumerable<Container>> di2acc)
            {
                return Microsoft.FSharp.Collections.SeqModule.Append(di1acc.Result, di2acc.Result);
            }
        }

        /// <summary>
        /// Pass-through from a folded ReportElement to the enclosing fold.
        /// </summary>
        [Serializable]
        internal sealed class ReportElementResult : OptimizedClosures.FSharpFunc<NodePath, Folded<ReportElement, IEnumerable<Container>>, IEnumerable<Container>>
        {
            internal static readonly ReportElementResult Instance = new ReportElementResult();

            internal ReportElementResult()
            {
            }

            public override IEnumerable<Container> Invoke(NodePath ctx, Folded<ReportElement, IEnumerable<Container>> reacc)
            {
                // reacc already carries the element's containers, so nothing is added or filtered.
                return reacc.Result;
            }
        }

        /// <summary>
        /// Pass-through from a folded ReportLayout to the enclosing fold.
        /// </summary>
        [Serializable]
        internal sealed class ReportLayoutResult : OptimizedClosures.FSharpFunc<NodePath, Folded<ReportLayout, IEnumerable<Container>>, IEnumerable<Container>>
        {
            internal static readonly ReportLayoutResult Instance = new ReportLayoutResult();

            internal ReportLayoutResult()
            {
            }

            public override IEnumerable<Container> Invoke(NodePath ctx, Folded<ReportLayout, IEnumerable<Container>> rlacc)
            {
                return rlacc.Result;
            }
        }

        /// <summary>
        /// Initial value for the ReportLayout fold, returned unchanged for any path.
        /// </summary>
        [Serializable]
        internal sealed class ReportLayoutInitial : FSharpFunc<NodePath, IEnumerable<Container>>
        {
            public IEnumerable<Container> initial;

            internal ReportLayoutInitial(IEnumerable<Container> initial)
            {
                this.initial = initial;
            }

            public override IEnumerable<Container> Invoke(NodePath ctx)
            {
                return this.initial;
            }
        }

        /// <summary>
        /// Joins two folded layout results in argument order.
        /// </summary>
        [Serializable]
        internal sealed class AppendReportLayouts : OptimizedClosures.FSharpFunc<NodePath, Folded<ReportLayout, IEnumerable<Container>>, Folded<ReportLayout, IEnumerable<Container>>, IEnumerable<Container>>
        {
            internal static readonly AppendReportLayouts Instance = new AppendReportLayouts();

            internal AppendReportLayouts()
            {
            }

            public override IEnumerable<Container> Invoke(NodePath ctx, Folded<ReportLayout, IEnumerable<Container>> rl1acc, Folded<ReportLayout, IEnumerable<Container>> rl2acc)
            {
                return Microsoft.FSharp.Collections.SeqModule.Append(rl1acc.Result, rl2acc.Result);
            }
        }

        /// <summary>
        /// For a layout's property list the result is the folded property Result alone.
        /// </summary>
        [Serializable]
        internal sealed class ReportLayoutPropertiesResult : OptimizedClosures.FSharpFunc<NodePath, Identifier, Folded<Property, IEnumerable<Container>>, IEnumerable<Container>>
        {
            internal static readonly ReportLayoutPropertiesResult Instance = new ReportLayoutPropertiesResult();

            internal ReportLayoutPropertiesResult()
            {
            }

            public override IEnumerable<Container> Invoke(NodePath ctx, Identifier lid, Folded<Property, IEnumerable<Container>> pacc)
            {
                // The layout identifier lid contributes no containers; only the properties'
                // sequence is returned.
                return pacc.Result;
            }
        }

        /// <summary>
        /// Pass-through from a folded ReportLabel; the positions do not change the result.
        /// </summary>
        [Serializable]
        internal sealed class ReportLabelResult : OptimizedClosures.FSharpFunc<NodePath, Folded<ReportLabel, IEnumerable<Container>>, ImmutableArray<Position>, IEnumerable<Container>>
        {
            internal static readonly ReportLabelResult Instance = new ReportLabelResult();

            internal ReportLabelResult()
            {
            }

            public override IEnumerable<Container> Invoke(NodePath ctx, Folded<ReportLabel, IEnumerable<Container>> rlacc, ImmutableArray<Position> p)
            {
                return rlacc.Result;
            }
        }

        /// <summary>
        /// Initial value for the ReportLabel fold.
        /// </summary>
        [Serializable]
        internal sealed class ReportLabelInitial : FSharpFunc<NodePath, IEnumerable<Container>>
        {
            public IEnumerable<Container> initial;

            internal ReportLabelInitial(IEnumerable<Container> initial)
            {
                this.initial = initial;
            }

            public override IEnumerable<Container> Invoke(NodePath ctx)
            {
                return this.initial;
            }
        }

        /// <summary>
        /// Joins two folded label results, first label's containers before the second's.
        /// </summary>
        [Serializable]
        internal sealed class AppendReportLabels : OptimizedClosures.FSharpFunc<NodePath, Folded<ReportLabel, IEnumerable<Container>>, Folded<ReportLabel, IEnumerable<Container>>, IEnumerable<Container>>
        {
            internal static readonly AppendReportLabels Instance = new AppendReportLabels();

            internal AppendReportLabels()
            {
            }

            public override IEnumerable<Container> Invoke(NodePath ctx, Folded<ReportLabel, IEnumerable<Container>> rl1acc, Folded<ReportLabel, IEnumerable<Container>> rl2acc)
            {
                return Microsoft.FSharp.Collections.SeqModule.Append(rl1acc.Result, rl2acc.Result);
            }
        }

        /// <summary>
        /// Result for a text label: the identifier, string, optional attributes and positions are
        /// accepted, yet the fixed sequence from the constructor is returned, so a text label
        /// contributes exactly that sequence.
        /// </summary>
        [Serializable]
        internal sealed class TextLabelInitial : OptimizedClosures.FSharpFunc<NodePath, Identifier, string, FSharpOption<LabelAttributes>, ImmutableArray<Position>, IEnumerable<Container>>
        {
            public IEnumerable<Container> initial;

            internal TextLabelInitial(IEnumerable<Container> initial)
            {
                this.initial = initial;
            }

            public override IEnumerable<Container> Invoke(NodePath ctx, Identifier lid, string str, FSharpOption<LabelAttributes> attributesOpt, ImmutableArray<Position> p)
            {
                // Returned whether attributesOpt is None or Some and whatever str holds.
                return this.initial;
            }
        }

        /// <summary>
        /// Result for an assignment label: the identifier-equals-string list and positions are
        /// accepted and the captured sequence is returned on each call, whatever the list holds, an
        /// empty list included.
        /// </summary>
        [Serializable]
        internal sealed class AssignmentLabelInitial : OptimizedClosures.FSharpFunc<NodePath, Identifier, Microsoft.FSharp.Collections.FSharpList<IdentifierEqualsString>, ImmutableArray<Position>, IEnumerable<Container>>
        {
            public IEnumerable<Container> initial;

            internal AssignmentLabelInitial(IEnumerable<Container> initial)
            {
                this.initial = initial;
            }

            public override IEnumerable<Container> Invoke(NodePath ctx, Identifier lid, Microsoft.FSharp.Collections.FSharpList<IdentifierEqualsString> idss, ImmutableArray<Position> p)
            {
                return this.initial;
            }
        }

        /// <summary>
        /// Joins an identifier's folded result with a column list's folded result.
        /// </summary>
        [Serializable]
        internal sealed class AppendIdentifierColumns : OptimizedClosures.FSharpFunc<NodePath, Folded<Identifier, IEnumerable<Container>>, Folded<ReportColumns, IEnumerable<Container>>, IEnumerable<Container>>
        {
            internal static readonly AppendIdentifierColumns Instance = new AppendIdentifierColumns();

            internal AppendIdentifierColumns()
            {
            }

            public override IEnumerable<Container> Invoke(NodePath ctx, Folded<Identifier, IEnumerable<Container>> idacc, Folded<ReportColumns, IEnumerable<Container>> rcacc)
            {
                // Identifier containers come first: an identifier yielding [I] and columns
                // yielding [C1, C2] give I, C1, C2.
                return Microsoft.FSharp.Collections.SeqModule.Append(idacc.Result, rcacc.Result);
            }
        }

        [Serializable]
        internal sealed partial class PositionedReportDataItems : OptimizedClosures.FSharpFunc<NodePath, Positioning, Folded<Identifier, IEnumerable<Container>>, Folded<ReportDataItems, IEnumerable<Container>>, IEnumerable<Container>>
        {
            /// <summary>
            /// The base type fixes this callback's call shape: a path, a Positioning, a folded
            /// identifier and folded data items in, IEnumerable&lt;Container&gt; out.
            /// </summary>
            internal PositionedReportDataItems()
            {
            }
        }
    }
}
