/*
 * These F# function objects produce property search results for ObjectSnapshotIndexer. Seven
 * five-argument handlers take a context, a Property node, its key Identifier, a value of a type
 * specific to the handler and a position array, and return PropertyKeyResults for the context,
 * node, key and positions alone. Two condition visitors take the same leading arguments plus one
 * Position, and return a closure that waits for the positions. OrderByVisitor first extracts table
 * relations from folded child results. It then feeds context, node, relations, key and positions
 * through a chain of curried adapters built around CreateTableRelationSearch.
 */
using System;
using System.Runtime.CompilerServices;
using System.Collections.Immutable;
using System.Collections.Generic;
using Microsoft.FSharp.Core;
using Microsoft.FSharp.Collections;
using Vallavan.Syntax;
using Vallavan.Folder;

namespace Vallavan.Index
{
    public static partial class ObjectSnapshotIndexer
    {
        internal sealed partial class IdentifierEqualsStringFilter<c> : OptimizedClosures.FSharpFunc<c, Property, Identifier, FSharpList<IdentifierEqualsString>, ImmutableArray<Position>, IEnumerable<ObjectIndexSearchResult<c>>>
        {
            /// <summary>
            /// The list in eacc does not affect the result, which comes from PropertyKeyResults on
            /// ctx, node, k and p alone. As an OptimizedClosures five-argument function, F# callers
            /// can pass all five arguments in one call instead of building four intermediate
            /// closures.
            /// </summary>
            public override IEnumerable<ObjectIndexSearchResult<c>> Invoke(c ctx, Property node, Identifier k, FSharpList<IdentifierEqualsString> eacc, ImmutableArray<Position> p)
            {
                return ObjectSnapshotIndexer.PropertyKeyResults<c>(ctx, node, k, p);
            }

            /// <summary>
            /// The class holds no fields, so one shared instance per closed type argument c is
            /// enough; a static field in a generic class exists separately for each c.
            /// </summary>
            internal static readonly IdentifierEqualsStringFilter<c> Instance = new IdentifierEqualsStringFilter<c>();
        }

        [Serializable]
        internal sealed class PropertyFilterVisitor<c> : OptimizedClosures.FSharpFunc<c, Property, Identifier, FSharpList<QualifiedNameEqualsQualifiedName>, ImmutableArray<Position>, IEnumerable<ObjectIndexSearchResult<c>>>
        {
            internal PropertyFilterVisitor()
            {
            }

            /// <summary>
            /// The qualified-name list v is not read, so properties with the same key, node and
            /// positions give the same results whatever their values.
            /// </summary>
            public override IEnumerable<ObjectIndexSearchResult<c>> Invoke(c ctx, Property node, Identifier k, FSharpList<QualifiedNameEqualsQualifiedName> v, ImmutableArray<Position> p)
            {
                return ObjectSnapshotIndexer.PropertyKeyResults<c>(ctx, node, k, p);
            }

            /// <summary>
            /// This is a shared stateless instance, one per type argument c.
            /// </summary>
            internal static readonly PropertyFilterVisitor<c> Instance = new PropertyFilterVisitor<c>();
        }

        [Serializable]
        internal sealed class IntValueSearch<c> : OptimizedClosures.FSharpFunc<c, Property, Identifier, int, ImmutableArray<Position>, IEnumerable<ObjectIndexSearchResult<c>>>
        {
            internal IntValueSearch()
            {
            }

            /// <summary>
            /// Only the key and positions matter; an int value of 0 and one of 100 produce
            /// identical results for the same node and key.
            /// </summary>
            public override IEnumerable<ObjectIndexSearchResult<c>> Invoke(c ctx, Property node, Identifier k, int v, ImmutableArray<Position> p)
            {
                return ObjectSnapshotIndexer.PropertyKeyResults<c>(ctx, node, k, p);
            }

            /// <summary>
            /// This is a shared stateless instance, one per type argument c.
            /// </summary>
            internal static readonly IntValueSearch<c> Instance = new IntValueSearch<c>();
        }

