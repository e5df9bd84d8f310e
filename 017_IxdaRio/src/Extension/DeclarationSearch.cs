using System;
using System.Collections.Generic;
using System.Linq;
using FSharp.Control;
using Microsoft.FSharp.Core;
using Vallavan.Basis;
using Vallavan.Index;
using Link = Vallavan.Semantics.SemanticAnalysis.Link;

#if EXTENSION
namespace IxdaRio.Extension;
#else
namespace IxdaRio;
#endif

/// <summary>
/// Declaration search algorithm.
/// </summary>
public static partial class DeclarationSearch
{
  /// <summary>
  /// Finds all declarations satisfying a search asynchronously.
  /// </summary>
  /// <param name="search">
  /// The search.
  /// </param>
  /// <param name="index">
  /// The index to search, using the file from the search.
  /// </param>
  /// <param name="progress">
  /// An optional progress reporter to receive progress updates.
  /// </param>
  public static FSharp.Control.IAsyncEnumerable<Link> FindDeclarationsAsync
    (IdentifierSearch search,
     WorkspaceSymbolIndex index,
     IProgress<ProgressInfo> progress)
  {
    return AsyncSeq.ofSeq(Search());

    IEnumerable<Link> Search()
    {
      progress?.Report(new(0, "Starting search..."));

      var symbols =
        search.Query switch
        {
          IdentifierQuery.Exact query =>
            index.SortedReferenceSymbolsEnumerable.Where(symbol => {
              return search.Configuration.CaseSensitive
                ? symbol.Identifier.Text.Span.SequenceEqual(query.Text.Span)
                : symbol
                    .Identifier
                    .Text
                    .Span
                    .ToString()
                    .ToUpper()
                    .AsSpan()
                    .SequenceEqual(query.Text.Span.ToString().ToUpper());
            }),
          IdentifierQuery.Wildcard query =>
            index.SortedReferenceSymbolsEnumerable.Where(symbol => {
              return Wildcard.IsMatchText
                (search.Configuration.CaseSensitive,
                 symbol.Identifier.Text.Span,
                 query.Pattern.Span);
            }),
          _ =>
            throw new ArgumentOutOfRangeException(nameof(search))
        };

      var links =
        from symbol in symbols
        from link in symbol.Definitions.DefiningLinksEnumerable
        where link.Identifier == null
           || !link.Identifier.Value.IsMissing
        select link;

      var progressWrapper = new StrictProgressReportingEnumerable<Link>
        (links, progress);
      foreach (var item in progressWrapper) yield return item;

      progress?.Report(new(1, "Search complete."));
    }
  }
}
