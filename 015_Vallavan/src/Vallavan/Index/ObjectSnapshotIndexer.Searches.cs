/*
 * Builds object-snapshot index results through F# function objects. Their arguments include Folded
 * values from Vallavan.Folder, each pairing a syntax Source with an accumulated Result. One group
 * peels a five-argument curried search one argument at a time. ContextSearchFunc binds the context
 * through CreateConditionSearch. PropertySearchFunc, ConditionListSearchFunc, IdentifierSearchFunc
 * and PositionSearchFunc2 then each bind one more argument and wrap what remains, until a sequence
 * of ObjectIndexSearchResult values comes out. AtomicFilterVisitor drives that chain from a fold
 * step, while the other fold steps turn folded children into one trigger, table-relation or
 * condition node, or defer to checkIdentifier. Classes that capture nothing expose a shared static
 * instance for each type argument c.
 */
using Microsoft.FSharp.Collections;
using Vallavan.Folder;
using Vallavan.Syntax;
using System;
using System.Collections.Immutable;
using Position = Vallavan.Syntax.Position;

namespace Vallavan.Index
{
    public static partial class ObjectSnapshotIndexer
    {
        /// <summary>
        /// Last stage of the curried search chain. It is a one-argument function from a position
        /// array to results, and it forwards to the function it holds. IdentifierSearchFunc creates
        /// it after binding an identifier, so by the time Invoke runs, the context, property,
        /// condition list and identifier are already fixed inside PositionSearch.
        /// </summary>
        [Serializable]
        internal sealed class PositionSearchFunc2<c> : global::Microsoft.FSharp.Core.FSharpFunc<ImmutableArray<Position>,
                System.Collections.Generic.IEnumerable<ObjectIndexSearchResult<c>>>
        {
            /// <summary>
            /// The search that remains once everything except the positions is bound. The
            /// constructor sets it and every Invoke reads it. The attribute hides it from debugger
            /// variable views, so look at the constructor argument to see what it holds.
            /// </summary>
            [global::System.Diagnostics.DebuggerBrowsable(global::System.Diagnostics.DebuggerBrowsableState.Never)]
            public global::Microsoft.FSharp.Core.FSharpFunc<
                global::System.Collections.Immutable.ImmutableArray<
                    global::Vallavan.Syntax.Position
                >,
                global::System.Collections.Generic.IEnumerable<
                    global::Vallavan.Index.ObjectIndexSearchResult<c>
                >
            > PositionSearch;

            /// <summary>
            /// Stores the function as given. There is no null check, so a null argument only shows
            /// up as a NullReferenceException on the first Invoke.
            /// </summary>
            [global::System.Diagnostics.DebuggerNonUserCode]
            internal PositionSearchFunc2(global::Microsoft.FSharp.Core.FSharpFunc<
                global::System.Collections.Immutable.ImmutableArray<
                    global::Vallavan.Syntax.Position
                >,
                global::System.Collections.Generic.IEnumerable<
                    global::Vallavan.Index.ObjectIndexSearchResult<c>
                >
            > positionSearch)
            {
                this.PositionSearch = positionSearch;
            }

            /// <summary>
            /// Applies the stored function to the positions and returns its sequence as is. Whether
            /// the results are computed now or on enumeration depends on that function, not on this
            /// wrapper.
            /// </summary>
            public override global::System.Collections.Generic.IEnumerable<
                global::Vallavan.Index.ObjectIndexSearchResult<c>
            > Invoke(global::System.Collections.Immutable.ImmutableArray<
                global::Vallavan.Syntax.Position
            > positions)
            {
                return this.PositionSearch.Invoke(positions);
            }
        }

        /// <summary>
        /// Fourth stage of the chain: binds the identifier and hands back the positions stage.
        /// Example: for a chain built from context x, a property, a condition list and identifier
        /// k, Invoke(k) yields a PositionSearchFunc2 whose only remaining argument is the position
        /// array.
        /// </summary>
        [Serializable]
        internal sealed class IdentifierSearchFunc<c> : global::Microsoft.FSharp.Core.FSharpFunc<global::Vallavan.Syntax.Identifier,
                global::Microsoft.FSharp.Core.FSharpFunc<global::System.Collections.Immutable.ImmutableArray<
                global::Vallavan.Syntax.Position>,
                global::System.Collections.Generic.IEnumerable<
                global::Vallavan.Index.ObjectIndexSearchResult<c>>>>
        {
            /// <summary>
            /// Search with the context, property and conditions already bound; it still waits for
            /// an identifier and then positions. Set by the constructor and hidden from debugger
            /// views.
            /// </summary>
            [global::System.Diagnostics.DebuggerBrowsable(global::System.Diagnostics.DebuggerBrowsableState.Never)]
            public global::Microsoft.FSharp.Core.FSharpFunc<
                global::Vallavan.Syntax.Identifier,
                global::Microsoft.FSharp.Core.FSharpFunc<
                    global::System.Collections.Immutable.ImmutableArray<
                        global::Vallavan.Syntax.Position
                    >,
                    global::System.Collections.Generic.IEnumerable<
                        global::Vallavan.Index.ObjectIndexSearchResult<c>
                    >
                >
            > IdentifierSearch;

            /// <summary>
            /// Stores the function unchecked; a null value fails only when Invoke first runs.
            /// </summary>
            [global::System.Diagnostics.DebuggerNonUserCode]
            internal IdentifierSearchFunc(global::Microsoft.FSharp.Core.FSharpFunc<
                global::Vallavan.Syntax.Identifier,
                global::Microsoft.FSharp.Core.FSharpFunc<
                    global::System.Collections.Immutable.ImmutableArray<
                        global::Vallavan.Syntax.Position
                    >,
                    global::System.Collections.Generic.IEnumerable<
                        global::Vallavan.Index.ObjectIndexSearchResult<c>
                    >
                >
            > identifierSearch)
            {
                this.IdentifierSearch = identifierSearch;
            }

            /// <summary>
            /// Partially applies IdentifierSearch to the identifier, then wraps the function that
            /// comes back instead of returning it directly. The caller therefore always receives a
            /// PositionSearchFunc2, whatever concrete function IdentifierSearch produced.
            /// </summary>
            public override global::Microsoft.FSharp.Core.FSharpFunc<
                global::System.Collections.Immutable.ImmutableArray<
                    global::Vallavan.Syntax.Position
                >,
                global::System.Collections.Generic.IEnumerable<
                    global::Vallavan.Index.ObjectIndexSearchResult<c>
                >
            > Invoke(global::Vallavan.Syntax.Identifier identifier)
            {
                global::Microsoft.FSharp.Core.FSharpFunc<
                    global::System.Collections.Immutable.ImmutableArray<
                        global::Vallavan.Syntax.Position
                    >,
                    global::System.Collections.Generic.IEnumerable<
                        global::Vallavan.Index.ObjectIndexSearchResult<c>
                    >
                > positionSearch = this.IdentifierSearch.Invoke(identifier);
                // The new wrapper owns the partially applied function; the identifier itself is
                // not kept separately.
                return new global::Vallavan.Index.ObjectSnapshotIndexer.PositionSearchFunc2<c>(positionSearch);
            }
        }

