/*
 * Holds one function for each expression form, used to fold a Vallavan.Syntax expression tree into
 * a result of type r under a context of type c. The type is an F# record: twenty-one curried
 * FSharpFunc values are passed to the constructor, stored in internal fields and read back through
 * get-only properties, and no member shown here writes them again. Every function takes the
 * context first. Forms with subexpressions then receive those children as Folded values
 * parameterised by r rather than as raw syntax, while leaf forms receive raw data such as a
 * string, an int, an Identifier or an operator. Seventeen of the functions take an ImmutableArray
 * of Position as their last argument and four do not.
 */
namespace Vallavan.Folder;

/// <summary>
/// The CompilationMapping RecordType flag lets F# code see this class as a record, so F# callers
/// can build and pattern-match it with record syntax. The Serializable attribute covers the record
/// itself, and each stored function value is serialized along with it.
/// </summary>
[System.Serializable]
[Microsoft.FSharp.Core.CompilationMapping(Microsoft.FSharp.Core.SourceConstructFlags.RecordType)]
public sealed class ExpCombiners<c, r> {
  /// <summary>
  /// The empty-expression combiner takes only the context and returns r. It gets no children and no
  /// positions, so any result it builds can depend only on c.
  /// </summary>
  [System.Diagnostics.DebuggerBrowsable(System.Diagnostics.DebuggerBrowsableState.Never)]
  internal Microsoft.FSharp.Core.FSharpFunc<c, r> expressionEmpty;

  /// <summary>
  /// The identifier-sequence combiner takes the context, then a Folded over one Identifier, then a
  /// Folded over an F# list of Identifier, and returns r. This is one of the four combiners with no
  /// Position argument. Both inputs arrive already typed against r.
  /// </summary>
  [System.Diagnostics.DebuggerBrowsable(System.Diagnostics.DebuggerBrowsableState.Never)]
  internal Microsoft.FSharp.Core.FSharpFunc<c, Microsoft.FSharp.Core.FSharpFunc<Folded<Vallavan.Syntax.Identifier, r>, Microsoft.FSharp.Core.FSharpFunc<Folded<Microsoft.FSharp.Collections.FSharpList<Vallavan.Syntax.Identifier>, r>, r>>> identifierSequence;

  /// <summary>
  /// The expression-sequence combiner takes two Folded expressions and then the positions. The
  /// arrayRef and inExpression fields have exactly this type, so passing one in another's
  /// constructor slot still compiles and silently changes which form gets which function.
  /// </summary>
  [System.Diagnostics.DebuggerBrowsable(System.Diagnostics.DebuggerBrowsableState.Never)]
  internal Microsoft.FSharp.Core.FSharpFunc<c, Microsoft.FSharp.Core.FSharpFunc<Folded<Vallavan.Syntax.Expression, r>, Microsoft.FSharp.Core.FSharpFunc<Folded<Vallavan.Syntax.Expression, r>, Microsoft.FSharp.Core.FSharpFunc<System.Collections.Immutable.ImmutableArray<Vallavan.Syntax.Position>, r>>>> expressionSequence;

  /// <summary>
  /// The identifier combiner gets the raw Identifier with no Folded wrapper and no positions, so it
  /// is a leaf in the fold. A call looks like fIdentifier.Invoke(ctx).Invoke(id), which yields r
  /// after two applications.
  /// </summary>
  [System.Diagnostics.DebuggerBrowsable(System.Diagnostics.DebuggerBrowsableState.Never)]
  internal Microsoft.FSharp.Core.FSharpFunc<c, Microsoft.FSharp.Core.FSharpFunc<Vallavan.Syntax.Identifier, r>> identifier;

  /// <summary>
  /// The qualified-name combiner takes a Folded Identifier and then a Folded QualifiedName. The
  /// second argument has the same type being described, so qualified names nest and each level
  /// reaches this combiner with its inner part already typed against r. It takes no positions.
  /// </summary>
  [System.Diagnostics.DebuggerBrowsable(System.Diagnostics.DebuggerBrowsableState.Never)]
  internal Microsoft.FSharp.Core.FSharpFunc<c, Microsoft.FSharp.Core.FSharpFunc<Folded<Vallavan.Syntax.Identifier, r>, Microsoft.FSharp.Core.FSharpFunc<Folded<Vallavan.Syntax.QualifiedName, r>, r>>> qualifiedName;

  /// <summary>
  /// The bigInt combiner receives the literal as a string, not as a parsed number, so any range or
  /// format handling belongs inside the supplied function. The same string-then-positions type is
  /// shared by date, dateTime, real, stringValue and time.
  /// </summary>
  [System.Diagnostics.DebuggerBrowsable(System.Diagnostics.DebuggerBrowsableState.Never)]
  internal Microsoft.FSharp.Core.FSharpFunc<c, Microsoft.FSharp.Core.FSharpFunc<string, Microsoft.FSharp.Core.FSharpFunc<System.Collections.Immutable.ImmutableArray<Vallavan.Syntax.Position>, r>>> bigInt;

