/*
 * Resolves a Prism Path request to a declaration or a whole object and builds a paged
 * FindReferencesResult of the places that use it. FindReferencesComputation checks the request,
 * takes a workspace snapshot, then parses and resolves the path. When the path has a member step
 * and the snapshot has an object index store, executeWithIndexedStore runs a usages query, then
 * sorts, filters, groups by object and pages the links. Otherwise executeObjectLevel lists the
 * objects that the symbol index records as users. Each failing stage returns a typed McpError
 * result, and any exception other than cancellation is reported as UnknownError.
 */
using System;
using System.ComponentModel;
using System.Text.RegularExpressions;
using System.Threading;
using System.Threading.Tasks;
using Microsoft.FSharp.Collections;
using Microsoft.FSharp.Core;
using ModelContextProtocol.Server;
using Pri = global::Vallavan.Index;
using SemanticAnalysis = global::Vallavan.Semantics.SemanticAnalysis;
using Vallavan.Basis;
using Vallavan.Semantics;
using Vallavan.Services.ModelContextProtocol.Data;
using static Vallavan.Services.ModelContextProtocol.Tools.FindReferencesMcpData;
using Vallavan.Services.WorkspaceQuery;
using Vallavan.Syntax;
using Vallavan.Syntax.Extensions;
using static Vallavan.Services.ModelContextProtocol.Tools.FindReferencesHelpers;
using static Vallavan.Services.ModelContextProtocol.Data.McpErrorModule;
using static Vallavan.Services.ModelContextProtocol.Data.McpData.McpObjectKindModule;
using static Vallavan.Services.ModelContextProtocol.Tools.PrismToolServiceHelper;

namespace Vallavan.Services.ModelContextProtocol.Tools;

/// <summary>
/// The find_references computation behind the tool: finds objects and their usages in the
/// workspace by Prism Path.
/// </summary>
public sealed partial class FindReferencesTool {

