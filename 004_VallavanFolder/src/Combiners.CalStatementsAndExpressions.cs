/*
 * Bundles the per-case functions that a fold over Cal statements, case branches and expressions is
 * built from, as two immutable records of curried F# functions. Every function first takes a
 * context value of type c. It then takes a Folded value for each child statement, expression or
 * case, plus any operator, identifier or literal text. Most functions finish with the node's
 * position list, and each returns an r. The records only store functions; the caller picks c and r
 * and decides what each construct produces, and the constructor is the only way to fill the slots.
 */
using System;
using Cal;
using Microsoft.FSharp.Collections;
using Microsoft.FSharp.Core;

namespace Vallavan.Folder
{
    public static partial class Combiners
    {
        public sealed partial class StmtCombiners<c, r>
        {
            #region Constructors
            /// <summary>
            /// Takes 22 functions, one per statement form and per piece of a case statement, and
            /// stores them unchanged. Arguments are matched by position, and many share the same
            /// type, so passing two of them in swapped order still compiles but routes the wrong
            /// construct to the wrong handler.
            /// </summary>
            public StmtCombiners(
                FSharpFunc<c, FSharpFunc<Combiners.Folded<Statement, r>, FSharpFunc<Combiners.Folded<Statement, r>, FSharpFunc<FSharpList<Position>, r>>>> fStmtSequence,
                FSharpFunc<c, r> fStmtEmpty,
                FSharpFunc<c, FSharpFunc<Combiners.Folded<Statement, r>, FSharpFunc<FSharpList<Position>, r>>> fStmtBlock,
                FSharpFunc<c, FSharpFunc<Combiners.Folded<Expression, r>, FSharpFunc<AssignOperator, FSharpFunc<Combiners.Folded<Expression, r>, FSharpFunc<FSharpList<Position>, r>>>>> fStmtAssign,
                FSharpFunc<c, FSharpFunc<Combiners.Folded<Expression, r>, r>> fStmtExp,
                FSharpFunc<c, FSharpFunc<Combiners.Folded<Expression, r>, FSharpFunc<Combiners.Folded<Statement, r>, FSharpFunc<Combiners.Folded<Statement, r>, FSharpFunc<FSharpList<Position>, r>>>>> fStmtIfThenElse,
                FSharpFunc<c, FSharpFunc<Combiners.Folded<Expression, r>, FSharpFunc<Combiners.Folded<Statement, r>, FSharpFunc<FSharpList<Position>, r>>>> fStmtIfThen,
                FSharpFunc<c, FSharpFunc<Combiners.Folded<Expression, r>, FSharpFunc<Combiners.Folded<Case, r>, FSharpFunc<Combiners.Folded<CaseElse, r>, FSharpFunc<FSharpList<Position>, r>>>>> fStmtCase,
                FSharpFunc<c, FSharpFunc<Combiners.Folded<Case, r>, FSharpFunc<Combiners.Folded<Case, r>, FSharpFunc<FSharpList<Position>, r>>>> fCaseSequence,
                FSharpFunc<c, r> fCaseEmpty,
                FSharpFunc<c, FSharpFunc<Combiners.Folded<Expression, r>, FSharpFunc<Combiners.Folded<Statement, r>, FSharpFunc<FSharpList<Position>, r>>>> fCase,
                FSharpFunc<c, r> fCaseElseEmpty,
                FSharpFunc<c, FSharpFunc<Combiners.Folded<Statement, r>, FSharpFunc<FSharpList<Position>, r>>> fCaseElse,
                FSharpFunc<c, FSharpFunc<Combiners.Folded<Expression, r>, FSharpFunc<Combiners.Folded<Statement, r>, FSharpFunc<FSharpList<Position>, r>>>> fStmtWhile,
                FSharpFunc<c, FSharpFunc<Combiners.Folded<Statement, r>, FSharpFunc<Combiners.Folded<Expression, r>, FSharpFunc<FSharpList<Position>, r>>>> fStmtRepeat,
                FSharpFunc<c, FSharpFunc<Combiners.Folded<Expression, r>, FSharpFunc<Combiners.Folded<Expression, r>, FSharpFunc<ForDirection, FSharpFunc<Combiners.Folded<Expression, r>, FSharpFunc<Combiners.Folded<Statement, r>, FSharpFunc<FSharpList<Position>, r>>>>>>> fStmtFor,
                FSharpFunc<c, FSharpFunc<Combiners.Folded<Expression, r>, FSharpFunc<Combiners.Folded<Expression, r>, FSharpFunc<Combiners.Folded<Statement, r>, FSharpFunc<FSharpList<Position>, r>>>>> fStmtForEach,
                FSharpFunc<c, FSharpFunc<Combiners.Folded<Expression, r>, FSharpFunc<Combiners.Folded<Statement, r>, FSharpFunc<FSharpList<Position>, r>>>> fStmtWith,
                FSharpFunc<c, FSharpFunc<FSharpList<Position>, r>> fStmtExitNone,
                FSharpFunc<c, FSharpFunc<Combiners.Folded<Expression, r>, FSharpFunc<FSharpList<Position>, r>>> fStmtExit,
                FSharpFunc<c, FSharpFunc<FSharpList<Position>, r>> fStmtBreak,
                FSharpFunc<c, FSharpFunc<Combiners.Folded<Statement, r>, FSharpFunc<FSharpList<Position>, r>>> fStmtAssertError)
            {
                // Plain assignments with no null checks, so a missing function is only noticed
                // when the fold first invokes that slot.
                this.fStmtSequence = fStmtSequence;
                this.fStmtEmpty = fStmtEmpty;
                this.fStmtBlock = fStmtBlock;
                this.fStmtAssign = fStmtAssign;
                this.fStmtExp = fStmtExp;
                this.fStmtIfThenElse = fStmtIfThenElse;
                this.fStmtIfThen = fStmtIfThen;
                // fStmtCase receives Folded<Case, r> and Folded<CaseElse, r>, which are produced
                // by the fCase… and fCaseElse… functions stored next.
                this.fStmtCase = fStmtCase;
                // fCaseSequence joins two folded cases pairwise, while fCaseEmpty takes only the
                // context. Together they give a case list a two-branch shape: an empty end and a
                // join of two parts, like fStmtSequence and fStmtEmpty for statements.
                this.fCaseSequence = fCaseSequence;
                this.fCaseEmpty = fCaseEmpty;
                this.fCase = fCase;
                // An absent else branch goes to fCaseElseEmpty with only the context, and a
                // present one goes to fCaseElse with its folded body and positions.
                this.fCaseElseEmpty = fCaseElseEmpty;
                this.fCaseElse = fCaseElse;
                this.fStmtWhile = fStmtWhile;
                this.fStmtRepeat = fStmtRepeat;
                // fStmtFor takes two expressions, then a ForDirection, then a third expression,
                // then the body and positions. Callers must apply arguments in exactly this
                // curried order.
                this.fStmtFor = fStmtFor;
                this.fStmtForEach = fStmtForEach;
                this.fStmtWith = fStmtWith;
                // Exit without a value gets only positions, while fStmtExit also receives the
                // folded expression. fStmtBreak has the same shape as fStmtExitNone, so the two
                // are easy to mix up.
                this.fStmtExitNone = fStmtExitNone;
                this.fStmtExit = fStmtExit;
                this.fStmtBreak = fStmtBreak;
                this.fStmtAssertError = fStmtAssertError;
            }
            #endregion

