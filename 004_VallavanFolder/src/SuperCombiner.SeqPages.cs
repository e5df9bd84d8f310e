/*
 * These classes are F# function objects that serve as case handlers when page-related syntax is
 * folded into sequences of results of the element type. Each handler takes a leading Unit argument
 * and the already-folded results of a node's children as Folded values, whose ResultValue holds
 * the child's sequence. A handler returns one of three things: a child's sequence unchanged, two
 * children's sequences joined lazily with SeqModule.Append, or a constant sequence captured when
 * it was built. The Invoke bodies here never read the identifier or position arguments. Handlers
 * without state each expose one SharedInstance, while the constant handlers and the page combiner
 * keep their captured values in public fields. PageCombinerBuilder is curried: its first call
 * captures the folded page parts in a PageCombinerClosure2, which then takes an identifier and
 * positions.
 */
using System;
using System.Collections.Generic;
using System.Collections.Immutable;
using Microsoft.FSharp.Collections;
using Microsoft.FSharp.Core;
using Vallavan.Syntax;

namespace Vallavan.Folder
{
    public static partial class SuperCombiner
    {
        internal sealed partial class AppendPageControlAndPropertySequences<R> : OptimizedClosures.FSharpFunc<Unit, Identifier, Folded<PageControl, IEnumerable<R>>, Folded<Property, IEnumerable<R>>, ImmutableArray<Position>, IEnumerable<R>>
        {
            /// <summary>
            /// This multi-argument override runs when the caller passes all five arguments at once.
            /// The Unit context, the identifier and the positions are not read, so the result
            /// depends only on the two folded children.
            /// </summary>
            public override IEnumerable<R> Invoke(Unit ctx, Identifier aid, Folded<PageControl, IEnumerable<R>> pcacc, Folded<Property, IEnumerable<R>> pacc, ImmutableArray<Position> _p)
            {
                // SeqModule.Append enumerates nothing here. The result yields every page-control
                // result first, then every property result; for example, [a; b] and [c] give a, b,
                // c.
                return SeqModule.Append(pcacc.ResultValue, pacc.ResultValue);
            }

            /// <summary>
            /// The handler holds no state, so this single instance per element type can be reused
            /// for every call.
            /// </summary>
            internal static readonly AppendPageControlAndPropertySequences<R> SharedInstance = new AppendPageControlAndPropertySequences<R>();
        }

        [Serializable]
        internal sealed class ConstantSequenceThunk<r> : FSharpFunc<Unit, IEnumerable<r>>
        {
            /// <summary>
            /// This is a public, mutable field. Invoke reads it at call time, so assigning a new
            /// value changes what every later call returns.
            /// </summary>
            public IEnumerable<r> initial;

            internal ConstantSequenceThunk(IEnumerable<r> initial)
            {
                this.initial = initial;
            }

            /// <summary>
            /// Every call ignores the Unit argument and returns the same stored reference.
            /// </summary>
            public override IEnumerable<r> Invoke(Unit ctx)
            {
                return initial;
            }
        }

        /// <summary>
        /// This combines two folded page actions into one sequence.
        /// </summary>
        [Serializable]
        internal sealed class AppendPageActionSequences<r> : OptimizedClosures.FSharpFunc<Unit, Folded<PageAction, IEnumerable<r>>, Folded<PageAction, IEnumerable<r>>, IEnumerable<r>>
        {
            internal AppendPageActionSequences()
            {
            }

            public override IEnumerable<r> Invoke(Unit ctx, Folded<PageAction, IEnumerable<r>> pa1cc, Folded<PageAction, IEnumerable<r>> pa2cc)
            {
                // Order matters for consumers that enumerate: all of the first action's results
                // come before any of the second's.
                return SeqModule.Append(pa1cc.ResultValue, pa2cc.ResultValue);
            }

            internal static readonly AppendPageActionSequences<r> SharedInstance = new AppendPageActionSequences<r>();
        }

        /// <summary>
        /// This handler is for a node with an identifier and properties: only the property results
        /// survive.
        /// </summary>
        [Serializable]
        internal sealed class PropertySequenceSelector<r> : OptimizedClosures.FSharpFunc<Unit, Identifier, Folded<Property, IEnumerable<r>>, IEnumerable<r>>
        {
            internal PropertySequenceSelector()
            {
            }

