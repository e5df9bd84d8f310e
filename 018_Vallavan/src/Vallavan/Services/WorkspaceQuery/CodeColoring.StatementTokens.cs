/*
 * Builds lazy sequences of coloring tokens for statement syntax nodes. Each sequence class is a
 * resumable state machine on the F# core GeneratedSequenceBase: GenerateNext advances an integer
 * state field and either yields one token (returns 1), splices a child sequence as the rest of the
 * output (returns 2 with next set), or ends (returns 0). Keyword and assign-operator tokens come
 * from fixed indexes of the node's Positions list, and child tokens come from each Folded child's
 * Result. Every folder or factory class is a stateless singleton whose Invoke takes the node path,
 * the folded children and the positions, and returns a fresh sequence for that node.
 */
using System.Collections.Generic;
using System.Diagnostics;
using System.Runtime.CompilerServices;
using Microsoft.FSharp.Core;
using Microsoft.FSharp.Collections;
using Microsoft.FSharp.Control;
using Microsoft.FSharp.Linq;
using Microsoft.FSharp.Quotations;
using Operators = Microsoft.FSharp.Core.Operators;
using FSharpMatchFailureException = Microsoft.FSharp.Core.MatchFailureException;
using Vallavan.Syntax;
using System;

namespace Vallavan.Services.WorkspaceQuery;

public static partial class CodeColoring
{
    internal sealed partial class StatementTokenSequence2 : global::Microsoft.FSharp.Core.CompilerServices.GeneratedSequenceBase<CodeToken>
    {
        /// <summary>
        /// Yields Keyword(Positions[0]), then every token of Statement.Result, then
        /// Keyword(Positions[1]); e.g. Positions [a; b] with tokens [t1; t2] gives Keyword(a), t1,
        /// t2, Keyword(b). Positions is an F# list, so each index walks from its head and throws if
        /// the list is too short.
        /// </summary>
        public override int GenerateNext(ref global::System.Collections.Generic.IEnumerable<CodeToken> next)
        {
            // States: 0 before the first keyword, 1 to open the inner enumerator, 2 just opened, 3
            // after an inner token was yielded, 4 after the closing keyword, 5 finished.
            switch (pc)
            {
                case 1:
                case 2:
                case 3:
                {
                    // State 2 is only seen when a previous call left off between GetEnumerator and
                    // MoveNext; it then skips MoveNext and goes straight to disposing the
                    // enumerator.
                    bool enumerate = pc != 2;
                    if (pc == 1)
                    {
                        // The child's Result is read only when enumeration reaches this step, not
                        // when the sequence is built.
                        @enum = Statement.Result.GetEnumerator();
                        pc = 2;
                    }
                    // Setting state 3 before returning means the next call resumes with MoveNext
                    // on the same enumerator instead of opening a new one.
                    if (enumerate && @enum.MoveNext())
                    {
                        CodeToken token = @enum.Current;
                        pc = 3;
                        current = token;
                        return 1;
                    }
                    // The state is set to finished before Dispose, so if Dispose throws the
                    // sequence counts as done and Close has nothing left to dispose.
                    pc = 5;
                    global::Microsoft.FSharp.Core.LanguagePrimitives.IntrinsicFunctions.Dispose<global::System.Collections.Generic.IEnumerator<CodeToken>>(@enum);
                    @enum = null;
                    pc = 4;
                    // State 4 makes the following call end the sequence right after this closing
                    // keyword.
                    current = CodeColoring.CodeToken.NewKeyword(Positions[1]);
                    return 1;
                }

                // Reached only after the closing keyword; moves to the finished state and reports
                // the end.
                case 4:
                    pc = 5;
                    current = null;
                    return 0;

                // Finished state: every further call keeps returning 0 with no current token.
                case 5:
                    current = null;
                    return 0;

                // Also covers state 0, the start of each enumeration: it yields the opening
                // keyword before the child is touched.
                default:
                    pc = 1;
                    current = CodeColoring.CodeToken.NewKeyword(Positions[0]);
                    return 1;
            }
        }

        /// <summary>
        /// Loops until the state is finished so that an open inner enumerator is disposed even if
        /// the enumeration stopped early. If Dispose throws, the state is already 5, so the loop
        /// ends and the error is rethrown after cleanup.
        /// </summary>
        public override void Close()
        {
            // Holds the last exception caught; only that one is rethrown.
            Exception error = null;
            while (pc != 5)
            {
                try
                {
                    switch (pc)
                    {
                        // Only states 2 and 3 own a live enumerator; other states need nothing
                        // disposed.
                        case 2:
                        case 3:
                            pc = 5;
                            global::Microsoft.FSharp.Core.LanguagePrimitives.IntrinsicFunctions.Dispose<global::System.Collections.Generic.IEnumerator<CodeToken>>(@enum);
                            break;
                    }
                    // Runs after the switch in every state, so even states with nothing to dispose
                    // end finished.
                    pc = 5;
                    current = null;
                }
                catch (Exception exn)
                {
                    // Non-Exception objects thrown from other languages arrive wrapped in
                    // RuntimeWrappedException; unwrapping makes the rethrown error the original
                    // object's exception.
                    error = exn is global::System.Runtime.CompilerServices.RuntimeWrappedException wrapped ? (Exception)wrapped.WrappedException : exn;
                }
            }
            if (error != null)
            {
                throw error;
            }
        }