            #region Methods
            /// <summary>
            /// Gives a readable dump of the record, which mostly shows function values, since every
            /// slot holds a function.
            /// </summary>
            public override string ToString()
            {
                // Builds an F# "%+A" format for a function from this record type to string, turns
                // it into a formatter with PrintFormatToString, and applies it to this. The format
                // object is rebuilt on every call.
                return ExtraTopLevelOperators.PrintFormatToString<FSharpFunc<Combiners.StmtCombiners<c, r>, string>>(new PrintfFormat<FSharpFunc<Combiners.StmtCombiners<c, r>, string>, Unit, string, string, Combiners.StmtCombiners<c, r>>("%+A")).Invoke(this);
            }
            #endregion
        }

        [CompilationMapping(SourceConstructFlags.RecordType)]
        [Serializable]
        public sealed partial class ExpCombiners<c, r>
        {
            #region Properties
            /// <summary>
            /// The Field index records this property's place in the F# record, 0 through 17, in the
            /// same order as the constructor parameters. fExpressionEmpty takes only the context,
            /// with no position list.
            /// </summary>
            [CompilationMapping(SourceConstructFlags.Field, 0)]
            public FSharpFunc<c, r> fExpressionEmpty { get; }

            [CompilationMapping(SourceConstructFlags.Field, 1)]
            public FSharpFunc<c, FSharpFunc<Combiners.Folded<Expression, r>, FSharpFunc<Combiners.Folded<Expression, r>, FSharpFunc<FSharpList<Position>, r>>>> fExpressionSequence { get; }

