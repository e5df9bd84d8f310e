/*
 * Describes slices of source text for colouring and builds token sequences from folded statements
 * that are computed only when enumerated. Fragment records a source string, a StringRange inside
 * it and an indentation column. OfBody and OfExpression derive that range from syntax positions,
 * and Lines cuts the range into CRLF-separated lines. ColoredSource and LoadedObject are records
 * with read-only properties that pair source text with code spans, or with an object reference, a
 * navigation body and line start offsets. StatementListFolder returns a StatementTokenSequence
 * that yields the left statement's tokens, then a semicolon token, then the right statement's
 * tokens; SequenceAppender joins two token sequences with Seq.append.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Runtime.InteropServices;
using System.Runtime.CompilerServices;
using System.Diagnostics;
using System.Diagnostics.CodeAnalysis;
using Microsoft.FSharp.Core;


namespace Vallavan.Services.WorkspaceQuery
{
  public static partial class CodeColoring
  {
    public partial struct FragmentLine
    {
      /// <summary>
      /// The text form comes from the F# "%+A" structural printer applied to this value, so it
      /// follows the record's fields rather than a hand-written layout.
      /// </summary>
      public override string ToString() => global::Microsoft.FSharp.Core.ExtraTopLevelOperators.PrintFormatToString<global::Microsoft.FSharp.Core.FSharpFunc<global::Vallavan.Services.WorkspaceQuery.CodeColoring.FragmentLine, string>>(new global::Microsoft.FSharp.Core.PrintfFormat<global::Microsoft.FSharp.Core.FSharpFunc<global::Vallavan.Services.WorkspaceQuery.CodeColoring.FragmentLine, string>, global::Microsoft.FSharp.Core.Unit, string, string, global::Vallavan.Services.WorkspaceQuery.CodeColoring.FragmentLine>("%+A")).Invoke(this);
    }
    /// <summary>
    /// Record of a whole source string, a range inside it and an indentation column. The range may
    /// be empty or inverted, and Lines then returns a single empty line instead of failing.
    /// </summary>
    [global::System.Serializable]
    [global::Microsoft.FSharp.Core.CompilationMapping(global::Microsoft.FSharp.Core.SourceConstructFlags.RecordType)]
    [global::Microsoft.FSharp.Core.NoEquality]
    [global::Microsoft.FSharp.Core.NoComparison]
    public sealed class Fragment
    {
      /// <summary>
      /// The complete source text, not only the fragment; sourceRange indexes into this string.
      /// </summary>
      [global::System.Diagnostics.DebuggerBrowsable(global::System.Diagnostics.DebuggerBrowsableState.Never)]
      internal string sourceText;

      /// <summary>
      /// Start and stop indices into sourceText. The stop index is exclusive, because Lines takes
      /// StopIndex - StartIndex characters beginning at StartIndex.
      /// </summary>
      [global::System.Diagnostics.DebuggerBrowsable(global::System.Diagnostics.DebuggerBrowsableState.Never)]
      internal global::Vallavan.Basis.Text.StringRange sourceRange;

      /// <summary>
      /// Column used as indentation: p1.Column + 2 when built by OfBody, or the expression's own
      /// column when built by OfExpression.
      /// </summary>
      [global::System.Diagnostics.DebuggerBrowsable(global::System.Diagnostics.DebuggerBrowsableState.Never)]
      internal int indentation;

      [global::Microsoft.FSharp.Core.CompilationMapping(global::Microsoft.FSharp.Core.SourceConstructFlags.Field, 0)]
      public string Source
      {
        [global::System.Diagnostics.DebuggerNonUserCode()]
        get
        {
          return this.sourceText;
        }
      }

      [global::Microsoft.FSharp.Core.CompilationMapping(global::Microsoft.FSharp.Core.SourceConstructFlags.Field, 1)]
      public global::Vallavan.Basis.Text.StringRange Range
      {
        [global::System.Diagnostics.DebuggerNonUserCode()]
        get
        {
          return this.sourceRange;
        }
      }

      [global::Microsoft.FSharp.Core.CompilationMapping(global::Microsoft.FSharp.Core.SourceConstructFlags.Field, 2)]
      public int Indentation
      {
        [global::System.Diagnostics.DebuggerNonUserCode()]
        get
        {
          return this.indentation;
        }
      }

      [global::System.Diagnostics.CodeAnalysis.DynamicDependency(global::System.Diagnostics.CodeAnalysis.DynamicallyAccessedMemberTypes.PublicFields | global::System.Diagnostics.CodeAnalysis.DynamicallyAccessedMemberTypes.NonPublicFields | global::System.Diagnostics.CodeAnalysis.DynamicallyAccessedMemberTypes.PublicProperties | global::System.Diagnostics.CodeAnalysis.DynamicallyAccessedMemberTypes.NonPublicProperties, typeof(global::Vallavan.Services.WorkspaceQuery.CodeColoring.Fragment))]
      public Fragment(string source, global::Vallavan.Basis.Text.StringRange range, int indentation)
      {
        this.sourceText = source;
        this.sourceRange = range;
        this.indentation = indentation;
      }

      /// <summary>
      /// Uses the same "%+A" structural printing as FragmentLine, so the three record fields appear
      /// in the output.
      /// </summary>
      public override string ToString() => global::Microsoft.FSharp.Core.ExtraTopLevelOperators.PrintFormatToString<global::Microsoft.FSharp.Core.FSharpFunc<global::Vallavan.Services.WorkspaceQuery.CodeColoring.Fragment, string>>(new global::Microsoft.FSharp.Core.PrintfFormat<global::Microsoft.FSharp.Core.FSharpFunc<global::Vallavan.Services.WorkspaceQuery.CodeColoring.Fragment, string>, global::Microsoft.FSharp.Core.Unit, string, string, global::Vallavan.Services.WorkspaceQuery.CodeColoring.Fragment>("%+A")).Invoke(this);
      /// <summary>
      /// Computed on every read: the ranged text is cut out again, split and mapped each time, and
      /// a new array is returned.
      /// </summary>
      public global::Vallavan.Services.WorkspaceQuery.CodeColoring.FragmentLine[] Lines
      {
        get
        {
          var range = this.sourceRange;
          string len;
          // Guards against an inverted range, where Substring would throw for a negative length.
          // The empty string then splits into one empty piece, so the result still holds exactly
          // one line.
          if (range.StopIndex < range.StartIndex)
            len = "";
          else
            len = sourceText.Substring(range.StartIndex, range.StopIndex - range.StartIndex);
          // MapFold passes each piece through FragmentLineFactory with an int state seeded with
          // range.StartIndex. Only "\r\n" is a separator, so a lone "\n" stays inside its line.
          // Example: range 4..12 over "abcd\r\nxy\r\nz..." takes "\r\nxy\r\n" and splits it into
          // "", "xy", "" before mapping.
          var tupledArg = global::Microsoft.FSharp.Collections.ArrayModule.MapFold<string, int, CodeColoring.FragmentLine>(CodeColoring.FragmentLineFactory.Instance, range.StartIndex, len.Split(new string[]{"\r\n"}, StringSplitOptions.None));
          // Only the mapped lines are kept; the final fold state that MapFold also returns is
          // dropped.
          var v = tupledArg.Item1;
          return v;
        }
      }
      /// <summary>
      /// Builds a fragment covering the lines between two positions. The fragment starts two
      /// characters past the first position's end, the width of the "\r\n" pair searched for below,
      /// and stops at the last CRLF before the second position.
      /// </summary>
      [global::Microsoft.FSharp.Core.CompilationArgumentCounts(new int[] { 1, 1 })]
      public static global::Vallavan.Services.WorkspaceQuery.CodeColoring.Fragment OfBody(string source, global::Microsoft.FSharp.Collections.FSharpList<global::Vallavan.Syntax.Position> bodyPositions)
      {
        // ListModule.Item throws when the list is too short, so bodyPositions needs at least two
        // entries; any entries after the second are ignored.
        var p1 = global::Microsoft.FSharp.Collections.ListModule.Item<global::Vallavan.Syntax.Position>(0, bodyPositions);
        var p2 = global::Microsoft.FSharp.Collections.ListModule.Item<global::Vallavan.Syntax.Position>(1, bodyPositions);
        // Searches backward from p2.StartIndex, so the stop index is the start of the line break
        // that ends the line before the second position. The case-insensitive option has no effect
        // on these two characters.
        var i = source.LastIndexOf("\r\n", p2.StartIndex, global::System.StringComparison.OrdinalIgnoreCase);
        if (i == -1)
        {
          // Throws with p2.StartIndex in the message, so no fragment is returned when the second
          // position has no line break before it.
          global::Microsoft.FSharp.Core.PrintfModule.PrintFormatToStringThenFail<global::Microsoft.FSharp.Core.Unit, global::Microsoft.FSharp.Core.Unit>(new global::Microsoft.FSharp.Core.PrintfFormat<global::Microsoft.FSharp.Core.Unit, global::Microsoft.FSharp.Core.Unit, string, global::Microsoft.FSharp.Core.Unit, int>("Expected to find a newline prior to this position: %i%P()", new object[] { p2.StartIndex }, null));
        }
        // Example: p1.StopIndex 10 and a CRLF found at 35 give range 12..35. If the CRLF found
        // lies before index 12, the range is inverted and Lines yields one empty line.
        var range = new global::Vallavan.Basis.Text.StringRange(p1.StopIndex + 2, i);
        // Indents two columns past the first position's column, the same offset of two that is
        // applied to the start index.
        return new global::Vallavan.Services.WorkspaceQuery.CodeColoring.Fragment(source, range, p1.Column + 2);
      }
      /// <summary>
      /// Builds a fragment that starts at the expression's position and ends at an index computed
      /// by folding over the expression tree.
      /// </summary>
      [global::Microsoft.FSharp.Core.CompilationArgumentCounts(new int[] { 1, 1, 1 })]
      public static global::Vallavan.Services.WorkspaceQuery.CodeColoring.Fragment OfExpression(string source, global::Vallavan.Syntax.Position expPos, global::Vallavan.Syntax.Expression exp)
      {
        // Bundles the combiner singletons into ExpCombiners with a Unit context and an int result.
        // Those combiners alone decide how each kind of node contributes to the folded index.
        var c = new global::Vallavan.Folder.ExpCombiners<Unit, int>(CodeColoring.ZeroOffset.Instance, CodeColoring.SecondResultSelector.Instance, CodeColoring.IdentifierHashSelector.Instance, CodeColoring.StringAndPositionsHash.Instance, CodeColoring.ExpressionAndPositionsHash.Instance, CodeColoring.IdentifierExpressionPositionsHash.Instance, CodeColoring.StringLiteralPositionsHash.Instance, CodeColoring.StringNodePositionsHash.Instance, CodeColoring.PositionsOnlyHash.Instance, CodeColoring.IntPositionsHash.Instance, CodeColoring.UnaryOperandSelector.Instance, CodeColoring.BinaryRightOperandSelector.Instance, CodeColoring.ExpressionFoldCounter.Instance, CodeColoring.ExpressionFoldCounterAlt.Instance, CodeColoring.StringPositionCounter.Instance, CodeColoring.StringPositionCounterAlt.Instance, CodeColoring.StringPositionCounterSecond.Instance, CodeColoring.PositionListCounter.Instance);
        var source2 = source;
        var exp2 = exp;
        var index = expPos.StartIndex;
        var identityContext = global::Vallavan.Folder.IdentityContextBuilderDefinition.IdentityContextBuilder<Unit>();
        // Folds the whole tree with FullyRecursive control and a starting accumulator of 0. The
        // int it returns is used directly as the range's stop index.
        var r = global::Vallavan.Folder.Folder.FromExpression<Unit, int>(exp2, null, global::Vallavan.Folder.IdentityContextBuilderDefinition.IdentityContextBuilder<Unit>(), global::Vallavan.Folder.RecursionControl.FullyRecursive<Unit>(), 0, c);
        // StartIndex comes from expPos and StopIndex from the fold. A fold result below
        // expPos.StartIndex gives an inverted range, which Lines turns into a single empty line.
        var range = new global::Vallavan.Basis.Text.StringRange(index, r);
        // The fragment keeps the same source string, and its indentation is the column of the
        // expression's position.
        return new global::Vallavan.Services.WorkspaceQuery.CodeColoring.Fragment(source2, range, expPos.Column);
      }
    }
    /// <summary>
    /// Record pairing a source string with the code spans that colour it.
    /// </summary>
    [global::System.Serializable]
    [global::Microsoft.FSharp.Core.CompilationMapping(global::Microsoft.FSharp.Core.SourceConstructFlags.RecordType)]
    [global::Microsoft.FSharp.Core.NoEquality]
    [global::Microsoft.FSharp.Core.NoComparison]
    public sealed class ColoredSource
    {
      [global::System.Diagnostics.DebuggerBrowsable(global::System.Diagnostics.DebuggerBrowsableState.Never)]
      internal string sourceText;

      /// <summary>
      /// The Spans getter returns this same array instance, so any write to an element through
      /// Spans is seen by every holder of this record.
      /// </summary>
      [global::System.Diagnostics.DebuggerBrowsable(global::System.Diagnostics.DebuggerBrowsableState.Never)]
      internal CodeSpan[] spanArray;

      [global::Microsoft.FSharp.Core.CompilationMapping(global::Microsoft.FSharp.Core.SourceConstructFlags.Field, 0)]
      public string Source
      {
        [global::System.Diagnostics.DebuggerNonUserCode()]
        get
        {
          return this.sourceText;
        }
      }

      [global::Microsoft.FSharp.Core.CompilationMapping(global::Microsoft.FSharp.Core.SourceConstructFlags.Field, 1)]
      public CodeSpan[] Spans
      {
        [global::System.Diagnostics.DebuggerNonUserCode()]
        get
        {
          return this.spanArray;
        }
      }

      /// <summary>
      /// Stores both arguments as given; neither one is checked or copied here.
      /// </summary>
      [global::System.Diagnostics.CodeAnalysis.DynamicDependency(global::System.Diagnostics.CodeAnalysis.DynamicallyAccessedMemberTypes.PublicFields | global::System.Diagnostics.CodeAnalysis.DynamicallyAccessedMemberTypes.NonPublicFields | global::System.Diagnostics.CodeAnalysis.DynamicallyAccessedMemberTypes.PublicProperties | global::System.Diagnostics.CodeAnalysis.DynamicallyAccessedMemberTypes.NonPublicProperties, typeof(global::Vallavan.Services.WorkspaceQuery.CodeColoring.ColoredSource))]
      public ColoredSource(string source, CodeSpan[] spans)
      {
        this.sourceText = source;
        this.spanArray = spans;
      }

      /// <summary>
      /// Prints through "%+A" like the other records in this class.
      /// </summary>
      public override string ToString() => global::Microsoft.FSharp.Core.ExtraTopLevelOperators.PrintFormatToString<global::Microsoft.FSharp.Core.FSharpFunc<global::Vallavan.Services.WorkspaceQuery.CodeColoring.ColoredSource, string>>(new global::Microsoft.FSharp.Core.PrintfFormat<global::Microsoft.FSharp.Core.FSharpFunc<global::Vallavan.Services.WorkspaceQuery.CodeColoring.ColoredSource, string>, global::Microsoft.FSharp.Core.Unit, string, string, global::Vallavan.Services.WorkspaceQuery.CodeColoring.ColoredSource>("%+A")).Invoke(this);
    }
    /// <summary>
    /// Record grouping an object reference, its navigation body, the source text it was loaded from
    /// and that text's line start offsets.
    /// </summary>
    [global::System.Serializable]
    [global::Microsoft.FSharp.Core.CompilationMapping(global::Microsoft.FSharp.Core.SourceConstructFlags.RecordType)]
    [global::Microsoft.FSharp.Core.NoEquality]
    [global::Microsoft.FSharp.Core.NoComparison]
    public sealed class LoadedObject
    {
      [global::System.Diagnostics.DebuggerBrowsable(global::System.Diagnostics.DebuggerBrowsableState.Never)]
      internal global::Vallavan.Syntax.ObjectReference objectReference;

      [global::System.Diagnostics.DebuggerBrowsable(global::System.Diagnostics.DebuggerBrowsableState.Never)]
      internal NavObject navBody;

      [global::System.Diagnostics.DebuggerBrowsable(global::System.Diagnostics.DebuggerBrowsableState.Never)]
      internal string sourceText;

      /// <summary>
      /// Offsets into sourceText, stored as passed in. The LineStarts getter hands back this same
      /// array.
      /// </summary>
      [global::System.Diagnostics.DebuggerBrowsable(global::System.Diagnostics.DebuggerBrowsableState.Never)]
      internal int[] lineStartOffsets;

      [global::Microsoft.FSharp.Core.CompilationMapping(global::Microsoft.FSharp.Core.SourceConstructFlags.Field, 0)]
      public global::Vallavan.Syntax.ObjectReference Reference
      {
        [global::System.Diagnostics.DebuggerNonUserCode()]
        get
        {
          return this.objectReference;
        }
      }

      [global::Microsoft.FSharp.Core.CompilationMapping(global::Microsoft.FSharp.Core.SourceConstructFlags.Field, 1)]
      public NavObject Body
      {
        [global::System.Diagnostics.DebuggerNonUserCode()]
        get
        {
          return this.navBody;
        }
      }

      [global::Microsoft.FSharp.Core.CompilationMapping(global::Microsoft.FSharp.Core.SourceConstructFlags.Field, 2)]
      public string Source
      {
        [global::System.Diagnostics.DebuggerNonUserCode()]
        get
        {
          return this.sourceText;
        }
      }

      [global::Microsoft.FSharp.Core.CompilationMapping(global::Microsoft.FSharp.Core.SourceConstructFlags.Field, 3)]
      public int[] LineStarts
      {
        [global::System.Diagnostics.DebuggerNonUserCode()]
        get
        {
          return this.lineStartOffsets;
        }
      }

      /// <summary>
      /// Stores all four arguments unchanged, in the order the properties declare them.
      /// </summary>
      [global::System.Diagnostics.CodeAnalysis.DynamicDependency(global::System.Diagnostics.CodeAnalysis.DynamicallyAccessedMemberTypes.PublicFields | global::System.Diagnostics.CodeAnalysis.DynamicallyAccessedMemberTypes.NonPublicFields | global::System.Diagnostics.CodeAnalysis.DynamicallyAccessedMemberTypes.PublicProperties | global::System.Diagnostics.CodeAnalysis.DynamicallyAccessedMemberTypes.NonPublicProperties, typeof(global::Vallavan.Services.WorkspaceQuery.CodeColoring.LoadedObject))]
      public LoadedObject(global::Vallavan.Syntax.ObjectReference reference, NavObject body, string source, int[] lineStarts)
      {
        this.objectReference = reference;
        this.navBody = body;
        this.sourceText = source;
        this.lineStartOffsets = lineStarts;
      }

      public override string ToString() => global::Microsoft.FSharp.Core.ExtraTopLevelOperators.PrintFormatToString<global::Microsoft.FSharp.Core.FSharpFunc<global::Vallavan.Services.WorkspaceQuery.CodeColoring.LoadedObject, string>>(new global::Microsoft.FSharp.Core.PrintfFormat<global::Microsoft.FSharp.Core.FSharpFunc<global::Vallavan.Services.WorkspaceQuery.CodeColoring.LoadedObject, string>, global::Microsoft.FSharp.Core.Unit, string, string, global::Vallavan.Services.WorkspaceQuery.CodeColoring.LoadedObject>("%+A")).Invoke(this);
    }
    /// <summary>
    /// Two-argument function object that concatenates token sequences. Seq.append enumerates
    /// neither input until the result is enumerated, and then source1 comes before source2.
    /// </summary>
    [global::System.Serializable]
    internal sealed class SequenceAppender : global::Microsoft.FSharp.Core.OptimizedClosures.FSharpFunc<global::System.Collections.Generic.IEnumerable<CodeColoring.CodeToken>, global::System.Collections.Generic.IEnumerable<CodeColoring.CodeToken>, global::System.Collections.Generic.IEnumerable<CodeColoring.CodeToken>>
    {
      [global::System.Diagnostics.DebuggerNonUserCode()]
      internal SequenceAppender() { }

      public override global::System.Collections.Generic.IEnumerable<CodeColoring.CodeToken> Invoke(global::System.Collections.Generic.IEnumerable<CodeColoring.CodeToken> source1, global::System.Collections.Generic.IEnumerable<CodeColoring.CodeToken> source2)
      {
        return global::Microsoft.FSharp.Collections.SeqModule.Append<CodeColoring.CodeToken>(source1, source2);
      }

      /// <summary>
      /// Holds no state, so one shared instance serves every caller.
      /// </summary>
      internal static readonly global::Vallavan.Services.WorkspaceQuery.CodeColoring.SequenceAppender Instance = new global::Vallavan.Services.WorkspaceQuery.CodeColoring.SequenceAppender();
    }
    /// <summary>
    /// Lazy token sequence run as a state machine. For left tokens a, b and right tokens c it
    /// yields a, b, Semicolon(positions[0]), c. The folded results are read only when enumeration
    /// reaches them.
    /// </summary>
    [global::System.Serializable]
    [global::Microsoft.FSharp.Core.CompilationMapping(global::Microsoft.FSharp.Core.SourceConstructFlags.Closure)]
    [global::System.Runtime.CompilerServices.SpecialName]
    [global::System.Runtime.InteropServices.StructLayout(global::System.Runtime.InteropServices.LayoutKind.Auto, CharSet = global::System.Runtime.InteropServices.CharSet.Auto)]
    internal sealed class StatementTokenSequence : global::Microsoft.FSharp.Core.CompilerServices.GeneratedSequenceBase<CodeColoring.CodeToken>
    {
      /// <summary>
      /// Folded left statement; its Result is enumerated token by token.
      /// </summary>
      public global::Vallavan.Folder.Folded<global::Vallavan.Syntax.Statement, global::System.Collections.Generic.IEnumerable<CodeColoring.CodeToken>> leftFolded;
      /// <summary>
      /// Folded right statement; its Result is handed over as a whole once the semicolon has been
      /// yielded.
      /// </summary>
      public global::Vallavan.Folder.Folded<global::Vallavan.Syntax.Statement, global::System.Collections.Generic.IEnumerable<CodeColoring.CodeToken>> rightFolded;
      /// <summary>
      /// Only the head is used, for the semicolon's position, so the list must not be empty once
      /// enumeration gets past the left tokens.
      /// </summary>
      public global::Microsoft.FSharp.Collections.FSharpList<global::Vallavan.Syntax.Position> positions;
      
      /// <summary>
      /// Enumerator over the left tokens. It is open only in states 1 and 2 and is null once
      /// disposed.
      /// </summary>
      [global::System.Diagnostics.DebuggerBrowsable(global::System.Diagnostics.DebuggerBrowsableState.Never)]
      public global::System.Collections.Generic.IEnumerator<CodeColoring.CodeToken> @enum;
      /// <summary>
      /// State: 0 not started, 1 and 2 reading left tokens, 3 semicolon yielded, 4 right sequence
      /// handed over, 5 finished.
      /// </summary>
      [global::System.Diagnostics.DebuggerBrowsable(global::System.Diagnostics.DebuggerBrowsableState.Never)]
      public int programCounter;
      [global::System.Diagnostics.DebuggerBrowsable(global::System.Diagnostics.DebuggerBrowsableState.Never)]
      public CodeColoring.CodeToken current;
      public StatementTokenSequence(global::Vallavan.Folder.Folded<global::Vallavan.Syntax.Statement, global::System.Collections.Generic.IEnumerable<CodeColoring.CodeToken>> leftFolded, global::Vallavan.Folder.Folded<global::Vallavan.Syntax.Statement, global::System.Collections.Generic.IEnumerable<CodeColoring.CodeToken>> rightFolded, global::Microsoft.FSharp.Collections.FSharpList<global::Vallavan.Syntax.Position> positions, global::System.Collections.Generic.IEnumerator<CodeColoring.CodeToken> @enum, int programCounter, CodeColoring.CodeToken current)
      {
        this.leftFolded = leftFolded;
        this.rightFolded = rightFolded;
        this.positions = positions;
        this.@enum = @enum;
        this.programCounter = programCounter;
        this.current = current;
      }
      /// <summary>
      /// Follows the GeneratedSequenceBase protocol: returning 1 yields current, returning 2
      /// continues with the sequence placed in next, and returning 0 ends the sequence.
      /// </summary>
      public override int GenerateNext(ref global::System.Collections.Generic.IEnumerable<CodeColoring.CodeToken> next)
      {
        bool enumerate;
        switch (this.programCounter)
        {
          case 1:
            enumerate = false;
            break;
          case 2:
            enumerate = true;
            break;
          case 3:
          {
            // After the semicolon, the right tokens are spliced in whole through next rather than
            // copied one by one.
            this.programCounter = 4;
            next = this.rightFolded.Result;
            return 2;
          }
          case 4:
            // Reached when the right sequence is exhausted; the machine moves to the final state
            // and clears current.
            this.programCounter = 5;
            this.current = null;
            return 0;
          case 5:
            this.current = null;
            return 0;
          default:
            // First call: opens the left enumerator only now, so leftFolded.Result is not touched
            // until enumeration starts.
            this.@enum = this.leftFolded.Result.GetEnumerator();
            this.programCounter = 1;
            enumerate = true;
            break;
        }

        // In state 1 the flag is false, so MoveNext is skipped and the enumerator is disposed
        // without reading further.
        if (enumerate && ((IEnumerator)this.@enum).MoveNext())
        {
          var s = this.@enum.Current;
          this.programCounter = 2;
          this.current = s;
          return 1;
        }

        // State 5 is set before Dispose, so if Dispose throws, Close sees the machine as finished
        // and does not dispose it a second time.
        this.programCounter = 5;
        LanguagePrimitives.IntrinsicFunctions.Dispose<global::System.Collections.Generic.IEnumerator<global::Vallavan.Services.WorkspaceQuery.CodeColoring.CodeToken>>(this.@enum);
        this.@enum = null;
        this.programCounter = 3;
        // The semicolon takes the first position, so an empty positions list throws here after the
        // left tokens have already been yielded.
        this.current = global::Vallavan.Services.WorkspaceQuery.CodeColoring.CodeToken.NewSemicolon(this.positions[0]);
        return 1;
      }

      /// <summary>
      /// Disposes the left enumerator if enumeration stopped while it was open, then marks the
      /// sequence finished. An exception from Dispose is kept and rethrown after the state is
      /// settled.
      /// </summary>
      public override void Close()
      {
        global::System.Exception e = default;
        while (this.programCounter != 5)
        {
          try
          {
            switch (this.programCounter)
            {
              case 1:
              case 2:
                this.programCounter = 5;
                LanguagePrimitives.IntrinsicFunctions.Dispose<global::System.Collections.Generic.IEnumerator<global::Vallavan.Services.WorkspaceQuery.CodeColoring.CodeToken>>(this.@enum);
                break;
            }

            this.programCounter = 5;
            this.current = null;
          }
          catch(global::System.Exception exn)
          {
            // Unwraps RuntimeWrappedException so that the value rethrown is the exception Dispose
            // actually threw.
            var finalEx = exn is global::System.Runtime.CompilerServices.RuntimeWrappedException ? (global::System.Exception)((global::System.Runtime.CompilerServices.RuntimeWrappedException)exn).WrappedException : exn;
            e = finalEx;
          }
        }

        if((object)e != null)
        {
          throw e;
        }
      }

      /// <summary>
      /// True only while the left enumerator is open, which is the only state where Close has
      /// something to dispose.
      /// </summary>
      public override bool CheckClose
      {
        get
        {
          switch (this.programCounter)
          {
            case 1:
            return true;
            case 2:
            return true;
            default:
            return false;
          }
        }
      }

      /// <summary>
      /// The token from the most recent step that returned 1; it is null before the first step and
      /// after the end.
      /// </summary>
      public override Vallavan.Services.WorkspaceQuery.CodeColoring.CodeToken LastGenerated
      {
        [global::System.Diagnostics.DebuggerNonUserCode()]
        get
        {
          return this.current;
        }
      }
      /// <summary>
      /// Each new enumeration starts at state 0 with the same folded inputs, so it replays left
      /// tokens, semicolon and right tokens no matter how far this instance has run.
      /// </summary>
      [global::System.Diagnostics.DebuggerNonUserCode()]
      public override global::System.Collections.Generic.IEnumerator<CodeColoring.CodeToken> GetFreshEnumerator()
      {
        return new CodeColoring.StatementTokenSequence(this.leftFolded, this.rightFolded, this.positions, null, 0, null);
      }
    }
    /// <summary>
    /// Statement-list combiner that joins two folded statements with a semicolon token between
    /// them. It builds the sequence object only, so nothing is computed until a caller enumerates
    /// it.
    /// </summary>
    [global::System.Serializable]
    internal sealed class StatementListFolder : global::Microsoft.FSharp.Core.OptimizedClosures.FSharpFunc<global::Vallavan.Semantics.SemanticAnalysis.NodePath, global::Vallavan.Folder.Folded<global::Vallavan.Syntax.Statement, global::System.Collections.Generic.IEnumerable<CodeColoring.CodeToken>>, global::Vallavan.Folder.Folded<global::Vallavan.Syntax.Statement, global::System.Collections.Generic.IEnumerable<CodeColoring.CodeToken>>, global::Microsoft.FSharp.Collections.FSharpList<global::Vallavan.Syntax.Position>, global::System.Collections.Generic.IEnumerable<CodeColoring.CodeToken>>
    {
      [global::System.Diagnostics.DebuggerNonUserCode()]
      internal StatementListFolder() { }

      public override global::System.Collections.Generic.IEnumerable<CodeColoring.CodeToken> Invoke(global::Vallavan.Semantics.SemanticAnalysis.NodePath nodePath, global::Vallavan.Folder.Folded<global::Vallavan.Syntax.Statement, global::System.Collections.Generic.IEnumerable<CodeColoring.CodeToken>> leftFolded, global::Vallavan.Folder.Folded<global::Vallavan.Syntax.Statement, global::System.Collections.Generic.IEnumerable<CodeColoring.CodeToken>> rightFolded, global::Microsoft.FSharp.Collections.FSharpList<global::Vallavan.Syntax.Position> positions)
      {
        return new CodeColoring.StatementTokenSequence(leftFolded, rightFolded, positions, null, 0, null);
      }

      /// <summary>
      /// Holds no state of its own, so one shared instance is used for every call.
      /// </summary>
      internal static readonly global::Vallavan.Services.WorkspaceQuery.CodeColoring.StatementListFolder Instance = new global::Vallavan.Services.WorkspaceQuery.CodeColoring.StatementListFolder();
    }
    [global::System.Serializable]
    [global::Microsoft.FSharp.Core.CompilationMapping(global::Microsoft.FSharp.Core.SourceConstructFlags.Closure)]
    [global::System.Runtime.CompilerServices.SpecialName]
    [global::System.Runtime.InteropServices.StructLayout(global::System.Runtime.InteropServices.LayoutKind.Auto, CharSet = global::System.Runtime.InteropServices.CharSet.Auto)]
    internal sealed partial class StatementTokenSequence2 : global::Microsoft.FSharp.Core.CompilerServices.GeneratedSequenceBase<CodeColoring.CodeToken>
    {
      /// <summary>
      /// One folded statement and its positions, kept beside the enumerator, state counter and
      /// current token that a GeneratedSequenceBase works with.
      /// </summary>
      public global::Vallavan.Folder.Folded<global::Vallavan.Syntax.Statement, global::System.Collections.Generic.IEnumerable<CodeColoring.CodeToken>> Statement;
      public global::Microsoft.FSharp.Collections.FSharpList<global::Vallavan.Syntax.Position> Positions;
      
      [global::System.Diagnostics.DebuggerBrowsable(global::System.Diagnostics.DebuggerBrowsableState.Never)]
      public global::System.Collections.Generic.IEnumerator<CodeColoring.CodeToken> @enum;
      [global::System.Diagnostics.DebuggerBrowsable(global::System.Diagnostics.DebuggerBrowsableState.Never)]
      public int state;
      [global::System.Diagnostics.DebuggerBrowsable(global::System.Diagnostics.DebuggerBrowsableState.Never)]
      public CodeColoring.CodeToken current;
      /// <summary>
      /// Only stores the five values; the state and current token passed in are taken as the
      /// starting point.
      /// </summary>
      public StatementTokenSequence2(global::Vallavan.Folder.Folded<global::Vallavan.Syntax.Statement, global::System.Collections.Generic.IEnumerable<CodeColoring.CodeToken>> statement, global::Microsoft.FSharp.Collections.FSharpList<global::Vallavan.Syntax.Position> positions, global::System.Collections.Generic.IEnumerator<CodeColoring.CodeToken> @enum, int state, CodeColoring.CodeToken current)
      {
        this.Statement = statement;
        this.Positions = positions;
        this.@enum = @enum;
        this.state = state;
        this.current = current;
      }
    }
  }
}