        /// <summary>
        /// Tells the base class whether Close has work to do; true only while the inner enumerator
        /// is open (states 2 and 3).
        /// </summary>
        public override bool CheckClose
        {
            get
            {
                switch (pc)
                {
                    case 0:
                    case 5:
                        return false;

                    case 1:
                        return false;

                    case 2:
                        return true;

                    case 3:
                        return true;

                    case 4:
                        break;
                }
                return false;
            }
        }

        /// <summary>
        /// Token produced by the latest GenerateNext call that returned 1; null before the first
        /// yield and after the end.
        /// </summary>
        [global::System.Diagnostics.DebuggerNonUserCode()]
        public override CodeToken LastGenerated => current;

        /// <summary>
        /// Each new enumeration starts from state 0 with no enumerator, so the same node can be
        /// enumerated more than once.
        /// </summary>
        [global::System.Diagnostics.DebuggerNonUserCode()]
        public override global::System.Collections.Generic.IEnumerator<CodeToken> GetFreshEnumerator()
        {
            return new StatementTokenSequence2(Statement, Positions, null, 0, null);
        }
    }

    /// <summary>
    /// Statement-level fold function: wraps one folded child statement in a keyword pair taken from
    /// the node's positions.
    /// </summary>
    [global::System.Serializable]
    internal sealed class StatementFolder : global::Microsoft.FSharp.Core.OptimizedClosures.FSharpFunc<global::Vallavan.Semantics.SemanticAnalysis.NodePath, global::Vallavan.Folder.Folded<Statement, IEnumerable<CodeColoring.CodeToken>>, FSharpList<Position>, IEnumerable<CodeColoring.CodeToken>>
    {
        [global::System.Diagnostics.DebuggerNonUserCode()]
        internal StatementFolder()
        {
        }

        /// <summary>
        /// The node path is not used; only the folded child and the position list shape the output.
        /// </summary>
        public override IEnumerable<CodeToken> Invoke(global::Vallavan.Semantics.SemanticAnalysis.NodePath nodePath, global::Vallavan.Folder.Folded<Statement, IEnumerable<CodeColoring.CodeToken>> s, FSharpList<Position> p)
        {
            return new StatementTokenSequence2(s, p, null, 0, null);
        }

        /// <summary>
        /// Shared instance; the class holds no state, so one object serves every call.
        /// </summary>
        internal static readonly StatementFolder Instance = new StatementFolder();
    }

    /// <summary>
    /// Sequence for an assignment: every token of LeftExpression, then
    /// AssignOperator(Positions[0]), then every token of RightExpression.
    /// </summary>
    [global::System.Serializable]
    [global::Microsoft.FSharp.Core.CompilationMappingAttribute(global::Microsoft.FSharp.Core.SourceConstructFlags.Closure)]
    internal sealed class AssignmentTokenSequence : global::Microsoft.FSharp.Core.CompilerServices.GeneratedSequenceBase<CodeToken>
    {
        /// <summary>
        /// Folded left-hand expression whose Result is enumerated token by token.
        /// </summary>
        public global::Vallavan.Folder.Folded<Expression, IEnumerable<CodeColoring.CodeToken>> LeftExpression;

        public global::Vallavan.Folder.Folded<Expression, IEnumerable<CodeColoring.CodeToken>> RightExpression;

        /// <summary>
        /// Only index 0 is read, for the assign-operator token.
        /// </summary>
        public global::Microsoft.FSharp.Collections.FSharpList<Position> Positions;

        /// <summary>
        /// Enumerator over LeftExpression.Result while it is being walked; null otherwise.
        /// </summary>
        [global::System.Diagnostics.DebuggerBrowsableAttribute(global::System.Diagnostics.DebuggerBrowsableState.Never)]
        public global::System.Collections.Generic.IEnumerator<CodeToken> @enum;

        /// <summary>
        /// States: 0 start, 1 enumerator just opened, 2 after a left token was yielded, 3 after the
        /// operator token, 4 after handing over the right side, 5 finished.
        /// </summary>
        [global::System.Diagnostics.DebuggerBrowsableAttribute(global::System.Diagnostics.DebuggerBrowsableState.Never)]
        public int pc;

