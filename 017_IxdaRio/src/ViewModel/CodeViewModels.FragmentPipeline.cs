/*
 * These are lazy stages over a sequence of `Container` values for one code fragment: clipping to a
 * character range, removing a fixed indent at line starts, grouping blanks with ranged containers,
 * tracing, and cutting the stream into `CodeLine` objects at newline containers. Each stage takes
 * and returns a sequence built with `yield`, so the stages can be chained. Their side effects, the
 * `offset` reference and the trace `StringBuilder`, happen only as the result is enumerated. The
 * `PipeLine` stages read the same `codeFragment`, `source`, `context` and `nodePath` from their
 * `this` value.
 */
using static Vallavan.Basis.Text;
using Microsoft.FSharp.Collections;
using Microsoft.FSharp.Core;
using Microsoft.FSharp.Core.CompilerServices;
using Vallavan.Basis;
using Vallavan.Syntax;
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using System.Runtime.CompilerServices;
using System.Text;
using static Microsoft.FSharp.Core.ExtraTopLevelOperators;
using static Microsoft.FSharp.Core.Operators;

namespace IxdaRio.ViewModel
{
  [global::Microsoft.FSharp.Core.AutoOpen]
  [global::Microsoft.FSharp.Core.CompilationMapping(SourceConstructFlags.Module)]
  public static partial class CodeViewModels
  {
    /// <summary>
    /// Keeps the containers that touch `fragmentRange` and drops the rest. After each kept item,
    /// `offset` is set to the index just past it, so after full enumeration it points past the last
    /// kept content.
    /// </summary>
    private static IEnumerable<Container> fragmentContainers(IEnumerable<Container> containers, string source, StringRange fragmentRange, FSharpRef<int> offset)
    {
      foreach (Container item in containers)
      {
        Container container = item;
        bool flag = container is Container.MappingBlanksContainer;

        if (!flag)
        {
          // A container with no token position, other than a mapping pair, is passed through
          // unchanged and leaves `offset` alone.
          FSharpOption<Position> value = TokenPosition(container);
          if (value != null)
          {
            Position range = value.Value;
            // Fully inside: with a fragment of 10..20, a token at 12..18 is kept as is and
            // `offset` becomes 19.
            if (range.StartIndex >= fragmentRange.Start && range.StopIndex <= fragmentRange.Stop)
            {
              offset.contents = range.StopIndex + 1;
              yield return container;
            }
            else if (range.StopIndex >= fragmentRange.Start && range.StartIndex <= fragmentRange.Stop)
            {
              // Partly overlapping tokens are swapped for a blanks container clipped to the
              // fragment. With fragment 10..20, a token at 5..15 becomes blanks over 10..15.
              if (range.StartIndex < fragmentRange.Start)
              {
                int start = range.StartIndex;
                Vallavan.Basis.Text.StringRange range2 = new StringRange(fragmentRange.Start, Math.Min(range.StopIndex, fragmentRange.Stop));
                container = Container.NewBlanksContainer(new Position(range.Line, start, range2.Start, range2.Stop));
              }

              // When the token sticks out on both sides, this branch replaces the blanks built
              // just above. The result then runs from the fragment start to the fragment stop.
              if (range.StopIndex > fragmentRange.Stop)
              {
                int start2 = Math.Max(range.StartIndex, fragmentRange.Start);
                StringRange range3 = new StringRange(start2, Math.Min(range.StopIndex, fragmentRange.Stop));
                container = Container.NewBlanksContainer(new Position(range.Line, start2, range3.Start, range3.Stop));
              }

              // A clipped token counts as reaching the fragment end, so `offset` is fragment stop
              // plus one, e.g. 21 for 10..20.
              offset.contents = fragmentRange.Stop + 1;
              yield return container;
            }
          }
          else
          {
            yield return container;
          }
        }
        else
        {
          Container.MappingBlanksContainer mappingBlanksContainer = (Container.MappingBlanksContainer)container;
          Container.BlanksContainer blanksContainer = mappingBlanksContainer.item1;
          Container.BlanksContainer blanksContainer2 = mappingBlanksContainer.item2;
          Position position = blanksContainer.item;
          Position position2 = blanksContainer2.item;
          bool flag2 = position.StopIndex < fragmentRange.Start;
          bool flag3 = position2.StartIndex > fragmentRange.Stop;
          // A mapping pair is kept unless its first blanks end before the fragment or its second
          // blanks start after it. `offset` then moves past the second blanks.
          if (!flag2 && !flag3)
          {
            offset.contents = position2.StopIndex + 1;
            yield return container;
          }
        }
      }
    }

    /// <summary>
    /// Tracks whether the stream is at a line start and trims up to `indent` characters from the
    /// first blanks or comment container of each line. A newline resets the flag, and any other
    /// container clears it.
    /// </summary>
    private static IEnumerable<Container> addIdention(this PipeLine @this, int indent, IEnumerable<Container> containers)
    {
      bool atBeginningOfLine = true;
      foreach (Container container in containers)
      {
        if (container is Container.NewlineContainer)
        {
          yield return container;
          atBeginningOfLine = true;
        }
        else if (container is Container.BlanksContainer blanksContainer)
        {
          Position position = blanksContainer.item;
          if (atBeginningOfLine)
          {
            // The shift is dropped when it would pass the stop. With indent 4, blanks 0..7 become
            // 4..7, but blanks 0..2 keep their start.
            int shift = position.StartIndex + indent > position.StopIndex ? 0 : indent;
            yield return Container.NewBlanksContainer(new Position(position.Line, 0, position.StartIndex + shift, position.StopIndex));
            atBeginningOfLine = false;
          }
          else
          {
            yield return container;
          }
        }
        else if (container is Container.CommentContainer commentContainer)
        {
          Position position = commentContainer.item;
          if (atBeginningOfLine)
          {
            // For a comment, the shift is whatever `codeFragment.IndexOf` returns when searching
            // from the comment start, bounded by `indent`, for a non-whitespace char or a newline.
            // When nothing is found, the full indent is used, and the start is clamped to the
            // stop.
            FSharpOption<int> found = @this.codeFragment.IndexOf(position.StartIndex, indent, FuncConvert.FromFunc<char, bool>(c => !char.IsWhiteSpace(c) || c == '\n'));
            int shift = found != null ? found.Value : indent;
            int start = position.StartIndex + shift <= position.StopIndex ? position.StartIndex + shift : position.StopIndex;
            yield return Container.NewCommentContainer(new Position(position.Line, 0, start, position.StopIndex));
            atBeginningOfLine = false;
          }
          else
          {
            yield return container;
          }
        }
        else
        {
          yield return container;
          atBeginningOfLine = false;
        }
      }
    }

