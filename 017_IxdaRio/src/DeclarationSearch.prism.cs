/*
 * Searches parsed workspace objects for text constants whose values match a regular expression,
 * and streams the resulting links as an async sequence while reporting progress.
 * FindDeclarationTasks filters the index's parsed objects through the search scope and sets the
 * progress total. For each object that remains, FindLinksForObjectReference fetches its items from
 * the workspace agent. FindLinksInObject then yields their links one by one, followed by a
 * progress increment. The other function objects are cases of a fold over syntax nodes: the
 * property and assembly cases pass on results already folded from child nodes, and the
 * variable-scope case builds a TextConstantLinkSequence. Each case that also receives node
 * positions ignores them.
 */
using System;
using System.Collections.Generic;
using System.Collections.Immutable;
using System.Diagnostics;
using System.Linq;
using System.Runtime.CompilerServices;
using System.Runtime.InteropServices;
using System.Text.RegularExpressions;
using FSharp.Control;
using Microsoft.FSharp.Collections;
using Microsoft.FSharp.Core;
using Microsoft.FSharp.Core.CompilerServices;
using Vallavan.Basis;
using Vallavan.Folder;
using Vallavan.Folder;
using Vallavan.Index;
using Vallavan.Semantics;
using Vallavan.Syntax;
using Vallavan.Workspace;
using static Vallavan.Semantics.SemanticAnalysis;

namespace IxdaRio
{
    public static partial class DeclarationSearch
    {
        /// <summary>
        /// Object case whose links are those of its properties: captures the object's parts and
        /// returns the step that receives the positions.
        /// </summary>
        [Serializable]
        internal sealed class ExtensionObjectPropertyFolder : OptimizedClosures.FSharpFunc<SemanticAnalysis.NodePath, int, string, ObjectReference, Folded<Property, IEnumerable<Link>>, FSharpFunc<ImmutableArray<Position>, IEnumerable<Link>>>
        {
            /// <summary>
            /// Shared single instance: the folder captures no state, so one object can serve every
            /// call.
            /// </summary>
            internal static readonly ExtensionObjectPropertyFolder Instance = new ExtensionObjectPropertyFolder();

            [DebuggerNonUserCode]
            internal ExtensionObjectPropertyFolder()
            {
            }

            /// <summary>
            /// The first call takes the object's parts and returns a second function that still
            /// waits for the positions; the final result comes from the folded properties alone.
            /// </summary>
            public override FSharpFunc<ImmutableArray<Position>, IEnumerable<Link>> Invoke(SemanticAnalysis.NodePath ctx, int id, string name, ObjectReference oref, Folded<Property, IEnumerable<Link>> pracc)
            {
                return new ExtensionObjectPropertyLinks(this, ctx, id, name, oref, pracc);
            }
        }

        internal sealed partial class ExtensionObjectPropertyLinks : FSharpFunc<ImmutableArray<Position>, IEnumerable<Link>>
        {
            /// <summary>
            /// Holds the object's parts captured by ExtensionObjectPropertyFolder; only pracc is
            /// read when the positions arrive, and the other fields are stored but not used.
            /// </summary>
            public DeclarationSearch.ExtensionObjectPropertyFolder parent;
            public SemanticAnalysis.NodePath ctx;
            public int id;
            public string name;
            public ObjectReference oref;
            public Folded<Property, IEnumerable<Link>> pracc;

