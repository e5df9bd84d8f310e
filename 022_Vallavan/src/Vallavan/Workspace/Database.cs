/*
 * Defines the values that tie workspace objects to the module Guid they belong to. ModuleItem
 * pairs any value with a module id and gives the pair structural equality, ordering and hashing,
 * module first. QualifiedObjectReference always carries a module, while QualifiableObjectReference
 * carries an optional one; neither overrides Equals or GetHashCode, so hashed lookups on them go
 * through the two EqualityComparer classes, which compare modules themselves and delegate the
 * ObjectReference part to a supplied comparer. Unqualified drops the module from either form,
 * including inside F# options, and ObjectNotFoundException carries a QualifiableObjectReference
 * with its message.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Collections.Immutable;
using System.Diagnostics;
using System.Diagnostics.CodeAnalysis;
using Microsoft.FSharp.Core;
using Vallavan.Syntax;

namespace Vallavan.Workspace {
  ///<summary>
  ///  A pair of module Guid and thing.
  ///  Used to avoid repeating module arguments, and other structures that correlate
  ///  Guids to other things.
  ///</summary>
  [Serializable]
  [Struct]
  [CompilationMapping(SourceConstructFlags.RecordType)]
  [DebuggerDisplay("{ModuleId}")]
  public readonly struct ModuleItem<TValue> : IEquatable<ModuleItem<TValue>>, IStructuralEquatable, IComparable<ModuleItem<TValue>>, IComparable, IStructuralComparable
  {
    /// <summary>
    /// Module half of the pair; it decides ordering before itemValue is looked at.
    /// </summary>
    [DebuggerBrowsable(DebuggerBrowsableState.Never)]
    internal readonly Guid moduleIdentifier;
    [DebuggerBrowsable(DebuggerBrowsableState.Never)]
    internal readonly TValue itemValue;
    /// <summary>
    /// Stores both parts exactly as given, with no validation.
    /// </summary>
    [DynamicDependency(DynamicallyAccessedMemberTypes.PublicFields | DynamicallyAccessedMemberTypes.NonPublicFields | DynamicallyAccessedMemberTypes.PublicProperties | DynamicallyAccessedMemberTypes.NonPublicProperties, typeof(ModuleItem<>))]
    public ModuleItem(Guid moduleId, TValue item) : this() {
      this.moduleIdentifier = moduleId;
      this.itemValue = item;
    }
    [CompilationMapping(SourceConstructFlags.Field, 0)]
    public Guid ModuleId { [DebuggerNonUserCode] get => moduleIdentifier; }
    [CompilationMapping(SourceConstructFlags.Field, 1)]
    public TValue Item { [DebuggerNonUserCode] get => itemValue; }
    /// <summary>
    /// The %+A format prints the record with its field names.
    /// </summary>
    public override string ToString() => ExtraTopLevelOperators.PrintFormatToString(new PrintfFormat<FSharpFunc<ModuleItem<TValue>, string>, Unit, string, string, ModuleItem<TValue>>("%+A")).Invoke(this);
    public int CompareTo(ModuleItem<TValue> obj) {
      // Orders by module first, so all items of one module sort together; items are compared only
      // when the Guids tie.
      int num = LanguagePrimitives.HashCompare.GenericComparisonWithComparerIntrinsic<Guid>(LanguagePrimitives.GenericComparer, ModuleId, obj.ModuleId);
      if (num < 0) {
        return num;
      } else if (num > 0) {
        return num;
      } else {
        // Ties on the module fall through to comparing the items with the default generic
        // comparer.
        IComparer genericComparer = LanguagePrimitives.GenericComparer;
        TValue item = Item;
        TValue item2 = obj.Item;
        return LanguagePrimitives.HashCompare.GenericComparisonWithComparerIntrinsic<TValue>(genericComparer, item, item2);
      }
    }
    /// <summary>
    /// Unboxes before comparing, so null or any object that is not a ModuleItem&lt;TValue&gt;
    /// throws on the cast.
    /// </summary>
    public int CompareTo(object obj) => CompareTo((ModuleItem<TValue>)obj);
    /// <summary>
    /// Same order as CompareTo(ModuleItem) but both the Guid and item comparisons use the supplied
    /// comparer; the cast throws on null or a mismatched type.
    /// </summary>
    public int CompareTo(object obj, IComparer comp) {
      ModuleItem<TValue> moduleItem = (ModuleItem<TValue>)obj;
      int num = LanguagePrimitives.HashCompare.GenericComparisonWithComparerIntrinsic<Guid>(comp, ModuleId, moduleItem.ModuleId);
      if (num < 0) {
        return num;
      } else if (num > 0) {
        return num;
      } else {
        TValue item = Item;
        TValue item2 = moduleItem.Item;
        return LanguagePrimitives.HashCompare.GenericComparisonWithComparerIntrinsic<TValue>(comp, item, item2);
      }
    }
    public int GetHashCode(IEqualityComparer comp) {
      // Mixes the item first, then the module: each step adds a fixed constant, the part's hash
      // and the previous value shifted left 6 plus shifted right 2. Starting from 0 the shift
      // terms vanish, so num2 is just the constant plus the item hash.
      int num = 0;
      TValue item = Item;
      int num2 = -1640531527 + (LanguagePrimitives.HashCompare.GenericHashWithComparerIntrinsic<TValue>(comp, item) + ((num << 6) + (num >> 2)));
      Guid moduleId = ModuleId;
      // The module hash is folded over num2 the same way, so which part holds a given hash changes
      // the result.
      return -1640531527 + (LanguagePrimitives.HashCompare.GenericHashWithComparerIntrinsic<Guid>(comp, moduleId) + ((num2 << 6) + (num2 >> 2)));
    }
    public override int GetHashCode() => GetHashCode(LanguagePrimitives.GenericEqualityComparer);
    public bool Equals(ModuleItem<TValue> obj, IEqualityComparer comp) {
      // Short-circuits: the items are compared only after the Guids match under comp.
      if (LanguagePrimitives.HashCompare.GenericEqualityWithComparerIntrinsic<Guid>(comp, ModuleId, obj.ModuleId)) {
        TValue item = Item;
        TValue item2 = obj.Item;
        return LanguagePrimitives.HashCompare.GenericEqualityWithComparerIntrinsic<TValue>(comp, item, item2);
      }
      return false;
    }
    public bool Equals(object obj, IEqualityComparer comp) {
      // Null or any other type is reported unequal instead of throwing.
      if (obj is ModuleItem<TValue>) {
        ModuleItem<TValue> obj2 = (ModuleItem<TValue>)obj;
        return Equals(obj2, comp);
      }
      return false;
    }
    public bool Equals(ModuleItem<TValue> obj) {
      // Uses F#'s equivalence-relation equality for both parts rather than a supplied comparer.
      if (LanguagePrimitives.HashCompare.GenericEqualityERIntrinsic<Guid>(ModuleId, obj.ModuleId)) {
        TValue item = Item;
        TValue item2 = obj.Item;
        return LanguagePrimitives.HashCompare.GenericEqualityERIntrinsic<TValue>(item, item2);
      }
      return false;
    }
    public override bool Equals(object obj) {
      if (obj is ModuleItem<TValue>) {
        return Equals((ModuleItem<TValue>)obj);
      }
      return false;
    }
  }
  ///<summary>
  /// An object together with its module guid.
  /// Used to create "canonical" object references so that two references that resolve to
  /// the same objects will also be ==
  ///</summary>
  [Serializable]
  [NoEquality]
  [NoComparison]
  [DebuggerDisplay("{DebuggerDisplay}")]
  [CompilationMapping(SourceConstructFlags.RecordType)]
  public sealed class QualifiedObjectReference {
    /// <summary>
    /// Always set, unlike the optional module of QualifiableObjectReference; since the class has no
    /// Equals override, == and Equals compare object identity, and content comparison needs
    /// QualifiedObjectReferenceEqualityComparer.
    /// </summary>
    [DebuggerBrowsable(DebuggerBrowsableState.Never)]
    internal Guid moduleGuid;
    [DebuggerBrowsable(DebuggerBrowsableState.Never)]
    internal ObjectReference objectReference;
    [DynamicDependency(DynamicallyAccessedMemberTypes.PublicFields | DynamicallyAccessedMemberTypes.NonPublicFields | DynamicallyAccessedMemberTypes.PublicProperties | DynamicallyAccessedMemberTypes.NonPublicProperties, typeof(QualifiedObjectReference))]
    public QualifiedObjectReference(Guid module, ObjectReference @object) {
      this.moduleGuid = module;
      this.objectReference = @object;
    }
    [CompilationMapping(SourceConstructFlags.Field, 0)]
    public Guid Module { [DebuggerNonUserCode] get => moduleGuid; }
    [CompilationMapping(SourceConstructFlags.Field, 1)]
    public ObjectReference Object { [DebuggerNonUserCode] get => objectReference; }
    public override string ToString() => ExtraTopLevelOperators.PrintFormatToString(new PrintfFormat<FSharpFunc<QualifiedObjectReference, string>, Unit, string, string, QualifiedObjectReference>("%+A")).Invoke(this);
    /// <summary>
    /// Shows the object's own debugger text followed by " in " and the module Guid.
    /// </summary>
    public string DebuggerDisplay => PrintfModule.PrintFormatToStringThen<string>(new PrintfFormat<string, Unit, string, string, Tuple<string, Guid>>("%P() in %P()", new object[] {
Object.DebuggerDisplay,
Module
    }, null));
    public string FormatQuoted {
      get {
        ref readonly ObjectReference objectRef = ref objectReference;
        // Joins the QualifyObject text and the DisplayReference text of the reference with a
        // single space.
        string object2 = Vallavan.Syntax.ObjectReferenceExtensions.QualifyObject(objectRef) + " " + Vallavan.Syntax.ReferenceExtensions.DisplayReference(objectRef.Reference);
        // Appends the module Guid in parentheses after the quoted text.
        return PrintfModule.PrintFormatToStringThen<string>(new PrintfFormat<string, Unit, string, string, Tuple<string, Guid>>("%s%P() (%A%P())", new object[] {
object2,
Module
        }, new Type[1] {
typeof(Guid)
        }));
      }
    }
    /// <summary>
    /// Qualifies the item's name reference with its module id.
    /// </summary>
    public static QualifiedObjectReference OfModuleItem(ModuleItem<AlObject> mi) => new QualifiedObjectReference(mi.ModuleId, mi.Item.NameReference);
  }
  ///<summary>
  /// An object together with an optional module guid used to qualify it.
  /// </summary>
  [Serializable]
  [Struct]
  [NoEquality]
  [NoComparison]
  [DebuggerDisplay("{DebuggerDisplay}")]
  [CompilationMapping(SourceConstructFlags.RecordType)]
  public readonly struct QualifiableObjectReference {
    /// <summary>
    /// ValueNone marks a reference not tied to any module; both display properties then show the
    /// object alone.
    /// </summary>
    [DebuggerBrowsable(DebuggerBrowsableState.Never)]
    internal readonly FSharpValueOption<Guid> optionalModule;
    [DebuggerBrowsable(DebuggerBrowsableState.Never)]
    internal readonly ObjectReference objectReference;
    [DynamicDependency(DynamicallyAccessedMemberTypes.PublicFields | DynamicallyAccessedMemberTypes.NonPublicFields | DynamicallyAccessedMemberTypes.PublicProperties | DynamicallyAccessedMemberTypes.NonPublicProperties, typeof(QualifiableObjectReference))]
    public QualifiableObjectReference(FSharpValueOption<Guid> module, ObjectReference @object)
    {
      this.optionalModule = module;
      this.objectReference = @object;
    }
    [CompilationMapping(SourceConstructFlags.Field, 0)]
    public FSharpValueOption<Guid> Module { [DebuggerNonUserCode] get => optionalModule; }
    [CompilationMapping(SourceConstructFlags.Field, 1)]
    public ObjectReference Object { [DebuggerNonUserCode] get => objectReference; }
    public override string ToString() => ExtraTopLevelOperators.PrintFormatToString(new PrintfFormat<FSharpFunc<QualifiableObjectReference, string>, Unit, string, string, QualifiableObjectReference>("%+A")).Invoke(this);
    public string DebuggerDisplay {
      get {
        FSharpValueOption<Guid> module = optionalModule;
        // Without a module, the object's debugger text is returned unchanged, with no " in "
        // suffix.
        if (!module.IsValueSome) {
          return objectReference.DebuggerDisplay;
        }
        Guid moduleId = module.Item;
        return PrintfModule.PrintFormatToStringThen<string>(new PrintfFormat<string, Unit, string, string, Tuple<string, Guid>>("%P() in %P()", new object[] {
objectReference.DebuggerDisplay,
moduleId
        }, null));
      }
    }
    public string FormatQuoted {
      get {
        FSharpValueOption<Guid> module = optionalModule;
        ref readonly ObjectReference objectRef = ref objectReference;
        string quoted = Vallavan.Syntax.ObjectReferenceExtensions.QualifyObject(objectRef) + " " + Vallavan.Syntax.ReferenceExtensions.DisplayReference(objectRef.Reference);
        // An unqualified reference prints just the quoted object, with no parenthesized Guid.
        if (!module.IsValueSome) {
          return quoted;
        }
        Guid moduleId = module.Item;
        return PrintfModule.PrintFormatToStringThen<string>(new PrintfFormat<string, Unit, string, string, Tuple<string, Guid>>("%s%P() (%A%P())", new object[] {
quoted,
moduleId
        }, new Type[1] {
typeof(Guid)
        }));
      }
    }
  }
  /// <summary>
  /// Two references are equal when their objects match under objectRefEqComparer and their modules
  /// match, where an absent module equals only another absent module.
  /// </summary>
  [Serializable]
  [CompilationMapping(SourceConstructFlags.ObjectType)]
  [Sealed]
  public sealed class QualifiableObjectReferenceEqualityComparer : EqualityComparer<QualifiableObjectReference> {
    /// <summary>
    /// Must be set before Equals or GetHashCode runs; it decides object equality and supplies the
    /// object part of the hash.
    /// </summary>
    internal IEqualityComparer<ObjectReference> objectRefEqComparer;
    public override bool Equals(QualifiableObjectReference node1, QualifiableObjectReference node2)
    {
      // Objects are checked first; the module options are examined only once the objects match.
      if (this.objectRefEqComparer.Equals(node1.Object, node2.Object)) {
        FSharpValueOption<Guid> module = node1.Module;
        FSharpValueOption<Guid> module2 = node2.Module;
        // Both absent gives true; node1 absent with node2 present gives false.
        if (!module.IsValueSome) {
          return !module2.IsValueSome;
        } else if (!module2.IsValueSome) {
          // node1 has a module but node2 does not.
          return false;
        } else {
          // Both present: plain Guid equality decides.
          Guid item = module2.Item;
          Guid item2 = module.Item;
          Guid g = item2;
          return g.Equals(item);
        }
      }
      return false;
    }
    /// <summary>
    /// Combines the module option with the object hash, so pairs that Equals accepts, including two
    /// with no module, hash alike.
    /// </summary>
    public override int GetHashCode(QualifiableObjectReference node) => HashCode.Combine<FSharpValueOption<Guid>, int>(node.Module, this.objectRefEqComparer.GetHashCode(node.Object));
  }
  /// <summary>
  /// Unlike the qualifiable comparer, the module is always present and is checked before the
  /// object.
  /// </summary>
  [Serializable]
  [CompilationMapping(SourceConstructFlags.ObjectType)]
  [Sealed]
  public sealed class QualifiedObjectReferenceEqualityComparer : EqualityComparer<QualifiedObjectReference> {
    internal IEqualityComparer<ObjectReference> objectRefEqComparer;
    /// <summary>
    /// The supplied comparer decides object equality and provides the object part of the hash.
    /// </summary>
    public QualifiedObjectReferenceEqualityComparer(IEqualityComparer<ObjectReference> objectRefEqComparer) => this.objectRefEqComparer = objectRefEqComparer;
    public override bool Equals(QualifiedObjectReference node1, QualifiedObjectReference node2)
    {
      Guid module = node1.Module;
      Guid module2 = node2.Module;
      Guid g = module;
      // A module mismatch returns false without calling the object comparer.
      if (g.Equals(module2)) {
        return this.objectRefEqComparer.Equals(node1.Object, node2.Object);
      }
      return false;
    }

    /// <summary>Hashes the same parts Equals compares: the module and the object.</summary>
    public override int GetHashCode(QualifiedObjectReference node) => HashCode.Combine<Guid, int>(node.Module, this.objectRefEqComparer.GetHashCode(node.Object));
  }
  /// <summary>
  /// Each overload keeps only the ObjectReference, discarding the module whether it was required or
  /// optional.
  /// </summary>
  [Serializable]
  [CompilationMapping(SourceConstructFlags.ObjectType)]
  [AbstractClass]
  [Sealed]
  public static class Unqualified {
    public static ObjectReference Of(QualifiableObjectReference x) => x.Object;
    public static FSharpOption<ObjectReference> Of(FSharpOption<QualifiableObjectReference> xo) {
      // FSharpOption represents None as null, so a null input is None and maps straight to None.
      if (xo == null) {
        return null;
      } else {
        FSharpOption<QualifiableObjectReference> fSharpOption = xo;
        QualifiableObjectReference value = fSharpOption.Value;
        return FSharpOption<ObjectReference>.Some(value.Object);
      }
    }
    public static FSharpValueOption<ObjectReference> Of(FSharpValueOption<QualifiableObjectReference> xo) {
      // ValueNone maps to ValueNone; otherwise the object is rewrapped in ValueSome.
      if (!xo.IsValueSome) {
        return FSharpValueOption<ObjectReference>.ValueNone;
      } else {
        QualifiableObjectReference item = xo.Item;
        return FSharpValueOption<ObjectReference>.NewValueSome(item.Object);
      }
    }
    /// <summary>
    /// Same mapping as above, for the always-qualified reference type.
    /// </summary>
    public static FSharpValueOption<ObjectReference> Of(FSharpValueOption<QualifiedObjectReference> xo) {
      if (!xo.IsValueSome) {
        return FSharpValueOption<ObjectReference>.ValueNone;
      } else {
        QualifiedObjectReference item = xo.Item;
        return FSharpValueOption<ObjectReference>.NewValueSome(item.Object);
      }
    }
  }
  /// <summary>
  /// Carries the QualifiableObjectReference passed to the constructor alongside the message and
  /// inner exception; ObjectRef returns it as stored.
  /// </summary>
  [Serializable]
  [CompilationMapping(SourceConstructFlags.ObjectType)]
  public class ObjectNotFoundException : Exception {
    internal QualifiableObjectReference qoref;
    public QualifiableObjectReference ObjectRef => qoref;

    public ObjectNotFoundException(string message, QualifiableObjectReference qoref, Exception innerException)
      : base(message, innerException) {
      this.qoref = qoref;
    }
  }
}
