/*
 * Builds lazy token sequences for syntax colouring of several statement shapes. Each sequence
 * interleaves keyword or colon tokens, made from a list of positions, with the folded token
 * sequences of child expressions, statements and case clauses. The small function classes are fold
 * callbacks: each ignores its NodePath argument and wraps its inputs in a new state-machine
 * sequence, so no child Result is read until enumeration reaches it. Each sequence class moves a
 * State field through GenerateNext, yielding one token per call, handing a whole child sequence
 * back through next, or ending. Close and CheckClose let an enumeration that stops early dispose
 * whichever child enumerator is still open.
 */
namespace Vallavan.Services.WorkspaceQuery;

public static partial class CodeColoring
{
    internal sealed partial class SelectCaseTokenSequence : global::Microsoft.FSharp.Core.CompilerServices.GeneratedSequenceBase<global::Vallavan.Services.WorkspaceQuery.CodeColoring.CodeToken>
    {
        /// <summary>
        /// Produces, in order: a keyword at Positions[0], the expression tokens, a keyword at
        /// Positions[1], all case-clause tokens, all case-else tokens, and a keyword at
        /// Positions[2]. A return of 1 means current holds the next token, and 0 means the sequence
        /// has ended. Example: expression tokens a b, case tokens c and no case-else tokens give
        /// keyword, a, b, keyword, c, keyword. The calls are entered in states 0, 1, 3, 3, 4, 6 and
        /// 9, and the sequence finishes in state 10.
        /// </summary>
        public override int GenerateNext(ref global::System.Collections.Generic.IEnumerable<global::Vallavan.Services.WorkspaceQuery.CodeColoring.CodeToken> next)
        {
            // States 3, 6 and 8 mean a child enumerator has just yielded and should be advanced
            // again. States 2, 5 and 7 resume by ending the current child sequence.
            switch (State)
            {
                case 1:
                    // The expression's Result is read here, on the first call after the opening
                    // keyword, not when the sequence is built. A sequence that is never enumerated
                    // never touches its children.
                    @enum = ExpressionTokens.Result.GetEnumerator();
                    State = 2;
                    return NextExpressionToken();
                case 2:
                    return EndExpressionTokens();
                case 3:
                    return NextExpressionToken();
                case 4:
                    // Case-clause tokens follow the second keyword directly. If the case sequence
                    // yields nothing, NextCaseToken falls through to EndCaseTokens within the same
                    // call.
                    enum0 = CaseClause.Result.GetEnumerator();
                    State = 5;
                    return NextCaseToken();
                case 5:
                    return EndCaseTokens();
                case 6:
                    return NextCaseToken();
                case 7:
                    return EndCaseElseTokens();
                case 8:
                    return NextCaseElseToken();
                case 9:
                    // Moves to the terminal state 10 and returns 0, ending the sequence after the
                    // closing keyword. Clearing current means LastGenerated no longer reports the
                    // last token.
                    State = 10;
                    current = null;
                    return 0;
                // State 10 is terminal: every further call returns 0 without touching any child.
                case 10:
                    current = null;
                    return 0;
                default:
                    // State 0, which GetFreshEnumerator and CaseFolder pass in, starts with the
                    // opening keyword. Positions must have at least three entries, because indexes
                    // 0, 1 and 2 are all read before the end.
                    State = 1;
                    current = global::Vallavan.Services.WorkspaceQuery.CodeColoring.CodeToken.NewKeyword(Positions[0]);
                    return 1;
            }
        }

        /// <summary>
        /// Advances the expression enumerator. On a token it parks in state 3, so the next call
        /// resumes here. When the enumerator is exhausted, the second keyword is produced in the
        /// same call, so an empty expression costs no extra call.
        /// </summary>
        private int NextExpressionToken()
        {
            if (@enum.MoveNext())
            {
                current = @enum.Current;
                State = 3;
                return 1;
            }
            return EndExpressionTokens();
        }

        private int EndExpressionTokens()
        {
            // State is set to the terminal 10 before Dispose. If Dispose throws, Close then finds
            // nothing left to dispose and does not touch this enumerator again. The state advances
            // to 4 only after Dispose returns.
            State = 10;
            global::Microsoft.FSharp.Core.LanguagePrimitives.IntrinsicFunctions.Dispose<global::System.Collections.Generic.IEnumerator<global::Vallavan.Services.WorkspaceQuery.CodeColoring.CodeToken>>(@enum);
            @enum = null;
            State = 4;
            // The second keyword is yielded right after the last expression token. State 4 makes
            // the next call open the case-clause enumerator.
            current = global::Vallavan.Services.WorkspaceQuery.CodeColoring.CodeToken.NewKeyword(Positions[1]);
            return 1;
        }

        /// <summary>
        /// Works like NextExpressionToken, but for the case-clause tokens, parking in state 6
        /// between tokens.
        /// </summary>
        private int NextCaseToken()
        {
            if (enum0.MoveNext())
            {
                current = enum0.Current;
                State = 6;
                return 1;
            }
            return EndCaseTokens();
        }

        private int EndCaseTokens()
        {
            // Uses the same order as EndExpressionTokens: the state is terminal during Dispose,
            // and then the case-else enumerator is opened at once. No keyword separates the case
            // tokens from the case-else tokens.
            State = 10;
            global::Microsoft.FSharp.Core.LanguagePrimitives.IntrinsicFunctions.Dispose<global::System.Collections.Generic.IEnumerator<global::Vallavan.Services.WorkspaceQuery.CodeColoring.CodeToken>>(enum0);
            enum0 = null;
            enum1 = CaseElseClause.Result.GetEnumerator();
            State = 7;
            // State 7 is in place before the first MoveNext on enum1, so Close treats enum1 as
            // open from this point on.
            return NextCaseElseToken();
        }

