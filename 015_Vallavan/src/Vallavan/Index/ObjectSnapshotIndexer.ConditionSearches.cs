/*
 * Builds curried F# function values that run a condition search over an object snapshot index,
 * taking one argument at a time. SearchContextFunc and SearchContextPropertyFunc take a context
 * and call CreateConditionSearch. Each partial result is then wrapped in the next class in turn:
 * property, condition node list, identifier, and finally positions, which yields search results.
 * CalcFormulaVisitor and ConditionSearchFunc are five-argument closures that turn the results
 * gathered by a fold into condition nodes with findConditions, then push everything through one of
 * those chains. OrderByExpressionSearchFunc passes its arguments on to SearchOrderByExpressions.
 */
using System.Collections.Generic;
using System.Collections.Immutable;
using Microsoft.FSharp.Collections;
using Microsoft.FSharp.Core;
using Condition = Vallavan.Syntax.Condition;
using Identifier = Vallavan.Syntax.Identifier;
using OrderByExpression = Vallavan.Syntax.OrderByExpression;
using Position = Vallavan.Syntax.Position;
using Property = Vallavan.Syntax.Property;
using ViewExpression = Vallavan.Syntax.ViewExpression;

namespace Vallavan.Index;

public static partial class ObjectSnapshotIndexer
{
    internal sealed partial class PositionSearchFunc<c> : FSharpFunc<ImmutableArray<Position>, IEnumerable<ObjectIndexSearchResult<c>>>
    {
        /// <summary>
        /// Stores the function returned by IdentifierPositionsFunc once the identifier has been
        /// applied, making this the last link before results are produced.
        /// </summary>
        internal PositionSearchFunc(FSharpFunc<ImmutableArray<Position>, IEnumerable<ObjectIndexSearchResult<c>>> inner)
        {
            Inner = inner;
        }

        /// <summary>
        /// Applies the final argument and returns the wrapped function's sequence as is; nothing is
        /// enumerated here.
        /// </summary>
        public override IEnumerable<ObjectIndexSearchResult<c>> Invoke(ImmutableArray<Position> positions)
        {
            return Inner.Invoke(positions);
        }
    }

    /// <summary>
    /// Fourth link of the first chain: it receives the Identifier and returns a PositionSearchFunc
    /// that still waits for the positions array.
    /// </summary>
    internal sealed class IdentifierPositionsFunc<TContext> : FSharpFunc<Identifier, FSharpFunc<ImmutableArray<Position>, IEnumerable<ObjectIndexSearchResult<TContext>>>>
    {
        public FSharpFunc<Identifier, FSharpFunc<ImmutableArray<Position>, IEnumerable<ObjectIndexSearchResult<TContext>>>> Inner;

        internal IdentifierPositionsFunc(FSharpFunc<Identifier, FSharpFunc<ImmutableArray<Position>, IEnumerable<ObjectIndexSearchResult<TContext>>>> inner)
        {
            Inner = inner;
        }

        public override FSharpFunc<ImmutableArray<Position>, IEnumerable<ObjectIndexSearchResult<TContext>>> Invoke(Identifier identifier)
        {
            // Every call allocates a fresh wrapper around the partially applied inner function, so
            // one IdentifierPositionsFunc can be applied to different identifiers without the
            // results sharing state.
            return new PositionSearchFunc<TContext>(Inner.Invoke(identifier));
        }
    }

    /// <summary>
    /// The public signature takes condition nodes as an F# list, while Inner accepts any
    /// IEnumerable of nodes; this lets F# callers pass their list directly.
    /// </summary>
    internal sealed class ConditionNodesIdentifierFunc<TContext> : FSharpFunc<FSharpList<ConditionIndexNode<TContext>>, FSharpFunc<Identifier, FSharpFunc<ImmutableArray<Position>, IEnumerable<ObjectIndexSearchResult<TContext>>>>>
    {
        public FSharpFunc<IEnumerable<ConditionIndexNode<TContext>>, FSharpFunc<Identifier, FSharpFunc<ImmutableArray<Position>, IEnumerable<ObjectIndexSearchResult<TContext>>>>> Inner;

