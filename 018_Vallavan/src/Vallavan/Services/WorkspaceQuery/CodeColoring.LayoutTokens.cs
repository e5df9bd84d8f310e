/*
 * Builds the lazy token sequences used for code coloring, along with small function objects that
 * each return CountPositions of a position list and ignore their other arguments.
 * CommentBlankTokenSequence splits text into Newline, Blanks and Comment tokens line by line.
 * SourceGapTokenSequence tokenizes the source between a shared offset and a stop index.
 * FragmentTokenSequence interleaves known tokens with those gap tokens, and IndentedTokenSequence
 * shifts the first Blanks or Comment token of each line by an indent. The sequences share state
 * through ref cells, an int offset and a bool line-start flag. GenerateNext returns 0 when done, 1
 * with current set, or 2 with next set to hand over to another sequence.
 */
using System;
using System.Collections;
using System.Collections.Generic;
namespace Vallavan.Services.WorkspaceQuery
{
  public static partial class CodeColoring
  {
    /// <summary>
    /// Function object taking a unit, two folded expression values and a position list. It ignores
    /// everything but the list and returns CountPositions of it, so the folded values never affect
    /// the result. The object holds no state, so one shared Instance serves every caller.
    /// </summary>
    [global::System.Serializable]
    internal sealed class ExpressionFoldCounter : global::Microsoft.FSharp.Core.OptimizedClosures.FSharpFunc<global::Microsoft.FSharp.Core.Unit,global::Vallavan.Folder.Folded<global::Vallavan.Syntax.Expression,int>,global::Vallavan.Folder.Folded<global::Vallavan.Syntax.Expression,int>,global::Microsoft.FSharp.Collections.FSharpList<global::Vallavan.Syntax.Position>,int>
    {
      [global::System.Diagnostics.DebuggerNonUserCode]
      internal ExpressionFoldCounter() : base()
      {
      }

      public override int Invoke(global::Microsoft.FSharp.Core.Unit unit, global::Vallavan.Folder.Folded<global::Vallavan.Syntax.Expression,int> left, global::Vallavan.Folder.Folded<global::Vallavan.Syntax.Expression,int> right, global::Microsoft.FSharp.Collections.FSharpList<global::Vallavan.Syntax.Position> p)
      {
        return CodeColoring.CountPositions(p);
      }

      internal static readonly CodeColoring.ExpressionFoldCounter Instance = new CodeColoring.ExpressionFoldCounter();
    }

    /// <summary>
    /// Has the same signature and body as ExpressionFoldCounter, so for equal position lists the
    /// two return the same count.
    /// </summary>
    [global::System.Serializable]
    internal sealed class ExpressionFoldCounterAlt : global::Microsoft.FSharp.Core.OptimizedClosures.FSharpFunc<global::Microsoft.FSharp.Core.Unit,global::Vallavan.Folder.Folded<global::Vallavan.Syntax.Expression,int>,global::Vallavan.Folder.Folded<global::Vallavan.Syntax.Expression,int>,global::Microsoft.FSharp.Collections.FSharpList<global::Vallavan.Syntax.Position>,int>
    {
      [global::System.Diagnostics.DebuggerNonUserCode]
      internal ExpressionFoldCounterAlt() : base()
      {
      }

      public override int Invoke(global::Microsoft.FSharp.Core.Unit unit, global::Vallavan.Folder.Folded<global::Vallavan.Syntax.Expression,int> left, global::Vallavan.Folder.Folded<global::Vallavan.Syntax.Expression,int> right, global::Microsoft.FSharp.Collections.FSharpList<global::Vallavan.Syntax.Position> p)
      {
        return CodeColoring.CountPositions(p);
      }

      internal static readonly CodeColoring.ExpressionFoldCounterAlt Instance = new CodeColoring.ExpressionFoldCounterAlt();
    }

    /// <summary>
    /// Takes a unit, a string and a position list, ignores the string, and returns CountPositions
    /// of the list. StringPositionCounterAlt and StringPositionCounterSecond below have this same
    /// signature and body.
    /// </summary>
    [global::System.Serializable]
    internal sealed class StringPositionCounter : global::Microsoft.FSharp.Core.OptimizedClosures.FSharpFunc<global::Microsoft.FSharp.Core.Unit,string,global::Microsoft.FSharp.Collections.FSharpList<global::Vallavan.Syntax.Position>,int>
    {
      [global::System.Diagnostics.DebuggerNonUserCode]
      internal StringPositionCounter() : base()
      {
      }

      public override int Invoke(global::Microsoft.FSharp.Core.Unit unit, string name, global::Microsoft.FSharp.Collections.FSharpList<global::Vallavan.Syntax.Position> p)
      {
        return CodeColoring.CountPositions(p);
      }

      internal static readonly CodeColoring.StringPositionCounter Instance = new CodeColoring.StringPositionCounter();
    }

    [global::System.Serializable]
    internal sealed class StringPositionCounterAlt : global::Microsoft.FSharp.Core.OptimizedClosures.FSharpFunc<global::Microsoft.FSharp.Core.Unit,string,global::Microsoft.FSharp.Collections.FSharpList<global::Vallavan.Syntax.Position>,int>
    {
      [global::System.Diagnostics.DebuggerNonUserCode]
      internal StringPositionCounterAlt() : base()
      {
      }