  /// <summary>
  /// The bracketed-expression combiner takes one Folded expression and the positions. A plain
  /// pass-through of the inner result is possible with this signature, and the positions argument
  /// is still passed to it.
  /// </summary>
  [System.Diagnostics.DebuggerBrowsable(System.Diagnostics.DebuggerBrowsableState.Never)]
  internal Microsoft.FSharp.Core.FSharpFunc<c, Microsoft.FSharp.Core.FSharpFunc<Folded<Vallavan.Syntax.Expression, r>, Microsoft.FSharp.Core.FSharpFunc<System.Collections.Immutable.ImmutableArray<Vallavan.Syntax.Position>, r>>> bracketedExp;

  /// <summary>
  /// The call combiner takes the callee as a raw Identifier, then exactly one Folded Expression for
  /// the argument, then positions. Several arguments would therefore have to reach it as a single
  /// expression, for example one built with expressionSequence.
  /// </summary>
  [System.Diagnostics.DebuggerBrowsable(System.Diagnostics.DebuggerBrowsableState.Never)]
  internal Microsoft.FSharp.Core.FSharpFunc<c, Microsoft.FSharp.Core.FSharpFunc<Vallavan.Syntax.Identifier, Microsoft.FSharp.Core.FSharpFunc<Folded<Vallavan.Syntax.Expression, r>, Microsoft.FSharp.Core.FSharpFunc<System.Collections.Immutable.ImmutableArray<Vallavan.Syntax.Position>, r>>>> call;

  /// <summary>
  /// The date combiner receives the date literal as text and the positions. No parsing happens in
  /// this type.
  /// </summary>
  [System.Diagnostics.DebuggerBrowsable(System.Diagnostics.DebuggerBrowsableState.Never)]
  internal Microsoft.FSharp.Core.FSharpFunc<c, Microsoft.FSharp.Core.FSharpFunc<string, Microsoft.FSharp.Core.FSharpFunc<System.Collections.Immutable.ImmutableArray<Vallavan.Syntax.Position>, r>>> date;

  /// <summary>
  /// The dateTime combiner has the same signature as the date combiner. Only the constructor slot
  /// and the property name tell them apart.
  /// </summary>
  [System.Diagnostics.DebuggerBrowsable(System.Diagnostics.DebuggerBrowsableState.Never)]
  internal Microsoft.FSharp.Core.FSharpFunc<c, Microsoft.FSharp.Core.FSharpFunc<string, Microsoft.FSharp.Core.FSharpFunc<System.Collections.Immutable.ImmutableArray<Vallavan.Syntax.Position>, r>>> dateTime;

  /// <summary>
  /// The false-literal combiner takes only the context and the positions. The literal carries no
  /// payload, so the function itself decides what r stands for false.
  /// </summary>
  [System.Diagnostics.DebuggerBrowsable(System.Diagnostics.DebuggerBrowsableState.Never)]
  internal Microsoft.FSharp.Core.FSharpFunc<c, Microsoft.FSharp.Core.FSharpFunc<System.Collections.Immutable.ImmutableArray<Vallavan.Syntax.Position>, r>> falseValue;

  /// <summary>
  /// The int combiner is the only one that receives a parsed int rather than text. For example,
  /// fInt.Invoke(ctx).Invoke(42).Invoke(positions) takes three applications to produce r.
  /// </summary>
  [System.Diagnostics.DebuggerBrowsable(System.Diagnostics.DebuggerBrowsableState.Never)]
  internal Microsoft.FSharp.Core.FSharpFunc<c, Microsoft.FSharp.Core.FSharpFunc<int, Microsoft.FSharp.Core.FSharpFunc<System.Collections.Immutable.ImmutableArray<Vallavan.Syntax.Position>, r>>> intValue;

  /// <summary>
  /// The unary combiner receives the raw UnaryOperator before the Folded operand and then the
  /// positions. Here the operator comes first, while binaryOp places its operator between the
  /// operands.
  /// </summary>
  [System.Diagnostics.DebuggerBrowsable(System.Diagnostics.DebuggerBrowsableState.Never)]
  internal Microsoft.FSharp.Core.FSharpFunc<c, Microsoft.FSharp.Core.FSharpFunc<Vallavan.Syntax.UnaryOperator, Microsoft.FSharp.Core.FSharpFunc<Folded<Vallavan.Syntax.Expression, r>, Microsoft.FSharp.Core.FSharpFunc<System.Collections.Immutable.ImmutableArray<Vallavan.Syntax.Position>, r>>>> unaryOp;

