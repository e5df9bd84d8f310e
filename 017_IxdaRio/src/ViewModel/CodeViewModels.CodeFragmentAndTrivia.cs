/*
 * Splits source text into code fragments and interleaves syntax containers with the trivia between
 * them. OfBody and OfExpression build a CodeFragment from parse positions. WithTrivia walks the
 * containers in order and, through WithTriviaBefore and TriviaBefore, cuts the gap before each one
 * into newline, blank and comment containers via TriviaContainers. One FSharpRef offset is shared
 * by these iterators: it marks how far the source has been consumed and moves forward as
 * enumeration proceeds, so the sequences must be enumerated once, in order.
 */
using static Vallavan.Basis.Text;
namespace IxdaRio.ViewModel
{
	using System;
	using System.Collections.Generic;
	using Microsoft.FSharp.Core;
	using Microsoft.FSharp.Collections;
	using System.Collections.Immutable;
	using System.ComponentModel;
	using System.Xml.Serialization;
	using System.Runtime.CompilerServices;
	using Vallavan.Syntax;
	using Vallavan.Basis;

	public static partial class CodeViewModels
	{
		public sealed partial class CodeFragment : IEquatable<CodeFragment>
		{
			/// <summary>
			/// Scans at most count characters of htf from startIndex and stops at the first one the
			/// predicate accepts. The result is relative to startIndex, so with startIndex 5 and a
			/// match at htf[7] it returns Some 2; it returns null (None) when nothing matches or
			/// count is zero or less.
			/// </summary>
			public FSharpOption<int> IndexOf
				(int startIndex, int count, FSharpFunc<char, bool> predicate)
			{
				var i = 0;
				FSharpOption<int> result = null;
				while (i < count && result == null)
				{
					if (predicate.Invoke(htf[startIndex + i]))
					{
						result = FSharpOption<int>.Some(i);
					}

					i = i + 1;
				}

				return result;
			}

			public IEnumerable<SourceLine> Lines
			{
				get
				{
					CodeFragment b = this;

					// Text is tokenized again on every access, and newline tokens are dropped, so
					// each SourceLine keeps a line's start index in Text and its text without the
					// line break.
					var lines = SeqModule.Filter<LineToken>
						(FSharpFunc<LineToken, bool>.FromConverter(t => !(t.IsNewlineToken)), StringTokenization.TokenizeLines(b.Text));

					return SeqModule.Map<LineToken, SourceLine>(FSharpFunc<LineToken, SourceLine>.FromConverter(t => new SourceLine(t.Info.Range.StartIndex, t.Info.Range.Apply(b.Text.AsSpan()).ToString())), lines);
				}
			}


			[CompilationArgumentCounts(new int[]
			{
				1,
				1,
			})]
			public static CodeFragment OfBody(string source, ImmutableArray<Position> bodyPositions)
			{
				// The message names the two positions as begin and end, and any other count fails
				// here.
				if (bodyPositions.Length != 2)
				{
					var m = PrintfModule.PrintFormatToStringThenFail(
						new PrintfFormat<FSharpFunc<int, Unit>, Unit, string, Unit, int>("Expected 2 body positions (begin and end), but found: %d"));

					m.Invoke((int)bodyPositions.Length);
				}

				var before = bodyPositions[0];
				var after = bodyPositions[1];

				StringRange sr;

				var left = StringTokenization.TrimForwardOverNewline(source, before.StopIndex);
				if (left == -1)
				{
					var m = PrintfModule.PrintFormatToStringThenFail(
						new PrintfFormat<FSharpFunc<int, Unit>, Unit, string, Unit, int>("Expected TrimForwardOverNewline to find something. index = %d"));

					m.Invoke((int)before.StopIndex);
				}

				// The range ends at TrimBackToNewline from the character just before the closing
				// position, so the closing position itself stays outside the fragment.
				sr = new StringRange(left,
					StringTokenization.TrimBackToNewline(source,  (after.StartIndex - 1)));


				var source1 = source;
				StringRange @value = sr;

				// When the start moved past before.StopIndex, the fragment begins on the next line
				// and gets before.Line + 1; otherwise it keeps before.Line.
				return new CodeFragment(source1, @value, before.StopIndex != sr.StartIndex
					? (before.Line + 1)
					: before.Line);
			}

		public static CodeFragment OfExpression(string source, Position epos,  Expression e)
		{
			return new CodeFragment(source, new StringRange(epos.StartIndex, epos.StopIndex), epos.Line);
		}

		public bool Equals(CodeFragment obj)
		{
			var a = this as CodeFragment;

			// Equal when htf compares equal as strings, htg by its Equals and hth by value; a null
			// argument is unequal.
			return
				a != null ? obj != null ? string.Equals(this.htf, obj.htf) &&
			this.htg.Equals(obj.htg) && this.hth == obj.hth : false : obj == null;
		}