            public override IEnumerable<r> Invoke(Unit ctx, Identifier aid, Folded<Property, IEnumerable<r>> pacc)
            {
                // The identifier is not consulted, so two nodes that differ only in their
                // identifier yield the same sequence.
                return pacc.ResultValue;
            }

            internal static readonly PropertySequenceSelector<r> SharedInstance = new PropertySequenceSelector<r>();
        }

        /// <summary>
        /// This handler gives the same captured sequence for every identifier; it is the
        /// identifier-taking counterpart of ConstantSequenceThunk.
        /// </summary>
        [Serializable]
        internal sealed class ConstantSequenceByIdentifier<r> : OptimizedClosures.FSharpFunc<Unit, Identifier, IEnumerable<r>>
        {
            public IEnumerable<r> initial;

            internal ConstantSequenceByIdentifier(IEnumerable<r> initial)
            {
                this.initial = initial;
            }

            /// <summary>
            /// The identifier is ignored, and the stored field is returned as it is at call time.
            /// </summary>
            public override IEnumerable<r> Invoke(Unit ctx, Identifier aid)
            {
                return initial;
            }
        }

        /// <summary>
        /// This joins a node's property results with its page-action results.
        /// </summary>
        [Serializable]
        internal sealed class AppendPropertyAndPageActionSequences<r> : OptimizedClosures.FSharpFunc<Unit, Identifier, Folded<Property, IEnumerable<r>>, Folded<PageAction, IEnumerable<r>>, IEnumerable<r>>
        {
            internal AppendPropertyAndPageActionSequences()
            {
            }

            public override IEnumerable<r> Invoke(Unit ctx, Identifier aid, Folded<Property, IEnumerable<r>> pacc, Folded<PageAction, IEnumerable<r>> paacc)
            {
                // Property results come first, then page-action results. With empty properties the
                // result enumerates just the page actions.
                return SeqModule.Append(pacc.ResultValue, paacc.ResultValue);
            }

            internal static readonly AppendPropertyAndPageActionSequences<r> SharedInstance = new AppendPropertyAndPageActionSequences<r>();
        }

        /// <summary>
        /// This is for a node with a child identifier and properties: the folded identifier results
        /// are kept alongside the property results.
        /// </summary>
        [Serializable]
        internal sealed class AppendIdentifierAndPropertySequences<r> : OptimizedClosures.FSharpFunc<Unit, Identifier, Folded<Identifier, IEnumerable<r>>, Folded<Property, IEnumerable<r>>, IEnumerable<r>>
        {
            internal AppendIdentifierAndPropertySequences()
            {
            }

            public override IEnumerable<r> Invoke(Unit ctx, Identifier aid, Folded<Identifier, IEnumerable<r>> ridacc, Folded<Property, IEnumerable<r>> pacc)
            {
                // The child identifier's results precede the property results. The outer
                // identifier, aid, is not included.
                return SeqModule.Append(ridacc.ResultValue, pacc.ResultValue);
            }

            internal static readonly AppendIdentifierAndPropertySequences<r> SharedInstance = new AppendIdentifierAndPropertySequences<r>();
        }

        /// <summary>
        /// This has the same behaviour as PropertySequenceSelector: it forwards the property
        /// child's sequence and drops the identifier.
        /// </summary>
        [Serializable]
        internal sealed class PropertySequencePassThrough<r> : OptimizedClosures.FSharpFunc<Unit, Identifier, Folded<Property, IEnumerable<r>>, IEnumerable<r>>
        {
            internal PropertySequencePassThrough()
            {
            }

            public override IEnumerable<r> Invoke(Unit ctx, Identifier aid, Folded<Property, IEnumerable<r>> pacc)
            {
                return pacc.ResultValue;
            }

            internal static readonly PropertySequencePassThrough<r> SharedInstance = new PropertySequencePassThrough<r>();
        }

        /// <summary>
        /// This also returns the property child's sequence unchanged, ignoring the identifier.
        /// </summary>
        [Serializable]
        internal sealed class PropertySequenceIdentity<r> : OptimizedClosures.FSharpFunc<Unit, Identifier, Folded<Property, IEnumerable<r>>, IEnumerable<r>>
        {
            internal PropertySequenceIdentity()
            {
            }

