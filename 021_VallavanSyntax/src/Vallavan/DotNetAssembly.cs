/*
 * Models a syntax node as an F# discriminated union written in C#, with three shapes: a shared
 * empty value, a pair of nodes, and a declaration holding an identifier, a property, a type
 * declaration and source positions. Every constructor of the union and its case classes is
 * internal, so code outside this assembly builds values only through the DotNetAssemblyEmpty
 * property and the two New factories. Callers tell the cases apart with the Is properties or Tag.
 * Pairs nest, so a run of declarations forms a binary tree whose leaves are declarations or the
 * empty value. The CompilationMapping attributes give FSharp.Core reflection and printing the case
 * and field layout, and the nested debug-view classes decide what a debugger shows for each case.
 */
using System;
using System.Collections.Immutable;
using System.Diagnostics;
using System.Diagnostics.CodeAnalysis;
using System.Runtime.CompilerServices;
using System.Runtime.InteropServices;
using Microsoft.FSharp.Core;
namespace Vallavan {
namespace Syntax {
/// <summary>
/// NoEquality and NoComparison make F# code reject = and compare on these values. SumType marks the
/// class as a union for FSharp.Core reflection.
/// </summary>
[Serializable]
[StructLayout(LayoutKind.Auto, CharSet = CharSet.Auto)]
[NoEquality]
[NoComparison]
[DebuggerDisplay("{__DebugDisplay(),nq}")]
[CompilationMapping(SourceConstructFlags.SumType)]
public abstract class DotNetAssembly
{
  /// <summary>
  /// Created once, when the type is initialized; DotNetAssemblyEmpty hands this same object to
  /// every caller.
  /// </summary>
  [DebuggerBrowsable(DebuggerBrowsableState.Never)]
  internal static readonly DotNetAssembly _unique_DotNetAssemblyEmpty = new _DotNetAssemblyEmpty();

  /// <summary>
  /// Internal, so only types in this assembly can derive from the union, which keeps the set of
  /// cases closed. DynamicDependency keeps fields, properties and nested case types from being
  /// trimmed away, because reflection reaches them.
  /// </summary>
  [DynamicDependency(DynamicallyAccessedMemberTypes.PublicFields | DynamicallyAccessedMemberTypes.NonPublicFields | DynamicallyAccessedMemberTypes.PublicNestedTypes | DynamicallyAccessedMemberTypes.NonPublicNestedTypes | DynamicallyAccessedMemberTypes.PublicProperties | DynamicallyAccessedMemberTypes.NonPublicProperties, typeof(DotNetAssembly))]
  [DebuggerNonUserCode]
  internal DotNetAssembly() {}

  [DebuggerNonUserCode]
  [DebuggerBrowsable(DebuggerBrowsableState.Never)]
  public static DotNetAssembly DotNetAssemblyEmpty {
    // UnionCase 0 marks this getter as the maker of case 0 for FSharp.Core reflection, which
    // matches the 0 that Tag returns.
    [CompilationMapping(SourceConstructFlags.UnionCase, 0)]
    [DebuggerNonUserCode]
    get {
      return _unique_DotNetAssemblyEmpty;
    }
  }

  [DebuggerNonUserCode]
  [DebuggerBrowsable(DebuggerBrowsableState.Never)]
  public bool IsDotNetAssemblyEmpty {
    [DebuggerNonUserCode]
    get {
      // This is a type test, not a comparison with the shared instance, so any
      // _DotNetAssemblyEmpty object counts as empty.
      return this is _DotNetAssemblyEmpty;
    }
  }

  /// <summary>
  /// Case 1 joins two nodes without checking them, so either part may be empty, another sequence,
  /// or null if null is passed. Nesting builds trees such as Sequence(Sequence(a, b), Empty).
  /// </summary>
  [CompilationMapping(SourceConstructFlags.UnionCase, 1)]
  [DebuggerNonUserCode]
  public static DotNetAssembly NewDotNetAssemblySequence(DotNetAssembly item1, DotNetAssembly item2) {
    return new DotNetAssemblySequence(item1, item2);
  }

  [DebuggerNonUserCode]
  [DebuggerBrowsable(DebuggerBrowsableState.Never)]
  public bool IsDotNetAssemblySequence {
    [DebuggerNonUserCode]
    get {
      return this is DotNetAssemblySequence;
    }
  }

