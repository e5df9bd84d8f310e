/*
 * Represents a closed choice of three cases: All, which carries no data; RootChildrenOrSelf, which
 * carries a TranslationNodeId; and ChildrenOrSelf, which carries a TranslationId. The abstract
 * base holds one shared All instance, factory methods for the two cases that carry data, Is*
 * tests, and a Tag numbered 0, 1 and 2. Each case is a nested subclass. Equality and hashing first
 * compare the case and then the carried item, using F# generic equality either with a supplied
 * comparer or without one. Text output goes through F# %A formatting, and debugger proxies show
 * each case's item.
 */
using Microsoft.FSharp.Core;

namespace Vallavan.Syntax.Xliff
{
  /// <summary>
  /// Type alias of `TranslationId | TranslationNodeId | All`
  /// </summary>
  [global::System.Serializable]
  [global::System.Runtime.InteropServices.StructLayout(global::System.Runtime.InteropServices.LayoutKind.Auto, CharSet = global::System.Runtime.InteropServices.CharSet.Auto)]
  [global::Microsoft.FSharp.Core.RequireQualifiedAccess]
  [global::Microsoft.FSharp.Core.CompilationMapping(global::Microsoft.FSharp.Core.SourceConstructFlags.SumType)]
  [global::System.Diagnostics.DebuggerDisplay("{__DebugDisplay(),nq}")]
  public abstract class AcceptedTranslationIds : global::System.IEquatable<global::Vallavan.Syntax.Xliff.AcceptedTranslationIds>, global::System.Collections.IStructuralEquatable
  {
    /// <summary>
    /// DynamicDependency keeps the fields, nested types and properties of this type when trimming
    /// removes unused members, so reflection over the cases, such as the %A formatting uses, still
    /// finds them. The constructor is internal, so only the nested case classes in this assembly
    /// can derive from it.
    /// </summary>
    [global::System.Diagnostics.CodeAnalysis.DynamicDependency(global::System.Diagnostics.CodeAnalysis.DynamicallyAccessedMemberTypes.PublicFields | global::System.Diagnostics.CodeAnalysis.DynamicallyAccessedMemberTypes.NonPublicFields | global::System.Diagnostics.CodeAnalysis.DynamicallyAccessedMemberTypes.PublicNestedTypes | global::System.Diagnostics.CodeAnalysis.DynamicallyAccessedMemberTypes.NonPublicNestedTypes | global::System.Diagnostics.CodeAnalysis.DynamicallyAccessedMemberTypes.PublicProperties | global::System.Diagnostics.CodeAnalysis.DynamicallyAccessedMemberTypes.NonPublicProperties, typeof(global::Vallavan.Syntax.Xliff.AcceptedTranslationIds))]
    [global::System.Diagnostics.DebuggerNonUserCode]
    internal AcceptedTranslationIds() { }
    /// <summary>
    /// The only _All instance in this file is created once, at type initialization. All always
    /// returns it, so every All value is the same object.
    /// </summary>
    [global::System.Diagnostics.DebuggerBrowsable(global::System.Diagnostics.DebuggerBrowsableState.Never)]
    internal static readonly global::Vallavan.Syntax.Xliff.AcceptedTranslationIds _unique_All = new global::Vallavan.Syntax.Xliff.AcceptedTranslationIds._All();
    /// <summary>
    /// This is the public way to get the All case, with tag 0. There is no factory method for it
    /// because it carries no data.
    /// </summary>
    [global::System.Diagnostics.DebuggerNonUserCode]
    [global::System.Diagnostics.DebuggerBrowsable(global::System.Diagnostics.DebuggerBrowsableState.Never)]
    public static global::Vallavan.Syntax.Xliff.AcceptedTranslationIds All
    {
      [global::System.Diagnostics.DebuggerNonUserCode]
      [global::Microsoft.FSharp.Core.CompilationMapping(global::Microsoft.FSharp.Core.SourceConstructFlags.UnionCase, 0)]
      get
      { return global::Vallavan.Syntax.Xliff.AcceptedTranslationIds._unique_All; }
    }
    /// <summary>
    /// This test checks the runtime type, not reference identity with _unique_All, so it would also
    /// hold for any other _All instance.
    /// </summary>
    [global::System.Diagnostics.DebuggerNonUserCode]
    [global::System.Diagnostics.DebuggerBrowsable(global::System.Diagnostics.DebuggerBrowsableState.Never)]
    public bool IsAll
    {
      [global::System.Diagnostics.DebuggerNonUserCode]
      get
      { return this is global::Vallavan.Syntax.Xliff.AcceptedTranslationIds._All; }
    }

