// ReSharper disable RedundantNameQualifier
// ReSharper disable InconsistentNaming
// ReSharper disable RedundantUsingDirective
// ReSharper disable RedundantExtendsListEntry
// ReSharper disable RedundantTypeDeclarationBody
// ReSharper disable UnusedTypeParameter
#pragma warning disable 1182
using global::Vallavan.Index;

namespace Vallavan.Index
{
  using global::Microsoft.FSharp.Core;
  using global::Vallavan.Syntax;
  using global::System;
  using global::System.Collections;
  using global::System.Collections.Generic;
  using global::System.Diagnostics;
  using global::System.Diagnostics.CodeAnalysis;
  using global::System.Runtime.CompilerServices;
  using global::System.Threading.Tasks;

  /// <summary>
  /// Represents one control change on a page as one of three cases, Add, Modify or Move, each
  /// wrapping its own change node, and lets callers treat any case alike as an
  /// IDeclarationIndexNode. Node, Context, Identifier and Kind all branch on the case and read from
  /// or forward to the wrapped item. Equality compares the case first and only then the wrapped
  /// items, and hashing mixes the case tag into the item's hash, so two different cases holding
  /// equal items are unequal. The case constructors are internal, so code outside the assembly
  /// builds values only through NewAdd, NewModify and NewMove.
  /// </summary>
  [Serializable]
  [CompilationMapping(SourceConstructFlags.SumType)]
  [DebuggerDisplay("{__DebugDisplay(),nq}")]
  [RequireQualifiedAccess]
  public abstract class PageControlChangeIndexNode<c> : IEquatable<PageControlChangeIndexNode<c>>, IStructuralEquatable, IDeclarationIndexNode<c>
  {
    /// <summary>
    /// Forwards to the wrapped item through Node, so an item stored as null makes this getter
    /// throw.
    /// </summary>
    public FSharpOption<c> Context
    {
      get
      {
        return this.Node.Context;
      }
    }

    /// <summary>
    /// Delegates to the explicit interface implementation, which reads the identifier field of
    /// whichever item this case wraps.
    /// </summary>
    public global::Vallavan.Syntax.Identifier Identifier
    {
      get
      {
        return ((IDeclarationIndexNode<c>)this).Identifier;
      }
    }

    /// <summary>
    /// Any value that is neither Modify nor Move reports "Add"; Tag and Node use the same fallback.
    /// </summary>
    public string Kind
    {
      get
      {
        PageControlChangeIndexNode<c> pageControlChangeIndexNode = this;
        if (pageControlChangeIndexNode is PageControlChangeIndexNode<c>.Modify)
          return "Modify";
        if (pageControlChangeIndexNode is PageControlChangeIndexNode<c>.Move)
          return "Move";
        return "Add";
      }
    }

    /// <summary>
    /// Returns the wrapped item as IIndexNode&lt;c&gt;; the case is found by type tests in the
    /// order Modify, then Move, with Add taken by a cast when both tests fail.
    /// </summary>
    public global::Vallavan.Index.IIndexNode<c> Node
    {
      get
      {
        PageControlChangeIndexNode<c> pageControlChangeIndexNode = this;
        if (pageControlChangeIndexNode is PageControlChangeIndexNode<c>.Modify)
          return ((PageControlChangeIndexNode<c>.Modify)pageControlChangeIndexNode).item;
        return !(pageControlChangeIndexNode is PageControlChangeIndexNode<c>.Move) ? ((PageControlChangeIndexNode<c>.Add)pageControlChangeIndexNode).item : ((PageControlChangeIndexNode<c>.Move)pageControlChangeIndexNode).item;
      }
    }

    /// <summary>
    /// Same forwarding as the public Context, so both views of the interface give the item's
    /// context.
    /// </summary>
    FSharpOption<c> IIndexNode<c>.Context
    {
      get
      {
        return this.Node.Context;
      }
    }

    /// <summary>
    /// Reads the identifier field straight from the item, which the public Identifier property
    /// relies on.
    /// </summary>
    global::Vallavan.Syntax.Identifier IDeclarationIndexNode<c>.Identifier
    {
      get
      {
        PageControlChangeIndexNode<c> pageControlChangeIndexNode = this;
        if (pageControlChangeIndexNode is PageControlChangeIndexNode<c>.Modify)
          return ((PageControlChangeIndexNode<c>.Modify)pageControlChangeIndexNode).item.identifier;
        return !(pageControlChangeIndexNode is PageControlChangeIndexNode<c>.Move) ? ((PageControlChangeIndexNode<c>.Add)pageControlChangeIndexNode).item.identifier : ((PageControlChangeIndexNode<c>.Move)pageControlChangeIndexNode).item.identifier;
      }
    }