        /// <summary>
        /// Third stage: binds the condition list. The base type takes an FSharpList of condition
        /// nodes, but the wrapped function accepts any IEnumerable of them. F# function objects are
        /// classes with no variance, so this wrapper is what lets the sequence-taking search stand
        /// where a list-taking one is required.
        /// </summary>
        [Serializable]
        internal sealed class ConditionListSearchFunc<c> : global::Microsoft.FSharp.Core.FSharpFunc<
            global::Microsoft.FSharp.Collections.FSharpList<
                global::Vallavan.Index.ConditionIndexNode<c>
            >,
            global::Microsoft.FSharp.Core.FSharpFunc<
                global::Vallavan.Syntax.Identifier,
                global::Microsoft.FSharp.Core.FSharpFunc<
                    global::System.Collections.Immutable.ImmutableArray<
                        global::Vallavan.Syntax.Position
                    >,
                    global::System.Collections.Generic.IEnumerable<
                        global::Vallavan.Index.ObjectIndexSearchResult<c>
                    >
                >
            >
        >
        {
            /// <summary>
            /// Accepts any sequence of condition nodes, a wider type than the list Invoke receives.
            /// Passing the list through therefore needs no conversion or copy.
            /// </summary>
            [global::System.Diagnostics.DebuggerBrowsable(global::System.Diagnostics.DebuggerBrowsableState.Never)]
            public global::Microsoft.FSharp.Core.FSharpFunc<
                global::System.Collections.Generic.IEnumerable<
                    global::Vallavan.Index.ConditionIndexNode<c>
                >,
                global::Microsoft.FSharp.Core.FSharpFunc<
                    global::Vallavan.Syntax.Identifier,
                    global::Microsoft.FSharp.Core.FSharpFunc<
                        global::System.Collections.Immutable.ImmutableArray<
                            global::Vallavan.Syntax.Position
                        >,
                        global::System.Collections.Generic.IEnumerable<
                            global::Vallavan.Index.ObjectIndexSearchResult<c>
                        >
                    >
                >
            > ConditionListSearch;

            /// <summary>
            /// Takes the sequence-typed search that PropertySearchFunc obtains; it is stored
            /// unchecked.
            /// </summary>
            [global::System.Diagnostics.DebuggerNonUserCode]
            internal ConditionListSearchFunc(global::Microsoft.FSharp.Core.FSharpFunc<
                global::System.Collections.Generic.IEnumerable<
                    global::Vallavan.Index.ConditionIndexNode<c>
                >,
                global::Microsoft.FSharp.Core.FSharpFunc<
                    global::Vallavan.Syntax.Identifier,
                    global::Microsoft.FSharp.Core.FSharpFunc<
                        global::System.Collections.Immutable.ImmutableArray<
                            global::Vallavan.Syntax.Position
                        >,
                        global::System.Collections.Generic.IEnumerable<
                            global::Vallavan.Index.ObjectIndexSearchResult<c>
                        >
                    >
                >
            > conditionListSearch)
            {
                this.ConditionListSearch = conditionListSearch;
            }

            /// <summary>
            /// The FSharpList argument goes straight through as an IEnumerable. An empty list is
            /// forwarded as an empty sequence, and the wrapped function alone decides what a search
            /// with no conditions yields.
            /// </summary>
            public override global::Microsoft.FSharp.Core.FSharpFunc<
                global::Vallavan.Syntax.Identifier,
                global::Microsoft.FSharp.Core.FSharpFunc<
                    global::System.Collections.Immutable.ImmutableArray<
                        global::Vallavan.Syntax.Position
                    >,
                    global::System.Collections.Generic.IEnumerable<
                        global::Vallavan.Index.ObjectIndexSearchResult<c>
                    >
                >
            > Invoke(global::Microsoft.FSharp.Collections.FSharpList<
                global::Vallavan.Index.ConditionIndexNode<c>
            > conditions)
            {
                // Partial application only: nothing is searched until both the identifier and the
                // positions have been supplied.
                global::Microsoft.FSharp.Core.FSharpFunc<
                    global::Vallavan.Syntax.Identifier,
                    global::Microsoft.FSharp.Core.FSharpFunc<
                        global::System.Collections.Immutable.ImmutableArray<
                            global::Vallavan.Syntax.Position
                        >,
                        global::System.Collections.Generic.IEnumerable<
                            global::Vallavan.Index.ObjectIndexSearchResult<c>
                        >
                    >
                > identifierSearch = this.ConditionListSearch.Invoke(conditions);
                // Returns the next wrapper so the following stage keeps the same forwarding
                // behaviour.
                return new global::Vallavan.Index.ObjectSnapshotIndexer.IdentifierSearchFunc<
                    c
                >(identifierSearch);
            }
        }