            /// <summary>
            /// Receives the Identifier directly, with no position list after it, unlike most other
            /// slots.
            /// </summary>
            [CompilationMapping(SourceConstructFlags.Field, 2)]
            public FSharpFunc<c, FSharpFunc<Identifier, r>> fIdentifier { get; }

            /// <summary>
            /// Big-integer, date, date-time, real, string and time literals all reach their
            /// functions as raw strings. Any parsing of that text is left to the supplied function.
            /// </summary>
            [CompilationMapping(SourceConstructFlags.Field, 3)]
            public FSharpFunc<c, FSharpFunc<string, FSharpFunc<FSharpList<Position>, r>>> fBigInt { get; }

            [CompilationMapping(SourceConstructFlags.Field, 4)]
            public FSharpFunc<c, FSharpFunc<Combiners.Folded<Expression, r>, FSharpFunc<FSharpList<Position>, r>>> fBracketedExp { get; }

            [CompilationMapping(SourceConstructFlags.Field, 5)]
            public FSharpFunc<c, FSharpFunc<Identifier, FSharpFunc<Combiners.Folded<Expression, r>, FSharpFunc<FSharpList<Position>, r>>>> fCall { get; }

            [CompilationMapping(SourceConstructFlags.Field, 6)]
            public FSharpFunc<c, FSharpFunc<string, FSharpFunc<FSharpList<Position>, r>>> fDate { get; }

            [CompilationMapping(SourceConstructFlags.Field, 7)]
            public FSharpFunc<c, FSharpFunc<string, FSharpFunc<FSharpList<Position>, r>>> fDateTime { get; }

            [CompilationMapping(SourceConstructFlags.Field, 8)]
            public FSharpFunc<c, FSharpFunc<FSharpList<Position>, r>> fFalse { get; }

            /// <summary>
            /// Only integer literals arrive already typed, as an int.
            /// </summary>
            [CompilationMapping(SourceConstructFlags.Field, 9)]
            public FSharpFunc<c, FSharpFunc<int, FSharpFunc<FSharpList<Position>, r>>> fInt { get; }

            /// <summary>
            /// The operator comes before its single operand.
            /// </summary>
            [CompilationMapping(SourceConstructFlags.Field, 10)]
            public FSharpFunc<c, FSharpFunc<UnaryOperator, FSharpFunc<Combiners.Folded<Expression, r>, FSharpFunc<FSharpList<Position>, r>>>> fUnaryOp { get; }

            /// <summary>
            /// The operator sits between the two folded operands, matching their left-to-right
            /// order.
            /// </summary>
            [CompilationMapping(SourceConstructFlags.Field, 11)]
            public FSharpFunc<c, FSharpFunc<Combiners.Folded<Expression, r>, FSharpFunc<BinaryOperator, FSharpFunc<Combiners.Folded<Expression, r>, FSharpFunc<FSharpList<Position>, r>>>>> fBinaryOp { get; }

            /// <summary>
            /// fArrayRef and fIn have identical types, so the compiler cannot catch a swap between
            /// them. Keep their constructor order matching their field indices.
            /// </summary>
            [CompilationMapping(SourceConstructFlags.Field, 12)]
            public FSharpFunc<c, FSharpFunc<Combiners.Folded<Expression, r>, FSharpFunc<Combiners.Folded<Expression, r>, FSharpFunc<FSharpList<Position>, r>>>> fArrayRef { get; }

            [CompilationMapping(SourceConstructFlags.Field, 13)]
            public FSharpFunc<c, FSharpFunc<Combiners.Folded<Expression, r>, FSharpFunc<Combiners.Folded<Expression, r>, FSharpFunc<FSharpList<Position>, r>>>> fIn { get; }

            [CompilationMapping(SourceConstructFlags.Field, 14)]
            public FSharpFunc<c, FSharpFunc<string, FSharpFunc<FSharpList<Position>, r>>> fReal { get; }

