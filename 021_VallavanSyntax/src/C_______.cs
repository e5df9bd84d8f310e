/*
 * Models two F#-style discriminated unions used in syntax trees, laid out so FSharp.Core's
 * reflection and printf can treat them as unions. ParameterDeclaration has three cases: a shared
 * empty value, a sequence that joins two declarations with an array of Position values, and a
 * typed declaration. ProcedureScope has four cases: Local, Internal and Protected each carry
 * positions, and Global is a single shared instance. ParameterDeclaration works out its case from
 * the runtime subclass. ProcedureScope stores its case number in a field that every case test
 * reads.
 */
using System;
using System.Collections.Immutable;
using System.Diagnostics;
using System.Runtime.CompilerServices;
using System.Runtime.InteropServices;
using Microsoft.FSharp.Core;
using Vallavan.Syntax;


namespace Vallavan.Syntax
{
  /// <summary>
  /// Abstract base of the union, and the only public way to build a case is through the static New*
  /// methods and the ParameterDeclarationEmpty property. The CompilationMapping numbers on those
  /// members (0, 1, 2) must match what Tag returns, or FSharp.Core's printing and reflection will
  /// pick the wrong case.
  /// </summary>
  [Serializable]
  [StructLayout(LayoutKind.Auto, CharSet=CharSet.Auto)]
  [NoEquality]
  [NoComparison]
  [DebuggerDisplay( "{__DebugDisplay(),nq}")]
  [CompilationMapping(SourceConstructFlags.SumType)]
  public abstract class ParameterDeclaration
  {
    /// <summary>
    /// The single instance handed out for the empty case, so every empty declaration obtained
    /// through ParameterDeclarationEmpty is the same object.
    /// </summary>
    [DebuggerBrowsable(DebuggerBrowsableState.Never)]
    internal static readonly ParameterDeclaration _unique_ParameterDeclarationEmpty = new _ParameterDeclarationEmpty();
    
    /// <summary>
    /// The empty case has no fields, and its constructor is internal, so outside code reaches it
    /// only through ParameterDeclarationEmpty.
    /// </summary>
    [Serializable]
    [SpecialName]
    [DebuggerTypeProxy(typeof(ParameterDeclarationEmptyDebugView))]
    [DebuggerDisplay( "{__DebugDisplay(),nq}")]
    internal class _ParameterDeclarationEmpty : ParameterDeclaration
    {
      [DebuggerNonUserCode]
      internal _ParameterDeclarationEmpty()
      {
      }
    }
    
    /// <summary>
    /// The internal constructor keeps subclasses inside this assembly, so the three nested cases
    /// are the full set that Tag and the Is* properties have to recognise.
    /// </summary>
    [DebuggerNonUserCode]
    internal ParameterDeclaration()
    {
    }
    
    [DebuggerBrowsable(DebuggerBrowsableState.Never)]
    [DebuggerNonUserCode]
    public static ParameterDeclaration ParameterDeclarationEmpty
    {
      [CompilationMapping(SourceConstructFlags.UnionCase, 0)]
      get
      {
        return _unique_ParameterDeclarationEmpty;
      }
    }
    
    [DebuggerBrowsable(DebuggerBrowsableState.Never)]
    [DebuggerNonUserCode]
    public bool IsParameterDeclarationEmpty
    {
      [DebuggerNonUserCode]
      get
      {
        // A type test rather than reference equality with the shared instance, so any
        // _ParameterDeclarationEmpty object counts as empty.
        return this is _ParameterDeclarationEmpty;
      }
    }
    
    /// <summary>
    /// Case 1 lets parameter lists nest. Each sequence joins two declarations, and either one may
    /// itself be a sequence, a typed declaration or the empty value.
    /// </summary>
    [Serializable]
    [SpecialName]
    [DebuggerTypeProxy(typeof(ParameterDeclarationSequenceDebugView))]
    [DebuggerDisplay( "{__DebugDisplay(),nq}")]
    public class ParameterDeclarationSequence : ParameterDeclaration
    {
      /// <summary>
      /// The first two tuple slots are the joined declarations, and the third is their array of
      /// Position values. The tuple is stored exactly as passed in, with nothing checked.
      /// </summary>
      [DebuggerBrowsable(DebuggerBrowsableState.Never)]
      internal readonly ValueTuple<ParameterDeclaration, ParameterDeclaration, ImmutableArray<Position>> item;
      