        /// <summary>
        /// Second stage: binds the Property. ContextSearchFunc builds it around the function that
        /// CreateConditionSearch returns, whose next stage takes condition nodes as an IEnumerable.
        /// Wrapping that stage in ConditionListSearchFunc gives it the FSharpList-taking shape this
        /// type's base class declares.
        /// </summary>
        [Serializable]
        internal sealed class PropertySearchFunc<c> : global::Microsoft.FSharp.Core.FSharpFunc<
            global::Vallavan.Syntax.Property,
            global::Microsoft.FSharp.Core.FSharpFunc<
                global::Microsoft.FSharp.Collections.FSharpList<
                    global::Vallavan.Index.ConditionIndexNode<
                        c
                    >
                >,
                global::Microsoft.FSharp.Core.FSharpFunc<
                    global::Vallavan.Syntax.Identifier,
                    global::Microsoft.FSharp.Core.FSharpFunc<
                        global::System.Collections.Immutable.ImmutableArray<
                            global::Vallavan.Syntax.Position
                        >,
                        global::System.Collections.Generic.IEnumerable<
                            global::Vallavan.Index.ObjectIndexSearchResult<c>
                        >
                    >
                >
            >
        >
        {
            /// <summary>
            /// Property-level search as returned by CreateConditionSearch for one context. Its next
            /// stage is typed over IEnumerable condition nodes, not FSharpList.
            /// </summary>
            [global::System.Diagnostics.DebuggerBrowsable(global::System.Diagnostics.DebuggerBrowsableState.Never)]
            public global::Microsoft.FSharp.Core.FSharpFunc<
                global::Vallavan.Syntax.Property,
                global::Microsoft.FSharp.Core.FSharpFunc<
                    global::System.Collections.Generic.IEnumerable<
                        global::Vallavan.Index.ConditionIndexNode<c>
                    >,
                    global::Microsoft.FSharp.Core.FSharpFunc<
                        global::Vallavan.Syntax.Identifier,
                        global::Microsoft.FSharp.Core.FSharpFunc<
                            global::System.Collections.Immutable.ImmutableArray<
                                global::Vallavan.Syntax.Position
                            >,
                            global::System.Collections.Generic.IEnumerable<
                                global::Vallavan.Index.ObjectIndexSearchResult<c>
                            >
                        >
                    >
                >
            > PropertySearch;

            /// <summary>
            /// Stores the function unchecked, so a null value fails on the first Invoke.
            /// </summary>
            [global::System.Diagnostics.DebuggerNonUserCode]
            internal PropertySearchFunc(global::Microsoft.FSharp.Core.FSharpFunc<
                global::Vallavan.Syntax.Property,
                global::Microsoft.FSharp.Core.FSharpFunc<
                    global::System.Collections.Generic.IEnumerable<
                        global::Vallavan.Index.ConditionIndexNode<c>
                    >,
                    global::Microsoft.FSharp.Core.FSharpFunc<
                        global::Vallavan.Syntax.Identifier,
                        global::Microsoft.FSharp.Core.FSharpFunc<
                            global::System.Collections.Immutable.ImmutableArray<
                                global::Vallavan.Syntax.Position
                            >,
                            global::System.Collections.Generic.IEnumerable<
                                global::Vallavan.Index.ObjectIndexSearchResult<c>
                            >
                        >
                    >
                >
            > propertySearch)
            {
                this.PropertySearch = propertySearch;
            }

            /// <summary>
            /// Applies PropertySearch to the property and adapts the resulting function to the
            /// list-typed condition stage.
            /// </summary>
            public override global::Microsoft.FSharp.Core.FSharpFunc<
                global::Microsoft.FSharp.Collections.FSharpList<
                    global::Vallavan.Index.ConditionIndexNode<c>
                >,
                global::Microsoft.FSharp.Core.FSharpFunc<
                    global::Vallavan.Syntax.Identifier,
                    global::Microsoft.FSharp.Core.FSharpFunc<
                        global::System.Collections.Immutable.ImmutableArray<
                            global::Vallavan.Syntax.Position
                        >,
                        global::System.Collections.Generic.IEnumerable<
                            global::Vallavan.Index.ObjectIndexSearchResult<c>
                        >
                    >
                >
            > Invoke(global::Vallavan.Syntax.Property property)
            {
                // Still a function: conditions, identifier and positions are needed before any
                // results exist.
                global::Microsoft.FSharp.Core.FSharpFunc<
                    global::System.Collections.Generic.IEnumerable<
                        global::Vallavan.Index.ConditionIndexNode<c>
                    >,
                    global::Microsoft.FSharp.Core.FSharpFunc<
                        global::Vallavan.Syntax.Identifier,
                        global::Microsoft.FSharp.Core.FSharpFunc<
                            global::System.Collections.Immutable.ImmutableArray<
                                global::Vallavan.Syntax.Position
                            >,
                            global::System.Collections.Generic.IEnumerable<
                                global::Vallavan.Index.ObjectIndexSearchResult<c>
                            >
                        >
                    >
                > conditionListSearch = this.PropertySearch.Invoke(property);
                // The adaptation happens here. A ConditionListSearchFunc derives from the
                // FSharpList-taking base type, which matches this method's return type, while the
                // function inside it keeps its IEnumerable signature.
                return new global::Vallavan.Index.ObjectSnapshotIndexer.ConditionListSearchFunc<
                    c
                >(conditionListSearch);
            }
        }

        /// <summary>
        /// Entry point of the chain, a curried function of context, property, condition list,
        /// identifier and positions. It keeps no fields. Each Invoke passes the context to
        /// CreateConditionSearch and wraps what comes back, so the same instance can serve any
        /// number of contexts.
        /// </summary>
        [Serializable]
        internal sealed class ContextSearchFunc<c> : global::Microsoft.FSharp.Core.FSharpFunc<
            c,
            global::Microsoft.FSharp.Core.FSharpFunc<
                global::Vallavan.Syntax.Property,
                global::Microsoft.FSharp.Core.FSharpFunc<
                    global::Microsoft.FSharp.Collections.FSharpList<
                        global::Vallavan.Index.ConditionIndexNode<c>
                    >,
                    global::Microsoft.FSharp.Core.FSharpFunc<
                        global::Vallavan.Syntax.Identifier,
                        global::Microsoft.FSharp.Core.FSharpFunc<
                            global::System.Collections.Immutable.ImmutableArray<
                                global::Vallavan.Syntax.Position
                            >,
                            global::System.Collections.Generic.IEnumerable<
                                global::Vallavan.Index.ObjectIndexSearchResult<c>
                            >
                        >
                    >
                >
            >
        >
        {
            /// <summary>
            /// Parameterless because the class captures nothing; ContextSearchInstance provides a
            /// ready instance for each type c.
            /// </summary>
            [global::System.Diagnostics.DebuggerNonUserCode]
            internal ContextSearchFunc()
            {
            }

            /// <summary>
            /// Delegates to CreateConditionSearch for this context, then wraps its Property-taking
            /// result in PropertySearchFunc. This way every later stage is one of the wrappers in
            /// this class.
            /// </summary>
            public override global::Microsoft.FSharp.Core.FSharpFunc<
                global::Vallavan.Syntax.Property,
                global::Microsoft.FSharp.Core.FSharpFunc<
                    global::Microsoft.FSharp.Collections.FSharpList<
                        global::Vallavan.Index.ConditionIndexNode<c>
                    >,
                    global::Microsoft.FSharp.Core.FSharpFunc<
                        global::Vallavan.Syntax.Identifier,
                        global::Microsoft.FSharp.Core.FSharpFunc<
                            global::System.Collections.Immutable.ImmutableArray<
                                global::Vallavan.Syntax.Position
                            >,
                            global::System.Collections.Generic.IEnumerable<
                                global::Vallavan.Index.ObjectIndexSearchResult<c>
                            >
                        >
                    >
                >
            > Invoke(c context)
            {
                // The property-level search produced for this context; its condition stage still
                // takes an IEnumerable.
                global::Microsoft.FSharp.Core.FSharpFunc<
                    global::Vallavan.Syntax.Property,
                    global::Microsoft.FSharp.Core.FSharpFunc<
                        global::System.Collections.Generic.IEnumerable<
                            global::Vallavan.Index.ConditionIndexNode<c>
                        >,
                        global::Microsoft.FSharp.Core.FSharpFunc<
                            global::Vallavan.Syntax.Identifier,
                            global::Microsoft.FSharp.Core.FSharpFunc<
                                global::System.Collections.Immutable.ImmutableArray<
                                    global::Vallavan.Syntax.Position
                                >,
                                global::System.Collections.Generic.IEnumerable<
                                    global::Vallavan.Index.ObjectIndexSearchResult<c>
                                >
                            >
                        >
                    >
                > propertySearch = global::Vallavan.Index.ObjectSnapshotIndexer.CreateConditionSearch<c>(context);
                return new global::Vallavan.Index.ObjectSnapshotIndexer.PropertySearchFunc<
                    c
                >(propertySearch);
            }

            /// <summary>
            /// One shared instance per closed type c. AtomicFilterVisitor reads it on every fold
            /// step, which works because the class holds no fields that calls could disturb.
            /// </summary>
            internal static readonly ObjectSnapshotIndexer.ContextSearchFunc<c> ContextSearchInstance = new global::Vallavan.Index.ObjectSnapshotIndexer.ContextSearchFunc<c>();
        }

