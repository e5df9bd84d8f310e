/*
 * Holds two integers, the spaces per indentation level and the level a builder starts at, as an
 * immutable record with value equality, ordering and hashing. The constructor sets both once and
 * the getters only read them back. Equality, comparison and hashing look only at these two fields,
 * in a fixed order. PrettyTextBuilder pads each line with its level times the indentation value,
 * so the default of 4 and 0 starts unindented and adds four spaces per level.
 */
namespace Vallavan.Basis;

using System;
using System.Collections;
using System.Collections.Generic;
using System.Diagnostics;
using System.Diagnostics.CodeAnalysis;
using Microsoft.FSharp.Core;

/// <summary>
/// Configures options for a <see cref="PrettyTextBuilder" />.
/// </summary>
/// <param name="IndentationLevel">The unit of indentation.</param>
/// <param name="StartLevel">The initial indentation level.</param>
[global::System.Serializable]
[global::Microsoft.FSharp.Core.CompilationMapping(global::Microsoft.FSharp.Core.SourceConstructFlags.RecordType)]
public sealed class PrettyTextBuilderOptions : global::System.IEquatable<PrettyTextBuilderOptions>, global::System.Collections.IStructuralEquatable, global::System.IComparable<PrettyTextBuilderOptions>, global::System.IComparable, global::System.Collections.IStructuralComparable {
  /// <summary>
  /// Stored as given, with no range check; at level 2 with a value of 4, PrettyTextBuilder writes
  /// an 8-space prefix.
  /// </summary>
  [global::System.Diagnostics.DebuggerBrowsableAttribute(global::System.Diagnostics.DebuggerBrowsableState.Never)]
  internal readonly int indentationLevelValue;
  /// <summary>
  /// Added to the builder's initial level of 0 through updateLevel, so a value of 1 indents even
  /// the first lines.
  /// </summary>
  [global::System.Diagnostics.DebuggerBrowsableAttribute(global::System.Diagnostics.DebuggerBrowsableState.Never)]
  internal readonly int startLevelValue;

  [global::Microsoft.FSharp.Core.CompilationMapping(global::Microsoft.FSharp.Core.SourceConstructFlags.Field, 0)]
  public int IndentationLevel {
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
    get {
      return this.indentationLevelValue;
    }
  }

  [global::Microsoft.FSharp.Core.CompilationMapping(global::Microsoft.FSharp.Core.SourceConstructFlags.Field, 1)]
  public int StartLevel {
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
    get {
      return this.startLevelValue;
    }
  }

  [global::System.Diagnostics.CodeAnalysis.DynamicDependency(global::System.Diagnostics.CodeAnalysis.DynamicallyAccessedMemberTypes.PublicFields | global::System.Diagnostics.CodeAnalysis.DynamicallyAccessedMemberTypes.NonPublicFields | global::System.Diagnostics.CodeAnalysis.DynamicallyAccessedMemberTypes.PublicProperties | global::System.Diagnostics.CodeAnalysis.DynamicallyAccessedMemberTypes.NonPublicProperties, typeof(PrettyTextBuilderOptions))]
  public PrettyTextBuilderOptions(int indentationLevel, int startLevel) {
    this.indentationLevelValue = indentationLevel;
    this.startLevelValue = startLevel;
  }

  /// <summary>
  /// Uses the F# %+A structured format, which prints the record's fields by name.
  /// </summary>
  public override string ToString() {
    return ExtraTopLevelOperators.PrintFormatToString<FSharpFunc<PrettyTextBuilderOptions, string>>(new PrintfFormat<global::Microsoft.FSharp.Core.FSharpFunc<PrettyTextBuilderOptions, string>, global::Microsoft.FSharp.Core.Unit, string, string, PrettyTextBuilderOptions>("%+A")).Invoke(this);
  }

  /// <summary>
  /// Orders by indentation value first and by start level only on a tie; for example (4, 0) against
  /// (2, 5) gives a positive result from 4 versus 2 alone. A null argument sorts before any
  /// instance.
  /// </summary>
  public int CompareTo(PrettyTextBuilderOptions obj) {
    if (this == null) {
      return obj == null ? 0 : -1;
    }
    if (obj == null) {
      return 1;
    }
    int r = this.indentationLevelValue.CompareTo(obj.indentationLevelValue);
    if (r != 0) {
      return r;
    }
    return this.startLevelValue.CompareTo(obj.startLevelValue);
  }

  /// <summary>
  /// A non-null object of another type throws InvalidCastException on the cast, while null becomes
  /// a null options value and compares as 1.
  /// </summary>
  public int CompareTo(object obj) {
    var y = (PrettyTextBuilderOptions)obj;
    return this.CompareTo(y);
  }

  /// <summary>
  /// Same ordering as the typed CompareTo; the comparer argument is never consulted.
  /// </summary>
  public int CompareTo(object obj, global::System.Collections.IComparer comp) {
    var y = (PrettyTextBuilderOptions)obj;
    if (this == null) {
      return y == null ? 0 : -1;
    }
    if (y == null) {
      return 1;
    }
    int r = this.indentationLevelValue.CompareTo(y.indentationLevelValue);
    if (r != 0) {
      return r;
    }
    return this.startLevelValue.CompareTo(y.startLevelValue);
  }

  /// <summary>
  /// Mixes start level first, then indentation, into a running hash using shifts of the previous
  /// value plus a fixed constant; the comparer is ignored, so options with equal fields always hash
  /// alike.
  /// </summary>
  public int GetHashCode(global::System.Collections.IEqualityComparer comp) {
    if (this == null) {
      return 0;
    }
    int hash = 0;
    hash = -1640531527 + (this.startLevelValue + ((hash << 6) + (hash >> 2)));
    hash = -1640531527 + (this.indentationLevelValue + ((hash << 6) + (hash >> 2)));
    return hash;
  }

  public sealed override int GetHashCode() {
    return this.GetHashCode(LanguagePrimitives.GenericEqualityComparer);
  }

  /// <summary>
  /// True exactly when both fields match; the comparer plays no part.
  /// </summary>
  public bool Equals(PrettyTextBuilderOptions obj, global::System.Collections.IEqualityComparer comp) {
    return this == null ? obj == null : !(obj == null) && this.indentationLevelValue == obj.indentationLevelValue && this.startLevelValue == obj.startLevelValue;
  }

  /// <summary>
  /// Any object that is not options, null included, gives false.
  /// </summary>
  public bool Equals(object obj, global::System.Collections.IEqualityComparer comp) {
    var that = this;
    if (obj is PrettyTextBuilderOptions v) {
      return that.Equals(v, comp);
    }
    return false;
  }

  /// <summary>
  /// The recommended options for most use cases. Equivalent to:
  /// <code><![CDATA[
  /// { IndentationLevel = 4 ; StartLevel = 0 }
  /// ]]></code>
  /// </summary>
  public static PrettyTextBuilderOptions Default {
    // A new instance is built on each read, so callers never share one object, though all of them
    // compare equal.
    get {
      return new PrettyTextBuilderOptions(4, 0);
    }
  }

  public bool Equals(PrettyTextBuilderOptions obj) {
    return this == null ? obj == null : !(obj == null) && this.indentationLevelValue == obj.indentationLevelValue && this.startLevelValue == obj.startLevelValue;
  }

  public sealed override bool Equals(object obj) {
    if (obj is PrettyTextBuilderOptions v) {
      return this.Equals(v);
    }
    return false;
  }
}
