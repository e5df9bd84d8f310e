using System;
using System.Collections.Frozen;
using System.Collections.Generic;
using System.Collections.Immutable;
using System.Linq;
using Microsoft.FSharp.Collections;
using Microsoft.FSharp.Core;
using Vallavan.Syntax;
using Vallavan.Workspace;

namespace Vallavan.Index;

/// <summary>Per-symbol lookups of the AL index: the node, its module, its compilation unit, its namespace and usings.</summary>
public sealed partial class WorkspaceSymbolIndex
{
    public ObjectSymbolIndexNode Object(int symbol) => objectNodes[symbol];

    public Guid ModuleId(int symbol) => objectNodes[symbol].ModuleId;

    /// <summary>The parsed objects of a C/AL index by symbol: an object's symbol is its place in the index order.</summary>
    internal ImmutableArray<ObjectReference> calSymbols;

    /// <summary>The symbol of each parsed object of a C/AL index (the inverse of calSymbols).</summary>
    internal Dictionary<ObjectReference, int> calSymbolOf;

    /// <summary>
    /// The object graph of a C/AL index, from the dependencies it keeps (table relations among them): a target
    /// the workspace holds is the symbol of that object, one it does not hold stays the reference as written.
    /// </summary>
    public void BuildCalObjectGraph()
    {
        calSymbols = descriptors.Select(d => d.Reference).Where(nodes.ContainsKey).Distinct().ToImmutableArray();
        calSymbolOf = Enumerable.Range(0, calSymbols.Length).ToDictionary(i => calSymbols[i]);
        ObjectGraphNode Node(ObjectGraphNode target) =>
            target is ObjectGraphNode.Syntactic s && calSymbolOf.TryGetValue(s.Item, out var t) ? ObjectGraphNode.NewSymbolic(t) : target;
        var forward = Enumerable.Range(0, calSymbols.Length).Where(i => usings.ContainsKey(calSymbols[i])).ToFrozenDictionary(i => i,
            i => usings[calSymbols[i]].GroupBy(d => d.UsageType).ToFrozenDictionary(g => g.Key, g => g.Select(d => Node(d.Target)).ToFrozenSet(ObjectGraphNodeEqualityComparer.Instance)));
        var triples = forward.SelectMany(s => s.Value.SelectMany(t => t.Value.Select(target => new ObjectGraphTriple(s.Key, t.Key, target)))).ToList();
        var reverse = triples.GroupBy(t => t.Target, ObjectGraphNodeEqualityComparer.Instance).ToFrozenDictionary(g => g.Key,
            g => g.GroupBy(t => t.Dependency).ToFrozenDictionary(t => t.Key, t => t.Select(x => x.Source).ToFrozenSet()), ObjectGraphNodeEqualityComparer.Instance);
        objectGraph = new ObjectDependencyGraph(new ObjectDependencyGraphOptions(forward, reverse, ObjectReferenceEqualityComparer.Instance, ObjectGraphNodeEqualityComparer.Instance, null),
            ObjectGraphUsingEqualityComparer.New(FSharpOption<IEqualityComparer<ObjectGraphNode>>.Some(ObjectGraphNodeEqualityComparer.Instance)), ObjectGraphUsageEqualityComparer.instance, forward, reverse, triples);
    }

    public FSharpValueOption<int> Id(int symbol) => objectNodes[symbol].Id;

    public QualifiedName QualifiedName(int symbol) => objectNodes[symbol].QualifiedName;

    public IdAndName IdAndName(int symbol)
    {
        var node = objectNodes[symbol];
        return new IdAndName(node.Id.IsSome ? node.Id.Item : 0, node.Name);
    }

    /// <summary>The object's own name (the last identifier of its qualified name).</summary>
    public Identifier UnqualifiedName(int symbol)
    {
        var ids = objectNodes[symbol].QualifiedName.Identifiers;
        return ids[ids.Length - 1];
    }