            public override IEnumerable<r> Invoke(Unit ctx, Identifier aid, Folded<Property, IEnumerable<r>> pacc)
            {
                return pacc.ResultValue;
            }

            internal static readonly PropertySequenceIdentity<r> SharedInstance = new PropertySequenceIdentity<r>();
        }

        /// <summary>
        /// This is another property forwarder with the same shape and body as
        /// PropertySequenceSelector.
        /// </summary>
        [Serializable]
        internal sealed class PropertySequenceForward<r> : OptimizedClosures.FSharpFunc<Unit, Identifier, Folded<Property, IEnumerable<r>>, IEnumerable<r>>
        {
            internal PropertySequenceForward()
            {
            }

            public override IEnumerable<r> Invoke(Unit ctx, Identifier aid, Folded<Property, IEnumerable<r>> pacc)
            {
                return pacc.ResultValue;
            }

            internal static readonly PropertySequenceForward<r> SharedInstance = new PropertySequenceForward<r>();
        }

        /// <summary>
        /// This forwards the folded concrete page action and discards its source positions.
        /// </summary>
        [Serializable]
        internal sealed class ConcretePageActionSequencePassThrough<r> : OptimizedClosures.FSharpFunc<Unit, Folded<ConcretePageAction, IEnumerable<r>>, ImmutableArray<Position>, IEnumerable<r>>
        {
            internal ConcretePageActionSequencePassThrough()
            {
            }

            public override IEnumerable<r> Invoke(Unit ctx, Folded<ConcretePageAction, IEnumerable<r>> cpaacc, ImmutableArray<Position> p)
            {
                // The positions argument is never read, so the same folded child gives the same
                // sequence wherever it occurs.
                return cpaacc.ResultValue;
            }

            internal static readonly ConcretePageActionSequencePassThrough<r> SharedInstance = new ConcretePageActionSequencePassThrough<r>();
        }

        /// <summary>
        /// This is a Unit thunk like ConstantSequenceThunk; it returns whatever its field holds
        /// when invoked.
        /// </summary>
        [Serializable]
        internal sealed class ConstantSequenceThunkWithoutArguments<r> : FSharpFunc<Unit, IEnumerable<r>>
        {
            public IEnumerable<r> initial;

            internal ConstantSequenceThunkWithoutArguments(IEnumerable<r> initial)
            {
                this.initial = initial;
            }

            public override IEnumerable<r> Invoke(Unit ctx)
            {
                return initial;
            }
        }

        /// <summary>
        /// This combines two folded page action areas, in the order they are passed.
        /// </summary>
        [Serializable]
        internal sealed class AppendPageActionAreaSequences<r> : OptimizedClosures.FSharpFunc<Unit, Folded<PageActionArea, IEnumerable<r>>, Folded<PageActionArea, IEnumerable<r>>, IEnumerable<r>>
        {
            internal AppendPageActionAreaSequences()
            {
            }

            public override IEnumerable<r> Invoke(Unit ctx, Folded<PageActionArea, IEnumerable<r>> paa1cc, Folded<PageActionArea, IEnumerable<r>> paa2cc)
            {
                // Results of the first area are yielded before those of the second.
                return SeqModule.Append(paa1cc.ResultValue, paa2cc.ResultValue);
            }

            internal static readonly AppendPageActionAreaSequences<r> SharedInstance = new AppendPageActionAreaSequences<r>();
        }

        /// <summary>
        /// This is for a node with an identifier, page actions, properties and positions; only the
        /// actions and the properties contribute.
        /// </summary>
        [Serializable]
        internal sealed class AppendPageActionAndPropertySequences<r> : OptimizedClosures.FSharpFunc<Unit, Identifier, Folded<PageAction, IEnumerable<r>>, Folded<Property, IEnumerable<r>>, ImmutableArray<Position>, IEnumerable<r>>
        {
            internal AppendPageActionAndPropertySequences()
            {
            }