      public override int Invoke(global::Microsoft.FSharp.Core.Unit unit, string name, global::Microsoft.FSharp.Collections.FSharpList<global::Vallavan.Syntax.Position> p)
      {
        return CodeColoring.CountPositions(p);
      }

      internal static readonly CodeColoring.StringPositionCounterAlt Instance = new CodeColoring.StringPositionCounterAlt();
    }

    [global::System.Serializable]
    internal sealed class StringPositionCounterSecond : global::Microsoft.FSharp.Core.OptimizedClosures.FSharpFunc<global::Microsoft.FSharp.Core.Unit,string,global::Microsoft.FSharp.Collections.FSharpList<global::Vallavan.Syntax.Position>,int>
    {
      [global::System.Diagnostics.DebuggerNonUserCode]
      internal StringPositionCounterSecond() : base()
      {
      }

      public override int Invoke(global::Microsoft.FSharp.Core.Unit unit, string name, global::Microsoft.FSharp.Collections.FSharpList<global::Vallavan.Syntax.Position> p)
      {
        return CodeColoring.CountPositions(p);
      }

      internal static readonly CodeColoring.StringPositionCounterSecond Instance = new CodeColoring.StringPositionCounterSecond();
    }

    /// <summary>
    /// Two-argument form that takes only the unit and the position list and returns CountPositions
    /// of the list.
    /// </summary>
    [global::System.Serializable]
    internal sealed class PositionListCounter : global::Microsoft.FSharp.Core.OptimizedClosures.FSharpFunc<global::Microsoft.FSharp.Core.Unit,global::Microsoft.FSharp.Collections.FSharpList<global::Vallavan.Syntax.Position>,int>
    {
      [global::System.Diagnostics.DebuggerNonUserCode]
      internal PositionListCounter() : base()
      {
      }

      public override int Invoke(global::Microsoft.FSharp.Core.Unit unit, global::Microsoft.FSharp.Collections.FSharpList<global::Vallavan.Syntax.Position> p)
      {
        return CodeColoring.CountPositions(p);
      }

      internal static readonly CodeColoring.PositionListCounter Instance = new CodeColoring.PositionListCounter();
    }

    /// <summary>
    /// Walks the lines of text and yields Newline, Blanks and Comment tokens, shifting every index
    /// by the offset cell. State 0 starts and 1 and 2 read the next line. States 3, 4 and 7 clear
    /// the line and move on, 5 yields the trimmed part after leading Blanks, 6 decides on trailing
    /// Blanks, and 8 is finished.
    /// </summary>
    [global::System.Serializable]
    internal sealed class CommentBlankTokenSequence : global::Microsoft.FSharp.Core.CompilerServices.GeneratedSequenceBase<global::Vallavan.Services.WorkspaceQuery.CodeColoring.CodeToken>
    {
      /// <summary>
      /// Shared ref cell whose contents are added to every start and stop index at the moment each
      /// token is built. If another sequence changes the cell between yields, later tokens shift
      /// with it; this sequence only reads it.
      /// </summary>
      public global::Microsoft.FSharp.Core.FSharpRef<int> offset;

      public string text;

      /// <summary>
      /// Range computed once from the whole text at start. A line whose trimmed range is empty is
      /// yielded as a Comment only when the whole line lies inside this range; otherwise it becomes
      /// Blanks.
      /// </summary>
      public global::Vallavan.Basis.Text.StringRange commentRange;

      /// <summary>
      /// Start and stop of the current line within text, taken from the TextToken; ClearLine sets
      /// both to zero between lines.
      /// </summary>
      public int stop;

      public int start;

      /// <summary>
      /// Range computed for the current line's substring, so its indices are relative to start. Its
      /// StartIndex is the width of the leading Blanks, and its StopIndex is where any trailing
      /// Blanks begin.
      /// </summary>
      public global::Vallavan.Basis.Text.StringRange trimRange;

      [global::System.Diagnostics.DebuggerBrowsable(global::System.Diagnostics.DebuggerBrowsableState.Never)]
      public global::System.Collections.Generic.IEnumerator<global::Vallavan.Basis.Text.LineToken> @enum;

      [global::System.Diagnostics.DebuggerBrowsable(global::System.Diagnostics.DebuggerBrowsableState.Never)]
      public int State;

      [global::System.Diagnostics.DebuggerBrowsable(global::System.Diagnostics.DebuggerBrowsableState.Never)]
      public global::Vallavan.Services.WorkspaceQuery.CodeColoring.CodeToken current;

      public CommentBlankTokenSequence(global::Microsoft.FSharp.Core.FSharpRef<int> offset, string text, global::Vallavan.Basis.Text.StringRange commentRange, int stop, int start, global::Vallavan.Basis.Text.StringRange trimRange, global::System.Collections.Generic.IEnumerator<global::Vallavan.Basis.Text.LineToken> @enum, int state, global::Vallavan.Services.WorkspaceQuery.CodeColoring.CodeToken current) : base()
      {
        this.offset = offset;
        this.text = text;
        this.commentRange = commentRange;
        this.stop = stop;
        this.start = start;
        this.trimRange = trimRange;
        this.@enum = @enum;
        this.State = state;
        this.current = current;
      }

