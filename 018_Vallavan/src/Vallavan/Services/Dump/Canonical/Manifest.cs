/*
 * Builds and writes a content manifest for a dump. Each stream becomes an entry holding its name,
 * a record count and a hash string; entries are grouped into named sections, and sections into one
 * document with a schema version and a root hash. buildSection sorts entries ordinally by stream
 * name and derives the section hash by passing the entries' hashes, in that order, to
 * Hashing.combineSorted; compose does the same one level up over sections sorted by name. writeAll
 * then saves the document as manifest.json and writes _checksums.txt beside it. The three record
 * types are immutable and give structural equality, ordering and hashing over their fields.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Text;
using System.Text.Json;
using System.Text.Json.Serialization;
using Microsoft.FSharp.Core;

namespace Vallavan.Services.Dump.Canonical;

[CompilationMapping(SourceConstructFlags.Module)]
public static partial class Manifest
{
    /// <summary>
    /// Immutable record for one stream. The JSON order attributes fix the serialized field order as
    /// stream, count, sha256, so the written manifest keeps one layout whatever order reflection
    /// reports the properties in.
    /// </summary>
    [Serializable]
    [CompilationMapping(SourceConstructFlags.RecordType)]
    public sealed class ManifestStreamEntry : IEquatable<ManifestStreamEntry>, IStructuralEquatable, IComparable<ManifestStreamEntry>, IComparable, IStructuralComparable
    {
        internal readonly string stream;

        internal readonly int count;

        internal readonly string sha256;

        [JsonPropertyName("stream")]
        [JsonPropertyOrder(0)]
        [CompilationMapping(SourceConstructFlags.Field, 0)]
        public string Stream
        {
            get
            {
                return this.stream;
            }
        }

        [JsonPropertyName("count")]
        [JsonPropertyOrder(1)]
        [CompilationMapping(SourceConstructFlags.Field, 1)]
        public int Count
        {
            get
            {
                return this.count;
            }
        }

        [JsonPropertyName("sha256")]
        [JsonPropertyOrder(2)]
        [CompilationMapping(SourceConstructFlags.Field, 2)]
        public string Sha256
        {
            get
            {
                return this.sha256;
            }
        }

        /// <summary>
        /// Stores the values exactly as given, with no validation; null strings and negative counts
        /// are accepted and are handled as null by the comparison, equality and hashing members
        /// below.
        /// </summary>
        public ManifestStreamEntry(string stream, int count, string sha256)
        {
            this.stream = stream;
            this.count = count;
            this.sha256 = sha256;
        }

        /// <summary>
        /// Uses F# structured "%+A" formatting, so the text shows field names along with their
        /// values; it is meant for diagnostics, not for the manifest format.
        /// </summary>
        public override string ToString()
        {
            return ExtraTopLevelOperators.PrintFormatToString<FSharpFunc<ManifestStreamEntry, string>>(new PrintfFormat<FSharpFunc<ManifestStreamEntry, string>, Unit, string, string, ManifestStreamEntry>("%+A")).Invoke(this);
        }

        /// <summary>
        /// Orders lexicographically: first the ordinal stream name, then the count, then the
        /// ordinal hash string, and a null argument sorts before this instance (returns 1).
        /// Example: ("a", 5, "x") against ("a", 3, "y") ties on the stream, then 5 &gt; 3 gives 1
        /// before the hashes are looked at.
        /// </summary>
        public int CompareTo(ManifestStreamEntry obj)
        {
            if (obj == null)
            {
                return 1;
            }

            int result = string.CompareOrdinal(this.stream, obj.stream);
            if (result < 0)
            {
                return result;
            }
            if (result > 0)
            {
                return result;
            }

            // Builds -1, 0 or 1 from two comparisons instead of subtracting, so extreme counts
            // such as int.MinValue against 1 cannot overflow into the wrong sign.
            result = ((this.count > obj.count) ? 1 : 0) - ((this.count < obj.count) ? 1 : 0);
            if (result < 0)
            {
                return result;
            }
            if (result > 0)
            {
                return result;
            }

            return string.CompareOrdinal(this.sha256, obj.sha256);
        }

        /// <summary>
        /// The cast throws InvalidCastException for an object of another type; a null argument
        /// passes through and yields 1.
        /// </summary>
        public int CompareTo(object obj)
        {
            return this.CompareTo((ManifestStreamEntry)obj);
        }

        /// <summary>
        /// The comparer argument is not used here; the result is the same ordering as the typed
        /// CompareTo.
        /// </summary>
        public int CompareTo(object obj, IComparer comp)
        {
            ManifestStreamEntry other = (ManifestStreamEntry)obj;
            if (other == null)
            {
                return 1;
            }

            int result = string.CompareOrdinal(this.stream, other.stream);
            if (result < 0)
            {
                return result;
            }
            if (result > 0)
            {
                return result;
            }

            result = ((this.count > other.count) ? 1 : 0) - ((this.count < other.count) ? 1 : 0);
            if (result < 0)
            {
                return result;
            }
            if (result > 0)
            {
                return result;
            }

            return string.CompareOrdinal(this.sha256, other.sha256);
        }

        /// <summary>
        /// Folds the fields in reverse declaration order (sha256, count, stream) into one
        /// accumulator: each step adds a fixed constant, the field's hash, and the previous value
        /// shifted left 6 and right 2. A null string contributes 0. The comparer argument is not
        /// used.
        /// </summary>
        public int GetHashCode(IEqualityComparer comp)
        {
            int hash = 0;
            // string.GetHashCode is randomized per process on modern .NET, so these hash codes
            // differ between runs and must not be stored in the manifest or compared across
            // processes.
            int shaHash = this.sha256 == null ? 0 : this.sha256.GetHashCode();
            hash = -1640531527 + (shaHash + ((hash << 6) + (hash >> 2)));
            hash = -1640531527 + (this.count + ((hash << 6) + (hash >> 2)));
            int streamHash = this.stream == null ? 0 : this.stream.GetHashCode();
            hash = -1640531527 + (streamHash + ((hash << 6) + (hash >> 2)));
            return hash;
        }

        public sealed override int GetHashCode()
        {
            return this.GetHashCode(LanguagePrimitives.GenericEqualityComparer);
        }

        /// <summary>
        /// Ignores the comparer and falls back to the typed Equals, so both paths agree.
        /// </summary>
        public bool Equals(ManifestStreamEntry obj, IEqualityComparer comp)
        {
            return this.Equals(obj);
        }

        public bool Equals(object obj, IEqualityComparer comp)
        {
            ManifestStreamEntry other = obj as ManifestStreamEntry;
            if (other != null)
            {
                return this.Equals(other, comp);
            }

            return false;
        }

        /// <summary>
        /// Two entries are equal only when the stream names and hash strings match ordinally
        /// (string.Equals is case-sensitive) and the counts are identical; a null argument is never
        /// equal.
        /// </summary>
        public bool Equals(ManifestStreamEntry obj)
        {
            if (obj != null)
            {
                if (string.Equals(this.stream, obj.stream))
                {
                    if (this.count == obj.count)
                    {
                        return string.Equals(this.sha256, obj.sha256);
                    }

                    return false;
                }

                return false;
            }

            return false;
        }

        public sealed override bool Equals(object obj)
        {
            ManifestStreamEntry other = obj as ManifestStreamEntry;
            if (other != null)
            {
                return this.Equals(other);
            }

            return false;
        }
    }

    /// <summary>
    /// Immutable record for one named section: its combined hash and its stream entries. The
    /// constructor keeps the array reference it is given, so changing that array later also changes
    /// this section and its equality and hash.
    /// </summary>
    [Serializable]
    [CompilationMapping(SourceConstructFlags.RecordType)]
    public sealed class ManifestSection : IEquatable<ManifestSection>, IStructuralEquatable, IComparable<ManifestSection>, IComparable, IStructuralComparable
    {
        internal readonly string name;

        internal readonly string sha256;

        internal readonly ManifestStreamEntry[] streams;

        [JsonPropertyName("name")]
        [JsonPropertyOrder(0)]
        [CompilationMapping(SourceConstructFlags.Field, 0)]
        public string Name
        {
            get
            {
                return this.name;
            }
        }

        [JsonPropertyName("sha256")]
        [JsonPropertyOrder(1)]
        [CompilationMapping(SourceConstructFlags.Field, 1)]
        public string Sha256
        {
            get
            {
                return this.sha256;
            }
        }

        [JsonPropertyName("streams")]
        [JsonPropertyOrder(2)]
        [CompilationMapping(SourceConstructFlags.Field, 2)]
        public ManifestStreamEntry[] Streams
        {
            get
            {
                return this.streams;
            }
        }

        public ManifestSection(string name, string sha256, ManifestStreamEntry[] streams)
        {
            this.name = name;
            this.sha256 = sha256;
            this.streams = streams;
        }

        public override string ToString()
        {
            return ExtraTopLevelOperators.PrintFormatToString<FSharpFunc<ManifestSection, string>>(new PrintfFormat<FSharpFunc<ManifestSection, string>, Unit, string, string, ManifestSection>("%+A")).Invoke(this);
        }

        /// <summary>
        /// Orders by ordinal name, then ordinal section hash, and only then compares the entry
        /// arrays element by element through F#'s generic comparison, which uses each entry's own
        /// CompareTo; a null argument yields 1.
        /// </summary>
        public int CompareTo(ManifestSection obj)
        {
            if (obj == null)
            {
                return 1;
            }

            int result = string.CompareOrdinal(this.name, obj.name);
            if (result < 0)
            {
                return result;
            }
            if (result > 0)
            {
                return result;
            }

            result = string.CompareOrdinal(this.sha256, obj.sha256);
            if (result < 0)
            {
                return result;
            }
            if (result > 0)
            {
                return result;
            }

            return LanguagePrimitives.HashCompare.GenericComparisonWithComparerIntrinsic<ManifestStreamEntry[]>(LanguagePrimitives.GenericComparer, this.streams, obj.streams);
        }

        public int CompareTo(object obj)
        {
            return this.CompareTo((ManifestSection)obj);
        }

        public int CompareTo(object obj, IComparer comp)
        {
            ManifestSection other = (ManifestSection)obj;
            if (other == null)
            {
                return 1;
            }

            int result = string.CompareOrdinal(this.name, other.name);
            if (result < 0)
            {
                return result;
            }
            if (result > 0)
            {
                return result;
            }

            result = string.CompareOrdinal(this.sha256, other.sha256);
            if (result < 0)
            {
                return result;
            }
            if (result > 0)
            {
                return result;
            }

            // Unlike the entry type, this overload passes the given comparer on to the array
            // comparison.
            return LanguagePrimitives.HashCompare.GenericComparisonWithComparerIntrinsic<ManifestStreamEntry[]>(comp, this.streams, other.streams);
        }

        /// <summary>
        /// Mixes the entry array's structural hash first, then the section hash and the name, using
        /// the same shift-and-add step as the entry hash; null strings contribute 0.
        /// </summary>
        public int GetHashCode(IEqualityComparer comp)
        {
            int hash = 0;
            hash = -1640531527 + (LanguagePrimitives.HashCompare.GenericHashWithComparerIntrinsic<ManifestStreamEntry[]>(comp, this.streams) + ((hash << 6) + (hash >> 2)));
            int shaHash = this.sha256 == null ? 0 : this.sha256.GetHashCode();
            hash = -1640531527 + (shaHash + ((hash << 6) + (hash >> 2)));
            int nameHash = this.name == null ? 0 : this.name.GetHashCode();
            hash = -1640531527 + (nameHash + ((hash << 6) + (hash >> 2)));
            return hash;
        }

        public sealed override int GetHashCode()
        {
            return this.GetHashCode(LanguagePrimitives.GenericEqualityComparer);
        }

        /// <summary>
        /// Short-circuits on name and hash before the cost of the element-by-element array check,
        /// and passes the comparer on to that check.
        /// </summary>
        public bool Equals(ManifestSection obj, IEqualityComparer comp)
        {
            if (obj != null)
            {
                if (string.Equals(this.name, obj.name))
                {
                    if (string.Equals(this.sha256, obj.sha256))
                    {
                        return LanguagePrimitives.HashCompare.GenericEqualityWithComparerIntrinsic<ManifestStreamEntry[]>(comp, this.streams, obj.streams);
                    }

                    return false;
                }

                return false;
            }

            return false;
        }

        public bool Equals(object obj, IEqualityComparer comp)
        {
            ManifestSection other = obj as ManifestSection;
            if (other != null)
            {
                return this.Equals(other, comp);
            }

            return false;
        }

        /// <summary>
        /// The arrays are equal only when they have the same length and each pair of entries is
        /// equal by their own Equals.
        /// </summary>
        public bool Equals(ManifestSection obj)
        {
            if (obj != null)
            {
                if (string.Equals(this.name, obj.name))
                {
                    if (string.Equals(this.sha256, obj.sha256))
                    {
                        return LanguagePrimitives.HashCompare.GenericEqualityERIntrinsic<ManifestStreamEntry[]>(this.streams, obj.streams);
                    }

                    return false;
                }

                return false;
            }

            return false;
        }

        public sealed override bool Equals(object obj)
        {
            ManifestSection other = obj as ManifestSection;
            if (other != null)
            {
                return this.Equals(other);
            }

            return false;
        }
    }

    /// <summary>
    /// Top-level manifest record: schema version, root hash and sections. Like the section record,
    /// it keeps the passed array reference without copying it.
    /// </summary>
    [Serializable]
    [CompilationMapping(SourceConstructFlags.RecordType)]
    public sealed class ManifestDocument : IEquatable<ManifestDocument>, IStructuralEquatable, IComparable<ManifestDocument>, IComparable, IStructuralComparable
    {
        internal readonly int schemaVersion;

        internal readonly string rootSha256;

        internal readonly ManifestSection[] sections;

        [JsonPropertyName("schemaVersion")]
        [JsonPropertyOrder(0)]
        [CompilationMapping(SourceConstructFlags.Field, 0)]
        public int SchemaVersion
        {
            get
            {
                return this.schemaVersion;
            }
        }

        [JsonPropertyName("rootSha256")]
        [JsonPropertyOrder(1)]
        [CompilationMapping(SourceConstructFlags.Field, 1)]
        public string RootSha256
        {
            get
            {
                return this.rootSha256;
            }
        }

        [JsonPropertyName("sections")]
        [JsonPropertyOrder(2)]
        [CompilationMapping(SourceConstructFlags.Field, 2)]
        public ManifestSection[] Sections
        {
            get
            {
                return this.sections;
            }
        }

        public ManifestDocument(int schemaVersion, string rootSha256, ManifestSection[] sections)
        {
            this.schemaVersion = schemaVersion;
            this.rootSha256 = rootSha256;
            this.sections = sections;
        }

        public override string ToString()
        {
            return ExtraTopLevelOperators.PrintFormatToString<FSharpFunc<ManifestDocument, string>>(new PrintfFormat<FSharpFunc<ManifestDocument, string>, Unit, string, string, ManifestDocument>("%+A")).Invoke(this);
        }

        public int CompareTo(ManifestDocument obj)
        {
            if (obj == null)
            {
                return 1;
            }

            // Version is compared first, so documents of a lower schema version always sort before
            // higher ones, whatever their hashes.
            int result = ((this.schemaVersion > obj.schemaVersion) ? 1 : 0) - ((this.schemaVersion < obj.schemaVersion) ? 1 : 0);
            if (result < 0)
            {
                return result;
            }
            if (result > 0)
            {
                return result;
            }

            result = string.CompareOrdinal(this.rootSha256, obj.rootSha256);
            if (result < 0)
            {
                return result;
            }
            if (result > 0)
            {
                return result;
            }

            return LanguagePrimitives.HashCompare.GenericComparisonWithComparerIntrinsic<ManifestSection[]>(LanguagePrimitives.GenericComparer, this.sections, obj.sections);
        }

        public int CompareTo(object obj)
        {
            return this.CompareTo((ManifestDocument)obj);
        }

        public int CompareTo(object obj, IComparer comp)
        {
            ManifestDocument other = (ManifestDocument)obj;
            if (other == null)
            {
                return 1;
            }

            int result = ((this.schemaVersion > other.schemaVersion) ? 1 : 0) - ((this.schemaVersion < other.schemaVersion) ? 1 : 0);
            if (result < 0)
            {
                return result;
            }
            if (result > 0)
            {
                return result;
            }

            result = string.CompareOrdinal(this.rootSha256, other.rootSha256);
            if (result < 0)
            {
                return result;
            }
            if (result > 0)
            {
                return result;
            }

            return LanguagePrimitives.HashCompare.GenericComparisonWithComparerIntrinsic<ManifestSection[]>(comp, this.sections, other.sections);
        }

        public int GetHashCode(IEqualityComparer comp)
        {
            int hash = 0;
            // Same mixing order idea as the other records: the sections array first, then the root
            // hash, then the schema version.
            hash = -1640531527 + (LanguagePrimitives.HashCompare.GenericHashWithComparerIntrinsic<ManifestSection[]>(comp, this.sections) + ((hash << 6) + (hash >> 2)));
            int rootHash = this.rootSha256 == null ? 0 : this.rootSha256.GetHashCode();
            hash = -1640531527 + (rootHash + ((hash << 6) + (hash >> 2)));
            hash = -1640531527 + (this.schemaVersion + ((hash << 6) + (hash >> 2)));
            return hash;
        }

        public sealed override int GetHashCode()
        {
            return this.GetHashCode(LanguagePrimitives.GenericEqualityComparer);
        }

        public bool Equals(ManifestDocument obj, IEqualityComparer comp)
        {
            if (obj != null)
            {
                if (this.schemaVersion == obj.schemaVersion)
                {
                    if (string.Equals(this.rootSha256, obj.rootSha256))
                    {
                        return LanguagePrimitives.HashCompare.GenericEqualityWithComparerIntrinsic<ManifestSection[]>(comp, this.sections, obj.sections);
                    }

                    return false;
                }

                return false;
            }

            return false;
        }

        public bool Equals(object obj, IEqualityComparer comp)
        {
            ManifestDocument other = obj as ManifestDocument;
            if (other != null)
            {
                return this.Equals(other, comp);
            }

            return false;
        }

        public bool Equals(ManifestDocument obj)
        {
            if (obj != null)
            {
                if (this.schemaVersion == obj.schemaVersion)
                {
                    if (string.Equals(this.rootSha256, obj.rootSha256))
                    {
                        return LanguagePrimitives.HashCompare.GenericEqualityERIntrinsic<ManifestSection[]>(this.sections, obj.sections);
                    }

                    return false;
                }

                return false;
            }

            return false;
        }

        public sealed override bool Equals(object obj)
        {
            ManifestDocument other = obj as ManifestDocument;
            if (other != null)
            {
                return this.Equals(other);
            }

            return false;
        }
    }

    /// <summary>
    /// compose stamps this value on every document it builds, and it is serialized as the first
    /// JSON property.
    /// </summary>
    public const int CurrentSchemaVersion = 1;

    /// <summary>
    /// Turns a stream-name-to-(count, hash) map into a section. Sorting with StringComparer.Ordinal
    /// makes the entry order, and so the section hash, independent of dictionary enumeration order
    /// and of culture. Example: keys "b", "A", "a" sort as "A", "a", "b", because uppercase code
    /// points come before lowercase. An empty map gives an empty entry array; a null map throws
    /// ArgumentNullException from Select.
    /// </summary>
    public static ManifestSection buildSection(string name, IReadOnlyDictionary<string, (int Count, string Sha256)> streams)
    {
        ManifestStreamEntry[] array = streams
            .Select(kvp => new ManifestStreamEntry(kvp.Key, kvp.Value.Count, kvp.Value.Sha256))
            .OrderBy(entry => entry.Stream, StringComparer.Ordinal)
            .ToArray();
        // The hash array follows the stream-name order, not the hash values' order, so reordering
        // the entries would feed different input to combineSorted.
        return new ManifestSection(name, Hashing.combineSorted(array.Select(entry => entry.Sha256).ToArray()), array);
    }

    /// <summary>
    /// Sorts sections ordinally by name before hashing, for the same reason as buildSection.
    /// OrderBy is stable, so sections with duplicate names keep their input order, and that input
    /// order then affects both the array and the root hash.
    /// </summary>
    public static ManifestDocument compose(IEnumerable<ManifestSection> sections)
    {
        ManifestSection[] array = sections
            .OrderBy(section => section.Name, StringComparer.Ordinal)
            .ToArray();
        // The root hash is derived only from the sections' own hashes, in name order; section
        // names and stream counts reach it only through those hashes.
        return new ManifestDocument(CurrentSchemaVersion, Hashing.combineSorted(array.Select(section => section.Sha256).ToArray()), array);
    }

    /// <summary>
    /// Creates dumpRoot if needed (an existing directory is fine) and overwrites both output files.
    /// The manifest is written first, so if that write throws, _checksums.txt is not produced.
    /// </summary>
    public static void writeAll(string dumpRoot, ManifestDocument doc)
    {
        Directory.CreateDirectory(dumpRoot);
        // The false argument suppresses the UTF-8 byte order mark, so the files start directly
        // with their content bytes.
        UTF8Encoding encoding = new UTF8Encoding(false);
        string path = Path.Combine(dumpRoot, "manifest.json");
        // Normalizes CRLF to LF so the file bytes do not depend on the platform newline. Line
        // breaks inside JSON string values are written as escape sequences, so this replacement
        // only touches the layout newlines.
        string contents = JsonSerializer.Serialize<ManifestDocument>(doc, RecordContracts.manifestJsonOptions).Replace("\r\n", "\n");
        // Appends a single trailing newline so the file always ends with a line break.
        File.WriteAllText(path, contents + "\n", encoding);
        // Uses the same BOM-free encoding; the text comes from checksumsText for the same
        // document.
        File.WriteAllText(Path.Combine(dumpRoot, "_checksums.txt"), checksumsText(doc), encoding);
    }
}
