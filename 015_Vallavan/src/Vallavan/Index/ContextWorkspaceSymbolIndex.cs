using System;
using System.Collections.Generic;
using System.Collections.Immutable;
using System.Linq;
using Microsoft.FSharp.Collections;
using Microsoft.FSharp.Core;
using Vallavan.Syntax;

namespace Vallavan.Index;

/// <summary>
/// The index of a C/AL workspace: one <see cref="ObjectIndexNode{c}"/> per parsed object, the objects that failed
/// (one that failed to parse also has an entry with ParseError set), and the dependency edges between objects (usings: what an object uses; usages: who uses an object).
/// Filled by one writer (the loader's index stage), read afterwards.
/// </summary>
[Serializable]
public class ContextWorkspaceSymbolIndex<c>
{
    internal readonly bool topological;
    internal readonly Dictionary<ObjectReference, ObjectIndexNode<c>> nodes = new();
    internal readonly Dictionary<ObjectReference, ObjectReference> idByName = new();
    internal readonly List<Vallavan.Syntax.ObjectDescriptor> descriptors = new();
    internal readonly Dictionary<ObjectReference, Exception> failed = new();
    internal readonly Dictionary<ObjectReference, ObjectIndexNode<c>> unparsed = new();
    internal readonly Dictionary<ObjectReference, HashSet<ObjectDependency>> usings = new();
    internal readonly Dictionary<ObjectReference, HashSet<ObjectDependency>> usages = new();
    internal ImmutableArray<ObjectReference> order = ImmutableArray<ObjectReference>.Empty;

    public ContextWorkspaceSymbolIndex(bool topological)
    {
        this.topological = topological;
    }

    /// <summary>The key an object is filed under: its id reference, or its name reference for kinds without an id.</summary>
    internal static ObjectReference KeyOf(NavObject o)
    {
        var id = o.IdReference;
        return id is null ? o.NameReference : id.Value;
    }

    public bool Topological => topological;

    /// <summary>Indexes one parsed object: its node, its name, and its outgoing dependencies (table relations among them).</summary>
    public void Add(NavObject navObject)
    {
        var key = KeyOf(navObject);
        var node = ObjectIndexNode<c>.OfObject(key, navObject, null);
        nodes[key] = node;
        idByName[navObject.NameReference] = key;
        descriptors.Add(new Vallavan.Syntax.ObjectDescriptor(key, node.Name));

        var results = new List<ObjectDependencyResult>();
        ObjectDependencyIndexer.BuildResults(navObject, results);
        var deps = new HashSet<ObjectDependency>();
        foreach (var result in results)
        {
            if (result is ObjectDependencyResult.Dependency d)
                deps.Add(d.Item1);
            else if (result is ObjectDependencyResult.TableRelation r && r.tableOrField.Length > 0)
            {
                // Table or Table.Field: a dependency on the related table, with the field as its member.
                var related = r.tableOrField;
                deps.Add(new ObjectDependency(
                    ObjectGraphNode.NewSyntactic(new ObjectReference(ObjectType.Table, Reference.NewNameReference(related.HasQualifiers ? related.Qualifiers : related))),
                    related.HasQualifiers ? FSharpValueOption<string>.NewValueSome(related.UnqualifiedId.Name) : FSharpValueOption<string>.ValueNone,
                    ObjectDependencyType.TableRelationProperty));
            }
        }
        usings[key] = deps;
    }

    /// <summary>Records an object that could not be loaded, parsed or indexed; it stays visible to Scan but has no node.</summary>
    public void AddFailedObject(Vallavan.Syntax.ObjectDescriptor descriptor, Exception error)
    {
        failed[descriptor.Reference] = error;
        descriptors.Add(descriptor);
    }

    /// <summary>
    /// Records an object whose source failed to parse: a failed object that Lookup also answers, with an entry
    /// that has ParseError set and the kind, id and name of its header (no members).
    /// </summary>
    public void AddUnparsedObject(Vallavan.Syntax.ObjectDescriptor descriptor, Exception error)
    {
        AddFailedObject(descriptor, error);
        unparsed[descriptor.Reference] = new ObjectIndexNode<c>(descriptor.Reference, descriptor.Name, true, null, null);
    }