    #region FIND_REFERENCES
    /// <summary>
    /// Each check returns early with its own error, so the order of the checks decides which error
    /// a request with several problems receives.
    /// </summary>
    private async Task<McpData.Result<FindReferencesResult>> FindReferencesComputation(
        Request request,
        CancellationToken ct) {
        try {
            // A missing request or an empty targetPath is rejected before the workspace is
            // touched.
            if (request is null || string.IsNullOrEmpty(request.targetPath))
                return failure<FindReferencesResult>(McpError.MissingRequiredProperty);

            // A null snapshot option means no snapshot is available. The request fails with
            // WorkspaceReloading instead of waiting for one.
            var snapshotOption = this.workspaceProvider.TrySnapshot;
            if (snapshotOption is null)
                return failure<FindReferencesResult>(McpError.WorkspaceReloading);

            var snapshot = snapshotOption.Value;
            var symbols = snapshot.symbols;
            var parsed = tryParsePrismPath(request.targetPath);
            // A parse failure is passed on as it is, re-typed from PrismPath to
            // FindReferencesResult.
            if (parsed is not McpData.Result<PrismPath>.Success success)
                return castFailure<PrismPath, FindReferencesResult>(parsed);

            var path = success.data;
            var objectRef = objectReferenceFromPrismPath(path);
            if (objectRef is null)
                return failureWithOpt<FindReferencesResult>(
                    FSharpOption<string>.Some("Could not resolve the Prism Path to a C/AL object reference."),
                    McpError.InvalidPath);

            // Resolving first means the Contains check uses the id reference whenever the index
            // can supply one, even if the path names the object.
            var resolved = resolveObjectRef(symbols, objectRef.Value);
            if (!symbols.Contains(resolved))
                return failureWithOpt<FindReferencesResult>(
                    FSharpOption<string>.Some($"Object not found in the workspace: {path}"),
                    McpError.CalObjectNotFound);

            // This uses F# structural equality on the option. isSummary is true only when
            // formatChoice is Some(Summary); None or any other format gives the detailed output.
            var isSummary =
                LanguagePrimitives.HashCompare.GenericEqualityIntrinsic(
                    request.formatChoice,
                    FSharpOption<McpReferenceOutputFormat>.Some(McpReferenceOutputFormat.Summary));

            // The regex is built before the route is chosen, so a bad pattern is reported as
            // InvalidPattern on either route.
            var lineRegexResult = buildLineRegex(request);
            if (lineRegexResult.IsError)
                return failureWithOpt<FindReferencesResult>(
                    FSharpOption<string>.Some(lineRegexResult.ErrorValue),
                    McpError.InvalidPattern);

            var lineRegex = lineRegexResult.ResultValue;
            // A path longer than one step names something inside the object, not just the object.
            var hasMemberStep = path.Length > 1;
            var storeOption = snapshot.store;
            // Both conditions are required. A member-step path on a snapshot without a store falls
            // through to the object-level route.
            if (hasMemberStep && storeOption is not null) {
                var store = storeOption.Value;
                var resolution = PrismPathResolution.resolve(path, store, symbols);
                // ObjectNotFound and DeclarationNotFound get specific messages. Any other
                // resolution error is reported as a generic InvalidPath.
                if (resolution.IsError) {
                    var error = resolution.ErrorValue;
                    if (error.IsObjectNotFound)
                        return failureWithOpt<FindReferencesResult>(
                            FSharpOption<string>.Some($"Object not found in the workspace: {path}"),
                            McpError.CalObjectNotFound);
                    if (error.IsDeclarationNotFound)
                        return failureWithOpt<FindReferencesResult>(
                            FSharpOption<string>.Some($"Declaration not found: {path}. Use find_symbols to discover a valid declaration-level prismPathUri."),
                            McpError.InvalidPath);
                    return failureWithOpt<FindReferencesResult>(
                        FSharpOption<string>.Some($"Could not resolve the Prism Path: {path}"),
                        McpError.InvalidPath);
                }

                var declRefOption = resolution.ResultValue;
                // Resolution can succeed but still yield no declaration; this is treated as an
                // invalid path.
                if (declRefOption is null)
                    return failureWithOpt<FindReferencesResult>(
                        FSharpOption<string>.Some($"Declaration not found: {path}"),
                        McpError.InvalidPath);

                // Ties the resolved declaration to the resolved object reference; Localize is then
                // read back for the trigger check.
                var declRef = declRefOption.Value.Globalize(Guid.Empty, resolved);
                // Only triggers classified as other, and not OnRun, are rejected. OnRun and the
                // remaining trigger kinds continue to the usages query.
                if (declRef.Localize is SemanticAnalysis.DeclarationReference.TriggerDeclarationReference trigger
                    && !trigger.Item1.IsOnRunTrigger
                    && trigger.Item1.IsOtherTrigger)
                    return failureWithOpt<FindReferencesResult>(
                        FSharpOption<string>.Some($"References cannot be found for trigger '{trigger.Item2.Name}'. Only OnRun and table triggers (OnInsert, OnModify, OnDelete, OnRename) have call sites this tool can resolve."),
                        McpError.InvalidRequest);

                // This route is synchronous, so its result is returned without awaiting.
                return executeWithIndexedStore(
                    request,
                    ct,
                    symbols,
                    store,
                    declRef,
                    isSummary,
                    lineRegex);
            }

            return await executeObjectLevel(
                request,
                symbols,
                resolved,
                isSummary,
                hasMemberStep);
        } catch (Exception ex) when (!Ex.isCancel(ex)) {
            // The exception filter lets cancellation propagate to the caller. Every other
            // exception becomes UnknownError carrying its detail.
            return failureWith<FindReferencesResult>(detailOf(ex), McpError.UnknownError);
        }
    }
    #endregion FIND_REFERENCES

