/*
 * Reads a graph node path stored in one of two directions. BottomUp keeps the bottom node at index
 * 0 and the top at the end; TopDown keeps the top at index 0 and the bottom at the end. Every
 * function branches on the case and picks indices or a loop direction, so callers get the same
 * top, bottom and walking order whichever way the nodes were stored. top and bottom index without
 * a length check, so the try functions guard them for paths that may be empty, and the enumerators
 * are lazy while the iter functions run at once.
 */
using Microsoft.FSharp.Core;
using Vallavan.Basis;
using System.Collections.Generic;
using System.Collections.Immutable;
using System.Runtime.CompilerServices;

namespace Vallavan.Graph;

[RequireQualifiedAccess]
[CompilationMapping(SourceConstructFlags.Module)]
public static class GraphNodePathModule
{
    public static int length(GraphNodePath source)
    {
        if(source is GraphNodePath.BottomUp)
        {
            var bottomUpPath = (GraphNodePath.BottomUp)source;
            return bottomUpPath.item.Length;
        }
        else
        {
            var topDownPath = (GraphNodePath.TopDown)source;
            return topDownPath.item.Length;
        }
    }

    public static bool isEmpty(GraphNodePath source)
    {
        if(source is GraphNodePath.BottomUp)
        {
            var bottomUpPath = (GraphNodePath.BottomUp)source;
            return bottomUpPath.item.Length == 0;
        }
        else
        {
            var topDownPath = (GraphNodePath.TopDown)source;
            return topDownPath.item.Length == 0;
        }
    }

    /// <summary>
    /// On an empty path the index is out of range and the indexer throws; use tryTop when the path
    /// may be empty.
    /// </summary>
    public static GraphNode top(GraphNodePath source)
    {
        if(source is GraphNodePath.BottomUp)
        {
            var bottomUpPath = (GraphNodePath.BottomUp)source;
            return bottomUpPath.item[bottomUpPath.item.Length - 1];
        }
        else
        {
            var topDownPath = (GraphNodePath.TopDown)source;
            return topDownPath.item[0];
        }
    }

    /// <summary>
    /// Mirror of top: BottomUp reads index 0 and TopDown reads the last index, with the same
    /// failure on an empty path.
    /// </summary>
    public static GraphNode bottom(GraphNodePath source)
    {
        if(source is GraphNodePath.BottomUp)
        {
            var bottomUpPath = (GraphNodePath.BottomUp)source;
            return bottomUpPath.item[0];
        }
        else
        {
            var topDownPath = (GraphNodePath.TopDown)source;
            return topDownPath.item[topDownPath.item.Length - 1];
        }
    }

    /// <summary>
    /// Throws like bottom on an empty path.
    /// </summary>
    public static long bottomId(GraphNodePath source)
    {
        return bottom(source).Id;
    }

    public static long topId(GraphNodePath source)
    {
        return top(source).Id;
    }

    /// <summary>
    /// Checks emptiness first so top is called only when the index can succeed; None comes back as
    /// null, which is how FSharpOption represents None.
    /// </summary>
    public static FSharpOption<GraphNode> tryTop(GraphNodePath source)
    {
        bool empty;
        if(source is GraphNodePath.BottomUp)
        {
            var bottomUpPath = (GraphNodePath.BottomUp)source;
            empty = bottomUpPath.item.Length == 0;
        }
        else
        {
            var topDownPath = (GraphNodePath.TopDown)source;
            empty = topDownPath.item.Length == 0;
        }
        if(empty)
            return null;
        else
            return FSharpOption<GraphNode>.Some(top(source));
    }

    public static FSharpOption<GraphNode> tryBottom(GraphNodePath source)
    {
        bool empty;
        if(source is GraphNodePath.BottomUp)
        {
            var bottomUpPath = (GraphNodePath.BottomUp)source;
            empty = bottomUpPath.item.Length == 0;
        }
        else
        {
            var topDownPath = (GraphNodePath.TopDown)source;
            empty = topDownPath.item.Length == 0;
        }
        if(empty)
            return null;
        else
            return FSharpOption<GraphNode>.Some(bottom(source));
    }

    /// <summary>
    /// Lazy iterator: the case test and the reads run only when the sequence is enumerated, not
    /// when this is called. A BottomUp path is walked backwards from its last index so the top
    /// comes first.
    /// </summary>
    public static IEnumerable<GraphNode> topDown(GraphNodePath source)
    {
        if(source is GraphNodePath.BottomUp)
        {
            var bottomUpPath = (GraphNodePath.BottomUp)source;
            var items = bottomUpPath.item;
            for(int index = items.Length - 1; index >= 0; index -= 1)
            {
                yield return items[index];
            }
        }
        else
        {
            var topDownPath = (GraphNodePath.TopDown)source;
            foreach(var node in topDownPath.item)
            {
                yield return node;
            }
        }
    }