        internal ConditionNodesIdentifierFunc(FSharpFunc<IEnumerable<ConditionIndexNode<TContext>>, FSharpFunc<Identifier, FSharpFunc<ImmutableArray<Position>, IEnumerable<ObjectIndexSearchResult<TContext>>>>> inner)
        {
            Inner = inner;
        }

        public override FSharpFunc<Identifier, FSharpFunc<ImmutableArray<Position>, IEnumerable<ObjectIndexSearchResult<TContext>>>> Invoke(FSharpList<ConditionIndexNode<TContext>> nodes)
        {
            // The FSharpList argument is handed to Inner as its IEnumerable, and the returned
            // function is wrapped so the next step keeps the expected signature.
            return new IdentifierPositionsFunc<TContext>(Inner.Invoke(nodes));
        }
    }

    /// <summary>
    /// Second link of the first chain: it receives the Property and returns a function that waits
    /// for the condition node list.
    /// </summary>
    internal sealed class PropertyConditionNodesFunc<TContext> : FSharpFunc<Property, FSharpFunc<FSharpList<ConditionIndexNode<TContext>>, FSharpFunc<Identifier, FSharpFunc<ImmutableArray<Position>, IEnumerable<ObjectIndexSearchResult<TContext>>>>>>
    {
        public FSharpFunc<Property, FSharpFunc<IEnumerable<ConditionIndexNode<TContext>>, FSharpFunc<Identifier, FSharpFunc<ImmutableArray<Position>, IEnumerable<ObjectIndexSearchResult<TContext>>>>>> Inner;

        internal PropertyConditionNodesFunc(FSharpFunc<Property, FSharpFunc<IEnumerable<ConditionIndexNode<TContext>>, FSharpFunc<Identifier, FSharpFunc<ImmutableArray<Position>, IEnumerable<ObjectIndexSearchResult<TContext>>>>>> inner)
        {
            Inner = inner;
        }

        public override FSharpFunc<FSharpList<ConditionIndexNode<TContext>>, FSharpFunc<Identifier, FSharpFunc<ImmutableArray<Position>, IEnumerable<ObjectIndexSearchResult<TContext>>>>> Invoke(Property property)
        {
            // Inner here is the value CreateConditionSearch built for one context; applying the
            // property narrows it to one property before nodes, identifier and positions follow.
            return new ConditionNodesIdentifierFunc<TContext>(Inner.Invoke(property));
        }
    }

    /// <summary>
    /// Entry point of the first chain, taking the search context. It holds no fields, so one shared
    /// Instance per TContext serves every call.
    /// </summary>
    internal sealed class SearchContextFunc<TContext> : FSharpFunc<TContext, FSharpFunc<Property, FSharpFunc<FSharpList<ConditionIndexNode<TContext>>, FSharpFunc<Identifier, FSharpFunc<ImmutableArray<Position>, IEnumerable<ObjectIndexSearchResult<TContext>>>>>>>
    {
        internal static readonly SearchContextFunc<TContext> Instance = new SearchContextFunc<TContext>();

        internal SearchContextFunc()
        {
        }

        public override FSharpFunc<Property, FSharpFunc<FSharpList<ConditionIndexNode<TContext>>, FSharpFunc<Identifier, FSharpFunc<ImmutableArray<Position>, IEnumerable<ObjectIndexSearchResult<TContext>>>>>> Invoke(TContext ctx)
        {
            // CreateConditionSearch(ctx) returns a function that still needs property, nodes,
            // identifier and positions; wrapping it exposes the F# list parameter type that
            // callers use.
            return new PropertyConditionNodesFunc<TContext>(CreateConditionSearch<TContext>(ctx));
        }
    }

