/*
 * Compares ObjectGraphUsage values by SourceId and UsageType only, so usages that differ in any
 * other member count as equal, and it exposes one shared comparer through Instance.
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
public sealed class ObjectGraphUsageEqualityComparer : EqualityComparer<ObjectGraphUsage>
{
    /// <summary>Set to a non-zero value once the shared instance is in place (by GraphSequences' static setup).</summary>
    internal static int InitState;
  public static IEqualityComparer<ObjectGraphUsage> Instance => instance;
  public override bool Equals(ObjectGraphUsage x, ObjectGraphUsage y) => x.SourceId == y.SourceId && x.UsageType == y.UsageType; 
  /// <summary>
  /// The hash combines exactly the two members Equals checks, so equal usages always hash alike, as
  /// sets and dictionaries require.
  /// </summary>
  public override int GetHashCode(ObjectGraphUsage x) => HashCode.Combine(x.SourceId, x.UsageType);

  internal static IEqualityComparer<ObjectGraphUsage> instance = new ObjectGraphUsageEqualityComparer();
}
