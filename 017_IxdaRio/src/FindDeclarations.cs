/*
 * Builds cold observables that run declaration searches and text-constant searches on a
 * caller-supplied scheduler, and folds a single object into the links of text-constant variables
 * whose values match a pattern. Subscribing goes through a subscription closure, then a Schedule
 * method, then a runner that calls the matching Run method. A CancellationDisposable is shared
 * between that runner and the subscriber, so disposing the subscription signals the search in
 * progress. The fold swaps in TextConstantLinkFactory for per-variable declarations, and
 * TextConstantLinkSequence yields at most one link per declaration.
 */
using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.Linq;
using System.Text.RegularExpressions;
using System.Reactive;
using System.Reactive.Disposables;
using System.Reactive.Linq;
using System.Reactive.Concurrency;
using Microsoft.FSharp.Core;
using Microsoft.FSharp.Core.CompilerServices;
using Microsoft.FSharp.Collections;
using static Vallavan.Basis.Text;
using Vallavan.Syntax;
using Vallavan.Folder;
using Vallavan.Semantics;
using static Vallavan.Semantics.SemanticAnalysis;
using Vallavan.Process.Signal;
using Vallavan.Index;
using ObjectDescriptor = Vallavan.Index.ObjectDescriptor;

namespace IxdaRio;

[global::Microsoft.FSharp.Core.AutoOpenAttribute()]
[global::Microsoft.FSharp.Core.CompilationMappingAttribute((global::Microsoft.FSharp.Core.SourceConstructFlags)7)]
public static partial class FindDeclarations
{
   /// <summary>
   /// Queues one declaration search on the scheduler and returns right away; the search itself runs
   /// later in DeclarationSearchRunner.Invoke.
   /// </summary>
   internal static IDisposable ScheduleDeclarationSearch(IdentifierSearch search, IScheduler scheduler, WorkspaceSymbolIndex index, IObserver<Signal<Link>> observer)
   {
      // The same disposable goes to the runner and back to the subscriber, so disposing the
      // subscription flags cancellation for the search the runner starts.
      var cancel = new CancellationDisposable();
      Scheduler.Schedule(scheduler, new Action(new FindDeclarations.DeclarationSearchRunner(search, index, observer, cancel).Invoke));
      return cancel;
   }

   /// <summary>
   /// Returns a cold observable: nothing runs until subscription, and each subscription schedules
   /// its own separate search with its own cancellation.
   /// </summary>
   public static IObservable<Signal<Link>> FindDeclarationsProcess(IdentifierSearch search, WorkspaceSymbolIndex index, IScheduler scheduler)
   {
      // The scheduler is checked when the observable is built, not when it is subscribed, so a
      // null scheduler throws here; search and index are not checked.
      if (LanguagePrimitives.HashCompare.GenericEqualityIntrinsic<IScheduler>(scheduler, null))
      {
         throw new ArgumentNullException("scheduler");
      }
      return Observable.Create<Signal<Link>>(new Func<IObserver<Signal<Link>>, IDisposable>(
         new FindDeclarations.DeclarationSearchSubscription(search, index, scheduler).Invoke));
   }

