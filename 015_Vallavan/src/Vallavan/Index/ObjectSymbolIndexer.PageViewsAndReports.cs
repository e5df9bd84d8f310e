/*
 * Builds index-search results for page areas, page-extension views, request pages and report data
 * items, as F# closures that capture the index options and receive already-folded child results
 * (Folded values) as arguments. PageViewIndexer and ReportDataItemIndexer take five arguments and
 * return invokers that wait for the rest (keyword identifier and positions, or positions only)
 * before building a sequence. The sequences do nothing until enumerated. Then they read the
 * children's Result, yield one node built from options.context and a filtered property list, and
 * follow it with the children's own results in order. Several list fields in the emitted nodes are
 * left empty, so child results appear as separate items after the parent node rather than inside
 * it.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Collections.Immutable;
using Microsoft.FSharp.Collections;
using Microsoft.FSharp.Core;
using Vallavan.Folder;
using Vallavan.Syntax;

namespace Vallavan.Index
{
    public static partial class ObjectSymbolIndexer
    {
        /// <summary>
        /// Five-argument closure for page action areas. It derives from
        /// OptimizedClosures.FSharpFunc, so F# callers can apply all five arguments at once through
        /// InvokeFast without building intermediate closures.
        /// </summary>
        internal sealed class ObjectSymbolSearchClosure : OptimizedClosures.FSharpFunc<ContainerLevel, Identifier, Folded<PageAction, IEnumerable<ObjectIndexSearchResult<SymbolContext>>>, Folded<Property, IEnumerable<ObjectIndexSearchResult<SymbolContext>>>, ImmutableArray<Position>, IEnumerable<ObjectIndexSearchResult<SymbolContext>>>
        {
            public ObjectSymbolIndexOptions options;

            internal ObjectSymbolSearchClosure(ObjectSymbolIndexOptions options)
            {
                this.options = options;
            }

            /// <summary>
            /// The container level and positions are not used. Only the area identifier and the
            /// folded action and property accumulators go on to PageAreaSequence, with the
            /// remaining constructor arguments fixed at null, 0 and null.
            /// </summary>
            public override IEnumerable<ObjectIndexSearchResult<SymbolContext>> Invoke(ContainerLevel ctx, Identifier aid, Folded<PageAction, IEnumerable<ObjectIndexSearchResult<SymbolContext>>> paacc, Folded<Property, IEnumerable<ObjectIndexSearchResult<SymbolContext>>> pacc, ImmutableArray<Position> p)
            {
                return new PageAreaSequence(options, aid, paacc, pacc, null, 0, null);
            }
        }

        /// <summary>
        /// Five-argument closure for page-extension views. It ignores its container level, property
        /// accumulator, optional layout accumulator and positions.
        /// </summary>
        internal sealed class PageExtensionLayoutIndexer : OptimizedClosures.FSharpFunc<ContainerLevel, Identifier, Folded<Property, IEnumerable<ObjectIndexSearchResult<SymbolContext>>>, FSharpOption<Folded<PageExtensionLayout, IEnumerable<ObjectIndexSearchResult<SymbolContext>>>>, ImmutableArray<Position>, IEnumerable<ObjectIndexSearchResult<SymbolContext>>>
        {
            public ObjectSymbolIndexOptions options;

            internal PageExtensionLayoutIndexer(ObjectSymbolIndexOptions options)
            {
                this.options = options;
            }

            public override IEnumerable<ObjectIndexSearchResult<SymbolContext>> Invoke(ContainerLevel ctx, Identifier vid, Folded<Property, IEnumerable<ObjectIndexSearchResult<SymbolContext>>> pacc, FSharpOption<Folded<PageExtensionLayout, IEnumerable<ObjectIndexSearchResult<SymbolContext>>>> laccOpt, ImmutableArray<Position> p)
            {
                // Yields exactly one PageViewIndex node carrying only the view identifier and the
                // options' context, with empty property and control-change lists. No folded child
                // results are enumerated here.
                return SeqModule.Singleton(ObjectIndexSearchResult<SymbolContext>.NewPageViewIndex(new PageViewIndexNode<SymbolContext>(FSharpOption<SymbolContext>.Some(options.context), vid, FSharpList<PropertyIndexNode<SymbolContext>>.Empty, FSharpList<PageControlChangeIndexNode<SymbolContext>>.Empty)));
            }
        }

        /// <summary>
        /// Lazy request-page result that SymbolSearchInvoker builds once the keyword identifier is
        /// known. Each GetEnumerator call starts a fresh iterator, so the Result properties are
        /// read again on every enumeration.
        /// </summary>
        internal sealed class ObjectSymbolSearchSequence : IEnumerable<ObjectIndexSearchResult<SymbolContext>>
        {
            public ObjectSymbolIndexOptions options;
            public Folded<Property, IEnumerable<ObjectIndexSearchResult<SymbolContext>>> pacc;
            public FSharpOption<Folded<PageLayout, IEnumerable<ObjectIndexSearchResult<SymbolContext>>>> placcOpt;
            public FSharpOption<Folded<PageActions, IEnumerable<ObjectIndexSearchResult<SymbolContext>>>> paaccOpt;
            public Folded<Tuple<FSharpList<VariableDeclarations>, ProcedureDeclaration, EventDeclaration, ImmutableArray<Position>>, IEnumerable<ObjectIndexSearchResult<SymbolContext>>> cacc;
            public Identifier keywordId;

            public ObjectSymbolSearchSequence(ObjectSymbolIndexOptions options, Folded<Property, IEnumerable<ObjectIndexSearchResult<SymbolContext>>> pacc, FSharpOption<Folded<PageLayout, IEnumerable<ObjectIndexSearchResult<SymbolContext>>>> placcOpt, FSharpOption<Folded<PageActions, IEnumerable<ObjectIndexSearchResult<SymbolContext>>>> paaccOpt, Folded<Tuple<FSharpList<VariableDeclarations>, ProcedureDeclaration, EventDeclaration, ImmutableArray<Position>>, IEnumerable<ObjectIndexSearchResult<SymbolContext>>> cacc, Identifier keywordId)
            {
                this.options = options;
                this.pacc = pacc;
                this.placcOpt = placcOpt;
                this.paaccOpt = paaccOpt;
                this.cacc = cacc;
                this.keywordId = keywordId;
            }

            /// <summary>
            /// Order of yielded items: first the single RequestPageIndex node, then every layout
            /// result, then every action result. For example, with no layout and an action
            /// accumulator holding two results, enumeration yields three items, the request-page
            /// node first.
            /// </summary>
            public IEnumerator<ObjectIndexSearchResult<SymbolContext>> GetEnumerator()
            {
                // Procedures are the only child list placed inside the request-page node itself.
                // They are derived from the folded code-block results.
                FSharpList<ProcedureIndexNode<SymbolContext>> procedures = ToProcedureNodes(cacc.Result);
                IEnumerable<ObjectIndexSearchResult<SymbolContext>> propertyResults = pacc.Result;
                // Only the two named source-table properties are handed to the filter, so any
                // other folded property results are not passed into the node.
                FSharpList<PropertyIndexNode<SymbolContext>> properties = FilterPropertiesByNames(FSharpList<string>.Cons("SourceTable", FSharpList<string>.Cons("SourceTableTemporary", FSharpList<string>.Empty))).Invoke(propertyResults);
                // Triggers, control areas, action areas and variables stay empty here. Layout and
                // action results are yielded separately below instead.
                yield return ObjectIndexSearchResult<SymbolContext>.NewRequestPageIndex(new RequestPageIndexNode<SymbolContext>(FSharpOption<SymbolContext>.Some(options.context), properties, FSharpList<TriggerIndexNode<SymbolContext>>.Empty, FSharpList<PageControlAreaIndexNode<SymbolContext>>.Empty, FSharpList<PageActionAreaIndexNode<SymbolContext>>.Empty, FSharpList<VariableIndexNode<SymbolContext>>.Empty, procedures, keywordId));

                // In C#, an F# None option is represented as null, so a missing layout contributes
                // no items rather than failing on Value.
                if (placcOpt != null)
                {
                    foreach (ObjectIndexSearchResult<SymbolContext> result in placcOpt.Value.Result)
                    {
                        yield return result;
                    }
                }

                // Same null-as-None check for the optional actions accumulator; its results always
                // come after any layout results.
                if (paaccOpt != null)
                {
                    foreach (ObjectIndexSearchResult<SymbolContext> result in paaccOpt.Value.Result)
                    {
                        yield return result;
                    }
                }
            }

            IEnumerator IEnumerable.GetEnumerator()
            {
                return GetEnumerator();
            }
        }

        /// <summary>
        /// Request-page indexer curried in two stages. The five fold arguments arrive first, and
        /// the returned function still needs the keyword identifier and positions.
        /// </summary>
        internal sealed class PageViewIndexer : OptimizedClosures.FSharpFunc<ContainerLevel, Folded<Property, IEnumerable<ObjectIndexSearchResult<SymbolContext>>>, FSharpOption<Folded<PageLayout, IEnumerable<ObjectIndexSearchResult<SymbolContext>>>>, FSharpOption<Folded<PageActions, IEnumerable<ObjectIndexSearchResult<SymbolContext>>>>, Folded<Tuple<FSharpList<VariableDeclarations>, ProcedureDeclaration, EventDeclaration, ImmutableArray<Position>>, IEnumerable<ObjectIndexSearchResult<SymbolContext>>>, FSharpFunc<Identifier, FSharpFunc<ImmutableArray<Position>, IEnumerable<ObjectIndexSearchResult<SymbolContext>>>>>
        {
            public ObjectSymbolIndexOptions options;

            internal PageViewIndexer(ObjectSymbolIndexOptions options)
            {
                this.options = options;
            }

            public override FSharpFunc<Identifier, FSharpFunc<ImmutableArray<Position>, IEnumerable<ObjectIndexSearchResult<SymbolContext>>>> Invoke(ContainerLevel ctx, Folded<Property, IEnumerable<ObjectIndexSearchResult<SymbolContext>>> pacc, FSharpOption<Folded<PageLayout, IEnumerable<ObjectIndexSearchResult<SymbolContext>>>> placcOpt, FSharpOption<Folded<PageActions, IEnumerable<ObjectIndexSearchResult<SymbolContext>>>> paaccOpt, Folded<Tuple<FSharpList<VariableDeclarations>, ProcedureDeclaration, EventDeclaration, ImmutableArray<Position>>, IEnumerable<ObjectIndexSearchResult<SymbolContext>>> cacc)
            {
                // Passes itself along so the invoker can later read options through LayoutBuilder,
                // and captures every argument for the second stage.
                return new SymbolSearchInvoker(options, this, ctx, pacc, placcOpt, paaccOpt, cacc);
            }
        }

        /// <summary>
        /// Second stage of PageViewIndexer. As a two-argument optimized closure, it also fits the
        /// curried Identifier -&gt; positions -&gt; results type that PageViewIndexer.Invoke
        /// declares.
        /// </summary>
        internal sealed class SymbolSearchInvoker : OptimizedClosures.FSharpFunc<Identifier, ImmutableArray<Position>, IEnumerable<ObjectIndexSearchResult<SymbolContext>>>
        {
            public ObjectSymbolIndexOptions options;
            /// <summary>
            /// Source of the options used when the sequence is built. The sequence reads
            /// LayoutBuilder.options, not this invoker's own options field.
            /// </summary>
            public PageViewIndexer LayoutBuilder;
            public ContainerLevel ctx;
            public Folded<Property, IEnumerable<ObjectIndexSearchResult<SymbolContext>>> pacc;
            public FSharpOption<Folded<PageLayout, IEnumerable<ObjectIndexSearchResult<SymbolContext>>>> placcOpt;
            public FSharpOption<Folded<PageActions, IEnumerable<ObjectIndexSearchResult<SymbolContext>>>> paaccOpt;
            public Folded<Tuple<FSharpList<VariableDeclarations>, ProcedureDeclaration, EventDeclaration, ImmutableArray<Position>>, IEnumerable<ObjectIndexSearchResult<SymbolContext>>> cacc;

            internal SymbolSearchInvoker(ObjectSymbolIndexOptions options, PageViewIndexer layoutBuilder, ContainerLevel ctx, Folded<Property, IEnumerable<ObjectIndexSearchResult<SymbolContext>>> pacc, FSharpOption<Folded<PageLayout, IEnumerable<ObjectIndexSearchResult<SymbolContext>>>> placcOpt, FSharpOption<Folded<PageActions, IEnumerable<ObjectIndexSearchResult<SymbolContext>>>> paaccOpt, Folded<Tuple<FSharpList<VariableDeclarations>, ProcedureDeclaration, EventDeclaration, ImmutableArray<Position>>, IEnumerable<ObjectIndexSearchResult<SymbolContext>>> cacc)
            {
                this.options = options;
                LayoutBuilder = layoutBuilder;
                this.ctx = ctx;
                this.pacc = pacc;
                this.placcOpt = placcOpt;
                this.paaccOpt = paaccOpt;
                this.cacc = cacc;
            }

            /// <summary>
            /// The positions and captured container level are not passed on. Only the keyword
            /// identifier is added to the captured accumulators.
            /// </summary>
            public override IEnumerable<ObjectIndexSearchResult<SymbolContext>> Invoke(Identifier keywordId, ImmutableArray<Position> pos)
            {
                return new ObjectSymbolSearchSequence(LayoutBuilder.options, pacc, placcOpt, paaccOpt, cacc, keywordId);
            }
        }

        /// <summary>
        /// Lazy report data item result that ReportDataItemSearchInvoker builds once positions are
        /// supplied. Like the request-page sequence, it re-reads the Result properties on each
        /// enumeration.
        /// </summary>
        internal sealed class ReportDataItemIndexSequence : IEnumerable<ObjectIndexSearchResult<SymbolContext>>
        {
            public ObjectSymbolIndexOptions options;
            public Identifier DataItemId;
            public ObjectReference tref;
            public Folded<ReportDataItemElement, IEnumerable<ObjectIndexSearchResult<SymbolContext>>> rdieacc;
            public Folded<Property, IEnumerable<ObjectIndexSearchResult<SymbolContext>>> pacc;
            public ImmutableArray<Position> Positions;

            public ReportDataItemIndexSequence(ObjectSymbolIndexOptions options, Identifier dataItemId, ObjectReference tref, Folded<ReportDataItemElement, IEnumerable<ObjectIndexSearchResult<SymbolContext>>> rdieacc, Folded<Property, IEnumerable<ObjectIndexSearchResult<SymbolContext>>> pacc, ImmutableArray<Position> positions)
            {
                this.options = options;
                DataItemId = dataItemId;
                this.tref = tref;
                this.rdieacc = rdieacc;
                this.pacc = pacc;
                Positions = positions;
            }

            public IEnumerator<ObjectIndexSearchResult<SymbolContext>> GetEnumerator()
            {
                IEnumerable<ObjectIndexSearchResult<SymbolContext>> propertyResults = pacc.Result;
                // Only the single named property is passed to the filter for the data item node.
                FSharpList<PropertyIndexNode<SymbolContext>> properties = FilterPropertiesByName("UseTemporary").Invoke(propertyResults);
                // The node gets the data item identifier, table reference and positions, but empty
                // trigger, column and nested data item lists. Those children are not placed inside
                // the node.
                yield return ObjectIndexSearchResult<SymbolContext>.NewReportDataItemIndex(new ReportDataItemIndexNode<SymbolContext>(FSharpOption<SymbolContext>.Some(options.context), properties, FSharpList<TriggerIndexNode<SymbolContext>>.Empty, DataItemId, tref, FSharpList<ReportColumnIndexNode<SymbolContext>>.Empty, FSharpList<ReportDataItemIndexNode<SymbolContext>>.Empty, Positions));

                // Child elements (columns, nested data items and so on) are yielded after the
                // parent node as separate results. A data item with three folded elements
                // therefore produces four items.
                foreach (ObjectIndexSearchResult<SymbolContext> result in rdieacc.Result)
                {
                    yield return result;
                }
            }

            IEnumerator IEnumerable.GetEnumerator()
            {
                return GetEnumerator();
            }
        }

        /// <summary>
        /// Report data item indexer curried in two stages. The five fold arguments come first, and
        /// the returned function takes only the positions.
        /// </summary>
        internal sealed class ReportDataItemIndexer : OptimizedClosures.FSharpFunc<ContainerLevel, Identifier, ObjectReference, Folded<ReportDataItemElement, IEnumerable<ObjectIndexSearchResult<SymbolContext>>>, Folded<Property, IEnumerable<ObjectIndexSearchResult<SymbolContext>>>, FSharpFunc<ImmutableArray<Position>, IEnumerable<ObjectIndexSearchResult<SymbolContext>>>>
        {
            public ObjectSymbolIndexOptions options;

            internal ReportDataItemIndexer(ObjectSymbolIndexOptions options)
            {
                this.options = options;
            }

            public override FSharpFunc<ImmutableArray<Position>, IEnumerable<ObjectIndexSearchResult<SymbolContext>>> Invoke(ContainerLevel ctx, Identifier dii, ObjectReference tref, Folded<ReportDataItemElement, IEnumerable<ObjectIndexSearchResult<SymbolContext>>> rdieacc, Folded<Property, IEnumerable<ObjectIndexSearchResult<SymbolContext>>> pacc)
            {
                // Captures itself and all arguments, so the returned invoker can build the
                // sequence once positions arrive.
                return new ReportDataItemSearchInvoker(options, this, ctx, dii, tref, rdieacc, pacc);
            }
        }

        /// <summary>
        /// A plain single-argument FSharpFunc, since only the positions remain to be supplied.
        /// </summary>
        internal sealed class ReportDataItemSearchInvoker : FSharpFunc<ImmutableArray<Position>, IEnumerable<ObjectIndexSearchResult<SymbolContext>>>
        {
            public ObjectSymbolIndexOptions options;
            public ReportDataItemIndexer ReportBuilder;
            public ContainerLevel ctx;
            public Identifier DataItemId;
            public ObjectReference tref;
            public Folded<ReportDataItemElement, IEnumerable<ObjectIndexSearchResult<SymbolContext>>> rdieacc;
            public Folded<Property, IEnumerable<ObjectIndexSearchResult<SymbolContext>>> pacc;

            internal ReportDataItemSearchInvoker(ObjectSymbolIndexOptions options, ReportDataItemIndexer reportBuilder, ContainerLevel ctx, Identifier dataItemId, ObjectReference tref, Folded<ReportDataItemElement, IEnumerable<ObjectIndexSearchResult<SymbolContext>>> rdieacc, Folded<Property, IEnumerable<ObjectIndexSearchResult<SymbolContext>>> pacc)
            {
                this.options = options;
                ReportBuilder = reportBuilder;
                this.ctx = ctx;
                DataItemId = dataItemId;
                this.tref = tref;
                this.rdieacc = rdieacc;
                this.pacc = pacc;
            }

            public override IEnumerable<ObjectIndexSearchResult<SymbolContext>> Invoke(ImmutableArray<Position> p)
            {
                // Unlike the page invoker, the positions given here are kept and end up on the
                // data item node. Options come from ReportBuilder rather than this invoker's own
                // field.
                return new ReportDataItemIndexSequence(ReportBuilder.options, DataItemId, tref, rdieacc, pacc, p);
            }
        }
    }
}
