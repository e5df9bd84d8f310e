/*
 * Holds the per-node callbacks for a fold over the syntax tree, one curried F# function per kind
 * of statement, case or expression node. Each callback takes the context value of type c first,
 * then its children's folded results, then any plain node data, and most end with the node's
 * positions, returning one r. StmtCombiners exposes its stored callbacks through read-only
 * properties, and ExpCombiners keeps them in internal fields behind public getters. The callbacks
 * are only stored and handed out here; nothing in this file calls them.
 */
using System;
using System.Collections.Immutable;
using System.Diagnostics.CodeAnalysis;
using Microsoft.FSharp.Collections;
using Microsoft.FSharp.Core;
using Vallavan.Syntax;

namespace Vallavan.Folder;

public static partial class Combiners
{
    /// <summary>Combine results of visiting child nodes to obtain a result for the visited node.</summary>
    /// <typeparam name="c">The type of information carried down the tree.</typeparam>
    /// <typeparam name="r">The type of the result coming up the tree.</typeparam>
    public sealed partial class StmtCombiners<c,r>
    {
        /// <summary>
        /// Arguments come in the order context, two folded expressions, the direction, a third
        /// folded expression, the folded body statement and the positions, so a callback must take
        /// its curried parameters in exactly that order.
        /// </summary>
        public FSharpFunc<c,FSharpFunc<Folded<Expression,r>,FSharpFunc<Folded<Expression,r>,FSharpFunc<ForDirection,FSharpFunc<Folded<Expression,r>,FSharpFunc<Folded<Statement,r>,FSharpFunc<ImmutableArray<Position>,r>>>>>>> fStmtFor => _fStmtFor;
        /// <summary>
        /// Unlike fStmtFor it has no direction and only two folded expressions before the body.
        /// </summary>
        public FSharpFunc<c,FSharpFunc<Folded<Expression,r>,FSharpFunc<Folded<Expression,r>,FSharpFunc<Folded<Statement,r>,FSharpFunc<ImmutableArray<Position>,r>>>>> fStmtForEach => _fStmtForEach;
        public FSharpFunc<c,FSharpFunc<Folded<Expression,r>,FSharpFunc<Folded<Statement,r>,FSharpFunc<ImmutableArray<Position>,r>>>> fStmtWith => _fStmtWith;
        /// <summary>
        /// fStmtExitNone and fStmtBreak have the same type, so only the name tells them apart and a
        /// swapped callback would still compile.
        /// </summary>
        public FSharpFunc<c,FSharpFunc<ImmutableArray<Position>,r>> fStmtExitNone => _fStmtExitNone;
        public FSharpFunc<c,FSharpFunc<Folded<Expression,r>,FSharpFunc<ImmutableArray<Position>,r>>> fStmtExit => _fStmtExit;
        public FSharpFunc<c,FSharpFunc<ImmutableArray<Position>,r>> fStmtBreak => _fStmtBreak;
        /// <summary>
        /// The only folded child here is a statement, with no expression.
        /// </summary>
        public FSharpFunc<c,FSharpFunc<Folded<Statement,r>,FSharpFunc<ImmutableArray<Position>,r>>> fStmtAssertError => _fStmtAssertError;