    /// <summary>
    /// Called by the DebuggerDisplay attribute on this type and on each case; it formats with F# %A
    /// structured printing under a different format string than ToString.
    /// </summary>
    [DebuggerNonUserCode]
    [SpecialName]
    internal object __DebugDisplay()
    {
      return ExtraTopLevelOperators.PrintFormatToString<FSharpFunc<PageControlChangeIndexNode<c>, string>>(new PrintfFormat<FSharpFunc<PageControlChangeIndexNode<c>, string>, Unit, string, string, string>("%+0.8A")).Invoke(this);
    }

    /// <summary>
    /// Uses F# %A structured printing with the + flag, so the text comes from the value's structure
    /// rather than from a hand-written format.
    /// </summary>
    public override string ToString()
    {
      return ExtraTopLevelOperators.PrintFormatToString<FSharpFunc<PageControlChangeIndexNode<c>, string>>(new PrintfFormat<FSharpFunc<PageControlChangeIndexNode<c>, string>, Unit, string, string, PageControlChangeIndexNode<c>>("%+A")).Invoke(this);
    }

    /// <summary>
    /// Mixes the case tag into the item's hash as -1640531527 + (hash(item) + ((tag &lt;&lt; 6) +
    /// (tag &gt;&gt; 2))). For Modify, tag 1 adds 64 + 0 = 64; for Move, tag 2 adds 128 + 0 = 128;
    /// for Add, tag 0 adds nothing, so an Add hashes to -1640531527 + hash(item).
    /// </summary>
    public int GetHashCode(IEqualityComparer comp)
    {
      if (this != null)
      {
        int num1;
        PageControlChangeIndexNode<c> controlChangeIndexNode = this;
        if (controlChangeIndexNode is PageControlChangeIndexNode<c>.Modify modify)
        {
          num1 = 1;
          return -1640531527 + (LanguagePrimitives.HashCompare.GenericHashWithComparerIntrinsic(comp, modify.item) + ((num1 << 6) + (num1 >> 2)));
        }
        if (controlChangeIndexNode is PageControlChangeIndexNode<c>.Move move)
        {
          num1 = 2;
          return -1640531527 + (LanguagePrimitives.HashCompare.GenericHashWithComparerIntrinsic(comp, move.item) + ((num1 << 6) + (num1 >> 2)));
        }
        // Anything that is not Modify or Move is cast to Add, with tag 0.
        PageControlChangeIndexNode<c>.Add add = (PageControlChangeIndexNode<c>.Add)controlChangeIndexNode;
        num1 = 0;
        return -1640531527 + (LanguagePrimitives.HashCompare.GenericHashWithComparerIntrinsic(comp, add.item) + ((num1 << 6) + (num1 >> 2)));
      }
      return 0;
    }

    /// <summary>
    /// Hashes with F#'s generic equality comparer, so the plain hash agrees with Equals(obj, comp)
    /// when that same comparer is passed.
    /// </summary>
    public sealed override int GetHashCode()
    {
      return this.GetHashCode(LanguagePrimitives.GenericEqualityComparer);
    }