    public CompilationUnitInfo CompilationUnit(int symbol) => compilationUnitsByObject[symbol];

    /// <summary>The namespace declared by the object's compilation unit; none for the global namespace.</summary>
    public FSharpOption<QualifiedName> TryNamespace(int symbol) =>
        compilationUnitsByObject.TryGetValue(symbol, out var unit) ? unit.Namespace : null;

    public FSharpOption<QualifiedName> Namespace(int symbol) => TryNamespace(symbol);

    public FSharpList<QualifiedName> Usings(int symbol) =>
        compilationUnitsByObject.TryGetValue(symbol, out var unit) ? unit.Usings : FSharpList<QualifiedName>.Empty;

    public FSharpOption<ObsoleteState> TryObsoleteState(int symbol) => objectNodes[symbol].TryObsoleteState();

    public FSharpOption<CodeunitSubtype> TryCodeunitSubtype(int symbol) => objectNodes[symbol].TryCodeunitSubtype();

    /// <summary>The base objects that an extension extends (its Extension edges), resolved to symbols.</summary>
    internal IEnumerable<int> ExtendedSymbols(int extension) =>
        ObjectGraphNodeCollectionExtensions.Symbols(objectGraph.UsingsAsNodes(extension, FSharpOption<ObjectDependencyType>.Some(ObjectDependencyType.Extension)));

    public FSharpValueOption<int> TryExactlyOneBaseObject(int extensionObject)
    {
        var bases = ExtendedSymbols(extensionObject).Distinct().Take(2).ToList();
        return bases.Count == 1 ? FSharpValueOption<int>.NewValueSome(bases[0]) : FSharpValueOption<int>.ValueNone;
    }

    public FSharpValueOption<int> TryBaseObjectSymbol(int extensionObject) => TryExactlyOneBaseObject(extensionObject);

    /// <summary>The object itself when it is a base object, else the one object it extends.</summary>
    public FSharpValueOption<int> TryExactlyOneBasisObject(int objOrExtension) =>
        IsBase(objOrExtension) ? FSharpValueOption<int>.NewValueSome(objOrExtension) : TryExactlyOneBaseObject(objOrExtension);

    public FSharpValueOption<int> TryBasisObjectSymbol(int objOrExtension) => TryExactlyOneBasisObject(objOrExtension);

    /// <summary>
    /// The base object followed by its extensions; with a module given, only the extensions in that module's scope.
    /// </summary>
    public IEnumerable<int> SearchNodes(FSharpOption<Guid> searchFromModuleId, int baseObjectSymbol)
    {
        yield return baseObjectSymbol;
        foreach (var ext in FindObjectExtensions(baseObjectSymbol).Distinct())
            if (searchFromModuleId == null || IsObjectInKnownScope(searchFromModuleId.Value, ext))
                yield return ext;
    }

    public IEnumerable<int> SearchNodes(Guid searchFromModuleId, int baseObjectSymbol) =>
        SearchNodes(FSharpOption<Guid>.Some(searchFromModuleId), baseObjectSymbol);

    /// <summary>The nodes (base objects and their extensions) that a reference in the module's scope names.</summary>
    public IEnumerable<ObjectSymbolIndexNode> SearchNodes(Guid sourceModuleRef, ObjectReference scope)
    {
        var moduleScope = FindModuleScope(sourceModuleRef);
        IEnumerable<ObjectSymbolIndexNode> bases = moduleScope.IsSome
            ? moduleScope.Item.inScopeObjects.GetValues(scope)
            : objectSymbolsByQualifiableRef.GetValues(new QualifiableObjectReference(FSharpValueOption<Guid>.ValueNone, scope)).Select(s => objectNodes[s]);
        return bases.SelectMany(b => SearchNodes(sourceModuleRef, b.symbol)).Distinct().Select(s => objectNodes[s]);
    }