            [DebuggerNonUserCode]
            internal ExtensionObjectPropertyLinks(
                DeclarationSearch.ExtensionObjectPropertyFolder outer,
                SemanticAnalysis.NodePath ctx,
                int id,
                string name,
                ObjectReference oref,
                Folded<Property, IEnumerable<Link>> pracc
            )
            {
                this.parent = outer;
                this.ctx = ctx;
                this.id = id;
                this.name = name;
                this.oref = oref;
                this.pracc = pracc;
            }
            /// <summary>
            /// The positions are ignored: the object's links are exactly the links already folded
            /// from its properties.
            /// </summary>
            public override IEnumerable<Link> Invoke(ImmutableArray<Position> p)
            {
                return this.pracc.Result;
            }
        }
        /// <summary>
        /// Fold case that receives a node path, a name, the folded properties and positions, and
        /// returns the property links unchanged; the other arguments do not affect the result.
        /// </summary>
        [Serializable]
        internal sealed class PropertyResult : OptimizedClosures.FSharpFunc<SemanticAnalysis.NodePath, string, Folded<Property, IEnumerable<Link>>, ImmutableArray<Position>, IEnumerable<Link>>
        {
            [DebuggerNonUserCode]
            internal PropertyResult() { }
            public override IEnumerable<Link> Invoke(
                SemanticAnalysis.NodePath ctx,
                string name,
                Folded<Property, IEnumerable<Link>> pracc,
                ImmutableArray<Position> p
            )
            {
                return pracc.Result;
            }
            internal static readonly DeclarationSearch.PropertyResult Instance = new DeclarationSearch.PropertyResult();
        }
        /// <summary>
        /// Fold case that joins two folded results into one sequence: property links first, then
        /// assembly links.
        /// </summary>
        [Serializable]
        internal sealed class AppendPropertyAndAssemblyResults : OptimizedClosures.FSharpFunc<SemanticAnalysis.NodePath, Folded<Property, IEnumerable<Link>>, Folded<DotNetAssembly, IEnumerable<Link>>, IEnumerable<Link>>
        {
            [DebuggerNonUserCode]
            internal AppendPropertyAndAssemblyResults() { }
            public override IEnumerable<Link> Invoke(
                SemanticAnalysis.NodePath ctx,
                Folded<Property, IEnumerable<Link>> pacc,
                Folded<DotNetAssembly, IEnumerable<Link>> dnaacc
            )
            {
                // Seq.append is lazy, so neither result is enumerated here, and a consumer sees
                // every property link before the first assembly link.
                return
                    SeqModule.Append<Link>(pacc.Result, dnaacc.Result);
            }
            internal static readonly DeclarationSearch.AppendPropertyAndAssemblyResults Instance = new DeclarationSearch.AppendPropertyAndAssemblyResults();
        }
        /// <summary>
        /// Like PropertyResult, but the folded items are (property, assembly) pairs; the pair
        /// results pass through untouched and the name, node path and positions are ignored.
        /// </summary>
        [Serializable]
        internal sealed class PropertyAssemblyResult : OptimizedClosures.FSharpFunc<SemanticAnalysis.NodePath, string, Folded<global::System.Tuple<Property, DotNetAssembly>, IEnumerable<Link>>, ImmutableArray<Position>, IEnumerable<Link>>
        {
            [DebuggerNonUserCode]
            internal PropertyAssemblyResult() { }
            public override IEnumerable<Link> Invoke(
                SemanticAnalysis.NodePath ctx,
                string name,
                Folded<global::System.Tuple<Property, DotNetAssembly>, IEnumerable<Link>> bacc,
                ImmutableArray<Position> p
            )
            {
                return bacc.Result;
            }
            internal static readonly DeclarationSearch.PropertyAssemblyResult Instance = new DeclarationSearch.PropertyAssemblyResult();
        }
        /// <summary>
        /// Predicate over one identifier-with-string entry of a text constant, testing the entry's
        /// String against the search's regex.
        /// </summary>
        [Serializable]
        internal sealed class RegexMatchesIdentifier : FSharpFunc<IdentifierEqualsString, bool>
        {
            public Regex regex;

            [DebuggerNonUserCode]
            internal RegexMatchesIdentifier(Regex regex)
            {
                this.regex = regex;
            }
            public override bool Invoke(IdentifierEqualsString ies)
            {
                // Regex.IsMatch succeeds when the pattern matches anywhere in the string unless
                // the pattern itself is anchored, so a pattern of "abc" also accepts "xabcx".
                return this.regex.IsMatch(ies.String);
            }
        }
        /// <summary>
        /// Lazy sequence that yields at most one link for a single declaration: a link only when
        /// its type is a text constant with at least one value accepted by isMatch. It is written
        /// as an explicit state machine driven through GenerateNext.
        /// </summary>
        [Serializable, StructLayout(LayoutKind.Auto, CharSet = CharSet.Auto), SpecialName,
         CompilationMapping(SourceConstructFlags.Closure)]
        internal sealed class TextConstantLinkSequence : GeneratedSequenceBase<Link>
        {
            public QualifiedObjectReference sourceObjectRef;
            public SemanticAnalysis.NodePath nodePath;
            public Identifier id;
            public Folded<Vallavan.Syntax.TypeDefinition, IEnumerable<Link>> tdacc;
            public FSharpFunc<IdentifierEqualsString, bool> isMatch;
            /// <summary>
            /// State of the enumeration: 0 means not started, 1 means the external reference link
            /// was yielded, 2 means the plain declaration link was yielded, and 3 means finished.
            /// </summary>
            [DebuggerBrowsable(DebuggerBrowsableState.Never)]
            public int pc;
            /// <summary>
            /// The link yielded by the latest GenerateNext call; it is null before the first yield
            /// and after the sequence ends.
            /// </summary>
            [DebuggerBrowsable(DebuggerBrowsableState.Never)]
            public Link current;

