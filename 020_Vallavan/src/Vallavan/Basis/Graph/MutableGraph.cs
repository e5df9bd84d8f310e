/*
 * Stores a many-to-many relation between keys of type a and values of type b as two dictionaries
 * of hash sets, one for each direction. HasConnection tests a pair through the key-side map, and
 * Connections yields the pairs through a GraphPairs enumerator. The generic helpers act on
 * whichever dictionary the caller passes, so one helper serves both directions, and none of them
 * touches the other map.
 */
using System;
using System.Collections.Generic;
using Microsoft.FSharp.Core;
using Microsoft.FSharp.Collections;
using Helpers;

namespace Vallavan.Basis.Graph;

[Serializable]
[Sealed]
[CompilationMapping(SourceConstructFlags.ObjectType)]
public sealed class MutableGraph<a, b>
{
    /// <summary>
    /// Forward map from each key to the set of values linked with it.
    /// </summary>
    internal Dictionary<a, HashSet<b>> keyToValues;

    /// <summary>
    /// Reverse map from each value to its keys; HasConnection never reads it.
    /// </summary>
    internal Dictionary<b, HashSet<a>> valueToKeys;

    public bool HasConnection(a key, b value)
    {
        FSharpOption<HashSet<b>> fSharpOption = keyToValues.TryGetValue(key, out HashSet<b> value2) ? FSharpOption<HashSet<b>>.Some(value2) : null;
        // A key with no entry has no connections, so the method returns false without probing any
        // set.
        if(fSharpOption == null)
        {
            return false;
        }
        FSharpOption<HashSet<b>> fSharpOption2 = fSharpOption;
        return fSharpOption2.Value.Contains(value);
    }

    public IEnumerable<Tuple<a, b>> Connections
    {
        get
        {
            MutableGraph<a, b> mutableGraph = this;
            // Each read starts a fresh enumerator over this graph, so enumerating twice walks the
            // pairs twice.
            return new GraphPairs.GraphPairEnumerator<a, b>(mutableGraph, default(a), null, null, 0, null);
        }
    }

    [CompilationArgumentCounts(new int[] { 1, 1, 1 })]
    internal void AddKeyValue<K,V>(Dictionary<K, HashSet<V>> dict, K k, V v)
    {
        FSharpOption<HashSet<V>> fSharpOption = ((IReadOnlyDictionary<K, HashSet<V>>)dict).TryGetValue(k, out HashSet<V> value) ? FSharpOption<HashSet<V>>.Some(value) : null;
        HashSet<V> hashSet;
        if(fSharpOption == null)
        {
            value = new HashSet<V>();
            dict[k] = value;
            hashSet = value;
        }
        else
        {
            hashSet = fSharpOption.Value;
        }
        HashSet<V> hashSet2 = hashSet;
        bool flag = hashSet2.Add(v);
    }

    [CompilationArgumentCounts(new int[] { 1, 1, 1 })]
    internal void RemoveKeyValue<K,V>(Dictionary<K, HashSet<V>> dict, K k, V v)
    {
        FSharpOption<HashSet<V>> fSharpOption = ((IReadOnlyDictionary<K, HashSet<V>>)dict).TryGetValue(k, out HashSet<V> value) ? FSharpOption<HashSet<V>>.Some(value) : null;
        if(fSharpOption == null)
        {
            return;
        }
        FSharpOption<HashSet<V>> fSharpOption2 = fSharpOption;
        value = fSharpOption2.Value;
        bool flag = value.Remove(v);
    }

    [CompilationArgumentCounts(new int[] { 1, 1 })]
    internal FSharpSet<V> lookup<K,V>(Dictionary<K, HashSet<V>> dict, K k)
    {
        FSharpOption<HashSet<V>> fSharpOption = ((IReadOnlyDictionary<K,HashSet<V>>)(dict)).TryGetValue(k, out HashSet<V> value) ? FSharpOption<HashSet<V>>.Some(value) : null;
        if(fSharpOption == null)
        {
            return SetModule.Empty<V>();
        }
        FSharpOption<HashSet<V>> fSharpOption2 = fSharpOption;
        HashSet<V> value2 = fSharpOption2.Value;
        return new FSharpSet<V>(value2);
    }
}
