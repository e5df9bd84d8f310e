/*
 * Turns folded expression nodes into lazy sequences of coloring tokens. Each folder or factory
 * class is a multi-argument callback. Its Invoke either returns a one-token sequence for a
 * literal, or builds a state-machine sequence. That sequence mixes the node's own tokens with the
 * token sequences already folded for its child expressions, held in each Folded value's Result.
 * The sequences run on GeneratedSequenceBase: GenerateNext moves through numbered states, Close
 * disposes any child enumerator left open, and GetFreshEnumerator starts again from state 0 with
 * the same inputs, so a sequence can be enumerated more than once.
 */
using System;
using System.Collections;
using System.Collections.Concurrent;
using System.Collections.Generic;
using System.Linq;
using System.Runtime.CompilerServices;
using Microsoft.FSharp.Collections;
using Microsoft.FSharp.Core;
using Microsoft.FSharp.Core.CompilerServices;
using Vallavan.Folder;
using Vallavan.Semantics;
using static Vallavan.Semantics.SemanticAnalysis;
using Vallavan.Syntax;

namespace Vallavan.Services.WorkspaceQuery;

public static partial class CodeColoring
{
    internal sealed partial class BracketPairedExprSeq : GeneratedSequenceBase<CodeToken>
    {
        /// <summary>
        /// Each enumeration gets a new instance at state 0 with no enumerator and no current token,
        /// built from the same expression tokens and positions, so earlier enumerations leave no
        /// state behind.
        /// </summary>
        [global::System.Diagnostics.DebuggerNonUserCode]
        public override IEnumerator<CodeToken> GetFreshEnumerator()
        {
            return new BracketPairedExprSeq(ExpressionTokens, Positions, null, 0, null);
        }
    }

    /// <summary>
    /// Stateless callback shared through Instance. Invoke only wraps the folded expression and its
    /// positions in a new BracketPairedExprSeq, so no token is computed until the result is
    /// enumerated.
    /// </summary>
    [Serializable]
    internal sealed class BracketedTokenSequenceFactory : OptimizedClosures.FSharpFunc<NodePath, Vallavan.Folder.Folded<Vallavan.Syntax.Expression, global::System.Collections.Generic.IEnumerable<CodeToken>>, FSharpList<Vallavan.Syntax.Position>, global::System.Collections.Generic.IEnumerable<CodeToken>>
    {
        internal static readonly BracketedTokenSequenceFactory Instance = new();

        [global::System.Diagnostics.DebuggerNonUserCode]
        internal BracketedTokenSequenceFactory()
        {
        }

        public override IEnumerable<CodeToken> Invoke(NodePath ctx, Vallavan.Folder.Folded<Vallavan.Syntax.Expression, global::System.Collections.Generic.IEnumerable<CodeToken>> expression, FSharpList<Vallavan.Syntax.Position> positions)
        {
            return new BracketPairedExprSeq(expression, positions, null, 0, null);
        }
    }

    /// <summary>
    /// Yields, in order: the identifier's token from ColorIdentifier, a bracket token at
    /// Positions[0], every token of the inner expression, and a bracket token at Positions[1]. For
    /// an inner expression yielding 2 tokens, that is 5 tokens in all.
    /// </summary>
    [Serializable]
    [CompilationMapping(SourceConstructFlags.Closure)]
    internal sealed class ReferenceTokenSequence : GeneratedSequenceBase<CodeToken>
    {
        /// <summary>
        /// Passed with ctx to ColorIdentifier to color the first token.
        /// </summary>
        public Vallavan.Index.WorkspaceSymbolIndex index;

        public NodePath ctx;

        public Identifier Identifier2;

        /// <summary>
        /// Source is handed to ColorIdentifier; Result supplies the tokens placed between the two
        /// brackets.
        /// </summary>
        public Vallavan.Folder.Folded<Vallavan.Syntax.Expression, global::System.Collections.Generic.IEnumerable<CodeToken>> Inner;

        /// <summary>
        /// Must hold at least two positions, since both [0] and [1] are read; indexing a shorter F#
        /// list throws.
        /// </summary>
        public FSharpList<Vallavan.Syntax.Position> Positions;