   /// <summary>
   /// Yields a link for each variable declared with a text-constant type whose values match
   /// valuePattern, wrapped as an external reference from this object. The links come lazily from
   /// the fold's sequence combiners.
   /// </summary>
   public static IEnumerable<Link> FindTextContantsForObject(AlObject no, WorkspaceSymbolIndex index, string valuePattern)
   {
      // The pattern is first turned into a NavPattern, and its compiled regex is shared by every
      // declaration the fold visits.
      var regex = (new NavPattern(valuePattern)).RegexCompiled;

      // The fold starts at the object's own top path, named by its symbol when the index knows it.
      var symbol = index.TryContextFreeObjectSymbol(no.NameReference).TryExactlyOne;
      // When the index has no single symbol for the object's name, the module falls back to
      // Guid.Empty and the symbol to 0, so the fold still has a top path.
      var moduleId = symbol.IsValueSome ? index.QualifiedObjectReference(symbol.Item).Module : Guid.Empty;
      var top = NodePath.NewTop(new ObjectMetadataStep(moduleId, symbol.IsValueSome ? symbol.Item : 0));
      var source = new Vallavan.Workspace.QualifiedObjectReference(moduleId, no.NameReference);

      var _combiners = SuperCombiner.ContextSeqCombiners<NodePath, Link>(top);
      var code = _combiners.CodeCombiners;

      // Reuses every default context-sequence combiner and replaces only the
      // per-variable-declaration slot with TextConstantLinkFactory, so links come only from
      // variable declarations. Statements, expressions, properties and the other parts fold as
      // usual.
      var combiners = new Combiners<NodePath, IEnumerable<Link>>(
         _combiners.StmtCombiners, _combiners.ExpCombiners, new CodeCombiners<NodePath, IEnumerable<Link>>(code.fVariableDeclarationEmpty, code.fVariableDeclarationSequence,
         new FindDeclarations.TextConstantLinkFactory(no, regex, source, index), code.fVariableDeclarations, code.fVariableDeclarationsList, code.fParameterDeclarationEmpty, code.fParameterDeclarationSequence, code.fParameterDeclaration, code.fProcedureBody, code.fReturnType, code.fProcedureHeader, code.fProcedureDeclarationEmpty, code.fProcedureDeclarationSequence, code.fProcedureDeclaration, code.fEventHeader, code.fEventDeclarationEmpty, code.fEventDeclarationSequence, code.fEventDeclaration, code.fCode, code.fTypeDotNet, code.fTypeOption, code.fOptionValue, code.fOptionValues, code.fTypeArray, code.fTypeDictionary, code.fTypeList, code.fTypeDefault, code.fAnnotation, code.fAnnotations), _combiners.PropertyCombiners, _combiners.PageCombiners, _combiners.ReportCombiners, _combiners.TableCombiners, _combiners.QueryCombiners, _combiners.XmlPortCombiners, _combiners.EnumCombiners, _combiners.DotNetCombiners, _combiners.ObjectCombiners);

      // Folding starts from the empty sequence at the top path, with a node-path context built
      // from the index.
      return Vallavan.Folder.Folder.Fold(no, top, NodePathContextBuilder.Build(index), RecursionControl.NoCal<NodePath>(), SeqModule.Empty<Link>(), combiners);
   }

   /// <summary>
   /// Mirrors ScheduleDeclarationSearch, but the runner also carries the workspace store for the
   /// text-constant search.
   /// </summary>
   internal static IDisposable ScheduleTextConstantSearch(Vallavan.Workspace.IWorkspaceAgent store, TextConstantSearch search, IScheduler scheduler, WorkspaceSymbolIndex index, IObserver<Signal<Link>> observer)
   {
      var cancel = new CancellationDisposable();
      Scheduler.Schedule(scheduler, new Action(new FindDeclarations.TextConstantSearchRunner(store, search, index, observer, cancel).Invoke));
      return cancel;
   }

   /// <summary>
   /// Cold observable for text-constant searches; like FindDeclarationsProcess, it rejects a null
   /// scheduler at call time and schedules a fresh search for each subscriber.
   /// </summary>
   public static IObservable<Signal<Link>> FindTextConstantProcess(TextConstantSearch search, Vallavan.Workspace.IWorkspaceAgent store, WorkspaceSymbolIndex index, IScheduler scheduler)
   {
      if (LanguagePrimitives.HashCompare.GenericEqualityIntrinsic<IScheduler>(scheduler, null))
      {
         throw new ArgumentNullException("scheduler");
      }
      return Observable.Create<Signal<Link>>(new Func<IObserver<Signal<Link>>, IDisposable>(
         new FindDeclarations.TextConstantSearchSubscription(search, store, index, scheduler).Invoke));
   }

   /// <summary>
   /// Adapts the search's ObjectFilter, which takes a qualified reference, into a predicate over
   /// object descriptors.
   /// </summary>
   [Serializable]
   internal sealed class ReferenceSearchFilter : FSharpFunc<ObjectDescriptor, bool>
   {
      public IdentifierSearch search;

      internal ReferenceSearchFilter(IdentifierSearch search)
      {
         this.search = search;
      }

      public override bool Invoke(ObjectDescriptor odesc) => this.search.ObjectFilter.Invoke(odesc.QualifiedObjectReference);
   }

