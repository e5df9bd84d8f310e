/*
 * Wraps a HashSet that accepts adds until Snapshot is called. From then on Add returns false and
 * leaves the contents as they were, while Contains, Count and Items keep working. Empty is one
 * shared instance frozen at type initialization.
 */
using System;
using System.Collections.Generic;
using System.Collections.Immutable;
using Microsoft.FSharp.Core;

namespace Vallavan.Basis;

#nullable enable

[Serializable]
[Sealed]
public sealed partial class SnapshotHashSet<T>
{
  internal HashSet<T> data;
  internal bool isSnapshot;
  internal static SnapshotHashSet<T> empty;

  /// <summary>
  /// An empty set, open for adds; a null comparer means the default equality of T.
  /// </summary>
  public SnapshotHashSet(IEqualityComparer<T> comparer)
  {
    this.data = new HashSet<T>(comparer ?? EqualityComparer<T>.Default);
    this.isSnapshot = false;
  }

  public bool Contains(T value) => this.data.Contains(value);

  public bool Add(T value)
  {
    bool b = this.isSnapshot;
    // After a snapshot no value is added, so false here can mean either frozen or already present.
    return b ? false : this.data.Add(value);
  }
  
  public bool IsSnapshot => this.isSnapshot;

  public void Snapshot() => this.isSnapshot = true;

  public ImmutableArray<T> Items
  {
    get
    {
      HashSet<T> collection = this.data;
      // Copies the current contents in the set's enumeration order.
      return ImmutableArray.CreateRange<T>(collection);
    }
  }
  
  public int Count => this.data.Count;

  /// <summary>
  /// Freezing the shared empty set means Add on it always returns false.
  /// </summary>
  static SnapshotHashSet()
  {
    SnapshotHashSet<T> x = new(null);
    x.Snapshot();
    SnapshotHashSet<T>.empty = x;
  }

  public static SnapshotHashSet<T> Empty => SnapshotHashSet<T>.empty;
}