        /// <summary>
        /// Last yielded token, returned by LastGenerated.
        /// </summary>
        [global::System.Diagnostics.DebuggerBrowsableAttribute(global::System.Diagnostics.DebuggerBrowsableState.Never)]
        public CodeToken current;

        /// <summary>
        /// Takes the resumable state too; both factory calls and GetFreshEnumerator pass null, 0,
        /// null to start fresh.
        /// </summary>
        public AssignmentTokenSequence(global::Vallavan.Folder.Folded<Expression, IEnumerable<CodeColoring.CodeToken>> e1, global::Vallavan.Folder.Folded<Expression, IEnumerable<CodeColoring.CodeToken>> e2, global::Microsoft.FSharp.Collections.FSharpList<Position> p, global::System.Collections.Generic.IEnumerator<CodeToken> @enum, int pc, CodeToken current)
        {
            this.LeftExpression = e1;
            this.RightExpression = e2;
            this.Positions = p;
            this.@enum = @enum;
            this.pc = pc;
            this.current = current;
        }

        /// <summary>
        /// Unlike the keyword-wrapped sequences, this one opens its enumerator in state 0 with no
        /// leading token, so the first output is the first left token or, for an empty left side,
        /// the operator.
        /// </summary>
        public override int GenerateNext(ref global::System.Collections.Generic.IEnumerable<CodeToken> next)
        {
            switch (pc)
            {
                // Returns 2 with next set to the right side, so the base class takes the remaining
                // tokens from that sequence instead of asking this one for more.
                case 3:
                    pc = 4;
                    next = RightExpression.Result;
                    return 2;

                // Only reached if this generator is asked again after the hand-over; it just ends.
                case 4:
                    pc = 5;
                    current = null;
                    return 0;

                case 5:
                    current = null;
                    return 0;

                // Handles states 0, 1 and 2; any other unexpected value also falls here.
                default:
                {
                    // In state 1 the enumerator was opened but MoveNext never ran, so enumerate is
                    // false and the code goes straight to disposing it.
                    bool enumerate = pc != 1;
                    // Only state 0 opens a new enumerator; state 2 resumes the existing one.
                    if (enumerate && pc != 2)
                    {
                        @enum = LeftExpression.Result.GetEnumerator();
                        pc = 1;
                    }
                    // E.g. left tokens [x]: first call yields x with state 2, second call finds
                    // MoveNext false and yields the operator.
                    if (enumerate && @enum.MoveNext())
                    {
                        CodeToken token = @enum.Current;
                        pc = 2;
                        current = token;
                        return 1;
                    }
                    // Finished is recorded before Dispose so a throwing Dispose leaves nothing for
                    // Close to dispose again.
                    pc = 5;
                    global::Microsoft.FSharp.Core.LanguagePrimitives.IntrinsicFunctions.Dispose<global::System.Collections.Generic.IEnumerator<CodeToken>>(@enum);
                    @enum = null;
                    pc = 3;
                    // State 3 makes the next call splice in the right-hand tokens.
                    current = CodeColoring.CodeToken.NewAssignOperator(Positions[0]);
                    return 1;
                }
            }
        }

        /// <summary>
        /// Disposes the left enumerator if enumeration stopped in state 1 or 2, then marks the
        /// sequence finished; a Dispose error is unwrapped and rethrown after the loop.
        /// </summary>
        public override void Close()
        {
            Exception error = null;
            while (pc != 5)
            {
                try
                {
                    // States 1 and 2 are the only ones holding an open enumerator here.
                    switch (pc)
                    {
                        case 1:
                        case 2:
                            pc = 5;
                            global::Microsoft.FSharp.Core.LanguagePrimitives.IntrinsicFunctions.Dispose<global::System.Collections.Generic.IEnumerator<CodeToken>>(@enum);
                            break;
                    }
                    pc = 5;
                    current = null;
                }
                catch (Exception exn)
                {
                    error = exn is global::System.Runtime.CompilerServices.RuntimeWrappedException wrapped ? (Exception)wrapped.WrappedException : exn;
                }
            }
            if (error != null)
            {
                throw error;
            }
        }

        /// <summary>
        /// True only while the left enumerator is open.
        /// </summary>
        public override bool CheckClose
        {
            get
            {
                switch (pc)
                {
                    case 0:
                    case 5:
                        return false;

                    // Enumerator opened but not yet advanced still needs disposing.
                    case 1:
                        return true;

                    case 2:
                        return true;

                    // False at the hand-over state, so nothing of this generator needs closing
                    // when the base class moves on to the right side.
                    case 3:
                        return false;

                    case 4:
                        break;
                }
                return false;
            }
        }

        [global::System.Diagnostics.DebuggerNonUserCode()]
        public override CodeToken LastGenerated => current;

