using System;
using System.Collections;
using System.Collections.Generic;
using System.Diagnostics;
using Microsoft.FSharp.Core;

namespace Vallavan.Basis;

/// <summary>
/// A struct backed F# immutable list.
/// </summary>
[Serializable]
public struct FList<T> : IEquatable<FList<T>>, IStructuralEquatable, IEnumerable<T>, IEnumerable
{
  /// <summary>
  /// The list is shared by reference; copies of this struct see the same mutations.
  /// </summary>
  internal List<T> store;

  public FList(List<T> store) =>
    this.store = store;

  /// <summary>
  /// An unsafe mutable list for interop use.
  /// </summary>
  [DebuggerBrowsable(DebuggerBrowsableState.Never)]
  public List<T> Unsafe =>
    store;

  /// <summary>
  /// Hashes the list through the F# structural hasher with a fixed offset; the hash agrees with
  /// Equals only while the list is not mutated.
  /// </summary>
  public int GetHashCode(IEqualityComparer comparer) =>
    -1640531527 + LanguagePrimitives.HashCompare.GenericHashWithComparerIntrinsic(comparer, store);

  public override int GetHashCode() =>
    GetHashCode(LanguagePrimitives.GenericEqualityComparer);

  /// <summary>
  /// Equality follows the F# generic comparer, so the result depends on how it treats a List of T.
  /// </summary>
  public bool Equals(FList<T> other, IEqualityComparer comparer) =>
    LanguagePrimitives.HashCompare.GenericEqualityWithComparerIntrinsic(comparer, store, other.store);

  public bool Equals(object that, IEqualityComparer comparer)
  {
    if (that is FList<T> other)
    {
      return LanguagePrimitives.HashCompare.GenericEqualityWithComparerIntrinsic(comparer, store, other.store);
    }
    return false;
  }

  /// <summary>
  /// Equivalence-relation equality, where NaN elements compare equal to themselves.
  /// </summary>
  public bool Equals(FList<T> other) =>
    LanguagePrimitives.HashCompare.GenericEqualityERIntrinsic(store, other.store);

  /// <summary>
  /// A boxed value of any other type, including null, is never equal.
  /// </summary>
  public override bool Equals(object that)
  {
    if (that is FList<T> other)
    {
      return LanguagePrimitives.HashCompare.GenericEqualityERIntrinsic(store, other.store);
    }
    return false;
  }

  /// Passes through to the underlying list length.
  public int Count =>
    store.Count;

  /// Passes through to the underlying list function of the same name.
  public T this[int key] =>
    store[key];

  /// Passes through to the underlying list function of the same name.
  public List<T>.Enumerator GetEnumerator() =>
    store.GetEnumerator();

  /// Implements / passes through access to GetEnumerator.
  IEnumerator IEnumerable.GetEnumerator() =>
    store.GetEnumerator();

  /// Implements / passes through access to GetEnumerator.
  IEnumerator<T> IEnumerable<T>.GetEnumerator() =>
    store.GetEnumerator();
}