        [Serializable]
        internal sealed class BoolValueSearch<c> : OptimizedClosures.FSharpFunc<c, Property, Identifier, bool, ImmutableArray<Position>, IEnumerable<ObjectIndexSearchResult<c>>>
        {
            internal BoolValueSearch()
            {
            }

            /// <summary>
            /// The bool value v plays no part; results come from PropertyKeyResults on ctx, node, k
            /// and p.
            /// </summary>
            public override IEnumerable<ObjectIndexSearchResult<c>> Invoke(c ctx, Property node, Identifier k, bool v, ImmutableArray<Position> p)
            {
                return ObjectSnapshotIndexer.PropertyKeyResults<c>(ctx, node, k, p);
            }

            /// <summary>
            /// This is a shared stateless instance, one per type argument c.
            /// </summary>
            internal static readonly BoolValueSearch<c> Instance = new BoolValueSearch<c>();
        }

        [Serializable]
        internal sealed class ObjectReferenceSearch<c> : OptimizedClosures.FSharpFunc<c, Property, Identifier, ObjectReference, ImmutableArray<Position>, IEnumerable<ObjectIndexSearchResult<c>>>
        {
            internal ObjectReferenceSearch()
            {
            }

            /// <summary>
            /// The referenced object v is not followed here; results depend on the key and
            /// positions only.
            /// </summary>
            public override IEnumerable<ObjectIndexSearchResult<c>> Invoke(c ctx, Property node, Identifier k, ObjectReference v, ImmutableArray<Position> p)
            {
                return ObjectSnapshotIndexer.PropertyKeyResults<c>(ctx, node, k, p);
            }

            /// <summary>
            /// This is a shared stateless instance, one per type argument c.
            /// </summary>
            internal static readonly ObjectReferenceSearch<c> Instance = new ObjectReferenceSearch<c>();
        }

        [Serializable]
        internal sealed class ConditionVisitor<c> : OptimizedClosures.FSharpFunc<c, Property, Identifier, FSharpList<ObjectReference>, ImmutableArray<Position>, IEnumerable<ObjectIndexSearchResult<c>>>
        {
            internal ConditionVisitor()
            {
            }

            /// <summary>
            /// The list of object references v, empty or not, does not change the result.
            /// </summary>
            public override IEnumerable<ObjectIndexSearchResult<c>> Invoke(c ctx, Property node, Identifier k, FSharpList<ObjectReference> v, ImmutableArray<Position> p)
            {
                return ObjectSnapshotIndexer.PropertyKeyResults<c>(ctx, node, k, p);
            }

            /// <summary>
            /// This is a shared stateless instance, one per type argument c.
            /// </summary>
            internal static readonly ConditionVisitor<c> Instance = new ConditionVisitor<c>();
        }

        [Serializable]
        internal sealed class ConditionFilterVisitor<c> : OptimizedClosures.FSharpFunc<c, Property, Identifier, Folded<Permission, IEnumerable<ObjectIndexSearchResult<c>>>, ImmutableArray<Position>, IEnumerable<ObjectIndexSearchResult<c>>>
        {
            internal ConditionFilterVisitor()
            {
            }

            /// <summary>
            /// The folded permission accumulator v and the results it carries are not merged in;
            /// only results for the property key at p are returned.
            /// </summary>
            public override IEnumerable<ObjectIndexSearchResult<c>> Invoke(c ctx, Property node, Identifier k, Folded<Permission, IEnumerable<ObjectIndexSearchResult<c>>> v, ImmutableArray<Position> p)
            {
                return ObjectSnapshotIndexer.PropertyKeyResults<c>(ctx, node, k, p);
            }

            /// <summary>
            /// This is a shared stateless instance, one per type argument c.
            /// </summary>
            internal static readonly ConditionFilterVisitor<c> Instance = new ConditionFilterVisitor<c>();
        }

        [Serializable]
        internal sealed class ConditionExpressionVisitor<c> : OptimizedClosures.FSharpFunc<c, Property, Identifier, Folded<Expression, IEnumerable<ObjectIndexSearchResult<c>>>, Position, FSharpFunc<ImmutableArray<Position>, IEnumerable<ObjectIndexSearchResult<c>>>>
        {
            internal ConditionExpressionVisitor()
            {
            }

