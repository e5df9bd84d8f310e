/*
 * Defines two immutable records that MCP resource reads return as JSON: one reports that the
 * symbol index is still loading or has failed and names a resource to poll, the other carries
 * diagnostics counts and detail section names. Each constructor copies its arguments into internal
 * fields, which read-only properties expose under fixed JSON names and order. Both types implement
 * F#-style structural equality, hashing and ordering over those fields, so instances with equal
 * values are equal and can serve as keys or be sorted. Part of the ordering of diagnostics
 * summaries is delegated to DiagnosticsComparers.
 */
using System;
using System.Collections;
using System.ComponentModel;
using System.Diagnostics.CodeAnalysis;
using System.Text.Json.Serialization;
using Microsoft.FSharp.Collections;
using Microsoft.FSharp.Core;
using ReloadWorkspaceTasks;
using Vallavan.Services.ModelContextProtocol.Data;

namespace Vallavan.Services.ModelContextProtocol.Resources
{
    /// <summary>
    /// Returned when a workspace-dependent resource is read before the
    /// symbol index is available. Poll <c>pollResource</c> for the
    /// authoritative status.
    /// </summary>
    [Serializable]
    [Description("Returned when a workspace-dependent resource is read before the symbol index is available.")]
    [CompilationMapping(SourceConstructFlags.RecordType)]
    public sealed class ResourceNotReadyInfo : IEquatable<ResourceNotReadyInfo>, IStructuralEquatable, IComparable<ResourceNotReadyInfo>, IComparable, IStructuralComparable
    {
        /// <summary>
        /// Compared and hashed by its integer value, so ordering follows the numeric values behind
        /// the status, not the 'loading'/'failed' names.
        /// </summary>
        internal McpData.ReadinessStatus readinessStatus;
        internal string messageText;
        internal string pollResourceUri;
        /// <summary>
        /// An F# option; None is null at runtime, so read it through the option helpers rather than
        /// dereferencing it, as the equality, hash and comparison code below does.
        /// </summary>
        internal FSharpOption<string> errorDetail;

        [Description("Readiness of the symbol index: 'loading' or 'failed'. The same value mcp://workspace/symbols/status reports.")]
        [JsonPropertyName("status")]
        [JsonPropertyOrder(0)]
        [CompilationMapping(SourceConstructFlags.Field, 0)]
        public McpData.ReadinessStatus Status
        {
            get { return readinessStatus; }
        }

        [Description("Human-readable description of why the resource is not yet available.")]
        [JsonPropertyName("message")]
        [JsonPropertyOrder(1)]
        [CompilationMapping(SourceConstructFlags.Field, 1)]
        public string Message
        {
            get { return messageText; }
        }

        [Description("Resource URI to poll for the authoritative status.")]
        [JsonPropertyName("pollResource")]
        [JsonPropertyOrder(2)]
        [CompilationMapping(SourceConstructFlags.Field, 2)]
        public string PollResource
        {
            get { return pollResourceUri; }
        }

        [Description("Error detail. Present only when status is 'failed'.")]
        [JsonPropertyName("error")]
        [JsonPropertyOrder(3)]
        [CompilationMapping(SourceConstructFlags.Field, 3)]
        public FSharpOption<string> Error
        {
            get { return errorDetail; }
        }

        /// <summary>
        /// Keeps every field and property of this type through trimming, so reflection-based JSON
        /// serialization and the %A printer still find them.
        /// </summary>
        [DynamicDependency(DynamicallyAccessedMemberTypes.PublicFields |
                           DynamicallyAccessedMemberTypes.NonPublicFields |
                           DynamicallyAccessedMemberTypes.PublicProperties |
                           DynamicallyAccessedMemberTypes.NonPublicProperties,
                           typeof(ResourceNotReadyInfo))]
        public ResourceNotReadyInfo(McpData.ReadinessStatus status, string message, string pollResource, FSharpOption<string> error)
        {
            // No validation: null strings and a None error are stored as given, and nothing here
            // ties a present Error to a 'failed' status.
            readinessStatus = status;
            messageText = message;
            pollResourceUri = pollResource;
            errorDetail = error;
        }

