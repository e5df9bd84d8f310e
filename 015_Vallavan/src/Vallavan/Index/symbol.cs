/*
 * Namespaces and objects are gathered into mutable hash-based collections and then frozen into a
 * read-only index that answers lookups. NamespaceSymbolIndexBuilder receives namespaces through
 * AddNamespace, which passes the builder itself to a helper that fills its collections.
 * ToImmutable then copies each collection into the matching field of NamespaceSymbolIndex. That
 * index serves child listing, child containment and object queries. ModuleSymbolIndexBuilder pairs
 * one module definition with its dependency ids, an object multimap and its own namespace builder,
 * and it produces a ModuleSymbolIndex from them.
 */
using System;
using Vallavan.Syntax;

namespace Vallavan.Index;

[Serializable]
public sealed class NamespaceSymbolIndex
{
    internal System.Collections.Frozen.FrozenSet<NamespaceName>                                        all;
    internal System.Collections.Frozen.FrozenSet<NamespaceName>                                        roots;
    /// <summary>
    /// Each key is a parent namespace and its value holds full child names. The global namespace's
    /// top-level names are also reached through roots, and Children reads both.
    /// </summary>
    internal System.Collections.Frozen.FrozenDictionary<NamespaceName, System.Collections.Frozen.FrozenSet<NamespaceName>>                     children;
    /// <summary>
    /// This holds the same parent-to-child relation as children, but stores only each child's own
    /// segment, so a lookup by a single name needs no full name.
    /// </summary>
    internal System.Collections.Frozen.FrozenDictionary<NamespaceName, System.Collections.Frozen.FrozenSet<NamespaceNameSegment>>               unqualifiedChildren;
    internal System.Collections.Frozen.FrozenDictionary<NamespaceName, System.Collections.Frozen.FrozenSet<Guid>>                              modules;
    internal System.Collections.Frozen.FrozenSet<int>                                                  objects;
    internal System.Collections.Frozen.FrozenDictionary<NamespaceName, System.Collections.Frozen.FrozenSet<int>>                               localObjects;
    internal System.Collections.Frozen.FrozenSet<int>                                                  globalObjects;

    public System.Collections.Generic.IEnumerable<NamespaceName> Children(NamespaceName parentNamespaceName)
    {
        // The cast gives both branches of the conditional a common type, which the empty
        // collection expression needs. A parent with no entry then yields nothing instead of
        // throwing.
        var namespaceNames = children.TryGetValue(parentNamespaceName, out var s) 
            ? (System.Collections.Generic.IReadOnlyCollection<NamespaceName>)s 
            : [];

        foreach (var namespaceName in namespaceNames)
        {
            yield return namespaceName;
        }
        
        // For the global namespace, every root is yielded after any children stored under it. A
        // root that is also listed in children for the global namespace would therefore appear
        // twice.
        if (parentNamespaceName.IsGlobal)
        {
            foreach (var root in roots)
            {
                yield return root;
            }
        }
    }

    public bool Contains(NamespaceName parentNamespaceName, NamespaceName childNamespaceName)
    {
        // Only children is consulted, not roots. For the global parent, a root counts only if it
        // was also recorded under the global entry.
        if (!children.TryGetValue(parentNamespaceName, out var namespaceNames))
        {
            return false;
        }

        return namespaceNames.Contains(childNamespaceName);
    }

    public bool Contains(NamespaceName parentNamespaceName, NamespaceNameSegment childNamespaceName)
    {
        // A parent that has no entry returns false, the same result as a missing segment.
        if (!unqualifiedChildren.TryGetValue(parentNamespaceName, out var namespaceSegments))
        {
            return false;
        }

        return namespaceSegments.Contains(childNamespaceName);
    }

    public System.Collections.Frozen.FrozenSet<int> Objects(NamespaceName namespaceName)
    {
        // The global namespace is answered from globalObjects and never from localObjects.
        if (namespaceName.IsGlobal)
        {
            return globalObjects;
        }
        
        // An unknown namespace gets the shared empty frozen set, so callers can enumerate the
        // result without a null check.
        return localObjects.TryGetValue(namespaceName, out var objects) ? objects : System.Collections.Frozen.FrozenSet<int>.Empty;
    }

    public bool Contains(NamespaceName namespaceName, int @object)
    {
        // Unlike Objects, this reads only localObjects, so globalObjects is never consulted for
        // the global namespace.
        if (!localObjects.TryGetValue(namespaceName, out var objects))
        {
            return false;
        }

        return objects.Contains(@object);
    }
}

[Serializable]
public sealed class NamespaceSymbolIndexBuilder
{
    /// <summary>
    /// These fields match the index fields one to one, and ToImmutable copies each into the field
    /// of the same name.
    /// </summary>
    internal System.Collections.Generic.HashSet<NamespaceName>                                        all;
    internal System.Collections.Generic.HashSet<NamespaceName>                                        roots;
    internal System.Collections.Generic.Dictionary<NamespaceName, System.Collections.Generic.HashSet<NamespaceName>>                     children;
    internal System.Collections.Generic.Dictionary<NamespaceName, System.Collections.Generic.HashSet<NamespaceNameSegment>>               unqualifiedChildren;
    internal System.Collections.Generic.HashSet<int>                                                  objects;
    internal System.Collections.Generic.Dictionary<NamespaceName, System.Collections.Generic.HashSet<Guid>>                              modules;
    internal System.Collections.Generic.Dictionary<NamespaceName, System.Collections.Generic.HashSet<int>>                               localObjects;
    internal System.Collections.Generic.HashSet<int>                                                  globalObjects;

