/*
 * Immutable record describing the running server: identity strings, a wire schema number, an
 * optional publisher hash, the build time and the time of the workspace snapshot being served. The
 * constructor fills nine fields once, and read-only properties expose them; their JSON names and
 * descriptions make up the published shape. Equality, hashing and ordering walk the same nine
 * fields, so instances with equal inputs are interchangeable in sets, dictionaries and sorted
 * output. ServerInformationResource builds one on each read and serializes it straight away.
 */
using System;
using System.Collections;
using System.ComponentModel;
using System.Diagnostics;
using System.Diagnostics.CodeAnalysis;
using System.Text.Json.Serialization;
using Microsoft.FSharp.Core;

namespace Vallavan.Services.ModelContextProtocol.Resources;

[Serializable]
[Description("MCP Server Information")]
[CompilationMapping(SourceConstructFlags.RecordType)]
public sealed class ServerInformation : IEquatable<ServerInformation>, IStructuralEquatable, IComparable<ServerInformation>, IComparable, IStructuralComparable
{
    [DebuggerBrowsable(DebuggerBrowsableState.Never)]
    internal string company;

    [DebuggerBrowsable(DebuggerBrowsableState.Never)]
    internal string product;

    /// <summary>
    /// Stored as text rather than as a parsed version, so the ordering below is by characters, not
    /// by version number.
    /// </summary>
    [DebuggerBrowsable(DebuggerBrowsableState.Never)]
    internal string version;

    [DebuggerBrowsable(DebuggerBrowsableState.Never)]
    internal string serverVersion;

    /// <summary>
    /// May be empty, in which case it sorts before any non-empty SHA.
    /// </summary>
    [DebuggerBrowsable(DebuggerBrowsableState.Never)]
    internal string gitSha;

    [DebuggerBrowsable(DebuggerBrowsableState.Never)]
    internal int schemaVersion;

    /// <summary>
    /// Kept as an option, so an absent hash differs from an empty string in both equality and
    /// ordering.
    /// </summary>
    [DebuggerBrowsable(DebuggerBrowsableState.Never)]
    internal FSharpOption<string> publisherHash;

    /// <summary>
    /// Both timestamps are plain DateTime values: equality, hashing and ordering use their ticks
    /// and ignore DateTimeKind, so a UTC value and a local value with the same ticks count as
    /// equal.
    /// </summary>
    [DebuggerBrowsable(DebuggerBrowsableState.Never)]
    internal DateTime buildDateTimeUtc;

    [DebuggerBrowsable(DebuggerBrowsableState.Never)]
    internal DateTime workspaceSnapshotTimestamp;

    [Description("Company name")]
    [JsonPropertyName("company")]
    [CompilationMapping(SourceConstructFlags.Field, 0)]
    public string Company => company;

    [Description("Product name")]
    [JsonPropertyName("product")]
    [CompilationMapping(SourceConstructFlags.Field, 1)]
    public string Product => product;

    [Description("Product version")]
    [JsonPropertyName("version")]
    [CompilationMapping(SourceConstructFlags.Field, 2)]
    public string Version => version;

    /// <summary>
    /// ServerInformationResource fills this and Version from the same assembly version expression,
    /// so the two match in its output.
    /// </summary>
    [Description("Canonical server version (same value as 'version'; preferred field name for new clients).")]
    [JsonPropertyName("serverVersion")]
    [CompilationMapping(SourceConstructFlags.Field, 3)]
    public string ServerVersion => serverVersion;

    [Description("Git commit SHA the server was built from. Empty string when the build did not stamp an InformationalVersion.")]
    [JsonPropertyName("gitSha")]
    [CompilationMapping(SourceConstructFlags.Field, 4)]
    public string GitSha => gitSha;

    /// <summary>
    /// ServerInformationResource passes the literal 1 here.
    /// </summary>
    [Description("Server-info payload schema version. Bumped when fields are added, renamed, or removed.")]
    [JsonPropertyName("schemaVersion")]
    [CompilationMapping(SourceConstructFlags.Field, 5)]
    public int SchemaVersion => schemaVersion;

    [Description("MSIX publisher hash. Absent outside an MSIX install.")]
    [JsonPropertyName("publisherHash")]
    [CompilationMapping(SourceConstructFlags.Field, 6)]
    public FSharpOption<string> PublisherHash => publisherHash;

