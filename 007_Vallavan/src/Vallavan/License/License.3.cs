/*
 * Defines the data types for product versions, published releases and notices, built on
 * FSharp.Core's structural equality and comparison helpers. ProductVersion joins its internal
 * string fields into display strings. PublishedRelease and NoticeLink are immutable records whose
 * equality and hashing go field by field, and PublishedRelease also orders releases field by
 * field. NoticeSeverity is a three-case union: each case is a shared static instance carrying an
 * integer tag, and ordering, equality and hashing all use only that tag. None of the types holds
 * shared mutable state, and no method needs calls made in a set order.
 */
using global::System;
using global::System.Collections;
using global::System.Diagnostics;
using global::System.Diagnostics.CodeAnalysis;
using global::System.Runtime.CompilerServices;
using global::System.Runtime.InteropServices;
using global::Microsoft.FSharp.Core;
namespace Vallavan.License
{
    /// <summary>The product version of a profile, as the version check reports it.</summary>
    public static partial class VersionClient
    {
    /// <summary>
    /// Holds the parts of a product description as internal strings that code in the same assembly
    /// sets directly, since there is no constructor taking them; the properties only join these
    /// parts, and C# string concatenation turns a null part into an empty string.
    /// </summary>
    [Serializable]
    [Sealed]
    [CompilationMapping(SourceConstructFlags.ObjectType)]
    public sealed class ProductVersion
    {
        /// <summary>
        /// Appears only in Format, as its last part.
        /// </summary>
        internal string version;

        /// <summary>
        /// Leads both ProfileName and Format.
        /// </summary>
        internal string source;

        /// <summary>
        /// Used by Format, where ProfileName uses the full profile instead.
        /// </summary>
        internal string profileShortName;

        /// <summary>
        /// Ends ProfileName; Format does not use it.
        /// </summary>
        internal string profile;

        /// <summary>
        /// Shared by ProfileName and Format and also exposed alone through Name.
        /// </summary>
        internal string name;

        /// <summary>
        /// Joins source, name and full profile with single spaces, so "A", "B", "C" give "A B C"; a
        /// null source gives " B C" with the leading space kept.
        /// </summary>
        public string ProfileName => source + " " + name + " " + profile;

        /// <summary>The product name, without source or profile.</summary>
        public string Name => name;

        /// <summary>The full product line as shown to users: source, name, profile short name and version.</summary>
        public string Format => source + " " + name + " " + profileShortName + " " + version;
    }
    }

    /// <summary>
    /// Immutable record of one published release; equality, hashing and ordering all cover the four
    /// fields, with ordering in declaration order and hashing folding them in reverse.
    /// </summary>
    [Serializable]
    [CompilationMapping(SourceConstructFlags.RecordType)]
    public sealed class PublishedRelease : IEquatable<PublishedRelease>, IStructuralEquatable, IComparable<PublishedRelease>, IComparable, IStructuralComparable
    {
        /// <summary>
        /// Compared first in ordering, and folded last into the hash.
        /// </summary>
        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        internal System.Version version;

        /// <summary>
        /// Breaks ties between equal versions in ordering.
        /// </summary>
        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        internal DateTime releaseDate;

        /// <summary>
        /// Compared by ordinal string rules, so case and culture are not ignored.
        /// </summary>
        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        internal string downloadLink;

        /// <summary>
        /// Compared last in ordering, and hashed first.
        /// </summary>
        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        internal string releaseNotesLink;

        [CompilationMapping(SourceConstructFlags.Field, 0)]
        public System.Version Version
        {
            [DebuggerNonUserCode]
            get
            {
                return version;
            }
        }

        [CompilationMapping(SourceConstructFlags.Field, 1)]
        public DateTime ReleaseDate
        {
            [DebuggerNonUserCode]
            get
            {
                return releaseDate;
            }
        }

        [CompilationMapping(SourceConstructFlags.Field, 2)]
        public string DownloadLink
        {
            [DebuggerNonUserCode]
            get
            {
                return downloadLink;
            }
        }