    /// <summary>
    /// Each call allocates a new RootChildrenOrSelf (tag 1). The item is stored without a null
    /// check. Two calls with equal items give distinct objects that still compare equal through
    /// Equals.
    /// </summary>
    [global::System.Diagnostics.DebuggerNonUserCode]
    [global::Microsoft.FSharp.Core.CompilationMapping(global::Microsoft.FSharp.Core.SourceConstructFlags.UnionCase, 1)]
    public static global::Vallavan.Syntax.Xliff.AcceptedTranslationIds NewRootChildrenOrSelf(global::Vallavan.Syntax.Xliff.TranslationNodeId item)
    { return new global::Vallavan.Syntax.Xliff.AcceptedTranslationIds.RootChildrenOrSelf(item); }
    [global::System.Diagnostics.DebuggerNonUserCode]
    [global::System.Diagnostics.DebuggerBrowsable(global::System.Diagnostics.DebuggerBrowsableState.Never)]
    public bool IsRootChildrenOrSelf
    {
      [global::System.Diagnostics.DebuggerNonUserCode]
      get
      { return this is global::Vallavan.Syntax.Xliff.AcceptedTranslationIds.RootChildrenOrSelf; }
    }

    /// <summary>
    /// Each call allocates a new ChildrenOrSelf (tag 2) around the given TranslationId, with no
    /// null check. Equal items give distinct but equal values.
    /// </summary>
    [global::System.Diagnostics.DebuggerNonUserCode]
    [global::Microsoft.FSharp.Core.CompilationMapping(global::Microsoft.FSharp.Core.SourceConstructFlags.UnionCase, 2)]
    public static global::Vallavan.Syntax.Xliff.AcceptedTranslationIds NewChildrenOrSelf(global::Vallavan.Syntax.Xliff.TranslationId item)
    { return new global::Vallavan.Syntax.Xliff.AcceptedTranslationIds.ChildrenOrSelf(item); }
    [global::System.Diagnostics.DebuggerNonUserCode]
    [global::System.Diagnostics.DebuggerBrowsable(global::System.Diagnostics.DebuggerBrowsableState.Never)]
    public bool IsChildrenOrSelf
    {
      [global::System.Diagnostics.DebuggerNonUserCode]
      get
      { return this is global::Vallavan.Syntax.Xliff.AcceptedTranslationIds.ChildrenOrSelf; }
    }

    /// <summary>
    /// The tag is computed from type tests rather than stored. ChildrenOrSelf gives 2,
    /// RootChildrenOrSelf gives 1, and anything else gives 0, which is All. These numbers match the
    /// UnionCase indexes in the CompilationMapping attributes.
    /// </summary>
    [global::System.Diagnostics.DebuggerNonUserCode]
    [global::System.Diagnostics.DebuggerBrowsable(global::System.Diagnostics.DebuggerBrowsableState.Never)]
    public int Tag
    {
      [global::System.Diagnostics.DebuggerNonUserCode]
      get
      { return this is global::Vallavan.Syntax.Xliff.AcceptedTranslationIds.ChildrenOrSelf ? 2 : this is global::Vallavan.Syntax.Xliff.AcceptedTranslationIds.RootChildrenOrSelf ? 1 : 0; }
    }

    /// <summary>
    /// The DebuggerDisplay attributes on the base and on each case name this method, and "nq" shows
    /// its string without quotes. It uses the format "%+0.8A", while ToString uses "%+A", so the
    /// debugger text can differ from ToString.
    /// </summary>
    [global::System.Diagnostics.DebuggerNonUserCode]
    [global::System.Runtime.CompilerServices.SpecialName]
    internal object __DebugDisplay()
    { return global::Microsoft.FSharp.Core.ExtraTopLevelOperators.PrintFormatToString<global::Microsoft.FSharp.Core.FSharpFunc<global::Vallavan.Syntax.Xliff.AcceptedTranslationIds, string>>(new global::Microsoft.FSharp.Core.PrintfFormat<global::Microsoft.FSharp.Core.FSharpFunc<global::Vallavan.Syntax.Xliff.AcceptedTranslationIds, string>,global::Microsoft.FSharp.Core.Unit,string,string,string>("%+0.8A")).Invoke(this); }

