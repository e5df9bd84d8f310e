/*
 * Builds the provenance part of a canonical dump. dumpAll takes one ProvenanceInputs value and
 * writes three keyed streams through writeStream under the context's dumpRoot: provenance/inputs,
 * provenance/tooling and provenance/workspace. It then writes environment.json, and mirror.json
 * only when a mirror is supplied. The nested record types carry the rows, and each compares, tests
 * equality and hashes field by field, with strings handled ordinally; several of them pass their
 * later fields to static helper chains lower in the module. Input rows are sorted by relPath
 * before writing, and the tooling row carries a schema-version string built through a small
 * curried formatter. The returned ProvenanceDumpResult lists only the three streams, each with its
 * row count and the string writeStream returned.
 */
using Microsoft.FSharp.Collections;
using Microsoft.FSharp.Core;
using System;
using System.Collections;
using System.Collections.Generic;
using System.Diagnostics;
using System.Diagnostics.CodeAnalysis;
using System.IO;
using System.Text;
using System.Text.Json;
using System.Text.Json.Serialization;

namespace Vallavan.Services.Dump.Canonical.Provenance
{
    [CompilationMapping(SourceConstructFlags.Module)]
    public static partial class ProvenanceStreams
    {
        /// <summary>
        /// One row of the provenance/inputs stream, describing a single input file by path, kind,
        /// size, two digest strings and a source string. Ordering checks relPath first and then the
        /// other five fields in declaration order. Equality and hashing cover the same six fields,
        /// so two rows that compare as 0 are also equal and hash alike.
        /// </summary>
        [Serializable]
        [CompilationMapping(SourceConstructFlags.RecordType)]
        public sealed class InputRecord : IEquatable<InputRecord>, IStructuralEquatable, IComparable<InputRecord>, IComparable, IStructuralComparable
        {
            /// <summary>
            /// Sort key and the only key column of the inputs stream. It is compared ordinally by
            /// UTF-16 code unit, so "B" (66) sorts before "a" (97), and "dir/x" and "Dir/x" are
            /// different rows.
            /// </summary>
            internal string relPath;

            /// <summary>
            /// Second ordering key, used only when relPath ties; compared ordinally, so values
            /// differing only in case are unequal.
            /// </summary>
            internal string kind;

            /// <summary>
            /// 64-bit byte count. Ordering uses a sign comparison rather than subtraction, and
            /// hashing folds the high and low 32-bit halves together, so sizes above int.MaxValue
            /// still order and hash correctly.
            /// </summary>
            internal long sizeBytes;

            /// <summary>
            /// This field, logicalSha256 and logicalSource are opaque to this module: they are
            /// stored as given and only take part in equality, ordering and hashing as ordinal
            /// strings, in that order after sizeBytes.
            /// </summary>
            internal string fileSha256;

            internal string logicalSha256;

            internal string logicalSource;

            /// <summary>
            /// Each property below only returns its field. JsonPropertyName fixes the serialized
            /// key and JsonPropertyOrder fixes the key order 0 to 5, so renaming a C# property
            /// leaves any JSON output unchanged.
            /// </summary>
            [JsonPropertyName("relPath")]
            [JsonPropertyOrder(0)]
            [CompilationMapping(SourceConstructFlags.Field, 0)]
            public string RelPath
            {
                [DebuggerNonUserCode]
                get
                {
                    return relPath;
                }
            }

            [JsonPropertyName("kind")]
            [JsonPropertyOrder(1)]
            [CompilationMapping(SourceConstructFlags.Field, 1)]
            public string Kind
            {
                [DebuggerNonUserCode]
                get
                {
                    return kind;
                }
            }

            [JsonPropertyName("sizeBytes")]
            [JsonPropertyOrder(2)]
            [CompilationMapping(SourceConstructFlags.Field, 2)]
            public long SizeBytes
            {
                [DebuggerNonUserCode]
                get
                {
                    return sizeBytes;
                }
            }

            [JsonPropertyName("fileSha256")]
            [JsonPropertyOrder(3)]
            [CompilationMapping(SourceConstructFlags.Field, 3)]
            public string FileSha256
            {
                [DebuggerNonUserCode]
                get
                {
                    return fileSha256;
                }
            }

            [JsonPropertyName("logicalSha256")]
            [JsonPropertyOrder(4)]
            [CompilationMapping(SourceConstructFlags.Field, 4)]
            public string LogicalSha256
            {
                [DebuggerNonUserCode]
                get
                {
                    return logicalSha256;
                }
            }

            [JsonPropertyName("logicalSource")]
            [JsonPropertyOrder(5)]
            [CompilationMapping(SourceConstructFlags.Field, 5)]
            public string LogicalSource
            {
                [DebuggerNonUserCode]
                get
                {
                    return logicalSource;
                }
            }

            /// <summary>
            /// DynamicDependency keeps every field and property of this type when the application
            /// is trimmed, so reflection-based serialization still finds them. The constructor
            /// checks nothing: null strings are stored, string.Equals treats two nulls as equal,
            /// and string.CompareOrdinal puts null before any string.
            /// </summary>
            [DynamicDependency(DynamicallyAccessedMemberTypes.PublicFields | DynamicallyAccessedMemberTypes.NonPublicFields | DynamicallyAccessedMemberTypes.PublicProperties | DynamicallyAccessedMemberTypes.NonPublicProperties, typeof(InputRecord))]
            public InputRecord(string relPath, string kind, long sizeBytes, string fileSha256, string logicalSha256, string logicalSource)
            {
                this.relPath = relPath;
                this.kind = kind;
                this.sizeBytes = sizeBytes;
                this.fileSha256 = fileSha256;
                this.logicalSha256 = logicalSha256;
                this.logicalSource = logicalSource;
            }

            /// <summary>
            /// Renders the record with the %+A structured printer, which shows each field name next
            /// to its value; the dump writing in dumpAll does not call this.
            /// </summary>
            public override string ToString()
            {
                return ExtraTopLevelOperators.PrintFormatToString(new PrintfFormat<FSharpFunc<InputRecord, string>, Unit, string, string, InputRecord>("%+A")).Invoke(this);
            }

            /// <summary>
            /// Orders by relPath and returns the raw ordinal difference when it is nonzero, so
            /// callers must test only the sign, not look for -1 or 1. On a tie it continues in
            /// CompareInputRecordRest. A null argument sorts first, so any record compared with
            /// null gives 1.
            /// </summary>
            public int CompareTo(InputRecord obj)
            {
                if (this == null)
                {
                    if (obj == null)
                    {
                        return 0;
                    }

                    return -1;
                }

                if (obj != null)
                {
                    int num = string.CompareOrdinal(relPath, obj.relPath);
                    if (num < 0)
                    {
                        return num;
                    }

                    if (num > 0)
                    {
                        return num;
                    }

                    return CompareInputRecordRest(this, obj, null);
                }

                return 1;
            }

            /// <summary>
            /// Casts without a type test, so an argument of another type throws
            /// InvalidCastException, while null casts cleanly and gives 1.
            /// </summary>
            public int CompareTo(object obj)
            {
                return CompareTo((InputRecord)obj);
            }

            /// <summary>
            /// IStructuralComparable entry point. The comparer is never consulted because every
            /// field is a string or a number. A relPath tie goes to CompareInputRecordFields, which
            /// checks the same fields in the same order as CompareInputRecordRest, so this overload
            /// and CompareTo(InputRecord) always agree.
            /// </summary>
            public int CompareTo(object obj, IComparer comp)
            {
                InputRecord inputRecord2 = (InputRecord)obj;
                if (this == null)
                {
                    if ((InputRecord)obj == null)
                    {
                        return 0;
                    }

                    return -1;
                }

                if ((InputRecord)obj != null)
                {
                    int num = string.CompareOrdinal(relPath, inputRecord2.relPath);
                    if (num < 0)
                    {
                        return num;
                    }

                    if (num > 0)
                    {
                        return num;
                    }

                    return CompareInputRecordFields(this, inputRecord2, null);
                }

                return 1;
            }

            /// <summary>
            /// Delegates to HashInputRecord and ignores the comparer, which keeps the structural
            /// hash identical to GetHashCode().
            /// </summary>
            public int GetHashCode(IEqualityComparer comp)
            {
                if (this != null)
                {
                    return HashInputRecord(this, null);
                }

                return 0;
            }

            /// <summary>
            /// Passes F#'s generic equality comparer to the structural overload, so hash-based
            /// collections see the same value from either entry point. This agrees with Equals,
            /// which checks the same six fields.
            /// </summary>
            public sealed override int GetHashCode()
            {
                return GetHashCode(LanguagePrimitives.GenericEqualityComparer);
            }

