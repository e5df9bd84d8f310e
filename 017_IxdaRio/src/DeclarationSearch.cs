/*
 * Searches an indexed workspace for declarations whose names match a pattern and streams each hit
 * as a link in a lazy asynchronous sequence. IdentifierSearchBody compiles the name pattern,
 * narrows the index's parsed objects to valid ones the search accepts, and records their count as
 * the progress total. It then runs ObjectSearch on each object. ObjectSearch picks a member
 * matcher from the search subject's tag, and each matcher yields zero or one external-reference
 * link per procedure or field. All ObjectSearch calls share one ObservableProgressInfo, which is
 * stepped once after each object's members are drained. The combiner classes join the link
 * sequences folded from child syntax nodes, in source order.
 */
using System;
using System.Collections.Immutable;
using System.Text.RegularExpressions;
using Microsoft.FSharp.Collections;
using Microsoft.FSharp.Core;
using Vallavan.Basis;
using Vallavan.Folder;
using Vallavan.Index;
using Vallavan.Syntax;
using Vallavan.Workspace;
using FSharp.Control;
using Link = Vallavan.Semantics.SemanticAnalysis.Link;
using LinkInfo = Vallavan.Semantics.SemanticAnalysis.LinkInfo;
using NodePath = Vallavan.Semantics.SemanticAnalysis.NodePath;
using CodeUsageFlags = Vallavan.Semantics.SemanticAnalysis.CodeUsageFlags;
using Links = System.Collections.Generic.IEnumerable<Vallavan.Semantics.SemanticAnalysis.Link>;

namespace IxdaRio
{
    public static partial class DeclarationSearch
    {
        /// <summary>
        /// The body is wrapped in Delay, so none of its work or progress reporting runs until the
        /// returned sequence is first enumerated, and it runs again on each new enumeration.
        /// </summary>
        public static FSharp.Control.IAsyncEnumerable<Link> FindTextConstantsAsync(
            TextConstantSearch search, 
            IWorkspaceAgent codebase, 
            WorkspaceSymbolIndex index, 
            IProgress<ProgressInfo> progress)
        {
            return AsyncSeqExtensions.asyncSeq.Delay<Link>(
                new FindTextConstantsBody(search, codebase, index, progress));
        }

        /// <summary>
        /// Adapts the search's own object predicate to an F# function so it can be passed to
        /// SeqModule.Filter alongside ValidObjectFilter.
        /// </summary>
        [Serializable]
        internal sealed class SearchedObjectFilter : FSharpFunc<QualifiedObjectReference, bool>
        {
            public IdentifierSearch search;
            internal SearchedObjectFilter(IdentifierSearch search)
            {
                this.search = search;
            }
            /// <summary>
            /// Defers entirely to the search's ObjectFilter, so which objects are searched is
            /// decided there and not here.
            /// </summary>
            public override bool Invoke(QualifiedObjectReference qoref)
            {
                return search.ObjectFilter.Invoke(qoref);
            }
        }

        /// <summary>
        /// Keeps only references whose underlying object passes ObjectReferenceExtensions.IsValid.
        /// It holds no state, so one shared Instance serves every search.
        /// </summary>
        [Serializable]
        internal sealed class ValidObjectFilter : FSharpFunc<QualifiedObjectReference, bool>
        {
            internal ValidObjectFilter()
            {
            }
            public override bool Invoke(QualifiedObjectReference qoref)
            {
                return ObjectReferenceExtensions.IsValid(qoref.Object);
            }
            internal static readonly ValidObjectFilter Instance = new ValidObjectFilter();
        }