    [Description("When the MCP server was built")]
    [JsonPropertyName("buildDateTimeUtc")]
    [CompilationMapping(SourceConstructFlags.Field, 7)]
    public DateTime BuildDateTimeUtc => buildDateTimeUtc;

    /// <summary>
    /// When the workspace metadata snapshot currently being served was taken, or
    /// 0001-01-01 when no snapshot has been loaded yet. Prism for C/AL analyses a
    /// static index of the code, so edits made after this time are not reflected in
    /// tool results; reload the workspace or restart the server to pick them up.
    /// </summary>
    [Description("When the workspace metadata snapshot currently being served was taken, or 0001-01-01 when no snapshot has been loaded yet. Prism for C/AL analyses a static index of the code, so edits made after this time are not reflected in tool results; reload the workspace or restart the server to pick them up.")]
    [JsonPropertyName("workspaceSnapshotTimestamp")]
    [CompilationMapping(SourceConstructFlags.Field, 8)]
    public DateTime WorkspaceSnapshotTimestamp => workspaceSnapshotTimestamp;

    /// <summary>
    /// DynamicDependency keeps every field and property of this type from being trimmed, so
    /// reflection-based JSON serialization still finds them in a trimmed build.
    /// </summary>
    [DynamicDependency(DynamicallyAccessedMemberTypes.PublicFields | DynamicallyAccessedMemberTypes.NonPublicFields | DynamicallyAccessedMemberTypes.PublicProperties | DynamicallyAccessedMemberTypes.NonPublicProperties, typeof(ServerInformation))]
    public ServerInformation(string company, string product, string version, string serverVersion, string gitSha, int schemaVersion, FSharpOption<string> publisherHash, DateTime buildDateTimeUtc, DateTime workspaceSnapshotTimestamp)
    {
        this.company = company;
        this.product = product;
        this.version = version;
        this.serverVersion = serverVersion;
        this.gitSha = gitSha;
        this.schemaVersion = schemaVersion;
        this.publisherHash = publisherHash;
        this.buildDateTimeUtc = buildDateTimeUtc;
        this.workspaceSnapshotTimestamp = workspaceSnapshotTimestamp;
    }

    /// <summary>
    /// Renders with the F# %+A structured format, naming each field; this is for diagnostics, since
    /// the JSON output goes through ResourceSerializer.
    /// </summary>
    public override string ToString()
    {
        return ExtraTopLevelOperators.PrintFormatToString<FSharpFunc<ServerInformation, string>>(
            new PrintfFormat<FSharpFunc<ServerInformation, string>, Unit, string, string, ServerInformation>("%+A")).Invoke(this);
    }

    public int CompareTo(ServerInformation obj)
    {
        return CompareTo(obj, LanguagePrimitives.GenericComparer);
    }

    /// <summary>
    /// A null argument reaches the null branch below and gives 1, while an object of another type
    /// throws InvalidCastException.
    /// </summary>
    public int CompareTo(object obj)
    {
        return CompareTo((ServerInformation)obj);
    }

    public int CompareTo(object obj, IComparer comp)
    {
        return CompareTo((ServerInformation)obj, comp);
    }

    /// <summary>
    /// Lexicographic order over all nine fields in declaration order, returning at the first
    /// difference. The version strings compare ordinally, so '10.0.0' sorts before '9.0.0' because
    /// '1' (0x31) is below '9' (0x39).
    /// </summary>
    private int CompareTo(ServerInformation other, IComparer comp)
    {
        if (other == null)
        {
            return 1;
        }

        int result = string.CompareOrdinal(company, other.company);
        if (result != 0)
        {
            return result;
        }

        result = string.CompareOrdinal(product, other.product);
        if (result != 0)
        {
            return result;
        }

        result = string.CompareOrdinal(version, other.version);
        if (result != 0)
        {
            return result;
        }

        result = string.CompareOrdinal(serverVersion, other.serverVersion);
        if (result != 0)
        {
            return result;
        }

        result = string.CompareOrdinal(gitSha, other.gitSha);
        if (result != 0)
        {
            return result;
        }

        // Uses a three-way test rather than subtraction, which could overflow: with schemaVersion
        // int.MinValue and other 1, subtraction would wrap to int.MaxValue and give the wrong
        // sign.
        result = schemaVersion < other.schemaVersion ? -1 : (schemaVersion > other.schemaVersion ? 1 : 0);
        if (result != 0)
        {
            return result;
        }

        // Goes through the supplied comparer, so the option and the timestamps get F# structural
        // comparison, in which None sorts before Some.
        result = LanguagePrimitives.GenericComparisonWithComparer(comp, publisherHash, other.publisherHash);
        if (result != 0)
        {
            return result;
        }

        result = LanguagePrimitives.GenericComparisonWithComparer(comp, buildDateTimeUtc, other.buildDateTimeUtc);
        if (result != 0)
        {
            return result;
        }

        return LanguagePrimitives.GenericComparisonWithComparer(comp, workspaceSnapshotTimestamp, other.workspaceSnapshotTimestamp);
    }