        /// <summary>
        /// Wraps findConditions&lt;c&gt; as a one-argument F# function from a sequence of search
        /// results to a list of condition nodes, so it can go wherever an FSharpFunc of that shape
        /// is expected.
        /// </summary>
        [Serializable]
        internal sealed class ConditionFindFunc<c> : global::Microsoft.FSharp.Core.FSharpFunc<
            global::System.Collections.Generic.IEnumerable<
                global::Vallavan.Index.ObjectIndexSearchResult<c>
            >,
            global::Microsoft.FSharp.Collections.FSharpList<
                global::Vallavan.Index.ConditionIndexNode<c>
            >
        >
        {
            /// <summary>
            /// Holds no fields; ConditionFindInstance is the shared instance.
            /// </summary>
            [global::System.Diagnostics.DebuggerNonUserCode]
            internal ConditionFindFunc()
            {
            }

            /// <summary>
            /// Forwards the whole sequence to findConditions. An empty sequence is passed on as it
            /// is, and the list returned is whatever findConditions yields for it.
            /// </summary>
            public override global::Microsoft.FSharp.Collections.FSharpList<
                global::Vallavan.Index.ConditionIndexNode<c>
            > Invoke(global::System.Collections.Generic.IEnumerable<
                global::Vallavan.Index.ObjectIndexSearchResult<c>
            > xs)
            {
                return global::Vallavan.Index.ObjectSnapshotIndexer.findConditions<c>(xs);
            }

            /// <summary>
            /// Shared per closed type c; the class captures nothing, so one instance serves every
            /// caller.
            /// </summary>
            internal static readonly ObjectSnapshotIndexer.ConditionFindFunc<c> ConditionFindInstance = new global::Vallavan.Index.ObjectSnapshotIndexer.ConditionFindFunc<c>();
        }

        /// <summary>
        /// Fold step for a property node that carries a CalcFormula plus an identifier and
        /// positions. It turns the formula's folded results into condition nodes, then runs the
        /// full five-argument context search with them. Its whole result is that search's sequence.
        /// </summary>
        [Serializable]
        internal sealed class AtomicFilterVisitor<c> : global::Microsoft.FSharp.Core.OptimizedClosures.FSharpFunc<
            c,
            global::Vallavan.Syntax.Property,
            global::Vallavan.Syntax.Identifier,
            global::Vallavan.Folder.Folded<
                global::Vallavan.Syntax.CalcFormula,
                global::System.Collections.Generic.IEnumerable<
                    global::Vallavan.Index.ObjectIndexSearchResult<c>
                >
            >,
            global::System.Collections.Immutable.ImmutableArray<
                global::Vallavan.Syntax.Position
            >,
            global::System.Collections.Generic.IEnumerable<
                global::Vallavan.Index.ObjectIndexSearchResult<c>
            >
        >
        {
            [global::System.Diagnostics.DebuggerNonUserCode]
            internal AtomicFilterVisitor()
            {
            }

            /// <summary>
            /// Arguments arrive as (ctx, node, k, cfacc, p), but the search expects (context,
            /// property, conditions, identifier, positions). The conditions derived from cfacc are
            /// therefore placed before k. Example: if cfacc.Result holds results r1 and r2,
            /// findConditions(r1, r2) becomes the third argument, k the fourth and p the fifth.
            /// </summary>
            public override global::System.Collections.Generic.IEnumerable<
                global::Vallavan.Index.ObjectIndexSearchResult<c>
            > Invoke(c ctx, global::Vallavan.Syntax.Property node, global::Vallavan.Syntax.Identifier k, global::Vallavan.Folder.Folded<
                global::Vallavan.Syntax.CalcFormula,
                global::System.Collections.Generic.IEnumerable<
                    global::Vallavan.Index.ObjectIndexSearchResult<c>
                >
            > cfacc, global::System.Collections.Immutable.ImmutableArray<
                global::Vallavan.Syntax.Position
            > p)
            {
                // Uses the shared instance rather than allocating a search per fold step.
                global::Vallavan.Index.ObjectSnapshotIndexer.ContextSearchFunc<
                    c
                > contextSearch = global::Vallavan.Index.ObjectSnapshotIndexer.ContextSearchFunc<
                    c
                >.ContextSearchInstance;
                // Local copies only; the values are passed on unchanged.
                c context = ctx;
                global::Vallavan.Syntax.Property property = node;
                // The search receives the formula's accumulated Result, which findConditions turns
                // into the condition list; the formula's Source syntax is not passed on.
                System.Collections.Generic.IEnumerable<
                    global::Vallavan.Index.ObjectIndexSearchResult<c>
                > results = cfacc.Result;
                // FSharpFunc.InvokeFast supplies all five arguments in one call. It calls a
                // multi-argument Invoke directly only when the function is one of the
                // OptimizedClosures types; otherwise it applies the arguments one at a time.
                // ContextSearchFunc overrides only the single-argument Invoke, so this walks the
                // whole chain: PropertySearchFunc, ConditionListSearchFunc, IdentifierSearchFunc,
                // PositionSearchFunc2, then the positions search.
                return global::Microsoft.FSharp.Core.FSharpFunc<
                    c,
                    global::Vallavan.Syntax.Property
                >.InvokeFast<
                    global::Microsoft.FSharp.Collections.FSharpList<
                        global::Vallavan.Index.ConditionIndexNode<c>
                    >,
                    global::Vallavan.Syntax.Identifier,
                    global::System.Collections.Immutable.ImmutableArray<
                        global::Vallavan.Syntax.Position
                    >,
                    global::System.Collections.Generic.IEnumerable<
                        global::Vallavan.Index.ObjectIndexSearchResult<c>
                    >
                >(contextSearch, context, property, global::Vallavan.Index.ObjectSnapshotIndexer.findConditions<
                    c
                >(results), k, p);
            }

            /// <summary>
            /// Shared per closed type c; the visitor holds no fields, so concurrent fold steps can
            /// use the same instance.
            /// </summary>
            internal static readonly ObjectSnapshotIndexer.AtomicFilterVisitor<c> ConditionFoldInstance = new global::Vallavan.Index.ObjectSnapshotIndexer.AtomicFilterVisitor<c>();
        }