   [Serializable]
   internal sealed class SupportedObjectFilter : FSharpFunc<ObjectDescriptor, bool>
   {
      /// <summary>
      /// One stateless shared instance is enough because the check depends only on the descriptor
      /// passed in.
      /// </summary>
      internal static readonly SupportedObjectFilter Instance = new SupportedObjectFilter();

      internal SupportedObjectFilter()
      {
      }

      public override bool Invoke(ObjectDescriptor odesc) => ObjectReferenceExtensions.IsSupportedObjectType(odesc.NameReference);
   }

   /// <summary>
   /// Holds everything one scheduled declaration search needs, so the scheduler can run it later as
   /// a plain Action.
   /// </summary>
   [Serializable]
   internal sealed class DeclarationSearchRunner
   {
      public IdentifierSearch search;

      public WorkspaceSymbolIndex index;

      public IObserver<Signal<Link>> observer;

      public CancellationDisposable cancel;

      internal DeclarationSearchRunner(IdentifierSearch search, WorkspaceSymbolIndex index, IObserver<Signal<Link>> observer, CancellationDisposable cancel)
      {
         this.search = search;
         this.index = index;
         this.observer = observer;
         this.cancel = cancel;
      }

      /// <summary>
      /// Passes along the cancellation disposable the subscriber holds; the final argument is
      /// always null from this runner.
      /// </summary>
      internal void Invoke() => FindDeclarations.RunDeclarationSearch(this.search, this.index, this.observer, this.cancel, null);
   }

   /// <summary>
   /// Captures the search inputs so Observable.Create can start a new scheduled search for each
   /// observer that subscribes.
   /// </summary>
   [Serializable]
   internal sealed class DeclarationSearchSubscription
   {
      public IdentifierSearch search;

      public WorkspaceSymbolIndex index;

      public IScheduler scheduler;

      internal DeclarationSearchSubscription(IdentifierSearch search, WorkspaceSymbolIndex index, IScheduler scheduler)
      {
         this.search = search;
         this.index = index;
         this.scheduler = scheduler;
      }

      internal IDisposable Invoke(IObserver<Signal<Link>> delegateArg0) => FindDeclarations.ScheduleDeclarationSearch(this.search, this.scheduler, this.index, delegateArg0);
   }

   /// <summary>
   /// Two-argument closure that joins two link sequences lazily with Seq.append, keeping the order
   /// a then b.
   /// </summary>
   [Serializable]
   internal sealed class SequenceAppender : OptimizedClosures.FSharpFunc<IEnumerable<Link>, IEnumerable<Link>, IEnumerable<Link>>
   {
      internal static readonly SequenceAppender Instance = new SequenceAppender();

      [global::System.Diagnostics.DebuggerNonUserCode()]
      internal SequenceAppender()
      {
      }

      public override IEnumerable<Link> Invoke(IEnumerable<Link> a, IEnumerable<Link> b) => SeqModule.Append<Link>(a, b);
   }

   [Serializable]
   internal sealed class ValueRegexFilter : FSharpFunc<string, bool>
   {
      public Regex regex;

      internal ValueRegexFilter(Regex regex)
      {
         this.regex = regex;
      }

      /// <summary>
      /// Picks the text to match. "1=Hello" has '=' at 1, so "Hello" is tested. "ABC=" ends in '=',
      /// so "" is tested. "Name=Value" has '=' at 4, and "Plain" has none, so the whole string is
      /// tested.
      /// </summary>
      public override bool Invoke(string s)
      {
         int eq = s.IndexOf('=');
         string m;
         // An '=' found beyond index 3 is taken as part of the value, so the full string is
         // matched.
         if (eq == -1 || eq > 3)
         {
            m = s;
         }
         else if (eq == s.Length - 1)
         {
            m = "";
         }
         else
         {
            m = s.Substring(eq + 1);
         }
         return this.regex.IsMatch(m);
      }
   }