      [DebuggerNonUserCode]
      internal ParameterDeclarationSequence(ValueTuple<ParameterDeclaration, ParameterDeclaration, ImmutableArray<Position>> item)
      {
        this.item = item;
      }
      
      [DebuggerNonUserCode]
      [CompilationMapping(SourceConstructFlags.Field, 1, 0)]
      public ValueTuple<ParameterDeclaration, ParameterDeclaration, ImmutableArray<Position>> Item
      {
        [DebuggerNonUserCode]
        get
        {
          return this.item;
        }
      }
    }
    
    /// <summary>
    /// Factory for case 1. It is the public route to a sequence, because the nested class's
    /// constructor is internal.
    /// </summary>
    [DebuggerNonUserCode]
    [CompilationMapping(SourceConstructFlags.UnionCase, 1)]
    public static ParameterDeclaration NewParameterDeclarationSequence(ValueTuple<ParameterDeclaration, ParameterDeclaration, ImmutableArray<Position>> item)
    {
      return new ParameterDeclarationSequence(item);
    }
    
    [DebuggerBrowsable(DebuggerBrowsableState.Never)]
    [DebuggerNonUserCode]
    public bool IsParameterDeclarationSequence
    {
      [DebuggerNonUserCode]
      get
      {
        return this is ParameterDeclarationSequence;
      }
    }
    
    // C# cannot name a nested class as its union, so FSharp.Core, finding no class of the case's name,
    // reads the fields of case ParameterDeclaration from the union type.
    [CompilationMapping(SourceConstructFlags.Field, 2, 0)]
    internal (ParameterEvaluation, Identifier, TypeDefinition, ImmutableArray<Position>) ParameterDeclarationItem => ((TypedParameterDeclaration)this).Item;

    /// <summary>
    /// Case 2, a single parameter built from its evaluation mode, its Identifier, its
    /// TypeDefinition and its positions, all held in one tuple.
    /// </summary>
    [Serializable]
    [SpecialName]
    [DebuggerTypeProxy(typeof(TypedParameterDeclarationDebugView))]
    [DebuggerDisplay( "{__DebugDisplay(),nq}")]
    public class TypedParameterDeclaration : ParameterDeclaration
    {
      [DebuggerBrowsable(DebuggerBrowsableState.Never)]
      internal readonly ValueTuple<ParameterEvaluation, Identifier, TypeDefinition, ImmutableArray<Position>> item;
      
      [DebuggerNonUserCode]
      internal TypedParameterDeclaration(ValueTuple<ParameterEvaluation, Identifier, TypeDefinition, ImmutableArray<Position>> item)
      {
        this.item = item;
      }
      
      [DebuggerNonUserCode]
      [CompilationMapping(SourceConstructFlags.Field, 2, 0)]
      public ValueTuple<ParameterEvaluation, Identifier, TypeDefinition, ImmutableArray<Position>> Item
      {
        [DebuggerNonUserCode]
        get
        {
          return this.item;
        }
      }
    }
    
    /// <summary>
    /// Factory for case 2. Its public name matches the union case, while the class uses a different
    /// name, which is why ParameterDeclarationItem above exists.
    /// </summary>
    [DebuggerNonUserCode]
    [CompilationMapping(SourceConstructFlags.UnionCase, 2)]
    public static ParameterDeclaration NewParameterDeclaration(ValueTuple<ParameterEvaluation, Identifier, TypeDefinition, ImmutableArray<Position>> item)
    {
      return new TypedParameterDeclaration(item);
    }
    
    [DebuggerBrowsable(DebuggerBrowsableState.Never)]
    [DebuggerNonUserCode]
    public bool IsParameterDeclaration
    {
      [DebuggerNonUserCode]
      get
      {
        return this is TypedParameterDeclaration;
      }
    }
    
    /// <summary>
    /// Derives the case number from the runtime type. A TypedParameterDeclaration gives 2, a
    /// ParameterDeclarationSequence gives 1, and anything else, which is only the empty case among
    /// the shown subclasses, gives 0.
    /// </summary>
    [DebuggerBrowsable(DebuggerBrowsableState.Never)]
    [DebuggerNonUserCode]
    public int Tag
    {
      [DebuggerNonUserCode]
      get
      {
        int a;
        if (this is TypedParameterDeclaration)
        {
          a = 2;
        }
        else
        {
          a = this is ParameterDeclarationSequence ? 1 : 0;
        }
        return a;
      }
    }
    
