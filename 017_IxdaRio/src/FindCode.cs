/*
 * Searches object source code for lines that match a regular expression and reports each hit as a
 * Link. Per object, FindCodeLinesForObject first yields hits from NewCodeLineSequence, then folds
 * the object's syntax tree with default combiners in which only the code-body step is swapped for
 * one that matches lines. Every source read goes through one SourceCache, so an object's text is
 * fetched once while it is searched. FindCodeLinesProcess wraps the search as an observable that
 * schedules Process for each subscriber and hands it a cancellation disposable.
 */
using static IxdaRio.ViewModel.CodeViewModels;
using IxdaRio.ViewModel;

using System;
using Microsoft.FSharp.Core;
using Microsoft.FSharp.Collections;
using System.Linq;
using System.Diagnostics;
using System.Collections.Generic;
using System.Reactive.Concurrency;
using System.Reactive.Linq;
using System.Reactive.Disposables;
using System.Text.RegularExpressions;

using U = Microsoft.FSharp.Core.Unit;
using I = Vallavan.Semantics.SemanticAnalysis.Link;
using Sig = Vallavan.Process.Signal;

using Vallavan.Syntax;
using Vallavan.Semantics;
using Microsoft.FSharp.Control;
using Vallavan.Syntax.Extensions;
using static Vallavan.Semantics.SemanticAnalysis;
using Vallavan.Process;
using Vallavan.Folder;
using Vallavan.Index;
using Vallavan.Workspace;

namespace IxdaRio {

  public static partial class FindCode {

    [Serializable]
    public partial class SourceCache {
      public SourceCache(IWorkspaceAgent store) { this.store = store; }

      internal IWorkspaceAgent store;
      /// <summary>
      /// Null until the first read, so the first call to Source always fetches.
      /// </summary>
      internal FSharpOption<QualifiedObjectReference> currentObjectReference;
      internal string currentSource;

      /// <summary>
      /// The source text of the object; the last one read is kept, so the many reads of one
      /// object during its search read the file once.
      /// </summary>
      public string Source(QualifiedObjectReference objectRef) {
        // The check, fetch and update of both fields happen under one lock, so concurrent callers
        // never pair one object's reference with another object's text.
        lock (this) {
          if (currentObjectReference == null || !currentObjectReference.Value.Equals(objectRef)) {
            // Blocks the calling thread until the workspace returns the module text.
            currentSource = FSharpAsync.RunSynchronously(IWorkspaceAgentExtensions.GetModuleSourceTextAsync(store, objectRef), null, null).Item;
            currentObjectReference = FSharpOption<QualifiedObjectReference>.Some(objectRef);
          }
          return currentSource;
        }
      }
    }

    /// <summary>
    /// A search for a pattern in the code of objects.
    /// </summary>
    /// <param name="linePattern">
    /// A regular expression which is used to find lines in the code.
    /// </param>
    /// <param name="objectScope">
    /// Predicate which indicates if the ObjectReference should be considered in scope.
    /// </param>
    [Serializable]
    public sealed class CodeSearch {
      internal string searchPattern;
      internal FSharpFunc<QualifiedObjectReference, bool> objectScopeFilter;

      public string LinePattern => searchPattern;
      public FSharpFunc<QualifiedObjectReference, bool> ObjectScope => objectScopeFilter;

      public CodeSearch(string linePattern, FSharpFunc<QualifiedObjectReference, bool> objectScope) {
        this.searchPattern = linePattern;
        this.objectScopeFilter = objectScope;
      }

      /// <summary>
      /// Formats the whole instance with F# "%+A" structured printing, which includes the pattern
      /// and the scope function.
      /// </summary>
      public override string ToString()
        => ExtraTopLevelOperators.PrintFormatToString<FSharpFunc<CodeSearch, string>>(
          new PrintfFormat<FSharpFunc<CodeSearch, string>, U, string, string, CodeSearch>("%+A")
        ).Invoke(this);
    }

    internal static IEnumerable<Link> NewCodeLineSequence(SourceCache sourceCache, Regex regex, AlObject no, QualifiedObjectReference source, WorkspaceSymbolIndex index) {

      var newlineLength = Environment.NewLine.Length;
      var body = sourceCache.Source(source);
      // An empty set of positions means there is nothing to scan, so the sequence ends with no
      // links.
      var positions = DocumentationTriggerPositions(body);
      if (!positions.Any()) {
        yield break;
      }
      var codeFragment = CodeFragment.OfBody(body, positions);
      var lines = SeqModule.ToList(codeFragment.Lines);
      foreach (var line in lines.Skip(1).Take(lines.Length - 2)) {

        if (regex.IsMatch(line.Text)) {

          // The fragment-relative line start is shifted by the fragment's start to give an offset
          // into the whole body.
          var link = Link.NewCodeLineLink(codeFragment.Range.StartIndex + line.StartIndex);
          yield return Link.NewExternalReferenceLink(LinkInfo.Create(
            source,
            link,
            ListModule.OfSeq(new[] { DeclarationReference.NewObjectReference(source) }),
            null
          ));
        }
      }
    }

