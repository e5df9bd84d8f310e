using System;
using System.Collections;
using System.Collections.Generic;
using System.Diagnostics;
using Microsoft.FSharp.Core;

namespace Vallavan.Basis;

/// <summary>
/// A struct backed F# immutable array.
/// </summary>
[Serializable]
public struct FArray<T> : IEquatable<FArray<T>>, IStructuralEquatable, IComparable<FArray<T>>, IComparable, IStructuralComparable, IEnumerable<T>, IEnumerable
{
  /// <summary>
  /// The wrapped array is shared, not copied, so later writes through Unsafe or the original
  /// reference show up in every copy of this struct.
  /// </summary>
  internal T[] store;

  /// <summary>
  /// Takes the array as given; a default instance holds null and every member then throws on use.
  /// </summary>
  public FArray(T[] store) =>
    this.store = store;

  /// <summary>
  /// An unsafe mutable array for interop use.
  /// </summary>
  [DebuggerBrowsable(DebuggerBrowsableState.Never)]
  public T[] Unsafe =>
    store;

  /// <summary>
  /// Orders element by element through the F# generic comparer, so element types must be comparable
  /// under F# rules.
  /// </summary>
  public int CompareTo(FArray<T> other) =>
    LanguagePrimitives.HashCompare.GenericComparisonWithComparerIntrinsic(LanguagePrimitives.GenericComparer, store, other.store);

  public int CompareTo(object that)
  {
    // Throws InvalidCastException when the argument is not an FArray of the same element type,
    // including null.
    var other = (FArray<T>)that;
    return LanguagePrimitives.HashCompare.GenericComparisonWithComparerIntrinsic(LanguagePrimitives.GenericComparer, store, other.store);
  }

  public int CompareTo(object that, IComparer comparer)
  {
    var other = (FArray<T>)that;
    return LanguagePrimitives.HashCompare.GenericComparisonWithComparerIntrinsic(comparer, store, other.store);
  }

  /// <summary>
  /// Adds a fixed offset to the structural hash of the elements, so equal contents give equal
  /// hashes regardless of array identity.
  /// </summary>
  public int GetHashCode(IEqualityComparer comparer) =>
    -1640531527 + LanguagePrimitives.HashCompare.GenericHashWithComparerIntrinsic(comparer, store);

  public override int GetHashCode() =>
    GetHashCode(LanguagePrimitives.GenericEqualityComparer);

  public bool Equals(FArray<T> other, IEqualityComparer comparer) =>
    LanguagePrimitives.HashCompare.GenericEqualityWithComparerIntrinsic(comparer, store, other.store);

  public bool Equals(object that, IEqualityComparer comparer)
  {
    if (that is FArray<T> other)
    {
      return LanguagePrimitives.HashCompare.GenericEqualityWithComparerIntrinsic(comparer, store, other.store);
    }
    return false;
  }

  /// <summary>
  /// Compares contents, not references, using F# equivalence-relation semantics where NaN equals
  /// NaN.
  /// </summary>
  public bool Equals(FArray<T> other) =>
    LanguagePrimitives.HashCompare.GenericEqualityERIntrinsic(store, other.store);

  public override bool Equals(object that)
  {
    if (that is FArray<T> other)
    {
      return LanguagePrimitives.HashCompare.GenericEqualityERIntrinsic(store, other.store);
    }
    return false;
  }

  /// Passes through to the underlying array length.
  public int Count =>
    store.Length;

  /// Passes through to the underlying array function of the same name.
  public T this[int key] =>
    store[key];

  /// Implements / passes through access to GetEnumerator.
  public IEnumerator GetEnumerator() =>
    store.GetEnumerator();

  /// Implements / passes through access to GetEnumerator.
  IEnumerator IEnumerable.GetEnumerator() =>
    store.GetEnumerator();

  /// Implements / passes through access to GetEnumerator.
  IEnumerator<T> IEnumerable<T>.GetEnumerator() =>
    ((IEnumerable<T>)store).GetEnumerator();
}