      /// <summary>
      /// Each resume jumps on State to the step after the last yield. The method returns 1 after
      /// setting current and 0 once the lines are exhausted.
      /// </summary>
      public override int GenerateNext(ref global::System.Collections.Generic.IEnumerable<global::Vallavan.Services.WorkspaceQuery.CodeColoring.CodeToken> next)
      {
        switch (this.State)
        {
          case 1:
            return this.EndLines();
          case 2:
            return this.NextLine();
          case 3:
          case 4:
          case 7:
            return this.ClearLine();
          case 5:
            return this.YieldTrimmedComment();
          case 6:
            // A trailing part exists only when the trimmed range stops before the line end. When
            // start plus StopIndex equals stop, no empty Blanks token is yielded.
            if (this.start + this.trimRange.StopIndex == this.stop)
              return this.ClearLine();
            this.State = 7;
            // Example: offset 10, a line from 4 to 12 and a trimmed range of 2 to 6 yield Blanks
            // 14 to 16, then Comment 16 to 20, then these Blanks 20 to 22.
            this.current = CodeColoring.CodeToken.NewBlanks(new global::Vallavan.Syntax.Position("", 0, 0, this.offset.contents + this.start + this.trimRange.StopIndex, this.offset.contents + this.stop));
            return 1;
          case 8:
            this.current = null;
            return 0;
          default:
            // Computed before any line is read so that NextLine can test each blank line against
            // it.
            this.commentRange = global::Vallavan.Basis.Text.__n2ab48bcf33c5b1a30b2934c5(this.text);
            // This sequence owns the line enumerator and disposes it in EndLines or Close.
            this.@enum = global::Vallavan.Basis.Text.TokenizeLines(this.text).GetEnumerator();
            this.State = 1;
            return this.NextLine();
        }
      }

      /// <summary>
      /// Drops the per-line start, stop and trimmed range, then reads the next line. It is reached
      /// after a whole-line token, after trailing Blanks, or when a line has no trailing part.
      /// </summary>
      private int ClearLine()
      {
        this.trimRange = null;
        this.start = 0;
        this.stop = 0;
        return this.NextLine();
      }

      /// <summary>
      /// Reads the next line token. A text line is classified by its trimmed range, a newline token
      /// is yielded as Newline with its own indices, and an exhausted enumerator ends the sequence.
      /// </summary>
      private int NextLine()
      {
        if (!this.@enum.MoveNext())
          return this.EndLines();
        global::Vallavan.Basis.Text.LineToken lineToken = this.@enum.Current;
        if (lineToken is global::Vallavan.Basis.Text.LineToken.TextToken textToken)
        {
          this.stop = textToken.Item2;
          this.start = textToken.Item1;
          // The substring runs from start to stop, so trimRange indices must have start added
          // before they are used as positions in text.
          this.trimRange = global::Vallavan.Basis.Text.__n2ab48bcf33c5b1a30b2934c5(this.text.Substring(this.start, this.stop - this.start));
          if (this.trimRange.Length == 0)
          {
            // Both ends of the line must fall inside commentRange; a blank line that only partly
            // overlaps it is yielded as Blanks.
            if (this.commentRange.StartIndex <= this.start && this.stop <= this.commentRange.StopIndex)
            {
              this.State = 3;
              this.current = CodeColoring.CodeToken.NewComment(new global::Vallavan.Syntax.Position("", 0, 0, this.offset.contents + this.start, this.offset.contents + this.stop));
              return 1;
            }
            this.State = 4;
            this.current = CodeColoring.CodeToken.NewBlanks(new global::Vallavan.Syntax.Position("", 0, 0, this.offset.contents + this.start, this.offset.contents + this.stop));
            return 1;
          }
          // A nonzero StartIndex means the line opens with a part outside the trimmed range, which
          // is yielded first as Blanks; a zero StartIndex goes straight to the Comment token.
          if (this.trimRange.StartIndex != 0)
          {
            this.State = 5;
            this.current = CodeColoring.CodeToken.NewBlanks(new global::Vallavan.Syntax.Position("", 0, 0, this.offset.contents + this.start, this.offset.contents + this.start + this.trimRange.StartIndex));
            return 1;
          }
          return this.YieldTrimmedComment();
        }
        // Any LineToken that is not a TextToken is cast to NewlineToken, and the cast throws for
        // any other case.
        global::Vallavan.Basis.Text.LineToken.NewlineToken newlineToken = (global::Vallavan.Basis.Text.LineToken.NewlineToken)lineToken;
        int stop = newlineToken.Item2;
        int start = newlineToken.Item1;
        // Newline uses local start and stop, so the line fields stay untouched and State 2 reads
        // the next line directly.
        this.State = 2;
        this.current = CodeColoring.CodeToken.NewNewline(new global::Vallavan.Syntax.Position("", 0, 0, this.offset.contents + start, this.offset.contents + stop));
        return 1;
      }

      /// <summary>
      /// Yields the trimmed part of the line as a Comment; State 6 then decides whether trailing
      /// Blanks follow.
      /// </summary>
      private int YieldTrimmedComment()
      {
        this.State = 6;
        this.current = CodeColoring.CodeToken.NewComment(new global::Vallavan.Syntax.Position("", 0, 0, this.offset.contents + this.start + this.trimRange.StartIndex, this.offset.contents + this.start + this.trimRange.StopIndex));
        return 1;
      }

