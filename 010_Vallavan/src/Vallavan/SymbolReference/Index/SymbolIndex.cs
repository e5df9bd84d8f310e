/*
 * Defines the data shapes for a symbol index: a tree of object references with their JSON source
 * positions, grouped under case-insensitive namespace names. ObjectContainer is the tree node.
 * Each node holds a list of (reference, position) pairs and a map from namespace name to a child
 * container. AllObjects hands the node to ObjectInfoSequence, which yields SymbolIndexObjectInfo
 * records pairing a reference with its position and optional namespace. Section is a two-case tag:
 * it is either the namespaces part or belongs to one Vallavan.Syntax.ObjectType value, and its
 * equality, hashing and ordering come from that tag and value. StateStackFrame bundles a depth, an
 * optional Section that can be reassigned in place, and a container, and its equality and hash
 * cover all three.
 */
using System;
using System.Runtime;
using System.Text.Json;
using System.Text.Json.Serialization;
using System.Collections.Generic;
using System.Collections.Immutable;
using System.Diagnostics.CodeAnalysis;
using Microsoft.FSharp.Core;
using Microsoft.FSharp.Control;
using Microsoft.FSharp.Collections;
using Microsoft.FSharp.Linq.RuntimeHelpers;
using Vallavan.Syntax;
using Vallavan.Basis;