  /// <summary>
  /// Case 2 is named DotNetAssembly but is backed by the DotNetAssemblyDeclaration class. Every
  /// argument, the positions array included, is stored as given.
  /// </summary>
  [CompilationMapping(SourceConstructFlags.UnionCase, 2)]
  [DebuggerNonUserCode]
  public static DotNetAssembly NewDotNetAssembly(Identifier _id, Property item2, DotNetTypeDeclaration item3, ImmutableArray<Position> item4) {
    return new DotNetAssemblyDeclaration(_id, item2, item3, item4);
  }

  [DebuggerNonUserCode]
  [DebuggerBrowsable(DebuggerBrowsableState.Never)]
  public bool IsDotNetAssembly {
    [DebuggerNonUserCode]
    get {
      return this is DotNetAssemblyDeclaration;
    }
  }

  [DebuggerNonUserCode]
  [DebuggerBrowsable(DebuggerBrowsableState.Never)]
  public int Tag {
    [DebuggerNonUserCode]
    get {
      // The tag comes from the runtime class: a declaration gives 2, a sequence gives 1, and the
      // empty case gives 0. For example, NewDotNetAssemblySequence(x, y).Tag is 1. These numbers
      // match the UnionCase indices on the factories.
      return this is DotNetAssemblyDeclaration ? 2 : this is DotNetAssemblySequence ? 1 : 0;
    }
  }

  /// <summary>
  /// Backs the DebuggerDisplay attributes on this type and on each case class. It renders the value
  /// with F# %A structured formatting, and nq shows the result without quotes.
  /// </summary>
  [DebuggerNonUserCode]
  [SpecialName]
  internal object __DebugDisplay() {
    return ExtraTopLevelOperators.PrintFormatToString<
      FSharpFunc<DotNetAssembly,
      string>>(
        new PrintfFormat<
          FSharpFunc<DotNetAssembly,
          string>,
          Unit,
          string,
          string,
          string>("%+0.8A"))
        .Invoke(this);
  }

  /// <summary>
  /// Prints the whole value with F# %A structured formatting, nested cases included, so a deep
  /// sequence tree gives long output.
  /// </summary>
  public override string ToString() {
    return ExtraTopLevelOperators.PrintFormatToString<
      FSharpFunc<DotNetAssembly,
      string>>(
        new PrintfFormat<
          FSharpFunc<DotNetAssembly,
          string>,
          Unit,
          string,
          string,
          DotNetAssembly>("%+A"))
        .Invoke(this);
  }

  /// <summary>
  /// Makes the same type test as IsDotNetAssemblyEmpty, under a shorter name.
  /// </summary>
  public bool IsEmpty {
    get {
      return this is _DotNetAssemblyEmpty;
    }
  }

  /// <summary>
  /// Backs the empty case. It holds no data, so every instance is interchangeable with the shared
  /// one.
  /// </summary>
  [Serializable]
  [SpecialName]
  [DebuggerTypeProxy(typeof(DotNetAssembly.DotNetAssemblyEmptyDebugView))]
  [DebuggerDisplay("{__DebugDisplay(),nq}")]
  internal class _DotNetAssemblyEmpty : DotNetAssembly
  {
    [DynamicDependency(DynamicallyAccessedMemberTypes.PublicFields | DynamicallyAccessedMemberTypes.NonPublicFields | DynamicallyAccessedMemberTypes.PublicProperties | DynamicallyAccessedMemberTypes.NonPublicProperties, typeof(DotNetAssembly))]
    [DebuggerNonUserCode]
    internal _DotNetAssemblyEmpty() {}
  }