      /// <summary>
      /// Disposes and drops the line enumerator and commentRange, then sets State 8. After that,
      /// further calls return 0 and Close has nothing left to do.
      /// </summary>
      private int EndLines()
      {
        this.State = 8;
        global::Microsoft.FSharp.Core.LanguagePrimitives.IntrinsicFunctions.Dispose<global::System.Collections.Generic.IEnumerator<global::Vallavan.Basis.Text.LineToken>>(this.@enum);
        this.@enum = null;
        this.commentRange = null;
        this.State = 8;
        this.current = null;
        return 0;
      }

      /// <summary>
      /// Runs when enumeration stops early. State is set to 8 before Dispose, so even if Dispose
      /// throws, the loop ends after one pass and the saved exception is rethrown. In State 0 no
      /// enumerator exists yet, so nothing is disposed.
      /// </summary>
      public override void Close()
      {
        global::System.Exception e = null;
        while (this.State != 8)
        {
          try
          {
            if (this.State != 0)
            {
              this.State = 8;
              global::Microsoft.FSharp.Core.LanguagePrimitives.IntrinsicFunctions.Dispose<global::System.Collections.Generic.IEnumerator<global::Vallavan.Basis.Text.LineToken>>(this.@enum);
            }
            this.State = 8;
            this.current = null;
          }
          catch (global::System.Exception ex)
          {
            e = ex;
          }
        }
        if (e != null)
          throw e;
      }

      /// <summary>
      /// True in every state between start and finish, the states in which a line enumerator may be
      /// open.
      /// </summary>
      public override bool CheckClose
      {
        get
        {
          switch (this.State)
          {
            case 0:
            case 8:
              return false;
            default:
              return true;
          }
        }
      }

      [global::System.Diagnostics.DebuggerNonUserCode]
      public override global::Vallavan.Services.WorkspaceQuery.CodeColoring.CodeToken LastGenerated
      {
        get { return this.current; }
      }

      /// <summary>
      /// A fresh enumeration starts in State 0, carrying over only offset and text. The offset cell
      /// is the same object, so every fresh enumerator reads the same shared value.
      /// </summary>
      [global::System.Diagnostics.DebuggerNonUserCode]
      public override global::System.Collections.Generic.IEnumerator<global::Vallavan.Services.WorkspaceQuery.CodeColoring.CodeToken> GetFreshEnumerator()
      {
        return new CodeColoring.CommentBlankTokenSequence(this.offset, this.text, null, 0, 0, null, null, 0, null);
      }
    }

    /// <summary>
    /// Yields the tokens for the source between the shared offset and nextPos, then moves the
    /// offset to nextPos. State 0 starts, states 1 and 2 pull from the inner enumerator, and state
    /// 3 is finished.
    /// </summary>
    [global::System.Serializable]
    internal sealed class SourceGapTokenSequence : global::Microsoft.FSharp.Core.CompilerServices.GeneratedSequenceBase<global::Vallavan.Services.WorkspaceQuery.CodeColoring.CodeToken>
    {
      public string source;

      public global::Microsoft.FSharp.Core.FSharpRef<int> offset;

      /// <summary>
      /// Exclusive end index in source of the span to tokenize; the offset is set to this value
      /// once the span has been fully yielded.
      /// </summary>
      public int nextPos;

      [global::System.Diagnostics.DebuggerBrowsable(global::System.Diagnostics.DebuggerBrowsableState.Never)]
      public global::System.Collections.Generic.IEnumerator<global::Vallavan.Services.WorkspaceQuery.CodeColoring.CodeToken> @enum;

      [global::System.Diagnostics.DebuggerBrowsable(global::System.Diagnostics.DebuggerBrowsableState.Never)]
      public int State;

      [global::System.Diagnostics.DebuggerBrowsable(global::System.Diagnostics.DebuggerBrowsableState.Never)]
      public global::Vallavan.Services.WorkspaceQuery.CodeColoring.CodeToken current;

      public SourceGapTokenSequence(string source, global::Microsoft.FSharp.Core.FSharpRef<int> offset, int nextPos, global::System.Collections.Generic.IEnumerator<global::Vallavan.Services.WorkspaceQuery.CodeColoring.CodeToken> @enum, int state, global::Vallavan.Services.WorkspaceQuery.CodeColoring.CodeToken current) : base()
      {
        this.source = source;
        this.offset = offset;
        this.nextPos = nextPos;
        this.@enum = @enum;
        this.State = state;
        this.current = current;
      }

      public override int GenerateNext(ref global::System.Collections.Generic.IEnumerable<global::Vallavan.Services.WorkspaceQuery.CodeColoring.CodeToken> next)
      {
        switch (this.State)
        {
          case 1:
            return this.EndGap();
          case 2:
            return this.NextGapToken();
          case 3:
            this.current = null;
            return 0;
          default:
            // When the offset has already reached or passed nextPos, nothing is yielded and the
            // offset stays as it is; for example, offset 30 with nextPos 30 gives an empty
            // sequence.
            if (this.offset.contents >= this.nextPos)
            {
              this.State = 3;
              this.current = null;
              return 0;
            }
            // Example: offset 12 and nextPos 20 give an eight-character substring starting at
            // index 12. TokenizeText receives the offset cell itself along with that substring.
            this.@enum = CodeColoring.TokenizeText(this.offset, this.source.Substring(this.offset.contents, this.nextPos - this.offset.contents)).GetEnumerator();
            this.State = 1;
            return this.NextGapToken();
        }
      }