        /// <summary>
        /// Restarts from state 0, re-reading both children's Result on the new enumeration.
        /// </summary>
        [global::System.Diagnostics.DebuggerNonUserCode()]
        public override global::System.Collections.Generic.IEnumerator<CodeToken> GetFreshEnumerator()
        {
            return new AssignmentTokenSequence(LeftExpression, RightExpression, Positions, null, 0, null);
        }
    }

    /// <summary>
    /// Fold function for assignment nodes: builds an AssignmentTokenSequence from the two folded
    /// sides and the positions.
    /// </summary>
    [global::System.Serializable]
    internal sealed class AssignmentTokenSequenceFactory : global::Microsoft.FSharp.Core.OptimizedClosures.FSharpFunc<global::Vallavan.Semantics.SemanticAnalysis.NodePath, global::Vallavan.Folder.Folded<Expression, IEnumerable<CodeColoring.CodeToken>>, AssignOperator, global::Vallavan.Folder.Folded<Expression, IEnumerable<CodeColoring.CodeToken>>, FSharpList<Position>, IEnumerable<CodeColoring.CodeToken>>
    {
        [global::System.Diagnostics.DebuggerNonUserCode()]
        internal AssignmentTokenSequenceFactory()
        {
        }

        /// <summary>
        /// The node path and the assign operator value are not read; the operator token's position
        /// comes from p[0].
        /// </summary>
        public override IEnumerable<CodeToken> Invoke(global::Vallavan.Semantics.SemanticAnalysis.NodePath nodePath, global::Vallavan.Folder.Folded<Expression, IEnumerable<CodeColoring.CodeToken>> e1, AssignOperator assignOperator, global::Vallavan.Folder.Folded<Expression, IEnumerable<CodeColoring.CodeToken>> e2, FSharpList<Position> p)
        {
            return new AssignmentTokenSequence(e1, e2, p, null, 0, null);
        }

        /// <summary>
        /// Shared stateless instance.
        /// </summary>
        internal static readonly AssignmentTokenSequenceFactory Instance = new AssignmentTokenSequenceFactory();
    }

    /// <summary>
    /// Sequence for a two-branch conditional: Keyword(Positions[0]), Condition tokens,
    /// Keyword(Positions[1]), ThenStatement tokens, Keyword(Positions[2]), then ElseStatement
    /// tokens spliced in.
    /// </summary>
    [global::System.Serializable]
    [global::Microsoft.FSharp.Core.CompilationMappingAttribute(global::Microsoft.FSharp.Core.SourceConstructFlags.Closure)]
    internal sealed class IfElseTokenSequence : global::Microsoft.FSharp.Core.CompilerServices.GeneratedSequenceBase<CodeToken>
    {
        /// <summary>
        /// Folded condition expression, enumerated between the first two keywords.
        /// </summary>
        public global::Vallavan.Folder.Folded<Expression, IEnumerable<CodeColoring.CodeToken>> Condition;

        public global::Vallavan.Folder.Folded<Statement, IEnumerable<CodeColoring.CodeToken>> ThenStatement;

        /// <summary>
        /// Folded second branch; its Result becomes the tail of the sequence and is not enumerated
        /// here.
        /// </summary>
        public global::Vallavan.Folder.Folded<Statement, IEnumerable<CodeColoring.CodeToken>> ElseStatement;

        /// <summary>
        /// Needs at least three entries; indexes 0, 1 and 2 are read.
        /// </summary>
        public global::Microsoft.FSharp.Collections.FSharpList<Position> Positions;

        /// <summary>
        /// Enumerator over Condition.Result, live in states 2 and 3.
        /// </summary>
        [global::System.Diagnostics.DebuggerBrowsableAttribute(global::System.Diagnostics.DebuggerBrowsableState.Never)]
        public global::System.Collections.Generic.IEnumerator<CodeToken> @enum;

        /// <summary>
        /// Enumerator over ThenStatement.Result, live in states 5 and 6.
        /// </summary>
        [global::System.Diagnostics.DebuggerBrowsableAttribute(global::System.Diagnostics.DebuggerBrowsableState.Never)]
        public global::System.Collections.Generic.IEnumerator<CodeToken> enum0;

        [global::System.Diagnostics.DebuggerBrowsableAttribute(global::System.Diagnostics.DebuggerBrowsableState.Never)]
        public int pc;

        [global::System.Diagnostics.DebuggerBrowsableAttribute(global::System.Diagnostics.DebuggerBrowsableState.Never)]
        public CodeToken current;

