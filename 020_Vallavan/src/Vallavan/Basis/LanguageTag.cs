/*
 * Defines a language tag that compares, orders and hashes ignoring case, and a source-to-target
 * pair of tags ordered by source first. Helpers fall back to a default tag, "en-US", when a tag's
 * name is blank. TryOf checks and trims text before wrapping it. The constructor wraps any string,
 * null included, and every comparison reads null as "".
 */
using System;
using Helpers;

namespace Vallavan.Basis
{
    public static class LanguageTagModule
    {
        public static LanguageTag DefaultXliffSourceLanguage => LanguageDefaults.DefaultLanguage;

        /// <summary>
        /// Blank means null, empty or whitespace-only, so default(LanguageTag) and new
        /// LanguageTag(" ") both give defaultLanguageTag.
        /// </summary>
        public static LanguageTag WithDefault(LanguageTag defaultLanguageTag, LanguageTag languageTag)
        {
            if (System.String.IsNullOrWhiteSpace(languageTag.tagName))
            {
                return defaultLanguageTag;
            }
            return languageTag;
        }
    }
}

namespace Vallavan.Basis
{
    /// <summary>
    /// A BCP 47 language tag such as "en-US". Tags compare, order and hash ignoring case.
    /// </summary>
    [Serializable]
    [Microsoft.FSharp.Core.CompilationMapping(Microsoft.FSharp.Core.SourceConstructFlags.ObjectType)]
    public readonly struct LanguageTag : IEquatable<LanguageTag>, IComparable<LanguageTag>, IComparable, System.Collections.IStructuralEquatable
    {
        /// <summary>
        /// Null for default(LanguageTag) or when null is passed in; members read it as "".
        /// </summary>
        internal readonly string tagName;

        public LanguageTag(string tagName)
        {
            this.tagName = tagName;
        }

        public string Name => tagName;

        /// <summary>
        /// ValueNone for a missing or blank text, or one that is not letters and digits in
        /// hyphen-separated parts of at most 8 characters.
        /// </summary>
        public static Microsoft.FSharp.Core.FSharpValueOption<LanguageTag> TryOf(string text)
        {
            if (System.String.IsNullOrWhiteSpace(text))
                return Microsoft.FSharp.Core.FSharpValueOption<LanguageTag>.ValueNone;
            // Trimming comes before splitting, so " en-US " gives "en-US", while an inner space
            // fails the character check.
            var trimmed = text.Trim();
            foreach (var part in trimmed.Split('-'))
            {
                // An empty part rejects leading, trailing or doubled hyphens such as "en--US"; a
                // part of nine characters such as "abcdefghi" fails.
                if (part.Length == 0 || part.Length > 8)
                    return Microsoft.FSharp.Core.FSharpValueOption<LanguageTag>.ValueNone;
                // ASCII only, so "é" or "_" rejects the whole text.
                foreach (var c in part)
                    if (!char.IsAsciiLetterOrDigit(c))
                        return Microsoft.FSharp.Core.FSharpValueOption<LanguageTag>.ValueNone;
            }
            // Keeps the caller's casing; only comparisons ignore it.
            return Microsoft.FSharp.Core.FSharpValueOption<LanguageTag>.NewValueSome(new LanguageTag(trimmed));
        }

        public bool Equals(LanguageTag other) => System.StringComparer.OrdinalIgnoreCase.Equals(tagName ?? "", other.tagName ?? "");

        public override bool Equals(object obj) => obj is LanguageTag other && Equals(other);

        /// <summary>
        /// The comparer argument is ignored; structural equality is the same case-insensitive
        /// check.
        /// </summary>
        public bool Equals(object obj, System.Collections.IEqualityComparer comp) => Equals(obj);

        /// <summary>
        /// Same comparer and null mapping as Equals, so "en-us" and "EN-US" hash alike.
        /// </summary>
        public override int GetHashCode() => System.StringComparer.OrdinalIgnoreCase.GetHashCode(tagName ?? "");

        public int GetHashCode(System.Collections.IEqualityComparer comp) => GetHashCode();

        public int CompareTo(LanguageTag other) => System.StringComparer.OrdinalIgnoreCase.Compare(tagName ?? "", other.tagName ?? "");

        /// <summary>
        /// Any other object, null included, makes this tag compare greater (returns 1).
        /// </summary>
        public int CompareTo(object obj) => obj is LanguageTag other ? CompareTo(other) : 1;

        public override string ToString() => tagName ?? "";
    }

    /// <summary>
    /// A translation direction: from the Source language to the Target language.
    /// </summary>
    [Serializable]
    [Microsoft.FSharp.Core.CompilationMapping(Microsoft.FSharp.Core.SourceConstructFlags.RecordType)]
    public sealed class LanguageToLanguage : IEquatable<LanguageToLanguage>, IComparable<LanguageToLanguage>, IComparable
    {
        internal readonly LanguageTag source;
        internal readonly LanguageTag target;

        public LanguageToLanguage(LanguageTag source, LanguageTag target)
        {
            this.source = source;
            this.target = target;
        }

        public LanguageTag Source => source;

        public LanguageTag Target => target;

        /// <summary>
        /// Order matters: en-US -&gt; fr-FR is not equal to fr-FR -&gt; en-US.
        /// </summary>
        public bool Equals(LanguageToLanguage other) => other is not null && source.Equals(other.source) && target.Equals(other.target);

        public override bool Equals(object obj) => Equals(obj as LanguageToLanguage);

        /// <summary>
        /// Combines each tag's case-insensitive hash, which keeps the hash consistent with Equals.
        /// </summary>
        public override int GetHashCode() => HashCode.Combine(source, target);

        public int CompareTo(LanguageToLanguage other)
        {
            if (other is null)
                return 1;
            var c = source.CompareTo(other.source);
            // Target only breaks ties, so de -> fr sorts before en -> de.
            return c != 0 ? c : target.CompareTo(other.target);
        }

        /// <summary>
        /// Anything that is not a pair becomes null through as, and so this pair compares greater.
        /// </summary>
        public int CompareTo(object obj) => CompareTo(obj as LanguageToLanguage);

        public override string ToString() => $"{source} -> {target}";
    }
}

namespace Helpers
{
    /// <summary>
    /// The static constructor sets the shared default tag once, before its first use.
    /// </summary>
    internal static class LanguageDefaults
    {
        internal static readonly Vallavan.Basis.LanguageTag DefaultLanguage;

        static LanguageDefaults()
        {
            DefaultLanguage = new Vallavan.Basis.LanguageTag("en-US");
        }
    }
}