        /// <summary>
        /// Matches ordinary procedures against the name pattern, but first checks which kind of
        /// procedure it is against the search's include flags.
        /// </summary>
        [Serializable]
        internal sealed class ProcedureMatcher : FSharpFunc<ProcedureIndexNode<SymbolContext>, FSharp.Control.IAsyncEnumerable<Link>>
        {
            public IdentifierSearch search;
            public Regex regex;
            public QualifiedObjectReference qoref;
            internal ProcedureMatcher(IdentifierSearch search, Regex regex, QualifiedObjectReference qoref)
            {
                this.search = search;
                this.regex = regex;
                this.qoref = qoref;
            }
            public override FSharp.Control.IAsyncEnumerable<Link> Invoke(ProcedureIndexNode<SymbolContext> procedure)
            {
                bool included;
                // Publisher is tested before subscriber, so a procedure flagged as both is
                // governed only by IncludeEventPublishers. For example, with
                // IncludeEventPublishers false and IncludeEventSubscribers true, such a procedure
                // is skipped.
                if (procedure.IsEventPublisher)
                {
                    included = search.IncludeEventPublishers;
                }
                else if (procedure.IsEventSubscriber)
                {
                    included = search.IncludeEventSubscribers;
                }
                else
                {
                    included = search.IncludeOtherProcedures;
                }

                // An excluded procedure yields nothing, even when its name matches, so the regex
                // is never evaluated for it.
                if (included)
                {
                    var declarationIdentifier = procedure.Identifier;
                    if (regex.IsMatch(declarationIdentifier.Name))
                    {
                        // The link names only the declared procedure: it has no second identifier
                        // (ValueNone) and no usage flags.
                        var refLink = Link.NewProcedureLink(declarationIdentifier, FSharpValueOption<Identifier>.ValueNone, CodeUsageFlags.None);
                        // The hit is wrapped as an external reference owned by the object being
                        // searched (qoref). The last two LinkInfo arguments are left null.
                        return AsyncSeq.singleton(
                            Link.NewExternalReferenceLink(LinkInfo.Create(qoref, refLink, null, null)));
                    }
                    else
                    {
                        return AsyncSeq.empty<Link>();
                    }
                }
                else
                {
                    return AsyncSeq.empty<Link>();
                }
            }
        }

        /// <summary>
        /// Used when the subject tag is 1. It ignores every include flag and considers event
        /// publishers only, so subscribers and other procedures never match here.
        /// </summary>
        [Serializable]
        internal sealed class EventPublisherMatcher : FSharpFunc<ProcedureIndexNode<SymbolContext>, FSharp.Control.IAsyncEnumerable<Link>>
        {
            public Regex regex;
            public QualifiedObjectReference qoref;
            internal EventPublisherMatcher(Regex regex, QualifiedObjectReference qoref)
            {
                this.regex = regex;
                this.qoref = qoref;
            }
            public override FSharp.Control.IAsyncEnumerable<Link> Invoke(ProcedureIndexNode<SymbolContext> procedure)
            {
                if (procedure.IsEventPublisher)
                {
                    var declarationIdentifier = procedure.Identifier;

                    if (regex.IsMatch(declarationIdentifier.Name))
                    {
                        var refLink = Link.NewProcedureLink(declarationIdentifier, FSharpValueOption<Identifier>.ValueNone, CodeUsageFlags.None);
                        
                        return AsyncSeq.singleton(
                            Link.NewExternalReferenceLink(LinkInfo.Create(qoref, refLink, null, null)));
                    }
                    else
                    {
                        return AsyncSeq.empty<Link>();
                    }
                }
                else
                {
                    return AsyncSeq.empty<Link>();
                }
            }
        }

        /// <summary>
        /// Used when the subject tag is 2. It matches each field of the object by name and ignores
        /// procedures.
        /// </summary>
        [Serializable]
        internal sealed class FieldMatcher : FSharpFunc<FieldIndexNode<SymbolContext>, FSharp.Control.IAsyncEnumerable<Link>>
        {
            public Regex regex;
            public QualifiedObjectReference qoref;
            internal FieldMatcher(Regex regex, QualifiedObjectReference qoref)
            {
                this.regex = regex;
                this.qoref = qoref;
            }
            public override FSharp.Control.IAsyncEnumerable<Link> Invoke(FieldIndexNode<SymbolContext> field)
            {
                // The cast picks the identifier through the IDeclarationIndexNode interface. That
                // identifier is paired with the field's type definition, and the identifier is
                // then read back from the pair to build the link.
                var fieldIdentifier = new TypedIdentifier(((IDeclarationIndexNode<SymbolContext>)field).Identifier, 
                    field.TypeNode.TypeDefinition).Identifier;
                if (regex.IsMatch(fieldIdentifier.Name))
                {
                    var refLink = Link.NewFieldLink(fieldIdentifier);
                    return AsyncSeq.singleton(
                        Link.NewExternalReferenceLink(LinkInfo.Create(qoref, refLink, null, null)));
                }
                else
                {
                    return AsyncSeq.empty<Link>();
                }
            }
        }

