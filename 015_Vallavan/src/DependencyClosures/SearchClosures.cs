/*
 * Provides F# function values that look up one kind of member in an ObjectSymbolIndexNode by name
 * or by search. Most lookups come as three pieces meant to run in order: a selector that returns
 * an option, a Has predicate that keeps only Some, and an Unwrapper that reads Value. F#
 * represents None as null, so the predicates test x != null, and the filter must run before the
 * unwrapper, because reading Value on None throws NullReferenceException. Procedure lookup instead
 * returns a list, which is empty when the name is absent.
 */
using System.Collections.Generic;
using Microsoft.FSharp.Collections;
using Microsoft.FSharp.Core;
using Vallavan.Basis;
using Vallavan.Index;

namespace DependencyClosures {
    internal static class SearchClosures {
        internal sealed class SearchHeadSelector : FSharpFunc<ObjectSymbolIndexNode, FSharpOption<ObjectIndexSearchResult<SymbolContext>>> {
            /// <summary>
            /// The query captured at construction and reused for every node passed to Invoke.
            /// </summary>
            public ObjectIndexSearch search;

            internal SearchHeadSelector (ObjectIndexSearch search) {
                this.search = search;
            }

            /// <summary>
            /// TryHead yields Some holding the first result of node.Search, or None when the search
            /// returns nothing; any later results are dropped.
            /// </summary>
            public override FSharpOption<ObjectIndexSearchResult<SymbolContext>> Invoke (ObjectSymbolIndexNode node) =>
                SeqModule.TryHead<ObjectIndexSearchResult<SymbolContext>>(node.Search(search));
        }

        internal sealed class OptionUnwrapper : FSharpFunc<FSharpOption<ObjectIndexSearchResult<SymbolContext>>, ObjectIndexSearchResult<SymbolContext>> {
            internal OptionUnwrapper () {
            }

            public override ObjectIndexSearchResult<SymbolContext> Invoke (FSharpOption<ObjectIndexSearchResult<SymbolContext>> x) =>
                x.Value;

            /// <summary>
            /// Stateless, so one shared Instance serves every use.
            /// </summary>
            internal static readonly OptionUnwrapper Instance = new OptionUnwrapper();
        }

        internal sealed class HasSearchResult : FSharpFunc<FSharpOption<ObjectIndexSearchResult<SymbolContext>>, bool> {
            internal HasSearchResult () {
            }

            /// <summary>
            /// None is null at run time, so this test separates Some from None without touching
            /// Value.
            /// </summary>
            public override bool Invoke (FSharpOption<ObjectIndexSearchResult<SymbolContext>> x) =>
                x != null;

            internal static readonly HasSearchResult Instance = new HasSearchResult();
        }

        /// <summary>
        /// Unlike the option-based lookups, this needs no Has or Unwrapper step, because an absent
        /// name yields an empty list.
        /// </summary>
        internal sealed class ProcedureNodesByName : FSharpFunc<ObjectSymbolIndexNode, IReadOnlyList<ProcedureIndexNode<SymbolContext>>> {
            public string name;

            internal ProcedureNodesByName (string name) {
                this.name = name;
            }

            /// <summary>
            /// A name missing from procedureMap gives ImmutableArray.Empty rather than null, so
            /// callers can enumerate the result without checking.
            /// </summary>
            public override IReadOnlyList<ProcedureIndexNode<SymbolContext>> Invoke (ObjectSymbolIndexNode osin) =>
                (osin.data.procedureMap.TryGetValue(name, out var procedures) ? procedures : System.Collections.Immutable.ImmutableArray<ProcedureIndexNode<SymbolContext>>.Empty);
        }

        internal sealed class PropertyByName : FSharpFunc<ObjectSymbolIndexNode, FSharpOption<PropertyIndexNode<SymbolContext>>> {
            public string name;

            internal PropertyByName (string name) {
                this.name = name;
            }

