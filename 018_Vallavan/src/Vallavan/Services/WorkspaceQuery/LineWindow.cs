/*
 * Converts between 0-based line numbers and character offsets in text split on '\n', and cuts out
 * a run of whole lines; slice uses offsetOfLine for both ends, and lineOfOffset needs the
 * ascending array that lineStarts builds.
 */
using System;
using System.Collections.Generic;

namespace Vallavan.Services.WorkspaceQuery
{
    /// <summary>
    /// Pure helpers for "windowing" a source text by line number.
    /// </summary>
    public static class LineWindow
    {
        public static int count(string text)
        {
            // Counts '\n' characters plus one, so an empty string is one line and a trailing
            // newline adds an empty last line.
            var lines = 1;
            var index = text.IndexOf('\n');
            while (index >= 0)
            {
                lines += 1;
                index = text.IndexOf('\n', index + 1);
            }
            return lines;
        }

        public static int offsetOfLine(string text, int line)
        {
            int offset = 0;
            while (line > 0 && offset < text.Length)
            {
                int newline = text.IndexOf('\n', offset);
                switch (newline)
                {
                    case -1:
                        offset = text.Length;
                        line = 0;
                        break;
                    default:
                        offset = newline + 1;
                        line = line - 1;
                        break;
                }
            }
            return offset;
        }

        /// <summary>The 0-based line holding the offset: the last line start at or before it.</summary>
        public static int lineOfOffset(int[] lineStarts, int offset)
        {
            int i = System.Array.BinarySearch(lineStarts, offset);
            return i >= 0 ? i : System.Math.Max(~i - 1, 0);
        }

        public static int[] lineStarts(string text)
        {
            var lineStarts = new List<int> { 0 };
            var index = text.IndexOf('\n');
            while (index >= 0)
            {
                lineStarts.Add(index + 1);
                index = text.IndexOf('\n', index + 1);
            }
            return lineStarts.ToArray();
        }

        public static SliceResult<int, int, string> slice(
            string text, int totalLines, int startFromLine, int maxLines)
        {
            int clampedStart = Math.Min(Math.Max(startFromLine, 0), totalLines);
            // At least one line is asked for, but a start at or past totalLines leaves a count of
            // 0 and an empty string.
            int clampedCount = Math.Min(Math.Max(maxLines, 1), totalLines - clampedStart);
            int start = offsetOfLine(text, clampedStart);
            int end = offsetOfLine(text, clampedStart + clampedCount);
            return new SliceResult<int, int, string>(clampedCount, clampedStart, text.Substring(start, end - start));
        }
    }
}