    /// <summary>
    /// Backs the DebuggerDisplay attribute. It formats through F# printf with its own format string
    /// instead of calling ToString.
    /// </summary>
    [SpecialName]
    [DebuggerNonUserCode]
    internal object __DebugDisplay() =>
      ExtraTopLevelOperators.PrintFormatToString(
        new PrintfFormat<FSharpFunc<ParameterDeclaration, string>, Unit, string, string>("%+0.8A")).Invoke(
        this);
    
    /// <summary>
    /// Formats with F#'s structured %A printer, which relies on the CompilationMapping attributes
    /// and Tag to find the case and its fields.
    /// </summary>
    public override string ToString() =>
      ExtraTopLevelOperators.PrintFormatToString(new PrintfFormat<FSharpFunc<ParameterDeclaration, string>, Unit, string, string, ParameterDeclaration>("%+A")).Invoke(this);
    
    /// <summary>
    /// Debugger proxy for the empty case. It has no fields to show, so the debugger displays
    /// nothing beneath the node.
    /// </summary>
    [SpecialName]
    internal class ParameterDeclarationEmptyDebugView
    {
      [DebuggerBrowsable(DebuggerBrowsableState.Never)]
      internal ParameterDeclaration._ParameterDeclarationEmpty _obj;
      
      [DebuggerNonUserCode]
      public ParameterDeclarationEmptyDebugView(ParameterDeclaration._ParameterDeclarationEmpty obj)
      {
        this._obj = obj;
      }
    }
    
    /// <summary>
    /// Debugger proxy that shows only the sequence's tuple, through an Item property that reads the
    /// internal field directly.
    /// </summary>
    [SpecialName]
    internal class ParameterDeclarationSequenceDebugView
    {
      [DebuggerBrowsable(DebuggerBrowsableState.Never)]
      internal ParameterDeclaration.ParameterDeclarationSequence _obj;
      
      [DebuggerNonUserCode]
      public ParameterDeclarationSequenceDebugView(ParameterDeclaration.ParameterDeclarationSequence obj)
      {
        this._obj = obj;
      }
      
      [DebuggerNonUserCode]
      [CompilationMapping(SourceConstructFlags.Field, 1, 0)]
      public ValueTuple<ParameterDeclaration, ParameterDeclaration, ImmutableArray<Position>> Item
      {
        [DebuggerNonUserCode]
        get
        {
          return this._obj.item;
        }
      }
    }
    
    /// <summary>
    /// Debugger proxy for a typed declaration, showing its four-part tuple through Item.
    /// </summary>
    [SpecialName]
    internal class TypedParameterDeclarationDebugView
    {
      [DebuggerBrowsable(DebuggerBrowsableState.Never)]
      internal ParameterDeclaration.TypedParameterDeclaration _obj;
      
      [DebuggerNonUserCode]
      public TypedParameterDeclarationDebugView(ParameterDeclaration.TypedParameterDeclaration obj)
      {
        this._obj = obj;
      }
      
      [DebuggerNonUserCode]
      [CompilationMapping(SourceConstructFlags.Field, 2, 0)]
      public ValueTuple<ParameterEvaluation, Identifier, TypeDefinition, ImmutableArray<Position>> Item
      {
        [DebuggerNonUserCode]
        get
        {
          return this._obj.item;
        }
      }
    }
    
    /// <summary>
    /// Uses the same type test as IsParameterDeclarationEmpty, so both properties agree for every
    /// instance.
    /// </summary>
    public bool IsEmpty
    {
      get
      {
        if (this is ParameterDeclaration._ParameterDeclarationEmpty)
        {
          return true;
        }
        return false;
      }
    }
  }
  /// <summary>
  /// Unlike ParameterDeclaration, this class is not abstract. Global is a plain ProcedureScope
  /// instance, not a subclass, so the case is told apart by the stored tag rather than by the type.
  /// </summary>
  [Serializable]
  [StructLayout(LayoutKind.Auto, CharSet = CharSet.Auto)]
  [NoEquality]
  [NoComparison]
  [CompilationMapping(SourceConstructFlags.SumType)]
  [DebuggerDisplay( "{DebuggerDisplay}")]
  public class ProcedureScope
  {
    /// <summary>
    /// The case number, 0 to 3, fixed at construction. Tag, every Is* property and DebuggerDisplay
    /// read it.
    /// </summary>
    [DebuggerBrowsable(DebuggerBrowsableState.Never)]
    internal readonly int _tag;
    
