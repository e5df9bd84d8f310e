/*
 * Represents a text filter as one of four cases: Empty, a single Like wildcard pattern, an Or over
 * a list of filters, or an Error holding a parser message. The case is recorded in _tag. Parse
 * turns a pipe-separated expression into one of these cases using FParsec, and Accepts then tests
 * a candidate string against it, going through Or lists. Equality, hashing and ordering all
 * compare tags first and then the case's single field, so two filters built the same way act as
 * the same key. The Tags constants, the tag values passed to the base constructor and every Tag
 * test must stay in step.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Diagnostics;
using System.Diagnostics.CodeAnalysis;
using System.Runtime.InteropServices;
using System.Text.RegularExpressions;
using FParsec;
using Microsoft.FSharp.Collections;
using Microsoft.FSharp.Core;

namespace Vallavan.Basis
{
    /// <summary>
    /// Base type of the union. The Empty case has no subclass and is a plain base instance, while
    /// Like, Or and Error are nested subclasses. Their constructors are internal, so outside the
    /// assembly instances come only from Empty, NewLike, NewOr, NewError and Parse.
    /// </summary>
    [Serializable]
    [StructLayout(LayoutKind.Auto, CharSet = CharSet.Auto)]
    [RequireQualifiedAccess]
    [DebuggerDisplay("{__DebugDisplay(),nq}")]
    [CompilationMapping(SourceConstructFlags.SumType)]
    public class TextFilter : IEquatable<TextFilter>, IStructuralEquatable, IComparable<TextFilter>, IComparable, IStructuralComparable
    {
        /// <summary>
        /// Case numbers stored in _tag. CompareTo subtracts them, so this order is also the sort
        /// order between different cases.
        /// </summary>
        public static class Tags
        {
            public const int Empty = 0;
            public const int Like = 1;
            public const int Or = 2;
            public const int Error = 3;
        }

        [Serializable]
        [DebuggerDisplay("{__DebugDisplay(),nq}")]
        [DebuggerTypeProxy(typeof(LikeDebugView))]
        public class Like : TextFilter
        {
            /// <summary>
            /// The wildcard pattern, where * matches any run of characters and ? matches exactly
            /// one. Accepts first tries an exact ordinal match against it.
            /// </summary>
            [DebuggerBrowsable(DebuggerBrowsableState.Never)]
            internal readonly string item;

            /// <summary>
            /// Passes 1 to the base. This must equal Tags.Like, or IsLike, Accepts and the equality
            /// casts would pick the wrong case.
            /// </summary>
            [DynamicDependency(DynamicallyAccessedMemberTypes.PublicFields | DynamicallyAccessedMemberTypes.NonPublicFields | DynamicallyAccessedMemberTypes.PublicProperties | DynamicallyAccessedMemberTypes.NonPublicProperties, typeof(TextFilter))]
            [DebuggerNonUserCode]
            internal Like(string item) : base(1)
            {
                this.item = item;
            }

            [CompilationMapping(SourceConstructFlags.Field, 1, 0)]
            [DebuggerNonUserCode]
            public string Item
            {
                [DebuggerNonUserCode]
                get
                {
                    return this.item;
                }
            }
        }

        [Serializable]
        [DebuggerDisplay("{__DebugDisplay(),nq}")]
        [DebuggerTypeProxy(typeof(OrDebugView))]
        public class Or : TextFilter
        {
            /// <summary>
            /// The alternatives. Parse only builds an Or with two or more elements, but NewOr
            /// accepts any list, and for an empty one Accepts returns false.
            /// </summary>
            [DebuggerBrowsable(DebuggerBrowsableState.Never)]
            internal readonly FSharpList<TextFilter> item;

            [DynamicDependency(DynamicallyAccessedMemberTypes.PublicFields | DynamicallyAccessedMemberTypes.NonPublicFields | DynamicallyAccessedMemberTypes.PublicProperties | DynamicallyAccessedMemberTypes.NonPublicProperties, typeof(TextFilter))]
            [DebuggerNonUserCode]
            internal Or(FSharpList<TextFilter> item) : base(2)
            {
                this.item = item;
            }

            [CompilationMapping(SourceConstructFlags.Field, 2, 0)]
            [DebuggerNonUserCode]
            public FSharpList<TextFilter> Item
            {
                [DebuggerNonUserCode]
                get
                {
                    return this.item;
                }
            }
        }

        [Serializable]
        [DebuggerDisplay("{__DebugDisplay(),nq}")]
        [DebuggerTypeProxy(typeof(ErrorDebugView))]
        public class Error : TextFilter
        {
            /// <summary>
            /// The message from an FParsec failure. AssertErrorFree rethrows it as an Exception.
            /// </summary>
            [DebuggerBrowsable(DebuggerBrowsableState.Never)]
            internal readonly string item;

            [DynamicDependency(DynamicallyAccessedMemberTypes.PublicFields | DynamicallyAccessedMemberTypes.NonPublicFields | DynamicallyAccessedMemberTypes.PublicProperties | DynamicallyAccessedMemberTypes.NonPublicProperties, typeof(TextFilter))]
            [DebuggerNonUserCode]
            internal Error(string item) : base(3)
            {
                this.item = item;
            }

            [CompilationMapping(SourceConstructFlags.Field, 3, 0)]
            [DebuggerNonUserCode]
            public string Item
            {
                [DebuggerNonUserCode]
                get
                {
                    return this.item;
                }
            }
        }

        /// <summary>
        /// Debugger proxy named by DebuggerTypeProxy on Like. It exposes the hidden item field as
        /// Item so the debugger shows the pattern itself.
        /// </summary>
        internal class LikeDebugView
        {
            [DebuggerBrowsable(DebuggerBrowsableState.Never)]
            internal TextFilter.Like _obj;

            [DynamicDependency(DynamicallyAccessedMemberTypes.PublicFields | DynamicallyAccessedMemberTypes.NonPublicFields | DynamicallyAccessedMemberTypes.PublicProperties | DynamicallyAccessedMemberTypes.NonPublicProperties, typeof(TextFilter))]
            [DebuggerNonUserCode]
            public LikeDebugView(TextFilter.Like obj)
            {
                this._obj = obj;
            }

            [CompilationMapping(SourceConstructFlags.Field, 1, 0)]
            [DebuggerNonUserCode]
            public string Item
            {
                [DebuggerNonUserCode]
                get
                {
                    return this._obj.item;
                }
            }
        }

        /// <summary>
        /// Debugger proxy for Or, exposing the list of alternatives as Item.
        /// </summary>
        internal class OrDebugView
        {
            [DebuggerBrowsable(DebuggerBrowsableState.Never)]
            internal TextFilter.Or _obj;

            [DynamicDependency(DynamicallyAccessedMemberTypes.PublicFields | DynamicallyAccessedMemberTypes.NonPublicFields | DynamicallyAccessedMemberTypes.PublicProperties | DynamicallyAccessedMemberTypes.NonPublicProperties, typeof(TextFilter))]
            [DebuggerNonUserCode]
            public OrDebugView(TextFilter.Or obj)
            {
                this._obj = obj;
            }

            [CompilationMapping(SourceConstructFlags.Field, 2, 0)]
            [DebuggerNonUserCode]
            public FSharpList<TextFilter> Item
            {
                [DebuggerNonUserCode]
                get
                {
                    return this._obj.item;
                }
            }
        }

        /// <summary>
        /// Debugger proxy for Error, exposing the parser message as Item.
        /// </summary>
        internal class ErrorDebugView
        {
            [DebuggerBrowsable(DebuggerBrowsableState.Never)]
            internal TextFilter.Error _obj;

            [DynamicDependency(DynamicallyAccessedMemberTypes.PublicFields | DynamicallyAccessedMemberTypes.NonPublicFields | DynamicallyAccessedMemberTypes.PublicProperties | DynamicallyAccessedMemberTypes.NonPublicProperties, typeof(TextFilter))]
            [DebuggerNonUserCode]
            public ErrorDebugView(TextFilter.Error obj)
            {
                this._obj = obj;
            }

            [CompilationMapping(SourceConstructFlags.Field, 3, 0)]
            [DebuggerNonUserCode]
            public string Item
            {
                [DebuggerNonUserCode]
                get
                {
                    return this._obj.item;
                }
            }
        }

        /// <summary>
        /// Called only by the nested cases and the Empty singleton. Because _tag is readonly, an
        /// instance's case never changes after construction.
        /// </summary>
        [DynamicDependency(DynamicallyAccessedMemberTypes.PublicFields | DynamicallyAccessedMemberTypes.NonPublicFields | DynamicallyAccessedMemberTypes.PublicNestedTypes | DynamicallyAccessedMemberTypes.NonPublicNestedTypes | DynamicallyAccessedMemberTypes.PublicProperties | DynamicallyAccessedMemberTypes.NonPublicProperties, typeof(TextFilter))]
        [DebuggerNonUserCode]
        internal TextFilter(int _tag)
        {
            this._tag = _tag;
        }

        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        internal readonly int _tag;

        /// <summary>
        /// The shared Empty instance that Empty returns. Equality does not depend on this being the
        /// same reference, since Equals compares tags.
        /// </summary>
        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        internal static readonly TextFilter _unique_Empty = new TextFilter(0);

        [DebuggerNonUserCode]
        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        public static TextFilter Empty
        {
            [CompilationMapping(SourceConstructFlags.UnionCase, 0)]
            [DebuggerNonUserCode]
            get
            {
                return _unique_Empty;
            }
        }

        [DebuggerNonUserCode]
        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        public bool IsEmpty
        {
            [DebuggerNonUserCode]
            get
            {
                return Tag == Tags.Empty;
            }
        }

        [CompilationMapping(SourceConstructFlags.UnionCase, 1)]
        [DebuggerNonUserCode]
        public static TextFilter NewLike(string item)
        {
            return new TextFilter.Like(item);
        }

        [DebuggerNonUserCode]
        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        public bool IsLike
        {
            [DebuggerNonUserCode]
            get
            {
                return Tag == Tags.Like;
            }
        }

        [CompilationMapping(SourceConstructFlags.UnionCase, 2)]
        [DebuggerNonUserCode]
        public static TextFilter NewOr(FSharpList<TextFilter> item)
        {
            return new TextFilter.Or(item);
        }

        [DebuggerNonUserCode]
        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        public bool IsOr
        {
            [DebuggerNonUserCode]
            get
            {
                return Tag == Tags.Or;
            }
        }

        [CompilationMapping(SourceConstructFlags.UnionCase, 3)]
        [DebuggerNonUserCode]
        public static TextFilter NewError(string item)
        {
            return new TextFilter.Error(item);
        }

        [DebuggerNonUserCode]
        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        public bool IsError
        {
            [DebuggerNonUserCode]
            get
            {
                return Tag == Tags.Error;
            }
        }

        /// <summary>
        /// Read by each Is property and by Accepts, CompareTo, GetHashCode and Equals to choose the
        /// case before casting to the subclass. A tag that disagreed with the runtime subclass
        /// would make those casts throw.
        /// </summary>
        [DebuggerNonUserCode]
        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        public int Tag
        {
            [DebuggerNonUserCode]
            get
            {
                return this._tag;
            }
        }

        /// <summary>
        /// Used by the DebuggerDisplay attribute to show the value in F# structured %A form.
        /// </summary>
        [DebuggerNonUserCode]
        internal object __DebugDisplay()
        {
            return ExtraTopLevelOperators.PrintFormatToString<FSharpFunc<TextFilter, string>>(new PrintfFormat<FSharpFunc<TextFilter, string>, Unit, string, string, string>("%+0.8A")).Invoke(this);
        }

        /// <summary>
        /// Uses F# structured %A printing, so an Or prints its nested filters as well.
        /// </summary>
        public override string ToString()
        {
            return ExtraTopLevelOperators.PrintFormatToString<FSharpFunc<TextFilter, string>>(new PrintfFormat<FSharpFunc<TextFilter, string>, Unit, string, string, TextFilter>("%+A")).Invoke(this);
        }

        /// <summary>
        /// Orders first by tag difference, so Empty &lt; Like &lt; Or &lt; Error. For Like against
        /// Error the result is 1 - 3 = -2, not clamped to -1. Within a case, Like and Error strings
        /// compare ordinally, so "B" sorts before "a", and Or lists compare element by element. A
        /// null argument sorts below this instance and returns 1.
        /// </summary>
        public int CompareTo(TextFilter obj)
        {
            if (this != null)
            {
                if (obj != null)
                {
                    int tag = this._tag;
                    int tag2 = obj._tag;
                    if (tag == tag2)
                    {
                        int tag3 = Tag;
                        if (tag3 == Tags.Like)
                        {
                            TextFilter.Like like = (TextFilter.Like)this;
                            TextFilter.Like like2 = (TextFilter.Like)obj;
                            IComparer genericComparer = LanguagePrimitives.GenericComparer;
                            return string.CompareOrdinal(like.item, like2.item);
                        }
                        if (tag3 == Tags.Or)
                        {
                            TextFilter.Or or = (TextFilter.Or)this;
                            TextFilter.Or or2 = (TextFilter.Or)obj;
                            IComparer genericComparer2 = LanguagePrimitives.GenericComparer;
                            FSharpList<TextFilter> item = or.item;
                            FSharpList<TextFilter> item2 = or2.item;
                            // FSharpList compares lexicographically and passes the generic
                            // comparer down to its elements, so nested Or filters are ordered the
                            // same way.
                            return item.CompareTo(item2, genericComparer2);
                        }
                        if (tag3 == Tags.Error)
                        {
                            TextFilter.Error error = (TextFilter.Error)this;
                            TextFilter.Error error2 = (TextFilter.Error)obj;
                            IComparer genericComparer3 = LanguagePrimitives.GenericComparer;
                            return string.CompareOrdinal(error.item, error2.item);
                        }
                        // Only Empty reaches here, and two Empty values compare equal.
                        return 0;
                    }
                    else
                    {
                        return tag - tag2;
                    }
                }
                return 1;
            }
            if (obj != null)
            {
                return -1;
            }
            return 0;
        }

        /// <summary>
        /// obj must be null or a TextFilter. Any other type makes the cast throw
        /// InvalidCastException instead of returning a result.
        /// </summary>
        public int CompareTo(object obj)
        {
            return this.CompareTo((TextFilter)obj);
        }

        /// <summary>
        /// Gives the same ordering as CompareTo(TextFilter), except that Or lists use the supplied
        /// comparer, so IStructuralComparable callers control how nested filters compare.
        /// </summary>
        public int CompareTo(object obj, IComparer comp)
        {
            TextFilter textFilter = (TextFilter)obj;
            if (this != null)
            {
                if ((TextFilter)obj != null)
                {
                    int tag = this._tag;
                    int tag2 = textFilter._tag;
                    if (tag == tag2)
                    {
                        int tag3 = Tag;
                        if (tag3 == Tags.Like)
                        {
                            TextFilter.Like like = (TextFilter.Like)this;
                            TextFilter.Like like2 = (TextFilter.Like)textFilter;
                            return string.CompareOrdinal(like.item, like2.item);
                        }
                        if (tag3 == Tags.Or)
                        {
                            TextFilter.Or or = (TextFilter.Or)this;
                            TextFilter.Or or2 = (TextFilter.Or)textFilter;
                            FSharpList<TextFilter> item = or.item;
                            FSharpList<TextFilter> item2 = or2.item;
                            return item.CompareTo(item2, comp);
                        }
                        if (tag3 == Tags.Error)
                        {
                            TextFilter.Error error = (TextFilter.Error)this;
                            TextFilter.Error error2 = (TextFilter.Error)textFilter;
                            return string.CompareOrdinal(error.item, error2.item);
                        }
                        return 0;
                    }
                    else
                    {
                        return tag - tag2;
                    }
                }
                return 1;
            }
            if ((TextFilter)obj != null)
            {
                return -1;
            }
            return 0;
        }

        /// <summary>
        /// Mixes a per-case seed (the tag) into the field hash with shifts and an added constant,
        /// so Like and Error over the same text still hash differently. Trace for a Like with a
        /// null item: seed 1 gives (1 &lt;&lt; 6) + (1 &gt;&gt; 2) = 64, so the result is
        /// -1640531527 + 0 + 64 = -1640531463.
        /// </summary>
        public int GetHashCode(IEqualityComparer comp)
        {
            if (this != null)
            {
                int num = 0;
                switch (Tag)
                {
                    case Tags.Like:
                        {
                            TextFilter.Like like = (TextFilter.Like)this;
                            num = 1;
                            // The string hash ignores comp. This matches Equals, which also
                            // compares the strings ordinally without comp.
                            int num2 = -1640531527 + ((like.item == null) ? 0 : like.item.GetHashCode());
                            int num3 = num;
                            num = num2 + ((num3 << 6) + (num3 >> 2));
                            return num;
                        }
                    case Tags.Or:
                        {
                            TextFilter.Or or = (TextFilter.Or)this;
                            num = 2;
                            // Passes comp into the list hash so nested filters hash with the same
                            // comparer. Seed 2 contributes (2 << 6) + (2 >> 2) = 128.
                            num = -1640531527 + (or.item.GetHashCode(comp) + ((num << 6) + (num >> 2)));
                            return num;
                        }
                    case Tags.Error:
                        {
                            TextFilter.Error error = (TextFilter.Error)this;
                            num = 3;
                            int num4 = -1640531527 + ((error.item == null) ? 0 : error.item.GetHashCode());
                            int num5 = num;
                            num = num4 + ((num5 << 6) + (num5 >> 2));
                            return num;
                        }
                }
                // Only Empty gets here, and its hash is its tag, 0.
                return this._tag;
            }
            return 0;
        }

        /// <summary>
        /// Sealed so every case shares one hash method. It must stay consistent with
        /// Equals(object), which treats equal tags and equal fields as equal.
        /// </summary>
        public sealed override int GetHashCode()
        {
            return this.GetHashCode(LanguagePrimitives.GenericEqualityComparer);
        }

        /// <summary>
        /// Returns true only when the tags match and the fields are equal: ordinal string equality
        /// for Like and Error, list equality using comp for Or, and plain true for two Empty
        /// values. A null obj is unequal.
        /// </summary>
        public bool Equals(TextFilter obj, IEqualityComparer comp)
        {
            if (this != null)
            {
                if (obj != null)
                {
                    int tag = this._tag;
                    int tag2 = obj._tag;
                    if (tag == tag2)
                    {
                        int tag3 = Tag;
                        if (tag3 == Tags.Like)
                        {
                            TextFilter.Like like = (TextFilter.Like)this;
                            TextFilter.Like like2 = (TextFilter.Like)obj;
                            string text = like.item;
                            string text2 = like2.item;
                            return string.Equals(text, text2);
                        }
                        if (tag3 == Tags.Or)
                        {
                            TextFilter.Or or = (TextFilter.Or)this;
                            TextFilter.Or or2 = (TextFilter.Or)obj;
                            FSharpList<TextFilter> item = or.item;
                            FSharpList<TextFilter> item2 = or2.item;
                            return item.Equals(item2, comp);
                        }
                        if (tag3 == Tags.Error)
                        {
                            TextFilter.Error error = (TextFilter.Error)this;
                            TextFilter.Error error2 = (TextFilter.Error)obj;
                            return string.Equals(error.item, error2.item);
                        }
                        // Only Empty reaches this, and it has no field to compare.
                        return true;
                    }
                    else
                    {
                        return false;
                    }
                }
                else
                {
                    return false;
                }
            }
            return obj == null;
        }

        /// <summary>
        /// A null obj or one of another type yields false instead of throwing.
        /// </summary>
        public bool Equals(object obj, IEqualityComparer comp)
        {
            TextFilter textFilter = this;
            TextFilter textFilter2 = obj as TextFilter;
            return textFilter2 != null && textFilter.Equals(textFilter2, comp);
        }

        /// <summary>
        /// Empty accepts every candidate, including null, and Error accepts none. For Like, an
        /// exact ordinal match is tried first, and this is the only way a null candidate can pass;
        /// otherwise the pattern becomes an anchored regex. For Or, the result is true if
        /// CandidateMatcher, built from the candidate, returns true for any element.
        /// </summary>
        public bool Accepts(string candidate)
        {
            int tag = Tag;
            if (tag == Tags.Like)
            {
                TextFilter.Like like = (TextFilter.Like)this;
                string text = like.item;
                if (string.Equals(candidate, text))
                {
                    return true;
                }
                if (candidate == null)
                {
                    return false;
                }
                // Regex.Escape turns * and ? into \* and \?, and only those two escapes are then
                // turned back into wildcards, so all other regex characters stay literal. For
                // example, "a*b?" becomes "^a.*b.$", which accepts "AxxbZ" but not "ab".
                string text2 = "^" + Regex.Escape(text).Replace("\\*", ".*").Replace("\\?", ".") + "$";
                // IgnoreCase makes wildcard matching case-insensitive, unlike the exact check
                // above. So the candidate "ABC" passes the pattern "abc" only through this regex.
                return new Regex(text2, RegexOptions.IgnoreCase | RegexOptions.Compiled).IsMatch(candidate);
            }
            if (tag == Tags.Or)
            {
                TextFilter.Or or = (TextFilter.Or)this;
                return ListModule.Exists<TextFilter>(new Helpers.FilterFunctions.CandidateMatcher(candidate), or.item);
            }
            if (tag == Tags.Error)
            {
                return false;
            }
            return true;
        }

        /// <summary>
        /// True only for the Empty case: Equals against the singleton compares tags, and Empty has
        /// no field to differ on.
        /// </summary>
        public bool HasEmpty
        {
            get
            {
                TextFilter textFilter = this;
                TextFilter empty = TextFilter.Empty;
                return textFilter.Equals(empty, LanguagePrimitives.GenericEqualityComparer);
            }
        }

        /// <summary>
        /// Makes the same test as IsError.
        /// </summary>
        public bool HasError
        {
            get
            {
                return Tag == Tags.Error;
            }
        }

        /// <summary>
        /// Parses the expression only to validate it. On an Error case it throws a plain Exception
        /// carrying the parser's message; otherwise it discards the result.
        /// </summary>
        public static void AssertErrorFree(string expression)
        {
            TextFilter expression2 = TextFilter.Parse(expression);
            if (expression2.Tag == Tags.Error)
            {
                TextFilter.Error error = (TextFilter.Error)expression2;
                string item = error.item;
                throw new Exception(item);
            }
        }

        /// <summary>
        /// Strips spaces and pipes from both ends, then runs FParsec: items of one or more
        /// characters accepted by NotPipeChar, each passed through TrimToFilter, with "|" between
        /// them. A blank result gives Empty, a single item is returned as is, two or more become an
        /// Or, and a parse failure becomes an Error value rather than an exception. expression must
        /// not be null, because Trim would throw NullReferenceException.
        /// </summary>
        public static TextFilter Parse(string expression)
        {
            // Trimming pipes at the ends first lets "|a|" parse as the single item "a".
            string text = expression.Trim(new char[] { ' ', '|' });
            if (string.Equals(text, ""))
            {
                return TextFilter.Empty;
            }
            FSharpFunc<CharStream<Unit>, Reply<string>> p = CharParsers.pstring<Unit>("|");
            FSharpFunc<CharStream<Unit>, Reply<string>> mapResult = CharParsers.many1Satisfy<Unit>(Helpers.FilterFunctions.NotPipeChar.Instance);
            FSharpFunc<CharStream<Unit>, Reply<TextFilter>> p2 = Primitives.op_BarGreaterGreater<string, Unit, TextFilter>(mapResult, Helpers.FilterFunctions.TrimToFilter.Instance);
            FSharpFunc<CharStream<Unit>, Reply<TextFilter>> item = Primitives.attempt<TextFilter, Unit>(p2);
            // sepBy needs an item after each separator, so an inner gap such as "a||b" makes the
            // run fail and Parse returns an Error.
            FSharpFunc<CharStream<Unit>, Reply<FSharpList<TextFilter>>> p3 = Primitives.sepBy<TextFilter, Unit, string>(item, p);
            CharParsers.ParserResult<FSharpList<TextFilter>, Unit> parserResult = CharParsers.run<FSharpList<TextFilter>>(p3, text);
            CharParsers.ParserResult<FSharpList<TextFilter>, Unit>.Success success;
            if (!((object)parserResult is CharParsers.ParserResult<FSharpList<TextFilter>, Unit>.Failure))
            {
                success = (CharParsers.ParserResult<FSharpList<TextFilter>, Unit>.Success)parserResult;
                FSharpList<TextFilter> item2 = success.Item1;
                // Reached only when NotPipeChar rejects the first character, because a blank text
                // already returned Empty above.
                if (item2.Length == 0)
                {
                    return TextFilter.Empty;
                }
                if (item2.Length == 1)
                {
                    // A single item is returned unwrapped, not as a one-element Or.
                    return item2.Head;
                }
                return TextFilter.NewOr(item2);
            }
            CharParsers.ParserResult<FSharpList<TextFilter>, Unit>.Failure failure = (CharParsers.ParserResult<FSharpList<TextFilter>, Unit>.Failure)parserResult;
            string item3 = failure.Item1;
            // The failure is returned as a value. Callers that want an exception use
            // AssertErrorFree.
            return TextFilter.NewError(item3);
        }

        /// <summary>
        /// Follows the same rules as Equals(TextFilter, IEqualityComparer), except that Or lists
        /// use F# structural equality with no caller-supplied comparer.
        /// </summary>
        public bool Equals(TextFilter obj)
        {
            if (this != null)
            {
                if (obj != null)
                {
                    int tag = this._tag;
                    int tag2 = obj._tag;
                    if (tag == tag2)
                    {
                        int tag3 = Tag;
                        if (tag3 == Tags.Like)
                        {
                            TextFilter.Like like = (TextFilter.Like)this;
                            TextFilter.Like like2 = (TextFilter.Like)obj;
                            string text = like.item;
                            string text2 = like2.item;
                            return string.Equals(text, text2);
                        }
                        if (tag3 == Tags.Or)
                        {
                            TextFilter.Or or = (TextFilter.Or)this;
                            TextFilter.Or or2 = (TextFilter.Or)obj;
                            return LanguagePrimitives.HashCompare.GenericEqualityERIntrinsic<FSharpList<TextFilter>>(or.item, or2.item);
                        }
                        if (tag3 == Tags.Error)
                        {
                            TextFilter.Error error = (TextFilter.Error)this;
                            TextFilter.Error error2 = (TextFilter.Error)obj;
                            return string.Equals(error.item, error2.item);
                        }
                        return true;
                    }
                    else
                    {
                        return false;
                    }
                }
                else
                {
                    return false;
                }
            }
            return obj == null;
        }

        /// <summary>
        /// Backs object equality and dictionary lookups together with GetHashCode. A null obj or
        /// one of another type gives false.
        /// </summary>
        public sealed override bool Equals(object obj)
        {
            TextFilter textFilter = obj as TextFilter;
            return textFilter != null && this.Equals(textFilter);
        }
    }
}
