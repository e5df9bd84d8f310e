/*
 * Wraps a HashSet in a struct that exposes membership tests and enumeration but no writes, with F#
 * generic equality and hashing applied to the wrapped set itself. Every copy of the struct shares
 * the same set, so changes made through Unsafe show in all of them.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Diagnostics;
using Microsoft.FSharp.Core;

namespace Vallavan.Basis;

/// <summary>
/// A struct backed F# immutable hash set.
/// </summary>
[Serializable]
public struct FHashSet<T> : IEquatable<FHashSet<T>>, IStructuralEquatable, IEnumerable<T>, IEnumerable
{
  /// <summary>
  /// Null in a default instance, so Count, Contains and enumeration throw until the struct is built
  /// with a set.
  /// </summary>
  internal HashSet<T> store;

  public FHashSet(HashSet<T> store) =>
    this.store = store;

  /// <summary>
  /// An unsafe mutable hashset for interop use.
  /// </summary>
  [DebuggerBrowsable(DebuggerBrowsableState.Never)]
  public HashSet<T> Unsafe =>
    store;

  public int GetHashCode(IEqualityComparer comparer) =>
    -1640531527 + LanguagePrimitives.HashCompare.GenericHashWithComparerIntrinsic(comparer, store);

  public override int GetHashCode() =>
    GetHashCode(LanguagePrimitives.GenericEqualityComparer);

  public bool Equals(FHashSet<T> other, IEqualityComparer comparer) =>
    LanguagePrimitives.HashCompare.GenericEqualityWithComparerIntrinsic(comparer, store, other.store);

  public bool Equals(object that, IEqualityComparer comparer)
  {
    if (that is FHashSet<T> other)
    {
      return LanguagePrimitives.HashCompare.GenericEqualityWithComparerIntrinsic(comparer, store, other.store);
    }
    return false;
  }

  /// <summary>
  /// HashSet does not override Equals, so two wrappers are equal only when they hold the same set
  /// instance; sets with equal contents are not enough.
  /// </summary>
  public bool Equals(FHashSet<T> other) =>
    LanguagePrimitives.HashCompare.GenericEqualityERIntrinsic(store, other.store);

  public override bool Equals(object that)
  {
    if (that is FHashSet<T> other)
    {
      return LanguagePrimitives.HashCompare.GenericEqualityERIntrinsic(store, other.store);
    }
    return false;
  }

  public IEqualityComparer<T> Comparer =>
    store.Comparer;

  public int Count =>
    store.Count;

  /// <summary>
  /// Membership uses the set's own Comparer, not the F# comparer used for wrapper equality.
  /// </summary>
  public bool Contains(T item) =>
    store.Contains(item);

  /// Implements / passes through access to GetEnumerator.
  public HashSet<T>.Enumerator GetEnumerator() =>
    store.GetEnumerator();

  /// Implements / passes through access to GetEnumerator.
  IEnumerator IEnumerable.GetEnumerator() =>
    store.GetEnumerator();

  /// Implements / passes through access to GetEnumerator.
  IEnumerator<T> IEnumerable<T>.GetEnumerator() =>
    store.GetEnumerator();
}
