using System;
using System.Collections.Generic;
using Microsoft.FSharp.Collections;
using Microsoft.FSharp.Core;

namespace Vallavan.Syntax
{
    public static partial class VersionList
    {
        /// <summary>
        /// Splits a Version List property ("NAVW17.00,NAVDE7.00,ABC1.0*") on commas into classified tags; blank
        /// entries are skipped and a trailing '*' on a tag is read as its merge mark.
        /// </summary>
        public static ParsedVersionList tokenize(string raw)
        {
            var tags = new List<VersionTag>();
            foreach (var part in (raw ?? "").Split(','))
            {
                var text = part.Trim();
                if (text.Length == 0) continue;
                bool mergeMark = text.EndsWith('*');
                var body = mergeMark ? text.AsSpan(0, text.Length - 1).Trim() : text.AsSpan();
                var c = classifyTag(body);
                tags.Add(new VersionTag(text, c.Item1, c.Item2, c.Item3, c.Item4, c.Item5, mergeMark));
            }
            return new ParsedVersionList(raw ?? "", ListModule.OfSeq(tags));
        }

        /// <summary>"7.00.01" as [7; 00; 01]; None unless digits separated by single dots.</summary>
        private static FSharpList<string> tryVersionParts(ReadOnlySpan<char> text)
        {
            if (text.IsEmpty) return null;
            var parts = text.ToString().Split('.');
            foreach (var p in parts)
                if (p.Length == 0 || p.AsSpan().ContainsAnyExceptInRange('0', '9'))
                    return null;
            return ListModule.OfArray(parts);
        }

        /// <summary>
        /// Product letters, a known country code and a version: "NAVW17.00" is (Base, NAV, W1,
        /// [7; 00]); another product than NAV gives OtherProduct.
        /// </summary>
        internal static FSharpOption<Tuple<TagShape, string, string, FSharpList<string>>> tryBaseShape(ReadOnlySpan<char> body)
        {
            for (var k = 2; k + 2 <= body.Length && isLetter(body[k - 1]); k++)
            {
                var country = body.Slice(k, 2).ToString();
                var parts = tryVersionParts(body[(k + 2)..]);
                if (parts is null || !StartupCode.VersionListCountryCodes.KnownCountryCodes.Contains(country)) continue;
                var product = body[..k].ToString();
                var shape = string.Equals(product, "NAV", StringComparison.Ordinal) ? TagShape.Base : TagShape.OtherProduct;
                return FSharpOption<Tuple<TagShape, string, string, FSharpList<string>>>.Some(new(shape, product, country, parts));
            }
            return null;
        }

        /// <summary>
        /// An add-on: product letters, its registration (nsc) letters after a hyphen, and a
        /// version, as "ABC-XY1.02".
        /// </summary>
        internal static FSharpOption<Tuple<TagShape, string, string, FSharpList<string>>> tryAddOnShape(ReadOnlySpan<char> body)
        {
            var dash = body.IndexOf('-');
            if (dash < 1) return null;
            var product = body[..dash];
            var rest = body[(dash + 1)..];
            var n = 0;
            while (n < rest.Length && isLetter(rest[n])) n++;
            if (product.ContainsAnyExceptInRange('A', 'Z') || n == 0) return null;
            var parts = tryVersionParts(rest[n..]);
            return parts is null ? null
                : FSharpOption<Tuple<TagShape, string, string, FSharpList<string>>>.Some(new(TagShape.AddOn, product.ToString(), rest[..n].ToString(), parts));
        }

        /// <summary>A customer tag: letters, then a version or any code ("CUS1.0", "PS12345").</summary>
        internal static FSharpOption<Tuple<TagShape, string, FSharpList<string>>> tryCustomerShape(ReadOnlySpan<char> body)
        {
            var n = 0;
            while (n < body.Length && isLetter(body[n])) n++;
            if (n == 0 || n == body.Length || !isDigit(body[n])) return null;
            var parts = tryVersionParts(body[n..]) ?? FSharpList<string>.Cons(body[n..].ToString(), FSharpList<string>.Empty);
            return FSharpOption<Tuple<TagShape, string, FSharpList<string>>>.Some(new(TagShape.Customer, body[..n].ToString(), parts));
        }
    }
}

namespace Vallavan.Syntax.StartupCode
{
    /// <summary>
    /// The country codes of the localized C/AL base versions, in set, list and packed forms.
    /// </summary>
    internal static class VersionListCountryCodes
    {
        internal static readonly FSharpList<string> CountryCodeList = ListModule.OfArray(new[]
        {
            "W1", "AT", "AU", "BE", "CA", "CH", "CZ", "DE", "DK", "ES", "FI", "FR", "GB", "IN", "IS", "IT",
            "MX", "NL", "NO", "NZ", "RU", "SE", "US",
        });
        internal static readonly FSharpSet<string> KnownCountryCodes = SetModule.OfList(CountryCodeList);
        /// <summary>Each code packed as its two UTF-16 units in one int.</summary>
        internal static readonly HashSet<int> KnownCountryCodesPacked = Pack(CountryCodeList);
        internal static readonly HashSet<int> PackedCodeSet = KnownCountryCodesPacked;
        internal static IEnumerator<string> CountryCodeEnumerator = ((IEnumerable<string>)CountryCodeList).GetEnumerator();

        private static HashSet<int> Pack(IEnumerable<string> codes)
        {
            var set = new HashSet<int>();
            foreach (var code in codes) set.Add((code[0] << 16) | code[1]);
            return set;
        }
    }
}