        /// <summary>
        /// The pair of enumerator arguments and state let a sequence be created at any state;
        /// callers here always pass nulls and 0.
        /// </summary>
        public IfElseTokenSequence(global::Vallavan.Folder.Folded<Expression, IEnumerable<CodeColoring.CodeToken>> e, global::Vallavan.Folder.Folded<Statement, IEnumerable<CodeColoring.CodeToken>> s1, global::Vallavan.Folder.Folded<Statement, IEnumerable<CodeColoring.CodeToken>> s2, global::Microsoft.FSharp.Collections.FSharpList<Position> p, global::System.Collections.Generic.IEnumerator<CodeToken> @enum, global::System.Collections.Generic.IEnumerator<CodeToken> enum0, int pc, CodeToken current)
        {
            this.Condition = e;
            this.ThenStatement = s1;
            this.ElseStatement = s2;
            this.Positions = p;
            this.@enum = @enum;
            this.enum0 = enum0;
            this.pc = pc;
            this.current = current;
        }

        /// <summary>
        /// States: 0 start, 1–3 condition, 4–6 first branch, 7 hand-over of the second branch, 8
        /// after hand-over, 9 finished. E.g. Positions [p0; p1; p2], condition [c], branches [t]
        /// and [e] gives Keyword(p0), c, Keyword(p1), t, Keyword(p2), e.
        /// </summary>
        public override int GenerateNext(ref global::System.Collections.Generic.IEnumerable<CodeToken> next)
        {
            switch (pc)
            {
                case 1:
                case 2:
                case 3:
                {
                    // Same open/resume/dispose scheme as the other loops: state 1 opens, 3
                    // resumes, 2 skips to disposal.
                    bool enumerate = pc != 2;
                    if (pc == 1)
                    {
                        @enum = Condition.Result.GetEnumerator();
                        pc = 2;
                    }
                    if (enumerate && @enum.MoveNext())
                    {
                        CodeToken token = @enum.Current;
                        pc = 3;
                        current = token;
                        return 1;
                    }
                    // Marked finished before Dispose so a throwing Dispose does not leave the
                    // sequence half-open.
                    pc = 9;
                    global::Microsoft.FSharp.Core.LanguagePrimitives.IntrinsicFunctions.Dispose<global::System.Collections.Generic.IEnumerator<CodeToken>>(@enum);
                    @enum = null;
                    // Moving to 4 means the next call opens the first-branch enumerator.
                    pc = 4;
                    current = CodeColoring.CodeToken.NewKeyword(Positions[1]);
                    return 1;
                }

                // Second enumeration block, over the first branch, using enum0 so it never touches
                // the condition enumerator.
                case 4:
                case 5:
                case 6:
                {
                    // State 5 means enum0 was opened but never advanced; it is disposed without
                    // calling MoveNext.
                    bool enumerate = pc != 5;
                    if (pc == 4)
                    {
                        enum0 = ThenStatement.Result.GetEnumerator();
                        pc = 5;
                    }
                    if (enumerate && enum0.MoveNext())
                    {
                        CodeToken token = enum0.Current;
                        pc = 6;
                        current = token;
                        return 1;
                    }
                    pc = 9;
                    global::Microsoft.FSharp.Core.LanguagePrimitives.IntrinsicFunctions.Dispose<global::System.Collections.Generic.IEnumerator<CodeToken>>(enum0);
                    enum0 = null;
                    pc = 7;
                    // Yields the third keyword; state 7 makes the next call hand over the second
                    // branch.
                    current = CodeColoring.CodeToken.NewKeyword(Positions[2]);
                    return 1;
                }

                // Returns 2 so the base class reads the rest from ElseStatement.Result.
                case 7:
                    pc = 8;
                    next = ElseStatement.Result;
                    return 2;

                // Only reached if asked again after the hand-over; ends the sequence.
                case 8:
                    pc = 9;
                    current = null;
                    return 0;

                case 9:
                    current = null;
                    return 0;

                // State 0 and any unexpected value: yield the leading keyword before any child is
                // read.
                default:
                    pc = 1;
                    current = CodeColoring.CodeToken.NewKeyword(Positions[0]);
                    return 1;
            }
        }

        /// <summary>
        /// Disposes whichever enumerator is open (condition in 2–3, first branch in 5–6), marks the
        /// sequence finished, and rethrows an unwrapped Dispose error afterwards.
        /// </summary>
        public override void Close()
        {
            Exception error = null;
            while (pc != 9)
            {
                try
                {
                    // At most one enumerator is open at a time, so one case disposes at most one.
                    switch (pc)
                    {
                        case 2:
                        case 3:
                            pc = 9;
                            global::Microsoft.FSharp.Core.LanguagePrimitives.IntrinsicFunctions.Dispose<global::System.Collections.Generic.IEnumerator<CodeToken>>(@enum);
                            break;

                        case 5:
                        case 6:
                            pc = 9;
                            global::Microsoft.FSharp.Core.LanguagePrimitives.IntrinsicFunctions.Dispose<global::System.Collections.Generic.IEnumerator<CodeToken>>(enum0);
                            break;
                    }
                    pc = 9;
                    current = null;
                }
                catch (Exception exn)
                {
                    error = exn is global::System.Runtime.CompilerServices.RuntimeWrappedException wrapped ? (Exception)wrapped.WrappedException : exn;
                }
            }
            if (error != null)
            {
                throw error;
            }
        }