  /// <summary>
  /// The binary combiner takes arguments in source order: the Folded left operand, the raw
  /// BinaryOperator, the Folded right operand, then the positions. That means five Invoke calls in
  /// total, counting the context.
  /// </summary>
  [System.Diagnostics.DebuggerBrowsable(System.Diagnostics.DebuggerBrowsableState.Never)]
  internal Microsoft.FSharp.Core.FSharpFunc<c, Microsoft.FSharp.Core.FSharpFunc<Folded<Vallavan.Syntax.Expression, r>, Microsoft.FSharp.Core.FSharpFunc<Vallavan.Syntax.BinaryOperator, Microsoft.FSharp.Core.FSharpFunc<Folded<Vallavan.Syntax.Expression, r>, Microsoft.FSharp.Core.FSharpFunc<System.Collections.Immutable.ImmutableArray<Vallavan.Syntax.Position>, r>>>>> binaryOp;

  /// <summary>
  /// The conditional combiner takes three Folded expressions and then the positions. With six
  /// applications in total, it has the longest call chain of the combiners. The three expressions
  /// share one type, so their order is the only thing that separates them.
  /// </summary>
  [System.Diagnostics.DebuggerBrowsable(System.Diagnostics.DebuggerBrowsableState.Never)]
  internal Microsoft.FSharp.Core.FSharpFunc<c, Microsoft.FSharp.Core.FSharpFunc<Folded<Vallavan.Syntax.Expression, r>, Microsoft.FSharp.Core.FSharpFunc<Folded<Vallavan.Syntax.Expression, r>, Microsoft.FSharp.Core.FSharpFunc<Folded<Vallavan.Syntax.Expression, r>, Microsoft.FSharp.Core.FSharpFunc<System.Collections.Immutable.ImmutableArray<Vallavan.Syntax.Position>, r>>>>> conditional;

  /// <summary>
  /// The array-reference combiner takes two Folded expressions and the positions. It has the same
  /// type as expressionSequence and inExpression.
  /// </summary>
  [System.Diagnostics.DebuggerBrowsable(System.Diagnostics.DebuggerBrowsableState.Never)]
  internal Microsoft.FSharp.Core.FSharpFunc<c, Microsoft.FSharp.Core.FSharpFunc<Folded<Vallavan.Syntax.Expression, r>, Microsoft.FSharp.Core.FSharpFunc<Folded<Vallavan.Syntax.Expression, r>, Microsoft.FSharp.Core.FSharpFunc<System.Collections.Immutable.ImmutableArray<Vallavan.Syntax.Position>, r>>>> arrayRef;

  /// <summary>
  /// The in-expression combiner takes two Folded expressions and the positions, the same shape as
  /// arrayRef. It is exposed through the property fIn.
  /// </summary>
  [System.Diagnostics.DebuggerBrowsable(System.Diagnostics.DebuggerBrowsableState.Never)]
  internal Microsoft.FSharp.Core.FSharpFunc<c, Microsoft.FSharp.Core.FSharpFunc<Folded<Vallavan.Syntax.Expression, r>, Microsoft.FSharp.Core.FSharpFunc<Folded<Vallavan.Syntax.Expression, r>, Microsoft.FSharp.Core.FSharpFunc<System.Collections.Immutable.ImmutableArray<Vallavan.Syntax.Position>, r>>>> inExpression;

  /// <summary>
  /// The real combiner receives the numeric literal as a string, like bigInt. Any conversion to a
  /// floating type is the supplied function's job.
  /// </summary>
  [System.Diagnostics.DebuggerBrowsable(System.Diagnostics.DebuggerBrowsableState.Never)]
  internal Microsoft.FSharp.Core.FSharpFunc<c, Microsoft.FSharp.Core.FSharpFunc<string, Microsoft.FSharp.Core.FSharpFunc<System.Collections.Immutable.ImmutableArray<Vallavan.Syntax.Position>, r>>> real;

  /// <summary>
  /// The string-literal combiner receives the literal's text and the positions. It is exposed as
  /// fString.
  /// </summary>
  [System.Diagnostics.DebuggerBrowsable(System.Diagnostics.DebuggerBrowsableState.Never)]
  internal Microsoft.FSharp.Core.FSharpFunc<c, Microsoft.FSharp.Core.FSharpFunc<string, Microsoft.FSharp.Core.FSharpFunc<System.Collections.Immutable.ImmutableArray<Vallavan.Syntax.Position>, r>>> stringValue;

  /// <summary>
  /// The time combiner receives the time literal as text, the same type as date and dateTime.
  /// </summary>
  [System.Diagnostics.DebuggerBrowsable(System.Diagnostics.DebuggerBrowsableState.Never)]
  internal Microsoft.FSharp.Core.FSharpFunc<c, Microsoft.FSharp.Core.FSharpFunc<string, Microsoft.FSharp.Core.FSharpFunc<System.Collections.Immutable.ImmutableArray<Vallavan.Syntax.Position>, r>>> time;

