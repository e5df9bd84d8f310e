/*
 * Models a closed choice between two cases, Active and Overwritten, each a single shared instance
 * told apart only by an integer tag. Equality, hashing and ordering all reduce to that tag, so
 * values with the same tag are equal and Active sorts before Overwritten. Text output goes through
 * FSharp.Core printf formatting.
 */
using System;
using System.Collections;
using System.Diagnostics;
using System.Diagnostics.CodeAnalysis;
using System.Runtime.CompilerServices;
using Microsoft.FSharp.Core;

namespace IxdaRio.ViewModel;

[Serializable]
[RequireQualifiedAccess]
[DebuggerDisplay("{__DebugDisplay(),nq}")]
[CompilationMapping(SourceConstructFlags.SumType)]
public sealed class SyntaxView : 
  IEquatable<SyntaxView>,
  IStructuralEquatable,
  IComparable<SyntaxView>,
  IComparable,
  IStructuralComparable
{
  /// <summary>
  /// Case number: 0 for Active, 1 for Overwritten. Every comparison and hash reads it directly.
  /// </summary>
  [DebuggerBrowsable(DebuggerBrowsableState.Never)]
  internal readonly int _tag;

  /// <summary>
  /// Internal, so code outside the assembly can only use the two static instances and cannot create
  /// other tags.
  /// </summary>
  [DynamicDependency(
    DynamicallyAccessedMemberTypes.PublicFields
    | DynamicallyAccessedMemberTypes.NonPublicFields
    | DynamicallyAccessedMemberTypes.PublicNestedTypes
    | DynamicallyAccessedMemberTypes.NonPublicNestedTypes
    | DynamicallyAccessedMemberTypes.PublicProperties
    | DynamicallyAccessedMemberTypes.NonPublicProperties,
    typeof (SyntaxView))]
  [DebuggerNonUserCode]
  internal SyntaxView(int _tag) => this._tag = _tag;

  [CompilationMapping(SourceConstructFlags.UnionCase, 0)]
  [DebuggerBrowsable(DebuggerBrowsableState.Never)]
  public static SyntaxView Active { get; } = new SyntaxView(0);

  [DebuggerBrowsable(DebuggerBrowsableState.Never)]
  public bool IsActive => Tag == 0;

  [CompilationMapping(SourceConstructFlags.UnionCase, 1)]
  [DebuggerBrowsable(DebuggerBrowsableState.Never)]
  public static SyntaxView Overwritten { get; } = new SyntaxView(1);

  [DebuggerBrowsable(DebuggerBrowsableState.Never)]
  public bool IsOverwritten => Tag == 1;

  [DebuggerBrowsable(DebuggerBrowsableState.Never)]
  public int Tag => _tag;

  [SpecialName]
  [DebuggerNonUserCode]
  internal object __DebugDisplay() => ExtraTopLevelOperators
      .PrintFormatToString<FSharpFunc<SyntaxView, string>>(new PrintfFormat<FSharpFunc<SyntaxView, string>, Unit, string, string, string>("%+0.8A"))
      .Invoke(this);

  public override string ToString() => 
    ExtraTopLevelOperators
      .PrintFormatToString(new PrintfFormat<FSharpFunc<SyntaxView, string>, Unit, string, string, SyntaxView>("%+A"))
      .Invoke(this);

  public int CompareTo(SyntaxView obj)
  {
    if (this is not { } a)
      return obj is null ? 0 : -1;

    if (obj is not { } b)
      return 1;

    var a1 = a._tag;
    var b1 = b._tag;
    // Returns the tag difference. For example, Active compared with Overwritten gives 0 - 1 = -1,
    // and with only tags 0 and 1 the result stays within -1 to 1.
    return a1 == b1 ? 0 : a1 - b1;
  }

  /// <summary>
  /// A non-SyntaxView argument makes the cast throw InvalidCastException. A null argument reaches
  /// the typed overload and yields 1.
  /// </summary>
  public int CompareTo(object obj) => CompareTo((SyntaxView) obj);

  public int CompareTo(object obj, IComparer comp)
  {
    // comp is never consulted, so the tag alone decides the order. A non-SyntaxView obj makes this
    // cast throw.
    var b = (SyntaxView) obj;

    if (this is not { } a)
      return b is null ? 0 : -1;
    
    if (b is null)
      return 1;

    var a1 = a._tag;
    var b1 = b._tag;
    return a1 == b1 ? 0 : a1 - b1;
  }

  /// <summary>
  /// The hash is the tag itself, so Active hashes to 0 and Overwritten to 1.
  /// </summary>
  public int GetHashCode(IEqualityComparer comp) => !(this is { } x) ? 0 : x._tag;

  public sealed override int GetHashCode() => GetHashCode(LanguagePrimitives.GenericEqualityComparer);

  public bool Equals(object obj, IEqualityComparer comp)
  {
    if (this is not { } x)
      return obj is null;
    
    return obj is SyntaxView { } y && x._tag == y._tag;
  }
  
  public bool Equals(SyntaxView obj) => 
    this is not { } x ? obj is null : obj is { } y && x._tag == y._tag;

  /// <summary>
  /// Any non-SyntaxView object, including null, gives false.
  /// </summary>
  public sealed override bool Equals(object obj) => 
    obj is SyntaxView y && Equals(y);
}