        /// <summary>
        /// Fold step for a property node whose child is a folded list of identifiers. The result is
        /// whatever checkIdentifier returns for the context, the property, the key identifier k and
        /// the positions.
        /// </summary>
        [Serializable]
        internal sealed class IdentifierListFoldFunc<c> : global::Microsoft.FSharp.Core.OptimizedClosures.FSharpFunc<
            c,
            global::Vallavan.Syntax.Property,
            global::Vallavan.Syntax.Identifier,
            global::Vallavan.Folder.Folded<
                global::Microsoft.FSharp.Collections.FSharpList<
                    global::Vallavan.Syntax.Identifier
                >,
                global::System.Collections.Generic.IEnumerable<
                    global::Vallavan.Index.ObjectIndexSearchResult<c>
                >
            >,
            global::System.Collections.Immutable.ImmutableArray<
                global::Vallavan.Syntax.Position
            >,
            global::System.Collections.Generic.IEnumerable<
                global::Vallavan.Index.ObjectIndexSearchResult<c>
            >
        >
        {
            /// <summary>
            /// Captures nothing; IdentifierListFoldInstance is the shared instance.
            /// </summary>
            [global::System.Diagnostics.DebuggerNonUserCode]
            internal IdentifierListFoldFunc()
            {
            }

            /// <summary>
            /// Passes ctx, node, k and p through in that order; checkIdentifier alone decides what
            /// the returned sequence contains.
            /// </summary>
            public override global::System.Collections.Generic.IEnumerable<
                global::Vallavan.Index.ObjectIndexSearchResult<c>
            > Invoke(c ctx, global::Vallavan.Syntax.Property node, global::Vallavan.Syntax.Identifier k, global::Vallavan.Folder.Folded<
                global::Microsoft.FSharp.Collections.FSharpList<
                    global::Vallavan.Syntax.Identifier
                >,
                global::System.Collections.Generic.IEnumerable<
                    global::Vallavan.Index.ObjectIndexSearchResult<c>
                >
            > v, global::System.Collections.Immutable.ImmutableArray<
                global::Vallavan.Syntax.Position
            > p)
            {
                return global::Vallavan.Index.ObjectSnapshotIndexer.checkIdentifier<
                    c
                >(ctx, node, k, p);
            }

            /// <summary>
            /// Shared per closed type c, for the same reason as the other field-free steps.
            /// </summary>
            internal static readonly ObjectSnapshotIndexer.IdentifierListFoldFunc<c> IdentifierListFoldInstance = new global::Vallavan.Index.ObjectSnapshotIndexer.IdentifierListFoldFunc<c>();
        }

        /// <summary>
        /// Same shape as IdentifierListFoldFunc, but for a single folded Identifier. Both call
        /// checkIdentifier with the same four arguments, so for equal context, property, key and
        /// positions they return the same results.
        /// </summary>
        [Serializable]
        internal sealed class IdentifierFoldFunc<c> : global::Microsoft.FSharp.Core.OptimizedClosures.FSharpFunc<
            c,
            global::Vallavan.Syntax.Property,
            global::Vallavan.Syntax.Identifier,
            global::Vallavan.Folder.Folded<
                global::Vallavan.Syntax.Identifier,
                global::System.Collections.Generic.IEnumerable<
                    global::Vallavan.Index.ObjectIndexSearchResult<c>
                >
            >,
            global::System.Collections.Immutable.ImmutableArray<
                global::Vallavan.Syntax.Position
            >,
            global::System.Collections.Generic.IEnumerable<
                global::Vallavan.Index.ObjectIndexSearchResult<c>
            >
        >
        {
            /// <summary>
            /// Captures nothing; IdentifierFoldInstance is the shared instance.
            /// </summary>
            [global::System.Diagnostics.DebuggerNonUserCode]
            internal IdentifierFoldFunc()
            {
            }

            /// <summary>
            /// Delegates to checkIdentifier with ctx, node, k and p, exactly as the list variant
            /// does.
            /// </summary>
            public override global::System.Collections.Generic.IEnumerable<
                global::Vallavan.Index.ObjectIndexSearchResult<c>
            > Invoke(c ctx, global::Vallavan.Syntax.Property node, global::Vallavan.Syntax.Identifier k, global::Vallavan.Folder.Folded<
                global::Vallavan.Syntax.Identifier,
                global::System.Collections.Generic.IEnumerable<
                    global::Vallavan.Index.ObjectIndexSearchResult<c>
                >
            > v, global::System.Collections.Immutable.ImmutableArray<
                global::Vallavan.Syntax.Position
            > p)
            {
                return global::Vallavan.Index.ObjectSnapshotIndexer.checkIdentifier<
                    c
                >(ctx, node, k, p);
            }

            /// <summary>
            /// Shared per closed type c.
            /// </summary>
            internal static readonly ObjectSnapshotIndexer.IdentifierFoldFunc<c> IdentifierFoldInstance = new global::Vallavan.Index.ObjectSnapshotIndexer.IdentifierFoldFunc<c>();
        }