    /// <summary>
    /// Opposite of topDown: a TopDown path is read backwards and a BottomUp path in stored order.
    /// </summary>
    public static IEnumerable<GraphNode> bottomUp(GraphNodePath source)
    {
        if(source is GraphNodePath.TopDown)
        {
            var topDownPath = (GraphNodePath.TopDown)source;
            var items = topDownPath.item;
            for(int index = items.Length - 1; index >= 0; index -= 1)
            {
                yield return items[index];
            }
        }
        else
        {
            var bottomUpPath = (GraphNodePath.BottomUp)source;
            foreach(var node in bottomUpPath.item)
            {
                yield return node;
            }
        }
    }

    /// <summary>
    /// Unlike topDown, this runs eagerly and calls action once per node, top first. A TopDown path
    /// is handed to Block.iter in its stored order, which already starts at the top.
    /// </summary>
    [CompilationArgumentCounts([1, 1])]
    public static void iterTopDown([InlineIfLambda()] FSharpFunc<GraphNode, Unit> action, GraphNodePath source)
    {
        if(source is GraphNodePath.BottomUp)
        {
            var bottomUpPath = (GraphNodePath.BottomUp)source;
            var items = bottomUpPath.item;
            for(int index = items.Length - 1; index >= 0; index -= 1)
            {
                action.Invoke((items)[index]);
            }
        }
        else
        {
            var topDownPath = (GraphNodePath.TopDown)source;
            var items = topDownPath.item;
            Block.iter(action, items);
        }
    }

    /// <summary>
    /// Bottom-first counterpart of iterTopDown, with the reversed loop on the TopDown case instead.
    /// </summary>
    [CompilationArgumentCounts([1, 1])]
    public static void iterBottomUp([InlineIfLambda()] FSharpFunc<GraphNode, Unit> action, GraphNodePath source)
    {
        if(source is GraphNodePath.BottomUp)
        {
            var bottomUpPath = (GraphNodePath.BottomUp)source;
            var items = bottomUpPath.item;
            Block.iter(action, items);
        }
        else
        {
            var topDownPath = (GraphNodePath.TopDown)source;
            var items = topDownPath.item;
            for(int index = items.Length - 1; index >= 0; index -= 1)
            {
                action.Invoke((items)[index]);
            }
        }
    }

    /// <summary>
    /// Calls action once for each pair of neighbouring nodes, always as (upper, lower), so a path
    /// of n nodes gives n-1 calls and a path of 0 or 1 node gives none. The walk follows storage
    /// order: BottomUp [a, b, c] with a at the bottom gives (b, a) then (c, b), while TopDown [x,
    /// y, z] gives (x, y) then (y, z).
    /// </summary>
    [CompilationArgumentCounts([1, 1])]
    public static void iterPaiwise([InlineIfLambda()] FSharpFunc<GraphNodePair, Unit> action, GraphNodePath source)
    {
        if(source is GraphNodePath.BottomUp)
        {
            var bottomUpPath = (GraphNodePath.BottomUp)source;
            var items = bottomUpPath.item;
            if(items.Length >= 2)
            {
                // The first pair is made before the loop, so each later step only slides the
                // window by one node.
                GraphNode lower = items[0];
                GraphNode upper = items[1];
                action.Invoke(new GraphNodePair(upper, lower));
                int index = 2;
                for(int last = items.Length - 1; index <= last; index += 1)
                {
                    // The old upper becomes the new lower because a BottomUp walk climbs toward
                    // the top.
                    lower = upper;
                    upper = items[index];
                    action.Invoke(new GraphNodePair(upper, lower));
                }
            }
        }
        else
        {
            var topDownPath = (GraphNodePath.TopDown)source;
            var items = topDownPath.item;
            if(items.Length >= 2)
            {
                GraphNode upper = items[0];
                GraphNode lower = items[1];
                action.Invoke(new GraphNodePair(upper, lower));
                int index = 2;
                for(int last = items.Length - 1; index <= last; index += 1)
                {
                    // The old lower becomes the new upper because a TopDown walk descends toward
                    // the bottom.
                    upper = lower;
                    lower = items[index];
                    action.Invoke(new GraphNodePair(upper, lower));
                }
            }
        }
    }
}
