/*
 * Defines the row shapes for a workspace's diagnostics output and the two routines that fill them
 * from a workspace context's index. dumpSummary copies the indexed scan into a list once. It
 * counts every descriptor, those with a clean index node and those that failed, adds the
 * dependency count, and hands a single counter row to writeStream. dumpParseFailures runs each
 * scanned descriptor through ParseFailureMapper, which checks the index's recorded failures first
 * and node ParseError flags second, and CreateParseFailure turns each hit into a row keyed by its
 * object key. The record classes fix their JSON names and column order and give value equality
 * over their fields with matching hash functions; each dump routine returns whatever writeStream
 * returns for its stream.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Microsoft.FSharp.Collections;
using Microsoft.FSharp.Core;
using Vallavan.Index;
using Vallavan.Syntax;
using ObjectDescriptor = Vallavan.Syntax.ObjectDescriptor;

namespace Vallavan.Services.Dump.Canonical.Diagnostics;

[CompilationMapping(SourceConstructFlags.Module)]
public static partial class DiagnosticsStreams
{
    /// <summary>
    /// A public const is copied into every assembly that reads it at compile time, so changing this
    /// value needs the consuming assemblies rebuilt before they see it.
    /// </summary>
    [System.Diagnostics.DebuggerBrowsable(System.Diagnostics.DebuggerBrowsableState.Never)]
    public const int DiagnosticsSchema = 1;

    // WorkspaceDiagnostics: scalar counters.
    [Serializable]
    [CompilationMapping(SourceConstructFlags.RecordType)]
    public sealed class WorkspaceDiagnosticsRecord : IEquatable<WorkspaceDiagnosticsRecord>, System.Collections.IStructuralEquatable, IComparable<WorkspaceDiagnosticsRecord>, IComparable, System.Collections.IStructuralComparable
    {
        /// <summary>
        /// The four counters live in internal fields hidden from the debugger and are read through
        /// the getters below; nothing in this class changes them after construction.
        /// </summary>
        [System.Diagnostics.DebuggerBrowsable(System.Diagnostics.DebuggerBrowsableState.Never)]
        internal int objectCount;
        [System.Diagnostics.DebuggerBrowsable(System.Diagnostics.DebuggerBrowsableState.Never)]
        internal int parsedCount;
        [System.Diagnostics.DebuggerBrowsable(System.Diagnostics.DebuggerBrowsableState.Never)]
        internal int failedCount;
        [System.Diagnostics.DebuggerBrowsable(System.Diagnostics.DebuggerBrowsableState.Never)]
        internal int edgeCount;

        /// <summary>
        /// Constructor parameter order, field order and JSON order are the same, which keeps
        /// positional construction and serialized column order in step.
        /// </summary>
        public WorkspaceDiagnosticsRecord(int objectCount, int parsedCount, int failedCount, int edgeCount)
        {
            this.objectCount = objectCount;
            this.parsedCount = parsedCount;
            this.failedCount = failedCount;
            this.edgeCount = edgeCount;
        }

        /// <summary>
        /// The CompilationMapping index and JsonPropertyOrder both follow constructor order, so
        /// JSON lists objectCount, parsedCount, failedCount and edgeCount in that order under the
        /// lowercase names given.
        /// </summary>
        [CompilationMapping(SourceConstructFlags.Field, 0)]
        [System.Text.Json.Serialization.JsonPropertyName("objectCount")]
        [System.Text.Json.Serialization.JsonPropertyOrder(0)]
        public int ObjectCount { get { return objectCount; } }
        [CompilationMapping(SourceConstructFlags.Field, 1)]
        [System.Text.Json.Serialization.JsonPropertyName("parsedCount")]
        [System.Text.Json.Serialization.JsonPropertyOrder(1)]
        public int ParsedCount { get { return parsedCount; } }
        [CompilationMapping(SourceConstructFlags.Field, 2)]
        [System.Text.Json.Serialization.JsonPropertyName("failedCount")]
        [System.Text.Json.Serialization.JsonPropertyOrder(2)]
        public int FailedCount { get { return failedCount; } }
        [CompilationMapping(SourceConstructFlags.Field, 3)]
        [System.Text.Json.Serialization.JsonPropertyName("edgeCount")]
        [System.Text.Json.Serialization.JsonPropertyOrder(3)]
        public int EdgeCount { get { return edgeCount; } }

        public override string ToString()
        {
            // Uses F#'s structured %+A printer, which writes the record with its field names; this
            // text is for display and is not the JSON layout.
            return Microsoft.FSharp.Core.ExtraTopLevelOperators.PrintFormatToString(new Microsoft.FSharp.Core.PrintfFormat<
                FSharpFunc<WorkspaceDiagnosticsRecord, string>, Unit, string, string, WorkspaceDiagnosticsRecord>("%+A")).Invoke(this);
        }

        /// <summary>
        /// A null argument sorts before this instance. Real comparison is delegated to CompareDiagnostics, whose
        /// order is not shown here.
        /// </summary>
        public int CompareTo(WorkspaceDiagnosticsRecord obj)
        {
            if (this != null) {
                if (obj != null) {
                    return CompareDiagnostics(this, obj, null);
                } else {
                    return 1;
                }
            } else if (obj != null) {
                return -1;
            } else {
                return 0;
            }
        }

        public int CompareTo(object obj)
        {
            // The cast throws InvalidCastException for an argument of another type; a null
            // argument casts to null and so compares as greater, returning 1.
            return CompareTo((WorkspaceDiagnosticsRecord)obj);
        }

        /// <summary>
        /// Here the comparer argument is not forwarded, and comparison goes to CompareDiagnosticsStructurally instead of CompareDiagnostics.
        /// Sort order under this overload is only as consistent as those two helpers.
        /// </summary>
        public int CompareTo(object obj, System.Collections.IComparer comp)
        {
            // Same cast rules as the one-argument object overload: another type throws, and null
            // yields 1 because this instance sorts after it.
            WorkspaceDiagnosticsRecord x = (WorkspaceDiagnosticsRecord)obj;
            if (this != null) {
                if (x != null) {
                    return CompareDiagnosticsStructurally(this, x, null);
                } else {
                    return 1;
                }
            } else if (x != null) {
                return -1;
            } else {
                return 0;
            }
        }

        /// <summary>
        /// Hashes by folding each counter into a running value as constant plus field plus (num
        /// &lt;&lt; 6) plus (num &gt;&gt; 2); the comparer argument plays no part because every
        /// field is an int.
        /// </summary>
        public int GetHashCode(System.Collections.IEqualityComparer comp)
        {
            if (this != null) {
                int num = 0;
                // Fields are folded in reverse declaration order, so EdgeCount goes first and
                // ObjectCount last; with num starting at 0 the shift terms vanish, so an EdgeCount
                // of 5 gives -1640531522 before FailedCount is folded in.
                num = -1640531527 + (EdgeCount + ((num << 6) + (num >> 2)));
                num = -1640531527 + (FailedCount + ((num << 6) + (num >> 2)));
                num = -1640531527 + (ParsedCount + ((num << 6) + (num >> 2)));
                num = -1640531527 + (ObjectCount + ((num << 6) + (num >> 2)));
                return num;
            }
            return 0;
        }

        /// <summary>
        /// The comparer overload does not read comp, so this hash equals the one any comparer would
        /// produce.
        /// </summary>
        public sealed override int GetHashCode()
        {
            return GetHashCode(LanguagePrimitives.GenericEqualityComparer);
        }

        /// <summary>
        /// Compares the four counters in declaration order and stops at the first that differs;
        /// comp is not consulted, and records that pass this test hash equally under the function
        /// above.
        /// </summary>
        public bool Equals(WorkspaceDiagnosticsRecord obj, System.Collections.IEqualityComparer comp)
        {
            if (this != null) {
                if (obj != null) {
                    if (ObjectCount == obj.ObjectCount) {
                        if (ParsedCount == obj.ParsedCount) {
                            if (FailedCount == obj.FailedCount) {
                                return EdgeCount == obj.EdgeCount;
                            } else {
                                return false;
                            }
                        } else {
                            return false;
                        }
                    } else {
                        return false;
                    }
                } else {
                    return false;
                }
            } else {
                // This branch runs only when this is null; the result is true exactly when obj is
                // null as well.
                return !(obj != null);
            }
        }

        public bool Equals(object obj, System.Collections.IEqualityComparer comp)
        {
            // An argument of another type, or null, gives false without a cast; a matching record
            // is compared field by field with comp passed on.
            WorkspaceDiagnosticsRecord x = this;
            if (obj is WorkspaceDiagnosticsRecord y) {
                return x.Equals(y, comp);
            }
            return false;
        }

        /// <summary>
        /// The same four-field test as the comparer overload, used by IEquatable callers and by
        /// Equals(object) below.
        /// </summary>
        public bool Equals(WorkspaceDiagnosticsRecord obj)
        {
            if (this != null) {
                if (obj != null) {
                    if (ObjectCount == obj.ObjectCount) {
                        if (ParsedCount == obj.ParsedCount) {
                            if (FailedCount == obj.FailedCount) {
                                return EdgeCount == obj.EdgeCount;
                            } else {
                                return false;
                            }
                        } else {
                            return false;
                        }
                    } else {
                        return false;
                    }
                } else {
                    return false;
                }
            } else {
                return !(obj != null);
            }
        }

        public sealed override bool Equals(object obj)
        {
            if (obj is WorkspaceDiagnosticsRecord y) {
                return Equals(y);
            }
            return false;
        }
    }

    // ParseFailure (one row per parse-error ObjectReference). Columns in order.
    [Serializable]
    [CompilationMapping(SourceConstructFlags.RecordType)]
    public sealed class ParseFailureRecord : IEquatable<ParseFailureRecord>, System.Collections.IStructuralEquatable
    {
        /// <summary>
        /// Six columns in constructor order. objectId is null when the reference is not an id
        /// reference (see idOpt), and the two exception columns are empty strings for a row built
        /// from a node flagged ParseError with no recorded exception.
        /// </summary>
        [System.Diagnostics.DebuggerBrowsable(System.Diagnostics.DebuggerBrowsableState.Never)]
        internal string objectKey;
        [System.Diagnostics.DebuggerBrowsable(System.Diagnostics.DebuggerBrowsableState.Never)]
        internal string objectType;
        [System.Diagnostics.DebuggerBrowsable(System.Diagnostics.DebuggerBrowsableState.Never)]
        internal int? objectId;
        [System.Diagnostics.DebuggerBrowsable(System.Diagnostics.DebuggerBrowsableState.Never)]
        internal string objectName;
        [System.Diagnostics.DebuggerBrowsable(System.Diagnostics.DebuggerBrowsableState.Never)]
        internal string exceptionType;
        [System.Diagnostics.DebuggerBrowsable(System.Diagnostics.DebuggerBrowsableState.Never)]
        internal string exceptionMessage;

        /// <summary>
        /// Stores the arguments as given, nulls included; the hash gives a null string 0, and
        /// equality treats a null string as equal only to null.
        /// </summary>
        public ParseFailureRecord(string objectKey, string objectType, int? objectId, string objectName, string exceptionType, string exceptionMessage)
        {
            this.objectKey = objectKey;
            this.objectType = objectType;
            this.objectId = objectId;
            this.objectName = objectName;
            this.exceptionType = exceptionType;
            this.exceptionMessage = exceptionMessage;
        }

        /// <summary>
        /// JSON names and order follow constructor order, so objectKey is the first serialized
        /// column and exceptionMessage the last.
        /// </summary>
        [CompilationMapping(SourceConstructFlags.Field, 0)]
        [System.Text.Json.Serialization.JsonPropertyName("objectKey")]
        [System.Text.Json.Serialization.JsonPropertyOrder(0)]
        public string ObjectKey { get { return objectKey; } }
        [CompilationMapping(SourceConstructFlags.Field, 1)]
        [System.Text.Json.Serialization.JsonPropertyName("objectType")]
        [System.Text.Json.Serialization.JsonPropertyOrder(1)]
        public string ObjectType { get { return objectType; } }
        [CompilationMapping(SourceConstructFlags.Field, 2)]
        [System.Text.Json.Serialization.JsonPropertyName("objectId")]
        [System.Text.Json.Serialization.JsonPropertyOrder(2)]
        public int? ObjectId { get { return objectId; } }
        [CompilationMapping(SourceConstructFlags.Field, 3)]
        [System.Text.Json.Serialization.JsonPropertyName("objectName")]
        [System.Text.Json.Serialization.JsonPropertyOrder(3)]
        public string ObjectName { get { return objectName; } }
        [CompilationMapping(SourceConstructFlags.Field, 4)]
        [System.Text.Json.Serialization.JsonPropertyName("exceptionType")]
        [System.Text.Json.Serialization.JsonPropertyOrder(4)]
        public string ExceptionType { get { return exceptionType; } }
        [CompilationMapping(SourceConstructFlags.Field, 5)]
        [System.Text.Json.Serialization.JsonPropertyName("exceptionMessage")]
        [System.Text.Json.Serialization.JsonPropertyOrder(5)]
        public string ExceptionMessage { get { return exceptionMessage; } }

        public override string ToString()
        {
            // Structured %+A display text with field names, separate from the JSON form.
            return Microsoft.FSharp.Core.ExtraTopLevelOperators.PrintFormatToString(new Microsoft.FSharp.Core.PrintfFormat<
                FSharpFunc<ParseFailureRecord, string>, Unit, string, string, ParseFailureRecord>("%+A")).Invoke(this);
        }

        /// <summary>
        /// Delegates to ComputeParseFailureHash, passing comp so that ObjectId is hashed by the
        /// same comparer Equals uses for it.
        /// </summary>
        public int GetHashCode(System.Collections.IEqualityComparer comp)
        {
            if (this != null) {
                return ComputeParseFailureHash(comp, this, null);
            }
            return 0;
        }

        /// <summary>
        /// Routes through the comparer overload with F#'s generic equality comparer.
        /// </summary>
        public sealed override int GetHashCode()
        {
            return GetHashCode(LanguagePrimitives.GenericEqualityComparer);
        }

        /// <summary>
        /// String columns are compared with static string.Equals, which is ordinal and
        /// case-sensitive and treats two nulls as equal; only ObjectId goes through comp, and the
        /// test stops at the first column that differs.
        /// </summary>
        public bool Equals(ParseFailureRecord obj, System.Collections.IEqualityComparer comp)
        {
            if (this != null) {
                if (obj != null) {
                    if (string.Equals(ObjectKey, obj.ObjectKey)) {
                        if (string.Equals(ObjectType, obj.ObjectType)) {
                            // ObjectId is an int?, so two null ids match and a null id never
                            // matches a present one.
                            if (LanguagePrimitives.HashCompare.GenericEqualityWithComparerIntrinsic(comp, ObjectId, obj.ObjectId)) {
                                if (string.Equals(ObjectName, obj.ObjectName)) {
                                    if (string.Equals(ExceptionType, obj.ExceptionType)) {
                                        return string.Equals(ExceptionMessage, obj.ExceptionMessage);
                                    } else {
                                        return false;
                                    }
                                } else {
                                    return false;
                                }
                            } else {
                                return false;
                            }
                        } else {
                            return false;
                        }
                    } else {
                        return false;
                    }
                } else {
                    return false;
                }
            } else {
                return !(obj != null);
            }
        }

        public bool Equals(object obj, System.Collections.IEqualityComparer comp)
        {
            // An argument of another type, or null, gives false; otherwise the typed comparer
            // overload decides.
            ParseFailureRecord x = this;
            if (obj is ParseFailureRecord y) {
                return x.Equals(y, comp);
            }
            return false;
        }

        /// <summary>
        /// Like the comparer overload, except that ObjectId uses F#'s ER equality; for int? this
        /// still means two nulls or two equal ids match.
        /// </summary>
        public bool Equals(ParseFailureRecord obj)
        {
            if (this != null) {
                if (obj != null) {
                    if (string.Equals(ObjectKey, obj.ObjectKey)) {
                        if (string.Equals(ObjectType, obj.ObjectType)) {
                            if (LanguagePrimitives.HashCompare.GenericEqualityERIntrinsic(ObjectId, obj.ObjectId)) {
                                if (string.Equals(ObjectName, obj.ObjectName)) {
                                    if (string.Equals(ExceptionType, obj.ExceptionType)) {
                                        return string.Equals(ExceptionMessage, obj.ExceptionMessage);
                                    } else {
                                        return false;
                                    }
                                } else {
                                    return false;
                                }
                            } else {
                                return false;
                            }
                        } else {
                            return false;
                        }
                    } else {
                        return false;
                    }
                } else {
                    return false;
                }
            } else {
                return !(obj != null);
            }
        }

        public sealed override bool Equals(object obj)
        {
            // Falls through to false for null or for any other type, with no exception.
            if (obj is ParseFailureRecord y) {
                return Equals(y);
            }
            return false;
        }
    }

    // Row keyed by a QualifiableReference that matches no indexed Object.
    [Serializable]
    [CompilationMapping(SourceConstructFlags.RecordType)]
    public sealed class UnresolvedReferenceRecord : IEquatable<UnresolvedReferenceRecord>, System.Collections.IStructuralEquatable, IComparable<UnresolvedReferenceRecord>, IComparable, System.Collections.IStructuralComparable
    {
        /// <summary>
        /// Three string columns; unlike ParseFailureRecord, this record supports ordering as well
        /// as equality.
        /// </summary>
        [System.Diagnostics.DebuggerBrowsable(System.Diagnostics.DebuggerBrowsableState.Never)]
        internal string qualifiableRefKey;
        [System.Diagnostics.DebuggerBrowsable(System.Diagnostics.DebuggerBrowsableState.Never)]
        internal string objectType;
        [System.Diagnostics.DebuggerBrowsable(System.Diagnostics.DebuggerBrowsableState.Never)]
        internal string name;

        /// <summary>
        /// Stores the three strings as given; nulls are allowed, and ordering, hashing and equality
        /// below all accept them.
        /// </summary>
        public UnresolvedReferenceRecord(string qualifiableRefKey, string objectType, string name)
        {
            this.qualifiableRefKey = qualifiableRefKey;
            this.objectType = objectType;
            this.name = name;
        }

        /// <summary>
        /// JSON names and order follow constructor order: qualifiableRefKey, then objectType, then
        /// name.
        /// </summary>
        [CompilationMapping(SourceConstructFlags.Field, 0)]
        [System.Text.Json.Serialization.JsonPropertyName("qualifiableRefKey")]
        [System.Text.Json.Serialization.JsonPropertyOrder(0)]
        public string QualifiableRefKey { get { return qualifiableRefKey; } }
        [CompilationMapping(SourceConstructFlags.Field, 1)]
        [System.Text.Json.Serialization.JsonPropertyName("objectType")]
        [System.Text.Json.Serialization.JsonPropertyOrder(1)]
        public string ObjectType { get { return objectType; } }
        [CompilationMapping(SourceConstructFlags.Field, 2)]
        [System.Text.Json.Serialization.JsonPropertyName("name")]
        [System.Text.Json.Serialization.JsonPropertyOrder(2)]
        public string Name { get { return name; } }

        public override string ToString()
        {
            // Structured %+A display text with field names.
            return Microsoft.FSharp.Core.ExtraTopLevelOperators.PrintFormatToString(new Microsoft.FSharp.Core.PrintfFormat<
                FSharpFunc<UnresolvedReferenceRecord, string>, Unit, string, string, UnresolvedReferenceRecord>("%+A")).Invoke(this);
        }

        /// <summary>
        /// Orders ordinally, column by column: QualifiableRefKey, then ObjectType, then Name, with
        /// a later column deciding only when all earlier ones tie. For example, equal keys with
        /// types "T" and "U" give a negative result whatever the names are; string.CompareOrdinal
        /// puts null before any string.
        /// </summary>
        public int CompareTo(UnresolvedReferenceRecord obj)
        {
            if (this != null) {
                if (obj != null) {
                    int num;
                    num = string.CompareOrdinal(QualifiableRefKey, obj.QualifiableRefKey);
                    if (num < 0) {
                        return num;
                    } else if (num > 0) {
                        return num;
                    } else {
                        int num2 = string.CompareOrdinal(ObjectType, obj.ObjectType);
                        if (num2 < 0) {
                            return num2;
                        } else if (num2 > 0) {
                            return num2;
                        } else {
                            return string.CompareOrdinal(Name, obj.Name);
                        }
                    }
                } else {
                    // A null argument sorts before this instance.
                    return 1;
                }
            } else if (obj != null) {
                return -1;
            } else {
                return 0;
            }
        }

        public int CompareTo(object obj)
        {
            // The cast throws InvalidCastException for another type; null casts to null and so
            // returns 1.
            return CompareTo((UnresolvedReferenceRecord)obj);
        }

        /// <summary>
        /// comp is ignored; the order is the same ordinal three-column order as
        /// CompareTo(UnresolvedReferenceRecord), so both overloads agree on every pair.
        /// </summary>
        public int CompareTo(object obj, System.Collections.IComparer comp)
        {
            UnresolvedReferenceRecord x = (UnresolvedReferenceRecord)obj;
            if (this != null) {
                if (x != null) {
                    int num = string.CompareOrdinal(QualifiableRefKey, x.QualifiableRefKey);
                    if (num < 0) {
                        return num;
                    } else if (num > 0) {
                        return num;
                    } else {
                        int num2 = string.CompareOrdinal(ObjectType, x.ObjectType);
                        if (num2 < 0) {
                            return num2;
                        } else if (num2 > 0) {
                            return num2;
                        } else {
                            return string.CompareOrdinal(Name, x.Name);
                        }
                    }
                } else {
                    return 1;
                }
            } else if (x != null) {
                return -1;
            } else {
                return 0;
            }
        }

        /// <summary>
        /// Folds Name, then ObjectType, then QualifiableRefKey (the reverse of column order) with
        /// the same constant-and-shift step as the other records; string.GetHashCode is ordinal, so
        /// the hash agrees with the ordinal equality below.
        /// </summary>
        public int GetHashCode(System.Collections.IEqualityComparer comp)
        {
            if (this != null) {
                int num = 0;
                int num2 = -1640531527;
                string text = Name;
                int num3;
                // A null string contributes 0 instead of throwing, matching equality, where two
                // nulls count as equal.
                if (text == null) {
                    num3 = 0;
                } else {
                    num3 = text.GetHashCode();
                }
                num = num2 + (num3 + ((num << 6) + (num >> 2)));
                int num4 = -1640531527;
                text = ObjectType;
                int num5;
                if (text == null) {
                    num5 = 0;
                } else {
                    num5 = text.GetHashCode();
                }
                num = num4 + (num5 + ((num << 6) + (num >> 2)));
                int num6 = -1640531527;
                text = QualifiableRefKey;
                int num7;
                if (text == null) {
                    num7 = 0;
                } else {
                    num7 = text.GetHashCode();
                }
                num = num6 + (num7 + ((num << 6) + (num >> 2)));
                return num;
            }
            return 0;
        }

        public sealed override int GetHashCode()
        {
            // Routes through the comparer overload, which does not use its comparer.
            return GetHashCode(LanguagePrimitives.GenericEqualityComparer);
        }

        /// <summary>
        /// Ordinal equality on all three columns in order; comp is not used because every column is
        /// a string.
        /// </summary>
        public bool Equals(UnresolvedReferenceRecord obj, System.Collections.IEqualityComparer comp)
        {
            if (this != null) {
                if (obj != null) {
                    if (string.Equals(QualifiableRefKey, obj.QualifiableRefKey)) {
                        if (string.Equals(ObjectType, obj.ObjectType)) {
                            return string.Equals(Name, obj.Name);
                        } else {
                            return false;
                        }
                    } else {
                        return false;
                    }
                } else {
                    return false;
                }
            } else {
                return !(obj != null);
            }
        }

        public bool Equals(object obj, System.Collections.IEqualityComparer comp)
        {
            UnresolvedReferenceRecord x = this;
            if (obj is UnresolvedReferenceRecord y) {
                return x.Equals(y, comp);
            }
            return false;
        }

        /// <summary>
        /// The same three-column ordinal test as the comparer overload.
        /// </summary>
        public bool Equals(UnresolvedReferenceRecord obj)
        {
            if (this != null) {
                if (obj != null) {
                    if (string.Equals(QualifiableRefKey, obj.QualifiableRefKey)) {
                        if (string.Equals(ObjectType, obj.ObjectType)) {
                            return string.Equals(Name, obj.Name);
                        } else {
                            return false;
                        }
                    } else {
                        return false;
                    }
                } else {
                    return false;
                }
            } else {
                return !(obj != null);
            }
        }

        public sealed override bool Equals(object obj)
        {
            // Null or any other type gives false.
            if (obj is UnresolvedReferenceRecord y) {
                return Equals(y);
            }
            return false;
        }
    }

    // The streams `dump` wrote.
    [Serializable]
    [CompilationMapping(SourceConstructFlags.RecordType)]
    public sealed class DiagnosticsDumpResult : IEquatable<DiagnosticsDumpResult>, System.Collections.IStructuralEquatable
    {
        /// <summary>
        /// Maps a stream name to an (int, string) pair, the shape that dumpSummary and
        /// dumpParseFailures return; the constructor stores the reference it is given.
        /// </summary>
        [System.Diagnostics.DebuggerBrowsable(System.Diagnostics.DebuggerBrowsableState.Never)]
        internal IReadOnlyDictionary<string, (int, string)> streams;

        public DiagnosticsDumpResult(IReadOnlyDictionary<string, (int, string)> streams) { this.streams = streams; }

        /// <summary>
        /// Unlike the row records, this property has no JSON name or order attributes.
        /// </summary>
        [CompilationMapping(SourceConstructFlags.Field, 0)]
        public IReadOnlyDictionary<string, (int, string)> Streams { get { return streams; } }

        public override string ToString()
        {
            return Microsoft.FSharp.Core.ExtraTopLevelOperators.PrintFormatToString(new Microsoft.FSharp.Core.PrintfFormat<
                FSharpFunc<DiagnosticsDumpResult, string>, Unit, string, string, DiagnosticsDumpResult>("%+A")).Invoke(this);
        }

        /// <summary>
        /// Hashes the dictionary through F#'s generic hash with comp; a dictionary type without
        /// structural hashing falls back to its own GetHashCode, so the result depends on the
        /// concrete dictionary passed in.
        /// </summary>
        public int GetHashCode(System.Collections.IEqualityComparer comp)
        {
            if (this != null) {
                int num = 0;
                num = -1640531527 + (LanguagePrimitives.HashCompare.GenericHashWithComparerIntrinsic(comp, Streams) + ((num << 6) + (num >> 2)));
                return num;
            }
            return 0;
        }

        public sealed override int GetHashCode()
        {
            return GetHashCode(LanguagePrimitives.GenericEqualityComparer);
        }

        /// <summary>
        /// Equality is whatever F# generic equality gives for the two dictionaries: it depends on
        /// contents only if the concrete type defines it that way, and with default object equality
        /// two separately built dictionaries holding the same entries compare unequal.
        /// </summary>
        public bool Equals(DiagnosticsDumpResult obj, System.Collections.IEqualityComparer comp)
        {
            if (this != null) {
                if (obj != null) {
                    return LanguagePrimitives.HashCompare.GenericEqualityWithComparerIntrinsic(comp, Streams, obj.Streams);
                } else {
                    return false;
                }
            } else {
                return !(obj != null);
            }
        }

        public bool Equals(object obj, System.Collections.IEqualityComparer comp)
        {
            // A non-matching type or null gives false; otherwise the typed comparer overload
            // decides.
            if (obj is DiagnosticsDumpResult y) {
                return Equals(y, comp);
            }
            return false;
        }

        public bool Equals(DiagnosticsDumpResult obj)
        {
            if (this != null) {
                if (obj != null) {
                    // Uses ER generic equality on the dictionaries, with the same dependence on
                    // the dictionary type as the comparer overload.
                    return LanguagePrimitives.HashCompare.GenericEqualityERIntrinsic(Streams, obj.Streams);
                } else {
                    return false;
                }
            } else {
                return !(obj != null);
            }
        }

        public sealed override bool Equals(object obj)
        {
            if (obj is DiagnosticsDumpResult y) {
                return Equals(y);
            }
            return false;
        }
    }

    /// <summary>
    /// Builds the single workspace counter row and writes it to the stream named
    /// diagnostics/workspaceDiagnostics with no key columns; the returned pair is whatever
    /// writeStream returns.
    /// </summary>
    internal static (int, string) dumpSummary(Producer.WorkspaceContext ctx)
    {
        // The scan is copied into an F# list once, so the length and both filters work on the same
        // snapshot instead of enumerating Scan three times.
        FSharpList<ObjectDescriptor> tail = ListModule.OfSeq(ctx.index.Scan);
        int objectCount = tail.Length;
        // parsedCount and failedCount are counted independently. An object with no node and no
        // recorded failure counts in neither, and one with both a failure and a clean node counts
        // in both, so they need not sum to objectCount. For example, 10 scanned, 7 with clean
        // nodes, 2 failures without nodes and 1 with neither gives 10, 7 and 2.
        int parsedCount = SeqModule.Length(SeqModule.Filter(new ParsedObjectFilter(ctx), tail));
        int failedCount = SeqModule.Length(SeqModule.Filter(new FailedObjectFilter(ctx), tail));
        // Counts every item that SerializeDependencies yields, enumerating the whole sequence.
        int edgeCount = SeqModule.Length(ctx.index.SerializeDependencies());
        WorkspaceDiagnosticsRecord record = new WorkspaceDiagnosticsRecord(objectCount, parsedCount, failedCount, edgeCount);
        // The single row pairs the record with an empty key array, which matches the empty
        // key-column list passed before it.
        return DiagnosticsStreams.writeStream(ctx, "diagnostics/workspaceDiagnostics", Array.Empty<string>(), FSharpList<Tuple<WorkspaceDiagnosticsRecord, string[]>>.Cons(new Tuple<WorkspaceDiagnosticsRecord, string[]>(record, Array.Empty<string>()), FSharpList<Tuple<WorkspaceDiagnosticsRecord, string[]>>.Empty));
    }

    /// <summary>
    /// Emits one row per scanned object that failed to load or whose index node has ParseError set.
    /// Objects that parsed produce no row. An empty scan yields an empty stream rather than an
    /// error.
    /// </summary>
    internal static (int, string) dumpParseFailures(Producer.WorkspaceContext ctx)
    {
        // rows is lazy: Seq.choose runs ParseFailureMapper, and with it the index lookups, only
        // when writeStream enumerates it, and again on each enumeration.
        IEnumerable<Tuple<ParseFailureRecord, string[]>> rows;
        FSharpList<ObjectDescriptor> tail = ListModule.OfSeq(ctx.index.Scan);
        // Choose keeps the Some results and drops descriptors mapped to None, which F# represents
        // as null.
        rows = SeqModule.Choose(new ParseFailureMapper(ctx), tail);
        // The single key column, objectKey, lines up with the one-element key array that each row
        // carries from CreateParseFailure.
        return DiagnosticsStreams.writeStream(ctx, "diagnostics/parseFailures", new string[1] {
        "objectKey"}, rows);
    }

    /// <summary>
    /// Folds the six columns in reverse order, ExceptionMessage first and ObjectKey last, with the
    /// same constant-and-shift step as the record hashes. Null strings add 0, string hashes are
    /// ordinal and ObjectId is hashed through comp, which matches the string.Equals and comp checks
    /// in Equals.
    /// </summary>
    internal static int ComputeParseFailureHash(System.Collections.IEqualityComparer comp, ParseFailureRecord record, Unit unitVar)
    {
        int hash = 0;
        hash = -1640531527 + ((record.ExceptionMessage == null ? 0 : record.ExceptionMessage.GetHashCode()) + ((hash << 6) + (hash >> 2)));
        hash = -1640531527 + ((record.ExceptionType == null ? 0 : record.ExceptionType.GetHashCode()) + ((hash << 6) + (hash >> 2)));
        hash = -1640531527 + ((record.ObjectName == null ? 0 : record.ObjectName.GetHashCode()) + ((hash << 6) + (hash >> 2)));
        hash = -1640531527 + (LanguagePrimitives.HashCompare.GenericHashWithComparerIntrinsic(comp, record.ObjectId) + ((hash << 6) + (hash >> 2)));
        hash = -1640531527 + ((record.ObjectType == null ? 0 : record.ObjectType.GetHashCode()) + ((hash << 6) + (hash >> 2)));
        hash = -1640531527 + ((record.ObjectKey == null ? 0 : record.ObjectKey.GetHashCode()) + ((hash << 6) + (hash >> 2)));
        return hash;
    }

    /// <summary>
    /// Predicate behind parsedCount: true only when the index holds a node for the descriptor's
    /// reference and that node's ParseError is false.
    /// </summary>
    [Serializable]
    internal sealed class ParsedObjectFilter : FSharpFunc<ObjectDescriptor, bool>
    {
        public Producer.WorkspaceContext ctx;

        [System.Diagnostics.DebuggerNonUserCode]
        internal ParsedObjectFilter(Producer.WorkspaceContext ctx)
        {
            this.ctx = ctx;
        }

        public override bool Invoke(ObjectDescriptor d)
        {
            // F# represents None as null, so the type test fails for None, and a reference with no
            // node yields false.
            if (ctx.index.Lookup(d.Reference) is FSharpOption<ObjectIndexNode<Unit>> fSharpOption) {
                FSharpOption<ObjectIndexNode<Unit>> fSharpOption2 = fSharpOption;
                ObjectIndexNode<Unit> value = fSharpOption2.Value;
                return !value.ParseError;
            }
            return false;
        }
    }

    /// <summary>
    /// Predicate behind failedCount: true when the index records a failure for the reference, or
    /// else when the reference's node has ParseError set; a reference with neither yields false.
    /// </summary>
    [Serializable]
    internal sealed class FailedObjectFilter : FSharpFunc<ObjectDescriptor, bool>
    {
        public Producer.WorkspaceContext ctx;

        [System.Diagnostics.DebuggerNonUserCode]
        internal FailedObjectFilter(Producer.WorkspaceContext ctx)
        {
            this.ctx = ctx;
        }

        public override bool Invoke(ObjectDescriptor d)
        {
            // A recorded failure decides the result without a node lookup; None is null, so any
            // non-null result means Some.
            if (ctx.index.TryGetFailure(d.Reference) != null) return true;
            if (ctx.index.Lookup(d.Reference) is FSharpOption<ObjectIndexNode<Unit>> fSharpOption) {
                FSharpOption<ObjectIndexNode<Unit>> fSharpOption2 = fSharpOption;
                return fSharpOption2.Value.ParseError;
            }
            return false;
        }
    }

    /// <summary>
    /// Chooser for dumpParseFailures. It applies the same two tests, in the same order, as
    /// FailedObjectFilter, so for the same index contents the number of rows equals failedCount.
    /// </summary>
    [Serializable]
    internal sealed class ParseFailureMapper : FSharpFunc<ObjectDescriptor, FSharpOption<Tuple<ParseFailureRecord, string[]>>>
    {
        public Producer.WorkspaceContext ctx;

        [System.Diagnostics.DebuggerNonUserCode]
        internal ParseFailureMapper(Producer.WorkspaceContext ctx)
        {
            this.ctx = ctx;
        }

        public override FSharpOption<Tuple<ParseFailureRecord, string[]>> Invoke(ObjectDescriptor d)
        {
            ObjectReference oref = d.Reference;
            // An object the loader could not load or parse: the index keeps its exception.
            if (ctx.index.TryGetFailure(oref) is FSharpOption<Exception> failure) {
                // node is passed as null here, so the name comes from the descriptor or the
                // reference, and the recorded exception's type and message fill the last two
                // columns.
                return CreateParseFailure(d, oref, null, failure.Value);
            }
            // A node that is present but parsed gives None, the same as a missing node.
            if (ctx.index.Lookup(oref) is FSharpOption<ObjectIndexNode<Unit>> found && found.Value.ParseError) {
                // No exception exists on this path, so the exception columns become empty strings.
                return CreateParseFailure(d, oref, found.Value, null);
            }
            // null is F#'s None, which Seq.choose drops, so parsed objects and objects unknown to
            // the index produce no row.
            return null;
        }
    }

    internal static int? idOpt(ObjectReference oref)
    {
        // Only an IdReference carries an id; for every other reference kind the objectId column is
        // null.
        return oref.Reference is Reference.IdReference idReference ? new int?(idReference.Item) : null;
    }

    /// <summary>
    /// Builds the row for one failed object. node is null for an object the loader recorded as failed, else it has
    /// ParseError set. The row key equals objectKey, so two references with the same type name and
    /// canonical ref give rows with the same key.
    /// </summary>
    internal static FSharpOption<Tuple<ParseFailureRecord, string[]>> CreateParseFailure(ObjectDescriptor d, ObjectReference oref, ObjectIndexNode<Unit> node, Exception parseException)
    {
        // The objectKey column and the row key are the same string, built from the reference's
        // type name and Producer.canonicalRef and unwrapped from the value composeObjectKey
        // returns.
        string objectKey = Identity.composeObjectKey(oref.TypeName, Producer.canonicalRef(oref)).item.item;
        string objectName;
        // The name falls back in order: the node's name, the descriptor's name, the text of a
        // NameReference via ToAlString(null), then "". For example, a loader failure (node null)
        // whose descriptor has no name and whose reference is a NameReference takes the
        // reference's text.
        if (!string.IsNullOrEmpty(node?.Name)) {
            objectName = node.Name;
        } else if (!string.IsNullOrEmpty(d.Name)) {
            objectName = d.Name;
        } else if (oref.Reference is Reference.NameReference nameReference) {
            objectName = nameReference.Item.ToAlString(null);
        } else {
            objectName = "";
        }
        // Uses the FullName of the runtime type, so a System.FormatException gives
        // "System.FormatException"; both exception columns are empty strings when no exception was
        // passed.
        string exceptionType = parseException is null ? "" : parseException.GetType().FullName;
        string exceptionMessage = parseException is null ? "" : parseException.Message;
        ParseFailureRecord record = new ParseFailureRecord(objectKey, oref.TypeName, idOpt(oref), objectName, exceptionType, exceptionMessage);
        // The result is Some in every case; whether an object counts as failed is decided by the
        // caller before this is reached.
        return FSharpOption<Tuple<ParseFailureRecord, string[]>>.Some(new Tuple<ParseFailureRecord, string[]>(record, new string[] { objectKey }));
    }
}
