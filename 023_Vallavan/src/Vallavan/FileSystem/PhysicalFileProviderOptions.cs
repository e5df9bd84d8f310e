using Microsoft.FSharp.Collections;
using Microsoft.FSharp.Core;
using System;
using System.IO;
using Vallavan.Basis;
namespace Vallavan.FileSystem;

/// <summary>
/// Optional arguments for <see cref="PhysicalFileProvider"/>.
/// </summary>
[Serializable]
[CompilationMapping(SourceConstructFlags.RecordType)]
public sealed record PhysicalFileProviderOptions
{
    /// <summary>
    /// Backing fields are internal, so other code in this assembly can read them directly,
    /// bypassing the public properties.
    /// </summary>
    internal FilePath rootPath;
    internal bool shouldEnsureExists;
    internal bool allowOverwrite;
    internal FileNameFilter fileFilter;
    internal FSharpOption<FileStreamOptions> readOptions;
    internal FSharpOption<FileStreamOptions> writeOptions;
    internal IAccessControlToken accessControlToken;
    internal Serilog.ILogger logger;

    /// <summary>Root directory for the provider.</summary>
    [CompilationMapping(SourceConstructFlags.Field, 0)]
    public FilePath Root => rootPath;

    /// <summary>
    /// When <see langword="true"/>, <see cref="PhysicalFileProvider"/> is
    /// created only if a directory exists at <see cref="Root"/>.
    /// </summary>
    [CompilationMapping(SourceConstructFlags.Field, 1)]
    public bool EnsureExists => shouldEnsureExists;

    /// <summary>
    /// When <see langword="true"/>, specify <see cref="FileMode.Create"/>
    /// when a file is opened for write.
    /// </summary>
    [CompilationMapping(SourceConstructFlags.Field, 2)]
    public bool Overwrite => allowOverwrite;

    /// <summary>
    /// Decides which file names the provider accepts.
    /// </summary>
    [CompilationMapping(SourceConstructFlags.Field, 3)]
    public FileNameFilter Filter => fileFilter;

    /// <summary>
    /// Stream options applied when files are opened for reading; None leaves the defaults in place.
    /// </summary>
    [CompilationMapping(SourceConstructFlags.Field, 4)]
    public FSharpOption<FileStreamOptions> ReadStreamOptions => readOptions;

    /// <summary>
    /// Stream options applied when files are opened for writing; None leaves the defaults in place.
    /// </summary>
    [CompilationMapping(SourceConstructFlags.Field, 5)]
    public FSharpOption<FileStreamOptions> WriteStreamOptions => writeOptions;

    /// <summary>
    /// An access control token that will be used
    /// to request the operating system access permission.
    /// </summary>
    [CompilationMapping(SourceConstructFlags.Field, 6)]
    public IAccessControlToken AccessToken => accessControlToken;

    /// <summary>A logger to report activities inside the provider.</summary>
    [CompilationMapping(SourceConstructFlags.Field, 7)]
    public Serilog.ILogger Logger => logger;

    /// <summary>
    /// Stores each argument as given with no checks, so null values pass straight through.
    /// </summary>
    public PhysicalFileProviderOptions(
        FilePath root,
        bool ensureExists,
        bool overwrite,
        FileNameFilter filter,
        FSharpOption<FileStreamOptions> readStreamOptions,
        FSharpOption<FileStreamOptions> writeStreamOptions,
        IAccessControlToken accessToken,
        Serilog.ILogger logger)
    {
        this.rootPath = root;
        this.shouldEnsureExists = ensureExists;
        this.allowOverwrite = overwrite;
        this.fileFilter = filter;
        this.readOptions = readStreamOptions;
        this.writeOptions = writeStreamOptions;
        this.accessControlToken = accessToken;
        this.logger = logger;
    }

    /// <summary>
    /// The same options without overwrite: files opened for write must not exist yet.
    /// </summary>
    public PhysicalFileProviderOptions(
        FilePath root,
        bool ensureExists,
        FileNameFilter filter,
        FSharpOption<FileStreamOptions> readStreamOptions,
        FSharpOption<FileStreamOptions> writeStreamOptions,
        IAccessControlToken accessToken,
        Serilog.ILogger logger)
        : this(root, ensureExists, false, filter, readStreamOptions, writeStreamOptions, accessToken, logger)
    {
    }

    /// <inheritdoc/>
    public override string ToString() =>
        ExtraTopLevelOperators.PrintFormatToString<FSharpFunc<PhysicalFileProviderOptions, string>>(
            new PrintfFormat<FSharpFunc<PhysicalFileProviderOptions, string>, Unit, string, string, PhysicalFileProviderOptions>("%+A"))
        .Invoke(this);

    /// <summary>
    /// Create a <see cref="PhysicalFileProviderOptions"/> value.
    /// </summary>
    public static PhysicalFileProviderOptions Create(
        FilePath root,
        Serilog.ILogger logger,
        FSharpList<AccessControl> controls,
        [OptionalArgument] FSharpOption<bool> ensureExists,
        [OptionalArgument] FSharpOption<bool> overwrite,
        [OptionalArgument] FSharpOption<FileNameFilter> filter,
        [OptionalArgument] FSharpOption<FileStreamOptions> readStreamOptions,
        [OptionalArgument] FSharpOption<FileStreamOptions> writeStreamOptions) =>
        new(
            root,
            ensureExists is { Value: var a } && a,
            overwrite is { Value: var b } && b,
            filter is { Value: var c } ? c : FileNameFilter.Accept,
            readStreamOptions,
            writeStreamOptions,
            AccessControlToken.GrantAccessTo(root.item, [.. controls]),
            logger);
}