        /// <summary>
        /// The attribute keeps the fields and properties of every StmtCombiners instantiation from
        /// being trimmed, which the reflection behind %+A in ToString needs. The constructor
        /// assigns by matching positions in two tuples, so both tuples must list the callbacks in
        /// the same order. Several parameters share a type, such as fStmtEmpty and fCaseEmpty (both
        /// FSharpFunc&lt;c,r&gt;), or fStmtBlock, fCaseElse and fStmtAssertError. Swapping any such
        /// pair in one tuple still compiles but wires the wrong callback.
        /// </summary>
        [DynamicDependency(DynamicallyAccessedMemberTypes.PublicFields | DynamicallyAccessedMemberTypes.NonPublicFields | DynamicallyAccessedMemberTypes.PublicProperties | DynamicallyAccessedMemberTypes.NonPublicProperties,typeof(StmtCombiners<,>))]
        public StmtCombiners(
            FSharpFunc<c,FSharpFunc<Folded<Statement,r>,FSharpFunc<Folded<Statement,r>,FSharpFunc<ImmutableArray<Position>,r>>>> fStmtSequence,
            FSharpFunc<c,r> fStmtEmpty,
            FSharpFunc<c,FSharpFunc<Folded<Statement,r>,FSharpFunc<ImmutableArray<Position>,r>>> fStmtBlock,
            FSharpFunc<c,FSharpFunc<Folded<Expression,r>,FSharpFunc<AssignOperator,FSharpFunc<Folded<Expression,r>,FSharpFunc<ImmutableArray<Position>,r>>>>> fStmtAssign,
            FSharpFunc<c,FSharpFunc<Folded<Expression,r>,r>> fStmtExp,
            FSharpFunc<c,FSharpFunc<Folded<Expression,r>,FSharpFunc<Folded<Statement,r>,FSharpFunc<Folded<Statement,r>,FSharpFunc<ImmutableArray<Position>,r>>>>> fStmtIfThenElse,
            FSharpFunc<c,FSharpFunc<Folded<Expression,r>,FSharpFunc<Folded<Statement,r>,FSharpFunc<ImmutableArray<Position>,r>>>> fStmtIfThen,
            FSharpFunc<c,FSharpFunc<Folded<Expression,r>,FSharpFunc<Folded<Case,r>,FSharpFunc<Folded<CaseElse,r>,FSharpFunc<ImmutableArray<Position>,r>>>>> fStmtCase,
            FSharpFunc<c,FSharpFunc<Folded<Case,r>,FSharpFunc<Folded<Case,r>,FSharpFunc<ImmutableArray<Position>,r>>>> fCaseSequence,
            FSharpFunc<c,r> fCaseEmpty,
            FSharpFunc<c,FSharpFunc<Folded<Expression,r>,FSharpFunc<Folded<Statement,r>,FSharpFunc<ImmutableArray<Position>,r>>>> fCase,
            FSharpFunc<c,r> fCaseElseEmpty,
            FSharpFunc<c,FSharpFunc<Folded<Statement,r>,FSharpFunc<ImmutableArray<Position>,r>>> fCaseElse,
            FSharpFunc<c,FSharpFunc<Folded<Expression,r>,FSharpFunc<Folded<Statement,r>,FSharpFunc<ImmutableArray<Position>,r>>>> fStmtWhile,
            FSharpFunc<c,FSharpFunc<Folded<Statement,r>,FSharpFunc<Folded<Expression,r>,FSharpFunc<ImmutableArray<Position>,r>>>> fStmtRepeat,
            FSharpFunc<c,FSharpFunc<Folded<Expression,r>,FSharpFunc<Folded<Expression,r>,FSharpFunc<ForDirection,FSharpFunc<Folded<Expression,r>,FSharpFunc<Folded<Statement,r>,FSharpFunc<ImmutableArray<Position>,r>>>>>>> fStmtFor,
            FSharpFunc<c,FSharpFunc<Folded<Expression,r>,FSharpFunc<Folded<Expression,r>,FSharpFunc<Folded<Statement,r>,FSharpFunc<ImmutableArray<Position>,r>>>>> fStmtForEach,
            FSharpFunc<c,FSharpFunc<Folded<Expression,r>,FSharpFunc<Folded<Statement,r>,FSharpFunc<ImmutableArray<Position>,r>>>> fStmtWith,
            FSharpFunc<c,FSharpFunc<ImmutableArray<Position>,r>> fStmtExitNone,
            FSharpFunc<c,FSharpFunc<Folded<Expression,r>,FSharpFunc<ImmutableArray<Position>,r>>> fStmtExit,
            FSharpFunc<c,FSharpFunc<ImmutableArray<Position>,r>> fStmtBreak,
            FSharpFunc<c,FSharpFunc<Folded<Statement,r>,FSharpFunc<ImmutableArray<Position>,r>>> fStmtAssertError
        ) => (this._fStmtSequence,this._fStmtEmpty,this._fStmtBlock,this._fStmtAssign,this._fStmtExp,this._fStmtIfThenElse,this._fStmtIfThen,this._fStmtCase,this._fCaseSequence,this._fCaseEmpty,this._fCase,this._fCaseElseEmpty,this._fCaseElse,this._fStmtWhile,this._fStmtRepeat,this._fStmtFor,this._fStmtForEach,this._fStmtWith,this._fStmtExitNone,this._fStmtExit,this._fStmtBreak,this._fStmtAssertError) = (fStmtSequence,fStmtEmpty,fStmtBlock,fStmtAssign,fStmtExp,fStmtIfThenElse,fStmtIfThen,fStmtCase,fCaseSequence,fCaseEmpty,fCase,fCaseElseEmpty,fCaseElse,fStmtWhile,fStmtRepeat,fStmtFor,fStmtForEach,fStmtWith,fStmtExitNone,fStmtExit,fStmtBreak,fStmtAssertError);
        /// <summary>
        /// The %+A format prints the record-like structure, and its + flag also includes non-public
        /// members. Each call builds a new PrintfFormat and invokes the resulting function on this
        /// instance.
        /// </summary>
        public override string ToString() => ExtraTopLevelOperators.PrintFormatToString(new PrintfFormat<FSharpFunc<StmtCombiners<c,r>,string>,Unit,string,string,StmtCombiners<c,r>>("%+A")).Invoke(this);
    }