   /// <summary>
   /// Lazy sequence of zero or one link for a single variable declaration: it yields a link only
   /// when the type is a text constant and at least one of its values passes isMatch.
   /// </summary>
   [Serializable]
   [global::System.Runtime.InteropServices.StructLayout(global::System.Runtime.InteropServices.LayoutKind.Auto, CharSet = global::System.Runtime.InteropServices.CharSet.Auto)]
   [global::System.Runtime.CompilerServices.SpecialName]
   [global::Microsoft.FSharp.Core.CompilationMapping((global::Microsoft.FSharp.Core.SourceConstructFlags)6)]
   internal sealed class TextConstantLinkSequence : GeneratedSequenceBase<Link>
   {
      public AlObject no;

      public NodePath nodePath;

      public Identifier id;

      public TypeDefinition td;

      public FSharpFunc<string, bool> isMatch;

      public Vallavan.Workspace.QualifiedObjectReference source;

      public WorkspaceSymbolIndex index;

      /// <summary>
      /// 0 means not yet started, 1 means the single link has been produced, and 3 means finished;
      /// the code also tests for 2, but nothing shown ever sets it.
      /// </summary>
      [DebuggerBrowsable(DebuggerBrowsableState.Never)]
      public int State;

      [DebuggerBrowsable(DebuggerBrowsableState.Never)]
      public Link current;

      public TextConstantLinkSequence(AlObject no, NodePath nodePath, Identifier id, TypeDefinition td, FSharpFunc<string, bool> isMatch, int state,
         Link current, Vallavan.Workspace.QualifiedObjectReference source, WorkspaceSymbolIndex index)
      {
         this.source = source;
         this.index = index;
         this.no = no;
         this.nodePath = nodePath;
         this.id = id;
         this.td = td;
         this.isMatch = isMatch;
         this.State = state;
         this.current = current;
      }

      public override int GenerateNext(ref IEnumerable<Link> next)
      {
         // Only the first call does any work; a call in state 1 drops to the end below, so the
         // sequence never yields more than one link.
         if (this.State != 1 && this.State != 2 && this.State != 3)
         {
            if (this.td is TypeDefinition.TypeTextConst text)
            {
               // Null constant values become "" before matching, so isMatch never receives null.
               FSharpList<string> values = ListModule.Map(FSharpFunc<IdentifierEqualsString, string>.FromConverter(v => v.String ?? ""), text.Item1);
               if (ListModule.Exists<string>(this.isMatch, values))
               {
                  // The variable link is wrapped in an external reference link built from the
                  // object's reference and the path's declaration references.
                  Link link = Link.NewVariableLink(this.id);
                  this.State = 1;
                  this.current = Link.NewExternalReferenceLink(LinkInfo.Create(this.source, link, this.nodePath.DeclarationReferences(this.index), null));
                  return 1;
               }
            }
         }
         // Reached on a non-text type, on no matching value, or on the call after the link was
         // yielded; returning 0 ends the enumeration.
         this.State = 3;
         this.current = null;
         return 0;
      }

      /// <summary>
      /// Closing marks the sequence finished, so any later GenerateNext call yields nothing.
      /// </summary>
      public override void Close()
      {
         this.State = 3;
      }

      public override bool CheckClose
      {
         get
         {
            switch (this.State)
            {
               case 0:
               case 3:
                  return false;
               case 1:
                  break;
               case 2:
                  return false;
               default:
                  return false;
            }
            return false;
         }
      }

      [global::System.Diagnostics.DebuggerNonUserCode()]
      public override Link LastGenerated => this.current;

      /// <summary>
      /// Each enumeration starts again from state 0 with the same inputs, so enumerating twice runs
      /// the type check and regex match again.
      /// </summary>
      [global::System.Diagnostics.DebuggerNonUserCode()]
      public override IEnumerator<Link> GetFreshEnumerator() => new FindDeclarations.TextConstantLinkSequence(this.no, this.nodePath, this.id, this.td, this.isMatch, 0, null, this.source, this.index);
   }

   /// <summary>
   /// Per-variable-declaration combiner: it turns each declaration into a function from positions
   /// to that declaration's link sequence.
   /// </summary>
   [Serializable]
   internal sealed class TextConstantLinkFactory : OptimizedClosures.FSharpFunc<NodePath, Folded<FSharpList<Annotation>, IEnumerable<Link>>, Identifier, Folded<TypeDefinition, IEnumerable<Link>>, VariableScope, FSharpFunc<System.Collections.Immutable.ImmutableArray<Position>, IEnumerable<Link>>>
   {
      public AlObject no;