    #region EXECUTION
    /// Indexed-store path: find the access links of a resolved declaration
    /// through the WorkspaceSymbolIndex and the object index store.
    private static McpData.Result<FindReferencesResult> executeWithIndexedStore(
        Request request,
        CancellationToken ct,
        Pri.WorkspaceSymbolIndex symbols,
        Pri.ObjectIndexStore store,
        SemanticAnalysis.DeclarationReference declRef,
        bool isSummary,
        FSharpOption<Regex> lineRegex) {

        // Line text is included unless the request explicitly sets lineTextIncluded.
        var includeLineText = request.lineTextIncluded is null ? true : request.lineTextIncluded.Value;
        var inScope = buildScopeFilter(request);
        var resultFilter = buildResultFilter(request);

        // resultFilter runs inside the query itself. The scope and line filters are applied
        // afterwards to the sorted links.
        var query = new UsagesQueryOptions(
            symbols,
            store,
            declRef,
            FSharpOption<FSharpFunc<SemanticAnalysis.Link, bool>>.Some(resultFilter),
            ct);
        var queryOutcome = UsagesQuery.find(query);
        // Sorting by usageSortKey gives a fixed order, which is what makes offset-based paging
        // repeatable across calls.
        var result = ListModule.SortBy(
            FuncConvert.FromFunc((SemanticAnalysis.Link link) => usageSortKey(link)),
            queryOutcome.usageLinks);

        // Stays None when nothing was skipped. Each skipped object reports its type, its name
        // (empty if the index has no node for it), its id and the failure detail.
        FSharpOption<FSharpList<SkippedObject>> skippedObjects =
            queryOutcome.skippedItems.IsEmpty
                ? null
                : FSharpOption<FSharpList<SkippedObject>>.Some(
                    ListModule.Map(
                        FuncConvert.FromFunc((UsagesQuerySkippedObject s) => {
                            // The object type comes from the reference itself, so it is available
                            // even when the index lookup on the next line finds nothing.
                            var objectType = objectTypeOfRef(s.skippedReference);
                            var indexNode = symbols.Lookup(s.skippedReference);
                            var objectName = indexNode is null ? "" : indexNode.Value.Name;
                            return new SkippedObject(
                                toData(objectType),
                                objectName,
                                tryObjectId(s.skippedReference),
                                detailOf(s.failure));
                        }),
                        queryOutcome.skippedItems));

        FSharpList<SemanticAnalysis.Link> filteredResult;
        // With neither kindFilter nor a line regex the sorted list is kept as it is, and the scope
        // filter is not applied.
        if (request.kindFilter is null && lineRegex is null) {
            filteredResult = result;
        } else {
            // A null lineFilter is passed when no regex was given, so linkMatches then judges
            // links by scope alone.
            FSharpOption<FSharpFunc<string, bool>> lineFilter =
                lineRegex is null
                    ? null
                    : FSharpOption<FSharpFunc<string, bool>>.Some(
                        FuncConvert.FromFunc((string line) => lineRegex.Value.IsMatch(line)));
            filteredResult = ListModule.Filter(
                FuncConvert.FromFunc((SemanticAnalysis.Link link) => UsageForest.linkMatches(link, store, inScope, lineFilter)),
                result);
        }
        // unfilteredCount is set only when filtering removed something. For example, 12 links with
        // 5 matching gives unfilteredCount 12; if all 12 match it stays None.
        var filteredCount = filteredResult.Length;
        FSharpOption<int> unfilteredCount =
            result.Length == filteredCount ? null : FSharpOption<int>.Some(result.Length);

        PageWindow<int, int> referencePagination = McpPagination.resolveWith(
            // Summary bounds the per-object node list; the headline site totals
            // are derived from all matching links regardless of page size.
            isSummary ? 100 : 200,
            request.pageOptions);
        // Summary mode does not page links here; it pages object nodes later. Detailed mode pages
        // links before grouping, so one object's sites can be split across pages.
        var pagedLinks =
            isSummary
                ? filteredResult
                : McpPagination.apply(referencePagination.Limit, referencePagination.Offset, filteredResult);

        var groups = UsageForest.group(pagedLinks, store);
        FSharpList<ObjectNode> objectNodes;
        if (isSummary) {
            // The summary renders header-only (no site lines) for every object,
            // with its site total.
            var siteCounts = countSitesByObject(pagedLinks);
            objectNodes = ListModule.Map(
                FuncConvert.FromFunc((UsageForest.ObjectGroup g) => {
                    var objectRef = g.objectRef;
                    var objectType = objectTypeOfRef(objectRef);
                    var indexNode = symbols.Lookup(objectRef);
                    var objectName = indexNode is null ? "" : indexNode.Value.Name;
                    FSharpOption<string> prismPathUri;
                    // If building the path throws, the URI is left as None instead of failing the
                    // whole result.
                    try {
                        prismPathUri = FSharpOption<string>.Some(
                            "prism:" + PrismPath.Object(SymbolsQuery.objectStepKind(objectType), objectName).ToString());
                    } catch (Exception) {
                        prismPathUri = null;
                    }
                    // An object group with no entry in the count map reports 0 sites.
                    var siteCount = siteCounts.TryGetValue(objectRef, out var count) ? count : 0;
                    return new ObjectNode(
                        toData(objectType),
                        objectName,
                        tryObjectId(objectRef),
                        prismPathUri,
                        FSharpList<DeclarationNode>.Empty,
                        FSharpOption<int>.Some(siteCount));
                }),
                groups);
        } else {
            objectNodes = ListModule.Map(
                FuncConvert.FromFunc((UsageForest.ObjectGroup g) => toObjectNode(g, symbols, includeLineText, lineRegex, inScope)),
                groups);
        }

        McpPagination.PageResult pageResult;
        FSharpList<ObjectNode> paginatedUsages;
        FSharpOption<int> matchPageSize;
        // In summary mode the total and the page are measured in objects, and matchPageSize
        // carries the total matching site count. In detailed mode the total is the filtered link
        // count. For example, 250 links with limit 200 and offset 0 gives total 250 and the first
        // 200 links grouped.
        if (isSummary) {
            pageResult = McpPagination.result(objectNodes.Length, referencePagination.Limit, referencePagination.Offset);
            paginatedUsages = McpPagination.apply(referencePagination.Limit, referencePagination.Offset, objectNodes);
            matchPageSize = FSharpOption<int>.Some(filteredCount);
        } else {
            pageResult = McpPagination.result(filteredCount, referencePagination.Limit, referencePagination.Offset);
            paginatedUsages = objectNodes;
            matchPageSize = null;
        }

        var data = new FindReferencesResult(
            pageResult,
            paginatedUsages,
            unfilteredCount,
            skippedObjects,
            matchPageSize);
        return McpData.Result<FindReferencesResult>.NewSuccess(data);
    }
    #endregion EXECUTION

