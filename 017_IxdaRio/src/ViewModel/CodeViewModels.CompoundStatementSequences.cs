/*
 * Turns the folded child results of compound statements (case lines, case pairs, else branches,
 * while, repeat and for statements) into lazy sequences of view-model containers in source order.
 * Each folder class is a function object reached through its static Instance. Its Invoke receives
 * a node path, the folded results of the child nodes and an array of token positions, reads the
 * positions it needs by index and returns a sequence object built from them. The sequence classes
 * are GeneratedSequenceBase state machines driven by pc: they yield keyword or colon containers at
 * token positions, walk the first child's containers item by item and hand the last child's
 * containers on whole. Nothing is enumerated until the caller iterates, and GetFreshEnumerator
 * starts each new iteration from state 0 with the same inputs.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using Microsoft.FSharp.Core;

namespace IxdaRio.ViewModel
{
    public static partial class CodeViewModels
    {
        internal sealed partial class CasePairFolder : global::Microsoft.FSharp.Core.OptimizedClosures.FSharpFunc<global::Vallavan.Semantics.SemanticAnalysis.NodePath, global::Vallavan.Folder.Folded<global::Vallavan.Syntax.Case, global::System.Collections.Generic.IEnumerable<CodeViewModels.Container>>, global::Vallavan.Folder.Folded<global::Vallavan.Syntax.Case, global::System.Collections.Generic.IEnumerable<CodeViewModels.Container>>, global::System.Collections.Immutable.ImmutableArray<global::Vallavan.Syntax.Position>, global::System.Collections.Generic.IEnumerable<CodeViewModels.Container>>
        {
            /// <summary>
            /// Holds no per-call state, so this one instance can serve every call that joins two
            /// adjacent folded case results.
            /// </summary>
            internal static readonly CodeViewModels.CasePairFolder Instance = new CodeViewModels.CasePairFolder();
            
            public override global::System.Collections.Generic.IEnumerable<CodeViewModels.Container> Invoke(global::Vallavan.Semantics.SemanticAnalysis.NodePath ctx, global::Vallavan.Folder.Folded<global::Vallavan.Syntax.Case, global::System.Collections.Generic.IEnumerable<CodeViewModels.Container>> c1acc, global::Vallavan.Folder.Folded<global::Vallavan.Syntax.Case, global::System.Collections.Generic.IEnumerable<CodeViewModels.Container>> c2acc, global::System.Collections.Immutable.ImmutableArray<global::Vallavan.Syntax.Position> p)
            {
                // Returns c1acc's containers followed by c2acc's, so the first case's items come
                // before the second's; for example [a, b] and [c] give a, b, c. SeqModule.Append
                // builds a lazy sequence, so neither input is walked until the result is iterated.
                return global::Microsoft.FSharp.Collections.SeqModule.Append(c1acc.Result, c2acc.Result);
            }
        }
        
        /// <summary>
        /// Yields the containers for one case line in source order: every container from
        /// eacc.Result, then a colon container at p_T_COLON, then the containers of sacc.Result.
        /// With eacc giving [a, b] and sacc giving [s], iteration produces a, b, colon, s. States
        /// of pc: 0 not started, 1 enumerator just opened, 2 inside the expression items, 3 colon
        /// yielded, 4 statement sequence handed over, 5 finished.
        /// </summary>
        [global::System.Serializable]
        [global::System.Runtime.InteropServices.StructLayout(global::System.Runtime.InteropServices.LayoutKind.Auto, CharSet = global::System.Runtime.InteropServices.CharSet.Auto)]
        [global::System.Runtime.CompilerServices.SpecialName]
        [global::Microsoft.FSharp.Core.CompilationMapping(global::Microsoft.FSharp.Core.SourceConstructFlags.Closure)]
        internal sealed class CaseLineContainers : global::Microsoft.FSharp.Core.CompilerServices.GeneratedSequenceBase<CodeViewModels.Container>
        {
            /// <summary>
            /// Folded expression side of the case line; its Result is walked one item at a time
            /// before the colon is produced.
            /// </summary>
            public global::Vallavan.Folder.Folded<global::Vallavan.Syntax.Expression, global::System.Collections.Generic.IEnumerable<CodeViewModels.Container>> eacc;
            
            /// <summary>
            /// Folded statement side; its Result is returned whole through next after the colon,
            /// because nothing follows it.
            /// </summary>
            public global::Vallavan.Folder.Folded<global::Vallavan.Syntax.Statement, global::System.Collections.Generic.IEnumerable<CodeViewModels.Container>> sacc;
            
            /// <summary>
            /// Token position used to build the colon container that separates the two sides.
            /// </summary>
            public global::Vallavan.Syntax.Position p_T_COLON;
            
            /// <summary>
            /// Enumerator over eacc.Result, open only while pc is 1 or 2; it is disposed and set to
            /// null before the colon is yielded, and Close disposes it if iteration stops early.
            /// </summary>
            [global::System.Diagnostics.DebuggerBrowsable(global::System.Diagnostics.DebuggerBrowsableState.Never)]
            public global::System.Collections.Generic.IEnumerator<CodeViewModels.Container> @enum;
            
            /// <summary>
            /// Position in the state machine, with the values 0 to 5 described on the type;
            /// GetFreshEnumerator starts each copy at 0.
            /// </summary>
            [global::System.Diagnostics.DebuggerBrowsable(global::System.Diagnostics.DebuggerBrowsableState.Never)]
            public int pc;
            
            /// <summary>
            /// Item reported by LastGenerated after GenerateNext returns 1; reset to null once the
            /// sequence ends or is closed, so the last container is not held on to.
            /// </summary>
            [global::System.Diagnostics.DebuggerBrowsable(global::System.Diagnostics.DebuggerBrowsableState.Never)]
            public CodeViewModels.Container current;
            
            /// <summary>
            /// Copies every argument into fields; the folder and GetFreshEnumerator pass a null
            /// enumerator, state 0 and a null current, so a new object starts before its first
            /// item.
            /// </summary>
            public CaseLineContainers(global::Vallavan.Folder.Folded<global::Vallavan.Syntax.Expression, global::System.Collections.Generic.IEnumerable<CodeViewModels.Container>> eacc, global::Vallavan.Folder.Folded<global::Vallavan.Syntax.Statement, global::System.Collections.Generic.IEnumerable<CodeViewModels.Container>> sacc, global::Vallavan.Syntax.Position p_T_COLON, global::System.Collections.Generic.IEnumerator<CodeViewModels.Container> @enum, int pc, CodeViewModels.Container current)
            {
                this.eacc = eacc;
                this.sacc = sacc;
                this.p_T_COLON = p_T_COLON;
                this.@enum = @enum;
                this.pc = pc;
                this.current = current;
            }
            
            /// <summary>
            /// Advances one step under the GeneratedSequenceBase protocol: returning 1 means
            /// current holds the next item, 2 means the caller continues with the sequence placed
            /// in next, and 0 means the sequence is done. Each call resumes from the state the
            /// previous call left in pc.
            /// </summary>
            public override int GenerateNext(ref global::System.Collections.Generic.IEnumerable<CodeViewModels.Container> next)
            {
                switch (this.pc)
                {
                    // State 1 remains only when the first MoveNext did not return normally; a
                    // later call then skips straight to the closing step.
                    case 1:
                        break;
                    // After the colon: hand the statement containers to the caller whole and move
                    // to state 4, so the next call ends the sequence.
                    case 3:
                        this.pc = 4;
                        next = this.sacc.Result;
                        return 2;
                    // The caller has consumed the statement sequence; mark the sequence finished
                    // and report no more items.
                    case 4:
                        this.pc = 5;
                        this.current = null;
                        return 0;
                    // Finished: every further call keeps returning 0.
                    case 5:
                        this.current = null;
                        return 0;
                    case 2:
                    default:
                        // State 0 arrives here through default and opens the enumerator; state 2
                        // resumes it. The check keeps a resumed enumerator from being replaced,
                        // which would restart the expression items.
                        if (this.pc != 2)
                        {
                            this.@enum = this.eacc.Result.GetEnumerator();
                            this.pc = 1;
                        }
                        // Each true MoveNext yields one expression container and parks in state 2;
                        // false falls through to the colon step, so an empty eacc.Result makes the
                        // colon the first item.
                        if (this.@enum.MoveNext())
                        {
                            CodeViewModels.Container item = this.@enum.Current;
                            this.pc = 2;
                            this.current = item;
                            return 1;
                        }
                        break;
                }
                // pc becomes 5 before Dispose so that, if Dispose throws, the state already marks
                // the enumerator as gone and Close will not dispose it a second time.
                this.pc = 5;
                global::Microsoft.FSharp.Core.LanguagePrimitives.IntrinsicFunctions.Dispose<global::System.Collections.Generic.IEnumerator<CodeViewModels.Container>>(this.@enum);
                this.@enum = null;
                // State 3 makes the next call hand over sacc.Result, so the colon yielded now sits
                // between the two sides.
                this.pc = 3;
                this.current = CodeViewModels.Container.NewColonContainer(this.p_T_COLON);
                return 1;
            }
            
            /// <summary>
            /// Stops an iteration that ended early. Only states 1 and 2 hold an open enumerator, so
            /// only they dispose it; every path leaves pc at 5 and current null.
            /// </summary>
            public override void Close()
            {
                global::System.Exception ex = null;
                // pc is set to 5 before Dispose runs, so the loop ends after one pass even when
                // Dispose throws.
                while (this.pc != 5)
                {
                    try
                    {
                        if (this.pc == 1 || this.pc == 2)
                        {
                            this.pc = 5;
                            global::Microsoft.FSharp.Core.LanguagePrimitives.IntrinsicFunctions.Dispose<global::System.Collections.Generic.IEnumerator<CodeViewModels.Container>>(this.@enum);
                        }
                        this.pc = 5;
                        this.current = null;
                    }
                    catch (global::System.Exception error)
                    {
                        // The exception is kept and rethrown only after the state is finished, so
                        // the object ends up closed even when disposal fails.
                        ex = error;
                    }
                }
                if (ex != null)
                {
                    throw ex;
                }
            }
            
            /// <summary>
            /// True while the expression enumerator is open (states 1 and 2), which is exactly when
            /// Close has something to dispose.
            /// </summary>
            public override bool CheckClose
            {
                get
                {
                    switch (this.pc)
                    {
                        case 1:
                        case 2:
                            return true;
                        default:
                            return false;
                    }
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCode]
            public override CodeViewModels.Container LastGenerated
            {
                get
                {
                    return this.current;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCode]
            public override global::System.Collections.Generic.IEnumerator<CodeViewModels.Container> GetFreshEnumerator()
            {
                // Returns an independent copy that starts at state 0 with the same folded inputs
                // and colon position, so each iteration replays the items from the start without
                // touching this object's state.
                return new CodeViewModels.CaseLineContainers(this.eacc, this.sacc, this.p_T_COLON, default, 0, default);
            }
        }
        
        /// <summary>
        /// Function object for a case line: takes the folded expression and statement results plus
        /// the token positions, and returns a lazy CaseLineContainers sequence.
        /// </summary>
        [global::System.Serializable]
        internal sealed class CaseLineFolder : global::Microsoft.FSharp.Core.OptimizedClosures.FSharpFunc<global::Vallavan.Semantics.SemanticAnalysis.NodePath, global::Vallavan.Folder.Folded<global::Vallavan.Syntax.Expression, global::System.Collections.Generic.IEnumerable<CodeViewModels.Container>>, global::Vallavan.Folder.Folded<global::Vallavan.Syntax.Statement, global::System.Collections.Generic.IEnumerable<CodeViewModels.Container>>, global::System.Collections.Immutable.ImmutableArray<global::Vallavan.Syntax.Position>, global::System.Collections.Generic.IEnumerable<CodeViewModels.Container>>
        {
            /// <summary>
            /// Holds no per-call state, so this one instance can serve every call.
            /// </summary>
            internal static readonly CodeViewModels.CaseLineFolder Instance = new CodeViewModels.CaseLineFolder();
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
            internal CaseLineFolder()
            {
            }
            
            public override global::System.Collections.Generic.IEnumerable<CodeViewModels.Container> Invoke(global::Vallavan.Semantics.SemanticAnalysis.NodePath ctx, global::Vallavan.Folder.Folded<global::Vallavan.Syntax.Expression, global::System.Collections.Generic.IEnumerable<CodeViewModels.Container>> eacc, global::Vallavan.Folder.Folded<global::Vallavan.Syntax.Statement, global::System.Collections.Generic.IEnumerable<CodeViewModels.Container>> sacc, global::System.Collections.Immutable.ImmutableArray<global::Vallavan.Syntax.Position> p)
            {
                // p must hold at least one position, because index 0 is read as the colon
                // position. Nothing is enumerated here; the returned sequence only stores its
                // inputs until iterated.
                global::Vallavan.Syntax.Position p_T_COLON = p[0];
                return new CodeViewModels.CaseLineContainers(eacc, sacc, p_T_COLON, default, 0, default);
            }
        }
        
        /// <summary>
        /// Yields an else branch: a keyword container at p_T_ELSE, then the statement containers
        /// from sacc.Result handed over whole. With sacc giving [s1, s2] the output is else, s1,
        /// s2. States of pc: 0 not started, 1 keyword yielded, 2 statements handed over, 3
        /// finished.
        /// </summary>
        [global::System.Serializable]
        [global::System.Runtime.InteropServices.StructLayout(global::System.Runtime.InteropServices.LayoutKind.Auto, CharSet = global::System.Runtime.InteropServices.CharSet.Auto)]
        [global::System.Runtime.CompilerServices.SpecialName]
        [global::Microsoft.FSharp.Core.CompilationMapping(global::Microsoft.FSharp.Core.SourceConstructFlags.Closure)]
        internal sealed class ElseContainers : global::Microsoft.FSharp.Core.CompilerServices.GeneratedSequenceBase<CodeViewModels.Container>
        {
            /// <summary>
            /// Folded statement of the else branch, passed on whole after the keyword.
            /// </summary>
            public global::Vallavan.Folder.Folded<global::Vallavan.Syntax.Statement, global::System.Collections.Generic.IEnumerable<CodeViewModels.Container>> sacc;
            
            /// <summary>
            /// Token position of the keyword container that is yielded first.
            /// </summary>
            public global::Vallavan.Syntax.Position p_T_ELSE;
            
            /// <summary>
            /// Takes the values 0 to 3 described on the type. No enumerator field exists, because
            /// the only child sequence is handed over rather than walked.
            /// </summary>
            [global::System.Diagnostics.DebuggerBrowsable(global::System.Diagnostics.DebuggerBrowsableState.Never)]
            public int pc;
            
            [global::System.Diagnostics.DebuggerBrowsable(global::System.Diagnostics.DebuggerBrowsableState.Never)]
            public CodeViewModels.Container current;
            
            public ElseContainers(global::Vallavan.Folder.Folded<global::Vallavan.Syntax.Statement, global::System.Collections.Generic.IEnumerable<CodeViewModels.Container>> sacc, global::Vallavan.Syntax.Position p_T_ELSE, int pc, CodeViewModels.Container current)
            {
                this.sacc = sacc;
                this.p_T_ELSE = p_T_ELSE;
                this.pc = pc;
                this.current = current;
            }
            
            /// <summary>
            /// Uses the same return codes as the other sequences: 1 yields current, 2 continues
            /// with next, 0 ends.
            /// </summary>
            public override int GenerateNext(ref global::System.Collections.Generic.IEnumerable<CodeViewModels.Container> next)
            {
                switch (this.pc)
                {
                    case 1:
                        // The keyword has been yielded: pass sacc.Result on whole and move to
                        // state 2.
                        this.pc = 2;
                        next = this.sacc.Result;
                        return 2;
                    case 2:
                        // The caller has finished the statement sequence; end here and stay in
                        // state 3 from now on.
                        this.pc = 3;
                        this.current = null;
                        return 0;
                    case 3:
                        this.current = null;
                        return 0;
                    default:
                        // State 0 yields the keyword container before any statement.
                        this.pc = 1;
                        this.current = CodeViewModels.Container.NewKeywordContainer(this.p_T_ELSE);
                        return 1;
                }
            }
            
            public override void Close()
            {
                // Nothing is held open, so closing only marks the sequence finished.
                this.pc = 3;
            }
            
            public override bool CheckClose
            {
                get
                {
                    // Always false, since this sequence never holds an enumerator that would need
                    // disposing.
                    return false;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCode]
            public override CodeViewModels.Container LastGenerated
            {
                get
                {
                    return this.current;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCode]
            public override global::System.Collections.Generic.IEnumerator<CodeViewModels.Container> GetFreshEnumerator()
            {
                // Copy starting at state 0 with the same inputs, so each iteration begins with the
                // keyword again.
                return new CodeViewModels.ElseContainers(this.sacc, this.p_T_ELSE, 0, default);
            }
        }
        
        /// <summary>
        /// Function object for an else branch; reads one position and returns a lazy ElseContainers
        /// sequence.
        /// </summary>
        [global::System.Serializable]
        internal sealed class ElseFolder : global::Microsoft.FSharp.Core.OptimizedClosures.FSharpFunc<global::Vallavan.Semantics.SemanticAnalysis.NodePath, global::Vallavan.Folder.Folded<global::Vallavan.Syntax.Statement, global::System.Collections.Generic.IEnumerable<CodeViewModels.Container>>, global::System.Collections.Immutable.ImmutableArray<global::Vallavan.Syntax.Position>, global::System.Collections.Generic.IEnumerable<CodeViewModels.Container>>
        {
            internal static readonly CodeViewModels.ElseFolder Instance = new CodeViewModels.ElseFolder();
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
            internal ElseFolder()
            {
            }
            
            public override global::System.Collections.Generic.IEnumerable<CodeViewModels.Container> Invoke(global::Vallavan.Semantics.SemanticAnalysis.NodePath ctx, global::Vallavan.Folder.Folded<global::Vallavan.Syntax.Statement, global::System.Collections.Generic.IEnumerable<CodeViewModels.Container>> sacc, global::System.Collections.Immutable.ImmutableArray<global::Vallavan.Syntax.Position> p)
            {
                // p must hold at least one position; index 0 is taken as the else keyword's
                // position.
                global::Vallavan.Syntax.Position p_T_ELSE = p[0];
                return new CodeViewModels.ElseContainers(sacc, p_T_ELSE, 0, default);
            }
        }
        
        /// <summary>
        /// Yields a while statement in source order: a keyword container at p_T_WHILE, each
        /// container of eacc.Result, a keyword container at p_T_DO, then sacc.Result handed over
        /// whole. With eacc giving [c] and sacc giving [s], the output is while, c, do, s. States
        /// of pc: 0 not started, 1 while yielded, 2 enumerator opened, 3 inside the condition
        /// items, 4 do yielded, 5 body handed over, 6 finished.
        /// </summary>
        [global::System.Serializable]
        [global::System.Runtime.InteropServices.StructLayout(global::System.Runtime.InteropServices.LayoutKind.Auto, CharSet = global::System.Runtime.InteropServices.CharSet.Auto)]
        [global::System.Runtime.CompilerServices.SpecialName]
        [global::Microsoft.FSharp.Core.CompilationMapping(global::Microsoft.FSharp.Core.SourceConstructFlags.Closure)]
        internal sealed class WhileStatementContainers : global::Microsoft.FSharp.Core.CompilerServices.GeneratedSequenceBase<CodeViewModels.Container>
        {
            /// <summary>
            /// Folded condition; walked item by item between the two keywords.
            /// </summary>
            public global::Vallavan.Folder.Folded<global::Vallavan.Syntax.Expression, global::System.Collections.Generic.IEnumerable<CodeViewModels.Container>> eacc;
            
            /// <summary>
            /// Folded loop body; passed on whole after the do keyword, because nothing follows it.
            /// </summary>
            public global::Vallavan.Folder.Folded<global::Vallavan.Syntax.Statement, global::System.Collections.Generic.IEnumerable<CodeViewModels.Container>> sacc;
            
            /// <summary>
            /// Positions of the while and do keyword containers, in that order.
            /// </summary>
            public global::Vallavan.Syntax.Position p_T_WHILE;
            
            public global::Vallavan.Syntax.Position p_T_DO;
            
            /// <summary>
            /// Enumerator over eacc.Result, open only in states 2 and 3; disposed and set to null
            /// before do is yielded.
            /// </summary>
            [global::System.Diagnostics.DebuggerBrowsable(global::System.Diagnostics.DebuggerBrowsableState.Never)]
            public global::System.Collections.Generic.IEnumerator<CodeViewModels.Container> @enum;
            
            [global::System.Diagnostics.DebuggerBrowsable(global::System.Diagnostics.DebuggerBrowsableState.Never)]
            public int pc;
            
            [global::System.Diagnostics.DebuggerBrowsable(global::System.Diagnostics.DebuggerBrowsableState.Never)]
            public CodeViewModels.Container current;
            
            public WhileStatementContainers(global::Vallavan.Folder.Folded<global::Vallavan.Syntax.Expression, global::System.Collections.Generic.IEnumerable<CodeViewModels.Container>> eacc, global::Vallavan.Folder.Folded<global::Vallavan.Syntax.Statement, global::System.Collections.Generic.IEnumerable<CodeViewModels.Container>> sacc, global::Vallavan.Syntax.Position p_T_WHILE, global::Vallavan.Syntax.Position p_T_DO, global::System.Collections.Generic.IEnumerator<CodeViewModels.Container> @enum, int pc, CodeViewModels.Container current)
            {
                this.eacc = eacc;
                this.sacc = sacc;
                this.p_T_WHILE = p_T_WHILE;
                this.p_T_DO = p_T_DO;
                this.@enum = @enum;
                this.pc = pc;
                this.current = current;
            }
            
            /// <summary>
            /// Steps through the states described on the type; the shared tail after the switch
            /// closes the condition enumerator and yields the do keyword.
            /// </summary>
            public override int GenerateNext(ref global::System.Collections.Generic.IEnumerable<CodeViewModels.Container> next)
            {
                switch (this.pc)
                {
                    case 1:
                    case 3:
                        // State 1, reached after the while keyword, opens the condition
                        // enumerator; state 3 resumes it. An empty condition sequence falls
                        // straight through to the do keyword.
                        if (this.pc == 1)
                        {
                            this.@enum = this.eacc.Result.GetEnumerator();
                            this.pc = 2;
                        }
                        if (this.@enum.MoveNext())
                        {
                            CodeViewModels.Container item = this.@enum.Current;
                            this.pc = 3;
                            this.current = item;
                            return 1;
                        }
                        break;
                    // State 2 remains only when the first MoveNext did not return normally; a
                    // later call goes straight to the closing step.
                    case 2:
                        break;
                    case 4:
                        // The do keyword has been yielded: hand over the body sequence and move to
                        // state 5.
                        this.pc = 5;
                        next = this.sacc.Result;
                        return 2;
                    case 5:
                        // The body has been consumed, so the sequence finishes.
                        this.pc = 6;
                        this.current = null;
                        return 0;
                    case 6:
                        this.current = null;
                        return 0;
                    default:
                        // State 0 yields the while keyword before anything from the condition.
                        this.pc = 1;
                        this.current = CodeViewModels.Container.NewKeywordContainer(this.p_T_WHILE);
                        return 1;
                }
                // pc becomes 6 before Dispose, so a throwing Dispose leaves the state finished and
                // Close will not dispose again; only after disposal succeeds does pc move on to 4.
                this.pc = 6;
                global::Microsoft.FSharp.Core.LanguagePrimitives.IntrinsicFunctions.Dispose<global::System.Collections.Generic.IEnumerator<CodeViewModels.Container>>(this.@enum);
                this.@enum = null;
                this.pc = 4;
                this.current = CodeViewModels.Container.NewKeywordContainer(this.p_T_DO);
                return 1;
            }
            
            /// <summary>
            /// Disposes the condition enumerator if iteration stops in state 2 or 3, and any other
            /// state just finishes. Because pc is set to 6 before Dispose, the loop ends after one
            /// pass, and an exception from Dispose is rethrown only after that.
            /// </summary>
            public override void Close()
            {
                global::System.Exception ex = null;
                while (this.pc != 6)
                {
                    try
                    {
                        if (this.pc == 2 || this.pc == 3)
                        {
                            this.pc = 6;
                            global::Microsoft.FSharp.Core.LanguagePrimitives.IntrinsicFunctions.Dispose<global::System.Collections.Generic.IEnumerator<CodeViewModels.Container>>(this.@enum);
                        }
                        this.pc = 6;
                        this.current = null;
                    }
                    catch (global::System.Exception error)
                    {
                        ex = error;
                    }
                }
                if (ex != null)
                {
                    throw ex;
                }
            }
            
            public override bool CheckClose
            {
                get
                {
                    // True in states 2 and 3, the only states with an open enumerator.
                    switch (this.pc)
                    {
                        case 2:
                        case 3:
                            return true;
                        default:
                            return false;
                    }
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCode]
            public override CodeViewModels.Container LastGenerated
            {
                get
                {
                    return this.current;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCode]
            public override global::System.Collections.Generic.IEnumerator<CodeViewModels.Container> GetFreshEnumerator()
            {
                // Fresh copy from state 0 with the same inputs and positions, so each iteration
                // starts again at the while keyword.
                return new CodeViewModels.WhileStatementContainers(this.eacc, this.sacc, this.p_T_WHILE, this.p_T_DO, default, 0, default);
            }
        }
        
        /// <summary>
        /// Function object for a while statement; returns a lazy WhileStatementContainers sequence.
        /// </summary>
        [global::System.Serializable]
        internal sealed class WhileStatementFolder : global::Microsoft.FSharp.Core.OptimizedClosures.FSharpFunc<global::Vallavan.Semantics.SemanticAnalysis.NodePath, global::Vallavan.Folder.Folded<global::Vallavan.Syntax.Expression, global::System.Collections.Generic.IEnumerable<CodeViewModels.Container>>, global::Vallavan.Folder.Folded<global::Vallavan.Syntax.Statement, global::System.Collections.Generic.IEnumerable<CodeViewModels.Container>>, global::System.Collections.Immutable.ImmutableArray<global::Vallavan.Syntax.Position>, global::System.Collections.Generic.IEnumerable<CodeViewModels.Container>>
        {
            internal static readonly CodeViewModels.WhileStatementFolder Instance = new CodeViewModels.WhileStatementFolder();
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
            internal WhileStatementFolder()
            {
            }
            
            public override global::System.Collections.Generic.IEnumerable<CodeViewModels.Container> Invoke(global::Vallavan.Semantics.SemanticAnalysis.NodePath ctx, global::Vallavan.Folder.Folded<global::Vallavan.Syntax.Expression, global::System.Collections.Generic.IEnumerable<CodeViewModels.Container>> eacc, global::Vallavan.Folder.Folded<global::Vallavan.Syntax.Statement, global::System.Collections.Generic.IEnumerable<CodeViewModels.Container>> sacc, global::System.Collections.Immutable.ImmutableArray<global::Vallavan.Syntax.Position> p)
            {
                // p must hold at least two positions: index 0 is used for while and index 1 for
                // do, and a shorter array makes the indexer throw before any sequence is built.
                global::Vallavan.Syntax.Position p_T_WHILE = p[0];
                global::Vallavan.Syntax.Position p_T_DO = p[1];
                return new CodeViewModels.WhileStatementContainers(eacc, sacc, p_T_WHILE, p_T_DO, default, 0, default);
            }
        }
        
        /// <summary>
        /// Yields a repeat statement: a keyword container at p_T_REPEAT, each container of
        /// sacc.Result, a keyword container at p_T_UNTIL, then eacc.Result handed over whole.
        /// Unlike the while sequence, here the body is walked and the condition comes last. With
        /// sacc giving [s1, s2] and eacc giving [c], the output is repeat, s1, s2, until, c. The pc
        /// states follow WhileStatementContainers, 0 to 6.
        /// </summary>
        [global::System.Serializable]
        [global::System.Runtime.InteropServices.StructLayout(global::System.Runtime.InteropServices.LayoutKind.Auto, CharSet = global::System.Runtime.InteropServices.CharSet.Auto)]
        [global::System.Runtime.CompilerServices.SpecialName]
        [global::Microsoft.FSharp.Core.CompilationMapping(global::Microsoft.FSharp.Core.SourceConstructFlags.Closure)]
        internal sealed class RepeatStatementContainers : global::Microsoft.FSharp.Core.CompilerServices.GeneratedSequenceBase<CodeViewModels.Container>
        {
            /// <summary>
            /// Folded loop body, walked item by item between repeat and until.
            /// </summary>
            public global::Vallavan.Folder.Folded<global::Vallavan.Syntax.Statement, global::System.Collections.Generic.IEnumerable<CodeViewModels.Container>> sacc;
            
            /// <summary>
            /// Folded condition, passed on whole after until, because nothing follows it.
            /// </summary>
            public global::Vallavan.Folder.Folded<global::Vallavan.Syntax.Expression, global::System.Collections.Generic.IEnumerable<CodeViewModels.Container>> eacc;
            
            /// <summary>
            /// Positions of the repeat and until keyword containers, in that order.
            /// </summary>
            public global::Vallavan.Syntax.Position p_T_REPEAT;
            
            public global::Vallavan.Syntax.Position p_T_UNTIL;
            
            /// <summary>
            /// Enumerator over sacc.Result, open only in states 2 and 3; disposed and set to null
            /// before until is yielded.
            /// </summary>
            [global::System.Diagnostics.DebuggerBrowsable(global::System.Diagnostics.DebuggerBrowsableState.Never)]
            public global::System.Collections.Generic.IEnumerator<CodeViewModels.Container> @enum;
            
            [global::System.Diagnostics.DebuggerBrowsable(global::System.Diagnostics.DebuggerBrowsableState.Never)]
            public int pc;
            
            [global::System.Diagnostics.DebuggerBrowsable(global::System.Diagnostics.DebuggerBrowsableState.Never)]
            public CodeViewModels.Container current;
            
            public RepeatStatementContainers(global::Vallavan.Folder.Folded<global::Vallavan.Syntax.Statement, global::System.Collections.Generic.IEnumerable<CodeViewModels.Container>> sacc, global::Vallavan.Folder.Folded<global::Vallavan.Syntax.Expression, global::System.Collections.Generic.IEnumerable<CodeViewModels.Container>> eacc, global::Vallavan.Syntax.Position p_T_REPEAT, global::Vallavan.Syntax.Position p_T_UNTIL, global::System.Collections.Generic.IEnumerator<CodeViewModels.Container> @enum, int pc, CodeViewModels.Container current)
            {
                this.sacc = sacc;
                this.eacc = eacc;
                this.p_T_REPEAT = p_T_REPEAT;
                this.p_T_UNTIL = p_T_UNTIL;
                this.@enum = @enum;
                this.pc = pc;
                this.current = current;
            }
            
            public override int GenerateNext(ref global::System.Collections.Generic.IEnumerable<CodeViewModels.Container> next)
            {
                switch (this.pc)
                {
                    case 1:
                    case 3:
                        // State 1 opens the body enumerator and state 3 resumes it; an empty body
                        // goes straight to the until keyword.
                        if (this.pc == 1)
                        {
                            this.@enum = this.sacc.Result.GetEnumerator();
                            this.pc = 2;
                        }
                        if (this.@enum.MoveNext())
                        {
                            CodeViewModels.Container item = this.@enum.Current;
                            this.pc = 3;
                            this.current = item;
                            return 1;
                        }
                        break;
                    case 2:
                        break;
                    case 4:
                        // The until keyword has been yielded: hand over the condition sequence and
                        // move to state 5.
                        this.pc = 5;
                        next = this.eacc.Result;
                        return 2;
                    case 5:
                        this.pc = 6;
                        this.current = null;
                        return 0;
                    case 6:
                        this.current = null;
                        return 0;
                    default:
                        // State 0 yields the repeat keyword first.
                        this.pc = 1;
                        this.current = CodeViewModels.Container.NewKeywordContainer(this.p_T_REPEAT);
                        return 1;
                }
                // The finished state is set before Dispose so that a throwing Dispose is not
                // repeated by Close; then pc moves to state 4 and the until keyword is yielded.
                this.pc = 6;
                global::Microsoft.FSharp.Core.LanguagePrimitives.IntrinsicFunctions.Dispose<global::System.Collections.Generic.IEnumerator<CodeViewModels.Container>>(this.@enum);
                this.@enum = null;
                this.pc = 4;
                this.current = CodeViewModels.Container.NewKeywordContainer(this.p_T_UNTIL);
                return 1;
            }
            
            /// <summary>
            /// Handles an early stop the same way as the while sequence: only states 2 and 3
            /// dispose the body enumerator, and any exception from Dispose is rethrown after pc
            /// reaches 6.
            /// </summary>
            public override void Close()
            {
                global::System.Exception ex = null;
                while (this.pc != 6)
                {
                    try
                    {
                        if (this.pc == 2 || this.pc == 3)
                        {
                            this.pc = 6;
                            global::Microsoft.FSharp.Core.LanguagePrimitives.IntrinsicFunctions.Dispose<global::System.Collections.Generic.IEnumerator<CodeViewModels.Container>>(this.@enum);
                        }
                        this.pc = 6;
                        this.current = null;
                    }
                    catch (global::System.Exception error)
                    {
                        ex = error;
                    }
                }
                if (ex != null)
                {
                    throw ex;
                }
            }
            
            public override bool CheckClose
            {
                get
                {
                    // True in states 2 and 3, while the body enumerator is open.
                    switch (this.pc)
                    {
                        case 2:
                        case 3:
                            return true;
                        default:
                            return false;
                    }
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCode]
            public override CodeViewModels.Container LastGenerated
            {
                get
                {
                    return this.current;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCode]
            public override global::System.Collections.Generic.IEnumerator<CodeViewModels.Container> GetFreshEnumerator()
            {
                // Fresh copy from state 0 with the same inputs, so each iteration starts again at
                // the repeat keyword.
                return new CodeViewModels.RepeatStatementContainers(this.sacc, this.eacc, this.p_T_REPEAT, this.p_T_UNTIL, default, 0, default);
            }
        }
        
        /// <summary>
        /// Function object for a repeat statement; its statement parameter comes before its
        /// expression parameter, matching the order in which they are yielded.
        /// </summary>
        [global::System.Serializable]
        internal sealed class RepeatStatementFolder : global::Microsoft.FSharp.Core.OptimizedClosures.FSharpFunc<global::Vallavan.Semantics.SemanticAnalysis.NodePath, global::Vallavan.Folder.Folded<global::Vallavan.Syntax.Statement, global::System.Collections.Generic.IEnumerable<CodeViewModels.Container>>, global::Vallavan.Folder.Folded<global::Vallavan.Syntax.Expression, global::System.Collections.Generic.IEnumerable<CodeViewModels.Container>>, global::System.Collections.Immutable.ImmutableArray<global::Vallavan.Syntax.Position>, global::System.Collections.Generic.IEnumerable<CodeViewModels.Container>>
        {
            internal static readonly CodeViewModels.RepeatStatementFolder Instance = new CodeViewModels.RepeatStatementFolder();
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
            internal RepeatStatementFolder()
            {
            }
            
            public override global::System.Collections.Generic.IEnumerable<CodeViewModels.Container> Invoke(global::Vallavan.Semantics.SemanticAnalysis.NodePath ctx, global::Vallavan.Folder.Folded<global::Vallavan.Syntax.Statement, global::System.Collections.Generic.IEnumerable<CodeViewModels.Container>> sacc, global::Vallavan.Folder.Folded<global::Vallavan.Syntax.Expression, global::System.Collections.Generic.IEnumerable<CodeViewModels.Container>> eacc, global::System.Collections.Immutable.ImmutableArray<global::Vallavan.Syntax.Position> p)
            {
                // p must hold at least two positions: index 0 for repeat and index 1 for until.
                global::Vallavan.Syntax.Position p_T_REPEAT = p[0];
                global::Vallavan.Syntax.Position p_T_UNTIL = p[1];
                return new CodeViewModels.RepeatStatementContainers(sacc, eacc, p_T_REPEAT, p_T_UNTIL, default, 0, default);
            }
        }
        
        [global::System.Serializable]
        [global::System.Runtime.InteropServices.StructLayout(global::System.Runtime.InteropServices.LayoutKind.Auto, CharSet = global::System.Runtime.InteropServices.CharSet.Auto)]
        [global::System.Runtime.CompilerServices.SpecialName]
        [global::Microsoft.FSharp.Core.CompilationMapping(global::Microsoft.FSharp.Core.SourceConstructFlags.Closure)]
        internal sealed partial class ForStatementContainers : global::Microsoft.FSharp.Core.CompilerServices.GeneratedSequenceBase<CodeViewModels.Container>
        {
            /// <summary>
            /// State for a for statement's container sequence: three folded expression results, the
            /// folded body, four token positions, three enumerator fields, pc and current. This
            /// field holds the first of the three folded expressions.
            /// </summary>
            public global::Vallavan.Folder.Folded<global::Vallavan.Syntax.Expression, global::System.Collections.Generic.IEnumerable<CodeViewModels.Container>> e1acc;
            
            public global::Vallavan.Folder.Folded<global::Vallavan.Syntax.Expression, global::System.Collections.Generic.IEnumerable<CodeViewModels.Container>> e2acc;
            
            public global::Vallavan.Folder.Folded<global::Vallavan.Syntax.Expression, global::System.Collections.Generic.IEnumerable<CodeViewModels.Container>> e3acc;
            
            /// <summary>
            /// Folded body of the for statement.
            /// </summary>
            public global::Vallavan.Folder.Folded<global::Vallavan.Syntax.Statement, global::System.Collections.Generic.IEnumerable<CodeViewModels.Container>> sacc;
            
            /// <summary>
            /// Token positions for the for keyword, the assignment, the direction token and do,
            /// stored as given.
            /// </summary>
            public global::Vallavan.Syntax.Position p_T_FOR;
            
            public global::Vallavan.Syntax.Position p_T_ASSIGN;
            
            public global::Vallavan.Syntax.Position p_T_ForDirection;
            
            public global::Vallavan.Syntax.Position p_T_DO;
            
            /// <summary>
            /// Three separate enumerator fields, so each open enumerator can be held and disposed
            /// on its own.
            /// </summary>
            [global::System.Diagnostics.DebuggerBrowsable(global::System.Diagnostics.DebuggerBrowsableState.Never)]
            public global::System.Collections.Generic.IEnumerator<CodeViewModels.Container> @enum;
            
            [global::System.Diagnostics.DebuggerBrowsable(global::System.Diagnostics.DebuggerBrowsableState.Never)]
            public global::System.Collections.Generic.IEnumerator<CodeViewModels.Container> enum0;
            
            [global::System.Diagnostics.DebuggerBrowsable(global::System.Diagnostics.DebuggerBrowsableState.Never)]
            public global::System.Collections.Generic.IEnumerator<CodeViewModels.Container> enum1;
            
            /// <summary>
            /// State number of this sequence, stored exactly as passed to the constructor.
            /// </summary>
            [global::System.Diagnostics.DebuggerBrowsable(global::System.Diagnostics.DebuggerBrowsableState.Never)]
            public int pc;
            
            [global::System.Diagnostics.DebuggerBrowsable(global::System.Diagnostics.DebuggerBrowsableState.Never)]
            public CodeViewModels.Container current;
            
            /// <summary>
            /// Stores every argument unchanged; no child sequence is read here, so building the
            /// object does no enumeration work.
            /// </summary>
            public ForStatementContainers(global::Vallavan.Folder.Folded<global::Vallavan.Syntax.Expression, global::System.Collections.Generic.IEnumerable<CodeViewModels.Container>> e1acc, global::Vallavan.Folder.Folded<global::Vallavan.Syntax.Expression, global::System.Collections.Generic.IEnumerable<CodeViewModels.Container>> e2acc, global::Vallavan.Folder.Folded<global::Vallavan.Syntax.Expression, global::System.Collections.Generic.IEnumerable<CodeViewModels.Container>> e3acc, global::Vallavan.Folder.Folded<global::Vallavan.Syntax.Statement, global::System.Collections.Generic.IEnumerable<CodeViewModels.Container>> sacc, global::Vallavan.Syntax.Position p_T_FOR, global::Vallavan.Syntax.Position p_T_ASSIGN, global::Vallavan.Syntax.Position p_T_ForDirection, global::Vallavan.Syntax.Position p_T_DO, global::System.Collections.Generic.IEnumerator<CodeViewModels.Container> @enum, global::System.Collections.Generic.IEnumerator<CodeViewModels.Container> enum0, global::System.Collections.Generic.IEnumerator<CodeViewModels.Container> enum1, int pc, CodeViewModels.Container current)
            {
                this.e1acc = e1acc;
                this.e2acc = e2acc;
                this.e3acc = e3acc;
                this.sacc = sacc;
                this.p_T_FOR = p_T_FOR;
                this.p_T_ASSIGN = p_T_ASSIGN;
                this.p_T_ForDirection = p_T_ForDirection;
                this.p_T_DO = p_T_DO;
                this.@enum = @enum;
                this.enum0 = enum0;
                this.enum1 = enum1;
                this.pc = pc;
                this.current = current;
            }
        }
    }
}