    /// <summary>The id reference an object is filed under, for an id or a name reference (names compare case-insensitively); none when the index does not know it.</summary>
    public FSharpOption<ObjectReference> IdReference(ObjectReference oref)
    {
        if (nodes.ContainsKey(oref) || failed.ContainsKey(oref))
            return FSharpOption<ObjectReference>.Some(oref);
        return idByName.TryGetValue(oref, out var id) ? FSharpOption<ObjectReference>.Some(id) : null;
    }

    public bool Contains(ObjectReference oref) => IdReference(oref) is not null;

    public FSharpOption<ObjectIndexNode<c>> Lookup(ObjectReference oref)
    {
        var id = IdReference(oref);
        return id is not null && (nodes.TryGetValue(id.Value, out var node) || unparsed.TryGetValue(id.Value, out node))
            ? FSharpOption<ObjectIndexNode<c>>.Some(node) : null;
    }

    /// <summary>Every object seen, parsed or failed, in the order it reached the index.</summary>
    public IEnumerable<Vallavan.Syntax.ObjectDescriptor> Scan => descriptors;

    /// <summary>The objects that parsed, in topological order once computed, else in index order.</summary>
    public IEnumerable<ObjectReference> ParsedObjects =>
        order.Length == nodes.Count ? order : descriptors.Select(d => d.Reference).Where(nodes.ContainsKey);

    public IEnumerable<ObjectReference> FailedObjects => failed.Keys;

    public FSharpOption<Exception> TryGetFailure(ObjectReference oref) =>
        failed.TryGetValue(oref, out var e) ? FSharpOption<Exception>.Some(e) : null;

    public int Count => nodes.Count;

    /// <summary>What the object uses.</summary>
    public FSharpSet<ObjectDependency> Usings(ObjectReference oref)
    {
        var id = IdReference(oref);
        return id is not null && usings.TryGetValue(id.Value, out var set) ? SetModule.OfSeq(set) : SetModule.Empty<ObjectDependency>();
    }

    /// <summary>Who uses the object: each dependency names the user and the kind of use.</summary>
    public FSharpSet<ObjectDependency> Usages(ObjectReference oref)
    {
        var id = IdReference(oref);
        return id is not null && usages.TryGetValue(id.Value, out var set) ? SetModule.OfSeq(set) : SetModule.Empty<ObjectDependency>();
    }

    /// <summary>
    /// Points every dependency given by name at the id the object is filed under, and fills the reverse
    /// (usage) edges. Dependencies on objects the workspace does not hold keep their reference as written.
    /// </summary>
    public void ResolveNamedObjectDependencies()
    {
        usages.Clear();
        foreach (var source in usings.Keys.ToList())
        {
            var resolved = new HashSet<ObjectDependency>();
            foreach (var dep in usings[source])
            {
                var target = dep.Target is ObjectGraphNode.Syntactic s ? s.Item : null;
                var id = target is null ? null : IdReference(target);
                var resolvedDep = id is null ? dep : new ObjectDependency(ObjectGraphNode.NewSyntactic(id.Value), dep.Member, dep.UsageType);
                resolved.Add(resolvedDep);
                if (id is not null)
                {
                    if (!usages.TryGetValue(id.Value, out var users))
                        usages[id.Value] = users = new HashSet<ObjectDependency>();
                    users.Add(new ObjectDependency(ObjectGraphNode.NewSyntactic(source), dep.Member, dep.UsageType));
                }
            }
            usings[source] = resolved;
        }
    }

    /// <summary>
    /// Orders the parsed objects so that an object comes after the objects it uses (cycles are broken
    /// in index order). Without the topological option the index order is kept.
    /// </summary>
    public void ComputeTopologicalSortOrder()
    {
        var parsed = descriptors.Select(d => d.Reference).Where(nodes.ContainsKey).Distinct().ToList();
        if (!topological)
        {
            order = parsed.ToImmutableArray();
            return;
        }
        var result = ImmutableArray.CreateBuilder<ObjectReference>(parsed.Count);
        var state = new Dictionary<ObjectReference, int>();
        foreach (var root in parsed)
        {
            if (state.ContainsKey(root)) continue;
            // Iterative depth-first walk; state 1 = on the stack, 2 = emitted.
            var stack = new Stack<(ObjectReference, IEnumerator<ObjectReference>)>();
            state[root] = 1;
            stack.Push((root, Targets(root).GetEnumerator()));
            while (stack.Count > 0)
            {
                var (current, targets) = stack.Peek();
                if (targets.MoveNext())
                {
                    var next = targets.Current;
                    if (nodes.ContainsKey(next) && !state.ContainsKey(next))
                    {
                        state[next] = 1;
                        stack.Push((next, Targets(next).GetEnumerator()));
                    }
                }
                else
                {
                    stack.Pop();
                    state[current] = 2;
                    result.Add(current);
                }
            }
        }
        order = result.ToImmutable();
    }