        [CompilationMapping(SourceConstructFlags.Field, 3)]
        public string ReleaseNotesLink
        {
            [DebuggerNonUserCode]
            get
            {
                return releaseNotesLink;
            }
        }

        /// <summary>
        /// Stores the arguments as given with no null or range checks, so every field may hold null
        /// or a default DateTime.
        /// </summary>
        [DynamicDependency(DynamicallyAccessedMemberTypes.PublicFields | DynamicallyAccessedMemberTypes.NonPublicFields | DynamicallyAccessedMemberTypes.PublicProperties | DynamicallyAccessedMemberTypes.NonPublicProperties, typeof(PublishedRelease))]
        public PublishedRelease(System.Version version, DateTime releaseDate, string downloadLink, string releaseNotesLink)
        {
            this.version = version;
            this.releaseDate = releaseDate;
            this.downloadLink = downloadLink;
            this.releaseNotesLink = releaseNotesLink;
        }

        /// <summary>
        /// Prints the record through FSharp.Core's "%+A" structured formatting, which lists each
        /// field by name.
        /// </summary>
        public override string ToString()
        {
            return ExtraTopLevelOperators.PrintFormatToString(new PrintfFormat<FSharpFunc<PublishedRelease, string>, Unit, string, string, PublishedRelease>("%+A")).Invoke(this);
        }

        /// <summary>
        /// Orders by version, then release date, then download link, then release notes link,
        /// returning the first nonzero result; two releases with equal versions and dates are
        /// ordered by their links.
        /// </summary>
        public int CompareTo(PublishedRelease obj)
        {
            PublishedRelease publishedRelease = this;
            int result;
            // A non-null receiver compared with null gives 1, so null sorts before any release.
            if ((object)publishedRelease != null)
            {
                if ((object)obj != null)
                {
                    // Version goes through FSharp.Core's generic comparison with the default
                    // generic comparer, which handles a null version on either side.
                    int comparison = LanguagePrimitives.HashCompare.GenericComparisonWithComparerIntrinsic(LanguagePrimitives.GenericComparer, version, obj.version);
                    if (comparison < 0)
                    {
                        return comparison;
                    }
                    if (comparison > 0)
                    {
                        return comparison;
                    }
                    // This comparer and the later assignments to it are never read; date and
                    // strings are compared directly.
                    IComparer genericComparer = LanguagePrimitives.GenericComparer;
                    comparison = DateTime.Compare(releaseDate, obj.releaseDate);
                    if (comparison < 0)
                    {
                        return comparison;
                    }
                    if (comparison > 0)
                    {
                        return comparison;
                    }
                    genericComparer = LanguagePrimitives.GenericComparer;
                    // Ordinal comparison returns the difference in character codes, so the result
                    // may be any sign-bearing int and not just -1, 0 or 1.
                    int linkComparison = string.CompareOrdinal(downloadLink, obj.downloadLink);
                    if (linkComparison < 0)
                    {
                        return linkComparison;
                    }
                    if (linkComparison > 0)
                    {
                        return linkComparison;
                    }
                    genericComparer = LanguagePrimitives.GenericComparer;
                    result = string.CompareOrdinal(releaseNotesLink, obj.releaseNotesLink);
                }
                else
                {
                    result = 1;
                }
            }
            else if (obj != null)
            {
                result = -1;
            }
            else
            {
                result = 0;
            }
            return result;
        }

        /// <summary>
        /// Casts the argument, so a non-null object of another type throws InvalidCastException,
        /// while null casts fine and yields 1.
        /// </summary>
        public int CompareTo(object obj)
        {
            return CompareTo((PublishedRelease)obj);
        }