    /// <summary>
    /// The value is formatted with F# structured "%+A" printing, which shows the case name and any
    /// item it carries.
    /// </summary>
    public override string ToString()
    { return global::Microsoft.FSharp.Core.ExtraTopLevelOperators.PrintFormatToString<global::Microsoft.FSharp.Core.FSharpFunc<global::Vallavan.Syntax.Xliff.AcceptedTranslationIds, string>>(new global::Microsoft.FSharp.Core.PrintfFormat<global::Microsoft.FSharp.Core.FSharpFunc<global::Vallavan.Syntax.Xliff.AcceptedTranslationIds, string>,global::Microsoft.FSharp.Core.Unit,string,string,global::Vallavan.Syntax.Xliff.AcceptedTranslationIds>("%+A")).Invoke(this); }

    /// <summary>
    /// This is the IStructuralEquatable hash. The case number seeds the result, then the item's
    /// hash from the given comparer is mixed in with a fixed constant and shifts. Arithmetic is
    /// unchecked, so large sums wrap around.
    /// </summary>
    public int GetHashCode(global::System.Collections.IEqualityComparer comp)
    {
      if (this is global::Vallavan.Syntax.Xliff.AcceptedTranslationIds.RootChildrenOrSelf x)
      {
        // Worked example: num = 1 gives (1 << 6) + (1 >> 2) = 64 + 0 = 64, so the result is
        // -1640531527 + h + 64 = h - 1640531463, where h is the item's hash.
        int num = 1;
        num = -1640531527 + global::Microsoft.FSharp.Core.LanguagePrimitives.HashCompare.GenericHashWithComparerIntrinsic<global::Vallavan.Syntax.Xliff.TranslationNodeId>(comp, x.item) + ((num << 6) + (num >> 2));
        return num;
      }
      if (this is global::Vallavan.Syntax.Xliff.AcceptedTranslationIds.ChildrenOrSelf y)
      {
        // Worked example: num = 2 gives (2 << 6) + (2 >> 2) = 128 + 0 = 128, so the result is h -
        // 1640531399 for a ChildrenOrSelf whose item hashes to h.
        int num2 = 2;
        num2 = -1640531527 + global::Microsoft.FSharp.Core.LanguagePrimitives.HashCompare.GenericHashWithComparerIntrinsic<global::Vallavan.Syntax.Xliff.TranslationId>(comp, y.item) + ((num2 << 6) + (num2 >> 2));
        return num2;
      }
      // Only All reaches this line, because both cases that carry data returned above, so this
      // expression yields 0.
      return this is global::Vallavan.Syntax.Xliff.AcceptedTranslationIds.ChildrenOrSelf ? 2 : this is global::Vallavan.Syntax.Xliff.AcceptedTranslationIds.RootChildrenOrSelf ? 1 : 0;
    }

    /// <summary>
    /// The default hash passes the F# generic equality comparer. Values that are equal under
    /// Equals(object) therefore hash alike, as dictionaries and sets require.
    /// </summary>
    public sealed override int GetHashCode()
    { return GetHashCode(global::Microsoft.FSharp.Core.LanguagePrimitives.GenericEqualityComparer); }