        /// <summary>
        /// Uses F# structured printing with the %+A format, which renders the record with its field
        /// names; the format object is rebuilt on each call.
        /// </summary>
        public override string ToString()
        {
            return ExtraTopLevelOperators.PrintFormatToString<FSharpFunc<ResourceNotReadyInfo, string>>(
                new PrintfFormat<FSharpFunc<ResourceNotReadyInfo, string>, Unit, string, string, ResourceNotReadyInfo>("%+A")).Invoke(this);
        }

        /// <summary>
        /// Orders field by field in declaration order and stops at the first difference. Example:
        /// with equal statuses and messages "a" and "b", the ordinal comparison gives a negative
        /// result and the poll URIs and errors are never looked at.
        /// </summary>
        private int CompareFields(ResourceNotReadyInfo other, IComparer comparer)
        {
            int result = ((int)readinessStatus).CompareTo((int)other.readinessStatus);
            if (result != 0)
            {
                return result;
            }
            // Ordinal, culture-independent comparison by UTF-16 code units; a null string sorts
            // before any non-null one, and this agrees with the ordinal string.Equals used in
            // Equals.
            result = string.CompareOrdinal(messageText, other.messageText);
            if (result != 0)
            {
                return result;
            }
            result = string.CompareOrdinal(pollResourceUri, other.pollResourceUri);
            if (result != 0)
            {
                return result;
            }
            // The only field that goes through comparer, so a custom IComparer given to the
            // structural CompareTo affects just the error detail.
            return LanguagePrimitives.GenericComparisonWithComparer(comparer, errorDetail, other.errorDetail);
        }

        /// <summary>
        /// A null argument returns 1, so null sorts before any instance; otherwise F#'s default
        /// generic comparer is used for the error field.
        /// </summary>
        public int CompareTo(ResourceNotReadyInfo obj)
        {
            if (obj == null)
            {
                return 1;
            }
            return CompareFields(obj, LanguagePrimitives.GenericComparer);
        }

        /// <summary>
        /// A null argument reaches the typed overload and returns 1; an object of any other type
        /// makes the cast throw InvalidCastException.
        /// </summary>
        public int CompareTo(object obj)
        {
            return CompareTo((ResourceNotReadyInfo)obj);
        }

        /// <summary>
        /// Same null and cast rules as CompareTo(object), but comp is carried through to the error
        /// comparison.
        /// </summary>
        public int CompareTo(object obj, IComparer comp)
        {
            ResourceNotReadyInfo other = (ResourceNotReadyInfo)obj;
            if (other == null)
            {
                return 1;
            }
            return CompareFields(other, comp);
        }

        /// <summary>
        /// Folds the fields into hash in reverse declaration order, starting from 0; each step adds
        /// the constant, the field's hash, hash shifted left 6 and hash shifted right 2. Sums
        /// overflow and wrap in the default unchecked context. Each field is hashed the way Equals
        /// compares it, so equal instances hash alike.
        /// </summary>
        public int GetHashCode(IEqualityComparer comp)
        {
            int hash = 0;
            // From a starting hash of 0 the shifts add nothing, so this step yields the constant
            // plus the error's hash; a None error hashes as 0.
            hash = -1640531527 + (LanguagePrimitives.GenericHashWithComparer(comp, errorDetail) + ((hash << 6) + (hash >> 2)));
            // Null strings add 0. String hashes are randomized per process on modern .NET, so the
            // result must not be stored or sent to another process.
            hash = -1640531527 + ((pollResourceUri == null ? 0 : pollResourceUri.GetHashCode()) + ((hash << 6) + (hash >> 2)));
            hash = -1640531527 + ((messageText == null ? 0 : messageText.GetHashCode()) + ((hash << 6) + (hash >> 2)));
            hash = -1640531527 + ((int)readinessStatus + ((hash << 6) + (hash >> 2)));
            return hash;
        }

        public override int GetHashCode()
        {
            // Uses F#'s generic equality comparer, so this matches the hash F# collections compute
            // for the record.
            return GetHashCode(LanguagePrimitives.GenericEqualityComparer);
        }

