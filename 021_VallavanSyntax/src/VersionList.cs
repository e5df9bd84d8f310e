/*
 * Models parsed version lists as F#-style immutable values: a five-case TagShape discriminator, a
 * VersionTag holding raw text plus optional product, country and nsc pieces and version parts, and
 * a ParsedVersionList holding raw text and its tags. classifyTag picks a tag body's shape by
 * trying the base, add-on and customer matchers in that order and returns the pieces as a tuple.
 * compareTagLists orders tag lists element by element. Equality, hashing and ordering of both
 * record types use only the Raw string, compared ordinally. Country-code tables are read through
 * properties that forward to a startup holder.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Diagnostics.CodeAnalysis;
using Microsoft.FSharp.Collections;
using Microsoft.FSharp.Core;

namespace Vallavan.Syntax;

[RequireQualifiedAccess]
[CompilationMapping(SourceConstructFlags.Module)]
public static partial class VersionList
{
    [Serializable]
    [CompilationMapping(SourceConstructFlags.SumType)]
    public readonly struct TagShape : IEquatable<TagShape>, IStructuralEquatable, IComparable<TagShape>, IComparable, IStructuralComparable
    {
        /// <summary>
        /// Case number 0 to 4. A default-initialised TagShape has 0 here, so it reads as Base.
        /// </summary>
        internal readonly int _tag;

        internal TagShape(int tag)
        {
            _tag = tag;
        }

        public static TagShape Base => new TagShape(0);

        public static TagShape OtherProduct => new TagShape(1);

        public static TagShape AddOn => new TagShape(2);

        public static TagShape Customer => new TagShape(3);

        public static TagShape Unknown => new TagShape(4);

        public bool IsBase => Tag == 0;

        public bool IsOtherProduct => Tag == 1;

        public bool IsAddOn => Tag == 2;

        public bool IsCustomer => Tag == 3;

        public bool IsUnknown => Tag == 4;

        public int Tag => _tag;

        /// <summary>
        /// Any tag other than 0 to 3 prints "Unknown", including out-of-range values that IsUnknown
        /// would reject.
        /// </summary>
        public override string ToString()
        {
            switch (_tag)
            {
                case 0: return "Base";
                case 1: return "OtherProduct";
                case 2: return "AddOn";
                case 3: return "Customer";
                default: return "Unknown";
            }
        }

        /// <summary>
        /// Orders by case number, so Base &lt; OtherProduct &lt; AddOn &lt; Customer &lt; Unknown.
        /// Subtraction cannot overflow for tags in 0..4; for example, AddOn against Base gives 2 -
        /// 0 = 2.
        /// </summary>
        public int CompareTo(TagShape obj)
        {
            if (_tag == obj._tag)
                return 0;
            return _tag - obj._tag;
        }

        /// <summary>
        /// Unboxing cast: a null or non-TagShape argument throws instead of returning a result.
        /// </summary>
        public int CompareTo(object obj)
            => CompareTo((TagShape)obj);

        /// <summary>
        /// The comparer argument is ignored; the result matches CompareTo(TagShape).
        /// </summary>
        public int CompareTo(object obj, IComparer comp)
        {
            var other = (TagShape)obj;
            if (_tag == other._tag)
                return 0;
            return _tag - other._tag;
        }

        /// <summary>
        /// The hash is the case number itself, which agrees with tag-only equality.
        /// </summary>
        public int GetHashCode(IEqualityComparer comp)
            => _tag;

        public override int GetHashCode()
            => GetHashCode(LanguagePrimitives.GenericEqualityComparer);

        public bool Equals(TagShape obj, IEqualityComparer comp)
            => _tag == obj._tag;

        public bool Equals(object obj, IEqualityComparer comp)
            => obj is TagShape t && Equals(t, comp);

        public bool Equals(TagShape obj)
            => _tag == obj._tag;

        public override bool Equals(object obj)
            => obj is TagShape t && Equals(t);
    }

    [Serializable]
    [CompilationMapping(SourceConstructFlags.RecordType)]
    public sealed class VersionTag : IComparable, IComparable<VersionTag>, IEquatable<VersionTag>
    {
        [DynamicDependency(DynamicallyAccessedMemberTypes.PublicFields | DynamicallyAccessedMemberTypes.NonPublicFields | DynamicallyAccessedMemberTypes.PublicProperties | DynamicallyAccessedMemberTypes.NonPublicProperties, typeof(VersionTag))]
        public VersionTag(string raw, TagShape shape, FSharpOption<string> product, FSharpOption<string> country, FSharpOption<string> nsc, FSharpList<string> versionParts, bool mergeMark)
        {
            Raw = raw;
            Shape = shape;
            Product = product;
            Country = country;
            Nsc = nsc;
            VersionParts = versionParts;
            MergeMark = mergeMark;
        }

        [CompilationMapping(SourceConstructFlags.Field, 0)]
        public string Raw { get; }

        [CompilationMapping(SourceConstructFlags.Field, 1)]
        public TagShape Shape { get; }

        [CompilationMapping(SourceConstructFlags.Field, 2)]
        public FSharpOption<string> Product { get; }

        [CompilationMapping(SourceConstructFlags.Field, 3)]
        public FSharpOption<string> Country { get; }

        [CompilationMapping(SourceConstructFlags.Field, 4)]
        public FSharpOption<string> Nsc { get; }

        [CompilationMapping(SourceConstructFlags.Field, 5)]
        public FSharpList<string> VersionParts { get; }

        [CompilationMapping(SourceConstructFlags.Field, 6)]
        public bool MergeMark { get; }

        public override string ToString()
            => $"{{ Raw = \"{Raw}\"; Shape = {Shape}; Product = {Product}; Country = {Country}; Nsc = {Nsc}; VersionParts = {VersionParts}; MergeMark = {MergeMark} }}";

        /// <summary>
        /// Delegates to the explicit IEquatable implementation, so only Raw is compared.
        /// </summary>
        public override bool Equals(object other)
            => other is VersionTag t && ((IEquatable<VersionTag>)this).Equals(t);

        /// <summary>
        /// Hashes Raw with the ordinal comparer, matching the ordinal Raw equality below. Two tags
        /// with the same Raw but different Shape or parts are equal and hash alike.
        /// </summary>
        public override int GetHashCode()
            => StringComparer.Ordinal.GetHashCode(Raw);

        bool IEquatable<VersionTag>.Equals(VersionTag other)
            => string.Equals(Raw, other.Raw, StringComparison.Ordinal);

        /// <summary>
        /// Sorts by Raw in ordinal (char code) order, not by shape or numeric version parts. For
        /// example, "10" sorts before "9".
        /// </summary>
        int IComparable<VersionTag>.CompareTo(VersionTag other)
            => string.Compare(Raw, other.Raw, StringComparison.Ordinal);

        int IComparable.CompareTo(object other) => (other is VersionTag t)
            ? ((IComparable<VersionTag>)this).CompareTo(t)
            : throw new ArgumentException("cannot compare VersionTag to a different type", nameof(other));
    }

    [Serializable]
    [CompilationMapping(SourceConstructFlags.RecordType)]
    public sealed class ParsedVersionList : IComparable, IComparable<ParsedVersionList>, IEquatable<ParsedVersionList>
    {
        [DynamicDependency(DynamicallyAccessedMemberTypes.PublicFields | DynamicallyAccessedMemberTypes.NonPublicFields | DynamicallyAccessedMemberTypes.PublicProperties | DynamicallyAccessedMemberTypes.NonPublicProperties, typeof(ParsedVersionList))]
        public ParsedVersionList(string raw, FSharpList<VersionTag> tags)
        {
            Raw = raw;
            Tags = tags;
        }

        [CompilationMapping(SourceConstructFlags.Field, 0)]
        public string Raw { get; }

        [CompilationMapping(SourceConstructFlags.Field, 1)]
        public FSharpList<VersionTag> Tags { get; }

        public override string ToString()
            => $"{{ Raw = \"{Raw}\"; Tags = {Tags} }}";

        public override bool Equals(object other)
            => other is ParsedVersionList t && ((IEquatable<ParsedVersionList>)this).Equals(t);

        /// <summary>
        /// Like VersionTag, only Raw takes part. The Tags list is ignored by equality, hashing and
        /// ordering.
        /// </summary>
        public override int GetHashCode()
            => StringComparer.Ordinal.GetHashCode(Raw);

        bool IEquatable<ParsedVersionList>.Equals(ParsedVersionList other)
            => string.Equals(Raw, other.Raw, StringComparison.Ordinal);

        int IComparable<ParsedVersionList>.CompareTo(ParsedVersionList other)
            => string.Compare(Raw, other.Raw, StringComparison.Ordinal);

        int IComparable.CompareTo(object other) => (other is ParsedVersionList t)
            ? ((IComparable<ParsedVersionList>)this).CompareTo(t)
            : throw new ArgumentException("cannot compare VersionList to a different type", nameof(other));
    }

    [CompilationMapping(SourceConstructFlags.Value)]
    public static FSharpSet<string> knownCountryCodes
    {
        // Forwards to a holder in StartupCode, so the set's contents come from there. The sibling
        // properties below forward the same way.
        get { return StartupCode.VersionListCountryCodes.KnownCountryCodes; }
    }

    [CompilationMapping(SourceConstructFlags.Value)]
    internal static FSharpList<string> countryCodeList
    {
        get { return StartupCode.VersionListCountryCodes.CountryCodeList; }
    }

    [CompilationMapping(SourceConstructFlags.Value)]
    internal static HashSet<int> knownCountryCodesPacked
    {
        get { return StartupCode.VersionListCountryCodes.KnownCountryCodesPacked; }
    }

    [CompilationMapping(SourceConstructFlags.Value)]
    internal static HashSet<int> packedCodeSet
    {
        get { return StartupCode.VersionListCountryCodes.PackedCodeSet; }
    }

    [CompilationMapping(SourceConstructFlags.Value)]
    internal static IEnumerator<string> countryCodeEnumerator
    {
        get { return StartupCode.VersionListCountryCodes.CountryCodeEnumerator; }
    }

    /// <summary>
    /// char.IsLetter accepts any Unicode letter, not only ASCII A–Z.
    /// </summary>
    internal static bool isLetter(char ch)
        => char.IsLetter(ch);

    /// <summary>
    /// char.IsDigit accepts any Unicode decimal digit, so non-ASCII digits also pass.
    /// </summary>
    internal static bool isDigit(char ch)
        => char.IsDigit(ch);

    /// <summary>
    /// The result tuple holds the shape, then three optional strings in VersionTag's Product,
    /// Country and Nsc order, then the version parts. A null option is F#'s None.
    /// </summary>
    internal static Tuple<TagShape, FSharpOption<string>, FSharpOption<string>, FSharpOption<string>, FSharpList<string>> classifyTag(ReadOnlySpan<char> body)
    {
        // An empty body returns Unknown with no pieces and an empty parts list, without running
        // any matcher.
        if (body.Length == 0)
            return new Tuple<TagShape, FSharpOption<string>, FSharpOption<string>, FSharpOption<string>, FSharpList<string>>(TagShape.Unknown, null, null, null, FSharpList<string>.Empty);

        // Matchers run in a fixed order, and the first non-null result wins. A body the base
        // matcher accepts is therefore never tried as an add-on or customer shape, so reordering
        // these blocks changes classification.
        var baseResult = tryBaseShape(body);
        if (baseResult != null)
        {
            var t = baseResult.Value;
            // The base result fills the product and country slots and leaves nsc as None. The
            // shape comes from the matcher rather than being fixed to Base.
            return new Tuple<TagShape, FSharpOption<string>, FSharpOption<string>, FSharpOption<string>, FSharpList<string>>(
                t.Item1, FSharpOption<string>.Some(t.Item2), FSharpOption<string>.Some(t.Item3), null, t.Item4);
        }

        var addOnResult = tryAddOnShape(body);
        if (addOnResult != null)
        {
            var t = addOnResult.Value;
            // The add-on result's third item goes into the nsc slot, not the country slot.
            return new Tuple<TagShape, FSharpOption<string>, FSharpOption<string>, FSharpOption<string>, FSharpList<string>>(
                t.Item1, FSharpOption<string>.Some(t.Item2), null, FSharpOption<string>.Some(t.Item3), t.Item4);
        }

        var customerResult = tryCustomerShape(body);
        if (customerResult != null)
        {
            var t = customerResult.Value;
            // The customer result has no country or nsc, and its third item is the version parts.
            return new Tuple<TagShape, FSharpOption<string>, FSharpOption<string>, FSharpOption<string>, FSharpList<string>>(
                t.Item1, FSharpOption<string>.Some(t.Item2), null, null, t.Item3);
        }

        // Bodies that no matcher accepts fall back to the same Unknown result as an empty body.
        return new Tuple<TagShape, FSharpOption<string>, FSharpOption<string>, FSharpOption<string>, FSharpList<string>>(TagShape.Unknown, null, null, null, FSharpList<string>.Empty);
    }

    [CompilationArgumentCounts(new[] { 1, 1 })]
    public static int compareTag(VersionTag a, VersionTag b)
        => string.Compare(a.Raw, b.Raw, StringComparison.Ordinal);

    [CompilationArgumentCounts(new[] { 1, 1 })]
    public static bool equals(ParsedVersionList a, ParsedVersionList b)
        => a.Raw == b.Raw;

    /// <summary>
    /// Compares tag lists lexicographically by ordinal Raw, iterating rather than recursing, so
    /// long lists use no extra stack.
    /// </summary>
    internal static int compareTagLists(FSharpList<VersionTag> xs, FSharpList<VersionTag> ys)
    {
        while (true)
        {
            // An F# empty list has a null tail, which is how exhaustion is detected here. When
            // both lists run out together, they are equal.
            if (xs.TailOrNull == null)
            {
                if (ys.TailOrNull == null)
                    return 0;
                // A list that ends first sorts first. For example, [a] vs [a; b] returns -1, and
                // the reverse returns 1.
                return -1;
            }

            if (ys.TailOrNull == null)
                return 1;

            var ysTail = ys.TailOrNull;
            var ysHead = ys.HeadOrDefault;
            var xsTail = xs.TailOrNull;
            var xsHead = xs.HeadOrDefault;

            // On the first differing head, the raw string.Compare value is returned. It may be any
            // sign-carrying int, not just -1 or 1.
            var cmp = string.Compare(xsHead.Raw, ysHead.Raw, StringComparison.Ordinal);
            if (cmp != 0)
                return cmp;

            xs = xsTail;
            ys = ysTail;
        }
    }
}