    /// <summary>The one name form (or id form) of the reference; none when absent or ambiguous.</summary>
    public FSharpOption<QualifiedObjectReference> TryExactlyOneNameReference(QualifiedObjectReference qualifiedObjectRef)
    {
        var s = TryContextFreeObjectSymbol(qualifiedObjectRef);
        return s.IsSome ? FSharpOption<QualifiedObjectReference>.Some(objectNodes[s.Item].QualifiedNameReference) : null;
    }

    public FSharpOption<QualifiedObjectReference> TryExactlyOneIdReference(QualifiedObjectReference qualifiedObjectRef)
    {
        var s = TryContextFreeObjectSymbol(qualifiedObjectRef);
        if (s.IsNone) return null;
        var idRef = objectNodes[s.Item].QualifiedIdReference;
        return idRef.IsSome ? FSharpOption<QualifiedObjectReference>.Some(idRef.Item) : null;
    }

    public QualifiableObjectReference ConvertExactlyOneOrInput(QualifiableObjectReference qualifiableObjectRef, ReferenceBias bias)
    {
        var s = TryContextFreeObjectSymbol(qualifiableObjectRef);
        if (s.IsNone) return qualifiableObjectRef;
        var node = objectNodes[s.Item];
        if (bias.IsName) return new QualifiableObjectReference(qualifiableObjectRef.Module, node.NameReference);
        return node.IdReference.IsSome ? new QualifiableObjectReference(qualifiableObjectRef.Module, node.IdReference.Item) : qualifiableObjectRef;
    }

    /// <summary>
    /// A .NET type named in code: the declarations filed under the last part of the name (its alias or type name);
    /// a unique one wins, else one declared in the referrer's module.
    /// </summary>
    public FSharpValueOption<DotNetTypeIndexNode<SymbolContext>> TryDotNetType(Guid referrerModuleId, FSharpOption<QualifiedName> referrerNamespace, FSharpList<QualifiedName> referrerUsings, QualifiedName reference)
    {
        var ids = reference.Identifiers;
        if (ids.Length == 0) return FSharpValueOption<DotNetTypeIndexNode<SymbolContext>>.ValueNone;
        var candidates = dotNetTypesByName.GetValues(ids[ids.Length - 1].Name);
        if (candidates.Count == 1) return FSharpValueOption<DotNetTypeIndexNode<SymbolContext>>.NewValueSome(candidates[0]);
        var own = candidates.Where(c => c.Context != null && c.Context.Value.ModuleId == referrerModuleId).Take(2).ToList();
        return own.Count == 1 ? FSharpValueOption<DotNetTypeIndexNode<SymbolContext>>.NewValueSome(own[0]) : FSharpValueOption<DotNetTypeIndexNode<SymbolContext>>.ValueNone;
    }

    public string Name(int symbol) => objectNodes[symbol].Name;

    /// <summary>"Name by Publisher (Version)" of the module, or its id when the index does not know it.</summary>
    public string ModuleDescriptor(Guid moduleId)
    {
        var module = TryGetModule(moduleId);
        return module == null ? moduleId.ToString() : $"{module.Value.Name} by {module.Value.Publisher} ({module.Value.Version})";
    }

    /// <summary>
    /// The module's place in the module topology (dependencies first); bottom-up reverses it. An unknown module sorts last.
    /// </summary>
    public int TopologicalSortOrder(Guid moduleId, TopologicalDirection direction)
    {
        int order = moduleTopologyMap.TryGetValue(moduleId, out var o) ? o : int.MaxValue;
        return direction.IsBottomUp && order != int.MaxValue ? -order : order;
    }

    /// <summary>The object's name in the given format; none when the reference does not resolve to one object.</summary>
    public FSharpValueOption<string> TryGetObjectName(QualifiedObjectReference objectRef, ObjectReferenceFormat format)
    {
        var symbol = TryContextFreeObjectSymbol(objectRef);
        return symbol.IsSome ? FSharpValueOption<string>.NewValueSome(Format(symbol.Item, format)) : FSharpValueOption<string>.ValueNone;
    }
}