            /// <summary>
            /// This handler takes five arguments but returns a function of the sixth. The search
            /// for positions runs later, when the returned closure is invoked.
            /// </summary>
            public override FSharpFunc<ImmutableArray<Position>, IEnumerable<ObjectIndexSearchResult<c>>> Invoke(c ctx, Property node, Identifier k, Folded<Expression, IEnumerable<ObjectIndexSearchResult<c>>> eacc, Position epos)
            {
                // A new object is allocated on each call, unlike the shared Instance fields,
                // because it must hold this call's ctx, node, key, folded expression and position.
                return new FoldedExpressionSearchBound<c>(this, ctx, node, k, eacc, epos);
            }

            /// <summary>
            /// The visitor itself holds no state, so one shared instance per c serves every call;
            /// per-call data lives in FoldedExpressionSearchBound.
            /// </summary>
            internal static readonly ConditionExpressionVisitor<c> Instance = new ConditionExpressionVisitor<c>();
        }

        [Serializable]
        internal sealed class FoldedExpressionSearchBound<c> : FSharpFunc<ImmutableArray<Position>, IEnumerable<ObjectIndexSearchResult<c>>>
        {
            /// <summary>
            /// These public fields are set once by the constructor and hold the arguments given to
            /// ConditionExpressionVisitor.Invoke. Invoke reads only ctx, node and Key.
            /// </summary>
            public ConditionExpressionVisitor<c> Owner;
            public c ctx;
            public Property node;
            public Identifier Key;
            public Folded<Expression, IEnumerable<ObjectIndexSearchResult<c>>> eacc;
            public Position epos;

            internal FoldedExpressionSearchBound(ConditionExpressionVisitor<c> owner, c ctx, Property node, Identifier key, Folded<Expression, IEnumerable<ObjectIndexSearchResult<c>>> eacc, Position epos)
            {
                Owner = owner;
                this.ctx = ctx;
                this.node = node;
                Key = key;
                this.eacc = eacc;
                this.epos = epos;
            }

            /// <summary>
            /// This completes the deferred search: the captured context, node and key are combined
            /// with the positions p given now, and PropertyKeyResults returns the same results the
            /// direct five-argument handlers would.
            /// </summary>
            public override IEnumerable<ObjectIndexSearchResult<c>> Invoke(ImmutableArray<Position> p)
            {
                return ObjectSnapshotIndexer.PropertyKeyResults<c>(ctx, node, Key, p);
            }
        }

        [Serializable]
        internal sealed class ConditionOperandVisitor<c> : OptimizedClosures.FSharpFunc<c, Property, Identifier, Folded<Expression, IEnumerable<ObjectIndexSearchResult<c>>>, Position, FSharpFunc<ImmutableArray<Position>, IEnumerable<ObjectIndexSearchResult<c>>>>
        {
            internal ConditionOperandVisitor()
            {
            }

            /// <summary>
            /// This is the same deferred shape as ConditionExpressionVisitor.Invoke. The five
            /// arguments are captured now, and the positions are supplied later to the returned
            /// closure.
            /// </summary>
            public override FSharpFunc<ImmutableArray<Position>, IEnumerable<ObjectIndexSearchResult<c>>> Invoke(c ctx, Property node, Identifier k, Folded<Expression, IEnumerable<ObjectIndexSearchResult<c>>> eacc, Position epos)
            {
                // A fresh closure is created per call because it stores call-specific arguments.
                return new ExpressionPositionSearchBound<c>(this, ctx, node, k, eacc, epos);
            }

            /// <summary>
            /// This shared instance holds no state; per-call data lives in
            /// ExpressionPositionSearchBound.
            /// </summary>
            internal static readonly ConditionOperandVisitor<c> Instance = new ConditionOperandVisitor<c>();
        }