        /// <summary>
        /// Emits no links. It exists to step the shared progress counter at a chosen point in the
        /// sequence.
        /// </summary>
        [Serializable]
        internal sealed class ProgressIncrement : FSharpFunc<Unit, FSharp.Control.IAsyncEnumerable<Link>>
        {
            public ObservableProgressInfo progress;
            internal ProgressIncrement(ObservableProgressInfo progress)
            {
                this.progress = progress;
            }
            /// <summary>
            /// This runs only when the enclosing sequence reaches it, so its place in a Combine
            /// decides when the step happens.
            /// </summary>
            public override FSharp.Control.IAsyncEnumerable<Link> Invoke(Unit unitVar)
            {
                progress.Increment();
                return AsyncSeq.empty<Link>();
            }
        }

        /// <summary>
        /// Searches the members of a single object. A fresh matcher capturing this object's
        /// reference is created on each call, so every link records which object it came from.
        /// </summary>
        [Serializable]
        internal sealed class ObjectSearch : FSharpFunc<QualifiedObjectReference, FSharp.Control.IAsyncEnumerable<Link>>
        {
            public IdentifierSearch search;
            public WorkspaceSymbolIndex index;
            public ObservableProgressInfo progress;
            public Regex regex;
            internal ObjectSearch(IdentifierSearch search, WorkspaceSymbolIndex index, ObservableProgressInfo progress, Regex regex)
            {
                this.search = search;
                this.index = index;
                this.progress = progress;
                this.regex = regex;
            }
            public override FSharp.Control.IAsyncEnumerable<Link> Invoke(QualifiedObjectReference qoref)
            {
                // The title is set when enumeration reaches this object, so observers see the
                // object currently being scanned rather than the last one finished.
                progress.Title = qoref.FormatQuoted;
                // The index is asked for the single node of this reference. The procedures and
                // fields enumerated below come from that node.
                var objNode = index.ExactlyOneObjectNode(qoref);
                FSharp.Control.IAsyncEnumerable<Link> seq;

                // Tag 1 selects event publishers only, tag 2 selects fields, and any other tag
                // selects procedures filtered by the search's include flags.
                switch (search.Subject.Tag)
                {
                    case 1:
                        seq = AsyncSeqExtensions.asyncSeq.For<ProcedureIndexNode<SymbolContext>, Link>(objNode.Procedures,
                            new EventPublisherMatcher(regex, qoref));
                        break;
                    case 2:
                        seq = AsyncSeqExtensions.asyncSeq.For<FieldIndexNode<SymbolContext>, Link>(objNode.Fields, 
                            new FieldMatcher(regex, qoref));
                        break;
                    default:
                        seq = AsyncSeqExtensions.asyncSeq.For<ProcedureIndexNode<SymbolContext>, Link>(objNode.Procedures, 
                            new ProcedureMatcher(search, regex, qoref));
                        break;
                }
                // The increment is delayed and placed after the member sequence, so an object
                // counts as done only once all its members have been enumerated. If a consumer
                // stops early, that object is never counted.
                return AsyncSeqExtensions.asyncSeq.Combine(seq, AsyncSeqExtensions.asyncSeq.Delay<Link>(new ProgressIncrement(progress)));
            }
        }

