/*
 * Models expression syntax in Vallavan.Syntax as a tagged union. One base class Expression holds
 * an integer tag, and each of its nineteen cases is either the shared payload-free empty instance
 * or a nested subclass that wraps one readonly value named item. Callers build nodes only through
 * the static New* factories, Id or ExpressionEmpty. They then test a node with Tag, the Is*
 * properties or IsEmpty, and cast to the matching nested class to read Item. Compound cases hold
 * other Expression values, so a tree is formed by construction, and no member shown here changes a
 * node afterwards. ToString and the internal debugger proxy classes read the same item fields to
 * display a tree.
 */
using System;
using System.Collections.Immutable;
using System.Diagnostics;
using System.Runtime.InteropServices;
using Microsoft.FSharp.Core;

namespace Vallavan.Syntax;

[DebuggerDisplay("{DebuggerDisplay}")]
[Serializable]
[StructLayout(LayoutKind.Auto, CharSet = CharSet.Auto)]
[NoEquality]
[NoComparison]
[CompilationMapping(SourceConstructFlags.SumType)]
public partial class Expression
{
  /// <summary>
  /// The case discriminator, set once by the constructor and exposed through Tag. Every Is*
  /// property and IsEmpty reads this number rather than testing the runtime type. Each nested case
  /// class must therefore pass its own Tags constant to the base constructor, or the tag checks
  /// would disagree with the object's actual class and later casts would fail.
  /// </summary>
  [field: DebuggerBrowsable(DebuggerBrowsableState.Never)]
  internal readonly int _tag;

  /// <summary>
  /// The one Expression built for the empty case. It has no payload, so the base class itself is
  /// used with tag 0 instead of a nested subclass. As a static readonly field it is created once
  /// when the type initializes, and every ExpressionEmpty access hands back this same reference.
  /// </summary>
  [field: DebuggerBrowsable(DebuggerBrowsableState.Never)]
  internal static readonly Syntax.Expression _unique_ExpressionEmpty = new Syntax.Expression(0);

  /// <summary>
  /// DynamicDependency tells the IL trimmer to keep Expression's fields, properties and nested
  /// types even where nothing refers to them statically, because the reflection-based %+A printing
  /// in ToString and the debugger proxies reach them at run time. The constructor is internal, so
  /// code outside this assembly cannot choose an arbitrary tag and must go through the factories.
  /// </summary>
  [global::System.Diagnostics.CodeAnalysis.DynamicDependency(global::System.Diagnostics.CodeAnalysis.DynamicallyAccessedMemberTypes.PublicFields | global::System.Diagnostics.CodeAnalysis.DynamicallyAccessedMemberTypes.NonPublicFields | global::System.Diagnostics.CodeAnalysis.DynamicallyAccessedMemberTypes.PublicNestedTypes | global::System.Diagnostics.CodeAnalysis.DynamicallyAccessedMemberTypes.NonPublicNestedTypes | global::System.Diagnostics.CodeAnalysis.DynamicallyAccessedMemberTypes.PublicProperties | global::System.Diagnostics.CodeAnalysis.DynamicallyAccessedMemberTypes.NonPublicProperties, typeof(Expression))]
  [DebuggerNonUserCode]
  internal Expression(int _tag)
  {
  // The value is stored without validation. A number that no Tags constant uses leaves the node
  // matching none of the named Is* checks, while IsEmpty still tests only for 0.
  this._tag = _tag;
  }

  /// <summary>
  /// The payload-free case is a property rather than a factory method, because there is nothing to
  /// pass in and one instance serves every use.
  /// </summary>
  [DebuggerNonUserCode]
  [DebuggerBrowsable(DebuggerBrowsableState.Never)]
  public static Syntax.Expression ExpressionEmpty
  {
    // CompilationMapping marks this getter as union case 0 for F# metadata readers. Returning the
    // cached instance makes any two results of this getter the same reference. A base instance
    // created with tag 0 elsewhere in the assembly would still be a different object, though it
    // would report IsEmpty as true.
    [DebuggerNonUserCode]
    [CompilationMapping(SourceConstructFlags.UnionCase, 0)]
    get => _unique_ExpressionEmpty;
  }

  /// <summary>
  /// Compares against the named Tags.ExpressionEmpty constant, whereas IsEmpty near the end of the
  /// class compares against the literal 0. Both are tag comparisons, not reference comparisons with
  /// the ExpressionEmpty instance.
  /// </summary>
  [DebuggerNonUserCode]
  [DebuggerBrowsable(DebuggerBrowsableState.Never)]
  public bool IsExpressionEmpty
  {
    // Every Is* property has this shape: a single integer comparison of Tag with one Tags
    // constant, with no type test or cast.
    [DebuggerNonUserCode]
    get => Tag == Tags.ExpressionEmpty;
  }

  /// <summary>
  /// Builds the sequence case from two sub-expressions and their positions. With only two
  /// expression slots, a run of more than two expressions can only be represented by nesting one
  /// sequence inside another. The factory stores whatever tuple it receives, including
  /// ExpressionEmpty or null references, without any check.
  /// </summary>
  [CompilationMapping(SourceConstructFlags.UnionCase, 1)]
  [DebuggerNonUserCode]
  public static Syntax.Expression NewExpressionSequence((Syntax.Expression, Syntax.Expression, ImmutableArray<Position>) item)
  {
    // The result is typed as the base Expression. Callers must confirm IsExpressionSequence or Tag
    // and cast to Expression.ExpressionSequence before they can read Item.
    return new Syntax.Expression.ExpressionSequence(item);
  }

  [DebuggerNonUserCode]
  [DebuggerBrowsable(DebuggerBrowsableState.Never)]
  public bool IsExpressionSequence
  {
    // Works the same as the other Is* getters. For a node returned by NewExpressionSequence, this
    // one is true and IsEmpty is false, because the nested constructor passed
    // Tags.ExpressionSequence up to the base.
    [DebuggerNonUserCode]
    get => Tag == Tags.ExpressionSequence;
  }

  /// <summary>
  /// Inside this class, the simple name Identifier means the nested case class declared below. The
  /// parameter type is therefore written Syntax.Identifier to reach the namespace-level type. The
  /// same hiding applies to the nested String and DateTime classes, which is why payload text is
  /// declared with the string keyword.
  /// </summary>
  [CompilationMapping(SourceConstructFlags.UnionCase, 2)]
  [DebuggerNonUserCode]
  public static Syntax.Expression NewIdentifier(Syntax.Identifier item)
  {
    // This is the only case other than the empty one whose payload has no ImmutableArray<Position>
    // slot. The node itself records no location separate from the Syntax.Identifier value it
    // wraps.
    return new Syntax.Expression.Identifier(item);
  }

  [DebuggerNonUserCode]
  [DebuggerBrowsable(DebuggerBrowsableState.Never)]
  public bool IsIdentifier
  {
    [DebuggerNonUserCode]
    get => Tag == Tags.Identifier;
  }

  /// <summary>
  /// The boolean literal cases carry no value field: which of False or True was built is the value,
  /// and the payload is only the positions. A default ImmutableArray&lt;Position&gt; is stored
  /// unchanged, and reading its Length or enumerating it throws, so readers may need to check
  /// IsDefault first.
  /// </summary>
  [CompilationMapping(SourceConstructFlags.UnionCase, 3)]
  [DebuggerNonUserCode]
  public static Syntax.Expression NewFalse(ImmutableArray<Position> item)
  {
    return new Syntax.Expression.False(item);
  }

  [DebuggerNonUserCode]
  [DebuggerBrowsable(DebuggerBrowsableState.Never)]
  public bool IsFalse
  {
    [DebuggerNonUserCode]
    get => Tag == Tags.False;
  }

  /// <summary>
  /// Mirrors NewFalse for the true literal. The two differ only in the nested type and the tag they
  /// produce.
  /// </summary>
  [CompilationMapping(SourceConstructFlags.UnionCase, 4)]
  [DebuggerNonUserCode]
  public static Syntax.Expression NewTrue(ImmutableArray<Position> item)
  {
    return new Syntax.Expression.True(item);
  }

  [DebuggerNonUserCode]
  [DebuggerBrowsable(DebuggerBrowsableState.Never)]
  public bool IsTrue
  {
    [DebuggerNonUserCode]
    get => Tag == Tags.True;
  }

  /// <summary>
  /// Holds the literal already converted to a 32-bit int. BigInt, Real and the date and time cases
  /// keep text instead. For example, NewInteger((42, positions)) yields an Integer node whose
  /// Item.Item1 is 42 and whose IsInteger is true.
  /// </summary>
  [CompilationMapping(SourceConstructFlags.UnionCase, 5)]
  [DebuggerNonUserCode]
  public static Syntax.Expression NewInteger((int, ImmutableArray<Position>) item)
  {
    return new Syntax.Expression.Integer(item);
  }

  [DebuggerNonUserCode]
  [DebuggerBrowsable(DebuggerBrowsableState.Never)]
  public bool IsInteger
  {
    [DebuggerNonUserCode]
    get => Tag == Tags.Integer;
  }

