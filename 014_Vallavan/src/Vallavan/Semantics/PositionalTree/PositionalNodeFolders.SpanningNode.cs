using System.Collections.Generic;
using Microsoft.FSharp.Collections;
using Microsoft.FSharp.Core;
using Vallavan.Semantics;
using Vallavan.Syntax;

namespace Vallavan.Semantics.PositionalTree
{
    internal static partial class PositionalNodeFolders
    {
        /// <summary>
        /// One positional node for the path, spanning the given positions, with the given nodes as
        /// its children; the children themselves when there is no position to span.
        /// </summary>
        internal static IEnumerable<PositionalNode> cvy(SemanticAnalysis.NodePath ctx, IEnumerable<Position> positions, IEnumerable<PositionalNode> children)
        {
            var any = false;
            Position start = default, stop = default;
            foreach (var position in positions)
            {
                if (!any || position.StartIndex < start.StartIndex) start = position;
                if (!any || position.StopIndex > stop.StopIndex) stop = position;
                any = true;
            }
            if (!any)
                return children;
            return SeqModule.Singleton(new PositionalNode(ctx, start, null, stop, ListModule.OfSeq(children)));
        }
    }
}