    /// <summary>
    /// Stateless adapter that exposes findConditions as an F# function value, mapping a result
    /// sequence to a list of condition nodes.
    /// </summary>
    internal sealed class ResultsToConditionNodesFunc<TContext> : FSharpFunc<IEnumerable<ObjectIndexSearchResult<TContext>>, FSharpList<ConditionIndexNode<TContext>>>
    {
        internal static readonly ResultsToConditionNodesFunc<TContext> Instance = new ResultsToConditionNodesFunc<TContext>();

        internal ResultsToConditionNodesFunc()
        {
        }

        public override FSharpList<ConditionIndexNode<TContext>> Invoke(IEnumerable<ObjectIndexSearchResult<TContext>> results)
        {
            return findConditions<TContext>(results);
        }
    }

    /// <summary>
    /// Five-argument closure whose fourth argument is the Folded value for a ViewExpression; only
    /// its Result, the search results already accumulated for that expression, is read.
    /// </summary>
    internal sealed class CalcFormulaVisitor<TContext> : OptimizedClosures.FSharpFunc<TContext, Property, Identifier, Vallavan.Folder.Folded<ViewExpression, IEnumerable<ObjectIndexSearchResult<TContext>>>, ImmutableArray<Position>, IEnumerable<ObjectIndexSearchResult<TContext>>>
    {
        internal static readonly CalcFormulaVisitor<TContext> Instance = new CalcFormulaVisitor<TContext>();

        internal CalcFormulaVisitor()
        {
        }

        public override IEnumerable<ObjectIndexSearchResult<TContext>> Invoke(TContext ctx, Property node, Identifier k, Vallavan.Folder.Folded<ViewExpression, IEnumerable<ObjectIndexSearchResult<TContext>>> veacc, ImmutableArray<Position> p)
        {
            // The accumulated results are reduced to condition nodes first, because the search
            // chain expects nodes as its third argument rather than raw results.
            FSharpList<ConditionIndexNode<TContext>> conditions = findConditions<TContext>(veacc.Result);
            // SearchContextFunc derives from the single-argument FSharpFunc, so InvokeFast applies
            // ctx, node, conditions, k and p one at a time, passing through every wrapper's Invoke
            // down to PositionSearchFunc.
            return FSharpFunc<TContext, Property>.InvokeFast(SearchContextFunc<TContext>.Instance, ctx, node, conditions, k, p);
        }
    }

    /// <summary>
    /// Five-argument closure for a Folded list of order-by expressions that delegates to
    /// SearchOrderByExpressions.
    /// </summary>
    internal sealed class OrderByExpressionSearchFunc<TContext> : OptimizedClosures.FSharpFunc<TContext, Property, Identifier, Vallavan.Folder.Folded<FSharpList<OrderByExpression>, IEnumerable<ObjectIndexSearchResult<TContext>>>, ImmutableArray<Position>, IEnumerable<ObjectIndexSearchResult<TContext>>>
    {
        internal static readonly OrderByExpressionSearchFunc<TContext> Instance = new OrderByExpressionSearchFunc<TContext>();

        internal OrderByExpressionSearchFunc()
        {
        }

        public override IEnumerable<ObjectIndexSearchResult<TContext>> Invoke(TContext ctx, Property node, Identifier k, Vallavan.Folder.Folded<FSharpList<OrderByExpression>, IEnumerable<ObjectIndexSearchResult<TContext>>> orderByExprList, ImmutableArray<Position> p)
        {
            // Only ctx, node, k and p are forwarded; no condition nodes are built on this path.
            return SearchOrderByExpressions<TContext>(ctx, node, k, p);
        }
    }

    /// <summary>
    /// Final link of the second chain; it mirrors PositionSearchFunc and forwards the positions
    /// array to the wrapped function.
    /// </summary>
    internal sealed class PositionResultsFunc<TContext> : FSharpFunc<ImmutableArray<Position>, IEnumerable<ObjectIndexSearchResult<TContext>>>
    {
        public FSharpFunc<ImmutableArray<Position>, IEnumerable<ObjectIndexSearchResult<TContext>>> Inner;

        internal PositionResultsFunc(FSharpFunc<ImmutableArray<Position>, IEnumerable<ObjectIndexSearchResult<TContext>>> inner)
        {
            Inner = inner;
        }