        /// <summary>
        /// True exactly in the states that hold an open enumerator: 2, 3, 5 and 6.
        /// </summary>
        public override bool CheckClose
        {
            get
            {
                switch (pc)
                {
                    case 0:
                    case 9:
                        return false;

                    case 1:
                        return false;

                    // Condition enumerator open.
                    case 2:
                        return true;

                    case 3:
                        return true;

                    // States 1, 4 and 7 sit between enumerations and own nothing to dispose.
                    case 4:
                        return false;

                    case 5:
                        return true;

                    case 6:
                        return true;

                    case 7:
                        return false;

                    case 8:
                        break;
                }
                return false;
            }
        }

        [global::System.Diagnostics.DebuggerNonUserCode()]
        public override CodeToken LastGenerated => current;

        /// <summary>
        /// Both enumerators start null and the state at 0 on every fresh enumeration.
        /// </summary>
        [global::System.Diagnostics.DebuggerNonUserCode()]
        public override global::System.Collections.Generic.IEnumerator<CodeToken> GetFreshEnumerator()
        {
            return new IfElseTokenSequence(Condition, ThenStatement, ElseStatement, Positions, null, null, 0, null);
        }
    }

    /// <summary>
    /// Fold function taking a folded expression and two folded statements; builds an
    /// IfElseTokenSequence from them.
    /// </summary>
    [global::System.Serializable]
    internal sealed class AssignmentFolder : global::Microsoft.FSharp.Core.OptimizedClosures.FSharpFunc<global::Vallavan.Semantics.SemanticAnalysis.NodePath, global::Vallavan.Folder.Folded<Expression, IEnumerable<CodeColoring.CodeToken>>, global::Vallavan.Folder.Folded<Statement, IEnumerable<CodeColoring.CodeToken>>, global::Vallavan.Folder.Folded<Statement, IEnumerable<CodeColoring.CodeToken>>, FSharpList<Position>, IEnumerable<CodeColoring.CodeToken>>
    {
        [global::System.Diagnostics.DebuggerNonUserCode()]
        internal AssignmentFolder()
        {
        }

        /// <summary>
        /// nodePath is not used; e fills the condition, s1 the middle part and s2 the spliced tail.
        /// </summary>
        public override IEnumerable<CodeToken> Invoke(global::Vallavan.Semantics.SemanticAnalysis.NodePath nodePath, global::Vallavan.Folder.Folded<Expression, IEnumerable<CodeColoring.CodeToken>> e, global::Vallavan.Folder.Folded<Statement, IEnumerable<CodeColoring.CodeToken>> s1, global::Vallavan.Folder.Folded<Statement, IEnumerable<CodeColoring.CodeToken>> s2, FSharpList<Position> p)
        {
            return new IfElseTokenSequence(e, s1, s2, p, null, null, 0, null);
        }

        /// <summary>
        /// Shared stateless instance.
        /// </summary>
        internal static readonly AssignmentFolder Instance = new AssignmentFolder();
    }

    /// <summary>
    /// Sequence for a loop node: Keyword(Positions[0]), Condition tokens, Keyword(Positions[1]),
    /// then Body2 tokens spliced as the tail.
    /// </summary>
    [global::System.Serializable]
    [global::Microsoft.FSharp.Core.CompilationMappingAttribute(global::Microsoft.FSharp.Core.SourceConstructFlags.Closure)]
    internal sealed class WhileTokenSequence : global::Microsoft.FSharp.Core.CompilerServices.GeneratedSequenceBase<CodeToken>
    {
        public global::Vallavan.Folder.Folded<Expression, IEnumerable<CodeColoring.CodeToken>> Condition;

        /// <summary>
        /// Folded body; its Result is handed over as the tail, not enumerated here.
        /// </summary>
        public global::Vallavan.Folder.Folded<Statement, IEnumerable<CodeColoring.CodeToken>> Body2;

        public global::Microsoft.FSharp.Collections.FSharpList<Position> Positions;

        [global::System.Diagnostics.DebuggerBrowsableAttribute(global::System.Diagnostics.DebuggerBrowsableState.Never)]
        public global::System.Collections.Generic.IEnumerator<CodeToken> @enum;

        [global::System.Diagnostics.DebuggerBrowsableAttribute(global::System.Diagnostics.DebuggerBrowsableState.Never)]
        public int pc;

