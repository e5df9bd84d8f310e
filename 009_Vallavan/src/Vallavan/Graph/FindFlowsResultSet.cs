using System;
using System.Collections.Immutable;
using System.Diagnostics.CodeAnalysis;

using Microsoft.FSharp.Core;

using Vallavan.Basis;

namespace Vallavan.Graph;

/// <summary>
/// a set of results from the 'find flows' query
/// </summary>
[Serializable]
[CompilationMapping(SourceConstructFlags.RecordType)]
public sealed class FindFlowsResultSet
{
    /// <inheritdoc/>
    [DynamicDependency(DynamicallyAccessedMemberTypes.PublicFields | DynamicallyAccessedMemberTypes.NonPublicFields | DynamicallyAccessedMemberTypes.PublicProperties | DynamicallyAccessedMemberTypes.NonPublicProperties, typeof(FindFlowsResultSet))]
    public FindFlowsResultSet(Forest<Int64, GraphNode> flowForest, ImmutableArray<Int64> flows, Int32 unlimitedTotal) => (this.FlowForest, this.Flows, this.UnlimitedTotal) = (flowForest, flows, unlimitedTotal);

    /// <summary>
    /// a forest of all nodes encountered in the query process
    /// </summary>
    [CompilationMapping(SourceConstructFlags.Field, 0)]
    public Vallavan.Basis.Forest<System.Int64, GraphNode> FlowForest { get; }
    /// <summary>
    /// the flows that were discovered within the query's limit
    /// </summary>
    [CompilationMapping(SourceConstructFlags.Field, 1)]
    public ImmutableArray<System.Int64> Flows { get; }
    /// <summary>
    /// the number of flows that were discovered in total (not restricted by the query's limit)
    /// </summary>
    [CompilationMapping(SourceConstructFlags.Field, 2)]
    public Int32 UnlimitedTotal { get; }

    /// <inheritdoc/>    
    public override System.String ToString() => ExtraTopLevelOperators.PrintFormatToString<FSharpFunc<FindFlowsResultSet, System.String>>(new PrintfFormat<FSharpFunc<FindFlowsResultSet, System.String>, Unit, System.String, System.String, FindFlowsResultSet>("%+A")).Invoke(this);
}
