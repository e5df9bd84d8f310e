/*
 * Builds the translation part of a workspace dump. dumpAll asks the index once for the
 * workspace-wide language tally, then writes three streams in turn through writeStream, each as a
 * sequence of (record, key values) pairs. The summary stream holds one WorkspaceTranslationRecord.
 * The languageCoverage stream holds one LanguageCoverageRecord per language, scaled against the
 * base language that pickBaseLanguage chooses. The objectTallies stream holds one
 * ObjectTallyRecord per object whose tally has sites. The nested private function classes are the
 * sort, filter and mapping steps these sequences pass through.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Collections.Immutable;
using System.Diagnostics;
using System.Diagnostics.CodeAnalysis;
using System.Runtime.CompilerServices;
using System.Text.Json;
using System.Text.Json.Serialization;
using Microsoft.FSharp.Collections;
using Microsoft.FSharp.Core;
using Microsoft.FSharp.Core.CompilerServices;
using Vallavan.Index;
using Vallavan.Services;
using Vallavan.Syntax;
using static Microsoft.FSharp.Core.ExtraTopLevelOperators;
using static Microsoft.FSharp.Core.LanguagePrimitives;

namespace Vallavan.Services.Dump.Canonical.Translation;

public static partial class TranslationStreams
{
    /// <summary>
    /// Schema version of the translation streams.
    /// </summary>
    [Literal]
    public const int TranslationSchema = 1;

    /// <summary>
    /// Numeric object id of an <see cref="ObjectReference"/> when its reference is an
    /// <see cref="Reference.IdReference"/>; otherwise <c>null</c>.
    /// </summary>
    internal static int? idOpt(ObjectReference oref)
    {
        // Only the id form of a reference carries a number. Every other reference form yields
        // null, which leaves ObjectTallyRecord.ObjectId empty.
        return oref.Reference switch
        {
            Reference.IdReference id => id.Item,
            _ => null,
        };
    }

    /// <summary>
    /// Pick the workspace's "base language" — the language id with the highest site count across
    /// <see cref="TranslationOracle.LangTally.PerLang"/>. Ties broken by ordinal language id asc.
    /// Returns <c>("", 0)</c> for an empty tally.
    /// </summary>
    internal static Tuple<string, int> pickBaseLanguage(TranslationOracle.LangTally rollup)
    {
        // The tally map becomes (language, count) pairs, sorted with LanguageTallyComparerFactory:
        // count descending, then language id ordinal ascending. Head is therefore the winner.
        // Example: de=5, en=5, fr=3 sorts to de, en, fr and yields ("de", 5). The IsEmpty guard is
        // needed because taking the head of an empty sequence throws.
        return rollup.PerLang.IsEmpty
            ? new Tuple<string, int>("", 0)
            : Microsoft.FSharp.Collections.SeqModule.Head(Microsoft.FSharp.Collections.SeqModule.SortWith<Tuple<string, int>>(LanguageTallyComparerFactory.Instance, Microsoft.FSharp.Collections.MapModule.ToSeq(rollup.PerLang)));
    }

    /// <summary>
    /// Serialize and write the workspace-level summary. Single record; on a workspace with no
    /// translation sites every count is 0 and the base language is "".
    /// </summary>
    internal static ValueTuple<int, string> dumpSummary(Producer.WorkspaceContext ctx, TranslationOracle.LangTally rollup)
    {
        // NonEmptyTallyFilter keeps only tallies whose Total is above zero, so objects the index
        // knows but that have no sites are not counted.
        int objectsWithSites = Microsoft.FSharp.Collections.SeqModule.Length(Microsoft.FSharp.Collections.SeqModule.Filter<Tuple<ObjectReference, TranslationOracle.LangTally>>(NonEmptyTallyFilter.Instance, ctx.index.TranslationTallies()));
        // dumpLanguageCoverage makes the same selection from the same rollup. baseLanguageSites
        // here therefore equals the denominator of every coverage row.
        Tuple<string, int> base_ = pickBaseLanguage(rollup);
        int bls = base_.Item2;
        string baseLang = base_.Item1;
        // languageCount is the number of keys in the rollup's PerLang map, not a count of objects.
        WorkspaceTranslationRecord record = new WorkspaceTranslationRecord(objectsWithSites, rollup.Total, rollup.PerLang.Count, baseLang, bls);
        // Writes a one-element list. The summary has no key fields, so both the stream's key-field
        // array and the record's key-value array are empty.
        return writeStream(ctx, "translation/summary", Array.Empty<string>(), FSharpList<Tuple<WorkspaceTranslationRecord, string[]>>.Cons(new Tuple<WorkspaceTranslationRecord, string[]>(record, Array.Empty<string>()), FSharpList<Tuple<WorkspaceTranslationRecord, string[]>>.Empty));
    }

    /// <summary>
    /// Reads the <see cref="TranslationOracle.LangTally"/>, picks the base language, computes
    /// <c>coverageBp</c> per language by integer division, and writes one record per language
    /// keyed by <c>language</c>.
    /// </summary>
    internal static ValueTuple<int, string> dumpLanguageCoverage(Producer.WorkspaceContext ctx, TranslationOracle.LangTally rollup)
    {
        // Only the base language's count is needed here. Its name is not written to coverage rows.
        Tuple<string, int> base_ = pickBaseLanguage(rollup);
        int baseSites = base_.Item2;
        // Each (language, sites) pair becomes one row through LanguageCoverageMapper, which
        // captures baseSites. The mapped sequence is lazy, so rows are built as writeStream
        // enumerates it.
        var records = Microsoft.FSharp.Collections.SeqModule.Map(new LanguageCoverageMapper(baseSites), Microsoft.FSharp.Collections.MapModule.ToSeq(rollup.PerLang));
        // The single key field "language" matches the one key value that each mapper row carries.
        return writeStream(ctx, "translation/languageCoverage", new string[] { "language" }, records);
    }

    /// <summary>
    /// Walks <see cref="ContextWorkspaceSymbolIndex{T}.TranslationTallies"/>, drops empty tallies,
    /// looks up the object's name in the index (defaulting to <c>""</c> when the object is not
    /// found), and writes one record per ObjectReference keyed by its object key.
    /// </summary>
    internal static ValueTuple<int, string> dumpObjectTallies(Producer.WorkspaceContext ctx)
    {
        // Seq.choose keeps only the Some results of ObjectTallyMapper, so objects whose tally
        // total is zero get no row.
        var records = Microsoft.FSharp.Collections.SeqModule.Choose(new ObjectTallyMapper(ctx), ctx.index.TranslationTallies());
        // The key field "objectKey" matches the one key value that ObjectTallyMapper attaches to
        // each row.
        return writeStream(ctx, "translation/objectTallies", new string[] { "objectKey" }, records);
    }

    /// <summary>
    /// Compute the workspace-level translation rollup and dump three streams in fixed order:
    /// summary, languageCoverage, objectTallies. Returns the written streams keyed by name.
    /// </summary>
    public static TranslationStreams.TranslationDumpResult dumpAll(Producer.WorkspaceContext ctx)
    {
        // Computed once and passed to both dumpSummary and dumpLanguageCoverage, so those two
        // streams agree on totals and on the base language.
        TranslationOracle.LangTally rollup = ctx.index.TranslationCoverage();
        // C# evaluates arguments left to right, so the streams are written in the order summary,
        // languageCoverage, objectTallies. Reordering these nested Cons calls changes the write
        // order as well as the list order.
        var entries = FSharpList<Tuple<string, ValueTuple<int, string>>>.Cons(new Tuple<string, ValueTuple<int, string>>("translation/summary", dumpSummary(ctx, rollup)), FSharpList<Tuple<string, ValueTuple<int, string>>>.Cons(new Tuple<string, ValueTuple<int, string>>("translation/languageCoverage", dumpLanguageCoverage(ctx, rollup)), FSharpList<Tuple<string, ValueTuple<int, string>>>.Cons(new Tuple<string, ValueTuple<int, string>>("translation/objectTallies", dumpObjectTallies(ctx)), FSharpList<Tuple<string, ValueTuple<int, string>>>.Empty)));
        // The ordinal comparer makes lookups by stream name exact and case-sensitive.
        var dict = new Dictionary<string, ValueTuple<int, string>>(StringComparer.Ordinal);
        {
            FSharpList<Tuple<string, ValueTuple<int, string>>> tupleSource = entries;
            // Walks the F# list from head to tail. Add throws on a repeated name, which cannot
            // happen with the three distinct literals above.
            while (!tupleSource.IsEmpty)
            {
                Tuple<string, ValueTuple<int, string>> t = tupleSource.Head;
                dict.Add(t.Item1, t.Item2);
                tupleSource = tupleSource.Tail;
            }
        }

        // The result keeps this dictionary instance, exposed as IReadOnlyDictionary.
        TranslationDumpResult obj = new TranslationDumpResult(dict);
        return obj;
    }

    /// <summary>
    /// Finishes the WorkspaceTranslationRecord ordering after objectsWithSites, whose comparison
    /// arrives as n. CompareTo has already returned when n was negative, so a positive n is
    /// returned here and only n == 0 goes on. The remaining order is totalSites, languageCount,
    /// baseLanguage (ordinal), then baseLanguageSites. Example: equal objectsWithSites and
    /// totalSites with languageCount 2 against 3 gives a negative result. unitVar is not read.
    /// </summary>
    internal static int CompareWorkspaceRecords(WorkspaceTranslationRecord @this, WorkspaceTranslationRecord obj, int n, Unit unitVar)
    {
        if (n > 0)
        {
            return n;
        }

        int num = @this.totalSites.CompareTo(obj.totalSites);
        if (num != 0)
        {
            return num;
        }

        num = @this.languageCount.CompareTo(obj.languageCount);
        if (num != 0)
        {
            return num;
        }

        // Ordinal comparison keeps the order independent of the current culture.
        num = string.CompareOrdinal(@this.baseLanguage, obj.baseLanguage);
        if (num != 0)
        {
            return num;
        }

        return @this.baseLanguageSites.CompareTo(obj.baseLanguageSites);
    }

    /// <summary>
    /// Same field order and rules as CompareWorkspaceRecords. It backs the IComparer overload of
    /// CompareTo, which does not pass its comparer on, so the order is always this fixed field
    /// order.
    /// </summary>
    internal static int CompareWorkspaceRecordsFromTally(WorkspaceTranslationRecord @this, WorkspaceTranslationRecord objTemp, int n, Unit unitVar)
    {
        if (n > 0)
        {
            return n;
        }

        int num = @this.totalSites.CompareTo(objTemp.totalSites);
        if (num != 0)
        {
            return num;
        }

        num = @this.languageCount.CompareTo(objTemp.languageCount);
        if (num != 0)
        {
            return num;
        }

        num = string.CompareOrdinal(@this.baseLanguage, objTemp.baseLanguage);
        if (num != 0)
        {
            return num;
        }

        return @this.baseLanguageSites.CompareTo(objTemp.baseLanguageSites);
    }

    /// <summary>
    /// Orders coverage rows by language (ordinal), then sitesCovered, baseLanguageSites and
    /// coverageBp. A null other record makes this one compare greater (1). Rows of one stream come
    /// from distinct map keys, so the language comparison alone decides between them.
    /// </summary>
    internal static int CompareLanguageCoverageRecords(LanguageCoverageRecord @this, LanguageCoverageRecord obj, Unit unitVar)
    {
        if (obj is null)
        {
            return 1;
        }

        int num = string.CompareOrdinal(@this.language, obj.language);
        if (num != 0)
        {
            return num;
        }

        num = @this.sitesCovered.CompareTo(obj.sitesCovered);
        if (num != 0)
        {
            return num;
        }

        num = @this.baseLanguageSites.CompareTo(obj.baseLanguageSites);
        if (num != 0)
        {
            return num;
        }

        return @this.coverageBp.CompareTo(obj.coverageBp);
    }

    /// <summary>
    /// Variant for the IComparer overload. obj is the untyped argument, used only for the null
    /// check. objTemp is the same value already cast, and its fields are compared in the order of
    /// CompareLanguageCoverageRecords.
    /// </summary>
    internal static int CompareLanguageCoverageRecordsWithObject(LanguageCoverageRecord @this, object obj, LanguageCoverageRecord objTemp, Unit unitVar)
    {
        if (obj is null)
        {
            return 1;
        }

        int num = string.CompareOrdinal(@this.language, objTemp.language);
        if (num != 0)
        {
            return num;
        }

        num = @this.sitesCovered.CompareTo(objTemp.sitesCovered);
        if (num != 0)
        {
            return num;
        }

        num = @this.baseLanguageSites.CompareTo(objTemp.baseLanguageSites);
        if (num != 0)
        {
            return num;
        }

        return @this.coverageBp.CompareTo(objTemp.coverageBp);
    }

    /// <summary>
    /// Folds six fields into one hash, from perLanguage first to objectKey last. Each step adds the
    /// field's hash and the running value shifted left by 6 and right by 2 to a fixed constant, so
    /// field order changes the result. Null strings count as 0. perLanguage and objectId go through
    /// F# generic hashing with the given comparer. These six fields are the ones Equals compares.
    /// </summary>
    internal static int ComputeObjectTallyHash(IEqualityComparer comp, ObjectTallyRecord @this, Unit unitVar)
    {
        int num = 0;
        // The running value starts at 0, so this first step reduces to the constant plus the
        // perLanguage hash.
        num = -1640531527 + (HashCompare.GenericHashWithComparerIntrinsic(comp, @this.perLanguage) + ((num << 6) + (num >> 2)));
        num = -1640531527 + (@this.totalSites + ((num << 6) + (num >> 2)));
        num = -1640531527 + ((@this.objectName == null ? 0 : @this.objectName.GetHashCode()) + ((num << 6) + (num >> 2)));
        num = -1640531527 + (HashCompare.GenericHashWithComparerIntrinsic(comp, @this.objectId) + ((num << 6) + (num >> 2)));
        num = -1640531527 + ((@this.objectType == null ? 0 : @this.objectType.GetHashCode()) + ((num << 6) + (num >> 2)));
        return -1640531527 + ((@this.objectKey == null ? 0 : @this.objectKey.GetHashCode()) + ((num << 6) + (num >> 2)));
    }

    /// <summary>
    /// Shape of the translation summary stream. One record per workspace.
    /// </summary>
    [Serializable]
    [CompilationMapping(SourceConstructFlags.RecordType)]
    public sealed class WorkspaceTranslationRecord : IEquatable<WorkspaceTranslationRecord>, IComparable<WorkspaceTranslationRecord>, IComparable, IStructuralEquatable, IStructuralComparable
    {
        /// <summary>
        /// Readonly backing fields are set only by the constructor, so a record never changes once
        /// built. Equality, hashing and ordering read these fields directly rather than the
        /// properties.
        /// </summary>
        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        internal readonly int objectsWithSites;

        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        internal readonly int totalSites;

        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        internal readonly int languageCount;

        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        internal readonly string baseLanguage;

        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        internal readonly int baseLanguageSites;

        /// <summary>
        /// Distinct ObjectReferences with at least one translation site in the workspace. JSON
        /// <c>"objectsWithSites"</c>.
        /// </summary>
        [JsonPropertyName("objectsWithSites")]
        [JsonPropertyOrder(0)]
        [CompilationMapping(SourceConstructFlags.Field, 0)]
        public int ObjectsWithSites
        {
            [DebuggerNonUserCode]
            get
            {
                return objectsWithSites;
            }
        }

        /// <summary>
        /// Total number of translation sites. JSON <c>"totalSites"</c>.
        /// </summary>
        [JsonPropertyName("totalSites")]
        [JsonPropertyOrder(1)]
        [CompilationMapping(SourceConstructFlags.Field, 1)]
        public int TotalSites
        {
            [DebuggerNonUserCode]
            get
            {
                return totalSites;
            }
        }

        /// <summary>
        /// Number of distinct language ids. JSON <c>"languageCount"</c>.
        /// </summary>
        [JsonPropertyName("languageCount")]
        [JsonPropertyOrder(2)]
        [CompilationMapping(SourceConstructFlags.Field, 2)]
        public int LanguageCount
        {
            [DebuggerNonUserCode]
            get
            {
                return languageCount;
            }
        }

        /// <summary>
        /// Language id with the highest site count, ties broken by ordinal sort. Empty
        /// string when the workspace has no translation sites. JSON
        /// <c>"baseLanguage"</c>.
        /// </summary>
        [JsonPropertyName("baseLanguage")]
        [JsonPropertyOrder(3)]
        [CompilationMapping(SourceConstructFlags.Field, 3)]
        public string BaseLanguage
        {
            [DebuggerNonUserCode]
            get
            {
                return baseLanguage;
            }
        }

        /// <summary>
        /// Site count for the base language. Denominator for the per-language coverage
        /// share. JSON <c>"baseLanguageSites"</c>.
        /// </summary>
        [JsonPropertyName("baseLanguageSites")]
        [JsonPropertyOrder(4)]
        [CompilationMapping(SourceConstructFlags.Field, 4)]
        public int BaseLanguageSites
        {
            [DebuggerNonUserCode]
            get
            {
                return baseLanguageSites;
            }
        }

        /// <summary>
        /// Keeps all fields and properties of this type when the app is trimmed, so
        /// reflection-based code such as System.Text.Json still finds them.
        /// </summary>
        [DynamicDependency(DynamicallyAccessedMemberTypes.PublicFields | DynamicallyAccessedMemberTypes.NonPublicFields | DynamicallyAccessedMemberTypes.PublicProperties | DynamicallyAccessedMemberTypes.NonPublicProperties, typeof(WorkspaceTranslationRecord))]
        public WorkspaceTranslationRecord(int objectsWithSites, int totalSites, int languageCount, string baseLanguage, int baseLanguageSites)
        {
            // No argument is checked. baseLanguage may be null, and the null-aware equality and
            // hashing below accept that.
            this.objectsWithSites = objectsWithSites;
            this.totalSites = totalSites;
            this.languageCount = languageCount;
            this.baseLanguage = baseLanguage;
            this.baseLanguageSites = baseLanguageSites;
        }

        public override string ToString()
        {
            // Formats with F#'s structured "%+A" pattern, which prints the record with its field
            // names.
            return PrintFormatToString(new PrintfFormat<FSharpFunc<WorkspaceTranslationRecord, string>, Unit, string, string, WorkspaceTranslationRecord>("%+A")).Invoke(this);
        }

        /// <summary>
        /// Ordering starts at objectsWithSites. A negative result returns at once; any other result
        /// goes to CompareWorkspaceRecords, which returns a positive one unchanged and breaks a tie
        /// on the remaining fields. A null argument sorts before every record.
        /// </summary>
        public int CompareTo(WorkspaceTranslationRecord obj)
        {
            if (obj is null)
            {
                return 1;
            }

            int num = objectsWithSites.CompareTo(obj.objectsWithSites);
            if (num < 0)
            {
                return num;
            }

            return TranslationStreams.CompareWorkspaceRecords(this, obj, num, null);
        }

        public int CompareTo(object obj)
        {
            // A non-null argument of another type makes the cast throw InvalidCastException. A
            // null argument passes the cast and compares as greater.
            return CompareTo((WorkspaceTranslationRecord)obj);
        }

        /// <summary>
        /// comp is not used. The cast happens before the null check, so a null obj returns 1 and an
        /// argument of another type throws.
        /// </summary>
        public int CompareTo(object obj, IComparer comp)
        {
            var workspaceTranslationRecord = (WorkspaceTranslationRecord)obj;
            if (workspaceTranslationRecord is null)
            {
                return 1;
            }

            int num = objectsWithSites.CompareTo(workspaceTranslationRecord.objectsWithSites);
            if (num < 0)
            {
                return num;
            }

            return TranslationStreams.CompareWorkspaceRecordsFromTally(this, workspaceTranslationRecord, num, null);
        }

        /// <summary>
        /// Hashes the five fields from last to first, baseLanguageSites first and objectsWithSites
        /// last, with the same shift-and-add step as ComputeObjectTallyHash. comp is unused because
        /// every field is an int or a string. string.GetHashCode can differ between processes in
        /// .NET, so these hashes hold only within one run.
        /// </summary>
        public int GetHashCode(IEqualityComparer comp)
        {
            int num = 0;
            num = -1640531527 + (baseLanguageSites + ((num << 6) + (num >> 2)));
            int num2 = -1640531527;
            string text = baseLanguage;
            int num3 = ((text == null) ? 0 : ((object)text).GetHashCode());
            num = num2 + (num3 + ((num << 6) + (num >> 2)));
            num = -1640531527 + (languageCount + ((num << 6) + (num >> 2)));
            num = -1640531527 + (totalSites + ((num << 6) + (num >> 2)));
            return -1640531527 + (objectsWithSites + ((num << 6) + (num >> 2)));
        }

        /// <summary>
        /// Passes F#'s generic equality comparer. Because the overload above ignores its comparer,
        /// this gives the same value as any other comparer would.
        /// </summary>
        public override int GetHashCode()
        {
            return GetHashCode(LanguagePrimitives.GenericEqualityComparer);
        }

        /// <summary>
        /// Compares all five fields in declaration order and stops at the first difference.
        /// baseLanguage uses the static ordinal String.Equals, which accepts nulls on either side.
        /// </summary>
        public bool Equals(WorkspaceTranslationRecord obj, IEqualityComparer comp)
        {
            if (obj is null)
            {
                return false;
            }

            if (objectsWithSites == obj.objectsWithSites)
            {
                if (totalSites == obj.totalSites)
                {
                    if (languageCount == obj.languageCount)
                    {
                        if (global::System.String.Equals(baseLanguage, obj.baseLanguage))
                        {
                            return baseLanguageSites == obj.baseLanguageSites;
                        }

                        return false;
                    }

                    return false;
                }

                return false;
            }

            return false;
        }

        /// <summary>
        /// Any argument that is not a WorkspaceTranslationRecord, null included, yields false
        /// before the typed overload runs.
        /// </summary>
        public bool Equals(object obj, IEqualityComparer comp)
        {
            if (!(obj is WorkspaceTranslationRecord workspaceTranslationRecord))
            {
                return false;
            }

            return Equals(workspaceTranslationRecord, comp);
        }

        public override bool Equals(object obj)
        {
            if (!(obj is WorkspaceTranslationRecord workspaceTranslationRecord))
            {
                return false;
            }

            return Equals(workspaceTranslationRecord);
        }

        /// <summary>
        /// Same checks as the comparer overload. The two must stay in step with GetHashCode so that
        /// hashed collections treat equal records alike.
        /// </summary>
        public bool Equals(WorkspaceTranslationRecord obj)
        {
            if (obj is null)
            {
                return false;
            }

            if (objectsWithSites == obj.objectsWithSites)
            {
                if (totalSites == obj.totalSites)
                {
                    if (languageCount == obj.languageCount)
                    {
                        if (global::System.String.Equals(baseLanguage, obj.baseLanguage))
                        {
                            return baseLanguageSites == obj.baseLanguageSites;
                        }

                        return false;
                    }

                    return false;
                }

                return false;
            }

            return false;
        }
    }

    /// <summary>
    /// Shape of the language coverage stream. One record per language id that
    /// appears anywhere in the workspace.
    /// </summary>
    [Serializable]
    [CompilationMapping(SourceConstructFlags.RecordType)]
    public sealed class LanguageCoverageRecord : IEquatable<LanguageCoverageRecord>, IComparable<LanguageCoverageRecord>, IComparable, IStructuralEquatable, IStructuralComparable
    {
        /// <summary>
        /// Readonly, constructor-set backing fields. Equality, hashing and ordering read them
        /// directly.
        /// </summary>
        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        internal readonly string language;

        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        internal readonly int sitesCovered;

        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        internal readonly int baseLanguageSites;

        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        internal readonly int coverageBp;

        /// <summary>
        /// Language identifier. JSON <c>"language"</c>.
        /// </summary>
        [JsonPropertyName("language")]
        [JsonPropertyOrder(0)]
        [CompilationMapping(SourceConstructFlags.Field, 0)]
        public string Language
        {
            [DebuggerNonUserCode]
            get
            {
                return language;
            }
        }

        /// <summary>
        /// Site count for this language. JSON <c>"sitesCovered"</c>.
        /// </summary>
        [JsonPropertyName("sitesCovered")]
        [JsonPropertyOrder(1)]
        [CompilationMapping(SourceConstructFlags.Field, 1)]
        public int SitesCovered
        {
            [DebuggerNonUserCode]
            get
            {
                return sitesCovered;
            }
        }

        /// <summary>
        /// Denominator for <c>coverageBp</c>; repeated per row. JSON
        /// <c>"baseLanguageSites"</c>.
        /// </summary>
        [JsonPropertyName("baseLanguageSites")]
        [JsonPropertyOrder(2)]
        [CompilationMapping(SourceConstructFlags.Field, 2)]
        public int BaseLanguageSites
        {
            [DebuggerNonUserCode]
            get
            {
                return baseLanguageSites;
            }
        }

        /// <summary>
        /// Basis points (0.01%) of the base language's site count covered by this language —
        /// (SitesCovered * 10000) / BaseLanguageSites. 0 when BaseLanguageSites is 0. JSON
        /// <c>"coverageBp"</c>.
        /// </summary>
        [JsonPropertyName("coverageBp")]
        [JsonPropertyOrder(3)]
        [CompilationMapping(SourceConstructFlags.Field, 3)]
        public int CoverageBp
        {
            [DebuggerNonUserCode]
            get
            {
                return coverageBp;
            }
        }

        [DynamicDependency(DynamicallyAccessedMemberTypes.PublicFields | DynamicallyAccessedMemberTypes.NonPublicFields | DynamicallyAccessedMemberTypes.PublicProperties | DynamicallyAccessedMemberTypes.NonPublicProperties, typeof(LanguageCoverageRecord))]
        public LanguageCoverageRecord(string language, int sitesCovered, int baseLanguageSites, int coverageBp)
        {
            // Values are stored as given. coverageBp is derived by LanguageCoverageMapper, not
            // here, so a record built elsewhere can hold any combination.
            this.language = language;
            this.sitesCovered = sitesCovered;
            this.baseLanguageSites = baseLanguageSites;
            this.coverageBp = coverageBp;
        }

        public override string ToString()
        {
            return PrintFormatToString(new PrintfFormat<FSharpFunc<LanguageCoverageRecord, string>, Unit, string, string, LanguageCoverageRecord>("%+A")).Invoke(this);
        }

        /// <summary>
        /// All ordering lives in CompareLanguageCoverageRecords. A null argument makes this record
        /// compare greater.
        /// </summary>
        public int CompareTo(LanguageCoverageRecord obj)
        {
            return TranslationStreams.CompareLanguageCoverageRecords(this, obj, null);
        }

        public int CompareTo(object obj)
        {
            // A non-null argument of another type makes the cast throw InvalidCastException.
            return CompareTo((LanguageCoverageRecord)obj);
        }

        /// <summary>
        /// comp is ignored. The argument is cast first, and both the raw and the cast value go to
        /// the helper, so the null check sees the original argument.
        /// </summary>
        public int CompareTo(object obj, IComparer comp)
        {
            var languageCoverageRecord = (LanguageCoverageRecord)obj;
            return TranslationStreams.CompareLanguageCoverageRecordsWithObject(this, obj, languageCoverageRecord, null);
        }

        /// <summary>
        /// Hashes coverageBp first and language last, the reverse of field order, with the same
        /// shift-and-add step. A null language counts as 0.
        /// </summary>
        public int GetHashCode(IEqualityComparer comp)
        {
            int num = 0;
            num = -1640531527 + (coverageBp + ((num << 6) + (num >> 2)));
            num = -1640531527 + (baseLanguageSites + ((num << 6) + (num >> 2)));
            num = -1640531527 + (sitesCovered + ((num << 6) + (num >> 2)));
            int num2 = -1640531527;
            string text = language;
            int num3 = ((text == null) ? 0 : ((object)text).GetHashCode());
            return num2 + (num3 + ((num << 6) + (num >> 2)));
        }

        public override int GetHashCode()
        {
            return GetHashCode(LanguagePrimitives.GenericEqualityComparer);
        }

        /// <summary>
        /// Compares language, sitesCovered, baseLanguageSites and coverageBp in order, using
        /// ordinal string equality. These are exactly the four fields that GetHashCode mixes.
        /// </summary>
        public bool Equals(LanguageCoverageRecord obj, IEqualityComparer comp)
        {
            if (obj is null)
            {
                return false;
            }

            if (global::System.String.Equals(language, obj.language))
            {
                if (sitesCovered == obj.sitesCovered)
                {
                    if (baseLanguageSites == obj.baseLanguageSites)
                    {
                        return coverageBp == obj.coverageBp;
                    }

                    return false;
                }

                return false;
            }

            return false;
        }

        /// <summary>
        /// Any argument that is not a LanguageCoverageRecord, null included, yields false.
        /// </summary>
        public bool Equals(object obj, IEqualityComparer comp)
        {
            if (!(obj is LanguageCoverageRecord languageCoverageRecord))
            {
                return false;
            }

            return Equals(languageCoverageRecord, comp);
        }

        public override bool Equals(object obj)
        {
            if (!(obj is LanguageCoverageRecord languageCoverageRecord))
            {
                return false;
            }

            return Equals(languageCoverageRecord);
        }

        /// <summary>
        /// Same checks as the comparer overload. Keep both in step with GetHashCode when adding a
        /// field.
        /// </summary>
        public bool Equals(LanguageCoverageRecord obj)
        {
            if (obj is null)
            {
                return false;
            }

            if (global::System.String.Equals(language, obj.language))
            {
                if (sitesCovered == obj.sitesCovered)
                {
                    if (baseLanguageSites == obj.baseLanguageSites)
                    {
                        return coverageBp == obj.coverageBp;
                    }

                    return false;
                }

                return false;
            }

            return false;
        }
    }

    /// <summary>
    /// Shape of the object tallies stream. One record per ObjectReference with a non-empty
    /// translation tally.
    /// </summary>
    [Serializable]
    [CompilationMapping(SourceConstructFlags.RecordType)]
    public sealed class ObjectTallyRecord : IEquatable<ObjectTallyRecord>, IStructuralEquatable
    {
        /// <summary>
        /// This record implements equality only, with no IComparable, so rows of this stream have
        /// no ordering of their own. All fields are readonly and set by the constructor.
        /// </summary>
        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        internal readonly string objectKey;

        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        internal readonly string objectType;

        /// <summary>
        /// Null when the reference is not the id form; see idOpt.
        /// </summary>
        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        internal readonly int? objectId;

        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        internal readonly string objectName;

        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        internal readonly int totalSites;

        /// <summary>
        /// Holds the dictionary reference it is given; the constructor does not copy it.
        /// </summary>
        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        internal readonly IReadOnlyDictionary<string, int> perLanguage;

        /// <summary>
        /// Object key composed from the type name and the canonical reference. JSON <c>"objectKey"</c>.
        /// </summary>
        [JsonPropertyName("objectKey")]
        [JsonPropertyOrder(0)]
        [CompilationMapping(SourceConstructFlags.Field, 0)]
        public string ObjectKey
        {
            [DebuggerNonUserCode]
            get
            {
                return objectKey;
            }
        }

        /// <summary>
        /// Type name of the object. JSON <c>"objectType"</c>.
        /// </summary>
        [JsonPropertyName("objectType")]
        [JsonPropertyOrder(1)]
        [CompilationMapping(SourceConstructFlags.Field, 1)]
        public string ObjectType
        {
            [DebuggerNonUserCode]
            get
            {
                return objectType;
            }
        }

        /// <summary>
        /// Numeric object id, present when the reference is an
        /// <see cref="Reference.IdReference"/>; absent for name references. JSON <c>"objectId"</c>.
        /// </summary>
        [JsonPropertyName("objectId")]
        [JsonPropertyOrder(2)]
        [CompilationMapping(SourceConstructFlags.Field, 2)]
        public int? ObjectId
        {
            [DebuggerNonUserCode]
            get
            {
                return objectId;
            }
        }

        /// <summary>
        /// Display name of the target object, as resolved through the index. Empty string when
        /// the object is not found in the index. JSON <c>"objectName"</c>.
        /// </summary>
        [JsonPropertyName("objectName")]
        [JsonPropertyOrder(3)]
        [CompilationMapping(SourceConstructFlags.Field, 3)]
        public string ObjectName
        {
            [DebuggerNonUserCode]
            get
            {
                return objectName;
            }
        }

        /// <summary>
        /// Total site count, taken from the tally. JSON <c>"totalSites"</c>.
        /// </summary>
        [JsonPropertyName("totalSites")]
        [JsonPropertyOrder(4)]
        [CompilationMapping(SourceConstructFlags.Field, 4)]
        public int TotalSites
        {
            [DebuggerNonUserCode]
            get
            {
                return totalSites;
            }
        }

        /// <summary>
        /// Per-language site count for this object, keyed by language id. JSON <c>"perLanguage"</c>.
        /// </summary>
        [JsonPropertyName("perLanguage")]
        [JsonPropertyOrder(5)]
        [CompilationMapping(SourceConstructFlags.Field, 5)]
        public IReadOnlyDictionary<string, int> PerLanguage
        {
            [DebuggerNonUserCode]
            get
            {
                return perLanguage;
            }
        }

        /// <summary>
        /// Keeps all fields and properties of this type when the app is trimmed, so
        /// System.Text.Json can still reach them.
        /// </summary>
        [DynamicDependency(DynamicallyAccessedMemberTypes.PublicFields | DynamicallyAccessedMemberTypes.NonPublicFields | DynamicallyAccessedMemberTypes.PublicProperties | DynamicallyAccessedMemberTypes.NonPublicProperties, typeof(ObjectTallyRecord))]
        public ObjectTallyRecord(string objectKey, string objectType, int? objectId, string objectName, int totalSites, IReadOnlyDictionary<string, int> perLanguage)
        {
            // No argument is checked. Null strings are accepted by the null-aware equality and
            // hashing.
            this.objectKey = objectKey;
            this.objectType = objectType;
            this.objectId = objectId;
            this.objectName = objectName;
            this.totalSites = totalSites;
            this.perLanguage = perLanguage;
        }

        public override string ToString()
        {
            // F# structured "%+A" formatting, printing field names with their values.
            return PrintFormatToString(new PrintfFormat<FSharpFunc<ObjectTallyRecord, string>, Unit, string, string, ObjectTallyRecord>("%+A")).Invoke(this);
        }

        public int GetHashCode(IEqualityComparer comp)
        {
            // The hash is computed in ComputeObjectTallyHash, which passes comp on for objectId
            // and perLanguage.
            return TranslationStreams.ComputeObjectTallyHash(comp, this, null);
        }

        public override int GetHashCode()
        {
            return GetHashCode(LanguagePrimitives.GenericEqualityComparer);
        }

        /// <summary>
        /// Field order is objectKey, objectType, objectId, objectName, totalSites, perLanguage.
        /// Strings use ordinal equality. The nullable objectId and the dictionary use F# generic
        /// equality with comp.
        /// </summary>
        public bool Equals(ObjectTallyRecord obj, IEqualityComparer comp)
        {
            if (obj is null)
            {
                return false;
            }

            if (global::System.String.Equals(objectKey, obj.objectKey))
            {
                if (global::System.String.Equals(objectType, obj.objectType))
                {
                    if (HashCompare.GenericEqualityWithComparerIntrinsic(comp, objectId, obj.objectId))
                    {
                        if (global::System.String.Equals(objectName, obj.objectName))
                        {
                            if (totalSites == obj.totalSites)
                            {
                                return HashCompare.GenericEqualityWithComparerIntrinsic(comp, perLanguage, obj.perLanguage);
                            }

                            return false;
                        }

                        return false;
                    }

                    return false;
                }

                return false;
            }

            return false;
        }

        /// <summary>
        /// Any argument that is not an ObjectTallyRecord, null included, yields false.
        /// </summary>
        public bool Equals(object obj, IEqualityComparer comp)
        {
            if (!(obj is ObjectTallyRecord objectTallyRecord))
            {
                return false;
            }

            return Equals(objectTallyRecord, comp);
        }

        public override bool Equals(object obj)
        {
            if (!(obj is ObjectTallyRecord objectTallyRecord))
            {
                return false;
            }

            return Equals(objectTallyRecord);
        }

        /// <summary>
        /// Same field order as the comparer overload. objectId and perLanguage use the F# generic
        /// equality intrinsic that takes no comparer argument.
        /// </summary>
        public bool Equals(ObjectTallyRecord obj)
        {
            if (obj is null)
            {
                return false;
            }

            if (global::System.String.Equals(objectKey, obj.objectKey))
            {
                if (global::System.String.Equals(objectType, obj.objectType))
                {
                    if (HashCompare.GenericEqualityERIntrinsic(objectId, obj.objectId))
                    {
                        if (global::System.String.Equals(objectName, obj.objectName))
                        {
                            if (totalSites == obj.totalSites)
                            {
                                return HashCompare.GenericEqualityERIntrinsic(perLanguage, obj.perLanguage);
                            }

                            return false;
                        }

                        return false;
                    }

                    return false;
                }

                return false;
            }

            return false;
        }
    }

    /// <summary>
    /// Result of <see cref="dumpAll"/>: each stream name mapped to the entry its write returned.
    /// </summary>
    [Serializable]
    [CompilationMapping(SourceConstructFlags.RecordType)]
    public sealed class TranslationDumpResult : IEquatable<TranslationDumpResult>, IStructuralEquatable
    {
        /// <summary>
        /// Maps each stream name to the value writeStream returned for it. dumpAll fills it with
        /// exactly three names.
        /// </summary>
        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        internal readonly IReadOnlyDictionary<string, ValueTuple<int, string>> streams;

        [CompilationMapping(SourceConstructFlags.Field, 0)]
        public IReadOnlyDictionary<string, ValueTuple<int, string>> Streams
        {
            [DebuggerNonUserCode]
            get
            {
                return streams;
            }
        }

        [DynamicDependency(DynamicallyAccessedMemberTypes.PublicFields | DynamicallyAccessedMemberTypes.NonPublicFields | DynamicallyAccessedMemberTypes.PublicProperties | DynamicallyAccessedMemberTypes.NonPublicProperties, typeof(TranslationDumpResult))]
        public TranslationDumpResult(IReadOnlyDictionary<string, ValueTuple<int, string>> streams)
        {
            this.streams = streams;
        }

        public override string ToString()
        {
            return PrintFormatToString(new PrintfFormat<FSharpFunc<TranslationDumpResult, string>, Unit, string, string, TranslationDumpResult>("%+A")).Invoke(this);
        }

        public int GetHashCode(IEqualityComparer comp)
        {
            int num = 0;
            // With a single field, the hash is the mixing step applied once to the dictionary's
            // generic hash with a running value of 0.
            return -1640531527 + (HashCompare.GenericHashWithComparerIntrinsic(comp, streams) + ((num << 6) + (num >> 2)));
        }

        public override int GetHashCode()
        {
            return GetHashCode(LanguagePrimitives.GenericEqualityComparer);
        }

        public bool Equals(TranslationDumpResult obj, IEqualityComparer comp)
        {
            if (obj is null)
            {
                return false;
            }

            // Equality is delegated entirely to F# generic equality on the two dictionaries, using
            // comp.
            return HashCompare.GenericEqualityWithComparerIntrinsic(comp, streams, obj.streams);
        }

        public bool Equals(object obj, IEqualityComparer comp)
        {
            if (!(obj is TranslationDumpResult translationDumpResult))
            {
                return false;
            }

            return Equals(translationDumpResult, comp);
        }

        public override bool Equals(object obj)
        {
            if (!(obj is TranslationDumpResult translationDumpResult))
            {
                return false;
            }

            return Equals(translationDumpResult);
        }

        public bool Equals(TranslationDumpResult obj)
        {
            if (obj is null)
            {
                return false;
            }

            // Same delegation as the comparer overload, through the F# generic equality intrinsic
            // that takes no comparer argument.
            return HashCompare.GenericEqualityERIntrinsic(streams, obj.streams);
        }
    }

    /// <summary>
    /// Second stage of a curried comparison. It holds the left pair (Language2 is its language,
    /// Count its count) and compares a right pair against it. Comparing the right count to the left
    /// count makes higher counts sort first. On a tie, the left language is compared ordinally to
    /// the right, so ids sort ascending.
    /// </summary>
    [Serializable]
    private sealed class LanguageTallyComparer : FSharpFunc<Tuple<string, int>, int>
    {
        public string Language2;

        public int Count;

        [DebuggerNonUserCode]
        internal LanguageTallyComparer(string language2, int count)
        {
            this.Language2 = language2;
            this.Count = count;
        }

        public override int Invoke(Tuple<string, int> tupledArg)
        {
            var e = tupledArg.Item2;
            var c = tupledArg.Item1;
            // Example: left ("en", 5) and right ("fr", 3). 3.CompareTo(5) is negative, so en sorts
            // before fr.
            var num = e.CompareTo(Count);
            if (num != 0)
            {
                return num;
            }

            // Tie example: left ("de", 5) and right ("en", 5). The counts match and
            // CompareOrdinal("de", "en") is negative, so de comes first.
            return string.CompareOrdinal(Language2, c);
        }
    }

    /// <summary>
    /// Curried comparison given to Seq.sortWith. The first call takes the left pair and returns a
    /// LanguageTallyComparer that takes the right pair. The shared Instance holds no state.
    /// </summary>
    [Serializable]
    private sealed class LanguageTallyComparerFactory : FSharpFunc<Tuple<string, int>, FSharpFunc<Tuple<string, int>, int>>
    {
        [DebuggerNonUserCode]
        internal LanguageTallyComparerFactory()
        {
        }

        public override FSharpFunc<Tuple<string, int>, int> Invoke(Tuple<string, int> tupledArg)
        {
            var c = tupledArg.Item2;
            var language = tupledArg.Item1;
            return new LanguageTallyComparer(language, c);
        }

        internal static readonly LanguageTallyComparerFactory Instance = new LanguageTallyComparerFactory();
    }

    /// <summary>
    /// Predicate for the summary's objectsWithSites count. The ObjectReference half of each pair is
    /// ignored.
    /// </summary>
    [Serializable]
    private sealed class NonEmptyTallyFilter : FSharpFunc<Tuple<ObjectReference, TranslationOracle.LangTally>, bool>
    {
        [DebuggerNonUserCode]
        internal NonEmptyTallyFilter()
        {
        }

        public override bool Invoke(Tuple<ObjectReference, TranslationOracle.LangTally> tupledArg)
        {
            var tally = tupledArg.Item2;
            // Strictly positive, so a tally with Total 0 is not counted.
            return tally.Total > 0;
        }

        internal static readonly NonEmptyTallyFilter Instance = new NonEmptyTallyFilter();
    }

    /// <summary>
    /// Maps one (language, sites) pair to a coverage row plus its key array. baseSites is captured
    /// once per stream, so every row repeats the same denominator.
    /// </summary>
    [Serializable]
    private sealed class LanguageCoverageMapper : FSharpFunc<Tuple<string, int>, Tuple<LanguageCoverageRecord, string[]>>
    {
        public int baseSites;

        [DebuggerNonUserCode]
        internal LanguageCoverageMapper(int baseSites)
        {
            this.baseSites = baseSites;
        }

        public override Tuple<LanguageCoverageRecord, string[]> Invoke(Tuple<string, int> tupledArg)
        {
            var l = tupledArg.Item1;
            var sites = tupledArg.Item2;
            // Integer basis points, truncated by integer division. Example: sites 3 and base 5
            // give 30000 / 5 = 6000, that is 60%. The base language itself gives exactly 10000,
            // and no other language has more sites than the base. A zero base, as from an empty
            // rollup, gives 0 instead of dividing by zero.
            var cov = baseSites == 0 ? 0 : sites * 10000 / baseSites;

            // The key array holds just the language id, matching the stream's single "language"
            // key field.
            return new Tuple<LanguageCoverageRecord, string[]>(new LanguageCoverageRecord(l, sites, baseSites, cov), new string[] { l });
        }
    }

    /// <summary>
    /// Builds one objectTallies row per object, or None to drop it. ctx is kept for the name lookup
    /// in the index.
    /// </summary>
    [Serializable]
    private sealed class ObjectTallyMapper : FSharpFunc<Tuple<ObjectReference, TranslationOracle.LangTally>, FSharpOption<Tuple<ObjectTallyRecord, string[]>>>
    {
        public Producer.WorkspaceContext ctx;

        [DebuggerNonUserCode]
        internal ObjectTallyMapper(Producer.WorkspaceContext ctx)
        {
            this.ctx = ctx;
        }

        public override FSharpOption<Tuple<ObjectTallyRecord, string[]>> Invoke(Tuple<ObjectReference, TranslationOracle.LangTally> tupledArg)
        {
            var oref = tupledArg.Item1;
            var tally = tupledArg.Item2;
            // null is F#'s None, which Seq.choose skips, so an object with no sites produces no
            // row.
            if (tally.Total == 0)
            {
                return null;
            }

            // The key built from the type name and the canonical reference serves as the record's
            // objectKey and as its only key value.
            var key = Identity.composeObjectKey(oref.TypeName, Producer.canonicalRef(oref)).item.item;
            // Lookup yields an F# option whose None is null at runtime. For a missing object the
            // type pattern fails and the name falls back to the empty string.
            var name = ctx.index.Lookup(oref) is FSharpOption<ObjectIndexNode<Unit>> opt1
               ? opt1.Value.Name
               : "";

            // objectType is the reference's TypeName as is, objectId comes from idOpt, and
            // perLanguage is the tally's PerLang map passed through toSortedDict.
            var tallyRecord = new ObjectTallyRecord(key, oref.TypeName, TranslationStreams.idOpt(oref), name, tally.Total, TranslationStreams.toSortedDict(tally.PerLang));
            // The single key value is the same object key, matching the stream's "objectKey" key
            // field.
            return FSharpOption<Tuple<ObjectTallyRecord, string[]>>.Some(new Tuple<ObjectTallyRecord, string[]>(tallyRecord, new string[]
            {
                key
            }));
        }
    }
}
