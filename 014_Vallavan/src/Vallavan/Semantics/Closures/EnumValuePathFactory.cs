using System;
using System.Collections.Generic;
using System.Collections.Immutable;
using Microsoft.FSharp.Core;
using Vallavan.Folder;
using Vallavan.Syntax;

namespace Vallavan.Semantics.Closures;

internal static partial class NodePathClosures
{
  /// <summary>
  /// The enum-object step with the positions last: binds the object header and the folded body
  /// and returns the closure that answers the positions.
  /// </summary>
  [Serializable]
  internal sealed class EnumValuePathFactory : OptimizedClosures.FSharpFunc<SemanticAnalysis.NodePath, int, string, ObjectReference, Folded<Tuple<Property, EnumValue>, IEnumerable<PositionalNode>>, FSharpFunc<ImmutableArray<Position>, IEnumerable<PositionalNode>>>
  {
    internal EnumValuePathFactory()
    {
    }

    public override FSharpFunc<ImmutableArray<Position>, IEnumerable<PositionalNode>> Invoke(SemanticAnalysis.NodePath ctx, int id, string name, ObjectReference oref, Folded<Tuple<Property, EnumValue>, IEnumerable<PositionalNode>> bacc) =>
      new EnumValuePathClosure(this, ctx, id, name, oref, bacc);

    internal static readonly EnumValuePathFactory Instance = new EnumValuePathFactory();
  }
}