        /// <summary>
        /// Equal only when all four fields match: status by value, strings ordinally with two nulls
        /// counting as equal, and the error through comp.
        /// </summary>
        public bool Equals(ResourceNotReadyInfo obj, IEqualityComparer comp)
        {
            if (obj == null)
            {
                return false;
            }
            return readinessStatus == obj.readinessStatus
                && string.Equals(messageText, obj.messageText)
                && string.Equals(pollResourceUri, obj.pollResourceUri)
                && LanguagePrimitives.GenericEqualityWithComparer(comp, errorDetail, obj.errorDetail);
        }

        /// <summary>
        /// Anything that is not a ResourceNotReadyInfo, null included, is unequal rather than an
        /// error.
        /// </summary>
        public bool Equals(object obj, IEqualityComparer comp)
        {
            ResourceNotReadyInfo other = obj as ResourceNotReadyInfo;
            if (other != null)
            {
                return Equals(other, comp);
            }
            return false;
        }

        /// <summary>
        /// Same checks as the comparer overload, but the error uses F#'s default equality, with no
        /// comparer argument.
        /// </summary>
        public bool Equals(ResourceNotReadyInfo obj)
        {
            if (obj == null)
            {
                return false;
            }
            return readinessStatus == obj.readinessStatus
                && string.Equals(messageText, obj.messageText)
                && string.Equals(pollResourceUri, obj.pollResourceUri)
                && LanguagePrimitives.GenericEqualityER(errorDetail, obj.errorDetail);
        }

        /// <summary>
        /// Null or another type returns false, whereas CompareTo(object) throws on another type.
        /// </summary>
        public override bool Equals(object obj)
        {
            ResourceNotReadyInfo other = obj as ResourceNotReadyInfo;
            if (other != null)
            {
                return Equals(other);
            }
            return false;
        }
    }

    /// <summary>
    /// Workspace diagnostics summary. The details are served one section
    /// at a time via <c>mcp://workspace/diagnostics/detail/{section}</c>.
    /// </summary>
    [Serializable]
    [Description("Workspace diagnostics summary. Counts and flags only — read mcp://workspace/diagnostics/detail/{section} for details.")]
    [CompilationMapping(SourceConstructFlags.RecordType)]
    public sealed class DiagnosticsSummaryInfo : IEquatable<DiagnosticsSummaryInfo>, IStructuralEquatable, IComparable<DiagnosticsSummaryInfo>, IComparable, IStructuralComparable
    {
        /// <summary>
        /// These counts and the flag are compared, hashed and checked for equality as plain int and
        /// bool values.
        /// </summary>
        internal int errorCount;
        internal int objectCount;
        internal int parsedCount;
        internal int builtInObjectCount;
        internal int unresolvedReferenceCount;
        internal bool hasDiagnosticIssues;
        /// <summary>
        /// An immutable F# list; equality and hashing follow its items in order, so the same names
        /// in a different order make two summaries unequal.
        /// </summary>
        internal FSharpList<string> sectionNames;

        [Description("Number of C/AL objects with parse errors.")]
        [JsonPropertyName("errorCount")]
        [JsonPropertyOrder(0)]
        [CompilationMapping(SourceConstructFlags.Field, 0)]
        public int ErrorCount
        {
            get { return errorCount; }
        }

        [Description("Number of indexed C/AL objects, including the ones that failed to parse and the built-in tables counted in builtInObjectCount.")]
        [JsonPropertyName("objectCount")]
        [JsonPropertyOrder(1)]
        [CompilationMapping(SourceConstructFlags.Field, 1)]
        public int ObjectCount
        {
            get { return objectCount; }
        }

        [Description("Number of objects that parsed successfully, including the built-in tables.")]
        [JsonPropertyName("parsedCount")]
        [JsonPropertyOrder(2)]
        [CompilationMapping(SourceConstructFlags.Field, 2)]
        public int ParsedCount
        {
            get { return parsedCount; }
        }