        [Serializable]
        internal sealed class ExpressionPositionSearchBound<c> : FSharpFunc<ImmutableArray<Position>, IEnumerable<ObjectIndexSearchResult<c>>>
        {
            /// <summary>
            /// The fields are filled by the constructor from ConditionOperandVisitor.Invoke, and
            /// only ctx, node and Key are read when the closure runs.
            /// </summary>
            public ConditionOperandVisitor<c> Owner;
            public c ctx;
            public Property node;
            public Identifier Key;
            public Folded<Expression, IEnumerable<ObjectIndexSearchResult<c>>> eacc;
            public Position epos;

            internal ExpressionPositionSearchBound(ConditionOperandVisitor<c> owner, c ctx, Property node, Identifier key, Folded<Expression, IEnumerable<ObjectIndexSearchResult<c>>> eacc, Position epos)
            {
                Owner = owner;
                this.ctx = ctx;
                this.node = node;
                Key = key;
                this.eacc = eacc;
                this.epos = epos;
            }

            /// <summary>
            /// PropertyKeyResults is called with the captured context, node and key and the
            /// positions passed in now.
            /// </summary>
            public override IEnumerable<ObjectIndexSearchResult<c>> Invoke(ImmutableArray<Position> p)
            {
                return ObjectSnapshotIndexer.PropertyKeyResults<c>(ctx, node, Key, p);
            }
        }

        [Serializable]
        internal sealed class SearchResultsAdapter<c> : FSharpFunc<ImmutableArray<Position>, IEnumerable<ObjectIndexSearchResult<c>>>
        {
            /// <summary>
            /// Inner is the positions-to-results function produced by the preceding stage of the
            /// adapter chain.
            /// </summary>
            public FSharpFunc<ImmutableArray<Position>, IEnumerable<ObjectIndexSearchResult<c>>> Inner;

            internal SearchResultsAdapter(FSharpFunc<ImmutableArray<Position>, IEnumerable<ObjectIndexSearchResult<c>>> inner)
            {
                Inner = inner;
            }

            public override IEnumerable<ObjectIndexSearchResult<c>> Invoke(ImmutableArray<Position> positions)
            {
                // The positions are passed through unchanged, so the results are exactly those of
                // Inner.
                return Inner.Invoke(positions);
            }
        }

        [Serializable]
        internal sealed class IdentifierSearchAdapter<c> : FSharpFunc<Identifier, FSharpFunc<ImmutableArray<Position>, IEnumerable<ObjectIndexSearchResult<c>>>>
        {
            /// <summary>
            /// Inner maps a key to a positions-to-results function; this adapter wraps what it
            /// returns.
            /// </summary>
            public FSharpFunc<Identifier, FSharpFunc<ImmutableArray<Position>, IEnumerable<ObjectIndexSearchResult<c>>>> Inner;

            internal IdentifierSearchAdapter(FSharpFunc<Identifier, FSharpFunc<ImmutableArray<Position>, IEnumerable<ObjectIndexSearchResult<c>>>> inner)
            {
                Inner = inner;
            }

            public override FSharpFunc<ImmutableArray<Position>, IEnumerable<ObjectIndexSearchResult<c>>> Invoke(Identifier key)
            {
                // Applying Inner to the key yields the last stage, which is wrapped so the chain
                // stays made of these adapter types down to the positions.
                FSharpFunc<ImmutableArray<Position>, IEnumerable<ObjectIndexSearchResult<c>>> search = Inner.Invoke(key);
                return new SearchResultsAdapter<c>(search);
            }
        }

        [Serializable]
        internal sealed class TableRelationNodesAdapter<c> : FSharpFunc<FSharpList<TableRelationIndexNode<c>>, FSharpFunc<Identifier, FSharpFunc<ImmutableArray<Position>, IEnumerable<ObjectIndexSearchResult<c>>>>>
        {
            /// <summary>
            /// Inner expects any IEnumerable of relation nodes, while this adapter is typed to
            /// accept FSharpList. An F# list implements IEnumerable, so it can be handed straight
            /// through.
            /// </summary>
            public FSharpFunc<IEnumerable<TableRelationIndexNode<c>>, FSharpFunc<Identifier, FSharpFunc<ImmutableArray<Position>, IEnumerable<ObjectIndexSearchResult<c>>>>> Inner;

