using System.Collections.Generic;
using System.Collections.Immutable;
using Vallavan.Semantics;
using Vallavan.Syntax;

namespace Semantics.Tree
{
    internal static partial class SyntaxParts
    {
        /// <summary>One node for the path spanning the positions, over the given children (see PositionalNodeFolders.cvy).</summary>
        internal static IEnumerable<PositionalNode> WithPositions(SemanticAnalysis.NodePath ctx, IEnumerable<Position> positions, IEnumerable<PositionalNode> children) =>
            Vallavan.Semantics.PositionalTree.PositionalNodeFolders.cvy(ctx, positions, children);
    }
}

namespace Vallavan.Semantics.Closures
{
    internal static partial class NodePathClosures
    {
        /// <summary>One node for the path spanning the positions, over the given children (see PositionalNodeFolders.cvy).</summary>
        internal static IEnumerable<PositionalNode> CollectAtPositions(SemanticAnalysis.NodePath ctx, ImmutableArray<Position> positions, IEnumerable<PositionalNode> children) =>
            Vallavan.Semantics.PositionalTree.PositionalNodeFolders.cvy(ctx, positions, children);
    }
}