            [CompilationMapping(SourceConstructFlags.Field, 15)]
            public FSharpFunc<c, FSharpFunc<string, FSharpFunc<FSharpList<Position>, r>>> fString { get; }

            [CompilationMapping(SourceConstructFlags.Field, 16)]
            public FSharpFunc<c, FSharpFunc<string, FSharpFunc<FSharpList<Position>, r>>> fTime { get; }

            [CompilationMapping(SourceConstructFlags.Field, 17)]
            public FSharpFunc<c, FSharpFunc<FSharpList<Position>, r>> fTrue { get; }
            #endregion

            #region Constructors
            /// <summary>
            /// Takes 18 functions in field-index order and stores each as given. Many parameters
            /// share a type, such as the six string-literal slots, so argument order is the only
            /// thing telling them apart.
            /// </summary>
            public ExpCombiners(
                FSharpFunc<c, r> fExpressionEmpty,
                FSharpFunc<c, FSharpFunc<Combiners.Folded<Expression, r>, FSharpFunc<Combiners.Folded<Expression, r>, FSharpFunc<FSharpList<Position>, r>>>> fExpressionSequence,
                FSharpFunc<c, FSharpFunc<Identifier, r>> fIdentifier,
                FSharpFunc<c, FSharpFunc<string, FSharpFunc<FSharpList<Position>, r>>> fBigInt,
                FSharpFunc<c, FSharpFunc<Combiners.Folded<Expression, r>, FSharpFunc<FSharpList<Position>, r>>> fBracketedExp,
                FSharpFunc<c, FSharpFunc<Identifier, FSharpFunc<Combiners.Folded<Expression, r>, FSharpFunc<FSharpList<Position>, r>>>> fCall,
                FSharpFunc<c, FSharpFunc<string, FSharpFunc<FSharpList<Position>, r>>> fDate,
                FSharpFunc<c, FSharpFunc<string, FSharpFunc<FSharpList<Position>, r>>> fDateTime,
                FSharpFunc<c, FSharpFunc<FSharpList<Position>, r>> fFalse,
                FSharpFunc<c, FSharpFunc<int, FSharpFunc<FSharpList<Position>, r>>> fInt,
                FSharpFunc<c, FSharpFunc<UnaryOperator, FSharpFunc<Combiners.Folded<Expression, r>, FSharpFunc<FSharpList<Position>, r>>>> fUnaryOp,
                FSharpFunc<c, FSharpFunc<Combiners.Folded<Expression, r>, FSharpFunc<BinaryOperator, FSharpFunc<Combiners.Folded<Expression, r>, FSharpFunc<FSharpList<Position>, r>>>>> fBinaryOp,
                FSharpFunc<c, FSharpFunc<Combiners.Folded<Expression, r>, FSharpFunc<Combiners.Folded<Expression, r>, FSharpFunc<FSharpList<Position>, r>>>> fArrayRef,
                FSharpFunc<c, FSharpFunc<Combiners.Folded<Expression, r>, FSharpFunc<Combiners.Folded<Expression, r>, FSharpFunc<FSharpList<Position>, r>>>> fIn,
                FSharpFunc<c, FSharpFunc<string, FSharpFunc<FSharpList<Position>, r>>> fReal,
                FSharpFunc<c, FSharpFunc<string, FSharpFunc<FSharpList<Position>, r>>> fString,
                FSharpFunc<c, FSharpFunc<string, FSharpFunc<FSharpList<Position>, r>>> fTime,
                FSharpFunc<c, FSharpFunc<FSharpList<Position>, r>> fTrue)
            {
                // Each assignment fills a get-only property, so after construction the record
                // cannot be changed. No argument is checked for null.
                this.fExpressionEmpty = fExpressionEmpty;
                this.fExpressionSequence = fExpressionSequence;
                this.fIdentifier = fIdentifier;
                this.fBigInt = fBigInt;
                this.fBracketedExp = fBracketedExp;
                this.fCall = fCall;
                this.fDate = fDate;
                this.fDateTime = fDateTime;
                this.fFalse = fFalse;
                this.fInt = fInt;
                this.fUnaryOp = fUnaryOp;
                this.fBinaryOp = fBinaryOp;
                this.fArrayRef = fArrayRef;
                this.fIn = fIn;
                this.fReal = fReal;
                this.fString = fString;
                this.fTime = fTime;
                this.fTrue = fTrue;
            }
            #endregion
        }
    }
}