        [System.Diagnostics.DebuggerBrowsable(System.Diagnostics.DebuggerBrowsableState.Never)]
        public IEnumerator<CodeToken> @enum;

        /// <summary>
        /// 0 before the first token, 1 after the identifier, 2 after the opening bracket, 3 or 4
        /// while the inner tokens are read, 5 after the closing bracket, 6 when finished.
        /// </summary>
        [System.Diagnostics.DebuggerBrowsable(System.Diagnostics.DebuggerBrowsableState.Never)]
        public int State;

        /// <summary>
        /// Token most recently produced, exposed through LastGenerated; it is set to null once the
        /// sequence ends.
        /// </summary>
        [System.Diagnostics.DebuggerBrowsable(System.Diagnostics.DebuggerBrowsableState.Never)]
        public CodeToken current;

        public ReferenceTokenSequence(Vallavan.Index.WorkspaceSymbolIndex index, NodePath ctx, Identifier identifier, Vallavan.Folder.Folded<Vallavan.Syntax.Expression, global::System.Collections.Generic.IEnumerable<CodeToken>> inner, FSharpList<Vallavan.Syntax.Position> positions, IEnumerator<CodeToken> @enum, int state, CodeToken current)
        {
            this.index = index;
            this.ctx = ctx;
            this.Identifier2 = identifier;
            this.Inner = inner;
            this.Positions = positions;
            this.@enum = @enum;
            this.State = state;
            this.current = current;
        }

        public override int GenerateNext(ref IEnumerable<CodeToken> next)
        {
            switch (State)
            {
                case 1:
                    State = 2;
                    current = CodeToken.NewBracket(Positions[0]);
                    return 1;
                case 2:
                case 4:
                    if (State == 2)
                    {
                        // The inner enumerator is opened only on the pass after the opening
                        // bracket, so Inner.Result is not enumerated until it is needed.
                        @enum = Inner.Result.GetEnumerator();
                        State = 3;
                    }
                    if (@enum.MoveNext())
                    {
                        CodeToken token = @enum.Current;
                        State = 4;
                        current = token;
                        return 1;
                    }
                    break;
                case 3:
                    break;
                // The closing bracket was the last token, so the sequence ends here.
                case 5:
                    State = 6;
                    current = null;
                    return 0;
                case 6:
                    current = null;
                    return 0;
                default:
                    // State 0 starts the sequence with the identifier's token.
                    State = 1;
                    current = ColorIdentifier(index, ctx, Identifier2, Inner.Source);
                    return 1;
            }

            // Reached when the inner tokens run out. State is set to 6 before Dispose, so a
            // Dispose that throws leaves the sequence finished. State 5 then marks the closing
            // bracket as the final token.
            State = 6;
            LanguagePrimitives.IntrinsicFunctions.Dispose(@enum);
            @enum = null;
            State = 5;
            current = CodeToken.NewBracket(Positions[1]);
            return 1;
        }

        /// <summary>
        /// Disposes the inner enumerator only if enumeration stopped partway through the inner
        /// tokens (states 3 or 4), then marks the sequence finished. State is 6 before Dispose
        /// runs, so the loop ends after one pass even if Dispose throws. That exception, unwrapped
        /// from RuntimeWrappedException where needed, is rethrown after the loop.
        /// </summary>
        public override void Close()
        {
            Exception error = null;
            while (State != 6)
            {
                try
                {
                    switch (State)
                    {
                        case 3:
                        case 4:
                            State = 6;
                            LanguagePrimitives.IntrinsicFunctions.Dispose(@enum);
                            break;
                    }

                    State = 6;
                    current = null;
                }
                catch (Exception ex)
                {
                    error = ex is RuntimeWrappedException wrapped ? (Exception)wrapped.WrappedException : ex;
                }
            }

            if (error != null)
            {
                throw error;
            }
        }

        /// <summary>
        /// True only while the inner enumerator may be open, the states in which Close has
        /// something to release.
        /// </summary>
        public override bool CheckClose
        {
            get
            {
                switch (State)
                {
                    case 3:
                    case 4:
                        return true;
                    default:
                        return false;
                }
            }
        }

        [global::System.Diagnostics.DebuggerNonUserCode]
        public override CodeToken LastGenerated => current;