        /// <summary>
        /// Same field order as the typed CompareTo, but the caller's comparer is used for the
        /// version, letting structural comparison pass its own rules down.
        /// </summary>
        public int CompareTo(object obj, IComparer comp)
        {
            // The cast comes first, so a wrong type throws before any comparison is made.
            PublishedRelease other = (PublishedRelease)obj;
            PublishedRelease self = this;
            int result;
            if ((object)self != null)
            {
                if ((PublishedRelease)obj != null)
                {
                    int versionComparison = LanguagePrimitives.HashCompare.GenericComparisonWithComparerIntrinsic(comp, version, other.version);
                    if (versionComparison < 0)
                    {
                        return versionComparison;
                    }
                    if (versionComparison > 0)
                    {
                        return versionComparison;
                    }
                    int dateComparison = DateTime.Compare(releaseDate, other.releaseDate);
                    if (dateComparison < 0)
                    {
                        return dateComparison;
                    }
                    if (dateComparison > 0)
                    {
                        return dateComparison;
                    }
                    int linkComparison = string.CompareOrdinal(downloadLink, other.downloadLink);
                    if (linkComparison < 0)
                    {
                        return linkComparison;
                    }
                    if (linkComparison > 0)
                    {
                        return linkComparison;
                    }
                    result = string.CompareOrdinal(releaseNotesLink, other.releaseNotesLink);
                }
                else
                {
                    result = 1;
                }
            }
            else if ((PublishedRelease)obj != null)
            {
                result = -1;
            }
            else
            {
                result = 0;
            }
            return result;
        }

        /// <summary>
        /// Folds the fields into one int, starting from 0 and taking releaseNotesLink first; each
        /// step adds a fixed constant, the field's hash, and the running hash shifted left by 6
        /// plus shifted right by 2, with unchecked overflow wrapping.
        /// </summary>
        public int GetHashCode(IEqualityComparer comp)
        {
            PublishedRelease publishedRelease = this;
            int result;
            if ((object)publishedRelease != null)
            {
                // With a null releaseNotesLink the first step is just the constant plus 0 plus 0,
                // so hash becomes -1640531527 before downloadLink is folded in.
                int hash = 0;
                int seed = -1640531527;
                string value = releaseNotesLink;
                int notesHash;
                // A null string hashes as 0 so null links don't throw, which matches Equals
                // treating two nulls as equal.
                if (value == null)
                {
                    notesHash = 0;
                }
                else
                {
                    object obj = value;
                    // Uses string's own hash code, which agrees with the ordinal string.Equals
                    // used in both Equals overloads.
                    notesHash = obj.GetHashCode();
                }
                hash = seed + (notesHash + ((hash << 6) + (hash >> 2)));
                int linkSeed = -1640531527;
                value = downloadLink;
                int linkHash;
                if (value == null)
                {
                    linkHash = 0;
                }
                else
                {
                    object obj2 = value;
                    linkHash = obj2.GetHashCode();
                }
                hash = linkSeed + (linkHash + ((hash << 6) + (hash >> 2)));
                // Date and version go through the supplied comparer, so a custom comparer changes
                // only these two parts of the hash.
                hash = -1640531527 + (LanguagePrimitives.HashCompare.GenericHashWithComparerIntrinsic(comp, releaseDate) + ((hash << 6) + (hash >> 2)));
                hash = -1640531527 + (LanguagePrimitives.HashCompare.GenericHashWithComparerIntrinsic(comp, version) + ((hash << 6) + (hash >> 2)));
                result = hash;
            }
            else
            {
                result = 0;
            }
            return result;
        }

        /// <summary>
        /// Uses FSharp.Core's default equality comparer, so this hash agrees with Equals(object)
        /// for equal records.
        /// </summary>
        public override int GetHashCode()
        {
            return GetHashCode(LanguagePrimitives.GenericEqualityComparer);
        }