		public override bool Equals(object obj)
		{
			return Equals(obj as CodeFragment);
		}
	}

		/// <summary>
		/// The column is always 0; trivia positions carry only the line and absolute indexes.
		/// </summary>
		private static Position TriviaPosition(int line, int startIndex, int stopIndex)
		{
			return new Position(line, 0, startIndex, stopIndex);
		}

		internal static IEnumerable<Container> TriviaContainers(FSharpRef<int> offset, string text)
		{
			// Computed once over the whole text, then used to classify text tokens whose own range
			// is empty.
			var commentRange = Vallavan.Basis.Text.__n2ab48bcf33c5b1a30b2934c5(text);
			var commentStart = commentRange.StartIndex;
			var commentStop = commentRange.StopIndex;

			foreach (var lineToken in StringTokenization.TokenizeLines(text))
			{
				if (!(lineToken is LineToken.TextToken textToken))
				{
					var newline = ((LineToken.NewlineToken)lineToken).Item;
					// Each position is shifted by offset.contents, turning indexes into text into
					// indexes into the full source, so offset must not change while this loop is
					// enumerated.
					yield return Container.NewNewlineContainer(TriviaPosition(newline.LineNo,
						offset.contents + newline.Range.StartIndex,
						offset.contents + newline.Range.StopIndex));
					continue;
				}

				var token = textToken.Item;
				var str = text.Substring(token.Range.StartIndex, token.Range.Length);
				var trimRange = Vallavan.Basis.Text.__n2ab48bcf33c5b1a30b2934c5(str);

				if (trimRange.Length == 0)
				{
					if (commentStart <= token.Range.StartIndex && token.Range.StopIndex <= commentStop)
					{
						yield return Container.NewCommentContainer(TriviaPosition(token.LineNo,
							offset.contents + token.Range.StartIndex,
							offset.contents + token.Range.StopIndex));
					}
					else
					{
						yield return Container.NewBlanksContainer(TriviaPosition(token.LineNo,
							offset.contents + token.Range.StartIndex,
							offset.contents + token.Range.StopIndex));
					}
					continue;
				}

				// A non-empty range splits the line into leading blanks, a comment and trailing
				// blanks. For a token at 10..20 with range 2..7, this yields blanks 10..12,
				// comment 12..17 and blanks 17..20, each plus offset.
				if (trimRange.StartIndex != 0)
				{
					yield return Container.NewBlanksContainer(TriviaPosition(token.LineNo,
						offset.contents + token.Range.StartIndex,
						offset.contents + token.Range.StartIndex + trimRange.StartIndex));
				}

				yield return Container.NewCommentContainer(TriviaPosition(token.LineNo,
					offset.contents + token.Range.StartIndex + trimRange.StartIndex,
					offset.contents + token.Range.StartIndex + trimRange.StopIndex));

				if (trimRange.StopIndex < str.Length)
				{
					yield return Container.NewBlanksContainer(TriviaPosition(token.LineNo,
						offset.contents + token.Range.StartIndex + trimRange.StopIndex,
						offset.contents + token.Range.StopIndex));
				}
			}
		}

		internal static IEnumerable<Container> TriviaBefore(string source, FSharpRef<int> offset, int nextPos)
		{
			// Nothing is produced when offset is already at or past nextPos, as with overlapping
			// containers.
			if (offset.contents < nextPos)
			{
				var text = source.Substring(offset.contents, nextPos - offset.contents);
				foreach (var container in TriviaContainers(offset, text))
				{
					yield return container;
				}

				// Offset is advanced only after the gap is fully enumerated, since
				// TriviaContainers reads it while yielding.
				offset.contents = nextPos;
			}
		}

		internal static IEnumerable<Container> WithTriviaBefore(string source, FSharpRef<int> offset, Container container)
		{
			var position = container.Position;
			foreach (var trivia in TriviaBefore(source, offset, position.StartIndex))
			{
				yield return trivia;
			}

			yield return container;
			// Moving offset past the container makes the next gap start right after it.
			offset.contents = position.StopIndex;
		}

		internal static IEnumerable<Container> WithTrivia(IEnumerable<Container> containers, string source, StringRange fragmentRange, FSharpRef<int> offset)
		{
			foreach (var container in containers)
			{
				foreach (var item in WithTriviaBefore(source, offset, container))
				{
					yield return item;
				}
			}

			// This emits trivia after the last container up to the fragment end; offset is not
			// advanced here.
			if (offset.contents < fragmentRange.StopIndex)
			{
				var rest = source.Substring(offset.contents, fragmentRange.StopIndex - offset.contents);
				foreach (var trivia in TriviaContainers(offset, rest))
				{
					yield return trivia;
				}
			}
		}
	}}