    /// <summary>
    /// Two values are equal only when their tags match and comp finds their items equal; a non-null
    /// value never equals null.
    /// </summary>
    public bool Equals(PageControlChangeIndexNode<c> obj, IEqualityComparer comp)
    {
      if (this != null)
      {
        if (obj != null)
        {
          PageControlChangeIndexNode<c> pageControlChangeIndexNode1 = this;
          int num1;
          // Tags here use the same numbering as Tag: Modify is 1, Move is 2, and anything else is
          // 0.
          if (!(pageControlChangeIndexNode1 is PageControlChangeIndexNode<c>.Modify))
            num1 = pageControlChangeIndexNode1 is PageControlChangeIndexNode<c>.Move ? 2 : 0;
          else
            num1 = 1;
          PageControlChangeIndexNode<c> pageControlChangeIndexNode2 = obj;
          int num3;
          if (!(pageControlChangeIndexNode2 is PageControlChangeIndexNode<c>.Modify))
            num3 = pageControlChangeIndexNode2 is PageControlChangeIndexNode<c>.Move ? 2 : 0;
          else
            num3 = 1;
          int num4 = num3;
          // Different cases are unequal before the items are looked at, which is what lets the
          // casts of obj below assume the same case as this.
          if (num1 == num4)
          {
            PageControlChangeIndexNode<c> controlChangeIndexNode = this;
            PageControlChangeIndexNode<c>.Add add1;
            if (!(controlChangeIndexNode is PageControlChangeIndexNode<c>.Modify))
            {
              if (controlChangeIndexNode is PageControlChangeIndexNode<c>.Move)
              {
                PageControlChangeIndexNode<c>.Move move1 = (PageControlChangeIndexNode<c>.Move)controlChangeIndexNode;
                PageControlChangeIndexNode<c>.Move move2 = (PageControlChangeIndexNode<c>.Move)obj;
                return LanguagePrimitives.HashCompare.GenericEqualityWithComparerIntrinsic(comp, move1.item, move2.item);
              }
              add1 = (PageControlChangeIndexNode<c>.Add)controlChangeIndexNode;
              PageControlChangeIndexNode<c>.Add add2 = (PageControlChangeIndexNode<c>.Add)obj;
              return LanguagePrimitives.HashCompare.GenericEqualityWithComparerIntrinsic(comp, add1.item, add2.item);
            }
            PageControlChangeIndexNode<c>.Modify modify1 = (PageControlChangeIndexNode<c>.Modify)controlChangeIndexNode;
            PageControlChangeIndexNode<c>.Modify modify2 = (PageControlChangeIndexNode<c>.Modify)obj;
            return LanguagePrimitives.HashCompare.GenericEqualityWithComparerIntrinsic(comp, modify1.item, modify2.item);
          }
          return false;
        }
        return false;
      }
      return obj == null;
    }

    /// <summary>
    /// Returns false for null or for an object of any other type instead of throwing, and otherwise
    /// uses the typed overload with the same comparer.
    /// </summary>
    public bool Equals(object obj, IEqualityComparer comp)
    {
      PageControlChangeIndexNode<c> obj1 = obj as PageControlChangeIndexNode<c>;
      if (obj1 != null)
        return this.Equals(obj1, comp);
      return false;
    }

    /// <summary>
    /// Builds the Add case, tag 0, storing item exactly as given.
    /// </summary>
    [CompilationMapping(SourceConstructFlags.UnionCase, 0)]
    [DebuggerNonUserCode]
    public static PageControlChangeIndexNode<c> NewAdd(AddControlChangeIndexNode<c> item)
    {
      return new PageControlChangeIndexNode<c>.Add(item);
    }

    /// <summary>
    /// A type test on the case class, giving the same answer as Tag == 0.
    /// </summary>
    [DebuggerBrowsable(DebuggerBrowsableState.Never)]
    [DebuggerNonUserCode]
    public bool IsAdd
    {
      [DebuggerNonUserCode] get
      {
        return (object)this is PageControlChangeIndexNode<c>.Add;
      }
    }

    /// <summary>
    /// Builds the Modify case, tag 1, storing item exactly as given.
    /// </summary>
    [CompilationMapping(SourceConstructFlags.UnionCase, 1)]
    [DebuggerNonUserCode]
    public static PageControlChangeIndexNode<c> NewModify(ModifyControlChangeIndexNode<c> item)
    {
      return new PageControlChangeIndexNode<c>.Modify(item);
    }

    /// <summary>
    /// A type test on the case class, giving the same answer as Tag == 1.
    /// </summary>
    [DebuggerBrowsable(DebuggerBrowsableState.Never)]
    [DebuggerNonUserCode]
    public bool IsModify
    {
      [DebuggerNonUserCode] get
      {
        return (object)this is PageControlChangeIndexNode<c>.Modify;
      }
    }

    /// <summary>
    /// Builds the Move case, tag 2, storing item exactly as given.
    /// </summary>
    [CompilationMapping(SourceConstructFlags.UnionCase, 2)]
    [DebuggerNonUserCode]
    public static PageControlChangeIndexNode<c> NewMove(MoveControlChangeIndexNode<c> item)
    {
      return new PageControlChangeIndexNode<c>.Move(item);
    }