    static IEnumerable<Link> CodeLinesInFragment(AlObject no, QualifiedObjectReference source, WorkspaceSymbolIndex index, Regex regex, NodePath nodePath, CodeFragment codeFragment, string body) {
      foreach (var line in codeFragment.Lines) {
        if (regex.IsMatch(line.Text)) {
          var start = codeFragment.Range.StartIndex + line.StartIndex;
          // Counts '\n' before the hit to get a 1-based line number: if start is 10 and two
          // newlines precede it, the line is 3.
          var lineNumber = 1 + body.AsSpan(0, start).Count('\n');
          var identifier = new Identifier(
            "codeline",
            new Position(lineNumber, 0, start, start + line.Text.Length)
          );
          yield return nodePath.Link(source, index, FSharpOption<Identifier>.Some(identifier), null, null);
        }
      }
    }

    /// <summary>
    /// Both loops are lazy: the tree fold only begins once the first sequence has been fully
    /// enumerated.
    /// </summary>
    static IEnumerable<Link> CombinedLinks(AlObject no, QualifiedObjectReference source, SourceCache sourceCache, Regex regex, WorkspaceSymbolIndex index, NodePath top, Combiners<NodePath, IEnumerable<Link>> combiners) {
      foreach (var link in NewCodeLineSequence(sourceCache, regex, no, source, index)) {
        yield return link;
      }
      foreach (var link in Folder.FoldObject(no, top, NodePathContextBuilder.Build(index), RecursionControl.NoCal<NodePath>(), SeqModule.Empty<Link>(), combiners)) {
        yield return link;
      }
    }

    public static IEnumerable<Link> FindCodeLinesForObject(AlObject no, QualifiedObjectReference source, SourceCache sourceCache, Regex regex, WorkspaceSymbolIndex index) {
      var symbol = index.TryContextFreeObjectSymbol(source);
      // Uses 0 as the symbol when the index has no context-free symbol for the object.
      var top = NodePath.NewTop(new ObjectMetadataStep(source.Module, symbol.IsValueSome ? symbol.Value : 0));
      var superCombiners = SuperCombiner.ContextSeqCombiners<NodePath, Link>(top);
      var code = superCombiners.CodeCombiners;
      // Ignores the fold results for variable declarations and statements and scans only the
      // fragment of the source at the positions it is given, so each code body is searched once at
      // its own node path.
      var codeFolder = FuncConvert.FromFunc<NodePath, FSharpOption<Folded<VariableDeclarations, IEnumerable<Link>>>, Folded<Statement, IEnumerable<Link>>, System.Collections.Immutable.ImmutableArray<Position>, IEnumerable<Link>>((nodePath, __, stmt, p) => {
        var body = sourceCache.Source(source);
        var codeFragment = CodeFragment.OfBody(body, p);
        return CodeLinesInFragment(no, source, index, regex, nodePath, codeFragment, body);
      });
      // Copies every default combiner group and, within the code group, replaces only the
      // code-body entry with codeFolder.
      var combiners = new Combiners<NodePath, IEnumerable<Link>>(
        superCombiners.StmtCombiners,
        superCombiners.ExpCombiners,
        new CodeCombiners<NodePath, IEnumerable<Link>>(
          code.fVariableDeclarationEmpty,
          code.fVariableDeclarationSequence,
          code.fVariableDeclaration,
          code.fVariableDeclarations,
          code.fVariableDeclarationsList,
          code.fParameterDeclarationEmpty,
          code.fParameterDeclarationSequence,
          code.fParameterDeclaration,
          codeFolder,
          code.fReturnType,
          code.fProcedureHeader,
          code.fProcedureDeclarationEmpty,
          code.fProcedureDeclarationSequence,
          code.fProcedureDeclaration,
          code.fEventHeader,
          code.fEventDeclarationEmpty,
          code.fEventDeclarationSequence,
          code.fEventDeclaration,
          code.fCode,
          code.fTypeDotNet,
          code.fTypeOption,
          code.fOptionValue,
          code.fOptionValues,
          code.fTypeArray,
          code.fTypeDictionary,
          code.fTypeList,
          code.fTypeDefault,
          code.fAnnotation,
          code.fAnnotations
        ),
        superCombiners.PropertyCombiners,
        superCombiners.PageCombiners,
        superCombiners.ReportCombiners,
        superCombiners.TableCombiners,
        superCombiners.QueryCombiners,
        superCombiners.XmlPortCombiners,
        superCombiners.EnumCombiners,
        superCombiners.DotNetCombiners,
        superCombiners.ObjectCombiners
      );
      return CombinedLinks(no, source, sourceCache, regex, index, top, combiners);
    }

    /// <summary>
    /// A null scheduler throws at call time, before any subscription. Each subscription starts its
    /// own search.
    /// </summary>
    public static IObservable<Sig.Signal<Link>> FindCodeLinesProcess(CodeSearch search, IWorkspaceAgent store, WorkspaceSymbolIndex index, IScheduler scheduler)
      => scheduler == null
      ? throw new ArgumentNullException("scheduler")
      : Observable.Create<Sig.Signal<Link>>(delegateArg0 => StartCodeLineSearch(store, search, scheduler, index, delegateArg0));

    internal static IDisposable StartCodeLineSearch(IWorkspaceAgent store, CodeSearch search, IScheduler scheduler, WorkspaceSymbolIndex index, IObserver<Sig.Signal<Link>> observer) {
      var cancel = new CancellationDisposable();
      // Process gets the observer and the cancellation disposable. The disposable from Schedule is
      // kept in ret but is not returned.
      IDisposable ret = scheduler.Schedule((Action)(() => Process(store, search, index, observer, cancel)));
      // Disposing the subscription disposes cancel, which is the same object Process holds.
      return cancel;
    }

  }

}