  /// <summary>
  /// Keeps the numeral as a string, so no int range limit applies at construction. Turning the text
  /// into a number is left to whatever reads Item.Item1.
  /// </summary>
  [CompilationMapping(SourceConstructFlags.UnionCase, 6)]
  [DebuggerNonUserCode]
  public static Syntax.Expression NewBigInt((string, ImmutableArray<Position>) item)
  {
    return new Syntax.Expression.BigInt(item);
  }

  [DebuggerNonUserCode]
  [DebuggerBrowsable(DebuggerBrowsableState.Never)]
  public bool IsBigInt
  {
    [DebuggerNonUserCode]
    get => Tag == Tags.BigInt;
  }

  /// <summary>
  /// Stores the real literal as its source text rather than as a double, so no rounding or parsing
  /// happens when the node is built.
  /// </summary>
  [CompilationMapping(SourceConstructFlags.UnionCase, 7)]
  [DebuggerNonUserCode]
  public static Syntax.Expression NewReal((string, ImmutableArray<Position>) item)
  {
    return new Syntax.Expression.Real(item);
  }

  [DebuggerNonUserCode]
  [DebuggerBrowsable(DebuggerBrowsableState.Never)]
  public bool IsReal
  {
    [DebuggerNonUserCode]
    get => Tag == Tags.Real;
  }

  /// <summary>
  /// Date, DateTime and Time each wrap unparsed text with positions. No format check happens here,
  /// so malformed text is accepted and only causes trouble when a consumer tries to interpret it.
  /// </summary>
  [CompilationMapping(SourceConstructFlags.UnionCase, 8)]
  [DebuggerNonUserCode]
  public static Syntax.Expression NewDate((string, ImmutableArray<Position>) item)
  {
    return new Syntax.Expression.Date(item);
  }

  [DebuggerNonUserCode]
  [DebuggerBrowsable(DebuggerBrowsableState.Never)]
  public bool IsDate
  {
    [DebuggerNonUserCode]
    get => Tag == Tags.Date;
  }

  /// <summary>
  /// The result is the nested Expression.DateTime, not System.DateTime: inside Expression the
  /// simple name DateTime resolves to the case class.
  /// </summary>
  [CompilationMapping(SourceConstructFlags.UnionCase, 9)]
  [DebuggerNonUserCode]
  public static Syntax.Expression NewDateTime((string, ImmutableArray<Position>) item)
  {
    return new Syntax.Expression.DateTime(item);
  }

  [DebuggerNonUserCode]
  [DebuggerBrowsable(DebuggerBrowsableState.Never)]
  public bool IsDateTime
  {
    [DebuggerNonUserCode]
    get => Tag == Tags.DateTime;
  }

  /// <summary>
  /// Has the same payload shape as Date and DateTime. The three are distinguished only by tag and
  /// nested type, never by their contents.
  /// </summary>
  [CompilationMapping(SourceConstructFlags.UnionCase, 10)]
  [DebuggerNonUserCode]
  public static Syntax.Expression NewTime((string, ImmutableArray<Position>) item)
  {
    return new Syntax.Expression.Time(item);
  }

  [DebuggerNonUserCode]
  [DebuggerBrowsable(DebuggerBrowsableState.Never)]
  public bool IsTime
  {
    [DebuggerNonUserCode]
    get => Tag == Tags.Time;
  }

  /// <summary>
  /// Builds the string literal case. Its nested type is Expression.String, so code in this class
  /// that needs the system string type uses the string keyword, which always means System.String.
  /// </summary>
  [CompilationMapping(SourceConstructFlags.UnionCase, 11)]
  [DebuggerNonUserCode]
  public static Syntax.Expression NewString((string, ImmutableArray<Position>) item)
  {
    return new Syntax.Expression.String(item);
  }

  [DebuggerNonUserCode]
  [DebuggerBrowsable(DebuggerBrowsableState.Never)]
  public bool IsString
  {
    [DebuggerNonUserCode]
    get => Tag == Tags.String;
  }

  /// <summary>
  /// Keeps an explicit node for a bracketed sub-expression instead of returning the inner
  /// expression unchanged. The bracketing therefore survives in the tree with positions of its own.
  /// Collapsing it would change what ToString and any tree walker see.
  /// </summary>
  [CompilationMapping(SourceConstructFlags.UnionCase, 12)]
  [DebuggerNonUserCode]
  public static Syntax.Expression NewBracketedExpression((Syntax.Expression, ImmutableArray<Position>) item)
  {
    return new Syntax.Expression.BracketedExpression(item);
  }

  [DebuggerNonUserCode]
  [DebuggerBrowsable(DebuggerBrowsableState.Never)]
  public bool IsBracketedExpression
  {
    [DebuggerNonUserCode]
    get => Tag == Tags.BracketedExpression;
  }

  /// <summary>
  /// The callee slot is a Syntax.Identifier, not an arbitrary Expression, so a call whose target is
  /// computed by another expression cannot be represented. The argument part is a single Expression
  /// slot.
  /// </summary>
  [CompilationMapping(SourceConstructFlags.UnionCase, 13)]
  [DebuggerNonUserCode]
  public static Syntax.Expression NewCall((Syntax.Identifier, Syntax.Expression, ImmutableArray<Position>) item)
  {
    return new Syntax.Expression.Call(item);
  }

  [DebuggerNonUserCode]
  [DebuggerBrowsable(DebuggerBrowsableState.Never)]
  public bool IsCall
  {
    [DebuggerNonUserCode]
    get => Tag == Tags.Call;
  }

  /// <summary>
  /// The tuple order is operator, operand, positions. Nothing here restricts which UnaryOperator
  /// values may be combined with which operands.
  /// </summary>
  [CompilationMapping(SourceConstructFlags.UnionCase, 14)]
  [DebuggerNonUserCode]
  public static Syntax.Expression NewUnaryOp((UnaryOperator, Syntax.Expression, ImmutableArray<Position>) item)
  {
    return new Syntax.Expression.UnaryOp(item);
  }

  [DebuggerNonUserCode]
  [DebuggerBrowsable(DebuggerBrowsableState.Never)]
  public bool IsUnaryOp
  {
    [DebuggerNonUserCode]
    get => Tag == Tags.UnaryOp;
  }

  /// <summary>
  /// The tuple order is left operand, operator, right operand, positions. For an identifier x,
  /// NewBinaryOp((Id(x), op, NewInteger((1, pos)), pos)) gives a node whose Item.Item1 is an
  /// Identifier case and whose Item.Item3 is an Integer case. Grouping and precedence must already
  /// be decided by the caller, since the node records only the structure it receives.
  /// </summary>
  [CompilationMapping(SourceConstructFlags.UnionCase, 15)]
  [DebuggerNonUserCode]
  public static Syntax.Expression NewBinaryOp((Syntax.Expression, BinaryOperator, Syntax.Expression, ImmutableArray<Position>) item)
  {
    return new Syntax.Expression.BinaryOp(item);
  }

  [DebuggerNonUserCode]
  [DebuggerBrowsable(DebuggerBrowsableState.Never)]
  public bool IsBinaryOp
  {
    [DebuggerNonUserCode]
    get => Tag == Tags.BinaryOp;
  }

  /// <summary>
  /// Stores three sub-expressions exactly in the order given. Nothing here checks that any of them
  /// is non-empty or that they are distinct nodes.
  /// </summary>
  [CompilationMapping(SourceConstructFlags.UnionCase, 16)]
  [DebuggerNonUserCode]
  public static Syntax.Expression NewConditional((Syntax.Expression, Syntax.Expression, Syntax.Expression, ImmutableArray<Position>) item)
  {
    return new Syntax.Expression.Conditional(item);
  }

  [DebuggerNonUserCode]
  [DebuggerBrowsable(DebuggerBrowsableState.Never)]
  public bool IsConditional
  {
    [DebuggerNonUserCode]
    get => Tag == Tags.Conditional;
  }

  /// <summary>
  /// Has two sub-expressions plus positions, the same shape as ExpressionSequence and In. Because
  /// the shapes match, these three cases can be told apart only by Tag or nested type, never by
  /// inspecting the payload.
  /// </summary>
  [CompilationMapping(SourceConstructFlags.UnionCase, 17)]
  [DebuggerNonUserCode]
  public static Syntax.Expression NewArrayRef((Syntax.Expression, Syntax.Expression, ImmutableArray<Position>) item)
  {
    return new Syntax.Expression.ArrayRef(item);
  }

  [DebuggerNonUserCode]
  [DebuggerBrowsable(DebuggerBrowsableState.Never)]
  public bool IsArrayRef
  {
    [DebuggerNonUserCode]
    get => Tag == Tags.ArrayRef;
  }

  /// <summary>
  /// Has the same two-expression layout as ArrayRef. Tuple position, not a name, distinguishes the
  /// two operands, so builders and readers must agree on which comes first.
  /// </summary>
  [CompilationMapping(SourceConstructFlags.UnionCase, 18)]
  [DebuggerNonUserCode]
  public static Syntax.Expression NewIn((Syntax.Expression, Syntax.Expression, ImmutableArray<Position>) item)
  {
    return new Syntax.Expression.In(item);
  }

  [DebuggerNonUserCode]
  [DebuggerBrowsable(DebuggerBrowsableState.Never)]
  public bool IsIn
  {
    [DebuggerNonUserCode]
    get => Tag == Tags.In;
  }