        /// <summary>
        /// Builds the whole identifier search as the sequence body. Each invocation creates its own
        /// progress state, so separate enumerations do not share counters.
        /// </summary>
        [Serializable]
        internal sealed class IdentifierSearchBody : FSharpFunc<Unit, FSharp.Control.IAsyncEnumerable<Link>>
        {
            public IdentifierSearch search;
            public WorkspaceSymbolIndex index;
            public IProgress<ProgressInfo> progress;
            internal IdentifierSearchBody(IdentifierSearch search, WorkspaceSymbolIndex index, IProgress<ProgressInfo> progress)
            {
                this.search = search;
                this.index = index;
                this.progress = progress;
            }
            public override FSharp.Control.IAsyncEnumerable<Link> Invoke(Unit unitVar)
            {
                // The caller's IProgress is wrapped so the matchers can update the title, total
                // and count through one shared object.
                var progressInfo = new ObservableProgressInfo { Progress = progress };
                // The pattern is compiled once here and reused for every member of every object,
                // instead of once per name test.
                var regex = AlObjectPattern.Regex(search.NamePattern, null, FSharpOption<bool>.Some(true));

                // The validity filter is applied first (the inner call), then the search's own
                // filter. The result is copied into an immutable array so its length is known up
                // front and the filters are not re-run during enumeration.
                var allowedQoRefs = ImmutableArray.CreateRange(
                    SeqModule.Filter<QualifiedObjectReference>(new SearchedObjectFilter(search),
                        SeqModule.Filter<QualifiedObjectReference>(ValidObjectFilter.Instance, index.ParsedObjects)));

                // Total equals the number of objects that passed both filters. Three objects give
                // a total of 3, and each ObjectSearch adds one step, ending at 3 of 3. With no
                // objects the total is 0 and the sequence yields nothing.
                progressInfo.Total = FSharpValueOption<uint>.NewValueSome((uint)allowedQoRefs.Length);

                return AsyncSeqExtensions.asyncSeq.For<QualifiedObjectReference, Link>(allowedQoRefs,
                    new ObjectSearch(search, index, progressInfo, regex));
            }
        }

        /// <summary>
        /// Concatenates the links of two consecutive statements, first then second, so results keep
        /// source order. The node path and positions are ignored.
        /// </summary>
        [Serializable]
        internal sealed class StatementSequenceCombiner : OptimizedClosures.FSharpFunc<NodePath, Folded<Statement, Links>, Folded<Statement, Links>, ImmutableArray<Position>, Links>
        {
            internal StatementSequenceCombiner()
            {
            }
            public override Links Invoke(NodePath ctx, Folded<Statement, Links> s1acc, Folded<Statement, Links> s2acc, ImmutableArray<Position> p)
            {
                return SeqModule.Append(s1acc.Result, s2acc.Result);
            }
            internal static readonly StatementSequenceCombiner Instance = new StatementSequenceCombiner();
        }

        /// <summary>
        /// Returns the captured links for every node path. It gives the fold a constant seed no
        /// matter where it starts.
        /// </summary>
        [Serializable]
        internal sealed class InitialResult : FSharpFunc<NodePath, Links>
        {
            public Links initial;
            internal InitialResult(Links initial)
            {
                this.initial = initial;
            }
            /// <summary>
            /// The context is ignored, so every call returns the very same sequence instance.
            /// </summary>
            public override Links Invoke(NodePath ctx)
            {
                return initial;
            }
        }

        /// <summary>
        /// Passes a folded statement's links through unchanged, ignoring path and positions.
        /// </summary>
        [Serializable]
        internal sealed class StatementResult : OptimizedClosures.FSharpFunc<NodePath, Folded<Statement, Links>, ImmutableArray<Position>, Links>
        {
            internal StatementResult()
            {
            }
            public override Links Invoke(NodePath ctx, Folded<Statement, Links> sacc, ImmutableArray<Position> p)
            {
                return sacc.Result;
            }
            internal static readonly StatementResult Instance = new StatementResult();
        }

        /// <summary>
        /// Joins the left-hand links before the right-hand links. The assignment operator does not
        /// affect the result.
        /// </summary>
        [Serializable]
        internal sealed class AssignmentCombiner : OptimizedClosures.FSharpFunc<NodePath, Folded<Expression, Links>, AssignOperator, Folded<Expression, Links>, ImmutableArray<Position>, Links>
        {
            internal AssignmentCombiner()
            {
            }
            public override Links Invoke(NodePath ctx, Folded<Expression, Links> e1acc, AssignOperator op, Folded<Expression, Links> e2acc, ImmutableArray<Position> p)
            {
                return SeqModule.Append(e1acc.Result, e2acc.Result);
            }
            internal static readonly AssignmentCombiner Instance = new AssignmentCombiner();
        }