namespace Vallavan.SymbolReference.Index
{
    /// <summary>
    /// Closed two-case type: the Namespaces case carries nothing and is served as a shared
    /// instance, while the ObjectType case wraps one Vallavan.Syntax.ObjectType value. Tag maps
    /// ObjectType to 1 and every other instance to 0. Equals, GetHashCode and CompareTo all branch
    /// on that tag before they look at any wrapped value, so the tag and the nested classes must
    /// stay in step if a case is added.
    /// </summary>
    [global::System.Serializable]
  [global::System.Diagnostics.DebuggerDisplayAttribute("{__DebugDisplay(),nq}")]
  [global::Microsoft.FSharp.Core.RequireQualifiedAccessAttribute]
  [global::Microsoft.FSharp.Core.CompilationMappingAttribute(global::Microsoft.FSharp.Core.SourceConstructFlags.SumType | global::Microsoft.FSharp.Core.SourceConstructFlags.NonPublicRepresentation)]
  internal abstract class Section : global::System.IEquatable<Section>, global::System.Collections.IStructuralEquatable, global::System.IComparable<Section>, global::System.IComparable, global::System.Collections.IStructuralComparable
  {
    /// <summary>
    /// Created once when the type is initialised; the Namespaces property hands out this same
    /// object on every read, so values obtained through it are reference-equal as well as Equal.
    /// </summary>
    [global::System.Diagnostics.DebuggerBrowsableAttribute(global::System.Diagnostics.DebuggerBrowsableState.Never)]
    internal static readonly Vallavan.SymbolReference.Index.Section _unique_Namespaces = new Vallavan.SymbolReference.Index.Section._Namespaces();
    /// <summary>
    /// Does no work of its own; the nested case classes chain to it with base().
    /// </summary>
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    [global::System.Diagnostics.CodeAnalysis.DynamicDependencyAttribute(global::System.Diagnostics.CodeAnalysis.DynamicallyAccessedMemberTypes.PublicFields | global::System.Diagnostics.CodeAnalysis.DynamicallyAccessedMemberTypes.NonPublicFields | global::System.Diagnostics.CodeAnalysis.DynamicallyAccessedMemberTypes.PublicNestedTypes | global::System.Diagnostics.CodeAnalysis.DynamicallyAccessedMemberTypes.NonPublicNestedTypes | global::System.Diagnostics.CodeAnalysis.DynamicallyAccessedMemberTypes.PublicProperties | global::System.Diagnostics.CodeAnalysis.DynamicallyAccessedMemberTypes.NonPublicProperties, typeof(global::Vallavan.SymbolReference.Index.Section))]
    internal Section() : base()
    {
    }
    /// <summary>
    /// Returns the cached instance instead of allocating, so reading Namespaces repeatedly never
    /// creates garbage.
    /// </summary>
    [global::System.Diagnostics.DebuggerBrowsableAttribute(global::System.Diagnostics.DebuggerBrowsableState.Never)]
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    internal static global::Vallavan.SymbolReference.Index.Section Namespaces
    {
      [global::Microsoft.FSharp.Core.CompilationMappingAttribute(global::Microsoft.FSharp.Core.SourceConstructFlags.UnionCase, 0)]
      [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
      get
      {
        return Vallavan.SymbolReference.Index.Section._unique_Namespaces;
      }
    }
    [global::System.Diagnostics.DebuggerBrowsableAttribute(global::System.Diagnostics.DebuggerBrowsableState.Never)]
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    internal bool IsNamespaces
    {
      [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
      get
      {
        // A runtime type test rather than a comparison with the shared instance, so a separately
        // constructed _Namespaces also counts as Namespaces.
        return this is global::Vallavan.SymbolReference.Index.Section._Namespaces;
      }
    }
    /// <summary>
    /// Allocates a fresh ObjectType case on each call; two calls with the same value give distinct
    /// objects that still compare Equal, hash alike and order as 0.
    /// </summary>
    [global::Microsoft.FSharp.Core.CompilationMappingAttribute(global::Microsoft.FSharp.Core.SourceConstructFlags.UnionCase, 1)]
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    internal static global::Vallavan.SymbolReference.Index.Section NewObjectType(global::Vallavan.Syntax.ObjectType item)
    {
      return new Vallavan.SymbolReference.Index.Section.ObjectType(item);
    }
    [global::System.Diagnostics.DebuggerBrowsableAttribute(global::System.Diagnostics.DebuggerBrowsableState.Never)]
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    internal bool IsObjectType
    {
      [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
      get
      {
        return this is global::Vallavan.SymbolReference.Index.Section.ObjectType;
      }
    }
    /// <summary>
    /// Numeric case index that drives comparison and ordering: 1 for ObjectType, 0 for everything
    /// else, which is why Namespaces sorts before any ObjectType in CompareTo.
    /// </summary>
    [global::System.Diagnostics.DebuggerBrowsableAttribute(global::System.Diagnostics.DebuggerBrowsableState.Never)]
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    internal int Tag
    {
      [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
      get
      {
        int c;
        // Computed by type test, not stored, so it cannot drift out of step with the instance's
        // actual class.
        if (this is global::Vallavan.SymbolReference.Index.Section.ObjectType)
        {
          c = 1;
        }
        else
        {
          c = 0;
        }
        return c;
      }
    }
    /// <summary>
    /// Debugger display text, named by the DebuggerDisplay attribute on the class; it renders this
    /// value through FSharp.Core's %A structured printer.
    /// </summary>
    [global::System.Runtime.CompilerServices.SpecialName]
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    internal object __DebugDisplay()
    {
      return global::Microsoft.FSharp.Core.ExtraTopLevelOperators.PrintFormatToString<global::Microsoft.FSharp.Core.FSharpFunc<global::Vallavan.SymbolReference.Index.Section, string>>(new global::Microsoft.FSharp.Core.PrintfFormat<global::Microsoft.FSharp.Core.FSharpFunc<global::Vallavan.SymbolReference.Index.Section, string>, global::Microsoft.FSharp.Core.Unit, string, string, string>("%+0.8A")).Invoke(this);
    }
    /// <summary>
    /// Uses the same %A structured printing as the debugger display, so ToString output and
    /// debugger text have the same shape.
    /// </summary>
    public override string ToString()
    {
      return global::Microsoft.FSharp.Core.ExtraTopLevelOperators.PrintFormatToString<global::Microsoft.FSharp.Core.FSharpFunc<global::Vallavan.SymbolReference.Index.Section, string>>(new global::Microsoft.FSharp.Core.PrintfFormat<global::Microsoft.FSharp.Core.FSharpFunc<global::Vallavan.SymbolReference.Index.Section, string>, global::Microsoft.FSharp.Core.Unit, string, string, global::Vallavan.SymbolReference.Index.Section>("%+A")).Invoke(this);
    }
    /// <summary>
    /// Null gives false, and differing tags give false. After that, only ObjectType compares
    /// wrapped values, using ==, and two tag-0 instances are always equal. The comparer argument is
    /// never consulted. Example: NewObjectType(a) equals NewObjectType(a) but not NewObjectType(b)
    /// or Namespaces.
    /// </summary>
    internal bool Equals(global::Vallavan.SymbolReference.Index.Section obj, global::System.Collections.IEqualityComparer comp)
    {
      if ((object) obj == null)
        return false;
      // Checked before the cast below, which therefore cannot fail: tag 1 is given only to
      // ObjectType, so a matching tag means obj is an ObjectType too.
      if (this.Tag != obj.Tag)
        return false;
      if (this is global::Vallavan.SymbolReference.Index.Section.ObjectType objectType)
        return objectType.item == ((global::Vallavan.SymbolReference.Index.Section.ObjectType) obj).item;
      return true;
    }
    /// <summary>
    /// A null or non-Section argument returns false instead of throwing; otherwise this defers to
    /// the typed overload.
    /// </summary>
    public bool Equals(object obj, global::System.Collections.IEqualityComparer comp)
    {
      global::Vallavan.SymbolReference.Index.Section iStructuralComparableSection = this;
      global::Vallavan.SymbolReference.Index.Section section = obj as global::Vallavan.SymbolReference.Index.Section;
      if (section != null)
        return iStructuralComparableSection.Equals(section, comp);
      return false;
    }
    /// <summary>
    /// Routes through the comparer overload with FSharp.Core's GenericEqualityComparer, so
    /// IEquatable and object equality give the same answer.
    /// </summary>
    public bool Equals(global::Vallavan.SymbolReference.Index.Section obj)
    {
      return this.Equals((object) obj, (global::System.Collections.IEqualityComparer) global::Microsoft.FSharp.Core.LanguagePrimitives.GenericEqualityComparer);
    }
    public sealed override bool Equals(object obj)
    {
      return this.Equals((object) obj, (global::System.Collections.IEqualityComparer) global::Microsoft.FSharp.Core.LanguagePrimitives.GenericEqualityComparer);
    }
    /// <summary>
    /// Namespaces hashes to its tag, 0. ObjectType mixes its value into a seed of 1: hash =
    /// -1640531527 + (value + (1&lt;&lt;6) + (1&gt;&gt;2)) = -1640531527 + value + 64, so a value
    /// of 3 gives -1640531460. Equal values give equal hashes, matching Equals, and comp is unused.
    /// </summary>
    public int GetHashCode(global::System.Collections.IEqualityComparer comp)
    {
      if (this is global::Vallavan.SymbolReference.Index.Section.ObjectType objectType)
      {
        int hash = 1;
        hash = -1640531527 + ((int) objectType.item + ((hash << 6) + (hash >> 2)));
        return hash;
      }
      return this.Tag;
    }
    public sealed override int GetHashCode()
    {
      return this.GetHashCode((global::System.Collections.IEqualityComparer) global::Microsoft.FSharp.Core.LanguagePrimitives.GenericEqualityComparer);
    }
    /// <summary>
    /// Hard cast: a non-Section argument throws InvalidCastException, and the comparer is ignored;
    /// null casts to null and yields 1.
    /// </summary>
    public int CompareTo(object obj, global::System.Collections.IComparer comp)
    {
      Vallavan.SymbolReference.Index.Section section1 = (Vallavan.SymbolReference.Index.Section) obj;
      return this.CompareTo(section1);
    }
    /// <summary>
    /// Orders first by tag, so Namespaces (0) precedes every ObjectType (1), and then by the
    /// wrapped value. A null argument ranks below any instance and returns 1. Example: ObjectType 2
    /// against ObjectType 5 gives 0 - 1 = -1, and Namespaces against any ObjectType gives 0 - 1 =
    /// -1.
    /// </summary>
    public int CompareTo(global::Vallavan.SymbolReference.Index.Section obj)
    {
      if ((object) obj == null)
        return 1;
      int thisTag = this.Tag;
      int otherTag = obj.Tag;
      // Tags are only 0 or 1 here, so the difference is -1, 0 or 1 and cannot overflow.
      if (thisTag != otherTag)
        return thisTag - otherTag;
      if (this is global::Vallavan.SymbolReference.Index.Section.ObjectType objectType)
      {
        // Both values are cast to uint, so they are compared as unsigned 32-bit numbers.
        uint left = (uint) objectType.item;
        uint right = (uint) ((global::Vallavan.SymbolReference.Index.Section.ObjectType) obj).item;
        // Sign computed as (left > right) - (left < right), giving 1, 0 or -1 without subtracting
        // the values, so large unsigned operands cannot overflow the result.
        return (left > right ? 1 : 0) - (left < right ? 1 : 0);
      }
      return 0;
    }
    /// <summary>
    /// Same hard cast as the comparer form: a non-Section throws, and null ranks below this
    /// instance.
    /// </summary>
    public int CompareTo(object obj)
    {
      return this.CompareTo((Vallavan.SymbolReference.Index.Section) obj);
    }
    /// <summary>
    /// Case class with no payload; the debugger shows it through NamespacesDebugView.
    /// </summary>
    [global::System.Serializable]
    [global::System.Diagnostics.DebuggerTypeProxyAttribute(typeof (global::Vallavan.SymbolReference.Index.Section.NamespacesDebugView))]
    [global::System.Diagnostics.DebuggerDisplayAttribute("{__DebugDisplay(),nq}")]
    [global::System.Runtime.CompilerServices.SpecialName]
    internal class _Namespaces : global::Vallavan.SymbolReference.Index.Section
    {
      [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
      [global::System.Diagnostics.CodeAnalysis.DynamicDependencyAttribute(global::System.Diagnostics.CodeAnalysis.DynamicallyAccessedMemberTypes.PublicFields | global::System.Diagnostics.CodeAnalysis.DynamicallyAccessedMemberTypes.NonPublicFields | global::System.Diagnostics.CodeAnalysis.DynamicallyAccessedMemberTypes.PublicProperties | global::System.Diagnostics.CodeAnalysis.DynamicallyAccessedMemberTypes.NonPublicProperties, typeof (global::Vallavan.SymbolReference.Index.Section))]
      internal _Namespaces() : base()
      {
      }
    }
    /// <summary>
    /// Case carrying one Vallavan.Syntax.ObjectType. item is readonly and set only in the
    /// constructor, so the value, and with it this instance's hash and ordering, cannot change
    /// after creation.
    /// </summary>
    [global::System.Serializable]
    [global::System.Diagnostics.DebuggerTypeProxyAttribute(typeof (global::Vallavan.SymbolReference.Index.Section.ObjectTypeDebugView))]
    [global::System.Diagnostics.DebuggerDisplayAttribute("{__DebugDisplay(),nq}")]
    [global::System.Runtime.CompilerServices.SpecialName]
    internal class ObjectType : global::Vallavan.SymbolReference.Index.Section
    {
      [global::System.Diagnostics.DebuggerBrowsableAttribute(global::System.Diagnostics.DebuggerBrowsableState.Never)]
      internal readonly global::Vallavan.Syntax.ObjectType item;
      [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
      [global::System.Diagnostics.CodeAnalysis.DynamicDependencyAttribute(global::System.Diagnostics.CodeAnalysis.DynamicallyAccessedMemberTypes.PublicFields | global::System.Diagnostics.CodeAnalysis.DynamicallyAccessedMemberTypes.NonPublicFields | global::System.Diagnostics.CodeAnalysis.DynamicallyAccessedMemberTypes.PublicProperties | global::System.Diagnostics.CodeAnalysis.DynamicallyAccessedMemberTypes.NonPublicProperties, typeof (global::Vallavan.SymbolReference.Index.Section))]
      internal ObjectType(global::Vallavan.Syntax.ObjectType item) : base()
      {
        this.item = item;
      }
      [global::Microsoft.FSharp.Core.CompilationMappingAttribute(global::Microsoft.FSharp.Core.SourceConstructFlags.Field, 1, 0)]
      [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
      internal global::Vallavan.Syntax.ObjectType Item
      {
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute] get
        {
          return this.item;
        }
      }
    }
    /// <summary>
    /// Debugger proxy for _Namespaces; it keeps the instance in a hidden field and exposes no
    /// members, so nothing is listed beneath it.
    /// </summary>
    [global::System.Runtime.CompilerServices.SpecialName]
    internal class NamespacesDebugView
    {
      [global::System.Diagnostics.DebuggerBrowsableAttribute(global::System.Diagnostics.DebuggerBrowsableState.Never)]
      internal global::Vallavan.SymbolReference.Index.Section._Namespaces _obj;
      [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
      [global::System.Diagnostics.CodeAnalysis.DynamicDependencyAttribute(global::System.Diagnostics.CodeAnalysis.DynamicallyAccessedMemberTypes.PublicFields | global::System.Diagnostics.CodeAnalysis.DynamicallyAccessedMemberTypes.NonPublicFields | global::System.Diagnostics.CodeAnalysis.DynamicallyAccessedMemberTypes.PublicProperties | global::System.Diagnostics.CodeAnalysis.DynamicallyAccessedMemberTypes.NonPublicProperties, typeof (global::Vallavan.SymbolReference.Index.Section))]
      public NamespacesDebugView(global::Vallavan.SymbolReference.Index.Section._Namespaces obj) : base()
      {
        this._obj = obj;
      }
    }
    /// <summary>
    /// Debugger proxy that shows only Item, read straight from the wrapped instance's field.
    /// </summary>
    [global::System.Runtime.CompilerServices.SpecialName]
    internal class ObjectTypeDebugView
    {
      [global::System.Diagnostics.DebuggerBrowsableAttribute(global::System.Diagnostics.DebuggerBrowsableState.Never)]
      internal global::Vallavan.SymbolReference.Index.Section.ObjectType _obj;
      [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
      [global::System.Diagnostics.CodeAnalysis.DynamicDependencyAttribute(global::System.Diagnostics.CodeAnalysis.DynamicallyAccessedMemberTypes.PublicFields | global::System.Diagnostics.CodeAnalysis.DynamicallyAccessedMemberTypes.NonPublicFields | global::System.Diagnostics.CodeAnalysis.DynamicallyAccessedMemberTypes.PublicProperties | global::System.Diagnostics.CodeAnalysis.DynamicallyAccessedMemberTypes.NonPublicProperties, typeof (global::Vallavan.SymbolReference.Index.Section))]
      public ObjectTypeDebugView(global::Vallavan.SymbolReference.Index.Section.ObjectType obj) : base()
      {
        this._obj = obj;
      }
      [global::Microsoft.FSharp.Core.CompilationMappingAttribute(global::Microsoft.FSharp.Core.SourceConstructFlags.Field, 1, 0)]
      [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
      public global::Vallavan.Syntax.ObjectType Item
      {
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute] get
        {
          return this._obj.item;
        }
      }
    }
  }
  /// <summary>
  /// Record describing one indexed object: its reference, its position as a JsonPosition, and the
  /// namespace name it sits under, or ValueNone when it has none. Only ToString is overridden, so
  /// Equals and GetHashCode are the inherited reference-based ones, and two records with equal
  /// fields are not equal.
  /// </summary>
  [global::System.Serializable]
  [global::Microsoft.FSharp.Core.CompilationMappingAttribute(global::Microsoft.FSharp.Core.SourceConstructFlags.RecordType)]
  public sealed class SymbolIndexObjectInfo
  {
    [global::System.Diagnostics.DebuggerBrowsableAttribute(global::System.Diagnostics.DebuggerBrowsableState.Never)]
    internal global::Vallavan.Syntax.ObjectReference reference;
    [global::System.Diagnostics.DebuggerBrowsableAttribute(global::System.Diagnostics.DebuggerBrowsableState.Never)]
    internal global::Vallavan.Basis.JsonPosition sourcePosition;
    [global::System.Diagnostics.DebuggerBrowsableAttribute(global::System.Diagnostics.DebuggerBrowsableState.Never)]
    internal FSharpValueOption<string> namespaceName;
    [global::Microsoft.FSharp.Core.CompilationMappingAttribute(global::Microsoft.FSharp.Core.SourceConstructFlags.Field, 0)]
    public global::Vallavan.Syntax.ObjectReference Object
    {
      [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
      get
      {
        return this.reference;
      }
    }
    [global::Microsoft.FSharp.Core.CompilationMappingAttribute(global::Microsoft.FSharp.Core.SourceConstructFlags.Field, 1)]
    public global::Vallavan.Basis.JsonPosition Position
    {
      [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
      get
      {
        return this.sourcePosition;
      }
    }
    [global::Microsoft.FSharp.Core.CompilationMappingAttribute(global::Microsoft.FSharp.Core.SourceConstructFlags.Field, 2)]
    public FSharpValueOption<string> Namespace
    {
      [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
      get
      {
        return this.namespaceName;
      }
    }
    /// <summary>
    /// Stores the three arguments as given, with no null checks or copying.
    /// </summary>
    [global::System.Diagnostics.CodeAnalysis.DynamicDependencyAttribute(global::System.Diagnostics.CodeAnalysis.DynamicallyAccessedMemberTypes.PublicFields | global::System.Diagnostics.CodeAnalysis.DynamicallyAccessedMemberTypes.NonPublicFields | global::System.Diagnostics.CodeAnalysis.DynamicallyAccessedMemberTypes.PublicProperties | global::System.Diagnostics.CodeAnalysis.DynamicallyAccessedMemberTypes.NonPublicProperties, typeof (global::Vallavan.SymbolReference.Index.SymbolIndexObjectInfo))]
    public SymbolIndexObjectInfo(global::Vallavan.Syntax.ObjectReference @object, global::Vallavan.Basis.JsonPosition position, FSharpValueOption<string> @namespace) : base()
    {
      this.reference = @object;
      this.sourcePosition = position;
      this.namespaceName = @namespace;
    }
    /// <summary>
    /// Uses FSharp.Core %A printing, which lists the three properties by name.
    /// </summary>
    public override string ToString()
    {
      return global::Microsoft.FSharp.Core.ExtraTopLevelOperators.PrintFormatToString<global::Microsoft.FSharp.Core.FSharpFunc<Vallavan.SymbolReference.Index.SymbolIndexObjectInfo, string>>(new global::Microsoft.FSharp.Core.PrintfFormat<global::Microsoft.FSharp.Core.FSharpFunc<Vallavan.SymbolReference.Index.SymbolIndexObjectInfo, string>, global::Microsoft.FSharp.Core.Unit, string, string, Vallavan.SymbolReference.Index.SymbolIndexObjectInfo>("%+A")).Invoke(this);
    }
  }
  /// <summary>
  /// Recursive tree node. Objects lists the (reference, position) pairs held directly in this node,
  /// and Namespaces maps a name to a child ObjectContainer. Both collections are mutable and
  /// exposed as they are, so callers fill them in place.
  /// </summary>
  [global::System.Serializable]
  [global::Microsoft.FSharp.Core.CompilationMappingAttribute(global::Microsoft.FSharp.Core.SourceConstructFlags.RecordType)]
  public sealed class ObjectContainer : global::System.IEquatable<global::Vallavan.SymbolReference.Index.ObjectContainer>, global::System.Collections.IStructuralEquatable
  {
    [global::System.Diagnostics.DebuggerBrowsableAttribute(global::System.Diagnostics.DebuggerBrowsableState.Never)]
    internal List<Tuple<ObjectReference, JsonPosition>> objectList;
    [global::System.Diagnostics.DebuggerBrowsableAttribute(global::System.Diagnostics.DebuggerBrowsableState.Never)]
    internal Dictionary<string, global::Vallavan.SymbolReference.Index.ObjectContainer> namespaceMap;
    [global::Microsoft.FSharp.Core.CompilationMappingAttribute(global::Microsoft.FSharp.Core.SourceConstructFlags.Field, 0)]
    public List<Tuple<ObjectReference, JsonPosition>> Objects
    {
      [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
      get
      {
        return this.objectList;
      }
    }
    [global::Microsoft.FSharp.Core.CompilationMappingAttribute(global::Microsoft.FSharp.Core.SourceConstructFlags.Field, 1)]
    public Dictionary<string, global::Vallavan.SymbolReference.Index.ObjectContainer> Namespaces
    {
      [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
      get
      {
        return this.namespaceMap;
      }
    }
    /// <summary>
    /// Keeps the caller's collections by reference, so later changes made through either side show
    /// up in both. A dictionary passed here keeps whatever comparer it was built with; New is the
    /// path that gives case-insensitive namespace keys.
    /// </summary>
    [global::System.Diagnostics.CodeAnalysis.DynamicDependencyAttribute(global::System.Diagnostics.CodeAnalysis.DynamicallyAccessedMemberTypes.PublicFields | global::System.Diagnostics.CodeAnalysis.DynamicallyAccessedMemberTypes.NonPublicFields | global::System.Diagnostics.CodeAnalysis.DynamicallyAccessedMemberTypes.PublicProperties | global::System.Diagnostics.CodeAnalysis.DynamicallyAccessedMemberTypes.NonPublicProperties, typeof (global::Vallavan.SymbolReference.Index.ObjectContainer))]
    public ObjectContainer(List<Tuple<ObjectReference, JsonPosition>> objects, Dictionary<string, global::Vallavan.SymbolReference.Index.ObjectContainer> namespaces) : base()
    {
      this.objectList = objects;
      this.namespaceMap = namespaces;
    }
    public override string ToString()
    {
      return global::Microsoft.FSharp.Core.ExtraTopLevelOperators.PrintFormatToString<global::Microsoft.FSharp.Core.FSharpFunc<Vallavan.SymbolReference.Index.ObjectContainer, string>>(new global::Microsoft.FSharp.Core.PrintfFormat<global::Microsoft.FSharp.Core.FSharpFunc<Vallavan.SymbolReference.Index.ObjectContainer, string>, global::Microsoft.FSharp.Core.Unit, string, string, Vallavan.SymbolReference.Index.ObjectContainer>("%+A")).Invoke(this);
    }
    /// <summary>
    /// Hashes namespaceMap first and then objectList, feeding each into the step hash = -1640531527
    /// + (part + (hash&lt;&lt;6) + (hash&gt;&gt;2)), starting from 0. Field order matters: swapping
    /// the two lines changes every result.
    /// </summary>
    public int GetHashCode(global::System.Collections.IEqualityComparer comp)
    {
      int hash = 0;
      // With hash still 0 the shift terms vanish, so after this line hash is -1640531527 plus the
      // map's hash.
      hash = -1640531527 + (global::Microsoft.FSharp.Core.LanguagePrimitives.HashCompare.GenericHashWithComparerIntrinsic<Dictionary<string, global::Vallavan.SymbolReference.Index.ObjectContainer>>(comp, this.namespaceMap) + ((hash << 6) + (hash >> 2)));
      hash = -1640531527 + (global::Microsoft.FSharp.Core.LanguagePrimitives.HashCompare.GenericHashWithComparerIntrinsic<List<Tuple<ObjectReference, JsonPosition>>>(comp, this.objectList) + ((hash << 6) + (hash >> 2)));
      return hash;
    }
    public sealed override int GetHashCode()
    {
      return this.GetHashCode((global::System.Collections.IEqualityComparer) global::Microsoft.FSharp.Core.LanguagePrimitives.GenericEqualityComparer);
    }
    /// <summary>
    /// A null argument returns false. Otherwise both collections must be equal under comp, with
    /// objectList checked first, so namespaceMap is not compared once the lists differ.
    /// </summary>
    public bool Equals(global::Vallavan.SymbolReference.Index.ObjectContainer obj, global::System.Collections.IEqualityComparer comp)
    {
      if ((object) obj == null)
        return false;
      return global::Microsoft.FSharp.Core.LanguagePrimitives.HashCompare.GenericEqualityWithComparerIntrinsic<List<Tuple<ObjectReference, JsonPosition>>>(comp, this.objectList, obj.objectList)
        && global::Microsoft.FSharp.Core.LanguagePrimitives.HashCompare.GenericEqualityWithComparerIntrinsic<Dictionary<string, global::Vallavan.SymbolReference.Index.ObjectContainer>>(comp, this.namespaceMap, obj.namespaceMap);
    }
    /// <summary>
    /// A null or non-container argument gives false rather than throwing.
    /// </summary>
    public bool Equals(object obj, global::System.Collections.IEqualityComparer comp)
    {
      global::Vallavan.SymbolReference.Index.ObjectContainer symbolIndexObjectInfo = this;
      global::Vallavan.SymbolReference.Index.ObjectContainer container = obj as global::Vallavan.SymbolReference.Index.ObjectContainer;
      if (container != null)
        return symbolIndexObjectInfo.Equals(container, comp);
      return false;
    }
    /// <summary>
    /// Empty container whose namespace map compares keys with StringComparer.OrdinalIgnoreCase.
    /// "Core" and "core" therefore reach the same child, and a second Add with such a key throws
    /// ArgumentException.
    /// </summary>
    public static global::Vallavan.SymbolReference.Index.ObjectContainer New()
    {
      return new global::Vallavan.SymbolReference.Index.ObjectContainer(new List<Tuple<ObjectReference, JsonPosition>>(), new Dictionary<string, global::Vallavan.SymbolReference.Index.ObjectContainer>((global::System.Collections.Generic.IEqualityComparer<string>) global::System.StringComparer.OrdinalIgnoreCase));
    }
    /// <summary>
    /// Root entry point: starts enumeration with no owning namespace (ValueNone), whereas the
    /// internal overload takes one explicitly.
    /// </summary>
    public IEnumerable<SymbolIndexObjectInfo> AllObjects()
    {
      global::Vallavan.SymbolReference.Index.ObjectContainer symbolIndexObjectInfo = this;
      return symbolIndexObjectInfo.AllObjects(FSharpValueOption<string>.ValueNone);
    }
    /// <summary>
    /// Builds an ObjectInfoSequence over this container and the given namespace, with its remaining
    /// constructor arguments starting at null and 0. Each call returns a new sequence object.
    /// </summary>
    internal IEnumerable<SymbolIndexObjectInfo> AllObjects(FSharpValueOption<string> owningNamespace)
    {
      return new global::SymbolParsing.ObjectIndexing.ObjectInfoSequence(this, owningNamespace, null, null, null, 0, null);
    }
    /// <summary>
    /// Goes through the object-and-comparer overload with FSharp.Core's default comparer.
    /// </summary>
    public bool Equals(global::Vallavan.SymbolReference.Index.ObjectContainer obj)
    {
      return this.Equals((object) obj, (global::System.Collections.IEqualityComparer) global::Microsoft.FSharp.Core.LanguagePrimitives.GenericEqualityComparer);
    }
    /// <summary>
    /// The as-cast turns null and non-container arguments into false before the comparer overload
    /// runs.
    /// </summary>
    public sealed override bool Equals(object obj)
    {
      global::Vallavan.SymbolReference.Index.ObjectContainer symbolIndexObjectInfo = this;
      global::Vallavan.SymbolReference.Index.ObjectContainer container = obj as global::Vallavan.SymbolReference.Index.ObjectContainer;
      if (container != null)
        return symbolIndexObjectInfo.Equals(container, (global::System.Collections.IEqualityComparer) global::Microsoft.FSharp.Core.LanguagePrimitives.GenericEqualityComparer);
      return false;
    }
  }
  /// <summary>
  /// Frame of three values: a depth, an optional Section and an ObjectContainer. Only Section has a
  /// setter, so through the properties a frame's section can be replaced in place while its depth
  /// and container stay fixed.
  /// </summary>
  [global::System.Serializable]
  [global::Microsoft.FSharp.Core.CompilationMappingAttribute(global::Microsoft.FSharp.Core.SourceConstructFlags.RecordType | global::Microsoft.FSharp.Core.SourceConstructFlags.NonPublicRepresentation)]
  internal sealed class StateStackFrame : global::System.IEquatable<global::Vallavan.SymbolReference.Index.StateStackFrame>, global::System.Collections.IStructuralEquatable
  {
    [global::System.Diagnostics.DebuggerBrowsableAttribute(global::System.Diagnostics.DebuggerBrowsableState.Never)]
    internal int nestingDepth;
    [global::System.Diagnostics.DebuggerBrowsableAttribute(global::System.Diagnostics.DebuggerBrowsableState.Never)]
    internal FSharpValueOption<global::Vallavan.SymbolReference.Index.Section> sectionValue;
    [global::System.Diagnostics.DebuggerBrowsableAttribute(global::System.Diagnostics.DebuggerBrowsableState.Never)]
    internal global::Vallavan.SymbolReference.Index.ObjectContainer containerValue;
    [global::Microsoft.FSharp.Core.CompilationMappingAttribute(global::Microsoft.FSharp.Core.SourceConstructFlags.Field, 0)]
    internal int TypeDepth
    {
      [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
      get
      {
        return this.nestingDepth;
      }
    }
    /// <summary>
    /// Settable, and it takes part in GetHashCode and Equals, so changing it on a frame held as a
    /// key in a hashed collection leaves that frame filed under its old hash.
    /// </summary>
    [global::Microsoft.FSharp.Core.CompilationMappingAttribute(global::Microsoft.FSharp.Core.SourceConstructFlags.Field, 1)]
    internal FSharpValueOption<global::Vallavan.SymbolReference.Index.Section> Section
    {
      [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
      get
      {
        return this.sectionValue;
      }
      [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
      set
      {
        this.sectionValue = value;
      }
    }
    [global::Microsoft.FSharp.Core.CompilationMappingAttribute(global::Microsoft.FSharp.Core.SourceConstructFlags.Field, 2)]
    internal global::Vallavan.SymbolReference.Index.ObjectContainer Container
    {
      [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
      get
      {
        return this.containerValue;
      }
    }
    /// <summary>
    /// Stores the arguments unchecked. The container must be non-null, because GetHashCode and
    /// Equals call methods on it directly.
    /// </summary>
    [global::System.Diagnostics.CodeAnalysis.DynamicDependencyAttribute(global::System.Diagnostics.CodeAnalysis.DynamicallyAccessedMemberTypes.PublicFields | global::System.Diagnostics.CodeAnalysis.DynamicallyAccessedMemberTypes.NonPublicFields | global::System.Diagnostics.CodeAnalysis.DynamicallyAccessedMemberTypes.PublicProperties | global::System.Diagnostics.CodeAnalysis.DynamicallyAccessedMemberTypes.NonPublicProperties, typeof (global::Vallavan.SymbolReference.Index.StateStackFrame))]
    internal StateStackFrame(int typeDepth, FSharpValueOption<global::Vallavan.SymbolReference.Index.Section> section, global::Vallavan.SymbolReference.Index.ObjectContainer container) : base()
    {
      this.nestingDepth = typeDepth;
      this.sectionValue = section;
      this.containerValue = container;
    }
    public override string ToString()
    {
      return global::Microsoft.FSharp.Core.ExtraTopLevelOperators.PrintFormatToString<global::Microsoft.FSharp.Core.FSharpFunc<Vallavan.SymbolReference.Index.StateStackFrame, string>>(new global::Microsoft.FSharp.Core.PrintfFormat<global::Microsoft.FSharp.Core.FSharpFunc<Vallavan.SymbolReference.Index.StateStackFrame, string>, global::Microsoft.FSharp.Core.Unit, string, string, Vallavan.SymbolReference.Index.StateStackFrame>("%+A")).Invoke(this);
    }
    /// <summary>
    /// Mixes container, then section, then depth, using the same step as ObjectContainer and a seed
    /// of 0. Hashing a frame therefore also hashes the container's collections through FSharp.Core
    /// generic hashing.
    /// </summary>
    public int GetHashCode(global::System.Collections.IEqualityComparer comp)
    {
      int hash = 0;
      hash = -1640531527 + (this.containerValue.GetHashCode(comp) + ((hash << 6) + (hash >> 2)));
      hash = -1640531527 + (this.sectionValue.GetHashCode(comp) + ((hash << 6) + (hash >> 2)));
      hash = -1640531527 + (this.nestingDepth + ((hash << 6) + (hash >> 2)));
      return hash;
    }
    public sealed override int GetHashCode()
    {
      return this.GetHashCode((global::System.Collections.IEqualityComparer) global::Microsoft.FSharp.Core.LanguagePrimitives.GenericEqualityComparer);
    }
    internal bool Equals(global::Vallavan.SymbolReference.Index.StateStackFrame obj, global::System.Collections.IEqualityComparer comp)
    {
      // A null argument gives false. Otherwise depth is checked first, then section, then
      // container, stopping at the first difference: frames at depths 2 and 3 differ without their
      // sections or containers being compared.
      return (object) obj != null ? this.nestingDepth == obj.nestingDepth && this.sectionValue.Equals((object) obj.sectionValue, comp) && this.containerValue.Equals(obj.containerValue, comp) : false;
    }
    /// <summary>
    /// A null or non-frame argument returns false instead of throwing.
    /// </summary>
    public bool Equals(object obj, global::System.Collections.IEqualityComparer comp)
    {
      global::Vallavan.SymbolReference.Index.StateStackFrame symbolIndexObjectInfo = this;
      global::Vallavan.SymbolReference.Index.StateStackFrame stackFrame = obj as global::Vallavan.SymbolReference.Index.StateStackFrame;
      if (stackFrame != null)
        return symbolIndexObjectInfo.Equals(stackFrame, comp);
      return false;
    }
    /// <summary>
    /// Uses FSharp.Core's default comparer, so the typed and untyped Equals agree.
    /// </summary>
    public bool Equals(global::Vallavan.SymbolReference.Index.StateStackFrame obj)
    {
      return this.Equals((object) obj, (global::System.Collections.IEqualityComparer) global::Microsoft.FSharp.Core.LanguagePrimitives.GenericEqualityComparer);
    }
    /// <summary>
    /// The as-cast filters out null and other types before the comparer overload runs.
    /// </summary>
    public sealed override bool Equals(object obj)
    {
      global::Vallavan.SymbolReference.Index.StateStackFrame symbolIndexObjectInfo = this;
      global::Vallavan.SymbolReference.Index.StateStackFrame stackFrame = obj as global::Vallavan.SymbolReference.Index.StateStackFrame;
      if (stackFrame != null)
        return symbolIndexObjectInfo.Equals(stackFrame, (global::System.Collections.IEqualityComparer) global::Microsoft.FSharp.Core.LanguagePrimitives.GenericEqualityComparer);
      return false;
    }
  }
}
