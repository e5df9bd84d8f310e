/*
 * Models a choice between case-sensitive and case-insensitive path comparison as a two-case tagged
 * type with one shared instance per case. Equality, ordering and hashing all read only the integer
 * tag. The Is properties compare that tag against the file-local Tags constants. Platform picks a
 * case from the running operating system. StringComparison and StringComparer turn the chosen case
 * into the matching .NET string comparison setting.
 */
using System;
using System.Collections;
using System.Diagnostics;
using System.Diagnostics.CodeAnalysis;
using System.Runtime.CompilerServices;
using Microsoft.FSharp.Core;

namespace Vallavan.FileSystem;

/// <summary>
/// Instances are sealed and immutable once built, and the two public cases are singletons. Callers
/// can still compare by value, because equality is decided by tag, not by reference.
/// </summary>
[Serializable]
[RequireQualifiedAccess]
[DebuggerDisplay("{__DebugDisplay(),nq}")]
[CompilationMapping(SourceConstructFlags.SumType)]
public sealed class
PathComparison :
  IEquatable<PathComparison>,
  IStructuralEquatable,
  IComparable<PathComparison>,
  IComparable,
  IStructuralComparable
{
  /// <summary>
  /// Holds the case number: 0 for CaseSensitive and 1 for CaseInsensitive, matching the Tags
  /// constants at the end of the file.
  /// </summary>
  [DebuggerBrowsable(DebuggerBrowsableState.Never)]
  internal readonly int _tag;

  /// <summary>
  /// Created once and returned by every CaseSensitive read, so repeated reads give the same
  /// reference.
  /// </summary>
  [DebuggerBrowsable(DebuggerBrowsableState.Never)]
  internal static readonly PathComparison _unique_CaseSensitive
    = new(0);

  [DebuggerBrowsable(DebuggerBrowsableState.Never)]
  internal static readonly PathComparison _unique_CaseInsensitive
    = new(1);

  /// <summary>
  /// Keeps this type's fields, properties and nested types when trimming, so reflection-based
  /// formatting in ToString and the debugger display can still find them.
  /// </summary>
  [DynamicDependency(
    DynamicallyAccessedMemberTypes.NonPublicFields |
    DynamicallyAccessedMemberTypes.PublicFields |
    DynamicallyAccessedMemberTypes.NonPublicProperties |
    DynamicallyAccessedMemberTypes.PublicProperties |
    DynamicallyAccessedMemberTypes.NonPublicNestedTypes |
    DynamicallyAccessedMemberTypes.PublicNestedTypes,
    typeof(PathComparison)
  )]
  [DebuggerNonUserCode]
  internal PathComparison(int _tag) =>
    this._tag = _tag;

  [DebuggerNonUserCode]
  [DebuggerBrowsable(DebuggerBrowsableState.Never)]
  public static PathComparison
  CaseSensitive
  {
    [DebuggerNonUserCode]
    [CompilationMapping(SourceConstructFlags.UnionCase, 0)]
    get => _unique_CaseSensitive;
  }

  [DebuggerNonUserCode]
  [DebuggerBrowsable(DebuggerBrowsableState.Never)]
  public bool
  IsCaseSensitive =>
    Tag is Tags.CaseSensitive;

  [DebuggerNonUserCode]
  [DebuggerBrowsable(DebuggerBrowsableState.Never)]
  public static PathComparison
  CaseInsensitive
  {
    [DebuggerNonUserCode]
    [CompilationMapping(SourceConstructFlags.UnionCase, 1)]
    get => _unique_CaseInsensitive;
  }

  [DebuggerNonUserCode]
  [DebuggerBrowsable(DebuggerBrowsableState.Never)]
  public bool
  IsCaseInsensitive =>
    Tag is Tags.CaseInsensitive;

  [DebuggerNonUserCode]
  [DebuggerBrowsable(DebuggerBrowsableState.Never)]
  public int
  Tag =>
    _tag;

  /// <summary>
  /// Feeds DebuggerDisplay through F# structured "%A" formatting, which prints the case name.
  /// </summary>
  [SpecialName]
  [DebuggerNonUserCode]
  internal object? __DebugDisplay()
  {
    return ExtraTopLevelOperators.PrintFormatToString<FSharpFunc<PathComparison, string?>>(
      new PrintfFormat<FSharpFunc<PathComparison, string?>, Unit, string, string, string>(
        "%+0.8A"
      )
    ).Invoke(this);
  }

  /// <inheritdoc/>
  public override string? ToString()
  {
    return ExtraTopLevelOperators.PrintFormatToString<FSharpFunc<PathComparison, string?>>(
      new PrintfFormat<FSharpFunc<PathComparison, string?>, Unit, string, string, PathComparison>(
        "%+A"
      )
    ).Invoke(this);
  }


  /// <inheritdoc/>
  public int
  CompareTo(
    PathComparison? obj
  )
  {
    // The local alias for this adds nothing beyond readability; every comparison below reads only
    // the tags.
    var __ = this;
    // A null argument sorts below any instance, hence the result 1.
    if (obj is null)
    {
      return 1;
    }

    // With tags 0 and 1 the difference is always -1, 0 or 1. For example,
    // CaseSensitive.CompareTo(CaseInsensitive) gives 0 - 1 = -1, so case-sensitive sorts first.
    return __._tag - obj._tag;
  }

  /// <inheritdoc/>
  public int
  CompareTo(
    object? obj
  ) =>
    CompareTo((PathComparison?)obj);

  /// <inheritdoc/>
  public int
  CompareTo(
    object? obj,
    IComparer comp
  )
  {
    var __ = this;
    // The cast throws InvalidCastException for an object of any other type; null passes through
    // and is handled below. The comparer argument is not used.
    var obj2 = (PathComparison?)obj;
    if (obj2 is null)
    {
      return 1;
    }

    return __._tag - obj2._tag;
  }

  /// <inheritdoc/>
  public int
  GetHashCode(
    IEqualityComparer comp
  )
  {
    // The hash is the tag itself (0 or 1), which keeps it consistent with Equals. The comparer
    // argument is ignored.
    var __ = this;
    return __._tag;
  }

  /// <inheritdoc/>
  public sealed
  override int
  GetHashCode() =>
    GetHashCode(LanguagePrimitives.GenericEqualityComparer);

  /// <inheritdoc/>
  public bool
  Equals(
    PathComparison? obj,
    IEqualityComparer comp
  )
  {
    var __ = this;
    // Two instances are equal when their tags match, even if one was built through the internal
    // constructor rather than taken from a singleton.
    return obj is not null &&
      __._tag == obj._tag;
  }

  /// <inheritdoc/>
  public bool
  Equals(
    object? obj,
    IEqualityComparer comp
  ) =>
    obj is PathComparison obj2 &&
    Equals(obj2, comp);


  /// <summary>
  /// Returns <see cref="CaseInsensitive"/> on Windows and macOS, otherwise
  /// <see cref="CaseSensitive"/>.
  /// </summary>
  public static PathComparison Platform =>
    OperatingSystem.IsWindows() || OperatingSystem.IsMacOS()
      ? CaseInsensitive
      : CaseSensitive;

  /// <summary>
  /// Returns the <see cref="StringComparison"/> value corresponding to this
  /// <see cref="PathComparison"/> instance, which is
  /// <see cref="StringComparison.Ordinal">Ordinal</see> for
  /// <see cref="IsCaseSensitive">case-sensitive</see> comparison, or
  /// <see cref="StringComparison.OrdinalIgnoreCase">OrdinalIgnoreCase</see>
  /// for <see cref="IsCaseInsensitive">case-insensitive</see> comparison.
  /// </summary>
  /// <returns>
  /// The <see cref="StringComparison"/> value corresponding to this
  /// <see cref="PathComparison"/> instance.
  /// </returns>
  public StringComparison StringComparison =>
    IsCaseSensitive
        ? StringComparison.Ordinal
        : StringComparison.OrdinalIgnoreCase;

  /// <summary>
  /// Returns the
  /// <see cref="System.StringComparer.InvariantCulture">InvariantCulture</see>
  /// comparer for <see cref="IsCaseSensitive">case-sensitive</see>
  /// comparison or the <see cref="System.StringComparer.InvariantCultureIgnoreCase">InvariantCultureIgnoreCase</see>
  /// comparer for <see cref="IsCaseInsensitive">case-insensitive</see>
  /// comparison.
  /// </summary>
  /// <returns>
  /// The string comparer corresponding to this <see cref="PathComparison"/>
  /// instance.
  /// </returns>
  public StringComparer StringComparer =>
    IsCaseSensitive
      ? StringComparer.InvariantCulture
      : StringComparer.InvariantCultureIgnoreCase;


  /// <inheritdoc/>
  public bool
  Equals(
    PathComparison? obj
  )
  {
    // Same rule as the structural overload: null is never equal, and otherwise the tags decide.
    var __ = this;
    return obj is not null &&
      __._tag == obj._tag;
  }

  /// <inheritdoc cref="Equals(PathComparison)" />
  public sealed override bool
  Equals(
    object? obj
  ) =>
    obj is PathComparison obj2 ? Equals(obj2) :
    false;
}

/// <summary>
/// These constants must stay in step with the numbers given to the constructor for the two
/// singletons; otherwise IsCaseSensitive and IsCaseInsensitive would report the wrong case.
/// </summary>
file readonly struct Tags
{
  internal const int CaseSensitive = 0;
  internal const int CaseInsensitive = 1;
}