            /// <summary>
            /// The parameter order here puts page actions before properties, and the output keeps
            /// that order.
            /// </summary>
            public override IEnumerable<r> Invoke(Unit ctx, Identifier aaid, Folded<PageAction, IEnumerable<r>> paacc, Folded<Property, IEnumerable<r>> pacc, ImmutableArray<Position> _p)
            {
                // Action results come first, then property results. The identifier and positions
                // are dropped.
                return SeqModule.Append(paacc.ResultValue, pacc.ResultValue);
            }

            internal static readonly AppendPageActionAndPropertySequences<r> SharedInstance = new AppendPageActionAndPropertySequences<r>();
        }

        /// <summary>
        /// This handles a node that carries properties and an optional page extension layout.
        /// </summary>
        [Serializable]
        internal sealed class AppendOptionalExtensionLayoutSequence<r> : OptimizedClosures.FSharpFunc<Unit, Identifier, Folded<Property, IEnumerable<r>>, FSharpOption<Folded<PageExtensionLayout, IEnumerable<r>>>, ImmutableArray<Position>, IEnumerable<r>>
        {
            internal AppendOptionalExtensionLayoutSequence()
            {
            }

            public override IEnumerable<r> Invoke(Unit ctx, Identifier vid, Folded<Property, IEnumerable<r>> pacc, FSharpOption<Folded<PageExtensionLayout, IEnumerable<r>>> laccOpt, ImmutableArray<Position> p)
            {
                // The property results are always part of the output, whether or not a layout is
                // present.
                IEnumerable<r> propertySequence = pacc.ResultValue;
                // In FSharp.Core an F# option's None is represented as null, so this test detects
                // a missing layout.
                if (laccOpt == null)
                {
                    // When there is no layout, the property sequence is returned as it is, with
                    // nothing appended.
                    return propertySequence;
                }
                // When a layout is present, its results follow the property results; for example,
                // properties [p1] and layout [l1; l2] give p1, l1, l2.
                return SeqModule.Append(propertySequence, laccOpt.Value.ResultValue);
            }

            internal static readonly AppendOptionalExtensionLayoutSequence<r> SharedInstance = new AppendOptionalExtensionLayoutSequence<r>();
        }

        /// <summary>
        /// This is the cons case for a list of variable tuples: it joins the head tuple's folded
        /// results with the folded results of the rest of the list.
        /// </summary>
        [Serializable]
        internal sealed class AppendVariableTupleSequences<r> : OptimizedClosures.FSharpFunc<Unit, Folded<Tuple<Identifier, Property, FSharpOption<PageExtensionLayout>, ImmutableArray<Position>>, IEnumerable<r>>, Folded<FSharpList<Tuple<Identifier, Property, FSharpOption<PageExtensionLayout>, ImmutableArray<Position>>>, IEnumerable<r>>, IEnumerable<r>>
        {
            internal AppendVariableTupleSequences()
            {
            }

            public override IEnumerable<r> Invoke(Unit ctx, Folded<Tuple<Identifier, Property, FSharpOption<PageExtensionLayout>, ImmutableArray<Position>>, IEnumerable<r>> pv1acc, Folded<FSharpList<Tuple<Identifier, Property, FSharpOption<PageExtensionLayout>, ImmutableArray<Position>>>, IEnumerable<r>> pv2acc)
            {
                // Head before tail means that folding [v1; v2] yields v1's results, then v2's,
                // which keeps the list order.
                return SeqModule.Append(pv1acc.ResultValue, pv2acc.ResultValue);
            }

            internal static readonly AppendVariableTupleSequences<r> SharedInstance = new AppendVariableTupleSequences<r>();
        }

        /// <summary>
        /// This handles a node with an identifier, properties and positions by keeping only the
        /// property results.
        /// </summary>
        [Serializable]
        internal sealed class PropertySequencePassThroughWithPositions<r> : OptimizedClosures.FSharpFunc<Unit, Identifier, Folded<Property, IEnumerable<r>>, ImmutableArray<Position>, IEnumerable<r>>
        {
            internal PropertySequencePassThroughWithPositions()
            {
            }

            public override IEnumerable<r> Invoke(Unit ctx, Identifier vid, Folded<Property, IEnumerable<r>> pacc, ImmutableArray<Position> p)
            {
                // Neither vid nor p is read.
                return pacc.ResultValue;
            }