      private int NextGapToken()
      {
        if (this.@enum.MoveNext())
        {
          global::Vallavan.Services.WorkspaceQuery.CodeColoring.CodeToken codeToken = this.@enum.Current;
          this.State = 2;
          this.current = codeToken;
          return 1;
        }
        return this.EndGap();
      }

      /// <summary>
      /// The offset moves to nextPos only here, after the inner enumerator is exhausted, so a
      /// consumer that stops early leaves the offset unchanged.
      /// </summary>
      private int EndGap()
      {
        this.State = 3;
        global::Microsoft.FSharp.Core.LanguagePrimitives.IntrinsicFunctions.Dispose<global::System.Collections.Generic.IEnumerator<global::Vallavan.Services.WorkspaceQuery.CodeColoring.CodeToken>>(this.@enum);
        this.@enum = null;
        this.offset.contents = this.nextPos;
        this.State = 3;
        this.current = null;
        return 0;
      }

      /// <summary>
      /// Disposes the inner enumerator only in States 1 and 2, when it exists. State 3 is set
      /// before Dispose, so a throwing Dispose does not loop again, and its exception is rethrown
      /// at the end.
      /// </summary>
      public override void Close()
      {
        global::System.Exception e = null;
        while (this.State != 3)
        {
          try
          {
            if (this.State == 1 || this.State == 2)
            {
              this.State = 3;
              global::Microsoft.FSharp.Core.LanguagePrimitives.IntrinsicFunctions.Dispose<global::System.Collections.Generic.IEnumerator<global::Vallavan.Services.WorkspaceQuery.CodeColoring.CodeToken>>(this.@enum);
            }
            this.State = 3;
            this.current = null;
          }
          catch (global::System.Exception ex)
          {
            e = ex;
          }
        }
        if (e != null)
          throw e;
      }