        public override IEnumerable<ObjectIndexSearchResult<TContext>> Invoke(ImmutableArray<Position> positions)
        {
            return Inner.Invoke(positions);
        }
    }

    /// <summary>
    /// Takes the Identifier and wraps the partially applied result so the positions can be supplied
    /// last.
    /// </summary>
    internal sealed class IdentifierResultsFunc<TContext> : FSharpFunc<Identifier, FSharpFunc<ImmutableArray<Position>, IEnumerable<ObjectIndexSearchResult<TContext>>>>
    {
        public FSharpFunc<Identifier, FSharpFunc<ImmutableArray<Position>, IEnumerable<ObjectIndexSearchResult<TContext>>>> Inner;

        internal IdentifierResultsFunc(FSharpFunc<Identifier, FSharpFunc<ImmutableArray<Position>, IEnumerable<ObjectIndexSearchResult<TContext>>>> inner)
        {
            Inner = inner;
        }

        public override FSharpFunc<ImmutableArray<Position>, IEnumerable<ObjectIndexSearchResult<TContext>>> Invoke(Identifier identifier)
        {
            // A new PositionResultsFunc is created per identifier, so earlier partial applications
            // are not reused.
            return new PositionResultsFunc<TContext>(Inner.Invoke(identifier));
        }
    }

    /// <summary>
    /// Accepts the node list as an FSharpList and passes it to Inner, which is typed over
    /// IEnumerable of nodes.
    /// </summary>
    internal sealed class ConditionNodeListSearchFunc<TContext> : FSharpFunc<FSharpList<ConditionIndexNode<TContext>>, FSharpFunc<Identifier, FSharpFunc<ImmutableArray<Position>, IEnumerable<ObjectIndexSearchResult<TContext>>>>>
    {
        public FSharpFunc<IEnumerable<ConditionIndexNode<TContext>>, FSharpFunc<Identifier, FSharpFunc<ImmutableArray<Position>, IEnumerable<ObjectIndexSearchResult<TContext>>>>> Inner;

        internal ConditionNodeListSearchFunc(FSharpFunc<IEnumerable<ConditionIndexNode<TContext>>, FSharpFunc<Identifier, FSharpFunc<ImmutableArray<Position>, IEnumerable<ObjectIndexSearchResult<TContext>>>>> inner)
        {
            Inner = inner;
        }

        public override FSharpFunc<Identifier, FSharpFunc<ImmutableArray<Position>, IEnumerable<ObjectIndexSearchResult<TContext>>>> Invoke(FSharpList<ConditionIndexNode<TContext>> nodes)
        {
            // Wraps the result so the next application takes an Identifier and stays inside the
            // second chain's wrapper types.
            return new IdentifierResultsFunc<TContext>(Inner.Invoke(nodes));
        }
    }

    /// <summary>
    /// Second link of the second chain: it takes the Property and returns the node list step.
    /// </summary>
    internal sealed class PropertyConditionSearchFunc<TContext> : FSharpFunc<Property, FSharpFunc<FSharpList<ConditionIndexNode<TContext>>, FSharpFunc<Identifier, FSharpFunc<ImmutableArray<Position>, IEnumerable<ObjectIndexSearchResult<TContext>>>>>>
    {
        public FSharpFunc<Property, FSharpFunc<IEnumerable<ConditionIndexNode<TContext>>, FSharpFunc<Identifier, FSharpFunc<ImmutableArray<Position>, IEnumerable<ObjectIndexSearchResult<TContext>>>>>> Inner;

        internal PropertyConditionSearchFunc(FSharpFunc<Property, FSharpFunc<IEnumerable<ConditionIndexNode<TContext>>, FSharpFunc<Identifier, FSharpFunc<ImmutableArray<Position>, IEnumerable<ObjectIndexSearchResult<TContext>>>>>> inner)
        {
            Inner = inner;
        }