    /// <summary>
    /// A type test on the case class, giving the same answer as Tag == 2.
    /// </summary>
    [DebuggerBrowsable(DebuggerBrowsableState.Never)]
    [DebuggerNonUserCode]
    public bool IsMove
    {
      [DebuggerNonUserCode] get
      {
        return (object)this is PageControlChangeIndexNode<c>.Move;
      }
    }

    /// <summary>
    /// Matches the case indexes on NewAdd, NewModify and NewMove: Move is 2, Modify is 1, and
    /// anything else is 0.
    /// </summary>
    [DebuggerBrowsable(DebuggerBrowsableState.Never)]
    [DebuggerNonUserCode]
    public int Tag
    {
      [DebuggerNonUserCode] get
      {
        PageControlChangeIndexNode<c> pageControlChangeIndexNode = this;
        if (pageControlChangeIndexNode is PageControlChangeIndexNode<c>.Move)
          return 2;
        return pageControlChangeIndexNode is PageControlChangeIndexNode<c>.Modify ? 1 : 0;
      }
    }

    /// <summary>
    /// Same case-then-item check as Equals(obj, comp), but it compares items with F#'s generic ER
    /// equality instead of a supplied comparer.
    /// </summary>
    public bool Equals(PageControlChangeIndexNode<c> obj)
    {
      if (this != null)
      {
        if (obj != null)
        {
          PageControlChangeIndexNode<c> pageControlChangeIndexNode1 = this;
          int num1;
          if (!(pageControlChangeIndexNode1 is PageControlChangeIndexNode<c>.Modify))
            num1 = pageControlChangeIndexNode1 is PageControlChangeIndexNode<c>.Move ? 2 : 0;
          else
            num1 = 1;
          PageControlChangeIndexNode<c> pageControlChangeIndexNode2 = obj;
          int num3;
          if (!(pageControlChangeIndexNode2 is PageControlChangeIndexNode<c>.Modify))
            num3 = pageControlChangeIndexNode2 is PageControlChangeIndexNode<c>.Move ? 2 : 0;
          else
            num3 = 1;
          int num4 = num3;
          if (num1 == num4)
          {
            PageControlChangeIndexNode<c> controlChangeIndexNode = this;
            PageControlChangeIndexNode<c>.Add add1;
            if (!(controlChangeIndexNode is PageControlChangeIndexNode<c>.Modify))
            {
              if (controlChangeIndexNode is PageControlChangeIndexNode<c>.Move)
              {
                PageControlChangeIndexNode<c>.Move move1 = (PageControlChangeIndexNode<c>.Move)controlChangeIndexNode;
                PageControlChangeIndexNode<c>.Move move2 = (PageControlChangeIndexNode<c>.Move)obj;
                return LanguagePrimitives.HashCompare.GenericEqualityERIntrinsic(move1.item, move2.item);
              }
              add1 = (PageControlChangeIndexNode<c>.Add)controlChangeIndexNode;
              PageControlChangeIndexNode<c>.Add add2 = (PageControlChangeIndexNode<c>.Add)obj;
              return LanguagePrimitives.HashCompare.GenericEqualityERIntrinsic(add1.item, add2.item);
            }
            PageControlChangeIndexNode<c>.Modify modify1 = (PageControlChangeIndexNode<c>.Modify)controlChangeIndexNode;
            PageControlChangeIndexNode<c>.Modify modify2 = (PageControlChangeIndexNode<c>.Modify)obj;
            return LanguagePrimitives.HashCompare.GenericEqualityERIntrinsic(modify1.item, modify2.item);
          }
          return false;
        }
        return false;
      }
      return obj == null;
    }

    /// <summary>
    /// Routes through the typed Equals; null or an object of another type gives false.
    /// </summary>
    public sealed override bool Equals(object obj)
    {
      PageControlChangeIndexNode<c> obj1 = obj as PageControlChangeIndexNode<c>;
      if (obj1 != null)
        return this.Equals(obj1);
      return false;
    }

    /// <summary>
    /// DynamicDependency keeps the listed fields, properties and nested types for trimming tools
    /// that would not otherwise see them used. The constructor is internal, so only the nested case
    /// classes derive from this type.
    /// </summary>
    [DynamicDependency(DynamicallyAccessedMemberTypes.PublicFields | DynamicallyAccessedMemberTypes.NonPublicFields | DynamicallyAccessedMemberTypes.PublicNestedTypes | DynamicallyAccessedMemberTypes.NonPublicNestedTypes | DynamicallyAccessedMemberTypes.PublicProperties | DynamicallyAccessedMemberTypes.NonPublicProperties, typeof (global::Vallavan.Index.PageControlChangeIndexNode<>))]
    [DebuggerNonUserCode]
    internal PageControlChangeIndexNode()
    {
    }

