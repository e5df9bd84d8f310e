/*
 * Defines two immutable record types for the workspace recorder. One pairs a SHA-256 text with a
 * file's content bytes, and the other bundles the settings a recording run reads, such as the
 * package cache path, a file-kind filter, an output-stream factory and the package resolution
 * depth. Both keep their data in internal fields that the constructor sets once, and expose them
 * through read-only properties. File content compares and hashes by both fields, so two instances
 * are equal only when the hash text and the bytes both match. Options resolve a settings file path
 * from an optional override, with a fallback default.
 */
namespace Vallavan.Workspace.Recorder;

using Microsoft.FSharp.Core;
using Vallavan.FileSystem;
using System;
using System.Collections;
using System.Diagnostics;
using System.Diagnostics.CodeAnalysis;
using System.IO;

[Serializable]
[CompilationMapping(SourceConstructFlags.RecordType)]
public sealed class WorkspaceRecorderFileContent : IEquatable<WorkspaceRecorderFileContent>, IStructuralEquatable
{
    [DebuggerBrowsable (DebuggerBrowsableState.Never)]
    internal string sha256Hash;

    [DebuggerBrowsable (DebuggerBrowsableState.Never)]
    internal ReadOnlyMemory<byte> contentBytes;

    /// <summary>
    /// Stores both values as given and does not check that sha256 matches content. The
    /// DynamicDependency attribute keeps the fields and properties from being trimmed, so
    /// reflection-based formatting such as the %+A printer can still reach them.
    /// </summary>
    [DynamicDependency (
        DynamicallyAccessedMemberTypes.PublicFields
        | DynamicallyAccessedMemberTypes.NonPublicFields
        | DynamicallyAccessedMemberTypes.PublicProperties
        | DynamicallyAccessedMemberTypes.NonPublicProperties,
        typeof (WorkspaceRecorderFileContent))]
    public WorkspaceRecorderFileContent (string sha256, ReadOnlyMemory<byte> content)
    {
        this.sha256Hash = sha256;
        this.contentBytes = content;
    }

    [CompilationMapping(SourceConstructFlags.Field, 0)]
    public string Sha256 => this.sha256Hash;

    [CompilationMapping(SourceConstructFlags.Field, 1)]
    public ReadOnlyMemory<byte> Content => this.contentBytes;

    /// <summary>
    /// "%+A" prints the record's fields (Sha256, Content) in F# structured format.
    /// </summary>
    public override string ToString () => ExtraTopLevelOperators.PrintFormatToString (
        new PrintfFormat<FSharpFunc<
            WorkspaceRecorderFileContent,
            string>, Unit, string, string, WorkspaceRecorderFileContent> ("%+A")).Invoke (this);

    /// <summary>
    /// Combines the two field hashes in field order, content first and then Sha256. Starting from
    /// 0, the first step gives the constant plus the content hash. The second step shifts that
    /// result left by 6 and right by 2, adds the text hash and adds the constant again. The
    /// unchecked block lets these additions wrap instead of throwing. The string hash ignores comp,
    /// and a null Sha256 contributes 0.
    /// </summary>
    public int GetHashCode (IEqualityComparer comp)
    {
        unchecked
        {
            int hash = 0;
            hash = -1640531527 + (LanguagePrimitives.HashCompare.GenericHashWithComparerIntrinsic (comp, this.contentBytes) + ((hash << 6) + (hash >> 2)));
            int textHash = this.sha256Hash == null ? 0 : this.sha256Hash.GetHashCode ();
            hash = -1640531527 + (textHash + ((hash << 6) + (hash >> 2)));
            return hash;
        }
    }

    /// <summary>
    /// Delegates to the comparer overload, passing F#'s generic equality comparer.
    /// </summary>
    public override int GetHashCode () => this.GetHashCode (LanguagePrimitives.GenericEqualityComparer);

    /// <summary>
    /// A null argument is never equal. Sha256 is compared ordinally first, so the content
    /// comparison runs only when the texts match.
    /// </summary>
    public bool Equals (WorkspaceRecorderFileContent obj, IEqualityComparer comp)
    {
        if (obj == null)
        {
            return false;
        }

        return string.Equals (this.sha256Hash, obj.sha256Hash)
            && LanguagePrimitives.HashCompare.GenericEqualityWithComparerIntrinsic (comp, this.contentBytes, obj.contentBytes);
    }

    /// <summary>
    /// Returns false for null or for any other type rather than throwing.
    /// </summary>
    public bool Equals (object obj, IEqualityComparer comp) =>
        obj is WorkspaceRecorderFileContent other && this.Equals (other, comp);

