/*
 * Turns a stream of CodeToken values into what a colored code view needs. Runs of blanks are
 * joined to neighbouring tokens, tokens are cut into lines at separator tokens, and each line gets
 * the source offset where it starts. Tokens become CodeSpan records with a line and column, and
 * those spans can be rebased into a smaller preview window. Each sequence class is a lazy
 * enumerator built on GeneratedSequenceBase: GenerateNext resumes from the state kept in pc and
 * returns 1 to yield current, 0 to stop, or 2 to hand over to the sequence put in next. The
 * remaining classes are small function objects: two token predicates, a span mapper, a span
 * chooser, and a pair that builds and appends sequences of node path, declarations, statement and
 * positions.
 */
using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.Runtime.CompilerServices;
using System.Runtime.InteropServices;
using Microsoft.FSharp.Collections;
using Microsoft.FSharp.Core;
using Microsoft.FSharp.Core.CompilerServices;
using Vallavan.Syntax;
using NodePath = Vallavan.Semantics.SemanticAnalysis.NodePath;

namespace Vallavan.Services.WorkspaceQuery
{
    public static partial class CodeColoring
    {
        internal sealed partial class IndentedTokenSequence : GeneratedSequenceBase<CodeToken>
        {
            /// <summary>
            /// Starts a new enumeration from state 0 over the same indent, tokens and atLineStart
            /// values, so every enumeration begins at the first token.
            /// </summary>
            [DebuggerNonUserCode]
            public override IEnumerator<CodeToken> GetFreshEnumerator()
            {
                return new IndentedTokenSequence(indent, tokens, atLineStart, null, 0, null);
            }
        }

        /// <summary>
        /// Lazy sequence that passes tokens with tags 1, 22 and 23 through unchanged and collects
        /// every other token, together with the non-empty Blanks tokens around it, into buffer.
        /// FlushBufferedToken then turns that buffer into one output token. A non-blank token that
        /// arrives while driving is already set causes a flush first. States in pc: 0 not started,
        /// 1 reading, 2 flushed before a structural token, 3 structural token yielded, 4 flushed
        /// before a new driving token, 5 final flush yielded, 6 finished.
        /// </summary>
        [Serializable]
        [StructLayout(LayoutKind.Auto, CharSet = CharSet.Auto)]
        [SpecialName]
        [CompilationMapping(SourceConstructFlags.Closure)]
        internal sealed class BlankJoiningSequence : GeneratedSequenceBase<CodeToken>
        {
            /// <summary>
            /// Input tokens; a new enumerator over them is opened each time the sequence starts
            /// from state 0.
            /// </summary>
            public IEnumerable<CodeToken> tokens;

            /// <summary>
            /// Tokens waiting to be merged: the driving token and the blanks buffered with it.
            /// GetFreshEnumerator hands this same list object to every new enumerator.
            /// </summary>
            public List<CodeToken> buffer;

            /// <summary>
            /// Mutable cell holding the non-blank token the current buffer is built around. It is
            /// ValueNone while only blanks, or nothing, have been buffered, and it decides whether
            /// a new non-blank token forces a flush.
            /// </summary>
            public FSharpRef<FSharpValueOption<CodeToken>> driving;

            /// <summary>
            /// Input token still pending across a yield, such as the structural token to emit in
            /// state 2 or the token to buffer in state 4.
            /// </summary>
            public CodeToken token;

            /// <summary>
            /// Input enumerator; it is open only in states 1 to 4, which is why Close and
            /// CheckClose treat exactly those states as needing disposal.
            /// </summary>
            [DebuggerBrowsable(DebuggerBrowsableState.Never)]
            public IEnumerator<CodeToken> @enum;

            /// <summary>
            /// Resume point of GenerateNext; 6 is terminal, and every later call then returns 0.
            /// </summary>
            [DebuggerBrowsable(DebuggerBrowsableState.Never)]
            public int pc;

            /// <summary>
            /// Value exposed through LastGenerated after GenerateNext returns 1; it is set to null
            /// once the sequence ends.
            /// </summary>
            [DebuggerBrowsable(DebuggerBrowsableState.Never)]
            public CodeToken current;