        public override FSharpFunc<FSharpList<ConditionIndexNode<TContext>>, FSharpFunc<Identifier, FSharpFunc<ImmutableArray<Position>, IEnumerable<ObjectIndexSearchResult<TContext>>>>> Invoke(Property property)
        {
            // Inner is the per-context function from CreateConditionSearch; applying the property
            // leaves the nodes, identifier and positions still to be supplied.
            return new ConditionNodeListSearchFunc<TContext>(Inner.Invoke(property));
        }
    }

    /// <summary>
    /// Entry point of the second chain, used by ConditionSearchFunc. It builds the same
    /// CreateConditionSearch pipeline as SearchContextFunc but through its own wrapper types.
    /// </summary>
    internal sealed class SearchContextPropertyFunc<TContext> : FSharpFunc<TContext, FSharpFunc<Property, FSharpFunc<FSharpList<ConditionIndexNode<TContext>>, FSharpFunc<Identifier, FSharpFunc<ImmutableArray<Position>, IEnumerable<ObjectIndexSearchResult<TContext>>>>>>>
    {
        internal static readonly SearchContextPropertyFunc<TContext> Instance = new SearchContextPropertyFunc<TContext>();

        internal SearchContextPropertyFunc()
        {
        }

        public override FSharpFunc<Property, FSharpFunc<FSharpList<ConditionIndexNode<TContext>>, FSharpFunc<Identifier, FSharpFunc<ImmutableArray<Position>, IEnumerable<ObjectIndexSearchResult<TContext>>>>>> Invoke(TContext ctx)
        {
            // The context is bound first; each later argument is applied by the Invoke of the
            // wrapper returned here.
            return new PropertyConditionSearchFunc<TContext>(CreateConditionSearch<TContext>(ctx));
        }
    }

    /// <summary>
    /// Maps a result sequence to condition nodes through findConditions, with one shared stateless
    /// instance per TContext.
    /// </summary>
    internal sealed class ResultsToConditionsFunc<TContext> : FSharpFunc<IEnumerable<ObjectIndexSearchResult<TContext>>, FSharpList<ConditionIndexNode<TContext>>>
    {
        internal static readonly ResultsToConditionsFunc<TContext> Instance = new ResultsToConditionsFunc<TContext>();

        internal ResultsToConditionsFunc()
        {
        }

        public override FSharpList<ConditionIndexNode<TContext>> Invoke(IEnumerable<ObjectIndexSearchResult<TContext>> results)
        {
            return findConditions<TContext>(results);
        }
    }

    /// <summary>
    /// Five-argument closure for the Folded value of a Condition list; it reads only leacc.Result,
    /// the results already accumulated for those conditions.
    /// </summary>
    internal sealed class ConditionSearchFunc<TContext> : OptimizedClosures.FSharpFunc<TContext, Property, Identifier, Vallavan.Folder.Folded<FSharpList<Condition>, IEnumerable<ObjectIndexSearchResult<TContext>>>, ImmutableArray<Position>, IEnumerable<ObjectIndexSearchResult<TContext>>>
    {
        internal static readonly ConditionSearchFunc<TContext> Instance = new ConditionSearchFunc<TContext>();

        internal ConditionSearchFunc()
        {
        }

        public override IEnumerable<ObjectIndexSearchResult<TContext>> Invoke(TContext ctx, Property node, Identifier k, Vallavan.Folder.Folded<FSharpList<Condition>, IEnumerable<ObjectIndexSearchResult<TContext>>> leacc, ImmutableArray<Position> p)
        {
            // Turns the folded results into condition nodes so they can be supplied as the chain's
            // node list argument.
            FSharpList<ConditionIndexNode<TContext>> conditions = findConditions<TContext>(leacc.Result);
            // Because SearchContextPropertyFunc takes a single argument, InvokeFast applies the
            // five arguments one by one through the second chain and returns the sequence produced
            // when the positions are applied.
            return FSharpFunc<TContext, Property>.InvokeFast(SearchContextPropertyFunc<TContext>.Instance, ctx, node, conditions, k, p);
        }
    }
}