    /// <summary>
    /// Combines the fields in reverse declaration order, starting from 0; null strings add 0 and
    /// schemaVersion serves as its own hash. Two instances that are equal under Equals produce the
    /// same value.
    /// </summary>
    public int GetHashCode(IEqualityComparer comp)
    {
        int hash = 0;
        hash = Combine(hash, LanguagePrimitives.GenericHashWithComparer(comp, workspaceSnapshotTimestamp));
        hash = Combine(hash, LanguagePrimitives.GenericHashWithComparer(comp, buildDateTimeUtc));
        hash = Combine(hash, LanguagePrimitives.GenericHashWithComparer(comp, publisherHash));
        hash = Combine(hash, schemaVersion);
        hash = Combine(hash, gitSha?.GetHashCode() ?? 0);
        hash = Combine(hash, serverVersion?.GetHashCode() ?? 0);
        hash = Combine(hash, version?.GetHashCode() ?? 0);
        hash = Combine(hash, product?.GetHashCode() ?? 0);
        hash = Combine(hash, company?.GetHashCode() ?? 0);
        return hash;
    }

    public override int GetHashCode()
    {
        return GetHashCode(LanguagePrimitives.GenericEqualityComparer);
    }

    /// <summary>
    /// Comparer-aware overload used by F# structural equality; it differs from
    /// Equals(ServerInformation) only in how the option and the timestamps are compared.
    /// </summary>
    public bool Equals(ServerInformation obj, IEqualityComparer comp)
    {
        if (obj == null)
        {
            return false;
        }

        return string.Equals(company, obj.company)
            && string.Equals(product, obj.product)
            && string.Equals(version, obj.version)
            && string.Equals(serverVersion, obj.serverVersion)
            && string.Equals(gitSha, obj.gitSha)
            && schemaVersion == obj.schemaVersion
            && LanguagePrimitives.GenericEqualityWithComparer(comp, publisherHash, obj.publisherHash)
            && LanguagePrimitives.GenericEqualityWithComparer(comp, buildDateTimeUtc, obj.buildDateTimeUtc)
            && LanguagePrimitives.GenericEqualityWithComparer(comp, workspaceSnapshotTimestamp, obj.workspaceSnapshotTimestamp);
    }

    public bool Equals(object obj, IEqualityComparer comp)
    {
        return obj is ServerInformation other && Equals(other, comp);
    }

    /// <summary>
    /// Uses F# default equivalence-relation equality for the option and the timestamps, and this is
    /// what plain Equals calls and dictionary lookups reach.
    /// </summary>
    public bool Equals(ServerInformation obj)
    {
        if (obj == null)
        {
            return false;
        }

        return string.Equals(company, obj.company)
            && string.Equals(product, obj.product)
            && string.Equals(version, obj.version)
            && string.Equals(serverVersion, obj.serverVersion)
            && string.Equals(gitSha, obj.gitSha)
            && schemaVersion == obj.schemaVersion
            && LanguagePrimitives.GenericEqualityER(publisherHash, obj.publisherHash)
            && LanguagePrimitives.GenericEqualityER(buildDateTimeUtc, obj.buildDateTimeUtc)
            && LanguagePrimitives.GenericEqualityER(workspaceSnapshotTimestamp, obj.workspaceSnapshotTimestamp);
    }

    public override bool Equals(object obj)
    {
        return obj is ServerInformation other && Equals(other);
    }

    /// <summary>
    /// Same mix as in ResourceNotFoundInfo: with hash 0 and value 1 it gives -1640531527 + 1 =
    /// -1640531526, and the shifted previous hash makes later fields depend on earlier ones.
    /// </summary>
    private static int Combine(int hash, int value)
    {
        return -1640531527 + (value + ((hash << 6) + (hash >> 2)));
    }
}