            /// <summary>
            /// Takes the full state so that GetFreshEnumerator can build an instance back at state
            /// 0 with the same inputs.
            /// </summary>
            public BlankJoiningSequence(IEnumerable<CodeToken> tokens, List<CodeToken> buffer, FSharpRef<FSharpValueOption<CodeToken>> driving, CodeToken token, IEnumerator<CodeToken> @enum, int pc, CodeToken current)
            {
                this.tokens = tokens;
                this.buffer = buffer;
                this.driving = driving;
                this.token = token;
                this.@enum = @enum;
                this.pc = pc;
                this.current = current;
            }

            /// <summary>
            /// Resumes at pc, finishes the step cut short by the previous yield, then reads input
            /// until something must be yielded. Example with x, blank, y: x is buffered and becomes
            /// driving, and the blank is buffered. y finds driving set, so the buffer is flushed
            /// and yielded with pc 4. The next call makes y the driving token and buffers it, and
            /// at end of input the last buffer is flushed in state 5.
            /// </summary>
            public override int GenerateNext(ref IEnumerable<CodeToken> next)
            {
                bool finished = false;
                switch (pc)
                {
                    // On re-entry in state 1 the loop is skipped and the end-of-input steps run
                    // directly.
                    case 1:
                        finished = true;
                        break;
                    // The buffer was flushed ahead of a structural token; now the token itself is
                    // yielded, so the flush always comes before the token that ended it.
                    case 2:
                        pc = 3;
                        current = token;
                        return 1;
                    // The structural token has been yielded; drop the reference and keep reading.
                    case 3:
                        token = null;
                        break;
                    // The flush for the previous driving token has been yielded; the token that
                    // caused it now becomes the new driving token and starts the next buffer.
                    case 4:
                        driving.contents = FSharpValueOption<CodeToken>.NewValueSome(token);
                        buffer.Add(token);
                        token = null;
                        break;
                    // The final flush was yielded; move to the terminal state.
                    case 5:
                        pc = 6;
                        current = null;
                        return 0;
                    case 6:
                        current = null;
                        return 0;
                    // First call: open the input enumerator and start reading.
                    default:
                        @enum = tokens.GetEnumerator();
                        pc = 1;
                        break;
                }

                while (!finished && @enum.MoveNext())
                {
                    token = @enum.Current;
                    switch (token.Tag)
                    {
                        // Tags 1, 22 (the tag IsLineBreakToken tests) and 23 are never buffered.
                        // Any pending buffer is flushed first, so blanks never merge across these
                        // tokens.
                        case 1:
                        case 22:
                        case 23:
                            if (buffer.Count != 0)
                            {
                                pc = 2;
                                current = FlushBufferedToken(buffer, driving, null);
                                return 1;
                            }

                            pc = 3;
                            current = token;
                            return 1;
                        case 21:
                            {
                                // Blanks are only collected, never yielded on their own, and a
                                // zero-width blank such as StartIndex 4, StopIndex 4 is dropped.
                                // Blanks seen before any non-blank token stay in the buffer and
                                // join the next driving token.
                                CodeToken.Blanks blanks = (CodeToken.Blanks)token;
                                Position item = blanks.item;
                                if (item.StartIndex != item.StopIndex)
                                {
                                    buffer.Add(token);
                                }

                                break;
                            }
                        // Any other token: if a driving token is already buffered, that group is
                        // flushed first and this token is deferred to state 4. Otherwise it
                        // becomes the driving token right away.
                        default:
                            if (driving.contents.IsSome)
                            {
                                pc = 4;
                                current = FlushBufferedToken(buffer, driving, null);
                                return 1;
                            }

                            driving.contents = FSharpValueOption<CodeToken>.NewValueSome(token);
                            buffer.Add(token);
                            break;
                    }

                    token = null;
                }

                // Input is exhausted, so the enumerator is disposed before the final flush is
                // yielded.
                pc = 6;
                LanguagePrimitives.IntrinsicFunctions.Dispose(@enum);
                @enum = null;
                // A leftover buffer, for example trailing blanks or the last driving token, is
                // flushed as one final token.
                if (buffer.Count != 0)
                {
                    pc = 5;
                    current = FlushBufferedToken(buffer, driving, null);
                    return 1;
                }

                pc = 6;
                current = null;
                return 0;
            }