        /// <summary>
        /// Advances the case-else enumerator, parking in state 8 between tokens. When it runs out,
        /// the closing keyword is yielded in the same call.
        /// </summary>
        private int NextCaseElseToken()
        {
            if (enum1.MoveNext())
            {
                current = enum1.Current;
                State = 8;
                return 1;
            }
            return EndCaseElseTokens();
        }

        private int EndCaseElseTokens()
        {
            // Disposes the case-else enumerator while in the terminal state. Then it sets state 9,
            // so the call after the closing keyword at Positions[2] ends the sequence.
            State = 10;
            global::Microsoft.FSharp.Core.LanguagePrimitives.IntrinsicFunctions.Dispose<global::System.Collections.Generic.IEnumerator<global::Vallavan.Services.WorkspaceQuery.CodeColoring.CodeToken>>(enum1);
            enum1 = null;
            State = 9;
            current = global::Vallavan.Services.WorkspaceQuery.CodeColoring.CodeToken.NewKeyword(Positions[2]);
            return 1;
        }

        /// <summary>
        /// Runs when enumeration stops before the end. It disposes whichever child enumerator the
        /// current state marks as open, then settles in state 10. An exception from Dispose is
        /// caught and held, and it is rethrown once the loop ends.
        /// </summary>
        public override void Close()
        {
            global::System.Exception error = null;
            // The loop stops after one pass in every case, because State becomes 10 before any
            // Dispose call and is set to 10 again after the switch. States 0, 1, 4 and 9 hold no
            // open enumerator, so the switch does nothing for them.
            while (State != 10)
            {
                try
                {
                    switch (State)
                    {
                        case 7:
                        case 8:
                            State = 10;
                            global::Microsoft.FSharp.Core.LanguagePrimitives.IntrinsicFunctions.Dispose<global::System.Collections.Generic.IEnumerator<global::Vallavan.Services.WorkspaceQuery.CodeColoring.CodeToken>>(enum1);
                            break;
                        case 5:
                        case 6:
                            State = 10;
                            global::Microsoft.FSharp.Core.LanguagePrimitives.IntrinsicFunctions.Dispose<global::System.Collections.Generic.IEnumerator<global::Vallavan.Services.WorkspaceQuery.CodeColoring.CodeToken>>(enum0);
                            break;
                        case 2:
                        case 3:
                            State = 10;
                            global::Microsoft.FSharp.Core.LanguagePrimitives.IntrinsicFunctions.Dispose<global::System.Collections.Generic.IEnumerator<global::Vallavan.Services.WorkspaceQuery.CodeColoring.CodeToken>>(@enum);
                            break;
                    }
                    State = 10;
                    current = null;
                }
                catch (global::System.Exception ex)
                {
                    error = ex;
                }
            }

            // The held exception is rethrown only after State is 10, so the sequence counts as
            // finished even when Dispose failed.
            if (error != null)
            {
                throw error;
            }
        }

        /// <summary>
        /// True exactly in the states where a child enumerator is open: 2 and 3 for the expression,
        /// 5 and 6 for the case clauses, and 7 and 8 for the case-else clause. This tells the base
        /// class whether Close has work to do when enumeration is abandoned.
        /// </summary>
        public override bool CheckClose
        {
            get
            {
                switch (State)
                {
                    case 2:
                    case 3:
                    case 5:
                    case 6:
                    case 7:
                    case 8:
                        return true;
                    default:
                        return false;
                }
            }
        }

        /// <summary>
        /// Returns the token from the last GenerateNext call that returned 1. It is null before the
        /// first call, because every constructor call here passes null, and null again after the
        /// end.
        /// </summary>
        [global::System.Diagnostics.DebuggerNonUserCode()]
        public override global::Vallavan.Services.WorkspaceQuery.CodeColoring.CodeToken LastGenerated
        {
            get
            {
                return current;
            }
        }

        /// <summary>
        /// Builds a new instance with the same child results and positions, but in state 0 with no
        /// enumerators. A second enumeration of the same sequence therefore starts from the opening
        /// keyword with its own state.
        /// </summary>
        [global::System.Diagnostics.DebuggerNonUserCode()]
        public override global::System.Collections.Generic.IEnumerator<global::Vallavan.Services.WorkspaceQuery.CodeColoring.CodeToken> GetFreshEnumerator()
        {
            return new global::Vallavan.Services.WorkspaceQuery.CodeColoring.SelectCaseTokenSequence(ExpressionTokens, CaseClause, CaseElseClause, Positions, null, null, null, 0, null);
        }
    }

    /// <summary>
    /// Fold callback for a select-case node. It discards the NodePath and returns a
    /// SelectCaseTokenSequence over the expression, case, case-else and position arguments. Because
    /// it has no fields, one shared Instance serves every call.
    /// </summary>
    [global::System.Serializable]
    internal sealed class CaseFolder : global::Microsoft.FSharp.Core.OptimizedClosures.FSharpFunc<global::Vallavan.Semantics.SemanticAnalysis.NodePath, global::Vallavan.Folder.Folded<global::Vallavan.Syntax.Expression, global::System.Collections.Generic.IEnumerable<global::Vallavan.Services.WorkspaceQuery.CodeColoring.CodeToken>>, global::Vallavan.Folder.Folded<global::Vallavan.Syntax.Case, global::System.Collections.Generic.IEnumerable<global::Vallavan.Services.WorkspaceQuery.CodeColoring.CodeToken>>, global::Vallavan.Folder.Folded<global::Vallavan.Syntax.CaseElse, global::System.Collections.Generic.IEnumerable<global::Vallavan.Services.WorkspaceQuery.CodeColoring.CodeToken>>, global::Microsoft.FSharp.Collections.FSharpList<global::Vallavan.Syntax.Position>, global::System.Collections.Generic.IEnumerable<global::Vallavan.Services.WorkspaceQuery.CodeColoring.CodeToken>>
    {
        [global::System.Diagnostics.DebuggerNonUserCode()]
        internal CaseFolder()
        {
        }

