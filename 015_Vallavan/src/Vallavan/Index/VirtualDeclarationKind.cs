/*
 * Defines a closed set of four kinds of virtual declaration, each wrapping one value: a database
 * trigger event, a page trigger event, a known control area or a known action area. Callers build
 * values through the static New* methods. Each one creates one of four nested subclasses, whose
 * constructor stamps a fixed tag from 0 to 3 into the shared _tag field. Equality and hashing
 * switch on that tag and then compare or hash the wrapped item, while ordering is handed to
 * comparers in GraphTraversal.VirtualDeclarationComparers. Text output and debugger views go
 * through F# core formatting and the per-case proxy classes.
 */
using System;
using System.Collections;
using System.Collections.Concurrent;
using System.Collections.Immutable;
using System.Collections.Generic;
using System.Diagnostics;
using System.Diagnostics.CodeAnalysis;
using System.Runtime.CompilerServices;
using System.Runtime.InteropServices;
using Microsoft.FSharp.Core;
using static Microsoft.FSharp.Core.LanguagePrimitives;
using static Microsoft.FSharp.Core.OptimizedClosures;
using static Microsoft.FSharp.Core.ExtraTopLevelOperators;
using static Microsoft.FSharp.Collections.ListModule;

namespace Vallavan.Index
{
  /// <summary>Discriminated union type: <c>VirtualDeclarationKind</c></summary>
  [Serializable]
  [StructLayout(LayoutKind.Auto, CharSet=CharSet.Auto)]
  [CompilationMapping(SourceConstructFlags.SumType)]
  [DebuggerDisplay("{__DebugDisplay(),nq}")]
  [RequireQualifiedAccess]
  public abstract class VirtualDeclarationKind:
    IEquatable<VirtualDeclarationKind>,
    IStructuralEquatable,
    IComparable<VirtualDeclarationKind>,
    System.IComparable,
    IStructuralComparable
  {
    #nullable disable

    /// <summary>
    /// Case number fixed at construction: 0 database trigger event, 1 page trigger event, 2 control
    /// area, 3 action area. Equals compares it before anything else, so two values of different
    /// cases are never equal, whatever their items hold.
    /// </summary>
    [DebuggerBrowsable(DebuggerBrowsableState.Never)]
    internal readonly int _tag;

    /// <summary>
    /// Internal, so code outside the assembly can obtain instances only through the New* factories.
    /// The DynamicDependency attribute keeps the listed members and nested types of this class when
    /// the assembly is trimmed.
    /// </summary>
    [DynamicDependency(DynamicallyAccessedMemberTypes.PublicFields
      | DynamicallyAccessedMemberTypes.NonPublicFields
      | DynamicallyAccessedMemberTypes.PublicNestedTypes
      | DynamicallyAccessedMemberTypes.NonPublicNestedTypes
      | DynamicallyAccessedMemberTypes.PublicProperties
      | DynamicallyAccessedMemberTypes.NonPublicProperties, typeof(VirtualDeclarationKind))]
    [DebuggerNonUserCode]
    internal VirtualDeclarationKind (int _tag)
    {
      this._tag = _tag;
    }

    /// <summary>
    /// Each New* factory pairs with an Is* property testing the same tag, and the number in its
    /// UnionCase attribute matches the tag its subclass passes to the base constructor.
    /// </summary>
    [DebuggerNonUserCode]
    [CompilationMapping(SourceConstructFlags.UnionCase, 0)]
    public static VirtualDeclarationKind NewForDatabaseTriggerEvent (DatabaseTriggerEvent item) => 
      new VirtualDeclarationKind.ForDatabaseTriggerEvent(item);
    [DebuggerNonUserCode]
    [DebuggerBrowsable(DebuggerBrowsableState.Never)]
    public bool IsForDatabaseTriggerEvent
    {
      [DebuggerNonUserCode]
      get { return this.Tag == 0; }
    } 

    [DebuggerNonUserCode]
    [CompilationMapping(SourceConstructFlags.UnionCase, 1)]
    public static VirtualDeclarationKind NewForPageTriggerEvent (PageTriggerEvent item) => 
      new VirtualDeclarationKind.ForPageTriggerEvent(item);
    [DebuggerNonUserCode]
    [DebuggerBrowsable(DebuggerBrowsableState.Never)]
    public bool IsForPageTriggerEvent
    {
      [DebuggerNonUserCode]
      get { return this.Tag == 1; }
    } 

    [DebuggerNonUserCode]
    [CompilationMapping(SourceConstructFlags.UnionCase, 2)]
    public static VirtualDeclarationKind NewForControlArea (KnownControlArea item) => 
      new VirtualDeclarationKind.ForControlArea(item);
    [DebuggerNonUserCode]
    [DebuggerBrowsable(DebuggerBrowsableState.Never)]
    public bool IsForControlArea
    {
      [DebuggerNonUserCode]
      get { return this.Tag == 2; }
    } 

    [DebuggerNonUserCode]
    [CompilationMapping(SourceConstructFlags.UnionCase, 3)]
    public static VirtualDeclarationKind NewForActionArea (KnownActionArea item) => 
      new VirtualDeclarationKind.ForActionArea(item);
    [DebuggerNonUserCode]
    [DebuggerBrowsable(DebuggerBrowsableState.Never)]
    public bool IsForActionArea
    {
      [DebuggerNonUserCode]
      get { return this.Tag == 3; }
    } 

    /// <summary>
    /// Read-only view of _tag; every Is* property goes through it, so a case test is a single
    /// integer comparison.
    /// </summary>
    [DebuggerBrowsable(DebuggerBrowsableState.Never)]
    [DebuggerNonUserCode]
    public int Tag {
      [DebuggerNonUserCode]
      get { return _tag; }
    }

    /// <summary>
    /// Called by the DebuggerDisplay attribute on this class and its cases; formats the value with
    /// F# structured %A printing, as ToString does with a similar format string.
    /// </summary>
    [SpecialName]
    [DebuggerNonUserCode]
    internal object __DebugDisplay() => 
      ExtraTopLevelOperators.PrintFormatToString<FSharpFunc<VirtualDeclarationKind, string>>(new PrintfFormat<FSharpFunc<VirtualDeclarationKind, string>, Unit, string, string, string>("%+0.8A")).Invoke(this);

    [DebuggerHidden]
    public override string ToString() => 
      ExtraTopLevelOperators.PrintFormatToString<FSharpFunc<VirtualDeclarationKind, string>>(new PrintfFormat<FSharpFunc<VirtualDeclarationKind, string>, Unit, string, string, VirtualDeclarationKind>("%+A")).Invoke(this);

    /// <summary>
    /// Ordering is not computed here. The call goes to
    /// GraphTraversal.VirtualDeclarationComparers.CompareKinds with a null third argument, so the
    /// rules for ordering cases and items live there, and a null obj is passed on as is.
    /// </summary>
    [DebuggerHidden]
    public int CompareTo (VirtualDeclarationKind obj) {
      return this != null 
        ? global::GraphTraversal.VirtualDeclarationComparers.CompareKinds(this, obj, null)
        : (obj != null ? -1 : 0);
    }

    /// <summary>
    /// Casts obj to VirtualDeclarationKind, so an object of another type throws
    /// InvalidCastException instead of returning a result, while a null obj casts to null and
    /// reaches the typed overload.
    /// </summary>
    [DebuggerHidden]
    public int CompareTo (object obj) {
      return this.CompareTo((VirtualDeclarationKind)obj);
    }

    /// <summary>
    /// Form used through IStructuralComparable: the comparer comp, the untyped obj and its cast
    /// form are all handed to CompareKindsWithComparer.
    /// </summary>
    [DebuggerHidden]
    public int CompareTo (object obj, IComparer comp) {
      var other = (VirtualDeclarationKind)obj;
      return this != null
        ? global::GraphTraversal.VirtualDeclarationComparers.CompareKindsWithComparer(comp, this, obj, other, null)
        : (other != null ? -1 : 0);
    }

    /// <summary>
    /// Mixes the case tag into the item hash, so equal-looking items of different cases usually
    /// hash apart. Each branch starts from res = tag, then computes -1640531527 + (itemHash + (res
    /// &lt;&lt; 6) + (res &gt;&gt; 2)). Example for ForPageTriggerEvent with an item whose byte
    /// value is 5: res = 1, (1 &lt;&lt; 6) + (1 &gt;&gt; 2) = 64, so the hash is -1640531527 + 69 =
    /// -1640531458. For the database case, res = 0 makes the shift term 0, giving -1640531527 plus
    /// the item's byte value.
    /// </summary>
    [DebuggerHidden]
    public int GetHashCode (IEqualityComparer comp) {
      if (this == null) return 0;
      int res;
      switch (this) {
        case ForPageTriggerEvent x:
          res = 1;
          // The trigger event item is hashed by its value narrowed to a byte; items equal under ==
          // always narrow to the same byte, so hashing stays in line with Equals.
          res = -1640531527 + ((byte)x.item + ((res << 6) + (res >> 2)));
          return res;
        case ForControlArea x:
          res = 2;
          // Area items hash through their own GetHashCode(comp), passing the comparer down so
          // nested values follow the same rules as the enclosing value.
          res = -1640531527 + (x.item.GetHashCode(comp) + ((res << 6) + (res >> 2)));
          return res;
        case ForActionArea x:
          res = 3;
          res = -1640531527 + (x.item.GetHashCode(comp) + ((res << 6) + (res >> 2)));
          return res;
        // Tag 0 is the only case left once the three typed patterns fail, so the database trigger
        // event branch sits under default.
        default:
          var db = (ForDatabaseTriggerEvent)this;
          res = 0;
          res = -1640531527 + ((byte)db.item + ((res << 6) + (res >> 2)));
          return res;
      }
    }

    /// <summary>
    /// Sealed and routed through the F# generic equality comparer, so plain hashing gives the same
    /// numbers as the comparer overload used for structural hashing.
    /// </summary>
    [DebuggerHidden]
    public sealed override int GetHashCode() {
      return GetHashCode(LanguagePrimitives.GenericEqualityComparer);
    }

    /// <summary>
    /// Null on both sides counts as equal, and null on one side as unequal. Otherwise the tags must
    /// match before any item is compared, and because they match, the cast of obj to the same
    /// nested type as this succeeds in each branch.
    /// </summary>
    [DebuggerHidden]
    public bool Equals (VirtualDeclarationKind obj, IEqualityComparer comp) {
      if (this == null) return obj == null;
      if (obj == null) return false;
      if (this._tag != obj._tag) return false;
      switch (this) {
        case ForPageTriggerEvent x:
          return x.item == ((ForPageTriggerEvent)obj).item;
        case ForControlArea x:
          // Areas compare through their structural Equals with comp, mirroring how
          // GetHashCode(comp) hashes them.
          return x.item.Equals(((ForControlArea)obj).item, comp);
        case ForActionArea x:
          return x.item.Equals(((ForActionArea)obj).item, comp);
        default:
          return ((ForDatabaseTriggerEvent)this).item == ((ForDatabaseTriggerEvent)obj).item;
      }
    }

    /// <summary>
    /// Any obj that is not a VirtualDeclarationKind, null included, gives false without reaching
    /// the typed overload.
    /// </summary>
    [DebuggerHidden]
    public bool Equals (object obj, IEqualityComparer comp) {
      return obj is VirtualDeclarationKind other && this.Equals(other, comp);
    }

    /// <summary>
    /// Same steps as the comparer overload, except that the area items use their own Equals without
    /// an IEqualityComparer.
    /// </summary>
    [DebuggerHidden]
    public bool Equals (VirtualDeclarationKind obj) {
      if (this == null) return obj == null;
      if (obj == null) return false;
      if (this._tag != obj._tag) return false;
      switch (this) {
        case ForPageTriggerEvent x:
          return x.item == ((ForPageTriggerEvent)obj).item;
        case ForControlArea x:
          return x.item.Equals(((ForControlArea)obj).item);
        case ForActionArea x:
          return x.item.Equals(((ForActionArea)obj).item);
        default:
          return ((ForDatabaseTriggerEvent)this).item == ((ForDatabaseTriggerEvent)obj).item;
      }
    }

    [DebuggerHidden]
    public sealed override bool Equals (object obj) {
      return obj is VirtualDeclarationKind other && this.Equals(other);
    }

    /// <summary>
    /// Tag 0 case. Its item is set only by the internal constructor and the field is readonly, so
    /// an instance keeps the same item for its whole life.
    /// </summary>
    [Serializable]
    [DebuggerDisplay("{__DebugDisplay(),nq}")]
    [SpecialName]
    [DebuggerTypeProxy(typeof(ForDatabaseTriggerEventProxy))]
    public class ForDatabaseTriggerEvent: VirtualDeclarationKind
    {
      [DebuggerBrowsable(DebuggerBrowsableState.Never)]
      internal readonly DatabaseTriggerEvent item;

      /// <summary>
      /// Passes 0 to the base constructor; this number must stay equal to the UnionCase index on
      /// NewForDatabaseTriggerEvent and to the default branches in Equals and GetHashCode.
      /// </summary>
      [DynamicDependency(DynamicallyAccessedMemberTypes.PublicFields
        | DynamicallyAccessedMemberTypes.NonPublicFields
        | DynamicallyAccessedMemberTypes.PublicProperties
        | DynamicallyAccessedMemberTypes.NonPublicProperties, typeof(VirtualDeclarationKind))]
      [DebuggerNonUserCode]
      internal ForDatabaseTriggerEvent (DatabaseTriggerEvent item) : base(0)
      {
        this.item = item;
      }

      /// <summary>
      /// Public read access to the wrapped value; the CompilationMapping arguments mark it as field
      /// 0 of case 0.
      /// </summary>
      [CompilationMapping(SourceConstructFlags.Field, 0, 0)]
      [DebuggerNonUserCode]
      public DatabaseTriggerEvent Item
      {
        [DebuggerNonUserCode]
        get { return item; }
      }
    }

    /// <summary>
    /// Tag 1 case; Equals compares its item with == and GetHashCode hashes the item as a byte.
    /// </summary>
    [Serializable]
    [DebuggerDisplay("{__DebugDisplay(),nq}")]
    [SpecialName]
    [DebuggerTypeProxy(typeof(ForPageTriggerEventProxy))]
    public class ForPageTriggerEvent: VirtualDeclarationKind
    {
      [DebuggerBrowsable(DebuggerBrowsableState.Never)]
      internal readonly PageTriggerEvent item;

      /// <summary>
      /// Passes 1 to the base constructor, matching the UnionCase index on NewForPageTriggerEvent
      /// and the ForPageTriggerEvent branches of the hash and equality switches.
      /// </summary>
      [DynamicDependency(DynamicallyAccessedMemberTypes.PublicFields
        | DynamicallyAccessedMemberTypes.NonPublicFields
        | DynamicallyAccessedMemberTypes.PublicProperties
        | DynamicallyAccessedMemberTypes.NonPublicProperties, typeof(VirtualDeclarationKind))]
      [DebuggerNonUserCode]
      internal ForPageTriggerEvent (PageTriggerEvent item) : base(1)
      {
        this.item = item;
      }

      [CompilationMapping(SourceConstructFlags.Field, 1, 0)]
      [DebuggerNonUserCode]
      public PageTriggerEvent Item
      {
        [DebuggerNonUserCode]
        get { return item; }
      }
    }

    /// <summary>
    /// Tag 2 case; its item is compared and hashed through the item's own Equals and GetHashCode.
    /// </summary>
    [Serializable]
    [DebuggerDisplay("{__DebugDisplay(),nq}")]
    [SpecialName]
    [DebuggerTypeProxy(typeof(ForControlAreaProxy))]
    public class ForControlArea: VirtualDeclarationKind
    {
      [DebuggerBrowsable(DebuggerBrowsableState.Never)]
      internal readonly KnownControlArea item;

      /// <summary>
      /// Passes 2 to the base constructor, matching IsForControlArea and the UnionCase index on
      /// NewForControlArea.
      /// </summary>
      [DynamicDependency(DynamicallyAccessedMemberTypes.PublicFields
        | DynamicallyAccessedMemberTypes.NonPublicFields
        | DynamicallyAccessedMemberTypes.PublicProperties
        | DynamicallyAccessedMemberTypes.NonPublicProperties, typeof(VirtualDeclarationKind))]
      [DebuggerNonUserCode]
      internal ForControlArea (KnownControlArea item) : base(2)
      {
        this.item = item;
      }

      [CompilationMapping(SourceConstructFlags.Field, 2, 0)]
      [DebuggerNonUserCode]
      public KnownControlArea Item
      {
        [DebuggerNonUserCode]
        get { return item; }
      }
    }

    /// <summary>
    /// Tag 3 case; handled like ForControlArea in equality and hashing, and kept apart from it by
    /// its tag.
    /// </summary>
    [Serializable]
    [DebuggerDisplay("{__DebugDisplay(),nq}")]
    [SpecialName]
    [DebuggerTypeProxy(typeof(ForActionAreaProxy))]
    public class ForActionArea: VirtualDeclarationKind
    {
      [DebuggerBrowsable(DebuggerBrowsableState.Never)]
      internal readonly KnownActionArea item;

      /// <summary>
      /// Passes 3 to the base constructor, matching IsForActionArea and the UnionCase index on
      /// NewForActionArea.
      /// </summary>
      [DynamicDependency(DynamicallyAccessedMemberTypes.PublicFields
        | DynamicallyAccessedMemberTypes.NonPublicFields
        | DynamicallyAccessedMemberTypes.PublicProperties
        | DynamicallyAccessedMemberTypes.NonPublicProperties, typeof(VirtualDeclarationKind))]
      [DebuggerNonUserCode]
      internal ForActionArea (KnownActionArea item) : base(3)
      {
        this.item = item;
      }

      [CompilationMapping(SourceConstructFlags.Field, 3, 0)]
      [DebuggerNonUserCode]
      public KnownActionArea Item
      {
        [DebuggerNonUserCode]
        get { return item; }
      }
    }

    /// <summary>
    /// Debugger view for the tag 0 case: it holds the case object and shows only its item as Item,
    /// leaving out the tag and the Is* properties.
    /// </summary>
    [SpecialName]
    internal class ForDatabaseTriggerEventProxy 
    {
      [DebuggerBrowsable(DebuggerBrowsableState.Never)]
      internal VirtualDeclarationKind.ForDatabaseTriggerEvent _obj;

      [DynamicDependency(DynamicallyAccessedMemberTypes.PublicFields
        | DynamicallyAccessedMemberTypes.NonPublicFields
        | DynamicallyAccessedMemberTypes.PublicProperties
        | DynamicallyAccessedMemberTypes.NonPublicProperties, typeof(VirtualDeclarationKind))]
      [DebuggerNonUserCode]
      public ForDatabaseTriggerEventProxy(VirtualDeclarationKind.ForDatabaseTriggerEvent obj) {
        this._obj = obj;
      }

      [CompilationMapping(SourceConstructFlags.Field, 0, 0)]
      [DebuggerNonUserCode]
      public DatabaseTriggerEvent Item
      {
        [DebuggerNonUserCode]
        get { return _obj.item; }
      }
    }

    /// <summary>
    /// Debugger view for the tag 1 case, showing only its page trigger event as Item.
    /// </summary>
    [SpecialName]
    internal class ForPageTriggerEventProxy 
    {
      [DebuggerBrowsable(DebuggerBrowsableState.Never)]
      internal VirtualDeclarationKind.ForPageTriggerEvent _obj;

      [DynamicDependency(DynamicallyAccessedMemberTypes.PublicFields
        | DynamicallyAccessedMemberTypes.NonPublicFields
        | DynamicallyAccessedMemberTypes.PublicProperties
        | DynamicallyAccessedMemberTypes.NonPublicProperties, typeof(VirtualDeclarationKind))]
      [DebuggerNonUserCode]
      public ForPageTriggerEventProxy(VirtualDeclarationKind.ForPageTriggerEvent obj) {
        this._obj = obj;
      }

      [CompilationMapping(SourceConstructFlags.Field, 1, 0)]
      [DebuggerNonUserCode]
      public PageTriggerEvent Item
      {
        [DebuggerNonUserCode]
        get { return _obj.item; }
      }
    }

    /// <summary>
    /// Debugger view for the tag 2 case, showing only its control area as Item.
    /// </summary>
    [SpecialName]
    internal class ForControlAreaProxy 
    {
      [DebuggerBrowsable(DebuggerBrowsableState.Never)]
      internal VirtualDeclarationKind.ForControlArea _obj;

      [DynamicDependency(DynamicallyAccessedMemberTypes.PublicFields
        | DynamicallyAccessedMemberTypes.NonPublicFields
        | DynamicallyAccessedMemberTypes.PublicProperties
        | DynamicallyAccessedMemberTypes.NonPublicProperties, typeof(VirtualDeclarationKind))]
      [DebuggerNonUserCode]
      public ForControlAreaProxy(VirtualDeclarationKind.ForControlArea obj) {
        this._obj = obj;
      }

      [CompilationMapping(SourceConstructFlags.Field, 2, 0)]
      [DebuggerNonUserCode]
      public KnownControlArea Item
      {
        [DebuggerNonUserCode]
        get { return _obj.item; }
      }
    }

    /// <summary>
    /// Debugger view for the tag 3 case, showing only its action area as Item.
    /// </summary>
    [SpecialName]
    internal class ForActionAreaProxy 
    {
      [DebuggerBrowsable(DebuggerBrowsableState.Never)]
      internal VirtualDeclarationKind.ForActionArea _obj;

      [DynamicDependency(DynamicallyAccessedMemberTypes.PublicFields
        | DynamicallyAccessedMemberTypes.NonPublicFields
        | DynamicallyAccessedMemberTypes.PublicProperties
        | DynamicallyAccessedMemberTypes.NonPublicProperties, typeof(VirtualDeclarationKind))]
      [DebuggerNonUserCode]
      public ForActionAreaProxy(VirtualDeclarationKind.ForActionArea obj) {
        this._obj = obj;
      }

      [CompilationMapping(SourceConstructFlags.Field, 3, 0)]
      [DebuggerNonUserCode]
      public KnownActionArea Item
      {
        [DebuggerNonUserCode]
        get { return _obj.item; }
      }
    }

  }
}