        /// <summary>
        /// Field-by-field equality that stops at the first mismatch; the version uses the given
        /// comparer, while date and links use plain equality.
        /// </summary>
        public bool Equals(PublishedRelease obj, IEqualityComparer comp)
        {
            PublishedRelease publishedRelease = this;
            bool result;
            if ((object)publishedRelease != null)
            {
                if ((object)obj != null)
                {
                    if (LanguagePrimitives.HashCompare.GenericEqualityWithComparerIntrinsic(comp, version, obj.version))
                    {
                        if (DateTime.Equals(releaseDate, obj.releaseDate))
                        {
                            if (string.Equals(downloadLink, obj.downloadLink))
                            {
                                result = string.Equals(releaseNotesLink, obj.releaseNotesLink);
                            }
                            else
                            {
                                result = false;
                            }
                        }
                        else
                        {
                            result = false;
                        }
                    }
                    else
                    {
                        result = false;
                    }
                }
                else
                {
                    result = false;
                }
            }
            else
            {
                // Only reached if the receiver is null, where equality holds just when the other
                // side is also null.
                result = (obj == null);
            }
            return result;
        }

        /// <summary>
        /// Returns false for null or any non-PublishedRelease object instead of throwing.
        /// </summary>
        public bool Equals(object obj, IEqualityComparer comp)
        {
            PublishedRelease self = this;
            PublishedRelease other = obj as PublishedRelease;
            return (object)other != null && self.Equals(other, comp);
        }

        /// <summary>
        /// Same checks as the comparer overload but with FSharp.Core's default equality for the
        /// version, which is what IEquatable and collections use.
        /// </summary>
        public bool Equals(PublishedRelease obj)
        {
            PublishedRelease publishedRelease = this;
            bool result;
            if ((object)publishedRelease != null)
            {
                if ((object)obj != null)
                {
                    // The ER variant of generic equality is the one FSharp.Core uses for default
                    // Equals; for a Version it comes down to Version's own equality.
                    if (LanguagePrimitives.HashCompare.GenericEqualityERIntrinsic(version, obj.version))
                    {
                        if (DateTime.Equals(releaseDate, obj.releaseDate))
                        {
                            if (string.Equals(downloadLink, obj.downloadLink))
                            {
                                result = string.Equals(releaseNotesLink, obj.releaseNotesLink);
                            }
                            else
                            {
                                result = false;
                            }
                        }
                        else
                        {
                            result = false;
                        }
                    }
                    else
                    {
                        result = false;
                    }
                }
                else
                {
                    result = false;
                }
            }
            else
            {
                result = (obj == null);
            }
            return result;
        }

        /// <summary>
        /// A type check via "as" makes a mismatched type give false.
        /// </summary>
        public override bool Equals(object obj)
        {
            PublishedRelease publishedRelease = obj as PublishedRelease;
            return publishedRelease != null && Equals(publishedRelease);
        }
    }

    /// <summary>
    /// Three-case union whose cases are Information, Warning and Critical, tagged 0, 1 and 2;
    /// callers get the shared instances from the static properties and test the case with the Is
    /// properties or Tag.
    /// </summary>
    [Serializable]
    [CompilationMapping(SourceConstructFlags.SumType)]
    [StructLayout(LayoutKind.Auto, CharSet = CharSet.Auto)]
    [RequireQualifiedAccess]
    [DebuggerDisplay("{__DebugDisplay(),nq}")]
    public sealed class NoticeSeverity : IEquatable<NoticeSeverity>, IStructuralEquatable, IComparable<NoticeSeverity>, IComparable, IStructuralComparable
    {
        /// <summary>
        /// The only per-instance state: equality, hashing and ordering all read this tag and
        /// nothing else.
        /// </summary>
        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        internal readonly int _tag;

        /// <summary>
        /// Shared instance returned by Information, built once when the type initialises.
        /// </summary>
        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        internal static readonly NoticeSeverity _unique_Information = new NoticeSeverity(0);

        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        internal static readonly NoticeSeverity _unique_Warning = new NoticeSeverity(1);

        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        internal static readonly NoticeSeverity _unique_Critical = new NoticeSeverity(2);

