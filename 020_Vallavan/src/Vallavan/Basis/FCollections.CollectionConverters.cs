/*
 * Builds the library's F-prefixed collections from mutable .NET collections, either by passing the
 * source to their constructors or by filling a new Dictionary first. Key comparers carry over,
 * except in MapKeysAndValues, whose caller supplies one.
 */
using System.Collections.Generic;
using Microsoft.FSharp.Core;


namespace Vallavan.Basis;


[AutoOpen]
public static class FCollectionConversionExtensions
{
    public static FList<T> ToFList<T>(List<T> a)
    {
        return new FList<T>(a);
    }

    public static FHashSet<T> ToFHashSet<T>(HashSet<T> a)
    {
        return new FHashSet<T>(a);
    }

    public static FDictionary<TKey, TValue> ToFDictionary<TKey, TValue>(Dictionary<TKey, TValue> a)
    {
        return new FDictionary<TKey, TValue>(a);
    }

    /// <summary>
    /// Copies a multi-map into a new multi-value dictionary with the same key comparer.
    /// </summary>
    public static FMultiValueDictionary<TKey, TValue> __n4f677ddc6c422750d292222f<TKey, TValue>(IMultiMap<TKey, TValue> a)
    {
        // Reusing the source comparer keeps key equality unchanged, so case-insensitive keys stay
        // case-insensitive.
        var d = new Dictionary<TKey, List<TValue>>(a.Comparer);
        foreach (var key in a.Keys)
            d[key] = new List<TValue>(a.GetValues(key));
        return new FMultiValueDictionary<TKey, TValue>(d);
    }

    public static FDictionary<TKey, UValue> MapValues<TKey, TValue, UValue>(Dictionary<TKey, TValue> @this, FSharpFunc<TValue, UValue> mapValue)
    {
        var ud = new Dictionary<TKey, UValue>(@this.Comparer);
        // Reserving room for every entry avoids regrowing the table inside the loop.
        ud.EnsureCapacity(@this.Count);
        foreach (var kv in @this)
        {
            ud[kv.Key] = mapValue.Invoke(kv.Value);
        }
        return new FDictionary<TKey, UValue>(ud);
    }

    public static FDictionary<UKey, UValue> MapKeysAndValues<TKey, TValue, UKey, UValue>(Dictionary<TKey, TValue> @this, IEqualityComparer<UKey> comparer, FSharpFunc<TKey, UKey> mapKey, FSharpFunc<TValue, UValue> mapValue)
    {
        var ud = new Dictionary<UKey, UValue>(comparer);
        ud.EnsureCapacity(@this.Count);
        foreach (var kv in @this)
        {
            // The indexer overwrites, so when two source keys map to equal new keys, such as "a"
            // and "A" through an upper-casing mapKey, the entry enumerated last wins.
            ud[mapKey.Invoke(kv.Key)] = mapValue.Invoke(kv.Value);
        }
        return new FDictionary<UKey, UValue>(ud);
    }
}