            internal TableRelationNodesAdapter(FSharpFunc<IEnumerable<TableRelationIndexNode<c>>, FSharpFunc<Identifier, FSharpFunc<ImmutableArray<Position>, IEnumerable<ObjectIndexSearchResult<c>>>>> inner)
            {
                Inner = inner;
            }

            public override FSharpFunc<Identifier, FSharpFunc<ImmutableArray<Position>, IEnumerable<ObjectIndexSearchResult<c>>>> Invoke(FSharpList<TableRelationIndexNode<c>> relations)
            {
                // The relations list is passed to Inner with no conversion or copy into another
                // collection type. Its result, a function of the key, is then wrapped.
                FSharpFunc<Identifier, FSharpFunc<ImmutableArray<Position>, IEnumerable<ObjectIndexSearchResult<c>>>> search = Inner.Invoke(relations);
                return new IdentifierSearchAdapter<c>(search);
            }
        }

        [Serializable]
        internal sealed class PropertySearchAdapter<c> : FSharpFunc<Property, FSharpFunc<FSharpList<TableRelationIndexNode<c>>, FSharpFunc<Identifier, FSharpFunc<ImmutableArray<Position>, IEnumerable<ObjectIndexSearchResult<c>>>>>>
        {
            /// <summary>
            /// Inner is the search returned by CreateTableRelationSearch for one context. Its
            /// second parameter is IEnumerable of relation nodes rather than FSharpList.
            /// </summary>
            public FSharpFunc<Property, FSharpFunc<IEnumerable<TableRelationIndexNode<c>>, FSharpFunc<Identifier, FSharpFunc<ImmutableArray<Position>, IEnumerable<ObjectIndexSearchResult<c>>>>>> Inner;

            internal PropertySearchAdapter(FSharpFunc<Property, FSharpFunc<IEnumerable<TableRelationIndexNode<c>>, FSharpFunc<Identifier, FSharpFunc<ImmutableArray<Position>, IEnumerable<ObjectIndexSearchResult<c>>>>>> inner)
            {
                Inner = inner;
            }

            public override FSharpFunc<FSharpList<TableRelationIndexNode<c>>, FSharpFunc<Identifier, FSharpFunc<ImmutableArray<Position>, IEnumerable<ObjectIndexSearchResult<c>>>>> Invoke(Property property)
            {
                // Applying the property gives a function of the relation nodes. Wrapping it in
                // TableRelationNodesAdapter lets the next argument be typed as FSharpList.
                FSharpFunc<IEnumerable<TableRelationIndexNode<c>>, FSharpFunc<Identifier, FSharpFunc<ImmutableArray<Position>, IEnumerable<ObjectIndexSearchResult<c>>>>> search = Inner.Invoke(property);
                return new TableRelationNodesAdapter<c>(search);
            }
        }

        [Serializable]
        internal sealed class SnapshotSearchEntry<c> : FSharpFunc<c, FSharpFunc<Property, FSharpFunc<FSharpList<TableRelationIndexNode<c>>, FSharpFunc<Identifier, FSharpFunc<ImmutableArray<Position>, IEnumerable<ObjectIndexSearchResult<c>>>>>>>
        {
            internal SnapshotSearchEntry()
            {
            }

            /// <summary>
            /// A search is built from CreateTableRelationSearch for each context ctx and wrapped so
            /// the next arguments are property, relation list, key and positions in that order.
            /// </summary>
            public override FSharpFunc<Property, FSharpFunc<FSharpList<TableRelationIndexNode<c>>, FSharpFunc<Identifier, FSharpFunc<ImmutableArray<Position>, IEnumerable<ObjectIndexSearchResult<c>>>>>> Invoke(c ctx)
            {
                FSharpFunc<Property, FSharpFunc<IEnumerable<TableRelationIndexNode<c>>, FSharpFunc<Identifier, FSharpFunc<ImmutableArray<Position>, IEnumerable<ObjectIndexSearchResult<c>>>>>> search = ObjectSnapshotIndexer.CreateTableRelationSearch<c>(ctx);
                return new PropertySearchAdapter<c>(search);
            }