  /// <summary>
  /// The public view of _tag for switch-style dispatch. Compare it against the Tags constants. The
  /// CompilationMapping indices 0 through 18 on the factories number the cases in declaration
  /// order.
  /// </summary>
  [DebuggerBrowsable(DebuggerBrowsableState.Never)]
  [DebuggerNonUserCode]
  public int Tag
  {
    [DebuggerNonUserCode]
    get => _tag;
  }

  /// <summary>
  /// Each nested case class pairs with a proxy class further down. DebuggerTypeProxy makes the
  /// debugger show the proxy's Item instead of the hidden item field, and DebuggerDisplay asks the
  /// debugger to evaluate a member named DebuggerDisplay for the one-line summary.
  /// </summary>
  [Serializable]
  [global::System.Runtime.CompilerServices.SpecialName]
  [DebuggerTypeProxy(typeof(ExpressionSequenceProxy))]
  [DebuggerDisplay("{DebuggerDisplay}")]
  public class ExpressionSequence : Syntax.Expression
  {
    /// <summary>
    /// The field is readonly and a ValueTuple is a struct, so the stored tuple cannot be replaced
    /// after construction. The Expression references inside it can still point at shared nodes, so
    /// the same sub-tree may appear under several parents.
    /// </summary>
    [field: DebuggerBrowsable(DebuggerBrowsableState.Never)]
    internal readonly (Syntax.Expression, Syntax.Expression, ImmutableArray<Position>) item;

    /// <summary>
    /// Passes Tags.ExpressionSequence to the base so Tag agrees with the runtime type. The
    /// constructor is internal, so outside code reaches it only through NewExpressionSequence.
    /// </summary>
    [global::System.Diagnostics.CodeAnalysis.DynamicDependencyAttribute(global::System.Diagnostics.CodeAnalysis.DynamicallyAccessedMemberTypes.NonPublicProperties | global::System.Diagnostics.CodeAnalysis.DynamicallyAccessedMemberTypes.NonPublicFields | global::System.Diagnostics.CodeAnalysis.DynamicallyAccessedMemberTypes.PublicFields | global::System.Diagnostics.CodeAnalysis.DynamicallyAccessedMemberTypes.PublicProperties, typeof(Expression))]
    [DebuggerNonUserCode]
    internal ExpressionSequence((Syntax.Expression, Syntax.Expression, ImmutableArray<Position>) item) : base(Tags.ExpressionSequence)
    {
    this.item = item;
    }

    /// <summary>
    /// Returns a copy of the tuple, so callers who deconstruct or modify the result cannot write
    /// back into the node. CompilationMapping records it as field 0 of case 1.
    /// </summary>
    [CompilationMapping(SourceConstructFlags.Field, 1, 0)]
    [DebuggerNonUserCode]
    public (Syntax.Expression, Syntax.Expression, ImmutableArray<Position>) Item
    {
      [DebuggerNonUserCode]
      get => item;
    }
  }

  /// <summary>
  /// This name hides the namespace-level Syntax.Identifier throughout the Expression body. That is
  /// why payload types, factory parameters and Id spell out Syntax.Identifier.
  /// </summary>
  [Serializable]
  [global::System.Runtime.CompilerServices.SpecialName]
  [DebuggerTypeProxy(typeof(IdentifierProxy))]
  [DebuggerDisplay("{DebuggerDisplay}")]
  public class Identifier : Syntax.Expression
  {
    /// <summary>
    /// The payload is the identifier value alone, without a tuple or positions, so Item here is a
    /// Syntax.Identifier rather than a tuple.
    /// </summary>
    [field: DebuggerBrowsable(DebuggerBrowsableState.Never)]
    internal readonly Syntax.Identifier item;

    [global::System.Diagnostics.CodeAnalysis.DynamicDependencyAttribute(global::System.Diagnostics.CodeAnalysis.DynamicallyAccessedMemberTypes.NonPublicProperties | global::System.Diagnostics.CodeAnalysis.DynamicallyAccessedMemberTypes.NonPublicFields | global::System.Diagnostics.CodeAnalysis.DynamicallyAccessedMemberTypes.PublicFields | global::System.Diagnostics.CodeAnalysis.DynamicallyAccessedMemberTypes.PublicProperties, typeof(Expression))]
    [DebuggerNonUserCode]
    internal Identifier(Syntax.Identifier item) : base(Tags.Identifier)
    {
    this.item = item;
    }

    [CompilationMapping(SourceConstructFlags.Field, 2, 0)]
    [DebuggerNonUserCode]
    public Syntax.Identifier Item
    {
      [DebuggerNonUserCode]
      get => item;
    }
  }

  /// <summary>
  /// The payload is only the position array, because the class itself encodes the literal value.
  /// </summary>
  [Serializable]
  [global::System.Runtime.CompilerServices.SpecialName]
  [DebuggerTypeProxy(typeof(FalseProxy))]
  [DebuggerDisplay("{DebuggerDisplay}")]
  public class False : Syntax.Expression
  {
    [field: DebuggerBrowsable(DebuggerBrowsableState.Never)]
    internal readonly ImmutableArray<Position> item;

    [global::System.Diagnostics.CodeAnalysis.DynamicDependencyAttribute(global::System.Diagnostics.CodeAnalysis.DynamicallyAccessedMemberTypes.NonPublicProperties | global::System.Diagnostics.CodeAnalysis.DynamicallyAccessedMemberTypes.NonPublicFields | global::System.Diagnostics.CodeAnalysis.DynamicallyAccessedMemberTypes.PublicFields | global::System.Diagnostics.CodeAnalysis.DynamicallyAccessedMemberTypes.PublicProperties, typeof(Expression))]
    [DebuggerNonUserCode]
    internal False(ImmutableArray<Position> item) : base(Tags.False)
    {
    this.item = item;
    }

    [CompilationMapping(SourceConstructFlags.Field, 3, 0)]
    [DebuggerNonUserCode]
    public ImmutableArray<Position> Item
    {
      [DebuggerNonUserCode]
      get => item;
    }
  }

  /// <summary>
  /// Same layout as False, but with tag Tags.True. A consumer tells the two apart by Tag or a type
  /// test, never by their payload.
  /// </summary>
  [Serializable]
  [global::System.Runtime.CompilerServices.SpecialName]
  [DebuggerTypeProxy(typeof(TrueProxy))]
  [DebuggerDisplay("{DebuggerDisplay}")]
  public class True : Syntax.Expression
  {
    [field: DebuggerBrowsable(DebuggerBrowsableState.Never)]
    internal readonly ImmutableArray<Position> item;

    [global::System.Diagnostics.CodeAnalysis.DynamicDependencyAttribute(global::System.Diagnostics.CodeAnalysis.DynamicallyAccessedMemberTypes.NonPublicProperties | global::System.Diagnostics.CodeAnalysis.DynamicallyAccessedMemberTypes.NonPublicFields | global::System.Diagnostics.CodeAnalysis.DynamicallyAccessedMemberTypes.PublicFields | global::System.Diagnostics.CodeAnalysis.DynamicallyAccessedMemberTypes.PublicProperties, typeof(Expression))]
    [DebuggerNonUserCode]
    internal True(ImmutableArray<Position> item) : base(Tags.True)
    {
    this.item = item;
    }

    [CompilationMapping(SourceConstructFlags.Field, 4, 0)]
    [DebuggerNonUserCode]
    public ImmutableArray<Position> Item
    {
      [DebuggerNonUserCode]
      get => item;
    }
  }

  /// <summary>
  /// Item.Item1 is the int value and Item.Item2 the positions. This is the only case whose payload
  /// stores a number rather than text.
  /// </summary>
  [Serializable]
  [global::System.Runtime.CompilerServices.SpecialName]
  [DebuggerTypeProxy(typeof(IntegerProxy))]
  [DebuggerDisplay("{DebuggerDisplay}")]
  public class Integer : Syntax.Expression
  {
    [field: DebuggerBrowsable(DebuggerBrowsableState.Never)]
    internal readonly (int, ImmutableArray<Position>) item;

    [global::System.Diagnostics.CodeAnalysis.DynamicDependencyAttribute(global::System.Diagnostics.CodeAnalysis.DynamicallyAccessedMemberTypes.NonPublicProperties | global::System.Diagnostics.CodeAnalysis.DynamicallyAccessedMemberTypes.NonPublicFields | global::System.Diagnostics.CodeAnalysis.DynamicallyAccessedMemberTypes.PublicFields | global::System.Diagnostics.CodeAnalysis.DynamicallyAccessedMemberTypes.PublicProperties, typeof(Expression))]
    [DebuggerNonUserCode]
    internal Integer((int, ImmutableArray<Position>) item) : base(Tags.Integer)
    {
    this.item = item;
    }

    [CompilationMapping(SourceConstructFlags.Field, 5, 0)]
    [DebuggerNonUserCode]
    public (int, ImmutableArray<Position>) Item
    {
      [DebuggerNonUserCode]
      get => item;
    }
  }