    /// <summary>
    /// Case 0, holding an AddControlChangeIndexNode that is fixed at construction by a readonly
    /// field.
    /// </summary>
    [Serializable]
    [DebuggerTypeProxy(typeof (global::Vallavan.Index.PageControlChangeIndexNode<>.AddDebugView))]
    [DebuggerDisplay("{__DebugDisplay(),nq}")]
    public class Add : global::Vallavan.Index.PageControlChangeIndexNode<c>
    {
      /// <summary>
      /// Hidden from the debugger's field view; the Item property and AddDebugView expose the same
      /// value.
      /// </summary>
      [DebuggerBrowsable(DebuggerBrowsableState.Never)]
      internal readonly global::Vallavan.Index.AddControlChangeIndexNode<c> item;

      /// <summary>
      /// The mapping attribute ties this property to field 0 of case 0.
      /// </summary>
      [CompilationMapping(SourceConstructFlags.Field, 0, 0)]
      [DebuggerNonUserCode]
      public global::Vallavan.Index.AddControlChangeIndexNode<c> Item
      {
        [DebuggerNonUserCode] get
        {
          return this.item;
        }
      }

      [DynamicDependency(DynamicallyAccessedMemberTypes.PublicFields | DynamicallyAccessedMemberTypes.NonPublicFields | DynamicallyAccessedMemberTypes.PublicProperties | DynamicallyAccessedMemberTypes.NonPublicProperties, typeof (global::Vallavan.Index.PageControlChangeIndexNode<>))]
      [DebuggerNonUserCode]
      internal Add(global::Vallavan.Index.AddControlChangeIndexNode<c> item)
      {
        this.item = item;
      }
    }

    /// <summary>
    /// Case 1, holding a ModifyControlChangeIndexNode that is fixed at construction by a readonly
    /// field.
    /// </summary>
    [Serializable]
    [DebuggerTypeProxy(typeof (global::Vallavan.Index.PageControlChangeIndexNode<>.ModifyDebugView))]
    [DebuggerDisplay("{__DebugDisplay(),nq}")]
    public class Modify : global::Vallavan.Index.PageControlChangeIndexNode<c>
    {
      /// <summary>
      /// Hidden from the debugger's field view; the Item property and ModifyDebugView expose the
      /// same value.
      /// </summary>
      [DebuggerBrowsable(DebuggerBrowsableState.Never)]
      internal readonly global::Vallavan.Index.ModifyControlChangeIndexNode<c> item;

      [CompilationMapping(SourceConstructFlags.Field, 1, 0)]
      [DebuggerNonUserCode]
      public global::Vallavan.Index.ModifyControlChangeIndexNode<c> Item
      {
        [DebuggerNonUserCode] get
        {
          return this.item;
        }
      }

      [DynamicDependency(DynamicallyAccessedMemberTypes.PublicFields | DynamicallyAccessedMemberTypes.NonPublicFields | DynamicallyAccessedMemberTypes.PublicProperties | DynamicallyAccessedMemberTypes.NonPublicProperties, typeof (global::Vallavan.Index.PageControlChangeIndexNode<>))]
      [DebuggerNonUserCode]
      internal Modify(global::Vallavan.Index.ModifyControlChangeIndexNode<c> item)
      {
        this.item = item;
      }
    }

    /// <summary>
    /// Case 2, holding a MoveControlChangeIndexNode that is fixed at construction by a readonly
    /// field.
    /// </summary>
    [Serializable]
    [DebuggerTypeProxy(typeof (global::Vallavan.Index.PageControlChangeIndexNode<>.MoveDebugView))]
    [DebuggerDisplay("{__DebugDisplay(),nq}")]
    public class Move : global::Vallavan.Index.PageControlChangeIndexNode<c>
    {
      /// <summary>
      /// Hidden from the debugger's field view; the Item property and MoveDebugView expose the same
      /// value.
      /// </summary>
      [DebuggerBrowsable(DebuggerBrowsableState.Never)]
      internal readonly global::Vallavan.Index.MoveControlChangeIndexNode<c> item;

      [CompilationMapping(SourceConstructFlags.Field, 2, 0)]
      [DebuggerNonUserCode]
      public global::Vallavan.Index.MoveControlChangeIndexNode<c> Item
      {
        [DebuggerNonUserCode] get
        {
          return this.item;
        }
      }