        /// <summary>
        /// Only builds the sequence. No child Result is read and no position is indexed until it is
        /// enumerated, so a position list shorter than three entries fails at enumeration time, not
        /// here.
        /// </summary>
        public override global::System.Collections.Generic.IEnumerable<global::Vallavan.Services.WorkspaceQuery.CodeColoring.CodeToken> Invoke(global::Vallavan.Semantics.SemanticAnalysis.NodePath _arg7, global::Vallavan.Folder.Folded<global::Vallavan.Syntax.Expression, global::System.Collections.Generic.IEnumerable<global::Vallavan.Services.WorkspaceQuery.CodeColoring.CodeToken>> e, global::Vallavan.Folder.Folded<global::Vallavan.Syntax.Case, global::System.Collections.Generic.IEnumerable<global::Vallavan.Services.WorkspaceQuery.CodeColoring.CodeToken>> c, global::Vallavan.Folder.Folded<global::Vallavan.Syntax.CaseElse, global::System.Collections.Generic.IEnumerable<global::Vallavan.Services.WorkspaceQuery.CodeColoring.CodeToken>> ce, global::Microsoft.FSharp.Collections.FSharpList<global::Vallavan.Syntax.Position> p)
        {
            return new global::Vallavan.Services.WorkspaceQuery.CodeColoring.SelectCaseTokenSequence(e, c, ce, p, null, null, null, 0, null);
        }

        internal static readonly global::Vallavan.Services.WorkspaceQuery.CodeColoring.CaseFolder Instance = new global::Vallavan.Services.WorkspaceQuery.CodeColoring.CaseFolder();
    }

    /// <summary>
    /// Fold callback that joins two folded case clauses into one token sequence: c1's tokens first,
    /// then c2's, with nothing inserted between them. The path and position arguments are ignored.
    /// </summary>
    [global::System.Serializable]
    internal sealed class CaseAppender : global::Microsoft.FSharp.Core.OptimizedClosures.FSharpFunc<global::Vallavan.Semantics.SemanticAnalysis.NodePath, global::Vallavan.Folder.Folded<global::Vallavan.Syntax.Case, global::System.Collections.Generic.IEnumerable<global::Vallavan.Services.WorkspaceQuery.CodeColoring.CodeToken>>, global::Vallavan.Folder.Folded<global::Vallavan.Syntax.Case, global::System.Collections.Generic.IEnumerable<global::Vallavan.Services.WorkspaceQuery.CodeColoring.CodeToken>>, global::Microsoft.FSharp.Collections.FSharpList<global::Vallavan.Syntax.Position>, global::System.Collections.Generic.IEnumerable<global::Vallavan.Services.WorkspaceQuery.CodeColoring.CodeToken>>
    {
        [global::System.Diagnostics.DebuggerNonUserCode()]
        internal CaseAppender()
        {
        }

        public override global::System.Collections.Generic.IEnumerable<global::Vallavan.Services.WorkspaceQuery.CodeColoring.CodeToken> Invoke(global::Vallavan.Semantics.SemanticAnalysis.NodePath _arg9, global::Vallavan.Folder.Folded<global::Vallavan.Syntax.Case, global::System.Collections.Generic.IEnumerable<global::Vallavan.Services.WorkspaceQuery.CodeColoring.CodeToken>> c1, global::Vallavan.Folder.Folded<global::Vallavan.Syntax.Case, global::System.Collections.Generic.IEnumerable<global::Vallavan.Services.WorkspaceQuery.CodeColoring.CodeToken>> c2, global::Microsoft.FSharp.Collections.FSharpList<global::Vallavan.Syntax.Position> _arg8)
        {
            // Seq.append is lazy, so neither Result is enumerated until the combined sequence is.
            return global::Microsoft.FSharp.Collections.SeqModule.Append<global::Vallavan.Services.WorkspaceQuery.CodeColoring.CodeToken>(c1.Result, c2.Result);
        }

        internal static readonly global::Vallavan.Services.WorkspaceQuery.CodeColoring.CaseAppender Instance = new global::Vallavan.Services.WorkspaceQuery.CodeColoring.CaseAppender();
    }

    /// <summary>
    /// Yields the expression tokens, then a colon at Positions[0], then the statement tokens.
    /// Unlike the other sequences here, it starts without a keyword. States: 0 is the start, 1 and
    /// 2 hold the open expression enumerator, 3 follows the colon, 4 follows the hand-over of the
    /// statement sequence, and 5 is finished.
    /// </summary>
    [global::System.Serializable]
    internal sealed class LabelledStatementTokens : global::Microsoft.FSharp.Core.CompilerServices.GeneratedSequenceBase<global::Vallavan.Services.WorkspaceQuery.CodeColoring.CodeToken>
    {
        public global::Vallavan.Folder.Folded<global::Vallavan.Syntax.Expression, global::System.Collections.Generic.IEnumerable<global::Vallavan.Services.WorkspaceQuery.CodeColoring.CodeToken>> ExpressionTokens;
        public global::Vallavan.Folder.Folded<global::Vallavan.Syntax.Statement, global::System.Collections.Generic.IEnumerable<global::Vallavan.Services.WorkspaceQuery.CodeColoring.CodeToken>> StatementTokens;
        /// <summary>
        /// Only index 0 is read, for the colon, so the list needs at least one entry.
        /// </summary>
        public global::Microsoft.FSharp.Collections.FSharpList<global::Vallavan.Syntax.Position> Positions;
        [global::System.Diagnostics.DebuggerBrowsable(global::System.Diagnostics.DebuggerBrowsableState.Never)]
        public global::System.Collections.Generic.IEnumerator<global::Vallavan.Services.WorkspaceQuery.CodeColoring.CodeToken> @enum;
        [global::System.Diagnostics.DebuggerBrowsable(global::System.Diagnostics.DebuggerBrowsableState.Never)]
        public int State;
        [global::System.Diagnostics.DebuggerBrowsable(global::System.Diagnostics.DebuggerBrowsableState.Never)]
        public global::Vallavan.Services.WorkspaceQuery.CodeColoring.CodeToken current;