    #region OBJECT_LEVEL
    /// The id reference the index files an object under (a name reference is turned into its id).
    private static ObjectReference resolveObjectRef(Pri.WorkspaceSymbolIndex symbols, ObjectReference oref) =>
        symbols.IdReference(oref) is { } id ? id.Value : oref;

    /// Object-level path: the objects that the index records as using the target, without code
    /// lines or counts (the dependency graph does not record how often an object refers to it).
    private static Task<McpData.Result<FindReferencesResult>> executeObjectLevel(
        Request request,
        Pri.WorkspaceSymbolIndex symbols,
        ObjectReference target,
        bool isSummary,
        bool hasMemberStep) {
        // Line and scope filtering need link-level data, which this route does not have. A
        // kindFilter alone is accepted when selectedScopeKinds returns null.
        if (request.textPattern is not null || (request.kindFilter is not null && selectedScopeKinds(request) is not null))
            return Task.FromResult(failureWith<FindReferencesResult>(
                "'lineTextRegex' and 'scopeFilter' need a declaration-level prismPathUri.", McpError.InvalidRequest));
        // Only syntactic graph targets are kept. They are sorted by objectSortKey and
        // de-duplicated, so an object that uses the target several times is listed once.
        var users = ListModule.OfSeq(System.Linq.Enumerable.Distinct(System.Linq.Enumerable.OrderBy(
            System.Linq.Enumerable.Select(System.Linq.Enumerable.Where(symbols.Usages(target), d => d.Target is Pri.ObjectGraphNode.Syntactic), d => ((Pri.ObjectGraphNode.Syntactic)d.Target).Item),
            objectSortKey)));
        // Each user becomes a header-only node with a Prism URI and no site count.
        var nodes = ListModule.Map(FuncConvert.FromFunc((ObjectReference oref) => {
            var objectType = objectTypeOfRef(oref);
            var indexNode = symbols.Lookup(oref);
            var objectName = indexNode is null ? "" : indexNode.Value.Name;
            return new ObjectNode(toData(objectType), objectName, tryObjectId(oref),
                FSharpOption<string>.Some("prism:" + PrismPath.Object(SymbolsQuery.objectStepKind(objectType), objectName).ToString()),
                FSharpList<DeclarationNode>.Empty, null);
        }), users);
        // Paging uses the same defaults as the indexed route and counts objects. unfilteredCount,
        // skippedObjects and matchPageSize are all None, and the synchronous result is wrapped
        // with Task.FromResult.
        var page = McpPagination.resolveWith(isSummary ? 100 : 200, request.pageOptions);
        return Task.FromResult(McpData.Result<FindReferencesResult>.NewSuccess(new FindReferencesResult(
            McpPagination.result(nodes.Length, page.Limit, page.Offset),
            McpPagination.apply(page.Limit, page.Offset, nodes), null, null, null)));
    }
    #endregion OBJECT_LEVEL
}