            public TextConstantLinkSequence(
                QualifiedObjectReference sourceObjectRef,
                SemanticAnalysis.NodePath nodePath,
                Identifier id,
                Folded<Vallavan.Syntax.TypeDefinition, IEnumerable<Link>> tdacc,
                FSharpFunc<IdentifierEqualsString, bool> isMatch,
                int pc,
                Link current
            )
            {
                this.sourceObjectRef = sourceObjectRef;
                this.nodePath = nodePath;
                this.id = id;
                this.tdacc = tdacc;
                this.isMatch = isMatch;
                this.pc = pc;
                this.current = current;
            }
            /// <summary>
            /// GeneratedSequenceBase calls this to advance the sequence: a return of 1 means
            /// current holds a new link, and 0 means the sequence is done. The next argument is
            /// never set because this sequence has no nested sequence.
            /// </summary>
            public override int GenerateNext(ref IEnumerable<Link> next)
            {
                switch (this.pc)
                {
                    // After the single link has been yielded, whichever branch produced it, the
                    // next step ends the sequence and marks it finished.
                    case 1:
                    case 2:
                        this.pc = 3;
                        this.current = null;
                        return 0;
                    // Once finished, every further call keeps returning 0.
                    case 3:
                        this.current = null;
                        return 0;
                    default:
                        // The first step checks that the declaration's folded type is a text
                        // constant and that isMatch accepts at least one entry of its Item1 list.
                        // For example, with the regex "^Err" and entries "ErrNotFound" and "Ok",
                        // the check passes because of the first entry. Any other type, or no
                        // accepted entry, ends the sequence empty.
                        if (this.tdacc.Source is Vallavan.Syntax.TypeDefinition.TypeTextConst textConst
                            && ListModule.Exists<IdentifierEqualsString>(this.isMatch, textConst.Item1))
                        {
                            // For a declaration in a variable scope, the yielded link is an
                            // external reference wrapped around a variable link to the identifier;
                            // otherwise the node path builds the link itself.
                            if (this.nodePath.IsVariableScope)
                            {
                                SemanticAnalysis.Link variableLink = SemanticAnalysis.Link.NewVariableLink(this.id);
                                // pc is set before the link is built, so the following call ends
                                // the sequence.
                                this.pc = 1;
                                // A LinkInfo is created from the source object and the variable
                                // link only to reuse its fields. The copy below keeps them and
                                // replaces the third field and the view.
                                SemanticAnalysis.LinkInfo info = SemanticAnalysis.LinkInfo.Create(this.sourceObjectRef, variableLink, null, null);
                                // The copy puts the node path's declaration references in the
                                // third slot and sets the view to LinkView.Object; the object,
                                // local part, line number, skip flag and source are kept from
                                // info.
                                this.current = SemanticAnalysis.Link.NewExternalReferenceLink(
                                    new SemanticAnalysis.LinkInfo(
                                        info.Object, info.Local,
                                        this.nodePath.DeclarationReferences(),
                                        SemanticAnalysis.LinkView.Object, info.LineNo,
                                        info.IsSkipped, info.Source
                                    )
                                );
                                return 1;
                            }
                            this.pc = 2;
                            // Outside a variable scope, the link is asked of the node path, with
                            // the source object and the identifier passed as Some and the last two
                            // arguments null.
                            this.current = this.nodePath.Link(this.sourceObjectRef, FSharpOption<Vallavan.Syntax.Identifier>.Some(this.id), null,
                                null);
                            return 1;
                        }
                        this.pc = 3;
                        this.current = null;
                        return 0;
                }
            }
            /// <summary>
            /// Closing marks the sequence finished, so a later GenerateNext call yields nothing.
            /// </summary>
            public override void Close()
            {
                this.pc = 3;
            }
            /// <summary>
            /// Returns false: the sequence holds no resource that would need cleanup on early
            /// disposal.
            /// </summary>
            public override bool CheckClose
            {
                get { return false; }
            }
            [DebuggerNonUserCode]
            public override Link LastGenerated
            {
                get { return this.current; }
            }
            [DebuggerNonUserCode]
            public override IEnumerator<Link> GetFreshEnumerator()
            {
                // Each new enumeration starts from a copy with pc 0 and no current link, so
                // enumerating twice re-runs the check instead of resuming a finished state.
                return new DeclarationSearch.TextConstantLinkSequence(
                    this.sourceObjectRef,
                    this.nodePath,
                    this.id,
                    this.tdacc,
                    this.isMatch,
                    0,
                    null
                );
            }
        }
        /// <summary>
        /// Fold case for a declaration in a variable scope. It captures the source object and the
        /// search regex and takes the declaration's node path, annotations, identifier, folded type
        /// and scope. It returns a function of the positions that produces the declaration's
        /// text-constant link sequence.
        /// </summary>
        [Serializable]
        internal sealed class TextConstantVariableScopeLeaf : OptimizedClosures.FSharpFunc<SemanticAnalysis.NodePath, Folded<FSharpList<Annotation>, IEnumerable<Link>>, Identifier,
            Folded<Vallavan.Syntax.TypeDefinition, IEnumerable<Link>>, Vallavan.Syntax.VariableScope, FSharpFunc<ImmutableArray<Position>, IEnumerable<Link>>>
        {
            public QualifiedObjectReference sourceObjectRef;
            public Regex regex;

            [DebuggerNonUserCode]
            internal TextConstantVariableScopeLeaf(QualifiedObjectReference sourceObjectRef, Regex regex)
            {
                this.sourceObjectRef = sourceObjectRef;
                this.regex = regex;
            }
            [DebuggerNonUserCode]
            public override FSharpFunc<ImmutableArray<Position>, IEnumerable<Link>> Invoke(
                SemanticAnalysis.NodePath nodePath,
                Folded<FSharpList<Vallavan.Syntax.Annotation>, IEnumerable<Link>> annos,
                Identifier id,
                Folded<Vallavan.Syntax.TypeDefinition, IEnumerable<Link>> tdacc,
                Vallavan.Syntax.VariableScope globl
            )
            {
                // The returned closure keeps a reference to this case as its parent; it reads the
                // regex and source object through that parent.
                return new DeclarationSearch.TextConstantVariableScopeLinks(this.sourceObjectRef, this.regex, this, nodePath, annos, id, tdacc, globl);
            }
        }
        /// <summary>
        /// Second stage of TextConstantVariableScopeLeaf, waiting for the positions; the
        /// annotations and scope are captured but do not affect the links it yields.
        /// </summary>
        [Serializable]
        internal sealed class TextConstantVariableScopeLinks : FSharpFunc<ImmutableArray<Position>, IEnumerable<Link>>
        {
            public QualifiedObjectReference sourceObjectRef;
            public Regex regex;
            [DebuggerBrowsable(DebuggerBrowsableState.Never)]
            public DeclarationSearch.TextConstantVariableScopeLeaf parent;
            public SemanticAnalysis.NodePath nodePath;
            public Folded<FSharpList<Vallavan.Syntax.Annotation>, IEnumerable<Link>> annos;
            public Identifier id;
            public Folded<Vallavan.Syntax.TypeDefinition, IEnumerable<Link>> tdacc;
            public Vallavan.Syntax.VariableScope globl;
            [DebuggerNonUserCode]
            internal TextConstantVariableScopeLinks(
                QualifiedObjectReference sourceObjectRef,
                Regex regex,
                DeclarationSearch.TextConstantVariableScopeLeaf parent,
                SemanticAnalysis.NodePath nodePath,
                Folded<FSharpList<Vallavan.Syntax.Annotation>, IEnumerable<Link>> annos,
                Vallavan.Syntax.Identifier id,
                Folded<Vallavan.Syntax.TypeDefinition, IEnumerable<Link>> tdacc,
                Vallavan.Syntax.VariableScope globl
            )
            {
                this.sourceObjectRef = sourceObjectRef;
                this.regex = regex;
                this.parent = parent;
                this.nodePath = nodePath;
                this.annos = annos;
                this.id = id;
                this.tdacc = tdacc;
                this.globl = globl;
            }
            public override IEnumerable<Link> Invoke(ImmutableArray<Vallavan.Syntax.Position> p)
            {
                // A new predicate is built on each call, wrapping the parent's regex. The regex
                // and source object are read from the parent, which holds the same values passed
                // to this object's constructor.
                FSharpFunc<Vallavan.Syntax.IdentifierEqualsString, bool> isMatch = new DeclarationSearch.RegexMatchesIdentifier(this.parent.regex);
                // The sequence starts in state 0 with no current link; nothing is tested until it
                // is enumerated.
                return new DeclarationSearch.TextConstantLinkSequence(this.parent.sourceObjectRef, this.nodePath, this.id, this.tdacc, isMatch, 0, null);
            }
        }
        /// <summary>
        /// Selects which parsed objects take part in the search, delegating entirely to the
        /// search's ObjectScope predicate.
        /// </summary>
        [Serializable]
        internal sealed class SearchObjectFilter : FSharpFunc<QualifiedObjectReference, bool>
        {
            /// <summary>
            /// The search whose ObjectScope decides which parsed objects are visited.
            /// </summary>
            public TextConstantSearch search;