        /// <summary>
        /// Copies only the inputs, so each enumeration calls ColorIdentifier again and reads
        /// Inner.Result afresh.
        /// </summary>
        [global::System.Diagnostics.DebuggerNonUserCode]
        public override IEnumerator<CodeToken> GetFreshEnumerator()
        {
            return new ReferenceTokenSequence(index, ctx, Identifier2, Inner, Positions, null, 0, null);
        }
    }

    /// <summary>
    /// Keeps index so that each identifier node's sequence can color the identifier through
    /// ColorIdentifier. Invoke passes its arguments straight into a new ReferenceTokenSequence.
    /// </summary>
    [Serializable]
    internal sealed class IdentifierExpressionFolder : OptimizedClosures.FSharpFunc<NodePath, Identifier, Vallavan.Folder.Folded<Vallavan.Syntax.Expression, global::System.Collections.Generic.IEnumerable<CodeToken>>, FSharpList<Vallavan.Syntax.Position>, global::System.Collections.Generic.IEnumerable<CodeToken>>
    {
        public Vallavan.Index.WorkspaceSymbolIndex index;

        [global::System.Diagnostics.DebuggerNonUserCode]
        internal IdentifierExpressionFolder(Vallavan.Index.WorkspaceSymbolIndex index)
        {
            this.index = index;
        }

        public override IEnumerable<CodeToken> Invoke(NodePath ctx, Identifier id, Vallavan.Folder.Folded<Vallavan.Syntax.Expression, global::System.Collections.Generic.IEnumerable<CodeToken>> expression, FSharpList<Vallavan.Syntax.Position> positions)
        {
            return new ReferenceTokenSequence(index, ctx, id, expression, positions, null, 0, null);
        }
    }

    /// <summary>
    /// Gives a one-token sequence colored as a date-time literal at p[0]; the token depends only on
    /// that position, so p must not be empty.
    /// </summary>
    [Serializable]
    internal sealed class DateTimeLiteralFactory : OptimizedClosures.FSharpFunc<NodePath, string, FSharpList<Vallavan.Syntax.Position>, global::System.Collections.Generic.IEnumerable<CodeToken>>
    {
        internal static readonly DateTimeLiteralFactory Instance = new();

        [global::System.Diagnostics.DebuggerNonUserCode]
        internal DateTimeLiteralFactory()
        {
        }

        public override IEnumerable<CodeToken> Invoke(NodePath ctx, string value, FSharpList<Vallavan.Syntax.Position> p)
        {
            return SeqModule.Singleton(CodeToken.NewDateTimeLiteral(p[0]));
        }
    }

    /// <summary>
    /// Builds the same single date-time literal token from p[0] as DateTimeLiteralFactory; p needs
    /// at least one element.
    /// </summary>
    [Serializable]
    internal sealed class DateTimeLiteralTokenFactory : OptimizedClosures.FSharpFunc<NodePath, string, FSharpList<Vallavan.Syntax.Position>, global::System.Collections.Generic.IEnumerable<CodeToken>>
    {
        internal static readonly DateTimeLiteralTokenFactory Instance = new();

        [global::System.Diagnostics.DebuggerNonUserCode]
        internal DateTimeLiteralTokenFactory()
        {
        }

        public override IEnumerable<CodeToken> Invoke(NodePath ctx, string value, FSharpList<Vallavan.Syntax.Position> p)
        {
            return SeqModule.Singleton(CodeToken.NewDateTimeLiteral(p[0]));
        }
    }

    /// <summary>
    /// Takes no value argument and yields one boolean-literal token at p[0].
    /// </summary>
    [Serializable]
    internal sealed class BooleanLiteralFactory : OptimizedClosures.FSharpFunc<NodePath, FSharpList<Vallavan.Syntax.Position>, global::System.Collections.Generic.IEnumerable<CodeToken>>
    {
        internal static readonly BooleanLiteralFactory Instance = new();

        [global::System.Diagnostics.DebuggerNonUserCode]
        internal BooleanLiteralFactory()
        {
        }

        public override IEnumerable<CodeToken> Invoke(NodePath ctx, FSharpList<Vallavan.Syntax.Position> p)
        {
            return SeqModule.Singleton(CodeToken.NewBooleanLiteral(p[0]));
        }
    }