        [Description("Number of objectCount's objects that are Prism's built-in system and virtual tables, such as 2000000026 Integer: no object file declares them, and they are indexed so references to them resolve. objectCount minus this is the number of objects the workspace declares.")]
        [JsonPropertyName("builtInObjectCount")]
        [JsonPropertyOrder(3)]
        [CompilationMapping(SourceConstructFlags.Field, 3)]
        public int BuiltInObjectCount
        {
            get { return builtInObjectCount; }
        }

        [Description("Number of unresolved by-name object references.")]
        [JsonPropertyName("unresolvedReferenceCount")]
        [JsonPropertyOrder(4)]
        [CompilationMapping(SourceConstructFlags.Field, 4)]
        public int UnresolvedReferenceCount
        {
            get { return unresolvedReferenceCount; }
        }

        [Description("True when any parse errors or unresolved references were detected.")]
        [JsonPropertyName("hasDiagnosticIssues")]
        [JsonPropertyOrder(5)]
        [CompilationMapping(SourceConstructFlags.Field, 5)]
        public bool HasDiagnosticIssues
        {
            get { return hasDiagnosticIssues; }
        }

        [Description("Available detail sections: 'errors', 'unresolved-references'.")]
        [JsonPropertyName("sections")]
        [JsonPropertyOrder(6)]
        [CompilationMapping(SourceConstructFlags.Field, 6)]
        public FSharpList<string> Sections
        {
            get { return sectionNames; }
        }

        /// <summary>
        /// As for ResourceNotReadyInfo, keeps fields and properties available to reflection after
        /// trimming.
        /// </summary>
        [DynamicDependency(DynamicallyAccessedMemberTypes.PublicFields |
                           DynamicallyAccessedMemberTypes.NonPublicFields |
                           DynamicallyAccessedMemberTypes.PublicProperties |
                           DynamicallyAccessedMemberTypes.NonPublicProperties,
                           typeof(DiagnosticsSummaryInfo))]
        public DiagnosticsSummaryInfo(int errorCount, int objectCount, int parsedCount, int builtInObjectCount, int unresolvedReferenceCount, bool hasDiagnosticIssues, FSharpList<string> sections)
        {
            // Stored as given: nothing checks that parsedCount is at most objectCount or that
            // hasDiagnosticIssues agrees with errorCount and unresolvedReferenceCount.
            this.errorCount = errorCount;
            this.objectCount = objectCount;
            this.parsedCount = parsedCount;
            this.builtInObjectCount = builtInObjectCount;
            this.unresolvedReferenceCount = unresolvedReferenceCount;
            this.hasDiagnosticIssues = hasDiagnosticIssues;
            sectionNames = sections;
        }

        public override string ToString()
        {
            return ExtraTopLevelOperators.PrintFormatToString<FSharpFunc<DiagnosticsSummaryInfo, string>>(
                new PrintfFormat<FSharpFunc<DiagnosticsSummaryInfo, string>, Unit, string, string, DiagnosticsSummaryInfo>("%+A")).Invoke(this);
        }

        /// <summary>
        /// Orders by errorCount, then objectCount, then parsedCount, returning at the first nonzero
        /// result; a null argument returns 1. Example: errorCount 0 against 3 returns a negative
        /// value without reading any other field.
        /// </summary>
        public int CompareTo(DiagnosticsSummaryInfo obj)
        {
            if (obj == null)
            {
                return 1;
            }
            int result = errorCount.CompareTo(obj.errorCount);
            if (result != 0)
            {
                return result;
            }
            result = objectCount.CompareTo(obj.objectCount);
            if (result != 0)
            {
                return result;
            }
            result = parsedCount.CompareTo(obj.parsedCount);
            if (result != 0)
            {
                return result;
            }
            // The built-in and unresolved counts, the flag and the sections are not compared in
            // this method, so any ordering by them comes from this call, which receives both
            // instances.
            return DiagnosticsComparers.CompareSummaryInfo(this, obj, null);
        }

        public int CompareTo(object obj)
        {
            return CompareTo((DiagnosticsSummaryInfo)obj);
        }

