using System.Collections.Frozen;
using System.Collections.Generic;
using System.Collections.Immutable;
using Microsoft.FSharp.Core;

namespace Vallavan.Index
{
    /// <summary>
    /// Lookups over read-only maps whose values are frozen sets. Duplicate values under one key are
    /// already collapsed by the set.
    /// </summary>
    public static class FrozenValueSetDictionary
    {
        /// <summary>
        /// Flattens the dictionary into a <see cref="FrozenSet{T}">frozen set</see> by taking the union of all
        /// values from the dictionary.
        /// </summary>
        public static FrozenSet<V> flatten<K, V>(FrozenDictionary<K, FrozenSet<V>> map)
        {
            // Lazy iterator, so no intermediate list is built before the final set.
            IEnumerable<V> Values()
            {
                foreach (var set in map.Values)
                    foreach (var v in set)
                        yield return v;
            }

            // A value stored under several keys appears once in the result. An empty map gives an
            // empty set.
            return Values().ToFrozenSet();
        }

        /// <summary>
        /// Attempts to find a <see cref="KeyValuePair">key-value pair</see> for the given
        /// <paramref name="key"/>, and if found, returns the values associated with it.
        /// </summary>
        public static FrozenSet<V> findValues<K, V>(K key, FrozenDictionary<K, FrozenSet<V>> map)
        {
            // A missing key and a key mapped to an empty set give the same empty result.
            if (map.TryGetValue(key, out var set))
                return set;
            return FrozenSet<V>.Empty;
        }

        /// <summary>
        /// Attempts to find first value associated with the given <paramref name="key"/>, and returns the result.
        /// </summary>
        public static FSharpOption<V> tryFind<K, V>(K key, FrozenDictionary<K, FrozenSet<V>> map)
        {
            // The Count check also covers a key mapped to an empty set. "First" means position 0
            // in the frozen set's own item order, not insertion order.
            if (map.TryGetValue(key, out var set) && set.Count > 0)
                return FSharpOption<V>.Some(set.Items[0]);
            // Null is how F# represents None for a reference option.
            return null;
        }

        /// <summary>
        /// Attempts to find first value associated with the given <paramref name="key"/>, and returns the result.
        /// </summary>
        public static FSharpValueOption<V> tryFindValue<K, V>(K key, FrozenDictionary<K, FrozenSet<V>> map)
        {
            // Same rule as tryFind, but as a struct option, so nothing is allocated on a miss.
            if (map.TryGetValue(key, out var set) && set.Count > 0)
                return FSharpValueOption<V>.NewValueSome(set.Items[0]);
            return FSharpValueOption<V>.ValueNone;
        }

        /// <summary>
        /// Attempts to find exactly one value associated with the given <paramref name="key"/>, and returns
        /// it if found.
        /// </summary>
        /// <remarks>
        /// This method is used in cases where the key is expected to be resolved into a single value, and no
        /// alternatives exists. An example is resolving variables and parameter bindings within a local scope.
        /// This ensures that the deterministic resolution is only performed when invariants are met.
        /// Handling cases where resolution becomes ambiguous as a consequence of programmer mistakes is better
        /// handled by the source code verification.
        /// </remarks>
        public static FSharpOption<V> tryExactlyOne<K, V>(K key, FrozenDictionary<K, FrozenSet<V>> map)
        {
            // Two or more values count as a miss, just like a missing key. An ambiguous key never
            // yields one of its candidates.
            if (map.TryGetValue(key, out var set) && set.Count == 1)
                return FSharpOption<V>.Some(set.Items[0]);
            return null;
        }

        /// <summary>
        /// Attempts to find exactly one value associated with the given <paramref name="key"/>, and returns
        /// it if found.
        /// </summary>
        /// <remarks>
        /// This method is used in cases where the key is expected to be resolved into a single value, and no
        /// alternatives exists. An example is resolving variables and parameter bindings within a local scope.
        /// This ensures that the deterministic resolution is only performed when invariants are met.
        /// Handling cases where resolution becomes ambiguous as a consequence of programmer mistakes is better
        /// handled by the source code verification.
        /// </remarks>
        public static FSharpValueOption<V> tryExactlyOneValue<K, V>(K key, FrozenDictionary<K, FrozenSet<V>> map)
        {
            // Struct-option twin of tryExactlyOne with the same Count == 1 rule.
            if (map.TryGetValue(key, out var set) && set.Count == 1)
                return FSharpValueOption<V>.NewValueSome(set.Items[0]);
            return FSharpValueOption<V>.ValueNone;
        }
    }
}