  /// <summary>
  /// Case 1 is an immutable pair. Its readonly fields are set only in the constructor and are read
  /// through Item1 and Item2.
  /// </summary>
  [Serializable]
  [SpecialName]
  [DebuggerTypeProxy(typeof(DotNetAssembly.DotNetAssemblySequenceDebugView))]
  [DebuggerDisplay("{__DebugDisplay(),nq}")]
  public class DotNetAssemblySequence : DotNetAssembly
  {
    [DebuggerBrowsable(DebuggerBrowsableState.Never)]
    internal readonly DotNetAssembly item1;
    [DebuggerBrowsable(DebuggerBrowsableState.Never)]
    internal readonly DotNetAssembly item2;
    [DynamicDependency(DynamicallyAccessedMemberTypes.PublicFields | DynamicallyAccessedMemberTypes.NonPublicFields | DynamicallyAccessedMemberTypes.PublicProperties | DynamicallyAccessedMemberTypes.NonPublicProperties, typeof(DotNetAssembly))]
    [DebuggerNonUserCode]
    internal DotNetAssemblySequence(DotNetAssembly item1, DotNetAssembly item2) {
      this.item1 = item1;
      this.item2 = item2;
    }
    /// <summary>
    /// Field index 1, 0 ties this property to the first field of case 1 for FSharp.Core reflection;
    /// Item2 below is field 1, 1.
    /// </summary>
    [CompilationMapping(SourceConstructFlags.Field, 1, 0)]
    [DebuggerNonUserCode]
    public  DotNetAssembly Item1 {
      [DebuggerNonUserCode]
      get {
        return item1;
      }
    }
    [CompilationMapping(SourceConstructFlags.Field, 1, 1)]
    [DebuggerNonUserCode]
    public  DotNetAssembly Item2 {
      [DebuggerNonUserCode]
      get {
        return item2;
      }
    }
  }

  // C# cannot name a nested class as its union, so FSharp.Core, finding no class of the case's name,
  // reads the fields of case DotNetAssembly from the union type.
  [CompilationMapping(SourceConstructFlags.Field, 2, 0)]
  internal Identifier DotNetAssemblyId => ((DotNetAssemblyDeclaration)this).id;
  [CompilationMapping(SourceConstructFlags.Field, 2, 1)]
  internal Property DotNetAssemblyItem2 => ((DotNetAssemblyDeclaration)this).Item2;
  [CompilationMapping(SourceConstructFlags.Field, 2, 2)]
  internal DotNetTypeDeclaration DotNetAssemblyItem3 => ((DotNetAssemblyDeclaration)this).Item3;
  [CompilationMapping(SourceConstructFlags.Field, 2, 3)]
  internal ImmutableArray<Position> DotNetAssemblyItem4 => ((DotNetAssemblyDeclaration)this).Item4;

  /// <summary>
  /// Case 2 is an immutable record. Its fields are read by the public properties, by the debug
  /// view, and by the DotNetAssembly accessors on the base class.
  /// </summary>
  [Serializable]
  [SpecialName]
  [DebuggerTypeProxy(typeof(DotNetAssembly.DotNetAssemblyDeclarationDebugView))]
  [DebuggerDisplay("{__DebugDisplay(),nq}")]
  public class DotNetAssemblyDeclaration : DotNetAssembly
  {
    [DebuggerBrowsable(DebuggerBrowsableState.Never)]
    internal readonly Identifier _id;
    [DebuggerBrowsable(DebuggerBrowsableState.Never)]
    internal readonly Property item2;
    [DebuggerBrowsable(DebuggerBrowsableState.Never)]
    internal readonly DotNetTypeDeclaration item3;
    [DebuggerBrowsable(DebuggerBrowsableState.Never)]
    internal readonly ImmutableArray<Position> item4;
    [DynamicDependency(DynamicallyAccessedMemberTypes.PublicFields | DynamicallyAccessedMemberTypes.NonPublicFields | DynamicallyAccessedMemberTypes.PublicProperties | DynamicallyAccessedMemberTypes.NonPublicProperties, typeof(DotNetAssembly))]
    [DebuggerNonUserCode]
    internal DotNetAssemblyDeclaration(Identifier _id, Property item2, DotNetTypeDeclaration item3, ImmutableArray<Position> item4) {
      this._id = _id;
      this.item2 = item2;
      this.item3 = item3;
      this.item4 = item4;
    }
    /// <summary>
    /// The identifier is exposed under the name id rather than Item1, and this property carries
    /// field index 2, 0.
    /// </summary>
    [CompilationMapping(SourceConstructFlags.Field, 2, 0)]
    [DebuggerNonUserCode]
    public  Identifier id {
      [DebuggerNonUserCode]
      get {
        return _id;
      }
    }
    [CompilationMapping(SourceConstructFlags.Field, 2, 1)]
    [DebuggerNonUserCode]
    public  Property Item2 {
      [DebuggerNonUserCode]
      get {
        return item2;
      }
    }
    [CompilationMapping(SourceConstructFlags.Field, 2, 2)]
    [DebuggerNonUserCode]
    public  DotNetTypeDeclaration Item3 {
      [DebuggerNonUserCode]
      get {
        return item3;
      }
    }
    [CompilationMapping(SourceConstructFlags.Field, 2, 3)]
    [DebuggerNonUserCode]
    public  ImmutableArray<Position> Item4 {
      [DebuggerNonUserCode]
      get {
        return item4;
      }
    }
  }