  /// <summary>
  /// The true-literal combiner mirrors falseValue: it takes the context and the positions only,
  /// with no payload.
  /// </summary>
  [System.Diagnostics.DebuggerBrowsable(System.Diagnostics.DebuggerBrowsableState.Never)]
  internal Microsoft.FSharp.Core.FSharpFunc<c, Microsoft.FSharp.Core.FSharpFunc<System.Collections.Immutable.ImmutableArray<Vallavan.Syntax.Position>, r>> trueValue;

  /// <summary>
  /// The CompilationMapping Field indices run from 0 to 20 in the same order as the constructor
  /// parameters. F# uses them to map record fields to these properties, so reordering the
  /// properties or the constructor parameters must keep the two orders in step.
  /// </summary>
  [Microsoft.FSharp.Core.CompilationMapping(Microsoft.FSharp.Core.SourceConstructFlags.Field, 0)]
  public Microsoft.FSharp.Core.FSharpFunc<c, r> fExpressionEmpty {
    // DebuggerNonUserCode makes the debugger step over this getter. Together with the
    // DebuggerBrowsable Never on the fields, each combiner shows up once in the debugger, under
    // its property name.
    [System.Diagnostics.DebuggerNonUserCode]
    get {
      return expressionEmpty;
    }
  }

  /// <summary>
  /// The property returns the identifierSequence field. The functions are read here, not invoked,
  /// so callers apply the context and the other arguments themselves.
  /// </summary>
  [Microsoft.FSharp.Core.CompilationMapping(Microsoft.FSharp.Core.SourceConstructFlags.Field, 1)]
  public Microsoft.FSharp.Core.FSharpFunc<c, Microsoft.FSharp.Core.FSharpFunc<Folded<Vallavan.Syntax.Identifier, r>, Microsoft.FSharp.Core.FSharpFunc<Folded<Microsoft.FSharp.Collections.FSharpList<Vallavan.Syntax.Identifier>, r>, r>>> fIdentifierSequence {
    [System.Diagnostics.DebuggerNonUserCode]
    get {
      return identifierSequence;
    }
  }

  [Microsoft.FSharp.Core.CompilationMapping(Microsoft.FSharp.Core.SourceConstructFlags.Field, 2)]
  public Microsoft.FSharp.Core.FSharpFunc<c, Microsoft.FSharp.Core.FSharpFunc<Folded<Vallavan.Syntax.Expression, r>, Microsoft.FSharp.Core.FSharpFunc<Folded<Vallavan.Syntax.Expression, r>, Microsoft.FSharp.Core.FSharpFunc<System.Collections.Immutable.ImmutableArray<Vallavan.Syntax.Position>, r>>>> fExpressionSequence {
    [System.Diagnostics.DebuggerNonUserCode]
    get {
      return expressionSequence;
    }
  }

  [Microsoft.FSharp.Core.CompilationMapping(Microsoft.FSharp.Core.SourceConstructFlags.Field, 3)]
  public Microsoft.FSharp.Core.FSharpFunc<c, Microsoft.FSharp.Core.FSharpFunc<Vallavan.Syntax.Identifier, r>> fIdentifier {
    [System.Diagnostics.DebuggerNonUserCode]
    get {
      return identifier;
    }
  }

  [Microsoft.FSharp.Core.CompilationMapping(Microsoft.FSharp.Core.SourceConstructFlags.Field, 4)]
  public Microsoft.FSharp.Core.FSharpFunc<c, Microsoft.FSharp.Core.FSharpFunc<Folded<Vallavan.Syntax.Identifier, r>, Microsoft.FSharp.Core.FSharpFunc<Folded<Vallavan.Syntax.QualifiedName, r>, r>>> fQualifiedName {
    [System.Diagnostics.DebuggerNonUserCode]
    get {
      return qualifiedName;
    }
  }

  [Microsoft.FSharp.Core.CompilationMapping(Microsoft.FSharp.Core.SourceConstructFlags.Field, 5)]
  public Microsoft.FSharp.Core.FSharpFunc<c, Microsoft.FSharp.Core.FSharpFunc<string, Microsoft.FSharp.Core.FSharpFunc<System.Collections.Immutable.ImmutableArray<Vallavan.Syntax.Position>, r>>> fBigInt {
    [System.Diagnostics.DebuggerNonUserCode]
    get {
      return bigInt;
    }
  }

  /// <summary>
  /// Property names carry an f prefix, while the backing fields drop it, as with fBracketedExp and
  /// bracketedExp.
  /// </summary>
  [Microsoft.FSharp.Core.CompilationMapping(Microsoft.FSharp.Core.SourceConstructFlags.Field, 6)]
  public Microsoft.FSharp.Core.FSharpFunc<c, Microsoft.FSharp.Core.FSharpFunc<Folded<Vallavan.Syntax.Expression, r>, Microsoft.FSharp.Core.FSharpFunc<System.Collections.Immutable.ImmutableArray<Vallavan.Syntax.Position>, r>>> fBracketedExp {
    [System.Diagnostics.DebuggerNonUserCode]
    get {
      return bracketedExp;
    }
  }