        /// <summary>
        /// Takes the full machine state, so GetFreshEnumerator and CaseElseEmptyFolder can start a
        /// run with no enumerator, state 0 and no current token.
        /// </summary>
        public LabelledStatementTokens(global::Vallavan.Folder.Folded<global::Vallavan.Syntax.Expression, global::System.Collections.Generic.IEnumerable<global::Vallavan.Services.WorkspaceQuery.CodeColoring.CodeToken>> e, global::Vallavan.Folder.Folded<global::Vallavan.Syntax.Statement, global::System.Collections.Generic.IEnumerable<global::Vallavan.Services.WorkspaceQuery.CodeColoring.CodeToken>> s, global::Microsoft.FSharp.Collections.FSharpList<global::Vallavan.Syntax.Position> p, global::System.Collections.Generic.IEnumerator<global::Vallavan.Services.WorkspaceQuery.CodeColoring.CodeToken> @enum, int pc, global::Vallavan.Services.WorkspaceQuery.CodeColoring.CodeToken current) : base()
        {
            this.ExpressionTokens = e;
            this.StatementTokens = s;
            this.Positions = p;
            this.@enum = @enum;
            this.State = pc;
            this.current = current;
        }

        /// <summary>
        /// Example: expression token x and statement tokens s1 s2 give x, colon, s1, s2. State 0
        /// opens the enumerator and yields x, ending in state 2. State 2 finds nothing more and
        /// yields the colon, ending in state 3. State 3 returns 2 with the statement sequence. The
        /// base class yields s1 and s2 from it, and then state 4 ends the sequence.
        /// </summary>
        public override int GenerateNext(ref global::System.Collections.Generic.IEnumerable<global::Vallavan.Services.WorkspaceQuery.CodeColoring.CodeToken> next)
        {
            switch (State)
            {
                case 1:
                    return EndExpressionTokens();
                case 2:
                    return NextExpressionToken();
                case 3:
                    State = 4;
                    // Returning 2 with next set hands the whole statement sequence to the base
                    // class to enumerate in place. This object therefore needs no enumerator of
                    // its own for it.
                    next = StatementTokens.Result;
                    return 2;
                case 4:
                    // Reached after the handed-over statement sequence is exhausted; it moves to
                    // the terminal state 5.
                    State = 5;
                    current = null;
                    return 0;
                case 5:
                    current = null;
                    return 0;
                default:
                    // State 0 opens the expression enumerator before yielding anything. State 1 is
                    // set before the first MoveNext, so Close disposes the enumerator from that
                    // point on.
                    @enum = ExpressionTokens.Result.GetEnumerator();
                    State = 1;
                    return NextExpressionToken();
            }
        }

        /// <summary>
        /// Parks in state 2 between expression tokens. When the enumerator is exhausted, the colon
        /// is produced in the same call, even for an empty expression.
        /// </summary>
        private int NextExpressionToken()
        {
            if (@enum.MoveNext())
            {
                current = @enum.Current;
                State = 2;
                return 1;
            }
            return EndExpressionTokens();
        }

        private int EndExpressionTokens()
        {
            // The terminal state 5 is set while disposing, so a Dispose that throws leaves nothing
            // for Close to repeat. State 3 then queues the statement hand-over after the colon.
            State = 5;
            global::Microsoft.FSharp.Core.LanguagePrimitives.IntrinsicFunctions.Dispose<global::System.Collections.Generic.IEnumerator<global::Vallavan.Services.WorkspaceQuery.CodeColoring.CodeToken>>(@enum);
            @enum = null;
            State = 3;
            current = global::Vallavan.Services.WorkspaceQuery.CodeColoring.CodeToken.NewColon(Positions[0]);
            return 1;
        }

        /// <summary>
        /// Disposes the expression enumerator if the state marks it open (1 or 2), then settles at
        /// 5. The loop stops after one pass, because State becomes 5 before Dispose is called. Any
        /// caught exception is rethrown afterwards.
        /// </summary>
        public override void Close()
        {
            global::System.Exception error = null;
            while (State != 5)
            {
                try
                {
                    switch (State)
                    {
                        case 1:
                        case 2:
                            State = 5;
                            global::Microsoft.FSharp.Core.LanguagePrimitives.IntrinsicFunctions.Dispose<global::System.Collections.Generic.IEnumerator<global::Vallavan.Services.WorkspaceQuery.CodeColoring.CodeToken>>(@enum);
                            break;
                    }
                    State = 5;
                    current = null;
                }
                catch (global::System.Exception ex)
                {
                    error = ex;
                }
            }

            if (error != null)
            {
                throw error;
            }
        }

        /// <summary>
        /// True only while the expression enumerator is open.
        /// </summary>
        public override bool CheckClose
        {
            get
            {
                switch (State)
                {
                    case 1:
                    case 2:
                        return true;
                    default:
                        return false;
                }
            }
        }

        [global::System.Diagnostics.DebuggerNonUserCode()]
        public override global::Vallavan.Services.WorkspaceQuery.CodeColoring.CodeToken LastGenerated
        {
            get
            {
                return current;
            }
        }

