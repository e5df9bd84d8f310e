using System;
using System.Collections.Generic;
using System.Linq;
using Microsoft.FSharp.Collections;
using Microsoft.FSharp.Core;
using Vallavan.Index;
using Vallavan.Semantics;
using Vallavan.Syntax;

namespace Vallavan.Services.WorkspaceQuery;

/// <summary>
/// The usages of one declaration: the target's own object and every object the index records as
/// using it are searched in turn; an object that cannot be loaded or searched is skipped and
/// reported with its failure instead of failing the whole query.
/// </summary>
public static class UsagesQuery
{
    public static UsagesQueryResult find(UsagesQueryOptions options)
    {
        var target = options.TargetDeclaration;
        var candidates = new List<ObjectReference> { options.Store.Resolve(ObjectOf(options)) };
        foreach (var usage in options.Symbols.Usages(ObjectOf(options)))
            if (usage.Target is ObjectGraphNode.Syntactic user && !candidates.Contains(user.Item))
                candidates.Add(user.Item);

        var links = new List<SemanticAnalysis.Link>();
        var skipped = new List<UsagesQuerySkippedObject>();
        foreach (var oref in candidates)
        {
            options.CancellationToken.ThrowIfCancellationRequested();
            try
            {
                var source = options.Store.Load(oref);
                var search = new FindUsages.FindUsageOptions(default, DeclarationSearch.NewSingle(target), source, 0, Guid.Empty, options.Symbols);
                foreach (var link in FindUsages.FindUsagesList(search))
                    if (options.ResultFilter == null || options.ResultFilter.Value.Invoke(link))
                        links.Add(link);
            }
            catch (Exception ex) when (ex is not OperationCanceledException)
            {
                skipped.Add(new UsagesQuerySkippedObject(oref, ex));
            }
        }
        return new UsagesQueryResult(ListModule.OfSeq(links), ListModule.OfSeq(skipped));
    }

    static ObjectReference ObjectOf(UsagesQueryOptions options) => options.TargetDeclaration.ObjectRef.Object;
}
