using System;
using System.Collections;
using System.Diagnostics;
using System.Diagnostics.CodeAnalysis;
using System.Runtime.CompilerServices;
using Microsoft.FSharp.Core;

namespace Vallavan.FileSystem;

/// <summary>
/// A two-case union: DownTo carries a level count in item, where 0 is Top, and Bottom carries no
/// count and stands for unlimited depth. The default value of this struct is DownTo(0), which is
/// Top.
/// </summary>
[Serializable]
[Struct]
[RequireQualifiedAccess]
[DebuggerDisplay("{__DebugDisplay(),nq}")]
[CompilationMapping(SourceConstructFlags.SumType)]
public readonly partial struct PathRecursionDepth :
  IEquatable<PathRecursionDepth>,
  IStructuralEquatable,
  IComparable<PathRecursionDepth>,
  IComparable,
  IStructuralComparable
{
  [DebuggerBrowsable(DebuggerBrowsableState.Never)]
  internal readonly uint item;

  [DebuggerBrowsable(DebuggerBrowsableState.Never)]
  internal readonly int _tag;

  [CompilationMapping(SourceConstructFlags.UnionCase, 0)]
  [DebuggerNonUserCode]
  public static PathRecursionDepth NewDownTo(uint item) =>
    new(Tags.DownTo, item);

  [DebuggerNonUserCode]
  [DebuggerBrowsable(DebuggerBrowsableState.Never)]
  public bool IsDownTo =>
    Tag == Tags.DownTo;

  [DebuggerNonUserCode]
  [DebuggerBrowsable(DebuggerBrowsableState.Never)]
  public static PathRecursionDepth Bottom
  {
    [CompilationMapping(SourceConstructFlags.UnionCase, 1)]
    [DebuggerNonUserCode]
    get => new(
      _tag: Tags.Bottom
    );
  }

  [DebuggerNonUserCode]
  [DebuggerBrowsable(DebuggerBrowsableState.Never)]
  public bool IsBottom =>
    Tag == Tags.Bottom;

  [CompilationMapping(SourceConstructFlags.Field, 0, 0)]
  [DebuggerNonUserCode]
  public uint Item =>
    item;

  [DynamicDependency(
    DynamicallyAccessedMemberTypes.NonPublicFields |
    DynamicallyAccessedMemberTypes.PublicFields |
    DynamicallyAccessedMemberTypes.NonPublicProperties |
    DynamicallyAccessedMemberTypes.PublicProperties,
    typeof(PathRecursionDepth)
  )]
  [DebuggerNonUserCode]
  internal PathRecursionDepth(int _tag) : this() =>
    this._tag = _tag;

  /// <summary>
  /// Only DownTo goes through here, so item is meaningful only when _tag is DownTo. Bottom
  /// instances leave item at 0.
  /// </summary>
  private PathRecursionDepth(int _tag, uint item)
  {
    this._tag = _tag;
    this.item = item;
  }

  [DebuggerNonUserCode]
  [DebuggerBrowsable(DebuggerBrowsableState.Never)]
  public int Tag =>
    _tag;

  [SpecialName]
  [DebuggerNonUserCode]
  internal object? __DebugDisplay()
  {
    return ExtraTopLevelOperators.PrintFormatToString<FSharpFunc<PathRecursionDepth, string?>>(
      new PrintfFormat<FSharpFunc<PathRecursionDepth, string?>, Unit, string, string, string>(
        "%+0.8A"
      )
    ).Invoke(this);
  }

  /// <inheritdoc/>
  public override string? ToString()
  {
    return ExtraTopLevelOperators.PrintFormatToString<FSharpFunc<PathRecursionDepth, string?>>(
      new PrintfFormat<FSharpFunc<PathRecursionDepth, string?>, Unit, string, string, PathRecursionDepth>(
        "%+A"
      )
    ).Invoke(this);
  }

  /// <inheritdoc/>
  public int CompareTo(
    PathRecursionDepth obj
  )
  {
    var __ = this;
    // Cases compare by tag first, so DownTo(uint.MaxValue) still sorts before Bottom. The tag
    // difference cannot overflow because tags are only 0 or 1.
    if (__._tag != obj._tag)
    {
      return __._tag - obj._tag;
    }

    // Only DownTo has a payload to compare. Any two Bottom values are equal.
    if (__.Tag == 0)
    {
      return __.item.CompareTo(obj.item);
    }

    return 0;
  }

  /// <inheritdoc/>
  public int CompareTo(
    object obj
  ) =>
    CompareTo((PathRecursionDepth)obj);

  /// <inheritdoc/>
  public int CompareTo(
    object obj,
    IComparer comp
  )
  {
    var __ = this;
    // A value that is not a PathRecursionDepth makes the cast throw InvalidCastException. A null
    // value throws NullReferenceException when it is unboxed.
    var obj2 = (PathRecursionDepth)obj;
    if (__._tag != obj2._tag)
    {
      return __._tag - obj2._tag;
    }

    if (__.Tag == 0)
    {
      return __.item.CompareTo(obj2.item);
    }

    return 0;
  }

  /// <inheritdoc/>
  public int GetHashCode(
    IEqualityComparer comp
  )
  {
    var __ = this;
    var num = 0;
    // DownTo hashes as -1640531527 plus its level, since num is still 0 when it is shifted. For
    // example, DownTo(3) hashes to -1640531524. Bottom hashes to its tag, 1.
    if (__.Tag == 0)
    {
      num = 0;
      num = -1640531527 + (int)__.item + ((num << 6) + (num >> 2));
      return num;
    }

    return __._tag;
  }

  /// <inheritdoc/>
  public override int GetHashCode() =>
    GetHashCode(LanguagePrimitives.GenericEqualityComparer);

  /// <inheritdoc/>
  public bool Equals(
    PathRecursionDepth obj,
    IEqualityComparer comp
  )
  {
    var __ = this;
    if (__._tag != obj._tag)
    {
      return false;
    }

    if (__.Tag == 0)
    {
      return __.item == obj.item;
    }

    return true;
  }

  /// <inheritdoc/>
  public bool Equals(
    object obj,
    IEqualityComparer comp
  ) =>
    obj is PathRecursionDepth obj2 &&
    Equals(obj2, comp);

  /// <summary>
  /// Returns the top requested depth in the tree.
  /// </summary>
  /// <returns>
  /// The top requested depth in the tree.
  /// </returns>
  public static PathRecursionDepth Top =>
    NewDownTo(0);

  /// <summary>
  /// Determines whether this <see cref="PathRecursionDepth"/> instance
  /// represents the <see cref="Top"/> requested depth in the tree.
  /// </summary>
  /// <returns>
  /// <c>true</c> if this <see cref="PathRecursionDepth"/> instance represents
  /// the top requested depth; otherwise, <c>false</c>.
  /// </returns>
  public bool IsTop =>
    Tag != 1 &&
    item == 0;

  /// <summary>
  /// Determines whether this <see cref="PathRecursionDepth"/> instance
  /// represents any depth lower than the <see cref="Top"/> requested depth
  /// in the tree.
  /// </summary>
  /// <returns>
  /// <c>true</c> if this <see cref="PathRecursionDepth"/> instance represents
  /// any depth lower than <see cref="Top"/>; otherwise, <c>false</c>.
  /// </returns>
  public bool IsLower =>
    Tag == 1 ||
    item != 0;

  /// <summary>
  /// Returns the path recursion depth one level up (with respect to depth)
  /// from the current instance.
  /// </summary>
  /// <returns>
  /// The path recursion depth one level up from the current
  /// <see cref="PathRecursionDepth"/>.
  /// </returns>
  public PathRecursionDepth Up
  {
    get
    {
      if (Tag is Tags.Bottom)
      {
        return new(_tag: Tags.Bottom);
      }

      // Up stops at Top, so item - 1 never runs when item is 0 and cannot wrap around.
      return this switch
      {
        _ when IsTop => this,
        _ => NewDownTo(item - 1),
      };
    }
  }

  /// <summary>
  /// Returns the next lower path recursion depth relative to the
  /// current depth.
  /// </summary>
  /// <returns>
  /// A new <see cref="PathRecursionDepth"/> instance representing a depth
  /// level one greater than the current depth, or the <see cref="Bottom"/>
  /// of recursion.
  /// </returns>
  public PathRecursionDepth Down
  {
    get
    {
      // Bottom absorbs Down. A DownTo at uint.MaxValue wraps to 0 (Top) when it is not in a
      // checked context.
      return this switch
      {
        _ when Tag is Tags.Bottom => new(_tag: Tags.Bottom),
        _ => NewDownTo(item + 1),
      };
    }
  }

  /// <summary>
  /// Returns a path recursion depth up by the specified number of
  /// levels.
  /// </summary>
  /// <param name="levels">
  /// The number of levels to go up from the current depth.
  /// </param>
  /// <returns>
  /// A new <see cref="PathRecursionDepth"/> that represents up by the
  /// specified number of levels.
  /// </returns>
  public PathRecursionDepth
  UpBy(
    uint levels
  )
  {
    if (Tag is Tags.Bottom)
    {
      return new(_tag: Tags.Bottom);
    }

    // Going up saturates at Top. For example, DownTo(5).UpBy(7) gives Top, and DownTo(5).UpBy(2)
    // gives DownTo(3).
    return this switch
    {
      _ when IsTop => this,
      _ when levels >= item => Top,
      _ => NewDownTo(item - levels),
    };
  }

  /// <summary>
  /// Returns a path recursion depth less than by the specified number of
  /// levels.
  /// </summary>
  /// <param name="levels">
  /// The number of levels to go down from the current depth.
  /// </param>
  /// <returns>
  /// A new <see cref="PathRecursionDepth"/> that represents a depth level
  /// down by the specified number of levels.
  /// </returns>
  public PathRecursionDepth
  DownBy(
    uint levels
  )
  {
    if (Tag is Tags.Bottom)
    {
      return new(_tag: Tags.Bottom);
    }

    // The sum is uint arithmetic, so DownTo(uint.MaxValue).DownBy(1) wraps to Top when it is not
    // in a checked context.
    return this switch
    {
      _ => NewDownTo(item + levels),
    };
  }

  /// <summary>
  /// Returns a mnemonic representation of the current
  /// <see cref="PathRecursionDepth"/> instance.
  /// </summary>
  /// <returns>
  /// A string that represents the current <see cref="PathRecursionDepth"/>
  /// instance.
  /// </returns>
  public string Mnemonic
  {
    get
    {
      if (Tag is Tags.Bottom)
      {
        return $"{nameof(Bottom)}";
      }

      // The text form of DownTo includes the level, so DownTo(2) gives "DownTo2()". Top is named
      // instead of showing "DownTo0()".
      return this switch
      {
        _ when IsTop => $"{nameof(Top)}",
        _ => $"DownTo{item}()",
      };
    }
  }

  /// <summary>
  /// Determines whether this instance and the specified
  /// <see cref="PathRecursionDepth"/> represent the same depth.
  /// </summary>
  /// <param name="obj">
  /// The <see cref="PathRecursionDepth"/> to compare with.
  /// </param>
  /// <returns>
  /// <c>true</c> if both represent the same depth; otherwise, <c>false</c>.
  /// </returns>
  public bool Equals(
    PathRecursionDepth obj
  )
  {
    var __ = this;
    if (__._tag != obj._tag)
    {
      return false;
    }

    if (__.Tag == 0)
    {
      return __.item == obj.item;
    }

    return true;
  }

  /// <inheritdoc cref="Equals(PathRecursionDepth)" />
  public override bool Equals(object? obj) =>
    obj is PathRecursionDepth obj2 &&
    Equals(obj2);
}

/// <summary>
/// Tag values set the sort order: every DownTo (0) sorts before Bottom (1), so CompareTo treats
/// Bottom as deeper than any finite depth.
/// </summary>
file readonly struct Tags
{
  internal const int Bottom = 1;
  internal const int DownTo = 0;
}