        [global::System.Diagnostics.DebuggerNonUserCode()]
        public override global::System.Collections.Generic.IEnumerator<global::Vallavan.Services.WorkspaceQuery.CodeColoring.CodeToken> GetFreshEnumerator()
        {
            // Restarts from state 0 with the same inputs, so each enumeration reads its children
            // afresh.
            return new global::Vallavan.Services.WorkspaceQuery.CodeColoring.LabelledStatementTokens(ExpressionTokens, StatementTokens, Positions, null, 0, null);
        }
    }

    /// <summary>
    /// Fold callback that discards the path and returns a LabelledStatementTokens. Its output is
    /// the expression tokens, a colon at p[0], and then the statement tokens.
    /// </summary>
    [global::System.Serializable]
    internal sealed class CaseElseEmptyFolder : global::Microsoft.FSharp.Core.OptimizedClosures.FSharpFunc<global::Vallavan.Semantics.SemanticAnalysis.NodePath, global::Vallavan.Folder.Folded<global::Vallavan.Syntax.Expression, global::System.Collections.Generic.IEnumerable<global::Vallavan.Services.WorkspaceQuery.CodeColoring.CodeToken>>, global::Vallavan.Folder.Folded<global::Vallavan.Syntax.Statement, global::System.Collections.Generic.IEnumerable<global::Vallavan.Services.WorkspaceQuery.CodeColoring.CodeToken>>, global::Microsoft.FSharp.Collections.FSharpList<global::Vallavan.Syntax.Position>, global::System.Collections.Generic.IEnumerable<global::Vallavan.Services.WorkspaceQuery.CodeColoring.CodeToken>>
    {
        [global::System.Diagnostics.DebuggerNonUserCode()]
        internal CaseElseEmptyFolder()
        {
        }

        public override global::System.Collections.Generic.IEnumerable<global::Vallavan.Services.WorkspaceQuery.CodeColoring.CodeToken> Invoke(global::Vallavan.Semantics.SemanticAnalysis.NodePath _arg10, global::Vallavan.Folder.Folded<global::Vallavan.Syntax.Expression, global::System.Collections.Generic.IEnumerable<global::Vallavan.Services.WorkspaceQuery.CodeColoring.CodeToken>> e, global::Vallavan.Folder.Folded<global::Vallavan.Syntax.Statement, global::System.Collections.Generic.IEnumerable<global::Vallavan.Services.WorkspaceQuery.CodeColoring.CodeToken>> s, global::Microsoft.FSharp.Collections.FSharpList<global::Vallavan.Syntax.Position> p)
        {
            return new global::Vallavan.Services.WorkspaceQuery.CodeColoring.LabelledStatementTokens(e, s, p, null, 0, null);
        }

        internal static readonly global::Vallavan.Services.WorkspaceQuery.CodeColoring.CaseElseEmptyFolder Instance = new global::Vallavan.Services.WorkspaceQuery.CodeColoring.CaseElseEmptyFolder();
    }

    /// <summary>
    /// Yields a keyword at Positions[0], then the statement tokens, which are handed to the base
    /// class through next. It never holds a child enumerator, which is why Close only jumps to the
    /// terminal state 3 and CheckClose returns false.
    /// </summary>
    [global::System.Serializable]
    internal sealed class KeywordStatementTokens : global::Microsoft.FSharp.Core.CompilerServices.GeneratedSequenceBase<global::Vallavan.Services.WorkspaceQuery.CodeColoring.CodeToken>
    {
        public global::Vallavan.Folder.Folded<global::Vallavan.Syntax.Statement, global::System.Collections.Generic.IEnumerable<global::Vallavan.Services.WorkspaceQuery.CodeColoring.CodeToken>> StatementTokens;
        public global::Microsoft.FSharp.Collections.FSharpList<global::Vallavan.Syntax.Position> Positions;
        [global::System.Diagnostics.DebuggerBrowsable(global::System.Diagnostics.DebuggerBrowsableState.Never)]
        public int State;
        [global::System.Diagnostics.DebuggerBrowsable(global::System.Diagnostics.DebuggerBrowsableState.Never)]
        public global::Vallavan.Services.WorkspaceQuery.CodeColoring.CodeToken current;

        public KeywordStatementTokens(global::Vallavan.Folder.Folded<global::Vallavan.Syntax.Statement, global::System.Collections.Generic.IEnumerable<global::Vallavan.Services.WorkspaceQuery.CodeColoring.CodeToken>> s, global::Microsoft.FSharp.Collections.FSharpList<global::Vallavan.Syntax.Position> p, int pc, global::Vallavan.Services.WorkspaceQuery.CodeColoring.CodeToken current) : base()
        {
            this.StatementTokens = s;
            this.Positions = p;
            this.State = pc;
            this.current = current;
        }

        /// <summary>
        /// State 0 yields the keyword and moves to 1. State 1 returns 2 with the statement sequence
        /// and moves to 2. Once that sequence is exhausted, state 2 ends at 3. Statement tokens s1
        /// s2 thus give keyword, s1, s2.
        /// </summary>
        public override int GenerateNext(ref global::System.Collections.Generic.IEnumerable<global::Vallavan.Services.WorkspaceQuery.CodeColoring.CodeToken> next)
        {
            switch (State)
            {
                case 1:
                    State = 2;
                    next = StatementTokens.Result;
                    return 2;
                case 2:
                    State = 3;
                    current = null;
                    return 0;
                case 3:
                    current = null;
                    return 0;
                default:
                    State = 1;
                    current = global::Vallavan.Services.WorkspaceQuery.CodeColoring.CodeToken.NewKeyword(Positions[0]);
                    return 1;
            }
        }

        public override void Close()
        {
            // Nothing needs disposing. Moving to 3 makes any later GenerateNext call return 0.
            State = 3;
        }

        public override bool CheckClose
        {
            get
            {
                return false;
            }
        }