    /// <summary>
    /// Applies the same field checks as the comparer overload, but compares the content with F#'s
    /// equivalence-relation equality. This overload backs IEquatable and Equals(object).
    /// </summary>
    public bool Equals (WorkspaceRecorderFileContent obj)
    {
        if (obj == null)
        {
            return false;
        }

        return string.Equals (this.sha256Hash, obj.sha256Hash)
            && LanguagePrimitives.HashCompare.GenericEqualityERIntrinsic (this.contentBytes, obj.contentBytes);
    }

    public override bool Equals (object obj) =>
        obj is WorkspaceRecorderFileContent other && this.Equals (other);
}

[Serializable]
[CompilationMapping(SourceConstructFlags.RecordType)]
public sealed class WorkspaceRecorderOptions
{
    [DebuggerBrowsable (DebuggerBrowsableState.Never)]
    internal FilePath packageCachePath;

    [DebuggerBrowsable (DebuggerBrowsableState.Never)]
    internal FSharpFunc<WorkspaceRecorderFileKind, bool> fileKindFilter;

    [DebuggerBrowsable (DebuggerBrowsableState.Never)]
    internal bool useRelativePaths;

    [DebuggerBrowsable (DebuggerBrowsableState.Never)]
    internal FSharpFunc<Unit, Stream> createOutputStream;

    [DebuggerBrowsable (DebuggerBrowsableState.Never)]
    internal FSharpOption<FilePath> overrideUserSettingsPath;

    [DebuggerBrowsable (DebuggerBrowsableState.Never)]
    internal PackageResolutionDepth packageResolutionDepth;

    [DebuggerBrowsable (DebuggerBrowsableState.Never)]
    internal bool isResolvingModulesUsingPackageCache;

    /// <summary>
    /// Copies all seven arguments into fields unchanged; the filter and the stream factory are
    /// stored here but not invoked.
    /// </summary>
    [DynamicDependency (
        DynamicallyAccessedMemberTypes.PublicFields
        | DynamicallyAccessedMemberTypes.NonPublicFields
        | DynamicallyAccessedMemberTypes.PublicProperties
        | DynamicallyAccessedMemberTypes.NonPublicProperties,
        typeof (WorkspaceRecorderOptions))]
    public WorkspaceRecorderOptions (
        FilePath packageCachePath,
        FSharpFunc<WorkspaceRecorderFileKind, bool> fileKindFilter,
        bool useRelativePaths,
        FSharpFunc<Unit, Stream> createOutputStream,
        FSharpOption<FilePath> overrideUserSettingsPath,
        PackageResolutionDepth packageResolutionDepth,
        bool isResolvingModulesUsingPackageCache)
    {
        this.packageCachePath = packageCachePath;
        this.fileKindFilter = fileKindFilter;
        this.useRelativePaths = useRelativePaths;
        this.createOutputStream = createOutputStream;
        this.overrideUserSettingsPath = overrideUserSettingsPath;
        this.packageResolutionDepth = packageResolutionDepth;
        this.isResolvingModulesUsingPackageCache = isResolvingModulesUsingPackageCache;
    }

    [CompilationMapping(SourceConstructFlags.Field, 0)]
    public FilePath PackageCachePath => this.packageCachePath;

    [CompilationMapping(SourceConstructFlags.Field, 1)]
    public FSharpFunc<WorkspaceRecorderFileKind, bool> FileKindFilter => this.fileKindFilter;

    [CompilationMapping(SourceConstructFlags.Field, 2)]
    public bool UseRelativePaths => this.useRelativePaths;

    [CompilationMapping(SourceConstructFlags.Field, 3)]
    public FSharpFunc<Unit, Stream> CreateOutputStream => this.createOutputStream;

    [CompilationMapping(SourceConstructFlags.Field, 4)]
    public FSharpOption<FilePath> OverrideUserSettingsPath => this.overrideUserSettingsPath;

    [CompilationMapping(SourceConstructFlags.Field, 5)]
    public PackageResolutionDepth PackageResolutionDepth => this.packageResolutionDepth;

    [CompilationMapping(SourceConstructFlags.Field, 6)]
    public bool IsResolvingModulesUsingPackageCache => this.isResolvingModulesUsingPackageCache;

    /// <summary>
    /// F# represents None as null, so a non-null override means Some, and its path is returned.
    /// Otherwise the result is settings.json joined onto the default user path, built again on each
    /// access.
    /// </summary>
    public FilePath UserSettingsPath => this.overrideUserSettingsPath
        is { } p
        ? p.Value
        : FilePath.New (new[] { Path.Join (Vallavan.Basis.PrismEnv.DefaultCodeUserPath, "settings.json") });

    /// <summary>
    /// Formats the options with the same %+A structured printer as the file content record.
    /// </summary>
    public override string ToString () => ExtraTopLevelOperators.PrintFormatToString (
        new PrintfFormat<FSharpFunc<
            WorkspaceRecorderOptions,
            string>, Unit, string, string, WorkspaceRecorderOptions> ("%+A")).Invoke (this);
}