            internal static readonly PropertySequencePassThroughWithPositions<r> SharedInstance = new PropertySequencePassThroughWithPositions<r>();
        }

        /// <summary>
        /// This is the cons case for a list of analysis views: the head view's results are joined
        /// with the folded tail's.
        /// </summary>
        [Serializable]
        internal sealed class AppendAnalysisViewSequences<r> : OptimizedClosures.FSharpFunc<Unit, Folded<AnalysisView, IEnumerable<r>>, Folded<FSharpList<AnalysisView>, IEnumerable<r>>, IEnumerable<r>>
        {
            internal AppendAnalysisViewSequences()
            {
            }

            public override IEnumerable<r> Invoke(Unit ctx, Folded<AnalysisView, IEnumerable<r>> av1acc, Folded<FSharpList<AnalysisView>, IEnumerable<r>> av2acc)
            {
                // The list order is preserved: the head view's results come first.
                return SeqModule.Append(av1acc.ResultValue, av2acc.ResultValue);
            }

            internal static readonly AppendAnalysisViewSequences<r> SharedInstance = new AppendAnalysisViewSequences<r>();
        }

        /// <summary>
        /// This forwards a folded page action area and ignores the positions.
        /// </summary>
        [Serializable]
        internal sealed class PageActionAreaSequencePassThrough<r> : OptimizedClosures.FSharpFunc<Unit, Folded<PageActionArea, IEnumerable<r>>, ImmutableArray<Position>, IEnumerable<r>>
        {
            internal PageActionAreaSequencePassThrough()
            {
            }

            public override IEnumerable<r> Invoke(Unit ctx, Folded<PageActionArea, IEnumerable<r>> paaacc, ImmutableArray<Position> p)
            {
                return paaacc.ResultValue;
            }

            internal static readonly PageActionAreaSequencePassThrough<r> SharedInstance = new PageActionAreaSequencePassThrough<r>();
        }

        /// <summary>
        /// This forwards a folded page control area and ignores the positions.
        /// </summary>
        [Serializable]
        internal sealed class PageControlAreaSequencePassThrough<r> : OptimizedClosures.FSharpFunc<Unit, Folded<PageControlArea, IEnumerable<r>>, ImmutableArray<Position>, IEnumerable<r>>
        {
            internal PageControlAreaSequencePassThrough()
            {
            }

            public override IEnumerable<r> Invoke(Unit ctx, Folded<PageControlArea, IEnumerable<r>> pcaacc, ImmutableArray<Position> p)
            {
                return pcaacc.ResultValue;
            }

            internal static readonly PageControlAreaSequencePassThrough<r> SharedInstance = new PageControlAreaSequencePassThrough<r>();
        }

        /// <summary>
        /// This wraps a folded list of variable tuples and returns the list's sequence unchanged.
        /// </summary>
        [Serializable]
        internal sealed class VariableTupleListPassThrough<r> : OptimizedClosures.FSharpFunc<Unit, Folded<FSharpList<Tuple<Identifier, Property, FSharpOption<PageExtensionLayout>, ImmutableArray<Position>>>, IEnumerable<r>>, IEnumerable<r>>
        {
            internal VariableTupleListPassThrough()
            {
            }

            public override IEnumerable<r> Invoke(Unit ctx, Folded<FSharpList<Tuple<Identifier, Property, FSharpOption<PageExtensionLayout>, ImmutableArray<Position>>>, IEnumerable<r>> pvlacc)
            {
                return pvlacc.ResultValue;
            }

            internal static readonly VariableTupleListPassThrough<r> SharedInstance = new VariableTupleListPassThrough<r>();
        }

        /// <summary>
        /// This wraps a folded list of analysis views and returns the list's sequence unchanged.
        /// </summary>
        [Serializable]
        internal sealed class AnalysisViewListPassThrough<r> : OptimizedClosures.FSharpFunc<Unit, Folded<FSharpList<AnalysisView>, IEnumerable<r>>, IEnumerable<r>>
        {
            internal AnalysisViewListPassThrough()
            {
            }

            public override IEnumerable<r> Invoke(Unit ctx, Folded<FSharpList<AnalysisView>, IEnumerable<r>> avlacc)
            {
                return avlacc.ResultValue;
            }