        /// <summary>
        /// Internal, so outside the assembly only the three static properties yield instances;
        /// because equality compares tags, a separately built instance with the same tag still
        /// equals the shared one.
        /// </summary>
        [DynamicDependency(DynamicallyAccessedMemberTypes.PublicFields | DynamicallyAccessedMemberTypes.NonPublicFields | DynamicallyAccessedMemberTypes.PublicNestedTypes | DynamicallyAccessedMemberTypes.NonPublicNestedTypes | DynamicallyAccessedMemberTypes.PublicProperties | DynamicallyAccessedMemberTypes.NonPublicProperties, typeof(NoticeSeverity))]
        [DebuggerNonUserCode]
        internal NoticeSeverity(int _tag)
        {
            this._tag = _tag;
        }

        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        [DebuggerNonUserCode]
        public static NoticeSeverity Information
        {
            [CompilationMapping(SourceConstructFlags.UnionCase, 0)]
            [DebuggerNonUserCode]
            get
            {
                return _unique_Information;
            }
        }

        /// <summary>
        /// Tests the tag instead of the reference, so it is true for any instance tagged 0.
        /// </summary>
        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        [DebuggerNonUserCode]
        public bool IsInformation => Tag == 0;

        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        [DebuggerNonUserCode]
        public static NoticeSeverity Warning
        {
            [CompilationMapping(SourceConstructFlags.UnionCase, 1)]
            [DebuggerNonUserCode]
            get
            {
                return _unique_Warning;
            }
        }

        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        [DebuggerNonUserCode]
        public bool IsWarning => Tag == 1;

        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        [DebuggerNonUserCode]
        public static NoticeSeverity Critical
        {
            [CompilationMapping(SourceConstructFlags.UnionCase, 2)]
            [DebuggerNonUserCode]
            get
            {
                return _unique_Critical;
            }
        }

        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        [DebuggerNonUserCode]
        public bool IsCritical => Tag == 2;

        /// <summary>
        /// Exposes the case number, which is also the hash code and the basis of ordering.
        /// </summary>
        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        [DebuggerNonUserCode]
        public int Tag => _tag;

        /// <summary>
        /// Called by the DebuggerDisplay attribute on the type to build the text the debugger shows
        /// for a value.
        /// </summary>
        [SpecialName]
        [DebuggerNonUserCode]
        internal object __DebugDisplay()
        {
            return ExtraTopLevelOperators.PrintFormatToString(new PrintfFormat<FSharpFunc<NoticeSeverity, string>, Unit, string, string, string>("%+0.8A")).Invoke(this);
        }

        /// <summary>
        /// Formats with "%+A", which prints the case name.
        /// </summary>
        public override string ToString()
        {
            return ExtraTopLevelOperators.PrintFormatToString(new PrintfFormat<FSharpFunc<NoticeSeverity, string>, Unit, string, string, NoticeSeverity>("%+A")).Invoke(this);
        }

        /// <summary>
        /// Orders by tag, so Information comes before Warning, which comes before Critical.
        /// </summary>
        public int CompareTo(NoticeSeverity obj)
        {
            NoticeSeverity noticeSeverity = this;
            int result;
            if ((object)noticeSeverity != null)
            {
                if ((object)obj != null)
                {
                    int tag = _tag;
                    int otherTag = obj._tag;
                    if (tag == otherTag)
                    {
                        result = 0;
                    }
                    else
                    {
                        // The tag difference is returned as is, so Information against Critical
                        // gives 0 - 2 = -2; with tags 0 to 2 it cannot overflow.
                        result = tag - otherTag;
                    }
                }
                else
                {
                    // A non-null severity compared with null gives 1, so null sorts first.
                    result = 1;
                }
            }
            else if (obj != null)
            {
                result = -1;
            }
            else
            {
                result = 0;
            }
            return result;
        }

        /// <summary>
        /// Casts like the PublishedRelease version: wrong types throw, null gives 1.
        /// </summary>
        public int CompareTo(object obj)
        {
            return CompareTo((NoticeSeverity)obj);
        }

        /// <summary>
        /// The comparer argument is ignored, since tags are plain ints and need no custom
        /// comparison.
        /// </summary>
        public int CompareTo(object obj, IComparer comp)
        {
            NoticeSeverity other = (NoticeSeverity)obj;
            NoticeSeverity self = this;
            int result;
            if ((object)self != null)
            {
                if ((NoticeSeverity)obj != null)
                {
                    int tag = _tag;
                    int otherTag = other._tag;
                    if (tag == otherTag)
                    {
                        result = 0;
                    }
                    else
                    {
                        result = tag - otherTag;
                    }
                }
                else
                {
                    result = 1;
                }
            }
            else if ((NoticeSeverity)obj != null)
            {
                result = -1;
            }
            else
            {
                result = 0;
            }
            return result;
        }

