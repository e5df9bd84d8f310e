/*
 * Provides F# function objects that reduce fold results to a single FSharpValueOption<NodePath>,
 * where each Folded value carries one candidate node path. FirstValidNodePathSelector and
 * ResolvedNodeCombiner merge several optional accumulators in a fixed order of precedence: they
 * keep the first candidate that is ValueSome and otherwise fall through to later ones. The
 * remaining selectors return the Result of one Folded argument and ignore their other inputs.
 * PropertyAccumulatorChain is curried: applying it to a context and four accumulators yields a
 * ResolvedNodeCombiner, which holds them in fields until the labels option and the final
 * accumulator are supplied. Stateless selectors are shared through static Instance singletons.
 */
using System;
using System.Collections.Immutable;
using System.Diagnostics;
using Microsoft.FSharp.Collections;
using Microsoft.FSharp.Core;
using static Vallavan.Semantics.SemanticAnalysis;
using Vallavan.Folder;
using Vallavan.Syntax;

namespace Vallavan.Semantics;

public static partial class DeclarationReferenceExtensions
{
    /// <summary>
    /// A captured closure over a ReferenceScope and lookup inputs, used as a function from
    /// positions to an optional node path; its answer comes entirely from the pebacc fold.
    /// </summary>
    [Serializable]
    internal sealed class DeferredNodeLookup : FSharpFunc<ImmutableArray<Position>, FSharpValueOption<NodePath>>
    {
        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        public ReferenceScope Owner;

        public NodePath ctx;

        public int id;

        public string name;

        public ObjectReference oref;

        /// <summary>
        /// This fold over a page-extension tuple already holds the answer; Invoke reads its Result.
        /// </summary>
        public Folded<Tuple<Property, FSharpOption<PageExtensionLayout>, FSharpOption<PageExtensionActions>, FSharpOption<PageExtensionViews>, Tuple<FSharpList<VariableDeclarations>, ProcedureDeclaration, EventDeclaration, ImmutableArray<Position>>>, FSharpValueOption<NodePath>> pebacc;

        /// <summary>
        /// Copies each argument into the field of the same name without checking it, so null
        /// references are stored as given.
        /// </summary>
        [DebuggerNonUserCode]
        internal DeferredNodeLookup(ReferenceScope a, NodePath ctx, int id, string name, ObjectReference oref, Folded<Tuple<Property, FSharpOption<PageExtensionLayout>, FSharpOption<PageExtensionActions>, FSharpOption<PageExtensionViews>, Tuple<FSharpList<VariableDeclarations>, ProcedureDeclaration, EventDeclaration, ImmutableArray<Position>>>, FSharpValueOption<NodePath>> pebacc)
        {
            this.Owner = a;
            this.ctx = ctx;
            this.id = id;
            this.name = name;
            this.oref = oref;
            this.pebacc = pebacc;
        }

        /// <summary>
        /// Returns pebacc.Result for any position array, including an empty one, so every call on
        /// the same instance yields the same value.
        /// </summary>
        public override FSharpValueOption<NodePath> Invoke(ImmutableArray<Position> p)
        {
            return pebacc.Result;
        }
    }

    /// <summary>
    /// Merges a property result with optional page-extension layout, views and actions results,
    /// keeping the first one that holds a node path.
    /// </summary>
    [Serializable]
    internal sealed class FirstValidNodePathSelector : OptimizedClosures.FSharpFunc<NodePath, Folded<Property, FSharpValueOption<NodePath>>, FSharpOption<Folded<PageExtensionLayout, FSharpValueOption<NodePath>>>, FSharpOption<Folded<PageExtensionActions, FSharpValueOption<NodePath>>>, FSharpOption<Folded<PageExtensionViews, FSharpValueOption<NodePath>>>, FSharpValueOption<NodePath>>
    {
        [DebuggerNonUserCode]
        internal FirstValidNodePathSelector() {}