            /// <summary>
            /// The entry point has no fields, so one shared instance per c is reused by
            /// OrderByVisitor for every call.
            /// </summary>
            internal static readonly SnapshotSearchEntry<c> Instance = new SnapshotSearchEntry<c>();
        }

        [Serializable]
        internal sealed class TableRelationFinder<c> : FSharpFunc<IEnumerable<ObjectIndexSearchResult<c>>, FSharpList<TableRelationIndexNode<c>>>
        {
            internal TableRelationFinder()
            {
            }

            /// <summary>
            /// This wraps findTableRelations as an F# function value, turning a sequence of search
            /// results into a list of table relation nodes.
            /// </summary>
            public override FSharpList<TableRelationIndexNode<c>> Invoke(IEnumerable<ObjectIndexSearchResult<c>> xs)
            {
                return ObjectSnapshotIndexer.findTableRelations<c>(xs);
            }

            /// <summary>
            /// This is a shared stateless instance, one per type argument c.
            /// </summary>
            internal static readonly TableRelationFinder<c> Instance = new TableRelationFinder<c>();
        }

        [Serializable]
        internal sealed class OrderByVisitor<c> : OptimizedClosures.FSharpFunc<c, Property, Identifier, Folded<FSharpList<TableRelation>, IEnumerable<ObjectIndexSearchResult<c>>>, ImmutableArray<Position>, IEnumerable<ObjectIndexSearchResult<c>>>
        {
            internal OrderByVisitor()
            {
            }

            /// <summary>
            /// Unlike the simpler handlers, this one uses the folded accumulator: the results
            /// already gathered in trsacc.Result decide which table relations take part in the
            /// search.
            /// </summary>
            public override IEnumerable<ObjectIndexSearchResult<c>> Invoke(c ctx, Property node, Identifier k, Folded<FSharpList<TableRelation>, IEnumerable<ObjectIndexSearchResult<c>>> trsacc, ImmutableArray<Position> p)
            {
                FSharpFunc<c, FSharpFunc<Property, FSharpFunc<FSharpList<TableRelationIndexNode<c>>, FSharpFunc<Identifier, FSharpFunc<ImmutableArray<Position>, IEnumerable<ObjectIndexSearchResult<c>>>>>>> search = SnapshotSearchEntry<c>.Instance;
                // The relations are taken from the accumulated results, not from the TableRelation
                // list being folded. They become the third argument of the search chain.
                FSharpList<TableRelationIndexNode<c>> relations = ObjectSnapshotIndexer.findTableRelations<c>(trsacc.Result);
                // SnapshotSearchEntry is a one-argument closure, so InvokeFast applies the five
                // arguments one after another. ctx goes to SnapshotSearchEntry, node to
                // PropertySearchAdapter, relations to TableRelationNodesAdapter, k to
                // IdentifierSearchAdapter, and p to SearchResultsAdapter, which returns the
                // results of CreateTableRelationSearch's final stage.
                return FSharpFunc<c, Property>.InvokeFast<FSharpList<TableRelationIndexNode<c>>, Identifier, ImmutableArray<Position>, IEnumerable<ObjectIndexSearchResult<c>>>(search, ctx, node, relations, k, p);
            }

            /// <summary>
            /// This is a shared stateless instance, one per type argument c; every per-call value
            /// arrives through Invoke.
            /// </summary>
            internal static readonly OrderByVisitor<c> Instance = new OrderByVisitor<c>();
        }

        [Serializable]
        internal sealed partial class PositionSearchFunc<c> : FSharpFunc<ImmutableArray<Position>, IEnumerable<ObjectIndexSearchResult<c>>>
        {
            /// <summary>
            /// Inner holds a positions-to-results function that this closure wraps.
            /// </summary>
            public FSharpFunc<ImmutableArray<Position>, IEnumerable<ObjectIndexSearchResult<c>>> Inner;
        }
    }
}