    /// <summary>
    /// Keeps index because the token for an integer comes from byn, called with index, ctx, the
    /// integer n and the first position. The result always holds exactly that one token.
    /// </summary>
    [Serializable]
    internal sealed class IntegerTokenFolder : OptimizedClosures.FSharpFunc<NodePath, int, FSharpList<Vallavan.Syntax.Position>, global::System.Collections.Generic.IEnumerable<CodeToken>>
    {
        public Vallavan.Index.WorkspaceSymbolIndex index;

        [global::System.Diagnostics.DebuggerNonUserCode]
        internal IntegerTokenFolder(Vallavan.Index.WorkspaceSymbolIndex index)
        {
            this.index = index;
        }

        public override IEnumerable<CodeToken> Invoke(NodePath ctx, int n, FSharpList<Vallavan.Syntax.Position> p)
        {
            return SeqModule.Singleton(byn(index, ctx, n, p[0]));
        }
    }

    /// <summary>
    /// Yields the operator token at Positions[0], then hands the rest of the sequence to the
    /// operand's tokens. Not is colored as a text operator, and Minus and Plus as symbol operators;
    /// for -x that is one symbol-operator token followed by x's tokens.
    /// </summary>
    [Serializable]
    [CompilationMapping(SourceConstructFlags.Closure)]
    internal sealed class UnaryOperatorTokenSequence : GeneratedSequenceBase<CodeToken>
    {
        /// <summary>
        /// Chooses the token kind. Any value other than Not, Minus or Plus raises
        /// MatchFailureException on the first GenerateNext.
        /// </summary>
        public UnaryOperator Operator;

        public Vallavan.Folder.Folded<Vallavan.Syntax.Expression, global::System.Collections.Generic.IEnumerable<CodeToken>> Inner;

        public FSharpList<Vallavan.Syntax.Position> Positions;

        [System.Diagnostics.DebuggerBrowsable(System.Diagnostics.DebuggerBrowsableState.Never)]
        public IEnumerator<CodeToken> @enum;

        /// <summary>
        /// 0 before the first token, 1 or 2 after the operator token, 5 once handed over to the
        /// operand, 6 when finished.
        /// </summary>
        [System.Diagnostics.DebuggerBrowsable(System.Diagnostics.DebuggerBrowsableState.Never)]
        public int State;

        [System.Diagnostics.DebuggerBrowsable(System.Diagnostics.DebuggerBrowsableState.Never)]
        public CodeToken current;

        public UnaryOperatorTokenSequence(UnaryOperator op, Vallavan.Folder.Folded<Vallavan.Syntax.Expression, global::System.Collections.Generic.IEnumerable<CodeToken>> inner, FSharpList<Vallavan.Syntax.Position> positions, IEnumerator<CodeToken> @enum, int state, CodeToken current)
        {
            this.Operator = op;
            this.Inner = inner;
            this.Positions = positions;
            this.@enum = @enum;
            this.State = state;
            this.current = current;
        }

        /// <summary>
        /// A return of 2 tells the base sequence to continue with the sequence stored in next. The
        /// operand's tokens are the last output, so they are spliced in as a tail instead of being
        /// enumerated here.
        /// </summary>
        public override int GenerateNext(ref IEnumerable<CodeToken> next)
        {
            switch (State)
            {
                // After the operator token, control falls through to the handover below.
                case 1:
                case 2:
                    break;
                case 3:
                case 4:
                    if (State == 4 && @enum.MoveNext())
                    {
                        CodeToken token = @enum.Current;
                        State = 4;
                        current = token;
                        return 1;
                    }
                    State = 6;
                    LanguagePrimitives.IntrinsicFunctions.Dispose(@enum);
                    @enum = null;
                    break;
                // Only reached after the handover, so any further call ends the sequence.
                case 5:
                    State = 6;
                    current = null;
                    return 0;
                case 6:
                    current = null;
                    return 0;
                default:
                    // State 0 picks the operator token's kind from Operator.
                    switch (Operator)
                    {
                        case UnaryOperator.Not:
                            State = 1;
                            current = CodeToken.NewTextOperator(Positions[0]);
                            return 1;
                        case UnaryOperator.Minus:
                        case UnaryOperator.Plus:
                            State = 2;
                            current = CodeToken.NewSymbolOperator(Positions[0]);
                            return 1;
                    }

                    throw new global::Microsoft.FSharp.Core.MatchFailureException("C:\\workspace\\repos\\vallavan-prism\\PrismForCAL\\src\\Services\\WorkspaceQuery\\CodeColoring.fs", 570, 38);
            }

            // State 5 is recorded before handing over, so a later call on this instance ends the
            // sequence instead of yielding the operand again.
            State = 5;
            next = Inner.Result;
            return 2;
        }

