/*
 * Holds one value inside an F# option that Dispose clears, so the reference can be dropped and any
 * later read fails. Value returns the held value while IsAlive and throws ObjectDisposedException
 * after Dispose; the held value itself is only released, not disposed. Equality, hashing and
 * ordering all compare the held options, so two disposed references are equal.
 */
using System;
using System.Collections;
using Microsoft.FSharp.Core;

namespace Vallavan.Basis
{
  [Serializable]
  [System.Diagnostics.DebuggerDisplay("{DebuggerDisplay}")]
  [CompilationMapping(SourceConstructFlags.RecordType)]
  public sealed class DisposableReference<T> : IEquatable<DisposableReference<T>>, IStructuralEquatable,
    IComparable<DisposableReference<T>>, IComparable, IStructuralComparable, IDisposable
  {
    /// <summary>
    /// Null stands for F# None and marks the disposed state; every member reads this field to
    /// choose between live and disposed.
    /// </summary>
    [System.Diagnostics.DebuggerBrowsable(System.Diagnostics.DebuggerBrowsableState.Never)]
    internal FSharpOption<T> Held;

    [CompilationMapping(SourceConstructFlags.Field, 0)]
    internal FSharpOption<T> Reference
    {
      get { return Held; }
      set { Held = value; }
    }

    /// <summary>
    /// Passing null creates a reference that is already disposed.
    /// </summary>
    internal DisposableReference(FSharpOption<T> reference) { Held = reference; }

    public static DisposableReference<T> Of(T value) => new DisposableReference<T>(FSharpOption<T>.Some(value));

    public string DebuggerDisplay
    {
      get
      {
        // Reads the field once into a local so the null check and the read of Value see the same
        // option even if Dispose runs on another thread in between.
        var held = Held;
        if (held == null) return "Disposed";
        return held.Value.ToString();
      }
    }

    public T Value
    {
      get
      {
        // Same single read as in DebuggerDisplay, so a concurrent Dispose cannot slip between the
        // check and the read.
        var held = Held;
        if (held == null) throw new ObjectDisposedException("DisposableReference");
        return held.Value;
      }
    }

    public bool IsAlive => Held != null;
    public bool IsDead => Held == null;

    /// <summary>
    /// Only clears the option; a second call changes nothing, and the held value's own Dispose is
    /// not called here.
    /// </summary>
    public void Dispose() { Reference = null; }

    void IDisposable.Dispose() { Reference = null; }

    public override string ToString() =>
      ExtraTopLevelOperators.PrintFormatToString<FSharpFunc<DisposableReference<T>, string>>(
        new PrintfFormat<FSharpFunc<DisposableReference<T>, string>, Unit, string, string, DisposableReference<T>>("%+A")).Invoke(this);

    /// <summary>
    /// A null argument sorts before this instance. Otherwise F# option comparison places a disposed
    /// reference (None) before any live one and compares live values with generic comparison.
    /// </summary>
    public int CompareTo(DisposableReference<T> obj)
    {
      if (obj == null) return 1;
      return LanguagePrimitives.HashCompare.GenericComparisonWithComparerIntrinsic<FSharpOption<T>>(LanguagePrimitives.GenericComparer, Held, obj.Held);
    }

    /// <summary>
    /// An argument of another type makes the cast throw InvalidCastException; null casts fine and
    /// gives 1.
    /// </summary>
    public int CompareTo(object obj) => CompareTo((DisposableReference<T>)obj);

    public int CompareTo(object obj, IComparer comp)
    {
      var other = (DisposableReference<T>)obj;
      if (other == null) return 1;
      return LanguagePrimitives.HashCompare.GenericComparisonWithComparerIntrinsic<FSharpOption<T>>(comp, Held, other.Held);
    }

    /// <summary>
    /// Adds the option's hash to a fixed seed, so all disposed references share one hash.
    /// </summary>
    public int GetHashCode(IEqualityComparer comp) =>
      -1640531527 + LanguagePrimitives.HashCompare.GenericHashWithComparerIntrinsic<FSharpOption<T>>(comp, Held);

    public sealed override int GetHashCode() => GetHashCode(LanguagePrimitives.GenericEqualityComparer);

    public bool Equals(DisposableReference<T> obj, IEqualityComparer comp)
    {
      if (obj == null) return false;
      return LanguagePrimitives.HashCompare.GenericEqualityWithComparerIntrinsic<FSharpOption<T>>(comp, Held, obj.Held);
    }

    public bool Equals(object obj, IEqualityComparer comp)
    {
      var other = obj as DisposableReference<T>;
      if (other != null) return Equals(other, comp);
      return false;
    }

    /// <summary>
    /// Two disposed references are equal because both options are null; live ones compare their
    /// values with F# default equality.
    /// </summary>
    public bool Equals(DisposableReference<T> obj)
    {
      if (obj == null) return false;
      return LanguagePrimitives.HashCompare.GenericEqualityERIntrinsic<FSharpOption<T>>(Held, obj.Held);
    }

    public sealed override bool Equals(object obj)
    {
      var other = obj as DisposableReference<T>;
      if (other != null) return Equals(other);
      return false;
    }
  }
}