    /// <summary>
    /// Stray blanks are buffered and flushed together with the ranged container they sit next to.
    /// Each newline or comment without a range flushes the buffer first, so groups never
    /// cross lines.
    /// </summary>
    private static IEnumerable<Container> alignedBlankAndCommentLines(this PipeLine @this, IEnumerable<Container> containers)
    {
      // `buffer` holds blanks and ranged containers waiting for `flushBuffer`. `drivingContainer`
      // holds the last ranged container added.
      List<Container> buffer = new List<Container>();
      FSharpRef<FSharpOption<Container>> drivingContainer = new FSharpRef<FSharpOption<Container>>(null);
      foreach (Container container in containers)
      {
        if (container is Container.NewlineContainer)
        {
          if (buffer.Count != 0)
          {
            foreach (Container flushed in flushBuffer(buffer, drivingContainer, null)) yield return flushed;
          }
          yield return container;
        }
        else if (container is Container.BlanksContainer blanksContainer)
        {
          Position position = blanksContainer.item;
          // Blanks whose start equals their stop are dropped here and never buffered.
          if (position.StartIndex != position.StopIndex)
          {
            buffer.Add(container);
          }
        }
        else if (container is Container.CommentContainer && TokenPosition(container) == null)
        {
          if (buffer.Count != 0)
          {
            foreach (Container flushed in flushBuffer(buffer, drivingContainer, null)) yield return flushed;
          }
          yield return container;
        }
        else if (TokenPosition(container) != null)
        {
          // A new ranged container flushes the group led by the previous one before it becomes the
          // driving container itself.
          if (drivingContainer.contents != null)
          {
            foreach (Container flushed in flushBuffer(buffer, drivingContainer, null)) yield return flushed;
          }
          drivingContainer.contents = FSharpOption<Container>.Some(container);
          buffer.Add(container);
        }
        else
        {
          // Any kind other than newline, blanks, unranged comment or ranged container stops the
          // pipeline.
          throw new Exception($"Unexpected discriminator {container}");
        }
      }

      // Flushes what is left once the input ends without a trailing newline.
      if (buffer.Count != 0)
      {
        foreach (Container flushed in flushBuffer(buffer, drivingContainer, null)) yield return flushed;
      }
    }

    /// <summary>
    /// Appends one line per container, labelled with `step`, to `sb`. Because this is a lazy
    /// iterator, nothing is written until the sequence is enumerated.
    /// </summary>
    private static IEnumerable<Container> traceStep(this PipeLine @this, StringBuilder sb, string step, IEnumerable<Container> containers)
    {
      foreach (Container container in containers)
      {
        sb.AppendLine().Append(step).Append(" :").Append(container.Debug(@this.codeFragment.source));
        yield return container;
      }
    }

    private static IEnumerable<CodeLine> codeLines(this PipeLine @this, bool showComments, IEnumerable<Container> cs, int lineStartIndex)
    {
      // A line counts as comment-only when it has a comment container and no container with a
      // token position. Such lines are left out unless `showComments` is set.
      bool isCommentLine = cs.Any(container => container is Container.CommentContainer) && !cs.Any(container => TokenPosition(container) != null);
      if (showComments || !isCommentLine)
      {
        yield return new CodeLine(@this.context, cs, @this.nodePath.ModuleId, @this.codeFragment.source, lineStartIndex, showComments);
      }
    }

    /// <summary>
    /// Cuts the stream at newline containers and hands each line's containers to `codeLines`.
    /// </summary>
    private static IEnumerable<CodeLine> codeLinesAux(this PipeLine @this, bool showComments, IEnumerable<Container> containers, int currentStartOfLine)
    {
      List<Container> lineContainers = new List<Container>();
      foreach (Container container in containers)
      {
        if (container is Container.NewlineContainer newlineContainer)
        {
          Position newLinePosition = newlineContainer.item;
          foreach (CodeLine codeLine in codeLines(@this, showComments, lineContainers, currentStartOfLine))
          {
            yield return codeLine;
          }
          lineContainers = new List<Container>();
          // The next line's start index is the newline's `StopIndex`, so each `CodeLine` gets the
          // position where its own text begins.
          currentStartOfLine = newLinePosition.StopIndex;
        }
        else
        {
          lineContainers.Add(container);
        }
      }

      // The tail after the last newline is emitted when the input had any containers. If the input
      // ends with a newline, this yields a final line with no containers.
      if (containers.Any())
      {
        foreach (CodeLine codeLine in codeLines(@this, showComments, lineContainers, currentStartOfLine))
        {
          yield return codeLine;
        }
      }
    }
  }
}