  [Microsoft.FSharp.Core.CompilationMapping(Microsoft.FSharp.Core.SourceConstructFlags.Field, 7)]
  public Microsoft.FSharp.Core.FSharpFunc<c, Microsoft.FSharp.Core.FSharpFunc<Vallavan.Syntax.Identifier, Microsoft.FSharp.Core.FSharpFunc<Folded<Vallavan.Syntax.Expression, r>, Microsoft.FSharp.Core.FSharpFunc<System.Collections.Immutable.ImmutableArray<Vallavan.Syntax.Position>, r>>>> fCall {
    [System.Diagnostics.DebuggerNonUserCode]
    get {
      return call;
    }
  }

  [Microsoft.FSharp.Core.CompilationMapping(Microsoft.FSharp.Core.SourceConstructFlags.Field, 8)]
  public Microsoft.FSharp.Core.FSharpFunc<c, Microsoft.FSharp.Core.FSharpFunc<string, Microsoft.FSharp.Core.FSharpFunc<System.Collections.Immutable.ImmutableArray<Vallavan.Syntax.Position>, r>>> fDate {
    [System.Diagnostics.DebuggerNonUserCode]
    get {
      return date;
    }
  }

  [Microsoft.FSharp.Core.CompilationMapping(Microsoft.FSharp.Core.SourceConstructFlags.Field, 9)]
  public Microsoft.FSharp.Core.FSharpFunc<c, Microsoft.FSharp.Core.FSharpFunc<string, Microsoft.FSharp.Core.FSharpFunc<System.Collections.Immutable.ImmutableArray<Vallavan.Syntax.Position>, r>>> fDateTime {
    [System.Diagnostics.DebuggerNonUserCode]
    get {
      return dateTime;
    }
  }

  /// <summary>
  /// The property fFalse reads the field falseValue. The names differ, so searches for one name
  /// will not find the other.
  /// </summary>
  [Microsoft.FSharp.Core.CompilationMapping(Microsoft.FSharp.Core.SourceConstructFlags.Field, 10)]
  public Microsoft.FSharp.Core.FSharpFunc<c, Microsoft.FSharp.Core.FSharpFunc<System.Collections.Immutable.ImmutableArray<Vallavan.Syntax.Position>, r>> fFalse {
    [System.Diagnostics.DebuggerNonUserCode]
    get {
      return falseValue;
    }
  }

  /// <summary>
  /// The property fInt reads the field intValue, another case where the property and field names
  /// diverge.
  /// </summary>
  [Microsoft.FSharp.Core.CompilationMapping(Microsoft.FSharp.Core.SourceConstructFlags.Field, 11)]
  public Microsoft.FSharp.Core.FSharpFunc<c, Microsoft.FSharp.Core.FSharpFunc<int, Microsoft.FSharp.Core.FSharpFunc<System.Collections.Immutable.ImmutableArray<Vallavan.Syntax.Position>, r>>> fInt {
    [System.Diagnostics.DebuggerNonUserCode]
    get {
      return intValue;
    }
  }

  [Microsoft.FSharp.Core.CompilationMapping(Microsoft.FSharp.Core.SourceConstructFlags.Field, 12)]
  public Microsoft.FSharp.Core.FSharpFunc<c, Microsoft.FSharp.Core.FSharpFunc<Vallavan.Syntax.UnaryOperator, Microsoft.FSharp.Core.FSharpFunc<Folded<Vallavan.Syntax.Expression, r>, Microsoft.FSharp.Core.FSharpFunc<System.Collections.Immutable.ImmutableArray<Vallavan.Syntax.Position>, r>>>> fUnaryOp {
    [System.Diagnostics.DebuggerNonUserCode]
    get {
      return unaryOp;
    }
  }

  [Microsoft.FSharp.Core.CompilationMapping(Microsoft.FSharp.Core.SourceConstructFlags.Field, 13)]
  public Microsoft.FSharp.Core.FSharpFunc<c, Microsoft.FSharp.Core.FSharpFunc<Folded<Vallavan.Syntax.Expression, r>, Microsoft.FSharp.Core.FSharpFunc<Vallavan.Syntax.BinaryOperator, Microsoft.FSharp.Core.FSharpFunc<Folded<Vallavan.Syntax.Expression, r>, Microsoft.FSharp.Core.FSharpFunc<System.Collections.Immutable.ImmutableArray<Vallavan.Syntax.Position>, r>>>>> fBinaryOp {
    [System.Diagnostics.DebuggerNonUserCode]
    get {
      return binaryOp;
    }
  }