    public NamespaceSymbolIndexBuilder()
    {
        // Every collection exists before AddNamespace runs, so the helper that fills them can add
        // to any of them directly.
        all = new System.Collections.Generic.HashSet<NamespaceName>();
        roots = new System.Collections.Generic.HashSet<NamespaceName>();
        children = new System.Collections.Generic.Dictionary<NamespaceName, System.Collections.Generic.HashSet<NamespaceName>>();
        unqualifiedChildren = new System.Collections.Generic.Dictionary<NamespaceName, System.Collections.Generic.HashSet<NamespaceNameSegment>>();
        objects = new System.Collections.Generic.HashSet<int>();
        modules = new System.Collections.Generic.Dictionary<NamespaceName, System.Collections.Generic.HashSet<Guid>>();
        localObjects = new System.Collections.Generic.Dictionary<NamespaceName, System.Collections.Generic.HashSet<int>>();
        globalObjects = new System.Collections.Generic.HashSet<int>();
    }

    public void AddNamespace(NamespaceName namespaceName)
    {
        // The whole builder is passed so the helper can update several of the related collections
        // for one name.
        GraphTraversal.NamespaceIndexHelpers.AddNamespace(this, namespaceName);
    }

    /// <summary>
    /// Freezes every set into a NamespaceSymbolIndex; later changes to this builder do not reach it.
    /// </summary>
    public NamespaceSymbolIndex ToImmutable()
    {
        return new NamespaceSymbolIndex
        {
            all = System.Collections.Frozen.FrozenSet.ToFrozenSet(all),
            roots = System.Collections.Frozen.FrozenSet.ToFrozenSet(roots),
            children = Freeze(children),
            unqualifiedChildren = Freeze(unqualifiedChildren),
            modules = Freeze(modules),
            objects = System.Collections.Frozen.FrozenSet.ToFrozenSet(objects),
            localObjects = Freeze(localObjects),
            globalObjects = System.Collections.Frozen.FrozenSet.ToFrozenSet(globalObjects),
        };
    }

    /// <summary>
    /// Each inner HashSet is frozen, and then the outer dictionary is frozen with the same keys.
    /// For example, {A: {B, C}} becomes a frozen map from A to a frozen set {B, C}.
    /// </summary>
    private static System.Collections.Frozen.FrozenDictionary<NamespaceName, System.Collections.Frozen.FrozenSet<T>> Freeze<T>(
        System.Collections.Generic.Dictionary<NamespaceName, System.Collections.Generic.HashSet<T>> map)
    {
        return System.Collections.Frozen.FrozenDictionary.ToFrozenDictionary(map, kv => kv.Key, kv => System.Collections.Frozen.FrozenSet.ToFrozenSet(kv.Value));
    }
}

/// <summary>
/// The mutable scope of one module while the workspace index is built: the modules it depends on,
/// the objects it can see and the namespaces they live in.
/// </summary>
[Serializable]
public sealed class ModuleSymbolIndexBuilder
{
    internal Vallavan.Workspace.ModuleDefinition moduleDef;
    internal System.Collections.Generic.HashSet<Guid> dependsOnModules;
    /// <summary>
    /// A multimap lets one object reference map to several index nodes.
    /// </summary>
    internal Vallavan.Basis.IMultiMap<ObjectReference, ObjectSymbolIndexNode> inScopeObjects;
    /// <summary>
    /// This namespace builder belongs to this module alone, and its ToImmutable produces the
    /// namespace part of the module index.
    /// </summary>
    internal NamespaceSymbolIndexBuilder inScopeNamespaces;

    public ModuleSymbolIndexBuilder(Vallavan.Workspace.ModuleDefinition moduleDef)
    {
        // The definition is stored as given and passed unchanged into the result of ToImmutable.
        this.moduleDef = moduleDef;
        dependsOnModules = new System.Collections.Generic.HashSet<Guid>();
        inScopeObjects = Vallavan.Basis.MultiMap<ObjectReference, ObjectSymbolIndexNode>.New();
        inScopeNamespaces = new NamespaceSymbolIndexBuilder();
    }

    /// <summary>
    /// Freezes the namespaces; the dependency set and the object map are handed over as they are.
    /// </summary>
    public ModuleSymbolIndex<SymbolContext> ToImmutable()
    {
        return new ModuleSymbolIndex<SymbolContext>
        {
            moduleDef = moduleDef,
            dependsOnModules = dependsOnModules,
            inScopeObjects = inScopeObjects,
            inScopeNamespaces = inScopeNamespaces.ToImmutable(),
        };
    }
}