    /// <summary>
    /// Comparer-based equality compares the case numbers, computed the same way as Tag, before it
    /// looks at any item. This means a RootChildrenOrSelf and a ChildrenOrSelf are never equal,
    /// even though both carry an item.
    /// </summary>
    public bool Equals(global::Vallavan.Syntax.Xliff.AcceptedTranslationIds obj, global::System.Collections.IEqualityComparer comp)
    {
      if (this != null)
      {
        if (obj != null)
        {
          int num = (this is global::Vallavan.Syntax.Xliff.AcceptedTranslationIds.ChildrenOrSelf) ? 2 : (this is global::Vallavan.Syntax.Xliff.AcceptedTranslationIds.RootChildrenOrSelf) ? 1 : 0;
          int num2 = (obj is global::Vallavan.Syntax.Xliff.AcceptedTranslationIds.ChildrenOrSelf) ? 2 : (obj is global::Vallavan.Syntax.Xliff.AcceptedTranslationIds.RootChildrenOrSelf) ? 1 : 0;
          // Different case numbers end the comparison with false before any cast is made.
          if (num == num2)
          {
            if (this is global::Vallavan.Syntax.Xliff.AcceptedTranslationIds.RootChildrenOrSelf x)
            {
              // The cast cannot fail here: equal case numbers mean obj is also a
              // RootChildrenOrSelf.
              global::Vallavan.Syntax.Xliff.AcceptedTranslationIds.RootChildrenOrSelf y = (global::Vallavan.Syntax.Xliff.AcceptedTranslationIds.RootChildrenOrSelf)(object)obj;
              // The TranslationNodeId items are compared through the supplied comparer. That
              // comparer decides the result, not TranslationNodeId's own Equals alone.
              return global::Microsoft.FSharp.Core.LanguagePrimitives.HashCompare.GenericEqualityWithComparerIntrinsic<global::Vallavan.Syntax.Xliff.TranslationNodeId>(comp, x.item, y.item);
            }
            if (this is global::Vallavan.Syntax.Xliff.AcceptedTranslationIds.ChildrenOrSelf x2)
            {
              // Equal case numbers guarantee that obj is a ChildrenOrSelf, so this cast is sound.
              global::Vallavan.Syntax.Xliff.AcceptedTranslationIds.ChildrenOrSelf y2 = (global::Vallavan.Syntax.Xliff.AcceptedTranslationIds.ChildrenOrSelf)(object)obj;
              return global::Microsoft.FSharp.Core.LanguagePrimitives.HashCompare.GenericEqualityWithComparerIntrinsic<global::Vallavan.Syntax.Xliff.TranslationId>(comp, x2.item, y2.item);
            }
            // Equal case numbers with no item to compare means both values are All, so they are
            // equal.
            return true;
          }
          return false;
        }
        return false;
      }
      return obj == null;
    }

    /// <summary>
    /// This is the IStructuralEquatable entry point. A null obj or an object of another type gives
    /// false. Otherwise it defers to the typed overload so that the comparer is still used.
    /// </summary>
    public bool Equals(object obj, global::System.Collections.IEqualityComparer comp)
    {
      if (obj is global::Vallavan.Syntax.Xliff.AcceptedTranslationIds obj2)
      { return Equals(obj2, comp); }
      return false;
    }

    /// <summary>
    /// This is the IEquatable overload. It has the same case-then-item structure as the comparer
    /// version, but it compares items with F# generic equality in its equivalence-relation form
    /// instead of a passed comparer.
    /// </summary>
    public bool Equals(global::Vallavan.Syntax.Xliff.AcceptedTranslationIds obj)
    {
      if (this != null)
      {
        if (obj != null)
        {
          int num = (this is global::Vallavan.Syntax.Xliff.AcceptedTranslationIds.ChildrenOrSelf) ? 2 : (this is global::Vallavan.Syntax.Xliff.AcceptedTranslationIds.RootChildrenOrSelf) ? 1 : 0;
          int num2 = (obj is global::Vallavan.Syntax.Xliff.AcceptedTranslationIds.ChildrenOrSelf) ? 2 : (obj is global::Vallavan.Syntax.Xliff.AcceptedTranslationIds.RootChildrenOrSelf) ? 1 : 0;
          if (num == num2)
          {
            if (this is global::Vallavan.Syntax.Xliff.AcceptedTranslationIds.RootChildrenOrSelf x)
            {
              global::Vallavan.Syntax.Xliff.AcceptedTranslationIds.RootChildrenOrSelf y = (global::Vallavan.Syntax.Xliff.AcceptedTranslationIds.RootChildrenOrSelf)(object)obj;
              // The TranslationNodeId items decide the result, because the case numbers already
              // matched.
              return global::Microsoft.FSharp.Core.LanguagePrimitives.HashCompare.GenericEqualityERIntrinsic<global::Vallavan.Syntax.Xliff.TranslationNodeId>(x.item, y.item);
            }
            if (this is global::Vallavan.Syntax.Xliff.AcceptedTranslationIds.ChildrenOrSelf x2)
            {
              global::Vallavan.Syntax.Xliff.AcceptedTranslationIds.ChildrenOrSelf y2 = (global::Vallavan.Syntax.Xliff.AcceptedTranslationIds.ChildrenOrSelf)(object)obj;
              // The TranslationId items decide the result for two ChildrenOrSelf values.
              return global::Microsoft.FSharp.Core.LanguagePrimitives.HashCompare.GenericEqualityERIntrinsic<global::Vallavan.Syntax.Xliff.TranslationId>(x2.item, y2.item);
            }
            // Both values are All here, which carry no data, so they are equal.
            return true;
          }
          return false;
        }
        return false;
      }
      return obj == null;
    }