        /// <summary>
        /// Passes a folded expression's links through unchanged.
        /// </summary>
        [Serializable]
        internal sealed class ExpressionResult : OptimizedClosures.FSharpFunc<NodePath, Folded<Expression, Links>, Links>
        {
            internal ExpressionResult()
            {
            }
            public override Links Invoke(NodePath ctx, Folded<Expression, Links> eacc)
            {
                return eacc.Result;
            }
            internal static readonly ExpressionResult Instance = new ExpressionResult();
        }

        /// <summary>
        /// Orders the links as condition, then the first branch, then the second branch. An empty
        /// part simply adds nothing to the appended sequence.
        /// </summary>
        [Serializable]
        internal sealed class ConditionalCombiner : OptimizedClosures.FSharpFunc<NodePath, Folded<Expression, Links>, Folded<Statement, Links>, Folded<Statement, Links>, ImmutableArray<Position>, Links>
        {
            internal ConditionalCombiner()
            {
            }
            public override Links Invoke(NodePath ctx, Folded<Expression, Links> eacc, Folded<Statement, Links> s1acc, Folded<Statement, Links> s2acc, ImmutableArray<Position> p)
            {
                return SeqModule.Append(SeqModule.Append(eacc.Result, s1acc.Result), s2acc.Result);
            }
            internal static readonly ConditionalCombiner Instance = new ConditionalCombiner();
        }

        /// <summary>
        /// Puts the expression's links ahead of the links from the statement folded with it.
        /// </summary>
        [Serializable]
        internal sealed class ExpressionStatementCombiner : OptimizedClosures.FSharpFunc<NodePath, Folded<Expression, Links>, Folded<Statement, Links>, ImmutableArray<Position>, Links>
        {
            internal ExpressionStatementCombiner()
            {
            }
            public override Links Invoke(NodePath ctx, Folded<Expression, Links> eacc, Folded<Statement, Links> sacc, ImmutableArray<Position> p)
            {
                return SeqModule.Append(eacc.Result, sacc.Result);
            }
            internal static readonly ExpressionStatementCombiner Instance = new ExpressionStatementCombiner();
        }

        /// <summary>
        /// Orders the links as the selector expression, then the cases, then the else part,
        /// mirroring the order in the source.
        /// </summary>
        [Serializable]
        internal sealed class CaseStatementCombiner : OptimizedClosures.FSharpFunc<NodePath, Folded<Expression, Links>, Folded<Case, Links>, Folded<CaseElse, Links>, ImmutableArray<Position>, Links>
        {
            internal CaseStatementCombiner()
            {
            }
            public override Links Invoke(NodePath ctx, Folded<Expression, Links> eacc, Folded<Case, Links> cacc, Folded<CaseElse, Links> ceacc, ImmutableArray<Position> p)
            {
                return SeqModule.Append(SeqModule.Append(eacc.Result, cacc.Result), ceacc.Result);
            }
            internal static readonly CaseStatementCombiner Instance = new CaseStatementCombiner();
        }

        /// <summary>
        /// Appends the links of two adjacent cases in order, so a chain of cases folds into one
        /// ordered sequence.
        /// </summary>
        [Serializable]
        internal sealed class CaseSequenceCombiner : OptimizedClosures.FSharpFunc<NodePath, Folded<Case, Links>, Folded<Case, Links>, ImmutableArray<Position>, Links>
        {
            internal CaseSequenceCombiner()
            {
            }
            public override Links Invoke(NodePath ctx, Folded<Case, Links> c1acc, Folded<Case, Links> c2acc, ImmutableArray<Position> p)
            {
                return SeqModule.Append(c1acc.Result, c2acc.Result);
            }
            internal static readonly CaseSequenceCombiner Instance = new CaseSequenceCombiner();
        }

        [Serializable]
        internal sealed partial class InitialLinks : FSharpFunc<NodePath, Links>
        {
            /// <summary>
            /// The links handed back as the seed result. They are stored once and not copied.
            /// </summary>
            public Links initial;
            internal InitialLinks(Links initial)
            {
                this.initial = initial;
            }
        }
    }
}
