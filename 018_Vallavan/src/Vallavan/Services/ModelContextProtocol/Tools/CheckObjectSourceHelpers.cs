/*
 * Converts bare LF line ends in a string to CRLF and records where each inserted CR sits in the
 * converted text. normaliseLineEnds makes one pass, copying characters and adding a CR before any
 * LF that the input does not already precede with a CR. It returns a NormalisedSource holding the
 * text and the offsets. NormalisedSource gives value equality, hashing and ordering over both
 * parts, comparing the text ordinally first and the offsets second.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Text;

namespace Vallavan.Services.ModelContextProtocol.Tools
{
    internal static partial class CheckObjectSourceHelpers
    {
        /// <summary>
        /// Example: "a\nb\r\nc" becomes "a\r\nb\r\nc" with Inserted [1]. The LF at index 4 is left
        /// alone because a CR comes before it. Empty input gives empty text and an empty array, and
        /// a null source throws at source.Length.
        /// </summary>
        internal static NormalisedSource normaliseLineEnds(string source)
        {
            var normalisedSource = new StringBuilder(source.Length);
            var insertedChars = new List<int>();

            for (int index = 0; index < source.Length; index++)
            {
                // The index == 0 test keeps the code from reading source[-1], so a leading LF also
                // gets a CR. The test looks only at the input character, so a lone CR with no LF
                // after it is copied unchanged.
                if (source[index] == '\n' && (index == 0 || source[index - 1] != '\r'))
                {
                    // This takes the builder length before the CR is appended, so the offset is
                    // the CR's index in the output, not in the input, and the list comes out
                    // ascending. For "\n\n" the result is "\r\n\r\n" with offsets [0, 2].
                    insertedChars.Add(normalisedSource.Length);
                    normalisedSource.Append('\r');
                }

                normalisedSource.Append(source[index]);
            }

            return new NormalisedSource(normalisedSource.ToString(), insertedChars.ToArray());
        }

        [Serializable]
        internal sealed class NormalisedSource :
            IEquatable<NormalisedSource>,
            IStructuralEquatable,
            IComparable<NormalisedSource>,
            IComparable,
            IStructuralComparable
        {
            internal string sourceText;
            /// <summary>
            /// These are ascending indices into sourceText, one per CR added by normaliseLineEnds.
            /// </summary>
            internal int[] insertedPositions;

            internal NormalisedSource(string text, int[] inserted)
            {
                sourceText = text;
                insertedPositions = inserted;
            }

            internal string Text
            {
                get { return sourceText; }
            }

            internal int[] Inserted
            {
                get { return insertedPositions; }
            }

            public override string ToString()
            {
                // A missing part prints as null. Offsets are joined with "; " inside [| |].
                string text = sourceText == null ? "null" : "\"" + sourceText + "\"";
                string inserted = insertedPositions == null ? "null" : "[|" + string.Join("; ", insertedPositions) + "|]";
                return "{ Text = " + text + "\n  Inserted = " + inserted + " }";
            }

            public int CompareTo(NormalisedSource obj)
            {
                if (obj == null)
                {
                    return 1;
                }

                // The text decides the order, and the offsets only break ties between equal texts.
                int result = string.CompareOrdinal(sourceText, obj.sourceText);
                if (result != 0)
                {
                    return result;
                }

                return CompareArrays(insertedPositions, obj.insertedPositions, null);
            }

            public int CompareTo(object obj)
            {
                // The cast throws for any object that is not a NormalisedSource. A null argument
                // gets through and compares as 1.
                return CompareTo((NormalisedSource)obj);
            }

            public int CompareTo(object obj, IComparer comp)
            {
                var other = (NormalisedSource)obj;
                if (other == null)
                {
                    return 1;
                }

                int result = string.CompareOrdinal(sourceText, other.sourceText);
                if (result != 0)
                {
                    return result;
                }

                return CompareArrays(insertedPositions, other.insertedPositions, comp);
            }

            public int GetHashCode(IEqualityComparer comp)
            {
                int hash = 0;
                // Each step adds a constant and a shifted copy of the running hash, so the result
                // depends on order: offsets first, then text. The text hash ignores comp, so comp
                // affects only the offsets.
                hash = -1640531527 + (HashArray(insertedPositions, comp) + ((hash << 6) + (hash >> 2)));
                int textHash = sourceText == null ? 0 : sourceText.GetHashCode();
                hash = -1640531527 + (textHash + ((hash << 6) + (hash >> 2)));
                return hash;
            }

            public override int GetHashCode()
            {
                // A null comparer means default int hashing, which matches
                // Equals(NormalisedSource), since that also compares offsets with ==.
                return GetHashCode(null);
            }

            internal bool Equals(NormalisedSource obj, IEqualityComparer comp)
            {
                if (obj == null)
                {
                    return false;
                }

                // Static string.Equals compares ordinally and treats two nulls as equal. comp
                // applies only to the offset arrays.
                return string.Equals(sourceText, obj.sourceText)
                    && ArraysEqual(insertedPositions, obj.insertedPositions, comp);
            }

            public bool Equals(object obj, IEqualityComparer comp)
            {
                var other = obj as NormalisedSource;
                if (other != null)
                {
                    return Equals(other, comp);
                }
                return false;
            }

            public bool Equals(NormalisedSource obj)
            {
                if (obj == null)
                {
                    return false;
                }

                return string.Equals(sourceText, obj.sourceText)
                    && ArraysEqual(insertedPositions, obj.insertedPositions, null);
            }

            public override bool Equals(object obj)
            {
                var other = obj as NormalisedSource;
                if (other != null)
                {
                    return Equals(other);
                }
                return false;
            }

            private static int CompareArrays(int[] x, int[] y, IComparer comp)
            {
                // ReferenceEquals also covers two nulls, and a null array sorts before any array.
                // Length is checked before contents, so [5] sorts before [1, 2].
                if (ReferenceEquals(x, y))
                {
                    return 0;
                }
                if (x == null)
                {
                    return -1;
                }
                if (y == null)
                {
                    return 1;
                }
                if (x.Length != y.Length)
                {
                    return x.Length < y.Length ? -1 : 1;
                }

                for (int i = 0; i < x.Length; i++)
                {
                    int result = comp == null ? x[i].CompareTo(y[i]) : comp.Compare(x[i], y[i]);
                    if (result != 0)
                    {
                        return result;
                    }
                }
                return 0;
            }

            private static bool ArraysEqual(int[] x, int[] y, IEqualityComparer comp)
            {
                if (ReferenceEquals(x, y))
                {
                    return true;
                }
                // Arrays of different lengths are unequal without checking any element.
                if (x == null || y == null || x.Length != y.Length)
                {
                    return false;
                }

                for (int i = 0; i < x.Length; i++)
                {
                    bool equal = comp == null ? x[i] == y[i] : comp.Equals(x[i], y[i]);
                    if (!equal)
                    {
                        return false;
                    }
                }
                return true;
            }

            private static int HashArray(int[] values, IEqualityComparer comp)
            {
                if (values == null)
                {
                    return 0;
                }

                int hash = 0;
                foreach (int value in values)
                {
                    int valueHash = comp == null ? value.GetHashCode() : comp.GetHashCode(value);
                    // This is the same mixing step used for the object hash, so an empty array
                    // hashes to 0, just as null does.
                    hash = -1640531527 + (valueHash + ((hash << 6) + (hash >> 2)));
                }
                return hash;
            }
        }
    }
}