      /// <summary>
      /// True only in States 1 and 2, while the inner enumerator is open.
      /// </summary>
      public override bool CheckClose
      {
        get
        {
          switch (this.State)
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
      public override global::Vallavan.Services.WorkspaceQuery.CodeColoring.CodeToken LastGenerated
      {
        get { return this.current; }
      }

      /// <summary>
      /// Copies source, the offset cell and nextPos. Because the cell is shared, a second
      /// enumeration sees an offset already advanced by a first one and yields nothing once the
      /// offset has reached nextPos.
      /// </summary>
      [global::System.Diagnostics.DebuggerNonUserCode]
      public override global::System.Collections.Generic.IEnumerator<global::Vallavan.Services.WorkspaceQuery.CodeColoring.CodeToken> GetFreshEnumerator()
      {
        return new CodeColoring.SourceGapTokenSequence(this.source, this.offset, this.nextPos, null, 0, null);
      }
    }

    /// <summary>
    /// For each token in tokens, yields what TokenizeSource produces up to the token's start, then
    /// the token itself, then moves the shared offset to the token's stop. After the last token,
    /// any text left up to fragment.sourceRange.StopIndex is handed over as a TokenizeText
    /// sequence.
    /// </summary>
    [global::System.Serializable]
    internal sealed class FragmentTokenSequence : global::Microsoft.FSharp.Core.CompilerServices.GeneratedSequenceBase<global::Vallavan.Services.WorkspaceQuery.CodeColoring.CodeToken>
    {
      public global::Vallavan.Services.WorkspaceQuery.CodeColoring.Fragment fragment;

      public global::System.Collections.Generic.IEnumerable<global::Vallavan.Services.WorkspaceQuery.CodeColoring.CodeToken> tokens;

      public string source;

      public global::Microsoft.FSharp.Core.FSharpRef<int> offset;

      /// <summary>
      /// Token being handled and its position, kept across yields so the offset can be advanced to
      /// its StopIndex after the token has been yielded.
      /// </summary>
      public global::Vallavan.Services.WorkspaceQuery.CodeColoring.CodeToken token;

      public global::Vallavan.Syntax.Position TokenPosition;

      [global::System.Diagnostics.DebuggerBrowsable(global::System.Diagnostics.DebuggerBrowsableState.Never)]
      public global::System.Collections.Generic.IEnumerator<global::Vallavan.Services.WorkspaceQuery.CodeColoring.CodeToken> @enum;

      [global::System.Diagnostics.DebuggerBrowsable(global::System.Diagnostics.DebuggerBrowsableState.Never)]
      public global::System.Collections.Generic.IEnumerator<global::Vallavan.Services.WorkspaceQuery.CodeColoring.CodeToken> enum0;

      [global::System.Diagnostics.DebuggerBrowsable(global::System.Diagnostics.DebuggerBrowsableState.Never)]
      public int State;

      [global::System.Diagnostics.DebuggerBrowsable(global::System.Diagnostics.DebuggerBrowsableState.Never)]
      public global::Vallavan.Services.WorkspaceQuery.CodeColoring.CodeToken current;

      public FragmentTokenSequence(global::Vallavan.Services.WorkspaceQuery.CodeColoring.Fragment fragment, global::System.Collections.Generic.IEnumerable<global::Vallavan.Services.WorkspaceQuery.CodeColoring.CodeToken> tokens, string source, global::Microsoft.FSharp.Core.FSharpRef<int> offset, global::Vallavan.Services.WorkspaceQuery.CodeColoring.CodeToken token, global::Vallavan.Syntax.Position tokenPosition, global::System.Collections.Generic.IEnumerator<global::Vallavan.Services.WorkspaceQuery.CodeColoring.CodeToken> @enum, global::System.Collections.Generic.IEnumerator<global::Vallavan.Services.WorkspaceQuery.CodeColoring.CodeToken> enum0, int state, global::Vallavan.Services.WorkspaceQuery.CodeColoring.CodeToken current) : base()
      {
        this.fragment = fragment;
        this.tokens = tokens;
        this.source = source;
        this.offset = offset;
        this.token = token;
        this.TokenPosition = tokenPosition;
        this.@enum = @enum;
        this.enum0 = enum0;
        this.State = state;
        this.current = current;
      }

      public override int GenerateNext(ref global::System.Collections.Generic.IEnumerable<global::Vallavan.Services.WorkspaceQuery.CodeColoring.CodeToken> next)
      {
        switch (this.State)
        {
          case 1:
            return this.EndFragment(ref next);
          case 2:
            return this.EndToken();
          case 3:
            return this.NextGapToken();
          case 4:
            // State 4 is the resume after the token itself was yielded. Only now does the offset
            // move to the token's stop, so the next gap begins there; a token at 40 to 45 leaves
            // the offset at 45.
            this.offset.contents = this.TokenPosition.StopIndex;
            this.TokenPosition = null;
            this.token = null;
            return this.NextToken(ref next);
          // Reached when GenerateNext resumes after the tail sequence from EndFragment has run; it
          // only finishes.
          case 5:
            this.State = 6;
            this.current = null;
            return 0;
          case 6:
            this.current = null;
            return 0;
          default:
            this.@enum = this.tokens.GetEnumerator();
            this.State = 1;
            return this.NextToken(ref next);
        }
      }

      private int NextToken(ref global::System.Collections.Generic.IEnumerable<global::Vallavan.Services.WorkspaceQuery.CodeColoring.CodeToken> next)
      {
        if (!this.@enum.MoveNext())
          return this.EndFragment(ref next);
        this.token = this.@enum.Current;
        this.TokenPosition = this.token.Position;
        // TokenizeSource gets the shared offset, with the token's StartIndex as the end of the gap
        // before it.
        this.enum0 = CodeColoring.TokenizeSource(this.source, this.offset, this.TokenPosition.StartIndex).GetEnumerator();
        this.State = 2;
        return this.NextGapToken();
      }

      private int NextGapToken()
      {
        if (this.enum0.MoveNext())
        {
          global::Vallavan.Services.WorkspaceQuery.CodeColoring.CodeToken codeToken = this.enum0.Current;
          this.State = 3;
          this.current = codeToken;
          return 1;
        }
        return this.EndToken();
      }

      /// <summary>
      /// State is 1 while enum0 is disposed, so if that Dispose throws, Close still disposes the
      /// outer enumerator. The token is then yielded with State 4.
      /// </summary>
      private int EndToken()
      {
        this.State = 1;
        global::Microsoft.FSharp.Core.LanguagePrimitives.IntrinsicFunctions.Dispose<global::System.Collections.Generic.IEnumerator<global::Vallavan.Services.WorkspaceQuery.CodeColoring.CodeToken>>(this.enum0);
        this.enum0 = null;
        this.State = 4;
        this.current = this.token;
        return 1;
      }

      /// <summary>
      /// Returning 2 with next set hands the rest of the enumeration to the tail sequence, with
      /// State 5 recorded for when GenerateNext is resumed.
      /// </summary>
      private int EndFragment(ref global::System.Collections.Generic.IEnumerable<global::Vallavan.Services.WorkspaceQuery.CodeColoring.CodeToken> next)
      {
        this.State = 6;
        global::Microsoft.FSharp.Core.LanguagePrimitives.IntrinsicFunctions.Dispose<global::System.Collections.Generic.IEnumerator<global::Vallavan.Services.WorkspaceQuery.CodeColoring.CodeToken>>(this.@enum);
        this.@enum = null;
        // Example: offset 45 and a sourceRange.StopIndex of 50 give a five-character tail from
        // index 45. If the offset is already at or past 50, nothing more is yielded.
        if (this.offset.contents < this.fragment.sourceRange.StopIndex)
        {
          this.State = 5;
          next = CodeColoring.TokenizeText(this.offset, this.source.Substring(this.offset.contents, this.fragment.sourceRange.StopIndex - this.offset.contents));
          return 2;
        }
        this.State = 6;
        this.current = null;
        return 0;
      }

      /// <summary>
      /// In States 2 and 3 both enumerators are open, and the inner one is disposed first. State is
      /// set to 1 before that Dispose, so if it throws, the loop runs again and the States 1 and 4
      /// case disposes the outer one. State 5 owns no enumerator here.
      /// </summary>
      public override void Close()
      {
        global::System.Exception e = null;
        while (this.State != 6)
        {
          try
          {
            switch (this.State)
            {
              case 2:
              case 3:
                this.State = 1;
                global::Microsoft.FSharp.Core.LanguagePrimitives.IntrinsicFunctions.Dispose<global::System.Collections.Generic.IEnumerator<global::Vallavan.Services.WorkspaceQuery.CodeColoring.CodeToken>>(this.enum0);
                this.State = 6;
                global::Microsoft.FSharp.Core.LanguagePrimitives.IntrinsicFunctions.Dispose<global::System.Collections.Generic.IEnumerator<global::Vallavan.Services.WorkspaceQuery.CodeColoring.CodeToken>>(this.@enum);
                break;
              case 1:
              case 4:
                this.State = 6;
                global::Microsoft.FSharp.Core.LanguagePrimitives.IntrinsicFunctions.Dispose<global::System.Collections.Generic.IEnumerator<global::Vallavan.Services.WorkspaceQuery.CodeColoring.CodeToken>>(this.@enum);
                break;
            }
            this.State = 6;
            this.current = null;
          }
          catch (global::System.Exception ex)
          {
            e = ex;
          }
        }
        if (e != null)
          throw e;
      }

      /// <summary>
      /// True in States 1 to 4, while at least the outer token enumerator is open.
      /// </summary>
      public override bool CheckClose
      {
        get
        {
          switch (this.State)
          {
            case 1:
            case 2:
            case 3:
            case 4:
              return true;
            default:
              return false;
          }
        }
      }

      [global::System.Diagnostics.DebuggerNonUserCode]
      public override global::Vallavan.Services.WorkspaceQuery.CodeColoring.CodeToken LastGenerated
      {
        get { return this.current; }
      }

      /// <summary>
      /// A fresh enumeration carries over fragment, tokens, source and the shared offset cell,
      /// while the per-token fields and enumerators start empty.
      /// </summary>
      [global::System.Diagnostics.DebuggerNonUserCode]
      public override global::System.Collections.Generic.IEnumerator<global::Vallavan.Services.WorkspaceQuery.CodeColoring.CodeToken> GetFreshEnumerator()
      {
        return new CodeColoring.FragmentTokenSequence(this.fragment, this.tokens, this.source, this.offset, null, null, null, null, 0, null);
      }
    }

    [global::System.Serializable]
    internal sealed partial class IndentedTokenSequence : global::Microsoft.FSharp.Core.CompilerServices.GeneratedSequenceBase<global::Vallavan.Services.WorkspaceQuery.CodeColoring.CodeToken>
    {
      /// <summary>
      /// Amount removed from the start of the first Blanks or Comment token on each line; tokens
      /// after the first on a line keep their positions.
      /// </summary>
      public int indent;

      public global::System.Collections.Generic.IEnumerable<global::Vallavan.Services.WorkspaceQuery.CodeColoring.CodeToken> tokens;

      /// <summary>
      /// Shared cell that tells whether the next token starts a line. It is set to true on resuming
      /// after a Newline and to false on resuming after any other token; its first value comes from
      /// whoever builds the sequence.
      /// </summary>
      public global::Microsoft.FSharp.Core.FSharpRef<bool> atLineStart;

      [global::System.Diagnostics.DebuggerBrowsable(global::System.Diagnostics.DebuggerBrowsableState.Never)]
      public global::System.Collections.Generic.IEnumerator<global::Vallavan.Services.WorkspaceQuery.CodeColoring.CodeToken> @enum;

      [global::System.Diagnostics.DebuggerBrowsable(global::System.Diagnostics.DebuggerBrowsableState.Never)]
      public int State;

      [global::System.Diagnostics.DebuggerBrowsable(global::System.Diagnostics.DebuggerBrowsableState.Never)]
      public global::Vallavan.Services.WorkspaceQuery.CodeColoring.CodeToken current;

      public IndentedTokenSequence(int indent, global::System.Collections.Generic.IEnumerable<global::Vallavan.Services.WorkspaceQuery.CodeColoring.CodeToken> tokens, global::Microsoft.FSharp.Core.FSharpRef<bool> atLineStart, global::System.Collections.Generic.IEnumerator<global::Vallavan.Services.WorkspaceQuery.CodeColoring.CodeToken> @enum, int state, global::Vallavan.Services.WorkspaceQuery.CodeColoring.CodeToken current) : base()
      {
        this.indent = indent;
        this.tokens = tokens;
        this.atLineStart = atLineStart;
        this.@enum = @enum;
        this.State = state;
        this.current = current;
      }

      /// <summary>
      /// On resume, States 2 to 5 record what the last yielded token did to atLineStart. State 2
      /// follows a Newline, and States 3, 4 and 5 follow Blanks, Comment or any other token. The
      /// cell changes only when the consumer asks for the next token.
      /// </summary>
      public override int GenerateNext(ref global::System.Collections.Generic.IEnumerable<global::Vallavan.Services.WorkspaceQuery.CodeColoring.CodeToken> next)
      {
        switch (this.State)
        {
          case 1:
            return this.EndTokens();
          case 2:
            this.atLineStart.contents = true;
            return this.NextToken();
          case 3:
          case 4:
          case 5:
            this.atLineStart.contents = false;
            return this.NextToken();
          case 6:
            this.current = null;
            return 0;
          default:
            this.@enum = this.tokens.GetEnumerator();
            this.State = 1;
            return this.NextToken();
        }
      }

      /// <summary>
      /// Only the first token after a line start is changed. Once it is yielded, atLineStart turns
      /// false, so a Comment that follows leading Blanks keeps its position.
      /// </summary>
      private int NextToken()
      {
        if (!this.@enum.MoveNext())
          return this.EndTokens();
        global::Vallavan.Services.WorkspaceQuery.CodeColoring.CodeToken codeToken = this.@enum.Current;
        if (codeToken is CodeColoring.CodeToken.Newline)
        {
          this.State = 2;
          this.current = codeToken;
          return 1;
        }
        if (codeToken is CodeColoring.CodeToken.Blanks blanks && this.atLineStart.contents)
        {
          global::Vallavan.Syntax.Position position = blanks.item;
          int indent;
          // Blanks shorter than the indent are kept whole. With indent 4, Blanks 10 to 18 become
          // 14 to 18 and Blanks 10 to 14 become an empty 14 to 14. Blanks 10 to 12 stay 10 to 12,
          // because 14 would pass 12.
          if (position.StartIndex + this.indent > position.StopIndex)
            indent = 0;
          else
            indent = this.indent;
          this.State = 3;
          this.current = CodeColoring.CodeToken.NewBlanks(new global::Vallavan.Syntax.Position("", 0, 0, position.StartIndex + indent, position.StopIndex));
          return 1;
        }
        if (codeToken is CodeColoring.CodeToken.Comment comment && this.atLineStart.contents)
        {
          global::Vallavan.Syntax.Position position_1 = comment.item;
          this.State = 4;
          // The Comment start moves by the full indent without a check against StopIndex; with
          // indent 4, Comment 20 to 30 becomes 24 to 30.
          this.current = CodeColoring.CodeToken.NewComment(new global::Vallavan.Syntax.Position("", 0, 0, position_1.StartIndex + this.indent, position_1.StopIndex));
          return 1;
        }
        // Any other token kind at a line start throws an exception whose message includes the
        // token, so while atLineStart is true a line must open with Newline, Blanks or Comment.
        if (this.atLineStart.contents)
          global::Microsoft.FSharp.Core.PrintfModule.PrintFormatToStringThenFail<global::Microsoft.FSharp.Core.Unit, global::Microsoft.FSharp.Core.Unit>(new global::Microsoft.FSharp.Core.PrintfFormat<global::Microsoft.FSharp.Core.Unit, global::Microsoft.FSharp.Core.Unit, string, global::Microsoft.FSharp.Core.Unit, global::Vallavan.Services.WorkspaceQuery.CodeColoring.CodeToken>("Unexpected token %A%P() at beginning of line", new object[] { codeToken }, new global::System.Type[] { typeof(global::Vallavan.Services.WorkspaceQuery.CodeColoring.CodeToken) }));
        this.State = 5;
        this.current = codeToken;
        return 1;
      }

      /// <summary>
      /// Disposes and drops the token enumerator and sets State 6, so later calls return 0 and
      /// Close finds nothing open.
      /// </summary>
      private int EndTokens()
      {
        this.State = 6;
        global::Microsoft.FSharp.Core.LanguagePrimitives.IntrinsicFunctions.Dispose<global::System.Collections.Generic.IEnumerator<global::Vallavan.Services.WorkspaceQuery.CodeColoring.CodeToken>>(this.@enum);
        this.@enum = null;
        this.State = 6;
        this.current = null;
        return 0;
      }

      /// <summary>
      /// State 6 is set before Dispose, so a throwing Dispose ends the loop after one pass and its
      /// exception is rethrown. In State 0 no enumerator exists, so none is disposed.
      /// </summary>
      public override void Close()
      {
        global::System.Exception e = null;
        while (this.State != 6)
        {
          try
          {
            if (this.State != 0)
            {
              this.State = 6;
              global::Microsoft.FSharp.Core.LanguagePrimitives.IntrinsicFunctions.Dispose<global::System.Collections.Generic.IEnumerator<global::Vallavan.Services.WorkspaceQuery.CodeColoring.CodeToken>>(this.@enum);
            }
            this.State = 6;
            this.current = null;
          }
          catch (global::System.Exception ex)
          {
            e = ex;
          }
        }
        if (e != null)
          throw e;
      }

      /// <summary>
      /// True in every state except start and finish, the states in which the token enumerator may
      /// be open.
      /// </summary>
      public override bool CheckClose
      {
        get
        {
          switch (this.State)
          {
            case 0:
            case 6:
              return false;
            default:
              return true;
          }
        }
      }

      [global::System.Diagnostics.DebuggerNonUserCode]
      public override global::Vallavan.Services.WorkspaceQuery.CodeColoring.CodeToken LastGenerated
      {
        get { return this.current; }
      }
    }
  }
}
