/*
 * Holds, in two immutable shapes, a map from long node ids to frozen sets of ImmediateInsight
 * values. ImmediateInsights pairs that map with a Forest of GraphNode values over long keys, and
 * it overrides no Equals, so its instances compare by reference. ContextFreeImmediateInsights
 * keeps only a frozen set of node ids in place of the forest, and it adds structural equality and
 * hashing over both fields.
 */
using System;
using System.Collections;
using System.Collections.Frozen;
using System.Diagnostics;
using System.Diagnostics.CodeAnalysis;
using Microsoft.FSharp.Core;
using Vallavan.Basis;
using static Microsoft.FSharp.Core.ExtraTopLevelOperators;
using static Microsoft.FSharp.Core.LanguagePrimitives.HashCompare;

namespace Vallavan.Graph;

[Serializable]
[CompilationMapping(SourceConstructFlags.RecordType)]
public sealed class ImmediateInsights
{
    
    [DebuggerBrowsable(DebuggerBrowsableState.Never)]
    internal FrozenDictionary<long, FrozenSet<ImmediateInsight>> insightsByNode;
    
    [DebuggerBrowsable(DebuggerBrowsableState.Never)]
    internal Forest<long, GraphNode> nodeForest;

    [CompilationMapping(SourceConstructFlags.Field, 0)]
    public FrozenDictionary<long, FrozenSet<ImmediateInsight>> PropagatedInsights
    {
        [DebuggerNonUserCode]
        get
        {
            return insightsByNode;
        }
    }

    [CompilationMapping(SourceConstructFlags.Field, 1)]
    public Forest<long, GraphNode> Nodes
    {
        [DebuggerNonUserCode]
        get
        {
            return nodeForest;
        }
    }

    /// <summary>
    /// Both arguments are stored as given, with no null check and no check that the insight keys
    /// match nodes in the forest.
    /// </summary>
    [DynamicDependency(DynamicallyAccessedMemberTypes.PublicFields | DynamicallyAccessedMemberTypes.NonPublicFields | DynamicallyAccessedMemberTypes.PublicProperties | DynamicallyAccessedMemberTypes.NonPublicProperties, typeof(ImmediateInsights))]
    public ImmediateInsights(FrozenDictionary<long, FrozenSet<ImmediateInsight>> propagatedInsights, Forest<long, GraphNode> nodes)
    {
        insightsByNode = propagatedInsights;
        nodeForest = nodes;
    }

    public override string ToString()
    {
        return PrintFormatToString<FSharpFunc<ImmediateInsights, string>>(new PrintfFormat<FSharpFunc<ImmediateInsights, string>, Unit, string, string, ImmediateInsights>("%+A")).Invoke(this);
    }
}

/// <summary>
/// Unlike ImmediateInsights, two instances are equal when both fields are equal under F# generic
/// equality. Whether separately built collections with the same contents count as equal depends on
/// the equality the frozen collection types define.
/// </summary>
[Serializable]
[CompilationMapping(SourceConstructFlags.RecordType)]
public sealed class ContextFreeImmediateInsights : IEquatable<ContextFreeImmediateInsights>, IStructuralEquatable
{
    
    [DebuggerBrowsable(DebuggerBrowsableState.Never)]
    internal FrozenDictionary<long, FrozenSet<ImmediateInsight>> insightsByNode;
    
    /// <summary>
    /// This field is exposed as Nodes and takes part in both equality and hashing.
    /// </summary>
    [DebuggerBrowsable(DebuggerBrowsableState.Never)]
    internal FrozenSet<long> nodeIds;

    [CompilationMapping(SourceConstructFlags.Field, 0)]
    public FrozenDictionary<long, FrozenSet<ImmediateInsight>> PropagatedInsights
    {
        [DebuggerNonUserCode]
        get
        {
            return insightsByNode;
        }
    }

    [CompilationMapping(SourceConstructFlags.Field, 1)]
    public FrozenSet<long> Nodes
    {
        [DebuggerNonUserCode]
        get
        {
            return nodeIds;
        }
    }

    [DynamicDependency(DynamicallyAccessedMemberTypes.PublicFields | DynamicallyAccessedMemberTypes.NonPublicFields | DynamicallyAccessedMemberTypes.PublicProperties | DynamicallyAccessedMemberTypes.NonPublicProperties, typeof(ContextFreeImmediateInsights))]
    public ContextFreeImmediateInsights(FrozenDictionary<long, FrozenSet<ImmediateInsight>> propagatedInsights, FrozenSet<long> nodes)
    {
        insightsByNode = propagatedInsights;
        nodeIds = nodes;
    }

    public override string ToString()
    {
        return PrintFormatToString<FSharpFunc<ContextFreeImmediateInsights, string>>(new PrintfFormat<FSharpFunc<ContextFreeImmediateInsights, string>, Unit, string, string, ContextFreeImmediateInsights>("%+A")).Invoke(this);
    }

    /// <summary>
    /// The hash folds in nodeIds first, then insightsByNode, starting from 0: a = -1640531527 +
    /// h(nodeIds), then a = -1640531527 + (h(insights) + ((a &lt;&lt; 6) + (a &gt;&gt; 2))). The
    /// order differs from Equals, but both cover the same two fields, so equal values still hash
    /// alike.
    /// </summary>
    public int GetHashCode(IEqualityComparer comp)
    {
        if (this != null)
        {
            int a = 0;
            a = -1640531527 + (GenericHashWithComparerIntrinsic(comp, nodeIds) + ((a << 6) + (a >> 2)));
            a = -1640531527 + (GenericHashWithComparerIntrinsic(comp, insightsByNode) + ((a << 6) + (a >> 2)));
            return a;
        }
        return 0;
    }

    public sealed override int GetHashCode()
    {
        // This routes through the comparer overload with F#'s generic equality comparer, so both
        // hash entry points agree.
        return GetHashCode(LanguagePrimitives.GenericEqualityComparer);
    }

    /// <summary>
    /// The insight maps are compared first, and the node sets only when the maps match.
    /// </summary>
    public bool Equals(ContextFreeImmediateInsights obj, IEqualityComparer comp)
    {
        if (this != null)
        {
            if (obj != null)
            {
                if (GenericEqualityWithComparerIntrinsic(comp, insightsByNode, obj.insightsByNode))
                {
                    return GenericEqualityWithComparerIntrinsic(comp, nodeIds, obj.nodeIds);
                }
                return false;
            }
            return false;
        }
        return !(obj != null);
    }

    /// <summary>
    /// A null or differently typed argument gives false rather than an exception.
    /// </summary>
    public bool Equals(object obj, IEqualityComparer comp)
    {
        if (obj is ContextFreeImmediateInsights obj2)
        {
            return Equals(obj2, comp);
        }
        return false;
    }

    /// <summary>
    /// This uses F#'s default generic equality instead of a caller-supplied comparer.
    /// IEquatable&lt;T&gt; callers and Equals(object) reach it.
    /// </summary>
    public bool Equals(ContextFreeImmediateInsights obj)
    {
        if (this != null)
        {
            if (obj != null)
            {
                if (GenericEqualityERIntrinsic(insightsByNode, obj.insightsByNode))
                {
                    return GenericEqualityERIntrinsic(nodeIds, obj.nodeIds);
                }
                return false;
            }
            return false;
        }
        return !(obj != null);
    }

    public sealed override bool Equals(object obj)
    {
        // The pattern test filters out null and other types before the typed overload runs.
        if (obj is ContextFreeImmediateInsights obj2)
        {
            return Equals(obj2);
        }
        return false;
    }
}
