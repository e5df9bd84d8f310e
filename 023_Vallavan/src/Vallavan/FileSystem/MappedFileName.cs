/*
 * Models a mapped file name as a closed choice of three cases: an empty Void value, the Root, or a
 * Sub that wraps one FileName. Void and Root are shared instances returned by static properties,
 * while NewSub builds a fresh Sub on each call. Tag numbers the cases 0, 1 and 2. Equality,
 * hashing and ordering compare tags first and look at the wrapped FileName only when both sides
 * are Sub. The nested debug view classes control what a debugger shows for each case.
 */
using System;
using System.Collections;
using System.Diagnostics;
using System.Diagnostics.CodeAnalysis;
using System.Runtime.CompilerServices;
using System.Runtime.InteropServices;
using Microsoft.FSharp.Core;

namespace Vallavan.FileSystem {
  /// <summary>
  /// The class is abstract and its constructor is internal, so new cases can only be subclassed
  /// inside this assembly. Code elsewhere gets values through Void, Root and NewSub.
  /// </summary>
  [Serializable, StructLayout(LayoutKind.Auto, CharSet = CharSet.Auto), Microsoft.FSharp.Core.RequireQualifiedAccess, DebuggerDisplay("{__DebugDisplay(),nq}"), CompilationMapping(SourceConstructFlags.SumType)]
  public abstract class MappedFileName : IEquatable<MappedFileName>, IStructuralEquatable, IComparable<MappedFileName>, IComparable, IStructuralComparable {
    [DebuggerBrowsable(DebuggerBrowsableState.Never)]
    internal static readonly MappedFileName _unique_Void = new _Void();
    [DebuggerBrowsable(DebuggerBrowsableState.Never)]
    internal static readonly MappedFileName _unique_Root = new _Root();
    [DynamicDependency(DynamicallyAccessedMemberTypes.PublicFields | DynamicallyAccessedMemberTypes.NonPublicFields | DynamicallyAccessedMemberTypes.PublicNestedTypes | DynamicallyAccessedMemberTypes.NonPublicNestedTypes | DynamicallyAccessedMemberTypes.PublicProperties | DynamicallyAccessedMemberTypes.NonPublicProperties, typeof(MappedFileName))]
    [DebuggerNonUserCode]
    internal MappedFileName() {}
    [DebuggerBrowsable(DebuggerBrowsableState.Never),
     DebuggerNonUserCode]
    public static MappedFileName Void {
      [CompilationMapping(SourceConstructFlags.UnionCase, 0)]
      [DebuggerNonUserCode]
      get => MappedFileName._unique_Void;
    }
    [DebuggerBrowsable(DebuggerBrowsableState.Never),
     DebuggerNonUserCode]
    public bool IsVoid {
      [DebuggerNonUserCode]
      get => this is MappedFileName._Void;
    }
    [DebuggerBrowsable(DebuggerBrowsableState.Never),
     DebuggerNonUserCode]
    public static MappedFileName Root {
      [CompilationMapping(SourceConstructFlags.UnionCase, 1)]
      [DebuggerNonUserCode]
      get => MappedFileName._unique_Root;
    }
    [DebuggerBrowsable(DebuggerBrowsableState.Never),
     DebuggerNonUserCode]
    public bool IsRoot {
      [DebuggerNonUserCode]
      get => this is MappedFileName._Root;
    }
    [DebuggerNonUserCode, CompilationMapping(SourceConstructFlags.UnionCase, 2)]
    public static MappedFileName NewSub(FileName item) => new Sub(item);
    [DebuggerBrowsable(DebuggerBrowsableState.Never),
     DebuggerNonUserCode]
    public bool IsSub {
      [DebuggerNonUserCode]
      get => this is Sub;
    }
    [DebuggerBrowsable(DebuggerBrowsableState.Never),
     DebuggerNonUserCode]
    public int Tag {
      [DebuggerNonUserCode]
      get {
        int tag;
        // These tag values give the ordering used by CompareTo: Void (0) sorts before Root (1),
        // which sorts before every Sub (2).
        if (this is Sub) tag = 2; else if (this is _Root) tag = 1; else tag = 0;
        return tag;
      }
    }
    [SpecialName]
    [DebuggerNonUserCode]
    internal object __DebugDisplay() => ExtraTopLevelOperators.PrintFormatToString<FSharpFunc<MappedFileName, string>>(new PrintfFormat<FSharpFunc<MappedFileName, string>, Unit, string, string, string>("%+0.8A")).Invoke(this);
    /// <summary>
    /// Uses the same %A structured formatting as the debugger text with a shorter format string, so
    /// the case name and any wrapped FileName print the way F# prints them.
    /// </summary>
    public override string ToString() => ExtraTopLevelOperators.PrintFormatToString<FSharpFunc<MappedFileName, string>>(new PrintfFormat<FSharpFunc<MappedFileName, string>, Unit, string, string, MappedFileName>("%+A")).Invoke(this);
    /// <summary>
    /// Orders by case first and by content second. A null argument sorts before any value.
    /// </summary>
    public int CompareTo(MappedFileName obj) {
      if (this is null) {
        return obj is not null ? -1 : 0;
      }
      if (obj is null) {
        return 1;
      }
      int thisTag = this.Tag;
      int otherTag = obj.Tag;
      if (thisTag == otherTag) {
        if (this is Sub self) {
          Sub other = (Sub)obj;
          // Both sides are Sub here because the tags matched. The FileNames are compared with the
          // F# generic comparer, and their order decides the result.
          return self.item.CompareTo(other.item, LanguagePrimitives.GenericComparer);
        }
        return 0;
      }
      // Only the sign of the result matters. Void against a Sub gives 0 - 2 = -2, and Root against
      // Void gives 1 - 0 = 1.
      return thisTag - otherTag;
    }
    /// <summary>
    /// Casts instead of using as, so an argument of another type throws InvalidCastException rather
    /// than being treated as null.
    /// </summary>
    public int CompareTo(object obj) => this.CompareTo((MappedFileName)obj);
    /// <summary>
    /// Same ordering as CompareTo(MappedFileName), but the supplied comparer is passed on to the
    /// FileName comparison. This lets structural comparison of an enclosing collection decide how
    /// the names order.
    /// </summary>
    public int CompareTo(object obj, IComparer comp) {
      MappedFileName that = (MappedFileName)obj;
      if (this is null) {
        return that is not null ? -1 : 0;
      }
      if (that is null) {
        return 1;
      }
      int thisTag = this.Tag;
      int otherTag = that.Tag;
      if (thisTag == otherTag) {
        if (this is Sub self) {
          Sub other = (Sub)that;
          return self.item.CompareTo(other.item, comp);
        }
        return 0;
      }
      return thisTag - otherTag;
    }
    /// <summary>
    /// Void and Root hash to their tags, 0 and 1. A Sub mixes in its FileName's hash.
    /// </summary>
    public int GetHashCode(IEqualityComparer comp) {
      if (this is null) return 0;
      if (this is Sub sub) {
        int hash = 2;
        // With hash = 2, the shift term is (2 << 6) + (2 >> 2) = 128 + 0 = 128. A Sub's hash is
        // therefore the constant plus the item hash plus 128, so equal FileNames give equal Sub
        // hashes, matching Equals.
        return -1640531527 + (sub.item.GetHashCode(comp) + ((hash << 6) + (hash >> 2)));
      }
      return this.Tag;
    }
    /// <summary>
    /// Sealed, like Equals(object), so a case class cannot override one without the other.
    /// </summary>
    public override sealed int GetHashCode() => this.GetHashCode(LanguagePrimitives.GenericEqualityComparer);
    /// <summary>
    /// Structural equality used when this value sits inside tuples, lists or other structural
    /// containers. The comparer is passed to the FileName so nested equality rules apply.
    /// </summary>
    public bool Equals(MappedFileName obj, IEqualityComparer comp) {
      if (this is null) {
        return obj is null;
      }
      if (obj is null) {
        return false;
      }
      if (this.Tag == obj.Tag) {
        if (this is Sub self) {
          Sub other = (Sub)obj;
          return self.item.Equals(other.item, comp);
        }
        return true;
      }
      return false;
    }
    /// <summary>
    /// The as cast turns an object of another type into null, so it compares unequal instead of
    /// throwing.
    /// </summary>
    public bool Equals(object obj, IEqualityComparer comp) => this.Equals(obj as MappedFileName, comp);
    /// <summary>
    /// Plain equality: the two values must be the same case, and for Sub the wrapped names must
    /// also match by FileName.Equals.
    /// </summary>
    public bool Equals(MappedFileName obj) {
      if (this is null) {
        return obj is null;
      }
      if (obj is null) {
        return false;
      }
      if (this.Tag == obj.Tag) {
        if (this is Sub self) {
          Sub other = (Sub)obj;
          return self.item.Equals(other.item);
        }
        return true;
      }
      return false;
    }
    public sealed override bool Equals(object obj) => this.Equals(obj as MappedFileName);
    /// <summary>
    /// The case with no data; IsVoid tests for this type.
    /// </summary>
    [Serializable, SpecialName, DebuggerTypeProxy(typeof(VoidDebugView)), DebuggerDisplay("{__DebugDisplay(),nq}")]
    internal class _Void : MappedFileName {
      [DynamicDependency(DynamicallyAccessedMemberTypes.PublicFields | DynamicallyAccessedMemberTypes.NonPublicFields | DynamicallyAccessedMemberTypes.PublicProperties | DynamicallyAccessedMemberTypes.NonPublicProperties, typeof(MappedFileName))]
      [DebuggerNonUserCode]
      internal _Void() {}
    }
    [Serializable, SpecialName, DebuggerTypeProxy(typeof(RootDebugView)), DebuggerDisplay("{__DebugDisplay(),nq}")]
    internal class _Root : MappedFileName {
      [DynamicDependency(DynamicallyAccessedMemberTypes.PublicFields | DynamicallyAccessedMemberTypes.NonPublicFields | DynamicallyAccessedMemberTypes.PublicProperties | DynamicallyAccessedMemberTypes.NonPublicProperties, typeof(MappedFileName))]
      [DebuggerNonUserCode]
      internal _Root() {}
    }
    /// <summary>
    /// The only public case class, so callers can pattern-match on Sub and read Item. It holds one
    /// FileName, set at construction and never reassigned.
    /// </summary>
    [Serializable, SpecialName, DebuggerTypeProxy(typeof(SubDebugView)), DebuggerDisplay("{__DebugDisplay(),nq}")]
    public class Sub : MappedFileName {
      [DebuggerBrowsable(DebuggerBrowsableState.Never)]
      internal readonly FileName item;
      [DynamicDependency(DynamicallyAccessedMemberTypes.PublicFields | DynamicallyAccessedMemberTypes.NonPublicFields | DynamicallyAccessedMemberTypes.PublicProperties | DynamicallyAccessedMemberTypes.NonPublicProperties, typeof(MappedFileName))]
      [DebuggerNonUserCode]
      internal Sub(FileName item) {
        this.item = item;
      }
      [DebuggerNonUserCode, CompilationMapping(SourceConstructFlags.Field, 2, 0)]
      public FileName Item {
        [DebuggerNonUserCode]
        get => this.item;
      }
    }
    [SpecialName]
    internal class VoidDebugView {
      [DebuggerBrowsable(DebuggerBrowsableState.Never)]
      internal MappedFileName._Void _obj;
      [DynamicDependency(DynamicallyAccessedMemberTypes.PublicFields | DynamicallyAccessedMemberTypes.NonPublicFields | DynamicallyAccessedMemberTypes.PublicProperties | DynamicallyAccessedMemberTypes.NonPublicProperties, typeof(MappedFileName))]
      [DebuggerNonUserCode]
      public VoidDebugView(MappedFileName._Void obj) {
        this._obj = obj;
      }
    }
    [SpecialName]
    internal class RootDebugView {
      [DebuggerBrowsable(DebuggerBrowsableState.Never)]
      internal MappedFileName._Root _obj;
      [DynamicDependency(DynamicallyAccessedMemberTypes.PublicFields | DynamicallyAccessedMemberTypes.NonPublicFields | DynamicallyAccessedMemberTypes.PublicProperties | DynamicallyAccessedMemberTypes.NonPublicProperties, typeof(MappedFileName))]
      [DebuggerNonUserCode]
      public RootDebugView(MappedFileName._Root obj) {
        this._obj = obj;
      }
    }
    [SpecialName]
    internal class SubDebugView {
      [DebuggerBrowsable(DebuggerBrowsableState.Never)]
      internal MappedFileName.Sub _obj;
      [DynamicDependency(DynamicallyAccessedMemberTypes.PublicFields | DynamicallyAccessedMemberTypes.NonPublicFields | DynamicallyAccessedMemberTypes.PublicProperties | DynamicallyAccessedMemberTypes.NonPublicProperties, typeof(MappedFileName))]
      [DebuggerNonUserCode]
      public SubDebugView(MappedFileName.Sub obj) {
        this._obj = obj;
      }
      [DebuggerNonUserCode, CompilationMapping(SourceConstructFlags.Field, 2, 0)]
      public FileName Item {
        [DebuggerNonUserCode]
        get => this._obj.item;
      }
    }
  }
}