        [global::System.Diagnostics.DebuggerBrowsableAttribute(global::System.Diagnostics.DebuggerBrowsableState.Never)]
        public CodeToken current;

        /// <summary>
        /// Callers here start it with a null enumerator, state 0 and no current token.
        /// </summary>
        public WhileTokenSequence(global::Vallavan.Folder.Folded<Expression, IEnumerable<CodeColoring.CodeToken>> e, global::Vallavan.Folder.Folded<Statement, IEnumerable<CodeColoring.CodeToken>> s, global::Microsoft.FSharp.Collections.FSharpList<Position> p, global::System.Collections.Generic.IEnumerator<CodeToken> @enum, int pc, CodeToken current)
        {
            this.Condition = e;
            this.Body2 = s;
            this.Positions = p;
            this.@enum = @enum;
            this.pc = pc;
            this.current = current;
        }

        /// <summary>
        /// States: 0 start, 1–3 condition, 4 hand-over of the body, 5 after hand-over, 6 finished.
        /// E.g. Positions [w; d], condition [c], body [b] gives Keyword(w), c, Keyword(d), b.
        /// </summary>
        public override int GenerateNext(ref global::System.Collections.Generic.IEnumerable<CodeToken> next)
        {
            switch (pc)
            {
                case 1:
                case 2:
                case 3:
                {
                    bool enumerate = pc != 2;
                    if (pc == 1)
                    {
                        @enum = Condition.Result.GetEnumerator();
                        pc = 2;
                    }
                    if (enumerate && @enum.MoveNext())
                    {
                        CodeToken token = @enum.Current;
                        pc = 3;
                        current = token;
                        return 1;
                    }
                    // Finished before Dispose, so a throwing Dispose leaves the state terminal.
                    pc = 6;
                    global::Microsoft.FSharp.Core.LanguagePrimitives.IntrinsicFunctions.Dispose<global::System.Collections.Generic.IEnumerator<CodeToken>>(@enum);
                    @enum = null;
                    pc = 4;
                    current = CodeColoring.CodeToken.NewKeyword(Positions[1]);
                    return 1;
                }

                // Returns 2 so the base class reads the remaining tokens from the body sequence.
                case 4:
                    pc = 5;
                    next = Body2.Result;
                    return 2;

                case 5:
                    pc = 6;
                    current = null;
                    return 0;

                case 6:
                    current = null;
                    return 0;

                // Also covers state 0, the start of each enumeration.
                default:
                    pc = 1;
                    current = CodeColoring.CodeToken.NewKeyword(Positions[0]);
                    return 1;
            }
        }

        /// <summary>
        /// Disposes the condition enumerator if enumeration stopped in state 2 or 3, then marks the
        /// sequence finished; a Dispose error is unwrapped and rethrown once the loop ends.
        /// </summary>
        public override void Close()
        {
            Exception error = null;
            while (pc != 6)
            {
                try
                {
                    switch (pc)
                    {
                        case 2:
                        case 3:
                            pc = 6;
                            global::Microsoft.FSharp.Core.LanguagePrimitives.IntrinsicFunctions.Dispose<global::System.Collections.Generic.IEnumerator<CodeToken>>(@enum);
                            break;
                    }
                    pc = 6;
                    current = null;
                }
                catch (Exception exn)
                {
                    error = exn is global::System.Runtime.CompilerServices.RuntimeWrappedException wrapped ? (Exception)wrapped.WrappedException : exn;
                }
            }
            if (error != null)
            {
                throw error;
            }
        }

        /// <summary>
        /// True only in states 2 and 3, where the condition enumerator is open.
        /// </summary>
        public override bool CheckClose
        {
            get
            {
                switch (pc)
                {
                    case 0:
                    case 6:
                        return false;

                    case 1:
                        return false;

                    case 2:
                        return true;

                    case 3:
                        return true;

                    case 4:
                        return false;

                    case 5:
                        break;
                }
                return false;
            }
        }

        [global::System.Diagnostics.DebuggerNonUserCode()]
        public override CodeToken LastGenerated => current;

        /// <summary>
        /// Each enumeration restarts from state 0 with the same children and positions.
        /// </summary>
        [global::System.Diagnostics.DebuggerNonUserCode()]
        public override global::System.Collections.Generic.IEnumerator<CodeToken> GetFreshEnumerator()
        {
            return new WhileTokenSequence(Condition, Body2, Positions, null, 0, null);
        }
    }