        /// <summary>
        /// Null sorts first, as in the typed overload; an object of another type makes the cast
        /// throw InvalidCastException.
        /// </summary>
        public int CompareTo(object obj, IComparer comp)
        {
            DiagnosticsSummaryInfo other = (DiagnosticsSummaryInfo)obj;
            if (other == null)
            {
                return 1;
            }
            int result = errorCount.CompareTo(other.errorCount);
            if (result != 0)
            {
                return result;
            }
            result = objectCount.CompareTo(other.objectCount);
            if (result != 0)
            {
                return result;
            }
            result = parsedCount.CompareTo(other.parsedCount);
            // Only a negative parsedCount result returns here; a zero or positive result is passed
            // with comp to CompareSummaryInfoWithComparer, which then decides the outcome.
            // Example: parsedCount 5 against 7 returns -1 at once, while 7 against 5 passes 1
            // onward.
            if (result < 0)
            {
                return result;
            }
            return DiagnosticsComparers.CompareSummaryInfoWithComparer(comp, this, other, result, null);
        }

        /// <summary>
        /// Same fold as in ResourceNotReadyInfo over the seven fields, from sectionNames back to
        /// errorCount. Example: with a running hash h and hasDiagnosticIssues true, the next hash
        /// is the constant plus 1 plus (h &lt;&lt; 6) plus (h &gt;&gt; 2).
        /// </summary>
        public int GetHashCode(IEqualityComparer comp)
        {
            int hash = 0;
            // The list's structural hash under comp, which depends on each name and its position.
            hash = -1640531527 + (sectionNames.GetHashCode(comp) + ((hash << 6) + (hash >> 2)));
            // The flag enters the hash as 1 for true and 0 for false.
            hash = -1640531527 + ((hasDiagnosticIssues ? 1 : 0) + ((hash << 6) + (hash >> 2)));
            hash = -1640531527 + (unresolvedReferenceCount + ((hash << 6) + (hash >> 2)));
            hash = -1640531527 + (builtInObjectCount + ((hash << 6) + (hash >> 2)));
            hash = -1640531527 + (parsedCount + ((hash << 6) + (hash >> 2)));
            hash = -1640531527 + (objectCount + ((hash << 6) + (hash >> 2)));
            hash = -1640531527 + (errorCount + ((hash << 6) + (hash >> 2)));
            return hash;
        }

        public override int GetHashCode()
        {
            return GetHashCode(LanguagePrimitives.GenericEqualityComparer);
        }

        /// <summary>
        /// Checks the fields in declaration order and stops at the first mismatch; the list is
        /// compared last, item by item, with comp.
        /// </summary>
        public bool Equals(DiagnosticsSummaryInfo obj, IEqualityComparer comp)
        {
            if (obj == null)
            {
                return false;
            }
            return errorCount == obj.errorCount
                && objectCount == obj.objectCount
                && parsedCount == obj.parsedCount
                && builtInObjectCount == obj.builtInObjectCount
                && unresolvedReferenceCount == obj.unresolvedReferenceCount
                && hasDiagnosticIssues == obj.hasDiagnosticIssues
                && sectionNames.Equals((object)obj.sectionNames, comp);
        }

        public bool Equals(object obj, IEqualityComparer comp)
        {
            DiagnosticsSummaryInfo other = obj as DiagnosticsSummaryInfo;
            if (other != null)
            {
                return Equals(other, comp);
            }
            return false;
        }

        /// <summary>
        /// Same checks as the comparer overload, but the list uses F#'s default equality.
        /// </summary>
        public bool Equals(DiagnosticsSummaryInfo obj)
        {
            if (obj == null)
            {
                return false;
            }
            return errorCount == obj.errorCount
                && objectCount == obj.objectCount
                && parsedCount == obj.parsedCount
                && builtInObjectCount == obj.builtInObjectCount
                && unresolvedReferenceCount == obj.unresolvedReferenceCount
                && hasDiagnosticIssues == obj.hasDiagnosticIssues
                && LanguagePrimitives.GenericEqualityER(sectionNames, obj.sectionNames);
        }

        /// <summary>
        /// Null or another type yields false rather than an exception.
        /// </summary>
        public override bool Equals(object obj)
        {
            DiagnosticsSummaryInfo other = obj as DiagnosticsSummaryInfo;
            if (other != null)
            {
                return Equals(other);
            }
            return false;
        }
    }
}