            internal static readonly AnalysisViewListPassThrough<r> SharedInstance = new AnalysisViewListPassThrough<r>();
        }

        /// <summary>
        /// This is the curried page combiner. Its first call takes the Unit context and the folded
        /// properties, optional layout, optional actions and code section. It returns a function of
        /// an identifier that returns a function of positions.
        /// </summary>
        [Serializable]
        internal sealed class PageCombinerBuilder<r> : OptimizedClosures.FSharpFunc<Unit, Folded<Property, IEnumerable<r>>, FSharpOption<Folded<PageLayout, IEnumerable<r>>>, FSharpOption<Folded<PageActions, IEnumerable<r>>>, Folded<Tuple<FSharpList<VariableDeclarations>, ProcedureDeclaration, EventDeclaration, ImmutableArray<Position>>, IEnumerable<r>>, FSharpFunc<Identifier, FSharpFunc<ImmutableArray<Position>, IEnumerable<r>>>>
        {
            internal PageCombinerBuilder()
            {
            }

            /// <summary>
            /// The layout and the actions arrive as options; None is null, so they are captured as
            /// they are and not tested here.
            /// </summary>
            public override FSharpFunc<Identifier, FSharpFunc<ImmutableArray<Position>, IEnumerable<r>>> Invoke(Unit ctx, Folded<Property, IEnumerable<r>> pacc, FSharpOption<Folded<PageLayout, IEnumerable<r>>> placc, FSharpOption<Folded<PageActions, IEnumerable<r>>> paacc, Folded<Tuple<FSharpList<VariableDeclarations>, ProcedureDeclaration, EventDeclaration, ImmutableArray<Position>>, IEnumerable<r>> cacc)
            {
                // A new closure is allocated on each call to capture this builder, the context and
                // the four folded parts. No sequence is built or enumerated at this point.
                return new PageCombinerClosure2<r>(this, ctx, pacc, placc, paacc, cacc);
            }

            /// <summary>
            /// The builder itself has no fields, so one shared instance per element type is enough.
            /// </summary>
            internal static readonly PageCombinerBuilder<r> SharedInstance = new PageCombinerBuilder<r>();
        }

        [Serializable]
        internal sealed partial class PageCombinerClosure2<r> : OptimizedClosures.FSharpFunc<Identifier, ImmutableArray<Position>, IEnumerable<r>>
        {
            /// <summary>
            /// This refers back to the builder that created the closure.
            /// </summary>
            public PageCombinerBuilder<r> Builder;
            public Unit ctx;
            public Folded<Property, IEnumerable<r>> pacc;
            /// <summary>
            /// This is null, which is the F# None, when the page had no layout.
            /// </summary>
            public FSharpOption<Folded<PageLayout, IEnumerable<r>>> placc;
            /// <summary>
            /// This is null, which is the F# None, when the page had no actions.
            /// </summary>
            public FSharpOption<Folded<PageActions, IEnumerable<r>>> paacc;
            /// <summary>
            /// This holds the folded code section: variable declarations, a procedure declaration,
            /// an event declaration and positions.
            /// </summary>
            public Folded<Tuple<FSharpList<VariableDeclarations>, ProcedureDeclaration, EventDeclaration, ImmutableArray<Position>>, IEnumerable<r>> cacc;

            /// <summary>
            /// The constructor only stores its arguments, in the same order that
            /// PageCombinerBuilder.Invoke receives them.
            /// </summary>
            internal PageCombinerClosure2(PageCombinerBuilder<r> builder, Unit ctx, Folded<Property, IEnumerable<r>> pacc, FSharpOption<Folded<PageLayout, IEnumerable<r>>> placc, FSharpOption<Folded<PageActions, IEnumerable<r>>> paacc, Folded<Tuple<FSharpList<VariableDeclarations>, ProcedureDeclaration, EventDeclaration, ImmutableArray<Position>>, IEnumerable<r>> cacc)
            {
                Builder = builder;
                this.ctx = ctx;
                this.pacc = pacc;
                this.placc = placc;
                this.paacc = paacc;
                this.cacc = cacc;
            }
        }
    }
}