        public override void Close()
        {
            Exception error = null;
            while (State != 6)
            {
                try
                {
                    switch (State)
                    {
                        case 3:
                        case 4:
                            State = 6;
                            LanguagePrimitives.IntrinsicFunctions.Dispose(@enum);
                            break;
                    }

                    State = 6;
                    current = null;
                }
                catch (Exception ex)
                {
                    error = ex is RuntimeWrappedException wrapped ? (Exception)wrapped.WrappedException : ex;
                }
            }

            if (error != null)
            {
                throw error;
            }
        }

        public override bool CheckClose
        {
            get
            {
                switch (State)
                {
                    case 3:
                    case 4:
                        return true;
                    default:
                        return false;
                }
            }
        }

        [global::System.Diagnostics.DebuggerNonUserCode]
        public override CodeToken LastGenerated => current;

        /// <summary>
        /// Restarts from state 0 with the same operator, operand and positions.
        /// </summary>
        [global::System.Diagnostics.DebuggerNonUserCode]
        public override IEnumerator<CodeToken> GetFreshEnumerator()
        {
            return new UnaryOperatorTokenSequence(Operator, Inner, Positions, null, 0, null);
        }
    }

    /// <summary>
    /// Stateless shared callback; Invoke wraps the operator, operand and positions in a new
    /// UnaryOperatorTokenSequence without producing any token yet.
    /// </summary>
    [Serializable]
    internal sealed class UnaryOperatorFolder : OptimizedClosures.FSharpFunc<NodePath, UnaryOperator, Vallavan.Folder.Folded<Vallavan.Syntax.Expression, global::System.Collections.Generic.IEnumerable<CodeToken>>, FSharpList<Vallavan.Syntax.Position>, global::System.Collections.Generic.IEnumerable<CodeToken>>
    {
        internal static readonly UnaryOperatorFolder Instance = new();

        [global::System.Diagnostics.DebuggerNonUserCode]
        internal UnaryOperatorFolder()
        {
        }

        public override IEnumerable<CodeToken> Invoke(NodePath ctx, UnaryOperator op, Vallavan.Folder.Folded<Vallavan.Syntax.Expression, global::System.Collections.Generic.IEnumerable<CodeToken>> expression, FSharpList<Vallavan.Syntax.Position> positions)
        {
            return new UnaryOperatorTokenSequence(op, expression, positions, null, 0, null);
        }
    }

    /// <summary>
    /// Yields every token of Left, then one operator token at Positions[0], then continues with
    /// Right's tokens. For a + b, where each side yields one token, the output is a's token, a
    /// symbol-operator token, then b's token. Left is enumerated here through leftEnum because the
    /// operator token must follow it, while Right comes last and is passed on through next.
    /// </summary>
    [Serializable]
    [CompilationMapping(SourceConstructFlags.Closure)]
    internal sealed class BinaryOperatorTokenSequence : GeneratedSequenceBase<CodeToken>
    {
        public Vallavan.Folder.Folded<Vallavan.Syntax.Expression, global::System.Collections.Generic.IEnumerable<CodeToken>> Left;

        public BinaryOperator Operator;

        public Vallavan.Folder.Folded<Vallavan.Syntax.Expression, global::System.Collections.Generic.IEnumerable<CodeToken>> Right;

        public FSharpList<Vallavan.Syntax.Position> Positions;

        /// <summary>
        /// Open in states 1 and 2, while Left's tokens are being read.
        /// </summary>
        [System.Diagnostics.DebuggerBrowsable(System.Diagnostics.DebuggerBrowsableState.Never)]
        public IEnumerator<CodeToken> leftEnum;