    /// <summary>
    /// Built directly with tag 3 and shared by every caller of Global. It is the only case built
    /// without a subclass.
    /// </summary>
    [DebuggerBrowsable(DebuggerBrowsableState.Never)]
    internal static readonly ProcedureScope _unique_Global = new ProcedureScope(3);
    
    /// <summary>
    /// Case 0. The base(0) call in its constructor is what makes IsLocal true for it.
    /// </summary>
    [Serializable]
    [SpecialName]
    [DebuggerTypeProxy(typeof(LocalDebugView))]
    [DebuggerDisplay( "{DebuggerDisplay}")]
    public class Local : ProcedureScope
    {
      [DebuggerBrowsable(DebuggerBrowsableState.Never)]
      internal readonly ImmutableArray<Position> item;
      
      [DebuggerNonUserCode]
      internal Local(ImmutableArray<Position> item)
        : base(0)
      {
        this.item = item;
      }
      
      [DebuggerNonUserCode]
      [CompilationMapping(SourceConstructFlags.Field, 0, 0)]
      public ImmutableArray<Position> Item
      {
        [DebuggerNonUserCode]
        get
        {
          return this.item;
        }
      }
    }
    
    /// <summary>
    /// Case 1. Its constructor passes tag 1 to the base, so IsInternal depends on that number and
    /// not on the class.
    /// </summary>
    [Serializable]
    [SpecialName]
    [DebuggerTypeProxy(typeof(InternalDebugView))]
    [DebuggerDisplay( "{DebuggerDisplay}")]
    public class Internal : ProcedureScope
    {
      [DebuggerBrowsable(DebuggerBrowsableState.Never)]
      internal readonly ImmutableArray<Position> item;
      
      [DebuggerNonUserCode]
      internal Internal(ImmutableArray<Position> item)
        : base(1)
      {
        this.item = item;
      }
      
      [DebuggerNonUserCode]
      [CompilationMapping(SourceConstructFlags.Field, 1, 0)]
      public ImmutableArray<Position> Item
      {
        [DebuggerNonUserCode]
        get
        {
          return this.item;
        }
      }
    }
    
    /// <summary>
    /// Case 2, built with tag 2. It has the same shape as Local and Internal and differs only in
    /// tag and name.
    /// </summary>
    [Serializable]
    [SpecialName]
    [DebuggerTypeProxy(typeof(ProtectedDebugView))]
    [DebuggerDisplay( "{DebuggerDisplay}")]
    public class Protected : ProcedureScope
    {
      [DebuggerBrowsable(DebuggerBrowsableState.Never)]
      internal readonly ImmutableArray<Position> item;
      
      [DebuggerNonUserCode]
      internal Protected(ImmutableArray<Position> item)
        : base(2)
      {
        this.item = item;
      }
      
      [DebuggerNonUserCode]
      [CompilationMapping(SourceConstructFlags.Field, 2, 0)]
      public ImmutableArray<Position> Item
      {
        [DebuggerNonUserCode]
        get
        {
          return this.item;
        }
      }
    }
    
    /// <summary>
    /// Debugger proxies for the three cases that carry data. Each one shows the case's position
    /// array through Item.
    /// </summary>
    [SpecialName]
    internal class LocalDebugView
    {
      [DebuggerBrowsable(DebuggerBrowsableState.Never)]
      internal ProcedureScope.Local _obj;
      
      [DebuggerNonUserCode]
      public LocalDebugView(ProcedureScope.Local obj)
      {
        this._obj = obj;
      }
      
      [DebuggerNonUserCode]
      [CompilationMapping(SourceConstructFlags.Field, 0, 0)]
      public ImmutableArray<Position> Item
      {
        [DebuggerNonUserCode]
        get
        {
          return this._obj.item;
        }
      }
    }
    
    [SpecialName]
    internal class InternalDebugView
    {
      [DebuggerBrowsable(DebuggerBrowsableState.Never)]
      internal ProcedureScope.Internal _obj;
      
      [DebuggerNonUserCode]
      public InternalDebugView(ProcedureScope.Internal obj)
      {
        this._obj = obj;
      }
      
      [DebuggerNonUserCode]
      [CompilationMapping(SourceConstructFlags.Field, 1, 0)]
      public ImmutableArray<Position> Item
      {
        [DebuggerNonUserCode]
        get
        {
          return this._obj.item;
        }
      }
    }
    
    [SpecialName]
    internal class ProtectedDebugView
    {
      [DebuggerBrowsable(DebuggerBrowsableState.Never)]
      internal ProcedureScope.Protected _obj;
      