  [Microsoft.FSharp.Core.CompilationMapping(Microsoft.FSharp.Core.SourceConstructFlags.Field, 14)]
  public Microsoft.FSharp.Core.FSharpFunc<c, Microsoft.FSharp.Core.FSharpFunc<Folded<Vallavan.Syntax.Expression, r>, Microsoft.FSharp.Core.FSharpFunc<Folded<Vallavan.Syntax.Expression, r>, Microsoft.FSharp.Core.FSharpFunc<Folded<Vallavan.Syntax.Expression, r>, Microsoft.FSharp.Core.FSharpFunc<System.Collections.Immutable.ImmutableArray<Vallavan.Syntax.Position>, r>>>>> fConditional {
    [System.Diagnostics.DebuggerNonUserCode]
    get {
      return conditional;
    }
  }

  [Microsoft.FSharp.Core.CompilationMapping(Microsoft.FSharp.Core.SourceConstructFlags.Field, 15)]
  public Microsoft.FSharp.Core.FSharpFunc<c, Microsoft.FSharp.Core.FSharpFunc<Folded<Vallavan.Syntax.Expression, r>, Microsoft.FSharp.Core.FSharpFunc<Folded<Vallavan.Syntax.Expression, r>, Microsoft.FSharp.Core.FSharpFunc<System.Collections.Immutable.ImmutableArray<Vallavan.Syntax.Position>, r>>>> fArrayRef {
    [System.Diagnostics.DebuggerNonUserCode]
    get {
      return arrayRef;
    }
  }

  /// <summary>
  /// The property fIn reads the field inExpression.
  /// </summary>
  [Microsoft.FSharp.Core.CompilationMapping(Microsoft.FSharp.Core.SourceConstructFlags.Field, 16)]
  public Microsoft.FSharp.Core.FSharpFunc<c, Microsoft.FSharp.Core.FSharpFunc<Folded<Vallavan.Syntax.Expression, r>, Microsoft.FSharp.Core.FSharpFunc<Folded<Vallavan.Syntax.Expression, r>, Microsoft.FSharp.Core.FSharpFunc<System.Collections.Immutable.ImmutableArray<Vallavan.Syntax.Position>, r>>>> fIn {
    [System.Diagnostics.DebuggerNonUserCode]
    get {
      return inExpression;
    }
  }

  [Microsoft.FSharp.Core.CompilationMapping(Microsoft.FSharp.Core.SourceConstructFlags.Field, 17)]
  public Microsoft.FSharp.Core.FSharpFunc<c, Microsoft.FSharp.Core.FSharpFunc<string, Microsoft.FSharp.Core.FSharpFunc<System.Collections.Immutable.ImmutableArray<Vallavan.Syntax.Position>, r>>> fReal {
    [System.Diagnostics.DebuggerNonUserCode]
    get {
      return real;
    }
  }

  /// <summary>
  /// The property fString reads the field stringValue.
  /// </summary>
  [Microsoft.FSharp.Core.CompilationMapping(Microsoft.FSharp.Core.SourceConstructFlags.Field, 18)]
  public Microsoft.FSharp.Core.FSharpFunc<c, Microsoft.FSharp.Core.FSharpFunc<string, Microsoft.FSharp.Core.FSharpFunc<System.Collections.Immutable.ImmutableArray<Vallavan.Syntax.Position>, r>>> fString {
    [System.Diagnostics.DebuggerNonUserCode]
    get {
      return stringValue;
    }
  }

  [Microsoft.FSharp.Core.CompilationMapping(Microsoft.FSharp.Core.SourceConstructFlags.Field, 19)]
  public Microsoft.FSharp.Core.FSharpFunc<c, Microsoft.FSharp.Core.FSharpFunc<string, Microsoft.FSharp.Core.FSharpFunc<System.Collections.Immutable.ImmutableArray<Vallavan.Syntax.Position>, r>>> fTime {
    [System.Diagnostics.DebuggerNonUserCode]
    get {
      return time;
    }
  }

  /// <summary>
  /// The property fTrue reads the field trueValue. It is the last record field, index 20, and it
  /// matches the last constructor parameter.
  /// </summary>
  [Microsoft.FSharp.Core.CompilationMapping(Microsoft.FSharp.Core.SourceConstructFlags.Field, 20)]
  public Microsoft.FSharp.Core.FSharpFunc<c, Microsoft.FSharp.Core.FSharpFunc<System.Collections.Immutable.ImmutableArray<Vallavan.Syntax.Position>, r>> fTrue {
    [System.Diagnostics.DebuggerNonUserCode]
    get {
      return trueValue;
    }
  }