    /// <summary>
    /// This override is sealed, so no case class can change equality. A null obj or an object of
    /// another type returns false. Otherwise the typed Equals decides.
    /// </summary>
    public sealed override bool Equals(object obj)
    {
      if (obj is global::Vallavan.Syntax.Xliff.AcceptedTranslationIds obj2)
      { return Equals(obj2); }
      return false;
    }
    /// <summary>
    /// This is the case class for All. It has no fields. Its constructor is internal, and in this
    /// file the only instance is _unique_All.
    /// </summary>
    [global::System.Serializable]
    [global::System.Runtime.CompilerServices.SpecialName]
    [global::System.Diagnostics.DebuggerTypeProxy(typeof(global::Vallavan.Syntax.Xliff.AcceptedTranslationIds.AllDebugProxy))]
    [global::System.Diagnostics.DebuggerDisplay("{__DebugDisplay(),nq}")]
    internal class _All : global::Vallavan.Syntax.Xliff.AcceptedTranslationIds { [global::System.Diagnostics.CodeAnalysis.DynamicDependency(global::System.Diagnostics.CodeAnalysis.DynamicallyAccessedMemberTypes.PublicFields | global::System.Diagnostics.CodeAnalysis.DynamicallyAccessedMemberTypes.NonPublicFields | global::System.Diagnostics.CodeAnalysis.DynamicallyAccessedMemberTypes.PublicProperties | global::System.Diagnostics.CodeAnalysis.DynamicallyAccessedMemberTypes.NonPublicProperties, typeof(global::Vallavan.Syntax.Xliff.AcceptedTranslationIds))]
    [global::System.Diagnostics.DebuggerNonUserCode]
    internal _All() { } }
    /// <summary>
    /// This case class is public so callers can test for it with "is" and read Item. Its internal
    /// constructor means it is built through NewRootChildrenOrSelf.
    /// </summary>
    [global::System.Serializable]
    [global::System.Runtime.CompilerServices.SpecialName]
    [global::System.Diagnostics.DebuggerTypeProxy(typeof(global::Vallavan.Syntax.Xliff.AcceptedTranslationIds.RootChildrenOrSelfDebugProxy))]
    [global::System.Diagnostics.DebuggerDisplay("{__DebugDisplay(),nq}")]
    public class RootChildrenOrSelf : global::Vallavan.Syntax.Xliff.AcceptedTranslationIds
    {
      [global::System.Diagnostics.CodeAnalysis.DynamicDependency(global::System.Diagnostics.CodeAnalysis.DynamicallyAccessedMemberTypes.PublicFields | global::System.Diagnostics.CodeAnalysis.DynamicallyAccessedMemberTypes.NonPublicFields | global::System.Diagnostics.CodeAnalysis.DynamicallyAccessedMemberTypes.PublicProperties | global::System.Diagnostics.CodeAnalysis.DynamicallyAccessedMemberTypes.NonPublicProperties, typeof(global::Vallavan.Syntax.Xliff.AcceptedTranslationIds))]
      [global::System.Diagnostics.DebuggerNonUserCode]
      internal RootChildrenOrSelf(global::Vallavan.Syntax.Xliff.TranslationNodeId item)
      { this.item = item; }
      /// <summary>
      /// The mapping (Field, 1, 0) marks this as field 0 of union case 1, so F# code sees it as
      /// that case's single item.
      /// </summary>
      [global::Microsoft.FSharp.Core.CompilationMapping(global::Microsoft.FSharp.Core.SourceConstructFlags.Field, 1, 0)]
      [global::System.Diagnostics.DebuggerNonUserCode]
      public global::Vallavan.Syntax.Xliff.TranslationNodeId Item
      {
        [global::System.Diagnostics.DebuggerNonUserCode]
        get
        { return this.item; }
      }