        public override FSharpValueOption<NodePath> Invoke(NodePath ctx, Folded<Property, FSharpValueOption<NodePath>> pacc, FSharpOption<Folded<PageExtensionLayout, FSharpValueOption<NodePath>>> pelaccOpt, FSharpOption<Folded<PageExtensionActions, FSharpValueOption<NodePath>>> peaaccOpt, FSharpOption<Folded<PageExtensionViews, FSharpValueOption<NodePath>>> pvaccOpt)
        {
            FSharpValueOption<NodePath> tmp, tmp2;
            // The property result has the highest priority; it is the only candidate that is
            // always present.
            FSharpValueOption<NodePath> result = pacc.Result;
            FSharpValueOption<NodePath> tmp3;
            // An absent layout accumulator leaves the current candidate unchanged; a present one
            // only takes over when the property result is ValueNone.
            if (FSharpOption<Folded<PageExtensionLayout, FSharpValueOption<NodePath>>>.get_IsNone(pelaccOpt))
            {
                tmp3 = result;
            }
            else
            {
                Folded<PageExtensionLayout, FSharpValueOption<NodePath>> value = pelaccOpt.Value;
                FSharpValueOption<NodePath> result2 = value.Result;
                // Tag 1 is the ValueSome case of FSharpValueOption, so an earlier found path
                // always wins over a later one.
                tmp3 = result.Tag == 1 ? result : result2;
            }
            tmp2 = tmp3;
            FSharpValueOption<NodePath> tmp4;
            // Views are tested before actions even though actions come earlier in the parameter
            // list, so a found views path shadows a found actions path.
            if (FSharpOption<Folded<PageExtensionViews, FSharpValueOption<NodePath>>>.get_IsNone(pvaccOpt))
            {
                tmp4 = tmp2;
            }
            else
            {
                Folded<PageExtensionViews, FSharpValueOption<NodePath>> value2 = pvaccOpt.Value;
                result = value2.Result;
                tmp4 = tmp2.Tag == 1 ? tmp2 : result;
            }
            tmp = tmp4;
            FSharpValueOption<NodePath> tmp5;
            // Example: property ValueNone, layout None, views present with ValueNone, actions
            // present with ValueSome n gives ValueSome n. If all are ValueNone or absent, the
            // result is ValueNone.
            if (FSharpOption<Folded<PageExtensionActions, FSharpValueOption<NodePath>>>.get_IsNone(peaaccOpt))
            {
                tmp5 = tmp;
            }
            else
            {
                Folded<PageExtensionActions, FSharpValueOption<NodePath>> value3 = peaaccOpt.Value;
                result = value3.Result;
                tmp5 = tmp.Tag == 1 ? tmp : result;
            }
            return tmp5;
        }

        /// <summary>
        /// The selector holds no state, so one shared instance serves every call.
        /// </summary>
        internal static readonly FirstValidNodePathSelector Instance = new FirstValidNodePathSelector();
    }

    /// <summary>
    /// Reduces a context, name, object reference and positions to the Result of the supplied fold,
    /// which is the only argument read.
    /// </summary>
    [Serializable]
    internal sealed class FoldedResultSelector : OptimizedClosures.FSharpFunc<NodePath, string, ObjectReference, Folded<Tuple<Property, FSharpOption<PageExtensionLayout>, FSharpOption<PageExtensionActions>, FSharpOption<PageExtensionViews>>, FSharpValueOption<NodePath>>, ImmutableArray<Position>, FSharpValueOption<NodePath>>
    {
        [DebuggerNonUserCode]
        internal FoldedResultSelector() {}

        public override FSharpValueOption<NodePath> Invoke(NodePath ctx, string name, ObjectReference @ref, Folded<Tuple<Property, FSharpOption<PageExtensionLayout>, FSharpOption<PageExtensionActions>, FSharpOption<PageExtensionViews>>, FSharpValueOption<NodePath>> cbacc, ImmutableArray<Position> p)
        {
            // Returns the fold's stored result as is, whether it is ValueSome or ValueNone.
            return cbacc.Result;
        }

        internal static readonly FoldedResultSelector Instance = new FoldedResultSelector();
    }