            /// <summary>
            /// Stops at the first field that differs, in declaration order, with strings compared
            /// ordinally. A null argument is unequal to any record, and the comparer is not used.
            /// </summary>
            public bool Equals(InputRecord obj, IEqualityComparer comp)
            {
                if (this != null)
                {
                    if (obj != null)
                    {
                        if (string.Equals(relPath, obj.relPath))
                        {
                            if (string.Equals(kind, obj.kind))
                            {
                                if (sizeBytes == obj.sizeBytes)
                                {
                                    if (string.Equals(fileSha256, obj.fileSha256))
                                    {
                                        if (string.Equals(logicalSha256, obj.logicalSha256))
                                        {
                                            return string.Equals(logicalSource, obj.logicalSource);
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

                    return false;
                }

                return obj == null;
            }

            /// <summary>
            /// Uses an as-cast, so an argument of another type, or null, returns false instead of
            /// throwing; CompareTo(object) throws in the same case.
            /// </summary>
            public bool Equals(object obj, IEqualityComparer comp)
            {
                InputRecord inputRecord = this;
                if ((object)(obj as InputRecord) != null)
                {
                    return inputRecord.Equals((InputRecord)obj, comp);
                }

                return false;
            }

            /// <summary>
            /// Same six-field chain as the comparer overload. This is the method Dictionary,
            /// HashSet and EqualityComparer&lt;InputRecord&gt;.Default call, through IEquatable.
            /// </summary>
            public bool Equals(InputRecord obj)
            {
                if (this != null)
                {
                    if (obj != null)
                    {
                        if (string.Equals(relPath, obj.relPath))
                        {
                            if (string.Equals(kind, obj.kind))
                            {
                                if (sizeBytes == obj.sizeBytes)
                                {
                                    if (string.Equals(fileSha256, obj.fileSha256))
                                    {
                                        if (string.Equals(logicalSha256, obj.logicalSha256))
                                        {
                                            return string.Equals(logicalSource, obj.logicalSource);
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

                    return false;
                }

                return obj == null;
            }

            /// <summary>
            /// Object-typed entry point; anything that is not an InputRecord returns false before
            /// any field is read.
            /// </summary>
            public sealed override bool Equals(object obj)
            {
                if ((object)(obj as InputRecord) != null)
                {
                    return Equals((InputRecord)obj);
                }

                return false;
            }
        }

        /// <summary>
        /// Single row of the provenance/tooling stream: the two prism strings, the dump scope text
        /// and the schema-version string that dumpAll assembles. All four fields are strings, so
        /// ordering, equality and hashing are written out here with no helper methods.
        /// </summary>
        [Serializable]
        [CompilationMapping(SourceConstructFlags.RecordType)]
        public sealed class ToolingRecord : IEquatable<ToolingRecord>, IStructuralEquatable, IComparable<ToolingRecord>, IComparable, IStructuralComparable
        {
            /// <summary>
            /// Copied unchanged from ProvenanceInputs.prismVersion and used as the first ordering
            /// key of the row.
            /// </summary>
            internal string prismVersion;

            internal string prismCommit;

            /// <summary>
            /// Filled from ProvenanceInputs.dumpScopeText; the JSON key is "dumpScope", not the
            /// input field's name.
            /// </summary>
            internal string dumpScope;

            /// <summary>
            /// dumpAll fills this from the "manifest=%d;provenance=%d" format with 1 and 1, so it
            /// holds "manifest=1;provenance=1". It is compared and hashed as a plain string, so a
            /// reader must parse the text to get the numbers back.
            /// </summary>
            internal string schemaVersions;

            /// <summary>
            /// JsonPropertyOrder gives the key order prismVersion, prismCommit, dumpScope,
            /// schemaVersions whatever order the properties are declared in.
            /// </summary>
            [JsonPropertyName("prismVersion")]
            [JsonPropertyOrder(0)]
            [CompilationMapping(SourceConstructFlags.Field, 0)]
            public string PrismVersion
            {
                [DebuggerNonUserCode]
                get
                {
                    return prismVersion;
                }
            }

            [JsonPropertyName("prismCommit")]
            [JsonPropertyOrder(1)]
            [CompilationMapping(SourceConstructFlags.Field, 1)]
            public string PrismCommit
            {
                [DebuggerNonUserCode]
                get
                {
                    return prismCommit;
                }
            }

            [JsonPropertyName("dumpScope")]
            [JsonPropertyOrder(2)]
            [CompilationMapping(SourceConstructFlags.Field, 2)]
            public string DumpScope
            {
                [DebuggerNonUserCode]
                get
                {
                    return dumpScope;
                }
            }

            [JsonPropertyName("schemaVersions")]
            [JsonPropertyOrder(3)]
            [CompilationMapping(SourceConstructFlags.Field, 3)]
            public string SchemaVersions
            {
                [DebuggerNonUserCode]
                get
                {
                    return schemaVersions;
                }
            }

            /// <summary>
            /// Stores the four strings as given; null is allowed, and it sorts before any string
            /// when rows are ordered.
            /// </summary>
            [DynamicDependency(DynamicallyAccessedMemberTypes.PublicFields | DynamicallyAccessedMemberTypes.NonPublicFields | DynamicallyAccessedMemberTypes.PublicProperties | DynamicallyAccessedMemberTypes.NonPublicProperties, typeof(ToolingRecord))]
            public ToolingRecord(string prismVersion, string prismCommit, string dumpScope, string schemaVersions)
            {
                this.prismVersion = prismVersion;
                this.prismCommit = prismCommit;
                this.dumpScope = dumpScope;
                this.schemaVersions = schemaVersions;
            }

            /// <summary>
            /// Structured %+A text for inspection, listing all four named fields.
            /// </summary>
            public override string ToString()
            {
                return ExtraTopLevelOperators.PrintFormatToString(new PrintfFormat<FSharpFunc<ToolingRecord, string>, Unit, string, string, ToolingRecord>("%+A")).Invoke(this);
            }

            /// <summary>
            /// Lexicographic over the four strings with ordinal comparison. For example, rows equal
            /// in version but with commits "a1" and "b2" order by the commit and never reach
            /// dumpScope. Nonzero results are raw ordinal differences.
            /// </summary>
            public int CompareTo(ToolingRecord obj)
            {
                if (this == null)
                {
                    if (obj == null)
                    {
                        return 0;
                    }

                    return -1;
                }

                if (obj != null)
                {
                    int num = string.CompareOrdinal(prismVersion, obj.prismVersion);
                    if (num < 0)
                    {
                        return num;
                    }

                    if (num > 0)
                    {
                        return num;
                    }

                    int num2 = string.CompareOrdinal(prismCommit, obj.prismCommit);
                    if (num2 < 0)
                    {
                        return num2;
                    }

                    if (num2 > 0)
                    {
                        return num2;
                    }

                    int num3 = string.CompareOrdinal(dumpScope, obj.dumpScope);
                    if (num3 < 0)
                    {
                        return num3;
                    }

                    if (num3 > 0)
                    {
                        return num3;
                    }

                    return string.CompareOrdinal(schemaVersions, obj.schemaVersions);
                }

                return 1;
            }

            /// <summary>
            /// Unchecked cast: a non-ToolingRecord argument throws InvalidCastException instead of
            /// returning a comparison.
            /// </summary>
            public int CompareTo(object obj)
            {
                return CompareTo((ToolingRecord)obj);
            }

            /// <summary>
            /// Structural comparison repeats the four-step string chain inline; the comparer
            /// argument is never used because no field is a nested structure.
            /// </summary>
            public int CompareTo(object obj, IComparer comp)
            {
                ToolingRecord toolingRecord2 = (ToolingRecord)obj;
                if (this == null)
                {
                    if ((ToolingRecord)obj == null)
                    {
                        return 0;
                    }

                    return -1;
                }

                if ((ToolingRecord)obj != null)
                {
                    int num = string.CompareOrdinal(prismVersion, toolingRecord2.prismVersion);
                    if (num < 0)
                    {
                        return num;
                    }

                    if (num > 0)
                    {
                        return num;
                    }

                    int num2 = string.CompareOrdinal(prismCommit, toolingRecord2.prismCommit);
                    if (num2 < 0)
                    {
                        return num2;
                    }

                    if (num2 > 0)
                    {
                        return num2;
                    }

                    int num3 = string.CompareOrdinal(dumpScope, toolingRecord2.dumpScope);
                    if (num3 < 0)
                    {
                        return num3;
                    }

                    if (num3 > 0)
                    {
                        return num3;
                    }

                    return string.CompareOrdinal(schemaVersions, toolingRecord2.schemaVersions);
                }

                return 1;
            }

            /// <summary>
            /// Folds the fields in reverse declaration order, starting from 0. Each step adds
            /// -1640531527, the field's string hash (0 for null) and the running value shifted left
            /// 6 plus shifted right 2. The first step therefore leaves -1640531527 plus the
            /// schemaVersions hash. string.GetHashCode is randomized per process on .NET Core, so
            /// the result differs between runs and must never be stored in the dump.
            /// </summary>
            public int GetHashCode(IEqualityComparer comp)
            {
                if (this != null)
                {
                    int num = 0;
                    int num2 = -1640531527 + (schemaVersions?.GetHashCode() ?? 0);
                    num = num2 + ((num << 6) + (num >> 2));
                    int num3 = -1640531527 + (dumpScope?.GetHashCode() ?? 0);
                    num = num3 + ((num << 6) + (num >> 2));
                    int num4 = -1640531527 + (prismCommit?.GetHashCode() ?? 0);
                    num = num4 + ((num << 6) + (num >> 2));
                    int num5 = -1640531527 + (prismVersion?.GetHashCode() ?? 0);
                    return num5 + ((num << 6) + (num >> 2));
                }

                return 0;
            }

            public sealed override int GetHashCode()
            {
                return GetHashCode(LanguagePrimitives.GenericEqualityComparer);
            }

            /// <summary>
            /// Four ordinal string equality checks in declaration order; the comparer is accepted
            /// only to satisfy IStructuralEquatable.
            /// </summary>
            public bool Equals(ToolingRecord obj, IEqualityComparer comp)
            {
                if (this != null)
                {
                    if (obj != null)
                    {
                        if (string.Equals(prismVersion, obj.prismVersion))
                        {
                            if (string.Equals(prismCommit, obj.prismCommit))
                            {
                                if (string.Equals(dumpScope, obj.dumpScope))
                                {
                                    return string.Equals(schemaVersions, obj.schemaVersions);
                                }

                                return false;
                            }

                            return false;
                        }

                        return false;
                    }

                    return false;
                }

                return obj == null;
            }

            /// <summary>
            /// A null argument or one of another type returns false through the as-cast, without
            /// reaching the field checks.
            /// </summary>
            public bool Equals(object obj, IEqualityComparer comp)
            {
                ToolingRecord toolingRecord = this;
                if ((object)(obj as ToolingRecord) != null)
                {
                    return toolingRecord.Equals((ToolingRecord)obj, comp);
                }

                return false;
            }

            /// <summary>
            /// IEquatable path used by generic collections; it checks the same four fields as the
            /// comparer overload, so both report the same result.
            /// </summary>
            public bool Equals(ToolingRecord obj)
            {
                if (this != null)
                {
                    if (obj != null)
                    {
                        if (string.Equals(prismVersion, obj.prismVersion))
                        {
                            if (string.Equals(prismCommit, obj.prismCommit))
                            {
                                if (string.Equals(dumpScope, obj.dumpScope))
                                {
                                    return string.Equals(schemaVersions, obj.schemaVersions);
                                }

                                return false;
                            }

                            return false;
                        }

                        return false;
                    }

                    return false;
                }

                return obj == null;
            }

            public sealed override bool Equals(object obj)
            {
                if ((object)(obj as ToolingRecord) != null)
                {
                    return Equals((ToolingRecord)obj);
                }

                return false;
            }
        }

        /// <summary>
        /// Runtime and OS strings that dumpAll writes to provenance/environment.json as one compact
        /// JSON object. It is not a keyed stream and does not appear in ProvenanceDumpResult.
        /// </summary>
        [Serializable]
        [CompilationMapping(SourceConstructFlags.RecordType)]
        public sealed class EnvironmentRecord : IEquatable<EnvironmentRecord>, IStructuralEquatable, IComparable<EnvironmentRecord>, IComparable, IStructuralComparable
        {
            /// <summary>
            /// Serialized under the key "runtime" and placed first in the JSON object by
            /// JsonPropertyOrder 0.
            /// </summary>
            internal string runtime;

            internal string os;

            [JsonPropertyName("runtime")]
            [JsonPropertyOrder(0)]
            [CompilationMapping(SourceConstructFlags.Field, 0)]
            public string Runtime
            {
                [DebuggerNonUserCode]
                get
                {
                    return runtime;
                }
            }

            [JsonPropertyName("os")]
            [JsonPropertyOrder(1)]
            [CompilationMapping(SourceConstructFlags.Field, 1)]
            public string Os
            {
                [DebuggerNonUserCode]
                get
                {
                    return os;
                }
            }

            /// <summary>
            /// Both strings are stored as given; a null value is written as JSON null by the
            /// serializer, for example {"runtime":null,"os":"O"}.
            /// </summary>
            [DynamicDependency(DynamicallyAccessedMemberTypes.PublicFields | DynamicallyAccessedMemberTypes.NonPublicFields | DynamicallyAccessedMemberTypes.PublicProperties | DynamicallyAccessedMemberTypes.NonPublicProperties, typeof(EnvironmentRecord))]
            public EnvironmentRecord(string runtime, string os)
            {
                this.runtime = runtime;
                this.os = os;
            }

            /// <summary>
            /// Structured %+A text showing both fields with their names.
            /// </summary>
            public override string ToString()
            {
                return ExtraTopLevelOperators.PrintFormatToString(new PrintfFormat<FSharpFunc<EnvironmentRecord, string>, Unit, string, string, EnvironmentRecord>("%+A")).Invoke(this);
            }

            /// <summary>
            /// Orders by runtime and then by os, both ordinally; os is reached only when runtime
            /// ties.
            /// </summary>
            public int CompareTo(EnvironmentRecord obj)
            {
                if (this == null)
                {
                    if (obj == null)
                    {
                        return 0;
                    }

                    return -1;
                }

                if (obj != null)
                {
                    int num = string.CompareOrdinal(runtime, obj.runtime);
                    if (num < 0)
                    {
                        return num;
                    }

                    if (num > 0)
                    {
                        return num;
                    }

                    return string.CompareOrdinal(os, obj.os);
                }

                return 1;
            }

            /// <summary>
            /// Unchecked cast; passing another type throws InvalidCastException.
            /// </summary>
            public int CompareTo(object obj)
            {
                return CompareTo((EnvironmentRecord)obj);
            }

            /// <summary>
            /// Same two-field order as CompareTo(EnvironmentRecord); the comparer is not passed on.
            /// </summary>
            public int CompareTo(object obj, IComparer comp)
            {
                EnvironmentRecord environmentRecord2 = (EnvironmentRecord)obj;
                if (this == null)
                {
                    if ((EnvironmentRecord)obj == null)
                    {
                        return 0;
                    }

                    return -1;
                }

                if ((EnvironmentRecord)obj != null)
                {
                    int num = string.CompareOrdinal(runtime, environmentRecord2.runtime);
                    if (num < 0)
                    {
                        return num;
                    }

                    if (num > 0)
                    {
                        return num;
                    }

                    return string.CompareOrdinal(os, environmentRecord2.os);
                }

                return 1;
            }

            /// <summary>
            /// Two-step fold in reverse order: os first, then runtime. Because of the shifts,
            /// swapping the two values between fields normally changes the hash.
            /// </summary>
            public int GetHashCode(IEqualityComparer comp)
            {
                if (this != null)
                {
                    int num = 0;
                    int num2 = -1640531527 + (os?.GetHashCode() ?? 0);
                    num = num2 + ((num << 6) + (num >> 2));
                    int num3 = -1640531527 + (runtime?.GetHashCode() ?? 0);
                    return num3 + ((num << 6) + (num >> 2));
                }

                return 0;
            }

            public sealed override int GetHashCode()
            {
                return GetHashCode(LanguagePrimitives.GenericEqualityComparer);
            }

            /// <summary>
            /// Runtime, then os, each with ordinal string equality.
            /// </summary>
            public bool Equals(EnvironmentRecord obj, IEqualityComparer comp)
            {
                if (this != null)
                {
                    if (obj != null)
                    {
                        if (string.Equals(runtime, obj.runtime))
                        {
                            return string.Equals(os, obj.os);
                        }

                        return false;
                    }

                    return false;
                }

                return obj == null;
            }

            /// <summary>
            /// A null argument or one of another type gives false through the as-cast.
            /// </summary>
            public bool Equals(object obj, IEqualityComparer comp)
            {
                EnvironmentRecord environmentRecord = this;
                if ((object)(obj as EnvironmentRecord) != null)
                {
                    return environmentRecord.Equals((EnvironmentRecord)obj, comp);
                }

                return false;
            }

            /// <summary>
            /// IEquatable form with the same two checks as the comparer overload.
            /// </summary>
            public bool Equals(EnvironmentRecord obj)
            {
                if (this != null)
                {
                    if (obj != null)
                    {
                        if (string.Equals(runtime, obj.runtime))
                        {
                            return string.Equals(os, obj.os);
                        }

                        return false;
                    }

                    return false;
                }

                return obj == null;
            }

            public sealed override bool Equals(object obj)
            {
                if ((object)(obj as EnvironmentRecord) != null)
                {
                    return Equals((EnvironmentRecord)obj);
                }

                return false;
            }
        }

        /// <summary>
        /// Sixteen-field description of an optional mirror, serialized whole to
        /// provenance/mirror.json when ProvenanceInputs.mirror is Some. Its ordering, equality and
        /// hashing are split across static helper chains in the enclosing module, each taking over
        /// where the previous field check stopped. A new field must be added to every chain and to
        /// HashMirrorDescriptor, or ordering, equality and hashing will disagree.
        /// </summary>
        [Serializable]
        [CompilationMapping(SourceConstructFlags.RecordType)]
        public sealed class MirrorDescriptor : IEquatable<MirrorDescriptor>, IStructuralEquatable, IComparable<MirrorDescriptor>, IComparable, IStructuralComparable
        {
            /// <summary>
            /// First ordering key, compared ordinally as text, so any canonical letter-case form
            /// must be applied before the value reaches this record.
            /// </summary>
            internal string guid;

            internal string name;

            internal string displayName;

            internal string dbServer;

            internal string dbName;

            internal string navServerName;

            internal string navServerInstance;

            /// <summary>
            /// Numeric field ordered by sign, not as text, so port 80 sorts before 443 even though
            /// the string "443" would sort first.
            /// </summary>
            internal int navServerManagementPort;

            internal string navAdapter;

            internal string encodingName;

            /// <summary>
            /// Ordered as 0 or 1, so false sorts before true. The hash adds it as 0 or 1, and JSON
            /// writes it as a boolean.
            /// </summary>
            internal bool synchronizationEnabled;

            /// <summary>
            /// Plain string kept as given; equality and ordering treat it as opaque text with no
            /// parsing of its contents.
            /// </summary>
            internal string objectRanges;

            internal int versionExclusionsCount;

            internal int mirroredObjectCount;

            internal string statusKind;

            /// <summary>
            /// Held as a string and ordered ordinally, so its order matches time order only when
            /// every value uses one fixed-width format.
            /// </summary>
            internal string statusTimestamp;

            /// <summary>
            /// Sixteen read-only properties follow, with JsonPropertyOrder 0 to 15 matching
            /// declaration order; mirror.json lists its keys in exactly this sequence.
            /// </summary>
            [JsonPropertyName("guid")]
            [JsonPropertyOrder(0)]
            [CompilationMapping(SourceConstructFlags.Field, 0)]
            public string Guid
            {
                [DebuggerNonUserCode]
                get
                {
                    return guid;
                }
            }

            [JsonPropertyName("name")]
            [JsonPropertyOrder(1)]
            [CompilationMapping(SourceConstructFlags.Field, 1)]
            public string Name
            {
                [DebuggerNonUserCode]
                get
                {
                    return name;
                }
            }

            [JsonPropertyName("displayName")]
            [JsonPropertyOrder(2)]
            [CompilationMapping(SourceConstructFlags.Field, 2)]
            public string DisplayName
            {
                [DebuggerNonUserCode]
                get
                {
                    return displayName;
                }
            }

            [JsonPropertyName("dbServer")]
            [JsonPropertyOrder(3)]
            [CompilationMapping(SourceConstructFlags.Field, 3)]
            public string DbServer
            {
                [DebuggerNonUserCode]
                get
                {
                    return dbServer;
                }
            }

            [JsonPropertyName("dbName")]
            [JsonPropertyOrder(4)]
            [CompilationMapping(SourceConstructFlags.Field, 4)]
            public string DbName
            {
                [DebuggerNonUserCode]
                get
                {
                    return dbName;
                }
            }

            [JsonPropertyName("navServerName")]
            [JsonPropertyOrder(5)]
            [CompilationMapping(SourceConstructFlags.Field, 5)]
            public string NavServerName
            {
                [DebuggerNonUserCode]
                get
                {
                    return navServerName;
                }
            }

            [JsonPropertyName("navServerInstance")]
            [JsonPropertyOrder(6)]
            [CompilationMapping(SourceConstructFlags.Field, 6)]
            public string NavServerInstance
            {
                [DebuggerNonUserCode]
                get
                {
                    return navServerInstance;
                }
            }

            [JsonPropertyName("navServerManagementPort")]
            [JsonPropertyOrder(7)]
            [CompilationMapping(SourceConstructFlags.Field, 7)]
            public int NavServerManagementPort
            {
                [DebuggerNonUserCode]
                get
                {
                    return navServerManagementPort;
                }
            }

            [JsonPropertyName("navAdapter")]
            [JsonPropertyOrder(8)]
            [CompilationMapping(SourceConstructFlags.Field, 8)]
            public string NavAdapter
            {
                [DebuggerNonUserCode]
                get
                {
                    return navAdapter;
                }
            }

            [JsonPropertyName("encodingName")]
            [JsonPropertyOrder(9)]
            [CompilationMapping(SourceConstructFlags.Field, 9)]
            public string EncodingName
            {
                [DebuggerNonUserCode]
                get
                {
                    return encodingName;
                }
            }

            [JsonPropertyName("synchronizationEnabled")]
            [JsonPropertyOrder(10)]
            [CompilationMapping(SourceConstructFlags.Field, 10)]
            public bool SynchronizationEnabled
            {
                [DebuggerNonUserCode]
                get
                {
                    return synchronizationEnabled;
                }
            }

            [JsonPropertyName("objectRanges")]
            [JsonPropertyOrder(11)]
            [CompilationMapping(SourceConstructFlags.Field, 11)]
            public string ObjectRanges
            {
                [DebuggerNonUserCode]
                get
                {
                    return objectRanges;
                }
            }

            [JsonPropertyName("versionExclusionsCount")]
            [JsonPropertyOrder(12)]
            [CompilationMapping(SourceConstructFlags.Field, 12)]
            public int VersionExclusionsCount
            {
                [DebuggerNonUserCode]
                get
                {
                    return versionExclusionsCount;
                }
            }

            [JsonPropertyName("mirroredObjectCount")]
            [JsonPropertyOrder(13)]
            [CompilationMapping(SourceConstructFlags.Field, 13)]
            public int MirroredObjectCount
            {
                [DebuggerNonUserCode]
                get
                {
                    return mirroredObjectCount;
                }
            }

            [JsonPropertyName("statusKind")]
            [JsonPropertyOrder(14)]
            [CompilationMapping(SourceConstructFlags.Field, 14)]
            public string StatusKind
            {
                [DebuggerNonUserCode]
                get
                {
                    return statusKind;
                }
            }

            [JsonPropertyName("statusTimestamp")]
            [JsonPropertyOrder(15)]
            [CompilationMapping(SourceConstructFlags.Field, 15)]
            public string StatusTimestamp
            {
                [DebuggerNonUserCode]
                get
                {
                    return statusTimestamp;
                }
            }

            /// <summary>
            /// Stores all sixteen arguments as given without checks; ports and counts may be zero
            /// or negative.
            /// </summary>
            [DynamicDependency(DynamicallyAccessedMemberTypes.PublicFields | DynamicallyAccessedMemberTypes.NonPublicFields | DynamicallyAccessedMemberTypes.PublicProperties | DynamicallyAccessedMemberTypes.NonPublicProperties, typeof(MirrorDescriptor))]
            public MirrorDescriptor(string guid, string name, string displayName, string dbServer, string dbName, string navServerName, string navServerInstance, int navServerManagementPort, string navAdapter, string encodingName, bool synchronizationEnabled, string objectRanges, int versionExclusionsCount, int mirroredObjectCount, string statusKind, string statusTimestamp)
            {
                this.guid = guid;
                this.name = name;
                this.displayName = displayName;
                this.dbServer = dbServer;
                this.dbName = dbName;
                this.navServerName = navServerName;
                this.navServerInstance = navServerInstance;
                this.navServerManagementPort = navServerManagementPort;
                this.navAdapter = navAdapter;
                this.encodingName = encodingName;
                this.synchronizationEnabled = synchronizationEnabled;
                this.objectRanges = objectRanges;
                this.versionExclusionsCount = versionExclusionsCount;
                this.mirroredObjectCount = mirroredObjectCount;
                this.statusKind = statusKind;
                this.statusTimestamp = statusTimestamp;
            }

            /// <summary>
            /// Structured %+A text listing all sixteen named fields.
            /// </summary>
            public override string ToString()
            {
                return ExtraTopLevelOperators.PrintFormatToString(new PrintfFormat<FSharpFunc<MirrorDescriptor, string>, Unit, string, string, MirrorDescriptor>("%+A")).Invoke(this);
            }

            /// <summary>
            /// Compares guid, name and displayName inline. A negative displayName result returns at
            /// once; zero or positive is passed as n to CompareMirrorServerFields. That method
            /// returns a positive n unchanged and otherwise continues with the database and server
            /// fields. A null argument sorts first.
            /// </summary>
            public int CompareTo(MirrorDescriptor obj)
            {
                if (this == null)
                {
                    if (obj == null)
                    {
                        return 0;
                    }

                    return -1;
                }

                if (obj != null)
                {
                    int num = string.CompareOrdinal(guid, obj.guid);
                    if (num < 0)
                    {
                        return num;
                    }

                    if (num > 0)
                    {
                        return num;
                    }

                    int num2 = string.CompareOrdinal(name, obj.name);
                    if (num2 < 0)
                    {
                        return num2;
                    }

                    if (num2 > 0)
                    {
                        return num2;
                    }

                    int num3 = string.CompareOrdinal(displayName, obj.displayName);
                    if (num3 < 0)
                    {
                        return num3;
                    }

                    return CompareMirrorServerFields(this, obj, num3, null);
                }

                return 1;
            }

            /// <summary>
            /// Unchecked cast; an argument of another type throws InvalidCastException.
            /// </summary>
            public int CompareTo(object obj)
            {
                return CompareTo((MirrorDescriptor)obj);
            }

            /// <summary>
            /// Same sixteen-field order as CompareTo(MirrorDescriptor), but through the chain
            /// CompareMirrorFromDbFields, CompareMirrorAdapterFlags, CompareMirrorObjectAndStatus.
            /// The comparer argument is not passed along.
            /// </summary>
            public int CompareTo(object obj, IComparer comp)
            {
                MirrorDescriptor mirrorDescriptor2 = (MirrorDescriptor)obj;
                if (this == null)
                {
                    if ((MirrorDescriptor)obj == null)
                    {
                        return 0;
                    }

                    return -1;
                }

                if ((MirrorDescriptor)obj != null)
                {
                    int num = string.CompareOrdinal(guid, mirrorDescriptor2.guid);
                    if (num < 0)
                    {
                        return num;
                    }

                    if (num > 0)
                    {
                        return num;
                    }

                    int num2 = string.CompareOrdinal(name, mirrorDescriptor2.name);
                    if (num2 < 0)
                    {
                        return num2;
                    }

                    if (num2 > 0)
                    {
                        return num2;
                    }

                    int num3 = string.CompareOrdinal(displayName, mirrorDescriptor2.displayName);
                    if (num3 < 0)
                    {
                        return num3;
                    }

                    return CompareMirrorFromDbFields(this, mirrorDescriptor2, num3, null);
                }

                return 1;
            }

            /// <summary>
            /// Delegates to HashMirrorDescriptor and ignores the comparer, matching GetHashCode().
            /// </summary>
            public int GetHashCode(IEqualityComparer comp)
            {
                if (this != null)
                {
                    return HashMirrorDescriptor(this, null);
                }

                return 0;
            }

            public sealed override int GetHashCode()
            {
                return GetHashCode(LanguagePrimitives.GenericEqualityComparer);
            }

            /// <summary>
            /// Checks the first seven fields, guid through navServerInstance, and leaves
            /// navServerManagementPort through statusTimestamp to MirrorEqualsTail.
            /// </summary>
            public bool Equals(MirrorDescriptor obj, IEqualityComparer comp)
            {
                if (this != null)
                {
                    if (obj != null)
                    {
                        if (string.Equals(guid, obj.guid))
                        {
                            if (string.Equals(name, obj.name))
                            {
                                if (string.Equals(displayName, obj.displayName))
                                {
                                    if (string.Equals(dbServer, obj.dbServer))
                                    {
                                        if (string.Equals(dbName, obj.dbName))
                                        {
                                            if (string.Equals(navServerName, obj.navServerName))
                                            {
                                                if (string.Equals(navServerInstance, obj.navServerInstance))
                                                {
                                                    return MirrorEqualsTail(this, obj, null);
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

                            return false;
                        }

                        return false;
                    }

                    return false;
                }

                return obj == null;
            }

            /// <summary>
            /// A null argument or one of another type returns false through the as-cast.
            /// </summary>
            public bool Equals(object obj, IEqualityComparer comp)
            {
                MirrorDescriptor mirrorDescriptor = this;
                if ((object)(obj as MirrorDescriptor) != null)
                {
                    return mirrorDescriptor.Equals((MirrorDescriptor)obj, comp);
                }

                return false;
            }

            /// <summary>
            /// Splits one field earlier than the comparer overload: six fields here, then
            /// MirrorEqualsFromNav starting at navServerInstance. Both paths cover all sixteen
            /// fields, so they give the same answer.
            /// </summary>
            public bool Equals(MirrorDescriptor obj)
            {
                if (this != null)
                {
                    if (obj != null)
                    {
                        if (string.Equals(guid, obj.guid))
                        {
                            if (string.Equals(name, obj.name))
                            {
                                if (string.Equals(displayName, obj.displayName))
                                {
                                    if (string.Equals(dbServer, obj.dbServer))
                                    {
                                        if (string.Equals(dbName, obj.dbName))
                                        {
                                            if (string.Equals(navServerName, obj.navServerName))
                                            {
                                                return MirrorEqualsFromNav(this, obj, null);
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

                        return false;
                    }

                    return false;
                }

                return obj == null;
            }

            /// <summary>
            /// Object-typed entry point that returns false for anything that is not a
            /// MirrorDescriptor.
            /// </summary>
            public sealed override bool Equals(object obj)
            {
                if ((object)(obj as MirrorDescriptor) != null)
                {
                    return Equals((MirrorDescriptor)obj);
                }

                return false;
            }
        }

        /// <summary>
        /// Single row of provenance/workspace: the source-ref kind, a hash of the workspace root
        /// basename and the object count. The basename itself never appears in this row.
        /// </summary>
        [Serializable]
        [CompilationMapping(SourceConstructFlags.RecordType)]
        public sealed class WorkspaceRecord : IEquatable<WorkspaceRecord>, IStructuralEquatable, IComparable<WorkspaceRecord>, IComparable, IStructuralComparable
        {
            internal string sourceRefKind;

            /// <summary>
            /// dumpAll stores the string Hashing.sha256HexBytes returns for the basename's UTF-8
            /// bytes, or "" when the basename is null or empty. Equal basenames therefore give
            /// equal values across runs without the name being written.
            /// </summary>
            internal string rootRelHash;

            /// <summary>
            /// Copied from ProvenanceInputs.objectCount; this module does not count anything
            /// itself.
            /// </summary>
            internal int objectCount;

            [JsonPropertyName("sourceRefKind")]
            [JsonPropertyOrder(0)]
            [CompilationMapping(SourceConstructFlags.Field, 0)]
            public string SourceRefKind
            {
                [DebuggerNonUserCode]
                get
                {
                    return sourceRefKind;
                }
            }

            [JsonPropertyName("rootRelHash")]
            [JsonPropertyOrder(1)]
            [CompilationMapping(SourceConstructFlags.Field, 1)]
            public string RootRelHash
            {
                [DebuggerNonUserCode]
                get
                {
                    return rootRelHash;
                }
            }

            [JsonPropertyName("objectCount")]
            [JsonPropertyOrder(2)]
            [CompilationMapping(SourceConstructFlags.Field, 2)]
            public int ObjectCount
            {
                [DebuggerNonUserCode]
                get
                {
                    return objectCount;
                }
            }

            /// <summary>
            /// Stores the three values as given; a rootRelHash of "" and a null one are different
            /// for equality and ordering.
            /// </summary>
            [DynamicDependency(DynamicallyAccessedMemberTypes.PublicFields | DynamicallyAccessedMemberTypes.NonPublicFields | DynamicallyAccessedMemberTypes.PublicProperties | DynamicallyAccessedMemberTypes.NonPublicProperties, typeof(WorkspaceRecord))]
            public WorkspaceRecord(string sourceRefKind, string rootRelHash, int objectCount)
            {
                this.sourceRefKind = sourceRefKind;
                this.rootRelHash = rootRelHash;
                this.objectCount = objectCount;
            }

            /// <summary>
            /// Structured %+A text for inspection of the three fields.
            /// </summary>
            public override string ToString()
            {
                return ExtraTopLevelOperators.PrintFormatToString(new PrintfFormat<FSharpFunc<WorkspaceRecord, string>, Unit, string, string, WorkspaceRecord>("%+A")).Invoke(this);
            }

            /// <summary>
            /// Orders by sourceRefKind, then rootRelHash, both ordinally, then objectCount
            /// numerically. For example, counts 7 and 12 give 0 - 1 = -1.
            /// </summary>
            public int CompareTo(WorkspaceRecord obj)
            {
                if (this == null)
                {
                    if (obj == null)
                    {
                        return 0;
                    }

                    return -1;
                }

                if (obj != null)
                {
                    int num = string.CompareOrdinal(sourceRefKind, obj.sourceRefKind);
                    if (num < 0)
                    {
                        return num;
                    }

                    if (num > 0)
                    {
                        return num;
                    }

                    int num2 = string.CompareOrdinal(rootRelHash, obj.rootRelHash);
                    if (num2 < 0)
                    {
                        return num2;
                    }

                    if (num2 > 0)
                    {
                        return num2;
                    }

                    int num3 = objectCount;
                    int num4 = obj.objectCount;
                    // Yields exactly -1, 0 or 1 from two comparisons instead of subtracting.
                    // Subtraction could overflow: int.MinValue - 1 wraps to a large positive
                    // number and would reverse the order.
                    return ((num3 > num4) ? 1 : 0) - ((num3 < num4) ? 1 : 0);
                }

                return 1;
            }

            /// <summary>
            /// Unchecked cast; another type throws InvalidCastException.
            /// </summary>
            public int CompareTo(object obj)
            {
                return CompareTo((WorkspaceRecord)obj);
            }

            /// <summary>
            /// Repeats the three-key order of CompareTo(WorkspaceRecord); the comparer is unused.
            /// </summary>
            public int CompareTo(object obj, IComparer comp)
            {
                WorkspaceRecord workspaceRecord2 = (WorkspaceRecord)obj;
                if (this == null)
                {
                    if ((WorkspaceRecord)obj == null)
                    {
                        return 0;
                    }

                    return -1;
                }

                if ((WorkspaceRecord)obj != null)
                {
                    int num = string.CompareOrdinal(sourceRefKind, workspaceRecord2.sourceRefKind);
                    if (num < 0)
                    {
                        return num;
                    }

                    if (num > 0)
                    {
                        return num;
                    }

                    int num2 = string.CompareOrdinal(rootRelHash, workspaceRecord2.rootRelHash);
                    if (num2 < 0)
                    {
                        return num2;
                    }

                    if (num2 > 0)
                    {
                        return num2;
                    }

                    int num3 = objectCount;
                    int num4 = workspaceRecord2.objectCount;
                    return ((num3 > num4) ? 1 : 0) - ((num3 < num4) ? 1 : 0);
                }

                return 1;
            }

            /// <summary>
            /// Folds objectCount first as its raw int value, then rootRelHash and sourceRefKind,
            /// using the same add-and-shift step as the other records here.
            /// </summary>
            public int GetHashCode(IEqualityComparer comp)
            {
                if (this != null)
                {
                    int num = 0;
                    num = -1640531527 + (objectCount + ((num << 6) + (num >> 2)));
                    int num3 = -1640531527 + (rootRelHash?.GetHashCode() ?? 0);
                    num = num3 + ((num << 6) + (num >> 2));
                    int num4 = -1640531527 + (sourceRefKind?.GetHashCode() ?? 0);
                    return num4 + ((num << 6) + (num >> 2));
                }

                return 0;
            }

            public sealed override int GetHashCode()
            {
                return GetHashCode(LanguagePrimitives.GenericEqualityComparer);
            }

            /// <summary>
            /// Two ordinal string checks followed by an integer check, in declaration order.
            /// </summary>
            public bool Equals(WorkspaceRecord obj, IEqualityComparer comp)
            {
                if (this != null)
                {
                    if (obj != null)
                    {
                        if (string.Equals(sourceRefKind, obj.sourceRefKind))
                        {
                            if (string.Equals(rootRelHash, obj.rootRelHash))
                            {
                                return objectCount == obj.objectCount;
                            }

                            return false;
                        }

                        return false;
                    }

                    return false;
                }

                return obj == null;
            }

            /// <summary>
            /// A null argument or one of another type returns false through the as-cast.
            /// </summary>
            public bool Equals(object obj, IEqualityComparer comp)
            {
                WorkspaceRecord workspaceRecord = this;
                if ((object)(obj as WorkspaceRecord) != null)
                {
                    return workspaceRecord.Equals((WorkspaceRecord)obj, comp);
                }

                return false;
            }

            /// <summary>
            /// IEquatable form with the same three checks as the comparer overload.
            /// </summary>
            public bool Equals(WorkspaceRecord obj)
            {
                if (this != null)
                {
                    if (obj != null)
                    {
                        if (string.Equals(sourceRefKind, obj.sourceRefKind))
                        {
                            if (string.Equals(rootRelHash, obj.rootRelHash))
                            {
                                return objectCount == obj.objectCount;
                            }

                            return false;
                        }

                        return false;
                    }

                    return false;
                }

                return obj == null;
            }

            public sealed override bool Equals(object obj)
            {
                if ((object)(obj as WorkspaceRecord) != null)
                {
                    return Equals((WorkspaceRecord)obj);
                }

                return false;
            }
        }

        /// <summary>
        /// Everything dumpAll needs, gathered by the caller: input-file rows, tooling strings,
        /// workspace details, environment strings and an optional mirror. It has no JSON attributes
        /// and is never serialized whole; dumpAll spreads its fields into the smaller records.
        /// Equality, ordering and hashing treat the files array structurally, element by element,
        /// and the mirror option by value.
        /// </summary>
        [Serializable]
        [CompilationMapping(SourceConstructFlags.RecordType)]
        public sealed class ProvenanceInputs : IEquatable<ProvenanceInputs>, IStructuralEquatable, IComparable<ProvenanceInputs>, IComparable, IStructuralComparable
        {
            /// <summary>
            /// May arrive in any order: dumpAll sorts a new copy by relPath and leaves this array
            /// untouched. Its Length becomes the row count reported for provenance/inputs. A null
            /// element makes the sort comparer throw NullReferenceException.
            /// </summary>
            internal InputRecord[] files;

            internal string prismVersion;

            internal string prismCommit;

            /// <summary>
            /// Becomes ToolingRecord.dumpScope unchanged.
            /// </summary>
            internal string dumpScopeText;

            internal string workspaceSourceRefKind;

            /// <summary>
            /// Read only by dumpAll to build WorkspaceRecord.rootRelHash: null or empty gives "",
            /// anything else is hashed from its UTF-8 bytes.
            /// </summary>
            internal string workspaceRootBasename;

            internal int objectCount;

            /// <summary>
            /// This field and os go unchanged into EnvironmentRecord and so into environment.json.
            /// </summary>
            internal string runtime;

            internal string os;

            /// <summary>
            /// F# option: None is represented as null, which is the test dumpAll uses before
            /// writing mirror.json.
            /// </summary>
            internal FSharpOption<MirrorDescriptor> mirror;

            [CompilationMapping(SourceConstructFlags.Field, 0)]
            public InputRecord[] Files
            {
                [DebuggerNonUserCode]
                get
                {
                    return files;
                }
            }

            [CompilationMapping(SourceConstructFlags.Field, 1)]
            public string PrismVersion
            {
                [DebuggerNonUserCode]
                get
                {
                    return prismVersion;
                }
            }

            [CompilationMapping(SourceConstructFlags.Field, 2)]
            public string PrismCommit
            {
                [DebuggerNonUserCode]
                get
                {
                    return prismCommit;
                }
            }

            [CompilationMapping(SourceConstructFlags.Field, 3)]
            public string DumpScopeText
            {
                [DebuggerNonUserCode]
                get
                {
                    return dumpScopeText;
                }
            }

            [CompilationMapping(SourceConstructFlags.Field, 4)]
            public string WorkspaceSourceRefKind
            {
                [DebuggerNonUserCode]
                get
                {
                    return workspaceSourceRefKind;
                }
            }

            [CompilationMapping(SourceConstructFlags.Field, 5)]
            public string WorkspaceRootBasename
            {
                [DebuggerNonUserCode]
                get
                {
                    return workspaceRootBasename;
                }
            }

            [CompilationMapping(SourceConstructFlags.Field, 6)]
            public int ObjectCount
            {
                [DebuggerNonUserCode]
                get
                {
                    return objectCount;
                }
            }

            [CompilationMapping(SourceConstructFlags.Field, 7)]
            public string Runtime
            {
                [DebuggerNonUserCode]
                get
                {
                    return runtime;
                }
            }

            [CompilationMapping(SourceConstructFlags.Field, 8)]
            public string Os
            {
                [DebuggerNonUserCode]
                get
                {
                    return os;
                }
            }

            [CompilationMapping(SourceConstructFlags.Field, 9)]
            public FSharpOption<MirrorDescriptor> Mirror
            {
                [DebuggerNonUserCode]
                get
                {
                    return mirror;
                }
            }

            /// <summary>
            /// Stores the arguments as given, including the files array reference, so later changes
            /// to that array by the caller show through Files.
            /// </summary>
            [DynamicDependency(DynamicallyAccessedMemberTypes.PublicFields | DynamicallyAccessedMemberTypes.NonPublicFields | DynamicallyAccessedMemberTypes.PublicProperties | DynamicallyAccessedMemberTypes.NonPublicProperties, typeof(ProvenanceInputs))]
            public ProvenanceInputs(InputRecord[] files, string prismVersion, string prismCommit, string dumpScopeText, string workspaceSourceRefKind, string workspaceRootBasename, int objectCount, string runtime, string os, FSharpOption<MirrorDescriptor> mirror)
            {
                this.files = files;
                this.prismVersion = prismVersion;
                this.prismCommit = prismCommit;
                this.dumpScopeText = dumpScopeText;
                this.workspaceSourceRefKind = workspaceSourceRefKind;
                this.workspaceRootBasename = workspaceRootBasename;
                this.objectCount = objectCount;
                this.runtime = runtime;
                this.os = os;
                this.mirror = mirror;
            }

            /// <summary>
            /// Structured %+A text including every file record and the mirror option.
            /// </summary>
            public override string ToString()
            {
                return ExtraTopLevelOperators.PrintFormatToString(new PrintfFormat<FSharpFunc<ProvenanceInputs, string>, Unit, string, string, ProvenanceInputs>("%+A")).Invoke(this);
            }

            /// <summary>
            /// Compares the files arrays with F# generic comparison, which uses each InputRecord's
            /// own ordering for the elements. A negative result returns at once; anything else goes
            /// to CompareProvenanceInputs as n. There a positive n is returned, and zero continues
            /// through prismVersion, prismCommit, dumpScopeText and workspaceSourceRefKind, then
            /// CompareProvenanceInputsTail.
            /// </summary>
            public int CompareTo(ProvenanceInputs obj)
            {
                if (this == null)
                {
                    if (obj == null)
                    {
                        return 0;
                    }

                    return -1;
                }

                if (obj != null)
                {
                    int num = LanguagePrimitives.HashCompare.GenericComparisonWithComparerIntrinsic(LanguagePrimitives.GenericComparer, files, obj.files);
                    if (num < 0)
                    {
                        return num;
                    }

                    return CompareProvenanceInputs(this, obj, num, null);
                }

                return 1;
            }

            /// <summary>
            /// Unchecked cast; another type throws InvalidCastException.
            /// </summary>
            public int CompareTo(object obj)
            {
                return CompareTo((ProvenanceInputs)obj);
            }

            /// <summary>
            /// Unlike CompareTo(ProvenanceInputs), this passes the given comparer into the files
            /// comparison and, at the end of the CompareProvenanceInputsOrdered chain, into the
            /// mirror comparison. The scalar fields are still compared ordinally or numerically.
            /// </summary>
            public int CompareTo(object obj, IComparer comp)
            {
                ProvenanceInputs provenanceInputs2 = (ProvenanceInputs)obj;
                if (this == null)
                {
                    if ((ProvenanceInputs)obj == null)
                    {
                        return 0;
                    }

                    return -1;
                }

                if ((ProvenanceInputs)obj != null)
                {
                    int num = LanguagePrimitives.HashCompare.GenericComparisonWithComparerIntrinsic(comp, files, provenanceInputs2.files);
                    if (num < 0)
                    {
                        return num;
                    }

                    return CompareProvenanceInputsOrdered(comp, this, provenanceInputs2, num, null);
                }

                return 1;
            }

            /// <summary>
            /// Hashes through HashProvenanceInputs, passing the comparer on for the files array and
            /// the mirror option.
            /// </summary>
            public int GetHashCode(IEqualityComparer comp)
            {
                if (this != null)
                {
                    return HashProvenanceInputs(comp, this, null);
                }

                return 0;
            }

            public sealed override int GetHashCode()
            {
                return GetHashCode(LanguagePrimitives.GenericEqualityComparer);
            }

            /// <summary>
            /// Files are compared element by element with the given comparer; only when they match
            /// does ProvenanceInputsEqualsTail check the scalar fields and the mirror.
            /// </summary>
            public bool Equals(ProvenanceInputs obj, IEqualityComparer comp)
            {
                if (this != null)
                {
                    if (obj != null)
                    {
                        if (LanguagePrimitives.HashCompare.GenericEqualityWithComparerIntrinsic(comp, files, obj.files))
                        {
                            return ProvenanceInputsEqualsTail(this, obj, comp, null);
                        }

                        return false;
                    }

                    return false;
                }

                return obj == null;
            }

            /// <summary>
            /// A null argument or one of another type returns false through the as-cast.
            /// </summary>
            public bool Equals(object obj, IEqualityComparer comp)
            {
                if ((object)(obj as ProvenanceInputs) != null)
                {
                    return Equals((ProvenanceInputs)obj, comp);
                }

                return false;
            }

            /// <summary>
            /// ProvenanceInputsEquals does the whole check, files included, using F#'s
            /// equivalence-relation equality.
            /// </summary>
            public bool Equals(ProvenanceInputs obj)
            {
                if (this != null)
                {
                    if (obj != null)
                    {
                        return ProvenanceInputsEquals(this, obj, null);
                    }

                    return false;
                }

                return obj == null;
            }

            public sealed override bool Equals(object obj)
            {
                if ((object)(obj as ProvenanceInputs) != null)
                {
                    return Equals((ProvenanceInputs)obj);
                }

                return false;
            }
        }

        /// <summary>
        /// Return value of dumpAll: each stream name maps to its row count and the string
        /// writeStream returned. It has equality and hashing but no ordering, and both hand the
        /// whole dictionary to F# generic equality and hashing.
        /// </summary>
        [Serializable]
        [CompilationMapping(SourceConstructFlags.RecordType)]
        public sealed class ProvenanceDumpResult : IEquatable<ProvenanceDumpResult>, IStructuralEquatable
        {
            /// <summary>
            /// As built by dumpAll, keyed with StringComparer.Ordinal, so lookups need the exact
            /// names "provenance/inputs", "provenance/tooling" and "provenance/workspace".
            /// </summary>
            internal IReadOnlyDictionary<string, ValueTuple<int, string>> streams;

            [CompilationMapping(SourceConstructFlags.Field, 0)]
            public IReadOnlyDictionary<string, ValueTuple<int, string>> Streams
            {
                [DebuggerNonUserCode]
                get
                {
                    return streams;
                }
            }

            /// <summary>
            /// Stores the dictionary reference as given; no copy is made here.
            /// </summary>
            [DynamicDependency(DynamicallyAccessedMemberTypes.PublicFields | DynamicallyAccessedMemberTypes.NonPublicFields | DynamicallyAccessedMemberTypes.PublicProperties | DynamicallyAccessedMemberTypes.NonPublicProperties, typeof(ProvenanceDumpResult))]
            public ProvenanceDumpResult(IReadOnlyDictionary<string, ValueTuple<int, string>> streams)
            {
                this.streams = streams;
            }

            public override string ToString()
            {
                return ExtraTopLevelOperators.PrintFormatToString(new PrintfFormat<FSharpFunc<ProvenanceDumpResult, string>, Unit, string, string, ProvenanceDumpResult>("%+A")).Invoke(this);
            }

            public int GetHashCode(IEqualityComparer comp)
            {
                if (this != null)
                {
                    int num = 0;
                    // Single-field fold: -1640531527 plus the generic hash of the dictionary, with
                    // the zero seed adding nothing.
                    int num2 = -1640531527 + (LanguagePrimitives.HashCompare.GenericHashWithComparerIntrinsic(comp, streams) + ((num << 6) + (num >> 2)));
                    return num2;
                }

                return 0;
            }

            public sealed override int GetHashCode()
            {
                return GetHashCode(LanguagePrimitives.GenericEqualityComparer);
            }

            /// <summary>
            /// Delegates the whole comparison of the two dictionaries to F# generic equality with
            /// the given comparer.
            /// </summary>
            public bool Equals(ProvenanceDumpResult obj, IEqualityComparer comp)
            {
                if (this != null)
                {
                    if (obj != null)
                    {
                        return LanguagePrimitives.HashCompare.GenericEqualityWithComparerIntrinsic(comp, streams, obj.streams);
                    }

                    return false;
                }

                return obj == null;
            }

            public bool Equals(object obj, IEqualityComparer comp)
            {
                if ((object)(obj as ProvenanceDumpResult) != null)
                {
                    return Equals((ProvenanceDumpResult)obj, comp);
                }

                return false;
            }

            /// <summary>
            /// Same delegation as the comparer overload, using equivalence-relation semantics
            /// instead.
            /// </summary>
            public bool Equals(ProvenanceDumpResult obj)
            {
                if (this != null)
                {
                    if (obj != null)
                    {
                        return LanguagePrimitives.HashCompare.GenericEqualityERIntrinsic(streams, obj.streams);
                    }

                    return false;
                }

                return obj == null;
            }

            public sealed override bool Equals(object obj)
            {
                if ((object)(obj as ProvenanceDumpResult) != null)
                {
                    return Equals((ProvenanceDumpResult)obj);
                }

                return false;
            }
        }

        /// <summary>
        /// Schema number 1 for the provenance output; the schemaVersions text that dumpAll builds
        /// also carries provenance=1.
        /// </summary>
        [Literal]
        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        public const int ProvenanceSchema = 1;

        /// <summary>
        /// Writes, in order, the inputs stream, the tooling stream, the workspace stream,
        /// environment.json and, if present, mirror.json. An exception from writeStream, hashing or
        /// file I/O propagates and leaves anything already written in place. The result records
        /// only the three streams.
        /// </summary>
        [CompilationArgumentCounts(new int[] { 1, 1 })]
        public static ProvenanceDumpResult dumpAll(Producer.WorkspaceContext ctx, ProvenanceInputs inputs)
        {
            // Array.sortWith returns a new array, so the caller's array keeps its order.
            // InputRecordComparer looks only at relPath, so rows sharing a relPath are not ordered
            // by any other field.
            InputRecord[] sorted = ArrayModule.SortWith<InputRecord>(InputRecordComparer.Instance, inputs.files);
            // Each sorted row is paired with its key values. The one-element array holds relPath,
            // matching the single key name "relPath" passed to writeStream.
            Tuple<InputRecord, string[]>[] array = new Tuple<InputRecord, string[]>[sorted.Length];
            for (int i = 0; i < array.Length; i++)
            {
                InputRecord record = sorted[i];
                array[i] = new Tuple<InputRecord, string[]>(record, new string[] { record.relPath });
            }

            string inputsStream = writeStream(ctx.dumpRoot, "provenance/inputs", new string[1] { "relPath" }, array);
            string prismVersion = inputs.prismVersion;
            string prismCommit = inputs.prismCommit;
            string dumpScopeText = inputs.dumpScopeText;
            // Builds a curried formatter from the two-placeholder format; each %d takes one int
            // argument, in order.
            FSharpFunc<int, FSharpFunc<int, string>> formatter = PrintfModule.PrintFormatToStringThen<FSharpFunc<int, FSharpFunc<int, string>>>(new PrintfFormat<FSharpFunc<int, FSharpFunc<int, string>>, Unit, string, string, Tuple<int, int>>("manifest=%d;provenance=%d"));
            // IntFormatterFactory wraps the formatter and InvokeFast applies 1 and then 1. The
            // tooling row's schemaVersions is therefore "manifest=1;provenance=1"; changing either
            // number here changes that text in every dump.
            ToolingRecord toolingRecord = new ToolingRecord(prismVersion, prismCommit, dumpScopeText, FSharpFunc<int, int>.InvokeFast<string>(new IntFormatterFactory(formatter), 1, 1));
            // The tooling stream holds exactly one row, given as a one-element F# list with no key
            // names and an empty key array. Its count in the result is the literal 1.
            string toolingStream = writeStream(ctx.dumpRoot, "provenance/tooling", new string[0], FSharpList<Tuple<ToolingRecord, string[]>>.Cons(new Tuple<ToolingRecord, string[]>(toolingRecord, new string[0]), FSharpList<Tuple<ToolingRecord, string[]>>.Empty));
            string sourceRefKind = inputs.workspaceSourceRefKind;
            // Example: basename "repo" is hashed from its four UTF-8 bytes, while null or "" skips
            // hashing and stores "".
            string rootRelHash = (!string.IsNullOrEmpty(inputs.workspaceRootBasename)) ? Hashing.sha256HexBytes(Encoding.UTF8.GetBytes(inputs.workspaceRootBasename)) : "";
            WorkspaceRecord workspaceRecord = new WorkspaceRecord(sourceRefKind, rootRelHash, inputs.objectCount);
            // The workspace stream, like the tooling stream, has a single unkeyed row and a
            // reported count of 1.
            string workspaceStream = writeStream(ctx.dumpRoot, "provenance/workspace", new string[0], FSharpList<Tuple<WorkspaceRecord, string[]>>.Cons(new Tuple<WorkspaceRecord, string[]>(workspaceRecord, new string[0]), FSharpList<Tuple<WorkspaceRecord, string[]>>.Empty));
            // environment.json does not go through writeStream. It is one compact JSON object
            // followed by a newline, and the relative path segment "provenance/environment.json"
            // is joined to dumpRoot.
            string path = Path.Combine(ctx.dumpRoot, "provenance/environment.json");
            // Runs before File.WriteAllText, which throws DirectoryNotFoundException if the folder
            // does not exist.
            OutputLayout.ensureParentDirectory(path);
            EnvironmentRecord value = new EnvironmentRecord(inputs.runtime, inputs.os);
            JsonSerializerOptions options = new JsonSerializerOptions
            {
                WriteIndented = false
            };
            string contents = JsonSerializer.Serialize(value, options);
            // Overwrites any existing file and writes UTF-8 without a byte-order mark.
            File.WriteAllText(path, contents + "\n");
            FSharpOption<MirrorDescriptor> mirror = inputs.mirror;
            // None is null, so this branch runs only for Some. With None nothing is written or
            // deleted at mirror.json.
            if (mirror != null)
            {
                FSharpOption<MirrorDescriptor> fSharpOption = mirror;
                MirrorDescriptor value2 = fSharpOption.Value;
                string path2 = Path.Combine(ctx.dumpRoot, "provenance/mirror.json");
                OutputLayout.ensureParentDirectory(path2);
                JsonSerializerOptions options2 = new JsonSerializerOptions
                {
                    WriteIndented = false
                };
                // Serializes all sixteen descriptor properties as one line, in JsonPropertyOrder 0
                // to 15.
                string contents2 = JsonSerializer.Serialize(value2, options2);
                File.WriteAllText(path2, contents2 + "\n");
            }

            // The initializer calls Add, which would throw on a repeated key; the three names here
            // are distinct. The inputs count uses inputs.files.Length, which equals the sorted
            // copy's length.
            Dictionary<string, ValueTuple<int, string>> streams = new Dictionary<string, ValueTuple<int, string>>(StringComparer.Ordinal)
            {
                { "provenance/inputs", new ValueTuple<int, string>(inputs.files.Length, inputsStream) },
                { "provenance/tooling", new ValueTuple<int, string>(1, toolingStream) },
                { "provenance/workspace", new ValueTuple<int, string>(1, workspaceStream) }
            };
            return new ProvenanceDumpResult(streams);
        }

        /// <summary>
        /// Continues InputRecord.CompareTo after a relPath tie: kind, sizeBytes, fileSha256,
        /// logicalSha256, then logicalSource, stopping at the first nonzero result. Its only caller
        /// passes null for the unused Unit parameter.
        /// </summary>
        internal static int CompareInputRecordRest(InputRecord @this, InputRecord obj, Unit unitVar)
        {
            int result;
            result = string.CompareOrdinal(@this.kind, obj.kind);
            if (result < 0)
            {
                return result;
            }

            if (result > 0)
            {
                return result;
            }

            long num = @this.sizeBytes;
            long num2 = obj.sizeBytes;
            // Sign comparison on the 64-bit sizes: 10 against 4 gives 1 - 0 = 1, and equal sizes
            // give 0 and move on to fileSha256.
            result = ((num > num2) ? 1 : 0) - ((num < num2) ? 1 : 0);
            if (result < 0)
            {
                return result;
            }

            if (result > 0)
            {
                return result;
            }

            result = string.CompareOrdinal(@this.fileSha256, obj.fileSha256);
            if (result < 0)
            {
                return result;
            }

            if (result > 0)
            {
                return result;
            }

            result = string.CompareOrdinal(@this.logicalSha256, obj.logicalSha256);
            if (result < 0)
            {
                return result;
            }

            if (result > 0)
            {
                return result;
            }

            return string.CompareOrdinal(@this.logicalSource, obj.logicalSource);
        }

        /// <summary>
        /// Same sequence as CompareInputRecordRest, reached from the IStructuralComparable
        /// overload. A change of field order must be made in both methods so the two CompareTo
        /// paths still agree.
        /// </summary>
        internal static int CompareInputRecordFields(InputRecord @this, InputRecord objTemp, Unit unitVar)
        {
            int num = string.CompareOrdinal(@this.kind, objTemp.kind);
            if (num < 0)
            {
                return num;
            }

            if (num > 0)
            {
                return num;
            }

            int num2;
            long num3 = @this.sizeBytes;
            long num4 = objTemp.sizeBytes;
            num2 = ((num3 > num4) ? 1 : 0) - ((num3 < num4) ? 1 : 0);
            if (num2 < 0)
            {
                return num2;
            }

            if (num2 > 0)
            {
                return num2;
            }

            int num5 = string.CompareOrdinal(@this.fileSha256, objTemp.fileSha256);
            if (num5 < 0)
            {
                return num5;
            }

            if (num5 > 0)
            {
                return num5;
            }

            int num6 = string.CompareOrdinal(@this.logicalSha256, objTemp.logicalSha256);
            if (num6 < 0)
            {
                return num6;
            }

            if (num6 > 0)
            {
                return num6;
            }

            return string.CompareOrdinal(@this.logicalSource, objTemp.logicalSource);
        }

        /// <summary>
        /// Folds all six InputRecord fields in reverse declaration order, logicalSource first and
        /// relPath last, with null strings counted as 0. With a null logicalSource the first step
        /// leaves -1640531527. Each later step adds -1640531527, the field hash and the running
        /// value shifted left 6 plus shifted right 2.
        /// </summary>
        internal static int HashInputRecord(InputRecord @this, Unit unitVar)
        {
            int num = 0;
            string text = @this.logicalSource;
            int num2;
            if (text != null)
            {
                num2 = text.GetHashCode();
            }
            else
            {
                num2 = 0;
            }

            int num3 = -1640531527 + num2;
            num = num3 + ((num << 6) + (num >> 2));
            int num4 = -1640531527;
            text = @this.logicalSha256;
            int num5;
            if (text != null)
            {
                num5 = text.GetHashCode();
            }
            else
            {
                num5 = 0;
            }

            num = num4 + (num5 + ((num << 6) + (num >> 2)));
            int num6 = -1640531527;
            text = @this.fileSha256;
            int num7;
            if (text != null)
            {
                num7 = text.GetHashCode();
            }
            else
            {
                num7 = 0;
            }

            num = num6 + (num7 + ((num << 6) + (num >> 2)));
            int num8 = -1640531527;
            long num9 = @this.sizeBytes;
            // Folds the 64-bit size into 32 bits as low half XOR high half. For example, 2^32 + 5
            // gives 5 ^ 1 = 4. The shift is arithmetic, so a negative size keeps its sign bits in
            // the high half.
            num = num8 + (((int)num9 ^ (int)(num9 >> 32)) + ((num << 6) + (num >> 2)));
            int num10 = -1640531527;
            text = @this.kind;
            int num11;
            if (text != null)
            {
                num11 = text.GetHashCode();
            }
            else
            {
                num11 = 0;
            }

            num = num10 + (num11 + ((num << 6) + (num >> 2)));
            int num12 = -1640531527;
            text = @this.relPath;
            int num13;
            if (text != null)
            {
                num13 = text.GetHashCode();
            }
            else
            {
                num13 = 0;
            }

            return num12 + (num13 + ((num << 6) + (num >> 2)));
        }

        /// <summary>
        /// Last link of the CompareTo chain for MirrorDescriptor. n is the objectRanges result from
        /// CompareMirrorAdapterAndRanges: a positive n is returned, and zero continues with
        /// versionExclusionsCount, mirroredObjectCount, statusKind and statusTimestamp. A negative
        /// n is returned by the caller before this method is reached.
        /// </summary>
        internal static int CompareMirrorVersionAndStatus(MirrorDescriptor @this, MirrorDescriptor obj, int n, Unit unitVar)
        {
            if (n > 0)
            {
                return n;
            }

            int result;
            int num = @this.versionExclusionsCount;
            int num2 = obj.versionExclusionsCount;
            result = ((num > num2) ? 1 : 0) - ((num < num2) ? 1 : 0);
            if (result < 0)
            {
                return result;
            }

            if (result > 0)
            {
                return result;
            }

            num2 = @this.mirroredObjectCount;
            int num3 = obj.mirroredObjectCount;
            result = ((num2 > num3) ? 1 : 0) - ((num2 < num3) ? 1 : 0);
            if (result < 0)
            {
                return result;
            }

            if (result > 0)
            {
                return result;
            }

            num2 = string.CompareOrdinal(@this.statusKind, obj.statusKind);
            if (num2 < 0)
            {
                return num2;
            }

            if (num2 > 0)
            {
                return num2;
            }

            return string.CompareOrdinal(@this.statusTimestamp, obj.statusTimestamp);
        }

        /// <summary>
        /// Middle of the CompareTo chain, reached after the server and instance strings tie:
        /// management port, adapter, encoding name, synchronization flag, then objectRanges. A
        /// negative objectRanges result returns here; zero or positive goes on to
        /// CompareMirrorVersionAndStatus.
        /// </summary>
        internal static int CompareMirrorAdapterAndRanges(MirrorDescriptor @this, MirrorDescriptor obj, Unit unitVar)
        {
            int result;
            int num = @this.navServerManagementPort;
            int num2 = obj.navServerManagementPort;
            result = ((num > num2) ? 1 : 0) - ((num < num2) ? 1 : 0);
            if (result < 0)
            {
                return result;
            }

            if (result > 0)
            {
                return result;
            }

            result = string.CompareOrdinal(@this.navAdapter, obj.navAdapter);
            if (result < 0)
            {
                return result;
            }

            if (result > 0)
            {
                return result;
            }

            result = string.CompareOrdinal(@this.encodingName, obj.encodingName);
            if (result < 0)
            {
                return result;
            }

            if (result > 0)
            {
                return result;
            }

            int num3;
            bool flag = @this.synchronizationEnabled;
            int num4 = (flag ? 1 : 0);
            bool flag2 = obj.synchronizationEnabled;
            // true - false gives 1, so a descriptor with synchronization on sorts after one with
            // it off.
            num3 = num4 - ((flag2 ? 1 : 0));
            if (num3 < 0)
            {
                return num3;
            }

            if (num3 > 0)
            {
                return num3;
            }

            int num5 = string.CompareOrdinal(@this.objectRanges, obj.objectRanges);
            if (num5 < 0)
            {
                return num5;
            }

            return CompareMirrorVersionAndStatus(@this, obj, num5, null);
        }

        /// <summary>
        /// Receives the displayName result as n and returns it if positive. Otherwise it compares
        /// dbServer, dbName, navServerName and navServerInstance ordinally, then calls
        /// CompareMirrorAdapterAndRanges.
        /// </summary>
        internal static int CompareMirrorServerFields(MirrorDescriptor @this, MirrorDescriptor obj, int n, Unit unitVar)
        {
            if (n > 0)
            {
                return n;
            }

            int result;
            result = string.CompareOrdinal(@this.dbServer, obj.dbServer);
            if (result < 0)
            {
                return result;
            }

            if (result > 0)
            {
                return result;
            }

            result = string.CompareOrdinal(@this.dbName, obj.dbName);
            if (result < 0)
            {
                return result;
            }

            if (result > 0)
            {
                return result;
            }

            result = string.CompareOrdinal(@this.navServerName, obj.navServerName);
            if (result < 0)
            {
                return result;
            }

            if (result > 0)
            {
                return result;
            }

            result = string.CompareOrdinal(@this.navServerInstance, obj.navServerInstance);
            if (result < 0)
            {
                return result;
            }

            if (result > 0)
            {
                return result;
            }

            return CompareMirrorAdapterAndRanges(@this, obj, null);
        }

        /// <summary>
        /// Tail of the IComparer chain: objectRanges through statusTimestamp. Unlike the CompareTo
        /// chain, it compares objectRanges itself instead of receiving it as n.
        /// </summary>
        internal static int CompareMirrorObjectAndStatus(MirrorDescriptor @this, MirrorDescriptor objTemp, Unit unitVar)
        {
            int num = string.CompareOrdinal(@this.objectRanges, objTemp.objectRanges);
            if (num < 0)
            {
                return num;
            }

            if (num > 0)
            {
                return num;
            }

            int num2;
            int num3 = @this.versionExclusionsCount;
            int num4 = objTemp.versionExclusionsCount;
            num2 = ((num3 > num4) ? 1 : 0) - ((num3 < num4) ? 1 : 0);
            if (num2 < 0)
            {
                return num2;
            }

            if (num2 > 0)
            {
                return num2;
            }

            num3 = @this.mirroredObjectCount;
            num4 = objTemp.mirroredObjectCount;
            num2 = ((num3 > num4) ? 1 : 0) - ((num3 < num4) ? 1 : 0);
            if (num2 < 0)
            {
                return num2;
            }

            if (num2 > 0)
            {
                return num2;
            }

            num3 = string.CompareOrdinal(@this.statusKind, objTemp.statusKind);
            if (num3 < 0)
            {
                return num3;
            }

            if (num3 > 0)
            {
                return num3;
            }

            return string.CompareOrdinal(@this.statusTimestamp, objTemp.statusTimestamp);
        }

        /// <summary>
        /// Middle of the IComparer chain: port, adapter, encoding and the synchronization flag,
        /// then CompareMirrorObjectAndStatus. Together the two chains compare the same sixteen
        /// fields in the same order.
        /// </summary>
        internal static int CompareMirrorAdapterFlags(MirrorDescriptor @this, MirrorDescriptor objTemp, Unit unitVar)
        {
            int num = @this.navServerManagementPort;
            int num2 = objTemp.navServerManagementPort;
            int num3 = ((num > num2) ? 1 : 0) - ((num < num2) ? 1 : 0);
            if (num3 < 0)
            {
                return num3;
            }

            if (num3 > 0)
            {
                return num3;
            }

            num = string.CompareOrdinal(@this.navAdapter, objTemp.navAdapter);
            if (num < 0)
            {
                return num;
            }

            if (num > 0)
            {
                return num;
            }

            num2 = string.CompareOrdinal(@this.encodingName, objTemp.encodingName);
            if (num2 < 0)
            {
                return num2;
            }

            if (num2 > 0)
            {
                return num2;
            }

            int num4;
            bool flag = @this.synchronizationEnabled;
            int num5 = (flag ? 1 : 0);
            bool flag2 = objTemp.synchronizationEnabled;
            num4 = num5 - ((flag2 ? 1 : 0));
            if (num4 < 0)
            {
                return num4;
            }

            if (num4 > 0)
            {
                return num4;
            }

            return CompareMirrorObjectAndStatus(@this, objTemp, null);
        }

        /// <summary>
        /// Start of the IComparer chain after the first three strings. It returns a positive
        /// displayName result unchanged and on zero checks the database and server strings before
        /// CompareMirrorAdapterFlags.
        /// </summary>
        internal static int CompareMirrorFromDbFields(MirrorDescriptor @this, MirrorDescriptor objTemp, int n, Unit unitVar)
        {
            if (n > 0)
            {
                return n;
            }

            int num = string.CompareOrdinal(@this.dbServer, objTemp.dbServer);
            if (num < 0)
            {
                return num;
            }

            if (num > 0)
            {
                return num;
            }

            int num2 = string.CompareOrdinal(@this.dbName, objTemp.dbName);
            if (num2 < 0)
            {
                return num2;
            }

            if (num2 > 0)
            {
                return num2;
            }

            int num3 = string.CompareOrdinal(@this.navServerName, objTemp.navServerName);
            if (num3 < 0)
            {
                return num3;
            }

            if (num3 > 0)
            {
                return num3;
            }

            int num4 = string.CompareOrdinal(@this.navServerInstance, objTemp.navServerInstance);
            if (num4 < 0)
            {
                return num4;
            }

            if (num4 > 0)
            {
                return num4;
            }

            return CompareMirrorAdapterFlags(@this, objTemp, null);
        }

        /// <summary>
        /// Folds all sixteen descriptor fields from statusTimestamp back to guid. Null strings
        /// count as 0, integers are added as their value and the flag as 0 or 1. Because each step
        /// shifts the running value, the same values in different fields usually give different
        /// hashes.
        /// </summary>
        internal static int HashMirrorDescriptor(MirrorDescriptor @this, Unit unitVar)
        {
            int num = 0;
            string text = @this.statusTimestamp;
            int num2;
            if (text != null)
            {
                num2 = text.GetHashCode();
            }
            else
            {
                num2 = 0;
            }

            int num3 = -1640531527 + num2;
            num = num3 + ((num << 6) + (num >> 2));
            int num4 = -1640531527;
            text = @this.statusKind;
            int num5;
            if (text != null)
            {
                num5 = text.GetHashCode();
            }
            else
            {
                num5 = 0;
            }

            num = num4 + (num5 + ((num << 6) + (num >> 2)));
            int num6 = -1640531527 + @this.mirroredObjectCount;
            num = num6 + ((num << 6) + (num >> 2));
            int num7 = -1640531527 + @this.versionExclusionsCount;
            num = num7 + ((num << 6) + (num >> 2));
            int num8 = -1640531527;
            text = @this.objectRanges;
            int num9;
            if (text != null)
            {
                num9 = text.GetHashCode();
            }
            else
            {
                num9 = 0;
            }

            num = num8 + (num9 + ((num << 6) + (num >> 2)));
            int num10 = -1640531527 + (@this.synchronizationEnabled ? 1 : 0);
            num = num10 + ((num << 6) + (num >> 2));
            int num11 = -1640531527;
            text = @this.encodingName;
            int num12;
            if (text != null)
            {
                num12 = text.GetHashCode();
            }
            else
            {
                num12 = 0;
            }

            num = num11 + (num12 + ((num << 6) + (num >> 2)));
            int num13 = -1640531527;
            text = @this.navAdapter;
            int num14;
            if (text != null)
            {
                num14 = text.GetHashCode();
            }
            else
            {
                num14 = 0;
            }

            num = num13 + (num14 + ((num << 6) + (num >> 2)));
            int num15 = -1640531527 + @this.navServerManagementPort;
            num = num15 + ((num << 6) + (num >> 2));
            int num16 = -1640531527;
            text = @this.navServerInstance;
            int num17;
            if (text != null)
            {
                num17 = text.GetHashCode();
            }
            else
            {
                num17 = 0;
            }

            num = num16 + (num17 + ((num << 6) + (num >> 2)));
            int num18 = -1640531527;
            text = @this.navServerName;
            int num19;
            if (text != null)
            {
                num19 = text.GetHashCode();
            }
            else
            {
                num19 = 0;
            }

            num = num18 + (num19 + ((num << 6) + (num >> 2)));
            int num20 = -1640531527;
            text = @this.dbName;
            int num21;
            if (text != null)
            {
                num21 = text.GetHashCode();
            }
            else
            {
                num21 = 0;
            }

            num = num20 + (num21 + ((num << 6) + (num >> 2)));
            int num22 = -1640531527;
            text = @this.dbServer;
            int num23;
            if (text != null)
            {
                num23 = text.GetHashCode();
            }
            else
            {
                num23 = 0;
            }

            num = num22 + (num23 + ((num << 6) + (num >> 2)));
            int num24 = -1640531527;
            text = @this.displayName;
            int num25;
            if (text != null)
            {
                num25 = text.GetHashCode();
            }
            else
            {
                num25 = 0;
            }

            num = num24 + (num25 + ((num << 6) + (num >> 2)));
            int num26 = -1640531527;
            text = @this.name;
            int num27;
            if (text != null)
            {
                num27 = text.GetHashCode();
            }
            else
            {
                num27 = 0;
            }

            num = num26 + (num27 + ((num << 6) + (num >> 2)));
            int num28 = -1640531527;
            text = @this.guid;
            int num29;
            if (text != null)
            {
                num29 = text.GetHashCode();
            }
            else
            {
                num29 = 0;
            }

            return num28 + (num29 + ((num << 6) + (num >> 2)));
        }

        /// <summary>
        /// Completes Equals(MirrorDescriptor, IEqualityComparer) from the management port onward.
        /// Integers and the flag use ==, strings use ordinal string.Equals, and it stops at the
        /// first mismatch.
        /// </summary>
        internal static bool MirrorEqualsTail(MirrorDescriptor @this, MirrorDescriptor obj, Unit unitVar)
        {
            if (@this.navServerManagementPort == obj.navServerManagementPort)
            {
                if (string.Equals(@this.navAdapter, obj.navAdapter))
                {
                    if (string.Equals(@this.encodingName, obj.encodingName))
                    {
                        if (@this.synchronizationEnabled == obj.synchronizationEnabled)
                        {
                            if (string.Equals(@this.objectRanges, obj.objectRanges))
                            {
                                if (@this.versionExclusionsCount == obj.versionExclusionsCount)
                                {
                                    if (@this.mirroredObjectCount == obj.mirroredObjectCount)
                                    {
                                        if (string.Equals(@this.statusKind, obj.statusKind))
                                        {
                                            return string.Equals(@this.statusTimestamp, obj.statusTimestamp);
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

                    return false;
                }

                return false;
            }

            return false;
        }

        /// <summary>
        /// Completes Equals(MirrorDescriptor) from navServerInstance onward, one field earlier than
        /// MirrorEqualsTail, with the same checks after that.
        /// </summary>
        internal static bool MirrorEqualsFromNav(MirrorDescriptor @this, MirrorDescriptor obj, Unit unitVar)
        {
            if (string.Equals(@this.navServerInstance, obj.navServerInstance))
            {
                if (@this.navServerManagementPort == obj.navServerManagementPort)
                {
                    if (string.Equals(@this.navAdapter, obj.navAdapter))
                    {
                        if (string.Equals(@this.encodingName, obj.encodingName))
                        {
                            if (@this.synchronizationEnabled == obj.synchronizationEnabled)
                            {
                                if (string.Equals(@this.objectRanges, obj.objectRanges))
                                {
                                    if (@this.versionExclusionsCount == obj.versionExclusionsCount)
                                    {
                                        if (@this.mirroredObjectCount == obj.mirroredObjectCount)
                                        {
                                            if (string.Equals(@this.statusKind, obj.statusKind))
                                            {
                                                return string.Equals(@this.statusTimestamp, obj.statusTimestamp);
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

                        return false;
                    }

                    return false;
                }

                return false;
            }

            return false;
        }

        /// <summary>
        /// Final keys of CompareTo(ProvenanceInputs): workspaceRootBasename and os ordinally,
        /// objectCount by sign, runtime ordinally. Last comes the mirror option through F# generic
        /// comparison with the default comparer.
        /// </summary>
        internal static int CompareProvenanceInputsTail(ProvenanceInputs @this, ProvenanceInputs obj, Unit unitVar)
        {
            int result;
            result = string.CompareOrdinal(@this.workspaceRootBasename, obj.workspaceRootBasename);
            if (result < 0)
            {
                return result;
            }

            if (result > 0)
            {
                return result;
            }

            int num = @this.objectCount;
            int num2 = obj.objectCount;
            result = ((num > num2) ? 1 : 0) - ((num < num2) ? 1 : 0);
            if (result < 0)
            {
                return result;
            }

            if (result > 0)
            {
                return result;
            }

            result = string.CompareOrdinal(@this.runtime, obj.runtime);
            if (result < 0)
            {
                return result;
            }

            if (result > 0)
            {
                return result;
            }

            result = string.CompareOrdinal(@this.os, obj.os);
            if (result < 0)
            {
                return result;
            }

            if (result > 0)
            {
                return result;
            }

            return LanguagePrimitives.HashCompare.GenericComparisonWithComparerIntrinsic(LanguagePrimitives.GenericComparer, @this.mirror, obj.mirror);
        }

        /// <summary>
        /// Receives the files comparison as n and returns it if positive. On zero it compares
        /// prismVersion, prismCommit, dumpScopeText and workspaceSourceRefKind before
        /// CompareProvenanceInputsTail.
        /// </summary>
        internal static int CompareProvenanceInputs(ProvenanceInputs @this, ProvenanceInputs obj, int n, Unit unitVar)
        {
            if (n > 0)
            {
                return n;
            }

            int result;
            result = string.CompareOrdinal(@this.prismVersion, obj.prismVersion);
            if (result < 0)
            {
                return result;
            }

            if (result > 0)
            {
                return result;
            }

            result = string.CompareOrdinal(@this.prismCommit, obj.prismCommit);
            if (result < 0)
            {
                return result;
            }

            if (result > 0)
            {
                return result;
            }

            result = string.CompareOrdinal(@this.dumpScopeText, obj.dumpScopeText);
            if (result < 0)
            {
                return result;
            }

            if (result > 0)
            {
                return result;
            }

            result = string.CompareOrdinal(@this.workspaceSourceRefKind, obj.workspaceSourceRefKind);
            if (result < 0)
            {
                return result;
            }

            if (result > 0)
            {
                return result;
            }

            return CompareProvenanceInputsTail(@this, obj, null);
        }

        /// <summary>
        /// Same final keys as CompareProvenanceInputsTail, but the mirror options are compared with
        /// the caller's comparer instead of the default one.
        /// </summary>
        internal static int CompareProvenanceInputsFields(IComparer comp, ProvenanceInputs @this, ProvenanceInputs objTemp, Unit unitVar)
        {
            int num = string.CompareOrdinal(@this.workspaceRootBasename, objTemp.workspaceRootBasename);
            if (num < 0)
            {
                return num;
            }

            if (num > 0)
            {
                return num;
            }

            int num2;
            int num3 = @this.objectCount;
            int num4 = objTemp.objectCount;
            num2 = ((num3 > num4) ? 1 : 0) - ((num3 < num4) ? 1 : 0);
            if (num2 < 0)
            {
                return num2;
            }

            if (num2 > 0)
            {
                return num2;
            }

            num3 = string.CompareOrdinal(@this.runtime, objTemp.runtime);
            if (num3 < 0)
            {
                return num3;
            }

            if (num3 > 0)
            {
                return num3;
            }

            num4 = string.CompareOrdinal(@this.os, objTemp.os);
            if (num4 < 0)
            {
                return num4;
            }

            if (num4 > 0)
            {
                return num4;
            }

            return LanguagePrimitives.HashCompare.GenericComparisonWithComparerIntrinsic(comp, @this.mirror, objTemp.mirror);
        }

        /// <summary>
        /// Counterpart of CompareProvenanceInputs for the comparer overload: it handles n the same
        /// way and carries comp through to CompareProvenanceInputsFields.
        /// </summary>
        internal static int CompareProvenanceInputsOrdered(IComparer comp, ProvenanceInputs @this, ProvenanceInputs objTemp, int n, Unit unitVar)
        {
            if (n > 0)
            {
                return n;
            }

            int num = string.CompareOrdinal(@this.prismVersion, objTemp.prismVersion);
            if (num < 0)
            {
                return num;
            }

            if (num > 0)
            {
                return num;
            }

            int num2 = string.CompareOrdinal(@this.prismCommit, objTemp.prismCommit);
            if (num2 < 0)
            {
                return num2;
            }

            if (num2 > 0)
            {
                return num2;
            }

            int num3 = string.CompareOrdinal(@this.dumpScopeText, objTemp.dumpScopeText);
            if (num3 < 0)
            {
                return num3;
            }

            if (num3 > 0)
            {
                return num3;
            }

            int num4 = string.CompareOrdinal(@this.workspaceSourceRefKind, objTemp.workspaceSourceRefKind);
            if (num4 < 0)
            {
                return num4;
            }

            if (num4 > 0)
            {
                return num4;
            }

            return CompareProvenanceInputsFields(comp, @this, objTemp, null);
        }

        /// <summary>
        /// Folds the mirror option first and the files array last, with the scalar fields in
        /// reverse declaration order between them. comp is used for the two structured fields, so
        /// file hashes come from each InputRecord's own structural hash.
        /// </summary>
        internal static int HashProvenanceInputs(IEqualityComparer comp, ProvenanceInputs @this, Unit unitVar)
        {
            int num = 0;
            int num2 = -1640531527 + (LanguagePrimitives.HashCompare.GenericHashWithComparerIntrinsic(comp, @this.mirror) + ((num << 6) + (num >> 2)));
            int num3 = -1640531527;
            string text = @this.os;
            int num4;
            if (text != null)
            {
                num4 = text.GetHashCode();
            }
            else
            {
                num4 = 0;
            }

            num2 = num3 + (num4 + ((num2 << 6) + (num2 >> 2)));
            int num5 = -1640531527;
            text = @this.runtime;
            int num6;
            if (text != null)
            {
                num6 = text.GetHashCode();
            }
            else
            {
                num6 = 0;
            }

            num2 = num5 + (num6 + ((num2 << 6) + (num2 >> 2)));
            int num7 = -1640531527 + @this.objectCount;
            num2 = num7 + ((num2 << 6) + (num2 >> 2));
            int num8 = -1640531527;
            text = @this.workspaceRootBasename;
            int num9;
            if (text != null)
            {
                num9 = text.GetHashCode();
            }
            else
            {
                num9 = 0;
            }

            num2 = num8 + (num9 + ((num2 << 6) + (num2 >> 2)));
            int num10 = -1640531527;
            text = @this.workspaceSourceRefKind;
            int num11;
            if (text != null)
            {
                num11 = text.GetHashCode();
            }
            else
            {
                num11 = 0;
            }

            num2 = num10 + (num11 + ((num2 << 6) + (num2 >> 2)));
            int num12 = -1640531527;
            text = @this.dumpScopeText;
            int num13;
            if (text != null)
            {
                num13 = text.GetHashCode();
            }
            else
            {
                num13 = 0;
            }

            num2 = num12 + (num13 + ((num2 << 6) + (num2 >> 2)));
            int num14 = -1640531527;
            text = @this.prismCommit;
            int num15;
            if (text != null)
            {
                num15 = text.GetHashCode();
            }
            else
            {
                num15 = 0;
            }

            num2 = num14 + (num15 + ((num2 << 6) + (num2 >> 2)));
            int num16 = -1640531527;
            text = @this.prismVersion;
            int num17;
            if (text != null)
            {
                num17 = text.GetHashCode();
            }
            else
            {
                num17 = 0;
            }

            num2 = num16 + (num17 + ((num2 << 6) + (num2 >> 2)));
            int num18 = -1640531527 + (LanguagePrimitives.HashCompare.GenericHashWithComparerIntrinsic(comp, @this.files) + ((num2 << 6) + (num2 >> 2)));
            return num18;
        }

        /// <summary>
        /// Scalar and mirror checks for Equals with a comparer, run only after the files arrays
        /// matched. The mirror options are compared with the same comp.
        /// </summary>
        internal static bool ProvenanceInputsEqualsTail(ProvenanceInputs @this, ProvenanceInputs obj, IEqualityComparer comp, Unit unitVar)
        {
            if (string.Equals(@this.prismVersion, obj.prismVersion))
            {
                if (string.Equals(@this.prismCommit, obj.prismCommit))
                {
                    if (string.Equals(@this.dumpScopeText, obj.dumpScopeText))
                    {
                        if (string.Equals(@this.workspaceSourceRefKind, obj.workspaceSourceRefKind))
                        {
                            if (string.Equals(@this.workspaceRootBasename, obj.workspaceRootBasename))
                            {
                                if (@this.objectCount == obj.objectCount)
                                {
                                    if (string.Equals(@this.runtime, obj.runtime))
                                    {
                                        if (string.Equals(@this.os, obj.os))
                                        {
                                            return LanguagePrimitives.HashCompare.GenericEqualityWithComparerIntrinsic(comp, @this.mirror, obj.mirror);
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

                    return false;
                }

                return false;
            }

            return false;
        }

        /// <summary>
        /// Full equality for Equals(ProvenanceInputs): the files arrays element by element, the
        /// eight scalar fields in declaration order, then the mirror option.
        /// </summary>
        internal static bool ProvenanceInputsEquals(ProvenanceInputs @this, ProvenanceInputs obj, Unit unitVar)
        {
            if (LanguagePrimitives.HashCompare.GenericEqualityERIntrinsic(@this.files, obj.files))
            {
                if (string.Equals(@this.prismVersion, obj.prismVersion))
                {
                    if (string.Equals(@this.prismCommit, obj.prismCommit))
                    {
                        if (string.Equals(@this.dumpScopeText, obj.dumpScopeText))
                        {
                            if (string.Equals(@this.workspaceSourceRefKind, obj.workspaceSourceRefKind))
                            {
                                if (string.Equals(@this.workspaceRootBasename, obj.workspaceRootBasename))
                                {
                                    if (@this.objectCount == obj.objectCount)
                                    {
                                        if (string.Equals(@this.runtime, obj.runtime))
                                        {
                                            if (string.Equals(@this.os, obj.os))
                                            {
                                                return LanguagePrimitives.HashCompare.GenericEqualityERIntrinsic(@this.mirror, obj.mirror);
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

                        return false;
                    }

                    return false;
                }

                return false;
            }

            return false;
        }

        /// <summary>
        /// Sort comparer for dumpAll that looks only at relPath, ordinally. It derives from the
        /// two-argument optimized closure type, so both records are passed in one Invoke call. It
        /// holds no state, and one shared Instance serves every sort.
        /// </summary>
        [Serializable]
        internal sealed class InputRecordComparer : OptimizedClosures.FSharpFunc<InputRecord, InputRecord, int>
        {
            [DebuggerNonUserCode]
            internal InputRecordComparer()
            {
            }

            public override int Invoke(InputRecord left, InputRecord right)
            {
                // Returns the raw ordinal difference. A null record in inputs.files throws
                // NullReferenceException here and ends dumpAll before any file is written.
                return string.CompareOrdinal(left.relPath, right.relPath);
            }

            internal static readonly InputRecordComparer Instance = new InputRecordComparer();
        }

        /// <summary>
        /// Holds the formatter after its first int has been applied; Invoke passes the second int
        /// to it and returns the finished string.
        /// </summary>
        [Serializable]
        internal sealed class PartialIntFormatter : FSharpFunc<int, string>
        {
            [DebuggerBrowsable(DebuggerBrowsableState.Never)]
            public FSharpFunc<int, string> inner;

            [DebuggerNonUserCode]
            internal PartialIntFormatter(FSharpFunc<int, string> inner)
            {
                this.inner = inner;
            }

            public override string Invoke(int value)
            {
                return inner.Invoke(value);
            }
        }

        /// <summary>
        /// Curried step for the schema-version text: Invoke applies the first int and returns a
        /// PartialIntFormatter awaiting the second. Because this type is a plain one-argument
        /// closure, InvokeFast in dumpAll goes through these two single steps.
        /// </summary>
        [Serializable]
        internal sealed class IntFormatterFactory : FSharpFunc<int, FSharpFunc<int, string>>
        {
            [DebuggerBrowsable(DebuggerBrowsableState.Never)]
            public FSharpFunc<int, FSharpFunc<int, string>> formatter;

            [DebuggerNonUserCode]
            internal IntFormatterFactory(FSharpFunc<int, FSharpFunc<int, string>> formatter)
            {
                this.formatter = formatter;
            }

            public override FSharpFunc<int, string> Invoke(int first)
            {
                FSharpFunc<int, string> arg = formatter.Invoke(first);
                return new PartialIntFormatter(arg);
            }
        }
    }
}