  /// <summary>
  /// Item.Item1 holds the numeral text unconverted, so its size is bounded only by string length,
  /// not by any integer type.
  /// </summary>
  [Serializable]
  [global::System.Runtime.CompilerServices.SpecialName]
  [DebuggerTypeProxy(typeof(BigIntProxy))]
  [DebuggerDisplay("{DebuggerDisplay}")]
  public class BigInt : Syntax.Expression
  {
    [field: DebuggerBrowsable(DebuggerBrowsableState.Never)]
    internal readonly (string, ImmutableArray<Position>) item;

    [global::System.Diagnostics.CodeAnalysis.DynamicDependencyAttribute(global::System.Diagnostics.CodeAnalysis.DynamicallyAccessedMemberTypes.NonPublicProperties | global::System.Diagnostics.CodeAnalysis.DynamicallyAccessedMemberTypes.NonPublicFields | global::System.Diagnostics.CodeAnalysis.DynamicallyAccessedMemberTypes.PublicFields | global::System.Diagnostics.CodeAnalysis.DynamicallyAccessedMemberTypes.PublicProperties, typeof(Expression))]
    [DebuggerNonUserCode]
    internal BigInt((string, ImmutableArray<Position>) item) : base(Tags.BigInt)
    {
    this.item = item;
    }

    [CompilationMapping(SourceConstructFlags.Field, 6, 0)]
    [DebuggerNonUserCode]
    public (string, ImmutableArray<Position>) Item
    {
      [DebuggerNonUserCode]
      get => item;
    }
  }

  /// <summary>
  /// Shares the (string, positions) shape with BigInt, Date, DateTime, Time and String. A reader
  /// that unpacks the tuple must already know the case from Tag to interpret the text correctly.
  /// </summary>
  [Serializable]
  [global::System.Runtime.CompilerServices.SpecialName]
  [DebuggerTypeProxy(typeof(RealProxy))]
  [DebuggerDisplay("{DebuggerDisplay}")]
  public class Real : Syntax.Expression
  {
    [field: DebuggerBrowsable(DebuggerBrowsableState.Never)]
    internal readonly (string, ImmutableArray<Position>) item;

    [global::System.Diagnostics.CodeAnalysis.DynamicDependencyAttribute(global::System.Diagnostics.CodeAnalysis.DynamicallyAccessedMemberTypes.NonPublicProperties | global::System.Diagnostics.CodeAnalysis.DynamicallyAccessedMemberTypes.NonPublicFields | global::System.Diagnostics.CodeAnalysis.DynamicallyAccessedMemberTypes.PublicFields | global::System.Diagnostics.CodeAnalysis.DynamicallyAccessedMemberTypes.PublicProperties, typeof(Expression))]
    [DebuggerNonUserCode]
    internal Real((string, ImmutableArray<Position>) item) : base(Tags.Real)
    {
    this.item = item;
    }

    [CompilationMapping(SourceConstructFlags.Field, 7, 0)]
    [DebuggerNonUserCode]
    public (string, ImmutableArray<Position>) Item
    {
      [DebuggerNonUserCode]
      get => item;
    }
  }

  /// <summary>
  /// Item.Item1 is the date text exactly as it was handed to NewDate.
  /// </summary>
  [Serializable]
  [global::System.Runtime.CompilerServices.SpecialName]
  [DebuggerTypeProxy(typeof(DateProxy))]
  [DebuggerDisplay("{DebuggerDisplay}")]
  public class Date : Syntax.Expression
  {
    [field: DebuggerBrowsable(DebuggerBrowsableState.Never)]
    internal readonly (string, ImmutableArray<Position>) item;

    [global::System.Diagnostics.CodeAnalysis.DynamicDependencyAttribute(global::System.Diagnostics.CodeAnalysis.DynamicallyAccessedMemberTypes.NonPublicProperties | global::System.Diagnostics.CodeAnalysis.DynamicallyAccessedMemberTypes.NonPublicFields | global::System.Diagnostics.CodeAnalysis.DynamicallyAccessedMemberTypes.PublicFields | global::System.Diagnostics.CodeAnalysis.DynamicallyAccessedMemberTypes.PublicProperties, typeof(Expression))]
    [DebuggerNonUserCode]
    internal Date((string, ImmutableArray<Position>) item) : base(Tags.Date)
    {
    this.item = item;
    }

    [CompilationMapping(SourceConstructFlags.Field, 8, 0)]
    [DebuggerNonUserCode]
    public (string, ImmutableArray<Position>) Item
    {
      [DebuggerNonUserCode]
      get => item;
    }
  }

  /// <summary>
  /// Declared inside Expression, this class hides System.DateTime for the rest of the class body.
  /// </summary>
  [Serializable]
  [global::System.Runtime.CompilerServices.SpecialName]
  [DebuggerTypeProxy(typeof(DateTimeProxy))]
  [DebuggerDisplay("{DebuggerDisplay}")]
  public class DateTime : Syntax.Expression
  {
    [field: DebuggerBrowsable(DebuggerBrowsableState.Never)]
    internal readonly (string, ImmutableArray<Position>) item;

    [global::System.Diagnostics.CodeAnalysis.DynamicDependencyAttribute(global::System.Diagnostics.CodeAnalysis.DynamicallyAccessedMemberTypes.NonPublicProperties | global::System.Diagnostics.CodeAnalysis.DynamicallyAccessedMemberTypes.NonPublicFields | global::System.Diagnostics.CodeAnalysis.DynamicallyAccessedMemberTypes.PublicFields | global::System.Diagnostics.CodeAnalysis.DynamicallyAccessedMemberTypes.PublicProperties, typeof(Expression))]
    [DebuggerNonUserCode]
    internal DateTime((string, ImmutableArray<Position>) item) : base(Tags.DateTime)
    {
    this.item = item;
    }

    [CompilationMapping(SourceConstructFlags.Field, 9, 0)]
    [DebuggerNonUserCode]
    public (string, ImmutableArray<Position>) Item
    {
      [DebuggerNonUserCode]
      get => item;
    }
  }

  /// <summary>
  /// Carries time text with no parsing, matching Date and DateTime.
  /// </summary>
  [Serializable]
  [global::System.Runtime.CompilerServices.SpecialName]
  [DebuggerTypeProxy(typeof(TimeProxy))]
  [DebuggerDisplay("{DebuggerDisplay}")]
  public class Time : Syntax.Expression
  {
    [field: DebuggerBrowsable(DebuggerBrowsableState.Never)]
    internal readonly (string, ImmutableArray<Position>) item;

    [global::System.Diagnostics.CodeAnalysis.DynamicDependencyAttribute(global::System.Diagnostics.CodeAnalysis.DynamicallyAccessedMemberTypes.NonPublicProperties | global::System.Diagnostics.CodeAnalysis.DynamicallyAccessedMemberTypes.NonPublicFields | global::System.Diagnostics.CodeAnalysis.DynamicallyAccessedMemberTypes.PublicFields | global::System.Diagnostics.CodeAnalysis.DynamicallyAccessedMemberTypes.PublicProperties, typeof(Expression))]
    [DebuggerNonUserCode]
    internal Time((string, ImmutableArray<Position>) item) : base(Tags.Time)
    {
    this.item = item;
    }

    [CompilationMapping(SourceConstructFlags.Field, 10, 0)]
    [DebuggerNonUserCode]
    public (string, ImmutableArray<Position>) Item
    {
      [DebuggerNonUserCode]
      get => item;
    }
  }

  /// <summary>
  /// Hides System.String inside Expression. The payload's text is still declared with the string
  /// keyword, which is unaffected by this name.
  /// </summary>
  [Serializable]
  [global::System.Runtime.CompilerServices.SpecialName]
  [DebuggerTypeProxy(typeof(StringProxy))]
  [DebuggerDisplay("{DebuggerDisplay}")]
  public class String : Syntax.Expression
  {
    [field: DebuggerBrowsable(DebuggerBrowsableState.Never)]
    internal readonly (string, ImmutableArray<Position>) item;

    [global::System.Diagnostics.CodeAnalysis.DynamicDependencyAttribute(global::System.Diagnostics.CodeAnalysis.DynamicallyAccessedMemberTypes.NonPublicProperties | global::System.Diagnostics.CodeAnalysis.DynamicallyAccessedMemberTypes.NonPublicFields | global::System.Diagnostics.CodeAnalysis.DynamicallyAccessedMemberTypes.PublicFields | global::System.Diagnostics.CodeAnalysis.DynamicallyAccessedMemberTypes.PublicProperties, typeof(Expression))]
    [DebuggerNonUserCode]
    internal String((string, ImmutableArray<Position>) item) : base(Tags.String)
    {
    this.item = item;
    }

    [CompilationMapping(SourceConstructFlags.Field, 11, 0)]
    [DebuggerNonUserCode]
    public (string, ImmutableArray<Position>) Item
    {
      [DebuggerNonUserCode]
      get => item;
    }
  }

  /// <summary>
  /// The single Expression in Item.Item1 is the bracketed content. This node keeps its own
  /// positions separate from any held by that inner expression.
  /// </summary>
  [Serializable]
  [global::System.Runtime.CompilerServices.SpecialName]
  [DebuggerTypeProxy(typeof(BracketedExpressionProxy))]
  [DebuggerDisplay("{DebuggerDisplay}")]
  public class BracketedExpression : Syntax.Expression
  {
    [field: DebuggerBrowsable(DebuggerBrowsableState.Never)]
    internal readonly (Syntax.Expression, ImmutableArray<Position>) item;