        /// <summary>
        /// First half of a two-stage fold step for a trigger property. It takes the context, the
        /// property, the folded annotations, the identifier and the folded parameter declarations.
        /// It returns a function that still needs the folded optional return type, the folded body
        /// tuple and the positions. The returned TriggerIndexBuilder holds the first five values
        /// until the last three arrive.
        /// </summary>
        [Serializable]
        internal sealed class BinaryFilterVisitor<c> : global::Microsoft.FSharp.Core.OptimizedClosures.FSharpFunc<
            c,
            global::Vallavan.Syntax.Property,
            global::Vallavan.Folder.Folded<
                global::Microsoft.FSharp.Collections.FSharpList<
                    global::Vallavan.Syntax.Annotation
                >,
                global::System.Collections.Generic.IEnumerable<
                    global::Vallavan.Index.ObjectIndexSearchResult<c>
                >
            >,
            global::Vallavan.Syntax.Identifier,
            global::Vallavan.Folder.Folded<
                global::Vallavan.Syntax.ParameterDeclaration,
                global::System.Collections.Generic.IEnumerable<
                    global::Vallavan.Index.ObjectIndexSearchResult<c>
                >
            >,
            global::Microsoft.FSharp.Core.FSharpFunc<
                global::Vallavan.Folder.Folded<
                    global::Microsoft.FSharp.Core.FSharpOption<
                        global::Vallavan.Syntax.ReturnType
                    >,
                    global::System.Collections.Generic.IEnumerable<
                        global::Vallavan.Index.ObjectIndexSearchResult<c>
                    >
                >,
                global::Microsoft.FSharp.Core.FSharpFunc<
                    global::Vallavan.Folder.Folded<
                        global::System.Tuple<
                            global::Microsoft.FSharp.Core.FSharpOption<
                                global::Vallavan.Syntax.VariableDeclarations
                            >,
                            global::Vallavan.Syntax.Statement,
                            global::System.Collections.Immutable.ImmutableArray<
                                global::Vallavan.Syntax.Position
                            >
                        >,
                        global::System.Collections.Generic.IEnumerable<
                            global::Vallavan.Index.ObjectIndexSearchResult<c>
                        >
                    >,
                    global::Microsoft.FSharp.Core.FSharpFunc<
                        global::System.Collections.Immutable.ImmutableArray<
                            global::Vallavan.Syntax.Position
                        >,
                        global::System.Collections.Generic.IEnumerable<
                            global::Vallavan.Index.ObjectIndexSearchResult<c>
                        >
                    >
                >
            >
        >
        {
            // Captures nothing itself; TriggerIndexFactoryInstance is the shared instance.
            [global::System.Diagnostics.DebuggerNonUserCode]
            internal BinaryFilterVisitor()
            {
            }

            // Does no work yet. It only captures this visitor and the five arguments in a new
            // TriggerIndexBuilder, so nothing is checked or collected until that builder runs. A
            // property that is not a trigger therefore fails only at the second stage, not here.
            [global::System.Diagnostics.DebuggerNonUserCode]
            public override global::Microsoft.FSharp.Core.FSharpFunc<
                global::Vallavan.Folder.Folded<
                    global::Microsoft.FSharp.Core.FSharpOption<
                        global::Vallavan.Syntax.ReturnType
                    >,
                    global::System.Collections.Generic.IEnumerable<
                        global::Vallavan.Index.ObjectIndexSearchResult<c>
                    >
                >,
                global::Microsoft.FSharp.Core.FSharpFunc<
                    global::Vallavan.Folder.Folded<
                        global::System.Tuple<
                            global::Microsoft.FSharp.Core.FSharpOption<
                                global::Vallavan.Syntax.VariableDeclarations
                            >,
                            global::Vallavan.Syntax.Statement,
                            global::System.Collections.Immutable.ImmutableArray<
                                global::Vallavan.Syntax.Position
                            >
                        >,
                        global::System.Collections.Generic.IEnumerable<
                            global::Vallavan.Index.ObjectIndexSearchResult<c>
                        >
                    >,
                    global::Microsoft.FSharp.Core.FSharpFunc<
                        global::System.Collections.Immutable.ImmutableArray<
                            global::Vallavan.Syntax.Position
                        >,
                        global::System.Collections.Generic.IEnumerable<
                            global::Vallavan.Index.ObjectIndexSearchResult<c>
                        >
                    >
                >
            > Invoke(c ctx, global::Vallavan.Syntax.Property node, global::Vallavan.Folder.Folded<
                global::Microsoft.FSharp.Collections.FSharpList<
                    global::Vallavan.Syntax.Annotation
                >,
                global::System.Collections.Generic.IEnumerable<
                    global::Vallavan.Index.ObjectIndexSearchResult<c>
                >
            > annoacc, global::Vallavan.Syntax.Identifier id, global::Vallavan.Folder.Folded<
                global::Vallavan.Syntax.ParameterDeclaration,
                global::System.Collections.Generic.IEnumerable<
                    global::Vallavan.Index.ObjectIndexSearchResult<c>
                >
            > paramacc)
            {
                // A new builder per call, so values captured for one trigger never mix with
                // another's.
                return new global::Vallavan.Index.ObjectSnapshotIndexer.TriggerIndexBuilder<
                    c
                >(this, ctx, node, annoacc, id, paramacc);
            }

            // Shared per closed type c; each call still returns its own builder.
            internal static readonly ObjectSnapshotIndexer.BinaryFilterVisitor<c> TriggerIndexFactoryInstance = new global::Vallavan.Index.ObjectSnapshotIndexer.BinaryFilterVisitor<c>();
        }

