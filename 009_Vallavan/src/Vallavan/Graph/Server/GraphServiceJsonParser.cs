/*
 * Parses graph-server JSON into graph nodes and bottom-up node paths, sharing a per-id cache so
 * paths that meet at a node already seen can refer to it by number instead of repeating it.
 * ParseGraphNode turns one element into a created node or a cache lookup result.
 * ParseGraphNodePath walks one array, caching new nodes and stopping at the first reference. The
 * sync and async sequence parsers feed every path through one cache in order, so a reference can
 * resolve only to a node parsed earlier.
 */
using Microsoft.FSharp.Core;
using Vallavan.Basis;
using Vallavan.Syntax;
using System;
using System.Collections.Generic;
using System.Collections.Immutable;
using System.Linq;
using System.Text.Json;

namespace Vallavan.Graph.Server;

public static class GraphServiceJsonParser
{
    /// <summary>
    /// A bare number is a reference to a node parsed earlier; an object is a full node whose kind
    /// comes from its rdfType string.
    /// </summary>
    public static GraphNodeParseResult ParseGraphNode(JsonElement elem, FSharpFunc<long, bool> isFlowNode, Dictionary<long, GraphNode> cache)
    {
        if (elem.ValueKind == JsonValueKind.Number)
        {
            long cachedId = elem.GetInt64();
            // A reference to an id not in the cache is reported as ReferenceNotFound rather than
            // thrown, leaving the decision to the caller.
            if (cache.TryGetValue(cachedId, out var cachedResult))
            {
                return GraphNodeParseResult.NewReferenceFound(cachedResult);
            }

            return GraphNodeParseResult.NewReferenceNotFound(cachedId);
        }

        long id = elem.GetProperty("nodeId").GetInt64();
        // Enum.Parse is case-sensitive and throws on a name that is not a NodeLabel member.
        NodeLabel rdfType = Enum.Parse<NodeLabel>(elem.GetProperty("rdfType").GetString()!);
        GraphNode result;
        if (rdfType == NodeLabel.Module)
        {
            // A module node takes its GUID from "id", not from "nodeId".
            result = GraphNode.NewModule(id, elem.GetProperty("id").GetGuid());
        }
        else
        {
            FSharpValueOption<ObjectType> objectType = NodeLabelActivePatterns.TryGetObjectType(rdfType);
            if (objectType.IsSome)
            {
                // For object kinds, "name" is required; GetProperty throws when it is missing.
                result = GraphNode.NewObject(id, objectType.Item, elem.GetProperty("name").GetString());
            }
            else
            {
                // Other syntax nodes have "name", "localKey" and "isPublisher" as optional
                // properties; a missing one becomes ValueNone rather than an error.
                FSharpValueOption<JsonElement> nameElem = JsonExtensions.TryGetPropertyValue(elem, "name");
                FSharpValueOption<string> name = nameElem.IsSome
                    ? FSharpValueOption<string>.NewValueSome(nameElem.Item.GetString())
                    : FSharpValueOption<string>.ValueNone;
                FSharpValueOption<JsonElement> localKeyElem = JsonExtensions.TryGetPropertyValue(elem, "localKey");
                FSharpValueOption<int> localKey = localKeyElem.IsSome
                    ? FSharpValueOption<int>.NewValueSome(localKeyElem.Item.GetInt32())
                    : FSharpValueOption<int>.ValueNone;
                FSharpValueOption<JsonElement> isPublisherElem = JsonExtensions.TryGetPropertyValue(elem, "isPublisher");
                FSharpValueOption<bool> isPublisher = isPublisherElem.IsSome
                    ? FSharpValueOption<bool>.NewValueSome(isPublisherElem.Item.GetBoolean())
                    : FSharpValueOption<bool>.ValueNone;
                // Whether the node is a flow node comes from the caller's predicate on the id, not
                // from the JSON.
                result = GraphNode.NewSyntax(
                    id,
                    rdfType,
                    name,
                    localKey,
                    isFlowNode.Invoke(id),
                    isPublisher
                );
            }
        }
        return GraphNodeParseResult.NewCreated(result);
    }