    [global::System.Diagnostics.CodeAnalysis.DynamicDependencyAttribute(global::System.Diagnostics.CodeAnalysis.DynamicallyAccessedMemberTypes.NonPublicProperties | global::System.Diagnostics.CodeAnalysis.DynamicallyAccessedMemberTypes.NonPublicFields | global::System.Diagnostics.CodeAnalysis.DynamicallyAccessedMemberTypes.PublicFields | global::System.Diagnostics.CodeAnalysis.DynamicallyAccessedMemberTypes.PublicProperties, typeof(Expression))]
    [DebuggerNonUserCode]
    internal BracketedExpression((Syntax.Expression, ImmutableArray<Position>) item) : base(Tags.BracketedExpression)
    {
    this.item = item;
    }

    [CompilationMapping(SourceConstructFlags.Field, 12, 0)]
    [DebuggerNonUserCode]
    public (Syntax.Expression, ImmutableArray<Position>) Item
    {
      [DebuggerNonUserCode]
      get => item;
    }
  }

  /// <summary>
  /// Item.Item1 names the callee, Item.Item2 is the argument expression, and Item.Item3 holds the
  /// positions.
  /// </summary>
  [Serializable]
  [global::System.Runtime.CompilerServices.SpecialName]
  [DebuggerTypeProxy(typeof(CallProxy))]
  [DebuggerDisplay("{DebuggerDisplay}")]
  public class Call : Syntax.Expression
  {
    [field: DebuggerBrowsable(DebuggerBrowsableState.Never)]
    internal readonly (Syntax.Identifier, Syntax.Expression, ImmutableArray<Position>) item;

    [global::System.Diagnostics.CodeAnalysis.DynamicDependencyAttribute(global::System.Diagnostics.CodeAnalysis.DynamicallyAccessedMemberTypes.NonPublicProperties | global::System.Diagnostics.CodeAnalysis.DynamicallyAccessedMemberTypes.NonPublicFields | global::System.Diagnostics.CodeAnalysis.DynamicallyAccessedMemberTypes.PublicFields | global::System.Diagnostics.CodeAnalysis.DynamicallyAccessedMemberTypes.PublicProperties, typeof(Expression))]
    [DebuggerNonUserCode]
    internal Call((Syntax.Identifier, Syntax.Expression, ImmutableArray<Position>) item) : base(Tags.Call)
    {
    this.item = item;
    }

    [CompilationMapping(SourceConstructFlags.Field, 13, 0)]
    [DebuggerNonUserCode]
    public (Syntax.Identifier, Syntax.Expression, ImmutableArray<Position>) Item
    {
      [DebuggerNonUserCode]
      get => item;
    }
  }

  /// <summary>
  /// Item holds the operator, the operand and the positions, in that order.
  /// </summary>
  [Serializable]
  [global::System.Runtime.CompilerServices.SpecialName]
  [DebuggerTypeProxy(typeof(UnaryOpProxy))]
  [DebuggerDisplay("{DebuggerDisplay}")]
  public class UnaryOp : Syntax.Expression
  {
    [field: DebuggerBrowsable(DebuggerBrowsableState.Never)]
    internal readonly (UnaryOperator, Syntax.Expression, ImmutableArray<Position>) item;

    [global::System.Diagnostics.CodeAnalysis.DynamicDependencyAttribute(global::System.Diagnostics.CodeAnalysis.DynamicallyAccessedMemberTypes.NonPublicProperties | global::System.Diagnostics.CodeAnalysis.DynamicallyAccessedMemberTypes.NonPublicFields | global::System.Diagnostics.CodeAnalysis.DynamicallyAccessedMemberTypes.PublicFields | global::System.Diagnostics.CodeAnalysis.DynamicallyAccessedMemberTypes.PublicProperties, typeof(Expression))]
    [DebuggerNonUserCode]
    internal UnaryOp((UnaryOperator, Syntax.Expression, ImmutableArray<Position>) item) : base(Tags.UnaryOp)
    {
    this.item = item;
    }

    [CompilationMapping(SourceConstructFlags.Field, 14, 0)]
    [DebuggerNonUserCode]
    public (UnaryOperator, Syntax.Expression, ImmutableArray<Position>) Item
    {
      [DebuggerNonUserCode]
      get => item;
    }
  }

  /// <summary>
  /// Item.Item1 and Item.Item3 are the operands and Item.Item2 the operator, matching the argument
  /// order of NewBinaryOp.
  /// </summary>
  [Serializable]
  [global::System.Runtime.CompilerServices.SpecialName]
  [DebuggerTypeProxy(typeof(BinaryOpProxy))]
  [DebuggerDisplay("{DebuggerDisplay}")]
  public class BinaryOp : Syntax.Expression
  {
    [field: DebuggerBrowsable(DebuggerBrowsableState.Never)]
    internal readonly (Syntax.Expression, BinaryOperator, Syntax.Expression, ImmutableArray<Position>) item;

    [global::System.Diagnostics.CodeAnalysis.DynamicDependencyAttribute(global::System.Diagnostics.CodeAnalysis.DynamicallyAccessedMemberTypes.NonPublicProperties | global::System.Diagnostics.CodeAnalysis.DynamicallyAccessedMemberTypes.NonPublicFields | global::System.Diagnostics.CodeAnalysis.DynamicallyAccessedMemberTypes.PublicFields | global::System.Diagnostics.CodeAnalysis.DynamicallyAccessedMemberTypes.PublicProperties, typeof(Expression))]
    [DebuggerNonUserCode]
    internal BinaryOp((Syntax.Expression, BinaryOperator, Syntax.Expression, ImmutableArray<Position>) item) : base(Tags.BinaryOp)
    {
    this.item = item;
    }

    [CompilationMapping(SourceConstructFlags.Field, 15, 0)]
    [DebuggerNonUserCode]
    public (Syntax.Expression, BinaryOperator, Syntax.Expression, ImmutableArray<Position>) Item
    {
      [DebuggerNonUserCode]
      get => item;
    }
  }

  /// <summary>
  /// Item.Item1 to Item.Item3 are Expression slots whose meaning follows the order chosen by
  /// whoever calls NewConditional.
  /// </summary>
  [Serializable]
  [global::System.Runtime.CompilerServices.SpecialName]
  [DebuggerTypeProxy(typeof(ConditionalProxy))]
  [DebuggerDisplay("{DebuggerDisplay}")]
  public class Conditional : Syntax.Expression
  {
    [field: DebuggerBrowsable(DebuggerBrowsableState.Never)]
    internal readonly (Syntax.Expression, Syntax.Expression, Syntax.Expression, ImmutableArray<Position>) item;

    [global::System.Diagnostics.CodeAnalysis.DynamicDependencyAttribute(global::System.Diagnostics.CodeAnalysis.DynamicallyAccessedMemberTypes.NonPublicProperties | global::System.Diagnostics.CodeAnalysis.DynamicallyAccessedMemberTypes.NonPublicFields | global::System.Diagnostics.CodeAnalysis.DynamicallyAccessedMemberTypes.PublicFields | global::System.Diagnostics.CodeAnalysis.DynamicallyAccessedMemberTypes.PublicProperties, typeof(Expression))]
    [DebuggerNonUserCode]
    internal Conditional((Syntax.Expression, Syntax.Expression, Syntax.Expression, ImmutableArray<Position>) item) : base(Tags.Conditional)
    {
    this.item = item;
    }

    [CompilationMapping(SourceConstructFlags.Field, 16, 0)]
    [DebuggerNonUserCode]
    public (Syntax.Expression, Syntax.Expression, Syntax.Expression, ImmutableArray<Position>) Item
    {
      [DebuggerNonUserCode]
      get => item;
    }
  }

  /// <summary>
  /// Item.Item1 and Item.Item2 are the two sub-expressions, in the order NewArrayRef received them.
  /// </summary>
  [Serializable]
  [global::System.Runtime.CompilerServices.SpecialName]
  [DebuggerTypeProxy(typeof(ArrayRefProxy))]
  [DebuggerDisplay("{DebuggerDisplay}")]
  public class ArrayRef : Syntax.Expression
  {
    [field: DebuggerBrowsable(DebuggerBrowsableState.Never)]
    internal readonly (Syntax.Expression, Syntax.Expression, ImmutableArray<Position>) item;

    [global::System.Diagnostics.CodeAnalysis.DynamicDependencyAttribute(global::System.Diagnostics.CodeAnalysis.DynamicallyAccessedMemberTypes.NonPublicProperties | global::System.Diagnostics.CodeAnalysis.DynamicallyAccessedMemberTypes.NonPublicFields | global::System.Diagnostics.CodeAnalysis.DynamicallyAccessedMemberTypes.PublicFields | global::System.Diagnostics.CodeAnalysis.DynamicallyAccessedMemberTypes.PublicProperties, typeof(Expression))]
    [DebuggerNonUserCode]
    internal ArrayRef((Syntax.Expression, Syntax.Expression, ImmutableArray<Position>) item) : base(Tags.ArrayRef)
    {
    this.item = item;
    }