        /// <summary>
        /// Second stage of the trigger fold: a three-argument function over the folded return type,
        /// the folded body and the positions. It reads the values that BinaryFilterVisitor
        /// captured. The body is a tuple of optional variable declarations, a statement and
        /// positions. Invoke collects each child's results and combines them into one
        /// TriggerIndexNode.
        /// </summary>
        [Serializable]
        internal sealed class TriggerIndexBuilder<c> : global::Microsoft.FSharp.Core.OptimizedClosures.FSharpFunc<
            global::Vallavan.Folder.Folded<
                global::Microsoft.FSharp.Core.FSharpOption<
                    global::Vallavan.Syntax.ReturnType
                >,
                global::System.Collections.Generic.IEnumerable<
                    global::Vallavan.Index.ObjectIndexSearchResult<c>
                >
            >,
            global::Vallavan.Folder.Folded<
                global::System.Tuple<
                    global::Microsoft.FSharp.Core.FSharpOption<
                        global::Vallavan.Syntax.VariableDeclarations
                    >,
                    global::Vallavan.Syntax.Statement,
                    global::System.Collections.Immutable.ImmutableArray<
                        global::Vallavan.Syntax.Position
                    >
                >,
                global::System.Collections.Generic.IEnumerable<
                    global::Vallavan.Index.ObjectIndexSearchResult<c>
                >
            >,
            global::System.Collections.Immutable.ImmutableArray<
                global::Vallavan.Syntax.Position
            >,
            global::System.Collections.Generic.IEnumerable<
                global::Vallavan.Index.ObjectIndexSearchResult<c>
            >
        >
        {
            /// <summary>
            /// The visitor that created this builder; set by the constructor.
            /// </summary>
            [global::System.Diagnostics.DebuggerBrowsable(global::System.Diagnostics.DebuggerBrowsableState.Never)]
            public global::Vallavan.Index.ObjectSnapshotIndexer.BinaryFilterVisitor<c> Factory;

            /// <summary>
            /// Context from the first stage; the node stores it wrapped in Some.
            /// </summary>
            public c ctx;

            /// <summary>
            /// Must be the TriggerProperty case by the time Invoke runs, or Invoke throws.
            /// </summary>
            public global::Vallavan.Syntax.Property node;

            /// <summary>
            /// Folded annotations; Invoke reads only its Result, through findAnnotations.
            /// </summary>
            public global::Vallavan.Folder.Folded<
                global::Microsoft.FSharp.Collections.FSharpList<
                    global::Vallavan.Syntax.Annotation
                >,
                global::System.Collections.Generic.IEnumerable<
                    global::Vallavan.Index.ObjectIndexSearchResult<c>
                >
            > annoacc;

            /// <summary>
            /// Identifier captured at the first stage, together with the other four values.
            /// </summary>
            public global::Vallavan.Syntax.Identifier id;

            /// <summary>
            /// Folded parameter declarations; its Result feeds findParameters.
            /// </summary>
            public global::Vallavan.Folder.Folded<
                global::Vallavan.Syntax.ParameterDeclaration,
                global::System.Collections.Generic.IEnumerable<
                    global::Vallavan.Index.ObjectIndexSearchResult<c>
                >
            > paramacc;

            /// <summary>
            /// Copies each argument into its public field as given; nothing is validated here.
            /// </summary>
            [global::System.Diagnostics.DebuggerNonUserCode]
            internal TriggerIndexBuilder(global::Vallavan.Index.ObjectSnapshotIndexer.BinaryFilterVisitor<c> factory, c ctx, global::Vallavan.Syntax.Property node, global::Vallavan.Folder.Folded<
                global::Microsoft.FSharp.Collections.FSharpList<
                    global::Vallavan.Syntax.Annotation
                >,
                global::System.Collections.Generic.IEnumerable<
                    global::Vallavan.Index.ObjectIndexSearchResult<c>
                >
            > annoacc, global::Vallavan.Syntax.Identifier id, global::Vallavan.Folder.Folded<
                global::Vallavan.Syntax.ParameterDeclaration,
                global::System.Collections.Generic.IEnumerable<
                    global::Vallavan.Index.ObjectIndexSearchResult<c>
                >
            > paramacc)
            {
                this.Factory = factory;
                this.ctx = ctx;
                this.node = node;
                this.annoacc = annoacc;
                this.id = id;
                this.paramacc = paramacc;
            }

            /// <summary>
            /// Order matters: the header is extracted first, so a Property of any other case throws
            /// before any child results are gathered. Each folded child's Result then goes to its
            /// own find helper. The four pieces, the header, the context and the property are
            /// combined into one TriggerIndex result.
            /// </summary>
            public override global::System.Collections.Generic.IEnumerable<
                global::Vallavan.Index.ObjectIndexSearchResult<c>
            > Invoke(global::Vallavan.Folder.Folded<
                global::Microsoft.FSharp.Core.FSharpOption<
                    global::Vallavan.Syntax.ReturnType
                >,
                global::System.Collections.Generic.IEnumerable<
                    global::Vallavan.Index.ObjectIndexSearchResult<c>
                >
            > rtoacc, global::Vallavan.Folder.Folded<
                global::System.Tuple<
                    global::Microsoft.FSharp.Core.FSharpOption<
                        global::Vallavan.Syntax.VariableDeclarations
                    >,
                    global::Vallavan.Syntax.Statement,
                    global::System.Collections.Immutable.ImmutableArray<
                        global::Vallavan.Syntax.Position
                    >
                >,
                global::System.Collections.Generic.IEnumerable<
                    global::Vallavan.Index.ObjectIndexSearchResult<c>
                >
            > pbacc, global::System.Collections.Immutable.ImmutableArray<
                global::Vallavan.Syntax.Position
            > p)
            {
                // Assigned only on the trigger branch; the other branch throws, so the variable is
                // always set when used.
                global::Vallavan.Syntax.TriggerHeader header;
                // Only the TriggerProperty case is accepted; its Item is what the header comes
                // from.
                if (this.node is global::Vallavan.Syntax.Property.TriggerProperty triggerProperty)
                {
                    // The Extensions helper reads the trigger header from the property's Item.
                    header = global::Vallavan.Syntax.Extensions.__nbf2420992d201ff59fa70781(triggerProperty.Item);
                }
                else
                {
                    // Any other Property case raises a plain Exception with a fixed message, and
                    // no partial result is returned.
                    throw new global::System.Exception("Unexpected discriminator");
                }

                // Parameters come from the results folded out of the parameter declarations.
                global::Microsoft.FSharp.Collections.FSharpList<
                    global::Vallavan.Index.ParameterIndexNode<c>
                > parameters = global::Vallavan.Index.ObjectSnapshotIndexer.findParameters<
                    c
                >(this.paramacc.Result);
                // The return type is optional. tryFindReturnType yields an FSharpOption from the
                // folded results, and that option goes into the node unchanged, so a trigger
                // without a return type still produces a node.
                global::Microsoft.FSharp.Core.FSharpOption<
                    global::Vallavan.Index.ReturnTypeIndexNode<c>
                > returnType = global::Vallavan.Index.ObjectSnapshotIndexer.tryFindReturnType<
                    c
                >(rtoacc.Result);
                // Variables come from the body tuple's folded results, which cover the optional
                // declarations, the statement and its positions together.
                global::Microsoft.FSharp.Collections.FSharpList<
                    global::Vallavan.Index.VariableIndexNode<c>
                > variables = global::Vallavan.Index.ObjectSnapshotIndexer.findVariables<
                    c
                >(pbacc.Result);
                // Annotations are taken last but from the first-stage value, so their placement in
                // the node does not depend on this order.
                global::Microsoft.FSharp.Collections.FSharpList<
                    global::Vallavan.Index.AnnotationIndexNode<c>
                > annotations = global::Vallavan.Index.ObjectSnapshotIndexer.findAnnotations<
                    c
                >(this.annoacc.Result);
                // Context and property are both wrapped in Some, so a node built here always
                // records the context and the property node it came from.
                global::Vallavan.Index.ObjectIndexSearchResult<c> result = global::Vallavan.Index.ObjectIndexSearchResult<
                    c
                >.NewTriggerIndex(new global::Vallavan.Index.TriggerIndexNode<
                    c
                >(global::Microsoft.FSharp.Core.FSharpOption<c>.Some(this.ctx), header, annotations, parameters, returnType, variables, global::Microsoft.FSharp.Core.FSharpOption<
                    global::Vallavan.Syntax.Property
                >.Some(this.node)));
                // A one-element sequence: a trigger property contributes exactly one TriggerIndex
                // result to the fold.
                return global::Microsoft.FSharp.Collections.SeqModule.Singleton<
                    global::Vallavan.Index.ObjectIndexSearchResult<c>
                >(result);
            }
        }

