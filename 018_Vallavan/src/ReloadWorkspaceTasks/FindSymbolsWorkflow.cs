/*
 * Serves the find_symbols tool: it validates a request, runs a regex-driven query over the current
 * workspace's symbol index, and returns one page of sorted matches with an optional note for the
 * caller. FindSymbolsAsync wraps FindSymbolsTask, which checks the input in a fixed order and
 * returns the first failure it meets. FindSymbolsGenerator then filters, sorts, pages and projects
 * the results. It also counts matches from built-in objects and chooses one guidance message,
 * merging the two into the note. Option values follow the F# convention, where null stands for
 * None.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Text.RegularExpressions;
using System.Threading.Tasks;
using Microsoft.FSharp.Collections;
using Microsoft.FSharp.Core;
using Vallavan.Basis;
using Vallavan.Index;
using Vallavan.Services.ModelContextProtocol.Data;
using Vallavan.Services.ModelContextProtocol.Tools;
using Vallavan.Services.WorkspaceQuery;
using Vallavan.Syntax;
using McpSymbolKind = Vallavan.Services.ModelContextProtocol.Data.McpData.McpSymbolKind;
using Request = Vallavan.Services.ModelContextProtocol.Tools.SymbolMcpData.Request;
using FindSymbolsResult = Vallavan.Services.ModelContextProtocol.Tools.SymbolMcpData.FindSymbolsResult;
using Symbol = Vallavan.Services.ModelContextProtocol.Tools.SymbolMcpData.Symbol;
using VersionListFilter = Vallavan.Services.ModelContextProtocol.Tools.SymbolMcpData.VersionListFilter;
using McpSymbolsLevel = Vallavan.Services.ModelContextProtocol.Tools.SymbolMcpData.McpSymbolsLevel;
using Result = Vallavan.Services.ModelContextProtocol.Data.McpData.Result<Vallavan.Services.ModelContextProtocol.Tools.SymbolMcpData.FindSymbolsResult>;

namespace ReloadWorkspaceTasks;

/// <summary>The body of the <c>find_symbols</c> MCP tool.</summary>
internal static class FindSymbolsWorkflow
{
    /// <summary>
    /// Page size used when the request's paging options do not supply one.
    /// </summary>
    private const int DefaultPageSize = 75;

    /// <summary>
    /// Runs the search. Cancellation propagates, every other exception becomes an
    /// <c>UnknownError</c> tool result.
    /// </summary>
    internal static async Task<Result> FindSymbolsAsync(FindSymbolsTool tool, Request request)
    {
      try {
        // FindSymbolsTask runs synchronously inside the try, so any exception it throws, other
        // than a cancellation, is turned into an UnknownError result here.
        return FindSymbolsTask(tool, request);
      }
      catch (Exception ex) when (!Ex.isCancel(ex)) {
        return McpErrorModule.failureWith<FindSymbolsResult>(McpErrorModule.detailOf(ex), McpError.UnknownError);
      }
    }

    /// <summary>Validates the request, then runs the query.</summary>
    private static Result FindSymbolsTask(FindSymbolsTool tool, Request request)
    {
      // A missing or empty query pattern is rejected before any other check. No other part of the
      // request is inspected in that case.
      if (request is null || string.IsNullOrEmpty(request.queryPattern))
        return McpErrorModule.failure<FindSymbolsResult>(McpError.MissingRequiredProperty);

      // Validation order decides which error the caller sees: the ID ranges are checked first,
      // then the version filter. Both are checked before the workspace snapshot is taken.
      var idRanges = FindSymbolsHelpers.validateObjectIdRanges(request.objectIdRangeList);
      if (idRanges.IsError)
        return McpErrorModule.failureWithOpt<FindSymbolsResult>(FSharpOption<string>.Some(idRanges.ErrorValue), McpError.InvalidRequest);

      var versionFilter = FindSymbolsHelpers.validateVersionListFilter(request.versionFilter);
      if (versionFilter.IsError)
        return McpErrorModule.failureWithOpt<FindSymbolsResult>(FSharpOption<string>.Some(versionFilter.ErrorValue), McpError.InvalidRequest);

      // A None snapshot, which is null here, means the workspace is not available. The caller gets
      // WorkspaceReloading instead of an empty result.
      var snapshotOption = tool.workspaceProvider.TrySnapshot;
      if (snapshotOption is null)
        return McpErrorModule.failure<FindSymbolsResult>(McpError.WorkspaceReloading);
      var snapshot = snapshotOption.Value;

      var queryRegex = McpPatternText.tryCompile("queryRegex", request.queryPattern);
      if (queryRegex.IsError)
        return McpErrorModule.failureWithOpt<FindSymbolsResult>(FSharpOption<string>.Some(queryRegex.ErrorValue), McpError.InvalidPattern);

      // Stays None when no objectsPattern is given, so the query applies no object-name filter. A
      // pattern that fails to compile stops the request with InvalidPattern.
      FSharpOption<Regex> objectRegex = null;
      if (request.objectsPattern is not null) {
        var compiled = McpPatternText.tryCompile("objectsRegex", request.objectsPattern.Value);
        if (compiled.IsError)
          return McpErrorModule.failureWithOpt<FindSymbolsResult>(FSharpOption<string>.Some(compiled.ErrorValue), McpError.InvalidPattern);
        objectRegex = FSharpOption<Regex>.Some(compiled.ResultValue);
      }

      return FindSymbolsGenerator(request, idRanges.ResultValue, versionFilter.ResultValue, snapshot,
                                  queryRegex.ResultValue, objectRegex);
    }

    /// <summary>Queries the symbol index, filters, sorts and pages the matches, and builds the note.</summary>
    private static Result FindSymbolsGenerator(Request request,
                                               FSharpList<Tuple<FSharpOption<int>, FSharpOption<int>>> idRanges,
                                               FSharpOption<VersionListFilter> versionFilter,
                                               WorkspaceSnapshot snapshot,
                                               Regex queryRegex,
                                               FSharpOption<Regex> objectRegex)
    {
      // An absent kindFilter becomes an empty list. Kinds that symbolKindOfMcp maps to None are
      // dropped rather than rejected.
      var kinds = request.kindFilter?.Value ?? FSharpList<McpSymbolKind>.Empty;
      var symbolKinds = ListModule.OfSeq(kinds
        .Select(FindSymbolsHelpers.symbolKindOfMcp)
        .Where(kind => kind is not null)
        .Select(kind => kind.Value));
      var options = new SymbolsQuery.SymbolsQueryOptions(snapshot.symbols, queryRegex, symbolKinds, objectRegex, idRanges, null);

      // The version-list and event-role filters run in memory on the query's output, not inside
      // SymbolsQuery.
      var filtered = SymbolsQuery.run(options)
        .Where(r => versionFilter is null || FindSymbolsHelpers.matchesVersionListFilter(versionFilter.Value, r.flags.versionList))
        .Where(r => FindSymbolsHelpers.eventRoleAccepts(request.eventRoleFilter, FindSymbolsHelpers.eventRolesOf(r)));
      // Sorting before paging gives offset and limit a fixed order to slice: by object ID, type
      // and name, then by kind and symbol name within each object.
      var matches = ListModule.SortBy(
        FSharpFunc<SymbolsQuery.SymbolsQueryResult, Tuple<FSharpOption<int>, ObjectType, string, SymbolKind, string>>.FromConverter(
          r => Tuple.Create(r.objectId, r.objectType, r.objectName, r.kind, r.name)),
        ListModule.OfSeq(filtered));

      var showVersionList = request.includeVersionListFlag is not null && request.includeVersionListFlag.Value;
      var includeSignatures = request.includeSignatureFlag is not null && request.includeSignatureFlag.Value;
      var page = McpPagination.resolveWith(DefaultPageSize, request.pagingOptions);
      // The total counts every match, not just the page, so the pagination result and the notes
      // describe the full result set.
      var total = matches.Length;

      // The Metrics level returns no symbols but still reports the total through the pagination
      // result. Any other level, including the default Full, projects the requested page.
      var level = request.outputLevel?.Value ?? McpSymbolsLevel.Full;
      var symbols = level != McpSymbolsLevel.Metrics
        ? ListModule.OfSeq(McpPagination.apply(page.Limit, page.Offset, matches)
            .Select(r => SymbolProjector(r, showVersionList, includeSignatures)))
        : FSharpList<Symbol>.Empty;

      // Collects the narrowing filters the caller left out, to be named in the overflow guidance.
      // The event-role filter is not among them.
      var unsetFilters = new List<string>();
      if (kinds.IsEmpty) unsetFilters.Add("kinds");
      if (request.objectsPattern is null) unsetFilters.Add("objectsRegex");
      if (request.objectIdRangeList is null) unsetFilters.Add("objectIdRanges");
      if (request.versionFilter is null) unsetFilters.Add("versionList");
      var unset = string.Join(", ", unsetFilters);

      // IsBuiltIn is called once per distinct object, and the count then covers every match across
      // all pages. For example, 40 matches spread over 3 built-in objects give a count of 40.
      var builtIn = new HashSet<ObjectReference>(matches
        .Select(r => r.objectRef)
        .Distinct()
        .Where(reference => snapshot.IsBuiltIn(reference)));
      var builtInCount = matches.Count(r => builtIn.Contains(r.objectRef));
      FSharpOption<string> builtInNote = builtInCount == 0 ? null : FSharpOption<string>.Some(
        $"{builtInCount} of the {total} matched symbols belong to Prism's built-in system and virtual tables, " +
        "which no object file declares. objectIdRanges [{\"end\": 1999999999}] leaves out all system tables, these included.");

      // Only one guidance message is chosen, checked in this order: the event-kind hint, then the
      // empty-result hint, then the overflow hint. The event hint fires when no eventRole is set,
      // kinds includes event, and no match is an Event.
      FSharpOption<string> guidance;
      if (request.eventRoleFilter is null && ContainsEventKind(kinds) && !matches.Any(r => r.kind.Equals(SymbolKind.Event)))
        guidance = FSharpOption<string>.Some(
          "kinds:[\"event\"] selects C/AL EVENT declarations (the handler for a WITHEVENTS DotNet/Automation variable), " +
          "and this query matched none. Event publishers and subscribers are procedures: pass eventRole:\"Publisher\", " +
          "\"Subscriber\", or \"Either\" instead.");
      else if (total == 0)
        guidance = NoSymbolMatchMessage(request);
      else if (total > page.Limit)
        guidance = FSharpOption<string>.Some(unset == ""
          ? $"Your query matched {total} symbols, more than one page of {page.Limit} holds, and every narrowing filter " +
            "is already set. Tighten queryRegex, or walk the pages with paging.offset."
          : $"Your query matched {total} symbols, more than one page of {page.Limit} holds. Narrow it with a filter: {unset}.");
      else
        guidance = null;

      // The two notes are joined with a space when both exist. Otherwise whichever one exists is
      // used, or none. With zero matches the built-in note is always None.
      var note = guidance is not null && builtInNote is not null
        ? FSharpOption<string>.Some(guidance.Value + " " + builtInNote.Value)
        : guidance ?? builtInNote;

      return Result.NewSuccess(new FindSymbolsResult(McpPagination.result(total, page.Limit, page.Offset), symbols, note));
    }

    /// <summary>Maps one query result to its MCP response shape.</summary>
    private static Symbol SymbolProjector(SymbolsQuery.SymbolsQueryResult r, bool showVersionList, bool includeSignatures)
    {
      // Returns three declaration parts, which fill the last three Symbol fields in order.
      var text = FindSymbolsHelpers.declarationText(includeSignatures, r.declaration);
      // The raw version list is shown only when it was requested, when memberName2 is its first
      // union case (Tag 0), and when a version list exists.
      var versionList = showVersionList && r.memberName2.Tag == 0 && r.flags.versionList is not null
        ? FSharpOption<string>.Some(r.flags.versionList.Value.Raw)
        : null;
      return new Symbol(
        "prism:" + r.path.ToString(),
        McpData.McpObjectKindModule.toData(r.objectType),
        r.objectName,
        r.objectId,
        FindSymbolsHelpers.mcpKindOfSymbol(r.kind),
        r.name,
        versionList,
        FindSymbolsHelpers.eventRolesOf(r),
        text.Item1,
        text.Item2,
        text.Item3);
    }

    /// <summary>The note for an empty result, naming patterns whose grouping characters were likely meant literally.</summary>
    private static FSharpOption<string> NoSymbolMatchMessage(Request request)
    {
      // Each pattern adds a hint only when literalSuggestion offers an escaped form. An empty
      // result whose patterns need no escaping therefore gets no note.
      var hints = new[] {
          LiteralPatternHint("queryRegex", FSharpOption<string>.Some(request.queryPattern)),
          LiteralPatternHint("objectsRegex", request.objectsPattern),
        }
        .Where(hint => hint is not null)
        .Select(hint => hint.Value)
        .ToList();
      if (hints.Count == 0) return null;
      return FSharpOption<string>.Some("No symbol matched. " + string.Join(" ", hints));
    }

    private static FSharpOption<string> LiteralPatternHint(string parameter, FSharpOption<string> pattern)
    {
      // A missing pattern, such as an unset objectsPattern, yields no hint.
      if (pattern is null) return null;
      var escaped = McpPatternText.literalSuggestion(pattern.Value);
      if (escaped is null) return null;
      return FSharpOption<string>.Some(
        $"'{parameter}' is a regular expression, so its grouping characters do not match themselves. " +
        $"To match the text literally, escape them: \"{escaped.Value}\".");
    }

    private static bool ContainsEventKind(FSharpList<McpSymbolKind> kinds) =>
      kinds.Any(kind => kind == McpSymbolKind.Event);
}
