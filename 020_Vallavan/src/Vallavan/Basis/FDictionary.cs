/*
 * Wraps a Dictionary in a struct that exposes only read operations, with F# generic equality and
 * hashing applied to the wrapped dictionary itself rather than to its entries. Copies of the
 * struct share one dictionary, so anything written through Unsafe is seen by every copy.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Diagnostics;
using Microsoft.FSharp.Core;

namespace Vallavan.Basis;

/// <summary>
/// A struct backed hash map.
/// </summary>
[Serializable]
public struct FDictionary<TKey, TValue> : IEquatable<FDictionary<TKey, TValue>>, IStructuralEquatable
{
  /// <summary>
  /// A default instance leaves this null, so Count, the indexer and the lookups throw until a
  /// dictionary is supplied through the constructor.
  /// </summary>
  internal Dictionary<TKey, TValue> store;

  public FDictionary(Dictionary<TKey, TValue> store) =>
    this.store = store;

  /// <summary>
  /// An unsafe mutable dictionary for interop use.
  /// <para>
  /// Note: no copy operations are performed on assignment.
  /// </para>
  /// </summary>
  [DebuggerBrowsable(DebuggerBrowsableState.Never)]
  public Dictionary<TKey, TValue> Unsafe =>
    store;

  /// <summary>
  /// The store's generic hash is shifted by a fixed constant; it has to stay consistent with the
  /// Equals overloads below so that equal wrappers hash alike.
  /// </summary>
  public int GetHashCode(IEqualityComparer comparer) =>
    -1640531527 + LanguagePrimitives.HashCompare.GenericHashWithComparerIntrinsic(comparer, store);

  public override int GetHashCode() =>
    GetHashCode(LanguagePrimitives.GenericEqualityComparer);

  public bool Equals(FDictionary<TKey, TValue> other, IEqualityComparer comparer) =>
    LanguagePrimitives.HashCompare.GenericEqualityWithComparerIntrinsic(comparer, store, other.store);

  public bool Equals(object that, IEqualityComparer comparer)
  {
    if (that is FDictionary<TKey, TValue> other)
    {
      return LanguagePrimitives.HashCompare.GenericEqualityWithComparerIntrinsic(comparer, store, other.store);
    }
    return false;
  }

  /// <summary>
  /// Dictionary does not override Equals, so this only holds when both wrappers hold the same
  /// dictionary instance; equal entries are not enough.
  /// </summary>
  public bool Equals(FDictionary<TKey, TValue> other) =>
    LanguagePrimitives.HashCompare.GenericEqualityERIntrinsic(store, other.store);

  public override bool Equals(object that)
  {
    if (that is FDictionary<TKey, TValue> other)
    {
      return LanguagePrimitives.HashCompare.GenericEqualityERIntrinsic(store, other.store);
    }
    return false;
  }

  public IEqualityComparer<TKey> Comparer =>
    store.Comparer;

  public int Count =>
    store.Count;

  public TValue this[TKey key] =>
    store[key];

  /// <summary>
  /// A missing key yields null, which F# reads as None; the indexer above throws for a missing key
  /// instead.
  /// </summary>
  public FSharpOption<TValue> Get(TKey key) =>
    store.TryGetValue(key, out var value)
      ? FSharpOption<TValue>.Some(value)
      : null;

  /// <summary>
  /// Returns a struct option, so neither outcome allocates.
  /// </summary>
  public FSharpValueOption<TValue> GetValue(TKey key) =>
    store.TryGetValue(key, out var value)
      ? FSharpValueOption<TValue>.NewValueSome(value)
      : FSharpValueOption<TValue>.ValueNone;

  public Dictionary<TKey, TValue>.KeyCollection Keys =>
    store.Keys;

  public Dictionary<TKey, TValue>.ValueCollection Values =>
    store.Values;

  public bool ContainsKey(TKey key) =>
    store.ContainsKey(key);

  public bool ContainsValue(TValue value) =>
    store.ContainsValue(value);
}