        [global::System.Diagnostics.DebuggerNonUserCode()]
        public override global::Vallavan.Services.WorkspaceQuery.CodeColoring.CodeToken LastGenerated
        {
            get
            {
                return current;
            }
        }

        [global::System.Diagnostics.DebuggerNonUserCode()]
        public override global::System.Collections.Generic.IEnumerator<global::Vallavan.Services.WorkspaceQuery.CodeColoring.CodeToken> GetFreshEnumerator()
        {
            // A new instance in state 0 with the same inputs, so repeated enumerations do not
            // share progress.
            return new global::Vallavan.Services.WorkspaceQuery.CodeColoring.KeywordStatementTokens(StatementTokens, Positions, 0, null);
        }
    }

    /// <summary>
    /// Fold callback for nodes with one statement child. It discards the path and wraps s and p in
    /// a KeywordStatementTokens, which needs at least one position.
    /// </summary>
    [global::System.Serializable]
    internal sealed class KeywordStatementTokensFactory : global::Microsoft.FSharp.Core.OptimizedClosures.FSharpFunc<global::Vallavan.Semantics.SemanticAnalysis.NodePath, global::Vallavan.Folder.Folded<global::Vallavan.Syntax.Statement, global::System.Collections.Generic.IEnumerable<global::Vallavan.Services.WorkspaceQuery.CodeColoring.CodeToken>>, global::Microsoft.FSharp.Collections.FSharpList<global::Vallavan.Syntax.Position>, global::System.Collections.Generic.IEnumerable<global::Vallavan.Services.WorkspaceQuery.CodeColoring.CodeToken>>
    {
        [global::System.Diagnostics.DebuggerNonUserCode()]
        internal KeywordStatementTokensFactory()
        {
        }

        public override global::System.Collections.Generic.IEnumerable<global::Vallavan.Services.WorkspaceQuery.CodeColoring.CodeToken> Invoke(global::Vallavan.Semantics.SemanticAnalysis.NodePath _arg11, global::Vallavan.Folder.Folded<global::Vallavan.Syntax.Statement, global::System.Collections.Generic.IEnumerable<global::Vallavan.Services.WorkspaceQuery.CodeColoring.CodeToken>> s, global::Microsoft.FSharp.Collections.FSharpList<global::Vallavan.Syntax.Position> p)
        {
            return new global::Vallavan.Services.WorkspaceQuery.CodeColoring.KeywordStatementTokens(s, p, 0, null);
        }

        internal static readonly global::Vallavan.Services.WorkspaceQuery.CodeColoring.KeywordStatementTokensFactory Instance = new global::Vallavan.Services.WorkspaceQuery.CodeColoring.KeywordStatementTokensFactory();
    }

    /// <summary>
    /// Yields a keyword at Positions[0], the expression tokens, a keyword at Positions[1], and then
    /// the statement tokens through next, so Positions needs at least two entries. States: 0 is the
    /// start, 1 follows the opening keyword, 2 and 3 hold the open expression enumerator, 4 follows
    /// the second keyword, 5 follows the statement hand-over, and 6 is finished.
    /// </summary>
    [global::System.Serializable]
    internal sealed class KeywordExpressionStatementTokens : global::Microsoft.FSharp.Core.CompilerServices.GeneratedSequenceBase<global::Vallavan.Services.WorkspaceQuery.CodeColoring.CodeToken>
    {
        public global::Vallavan.Folder.Folded<global::Vallavan.Syntax.Expression, global::System.Collections.Generic.IEnumerable<global::Vallavan.Services.WorkspaceQuery.CodeColoring.CodeToken>> ExpressionTokens;
        public global::Vallavan.Folder.Folded<global::Vallavan.Syntax.Statement, global::System.Collections.Generic.IEnumerable<global::Vallavan.Services.WorkspaceQuery.CodeColoring.CodeToken>> StatementTokens;
        public global::Microsoft.FSharp.Collections.FSharpList<global::Vallavan.Syntax.Position> Positions;
        [global::System.Diagnostics.DebuggerBrowsable(global::System.Diagnostics.DebuggerBrowsableState.Never)]
        public global::System.Collections.Generic.IEnumerator<global::Vallavan.Services.WorkspaceQuery.CodeColoring.CodeToken> @enum;
        [global::System.Diagnostics.DebuggerBrowsable(global::System.Diagnostics.DebuggerBrowsableState.Never)]
        public int State;
        [global::System.Diagnostics.DebuggerBrowsable(global::System.Diagnostics.DebuggerBrowsableState.Never)]
        public global::Vallavan.Services.WorkspaceQuery.CodeColoring.CodeToken current;

        public KeywordExpressionStatementTokens(global::Vallavan.Folder.Folded<global::Vallavan.Syntax.Expression, global::System.Collections.Generic.IEnumerable<global::Vallavan.Services.WorkspaceQuery.CodeColoring.CodeToken>> e, global::Vallavan.Folder.Folded<global::Vallavan.Syntax.Statement, global::System.Collections.Generic.IEnumerable<global::Vallavan.Services.WorkspaceQuery.CodeColoring.CodeToken>> s, global::Microsoft.FSharp.Collections.FSharpList<global::Vallavan.Syntax.Position> p, global::System.Collections.Generic.IEnumerator<global::Vallavan.Services.WorkspaceQuery.CodeColoring.CodeToken> @enum, int pc, global::Vallavan.Services.WorkspaceQuery.CodeColoring.CodeToken current) : base()
        {
            this.ExpressionTokens = e;
            this.StatementTokens = s;
            this.Positions = p;
            this.@enum = @enum;
            this.State = pc;
            this.current = current;
        }