    [Serializable]
    public sealed partial class ExpCombiners<c,r>
    {
        /// <summary>
        /// Like the empty statement and case callbacks, it receives only the context, with no
        /// positions.
        /// </summary>
        internal FSharpFunc<c,r> _fExpressionEmpty;
        /// <summary>
        /// Combines a folded head identifier with a folded list of identifiers. No positions are
        /// passed.
        /// </summary>
        internal FSharpFunc<c,FSharpFunc<Folded<Identifier,r>,FSharpFunc<Folded<FSharpList<Identifier>,r>,r>>> _fIdentifierSequence;
        /// <summary>
        /// _fExpressionSequence, _fIndex and _fMember share this exact type, so keeping each
        /// callback in its own field depends on correct assignment, not on the compiler.
        /// </summary>
        internal FSharpFunc<c,FSharpFunc<Folded<Expression,r>,FSharpFunc<Folded<Expression,r>,FSharpFunc<ImmutableArray<Position>,r>>>> _fExpressionSequence;
        /// <summary>
        /// Receives the raw Identifier rather than a folded result, and gets no positions.
        /// </summary>
        internal FSharpFunc<c,FSharpFunc<Identifier,r>> _fIdentifier;
        /// <summary>
        /// Receives the literal's text as a string, as _fDate, _fDateTime, _fNumber, _fString and
        /// _fTime also do, so turning the text into a value is left to the callback.
        /// </summary>
        internal FSharpFunc<c,FSharpFunc<string,FSharpFunc<ImmutableArray<Position>,r>>> _fBigInt;
        internal FSharpFunc<c,FSharpFunc<Folded<Expression,r>,FSharpFunc<ImmutableArray<Position>,r>>> _fBracketedExp;
        /// <summary>
        /// The callee Identifier arrives unfolded, while the argument expression arrives as a
        /// folded result.
        /// </summary>
        internal FSharpFunc<c,FSharpFunc<Identifier,FSharpFunc<Folded<Expression,r>,FSharpFunc<ImmutableArray<Position>,r>>>> _fCall;
        internal FSharpFunc<c,FSharpFunc<string,FSharpFunc<ImmutableArray<Position>,r>>> _fDate;
        internal FSharpFunc<c,FSharpFunc<string,FSharpFunc<ImmutableArray<Position>,r>>> _fDateTime;
        /// <summary>
        /// The boolean literal callbacks get only the context and positions, because the node
        /// carries no other data.
        /// </summary>
        internal FSharpFunc<c,FSharpFunc<ImmutableArray<Position>,r>> _fFalse;
        /// <summary>
        /// Unlike the string-based literals, the integer arrives already as an int.
        /// </summary>
        internal FSharpFunc<c,FSharpFunc<int,FSharpFunc<ImmutableArray<Position>,r>>> _fInteger;
        /// <summary>
        /// The operator is passed as plain data between the context and the folded operand.
        /// </summary>
        internal FSharpFunc<c,FSharpFunc<UnaryOperator,FSharpFunc<Folded<Expression,r>,FSharpFunc<ImmutableArray<Position>,r>>>> _fUnaryOperation;
        /// <summary>
        /// The operator sits between the two folded operands, matching their left-to-right order in
        /// the node.
        /// </summary>
        internal FSharpFunc<c,FSharpFunc<Folded<Expression,r>,FSharpFunc<BinaryOperator,FSharpFunc<Folded<Expression,r>,FSharpFunc<ImmutableArray<Position>,r>>>>> _fBinaryOperation;
        internal FSharpFunc<c,FSharpFunc<Folded<Expression,r>,FSharpFunc<Folded<Expression,r>,FSharpFunc<ImmutableArray<Position>,r>>>> _fIndex;
        internal FSharpFunc<c,FSharpFunc<Folded<Expression,r>,FSharpFunc<Folded<Expression,r>,FSharpFunc<ImmutableArray<Position>,r>>>> _fMember;
        internal FSharpFunc<c,FSharpFunc<string,FSharpFunc<ImmutableArray<Position>,r>>> _fNumber;
        internal FSharpFunc<c,FSharpFunc<string,FSharpFunc<ImmutableArray<Position>,r>>> _fString;
        internal FSharpFunc<c,FSharpFunc<string,FSharpFunc<ImmutableArray<Position>,r>>> _fTime;
        internal FSharpFunc<c,FSharpFunc<ImmutableArray<Position>,r>> _fTrue;
        /// <summary>
        /// These getters give read-only access. Because the fields are internal, code in the same
        /// assembly can still set them directly.
        /// </summary>
        public FSharpFunc<c,r> fExpressionEmpty => _fExpressionEmpty;
        public FSharpFunc<c,FSharpFunc<Folded<Identifier,r>,FSharpFunc<Folded<FSharpList<Identifier>,r>,r>>> fIdentifierSequence => _fIdentifierSequence;
        public FSharpFunc<c,FSharpFunc<Folded<Expression,r>,FSharpFunc<Folded<Expression,r>,FSharpFunc<ImmutableArray<Position>,r>>>> fExpressionSequence => _fExpressionSequence;
        public FSharpFunc<c,FSharpFunc<Identifier,r>> fIdentifier => _fIdentifier;
        public FSharpFunc<c,FSharpFunc<string,FSharpFunc<ImmutableArray<Position>,r>>> fBigInt => _fBigInt;
        public FSharpFunc<c,FSharpFunc<Folded<Expression,r>,FSharpFunc<ImmutableArray<Position>,r>>> fBracketedExp => _fBracketedExp;
        public FSharpFunc<c,FSharpFunc<Identifier,FSharpFunc<Folded<Expression,r>,FSharpFunc<ImmutableArray<Position>,r>>>> fCall => _fCall;
        public FSharpFunc<c,FSharpFunc<string,FSharpFunc<ImmutableArray<Position>,r>>> fDate => _fDate;
        public FSharpFunc<c,FSharpFunc<string,FSharpFunc<ImmutableArray<Position>,r>>> fDateTime => _fDateTime;
        /// <summary>
        /// fFalse returns the same callback held in _fFalse, so replacing that field changes what
        /// later reads of this property see.
        /// </summary>
        public FSharpFunc<c,FSharpFunc<ImmutableArray<Position>,r>> fFalse => _fFalse;
    }
}