      public Regex regex;

      public Vallavan.Workspace.QualifiedObjectReference source;

      public WorkspaceSymbolIndex index;

      [global::System.Diagnostics.DebuggerNonUserCode()]
      internal TextConstantLinkFactory(AlObject no, Regex regex, Vallavan.Workspace.QualifiedObjectReference source, WorkspaceSymbolIndex index)
      {
         this.no = no;
         this.regex = regex;
         this.source = source;
         this.index = index;
      }

      /// <summary>
      /// Only the identifier and the unfolded type definition are used; annotations, scope and the
      /// folded type result are ignored.
      /// </summary>
      public override FSharpFunc<System.Collections.Immutable.ImmutableArray<Position>, IEnumerable<Link>> Invoke(NodePath nodePath, Folded<FSharpList<Annotation>, IEnumerable<Link>> annotations, Identifier id, Folded<TypeDefinition, IEnumerable<Link>> td, VariableScope scope)
      {
         // A new filter wraps the shared regex for each declaration; it holds no state of its own
         // beyond the regex.
         FSharpFunc<string, bool> isMatch = new FindDeclarations.ValueRegexFilter(this.regex);

         IEnumerable<Link> links = new FindDeclarations.TextConstantLinkSequence(this.no, nodePath, id, td.Source, isMatch, 0, null, this.source, this.index);
         // The returned function ignores the positions and always gives back the same lazy
         // sequence, which is evaluated only when enumerated.
         return FuncConvert.FromFunc((System.Collections.Immutable.ImmutableArray<Position> p) => links);
      }
   }

   /// <summary>
   /// Exposes the text-constant search's ObjectFilter as an F# predicate over qualified object
   /// references.
   /// </summary>
   [Serializable]
   internal sealed class TextConstantReferenceFilter : FSharpFunc<Vallavan.Workspace.QualifiedObjectReference, bool>
   {
      public TextConstantSearch search;

      internal TextConstantReferenceFilter(TextConstantSearch search)
      {
         this.search = search;
      }

      public override bool Invoke(Vallavan.Workspace.QualifiedObjectReference oref) => this.search.ObjectFilter.Invoke(oref);
   }

   /// <summary>
   /// Holds the store, search and cancellation for one scheduled text-constant search, so the
   /// scheduler can run it as a plain Action.
   /// </summary>
   [Serializable]
   internal sealed class TextConstantSearchRunner
   {
      public Vallavan.Workspace.IWorkspaceAgent store;

      public TextConstantSearch search;

      public WorkspaceSymbolIndex index;

      public IObserver<Signal<Link>> observer;

      public CancellationDisposable cancel;

      internal TextConstantSearchRunner(Vallavan.Workspace.IWorkspaceAgent store, TextConstantSearch search, WorkspaceSymbolIndex index, IObserver<Signal<Link>> observer, CancellationDisposable cancel)
      {
         this.store = store;
         this.search = search;
         this.index = index;
         this.observer = observer;
         this.cancel = cancel;
      }

      internal void Invoke() => FindDeclarations.RunTextConstantSearch(this.store, this.search, this.index, this.observer, this.cancel, null);
   }

   /// <summary>
   /// Captures the inputs so each observer that subscribes triggers its own
   /// ScheduleTextConstantSearch call.
   /// </summary>
   [Serializable]
   internal sealed class TextConstantSearchSubscription
   {
      public TextConstantSearch search;

      public Vallavan.Workspace.IWorkspaceAgent store;

      public WorkspaceSymbolIndex index;

      public IScheduler scheduler;

      internal TextConstantSearchSubscription(TextConstantSearch search, Vallavan.Workspace.IWorkspaceAgent store, WorkspaceSymbolIndex index, IScheduler scheduler)
      {
         this.search = search;
         this.store = store;
         this.index = index;
         this.scheduler = scheduler;
      }

      internal IDisposable Invoke(IObserver<Signal<Link>> delegateArg0) => FindDeclarations.ScheduleTextConstantSearch(this.store, this.search, this.scheduler, this.index, delegateArg0);
   }
}