    [CompilationMapping(SourceConstructFlags.Field, 17, 0)]
    [DebuggerNonUserCode]
    public (Syntax.Expression, Syntax.Expression, ImmutableArray<Position>) Item
    {
      [DebuggerNonUserCode]
      get => item;
    }
  }

  /// <summary>
  /// Same field layout as ArrayRef and ExpressionSequence; only Tags.In and the class identify it.
  /// </summary>
  [Serializable]
  [global::System.Runtime.CompilerServices.SpecialName]
  [DebuggerTypeProxy(typeof(InProxy))]
  [DebuggerDisplay("{DebuggerDisplay}")]
  public class In : Syntax.Expression
  {
    [field: DebuggerBrowsable(DebuggerBrowsableState.Never)]
    internal readonly (Syntax.Expression, Syntax.Expression, ImmutableArray<Position>) item;

    [global::System.Diagnostics.CodeAnalysis.DynamicDependencyAttribute(global::System.Diagnostics.CodeAnalysis.DynamicallyAccessedMemberTypes.NonPublicProperties | global::System.Diagnostics.CodeAnalysis.DynamicallyAccessedMemberTypes.NonPublicFields | global::System.Diagnostics.CodeAnalysis.DynamicallyAccessedMemberTypes.PublicFields | global::System.Diagnostics.CodeAnalysis.DynamicallyAccessedMemberTypes.PublicProperties, typeof(Expression))]
    [DebuggerNonUserCode]
    internal In((Syntax.Expression, Syntax.Expression, ImmutableArray<Position>) item) : base(Tags.In)
    {
    this.item = item;
    }

    [CompilationMapping(SourceConstructFlags.Field, 18, 0)]
    [DebuggerNonUserCode]
    public (Syntax.Expression, Syntax.Expression, ImmutableArray<Position>) Item
    {
      [DebuggerNonUserCode]
      get => item;
    }
  }

  /// <summary>
  /// Formats the whole tree with F# structured printing instead of the default type name. Logging
  /// or inspecting an expression therefore shows every nested case and payload, recursing through
  /// child expressions.
  /// </summary>
  public override string ToString()
  {
    // PrintFormatToString turns the %+A format into a function from Expression to string, which is
    // then invoked on this instance. %A walks the union by reflection, which is one reason the
    // DynamicDependency attributes keep members from being trimmed. A new format object is built
    // on every call, so printing large trees often costs both reflection and allocation.
    return ExtraTopLevelOperators.PrintFormatToString<FSharpFunc<Syntax.Expression, string>>(new PrintfFormat<FSharpFunc<Syntax.Expression, string>, Unit, string, string, Syntax.Expression>("%+A")).Invoke(this);
  }

  /// <summary>
  /// A shorthand for NewIdentifier that reads naturally when building trees, for example
  /// Expression.Id(x) for a Syntax.Identifier x. It adds no checks and returns a fresh node on each
  /// call.
  /// </summary>
  public static Syntax.Expression Id(Syntax.Identifier id)
  {
    return Syntax.Expression.NewIdentifier(id);
  }

  /// <summary>
  /// Tests the raw tag rather than comparing references with ExpressionEmpty. It is therefore true
  /// for the shared instance and for any other instance constructed with tag 0.
  /// </summary>
  public bool IsEmpty
  {
    get
    {
      int tag = Tag;
      // Tag 0 is the value the shared empty instance was built with, so ExpressionEmpty yields
      // true. Every nested case passes its own Tags constant instead and normally yields false.
      if (tag == 0)
        return true;
      return false;
    }
  }

  /// <summary>
  /// A debugger-only view of ExpressionSequence nodes. The debugger constructs it with the node
  /// being inspected and shows its public Item in place of the node's hidden field.
  /// </summary>
  [global::System.Runtime.CompilerServices.SpecialName]
  internal class ExpressionSequenceProxy
  {
    /// <summary>
    /// Holds the inspected node. The proxy reads its internal item field directly rather than going
    /// through the public Item property.
    /// </summary>
    [field: DebuggerBrowsable(DebuggerBrowsableState.Never)]
    internal Syntax.Expression.ExpressionSequence _obj;

    /// <summary>
    /// The constructor takes exactly the target case type, because the debugger builds a type proxy
    /// by passing the inspected object to it. Changing the parameter type would stop the proxy from
    /// being used.
    /// </summary>
    [global::System.Diagnostics.CodeAnalysis.DynamicDependencyAttribute(global::System.Diagnostics.CodeAnalysis.DynamicallyAccessedMemberTypes.NonPublicProperties | global::System.Diagnostics.CodeAnalysis.DynamicallyAccessedMemberTypes.NonPublicFields | global::System.Diagnostics.CodeAnalysis.DynamicallyAccessedMemberTypes.PublicFields | global::System.Diagnostics.CodeAnalysis.DynamicallyAccessedMemberTypes.PublicProperties, typeof(Expression))]
    [DebuggerNonUserCode]
    public ExpressionSequenceProxy(Syntax.Expression.ExpressionSequence obj)
    {
    _obj = obj;
    }

    /// <summary>
    /// Exposes the same tuple as ExpressionSequence.Item under the same CompilationMapping field
    /// index, so the debugger view matches the union metadata.
    /// </summary>
    [CompilationMapping(SourceConstructFlags.Field, 1, 0)]
    [DebuggerNonUserCode]
    public (Syntax.Expression, Syntax.Expression, ImmutableArray<Position>) Item
    {
      [DebuggerNonUserCode]
      get => _obj.item;
    }
  }

  /// <summary>
  /// Follows the ExpressionSequenceProxy pattern, showing the bare Syntax.Identifier payload of an
  /// Identifier node.
  /// </summary>
  [global::System.Runtime.CompilerServices.SpecialName]
  internal class IdentifierProxy
  {
    [field: DebuggerBrowsable(DebuggerBrowsableState.Never)]
    internal Syntax.Expression.Identifier _obj;

    [global::System.Diagnostics.CodeAnalysis.DynamicDependencyAttribute(global::System.Diagnostics.CodeAnalysis.DynamicallyAccessedMemberTypes.NonPublicProperties | global::System.Diagnostics.CodeAnalysis.DynamicallyAccessedMemberTypes.NonPublicFields | global::System.Diagnostics.CodeAnalysis.DynamicallyAccessedMemberTypes.PublicFields | global::System.Diagnostics.CodeAnalysis.DynamicallyAccessedMemberTypes.PublicProperties, typeof(Expression))]
    [DebuggerNonUserCode]
    public IdentifierProxy(Syntax.Expression.Identifier obj)
    {
    _obj = obj;
    }

    [CompilationMapping(SourceConstructFlags.Field, 2, 0)]
    [DebuggerNonUserCode]
    public Syntax.Identifier Item
    {
      [DebuggerNonUserCode]
      get => _obj.item;
    }
  }

  /// <summary>
  /// Shows only the positions, since a False node has no other payload.
  /// </summary>
  [global::System.Runtime.CompilerServices.SpecialName]
  internal class FalseProxy
  {
    [field: DebuggerBrowsable(DebuggerBrowsableState.Never)]
    internal Syntax.Expression.False _obj;

    [global::System.Diagnostics.CodeAnalysis.DynamicDependencyAttribute(global::System.Diagnostics.CodeAnalysis.DynamicallyAccessedMemberTypes.NonPublicProperties | global::System.Diagnostics.CodeAnalysis.DynamicallyAccessedMemberTypes.NonPublicFields | global::System.Diagnostics.CodeAnalysis.DynamicallyAccessedMemberTypes.PublicFields | global::System.Diagnostics.CodeAnalysis.DynamicallyAccessedMemberTypes.PublicProperties, typeof(Expression))]
    [DebuggerNonUserCode]
    public FalseProxy(Syntax.Expression.False obj)
    {
    _obj = obj;
    }

    [CompilationMapping(SourceConstructFlags.Field, 3, 0)]
    [DebuggerNonUserCode]
    public ImmutableArray<Position> Item
    {
      [DebuggerNonUserCode]
      get => _obj.item;
    }
  }

  /// <summary>
  /// Same as FalseProxy, but for True nodes.
  /// </summary>
  [global::System.Runtime.CompilerServices.SpecialName]
  internal class TrueProxy
  {
    [field: DebuggerBrowsable(DebuggerBrowsableState.Never)]
    internal Syntax.Expression.True _obj;

    [global::System.Diagnostics.CodeAnalysis.DynamicDependencyAttribute(global::System.Diagnostics.CodeAnalysis.DynamicallyAccessedMemberTypes.NonPublicProperties | global::System.Diagnostics.CodeAnalysis.DynamicallyAccessedMemberTypes.NonPublicFields | global::System.Diagnostics.CodeAnalysis.DynamicallyAccessedMemberTypes.PublicFields | global::System.Diagnostics.CodeAnalysis.DynamicallyAccessedMemberTypes.PublicProperties, typeof(Expression))]
    [DebuggerNonUserCode]
    public TrueProxy(Syntax.Expression.True obj)
    {
    _obj = obj;
    }

    [CompilationMapping(SourceConstructFlags.Field, 4, 0)]
    [DebuggerNonUserCode]
    public ImmutableArray<Position> Item
    {
      [DebuggerNonUserCode]
      get => _obj.item;
    }
  }

