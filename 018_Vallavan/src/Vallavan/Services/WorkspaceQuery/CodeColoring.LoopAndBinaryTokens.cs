/*
 * Produces coloring tokens for loop statements and two-expression statements as lazy F# sequence
 * state machines built on GeneratedSequenceBase. Folder closures (ForFolder, ForDirectionFolder
 * with ForLoopPartialFactory, BinaryTokenFactory) receive the already folded child results and a
 * list of source positions. Each returns a new sequence object that captures them. When
 * enumerated, a sequence interleaves keyword or operator tokens, placed at successive entries of
 * the position list, with each child expression's tokens, then hands over to the folded body
 * statement's tokens. Each sequence keeps a state number, the open child enumerator and the last
 * token: GenerateNext advances it, Close disposes any child enumerator still open, and
 * GetFreshEnumerator restarts from state zero.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Diagnostics;
using System.Runtime.CompilerServices;
using System.Runtime.InteropServices;
using Microsoft.FSharp.Core;
using Microsoft.FSharp.Core.CompilerServices;
using Microsoft.FSharp.Collections;
using Microsoft.FSharp.Reflection;
using Vallavan;
using Vallavan.Syntax;
using Vallavan.Semantics;


namespace Vallavan.Services.WorkspaceQuery;

public static partial class CodeColoring
{
    internal sealed partial class StatementKeywordExpressionTokens : GeneratedSequenceBase<CodeToken>
    {
        /// <summary>
        /// Disposes the child enumerator if one is open (state 2 or 3) and moves to terminal state
        /// 6. The state is set to 6 before Dispose runs, so if Dispose throws, the exception is
        /// caught and the loop still ends after one pass. The exception is then rethrown once the
        /// loop has finished.
        /// </summary>
        public override void Close()
        {
            Exception ex = null;
            while (State != 6)
            {
                try
                {
                    switch (State)
                    {
                        case 2:
                        case 3:
                            State = 6;
                            LanguagePrimitives.IntrinsicFunctions.Dispose(@enum);
                            break;
                    }
                    State = 6;
                    current = null;
                }
                catch (Exception value)
                {
                    ex = value;
                }
            }
            if (ex != null)
            {
                throw ex;
            }
        }

        /// <summary>
        /// True only while a child enumerator is held (states 2 and 3), so the base class knows
        /// Close has something to dispose.
        /// </summary>
        public override bool CheckClose
        {
            get
            {
                return State == 2 || State == 3;
            }
        }

        /// <summary>
        /// The token stored by the last GenerateNext step that returned 1; it is cleared to null
        /// when the sequence ends normally or is closed.
        /// </summary>
        [DebuggerNonUserCode]
        public override CodeToken LastGenerated
        {
            get
            {
                return current;
            }
        }

        /// <summary>
        /// Each GetEnumerator call gets a new instance that shares the same captured inputs but has
        /// no child enumerator and starts at state 0. Enumerating twice therefore replays the
        /// tokens from the start instead of resuming a spent state.
        /// </summary>
        [DebuggerNonUserCode]
        public override IEnumerator<CodeToken> GetFreshEnumerator()
        {
            return new StatementKeywordExpressionTokens(StatementTokens, ExpressionTokens, Positions, null, 0, null);
        }
    }

    /// <summary>
    /// Folder callback taking four arguments (path, folded statement, folded expression, positions)
    /// that wraps the statement, expression and positions in a StatementKeywordExpressionTokens
    /// sequence; nothing is enumerated until that sequence is.
    /// </summary>
    [Serializable]
    internal sealed class ForFolder : OptimizedClosures.FSharpFunc<SemanticAnalysis.NodePath, Folder.Folded<Statement, IEnumerable<CodeToken>>, Folder.Folded<Expression, IEnumerable<CodeToken>>, FSharpList<Position>, IEnumerable<CodeToken>>
    {
        [DebuggerNonUserCode]
        internal ForFolder()
        {
        }

        public override IEnumerable<CodeToken> Invoke(SemanticAnalysis.NodePath path, Folder.Folded<Statement, IEnumerable<CodeToken>> s, Folder.Folded<Expression, IEnumerable<CodeToken>> e, FSharpList<Position> p)
        {
            return new StatementKeywordExpressionTokens(s, e, p, null, 0, null);
        }

        /// <summary>
        /// One shared instance serves every call, since the closure captures no state.
        /// </summary>
        internal static readonly ForFolder Instance = new ForFolder();
    }

    /// <summary>
    /// Lazy token sequence for a for loop. It yields a keyword at Positions[0], the loop variable's
    /// tokens, an assign operator at Positions[1], the initial value's tokens, a keyword at
    /// Positions[2], the limit's tokens, a keyword at Positions[3], then the body's tokens. For
    /// example, with a one-token variable v, initial tokens a b and an empty limit, it yields
    /// keyword, v, assign, a, b, keyword, keyword, then the body. Positions needs at least four
    /// entries, or indexing throws when that step is reached.
    /// </summary>
    [CompilationMapping(SourceConstructFlags.Closure)]
    [Serializable]
    [StructLayout(LayoutKind.Auto, CharSet = CharSet.Auto)]
    internal sealed class ForLoopTokenSequence : GeneratedSequenceBase<CodeToken>
    {
        /// <summary>
        /// The three folded expressions, the body and the position list are captured once and
        /// shared by every fresh enumerator.
        /// </summary>
        public Folder.Folded<Expression, IEnumerable<CodeToken>> LoopVariable;

        public Folder.Folded<Expression, IEnumerable<CodeToken>> InitialValue;

        public Folder.Folded<Expression, IEnumerable<CodeToken>> LimitValue;

        public Folder.Folded<Statement, IEnumerable<CodeToken>> Body3;

        public FSharpList<Position> Positions;

        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        public IEnumerator<CodeToken> @enum;

        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        public IEnumerator<CodeToken> enum0;

        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        public IEnumerator<CodeToken> enum1;

        /// <summary>
        /// State 0 is the start. States 1, 4 and 7 open the next child; 3, 6 and 9 pull from it; 2,
        /// 5 and 8 dispose it and emit the following token. State 10 hands over the body, 11 ends
        /// after the body, and 12 is finished.
        /// </summary>
        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        public int StateIndex;

        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        public CodeToken current;

        /// <summary>
        /// Stores every argument as given. The folders pass null enumerators, state 0 and a null
        /// token, so enumeration begins at the opening keyword.
        /// </summary>
        public ForLoopTokenSequence(Folder.Folded<Expression, IEnumerable<CodeToken>> loopVariable, Folder.Folded<Expression, IEnumerable<CodeToken>> initialValue, Folder.Folded<Expression, IEnumerable<CodeToken>> limitValue, Folder.Folded<Statement, IEnumerable<CodeToken>> body, FSharpList<Position> positions, IEnumerator<CodeToken> @enum, IEnumerator<CodeToken> enum0, IEnumerator<CodeToken> enum1, int stateIndex, CodeToken current)
        {
            LoopVariable = loopVariable;
            InitialValue = initialValue;
            LimitValue = limitValue;
            Body3 = body;
            Positions = positions;
            this.@enum = @enum;
            this.enum0 = enum0;
            this.enum1 = enum1;
            StateIndex = stateIndex;
            this.current = current;
        }

        /// <summary>
        /// Each call resumes at StateIndex and returns 1 with a token in current, 2 with the body
        /// sequence in next, or 0 when done. A child that yields nothing leaves the switch through
        /// break, and the while loop re-enters at that child's dispose state. An empty child
        /// therefore adds no extra call.
        /// </summary>
        public override int GenerateNext(ref IEnumerable<CodeToken> next)
        {
            while (true)
            {
                switch (StateIndex)
                {
                    case 1:
                        // The child's token sequence is read through Result only when enumeration
                        // reaches this point, not when the sequence object is built.
                        @enum = LoopVariable.Result.GetEnumerator();
                        StateIndex = 2;
                        if (@enum.MoveNext())
                        {
                            StateIndex = 3;
                            current = @enum.Current;
                            return 1;
                        }
                        break;
                    case 2:
                        // Setting the terminal state before Dispose means that if Dispose throws,
                        // the sequence counts as finished and Close will not dispose the same
                        // enumerator again.
                        StateIndex = 12;
                        LanguagePrimitives.IntrinsicFunctions.Dispose(@enum);
                        @enum = null;
                        StateIndex = 4;
                        // Positions is an F# list, so each index walks from the head; entry 1
                        // places the assign operator between the loop variable and the initial
                        // value.
                        current = CodeToken.NewAssignOperator(Positions[1]);
                        return 1;
                    case 3:
                        if (@enum.MoveNext())
                        {
                            current = @enum.Current;
                            return 1;
                        }
                        // Exhausted: on the next loop pass, state 2 disposes the enumerator and
                        // emits the assign operator.
                        StateIndex = 2;
                        break;
                    case 4:
                        enum0 = InitialValue.Result.GetEnumerator();
                        StateIndex = 5;
                        if (enum0.MoveNext())
                        {
                            StateIndex = 6;
                            current = enum0.Current;
                            return 1;
                        }
                        break;
                    case 5:
                        StateIndex = 12;
                        LanguagePrimitives.IntrinsicFunctions.Dispose(enum0);
                        enum0 = null;
                        StateIndex = 7;
                        // Entry 2 places the keyword between the initial value's tokens and the
                        // limit's tokens.
                        current = CodeToken.NewKeyword(Positions[2]);
                        return 1;
                    case 6:
                        if (enum0.MoveNext())
                        {
                            current = enum0.Current;
                            return 1;
                        }
                        StateIndex = 5;
                        break;
                    case 7:
                        enum1 = LimitValue.Result.GetEnumerator();
                        StateIndex = 8;
                        if (enum1.MoveNext())
                        {
                            StateIndex = 9;
                            current = enum1.Current;
                            return 1;
                        }
                        // An empty limit reaches state 8 on the next pass, which emits the keyword
                        // at Positions[3] straight after the one at Positions[2].
                        break;
                    case 8:
                        StateIndex = 12;
                        LanguagePrimitives.IntrinsicFunctions.Dispose(enum1);
                        enum1 = null;
                        StateIndex = 10;
                        current = CodeToken.NewKeyword(Positions[3]);
                        return 1;
                    case 9:
                        if (enum1.MoveNext())
                        {
                            current = enum1.Current;
                            return 1;
                        }
                        StateIndex = 8;
                        break;
                    case 10:
                        StateIndex = 11;
                        // Returning 2 passes the body sequence back to GeneratedSequenceBase,
                        // which continues with its tokens as the tail of this sequence rather than
                        // this class relaying them one by one.
                        next = Body3.Result;
                        return 2;
                    // If GenerateNext is called again after the hand-over, the sequence ends here.
                    case 11:
                        StateIndex = 12;
                        current = null;
                        return 0;
                    case 12:
                        current = null;
                        return 0;
                    // State 0, set by the constructor and by GetFreshEnumerator, emits the opening
                    // keyword at Positions[0] before any child is touched.
                    default:
                        StateIndex = 1;
                        current = CodeToken.NewKeyword(Positions[0]);
                        return 1;
                }
            }
        }

        /// <summary>
        /// Disposes whichever child enumerator the current state holds (states 2–3, 5–6 or 8–9) and
        /// moves to terminal state 12. Each child is disposed before the next one is opened, so at
        /// most one is ever open and a single pass suffices. An exception from Dispose is kept and
        /// rethrown after the loop.
        /// </summary>
        public override void Close()
        {
            Exception ex = null;
            while (StateIndex != 12)
            {
                try
                {
                    switch (StateIndex)
                    {
                        case 2:
                        case 3:
                            StateIndex = 12;
                            LanguagePrimitives.IntrinsicFunctions.Dispose(@enum);
                            break;
                        case 5:
                        case 6:
                            StateIndex = 12;
                            LanguagePrimitives.IntrinsicFunctions.Dispose(enum0);
                            break;
                        case 8:
                        case 9:
                            StateIndex = 12;
                            LanguagePrimitives.IntrinsicFunctions.Dispose(enum1);
                            break;
                    }
                    StateIndex = 12;
                    current = null;
                }
                catch (Exception value)
                {
                    ex = value;
                }
            }
            if (ex != null)
            {
                throw ex;
            }
        }

        /// <summary>
        /// Lists exactly the states that hold a child enumerator. States 2, 5 and 8 still count
        /// because their exhausted enumerator has not been disposed yet.
        /// </summary>
        public override bool CheckClose
        {
            get
            {
                switch (StateIndex)
                {
                    case 2:
                    case 3:
                    case 5:
                    case 6:
                    case 8:
                    case 9:
                        return true;
                    default:
                        return false;
                }
            }
        }

        [DebuggerNonUserCode]
        public override CodeToken LastGenerated
        {
            get
            {
                return current;
            }
        }

        /// <summary>
        /// Restarts from state 0 with no open enumerators, sharing the captured children, body and
        /// positions.
        /// </summary>
        [DebuggerNonUserCode]
        public override IEnumerator<CodeToken> GetFreshEnumerator()
        {
            return new ForLoopTokenSequence(LoopVariable, InitialValue, LimitValue, Body3, Positions, null, null, null, 0, null);
        }
    }

    /// <summary>
    /// Curried folder for a for loop. Its first call takes the path, loop variable, initial value,
    /// direction and limit and returns a ForLoopPartialFactory; that factory then takes the body
    /// and positions and builds the token sequence.
    /// </summary>
    [Serializable]
    internal sealed class ForDirectionFolder : OptimizedClosures.FSharpFunc<SemanticAnalysis.NodePath, Folder.Folded<Expression, IEnumerable<CodeToken>>, Folder.Folded<Expression, IEnumerable<CodeToken>>, ForDirection, Folder.Folded<Expression, IEnumerable<CodeToken>>, FSharpFunc<Folder.Folded<Statement, IEnumerable<CodeToken>>, FSharpFunc<FSharpList<Position>, IEnumerable<CodeToken>>>>
    {
        [DebuggerNonUserCode]
        internal ForDirectionFolder()
        {
        }

        [DebuggerNonUserCode]
        public override FSharpFunc<Folder.Folded<Statement, IEnumerable<CodeToken>>, FSharpFunc<FSharpList<Position>, IEnumerable<CodeToken>>> Invoke(SemanticAnalysis.NodePath path, Folder.Folded<Expression, IEnumerable<CodeToken>> loopVariable, Folder.Folded<Expression, IEnumerable<CodeToken>> initialValue, ForDirection direction, Folder.Folded<Expression, IEnumerable<CodeToken>> limitValue)
        {
            return new ForLoopPartialFactory(this, path, loopVariable, initialValue, direction, limitValue);
        }

        internal static readonly ForDirectionFolder Instance = new ForDirectionFolder();
    }

    /// <summary>
    /// Holds the five arguments given to ForDirectionFolder until the body and positions arrive.
    /// </summary>
    [Serializable]
    internal sealed class ForLoopPartialFactory : OptimizedClosures.FSharpFunc<Folder.Folded<Statement, IEnumerable<CodeToken>>, FSharpList<Position>, IEnumerable<CodeToken>>
    {
        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        public ForDirectionFolder Factory;

        public SemanticAnalysis.NodePath Path;

        public Folder.Folded<Expression, IEnumerable<CodeToken>> LoopVariable;

        public Folder.Folded<Expression, IEnumerable<CodeToken>> InitialValue;

        public ForDirection Direction;

        public Folder.Folded<Expression, IEnumerable<CodeToken>> LimitValue;

        [DebuggerNonUserCode]
        internal ForLoopPartialFactory(ForDirectionFolder factory, SemanticAnalysis.NodePath path, Folder.Folded<Expression, IEnumerable<CodeToken>> loopVariable, Folder.Folded<Expression, IEnumerable<CodeToken>> initialValue, ForDirection direction, Folder.Folded<Expression, IEnumerable<CodeToken>> limitValue)
        {
            Factory = factory;
            Path = path;
            LoopVariable = loopVariable;
            InitialValue = initialValue;
            Direction = direction;
            LimitValue = limitValue;
        }

        /// <summary>
        /// Builds a new ForLoopTokenSequence from the stored loop variable, initial value and limit
        /// plus body s and positions p, so every call yields an independent sequence.
        /// </summary>
        public override IEnumerable<CodeToken> Invoke(Folder.Folded<Statement, IEnumerable<CodeToken>> s, FSharpList<Position> p)
        {
            return new ForLoopTokenSequence(LoopVariable, InitialValue, LimitValue, s, p, null, null, null, 0, null);
        }
    }

    /// <summary>
    /// Lazy token sequence for a statement with two expressions and a body. It yields a keyword at
    /// Positions[0], the first expression's tokens, a keyword at Positions[1], the second
    /// expression's tokens, a keyword at Positions[2], then the body. With first tokens x and
    /// second tokens y z it yields keyword, x, keyword, y, z, keyword, then the body. Positions
    /// needs at least three entries.
    /// </summary>
    [CompilationMapping(SourceConstructFlags.Closure)]
    [Serializable]
    [StructLayout(LayoutKind.Auto, CharSet = CharSet.Auto)]
    internal sealed class BinaryTokenSequence : GeneratedSequenceBase<CodeToken>
    {
        public Folder.Folded<Expression, IEnumerable<CodeToken>> FirstExpression;

        public Folder.Folded<Expression, IEnumerable<CodeToken>> SecondExpression;

        public Folder.Folded<Statement, IEnumerable<CodeToken>> Body4;

        public FSharpList<Position> Positions;

        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        public IEnumerator<CodeToken> @enum;

        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        public IEnumerator<CodeToken> enum0;

        /// <summary>
        /// State 0 is the start. States 1 and 4 open a child, 3 and 6 pull from it, and 2 and 5
        /// dispose it and emit the next keyword. State 7 hands over the body, 8 ends after it, and
        /// 9 is finished.
        /// </summary>
        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        public int StateIndex;

        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        public CodeToken current;

        public BinaryTokenSequence(Folder.Folded<Expression, IEnumerable<CodeToken>> firstExpression, Folder.Folded<Expression, IEnumerable<CodeToken>> secondExpression, Folder.Folded<Statement, IEnumerable<CodeToken>> body, FSharpList<Position> positions, IEnumerator<CodeToken> @enum, IEnumerator<CodeToken> enum0, int stateIndex, CodeToken current)
        {
            FirstExpression = firstExpression;
            SecondExpression = secondExpression;
            Body4 = body;
            Positions = positions;
            this.@enum = @enum;
            this.enum0 = enum0;
            StateIndex = stateIndex;
            this.current = current;
        }

        /// <summary>
        /// Follows the same protocol as ForLoopTokenSequence.GenerateNext with two children:
        /// returns 1 with a token in current, 2 with the body in next, and 0 at the end. Empty
        /// children fall through to their dispose state within the same call.
        /// </summary>
        public override int GenerateNext(ref IEnumerable<CodeToken> next)
        {
            while (true)
            {
                switch (StateIndex)
                {
                    case 1:
                        @enum = FirstExpression.Result.GetEnumerator();
                        StateIndex = 2;
                        if (@enum.MoveNext())
                        {
                            StateIndex = 3;
                            current = @enum.Current;
                            return 1;
                        }
                        break;
                    case 2:
                        // The terminal state is set first, so a throwing Dispose leaves nothing
                        // for Close to dispose again.
                        StateIndex = 9;
                        LanguagePrimitives.IntrinsicFunctions.Dispose(@enum);
                        @enum = null;
                        StateIndex = 4;
                        current = CodeToken.NewKeyword(Positions[1]);
                        return 1;
                    case 3:
                        if (@enum.MoveNext())
                        {
                            current = @enum.Current;
                            return 1;
                        }
                        StateIndex = 2;
                        break;
                    case 4:
                        enum0 = SecondExpression.Result.GetEnumerator();
                        StateIndex = 5;
                        if (enum0.MoveNext())
                        {
                            StateIndex = 6;
                            current = enum0.Current;
                            return 1;
                        }
                        break;
                    case 5:
                        StateIndex = 9;
                        LanguagePrimitives.IntrinsicFunctions.Dispose(enum0);
                        enum0 = null;
                        StateIndex = 7;
                        // Entry 2 places the keyword that separates the second expression's tokens
                        // from the body's tokens.
                        current = CodeToken.NewKeyword(Positions[2]);
                        return 1;
                    case 6:
                        if (enum0.MoveNext())
                        {
                            current = enum0.Current;
                            return 1;
                        }
                        StateIndex = 5;
                        break;
                    case 7:
                        StateIndex = 8;
                        // The body's tokens are not relayed here: returning 2 lets the base class
                        // continue with Body4.Result as the tail.
                        next = Body4.Result;
                        return 2;
                    case 8:
                        StateIndex = 9;
                        current = null;
                        return 0;
                    case 9:
                        current = null;
                        return 0;
                    default:
                        StateIndex = 1;
                        current = CodeToken.NewKeyword(Positions[0]);
                        return 1;
                }
            }
        }

        /// <summary>
        /// Disposes the open child enumerator, if any, and moves to terminal state 9. An exception
        /// from Dispose is held and rethrown once the loop ends.
        /// </summary>
        public override void Close()
        {
            Exception ex = null;
            while (StateIndex != 9)
            {
                try
                {
                    switch (StateIndex)
                    {
                        case 2:
                        case 3:
                            StateIndex = 9;
                            LanguagePrimitives.IntrinsicFunctions.Dispose(@enum);
                            break;
                        case 5:
                        case 6:
                            StateIndex = 9;
                            LanguagePrimitives.IntrinsicFunctions.Dispose(enum0);
                            break;
                    }
                    StateIndex = 9;
                    current = null;
                }
                catch (Exception value)
                {
                    ex = value;
                }
            }
            if (ex != null)
            {
                throw ex;
            }
        }

        /// <summary>
        /// True only in states 2, 3, 5 and 6, where a child enumerator has been obtained but not
        /// yet disposed.
        /// </summary>
        public override bool CheckClose
        {
            get
            {
                switch (StateIndex)
                {
                    case 2:
                    case 3:
                    case 5:
                    case 6:
                        return true;
                    default:
                        return false;
                }
            }
        }

        [DebuggerNonUserCode]
        public override CodeToken LastGenerated
        {
            get
            {
                return current;
            }
        }

        /// <summary>
        /// Each enumeration starts at state 0 with no child enumerators, reusing the captured
        /// expressions, body and positions.
        /// </summary>
        [DebuggerNonUserCode]
        public override IEnumerator<CodeToken> GetFreshEnumerator()
        {
            return new BinaryTokenSequence(FirstExpression, SecondExpression, Body4, Positions, null, null, 0, null);
        }
    }

    /// <summary>
    /// Folder taking five arguments (path, two folded expressions, folded statement, positions)
    /// that builds a BinaryTokenSequence. Instance is shared because the closure captures no state.
    /// </summary>
    [Serializable]
    internal sealed class BinaryTokenFactory : OptimizedClosures.FSharpFunc<SemanticAnalysis.NodePath, Folder.Folded<Expression, IEnumerable<CodeToken>>, Folder.Folded<Expression, IEnumerable<CodeToken>>, Folder.Folded<Statement, IEnumerable<CodeToken>>, FSharpList<Position>, IEnumerable<CodeToken>>
    {
        [DebuggerNonUserCode]
        internal BinaryTokenFactory()
        {
        }

        public override IEnumerable<CodeToken> Invoke(SemanticAnalysis.NodePath path, Folder.Folded<Expression, IEnumerable<CodeToken>> e1, Folder.Folded<Expression, IEnumerable<CodeToken>> e2, Folder.Folded<Statement, IEnumerable<CodeToken>> s, FSharpList<Position> p)
        {
            return new BinaryTokenSequence(e1, e2, s, p, null, null, 0, null);
        }

        internal static readonly BinaryTokenFactory Instance = new BinaryTokenFactory();
    }

    [CompilationMapping(SourceConstructFlags.Closure)]
    [Serializable]
    [StructLayout(LayoutKind.Auto, CharSet = CharSet.Auto)]
    internal sealed partial class ExpressionTokenSequence : GeneratedSequenceBase<CodeToken>
    {
        /// <summary>
        /// The captured folded child expression; its tokens are available through Result.
        /// </summary>
        public Folder.Folded<Expression, IEnumerable<CodeToken>> Expression;

        public Folder.Folded<Statement, IEnumerable<CodeToken>> Body5;

        public FSharpList<Position> Positions;

        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        public IEnumerator<CodeToken> @enum;

        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        public int State;

        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        public CodeToken current;

        /// <summary>
        /// Stores every argument as given; the enumerator, state and token arguments fix where the
        /// state machine starts.
        /// </summary>
        public ExpressionTokenSequence(Folder.Folded<Expression, IEnumerable<CodeToken>> expression, Folder.Folded<Statement, IEnumerable<CodeToken>> body, FSharpList<Position> positions, IEnumerator<CodeToken> @enum, int state, CodeToken current)
        {
            Expression = expression;
            Body5 = body;
            Positions = positions;
            this.@enum = @enum;
            State = state;
            this.current = current;
        }
    }
}