        /// <summary>
        /// Example: expression token a and statement token s give keyword, a, keyword, s. The calls
        /// are entered in states 0, 1, 3 and 4; the base class then yields s, and state 5 ends at
        /// 6.
        /// </summary>
        public override int GenerateNext(ref global::System.Collections.Generic.IEnumerable<global::Vallavan.Services.WorkspaceQuery.CodeColoring.CodeToken> next)
        {
            switch (State)
            {
                case 1:
                    // The expression's Result is first read here, one call after the opening
                    // keyword.
                    @enum = ExpressionTokens.Result.GetEnumerator();
                    State = 2;
                    return NextExpressionToken();
                case 2:
                    return EndExpressionTokens();
                case 3:
                    return NextExpressionToken();
                case 4:
                    State = 5;
                    next = StatementTokens.Result;
                    return 2;
                case 5:
                    State = 6;
                    current = null;
                    return 0;
                case 6:
                    current = null;
                    return 0;
                default:
                    State = 1;
                    current = global::Vallavan.Services.WorkspaceQuery.CodeColoring.CodeToken.NewKeyword(Positions[0]);
                    return 1;
            }
        }

        /// <summary>
        /// Parks in state 3 between expression tokens. When the enumerator runs out, the second
        /// keyword is yielded in the same call.
        /// </summary>
        private int NextExpressionToken()
        {
            if (@enum.MoveNext())
            {
                current = @enum.Current;
                State = 3;
                return 1;
            }
            return EndExpressionTokens();
        }

        private int EndExpressionTokens()
        {
            // The terminal state 6 is set during Dispose, so a throwing Dispose leaves nothing for
            // Close to redo. State 4 then makes the next call hand over the statement sequence.
            State = 6;
            global::Microsoft.FSharp.Core.LanguagePrimitives.IntrinsicFunctions.Dispose<global::System.Collections.Generic.IEnumerator<global::Vallavan.Services.WorkspaceQuery.CodeColoring.CodeToken>>(@enum);
            @enum = null;
            State = 4;
            current = global::Vallavan.Services.WorkspaceQuery.CodeColoring.CodeToken.NewKeyword(Positions[1]);
            return 1;
        }

        /// <summary>
        /// The same cleanup as in LabelledStatementTokens, but with 2 and 3 as the states that hold
        /// the expression enumerator and 6 as the terminal state.
        /// </summary>
        public override void Close()
        {
            global::System.Exception error = null;
            while (State != 6)
            {
                try
                {
                    switch (State)
                    {
                        case 2:
                        case 3:
                            State = 6;
                            global::Microsoft.FSharp.Core.LanguagePrimitives.IntrinsicFunctions.Dispose<global::System.Collections.Generic.IEnumerator<global::Vallavan.Services.WorkspaceQuery.CodeColoring.CodeToken>>(@enum);
                            break;
                    }
                    State = 6;
                    current = null;
                }
                catch (global::System.Exception ex)
                {
                    error = ex;
                }
            }

            if (error != null)
            {
                throw error;
            }
        }

        /// <summary>
        /// True only in states 2 and 3, where the expression enumerator is open.
        /// </summary>
        public override bool CheckClose
        {
            get
            {
                switch (State)
                {
                    case 2:
                    case 3:
                        return true;
                    default:
                        return false;
                }
            }
        }

        [global::System.Diagnostics.DebuggerNonUserCode()]
        public override global::Vallavan.Services.WorkspaceQuery.CodeColoring.CodeToken LastGenerated
        {
            get
            {
                return current;
            }
        }

        [global::System.Diagnostics.DebuggerNonUserCode()]
        public override global::System.Collections.Generic.IEnumerator<global::Vallavan.Services.WorkspaceQuery.CodeColoring.CodeToken> GetFreshEnumerator()
        {
            return new global::Vallavan.Services.WorkspaceQuery.CodeColoring.KeywordExpressionStatementTokens(ExpressionTokens, StatementTokens, Positions, null, 0, null);
        }
    }

    /// <summary>
    /// Fold callback that discards the path and wraps an expression, a statement and positions in a
    /// KeywordExpressionStatementTokens. The expression tokens fall between the two keywords, and
    /// the statement tokens come after the second.
    /// </summary>
    [global::System.Serializable]
    internal sealed class ExpressionFolder : global::Microsoft.FSharp.Core.OptimizedClosures.FSharpFunc<global::Vallavan.Semantics.SemanticAnalysis.NodePath, global::Vallavan.Folder.Folded<global::Vallavan.Syntax.Expression, global::System.Collections.Generic.IEnumerable<global::Vallavan.Services.WorkspaceQuery.CodeColoring.CodeToken>>, global::Vallavan.Folder.Folded<global::Vallavan.Syntax.Statement, global::System.Collections.Generic.IEnumerable<global::Vallavan.Services.WorkspaceQuery.CodeColoring.CodeToken>>, global::Microsoft.FSharp.Collections.FSharpList<global::Vallavan.Syntax.Position>, global::System.Collections.Generic.IEnumerable<global::Vallavan.Services.WorkspaceQuery.CodeColoring.CodeToken>>
    {
        [global::System.Diagnostics.DebuggerNonUserCode()]
        internal ExpressionFolder()
        {
        }

        public override global::System.Collections.Generic.IEnumerable<global::Vallavan.Services.WorkspaceQuery.CodeColoring.CodeToken> Invoke(global::Vallavan.Semantics.SemanticAnalysis.NodePath _arg12, global::Vallavan.Folder.Folded<global::Vallavan.Syntax.Expression, global::System.Collections.Generic.IEnumerable<global::Vallavan.Services.WorkspaceQuery.CodeColoring.CodeToken>> e, global::Vallavan.Folder.Folded<global::Vallavan.Syntax.Statement, global::System.Collections.Generic.IEnumerable<global::Vallavan.Services.WorkspaceQuery.CodeColoring.CodeToken>> s, global::Microsoft.FSharp.Collections.FSharpList<global::Vallavan.Syntax.Position> p)
        {
            return new global::Vallavan.Services.WorkspaceQuery.CodeColoring.KeywordExpressionStatementTokens(e, s, p, null, 0, null);
        }