      /// <summary>
      /// The item is set once, in the constructor. Equals, GetHashCode and the debugger proxy read
      /// it directly instead of going through Item.
      /// </summary>
      [global::System.Diagnostics.DebuggerBrowsable(global::System.Diagnostics.DebuggerBrowsableState.Never)]
      internal readonly global::Vallavan.Syntax.Xliff.TranslationNodeId item;
    }

    /// <summary>
    /// This case class is public for type tests and for reading Item. It is created through
    /// NewChildrenOrSelf.
    /// </summary>
    [global::System.Serializable]
    [global::System.Runtime.CompilerServices.SpecialName]
    [global::System.Diagnostics.DebuggerTypeProxy(typeof(global::Vallavan.Syntax.Xliff.AcceptedTranslationIds.ChildrenOrSelfDebugProxy))]
    [global::System.Diagnostics.DebuggerDisplay("{__DebugDisplay(),nq}")]
    public class ChildrenOrSelf : global::Vallavan.Syntax.Xliff.AcceptedTranslationIds
    {
      [global::System.Diagnostics.CodeAnalysis.DynamicDependency(global::System.Diagnostics.CodeAnalysis.DynamicallyAccessedMemberTypes.PublicFields | global::System.Diagnostics.CodeAnalysis.DynamicallyAccessedMemberTypes.NonPublicFields | global::System.Diagnostics.CodeAnalysis.DynamicallyAccessedMemberTypes.PublicProperties | global::System.Diagnostics.CodeAnalysis.DynamicallyAccessedMemberTypes.NonPublicProperties, typeof(global::Vallavan.Syntax.Xliff.AcceptedTranslationIds))]
      [global::System.Diagnostics.DebuggerNonUserCode]
      internal ChildrenOrSelf(global::Vallavan.Syntax.Xliff.TranslationId item)
      { this.item = item; }
      /// <summary>
      /// The mapping (Field, 2, 0) marks this as field 0 of union case 2.
      /// </summary>
      [global::Microsoft.FSharp.Core.CompilationMapping(global::Microsoft.FSharp.Core.SourceConstructFlags.Field, 2, 0)]
      [global::System.Diagnostics.DebuggerNonUserCode]
      public global::Vallavan.Syntax.Xliff.TranslationId Item
      {
        [global::System.Diagnostics.DebuggerNonUserCode]
        get
        { return this.item; }
      }

      /// <summary>
      /// This read-only item is set only by the constructor. Equals, GetHashCode and
      /// ChildrenOrSelfDebugProxy read it directly.
      /// </summary>
      [global::System.Diagnostics.DebuggerBrowsable(global::System.Diagnostics.DebuggerBrowsableState.Never)]
      internal readonly global::Vallavan.Syntax.Xliff.TranslationId item;
    }
    /// <summary>
    /// The debugger shows this proxy in place of an _All value. It exposes no members, so All shows
    /// no fields under its display string.
    /// </summary>
    [global::System.Runtime.CompilerServices.SpecialName]
    internal class AllDebugProxy
    {
      [global::System.Diagnostics.DebuggerBrowsable(global::System.Diagnostics.DebuggerBrowsableState.Never)]
      internal global::Vallavan.Syntax.Xliff.AcceptedTranslationIds._All _obj;
      [global::System.Diagnostics.CodeAnalysis.DynamicDependency(global::System.Diagnostics.CodeAnalysis.DynamicallyAccessedMemberTypes.PublicFields | global::System.Diagnostics.CodeAnalysis.DynamicallyAccessedMemberTypes.NonPublicFields | global::System.Diagnostics.CodeAnalysis.DynamicallyAccessedMemberTypes.PublicProperties | global::System.Diagnostics.CodeAnalysis.DynamicallyAccessedMemberTypes.NonPublicProperties, typeof(global::Vallavan.Syntax.Xliff.AcceptedTranslationIds))]
      [global::System.Diagnostics.DebuggerNonUserCode]
      public AllDebugProxy(global::Vallavan.Syntax.Xliff.AcceptedTranslationIds._All obj)
      { this._obj = obj; }
    }