  /// <summary>
  /// DynamicDependency keeps the public and non-public fields and properties of the open generic
  /// ExpCombiners type when the app is trimmed. The reflection-based %A formatting in ToString
  /// reads those members.
  /// </summary>
  [System.Diagnostics.CodeAnalysis.DynamicDependency(System.Diagnostics.CodeAnalysis.DynamicallyAccessedMemberTypes.PublicFields | System.Diagnostics.CodeAnalysis.DynamicallyAccessedMemberTypes.NonPublicFields | System.Diagnostics.CodeAnalysis.DynamicallyAccessedMemberTypes.PublicProperties | System.Diagnostics.CodeAnalysis.DynamicallyAccessedMemberTypes.NonPublicProperties, typeof(Vallavan.Folder.ExpCombiners<,>))]
  public ExpCombiners(Microsoft.FSharp.Core.FSharpFunc<c, r> fExpressionEmpty, Microsoft.FSharp.Core.FSharpFunc<c, Microsoft.FSharp.Core.FSharpFunc<Folded<Vallavan.Syntax.Identifier, r>, Microsoft.FSharp.Core.FSharpFunc<Folded<Microsoft.FSharp.Collections.FSharpList<Vallavan.Syntax.Identifier>, r>, r>>> fIdentifierSequence, Microsoft.FSharp.Core.FSharpFunc<c, Microsoft.FSharp.Core.FSharpFunc<Folded<Vallavan.Syntax.Expression, r>, Microsoft.FSharp.Core.FSharpFunc<Folded<Vallavan.Syntax.Expression, r>, Microsoft.FSharp.Core.FSharpFunc<System.Collections.Immutable.ImmutableArray<Vallavan.Syntax.Position>, r>>>> fExpressionSequence, Microsoft.FSharp.Core.FSharpFunc<c, Microsoft.FSharp.Core.FSharpFunc<Vallavan.Syntax.Identifier, r>> fIdentifier, Microsoft.FSharp.Core.FSharpFunc<c, Microsoft.FSharp.Core.FSharpFunc<Folded<Vallavan.Syntax.Identifier, r>, Microsoft.FSharp.Core.FSharpFunc<Folded<Vallavan.Syntax.QualifiedName, r>, r>>> fQualifiedName, Microsoft.FSharp.Core.FSharpFunc<c, Microsoft.FSharp.Core.FSharpFunc<string, Microsoft.FSharp.Core.FSharpFunc<System.Collections.Immutable.ImmutableArray<Vallavan.Syntax.Position>, r>>> fBigInt, Microsoft.FSharp.Core.FSharpFunc<c, Microsoft.FSharp.Core.FSharpFunc<Folded<Vallavan.Syntax.Expression, r>, Microsoft.FSharp.Core.FSharpFunc<System.Collections.Immutable.ImmutableArray<Vallavan.Syntax.Position>, r>>> fBracketedExp, Microsoft.FSharp.Core.FSharpFunc<c, Microsoft.FSharp.Core.FSharpFunc<Vallavan.Syntax.Identifier, Microsoft.FSharp.Core.FSharpFunc<Folded<Vallavan.Syntax.Expression, r>, Microsoft.FSharp.Core.FSharpFunc<System.Collections.Immutable.ImmutableArray<Vallavan.Syntax.Position>, r>>>> fCall, Microsoft.FSharp.Core.FSharpFunc<c, Microsoft.FSharp.Core.FSharpFunc<string, Microsoft.FSharp.Core.FSharpFunc<System.Collections.Immutable.ImmutableArray<Vallavan.Syntax.Position>, r>>> fDate, Microsoft.FSharp.Core.FSharpFunc<c, Microsoft.FSharp.Core.FSharpFunc<string, Microsoft.FSharp.Core.FSharpFunc<System.Collections.Immutable.ImmutableArray<Vallavan.Syntax.Position>, r>>> fDateTime, Microsoft.FSharp.Core.FSharpFunc<c, Microsoft.FSharp.Core.FSharpFunc<System.Collections.Immutable.ImmutableArray<Vallavan.Syntax.Position>, r>> fFalse, Microsoft.FSharp.Core.FSharpFunc<c, Microsoft.FSharp.Core.FSharpFunc<int, Microsoft.FSharp.Core.FSharpFunc<System.Collections.Immutable.ImmutableArray<Vallavan.Syntax.Position>, r>>> fInt, Microsoft.FSharp.Core.FSharpFunc<c, Microsoft.FSharp.Core.FSharpFunc<Vallavan.Syntax.UnaryOperator, Microsoft.FSharp.Core.FSharpFunc<Folded<Vallavan.Syntax.Expression, r>, Microsoft.FSharp.Core.FSharpFunc<System.Collections.Immutable.ImmutableArray<Vallavan.Syntax.Position>, r>>>> fUnaryOp, Microsoft.FSharp.Core.FSharpFunc<c, Microsoft.FSharp.Core.FSharpFunc<Folded<Vallavan.Syntax.Expression, r>, Microsoft.FSharp.Core.FSharpFunc<Vallavan.Syntax.BinaryOperator, Microsoft.FSharp.Core.FSharpFunc<Folded<Vallavan.Syntax.Expression, r>, Microsoft.FSharp.Core.FSharpFunc<System.Collections.Immutable.ImmutableArray<Vallavan.Syntax.Position>, r>>>>> fBinaryOp, Microsoft.FSharp.Core.FSharpFunc<c, Microsoft.FSharp.Core.FSharpFunc<Folded<Vallavan.Syntax.Expression, r>, Microsoft.FSharp.Core.FSharpFunc<Folded<Vallavan.Syntax.Expression, r>, Microsoft.FSharp.Core.FSharpFunc<Folded<Vallavan.Syntax.Expression, r>, Microsoft.FSharp.Core.FSharpFunc<System.Collections.Immutable.ImmutableArray<Vallavan.Syntax.Position>, r>>>>> fConditional, Microsoft.FSharp.Core.FSharpFunc<c, Microsoft.FSharp.Core.FSharpFunc<Folded<Vallavan.Syntax.Expression, r>, Microsoft.FSharp.Core.FSharpFunc<Folded<Vallavan.Syntax.Expression, r>, Microsoft.FSharp.Core.FSharpFunc<System.Collections.Immutable.ImmutableArray<Vallavan.Syntax.Position>, r>>>> fArrayRef, Microsoft.FSharp.Core.FSharpFunc<c, Microsoft.FSharp.Core.FSharpFunc<Folded<Vallavan.Syntax.Expression, r>, Microsoft.FSharp.Core.FSharpFunc<Folded<Vallavan.Syntax.Expression, r>, Microsoft.FSharp.Core.FSharpFunc<System.Collections.Immutable.ImmutableArray<Vallavan.Syntax.Position>, r>>>> fIn, Microsoft.FSharp.Core.FSharpFunc<c, Microsoft.FSharp.Core.FSharpFunc<string, Microsoft.FSharp.Core.FSharpFunc<System.Collections.Immutable.ImmutableArray<Vallavan.Syntax.Position>, r>>> fReal, Microsoft.FSharp.Core.FSharpFunc<c, Microsoft.FSharp.Core.FSharpFunc<string, Microsoft.FSharp.Core.FSharpFunc<System.Collections.Immutable.ImmutableArray<Vallavan.Syntax.Position>, r>>> fString, Microsoft.FSharp.Core.FSharpFunc<c, Microsoft.FSharp.Core.FSharpFunc<string, Microsoft.FSharp.Core.FSharpFunc<System.Collections.Immutable.ImmutableArray<Vallavan.Syntax.Position>, r>>> fTime, Microsoft.FSharp.Core.FSharpFunc<c, Microsoft.FSharp.Core.FSharpFunc<System.Collections.Immutable.ImmutableArray<Vallavan.Syntax.Position>, r>> fTrue) {
    // Each parameter is stored in the field with the matching position. Several parameters share
    // one type, so the compiler cannot catch arguments passed in the wrong order: a function meant
    // for fDate passed as fTime type-checks and is stored as time.
    expressionEmpty = fExpressionEmpty;
    identifierSequence = fIdentifierSequence;
    expressionSequence = fExpressionSequence;
    identifier = fIdentifier;
    qualifiedName = fQualifiedName;
    bigInt = fBigInt;
    bracketedExp = fBracketedExp;
    call = fCall;
    date = fDate;
    dateTime = fDateTime;
    // The parameter fFalse lands in falseValue. Parameter names follow the property names, not the
    // field names.
    falseValue = fFalse;
    // Likewise, fInt is stored in intValue, and in the lines below fIn goes to inExpression,
    // fString to stringValue and fTrue to trueValue.
    intValue = fInt;
    unaryOp = fUnaryOp;
    binaryOp = fBinaryOp;
    conditional = fConditional;
    arrayRef = fArrayRef;
    inExpression = fIn;
    real = fReal;
    stringValue = fString;
    time = fTime;
    trueValue = fTrue;
  }

  /// <summary>
  /// ToString formats the whole record with the F# structured printer, so its output lists the
  /// combiners by field rather than showing only the type name.
  /// </summary>
  public override string ToString() {
    // The PrintfFormat built from "%+A" turns into a function from ExpCombiners to string, which
    // is applied to this instance. In F# format strings the + flag on %A asks for a fuller
    // structural layout.
    return Microsoft.FSharp.Core.ExtraTopLevelOperators.PrintFormatToString<Microsoft.FSharp.Core.FSharpFunc<Vallavan.Folder.ExpCombiners<c, r>, string>>(new Microsoft.FSharp.Core.PrintfFormat<Microsoft.FSharp.Core.FSharpFunc<Vallavan.Folder.ExpCombiners<c, r>, string>, Microsoft.FSharp.Core.Unit, string, string, Vallavan.Folder.ExpCombiners<c, r>>("%+A")).Invoke(this);
  }
}