            [DebuggerNonUserCode]
            internal SearchObjectFilter(TextConstantSearch search)
            {
                this.search = search;
            }
            public override bool Invoke(QualifiedObjectReference qoref)
            {
                return this.search.ObjectScope.Invoke(qoref);
            }
        }
        /// <summary>
        /// Wraps one link in a one-element async sequence; asyncSeq.For uses it to turn each link
        /// found in an object into a yielded element. Its single shared instance holds no state.
        /// </summary>
        [Serializable]
        internal sealed class SingletonLink : FSharpFunc<SemanticAnalysis.Link, FSharp.Control.IAsyncEnumerable<SemanticAnalysis.Link>>
        {
            [DebuggerNonUserCode]
            internal SingletonLink() { }
            public override FSharp.Control.IAsyncEnumerable<SemanticAnalysis.Link> Invoke(SemanticAnalysis.Link singleMatch)
            {
                return AsyncSeq.singleton<SemanticAnalysis.Link>(singleMatch);
            }
            internal static readonly DeclarationSearch.SingletonLink Instance = new DeclarationSearch.SingletonLink();
        }
        /// <summary>
        /// Async step with no elements whose only effect is to advance the progress count by one
        /// when it runs.
        /// </summary>
        [Serializable]
        internal sealed class IncrementProgress : FSharpFunc<Unit, FSharp.Control.IAsyncEnumerable<SemanticAnalysis.Link>>
        {
            public ObservableProgressInfo progress;