  /// <summary>
  /// Shows the int value and positions of an Integer node.
  /// </summary>
  [global::System.Runtime.CompilerServices.SpecialName]
  internal class IntegerProxy
  {
    [field: DebuggerBrowsable(DebuggerBrowsableState.Never)]
    internal Syntax.Expression.Integer _obj;

    [global::System.Diagnostics.CodeAnalysis.DynamicDependencyAttribute(global::System.Diagnostics.CodeAnalysis.DynamicallyAccessedMemberTypes.NonPublicProperties | global::System.Diagnostics.CodeAnalysis.DynamicallyAccessedMemberTypes.NonPublicFields | global::System.Diagnostics.CodeAnalysis.DynamicallyAccessedMemberTypes.PublicFields | global::System.Diagnostics.CodeAnalysis.DynamicallyAccessedMemberTypes.PublicProperties, typeof(Expression))]
    [DebuggerNonUserCode]
    public IntegerProxy(Syntax.Expression.Integer obj)
    {
    _obj = obj;
    }

    [CompilationMapping(SourceConstructFlags.Field, 5, 0)]
    [DebuggerNonUserCode]
    public (int, ImmutableArray<Position>) Item
    {
      [DebuggerNonUserCode]
      get => _obj.item;
    }
  }

  /// <summary>
  /// Shows the BigInt numeral text with its positions, unconverted.
  /// </summary>
  [global::System.Runtime.CompilerServices.SpecialName]
  internal class BigIntProxy
  {
    [field: DebuggerBrowsable(DebuggerBrowsableState.Never)]
    internal Syntax.Expression.BigInt _obj;

    [global::System.Diagnostics.CodeAnalysis.DynamicDependencyAttribute(global::System.Diagnostics.CodeAnalysis.DynamicallyAccessedMemberTypes.NonPublicProperties | global::System.Diagnostics.CodeAnalysis.DynamicallyAccessedMemberTypes.NonPublicFields | global::System.Diagnostics.CodeAnalysis.DynamicallyAccessedMemberTypes.PublicFields | global::System.Diagnostics.CodeAnalysis.DynamicallyAccessedMemberTypes.PublicProperties, typeof(Expression))]
    [DebuggerNonUserCode]
    public BigIntProxy(Syntax.Expression.BigInt obj)
    {
    _obj = obj;
    }

    [CompilationMapping(SourceConstructFlags.Field, 6, 0)]
    [DebuggerNonUserCode]
    public (string, ImmutableArray<Position>) Item
    {
      [DebuggerNonUserCode]
      get => _obj.item;
    }
  }

  /// <summary>
  /// Shows the Real literal text with its positions.
  /// </summary>
  [global::System.Runtime.CompilerServices.SpecialName]
  internal class RealProxy
  {
    [field: DebuggerBrowsable(DebuggerBrowsableState.Never)]
    internal Syntax.Expression.Real _obj;

    [global::System.Diagnostics.CodeAnalysis.DynamicDependencyAttribute(global::System.Diagnostics.CodeAnalysis.DynamicallyAccessedMemberTypes.NonPublicProperties | global::System.Diagnostics.CodeAnalysis.DynamicallyAccessedMemberTypes.NonPublicFields | global::System.Diagnostics.CodeAnalysis.DynamicallyAccessedMemberTypes.PublicFields | global::System.Diagnostics.CodeAnalysis.DynamicallyAccessedMemberTypes.PublicProperties, typeof(Expression))]
    [DebuggerNonUserCode]
    public RealProxy(Syntax.Expression.Real obj)
    {
    _obj = obj;
    }

    [CompilationMapping(SourceConstructFlags.Field, 7, 0)]
    [DebuggerNonUserCode]
    public (string, ImmutableArray<Position>) Item
    {
      [DebuggerNonUserCode]
      get => _obj.item;
    }
  }

  /// <summary>
  /// Shows Date text and positions as stored.
  /// </summary>
  [global::System.Runtime.CompilerServices.SpecialName]
  internal class DateProxy
  {
    [field: DebuggerBrowsable(DebuggerBrowsableState.Never)]
    internal Syntax.Expression.Date _obj;

    [global::System.Diagnostics.CodeAnalysis.DynamicDependencyAttribute(global::System.Diagnostics.CodeAnalysis.DynamicallyAccessedMemberTypes.NonPublicProperties | global::System.Diagnostics.CodeAnalysis.DynamicallyAccessedMemberTypes.NonPublicFields | global::System.Diagnostics.CodeAnalysis.DynamicallyAccessedMemberTypes.PublicFields | global::System.Diagnostics.CodeAnalysis.DynamicallyAccessedMemberTypes.PublicProperties, typeof(Expression))]
    [DebuggerNonUserCode]
    public DateProxy(Syntax.Expression.Date obj)
    {
    _obj = obj;
    }

    [CompilationMapping(SourceConstructFlags.Field, 8, 0)]
    [DebuggerNonUserCode]
    public (string, ImmutableArray<Position>) Item
    {
      [DebuggerNonUserCode]
      get => _obj.item;
    }
  }

  /// <summary>
  /// Typed against the nested Expression.DateTime, not System.DateTime, because of the hiding
  /// inside this class.
  /// </summary>
  [global::System.Runtime.CompilerServices.SpecialName]
  internal class DateTimeProxy
  {
    [field: DebuggerBrowsable(DebuggerBrowsableState.Never)]
    internal Syntax.Expression.DateTime _obj;

    [global::System.Diagnostics.CodeAnalysis.DynamicDependencyAttribute(global::System.Diagnostics.CodeAnalysis.DynamicallyAccessedMemberTypes.NonPublicProperties | global::System.Diagnostics.CodeAnalysis.DynamicallyAccessedMemberTypes.NonPublicFields | global::System.Diagnostics.CodeAnalysis.DynamicallyAccessedMemberTypes.PublicFields | global::System.Diagnostics.CodeAnalysis.DynamicallyAccessedMemberTypes.PublicProperties, typeof(Expression))]
    [DebuggerNonUserCode]
    public DateTimeProxy(Syntax.Expression.DateTime obj)
    {
    _obj = obj;
    }

    [CompilationMapping(SourceConstructFlags.Field, 9, 0)]
    [DebuggerNonUserCode]
    public (string, ImmutableArray<Position>) Item
    {
      [DebuggerNonUserCode]
      get => _obj.item;
    }
  }

  /// <summary>
  /// Shows Time text and positions as stored.
  /// </summary>
  [global::System.Runtime.CompilerServices.SpecialName]
  internal class TimeProxy
  {
    [field: DebuggerBrowsable(DebuggerBrowsableState.Never)]
    internal Syntax.Expression.Time _obj;

    [global::System.Diagnostics.CodeAnalysis.DynamicDependencyAttribute(global::System.Diagnostics.CodeAnalysis.DynamicallyAccessedMemberTypes.NonPublicProperties | global::System.Diagnostics.CodeAnalysis.DynamicallyAccessedMemberTypes.NonPublicFields | global::System.Diagnostics.CodeAnalysis.DynamicallyAccessedMemberTypes.PublicFields | global::System.Diagnostics.CodeAnalysis.DynamicallyAccessedMemberTypes.PublicProperties, typeof(Expression))]
    [DebuggerNonUserCode]
    public TimeProxy(Syntax.Expression.Time obj)
    {
    _obj = obj;
    }

    [CompilationMapping(SourceConstructFlags.Field, 10, 0)]
    [DebuggerNonUserCode]
    public (string, ImmutableArray<Position>) Item
    {
      [DebuggerNonUserCode]
      get => _obj.item;
    }
  }

  /// <summary>
  /// Typed against the nested Expression.String case class, not the system string type.
  /// </summary>
  [global::System.Runtime.CompilerServices.SpecialName]
  internal class StringProxy
  {
    [field: DebuggerBrowsable(DebuggerBrowsableState.Never)]
    internal Syntax.Expression.String _obj;

    [global::System.Diagnostics.CodeAnalysis.DynamicDependencyAttribute(global::System.Diagnostics.CodeAnalysis.DynamicallyAccessedMemberTypes.NonPublicProperties | global::System.Diagnostics.CodeAnalysis.DynamicallyAccessedMemberTypes.NonPublicFields | global::System.Diagnostics.CodeAnalysis.DynamicallyAccessedMemberTypes.PublicFields | global::System.Diagnostics.CodeAnalysis.DynamicallyAccessedMemberTypes.PublicProperties, typeof(Expression))]
    [DebuggerNonUserCode]
    public StringProxy(Syntax.Expression.String obj)
    {
    _obj = obj;
    }

    [CompilationMapping(SourceConstructFlags.Field, 11, 0)]
    [DebuggerNonUserCode]
    public (string, ImmutableArray<Position>) Item
    {
      [DebuggerNonUserCode]
      get => _obj.item;
    }
  }

  /// <summary>
  /// Shows the inner expression and the bracketed node's own positions. The inner expression is
  /// itself displayed through its own case's proxy when expanded.
  /// </summary>
  [global::System.Runtime.CompilerServices.SpecialName]
  internal class BracketedExpressionProxy
  {
    [field: DebuggerBrowsable(DebuggerBrowsableState.Never)]
    internal Syntax.Expression.BracketedExpression _obj;