        /// <summary>
        /// Close disposes this when State is 6 or 7.
        /// </summary>
        [System.Diagnostics.DebuggerBrowsable(System.Diagnostics.DebuggerBrowsableState.Never)]
        public IEnumerator<CodeToken> rightEnum;

        /// <summary>
        /// 0 before start, 1 or 2 while Left is read, 3, 4 or 5 after a dot, symbol or text
        /// operator token, 8 after the handover to Right, 9 when finished.
        /// </summary>
        [System.Diagnostics.DebuggerBrowsable(System.Diagnostics.DebuggerBrowsableState.Never)]
        public int State;

        [System.Diagnostics.DebuggerBrowsable(System.Diagnostics.DebuggerBrowsableState.Never)]
        public CodeToken current;

        public BinaryOperatorTokenSequence(Vallavan.Folder.Folded<Vallavan.Syntax.Expression, global::System.Collections.Generic.IEnumerable<CodeToken>> left, BinaryOperator op, Vallavan.Folder.Folded<Vallavan.Syntax.Expression, global::System.Collections.Generic.IEnumerable<CodeToken>> right, FSharpList<Vallavan.Syntax.Position> positions, IEnumerator<CodeToken> leftEnum, IEnumerator<CodeToken> rightEnum, int state, CodeToken current)
        {
            this.Left = left;
            this.Operator = op;
            this.Right = right;
            this.Positions = positions;
            this.leftEnum = leftEnum;
            this.rightEnum = rightEnum;
            this.State = state;
            this.current = current;
        }

        /// <summary>
        /// Returns 1 with a token in current, 2 with Right.Result in next to continue with it, or 0
        /// to end.
        /// </summary>
        public override int GenerateNext(ref IEnumerable<CodeToken> next)
        {
            switch (State)
            {
                case 1:
                    break;
                // After the operator token, the rest of the output is Right's tokens, handed over
                // as a tail.
                case 3:
                case 4:
                case 5:
                    State = 8;
                    next = Right.Result;
                    return 2;
                case 6:
                case 7:
                    if (State == 7 && rightEnum.MoveNext())
                    {
                        CodeToken token = rightEnum.Current;
                        State = 7;
                        current = token;
                        return 1;
                    }
                    State = 9;
                    LanguagePrimitives.IntrinsicFunctions.Dispose(rightEnum);
                    rightEnum = null;
                    State = 8;
                    next = Right.Result;
                    return 2;
                case 8:
                    State = 9;
                    current = null;
                    return 0;
                case 9:
                    current = null;
                    return 0;
                case 2:
                // State 0 opens the enumerator over Left.Result; state 2 resumes it. Each left
                // token is returned with State 2.
                default:
                    if (State != 2)
                    {
                        leftEnum = Left.Result.GetEnumerator();
                        State = 1;
                    }
                    if (leftEnum.MoveNext())
                    {
                        CodeToken token = leftEnum.Current;
                        State = 2;
                        current = token;
                        return 1;
                    }
                    break;
            }

            // Left is exhausted. State 9 is set before Dispose, so a Dispose that throws leaves
            // the sequence finished; the operator's kind then decides which token follows.
            State = 9;
            LanguagePrimitives.IntrinsicFunctions.Dispose(leftEnum);
            leftEnum = null;
            switch (Operator)
            {
                // Arithmetic except integer division and modulo, plus comparisons and Range, are
                // colored as symbol operators.
                case BinaryOperator.Plus:
                case BinaryOperator.Minus:
                case BinaryOperator.Multiply:
                case BinaryOperator.Divide:
                case BinaryOperator.Equality:
                case BinaryOperator.Inequality:
                case BinaryOperator.GreaterThan:
                case BinaryOperator.LessThan:
                case BinaryOperator.GreaterThanOrEqual:
                case BinaryOperator.LessThanOrEqual:
                case BinaryOperator.Range:
                    State = 4;
                    current = CodeToken.NewSymbolOperator(Positions[0]);
                    return 1;
                // Integer division, modulo and the logical operators are colored as text
                // operators.
                case BinaryOperator.IntegerDivide:
                case BinaryOperator.Modulo:
                case BinaryOperator.And:
                case BinaryOperator.Or:
                case BinaryOperator.Xor:
                    State = 5;
                    current = CodeToken.NewTextOperator(Positions[0]);
                    return 1;
                // Dot and Lookup share the dot-operator token.
                case BinaryOperator.Dot:
                case BinaryOperator.Lookup:
                    State = 3;
                    current = CodeToken.NewDotOperator(Positions[0]);
                    return 1;
            }

            // Any other BinaryOperator value fails here, after all of Left's tokens have already
            // been yielded.
            throw new global::Microsoft.FSharp.Core.MatchFailureException("C:\\workspace\\repos\\vallavan-prism\\PrismForCAL\\src\\Services\\WorkspaceQuery\\CodeColoring.fs", 582, 38);
        }