            [DebuggerNonUserCode]
            internal IncrementProgress(ObservableProgressInfo progress)
            {
                this.progress = progress;
            }
            public override FSharp.Control.IAsyncEnumerable<SemanticAnalysis.Link> Invoke(Unit unitVar)
            {
                // The increment happens only when a consumer enumerates this far, since the step
                // runs under Delay.
                this.progress.Increment();
                return AsyncSeq.empty<SemanticAnalysis.Link>();
            }
        }
        /// <summary>
        /// Handles one item fetched for an object: it yields every text-constant link found in the
        /// item, then counts the object as done in the progress report.
        /// </summary>
        [Serializable]
        internal sealed class FindLinksInObject : FSharpFunc<ModuleItem<AlObject>, FSharp.Control.IAsyncEnumerable<SemanticAnalysis.Link>>
        {
            public TextConstantSearch search;
            public WorkspaceSymbolIndex index;
            public ObservableProgressInfo progress;
            public QualifiedObjectReference qoref;

            [DebuggerNonUserCode]
            internal FindLinksInObject(TextConstantSearch search, WorkspaceSymbolIndex index, ObservableProgressInfo progress,
                         QualifiedObjectReference qoref)
            {
                this.search = search;
                this.index = index;
                this.progress = progress;
                this.qoref = qoref;
            }
            public override FSharp.Control.IAsyncEnumerable<SemanticAnalysis.Link> Invoke(ModuleItem<AlObject> noInfo)
            {
                AlObject item = noInfo.Item;
                // The links are computed from the item, the module of the object reference, the
                // symbol index and the search's value pattern.
                IEnumerable<SemanticAnalysis.Link> links
                    = DeclarationSearch.FindTextContantsForObject(
                        this.qoref.Module,
                        item, this.index,
                        this.search.ValuePattern
                    );
                // Combine runs the link sequence to its end before the delayed increment, so
                // progress advances only after every link of the item has been yielded. The
                // increment runs once per item the workspace returns for the object.
                return
                    AsyncSeqExtensions.asyncSeq
                        .Combine<SemanticAnalysis.Link>(
                            AsyncSeqExtensions.asyncSeq.For<SemanticAnalysis.Link,
                                SemanticAnalysis.Link>(links,
                                DeclarationSearch.SingletonLink.Instance),
                            AsyncSeqExtensions.asyncSeq
                                .Delay<SemanticAnalysis.Link>(new DeclarationSearch.IncrementProgress(this.progress)));
            }
        }
        /// <summary>
        /// Handles one object that passed the scope filter: it updates the progress title, looks up
        /// how to fetch the object, and searches every item the workspace returns.
        /// </summary>
        [Serializable]
        internal sealed class FindLinksForObjectReference : FSharpFunc<QualifiedObjectReference, FSharp.Control.IAsyncEnumerable<SemanticAnalysis.Link>>
        {
            public TextConstantSearch search;
            public IWorkspaceAgent codebase;
            public WorkspaceSymbolIndex index;
            public ObservableProgressInfo progress;

