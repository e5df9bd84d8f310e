/*
 * Bundles eight values into an immutable record laid out for FSharp.Core: a package cache and its
 * scope path, a required-module status, a workspace file provider, a parser agent, an in-memory
 * flag, a logger and a reactor function. The constructor copies each argument into a readonly
 * field. Each public property returns one field unchanged, so an instance never changes after
 * construction. The CompilationMapping indices 0 to 7 on the properties follow the constructor's
 * parameter order, which record reflection uses to read and rebuild the record.
 */
namespace Vallavan.Workspace;

using System;
using System.Diagnostics.CodeAnalysis;
using Serilog;
using Microsoft.FSharp.Core;
using Microsoft.FSharp.Control;
using Vallavan.Basis;
using Vallavan.FileSystem;

// Option Type

/// <summary>
/// Represents the options required to start the WorkspacePackageModuleAgent.
/// </summary>
[Serializable]
[CompilationMapping(SourceConstructFlags.RecordType)]
public sealed class WorkspacePackageModuleAgentOptions
{
    /// <summary>
    /// The fields are hidden from the debugger. The public properties, which carry the
    /// CompilationMapping indices, are what tools and %A printing show.
    /// </summary>
    [System.Diagnostics.DebuggerBrowsable(System.Diagnostics.DebuggerBrowsableState.Never)]

    internal readonly IPackageCacheAgent packageCache;

    [System.Diagnostics.DebuggerBrowsable(System.Diagnostics.DebuggerBrowsableState.Never)]

    internal readonly FilePath scopePath;

    [System.Diagnostics.DebuggerBrowsable(System.Diagnostics.DebuggerBrowsableState.Never)]

    internal readonly RequiredModuleStatus status;

    [System.Diagnostics.DebuggerBrowsable(System.Diagnostics.DebuggerBrowsableState.Never)]

    internal readonly IFileProvider fileProvider;

    [System.Diagnostics.DebuggerBrowsable(System.Diagnostics.DebuggerBrowsableState.Never)]

    internal readonly ICompilationUnitParserAgent parserAgent;

    /// <summary>
    /// The flag is only stored here, and this type neither reads nor acts on it.
    /// </summary>
    [System.Diagnostics.DebuggerBrowsable(System.Diagnostics.DebuggerBrowsableState.Never)]

    internal readonly bool keepInMemory;

    [System.Diagnostics.DebuggerBrowsable(System.Diagnostics.DebuggerBrowsableState.Never)]

    internal readonly ILogger logger;

    /// <summary>
    /// A function from an Operation of PrismEvent to an FSharpAsync of unit. It is stored
    /// unevaluated, and nothing in this type invokes it.
    /// </summary>
    [System.Diagnostics.DebuggerBrowsable(System.Diagnostics.DebuggerBrowsableState.Never)]

    internal readonly FSharpFunc<Operation<PrismEvent>, FSharpAsync<Unit>> reactor;

    [CompilationMapping(SourceConstructFlags.Field, 0)]
    public IPackageCacheAgent PackageCache => packageCache;

    /// <summary>
    /// The internal field name scopePath differs from the public property and the constructor
    /// parameter. Reflection sees the field name; the %+A text shows the property name.
    /// </summary>
    [CompilationMapping(SourceConstructFlags.Field, 1)]
    public FilePath PackageCacheScopePath => scopePath;

    [CompilationMapping(SourceConstructFlags.Field, 2)]
    public RequiredModuleStatus Status => status;

    [CompilationMapping(SourceConstructFlags.Field, 3)]
    public IFileProvider WorkspaceFileProvider => fileProvider;

    [CompilationMapping(SourceConstructFlags.Field, 4)]
    public ICompilationUnitParserAgent CompilationUnitParser => parserAgent;

    [CompilationMapping(SourceConstructFlags.Field, 5)]
    public bool KeepObjectsInMemory => keepInMemory;

    [CompilationMapping(SourceConstructFlags.Field, 6)]
    public ILogger Logger => logger;

    [CompilationMapping(SourceConstructFlags.Field, 7)]
    public FSharpFunc<Operation<PrismEvent>, FSharpAsync<Unit>> Reactor => reactor;

    /// <summary>
    /// No argument is checked, so null references are stored as given. Reordering the parameters
    /// must be matched by the CompilationMapping indices, or record reflection would pair values
    /// with the wrong fields.
    /// </summary>
    [DynamicDependency(DynamicallyAccessedMemberTypes.PublicFields | DynamicallyAccessedMemberTypes.NonPublicFields | DynamicallyAccessedMemberTypes.PublicProperties | DynamicallyAccessedMemberTypes.NonPublicProperties, typeof(WorkspacePackageModuleAgentOptions))]
    public WorkspacePackageModuleAgentOptions(IPackageCacheAgent packageCache, FilePath packageCacheScopePath, RequiredModuleStatus status, IFileProvider workspaceFileProvider, ICompilationUnitParserAgent compilationUnitParser, bool keepObjectsInMemory, ILogger logger, FSharpFunc<Operation<PrismEvent>, FSharpAsync<Unit>> reactor) {
        this.packageCache = packageCache;
        this.scopePath = packageCacheScopePath;
        this.status = status;
        this.fileProvider = workspaceFileProvider;
        this.parserAgent = compilationUnitParser;
        this.keepInMemory = keepObjectsInMemory;
        this.logger = logger;
        this.reactor = reactor;
    }

    /// <summary>
    /// Text form comes from FSharp.Core's %+A structured printing over the eight mapped properties.
    /// A field added without a CompilationMapping index would therefore be left out of this text.
    /// </summary>
    public override string ToString() => ExtraTopLevelOperators.PrintFormatToString(new PrintfFormat<FSharpFunc<WorkspacePackageModuleAgentOptions, string>, Unit, string, string, WorkspacePackageModuleAgentOptions>("%+A")).Invoke(this);
}
