/*
 * Represents the three ways an id/name filter can fail as a closed union with the cases
 * NoIdRangeEndpoints (tag 0), NoFilters (tag 1) and ParseError (tag 2, carrying a string). The two
 * payload-free cases are shared instances held in static fields, and ParseError values are built
 * through NewParseError. Equality, hashing and ordering first compare the numeric tag and look at
 * the ParseError string only when both sides share that tag. ValidationError turns each case into
 * a user-facing message.
 */
using Microsoft.FSharp.Core;
using System;
using System.Collections;
using System.Collections.Generic;
using System.Diagnostics;
using System.Diagnostics.CodeAnalysis;
using System.Runtime.CompilerServices;
using System.Runtime.InteropServices;

#nullable enable
namespace Vallavan.Syntax;

/// <summary>
/// The nested case classes have internal constructors, so code outside this assembly gets values
/// only through the static properties and NewParseError. Callers test the case with the Is*
/// properties or Tag.
/// </summary>
[Serializable]
[StructLayout(LayoutKind.Auto, CharSet = CharSet.Auto)]
[CompilationMapping(SourceConstructFlags.SumType)]
[DebuggerDisplay("{__DebugDisplay(),nq}")]
[RequireQualifiedAccess]
public abstract class IdNameFilterError : 
  IEquatable<IdNameFilterError>,
  IStructuralEquatable,
  IComparable<IdNameFilterError>,
  IComparable,
  IStructuralComparable
{
  /// <summary>
  /// Shared instance returned by NoIdRangeEndpoints, so that every request for this case yields the
  /// same reference.
  /// </summary>
  [DebuggerBrowsable(DebuggerBrowsableState.Never)]
  internal static readonly IdNameFilterError _unique_NoIdRangeEndpoints = (IdNameFilterError) new IdNameFilterError._NoIdRangeEndpoints();
  /// <summary>
  /// Shared instance returned by NoFilters. Equality still works by tag, so reference identity is
  /// not required for Equals.
  /// </summary>
  [DebuggerBrowsable(DebuggerBrowsableState.Never)]
  internal static readonly IdNameFilterError _unique_NoFilters = (IdNameFilterError) new IdNameFilterError._NoFilters();

  [SpecialName]
  [DebuggerNonUserCode]
  internal object __DebugDisplay()
  {
    // Formats the value with the FSharp.Core printf "%+0.8A" structural pattern, and the debugger
    // shows this text through the DebuggerDisplay attribute.
    return (object) ExtraTopLevelOperators.PrintFormatToString<FSharpFunc<IdNameFilterError, string>>(new PrintfFormat<FSharpFunc<IdNameFilterError, string>, Unit, string, string, string>("%+0.8A")).Invoke(this);
  }

  /// <summary>
  /// Internal, so subclasses can only be the nested cases declared below.
  /// </summary>
  [DynamicDependency(DynamicallyAccessedMemberTypes.PublicFields | DynamicallyAccessedMemberTypes.NonPublicFields | DynamicallyAccessedMemberTypes.PublicNestedTypes | DynamicallyAccessedMemberTypes.NonPublicNestedTypes | DynamicallyAccessedMemberTypes.PublicProperties | DynamicallyAccessedMemberTypes.NonPublicProperties, typeof (IdNameFilterError))]
  [DebuggerNonUserCode]
  internal IdNameFilterError()
  {
  }

  [DebuggerNonUserCode]
  [DebuggerBrowsable(DebuggerBrowsableState.Never)]
  public static IdNameFilterError NoIdRangeEndpoints
  {
    // The union-case index 0 here matches the value that Tag reports for this case.
    [CompilationMapping(SourceConstructFlags.UnionCase, 0)]
    [DebuggerNonUserCode] get => IdNameFilterError._unique_NoIdRangeEndpoints;
  }

  [DebuggerNonUserCode]
  [DebuggerBrowsable(DebuggerBrowsableState.Never)]
  public bool IsNoIdRangeEndpoints
  {
    // A type test on the nested class, so it is true for the shared instance and for any other
    // _NoIdRangeEndpoints object.
    [DebuggerNonUserCode] get => this is IdNameFilterError._NoIdRangeEndpoints;
  }

  [DebuggerNonUserCode]
  [DebuggerBrowsable(DebuggerBrowsableState.Never)]
  public static IdNameFilterError NoFilters
  {
    [CompilationMapping(SourceConstructFlags.UnionCase, 1)]
    [DebuggerNonUserCode] get => IdNameFilterError._unique_NoFilters;
  }

  [DebuggerNonUserCode]
  [DebuggerBrowsable(DebuggerBrowsableState.Never)]
  public bool IsNoFilters
  {
    [DebuggerNonUserCode] get => this is IdNameFilterError._NoFilters;
  }

  /// <summary>
  /// Each call allocates a new ParseError, so two errors with equal text are equal by Equals but
  /// are not the same reference.
  /// </summary>
  [CompilationMapping(SourceConstructFlags.UnionCase, 2)]
  [DebuggerNonUserCode]
  public static IdNameFilterError NewParseError(string item)
  {
    return (IdNameFilterError) new IdNameFilterError.ParseError(item);
  }

  [DebuggerNonUserCode]
  [DebuggerBrowsable(DebuggerBrowsableState.Never)]
  public bool IsParseError
  {
    [DebuggerNonUserCode] get => this is IdNameFilterError.ParseError;
  }

  [DebuggerNonUserCode]
  [DebuggerBrowsable(DebuggerBrowsableState.Never)]
  public int Tag
  {
    [DebuggerNonUserCode]
    get
    {
      // ParseError is checked first, then NoFilters, and any other instance falls through to 0 for
      // NoIdRangeEndpoints.
      return this is IdNameFilterError.ParseError ? 2 : (this is IdNameFilterError._NoFilters ? 1 : 0);
    }
  }

  public override string ToString()
  {
    // Uses "%+A" without the width and precision given in __DebugDisplay, so the text can differ
    // from what the debugger shows.
    return ExtraTopLevelOperators.PrintFormatToString<FSharpFunc<IdNameFilterError, string>>(new PrintfFormat<FSharpFunc<IdNameFilterError, string>, Unit, string, string, IdNameFilterError>("%+A")).Invoke(this);
  }

  /// <summary>
  /// Orders first by tag, so NoIdRangeEndpoints &lt; NoFilters &lt; ParseError. For example,
  /// NoFilters compared with ParseError gives 1 - 2 = -1, and a null argument sorts before any
  /// value.
  /// </summary>
  public int CompareTo(IdNameFilterError obj)
  {
    if (this == null)
      return obj != null ? -1 : 0;
    if (obj == null)
      return 1;
    IdNameFilterError idNameFilterError1 = this;
    // Works out the same tag that Tag returns, inline, for this instance and then for obj.
    int num2 = idNameFilterError1 is IdNameFilterError.ParseError ? 2 : (idNameFilterError1 is IdNameFilterError._NoFilters ? 1 : 0);
    int num3;
    IdNameFilterError idNameFilterError = obj;
    int objA;
    if (idNameFilterError is IdNameFilterError.ParseError)
      objA = 2;
    else
      objA = idNameFilterError is IdNameFilterError._NoFilters ? 1 : 0;
    num3 = objA;
    // Only when both sides are ParseError is the payload compared. ParseError("a") against
    // ParseError("b") gives a negative ordinal result.
    if (num2 == num3 && this is IdNameFilterError.ParseError)
    {
      IdNameFilterError.ParseError parseError = (IdNameFilterError.ParseError) this;
      IdNameFilterError.ParseError parseError1 = (IdNameFilterError.ParseError) obj;
      return string.CompareOrdinal(parseError.item, parseError1.item);
    }
    // Equal payload-free cases give 0 here. Different cases give the tag difference, which ranges
    // from -2 to 2.
    return num2 - num3;
  }

  /// <summary>
  /// Casts obj without a type check, so a non-IdNameFilterError argument fails at the cast instead
  /// of returning a value.
  /// </summary>
  public int CompareTo(object obj) => this.CompareTo((IdNameFilterError) obj);

  /// <summary>
  /// Uses the same tag-then-ordinal logic as the typed CompareTo. The comp argument is accepted but
  /// not consulted.
  /// </summary>
  public int CompareTo(object obj, IComparer comp)
  {
    IdNameFilterError idNameFilterError = (IdNameFilterError) obj;
    if (this == null)
      return (IdNameFilterError) obj != null ? -1 : 0;
    if ((IdNameFilterError) obj == null)
      return 1;
    int num1;
    IdNameFilterError idNameFilterError1 = this;
    int objA;
    if (idNameFilterError1 is IdNameFilterError.ParseError)
      objA = 2;
    else
      objA = idNameFilterError1 is IdNameFilterError._NoFilters ? 1 : 0;
    num1 = objA;
    int num2;
    IdNameFilterError idNameFilterError2 = idNameFilterError;
    int objA1;
    if (idNameFilterError2 is IdNameFilterError.ParseError)
      objA1 = 2;
    else
      objA1 = idNameFilterError2 is IdNameFilterError._NoFilters ? 1 : 0;
    num2 = objA1;
    if (num1 == num2 && this is IdNameFilterError.ParseError)
    {
      IdNameFilterError.ParseError parseError = (IdNameFilterError.ParseError) this;
      IdNameFilterError.ParseError parseError1 = (IdNameFilterError.ParseError) idNameFilterError;
      return string.CompareOrdinal(parseError.item, parseError1.item);
    }
    return num1 - num2;
  }

  /// <summary>
  /// For payload-free cases the hash is just the tag (0 or 1), so all values of the same case hash
  /// alike, which agrees with Equals.
  /// </summary>
  public int GetHashCode(IEqualityComparer comp)
  {
    if (this == null)
      return 0;
    int num;
    if (this is IdNameFilterError.ParseError)
    {
      IdNameFilterError.ParseError parseError = (IdNameFilterError.ParseError) this;
      num = 2;
      int hashCode = -1640531527;
      string item = parseError.item;
      // Combines the string hash with the tag: (2 << 6) + (2 >> 2) = 128 + 0 = 128. A null item
      // therefore hashes to -1640531527 + 128 = -1640531399.
      int num1 = ((object) item != null ? ((object) item).GetHashCode() : 0) + ((num << 6) + (num >> 2));
      return hashCode + num1;
    }
    IdNameFilterError idNameFilterError = this;
    // Reached only for non-ParseError instances, because the ParseError branch above has already
    // returned.
    return idNameFilterError is IdNameFilterError.ParseError ? 2 : (idNameFilterError is IdNameFilterError._NoFilters ? 1 : 0);
  }

  public sealed override int GetHashCode()
  {
    // Delegates to the comparer overload with FSharp.Core's generic equality comparer so that both
    // hash paths agree.
    return this.GetHashCode(LanguagePrimitives.GenericEqualityComparer);
  }

  /// <summary>
  /// Same tag-then-payload test as Equals(IdNameFilterError). The comparer is ignored, and strings
  /// are compared with string.Equals.
  /// </summary>
  public bool Equals(IdNameFilterError obj, IEqualityComparer comp)
  {
    if (this != null)
    {
      if (obj == null)
        return false;
      int num1;
      IdNameFilterError idNameFilterError1 = this;
      int objA;
      if (idNameFilterError1 is IdNameFilterError.ParseError)
        objA = 2;
      else
        objA = idNameFilterError1 is IdNameFilterError._NoFilters ? 1 : 0;
      num1 = objA;
      int num2;
      IdNameFilterError idNameFilterError2 = obj;
      int objA1;
      if (idNameFilterError2 is IdNameFilterError.ParseError)
        objA1 = 2;
      else
        objA1 = idNameFilterError2 is IdNameFilterError._NoFilters ? 1 : 0;
      num2 = objA1;
      // A tag mismatch alone settles inequality, so NoFilters never equals NoIdRangeEndpoints.
      if (num1 != num2)
        return false;
      if (this is IdNameFilterError.ParseError)
      {
        IdNameFilterError.ParseError parseError1 = (IdNameFilterError.ParseError) this;
        IdNameFilterError.ParseError parseError2 = (IdNameFilterError.ParseError) obj;
        // Ordinal, case-sensitive string equality on the payloads. Two ParseErrors with null items
        // are equal.
        return string.Equals(parseError1.item, parseError2.item);
      }
    }
    else if (obj != null)
      return false;
    return true;
  }

  public bool Equals(object obj, IEqualityComparer comp)
  {
    // Any object of another type, including null, gives false before the typed overload runs.
    return obj is IdNameFilterError obj1 && this.Equals(obj1, comp);
  }

  public string ValidationError
  {
    get
    {
      IdNameFilterError idNameFilterError = this;
      // ParseError always maps to "Incomplete pattern" regardless of its item text, and
      // NoIdRangeEndpoints is the fallback branch.
      return idNameFilterError is IdNameFilterError._NoFilters ? "Or-pattern (pipe) requires a filter on left and right side" : (idNameFilterError is IdNameFilterError.ParseError ? "Incomplete pattern" : "Id range requires at least one endpoint");
    }
  }

  /// <summary>
  /// Two payload-free values of the same case are equal even if they are distinct objects, since
  /// only the tags are compared for them.
  /// </summary>
  public bool Equals(IdNameFilterError obj)
  {
    if (this != null)
    {
      if (obj == null)
        return false;
      int num1;
      IdNameFilterError idNameFilterError1 = this;
      int objA;
      if (idNameFilterError1 is IdNameFilterError.ParseError)
        objA = 2;
      else
        objA = idNameFilterError1 is IdNameFilterError._NoFilters ? 1 : 0;
      num1 = objA;
      int num2;
      IdNameFilterError idNameFilterError2 = obj;
      int objA1;
      if (idNameFilterError2 is IdNameFilterError.ParseError)
        objA1 = 2;
      else
        objA1 = idNameFilterError2 is IdNameFilterError._NoFilters ? 1 : 0;
      num2 = objA1;
      if (num1 != num2)
        return false;
      if (this is IdNameFilterError.ParseError)
      {
        IdNameFilterError.ParseError parseError1 = (IdNameFilterError.ParseError) this;
        IdNameFilterError.ParseError parseError2 = (IdNameFilterError.ParseError) obj;
        return string.Equals(parseError1.item, parseError2.item);
      }
    }
    else if (obj != null)
      return false;
    return true;
  }

  public sealed override bool Equals(object obj)
  {
    // Sealed so that subclasses cannot alter equality. Null or foreign types yield false.
    return obj is IdNameFilterError obj1 && this.Equals(obj1);
  }

  /// <summary>
  /// Case with no data. Its only instance in normal use is _unique_NoFilters.
  /// </summary>
  [Serializable]
  [DebuggerTypeProxy(typeof (IdNameFilterError.NoFiltersDebugView))]
  [DebuggerDisplay("{__DebugDisplay(),nq}")]
  [SpecialName]
  internal class _NoFilters : IdNameFilterError
  {
    [DynamicDependency(DynamicallyAccessedMemberTypes.PublicFields | DynamicallyAccessedMemberTypes.NonPublicFields | DynamicallyAccessedMemberTypes.PublicProperties | DynamicallyAccessedMemberTypes.NonPublicProperties, typeof (IdNameFilterError))]
    [DebuggerNonUserCode]
    internal _NoFilters()
    {
    }
  }

  [Serializable]
  [DebuggerTypeProxy(typeof (IdNameFilterError.NoIdRangeEndpointsDebugView))]
  [DebuggerDisplay("{__DebugDisplay(),nq}")]
  [SpecialName]
  internal class _NoIdRangeEndpoints : IdNameFilterError
  {
    [DynamicDependency(DynamicallyAccessedMemberTypes.PublicFields | DynamicallyAccessedMemberTypes.NonPublicFields | DynamicallyAccessedMemberTypes.PublicProperties | DynamicallyAccessedMemberTypes.NonPublicProperties, typeof (IdNameFilterError))]
    [DebuggerNonUserCode]
    internal _NoIdRangeEndpoints()
    {
    }
  }

  /// <summary>
  /// Public so callers can cast to it and read Item, while the internal constructor keeps creation
  /// going through NewParseError.
  /// </summary>
  [Serializable]
  [DebuggerTypeProxy(typeof (IdNameFilterError.ParseErrorDebugView))]
  [DebuggerDisplay("{__DebugDisplay(),nq}")]
  [SpecialName]
  public class ParseError : IdNameFilterError
  {
    /// <summary>
    /// The payload string, read by Item, by the debug view and directly by the comparison and
    /// equality members.
    /// </summary>
    [DebuggerBrowsable(DebuggerBrowsableState.Never)]
    internal readonly string item;

    [DynamicDependency(DynamicallyAccessedMemberTypes.PublicFields | DynamicallyAccessedMemberTypes.NonPublicFields | DynamicallyAccessedMemberTypes.PublicProperties | DynamicallyAccessedMemberTypes.NonPublicProperties, typeof (IdNameFilterError))]
    [DebuggerNonUserCode]
    internal ParseError(string item) => this.item = item;

    /// <summary>
    /// Field mapping (case 2, field 0) ties this property to the single field of the ParseError
    /// case.
    /// </summary>
    [CompilationMapping(SourceConstructFlags.Field, 2, 0)]
    [DebuggerNonUserCode]
    public string Item => this.item;
  }

  /// <summary>
  /// Debugger proxy for NoFilters. It exposes no members, so the case shows with no expandable
  /// fields.
  /// </summary>
  [SpecialName]
  internal class NoFiltersDebugView
  {
    [DebuggerBrowsable(DebuggerBrowsableState.Never)]
    internal IdNameFilterError._NoFilters _obj;

    [DynamicDependency(DynamicallyAccessedMemberTypes.PublicFields | DynamicallyAccessedMemberTypes.NonPublicFields | DynamicallyAccessedMemberTypes.PublicProperties | DynamicallyAccessedMemberTypes.NonPublicProperties, typeof (IdNameFilterError))]
    [DebuggerNonUserCode]
    public NoFiltersDebugView(IdNameFilterError._NoFilters obj) => this._obj = obj;
  }

  [SpecialName]
  internal class NoIdRangeEndpointsDebugView
  {
    [DebuggerBrowsable(DebuggerBrowsableState.Never)]
    internal IdNameFilterError._NoIdRangeEndpoints _obj;

    [DynamicDependency(DynamicallyAccessedMemberTypes.PublicFields | DynamicallyAccessedMemberTypes.NonPublicFields | DynamicallyAccessedMemberTypes.PublicProperties | DynamicallyAccessedMemberTypes.NonPublicProperties, typeof (IdNameFilterError))]
    [DebuggerNonUserCode]
    public NoIdRangeEndpointsDebugView(IdNameFilterError._NoIdRangeEndpoints obj) => this._obj = obj;
  }

  [SpecialName]
  internal class ParseErrorDebugView
  {
    [DebuggerBrowsable(DebuggerBrowsableState.Never)]
    internal IdNameFilterError.ParseError _obj;

    [DynamicDependency(DynamicallyAccessedMemberTypes.PublicFields | DynamicallyAccessedMemberTypes.NonPublicFields | DynamicallyAccessedMemberTypes.PublicProperties | DynamicallyAccessedMemberTypes.NonPublicProperties, typeof (IdNameFilterError))]
    [DebuggerNonUserCode]
    public ParseErrorDebugView(IdNameFilterError.ParseError obj) => this._obj = obj;

    /// <summary>
    /// Lets the debugger show the ParseError text while the raw item field stays hidden by
    /// DebuggerBrowsable.
    /// </summary>
    [CompilationMapping(SourceConstructFlags.Field, 2, 0)]
    [DebuggerNonUserCode]
    public string Item => this._obj.item;
  }
}