    /// <summary>
    /// Fold function taking a folded expression and one folded statement; builds a
    /// WhileTokenSequence from them.
    /// </summary>
    [global::System.Serializable]
    internal sealed class IfFolder : global::Microsoft.FSharp.Core.OptimizedClosures.FSharpFunc<global::Vallavan.Semantics.SemanticAnalysis.NodePath, global::Vallavan.Folder.Folded<Expression, IEnumerable<CodeColoring.CodeToken>>, global::Vallavan.Folder.Folded<Statement, IEnumerable<CodeColoring.CodeToken>>, FSharpList<Position>, IEnumerable<CodeColoring.CodeToken>>
    {
        [global::System.Diagnostics.DebuggerNonUserCode()]
        internal IfFolder()
        {
        }

        /// <summary>
        /// nodePath is not used; e becomes the condition and s the spliced tail.
        /// </summary>
        public override IEnumerable<CodeToken> Invoke(global::Vallavan.Semantics.SemanticAnalysis.NodePath nodePath, global::Vallavan.Folder.Folded<Expression, IEnumerable<CodeColoring.CodeToken>> e, global::Vallavan.Folder.Folded<Statement, IEnumerable<CodeColoring.CodeToken>> s, FSharpList<Position> p)
        {
            return new WhileTokenSequence(e, s, p, null, 0, null);
        }

        /// <summary>
        /// Shared stateless instance.
        /// </summary>
        internal static readonly IfFolder Instance = new IfFolder();
    }

    [global::System.Serializable]
    [global::Microsoft.FSharp.Core.CompilationMappingAttribute(global::Microsoft.FSharp.Core.SourceConstructFlags.Closure)]
    internal sealed partial class SelectCaseTokenSequence : global::Microsoft.FSharp.Core.CompilerServices.GeneratedSequenceBase<CodeToken>
    {
        /// <summary>
        /// Folded expression whose token sequence this state machine walks.
        /// </summary>
        public global::Vallavan.Folder.Folded<Expression, IEnumerable<CodeColoring.CodeToken>> ExpressionTokens;

        /// <summary>
        /// Folded case clause with its token sequence.
        /// </summary>
        public global::Vallavan.Folder.Folded<global::Vallavan.Syntax.Case, IEnumerable<CodeColoring.CodeToken>> CaseClause;

        /// <summary>
        /// Folded case-else clause with its token sequence.
        /// </summary>
        public global::Vallavan.Folder.Folded<CaseElse, IEnumerable<CodeColoring.CodeToken>> CaseElseClause;

        /// <summary>
        /// Positions for the keyword tokens of this node.
        /// </summary>
        public global::Microsoft.FSharp.Collections.FSharpList<Position> Positions;

        /// <summary>
        /// Three enumerator fields let up to three child sequences be walked by one state machine;
        /// each starts as passed to the constructor.
        /// </summary>
        [global::System.Diagnostics.DebuggerBrowsableAttribute(global::System.Diagnostics.DebuggerBrowsableState.Never)]
        public global::System.Collections.Generic.IEnumerator<CodeToken> @enum;

        [global::System.Diagnostics.DebuggerBrowsableAttribute(global::System.Diagnostics.DebuggerBrowsableState.Never)]
        public global::System.Collections.Generic.IEnumerator<CodeToken> enum0;

        [global::System.Diagnostics.DebuggerBrowsableAttribute(global::System.Diagnostics.DebuggerBrowsableState.Never)]
        public global::System.Collections.Generic.IEnumerator<CodeToken> enum1;

        /// <summary>
        /// Integer state of this sequence; the constructor fills it from its pc argument.
        /// </summary>
        [global::System.Diagnostics.DebuggerBrowsableAttribute(global::System.Diagnostics.DebuggerBrowsableState.Never)]
        public int State;

        [global::System.Diagnostics.DebuggerBrowsableAttribute(global::System.Diagnostics.DebuggerBrowsableState.Never)]
        public CodeToken current;

        /// <summary>
        /// Stores the children, positions, enumerators, state and current token as given, so a
        /// sequence can be created at any state.
        /// </summary>
        public SelectCaseTokenSequence(global::Vallavan.Folder.Folded<Expression, IEnumerable<CodeColoring.CodeToken>> e, global::Vallavan.Folder.Folded<global::Vallavan.Syntax.Case, IEnumerable<CodeColoring.CodeToken>> c, global::Vallavan.Folder.Folded<CaseElse, IEnumerable<CodeColoring.CodeToken>> ce, global::Microsoft.FSharp.Collections.FSharpList<Position> p, global::System.Collections.Generic.IEnumerator<CodeToken> @enum, global::System.Collections.Generic.IEnumerator<CodeToken> enum0, global::System.Collections.Generic.IEnumerator<CodeToken> enum1, int pc, CodeToken current)
        {
            this.ExpressionTokens = e;
            this.CaseClause = c;
            this.CaseElseClause = ce;
            this.Positions = p;
            this.@enum = @enum;
            this.enum0 = enum0;
            this.enum1 = enum1;
            this.State = pc;
            this.current = current;
        }
    }
}