        /// <summary>
        /// Disposes whichever child enumerator the state says is open: leftEnum in states 1 and 2,
        /// rightEnum in 6 and 7. Any failure is rethrown after State reaches 9.
        /// </summary>
        public override void Close()
        {
            Exception error = null;
            while (State != 9)
            {
                try
                {
                    switch (State)
                    {
                        case 1:
                        case 2:
                            State = 9;
                            LanguagePrimitives.IntrinsicFunctions.Dispose(leftEnum);
                            break;
                        case 6:
                        case 7:
                            State = 9;
                            LanguagePrimitives.IntrinsicFunctions.Dispose(rightEnum);
                            break;
                    }

                    State = 9;
                    current = null;
                }
                catch (Exception ex)
                {
                    error = ex is RuntimeWrappedException wrapped ? (Exception)wrapped.WrappedException : ex;
                }
            }

            if (error != null)
            {
                throw error;
            }
        }

        /// <summary>
        /// True for the states in which leftEnum or rightEnum may be open.
        /// </summary>
        public override bool CheckClose
        {
            get
            {
                switch (State)
                {
                    case 1:
                    case 2:
                    case 6:
                    case 7:
                        return true;
                    default:
                        return false;
                }
            }
        }

        [global::System.Diagnostics.DebuggerNonUserCode]
        public override CodeToken LastGenerated => current;

        /// <summary>
        /// Fresh instance with both enumerators null at state 0, so Left.Result and Right.Result
        /// are read again on each enumeration.
        /// </summary>
        [global::System.Diagnostics.DebuggerNonUserCode]
        public override IEnumerator<CodeToken> GetFreshEnumerator()
        {
            return new BinaryOperatorTokenSequence(Left, Operator, Right, Positions, null, null, 0, null);
        }
    }

    /// <summary>
    /// Shared stateless callback. Invoke takes the left operand, operator, right operand and
    /// positions in that order and wraps them in a new BinaryOperatorTokenSequence; the first
    /// position is where the operator token is placed.
    /// </summary>
    [Serializable]
    internal sealed class BinaryOperatorFolder : OptimizedClosures.FSharpFunc<NodePath, Vallavan.Folder.Folded<Vallavan.Syntax.Expression, global::System.Collections.Generic.IEnumerable<CodeToken>>, BinaryOperator, Vallavan.Folder.Folded<Vallavan.Syntax.Expression, global::System.Collections.Generic.IEnumerable<CodeToken>>, FSharpList<Vallavan.Syntax.Position>, global::System.Collections.Generic.IEnumerable<CodeToken>>
    {
        internal static readonly BinaryOperatorFolder Instance = new();

        [global::System.Diagnostics.DebuggerNonUserCode]
        internal BinaryOperatorFolder()
        {
        }

        public override IEnumerable<CodeToken> Invoke(NodePath ctx, Vallavan.Folder.Folded<Vallavan.Syntax.Expression, global::System.Collections.Generic.IEnumerable<CodeToken>> left, BinaryOperator op, Vallavan.Folder.Folded<Vallavan.Syntax.Expression, global::System.Collections.Generic.IEnumerable<CodeToken>> right, FSharpList<Vallavan.Syntax.Position> positions)
        {
            return new BinaryOperatorTokenSequence(left, op, right, positions, null, null, 0, null);
        }
    }
}
