using System.Linq;
using Microsoft.FSharp.Core;
using Vallavan.Syntax;

namespace Vallavan.Index;

public sealed partial class ObjectDependencyGraph
{
    /// <summary>One line per edge: source, dependency type and target, put together by <paramref name="line"/>.</summary>
    public string FormatDependencyGraphAs(FSharpFunc<string, FSharpFunc<string, FSharpFunc<string, string>>> line, FSharpFunc<IFormattableObjectReference, string> format) =>
        string.Join(System.Environment.NewLine, usingsTriples.Select(t =>
            line.Invoke(GraphTraversal.GraphSequences.FormatNode(this, format, ObjectGraphNode.NewSymbolic(t.Source)))
                .Invoke(t.Dependency.ToString())
                .Invoke(GraphTraversal.GraphSequences.FormatNode(this, format, t.Target))));

    /// <summary>Incoming edges: target node to dependency type to the symbols that use it.</summary>
    internal System.Collections.Frozen.FrozenDictionary<ObjectGraphNode, System.Collections.Frozen.FrozenDictionary<ObjectDependencyType, System.Collections.Frozen.FrozenSet<int>>> GraphIn => usages;
    internal System.Collections.Frozen.FrozenDictionary<ObjectGraphNode, System.Collections.Frozen.FrozenDictionary<ObjectDependencyType, System.Collections.Frozen.FrozenSet<int>>> DependencyMap => usages;
    internal System.Collections.Frozen.FrozenDictionary<ObjectGraphNode, System.Collections.Frozen.FrozenDictionary<ObjectDependencyType, System.Collections.Frozen.FrozenSet<int>>> UsageMap => usages;
    /// <summary>Outgoing edges: source symbol to dependency type to the nodes it uses.</summary>
    internal System.Collections.Frozen.FrozenDictionary<int, System.Collections.Frozen.FrozenDictionary<ObjectDependencyType, System.Collections.Frozen.FrozenSet<ObjectGraphNode>>> GraphMap => usings;
}