    /// <summary>
    /// First stage of a curried merge. It takes the context, the property accumulator and the
    /// optional dataset, page-like and rendering accumulators, and returns a function still waiting
    /// for labels and the trailing accumulator.
    /// </summary>
    [Serializable]
    internal sealed class PropertyAccumulatorChain : OptimizedClosures.FSharpFunc<NodePath, Folded<Property, FSharpValueOption<NodePath>>, FSharpOption<Folded<DataSet, FSharpValueOption<NodePath>>>, FSharpOption<Folded<Tuple<Property, FSharpOption<PageLayout>, FSharpOption<PageActions>, Tuple<FSharpList<VariableDeclarations>, ProcedureDeclaration, EventDeclaration, ImmutableArray<Position>>, Identifier, ImmutableArray<Position>>, FSharpValueOption<NodePath>>>, FSharpOption<Folded<Rendering, FSharpValueOption<NodePath>>>, FSharpFunc<FSharpOption<Folded<Labels, FSharpValueOption<NodePath>>>, FSharpFunc<Folded<Tuple<FSharpList<VariableDeclarations>, ProcedureDeclaration, EventDeclaration, ImmutableArray<Position>>, FSharpValueOption<NodePath>>, FSharpValueOption<NodePath>>>>
    {
        [DebuggerNonUserCode]
        internal PropertyAccumulatorChain() {}

        [DebuggerNonUserCode]
        public override FSharpFunc<FSharpOption<Folded<Labels, FSharpValueOption<NodePath>>>, FSharpFunc<Folded<Tuple<FSharpList<VariableDeclarations>, ProcedureDeclaration, EventDeclaration, ImmutableArray<Position>>, FSharpValueOption<NodePath>>, FSharpValueOption<NodePath>>> Invoke(NodePath ctx, Folded<Property, FSharpValueOption<NodePath>> pacc, FSharpOption<Folded<DataSet, FSharpValueOption<NodePath>>> dsacc, FSharpOption<Folded<Tuple<Property, FSharpOption<PageLayout>, FSharpOption<PageActions>, Tuple<FSharpList<VariableDeclarations>, ProcedureDeclaration, EventDeclaration, ImmutableArray<Position>>, Identifier, ImmutableArray<Position>>, FSharpValueOption<NodePath>>> rpacc, FSharpOption<Folded<Rendering, FSharpValueOption<NodePath>>> reacc)
        {
            // Captures the four accumulators in a new ResolvedNodeCombiner, which does all of the
            // comparison; no result is read at this stage.
            return new ResolvedNodeCombiner(this, ctx, pacc, dsacc, rpacc, reacc);
        }

        internal static readonly PropertyAccumulatorChain Instance = new PropertyAccumulatorChain();
    }

    /// <summary>
    /// Second stage of the PropertyAccumulatorChain merge. It holds the captured accumulators and
    /// picks the first ValueSome among them, then the labels option and finally the trailing
    /// accumulator.
    /// </summary>
    [Serializable]
    internal sealed class ResolvedNodeCombiner : OptimizedClosures.FSharpFunc<FSharpOption<Folded<Labels, FSharpValueOption<NodePath>>>, Folded<Tuple<FSharpList<VariableDeclarations>, ProcedureDeclaration, EventDeclaration, ImmutableArray<Position>>, FSharpValueOption<NodePath>>, FSharpValueOption<NodePath>>
    {
        /// <summary>
        /// Back-reference to the chain instance that created this combiner; Invoke does not read
        /// it.
        /// </summary>
        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        public PropertyAccumulatorChain Owner;

        public NodePath ctx;

        public Folded<Property, FSharpValueOption<NodePath>> pacc;

        public FSharpOption<Folded<DataSet, FSharpValueOption<NodePath>>> dsacc;

        public FSharpOption<Folded<Tuple<Property, FSharpOption<PageLayout>, FSharpOption<PageActions>, Tuple<FSharpList<VariableDeclarations>, ProcedureDeclaration, EventDeclaration, ImmutableArray<Position>>, Identifier, ImmutableArray<Position>>, FSharpValueOption<NodePath>>> rpacc;

        public FSharpOption<Folded<Rendering, FSharpValueOption<NodePath>>> reacc;

