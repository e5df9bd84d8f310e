using System.Collections.Frozen;
using System.Collections.Generic;
using System.Collections.Immutable;
using Microsoft.FSharp.Core;
using Vallavan.Basis;

namespace Vallavan.Index
{
    /// <summary>
    /// Lookups over read-only maps whose values are immutable arrays. Unlike the set variant,
    /// arrays keep duplicates and their stored order.
    /// </summary>
    public static class FrozenMultiValueDictionary
    {
        /// <summary>
        /// Flattens the dictionary into an array by taking the union of all
        /// values from the dictionary.
        /// </summary>
        /// <param name="map">
        /// The multi-value frozen dictionary.
        /// </param>
        public static ImmutableArray<V> flatten<K, V>(FrozenDictionary<K, ImmutableArray<V>> map)
        {
            // Lazy iterator consumed once by CreateRange below.
            IEnumerable<V> Values()
            {
                // Results are grouped per key in the dictionary's enumeration order.
                foreach (var array in map.Values)
                    foreach (var v in array)
                        yield return v;
            }

            // Duplicates are kept, so a value stored under two keys appears twice. An empty map
            // gives an empty array. For example, {a: [1, 2], b: [2]} yields three elements.
            return ImmutableArray.CreateRange(Values());
        }

        /// <summary>
        /// Attempts to find a <see cref="KeyValuePair">key-value pair</see> for the given
        /// <paramref name="key" />, and if found, returns the values as an array.
        /// </summary>
        /// <param name="key">
        /// The key value to search for.
        /// </param>
        /// <param name="map">
        /// The multi-value frozen dictionary.
        /// </param>
        public static ImmutableArray<V> findValues<K, V>(K key, FrozenDictionary<K, ImmutableArray<V>> map)
        {
            // A present key returns its array unchanged. That array may itself be empty.
            if (map.TryGetValue(key, out var array))
                return array;
            // A missing key returns an empty array rather than a default ImmutableArray, so
            // callers can enumerate it without a null check.
            return Block.empty<V>();
        }

        /// <summary>
        /// Attempts to find first value associated with the given <paramref name="key" />, and returns the result.
        /// </summary>
        /// <param name="key">
        /// The key value to search for.
        /// </param>
        /// <param name="map">
        /// The multi-value frozen dictionary.
        /// </param>
        public static FSharpOption<V> tryFind<K, V>(K key, FrozenDictionary<K, ImmutableArray<V>> map)
        {
            // The Length check keeps a key mapped to an empty array from indexing out of range.
            // The first element is the earliest stored for the key.
            if (map.TryGetValue(key, out var array) && array.Length > 0)
                return FSharpOption<V>.Some(array[0]);
            // Null stands for F# None here.
            return null;
        }

        /// <summary>
        /// Attempts to find first value associated with the given <paramref name="key" />, and returns the result.
        /// </summary>
        /// <param name="key">
        /// The key value to search for.
        /// </param>
        /// <param name="map">
        /// The multi-value frozen dictionary.
        /// </param>
        public static FSharpValueOption<V> tryFindValue<K, V>(K key, FrozenDictionary<K, ImmutableArray<V>> map)
        {
            // Struct-option form of tryFind, with the same emptiness rule.
            if (map.TryGetValue(key, out var array) && array.Length > 0)
                return FSharpValueOption<V>.NewValueSome(array[0]);
            return FSharpValueOption<V>.ValueNone;
        }

        /// <summary>
        /// Attempts to find exactly one value associated with the given <paramref name="key" />, and returns
        /// it if found.
        /// </summary>
        /// <remarks>
        /// This method is used in cases where the key is expected to be resolved into a single value, and no
        /// alternatives exists. An example is resolving variables and parameter bindings within a local scope.
        /// This ensures that the deterministic resolution is only performed when invariants are met.
        /// Handling cases where resolution becomes ambiguous as a consequence of programmer mistakes is better
        /// handled by the source code verification.
        /// </remarks>
        /// <param name="key">
        /// The key value to search for.
        /// </param>
        /// <param name="map">
        /// The multi-value frozen dictionary.
        /// </param>
        public static FSharpOption<V> tryExactlyOne<K, V>(K key, FrozenDictionary<K, ImmutableArray<V>> map)
        {
            // A key with several values is treated as unresolved, not resolved to its first value.
            // For example, [x, y] gives None.
            if (map.TryGetValue(key, out var array) && array.Length == 1)
                return FSharpOption<V>.Some(array[0]);
            // Null stands for F# None here.
            return null;
        }

        /// <summary>
        /// Attempts to find exactly one value associated with the given <paramref name="key" />, and returns
        /// it if found.
        /// </summary>
        /// <remarks>
        /// This method is used in cases where the key is expected to be resolved into a single value, and no
        /// alternatives exists. An example is resolving variables and parameter bindings within a local scope.
        /// This ensures that the deterministic resolution is only performed when invariants are met.
        /// Handling cases where resolution becomes ambiguous as a consequence of programmer mistakes is better
        /// handled by the source code verification.
        /// </remarks>
        /// <param name="key">
        /// The key value to search for.
        /// </param>
        /// <param name="map">
        /// The multi-value frozen dictionary.
        /// </param>
        public static FSharpValueOption<V> tryExactlyOneValue<K, V>(K key, FrozenDictionary<K, ImmutableArray<V>> map)
        {
            // Same Length == 1 rule as tryExactlyOne, returning a struct option.
            if (map.TryGetValue(key, out var array) && array.Length == 1)
                return FSharpValueOption<V>.NewValueSome(array[0]);
            return FSharpValueOption<V>.ValueNone;
        }
    }
}
