/*
 * Maps each key to a list of values, kept in a dictionary from key to List alongside a running
 * total of all values. Add, RemoveKey, RemoveValue and Clear adjust that total with each change,
 * so ValueCount is read without counting. Removing a key's last value removes the key too, so this
 * class leaves no key holding an empty list. Values for one key keep their insertion order. The
 * map's operations are implemented explicitly, so callers reach them through IMultiMap or
 * IReadOnlyMultiMap.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Collections.Immutable;
using System.Linq;
using Microsoft.FSharp.Collections;
using Microsoft.FSharp.Core;

namespace Vallavan.Basis;

/// <summary>
/// A dictionary that maps a key to one or more values
/// We cannot use IEqualityComparer variance, because when two comparers are comparable, and you ask for an equality comparer
/// you may get one that is not quite right.
/// </summary>
[Serializable]
public sealed class MultiMap<TKey, TValue> : IMultiMap<TKey, TValue>, IReadOnlyMultiMap<TKey, TValue>, IEnumerable<KeyValuePair<TKey, TValue>>
  where TKey: notnull
{
  internal IEqualityComparer<TKey> keyEqualityComparer;
  internal Dictionary<TKey, List<TValue>> map;
  /// <summary>
  /// Total of values across all keys, not the key count; e.g. a → [1, 2] and b → [3] gives 3.
  /// </summary>
  internal int valueCount = 0;

  internal MultiMap(IEqualityComparer<TKey> comparer)
  {
    keyEqualityComparer = comparer;
    map = new Dictionary<TKey, List<TValue>>(comparer);
  }

  public static IMultiMap<TKey, TValue> New(IEqualityComparer<TKey> comparer)
  {
    return new MultiMap<TKey, TValue>(comparer);
  }
  public static IMultiMap<TKey, TValue> New()
  {
    return new MultiMap<TKey, TValue>(EqualityComparer<TKey>.Default);
  }

  /// <summary>
  /// One pair per stored value, so a key with three values yields three pairs.
  /// </summary>
  internal IEnumerable<KeyValuePair<TKey, TValue>> Items
  {
    get
    {
      foreach (var kvp in map)
        foreach (var value in kvp.Value)
          yield return new KeyValuePair<TKey, TValue>(kvp.Key, value);
    }
  }

  IEnumerator IEnumerable.GetEnumerator()
  {
    return Items.GetEnumerator();
  }

  IEnumerator<KeyValuePair<TKey, TValue>> IEnumerable<KeyValuePair<TKey, TValue>>.GetEnumerator()
  {
    return Items.GetEnumerator();
  }

  #region IReadOnlyMultiMap
  IEqualityComparer<TKey> IReadOnlyMultiMap<TKey, TValue>.Comparer => keyEqualityComparer;
  /// <summary>
  /// Yielding through an iterator hands out the keys without exposing the dictionary's key
  /// collection.
  /// </summary>
  IEnumerable<TKey> IReadOnlyMultiMap<TKey, TValue>.Keys
  {
    get
    {
      foreach (TKey key in map.Keys)
        yield return key;
    }
  }
  IEnumerable<TValue> IReadOnlyMultiMap<TKey, TValue>.Values
  {
    get
    {
      foreach (TValue value in map.Values.SelectMany(l => l))
        yield return value;
    }
  }
  IEnumerable<KeyValuePair<TKey, TValue>> IReadOnlyMultiMap<TKey, TValue>.Items => Items;

  int IReadOnlyMultiMap<TKey, TValue>.KeyCount => map.Count;
  int IReadOnlyMultiMap<TKey, TValue>.ValueCount => valueCount;
  /// <summary>
  /// A missing key gives an empty list instead of throwing. For a present key the result wraps the
  /// stored list, so later changes to that key show through it.
  /// </summary>
  IReadOnlyList<TValue> IReadOnlyMultiMap<TKey, TValue>.GetValues(TKey key) =>
    !map.TryGetValue(key, out var values) ? System.Array.Empty<TValue>().AsReadOnly() : values.AsReadOnly();
  int IReadOnlyMultiMap<TKey, TValue>.KeyValueCount(TKey key) =>
    !map.TryGetValue(key, out var values) ? 0 : values.Count;

  /// <summary>
  /// Indexes directly, so a missing key throws KeyNotFoundException.
  /// </summary>
  TValue IReadOnlyMultiMap<TKey, TValue>.FirstValue(TKey key) =>
    map[key][0];
  /// <summary>
  /// A null FSharpOption is F#'s None; values[0] exists because this class removes a key whose list
  /// empties.
  /// </summary>
  FSharpOption<TValue> IReadOnlyMultiMap<TKey, TValue>.TryFirstValue(TKey key) =>
    !map.TryGetValue(key, out var values) ? null : FSharpOption<TValue>.Some(values[0]);
  TValue IReadOnlyMultiMap<TKey, TValue>.ExactlyOneValue(TKey key)
  {
    if (!map.TryGetValue(key, out var values))
      throw new Exception($"Key not found {key}");
    // Guards the rule that a stored key holds at least one value.
    if (values.Count == 0)
      throw new Exception("Implementation error in MultiMap");
    if (values.Count > 1)
      throw new Exception($"Duplicate values found for key {key}");
    return values[0];
  }
  FSharpOption<TValue> IReadOnlyMultiMap<TKey, TValue>.TryExactlyOneValue(TKey key)
  {
    if (!map.TryGetValue(key, out var values))
      return null;
    // Zero values and several values both give None, so callers cannot tell those cases from a
    // missing key.
    return values.Count == 1 ? FSharpOption<TValue>.Some(values[0]) : null;
  }

  /// <summary>
  /// Like FirstValue, this throws on a missing key, while TryFindValue and ValueExists return None
  /// or false instead.
  /// </summary>
  IEnumerable<TValue> IReadOnlyMultiMap<TKey, TValue>.FindValues(TKey key, FSharpFunc<TValue, bool> predicate) =>
    map[key].Where(predicate.Invoke);
  FSharpOption<TValue> IReadOnlyMultiMap<TKey, TValue>.TryFindValue(TKey key, FSharpFunc<TValue, bool> predicate)
  {
    if (!map.TryGetValue(key, out var values))
      return null;
    return SeqModule.TryFind(predicate, values);
  }

  bool IReadOnlyMultiMap<TKey, TValue>.ValueExists(TKey key, FSharpFunc<TValue, bool> predicate)
  {
    if (!map.TryGetValue(key, out var values))
      return false;
    return values.Exists(v => predicate.Invoke(v));
  }

  bool IReadOnlyMultiMap<TKey, TValue>.ContainsKey(TKey key) => map.ContainsKey(key);

  /// <summary>
  /// Copies each list into an immutable array under the same key comparer, so later changes to this
  /// map do not reach the frozen result.
  /// </summary>
  System.Collections.Frozen.FrozenDictionary<TKey, ImmutableArray<TValue>> IReadOnlyMultiMap<TKey, TValue>.ToBlockFrozenDictionary() =>
    System.Collections.Frozen.FrozenDictionary.ToFrozenDictionary(map, kv => kv.Key, kv => kv.Value.ToImmutableArray(), keyEqualityComparer);
  #endregion

  #region IMultiMap
  void IMultiMap<TKey, TValue>.Add(TKey key, TValue value)
  {
    // A new key starts a one-element list. The count rises by one either way, even for a value
    // already stored under that key.
    var foundValues = map.TryGetValue(key, out var values);
    if (foundValues)
      values!.Add(value);
    else
      map[key] = [value];
    valueCount++;
  }
  bool IMultiMap<TKey, TValue>.RemoveKey(TKey key)
  {
    if (map.TryGetValue(key, out var values))
    {
      map.Remove(key);
      // Subtracts the whole list; e.g. removing a key with values [1, 2] lowers the total by 2.
      valueCount -= values.Count;
      return true;
    }
    return false;
  }
  bool IMultiMap<TKey, TValue>.RemoveValue(TKey key, TValue value)
  {
    if (map.TryGetValue(key, out var values))
    {
      // List.Remove drops only the first equal value and uses the value type's default equality,
      // not the key comparer.
      var removed = values.Remove(value);
      if (removed)
      {
        // RemoveKey subtracts the now-zero list size, so the single decrement below counts the
        // removed value exactly once.
        if (values.Count == 0)
          ((IMultiMap<TKey, TValue>)this).RemoveKey(key);
        valueCount--;
      }
      return removed;
    }
    return false;
  }
  void IMultiMap<TKey, TValue>.Clear()
  {
    map.Clear();
    valueCount = 0;
  }
  #endregion
}