      [DynamicDependency(DynamicallyAccessedMemberTypes.PublicFields | DynamicallyAccessedMemberTypes.NonPublicFields | DynamicallyAccessedMemberTypes.PublicProperties | DynamicallyAccessedMemberTypes.NonPublicProperties, typeof (global::Vallavan.Index.PageControlChangeIndexNode<>))]
      [DebuggerNonUserCode]
      internal Move(global::Vallavan.Index.MoveControlChangeIndexNode<c> item)
      {
        this.item = item;
      }
    }

    /// <summary>
    /// Shown by the debugger in place of an Add value through DebuggerTypeProxy, exposing only its
    /// Item.
    /// </summary>
    internal class AddDebugView
    {
      [DebuggerBrowsable(DebuggerBrowsableState.Never)]
      internal global::Vallavan.Index.PageControlChangeIndexNode<c>.Add _obj;

      [CompilationMapping(SourceConstructFlags.Field, 0, 0)]
      [DebuggerNonUserCode]
      public global::Vallavan.Index.AddControlChangeIndexNode<c> Item
      {
        [DebuggerNonUserCode] get
        {
          return this._obj.item;
        }
      }

      /// <summary>
      /// The debugger passes in the Add value being inspected; the proxy keeps a reference to it
      /// rather than copying the item.
      /// </summary>
      [DynamicDependency(DynamicallyAccessedMemberTypes.PublicFields | DynamicallyAccessedMemberTypes.NonPublicFields | DynamicallyAccessedMemberTypes.PublicProperties | DynamicallyAccessedMemberTypes.NonPublicProperties, typeof (global::Vallavan.Index.PageControlChangeIndexNode<>))]
      [DebuggerNonUserCode]
      public AddDebugView(global::Vallavan.Index.PageControlChangeIndexNode<c>.Add obj)
      {
        this._obj = obj;
      }
    }

    /// <summary>
    /// Shown by the debugger in place of a Modify value through DebuggerTypeProxy, exposing only
    /// its Item.
    /// </summary>
    internal class ModifyDebugView
    {
      [DebuggerBrowsable(DebuggerBrowsableState.Never)]
      internal global::Vallavan.Index.PageControlChangeIndexNode<c>.Modify _obj;

      [CompilationMapping(SourceConstructFlags.Field, 1, 0)]
      [DebuggerNonUserCode]
      public global::Vallavan.Index.ModifyControlChangeIndexNode<c> Item
      {
        [DebuggerNonUserCode] get
        {
          return this._obj.item;
        }
      }

      [DynamicDependency(DynamicallyAccessedMemberTypes.PublicFields | DynamicallyAccessedMemberTypes.NonPublicFields | DynamicallyAccessedMemberTypes.PublicProperties | DynamicallyAccessedMemberTypes.NonPublicProperties, typeof (global::Vallavan.Index.PageControlChangeIndexNode<>))]
      [DebuggerNonUserCode]
      public ModifyDebugView(global::Vallavan.Index.PageControlChangeIndexNode<c>.Modify obj)
      {
        this._obj = obj;
      }
    }

    /// <summary>
    /// Shown by the debugger in place of a Move value through DebuggerTypeProxy, exposing only its
    /// Item.
    /// </summary>
    internal class MoveDebugView
    {
      [DebuggerBrowsable(DebuggerBrowsableState.Never)]
      internal global::Vallavan.Index.PageControlChangeIndexNode<c>.Move _obj;

      [CompilationMapping(SourceConstructFlags.Field, 2, 0)]
      [DebuggerNonUserCode]
      public global::Vallavan.Index.MoveControlChangeIndexNode<c> Item
      {
        [DebuggerNonUserCode] get
        {
          return this._obj.item;
        }
      }

      [DynamicDependency(DynamicallyAccessedMemberTypes.PublicFields | DynamicallyAccessedMemberTypes.NonPublicFields | DynamicallyAccessedMemberTypes.PublicProperties | DynamicallyAccessedMemberTypes.NonPublicProperties, typeof (global::Vallavan.Index.PageControlChangeIndexNode<>))]
      [DebuggerNonUserCode]
      public MoveDebugView(global::Vallavan.Index.PageControlChangeIndexNode<c>.Move obj)
      {
        this._obj = obj;
      }
    }
  }
}
