using System;
using System.Collections.Generic;
using System.Collections.Immutable;
using System.Linq;
using System.Reactive.Disposables;
using System.Text.RegularExpressions;
using Microsoft.FSharp.Core;
using Microsoft.FSharp.Control;
using Vallavan.Syntax;
using Vallavan.Index;
using Vallavan.Workspace;
using static Vallavan.Semantics.SemanticAnalysis;
using Sig = Vallavan.Process.Signal;

namespace IxdaRio {

  public static partial class FindCode {

    /// <summary>
    /// The begin and end positions of the documentation trigger of a C/AL object: the last
    /// BEGIN { ... } END. block of its source. Sources without one (AL objects) give no positions.
    /// </summary>
    internal static ImmutableArray<Position> DocumentationTriggerPositions(string body) {
      var end = body.LastIndexOf("END.", StringComparison.Ordinal);
      var begin = end < 0 ? -1 : body.LastIndexOf("BEGIN", end, StringComparison.Ordinal);
      if (begin < 0) {
        return ImmutableArray<Position>.Empty;
      }
      var inner = body.Substring(begin + 5, end - begin - 5).Trim();
      if (!inner.StartsWith("{", StringComparison.Ordinal) || !inner.EndsWith("}", StringComparison.Ordinal)) {
        return ImmutableArray<Position>.Empty;
      }
      return ImmutableArray.Create(new Position(0, 0, begin, begin + 4), new Position(0, 0, end, end + 3));
    }

    /// <summary>
    /// Searches the objects of the index that the search's scope keeps, one at a time: a status
    /// signal per object, a value signal per matching line and an error signal for an object that
    /// cannot be read. A disposed cancel token stops the run.
    /// </summary>
    internal static void Process(IWorkspaceAgent store, CodeSearch search, WorkspaceSymbolIndex index, IObserver<Sig.Signal<Link>> observer, CancellationDisposable cancel) {
      try {
        var regex = new Regex(search.LinePattern, RegexOptions.IgnoreCase | RegexOptions.CultureInvariant);
        var sourceCache = new SourceCache(store);
        var objects = index.ObjectDescriptors
          .Where(d => ObjectReferenceExtensions.IsSupportedObjectType(d.NameReference) && search.ObjectScope.Invoke(d.QualifiedObjectReference))
          .ToList();
        int n = 0;
        foreach (var descriptor in objects) {
          if (cancel.IsDisposed) {
            return;
          }
          n++;
          observer.OnNext(Sig.Signal<Link>.NewStatusSignal($"Searching {descriptor.Format} ({n}/{objects.Count})"));
          List<Link> links;
          try {
            var source = descriptor.QualifiedObjectReference;
            var lookupAction = ObjectLookupActionExtensions.ResolveObjectLookupAction(index, source);
            var no = FSharpAsync.RunSynchronously(IWorkspaceAgentExtensions.GetObjectAsync(store, source, lookupAction), null, null).Item;
            links = FindCodeLinesForObject(no, source, sourceCache, regex, index).ToList();
          }
          catch (Exception e) {
            observer.OnNext(Sig.Signal<Link>.NewErrorSignal(e));
            continue;
          }
          foreach (var link in links) {
            if (cancel.IsDisposed) {
              return;
            }
            observer.OnNext(Sig.Signal<Link>.NewValueSignal(link));
          }
        }
        observer.OnCompleted();
      }
      catch (Exception e) {
        observer.OnError(e);
      }
    }
  }
}
