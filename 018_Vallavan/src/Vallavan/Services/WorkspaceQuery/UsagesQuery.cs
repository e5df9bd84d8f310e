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
/// The usages of one declaration: the target's own object, every object the index records as
/// using it and every page holding such a page as a part are searched in turn; an object that
/// cannot be loaded or searched is skipped and reported with its failure instead of failing the
/// whole query.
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
        // A page holding a user page as a part names the part page's table in its SubPageLink.
        foreach (var page in candidates.Where(c => c.Type == ObjectType.Page).ToList())
            foreach (var usage in options.Symbols.Usages(page))
                if (usage.UsageType == ObjectDependencyType.PagePart && usage.Target is ObjectGraphNode.Syntactic host && !candidates.Contains(host.Item))
                    candidates.Add(host.Item);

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
