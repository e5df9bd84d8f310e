/*
 * Models a filter as a closed tree of six node shapes: one Expression, an operator on one
 * Expression, a one-sided range over an Expression, an operator between two Expressions, an
 * operator between two nested filters, and a filter in parentheses. Callers build nodes only
 * through the static New* factories, since every case constructor is internal. Each case passes a
 * fixed integer to the base constructor, and Tag and the Is* flags read that integer back.
 * Consumers branch on Tag, then cast to the nested case class to reach its read-only properties.
 */
namespace Vallavan.Syntax;

using System;
using System.Diagnostics;
using System.Diagnostics.CodeAnalysis;
using System.Runtime.InteropServices;
using System.Runtime.CompilerServices;
using Microsoft.FSharp.Core;

using Microsoft.FSharp.Collections;
/// <summary>
/// The F# NoEquality and NoComparison attributes stop F# code from using structural equality or
/// ordering on these nodes, and Equals is not overridden here, so equality checks from C# fall back
/// to reference identity; two separately built but identical trees compare unequal.
/// </summary>
[Serializable]
[StructLayout(LayoutKind.Auto, CharSet = CharSet.Auto)]
[NoEquality]
[NoComparison]
[CompilationMapping(SourceConstructFlags.SumType)]
[DebuggerDisplay("{__DebugDisplay(),nq}")]
public abstract class FilterExpression {
  /// <summary>
  /// Case discriminator shared by all six subclasses, fixed at construction and never changed; the
  /// values 0 to 5 must stay in step with the CompilationMapping case numbers on the factories and
  /// properties, because FSharp.Core reflection and printing find a node's case by that pairing.
  /// </summary>
  [DebuggerBrowsable(DebuggerBrowsableState.Never)]
  internal readonly int _tag;
  /// <summary>
  /// Internal, so only the nested case classes in this assembly can set a tag. The
  /// DynamicDependency attribute keeps fields, properties and nested types from being trimmed,
  /// since the formatting methods below read them through reflection.
  /// </summary>
  [DynamicDependency(DynamicallyAccessedMemberTypes.PublicFields | DynamicallyAccessedMemberTypes.NonPublicFields | DynamicallyAccessedMemberTypes.PublicNestedTypes | DynamicallyAccessedMemberTypes.NonPublicNestedTypes | DynamicallyAccessedMemberTypes.PublicProperties | DynamicallyAccessedMemberTypes.NonPublicProperties, typeof(FilterExpression))]
  [DebuggerNonUserCode]
  internal FilterExpression(int _tag) {
    this._tag = _tag;
  }
  /// <summary>
  /// Stores the argument as given with no null check, so a null Expression becomes a node whose
  /// Expression property returns null.
  /// </summary>
  [CompilationMapping(SourceConstructFlags.UnionCase, 0)]
  [DebuggerNonUserCode]
  public static FilterExpression NewAtomicFilterExpression(Expression expression) {
    return new FilterExpression.AtomicFilterExpression(expression);
  }
  /// <summary>
  /// Cheap alternative to a type test: it compares the stored tag rather than the runtime type,
  /// which gives the same answer only while each subclass passes its own tag to the base
  /// constructor.
  /// </summary>
  [DebuggerNonUserCode]
  [DebuggerBrowsable(DebuggerBrowsableState.Never)]
  public Boolean IsAtomicFilterExpression {
    [DebuggerNonUserCode]
    get {
      return Tag == 0;
    }
  }
  /// <summary>
  /// Both the operator text and the operand are stored unchanged; nothing here checks that the
  /// string is a known operator or that it is non-empty.
  /// </summary>
  [CompilationMapping(SourceConstructFlags.UnionCase, 1)]
  [DebuggerNonUserCode]
  public static FilterExpression NewUnaryFilterExpression(String @operator, Expression expression) {
    return new FilterExpression.UnaryFilterExpression(@operator, expression);
  }
  [DebuggerNonUserCode]
  [DebuggerBrowsable(DebuggerBrowsableState.Never)]
  public Boolean IsUnaryFilterExpression {
    [DebuggerNonUserCode]
    get {
      return Tag == 1;
    }
  }
  /// <summary>
  /// Builds the case with tag 2, which carries a single bound Expression and no operator string,
  /// unlike the unary case.
  /// </summary>
  [CompilationMapping(SourceConstructFlags.UnionCase, 2)]
  [DebuggerNonUserCode]
  public static FilterExpression NewRangeFromFilterExpression(Expression expression) {
    return new FilterExpression.RangeFromFilterExpression(expression);
  }
  [DebuggerNonUserCode]
  [DebuggerBrowsable(DebuggerBrowsableState.Never)]
  public Boolean IsRangeFromFilterExpression {
    [DebuggerNonUserCode]
    get {
      return Tag == 2;
    }
  }
  /// <summary>
  /// Operands are plain Expression values, so this case cannot nest further filters; use the
  /// composite factory to join two filters.
  /// </summary>
  [CompilationMapping(SourceConstructFlags.UnionCase, 3)]
  [DebuggerNonUserCode]
  public static FilterExpression NewSimpleBinaryFilterExpression(Expression left, String @operator, Expression right) {
    return new FilterExpression.SimpleBinaryFilterExpression(left, @operator, right);
  }
  [DebuggerNonUserCode]
  [DebuggerBrowsable(DebuggerBrowsableState.Never)]
  public Boolean IsSimpleBinaryFilterExpression {
    [DebuggerNonUserCode]
    get {
      return Tag == 3;
    }
  }
  /// <summary>
  /// The only recursive binary case: both sides are FilterExpression, so calls can be chained, for
  /// example a composite of an atomic node and another composite yields a tree three levels deep.
  /// </summary>
  [CompilationMapping(SourceConstructFlags.UnionCase, 4)]
  [DebuggerNonUserCode]
  public static FilterExpression NewCompositeBinaryFilterExpression(FilterExpression left, String @operator, FilterExpression right) {
    return new FilterExpression.CompositeBinaryFilterExpression(left, @operator, right);
  }
  [DebuggerNonUserCode]
  [DebuggerBrowsable(DebuggerBrowsableState.Never)]
  public Boolean IsCompositeBinaryFilterExpression {
    [DebuggerNonUserCode]
    get {
      return Tag == 4;
    }
  }
  /// <summary>
  /// Wraps an existing filter without altering it; the grouping is kept as its own node with tag 5
  /// rather than being flattened away.
  /// </summary>
  [CompilationMapping(SourceConstructFlags.UnionCase, 5)]
  [DebuggerNonUserCode]
  public static FilterExpression NewParenthesizedFilterExpression(FilterExpression item) {
    return new FilterExpression.ParenthesizedFilterExpression(item);
  }
  [DebuggerNonUserCode]
  [DebuggerBrowsable(DebuggerBrowsableState.Never)]
  public Boolean IsParenthesizedFilterExpression {
    [DebuggerNonUserCode]
    get {
      return Tag == 5;
    }
  }
  /// <summary>
  /// Read by each Is* flag and by code that switches over cases; the values run 0 atomic, 1 unary,
  /// 2 range-from, 3 simple binary, 4 composite binary, 5 parenthesized.
  /// </summary>
  [DebuggerNonUserCode]
  [DebuggerBrowsable(DebuggerBrowsableState.Never)]
  public Int32 Tag {
    [DebuggerNonUserCode]
    get {
      return _tag;
    }
  }
  /// <summary>
  /// Target of the DebuggerDisplay attribute on the class and each case, so the debugger shows the
  /// formatted node instead of the type name. It builds a new PrintfFormat on every call and uses a
  /// different format string from ToString, so debugger text and ToString text can differ.
  /// </summary>
  [SpecialName]
  [DebuggerNonUserCode]
  internal Object __DebugDisplay() {
    return ExtraTopLevelOperators.PrintFormatToString<FSharpFunc<FilterExpression, String>>(new PrintfFormat<FSharpFunc<FilterExpression, String>, Unit, String, String, String>("%+0.8A")).Invoke(this);
  }
  /// <summary>
  /// Formats the whole node, nested children included, through FSharp.Core structured printing with
  /// the "%+A" format, so deep trees give long strings and the cost grows with tree size.
  /// </summary>
  public override String ToString() {
    return ExtraTopLevelOperators.PrintFormatToString<FSharpFunc<FilterExpression, String>>(new PrintfFormat<FSharpFunc<FilterExpression, String>, Unit, String, String, FilterExpression>("%+A")).Invoke(this);
  }
  /// <summary>
  /// Case 0. The DebuggerTypeProxy points the debugger at the companion view class, because the
  /// stored field is hidden from the debugger by DebuggerBrowsable Never.
  /// </summary>
  [Serializable]
  [SpecialName]
  [DebuggerTypeProxy(typeof(FilterExpression.AtomicFilterExpressionDebugView))]
  [DebuggerDisplay("{__DebugDisplay(),nq}")]
  public class AtomicFilterExpression : FilterExpression {
    [DebuggerBrowsable(DebuggerBrowsableState.Never)]
    internal readonly Expression expression;
    [DynamicDependency(DynamicallyAccessedMemberTypes.PublicFields | DynamicallyAccessedMemberTypes.NonPublicFields | DynamicallyAccessedMemberTypes.PublicProperties | DynamicallyAccessedMemberTypes.NonPublicProperties, typeof(FilterExpression))]
    [DebuggerNonUserCode]
    internal AtomicFilterExpression(Expression expression): base(0) {
      this.expression = expression;
    }
    /// <summary>
    /// The CompilationMapping arguments mean case 0, field position 0; FSharp.Core reflection uses
    /// them to list this value as the case's only field.
    /// </summary>
    [CompilationMapping(SourceConstructFlags.Field, 0, 0)]
    [DebuggerNonUserCode]
    public Expression Expression {
      [DebuggerNonUserCode]
      get {
        return expression;
      }
    }
  }
  /// <summary>
  /// Case 1. The operator and operand sit in two readonly fields, set once in the constructor, so
  /// an instance cannot be changed after creation.
  /// </summary>
  [Serializable]
  [SpecialName]
  [DebuggerTypeProxy(typeof(FilterExpression.UnaryFilterExpressionDebugView))]
  [DebuggerDisplay("{__DebugDisplay(),nq}")]
  public class UnaryFilterExpression : FilterExpression {
    [DebuggerBrowsable(DebuggerBrowsableState.Never)]
    internal readonly String @operator;
    [DebuggerBrowsable(DebuggerBrowsableState.Never)]
    internal readonly Expression expression;
    [DynamicDependencyAttribute(DynamicallyAccessedMemberTypes.PublicFields | DynamicallyAccessedMemberTypes.NonPublicFields | DynamicallyAccessedMemberTypes.PublicProperties | DynamicallyAccessedMemberTypes.NonPublicProperties, typeof(FilterExpression))]
    [DebuggerNonUserCode]
    internal UnaryFilterExpression(String @operator, Expression expression): base(1) {
      this.@operator = @operator;
      this.expression = expression;
    }
    /// <summary>
    /// Field position 0 of case 1; the operator comes before the Expression, matching the factory's
    /// parameter order.
    /// </summary>
    [CompilationMapping(SourceConstructFlags.Field, 1, 0)]
    [DebuggerNonUserCode]
    public String Operator {
      [DebuggerNonUserCode]
      get {
        return @operator;
      }
    }
    [CompilationMapping(SourceConstructFlags.Field, 1, 1)]
    [DebuggerNonUserCode]
    public Expression Expression {
      [DebuggerNonUserCode]
      get {
        return expression;
      }
    }
  }
  /// <summary>
  /// Case 2, with a single Expression field and the same shape as the atomic case; only the tag
  /// tells the two apart.
  /// </summary>
  [Serializable]
  [SpecialName]
  [DebuggerTypeProxy(typeof(FilterExpression.RangeFromFilterExpressionDebugView))]
  [DebuggerDisplay("{__DebugDisplay(),nq}")]
  public class RangeFromFilterExpression : FilterExpression {
    [DebuggerBrowsable(DebuggerBrowsableState.Never)]
    internal readonly Expression expression;
    [DynamicDependency(DynamicallyAccessedMemberTypes.PublicFields | DynamicallyAccessedMemberTypes.NonPublicFields | DynamicallyAccessedMemberTypes.PublicProperties | DynamicallyAccessedMemberTypes.NonPublicProperties, typeof(FilterExpression))]
    [DebuggerNonUserCode]
    internal RangeFromFilterExpression(Expression expression): base(2) {
      this.expression = expression;
    }
    [CompilationMapping(SourceConstructFlags.Field, 2, 0)]
    [DebuggerNonUserCode]
    public Expression Expression {
      [DebuggerNonUserCode]
      get {
        return expression;
      }
    }
  }
  /// <summary>
  /// Case 3. Left, operator and right map to field positions 0, 1 and 2, matching the order of the
  /// constructor arguments.
  /// </summary>
  [Serializable]
  [SpecialName]
  [DebuggerTypeProxy(typeof(FilterExpression.SimpleBinaryFilterExpressionDebugView))]
  [DebuggerDisplay("{__DebugDisplay(),nq}")]
  public class SimpleBinaryFilterExpression : FilterExpression {
    [DebuggerBrowsable(DebuggerBrowsableState.Never)]
    internal readonly Expression left;
    [DebuggerBrowsable(DebuggerBrowsableState.Never)]
    internal readonly String @operator;
    [DebuggerBrowsable(DebuggerBrowsableState.Never)]
    internal readonly Expression right;
    [DynamicDependency(DynamicallyAccessedMemberTypes.PublicFields | DynamicallyAccessedMemberTypes.NonPublicFields | DynamicallyAccessedMemberTypes.PublicProperties | DynamicallyAccessedMemberTypes.NonPublicProperties, typeof(FilterExpression))]
    [DebuggerNonUserCode]
    internal SimpleBinaryFilterExpression(Expression left, String @operator, Expression right): base(3) {
      this.left = left;
      this.@operator = @operator;
      this.right = right;
    }
    [CompilationMapping(SourceConstructFlags.Field, 3, 0)]
    [DebuggerNonUserCode]
    public Expression Left {
      [DebuggerNonUserCode]
      get {
        return left;
      }
    }
    [CompilationMapping(SourceConstructFlags.Field, 3, 1)]
    [DebuggerNonUserCode]
    public String Operator {
      [DebuggerNonUserCode]
      get {
        return @operator;
      }
    }
    [CompilationMapping(SourceConstructFlags.Field, 3, 2)]
    [DebuggerNonUserCode]
    public Expression Right {
      [DebuggerNonUserCode]
      get {
        return right;
      }
    }
  }
  /// <summary>
  /// Case 4. Its children are themselves FilterExpression nodes, so code that walks the tree must
  /// recurse through Left and Right here and through Item in the parenthesized case.
  /// </summary>
  [Serializable]
  [SpecialName]
  [DebuggerTypeProxy(typeof(FilterExpression.CompositeBinaryFilterExpressionDebugView))]
  [DebuggerDisplay("{__DebugDisplay(),nq}")]
  public class CompositeBinaryFilterExpression : FilterExpression {
    [DebuggerBrowsable(DebuggerBrowsableState.Never)]
    internal readonly FilterExpression left;
    [DebuggerBrowsable(DebuggerBrowsableState.Never)]
    internal readonly String @operator;
    [DebuggerBrowsable(DebuggerBrowsableState.Never)]
    internal readonly FilterExpression right;
    [DynamicDependency(DynamicallyAccessedMemberTypes.PublicFields | DynamicallyAccessedMemberTypes.NonPublicFields | DynamicallyAccessedMemberTypes.PublicProperties | DynamicallyAccessedMemberTypes.NonPublicProperties, typeof(FilterExpression))]
    [DebuggerNonUserCode]
    internal CompositeBinaryFilterExpression(FilterExpression left, String @operator, FilterExpression right): base(4) {
      this.left = left;
      this.@operator = @operator;
      this.right = right;
    }
    [CompilationMapping(SourceConstructFlags.Field, 4, 0)]
    [DebuggerNonUserCode]
    public FilterExpression Left {
      [DebuggerNonUserCode]
      get {
        return left;
      }
    }
    [CompilationMapping(SourceConstructFlags.Field, 4, 1)]
    [DebuggerNonUserCode]
    public String Operator {
      [DebuggerNonUserCode]
      get {
        return @operator;
      }
    }
    [CompilationMapping(SourceConstructFlags.Field, 4, 2)]
    [DebuggerNonUserCode]
    public FilterExpression Right {
      [DebuggerNonUserCode]
      get {
        return right;
      }
    }
  }
  /// <summary>
  /// Case 5, holding one child filter; unwrapping it means reading Item, which may itself be
  /// another parenthesized node.
  /// </summary>
  [Serializable]
  [SpecialName]
  [DebuggerTypeProxy(typeof(FilterExpression.ParenthesizedFilterExpressionDebugView))]
  [DebuggerDisplay("{__DebugDisplay(),nq}")]
  public class ParenthesizedFilterExpression : FilterExpression {
    [DebuggerBrowsable(DebuggerBrowsableState.Never)]
    internal readonly FilterExpression item;
    [DynamicDependency(DynamicallyAccessedMemberTypes.PublicFields | DynamicallyAccessedMemberTypes.NonPublicFields | DynamicallyAccessedMemberTypes.PublicProperties | DynamicallyAccessedMemberTypes.NonPublicProperties, typeof(FilterExpression))]
    [DebuggerNonUserCode]
    internal ParenthesizedFilterExpression(FilterExpression item): base(5) {
      this.item = item;
    }
    [CompilationMapping(SourceConstructFlags.Field, 5, 0)]
    [DebuggerNonUserCode]
    public FilterExpression Item {
      [DebuggerNonUserCode]
      get {
        return item;
      }
    }
  }
  /// <summary>
  /// Debugger proxy for case 0: the debugger builds it from the node and shows its public
  /// properties in place of the hidden fields. It reads the internal field directly, so it has to
  /// stay in this assembly.
  /// </summary>
  [SpecialName]
  internal class AtomicFilterExpressionDebugView {
    [DebuggerBrowsable(DebuggerBrowsableState.Never)]
    internal FilterExpression.AtomicFilterExpression _obj;
    /// <summary>
    /// Keeps the reference it receives and copies nothing, so the view always reflects the node it
    /// was built from.
    /// </summary>
    [DynamicDependency(DynamicallyAccessedMemberTypes.PublicFields | DynamicallyAccessedMemberTypes.NonPublicFields | DynamicallyAccessedMemberTypes.PublicProperties | DynamicallyAccessedMemberTypes.NonPublicProperties, typeof(FilterExpression))]
    [DebuggerNonUserCode]
    public AtomicFilterExpressionDebugView(FilterExpression.AtomicFilterExpression obj) {
      _obj = obj;
    }
    [CompilationMapping(SourceConstructFlags.Field, 0, 0)]
    [DebuggerNonUserCode]
    public Expression Expression {
      [DebuggerNonUserCode]
      get {
        return _obj.expression;
      }
    }
  }
  /// <summary>
  /// Proxy for case 1, showing the operator and the operand in the same field order as the case
  /// itself.
  /// </summary>
  [SpecialName]
  internal class UnaryFilterExpressionDebugView {
    [DebuggerBrowsable(DebuggerBrowsableState.Never)]
    internal FilterExpression.UnaryFilterExpression _obj;
    [DynamicDependency(DynamicallyAccessedMemberTypes.PublicFields | DynamicallyAccessedMemberTypes.NonPublicFields | DynamicallyAccessedMemberTypes.PublicProperties | DynamicallyAccessedMemberTypes.NonPublicProperties, typeof(FilterExpression))]
    [DebuggerNonUserCode]
    public UnaryFilterExpressionDebugView(FilterExpression.UnaryFilterExpression obj) {
      _obj = obj;
    }
    [CompilationMapping(SourceConstructFlags.Field, 1, 0)]
    [DebuggerNonUserCode]
    public String Operator {
      [DebuggerNonUserCode]
      get {
        return _obj.@operator;
      }
    }
    [CompilationMapping(SourceConstructFlags.Field, 1, 1)]
    [DebuggerNonUserCode]
    public Expression Expression {
      [DebuggerNonUserCode]
      get {
        return _obj.expression;
      }
    }
  }
  /// <summary>
  /// Proxy for case 2, showing only the bound Expression.
  /// </summary>
  [SpecialName]
  internal class RangeFromFilterExpressionDebugView {
    [DebuggerBrowsable(DebuggerBrowsableState.Never)]
    internal FilterExpression.RangeFromFilterExpression _obj;
    [DynamicDependency(DynamicallyAccessedMemberTypes.PublicFields | DynamicallyAccessedMemberTypes.NonPublicFields | DynamicallyAccessedMemberTypes.PublicProperties | DynamicallyAccessedMemberTypes.NonPublicProperties, typeof(FilterExpression))]
    [DebuggerNonUserCode]
    public RangeFromFilterExpressionDebugView(FilterExpression.RangeFromFilterExpression obj) {
      _obj = obj;
    }
    [CompilationMapping(SourceConstructFlags.Field, 2, 0)]
    [DebuggerNonUserCode]
    public Expression Expression {
      [DebuggerNonUserCode]
      get {
        return _obj.expression;
      }
    }
  }
  /// <summary>
  /// Proxy for case 3; each property forwards straight to the matching internal field of the
  /// wrapped node.
  /// </summary>
  [SpecialName]
  internal class SimpleBinaryFilterExpressionDebugView {
    [DebuggerBrowsable(DebuggerBrowsableState.Never)]
    internal FilterExpression.SimpleBinaryFilterExpression _obj;
    [DynamicDependency(DynamicallyAccessedMemberTypes.PublicFields | DynamicallyAccessedMemberTypes.NonPublicFields | DynamicallyAccessedMemberTypes.PublicProperties | DynamicallyAccessedMemberTypes.NonPublicProperties, typeof(FilterExpression))]
    [DebuggerNonUserCode]
    public SimpleBinaryFilterExpressionDebugView(FilterExpression.SimpleBinaryFilterExpression obj) {
      _obj = obj;
    }
    [CompilationMapping(SourceConstructFlags.Field, 3, 0)]
    [DebuggerNonUserCode]
    public Expression Left {
      [DebuggerNonUserCode]
      get {
        return _obj.left;
      }
    }
    [CompilationMapping(SourceConstructFlags.Field, 3, 1)]
    [DebuggerNonUserCode]
    public String Operator {
      [DebuggerNonUserCode]
      get {
        return _obj.@operator;
      }
    }
    [CompilationMapping(SourceConstructFlags.Field, 3, 2)]
    [DebuggerNonUserCode]
    public Expression Right {
      [DebuggerNonUserCode]
      get {
        return _obj.right;
      }
    }
  }
  /// <summary>
  /// Proxy for case 4; Left and Right return child filter nodes, which the debugger can then expand
  /// through their own proxies.
  /// </summary>
  [SpecialName]
  internal class CompositeBinaryFilterExpressionDebugView {
    [DebuggerBrowsable(DebuggerBrowsableState.Never)]
    internal FilterExpression.CompositeBinaryFilterExpression _obj;
    [DynamicDependency(DynamicallyAccessedMemberTypes.PublicFields | DynamicallyAccessedMemberTypes.NonPublicFields | DynamicallyAccessedMemberTypes.PublicProperties | DynamicallyAccessedMemberTypes.NonPublicProperties, typeof(FilterExpression))]
    [DebuggerNonUserCode]
    public CompositeBinaryFilterExpressionDebugView(FilterExpression.CompositeBinaryFilterExpression obj) {
      _obj = obj;
    }
    [CompilationMapping(SourceConstructFlags.Field, 4, 0)]
    [DebuggerNonUserCode]
    public FilterExpression Left {
      [DebuggerNonUserCode]
      get {
        return _obj.left;
      }
    }
    [CompilationMapping(SourceConstructFlags.Field, 4, 1)]
    [DebuggerNonUserCode]
    public String Operator {
      [DebuggerNonUserCode]
      get {
        return _obj.@operator;
      }
    }
    [CompilationMapping(SourceConstructFlags.Field, 4, 2)]
    [DebuggerNonUserCode]
    public FilterExpression Right {
      [DebuggerNonUserCode]
      get {
        return _obj.right;
      }
    }
  }
  /// <summary>
  /// Proxy for case 5, exposing the wrapped filter so nested groupings can be expanded level by
  /// level in the debugger.
  /// </summary>
  [SpecialName]
  internal class ParenthesizedFilterExpressionDebugView {
    [DebuggerBrowsable(DebuggerBrowsableState.Never)]
    internal FilterExpression.ParenthesizedFilterExpression _obj;
    [DynamicDependency(DynamicallyAccessedMemberTypes.PublicFields | DynamicallyAccessedMemberTypes.NonPublicFields | DynamicallyAccessedMemberTypes.PublicProperties | DynamicallyAccessedMemberTypes.NonPublicProperties, typeof(FilterExpression))]
    [DebuggerNonUserCode]
    public ParenthesizedFilterExpressionDebugView(FilterExpression.ParenthesizedFilterExpression obj) {
      _obj = obj;
    }
    [CompilationMapping(SourceConstructFlags.Field, 5, 0)]
    [DebuggerNonUserCode]
    public FilterExpression Item {
      [DebuggerNonUserCode]
      get {
        return _obj.item;
      }
    }
  }
}
