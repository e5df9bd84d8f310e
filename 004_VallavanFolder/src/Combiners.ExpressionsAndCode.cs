/*
 * Holds records of curried F# functions, one per syntax form, that a fold calls to turn expression
 * and code nodes into a caller-chosen result type r, threading a context value c through every
 * call. Each function takes the context first, then the node's parts, and for most forms the
 * positions last. Sub-parts usually arrive as Folded values rather than raw syntax. ExpCombiners
 * covers expressions and is filled only through its constructor. CodeCombiners covers
 * declarations, procedures, events, types and annotations in internal fields.
 */
namespace Vallavan.Folder {

using System;
using System.Collections.Immutable;
using Microsoft.FSharp.Core;
using Microsoft.FSharp.Collections;
using Vallavan.Syntax;

public static partial class Combiners {

  [Serializable]
  public sealed partial class ExpCombiners<c, r> {

    /// <summary>
    /// Applied in argument order: context, then the integer, then positions. For example,
    /// fInt.Invoke(ctx).Invoke(42).Invoke(pos) yields the r for a literal 42.
    /// </summary>
    public FSharpFunc<c, FSharpFunc<int, FSharpFunc<ImmutableArray<Position>, r>>> fInt {
      get { return _fInt; }
    }

    /// <summary>
    /// The operand is passed as a Folded expression, while the operator itself stays a raw
    /// UnaryOperator value.
    /// </summary>
    public FSharpFunc<c, FSharpFunc<UnaryOperator, FSharpFunc<Folded<Expression, r>, FSharpFunc<ImmutableArray<Position>, r>>>> fUnaryOp {
      get { return _fUnaryOp; }
    }

    /// <summary>
    /// The operator sits between the two Folded operands in the curried order, so callers apply
    /// context, left, operator, right, then positions.
    /// </summary>
    public FSharpFunc<c, FSharpFunc<Folded<Expression, r>, FSharpFunc<BinaryOperator, FSharpFunc<Folded<Expression, r>, FSharpFunc<ImmutableArray<Position>, r>>>>> fBinaryOp {
      get { return _fBinaryOp; }
    }

    /// <summary>
    /// fArrayRef and fIn below share exactly the same function type, so one can be passed in the
    /// other's slot without a compile error.
    /// </summary>
    public FSharpFunc<c, FSharpFunc<Folded<Expression, r>, FSharpFunc<Folded<Expression, r>, FSharpFunc<ImmutableArray<Position>, r>>>> fArrayRef {
      get { return _fArrayRef; }
    }

    public FSharpFunc<c, FSharpFunc<Folded<Expression, r>, FSharpFunc<Folded<Expression, r>, FSharpFunc<ImmutableArray<Position>, r>>>> fIn {
      get { return _fIn; }
    }

    /// <summary>
    /// The literal reaches the combiner as a string and is not parsed here; fString, fTime,
    /// fBigInt, fDate and fDateTime share this same type.
    /// </summary>
    public FSharpFunc<c, FSharpFunc<string, FSharpFunc<ImmutableArray<Position>, r>>> fReal {
      get { return _fReal; }
    }

    public FSharpFunc<c, FSharpFunc<string, FSharpFunc<ImmutableArray<Position>, r>>> fString {
      get { return _fString; }
    }

    public FSharpFunc<c, FSharpFunc<string, FSharpFunc<ImmutableArray<Position>, r>>> fTime {
      get { return _fTime; }
    }

    /// <summary>
    /// Boolean literals carry no value argument, so this function takes only context and positions,
    /// the same shape as fFalse.
    /// </summary>
    public FSharpFunc<c, FSharpFunc<ImmutableArray<Position>, r>> fTrue {
      get { return _fTrue; }
    }

