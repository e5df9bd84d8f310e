/*
 * Compares ObjectGraphUsing values by DependencyType and TargetNode. The TargetNode check goes
 * through a pluggable node comparer. New picks that comparer and falls back to
 * ObjectGraphNodeEqualityComparer.Instance when none is given. The shared instance is built by
 * New(null), so it uses that default.
 */
using System;
using System.Collections.Generic;
using System.Runtime.CompilerServices;
using Vallavan.ALParser.Common;
using Microsoft.FSharp.Core;

namespace Vallavan.Index;

[Serializable]
[Sealed]
[CompilationMapping(SourceConstructFlags.ObjectType)]
public sealed partial class ObjectGraphUsingEqualityComparer : EqualityComparer<ObjectGraphUsing>
{
    /// <summary>Set to a non-zero value once the shared instance is in place (by GraphSequences' static setup).</summary>
    internal static int InitState;
    internal ObjectGraphUsingEqualityComparer(IEqualityComparer<ObjectGraphNode> NodeEqualityComparer)
    {
        this.NodeEqualityComparer = NodeEqualityComparer;
    }

  public static IEqualityComparer<ObjectGraphUsing> Instance => instance;
  /// <summary>
  /// A null option, which is how an omitted F# optional argument arrives, selects the default node
  /// comparer. Some(c) makes targets equal by c's rules instead.
  /// </summary>
  public static IEqualityComparer<ObjectGraphUsing> New(
    [OptionalArgument] FSharpOption<IEqualityComparer<ObjectGraphNode>> nodeEqualityComparer) 
    => new ObjectGraphUsingEqualityComparer(nodeEqualityComparer == null ? ObjectGraphNodeEqualityComparer.Instance : nodeEqualityComparer.Value);
  public override bool Equals(ObjectGraphUsing x, ObjectGraphUsing y) => x.DependencyType == y.DependencyType && NodeEqualityComparer.Equals(x.TargetNode, y.TargetNode); 
  /// <summary>
  /// The target is hashed through the same node comparer that Equals uses, not by TargetNode's own
  /// GetHashCode. This keeps hashing consistent with Equals for any chosen comparer.
  /// </summary>
  public override int GetHashCode(ObjectGraphUsing x) => HashCode.Combine(x.DependencyType, NodeEqualityComparer.GetHashCode(x.TargetNode));

  internal IEqualityComparer<ObjectGraphNode> NodeEqualityComparer;
  internal static IEqualityComparer<ObjectGraphUsing> instance = New(null);
}
