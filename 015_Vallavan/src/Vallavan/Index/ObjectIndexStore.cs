using System;
using Microsoft.FSharp.Core;
using Vallavan.Syntax;
using Vallavan.Workspace;

namespace Vallavan.Index;

/// <summary>An object store together with the symbol index built from it: sources come from the store, symbols from the index.</summary>
[Serializable]
public sealed class ObjectIndexStore
{
    internal readonly ObjectStore store;
    internal readonly WorkspaceSymbolIndex index;

    public ObjectIndexStore(ObjectStore store, WorkspaceSymbolIndex index)
    {
        this.store = store;
        this.index = index;
    }

    public ObjectStore UnderlyingStore => store;
    public WorkspaceSymbolIndex UnderlyingIndex => index;

    /// <summary>A name reference is first turned into the id reference the store files objects under.</summary>
    internal ObjectReference Resolve(ObjectReference oref)
    {
        var idRef = index.IdReference(oref);
        return idRef is null ? oref : idRef.Value;
    }

    public bool Lookup(ObjectReference oref) => store.Lookup(Resolve(oref));
    public string Get(ObjectReference oref) => store.Get(Resolve(oref));
    public NavObject Load(ObjectReference oref) => store.Load(Resolve(oref));
    public FSharpOption<Vallavan.Syntax.ObjectDescriptor> Descriptor(ObjectReference oref) => store.Descriptor(Resolve(oref));
    public Uri Address => store.Address;
}