    [global::System.Diagnostics.CodeAnalysis.DynamicDependencyAttribute(global::System.Diagnostics.CodeAnalysis.DynamicallyAccessedMemberTypes.NonPublicProperties | global::System.Diagnostics.CodeAnalysis.DynamicallyAccessedMemberTypes.NonPublicFields | global::System.Diagnostics.CodeAnalysis.DynamicallyAccessedMemberTypes.PublicFields | global::System.Diagnostics.CodeAnalysis.DynamicallyAccessedMemberTypes.PublicProperties, typeof(Expression))]
    [DebuggerNonUserCode]
    public BracketedExpressionProxy(Syntax.Expression.BracketedExpression obj)
    {
    _obj = obj;
    }

    [CompilationMapping(SourceConstructFlags.Field, 12, 0)]
    [DebuggerNonUserCode]
    public (Syntax.Expression, ImmutableArray<Position>) Item
    {
      [DebuggerNonUserCode]
      get => _obj.item;
    }
  }

  /// <summary>
  /// Shows callee, argument expression and positions of a Call node.
  /// </summary>
  [global::System.Runtime.CompilerServices.SpecialName]
  internal class CallProxy
  {
    [field: DebuggerBrowsable(DebuggerBrowsableState.Never)]
    internal Syntax.Expression.Call _obj;

    [global::System.Diagnostics.CodeAnalysis.DynamicDependencyAttribute(global::System.Diagnostics.CodeAnalysis.DynamicallyAccessedMemberTypes.NonPublicProperties | global::System.Diagnostics.CodeAnalysis.DynamicallyAccessedMemberTypes.NonPublicFields | global::System.Diagnostics.CodeAnalysis.DynamicallyAccessedMemberTypes.PublicFields | global::System.Diagnostics.CodeAnalysis.DynamicallyAccessedMemberTypes.PublicProperties, typeof(Expression))]
    [DebuggerNonUserCode]
    public CallProxy(Syntax.Expression.Call obj)
    {
    _obj = obj;
    }

    [CompilationMapping(SourceConstructFlags.Field, 13, 0)]
    [DebuggerNonUserCode]
    public (Syntax.Identifier, Syntax.Expression, ImmutableArray<Position>) Item
    {
      [DebuggerNonUserCode]
      get => _obj.item;
    }
  }

  /// <summary>
  /// Shows operator, operand and positions of a UnaryOp node.
  /// </summary>
  [global::System.Runtime.CompilerServices.SpecialName]
  internal class UnaryOpProxy
  {
    [field: DebuggerBrowsable(DebuggerBrowsableState.Never)]
    internal Syntax.Expression.UnaryOp _obj;

    [global::System.Diagnostics.CodeAnalysis.DynamicDependencyAttribute(global::System.Diagnostics.CodeAnalysis.DynamicallyAccessedMemberTypes.NonPublicProperties | global::System.Diagnostics.CodeAnalysis.DynamicallyAccessedMemberTypes.NonPublicFields | global::System.Diagnostics.CodeAnalysis.DynamicallyAccessedMemberTypes.PublicFields | global::System.Diagnostics.CodeAnalysis.DynamicallyAccessedMemberTypes.PublicProperties, typeof(Expression))]
    [DebuggerNonUserCode]
    public UnaryOpProxy(Syntax.Expression.UnaryOp obj)
    {
    _obj = obj;
    }

    [CompilationMapping(SourceConstructFlags.Field, 14, 0)]
    [DebuggerNonUserCode]
    public (UnaryOperator, Syntax.Expression, ImmutableArray<Position>) Item
    {
      [DebuggerNonUserCode]
      get => _obj.item;
    }
  }

  /// <summary>
  /// Shows both operands, the operator and positions of a BinaryOp node.
  /// </summary>
  [global::System.Runtime.CompilerServices.SpecialName]
  internal class BinaryOpProxy
  {
    [field: DebuggerBrowsable(DebuggerBrowsableState.Never)]
    internal Syntax.Expression.BinaryOp _obj;

    [global::System.Diagnostics.CodeAnalysis.DynamicDependencyAttribute(global::System.Diagnostics.CodeAnalysis.DynamicallyAccessedMemberTypes.NonPublicProperties | global::System.Diagnostics.CodeAnalysis.DynamicallyAccessedMemberTypes.NonPublicFields | global::System.Diagnostics.CodeAnalysis.DynamicallyAccessedMemberTypes.PublicFields | global::System.Diagnostics.CodeAnalysis.DynamicallyAccessedMemberTypes.PublicProperties, typeof(Expression))]
    [DebuggerNonUserCode]
    public BinaryOpProxy(Syntax.Expression.BinaryOp obj)
    {
    _obj = obj;
    }

    [CompilationMapping(SourceConstructFlags.Field, 15, 0)]
    [DebuggerNonUserCode]
    public (Syntax.Expression, BinaryOperator, Syntax.Expression, ImmutableArray<Position>) Item
    {
      [DebuggerNonUserCode]
      get => _obj.item;
    }
  }

  /// <summary>
  /// Shows the three sub-expressions and positions of a Conditional node, in stored order.
  /// </summary>
  [global::System.Runtime.CompilerServices.SpecialName]
  internal class ConditionalProxy
  {
    [field: DebuggerBrowsable(DebuggerBrowsableState.Never)]
    internal Syntax.Expression.Conditional _obj;

    [global::System.Diagnostics.CodeAnalysis.DynamicDependencyAttribute(global::System.Diagnostics.CodeAnalysis.DynamicallyAccessedMemberTypes.NonPublicProperties | global::System.Diagnostics.CodeAnalysis.DynamicallyAccessedMemberTypes.NonPublicFields | global::System.Diagnostics.CodeAnalysis.DynamicallyAccessedMemberTypes.PublicFields | global::System.Diagnostics.CodeAnalysis.DynamicallyAccessedMemberTypes.PublicProperties, typeof(Expression))]
    [DebuggerNonUserCode]
    public ConditionalProxy(Syntax.Expression.Conditional obj)
    {
    _obj = obj;
    }

    [CompilationMapping(SourceConstructFlags.Field, 16, 0)]
    [DebuggerNonUserCode]
    public (Syntax.Expression, Syntax.Expression, Syntax.Expression, ImmutableArray<Position>) Item
    {
      [DebuggerNonUserCode]
      get => _obj.item;
    }
  }

  /// <summary>
  /// Shows the two sub-expressions and positions of an ArrayRef node.
  /// </summary>
  [global::System.Runtime.CompilerServices.SpecialName]
  internal class ArrayRefProxy
  {
    [field: DebuggerBrowsable(DebuggerBrowsableState.Never)]
    internal Syntax.Expression.ArrayRef _obj;

    [global::System.Diagnostics.CodeAnalysis.DynamicDependencyAttribute(global::System.Diagnostics.CodeAnalysis.DynamicallyAccessedMemberTypes.NonPublicProperties | global::System.Diagnostics.CodeAnalysis.DynamicallyAccessedMemberTypes.NonPublicFields | global::System.Diagnostics.CodeAnalysis.DynamicallyAccessedMemberTypes.PublicFields | global::System.Diagnostics.CodeAnalysis.DynamicallyAccessedMemberTypes.PublicProperties, typeof(Expression))]
    [DebuggerNonUserCode]
    public ArrayRefProxy(Syntax.Expression.ArrayRef obj)
    {
    _obj = obj;
    }

    [CompilationMapping(SourceConstructFlags.Field, 17, 0)]
    [DebuggerNonUserCode]
    public (Syntax.Expression, Syntax.Expression, ImmutableArray<Position>) Item
    {
      [DebuggerNonUserCode]
      get => _obj.item;
    }
  }

  /// <summary>
  /// The last proxy, for In nodes. It shows the same two-expression layout as ArrayRefProxy.
  /// </summary>
  [global::System.Runtime.CompilerServices.SpecialName]
  internal class InProxy
  {
    [field: DebuggerBrowsable(DebuggerBrowsableState.Never)]
    internal Syntax.Expression.In _obj;

    [global::System.Diagnostics.CodeAnalysis.DynamicDependencyAttribute(global::System.Diagnostics.CodeAnalysis.DynamicallyAccessedMemberTypes.NonPublicProperties | global::System.Diagnostics.CodeAnalysis.DynamicallyAccessedMemberTypes.NonPublicFields | global::System.Diagnostics.CodeAnalysis.DynamicallyAccessedMemberTypes.PublicFields | global::System.Diagnostics.CodeAnalysis.DynamicallyAccessedMemberTypes.PublicProperties, typeof(Expression))]
    [DebuggerNonUserCode]
    public InProxy(Syntax.Expression.In obj)
    {
    _obj = obj;
    }

    [CompilationMapping(SourceConstructFlags.Field, 18, 0)]
    [DebuggerNonUserCode]
    public (Syntax.Expression, Syntax.Expression, ImmutableArray<Position>) Item
    {
      // Like every proxy getter here, this returns a copy of the tuple, so viewing a node in the
      // debugger cannot change it.
      [DebuggerNonUserCode]
      get => _obj.item;
    }
  }
}