    /// <summary>
    /// Arguments are positional and several have identical types (the string-literal group,
    /// fArrayRef and fIn, fTrue and fFalse), so a swapped argument still compiles and only shows up
    /// as wrong fold results. fExpressionEmpty and fIdentifier take no positions.
    /// </summary>
    public ExpCombiners(
        FSharpFunc<c, r> fExpressionEmpty,
        FSharpFunc<c, FSharpFunc<Folded<Identifier, r>, FSharpFunc<Folded<FSharpList<Identifier>, r>, r>>> fIdentifierSequence,
        FSharpFunc<c, FSharpFunc<Folded<Expression, r>, FSharpFunc<Folded<Expression, r>, FSharpFunc<ImmutableArray<Position>, r>>>> fExpressionSequence,
        FSharpFunc<c, FSharpFunc<Identifier, r>> fIdentifier,
        FSharpFunc<c, FSharpFunc<string, FSharpFunc<ImmutableArray<Position>, r>>> fBigInt,
        FSharpFunc<c, FSharpFunc<Folded<Expression, r>, FSharpFunc<ImmutableArray<Position>, r>>> fBracketedExp,
        FSharpFunc<c, FSharpFunc<Identifier, FSharpFunc<Folded<Expression, r>, FSharpFunc<ImmutableArray<Position>, r>>>> fCall,
        FSharpFunc<c, FSharpFunc<string, FSharpFunc<ImmutableArray<Position>, r>>> fDate,
        FSharpFunc<c, FSharpFunc<string, FSharpFunc<ImmutableArray<Position>, r>>> fDateTime,
        FSharpFunc<c, FSharpFunc<ImmutableArray<Position>, r>> fFalse,
        FSharpFunc<c, FSharpFunc<int, FSharpFunc<ImmutableArray<Position>, r>>> fInt,
        FSharpFunc<c, FSharpFunc<UnaryOperator, FSharpFunc<Folded<Expression, r>, FSharpFunc<ImmutableArray<Position>, r>>>> fUnaryOp,
        FSharpFunc<c, FSharpFunc<Folded<Expression, r>, FSharpFunc<BinaryOperator, FSharpFunc<Folded<Expression, r>, FSharpFunc<ImmutableArray<Position>, r>>>>> fBinaryOp,
        FSharpFunc<c, FSharpFunc<Folded<Expression, r>, FSharpFunc<Folded<Expression, r>, FSharpFunc<ImmutableArray<Position>, r>>>> fArrayRef,
        FSharpFunc<c, FSharpFunc<Folded<Expression, r>, FSharpFunc<Folded<Expression, r>, FSharpFunc<ImmutableArray<Position>, r>>>> fIn,
        FSharpFunc<c, FSharpFunc<string, FSharpFunc<ImmutableArray<Position>, r>>> fReal,
        FSharpFunc<c, FSharpFunc<string, FSharpFunc<ImmutableArray<Position>, r>>> fString,
        FSharpFunc<c, FSharpFunc<string, FSharpFunc<ImmutableArray<Position>, r>>> fTime,
        FSharpFunc<c, FSharpFunc<ImmutableArray<Position>, r>> fTrue) {
      // Each argument is stored as given, with no null check, so a null function fails only when
      // the fold later invokes it.
      _fExpressionEmpty = fExpressionEmpty;
      _fIdentifierSequence = fIdentifierSequence;
      _fExpressionSequence = fExpressionSequence;
      _fIdentifier = fIdentifier;
      _fBigInt = fBigInt;
      _fBracketedExp = fBracketedExp;
      _fCall = fCall;
      _fDate = fDate;
      _fDateTime = fDateTime;
      _fFalse = fFalse;
      _fInt = fInt;
      _fUnaryOp = fUnaryOp;
      _fBinaryOp = fBinaryOp;
      _fArrayRef = fArrayRef;
      _fIn = fIn;
      _fReal = fReal;
      _fString = fString;
      _fTime = fTime;
      _fTrue = fTrue;
    }