      [DebuggerNonUserCode]
      public ProtectedDebugView(ProcedureScope.Protected obj)
      {
        this._obj = obj;
      }
      
      [DebuggerNonUserCode]
      [CompilationMapping(SourceConstructFlags.Field, 2, 0)]
      public ImmutableArray<Position> Item
      {
        [DebuggerNonUserCode]
        get
        {
          return this._obj.item;
        }
      }
    }
    
    /// <summary>
    /// Internal, so only the nested cases and the Global instance set a tag. The value is stored
    /// without any range check.
    /// </summary>
    [DebuggerNonUserCode]
    internal ProcedureScope(int _tag)
    {
      this._tag = _tag;
    }
    
    /// <summary>
    /// Factories for the three cases that carry positions. Each call builds a new object, while
    /// Global is always the shared instance.
    /// </summary>
    [DebuggerNonUserCode]
    [CompilationMapping(SourceConstructFlags.UnionCase, 0)]
    public static ProcedureScope NewLocal(ImmutableArray<Position> item)
    {
      return new Local(item);
    }
    
    /// <summary>
    /// Each Is* test compares Tag with the case number. An instance built with tag 3 therefore
    /// reads as Global even if it is not the object that Global returns.
    /// </summary>
    [DebuggerBrowsable(DebuggerBrowsableState.Never)]
    [DebuggerNonUserCode]
    public bool IsLocal
    {
      [DebuggerNonUserCode]
      get
      {
        return Tag == 0;
      }
    }
    
    [DebuggerNonUserCode]
    [CompilationMapping(SourceConstructFlags.UnionCase, 1)]
    public static ProcedureScope NewInternal(ImmutableArray<Position> item)
    {
      return new Internal(item);
    }
    
    [DebuggerBrowsable(DebuggerBrowsableState.Never)]
    [DebuggerNonUserCode]
    public bool IsInternal
    {
      [DebuggerNonUserCode]
      get
      {
        return Tag == 1;
      }
    }
    
    [DebuggerNonUserCode]
    [CompilationMapping(SourceConstructFlags.UnionCase, 2)]
    public static ProcedureScope NewProtected(ImmutableArray<Position> item)
    {
      return new Protected(item);
    }
    
    [DebuggerBrowsable(DebuggerBrowsableState.Never)]
    [DebuggerNonUserCode]
    public bool IsProtected
    {
      [DebuggerNonUserCode]
      get
      {
        return Tag == 2;
      }
    }
    
    /// <summary>
    /// Returns the shared tag-3 instance. The CompilationMapping attribute sits on the getter,
    /// marking it as union case 3.
    /// </summary>
    [DebuggerBrowsable(DebuggerBrowsableState.Never)]
    [DebuggerNonUserCode]
    public static ProcedureScope Global
    {
      [DebuggerNonUserCode]
      [CompilationMapping(SourceConstructFlags.UnionCase, 3)]
      get
      {
        return _unique_Global;
      }
    }
    
    [DebuggerBrowsable(DebuggerBrowsableState.Never)]
    [DebuggerNonUserCode]
    public bool IsGlobal
    {
      [DebuggerNonUserCode]
      get
      {
        return Tag == 3;
      }
    }
    
    /// <summary>
    /// Returns the stored field as is, unlike ParameterDeclaration.Tag, which tests the runtime
    /// type.
    /// </summary>
    [DebuggerBrowsable(DebuggerBrowsableState.Never)]
    [DebuggerNonUserCode]
    public int Tag
    {
      [DebuggerNonUserCode]
      get
      {
        return _tag;
      }
    }
    
    /// <summary>
    /// Prints through F#'s %A formatter, which uses Tag to choose the case name and the
    /// CompilationMapping fields for its contents.
    /// </summary>
    public override string ToString() =>
      ExtraTopLevelOperators.PrintFormatToString(new PrintfFormat<FSharpFunc<ProcedureScope, string>, Unit, string, string, ProcedureScope>("%+A")).Invoke(this);
    
    /// <summary>
    /// Gives only the case name, without the positions. For example, NewProtected(positions)
    /// displays as "Protected".
    /// </summary>
    public string DebuggerDisplay
    {
      get
      {
        switch (Tag)
        {
          case 0:
            return "Local";
          case 1:
            return "Internal";
          case 2:
            return "Protected";
          case 3:
            return "Global";
        }
        // A tag outside 0 to 3 also displays as "Local".
        return "Local";
      }
    }
  }
}