        /// <summary>
        /// Stores the values captured by PropertyAccumulatorChain.Invoke; ctx is kept but plays no
        /// part in the selection.
        /// </summary>
        [DebuggerNonUserCode]
        internal ResolvedNodeCombiner(PropertyAccumulatorChain a, NodePath ctx, Folded<Property, FSharpValueOption<NodePath>> pacc, FSharpOption<Folded<DataSet, FSharpValueOption<NodePath>>> dsacc, FSharpOption<Folded<Tuple<Property, FSharpOption<PageLayout>, FSharpOption<PageActions>, Tuple<FSharpList<VariableDeclarations>, ProcedureDeclaration, EventDeclaration, ImmutableArray<Position>>, Identifier, ImmutableArray<Position>>, FSharpValueOption<NodePath>>> rpacc, FSharpOption<Folded<Rendering, FSharpValueOption<NodePath>>> reacc)
        {
            this.Owner = a;
            this.ctx = ctx;
            this.pacc = pacc;
            this.dsacc = dsacc;
            this.rpacc = rpacc;
            this.reacc = reacc;
        }

        /// <summary>
        /// The precedence is property, then dataset, then page-like tuple, then rendering, then
        /// labels, and the required trailing accumulator comes last.
        /// </summary>
        public override FSharpValueOption<NodePath> Invoke(FSharpOption<Folded<Labels, FSharpValueOption<NodePath>>> lsacc, Folded<Tuple<FSharpList<VariableDeclarations>, ProcedureDeclaration, EventDeclaration, ImmutableArray<Position>>, FSharpValueOption<NodePath>> cacc)
        {
            FSharpValueOption<NodePath> tmp, tmp2, tmp3, tmp4, result;
            // Fields are copied to locals first, so every later step reads one consistent set of
            // captured values.
            Folded<Property, FSharpValueOption<NodePath>> value = pacc;
            FSharpOption<Folded<DataSet, FSharpValueOption<NodePath>>> fsharpOption = dsacc;
            FSharpOption<Folded<Tuple<Property, FSharpOption<PageLayout>, FSharpOption<PageActions>, Tuple<FSharpList<VariableDeclarations>, ProcedureDeclaration, EventDeclaration, ImmutableArray<Position>>, Identifier, ImmutableArray<Position>>, FSharpValueOption<NodePath>>> fsharpOption2 = rpacc;
            FSharpOption<Folded<Rendering, FSharpValueOption<NodePath>>> fsharpOption3 = reacc;
            result = value.Result;
            FSharpValueOption<NodePath> tmp5;
            // A missing dataset accumulator passes the property result through unchanged.
            if (FSharpOption<Folded<DataSet, FSharpValueOption<NodePath>>>.get_IsNone(fsharpOption))
            {
                tmp5 = result;
            }
            else
            {
                Folded<DataSet, FSharpValueOption<NodePath>> value2 = fsharpOption.Value;
                FSharpValueOption<NodePath> result2 = value2.Result;
                // Tag 1 marks ValueSome; the dataset result is taken only when the property result
                // is ValueNone.
                tmp5 = result.Tag == 1 ? result : result2;
            }
            tmp4 = tmp5;
            FSharpValueOption<NodePath> tmp6;
            // Same rule for the page-like accumulator: it is used only if nothing earlier found a
            // path.
            if (FSharpOption<Folded<Tuple<Property, FSharpOption<PageLayout>, FSharpOption<PageActions>, Tuple<FSharpList<VariableDeclarations>, ProcedureDeclaration, EventDeclaration, ImmutableArray<Position>>, Identifier, ImmutableArray<Position>>, FSharpValueOption<NodePath>>>.get_IsNone(fsharpOption2))
            {
                tmp6 = tmp4;
            }
            else
            {
                Folded<Tuple<Property, FSharpOption<PageLayout>, FSharpOption<PageActions>, Tuple<FSharpList<VariableDeclarations>, ProcedureDeclaration, EventDeclaration, ImmutableArray<Position>>, Identifier, ImmutableArray<Position>>, FSharpValueOption<NodePath>> value3 = fsharpOption2.Value;
                result = value3.Result;
                tmp6 = tmp4.Tag == 1 ? tmp4 : result;
            }
            tmp3 = tmp6;
            FSharpValueOption<NodePath> tmp7;
            // The rendering accumulator follows the same keep-first rule after the page-like step.
            if (FSharpOption<Folded<Rendering, FSharpValueOption<NodePath>>>.get_IsNone(fsharpOption3))
            {
                tmp7 = tmp3;
            }
            else
            {
                Folded<Rendering, FSharpValueOption<NodePath>> value4 = fsharpOption3.Value;
                result = value4.Result;
                tmp7 = tmp3.Tag == 1 ? tmp3 : result;
            }
            tmp2 = tmp7;
            FSharpValueOption<NodePath> tmp8;
            // Labels arrive as an argument of this call rather than from a field, yet they rank
            // below every captured accumulator.
            if (FSharpOption<Folded<Labels, FSharpValueOption<NodePath>>>.get_IsNone(lsacc))
            {
                tmp8 = tmp2;
            }
            else
            {
                Folded<Labels, FSharpValueOption<NodePath>> value5 = lsacc.Value;
                result = value5.Result;
                tmp8 = tmp2.Tag == 1 ? tmp2 : result;
            }
            tmp = tmp8;
            // The trailing accumulator is not optional, so it serves as the fallback when every
            // earlier candidate is ValueNone or absent.
            Folded<Tuple<FSharpList<VariableDeclarations>, ProcedureDeclaration, EventDeclaration, ImmutableArray<Position>>, FSharpValueOption<NodePath>> folded = cacc;
            result = folded.Result;
            // Example: property ValueNone, dataset None, rendering present with ValueSome r,
            // trailing ValueSome c gives ValueSome r. With everything else empty, c's result is
            // returned, and it may itself be ValueNone.
            return tmp.Tag == 1 ? tmp : result;
        }
    }