  /// <summary>
  /// Debugger proxy for the empty case. It has no visible members, so the debugger lists no fields
  /// for that value.
  /// </summary>
  [SpecialName]
  internal class DotNetAssemblyEmptyDebugView {
    [DebuggerBrowsable(DebuggerBrowsableState.Never)]
    internal DotNetAssembly._DotNetAssemblyEmpty _obj;
    [DynamicDependency(DynamicallyAccessedMemberTypes.PublicFields | DynamicallyAccessedMemberTypes.NonPublicFields | DynamicallyAccessedMemberTypes.PublicProperties | DynamicallyAccessedMemberTypes.NonPublicProperties, typeof(DotNetAssembly))]
    [DebuggerNonUserCode]
    public DotNetAssemblyEmptyDebugView(_DotNetAssemblyEmpty obj) {
      this._obj = obj;
    }
  }

  /// <summary>
  /// Debugger proxy for a pair. The debugger shows Item1 and Item2 in place of the hidden raw
  /// fields, and each child can be expanded in turn.
  /// </summary>
  [SpecialName]
  internal class DotNetAssemblySequenceDebugView {
    [DebuggerBrowsable(DebuggerBrowsableState.Never)]
    internal DotNetAssembly.DotNetAssemblySequence _obj;
    [DynamicDependency(DynamicallyAccessedMemberTypes.PublicFields | DynamicallyAccessedMemberTypes.NonPublicFields | DynamicallyAccessedMemberTypes.PublicProperties | DynamicallyAccessedMemberTypes.NonPublicProperties, typeof(DotNetAssembly))]
    [DebuggerNonUserCode]
    public DotNetAssemblySequenceDebugView(DotNetAssembly.DotNetAssemblySequence obj) {
      this._obj = obj;
    }
    [CompilationMapping(SourceConstructFlags.Field, 1, 0)]
    [DebuggerNonUserCode]
    public  DotNetAssembly Item1 {
      [DebuggerNonUserCode]
      get {
        return _obj.item1;
      }
    }
    [CompilationMapping(SourceConstructFlags.Field, 1, 1)]
    [DebuggerNonUserCode]
    public  DotNetAssembly Item2 {
      [DebuggerNonUserCode]
      get {
        return _obj.item2;
      }
    }
  }

  /// <summary>
  /// Debugger proxy for a declaration. It shows id and the three items by reading the case object's
  /// internal fields directly.
  /// </summary>
  [SpecialName]
  internal class DotNetAssemblyDeclarationDebugView {
    [DebuggerBrowsable(DebuggerBrowsableState.Never)]
    internal DotNetAssembly.DotNetAssemblyDeclaration _obj;
    [DynamicDependency(DynamicallyAccessedMemberTypes.PublicFields | DynamicallyAccessedMemberTypes.NonPublicFields | DynamicallyAccessedMemberTypes.PublicProperties | DynamicallyAccessedMemberTypes.NonPublicProperties, typeof(DotNetAssembly))]
    [DebuggerNonUserCode]
    public DotNetAssemblyDeclarationDebugView(DotNetAssembly.DotNetAssemblyDeclaration obj) {
      this._obj = obj;
    }
    [CompilationMapping(SourceConstructFlags.Field, 2, 0)]
    [DebuggerNonUserCode]
    public  Identifier id {
      [DebuggerNonUserCode]
      get {
        return _obj._id;
      }
    }
    [CompilationMapping(SourceConstructFlags.Field, 2, 1)]
    [DebuggerNonUserCode]
    public  Property Item2 {
      [DebuggerNonUserCode]
      get {
        return _obj.item2;
      }
    }
    [CompilationMapping(SourceConstructFlags.Field, 2, 2)]
    [DebuggerNonUserCode]
    public  DotNetTypeDeclaration Item3 {
      [DebuggerNonUserCode]
      get {
        return _obj.item3;
      }
    }
    [CompilationMapping(SourceConstructFlags.Field, 2, 3)]
    [DebuggerNonUserCode]
    public  ImmutableArray<Position> Item4 {
      [DebuggerNonUserCode]
      get {
        return _obj.item4;
      }
    }
  }
}
}
}
