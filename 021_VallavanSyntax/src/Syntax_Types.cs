/*
 * Defines two types that describe changes to controls: Positioning, a four-case struct stored as
 * one integer tag, and ConcreteControlChange, a closed three-case union whose cases Add, Modify
 * and Move each wrap a value tuple. Both follow the F# union layout shown by the
 * CompilationMapping attributes, so F# code can pattern-match them. C# callers use the static case
 * properties or the New* factories, the Is* tests and Tag. Positioning equals, hashes and compares
 * purely on its tag, while ConcreteControlChange opts out of F# equality and comparison. Debugger
 * display, ToString and the nested debug views all go through F# structured %A printing.
 */
using System;
using System.Collections.Generic;
using Microsoft.FSharp.Collections;
using Microsoft.FSharp.Core;

namespace Vallavan.Syntax;

/// <summary>
/// Four-case tagged struct with After = 0, Before = 1, First = 2 and Last = 3. The struct holds
/// only the tag and has no public constructor, so default(Positioning) has tag 0 and therefore
/// reads as After and equals Positioning.After.
/// </summary>
[global::System.Serializable]
[global::System.Runtime.InteropServices.StructLayout(global::System.Runtime.InteropServices.LayoutKind.Sequential, Size = 1, CharSet = global::System.Runtime.InteropServices.CharSet.Auto)]
[global::Microsoft.FSharp.Core.StructAttribute]
[global::Microsoft.FSharp.Core.RequireQualifiedAccessAttribute]
[global::System.Diagnostics.DebuggerDisplayAttribute("{__DebugDisplay(),nq}")]
[global::Microsoft.FSharp.Core.CompilationMappingAttribute(global::Microsoft.FSharp.Core.SourceConstructFlags.SumType)]
public readonly struct Positioning : global::System.IEquatable<Positioning>, global::System.Collections.IStructuralEquatable, global::System.IComparable<Positioning>, global::System.IComparable, global::System.Collections.IStructuralComparable {
  /// <summary>
  /// Sole state of the struct, and every member reads it. Only the values 0 to 3 make exactly one
  /// Is* property true; the internal constructor accepts any int, and any other value makes all
  /// four false.
  /// </summary>
  [global::System.Diagnostics.DebuggerBrowsableAttribute(global::System.Diagnostics.DebuggerBrowsableState.Never)]
  internal readonly int _tag;

  /// <summary>
  /// Builds a new instance on each read instead of caching one; equality is by tag, so two reads
  /// still compare equal.
  /// </summary>
  [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
  [global::System.Diagnostics.DebuggerBrowsableAttribute(global::System.Diagnostics.DebuggerBrowsableState.Never)]
  public static global::Vallavan.Syntax.Positioning After {
    [global::Microsoft.FSharp.Core.CompilationMappingAttribute(global::Microsoft.FSharp.Core.SourceConstructFlags.UnionCase, 0)]
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    get {
      return new global::Vallavan.Syntax.Positioning(0);
    }
  }

  /// <summary>
  /// Reads through Tag, which returns this same field, so the Is* tests and F# matching always
  /// agree.
  /// </summary>
  [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
  [global::System.Diagnostics.DebuggerBrowsableAttribute(global::System.Diagnostics.DebuggerBrowsableState.Never)]
  public bool IsAfter {
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    get {
      return this.Tag == 0;
    }
  }

  /// <summary>
  /// Case 1; the tag passed to the constructor matches the case index in the CompilationMapping
  /// attribute.
  /// </summary>
  [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
  [global::System.Diagnostics.DebuggerBrowsableAttribute(global::System.Diagnostics.DebuggerBrowsableState.Never)]
  public static global::Vallavan.Syntax.Positioning Before {
    [global::Microsoft.FSharp.Core.CompilationMappingAttribute(global::Microsoft.FSharp.Core.SourceConstructFlags.UnionCase, 1)]
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    get {
      return new global::Vallavan.Syntax.Positioning(1);
    }
  }

  [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
  [global::System.Diagnostics.DebuggerBrowsableAttribute(global::System.Diagnostics.DebuggerBrowsableState.Never)]
  public bool IsBefore {
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    get {
      return this.Tag == 1;
    }
  }

  /// <summary>
  /// Case 2. The index in each CompilationMapping attribute and the int passed to the constructor
  /// must stay in step, because F# pattern matching and the C# Is* tests both read the one tag
  /// field.
  /// </summary>
  [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
  [global::System.Diagnostics.DebuggerBrowsableAttribute(global::System.Diagnostics.DebuggerBrowsableState.Never)]
  public static global::Vallavan.Syntax.Positioning First {
    [global::Microsoft.FSharp.Core.CompilationMappingAttribute(global::Microsoft.FSharp.Core.SourceConstructFlags.UnionCase, 2)]
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    get {
      return new global::Vallavan.Syntax.Positioning(2);
    }
  }

  [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
  [global::System.Diagnostics.DebuggerBrowsableAttribute(global::System.Diagnostics.DebuggerBrowsableState.Never)]
  public bool IsFirst {
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    get {
      return this.Tag == 2;
    }
  }

  /// <summary>
  /// Case 3, the highest tag, so Last sorts after every other case under CompareTo.
  /// </summary>
  [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
  [global::System.Diagnostics.DebuggerBrowsableAttribute(global::System.Diagnostics.DebuggerBrowsableState.Never)]
  public static global::Vallavan.Syntax.Positioning Last {
    [global::Microsoft.FSharp.Core.CompilationMappingAttribute(global::Microsoft.FSharp.Core.SourceConstructFlags.UnionCase, 3)]
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    get {
      return new global::Vallavan.Syntax.Positioning(3);
    }
  }

  [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
  [global::System.Diagnostics.DebuggerBrowsableAttribute(global::System.Diagnostics.DebuggerBrowsableState.Never)]
  public bool IsLast {
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    get {
      return this.Tag == 3;
    }
  }

  /// <summary>
  /// Internal so only code in this assembly can create values, and it does no range check on the
  /// tag. DynamicDependency keeps the fields and properties from being trimmed away, since the %A
  /// printer finds them by reflection.
  /// </summary>
  [global::System.Diagnostics.CodeAnalysis.DynamicDependency(global::System.Diagnostics.CodeAnalysis.DynamicallyAccessedMemberTypes.PublicFields | global::System.Diagnostics.CodeAnalysis.DynamicallyAccessedMemberTypes.NonPublicFields | global::System.Diagnostics.CodeAnalysis.DynamicallyAccessedMemberTypes.PublicProperties | global::System.Diagnostics.CodeAnalysis.DynamicallyAccessedMemberTypes.NonPublicProperties, typeof(global::Vallavan.Syntax.Positioning))]
  [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
  internal Positioning(int _tag) {
    this._tag = _tag;
  }

  /// <summary>
  /// Public view of the tag that F# pattern matching switches on; values built through the case
  /// properties are always 0 to 3.
  /// </summary>
  [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
  [global::System.Diagnostics.DebuggerBrowsableAttribute(global::System.Diagnostics.DebuggerBrowsableState.Never)]
  public int Tag {
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    get {
      return this._tag;
    }
  }

  /// <summary>
  /// Called through the DebuggerDisplay attribute on the type; it formats with F# structured
  /// printing using a different format string from ToString.
  /// </summary>
  [global::System.Runtime.CompilerServices.SpecialName]
  [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
  internal object __DebugDisplay() {
    return global::Microsoft.FSharp.Core.ExtraTopLevelOperators.PrintFormatToString<global::Microsoft.FSharp.Core.FSharpFunc<global::Vallavan.Syntax.Positioning, string>>(new global::Microsoft.FSharp.Core.PrintfFormat<global::Microsoft.FSharp.Core.FSharpFunc<global::Vallavan.Syntax.Positioning, string>, global::Microsoft.FSharp.Core.Unit, string, string, string>("%+0.8A")).Invoke(this);
  }

  /// <summary>
  /// Formats with %+A, so the text is the case name as F# prints it, for example First for tag 2.
  /// </summary>
  public override string ToString() {
    return global::Microsoft.FSharp.Core.ExtraTopLevelOperators.PrintFormatToString<global::Microsoft.FSharp.Core.FSharpFunc<global::Vallavan.Syntax.Positioning, string>>(new global::Microsoft.FSharp.Core.PrintfFormat<global::Microsoft.FSharp.Core.FSharpFunc<global::Vallavan.Syntax.Positioning, string>, global::Microsoft.FSharp.Core.Unit, string, string, global::Vallavan.Syntax.Positioning>("%+A")).Invoke(this);
  }

  /// <summary>
  /// Orders by tag, so After &lt; Before &lt; First &lt; Last. The sign of a − b carries the order:
  /// Last (3) against Before (1) gives 2, and Before against Last gives −2. Results are not limited
  /// to −1, 0 and 1, so callers should test only the sign.
  /// </summary>
  public int CompareTo(global::Vallavan.Syntax.Positioning obj) {
    int a = this._tag;
    int b = obj._tag;
    // Equal tags return exactly 0 before the subtraction runs.
    if (a == b) {
      return 0;
    }
    return a - b;
  }

  /// <summary>
  /// Unboxes without a type test: a null argument throws NullReferenceException and an argument of
  /// another type throws InvalidCastException.
  /// </summary>
  public int CompareTo(object obj) {
    return this.CompareTo((global::Vallavan.Syntax.Positioning)obj);
  }

  /// <summary>
  /// Form required by IStructuralComparable. The comparer is not used because the tag is a plain
  /// int, and the cast behaves as in CompareTo(object), throwing on null or a foreign type.
  /// </summary>
  public int CompareTo(object obj, global::System.Collections.IComparer comp) {
    global::Vallavan.Syntax.Positioning a = (global::Vallavan.Syntax.Positioning)obj;
    int b = this._tag;
    int c = a._tag;
    if (b == c) {
      return 0;
    }
    return b - c;
  }

  /// <summary>
  /// The hash is the tag itself, so the four cases hash to 0 through 3, and the comparer argument
  /// is unused.
  /// </summary>
  public int GetHashCode(global::System.Collections.IEqualityComparer comp) {
    return this._tag;
  }

  /// <summary>
  /// Delegates to the structural overload with F#'s generic equality comparer, so both hash paths
  /// always return the same number.
  /// </summary>
  public override int GetHashCode() {
    return this.GetHashCode(global::Microsoft.FSharp.Core.LanguagePrimitives.GenericEqualityComparer);
  }

  /// <summary>
  /// Equal exactly when the tags match; the comparer is ignored, so the result matches
  /// Equals(Positioning).
  /// </summary>
  public bool Equals(global::Vallavan.Syntax.Positioning obj, global::System.Collections.IEqualityComparer comp) {
    int a = this._tag;
    int b = obj._tag;
    return a == b;
  }

  /// <summary>
  /// The is test returns false for null or any other type, so unlike CompareTo(object) this
  /// overload never throws.
  /// </summary>
  public bool Equals(object obj, global::System.Collections.IEqualityComparer comp) {
    if (obj is global::Vallavan.Syntax.Positioning) {
      global::Vallavan.Syntax.Positioning a = (global::Vallavan.Syntax.Positioning)obj;
      return this.Equals(a, comp);
    }
    return false;
  }

  /// <summary>
  /// Typed IEquatable path that avoids boxing. It uses the same tag test as the structural
  /// overload, so all equality paths agree with GetHashCode.
  /// </summary>
  public bool Equals(global::Vallavan.Syntax.Positioning obj) {
    int a = this._tag;
    int b = obj._tag;
    return a == b;
  }

  /// <summary>
  /// Object equality. It must stay consistent with GetHashCode returning the tag, because values
  /// used as dictionary keys rely on both.
  /// </summary>
  public override bool Equals(object obj) {
    if (obj is global::Vallavan.Syntax.Positioning) {
      return this.Equals((global::Vallavan.Syntax.Positioning)obj);
    }
    return false;
  }
}

/// <summary>
/// Abstract base of a closed three-case union. The internal constructor keeps subclasses inside
/// this assembly. NoEquality and NoComparison make F# reject = and compare on it, and because
/// Equals is not overridden, C# Equals compares references.
/// </summary>
[global::System.Serializable]
[global::System.Runtime.InteropServices.StructLayout(global::System.Runtime.InteropServices.LayoutKind.Auto, CharSet = global::System.Runtime.InteropServices.CharSet.Auto)]
[global::Microsoft.FSharp.Core.NoEqualityAttribute]
[global::Microsoft.FSharp.Core.NoComparisonAttribute]
[global::Microsoft.FSharp.Core.RequireQualifiedAccessAttribute]
[global::System.Diagnostics.DebuggerDisplayAttribute("{__DebugDisplay(),nq}")]
[global::Microsoft.FSharp.Core.CompilationMappingAttribute(global::Microsoft.FSharp.Core.SourceConstructFlags.SumType)]
public abstract class ConcreteControlChange {

  /// <summary>
  /// Internal and parameterless; the nested case classes call it.
  /// </summary>
  [global::System.Diagnostics.CodeAnalysis.DynamicDependency(global::System.Diagnostics.CodeAnalysis.DynamicallyAccessedMemberTypes.PublicFields | global::System.Diagnostics.CodeAnalysis.DynamicallyAccessedMemberTypes.NonPublicFields | global::System.Diagnostics.CodeAnalysis.DynamicallyAccessedMemberTypes.PublicNestedTypes | global::System.Diagnostics.CodeAnalysis.DynamicallyAccessedMemberTypes.NonPublicNestedTypes | global::System.Diagnostics.CodeAnalysis.DynamicallyAccessedMemberTypes.PublicProperties | global::System.Diagnostics.CodeAnalysis.DynamicallyAccessedMemberTypes.NonPublicProperties, typeof(global::Vallavan.Syntax.ConcreteControlChange))]
  [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
  internal ConcreteControlChange() {
  }

  /// <summary>
  /// Factory for case 0. The tuple holds a Positioning, an Identifier and a PageControl, and it is
  /// stored as given with no check of its parts.
  /// </summary>
  [global::Microsoft.FSharp.Core.CompilationMappingAttribute(global::Microsoft.FSharp.Core.SourceConstructFlags.UnionCase, 0)]
  [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
  public static global::Vallavan.Syntax.ConcreteControlChange NewAdd(global::System.ValueTuple<global::Vallavan.Syntax.Positioning, global::Vallavan.Syntax.Identifier, global::Vallavan.Syntax.PageControl> item) {
    return new global::Vallavan.Syntax.ConcreteControlChange.Add(item);
  }

  /// <summary>
  /// Type test against the nested Add class; it agrees with Tag == 0 for the three cases defined
  /// here.
  /// </summary>
  [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
  [global::System.Diagnostics.DebuggerBrowsableAttribute(global::System.Diagnostics.DebuggerBrowsableState.Never)]
  public bool IsAdd {
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    get {
      return this is global::Vallavan.Syntax.ConcreteControlChange.Add;
    }
  }

  /// <summary>
  /// Factory for case 1. The tuple pairs an Identifier with a Property and is stored unchanged.
  /// </summary>
  [global::Microsoft.FSharp.Core.CompilationMappingAttribute(global::Microsoft.FSharp.Core.SourceConstructFlags.UnionCase, 1)]
  [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
  public static global::Vallavan.Syntax.ConcreteControlChange NewModify(global::System.ValueTuple<global::Vallavan.Syntax.Identifier, global::Vallavan.Syntax.Property> item) {
    return new global::Vallavan.Syntax.ConcreteControlChange.Modify(item);
  }

  [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
  [global::System.Diagnostics.DebuggerBrowsableAttribute(global::System.Diagnostics.DebuggerBrowsableState.Never)]
  public bool IsModify {
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    get {
      return this is global::Vallavan.Syntax.ConcreteControlChange.Modify;
    }
  }

  /// <summary>
  /// Factory for case 2. The tuple carries a Positioning, an Identifier and an F# list of
  /// Identifiers; nothing here rejects an empty list.
  /// </summary>
  [global::Microsoft.FSharp.Core.CompilationMappingAttribute(global::Microsoft.FSharp.Core.SourceConstructFlags.UnionCase, 2)]
  [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
  public static global::Vallavan.Syntax.ConcreteControlChange NewMove(global::System.ValueTuple<global::Vallavan.Syntax.Positioning, global::Vallavan.Syntax.Identifier, global::Microsoft.FSharp.Collections.FSharpList<global::Vallavan.Syntax.Identifier>> item) {
    return new global::Vallavan.Syntax.ConcreteControlChange.Move(item);
  }

  /// <summary>
  /// Type test against Move, matching Tag == 2.
  /// </summary>
  [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
  [global::System.Diagnostics.DebuggerBrowsableAttribute(global::System.Diagnostics.DebuggerBrowsableState.Never)]
  public bool IsMove {
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    get {
      return this is global::Vallavan.Syntax.ConcreteControlChange.Move;
    }
  }

  /// <summary>
  /// Derived from the runtime type rather than a stored field. Move is tested first, then Modify,
  /// and anything else falls through to 0, which is how Add gets 0; adding a fourth case needs its
  /// own branch here, or it would also report 0.
  /// </summary>
  [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
  [global::System.Diagnostics.DebuggerBrowsableAttribute(global::System.Diagnostics.DebuggerBrowsableState.Never)]
  public int Tag {
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    get {
      global::Vallavan.Syntax.ConcreteControlChange a = this;
      int b;
      // For example, a value from NewMove stops here with 2, and a value from NewAdd passes both
      // tests and ends with 0.
      if (a is global::Vallavan.Syntax.ConcreteControlChange.Move) {
        b = 2;
      }
      else if (a is global::Vallavan.Syntax.ConcreteControlChange.Modify) {
        b = 1;
      }
      else {
        b = 0;
      }
      return b;
    }
  }

  /// <summary>
  /// Called through the DebuggerDisplay attribute; formats the case and its tuple with F#
  /// structured printing.
  /// </summary>
  [global::System.Runtime.CompilerServices.SpecialName]
  [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
  internal object __DebugDisplay() {
    return global::Microsoft.FSharp.Core.ExtraTopLevelOperators.PrintFormatToString<global::Microsoft.FSharp.Core.FSharpFunc<global::Vallavan.Syntax.ConcreteControlChange, string>>(new global::Microsoft.FSharp.Core.PrintfFormat<global::Microsoft.FSharp.Core.FSharpFunc<global::Vallavan.Syntax.ConcreteControlChange, string>, global::Microsoft.FSharp.Core.Unit, string, string, string>("%+0.8A")).Invoke(this);
  }

  /// <summary>
  /// Prints the case name followed by its tuple through %+A, using reflection over the case fields.
  /// </summary>
  public override string ToString() {
    return global::Microsoft.FSharp.Core.ExtraTopLevelOperators.PrintFormatToString<global::Microsoft.FSharp.Core.FSharpFunc<global::Vallavan.Syntax.ConcreteControlChange, string>>(new global::Microsoft.FSharp.Core.PrintfFormat<global::Microsoft.FSharp.Core.FSharpFunc<global::Vallavan.Syntax.ConcreteControlChange, string>, global::Microsoft.FSharp.Core.Unit, string, string, global::Vallavan.Syntax.ConcreteControlChange>("%+A")).Invoke(this);
  }

  /// <summary>
  /// Case 0. The payload is held as one readonly tuple, and the debugger shows it through
  /// AddDebugView.
  /// </summary>
  [global::System.Diagnostics.DebuggerTypeProxyAttribute(typeof(global::Vallavan.Syntax.ConcreteControlChange.AddDebugView))]
  [global::System.Diagnostics.DebuggerDisplayAttribute("{__DebugDisplay(),nq}")]
  [global::System.Runtime.CompilerServices.SpecialName]
  [global::System.Serializable]
  public class Add : global::Vallavan.Syntax.ConcreteControlChange {
    /// <summary>
    /// Set once by the constructor and never reassigned; hidden from the debugger so that only the
    /// proxy's Item is shown.
    /// </summary>
    [global::System.Diagnostics.DebuggerBrowsableAttribute(global::System.Diagnostics.DebuggerBrowsableState.Never)]
    internal readonly global::System.ValueTuple<global::Vallavan.Syntax.Positioning, global::Vallavan.Syntax.Identifier, global::Vallavan.Syntax.PageControl> item;

    /// <summary>
    /// Internal so instances come through NewAdd; DynamicDependency keeps the base type's members
    /// available to reflection-based printing.
    /// </summary>
    [global::System.Diagnostics.CodeAnalysis.DynamicDependency(global::System.Diagnostics.CodeAnalysis.DynamicallyAccessedMemberTypes.PublicFields | global::System.Diagnostics.CodeAnalysis.DynamicallyAccessedMemberTypes.NonPublicFields | global::System.Diagnostics.CodeAnalysis.DynamicallyAccessedMemberTypes.PublicProperties | global::System.Diagnostics.CodeAnalysis.DynamicallyAccessedMemberTypes.NonPublicProperties, typeof(global::Vallavan.Syntax.ConcreteControlChange))]
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    internal Add(global::System.ValueTuple<global::Vallavan.Syntax.Positioning, global::Vallavan.Syntax.Identifier, global::Vallavan.Syntax.PageControl> item) {
      this.item = item;
    }

    /// <summary>
    /// Public read of the payload. The Field mapping (case 0, field 0) is what lets F# pattern
    /// matching bind it.
    /// </summary>
    [global::Microsoft.FSharp.Core.CompilationMappingAttribute(global::Microsoft.FSharp.Core.SourceConstructFlags.Field, 0, 0)]
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public global::System.ValueTuple<global::Vallavan.Syntax.Positioning, global::Vallavan.Syntax.Identifier, global::Vallavan.Syntax.PageControl> Item {
      [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
      get {
        return this.item;
      }
    }
  }

  /// <summary>
  /// Case 1, wrapping an Identifier and Property pair; the debugger shows it through
  /// ModifyDebugView.
  /// </summary>
  [global::System.Diagnostics.DebuggerTypeProxyAttribute(typeof(global::Vallavan.Syntax.ConcreteControlChange.ModifyDebugView))]
  [global::System.Diagnostics.DebuggerDisplayAttribute("{__DebugDisplay(),nq}")]
  [global::System.Runtime.CompilerServices.SpecialName]
  [global::System.Serializable]
  public class Modify : global::Vallavan.Syntax.ConcreteControlChange {
    /// <summary>
    /// Readonly payload tuple, assigned only in the constructor.
    /// </summary>
    [global::System.Diagnostics.DebuggerBrowsableAttribute(global::System.Diagnostics.DebuggerBrowsableState.Never)]
    internal readonly global::System.ValueTuple<global::Vallavan.Syntax.Identifier, global::Vallavan.Syntax.Property> item;

    /// <summary>
    /// Internal so instances come through NewModify.
    /// </summary>
    [global::System.Diagnostics.CodeAnalysis.DynamicDependency(global::System.Diagnostics.CodeAnalysis.DynamicallyAccessedMemberTypes.PublicFields | global::System.Diagnostics.CodeAnalysis.DynamicallyAccessedMemberTypes.NonPublicFields | global::System.Diagnostics.CodeAnalysis.DynamicallyAccessedMemberTypes.PublicProperties | global::System.Diagnostics.CodeAnalysis.DynamicallyAccessedMemberTypes.NonPublicProperties, typeof(global::Vallavan.Syntax.ConcreteControlChange))]
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    internal Modify(global::System.ValueTuple<global::Vallavan.Syntax.Identifier, global::Vallavan.Syntax.Property> item) {
      this.item = item;
    }

    /// <summary>
    /// Public read of the payload; the Field mapping (case 1, field 0) ties it to F# pattern
    /// matching.
    /// </summary>
    [global::Microsoft.FSharp.Core.CompilationMappingAttribute(global::Microsoft.FSharp.Core.SourceConstructFlags.Field, 1, 0)]
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public global::System.ValueTuple<global::Vallavan.Syntax.Identifier, global::Vallavan.Syntax.Property> Item {
      [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
      get {
        return this.item;
      }
    }
  }

  /// <summary>
  /// Case 2, wrapping a Positioning, an Identifier and a list of Identifiers; the debugger shows it
  /// through MoveDebugView.
  /// </summary>
  [global::System.Diagnostics.DebuggerTypeProxyAttribute(typeof(global::Vallavan.Syntax.ConcreteControlChange.MoveDebugView))]
  [global::System.Diagnostics.DebuggerDisplayAttribute("{__DebugDisplay(),nq}")]
  [global::System.Runtime.CompilerServices.SpecialName]
  [global::System.Serializable]
  public class Move : global::Vallavan.Syntax.ConcreteControlChange {
    /// <summary>
    /// Readonly payload tuple, assigned only in the constructor; the list inside it is an immutable
    /// F# list.
    /// </summary>
    [global::System.Diagnostics.DebuggerBrowsableAttribute(global::System.Diagnostics.DebuggerBrowsableState.Never)]
    internal readonly global::System.ValueTuple<global::Vallavan.Syntax.Positioning, global::Vallavan.Syntax.Identifier, global::Microsoft.FSharp.Collections.FSharpList<global::Vallavan.Syntax.Identifier>> item;

    /// <summary>
    /// Internal so instances come through NewMove.
    /// </summary>
    [global::System.Diagnostics.CodeAnalysis.DynamicDependency(global::System.Diagnostics.CodeAnalysis.DynamicallyAccessedMemberTypes.PublicFields | global::System.Diagnostics.CodeAnalysis.DynamicallyAccessedMemberTypes.NonPublicFields | global::System.Diagnostics.CodeAnalysis.DynamicallyAccessedMemberTypes.PublicProperties | global::System.Diagnostics.CodeAnalysis.DynamicallyAccessedMemberTypes.NonPublicProperties, typeof(global::Vallavan.Syntax.ConcreteControlChange))]
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    internal Move(global::System.ValueTuple<global::Vallavan.Syntax.Positioning, global::Vallavan.Syntax.Identifier, global::Microsoft.FSharp.Collections.FSharpList<global::Vallavan.Syntax.Identifier>> item) {
      this.item = item;
    }

    /// <summary>
    /// Public read of the payload; the Field mapping (case 2, field 0) ties it to F# pattern
    /// matching.
    /// </summary>
    [global::Microsoft.FSharp.Core.CompilationMappingAttribute(global::Microsoft.FSharp.Core.SourceConstructFlags.Field, 2, 0)]
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public global::System.ValueTuple<global::Vallavan.Syntax.Positioning, global::Vallavan.Syntax.Identifier, global::Microsoft.FSharp.Collections.FSharpList<global::Vallavan.Syntax.Identifier>> Item {
      [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
      get {
        return this.item;
      }
    }
  }

  /// <summary>
  /// Named by DebuggerTypeProxy on Add, so the debugger's expanded view shows Item instead of the
  /// hidden field.
  /// </summary>
  [global::System.Runtime.CompilerServices.SpecialName]
  internal class AddDebugView {
    /// <summary>
    /// The wrapped case, hidden so that only Item appears in the proxy view.
    /// </summary>
    [global::System.Diagnostics.DebuggerBrowsableAttribute(global::System.Diagnostics.DebuggerBrowsableState.Never)]
    internal global::Vallavan.Syntax.ConcreteControlChange.Add _obj;

    /// <summary>
    /// The debugger calls this with the Add instance being inspected.
    /// </summary>
    [global::System.Diagnostics.CodeAnalysis.DynamicDependency(global::System.Diagnostics.CodeAnalysis.DynamicallyAccessedMemberTypes.PublicFields | global::System.Diagnostics.CodeAnalysis.DynamicallyAccessedMemberTypes.NonPublicFields | global::System.Diagnostics.CodeAnalysis.DynamicallyAccessedMemberTypes.PublicProperties | global::System.Diagnostics.CodeAnalysis.DynamicallyAccessedMemberTypes.NonPublicProperties, typeof(global::Vallavan.Syntax.ConcreteControlChange))]
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public AddDebugView(global::Vallavan.Syntax.ConcreteControlChange.Add obj) {
      this._obj = obj;
    }

    /// <summary>
    /// Reads the case's internal field directly rather than going through Add.Item; both give the
    /// same tuple.
    /// </summary>
    [global::Microsoft.FSharp.Core.CompilationMappingAttribute(global::Microsoft.FSharp.Core.SourceConstructFlags.Field, 0, 0)]
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public global::System.ValueTuple<global::Vallavan.Syntax.Positioning, global::Vallavan.Syntax.Identifier, global::Vallavan.Syntax.PageControl> Item {
      [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
      get {
        return this._obj.item;
      }
    }
  }

  /// <summary>
  /// Proxy named by DebuggerTypeProxy on Modify, giving the expanded view a single Item entry.
  /// </summary>
  [global::System.Runtime.CompilerServices.SpecialName]
  internal class ModifyDebugView {
    /// <summary>
    /// The wrapped Modify instance, hidden from the proxy view.
    /// </summary>
    [global::System.Diagnostics.DebuggerBrowsableAttribute(global::System.Diagnostics.DebuggerBrowsableState.Never)]
    internal global::Vallavan.Syntax.ConcreteControlChange.Modify _obj;

    /// <summary>
    /// The debugger calls this with the Modify instance being inspected.
    /// </summary>
    [global::System.Diagnostics.CodeAnalysis.DynamicDependency(global::System.Diagnostics.CodeAnalysis.DynamicallyAccessedMemberTypes.PublicFields | global::System.Diagnostics.CodeAnalysis.DynamicallyAccessedMemberTypes.NonPublicFields | global::System.Diagnostics.CodeAnalysis.DynamicallyAccessedMemberTypes.PublicProperties | global::System.Diagnostics.CodeAnalysis.DynamicallyAccessedMemberTypes.NonPublicProperties, typeof(global::Vallavan.Syntax.ConcreteControlChange))]
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public ModifyDebugView(global::Vallavan.Syntax.ConcreteControlChange.Modify obj) {
      this._obj = obj;
    }

    /// <summary>
    /// Exposes the Identifier and Property pair of the wrapped case.
    /// </summary>
    [global::Microsoft.FSharp.Core.CompilationMappingAttribute(global::Microsoft.FSharp.Core.SourceConstructFlags.Field, 1, 0)]
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public global::System.ValueTuple<global::Vallavan.Syntax.Identifier, global::Vallavan.Syntax.Property> Item {
      [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
      get {
        return this._obj.item;
      }
    }
  }

  /// <summary>
  /// Proxy named by DebuggerTypeProxy on Move, giving the expanded view a single Item entry.
  /// </summary>
  [global::System.Runtime.CompilerServices.SpecialName]
  internal class MoveDebugView {
    /// <summary>
    /// The wrapped Move instance, hidden from the proxy view.
    /// </summary>
    [global::System.Diagnostics.DebuggerBrowsableAttribute(global::System.Diagnostics.DebuggerBrowsableState.Never)]
    internal global::Vallavan.Syntax.ConcreteControlChange.Move _obj;

    /// <summary>
    /// The debugger calls this with the Move instance being inspected.
    /// </summary>
    [global::System.Diagnostics.CodeAnalysis.DynamicDependency(global::System.Diagnostics.CodeAnalysis.DynamicallyAccessedMemberTypes.PublicFields | global::System.Diagnostics.CodeAnalysis.DynamicallyAccessedMemberTypes.NonPublicFields | global::System.Diagnostics.CodeAnalysis.DynamicallyAccessedMemberTypes.PublicProperties | global::System.Diagnostics.CodeAnalysis.DynamicallyAccessedMemberTypes.NonPublicProperties, typeof(global::Vallavan.Syntax.ConcreteControlChange))]
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public MoveDebugView(global::Vallavan.Syntax.ConcreteControlChange.Move obj) {
      this._obj = obj;
    }

    /// <summary>
    /// Exposes the Positioning, Identifier and list tuple of the wrapped case.
    /// </summary>
    [global::Microsoft.FSharp.Core.CompilationMappingAttribute(global::Microsoft.FSharp.Core.SourceConstructFlags.Field, 2, 0)]
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public global::System.ValueTuple<global::Vallavan.Syntax.Positioning, global::Vallavan.Syntax.Identifier, global::Microsoft.FSharp.Collections.FSharpList<global::Vallavan.Syntax.Identifier>> Item {
      [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
      get {
        return this._obj.item;
      }
    }
  }
}