    /// <summary>
    /// Reduces a context, integer id, name and positions to the Result of the fold over the full
    /// tuple of property, optional dataset, page-like, rendering and labels sections and the
    /// trailing declarations tuple.
    /// </summary>
    [Serializable]
    internal sealed class RecordAccessResultSelector : OptimizedClosures.FSharpFunc<NodePath, int, string, Folded<Tuple<Property, FSharpOption<DataSet>, FSharpOption<Tuple<Property, FSharpOption<PageLayout>, FSharpOption<PageActions>, Tuple<FSharpList<VariableDeclarations>, ProcedureDeclaration, EventDeclaration, ImmutableArray<Position>>, Identifier, ImmutableArray<Position>>>, FSharpOption<Rendering>, FSharpOption<Labels>, Tuple<FSharpList<VariableDeclarations>, ProcedureDeclaration, EventDeclaration, ImmutableArray<Position>>>, FSharpValueOption<NodePath>>, ImmutableArray<Position>, FSharpValueOption<NodePath>>
    {
        [DebuggerNonUserCode]
        internal RecordAccessResultSelector() {}

        public override FSharpValueOption<NodePath> Invoke(NodePath ctx, int id, string name, Folded<Tuple<Property, FSharpOption<DataSet>, FSharpOption<Tuple<Property, FSharpOption<PageLayout>, FSharpOption<PageActions>, Tuple<FSharpList<VariableDeclarations>, ProcedureDeclaration, EventDeclaration, ImmutableArray<Position>>, Identifier, ImmutableArray<Position>>>, FSharpOption<Rendering>, FSharpOption<Labels>, Tuple<FSharpList<VariableDeclarations>, ProcedureDeclaration, EventDeclaration, ImmutableArray<Position>>>, FSharpValueOption<NodePath>> rbacc, ImmutableArray<Position> p)
        {
            // Only rbacc is read; the other arguments do not affect the returned node path.
            return rbacc.Result;
        }

        /// <summary>
        /// Shared singleton, since the selector keeps no per-call state.
        /// </summary>
        internal static readonly RecordAccessResultSelector Instance = new RecordAccessResultSelector();
    }
}
