/*
 * Represents a two-case setting, Strict or Relaxed, as a sealed class whose cases are shared
 * single instances told apart by an integer tag, 0 for Strict and 1 for Relaxed. Equality, hashing
 * and ordering look only at that tag, so Strict sorts before Relaxed and two instances with the
 * same tag are equal even if they are different objects.
 */
using System;
using System.Collections;
using System.Diagnostics;
using System.Diagnostics.CodeAnalysis;
using System.Runtime.CompilerServices;
using System.Runtime.InteropServices;
using Microsoft.FSharp.Core;
using Vallavan.Syntax;

namespace Vallavan.FileSystem;

[Serializable]
[StructLayout(LayoutKind.Auto, CharSet = CharSet.Auto)]
[RequireQualifiedAccess]
[DebuggerDisplay("{__DebugDisplay(),nq}")]
[CompilationMapping(SourceConstructFlags.SumType)]
public sealed class Strictness : IEquatable<Strictness>, IStructuralEquatable, IComparable<Strictness>, IComparable, IStructuralComparable {
  /// <summary>
  /// Case number read by IsStrict, IsRelaxed, Tag and every equality, hash and comparison member.
  /// </summary>
  [DebuggerBrowsable(DebuggerBrowsableState.Never)]
  internal readonly int _tag;

  /// <summary>
  /// Created once when the type is initialized; the Strict property hands back this same object on
  /// every call.
  /// </summary>
  [DebuggerBrowsable(DebuggerBrowsableState.Never)]
  internal static readonly Strictness _unique_Strict = new Strictness(0);

  [DebuggerBrowsable(DebuggerBrowsableState.Never)]
  internal static readonly Strictness _unique_Relaxed = new Strictness(1);

  /// <summary>
  /// Internal, so outside code obtains values only through Strict and Relaxed; the tag is stored
  /// without a range check.
  /// </summary>
  [DynamicDependency(DynamicallyAccessedMemberTypes.PublicFields |
                                        DynamicallyAccessedMemberTypes.NonPublicFields |
                                        DynamicallyAccessedMemberTypes.PublicNestedTypes |
                                        DynamicallyAccessedMemberTypes.NonPublicNestedTypes |
                                        DynamicallyAccessedMemberTypes.PublicProperties |
                                        DynamicallyAccessedMemberTypes.NonPublicProperties, typeof(Strictness))]
  [DebuggerNonUserCode]
  internal Strictness(int _tag) => this._tag = _tag;

  [DebuggerBrowsable(DebuggerBrowsableState.Never)]
  public static Strictness Strict { [CompilationMapping(SourceConstructFlags.UnionCase, 0)] [DebuggerNonUserCode] get => _unique_Strict; }

  [DebuggerBrowsable(DebuggerBrowsableState.Never)]
  public bool IsStrict { [DebuggerNonUserCode] get => Tag == 0; }

  [DebuggerBrowsable(DebuggerBrowsableState.Never)]
  public static Strictness Relaxed { [CompilationMapping(SourceConstructFlags.UnionCase, 1)] [DebuggerNonUserCode] get => _unique_Relaxed; }

  [DebuggerBrowsable(DebuggerBrowsableState.Never)]
  public bool IsRelaxed { [DebuggerNonUserCode] get => Tag == 1; }

  [DebuggerBrowsable(DebuggerBrowsableState.Never)]
  public int Tag { [DebuggerNonUserCode] get => _tag; }

  [SpecialName]
  [DebuggerNonUserCode]
  internal object __DebugDisplay() => ExtraTopLevelOperators.PrintFormatToString(new PrintfFormat<FSharpFunc<Strictness, string>, Unit, string, string, string>("%+0.8A")).Invoke(this);

  /// <summary>
  /// The %+A format prints the case name rather than the tag number.
  /// </summary>
  public override string ToString() => ExtraTopLevelOperators.PrintFormatToString(new PrintfFormat<FSharpFunc<Strictness, string>, Unit, string, string, Strictness>("%+A")).Invoke(this);

  public int CompareTo(Strictness obj) {
    // Null ranks below any instance, so comparing a non-null value with null yields 1.
    if (obj is null) {
      return 1;
    }
    // Subtracting tags gives the order: Strict.CompareTo(Relaxed) is 0 - 1 = -1, and the reverse
    // is 1 - 0 = 1.
    return _tag == obj._tag ? 0 : _tag - obj._tag;
  }

  /// <summary>
  /// Casts first: a non-Strictness argument throws InvalidCastException, while null casts to null
  /// and returns 1 as above.
  /// </summary>
  public int CompareTo(object obj) => CompareTo((Strictness)obj);

  /// <summary>
  /// The comparer is ignored, so the result matches CompareTo(Strictness).
  /// </summary>
  public int CompareTo(object obj, IComparer comp) {
    Strictness other = (Strictness)obj;
    if (other is null) {
      return 1;
    }
    return _tag == other._tag ? 0 : _tag - other._tag;
  }

  /// <summary>
  /// The tag itself is the hash, so Strict hashes to 0 and Relaxed to 1; comp is not used.
  /// </summary>
  public int GetHashCode(IEqualityComparer comp) => _tag;

  public sealed override int GetHashCode() => GetHashCode(LanguagePrimitives.GenericEqualityComparer);

  public bool Equals(Strictness obj, IEqualityComparer comp) => obj is not null && _tag == obj._tag;

  public bool Equals(object obj, IEqualityComparer comp) => obj is Strictness other && Equals(other, comp);

  public bool Equals(Strictness obj) => obj is not null && _tag == obj._tag;

  public sealed override bool Equals(object obj) => obj is Strictness other && Equals(other);
}