        /// <summary>
        /// The hash is the tag itself, giving 0, 1 or 2, and the comparer is unused.
        /// </summary>
        public int GetHashCode(IEqualityComparer comp)
        {
            NoticeSeverity noticeSeverity = this;
            int result;
            if ((object)noticeSeverity != null)
            {
                result = _tag;
            }
            else
            {
                result = 0;
            }
            return result;
        }

        /// <summary>
        /// Delegates to the comparer overload, which ignores the comparer anyway, so both hashes
        /// match.
        /// </summary>
        public override int GetHashCode()
        {
            return GetHashCode(LanguagePrimitives.GenericEqualityComparer);
        }

        /// <summary>
        /// Equal when both tags match; the comparer plays no part.
        /// </summary>
        public bool Equals(NoticeSeverity obj, IEqualityComparer comp)
        {
            NoticeSeverity noticeSeverity = this;
            bool result;
            if ((object)noticeSeverity != null)
            {
                if ((object)obj != null)
                {
                    int tag = _tag;
                    int otherTag = obj._tag;
                    result = (tag == otherTag);
                }
                else
                {
                    result = false;
                }
            }
            else
            {
                result = (obj == null);
            }
            return result;
        }

        /// <summary>
        /// A null or non-NoticeSeverity argument gives false.
        /// </summary>
        public bool Equals(object obj, IEqualityComparer comp)
        {
            NoticeSeverity self = this;
            NoticeSeverity other = obj as NoticeSeverity;
            return (object)other != null && self.Equals(other, comp);
        }

        /// <summary>
        /// Same tag check as the comparer overload, used by IEquatable and default collections.
        /// </summary>
        public bool Equals(NoticeSeverity obj)
        {
            NoticeSeverity noticeSeverity = this;
            bool result;
            if ((object)noticeSeverity != null)
            {
                if ((object)obj != null)
                {
                    int tag = _tag;
                    int otherTag = obj._tag;
                    result = (tag == otherTag);
                }
                else
                {
                    result = false;
                }
            }
            else
            {
                result = (obj == null);
            }
            return result;
        }

        /// <summary>
        /// Falls back to the typed Equals after an "as" check, so mismatched types give false.
        /// </summary>
        public override bool Equals(object obj)
        {
            NoticeSeverity noticeSeverity = obj as NoticeSeverity;
            return noticeSeverity != null && Equals(noticeSeverity);
        }
    }

    /// <summary>
    /// Immutable record of a link and its display text; it has equality and hashing but no
    /// ordering, so it can key sets and dictionaries but cannot be sorted by default.
    /// </summary>
    [Serializable]
    [CompilationMapping(SourceConstructFlags.RecordType)]
    public sealed class NoticeLink : IEquatable<NoticeLink>, IStructuralEquatable
    {
        /// <summary>
        /// Compared through FSharp.Core generic equality, so two separate Uri objects equal each
        /// other when Uri's own equality says so.
        /// </summary>
        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        internal Uri url;

        /// <summary>
        /// Compared with ordinal string.Equals and hashed with string's hash, so the two agree.
        /// </summary>
        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        internal string text;

        [CompilationMapping(SourceConstructFlags.Field, 0)]
        public Uri Url
        {
            [DebuggerNonUserCode]
            get
            {
                return url;
            }
        }

        [CompilationMapping(SourceConstructFlags.Field, 1)]
        public string Text
        {
            [DebuggerNonUserCode]
            get
            {
                return text;
            }
        }