        /// <summary>
        /// Fold step for a table relation. It combines folded conditions, a folded related table or
        /// field name and folded filters into a single TableRelationIndex result.
        /// </summary>
        [Serializable]
        internal sealed class CompositeFilterVisitor<c> : global::Microsoft.FSharp.Core.OptimizedClosures.FSharpFunc<
            c,
            global::Vallavan.Folder.Folded<
                global::Microsoft.FSharp.Collections.FSharpList<
                    global::Vallavan.Syntax.Condition
                >,
                global::System.Collections.Generic.IEnumerable<
                    global::Vallavan.Index.ObjectIndexSearchResult<c>
                >
            >,
            global::Vallavan.Folder.Folded<
                global::Vallavan.Syntax.QualifiedName,
                global::System.Collections.Generic.IEnumerable<
                    global::Vallavan.Index.ObjectIndexSearchResult<c>
                >
            >,
            global::Vallavan.Folder.Folded<
                global::Microsoft.FSharp.Collections.FSharpList<
                    global::Vallavan.Syntax.Condition
                >,
                global::System.Collections.Generic.IEnumerable<
                    global::Vallavan.Index.ObjectIndexSearchResult<c>
                >
            >,
            global::System.Collections.Generic.IEnumerable<
                global::Vallavan.Index.ObjectIndexSearchResult<c>
            >
        >
        {
            /// <summary>
            /// Captures nothing; TableRelationIndexInstance is the shared instance.
            /// </summary>
            [global::System.Diagnostics.DebuggerNonUserCode]
            internal CompositeFilterVisitor()
            {
            }

            /// <summary>
            /// Conditions and filters are both folded lists of Condition, and both pass through
            /// findConditions, so they end up as the same node type. Which list is which is kept
            /// only by their order in the TableRelationIndexNode constructor call, so swapping the
            /// two arguments there would go unnoticed by the type checker.
            /// </summary>
            public override global::System.Collections.Generic.IEnumerable<
                global::Vallavan.Index.ObjectIndexSearchResult<c>
            > Invoke(c ctx, global::Vallavan.Folder.Folded<
                global::Microsoft.FSharp.Collections.FSharpList<
                    global::Vallavan.Syntax.Condition
                >,
                global::System.Collections.Generic.IEnumerable<
                    global::Vallavan.Index.ObjectIndexSearchResult<c>
                >
            > cacc, global::Vallavan.Folder.Folded<
                global::Vallavan.Syntax.QualifiedName,
                global::System.Collections.Generic.IEnumerable<
                    global::Vallavan.Index.ObjectIndexSearchResult<c>
                >
            > relatedTableFieldAcc, global::Vallavan.Folder.Folded<
                global::Microsoft.FSharp.Collections.FSharpList<
                    global::Vallavan.Syntax.Condition
                >,
                global::System.Collections.Generic.IEnumerable<
                    global::Vallavan.Index.ObjectIndexSearchResult<c>
                >
            > facc)
            {
                // Conditions come from the first folded list's accumulated results.
                global::Microsoft.FSharp.Collections.FSharpList<
                    global::Vallavan.Index.ConditionIndexNode<c>
                > conditions = global::Vallavan.Index.ObjectSnapshotIndexer.findConditions<
                    c
                >(cacc.Result);
                // Filters go through the same helper, applied to the second folded list.
                global::Microsoft.FSharp.Collections.FSharpList<
                    global::Vallavan.Index.ConditionIndexNode<c>
                > filters = global::Vallavan.Index.ObjectSnapshotIndexer.findConditions<
                    c
                >(facc.Result);
                // The related name uses Source, the QualifiedName syntax itself, rather than its
                // accumulated Result. The context is wrapped in Some, as in the trigger node.
                global::Vallavan.Index.ObjectIndexSearchResult<c> result = global::Vallavan.Index.ObjectIndexSearchResult<
                    c
                >.NewTableRelationIndex(new global::Vallavan.Index.TableRelationIndexNode<
                    c
                >(global::Microsoft.FSharp.Core.FSharpOption<c>.Some(ctx), relatedTableFieldAcc.Source, conditions, filters));
                // A single result per relation, whatever the number of conditions or filters,
                // including none.
                return global::Microsoft.FSharp.Collections.SeqModule.Singleton<
                    global::Vallavan.Index.ObjectIndexSearchResult<c>
                >(result);
            }

            /// <summary>
            /// Shared per closed type c; the visitor holds no fields.
            /// </summary>
            internal static readonly ObjectSnapshotIndexer.CompositeFilterVisitor<c> TableRelationIndexInstance = new global::Vallavan.Index.ObjectSnapshotIndexer.CompositeFilterVisitor<c>();
        }

        /// <summary>
        /// Fold step for a single condition. It pairs the field identifier and the condition
        /// expression into one ConditionIndexNode, the node type that findConditions returns in the
        /// atomic, composite and trigger steps.
        /// </summary>
        [Serializable]
        internal sealed class ConditionIndexFunc<c> : global::Microsoft.FSharp.Core.OptimizedClosures.FSharpFunc<
            c,
            global::Vallavan.Folder.Folded<
                global::Vallavan.Syntax.Identifier,
                global::System.Collections.Generic.IEnumerable<
                    global::Vallavan.Index.ObjectIndexSearchResult<c>
                >
            >,
            global::Vallavan.Folder.Folded<
                global::Vallavan.Syntax.ConditionExpression,
                global::System.Collections.Generic.IEnumerable<
                    global::Vallavan.Index.ObjectIndexSearchResult<c>
                >
            >,
            global::System.Collections.Generic.IEnumerable<
                global::Vallavan.Index.ObjectIndexSearchResult<c>
            >
        >
        {
            /// <summary>
            /// Captures nothing; ConditionIndexInstance is the shared instance.
            /// </summary>
            [global::System.Diagnostics.DebuggerNonUserCode]
            internal ConditionIndexFunc()
            {
            }

            /// <summary>
            /// Reads Source from both folded arguments, so the node holds the raw Identifier and
            /// ConditionExpression. Any results accumulated beneath them are replaced by this
            /// single condition result instead of being passed upward.
            /// </summary>
            public override global::System.Collections.Generic.IEnumerable<
                global::Vallavan.Index.ObjectIndexSearchResult<c>
            > Invoke(c ctx, global::Vallavan.Folder.Folded<
                global::Vallavan.Syntax.Identifier,
                global::System.Collections.Generic.IEnumerable<
                    global::Vallavan.Index.ObjectIndexSearchResult<c>
                >
            > facc, global::Vallavan.Folder.Folded<
                global::Vallavan.Syntax.ConditionExpression,
                global::System.Collections.Generic.IEnumerable<
                    global::Vallavan.Index.ObjectIndexSearchResult<c>
                >
            > vacc)
            {
                // The context is wrapped in Some, so the node records the context it was folded
                // under.
                global::Vallavan.Index.ObjectIndexSearchResult<c> result = global::Vallavan.Index.ObjectIndexSearchResult<
                    c
                >.NewConditionIndex(new global::Vallavan.Index.ConditionIndexNode<
                    c
                >(global::Microsoft.FSharp.Core.FSharpOption<c>.Some(ctx), facc.Source, vacc.Source));
                // One result per condition; a list of n conditions therefore folds to n of these
                // before findConditions collects them.
                return global::Microsoft.FSharp.Collections.SeqModule.Singleton<
                    global::Vallavan.Index.ObjectIndexSearchResult<c>
                >(result);
            }

            /// <summary>
            /// Shared per closed type c.
            /// </summary>
            internal static readonly ObjectSnapshotIndexer.ConditionIndexFunc<c> ConditionIndexInstance = new global::Vallavan.Index.ObjectSnapshotIndexer.ConditionIndexFunc<c>();
        }

        [Serializable]
        internal sealed partial class EmptyIndexFunc<c> : global::Microsoft.FSharp.Core.OptimizedClosures.FSharpFunc<
            c,
            global::Vallavan.Syntax.Identifier,
            global::Vallavan.Folder.Folded<
                global::Vallavan.Syntax.Property,
                global::System.Collections.Generic.IEnumerable<
                    global::Vallavan.Index.ObjectIndexSearchResult<c>
                >
            >,
            global::System.Collections.Generic.IEnumerable<
                global::Vallavan.Index.ObjectIndexSearchResult<c>
            >
        >
        {
            /// <summary>
            /// Takes no arguments. The base type makes this a three-argument function from a
            /// context, an Identifier and a folded Property to a sequence of search results.
            /// </summary>
            [global::System.Diagnostics.DebuggerNonUserCode]
            internal EmptyIndexFunc()
            {
            }
        }
    }
}
