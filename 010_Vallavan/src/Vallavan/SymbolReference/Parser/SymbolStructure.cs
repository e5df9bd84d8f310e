/*
 * Represents one parsed symbol-structure entry as a closed set of three cases: Object wraps a
 * SymbolReferenceObject, InternalsVisibleTo keeps the raw JsonElement, and Metadata wraps a
 * SymbolMetadata. Callers build cases through the NewX factories and branch on the IsX properties
 * or on Tag, whose values 0, 1 and 2 match the case indices in the mapping attributes.
 * TryObjectReference is the one derived view; it turns an Object case that carries a reference
 * into an ObjectReference. The nested debug-view classes show the debugger each case's single
 * Item.
 */
using System;
using System.Diagnostics;
using System.Text.Json;
using Microsoft.FSharp.Core;
using Vallavan.Syntax;

namespace Vallavan.SymbolReference.Parser;

[Serializable]
[DebuggerDisplay("{__DebugDisplay(),nq}")]
[CompilationMapping(SourceConstructFlags.SumType)]
public abstract class SymbolStructure {
#pragma warning disable CS8618
  /// <summary>
  /// Internal, so cases can only be derived inside this assembly. Tag treats any subtype that is
  /// neither Metadata nor InternalsVisibleTo as 0.
  /// </summary>
  internal SymbolStructure () {}
#pragma warning restore CS8618
  [CompilationMapping(SourceConstructFlags.UnionCase, 0)]
  public static SymbolStructure NewObject(SymbolReferenceObject item) {
      return new SymbolStructure.Object(item);
  }
  [DebuggerBrowsable(DebuggerBrowsableState.Never)]
  public bool IsObject {
    [DebuggerNonUserCode]
    get {
      return this is SymbolStructure.Object;
    }
  }
  [CompilationMapping(SourceConstructFlags.UnionCase, 1)]
  public static SymbolStructure NewInternalsVisibleTo(JsonElement item) {
      return new SymbolStructure.InternalsVisibleTo(item);
  }
  [DebuggerBrowsable(DebuggerBrowsableState.Never)]
  public bool IsInternalsVisibleTo {
    [DebuggerNonUserCode]
    get {
      return this is SymbolStructure.InternalsVisibleTo;
    }
  }
  [CompilationMapping(SourceConstructFlags.UnionCase, 2)]
  public static SymbolStructure NewMetadata(SymbolMetadata item) {
      return new SymbolStructure.Metadata(item);
  }
  [DebuggerBrowsable(DebuggerBrowsableState.Never)]
  public bool IsMetadata {
    [DebuggerNonUserCode]
    get {
      return this is SymbolStructure.Metadata;
    }
  }
  [DebuggerBrowsable(DebuggerBrowsableState.Never)]
  public int Tag {
    [DebuggerNonUserCode]
    get {
      // Tests Metadata and InternalsVisibleTo explicitly and falls through to 0, so an Object
      // instance gets 0 without a test of its own.
      return this is SymbolStructure.Metadata ? 2 :
        this is SymbolStructure.InternalsVisibleTo ? 1 :
        0;
    }
  }
  [DebuggerNonUserCode]
  internal object __DebugDisplay() {
    // Supplies the text shown by the DebuggerDisplay attributes on the base and case types. It
    // uses the same structured formatter as ToString, but with a different format string.
    return ExtraTopLevelOperators.PrintFormatToString(
      new PrintfFormat<
        FSharpFunc<SymbolStructure,string>,
        Unit,
        string,
        string,
        string>(
          "%+0.8A"
      )
    ).Invoke(this);
  }
  public override string ToString() {
    return ExtraTopLevelOperators.PrintFormatToString(
      new PrintfFormat<
        FSharpFunc<SymbolStructure,string>,
        Unit,
        string,
        string,
        SymbolStructure>(
          "%+A"
      )
    ).Invoke(this);
  }
  public FSharpValueOption<ObjectReference> TryObjectReference {
    get {
      // Only the Object case can yield a reference. InternalsVisibleTo and Metadata fall to the
      // else branch and return ValueNone.
      if (this.IsObject) {
        var obj = (SymbolStructure.Object) this;
        var symRef = obj.item;
        // A ReferenceOption tag of 0 returns ValueNone before Item is read, so Item is only
        // accessed when the tag is not 0.
        if (symRef.ReferenceOption.Tag == 0) {
            return FSharpValueOption<ObjectReference>.ValueNone;
        }
        var reference = symRef.ReferenceOption.Item;

        // Pairs the entry's ObjectKind with the stored reference through the helper call. An
        // Object whose option tag is not 0 therefore always yields ValueSome.
        return FSharpValueOption<ObjectReference>.NewValueSome(
            ObjectReferenceExtensions.__na7fd25e7791f63f07bfcc480(symRef.ObjectKind, reference));
      }
      else {
        return FSharpValueOption<ObjectReference>.ValueNone;
      }
    }
  }
  [Serializable]
  [DebuggerTypeProxy(typeof(SymbolStructure.ObjectDebugView))]
  [DebuggerDisplay("{__DebugDisplay(),nq}")]
  public class Object : SymbolStructure {
    [DebuggerBrowsable(DebuggerBrowsableState.Never)]
    internal readonly SymbolReferenceObject item;
    [DebuggerNonUserCode]
    internal Object(SymbolReferenceObject item) {
        this.item = item;
    }
    [CompilationMapping(SourceConstructFlags.Field, 0, 0)]
    public SymbolReferenceObject Item {
      [DebuggerNonUserCode]
      get {
        return this.item;
      }
    }
  }
  [Serializable]
  [DebuggerTypeProxy(typeof(SymbolStructure.InternalsVisibleToDebugView))]
  [DebuggerDisplay("{__DebugDisplay(),nq}")]
  public class InternalsVisibleTo : SymbolStructure {
    [DebuggerBrowsable(DebuggerBrowsableState.Never)]
    internal readonly JsonElement item;
    [DebuggerNonUserCode]
    internal InternalsVisibleTo(JsonElement item) {
        this.item = item;
    }
    [CompilationMapping(SourceConstructFlags.Field, 1, 0)]
    public JsonElement Item {
      [DebuggerNonUserCode]
      get {
        return this.item;
      }
    }
  }
  [Serializable]
  [DebuggerTypeProxy(typeof(SymbolStructure.MetadataDebugView))]
  [DebuggerDisplay("{__DebugDisplay(),nq}")]
  public class Metadata : SymbolStructure {
    [DebuggerBrowsable(DebuggerBrowsableState.Never)]
    internal readonly SymbolMetadata item;
    [DebuggerNonUserCode]
    internal Metadata(SymbolMetadata item) {
        this.item = item;
    }
    [CompilationMapping(SourceConstructFlags.Field, 2, 0)]
    public SymbolMetadata Item {
      [DebuggerNonUserCode]
      get {
        return this.item;
      }
    }
  }
  /// <summary>
  /// Named by DebuggerTypeProxy on Object. The debugger shows this proxy's Item in place of the
  /// hidden item field.
  /// </summary>
  internal class ObjectDebugView {
    [DebuggerBrowsable(DebuggerBrowsableState.Never)]
    internal SymbolStructure.Object _obj;
    [DebuggerNonUserCode]
    public ObjectDebugView(SymbolStructure.Object obj) {
      _obj = obj;
    }
    public SymbolReferenceObject Item {
      [DebuggerNonUserCode]
      get {
        return _obj.item;
      }
    }
  }
  internal class InternalsVisibleToDebugView {
    [DebuggerBrowsable(DebuggerBrowsableState.Never)]
    internal SymbolStructure.InternalsVisibleTo _obj;
    [DebuggerNonUserCode]
    public InternalsVisibleToDebugView(SymbolStructure.InternalsVisibleTo obj) {
      _obj = obj;
    }
    public JsonElement Item {
      [DebuggerNonUserCode]
      get {
        return _obj.item;
      }
    }
  }
  internal class MetadataDebugView {
    [DebuggerBrowsable(DebuggerBrowsableState.Never)]
    internal SymbolStructure.Metadata _obj;
    [DebuggerNonUserCode]
    public MetadataDebugView(SymbolStructure.Metadata obj) {
      _obj = obj;
    }
    public SymbolMetadata Item {
      [DebuggerNonUserCode]
      get {
        return _obj.item;
      }
    }
  }
}