        /// <summary>
        /// Stores both values unchecked, so null url or text is accepted.
        /// </summary>
        [DynamicDependency(DynamicallyAccessedMemberTypes.PublicFields | DynamicallyAccessedMemberTypes.NonPublicFields | DynamicallyAccessedMemberTypes.PublicProperties | DynamicallyAccessedMemberTypes.NonPublicProperties, typeof(NoticeLink))]
        public NoticeLink(Uri url, string text)
        {
            this.url = url;
            this.text = text;
        }

        /// <summary>
        /// Prints with "%+A", naming both fields.
        /// </summary>
        public override string ToString()
        {
            return ExtraTopLevelOperators.PrintFormatToString(new PrintfFormat<FSharpFunc<NoticeLink, string>, Unit, string, string, NoticeLink>("%+A")).Invoke(this);
        }

        /// <summary>
        /// Folds text first and then url with the same step as PublishedRelease: a fixed constant
        /// plus the field hash plus the running hash shifted left 6 and right 2.
        /// </summary>
        public int GetHashCode(IEqualityComparer comp)
        {
            NoticeLink noticeLink = this;
            int result;
            if ((object)noticeLink != null)
            {
                int hash = 0;
                int seed = -1640531527;
                string value = text;
                int textHash;
                // A null text hashes as 0, in line with Equals treating two null texts as equal.
                if (value == null)
                {
                    textHash = 0;
                }
                else
                {
                    object obj = value;
                    textHash = obj.GetHashCode();
                }
                hash = seed + (textHash + ((hash << 6) + (hash >> 2)));
                // The url hash uses the supplied comparer, so it agrees with the comparer-based
                // Equals.
                hash = -1640531527 + (LanguagePrimitives.HashCompare.GenericHashWithComparerIntrinsic(comp, url) + ((hash << 6) + (hash >> 2)));
                result = hash;
            }
            else
            {
                result = 0;
            }
            return result;
        }

        /// <summary>
        /// Uses FSharp.Core's default equality comparer so the hash matches Equals(object).
        /// </summary>
        public override int GetHashCode()
        {
            return GetHashCode(LanguagePrimitives.GenericEqualityComparer);
        }

        /// <summary>
        /// Checks the url with the given comparer first and reaches the text comparison only when
        /// the urls match.
        /// </summary>
        public bool Equals(NoticeLink obj, IEqualityComparer comp)
        {
            NoticeLink noticeLink = this;
            bool result;
            if ((object)noticeLink != null)
            {
                if ((object)obj != null)
                {
                    if (LanguagePrimitives.HashCompare.GenericEqualityWithComparerIntrinsic(comp, url, obj.url))
                    {
                        result = string.Equals(text, obj.text);
                    }
                    else
                    {
                        result = false;
                    }
                }
                else
                {
                    result = false;
                }
            }
            else
            {
                // Only a null receiver gets here, where two nulls count as equal.
                result = (obj == null);
            }
            return result;
        }

        /// <summary>
        /// Gives false for null or any object that is not a NoticeLink.
        /// </summary>
        public bool Equals(object obj, IEqualityComparer comp)
        {
            NoticeLink self = this;
            NoticeLink other = obj as NoticeLink;
            return (object)other != null && self.Equals(other, comp);
        }

        /// <summary>
        /// Default equality: FSharp.Core's ER equality for the url, then ordinal text equality.
        /// </summary>
        public bool Equals(NoticeLink obj)
        {
            NoticeLink noticeLink = this;
            bool result;
            if ((object)noticeLink != null)
            {
                if ((object)obj != null)
                {
                    if (LanguagePrimitives.HashCompare.GenericEqualityERIntrinsic(url, obj.url))
                    {
                        result = string.Equals(text, obj.text);
                    }
                    else
                    {
                        result = false;
                    }
                }
                else
                {
                    result = false;
                }
            }
            else
            {
                result = (obj == null);
            }
            return result;
        }

        /// <summary>
        /// An "as" check sends only NoticeLink arguments on to the typed Equals.
        /// </summary>
        public override bool Equals(object obj)
        {
            NoticeLink noticeLink = obj as NoticeLink;
            return noticeLink != null && Equals(noticeLink);
        }
    }
}