    /// <summary>
    /// Formats the whole record through F#'s structured %A printer with the + flag, so the output
    /// comes from the F# formatter and not from any custom text.
    /// </summary>
    public override string ToString() {
      return ExtraTopLevelOperators.PrintFormatToString(
          new PrintfFormat<FSharpFunc<ExpCombiners<c, r>, string>, Unit, string, string, ExpCombiners<c, r>>("%+A"))
        .Invoke(this);
    }
  }

  [Serializable]
  public sealed partial class CodeCombiners<c, r> {

    /// <summary>
    /// Called with only the context, yielding the r for an empty variable-declaration list.
    /// </summary>
    internal FSharpFunc<c, r> _fVariableDeclarationEmpty;
    internal FSharpFunc<c, FSharpFunc<Folded<Tuple<VariableDeclaration, VariableScope>, r>, FSharpFunc<Folded<Tuple<VariableDeclaration, VariableScope>, r>, r>>> _fVariableDeclarationSequence;
    internal FSharpFunc<c, FSharpFunc<Folded<FSharpList<Annotation>, r>, FSharpFunc<Identifier, FSharpFunc<Folded<TypeDefinition, r>, FSharpFunc<VariableScope, FSharpFunc<ImmutableArray<Position>, r>>>>>> _fVariableDeclaration;
    /// <summary>
    /// The access modifier is an FSharpOption, so a declaration group without a modifier arrives as
    /// None rather than null.
    /// </summary>
    internal FSharpFunc<c, FSharpFunc<FSharpOption<VariableAccessModifier>, FSharpFunc<Folded<VariableDeclaration, r>, FSharpFunc<ImmutableArray<Position>, r>>>> _fVariableDeclarations;
    internal FSharpFunc<c, FSharpFunc<Folded<VariableDeclarations, r>, FSharpFunc<Folded<FSharpList<VariableDeclarations>, r>, r>>> _fVariableDeclarationsSequence;
    internal FSharpFunc<c, r> _fParameterDeclarationEmpty;
    internal FSharpFunc<c, FSharpFunc<Folded<ParameterDeclaration, r>, FSharpFunc<Folded<ParameterDeclaration, r>, FSharpFunc<ImmutableArray<Position>, r>>>> _fParameterDeclarationSequence;
    internal FSharpFunc<c, FSharpFunc<ParameterEvaluation, FSharpFunc<Identifier, FSharpFunc<Folded<TypeDefinition, r>, FSharpFunc<ImmutableArray<Position>, r>>>>> _fParameterDeclaration;
    /// <summary>
    /// Variable declarations inside a body are optional and passed as an FSharpOption of a Folded
    /// value, while the statement is always present.
    /// </summary>
    internal FSharpFunc<c, FSharpFunc<FSharpOption<Folded<VariableDeclarations, r>>, FSharpFunc<Folded<Statement, r>, FSharpFunc<ImmutableArray<Position>, r>>>> _fProcedureBody;
    internal FSharpFunc<c, FSharpFunc<FSharpOption<Identifier>, FSharpFunc<Folded<TypeDefinition, r>, r>>> _fReturnType;
    internal FSharpFunc<c, FSharpFunc<Folded<FSharpList<Annotation>, r>, FSharpFunc<ProcedureScope, FSharpFunc<Identifier, FSharpFunc<Folded<ParameterDeclaration, r>, FSharpFunc<Folded<FSharpOption<ReturnType>, r>, FSharpFunc<ImmutableArray<Position>, r>>>>>>> _fProcedureHeading;
    internal FSharpFunc<c, r> _fProcedureDeclarationEmpty;
    internal FSharpFunc<c, FSharpFunc<Folded<ProcedureDeclaration, r>, FSharpFunc<Folded<ProcedureDeclaration, r>, r>>> _fProcedureDeclarationSequence;
    /// <summary>
    /// Receives both the raw ProcedureDeclaration and the folded heading tuple. The folded body is
    /// optional, so a procedure with no body gets None for that argument.
    /// </summary>
    internal FSharpFunc<c, FSharpFunc<ProcedureDeclaration, FSharpFunc<Folded<Tuple<FSharpList<Annotation>, ProcedureScope, Identifier, ParameterDeclaration, FSharpOption<ReturnType>, ImmutableArray<Position>>, r>, FSharpFunc<FSharpOption<Folded<Tuple<FSharpOption<VariableDeclarations>, Statement, ImmutableArray<Position>>, r>>, FSharpFunc<ImmutableArray<Position>, r>>>>> _fProcedureDeclaration;
    internal FSharpFunc<c, FSharpFunc<Folded<FSharpList<Annotation>, r>, FSharpFunc<Identifier, FSharpFunc<Folded<ParameterDeclaration, r>, FSharpFunc<ImmutableArray<Position>, r>>>>> _fEventHeading;
    internal FSharpFunc<c, r> _fEventDeclarationEmpty;
    internal FSharpFunc<c, FSharpFunc<Folded<EventDeclaration, r>, FSharpFunc<Folded<EventDeclaration, r>, r>>> _fEventDeclarationSequence;
    /// <summary>
    /// Unlike the procedure combiner, this takes only the folded heading tuple and neither a raw
    /// node nor positions of its own.
    /// </summary>
    internal FSharpFunc<c, FSharpFunc<Folded<Tuple<FSharpList<Annotation>, Identifier, ParameterDeclaration, ImmutableArray<Position>>, r>, r>> _fEventDeclaration;
    internal FSharpFunc<c, FSharpFunc<Folded<FSharpList<VariableDeclarations>, r>, FSharpFunc<Folded<ProcedureDeclaration, r>, FSharpFunc<Folded<EventDeclaration, r>, FSharpFunc<ImmutableArray<Position>, r>>>>> _fCode;
    internal FSharpFunc<c, FSharpFunc<TypeDefinition, FSharpFunc<Folded<Identifier, r>, FSharpFunc<ImmutableArray<Position>, r>>>> _fSimpleType;
    /// <summary>
    /// The element type is folded, while the integer list is passed through unfolded alongside the
    /// raw TypeDefinition.
    /// </summary>
    internal FSharpFunc<c, FSharpFunc<TypeDefinition, FSharpFunc<FSharpList<int>, FSharpFunc<Folded<TypeDefinition, r>, FSharpFunc<ImmutableArray<Position>, r>>>>> _fArrayType;
    internal FSharpFunc<c, FSharpFunc<TypeDefinition, FSharpFunc<Folded<TypeDefinition, r>, FSharpFunc<Folded<TypeDefinition, r>, FSharpFunc<ImmutableArray<Position>, r>>>>> _fDictionaryType;
    internal FSharpFunc<c, FSharpFunc<TypeDefinition, FSharpFunc<Folded<TypeDefinition, r>, FSharpFunc<ImmutableArray<Position>, r>>>> _fListType;
    /// <summary>
    /// Receives only the raw TypeDefinition, with no folded parts and no positions.
    /// </summary>
    internal FSharpFunc<c, FSharpFunc<TypeDefinition, r>> _fTypeDefinition;
    internal FSharpFunc<c, FSharpFunc<Identifier, FSharpFunc<Folded<Expression, r>, FSharpFunc<ImmutableArray<Position>, r>>>> _fAnnotation;
    internal FSharpFunc<c, FSharpFunc<Folded<Annotation, r>, FSharpFunc<Folded<FSharpList<Annotation>, r>, r>>> _fAnnotationSequence;

    /// <summary>
    /// Read-only access to the internal field; the field itself can still be set from within the
    /// same assembly.
    /// </summary>
    public FSharpFunc<c, r> fVariableDeclarationEmpty {
      get { return _fVariableDeclarationEmpty; }
    }
  }
}
}