        internal static readonly global::Vallavan.Services.WorkspaceQuery.CodeColoring.ExpressionFolder Instance = new global::Vallavan.Services.WorkspaceQuery.CodeColoring.ExpressionFolder();
    }

    [global::System.Serializable]
    internal sealed partial class StatementKeywordExpressionTokens : global::Microsoft.FSharp.Core.CompilerServices.GeneratedSequenceBase<global::Vallavan.Services.WorkspaceQuery.CodeColoring.CodeToken>
    {
        /// <summary>
        /// Swaps the child order of KeywordExpressionStatementTokens. It yields a keyword at
        /// Positions[0], the statement tokens through its own enumerator, a keyword at
        /// Positions[1], and then the expression tokens, handed to the base class through next.
        /// </summary>
        public global::Vallavan.Folder.Folded<global::Vallavan.Syntax.Statement, global::System.Collections.Generic.IEnumerable<global::Vallavan.Services.WorkspaceQuery.CodeColoring.CodeToken>> StatementTokens;
        public global::Vallavan.Folder.Folded<global::Vallavan.Syntax.Expression, global::System.Collections.Generic.IEnumerable<global::Vallavan.Services.WorkspaceQuery.CodeColoring.CodeToken>> ExpressionTokens;
        public global::Microsoft.FSharp.Collections.FSharpList<global::Vallavan.Syntax.Position> Positions;
        [global::System.Diagnostics.DebuggerBrowsable(global::System.Diagnostics.DebuggerBrowsableState.Never)]
        public global::System.Collections.Generic.IEnumerator<global::Vallavan.Services.WorkspaceQuery.CodeColoring.CodeToken> @enum;
        [global::System.Diagnostics.DebuggerBrowsable(global::System.Diagnostics.DebuggerBrowsableState.Never)]
        public int State;
        [global::System.Diagnostics.DebuggerBrowsable(global::System.Diagnostics.DebuggerBrowsableState.Never)]
        public global::Vallavan.Services.WorkspaceQuery.CodeColoring.CodeToken current;

        /// <summary>
        /// The parameters come in the order s, e, matching the order in which the two children's
        /// tokens are yielded.
        /// </summary>
        public StatementKeywordExpressionTokens(global::Vallavan.Folder.Folded<global::Vallavan.Syntax.Statement, global::System.Collections.Generic.IEnumerable<global::Vallavan.Services.WorkspaceQuery.CodeColoring.CodeToken>> s, global::Vallavan.Folder.Folded<global::Vallavan.Syntax.Expression, global::System.Collections.Generic.IEnumerable<global::Vallavan.Services.WorkspaceQuery.CodeColoring.CodeToken>> e, global::Microsoft.FSharp.Collections.FSharpList<global::Vallavan.Syntax.Position> p, global::System.Collections.Generic.IEnumerator<global::Vallavan.Services.WorkspaceQuery.CodeColoring.CodeToken> @enum, int pc, global::Vallavan.Services.WorkspaceQuery.CodeColoring.CodeToken current) : base()
        {
            this.StatementTokens = s;
            this.ExpressionTokens = e;
            this.Positions = p;
            this.@enum = @enum;
            this.State = pc;
            this.current = current;
        }

        /// <summary>
        /// Example: statement tokens t1 t2 and expression token x give keyword, t1, t2, keyword, x.
        /// The calls are entered in states 0, 1, 3, 3 and 4; the base class then yields x, and
        /// state 5 ends at 6.
        /// </summary>
        public override int GenerateNext(ref global::System.Collections.Generic.IEnumerable<global::Vallavan.Services.WorkspaceQuery.CodeColoring.CodeToken> next)
        {
            switch (State)
            {
                case 1:
                    // The statement enumerator is held directly, and it is open only in states 2
                    // and 3.
                    @enum = StatementTokens.Result.GetEnumerator();
                    State = 2;
                    return NextStatementToken();
                case 2:
                    return EndStatementTokens();
                case 3:
                    return NextStatementToken();
                case 4:
                    State = 5;
                    // The expression sequence is not enumerated here but returned through next, so
                    // no enumerator of this object is open after the second keyword.
                    next = ExpressionTokens.Result;
                    return 2;
                case 5:
                    State = 6;
                    current = null;
                    return 0;
                case 6:
                    current = null;
                    return 0;
                default:
                    State = 1;
                    current = global::Vallavan.Services.WorkspaceQuery.CodeColoring.CodeToken.NewKeyword(Positions[0]);
                    return 1;
            }
        }

        /// <summary>
        /// Parks in state 3 between statement tokens. When the enumerator is exhausted, the second
        /// keyword is yielded in the same call.
        /// </summary>
        private int NextStatementToken()
        {
            if (@enum.MoveNext())
            {
                current = @enum.Current;
                State = 3;
                return 1;
            }
            return EndStatementTokens();
        }

        private int EndStatementTokens()
        {
            // The state is terminal while disposing, as in the other sequences. The statement
            // enumerator is finished and released before the second keyword is yielded.
            State = 6;
            global::Microsoft.FSharp.Core.LanguagePrimitives.IntrinsicFunctions.Dispose<global::System.Collections.Generic.IEnumerator<global::Vallavan.Services.WorkspaceQuery.CodeColoring.CodeToken>>(@enum);
            @enum = null;
            State = 4;
            current = global::Vallavan.Services.WorkspaceQuery.CodeColoring.CodeToken.NewKeyword(Positions[1]);
            return 1;
        }
    }
}
