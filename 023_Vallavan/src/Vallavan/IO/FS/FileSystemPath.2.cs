/*
 * Holds a filesystem path as an array of string segments inside an F#-compiled module, and gives
 * it structural equality, hashing and ordering over those segments. Paths come from the
 * constructor or the / operators, which build a new array and leave both operands unchanged. Name,
 * Extension and NameSansExtension all come from the last segment. ToString joins the segments with
 * nothing between them, so any separator text must already sit inside the segments.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Text;
using Microsoft.FSharp.Collections;
using Microsoft.FSharp.Core;

namespace Vallavan.IO.FS
{
    [CompilationMapping(SourceConstructFlags.Module), AutoOpen]
    public static class FileSystemPath
    {
        /// <summary>
        /// Value type wrapping the segment array, with equality, hash and comparison that all work
        /// on steps. Two paths with equal segment sequences are therefore equal and hash alike.
        /// </summary>
        [Serializable, Struct, CompilationMapping(SourceConstructFlags.ObjectType)]
        public struct z : IEquatable<z>, IStructuralEquatable, IComparable<z>, IComparable, IStructuralComparable
        {
            /// <summary>
            /// The constructor stores the caller's array reference without copying it, so changing
            /// that array later also changes this path.
            /// </summary>
            internal string[] steps;

            public int CompareTo(z obj)
            {
                return LanguagePrimitives.HashCompare.GenericComparisonWithComparerIntrinsic<string[]>(LanguagePrimitives.GenericComparer, this.steps, obj.steps);
            }

            public int CompareTo(object obj)
            {
                // Unboxing cast, so an argument that is not a z throws InvalidCastException
                // instead of comparing.
                var o = (z)obj;
                return LanguagePrimitives.HashCompare.GenericComparisonWithComparerIntrinsic<string[]>(LanguagePrimitives.GenericComparer, this.steps, o.steps);
            }

            public int CompareTo(object obj, IComparer comp)
            {
                var o = (z)obj;
                return LanguagePrimitives.HashCompare.GenericComparisonWithComparerIntrinsic<string[]>(comp, this.steps, o.steps);
            }

            public int GetHashCode(IEqualityComparer comp)
            {
                // Hashes the segments with the supplied comparer so the result agrees with
                // Equals(object, IEqualityComparer) under the same comparer.
                return -1640531527 + LanguagePrimitives.HashCompare.GenericHashWithComparerIntrinsic<string[]>(comp, this.steps);
            }

            public override int GetHashCode()
            {
                return this.GetHashCode(LanguagePrimitives.GenericEqualityComparer);
            }

            public bool Equals(object obj, IEqualityComparer comp)
            {
                // An object of any other type is unequal; otherwise the segments are compared with
                // the supplied comparer.
                return (LanguagePrimitives.IntrinsicFunctions.TypeTestGeneric<FileSystemPath.z>(obj) ? LanguagePrimitives.HashCompare.GenericEqualityWithComparerIntrinsic<string[]>(comp, this.steps, ((z)obj).steps) : false);
            }

            public z(string[] steps)
            {
                this.steps = steps;
            }

            internal string[] Steps
            {
                get
                {
                    // Returns the live array itself, unlike Segments.
                    return this.steps;
                }
            }

            public string[] Segments
            {
                get
                {
                    // Hands out a copy so callers cannot change this path's segments through the
                    // result.
                    return ArrayModule.Copy<string>(this.steps);
                }
            }

            public int Length
            {
                get
                {
                    return this.steps.Length;
                }
            }

            /// Get a segment, zero-indexed from the left
            public string this[int index]
            {
                get
                {
                    // An index outside 0..Length-1 throws IndexOutOfRangeException.
                    return this.steps[index];
                }
            }

            public z Parent
            {
                get
                {
                    // Drops the last segment, so ["a","b","c"] gives ["a","b"]. With fewer than
                    // two segments the path is its own parent: ["a"] stays ["a"] and an empty path
                    // stays empty.
                    return new z((this.steps.Length < 2) ? (this.steps) : (Enumerable.ToArray<string>(Enumerable.Take<string>(this.steps, this.steps.Length - 1))));
                }
            }

            public string Name
            {
                get
                {
                    // An empty path has an empty name; otherwise this is the last segment as
                    // stored.
                    return (this.steps.Length == 0) ? ("") : (Enumerable.Last<string>(this.steps.AsEnumerable<string>()));
                }
            }

            public string Extension
            {
                get
                {
                    string extension = Path.GetExtension(this.Name);
                    // Strips the leading dot and lowercases the rest, so a name "Report.TXT" gives
                    // "txt", while a name with no extension gives "".
                    return (extension.Length == 0) ? ("") : (extension.Substring(1).ToLower());
                }
            }

            public string NameSansExtension
            {
                get
                {
                    return Path.GetFileNameWithoutExtension(this.Name);
                }
            }

            public override string ToString()
            {
                string result;
                // Paths of up to six segments are concatenated directly and longer ones go through
                // a StringBuilder. Every branch gives the same result, the segments joined with
                // nothing between them; for example ["a","b"] gives "ab".
                switch (this.steps.Length)
                {
                    case 0:
                        return "";
                    case 1:
                        return this.steps[0];
                    case 2:
                        return string.Concat(new string[2] { this.steps[0], this.steps[1] });
                    case 3:
                        return string.Concat(new string[3] { this.steps[0], this.steps[1], this.steps[2] });
                    case 4:
                        return string.Concat(new string[4] { this.steps[0], this.steps[1], this.steps[2], this.steps[3] });
                    case 5:
                        return string.Concat(new string[5] { this.steps[0], this.steps[1], this.steps[2], this.steps[3], this.steps[4] });
                    case 6:
                        return string.Concat(new string[6] { this.steps[0], this.steps[1], this.steps[2], this.steps[3], this.steps[4], this.steps[5] });
                    default:
                        var builder = new StringBuilder();
                        foreach (string step in this.steps)
                        {
                            builder.Append(step);
                        }
                        result = builder.ToString();
                        break;
                }
                return result;
            }

            public static z operator /(z left, z right)
            {
                // Builds a new array holding all of left's segments followed by all of right's.
                return new z(Enumerable.ToArray<string>(left.steps.AsEnumerable<string>().Concat(right.steps.AsEnumerable<string>())));
            }

            public static z operator /(z left, string right)
            {
                // Appends right as one new segment without splitting it.
                return new FileSystemPath.z(ArrayModule.Append<string>(left.steps, new string[] { right }));
            }

            public bool Equals(z obj)
            {
                // Structural, element-by-element equality of the two segment arrays.
                return LanguagePrimitives.HashCompare.GenericEqualityERIntrinsic<string[]>(this.steps, obj.steps);
            }

            public override bool Equals(object obj)
            {
                if (LanguagePrimitives.IntrinsicFunctions.TypeTestGeneric<z>(obj))
                {
                    var obj_1 = (z)obj;
                    return LanguagePrimitives.HashCompare.GenericEqualityERIntrinsic<string[]>(this.steps, obj_1.steps);
                }
                return false;
            }
        }
    }
}