            /// <summary>
            /// Moves to state 6, disposing the input enumerator if one is open (states 1 to 4). pc
            /// is set before Dispose, so each Dispose is attempted at most once. A caught exception
            /// is unwrapped from RuntimeWrappedException and rethrown after cleanup.
            /// </summary>
            public override void Close()
            {
                Exception error = null;
                while (pc != 6)
                {
                    try
                    {
                        if (pc >= 1 && pc <= 4)
                        {
                            pc = 6;
                            LanguagePrimitives.IntrinsicFunctions.Dispose(@enum);
                        }

                        pc = 6;
                        current = null;
                    }
                    catch (Exception ex)
                    {
                        error = (Exception)(ex is RuntimeWrappedException wrapped ? wrapped.WrappedException : ex);
                    }
                }

                if (error != null)
                {
                    throw error;
                }
            }

            /// <summary>
            /// True only while the input enumerator is open, meaning Close has something to
            /// dispose.
            /// </summary>
            public override bool CheckClose
            {
                get
                {
                    return pc switch
                    {
                        1 => true,
                        2 => true,
                        3 => true,
                        4 => true,
                        _ => false,
                    };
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
            /// Starts over at state 0 with the same tokens; the buffer list and driving cell are
            /// the same objects shared with earlier enumerations.
            /// </summary>
            [DebuggerNonUserCode]
            public override IEnumerator<CodeToken> GetFreshEnumerator()
            {
                return new BlankJoiningSequence(tokens, buffer, driving, null, null, 0, null);
            }
        }

        /// <summary>
        /// Predicate that is true for tokens with tag 22, a tag BlankJoiningSequence treats as
        /// structural.
        /// </summary>
        [SpecialName]
        [Serializable]
        [StructLayout(LayoutKind.Auto, CharSet = CharSet.Auto)]
        [CompilationMapping(SourceConstructFlags.Closure)]
        internal static class IsLineBreakToken
        {
            internal static bool Invoke(CodeToken t)
            {
                return t.Tag == 22;
            }
        }

        /// <summary>
        /// Predicate that defers to the token's own IsAstNode flag.
        /// </summary>
        [SpecialName]
        [Serializable]
        [StructLayout(LayoutKind.Auto, CharSet = CharSet.Auto)]
        [CompilationMapping(SourceConstructFlags.Closure)]
        internal static class IsAstNodeToken
        {
            internal static bool Invoke(CodeToken t)
            {
                return t.IsAstNode;
            }
        }

        /// <summary>
        /// Yields at most one CodeLineTokens for a single line's tokens. It yields nothing when
        /// showComments is false and isCommentLine is true. An empty lineTokens gives an entry with
        /// no start offset and an empty array. Otherwise the entry holds the offset where the line
        /// starts in source and a copy of the tokens.
        /// </summary>
        [Serializable]
        [StructLayout(LayoutKind.Auto, CharSet = CharSet.Auto)]
        [SpecialName]
        [CompilationMapping(SourceConstructFlags.Closure)]
        internal sealed class CodeLineSequence : GeneratedSequenceBase<CodeLineTokens>
        {
            /// <summary>
            /// Full source text, scanned backwards from the line's first token to find where the
            /// line begins.
            /// </summary>
            public string source;

            public bool showComments;

            /// <summary>
            /// Tokens of this one line in order; the first token's StartIndex is where the backward
            /// scan starts.
            /// </summary>
            public List<CodeToken> lineTokens;

            public bool isCommentLine;

            [DebuggerBrowsable(DebuggerBrowsableState.Never)]
            public int pc;

            [DebuggerBrowsable(DebuggerBrowsableState.Never)]
            public CodeLineTokens current;

            public CodeLineSequence(string source, bool showComments, List<CodeToken> lineTokens, bool isCommentLine, int pc, CodeLineTokens current)
            {
                this.source = source;
                this.showComments = showComments;
                this.lineTokens = lineTokens;
                this.isCommentLine = isCommentLine;
                this.pc = pc;
                this.current = current;
            }

            /// <summary>
            /// Runs once: the first call either yields the line or stops, and any later call
            /// reaches state 3 and returns 0. The start offset comes from walking back from the
            /// first token's StartIndex until a '\n' is found or index 0 is reached. Example with
            /// source "ab\ncd": a first token at 3 checks 'c', then finds '\n' at 2, giving start
            /// 3. A first token at 1 checks 'b', stops at 0 without a break, and source[0] is 'a',
            /// giving 0.
            /// </summary>
            public override int GenerateNext(ref IEnumerable<CodeLineTokens> next)
            {
                switch (pc)
                {
                    // After the single yield, finish.
                    case 1:
                    case 2:
                        pc = 3;
                        break;
                    case 3:
                        break;
                    default:
                        // Hidden comment lines produce no element at all, not even an empty one.
                        if (!showComments && isCommentLine)
                        {
                            pc = 3;
                            break;
                        }

                        if (lineTokens.Count != 0)
                        {
                            FSharpRef<int> offset = new FSharpRef<int>(lineTokens[0].Position.StartIndex);
                            FSharpRef<bool> breakCrossed = new FSharpRef<bool>(false);
                            // The scan starts by checking the token's own position and never
                            // checks index 0; a token at index 0 skips the scan entirely.
                            while (offset.contents > 0 && !breakCrossed.contents)
                            {
                                if (source[offset.contents] == '\n')
                                {
                                    breakCrossed.contents = true;
                                }
                                else
                                {
                                    offset.contents--;
                                }
                            }

                            pc = 2;
                            // offset points at the '\n', so the line begins one character later.
                            // The source[0] test covers what the scan never checks: for "\nxy"
                            // with the first token at 1, the scan stops at 0 without breakCrossed,
                            // yet the line starts at 1. ToArray copies the list, so the yielded
                            // tokens do not follow later changes to it.
                            current = new CodeLineTokens(FSharpOption<int>.Some((breakCrossed.contents || (source.Length > 0 && source[0] == '\n')) ? offset.contents + 1 : 0), lineTokens.ToArray());
                            return 1;
                        }

                        // An empty line still yields one element, with no start offset and no
                        // tokens.
                        pc = 1;
                        current = new CodeLineTokens(null, Array.Empty<CodeToken>());
                        return 1;
                }

                current = null;
                return 0;
            }

            /// <summary>
            /// Nothing is held open, so closing only marks the sequence finished; for the same
            /// reason CheckClose is always false.
            /// </summary>
            public override void Close()
            {
                pc = 3;
            }

            public override bool CheckClose
            {
                get
                {
                    return false;
                }
            }

            [DebuggerNonUserCode]
            public override CodeLineTokens LastGenerated
            {
                get
                {
                    return current;
                }
            }

            /// <summary>
            /// Restarts from state 0 over the same source, flag and token list.
            /// </summary>
            [DebuggerNonUserCode]
            public override IEnumerator<CodeLineTokens> GetFreshEnumerator()
            {
                return new CodeLineSequence(source, showComments, lineTokens, isCommentLine, 0, null);
            }
        }

        /// <summary>
        /// Splits the token stream into lines at tag 23 tokens, which are dropped, and yields every
        /// element that bys returns for each line's tokens, in order. A separator always triggers a
        /// call, even when the collected line is empty. At the end, remaining tokens are passed to
        /// bys only if there are any. States in pc: 0 not started, 1 reading tokens, 2 and 3
        /// draining an inner enumerator, 4 last line handed off, 5 finished.
        /// </summary>
        [Serializable]
        [StructLayout(LayoutKind.Auto, CharSet = CharSet.Auto)]
        [SpecialName]
        [CompilationMapping(SourceConstructFlags.Closure)]
        internal sealed class LineTokenSequence : GeneratedSequenceBase<CodeLineTokens>
        {
            public string source;

            public bool showComments;

            public IEnumerable<CodeToken> tokens;

            /// <summary>
            /// Cell holding the tokens of the line being collected. A new list replaces it after
            /// each line, so a list already passed to bys is never appended to again.
            /// </summary>
            public FSharpRef<List<CodeToken>> lineTokens;

            /// <summary>
            /// Outer enumerator over tokens, open in states 1 to 3.
            /// </summary>
            [DebuggerBrowsable(DebuggerBrowsableState.Never)]
            public IEnumerator<CodeToken> @enum;

            /// <summary>
            /// Enumerator over the sequence bys returned for the current line; it is null while
            /// tokens are being collected.
            /// </summary>
            [DebuggerBrowsable(DebuggerBrowsableState.Never)]
            public IEnumerator<CodeLineTokens> enum0;

            [DebuggerBrowsable(DebuggerBrowsableState.Never)]
            public int pc;

            [DebuggerBrowsable(DebuggerBrowsableState.Never)]
            public CodeLineTokens current;

            public LineTokenSequence(string source, bool showComments, IEnumerable<CodeToken> tokens, FSharpRef<List<CodeToken>> lineTokens, IEnumerator<CodeToken> @enum, IEnumerator<CodeLineTokens> enum0, int pc, CodeLineTokens current)
            {
                this.source = source;
                this.showComments = showComments;
                this.tokens = tokens;
                this.lineTokens = lineTokens;
                this.@enum = @enum;
                this.enum0 = enum0;
                this.pc = pc;
                this.current = current;
            }

            /// <summary>
            /// Each call first drains any open inner enumerator, then reads tokens until a
            /// separator opens a new one. Example: for a, b, sep, c it yields everything bys gives
            /// for [a, b]. Since c is left over at the end, it then returns 2 with next set to bys
            /// for [c], and the rest of the output comes from that sequence. A later call in state
            /// 4 just finishes.
            /// </summary>
            public override int GenerateNext(ref IEnumerable<CodeLineTokens> next)
            {
                bool finished = false;
                switch (pc)
                {
                    case 1:
                        finished = true;
                        break;
                    // Re-entry with an inner enumerator just opened: close it and start a new line
                    // list.
                    case 2:
                        pc = 1;
                        LanguagePrimitives.IntrinsicFunctions.Dispose(enum0);
                        enum0 = null;
                        lineTokens.contents = new List<CodeToken>();
                        break;
                    // An inner element was yielded; the loop below keeps draining enum0.
                    case 3:
                        break;
                    // The last line was handed off through next; drop the line cell and finish.
                    case 4:
                        lineTokens = null;
                        pc = 5;
                        current = null;
                        return 0;
                    case 5:
                        current = null;
                        return 0;
                    default:
                        // First call: each enumeration gets its own line cell, so enumerations do
                        // not share collected tokens.
                        lineTokens = new FSharpRef<List<CodeToken>>(new List<CodeToken>());
                        @enum = tokens.GetEnumerator();
                        pc = 1;
                        break;
                }

                while (!finished)
                {
                    if (enum0 != null)
                    {
                        if (enum0.MoveNext())
                        {
                            pc = 3;
                            current = enum0.Current;
                            return 1;
                        }

                        // The inner sequence is exhausted: dispose it and collect the next line in
                        // a new list.
                        pc = 1;
                        LanguagePrimitives.IntrinsicFunctions.Dispose(enum0);
                        enum0 = null;
                        lineTokens.contents = new List<CodeToken>();
                    }

                    if (!@enum.MoveNext())
                    {
                        break;
                    }

                    CodeToken codeToken = @enum.Current;
                    // Non-separator tokens accumulate; a tag 23 token ends the line and is not
                    // itself passed on.
                    if (codeToken.Tag != 23)
                    {
                        lineTokens.contents.Add(codeToken);
                    }
                    else
                    {
                        enum0 = bys(source, showComments, lineTokens.contents).GetEnumerator();
                        // pc 2 marks the inner enumerator as open before the loop pulls its first
                        // element.
                        pc = 2;
                    }
                }

                // Input is exhausted: close the outer enumerator before handing off any last line.
                pc = 5;
                LanguagePrimitives.IntrinsicFunctions.Dispose(@enum);
                @enum = null;
                // A trailing line with no separator after it is still emitted. An empty remainder,
                // from input that ends in a separator or from no input, adds no call to bys.
                if (lineTokens.contents.Count > 0)
                {
                    pc = 4;
                    next = bys(source, showComments, lineTokens.contents);
                    return 2;
                }

                lineTokens = null;
                pc = 5;
                current = null;
                return 0;
            }

            /// <summary>
            /// Disposes the inner and then the outer enumerator, depending on how far the sequence
            /// got, and moves pc to 5. pc is changed before each Dispose, so each is attempted at
            /// most once, and the last caught exception is rethrown afterwards.
            /// </summary>
            public override void Close()
            {
                Exception error = null;
                while (pc != 5)
                {
                    try
                    {
                        if (pc == 2 || pc == 3)
                        {
                            pc = 1;
                            LanguagePrimitives.IntrinsicFunctions.Dispose(enum0);
                        }

                        if (pc == 1)
                        {
                            pc = 5;
                            LanguagePrimitives.IntrinsicFunctions.Dispose(@enum);
                        }

                        pc = 5;
                        current = null;
                    }
                    catch (Exception ex)
                    {
                        error = (Exception)(ex is RuntimeWrappedException wrapped ? wrapped.WrappedException : ex);
                    }
                }

                if (error != null)
                {
                    throw error;
                }
            }

            /// <summary>
            /// True while either enumerator may be open (states 1 to 3).
            /// </summary>
            public override bool CheckClose
            {
                get
                {
                    return pc switch
                    {
                        1 => true,
                        2 => true,
                        3 => true,
                        _ => false,
                    };
                }
            }

            [DebuggerNonUserCode]
            public override CodeLineTokens LastGenerated
            {
                get
                {
                    return current;
                }
            }

            /// <summary>
            /// Passes null for the line cell and both enumerators, so state 0 creates new ones.
            /// </summary>
            [DebuggerNonUserCode]
            public override IEnumerator<CodeLineTokens> GetFreshEnumerator()
            {
                return new LineTokenSequence(source, showComments, tokens, null, null, null, 0, null);
            }
        }

        /// <summary>
        /// Maps one token to zero or one CodeSpan using starts, the source offsets at which lines
        /// begin. Tokens with tag 21 (Blanks) or 23, and zero-width tokens, give an empty sequence.
        /// </summary>
        [Serializable]
        internal sealed class TokenSpanMapper : FSharpFunc<CodeToken, IEnumerable<CodeSpan>>
        {
            public int[] starts;

            [DebuggerNonUserCode]
            internal TokenSpanMapper(int[] starts)
            {
                this.starts = starts;
            }

            public override IEnumerable<CodeSpan> Invoke(CodeToken token)
            {
                Position position = token.Position;
                switch (token.Tag)
                {
                    case 21:
                    case 23:
                        return SeqModule.Empty<CodeSpan>();
                }

                // Width is StopIndex minus StartIndex, so equal indexes mean an empty token that
                // gets no span.
                if (position.StopIndex > position.StartIndex)
                {
                    int line = lineOf(starts, position.StartIndex);
                    return SeqModule.Singleton(new CodeSpan(line, position.StartIndex - starts[line], position.StartIndex, position.StopIndex - position.StartIndex, token.Kind, token.Reference));
                }

                return SeqModule.Empty<CodeSpan>();
            }
        }

        /// <summary>
        /// Rebases a span into a preview that starts at firstLine and firstColumn. removed holds,
        /// for each preview line, how many leading columns were cut. Spans outside the preview
        /// lines, or starting inside the cut part, give None.
        /// </summary>
        [Serializable]
        internal sealed class PreviewSpanChooser : FSharpFunc<CodeSpan, FSharpOption<CodeSpan>>
        {
            /// <summary>
            /// One entry per preview line; its length is also how many lines the preview covers.
            /// </summary>
            public int[] removed;

            public int firstLine;

            public int firstColumn;

            [DebuggerNonUserCode]
            internal PreviewSpanChooser(int[] removed, int firstLine, int firstColumn)
            {
                this.removed = removed;
                this.firstLine = firstLine;
                this.firstColumn = firstColumn;
            }

            public override FSharpOption<CodeSpan> Invoke(CodeSpan span)
            {
                int line = span.line - firstLine;
                if (line < 0 || line >= removed.Length)
                {
                    return null;
                }

                // firstColumn shifts only the first preview line, since later lines start at
                // column 0 in the source as well.
                int column = span.column - ((line == 0) ? firstColumn : 0) - removed[line];
                if (column < 0)
                {
                    return null;
                }

                return FSharpOption<CodeSpan>.Some(new CodeSpan(line, column, span.startIndex, span.length, span.kind, span.reference));
            }
        }

        /// <summary>
        /// Two-argument function object that lazily concatenates two sequences of node path with
        /// (declarations, statement, positions) tuples through Seq.append; it holds no state, so
        /// the single Instance is reused.
        /// </summary>
        [Serializable]
        internal sealed class AppendSequences : OptimizedClosures.FSharpFunc<IEnumerable<Tuple<NodePath, Tuple<FSharpOption<VariableDeclarations>, Vallavan.Syntax.Statement, FSharpList<Position>>>>, IEnumerable<Tuple<NodePath, Tuple<FSharpOption<VariableDeclarations>, Vallavan.Syntax.Statement, FSharpList<Position>>>>, IEnumerable<Tuple<NodePath, Tuple<FSharpOption<VariableDeclarations>, Vallavan.Syntax.Statement, FSharpList<Position>>>>>
        {
            [DebuggerNonUserCode]
            internal AppendSequences()
            {
            }

            public override IEnumerable<Tuple<NodePath, Tuple<FSharpOption<VariableDeclarations>, Vallavan.Syntax.Statement, FSharpList<Position>>>> Invoke(IEnumerable<Tuple<NodePath, Tuple<FSharpOption<VariableDeclarations>, Vallavan.Syntax.Statement, FSharpList<Position>>>> source1, IEnumerable<Tuple<NodePath, Tuple<FSharpOption<VariableDeclarations>, Vallavan.Syntax.Statement, FSharpList<Position>>>> source2)
            {
                return SeqModule.Append(source1, source2);
            }

            internal static readonly AppendSequences Instance = new AppendSequences();
        }

        /// <summary>
        /// Function object that takes a node path, optional folded variable declarations, a folded
        /// statement and a position list. It returns a one-element sequence pairing the path with
        /// the declarations' Source (or None), the statement's Source and the positions. Only the
        /// Source of each Folded value is read; anything else they carry is ignored here.
        /// </summary>
        [Serializable]
        internal sealed class ProcedureFoldFunctions : OptimizedClosures.FSharpFunc<NodePath, FSharpOption<Vallavan.Folder.Folded<VariableDeclarations, IEnumerable<Tuple<NodePath, Tuple<FSharpOption<VariableDeclarations>, Vallavan.Syntax.Statement, FSharpList<Position>>>>>>, Vallavan.Folder.Folded<Vallavan.Syntax.Statement, IEnumerable<Tuple<NodePath, Tuple<FSharpOption<VariableDeclarations>, Vallavan.Syntax.Statement, FSharpList<Position>>>>>, FSharpList<Position>, IEnumerable<Tuple<NodePath, Tuple<FSharpOption<VariableDeclarations>, Vallavan.Syntax.Statement, FSharpList<Position>>>>>
        {
            [DebuggerNonUserCode]
            internal ProcedureFoldFunctions()
            {
            }

            public override IEnumerable<Tuple<NodePath, Tuple<FSharpOption<VariableDeclarations>, Vallavan.Syntax.Statement, FSharpList<Position>>>> Invoke(NodePath ctx, FSharpOption<Vallavan.Folder.Folded<VariableDeclarations, IEnumerable<Tuple<NodePath, Tuple<FSharpOption<VariableDeclarations>, Vallavan.Syntax.Statement, FSharpList<Position>>>>>> v, Vallavan.Folder.Folded<Vallavan.Syntax.Statement, IEnumerable<Tuple<NodePath, Tuple<FSharpOption<VariableDeclarations>, Vallavan.Syntax.Statement, FSharpList<Position>>>>> s, FSharpList<Position> p)
            {
                NodePath ctx2 = ctx;
                FSharpOption<VariableDeclarations> vdecls;
                // v is None (null) when there are no declarations, which gives None in the result
                // tuple.
                if (v != null)
                {
                    FSharpOption<Vallavan.Folder.Folded<VariableDeclarations, IEnumerable<Tuple<NodePath, Tuple<FSharpOption<VariableDeclarations>, Vallavan.Syntax.Statement, FSharpList<Position>>>>>> folded = v;
                    Vallavan.Folder.Folded<VariableDeclarations, IEnumerable<Tuple<NodePath, Tuple<FSharpOption<VariableDeclarations>, Vallavan.Syntax.Statement, FSharpList<Position>>>>> value = folded.Value;
                    vdecls = FSharpOption<VariableDeclarations>.Some(value.Source);
                }
                else
                {
                    vdecls = null;
                }

                return SeqModule.Singleton(Tuple.Create(ctx2, Tuple.Create(vdecls, s.Source, p)));
            }

            internal static readonly ProcedureFoldFunctions Instance = new ProcedureFoldFunctions();
        }
    }
}