    /// <summary>
    /// A path ends at its first reference: for [[5,3,1],[7,3]] with objects in the first path and
    /// the number 3 in the second, the second path becomes nodes 7 and 3 and stops there.
    /// </summary>
    public static GraphNodePath ParseGraphNodePath(JsonElement elem, FSharpFunc<long, bool> isFlowNode, Dictionary<long, GraphNode> cache)
    {
        var result = ImmutableArray.CreateBuilder<GraphNode>(elem.GetArrayLength());
        bool exhausted = false;
        foreach (JsonElement nodeElem in elem.EnumerateArray())
        {
            if (exhausted)
            {
                // Any element after a resolved reference breaks the path format and is rejected.
                throw new Exception("Unexpected graph node after exhausted node path");
            }

            var localResult = ParseGraphNode(nodeElem, isFlowNode, cache);
            switch (localResult)
            {
                case GraphNodeParseResult.ReferenceFound success:
                    var cachedResult = success.item;
                    result.Add(cachedResult);

                    exhausted = true;
                    break;
                case GraphNodeParseResult.Created success:
                    var parsedNode = success.item;
                    // TryAdd keeps the first node stored for an id, so a repeated object with the
                    // same nodeId does not replace it.
                    cache.TryAdd(parsedNode.Id, parsedNode);

                    result.Add(parsedNode);
                    break;
                case GraphNodeParseResult.ReferenceNotFound noRef:
                    throw new Exception($"Unknown node mentioned: {noRef.item}");
            }
        }

        // Because the builder was sized to the array length, the path can usually be moved into
        // the immutable array without a copy.
        return GraphNodePath.NewBottomUp(BlockBuilder.moveOrCopyToImmutable(result));
    }
    /// <summary>
    /// The query is lazy: paths are parsed only while enumerating, and all enumerations share this
    /// one cache.
    /// </summary>
    public static IEnumerable<GraphNodePath> ParseGraphNodePaths(JsonElement elem, FSharpFunc<long, bool> isFlowNode)
    {
        var cache = new Dictionary<long, GraphNode>();
        return from nodesElem in elem.EnumerateArray()
               select ParseGraphNodePath(nodesElem, isFlowNode, cache);
    }

    public static FSharp.Control.IAsyncEnumerable<GraphNodePath> ParseGraphNodePathsAsync(FSharp.Control.IAsyncEnumerable<JsonElement> elems, FSharpFunc<long, bool> isFlowNode)
    {
        // Delay creates a new cache for each enumeration, and collect parses elements one at a
        // time in order, so earlier paths fill the cache before later ones read it.
        return FSharp.Control.AsyncSeqExtensions.asyncSeq.Delay(FuncConvert.FromFunc<Unit, FSharp.Control.IAsyncEnumerable<GraphNodePath>>(_ =>
        {
            var cache = new Dictionary<long, GraphNode>();
            return FSharp.Control.AsyncSeq.collect(
                FuncConvert.FromFunc<JsonElement, FSharp.Control.IAsyncEnumerable<GraphNodePath>>(elem => FSharp.Control.AsyncSeq.singleton(ParseGraphNodePath(elem, isFlowNode, cache))),
                elems);
        }));
    }
}

[Microsoft.FSharp.Core.AutoOpenAttribute]
[Microsoft.FSharp.Core.CompilationMappingAttribute(Microsoft.FSharp.Core.SourceConstructFlags.Module)]
static class JsonExtensions
{
    /// <summary>
    /// Parses the element's string as a member name of T, throwing on an unknown name.
    /// </summary>
    [Microsoft.FSharp.Core.CompilationArgumentCounts(new int[] { 1, 0 })]
    internal static T ParseEnum<T>(JsonElement a) where T : struct
    {
        return System.Enum.Parse<T>(a.GetString());
    }

    [Microsoft.FSharp.Core.CompilationArgumentCounts(new int[] { 1, 1 })]
    internal static Microsoft.FSharp.Core.FSharpValueOption<JsonElement> TryGetPropertyValue(JsonElement @this, string propertyName)
    {
        JsonElement result;
        if (@this.TryGetProperty(propertyName, out result))
        {
            return Microsoft.FSharp.Core.FSharpValueOption<JsonElement>.NewValueSome(result);
        }
        else
        {
            return Microsoft.FSharp.Core.FSharpValueOption<JsonElement>.ValueNone;
        }
    }
}