    internal IEnumerable<ObjectReference> Targets(ObjectReference source) =>
        usings.TryGetValue(source, out var deps)
            ? deps.Select(d => d.Target).OfType<ObjectGraphNode.Syntactic>().Select(s => s.Item).Where(t => !t.Equals(source)).ToList()
            : Enumerable.Empty<ObjectReference>();

    public ImmutableArray<ObjectReference> TopologicalOrder => order;

    /// <summary>Releases everything the index holds; used when a load fails half way.</summary>
    public void Drop()
    {
        nodes.Clear();
        idByName.Clear();
        descriptors.Clear();
        failed.Clear();
        unparsed.Clear();
        usings.Clear();
        usages.Clear();
        order = ImmutableArray<ObjectReference>.Empty;
    }

    /// <summary>Every dependency edge as (user, kind, used), users in index order.</summary>
    public IEnumerable<Tuple<ObjectReference, ObjectDependencyType, ObjectReference>> SerializeDependencies() =>
        from d in descriptors
        where usings.ContainsKey(d.Reference)
        from dep in usings[d.Reference].OrderBy(x => x)
        where dep.Target is ObjectGraphNode.Syntactic
        select Tuple.Create(d.Reference, dep.UsageType, dep.Reference);

    internal string NameOf(ObjectReference oref)
    {
        var node = Lookup(oref);
        if (node is not null && !string.IsNullOrEmpty(node.Value.Name))
            return node.Value.Name;
        return oref.Reference is Reference.NameReference n ? n.Item.ToAlString(null) : oref.Reference.ToString();
    }

    /// <summary>The object's name without its type, e.g. Customer.</summary>
    public string FormatWithoutTypeName(ObjectReference oref) => NameOf(oref);

    /// <summary>The object's type and id, e.g. Table 18; the name reference when the index has no id for it.</summary>
    public string FormatToId(ObjectReference oref)
    {
        var id = IdReference(oref);
        return id is null ? oref.ToString() : id.Value.ToString();
    }

    /// <summary>The translation tally of every parsed object, in index order.</summary>
    public IEnumerable<Tuple<ObjectReference, TranslationOracle.LangTally>> TranslationTallies() =>
        from d in descriptors
        where nodes.ContainsKey(d.Reference) && nodes[d.Reference].source is not null
        select Tuple.Create(d.Reference, TranslationOracle.scan(nodes[d.Reference].source.Value));

    /// <summary>The tallies of all parsed objects added up.</summary>
    public TranslationOracle.LangTally TranslationCoverage() =>
        TranslationTallies().Aggregate(TranslationOracle.empty, (acc, t) => TranslationOracle.combine(acc, t.Item2));

    public FSharpOption<ObjectIndexNode.ProcedureIndexNode<c>> SearchProcedure(ObjectReference oref, string name)
    {
        var node = Lookup(oref);
        if (node is null) return null;
        var found = node.Value.Procedures.FirstOrDefault(p => string.Equals(p.identifier.Name, name, StringComparison.OrdinalIgnoreCase));
        return found is null ? null : FSharpOption<ObjectIndexNode.ProcedureIndexNode<c>>.Some(found);
    }

    public FSharpOption<ObjectIndexNode.TriggerIndexNode<c>> SearchTrigger(ObjectReference oref, string name)
    {
        var node = Lookup(oref);
        if (node is null) return null;
        var found = node.Value.Triggers.FirstOrDefault(t => string.Equals(t.identifier.Name, name, StringComparison.OrdinalIgnoreCase));
        return found is null ? null : FSharpOption<ObjectIndexNode.TriggerIndexNode<c>>.Some(found);
    }
}