            /// <summary>
            /// Delegates to the node's TryGetProperty with the captured name; how names are matched
            /// is up to that method.
            /// </summary>
            public override FSharpOption<PropertyIndexNode<SymbolContext>> Invoke (ObjectSymbolIndexNode node) =>
                node.TryGetProperty(name);
        }

        internal sealed class PropertyUnwrapper : FSharpFunc<FSharpOption<PropertyIndexNode<SymbolContext>>, PropertyIndexNode<SymbolContext>> {
            internal PropertyUnwrapper () {
            }

            public override PropertyIndexNode<SymbolContext> Invoke (FSharpOption<PropertyIndexNode<SymbolContext>> x) =>
                x.Value;

            internal static readonly PropertyUnwrapper Instance = new PropertyUnwrapper();
        }

        internal sealed class HasProperty : FSharpFunc<FSharpOption<PropertyIndexNode<SymbolContext>>, bool> {
            internal HasProperty () {
            }

            public override bool Invoke (FSharpOption<PropertyIndexNode<SymbolContext>> x) =>
                x != null;

            internal static readonly HasProperty Instance = new HasProperty();
        }

        internal sealed class TriggerByName : FSharpFunc<ObjectSymbolIndexNode, FSharpOption<TriggerIndexNode<SymbolContext>>> {
            public string name;

            internal TriggerByName (string name) {
                this.name = name;
            }

            public override FSharpOption<TriggerIndexNode<SymbolContext>> Invoke (ObjectSymbolIndexNode node) =>
                node.TryGetTrigger(name);
        }

        internal sealed class TriggerUnwrapper : FSharpFunc<FSharpOption<TriggerIndexNode<SymbolContext>>, TriggerIndexNode<SymbolContext>> {
            internal TriggerUnwrapper () {
            }

            public override TriggerIndexNode<SymbolContext> Invoke (FSharpOption<TriggerIndexNode<SymbolContext>> x) =>
                x.Value;

            internal static readonly TriggerUnwrapper Instance = new TriggerUnwrapper();
        }

        internal sealed class HasTrigger : FSharpFunc<FSharpOption<TriggerIndexNode<SymbolContext>>, bool> {
            internal HasTrigger () {
            }

            public override bool Invoke (FSharpOption<TriggerIndexNode<SymbolContext>> x) =>
                x != null;

            internal static readonly HasTrigger Instance = new HasTrigger();
        }

        internal sealed class PageControlByName : FSharpFunc<ObjectSymbolIndexNode, FSharpOption<PageControlIndexNode<SymbolContext>>> {
            public string name;

            internal PageControlByName (string name) {
                this.name = name;
            }

            /// <summary>
            /// Returns only the control at index 0 under the name. A missing key and an empty array
            /// both give None (null), and the length check runs only after TryGetValue succeeds,
            /// since &amp;&amp; short-circuits; two controls sharing a name yield the first.
            /// </summary>
            public override FSharpOption<PageControlIndexNode<SymbolContext>> Invoke (ObjectSymbolIndexNode node) =>
                (node.data.pageControlsByName.TryGetValue(name, out var controls) && controls.Length > 0 ? FSharpOption<PageControlIndexNode<SymbolContext>>.Some(controls[0]) : null);
        }

        internal sealed class PageControlUnwrapper : FSharpFunc<FSharpOption<PageControlIndexNode<SymbolContext>>, PageControlIndexNode<SymbolContext>> {
            internal PageControlUnwrapper () {
            }

            public override PageControlIndexNode<SymbolContext> Invoke (FSharpOption<PageControlIndexNode<SymbolContext>> x) =>
                x.Value;

            internal static readonly PageControlUnwrapper Instance = new PageControlUnwrapper();
        }

        internal sealed class HasPageControl : FSharpFunc<FSharpOption<PageControlIndexNode<SymbolContext>>, bool> {
            internal HasPageControl () {
            }

            public override bool Invoke (FSharpOption<PageControlIndexNode<SymbolContext>> x) =>
                x != null;

            internal static readonly HasPageControl Instance = new HasPageControl();
        }
    }
}