            [DebuggerNonUserCode]
            internal FindLinksForObjectReference(TextConstantSearch search, IWorkspaceAgent codebase, WorkspaceSymbolIndex index,
                         ObservableProgressInfo progress)
            {
                this.search = search;
                this.codebase = codebase;
                this.index = index;
                this.progress = progress;
            }
            public override FSharp.Control.IAsyncEnumerable<SemanticAnalysis.Link> Invoke(QualifiedObjectReference qoref)
            {
                // The title is set before the fetch, so the progress report names the object now
                // being searched rather than the last finished one.
                this.progress.Title = qoref.Object.__nb7798cd08b5f54e7c2a781b0();
                // The index's answer for this object reference is passed with the reference to the
                // workspace agent, which yields the object's items.
                ObjectLookupAction usg = this.index.__n38c8f3e04648d64a8f7f7ace(qoref);
                // Bind runs FindLinksInObject on each item as it arrives and concatenates the link
                // sequences in order.
                return
                    AsyncSeqExtensions.asyncSeq.Bind<ModuleItem<AlObject>, SemanticAnalysis.Link>(
                        this.codebase.__ne54652a8a229edb34003d986(qoref, usg),
                        new DeclarationSearch.FindLinksInObject(this.search, this.index, this.progress, qoref));
            }
        }
        /// <summary>
        /// Entry point of the search, run when the async sequence starts. It builds the progress
        /// reporter, picks the objects to search and visits them one after another.
        /// </summary>
        [Serializable]
        internal sealed class FindDeclarationTasks : FSharpFunc<Unit, FSharp.Control.IAsyncEnumerable<SemanticAnalysis.Link>>
        {
            public TextConstantSearch search;
            public IWorkspaceAgent codebase;
            public WorkspaceSymbolIndex index;
            public IProgress<ProgressInfo> progress;

            [DebuggerNonUserCode]
            internal FindDeclarationTasks(TextConstantSearch search, IWorkspaceAgent codebase, WorkspaceSymbolIndex index,
                         IProgress<ProgressInfo> progress)
            {
                this.search = search;
                this.codebase = codebase;
                this.index = index;
                this.progress = progress;
            }
            public override FSharp.Control.IAsyncEnumerable<SemanticAnalysis.Link> Invoke(Unit unitVar)
            {
                // One ObservableProgressInfo is shared by every object step, so the title, the
                // count and the total all report through the same IProgress.
                ObservableProgressInfo observableProgress = new ObservableProgressInfo();
                observableProgress.Progress = this.progress;
                // The filtered references are put into an array first, so the total is known
                // before any object is searched. The filter's ObjectScope predicate is invoked once per
                // parsed object here.
                ImmutableArray<QualifiedObjectReference> matchingObjects =
                    global::System.Collections.Immutable.ImmutableArray.CreateRange(
                        SeqModule.Filter<QualifiedObjectReference>(new DeclarationSearch.SearchObjectFilter(this.search), this.index.ParsedObjects));
                // The count of matching objects becomes the progress total; with no matching
                // objects it is 0 and the sequence yields nothing.
                uint total = (uint) matchingObjects.Length;
                observableProgress.Total = FSharpValueOption<uint>.NewValueSome(total);
                // Objects are searched one by one in index order, and each object's links are
                // yielded before the next object is fetched.
                return
                    AsyncSeqExtensions.asyncSeq.For<QualifiedObjectReference, SemanticAnalysis.Link>(matchingObjects,
                        new DeclarationSearch.FindLinksForObjectReference(this.search, this.codebase, this.index, observableProgress));
            }
        }
    }
}