    /// <summary>
    /// The debugger shows this proxy in place of a RootChildrenOrSelf value, and it lists only
    /// Item.
    /// </summary>
    [global::System.Runtime.CompilerServices.SpecialName]
    internal class RootChildrenOrSelfDebugProxy
    {
      [global::System.Diagnostics.DebuggerBrowsable(global::System.Diagnostics.DebuggerBrowsableState.Never)]
      internal global::Vallavan.Syntax.Xliff.AcceptedTranslationIds.RootChildrenOrSelf _obj;
      [global::System.Diagnostics.CodeAnalysis.DynamicDependency(global::System.Diagnostics.CodeAnalysis.DynamicallyAccessedMemberTypes.PublicFields | global::System.Diagnostics.CodeAnalysis.DynamicallyAccessedMemberTypes.NonPublicFields | global::System.Diagnostics.CodeAnalysis.DynamicallyAccessedMemberTypes.PublicProperties | global::System.Diagnostics.CodeAnalysis.DynamicallyAccessedMemberTypes.NonPublicProperties, typeof(global::Vallavan.Syntax.Xliff.AcceptedTranslationIds))]
      [global::System.Diagnostics.DebuggerNonUserCode]
      public RootChildrenOrSelfDebugProxy(global::Vallavan.Syntax.Xliff.AcceptedTranslationIds.RootChildrenOrSelf obj)
      { this._obj = obj; }
      /// <summary>
      /// The proxy reads the wrapped case's item field directly, so the debugger shows the same
      /// value that Equals compares.
      /// </summary>
      [global::Microsoft.FSharp.Core.CompilationMapping(global::Microsoft.FSharp.Core.SourceConstructFlags.Field, 1, 0)]
      [global::System.Diagnostics.DebuggerNonUserCode]
      public global::Vallavan.Syntax.Xliff.TranslationNodeId Item
      {
        [global::System.Diagnostics.DebuggerNonUserCode]
        get
        { return this._obj.item; }
      }

    }

    /// <summary>
    /// The debugger shows this proxy in place of a ChildrenOrSelf value, and it lists only its
    /// Item.
    /// </summary>
    [global::System.Runtime.CompilerServices.SpecialName]
    internal class ChildrenOrSelfDebugProxy
    {
      [global::System.Diagnostics.DebuggerBrowsable(global::System.Diagnostics.DebuggerBrowsableState.Never)]
      internal global::Vallavan.Syntax.Xliff.AcceptedTranslationIds.ChildrenOrSelf _obj;
      [global::System.Diagnostics.CodeAnalysis.DynamicDependency(global::System.Diagnostics.CodeAnalysis.DynamicallyAccessedMemberTypes.PublicFields | global::System.Diagnostics.CodeAnalysis.DynamicallyAccessedMemberTypes.NonPublicFields | global::System.Diagnostics.CodeAnalysis.DynamicallyAccessedMemberTypes.PublicProperties | global::System.Diagnostics.CodeAnalysis.DynamicallyAccessedMemberTypes.NonPublicProperties, typeof(global::Vallavan.Syntax.Xliff.AcceptedTranslationIds))]
      [global::System.Diagnostics.DebuggerNonUserCode]
      public ChildrenOrSelfDebugProxy(global::Vallavan.Syntax.Xliff.AcceptedTranslationIds.ChildrenOrSelf obj)
      { this._obj = obj; }
      /// <summary>
      /// The proxy returns the wrapped ChildrenOrSelf's stored TranslationId unchanged.
      /// </summary>
      [global::Microsoft.FSharp.Core.CompilationMapping(global::Microsoft.FSharp.Core.SourceConstructFlags.Field, 2, 0)]
      [global::System.Diagnostics.DebuggerNonUserCode]
      public global::Vallavan.Syntax.Xliff.TranslationId Item
      {
        [global::System.Diagnostics.DebuggerNonUserCode]
        get
        { return this._obj.item; }
      }

    }
  }
}
