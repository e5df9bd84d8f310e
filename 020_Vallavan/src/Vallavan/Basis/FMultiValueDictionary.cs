using System;
using System.Collections;
using System.Collections.Generic;
using System.Diagnostics;
using System.Linq;
using Microsoft.FSharp.Core;

namespace Vallavan.Basis;

/// <summary>
/// A struct backed hash map that handles 'many values per key'.
/// </summary>
[Serializable]
public struct FMultiValueDictionary<TKey, TValue> : IEquatable<FMultiValueDictionary<TKey, TValue>>, IStructuralEquatable
{
  /// <summary>
  /// Each key owns a mutable List; an empty list under a key still counts toward Count and
  /// ContainsKey.
  /// </summary>
  internal Dictionary<TKey, List<TValue>> store;

  public FMultiValueDictionary(Dictionary<TKey, List<TValue>> store) =>
    this.store = store;

  /// <summary>
  /// An unsafe mutable dictionary for interop use.
  /// <para>
  /// Note: no copy operations are performed on assignment.
  /// </para>
  /// </summary>
  [DebuggerBrowsable(DebuggerBrowsableState.Never)]
  public Dictionary<TKey, List<TValue>> Unsafe =>
    store;

  /// <summary>
  /// Hashes the whole nested structure through the F# generic hasher plus the shared fixed offset.
  /// </summary>
  public int GetHashCode(IEqualityComparer comparer) =>
    -1640531527 + LanguagePrimitives.HashCompare.GenericHashWithComparerIntrinsic(comparer, store);

  public override int GetHashCode() =>
    GetHashCode(LanguagePrimitives.GenericEqualityComparer);

  public bool Equals(FMultiValueDictionary<TKey, TValue> other, IEqualityComparer comparer) =>
    LanguagePrimitives.HashCompare.GenericEqualityWithComparerIntrinsic(comparer, store, other.store);

  public bool Equals(object that, IEqualityComparer comparer)
  {
    if (that is FMultiValueDictionary<TKey, TValue> other)
    {
      return LanguagePrimitives.HashCompare.GenericEqualityWithComparerIntrinsic(comparer, store, other.store);
    }
    return false;
  }

  /// <summary>
  /// Equality walks keys and their value lists under F# equivalence-relation rules, so list order
  /// matters.
  /// </summary>
  public bool Equals(FMultiValueDictionary<TKey, TValue> other) =>
    LanguagePrimitives.HashCompare.GenericEqualityERIntrinsic(store, other.store);

  public override bool Equals(object that)
  {
    if (that is FMultiValueDictionary<TKey, TValue> other)
    {
      return LanguagePrimitives.HashCompare.GenericEqualityERIntrinsic(store, other.store);
    }
    return false;
  }

  public IEqualityComparer<TKey> Comparer =>
    store.Comparer;

  /// <summary>
  /// Counts keys, not the values stored under them.
  /// </summary>
  public int Count =>
    store.Count;

  /// Gets the FList for a key that is guaranteed present.
  public FList<TValue> this[TKey key] =>
    new FList<TValue>(store[key]);

  /// Gets the FList for a key.
  /// If the value for a key is missing, you get an empty list.
  public FList<TValue> Get(TKey key) =>
    store.TryGetValue(key, out var values)
      ? new FList<TValue>(values)
      : new FList<TValue>(new List<TValue>(0));

  /// Tests if the key is present in the keys collection.
  public bool ContainsKey(TKey key) =>
    store.ContainsKey(key);

  /// Tests if the value is present in the specified key.
  public bool ContainsKeyValue(TKey key, TValue value)
  {
    // A missing key means no value can match, so this returns false without scanning.
    if (!store.TryGetValue(key, out var perhapsContainsValue))
    {
      return false;
    }
    // Linear scan using the default equality of TValue.
    return perhapsContainsValue.Contains(value);
  }

  public bool ContainsKeyValue(TKey key, TValue value, IEqualityComparer<TValue> valueComparer)
  {
    if (!store.TryGetValue(key, out var perhapsContainsValue))
    {
      return false;
    }
    // Uses the supplied comparer only for values; keys still use the dictionary comparer.
    return perhapsContainsValue.Contains(value, valueComparer);
  }

  public bool ContainsKeyValueWhere(TKey key, FSharpFunc<TValue, bool> valueCriteria)
  {
    if (!store.TryGetValue(key, out var perhapsContainsValue))
    {
      return false;
    }
    // Wraps the F# function as a Predicate; scanning stops at the first value it accepts.
    return perhapsContainsValue.Exists(new Predicate<TValue>(valueCriteria.Invoke));
  }

  /// <summary>
  /// Enumerates every value of every key in the <c>MultiValueDictionary</c>.
  /// </summary>
  public IEnumerable<TValue> Values
  {
    get
    {
      // Copying the reference out of the struct lets the iterator run without capturing this,
      // which a struct iterator cannot do.
      var source = store;
      return Flatten(source);

      // Values come out in key enumeration order, then list order, and modifying the dictionary
      // while iterating throws.
      static IEnumerable<TValue> Flatten(Dictionary<TKey, List<TValue>> source)
      {
        foreach (var pair in source)
        {
          foreach (var value in pair.Value)
          {
            yield return value;
          }
        }
      }
    }
  }
}
