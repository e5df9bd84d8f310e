/*
 * Holds the settings given to the workspace package-cache-module agent in an immutable record. It
 * bundles the package cache and package cache module agents, the required module status, a
 * compilation unit parser agent, a keep-in-memory flag, a logger and a reactor function. The
 * constructor sets each value once into a readonly field, and a public property exposes it under a
 * different name.
 */
using System;
using System.Diagnostics;
using System.Diagnostics.CodeAnalysis;
using Microsoft.FSharp.Control;
using Microsoft.FSharp.Core;
using Serilog;
using Vallavan.Basis;
using Unit = Microsoft.FSharp.Core.Unit;

namespace Vallavan.Workspace;

[Serializable]
[CompilationMapping(SourceConstructFlags.RecordType)]
public sealed partial class WorkspacePackageCacheModuleAgentOptions
{
    /// <summary>
    /// The backing fields have different names from their properties: PackageCache reads
    /// PackageCacheAgent, Status reads ModuleStatus, and KeepObjectsInMemory reads
    /// KeepInMemoryFlag.
    /// </summary>
    [DebuggerBrowsable(DebuggerBrowsableState.Never)]
    internal readonly IPackageCacheAgent PackageCacheAgent;
    [DebuggerBrowsable(DebuggerBrowsableState.Never)]
    internal readonly IPackageCacheModuleAgent PackageCacheModuleAgent;
    [DebuggerBrowsable(DebuggerBrowsableState.Never)]
    internal readonly RequiredModuleStatus ModuleStatus;
    [DebuggerBrowsable(DebuggerBrowsableState.Never)]
    internal readonly ICompilationUnitParserAgent CompilationUnitParserAgent;
    [DebuggerBrowsable(DebuggerBrowsableState.Never)]
    internal readonly bool KeepInMemoryFlag;
    [DebuggerBrowsable(DebuggerBrowsableState.Never)]
    internal readonly ILogger ActiveLogger;
    /// <summary>
    /// Takes an Operation&lt;PrismEvent&gt; and returns an FSharpAsync&lt;Unit&gt;. The returned
    /// computation does nothing until someone starts or awaits it.
    /// </summary>
    [DebuggerBrowsable(DebuggerBrowsableState.Never)]
    internal readonly FSharpFunc<Operation<PrismEvent>, FSharpAsync<Unit>> ReactorFunction;

    [CompilationMapping(SourceConstructFlags.Field, 0)]
    public IPackageCacheAgent PackageCache => PackageCacheAgent;

    [CompilationMapping(SourceConstructFlags.Field, 1)]
    public IPackageCacheModuleAgent PackageCacheModule => PackageCacheModuleAgent;

    [CompilationMapping(SourceConstructFlags.Field, 2)]
    public RequiredModuleStatus Status => ModuleStatus;

    [CompilationMapping(SourceConstructFlags.Field, 3)]
    public ICompilationUnitParserAgent CompilationUnitParser => CompilationUnitParserAgent;

    [CompilationMapping(SourceConstructFlags.Field, 4)]
    public bool KeepObjectsInMemory => KeepInMemoryFlag;

    [CompilationMapping(SourceConstructFlags.Field, 5)]
    public ILogger Logger => ActiveLogger;

    [CompilationMapping(SourceConstructFlags.Field, 6)]
    public FSharpFunc<Operation<PrismEvent>, FSharpAsync<Unit>> Reactor => ReactorFunction;

    /// <summary>
    /// Stores every argument as given, with no null or range checks, so callers must supply valid
    /// dependencies.
    /// </summary>
    [DynamicDependency(DynamicallyAccessedMemberTypes.PublicFields | DynamicallyAccessedMemberTypes.NonPublicFields | DynamicallyAccessedMemberTypes.PublicProperties | DynamicallyAccessedMemberTypes.NonPublicProperties, typeof(WorkspacePackageCacheModuleAgentOptions))]
    public WorkspacePackageCacheModuleAgentOptions(IPackageCacheAgent packageCache, IPackageCacheModuleAgent packageCacheModule, RequiredModuleStatus status, ICompilationUnitParserAgent compilationUnitParser, bool keepObjectsInMemory, ILogger logger, FSharpFunc<Operation<PrismEvent>, FSharpAsync<Unit>> reactor)
    {
        PackageCacheAgent = packageCache;
        PackageCacheModuleAgent = packageCacheModule;
        ModuleStatus = status;
        CompilationUnitParserAgent = compilationUnitParser;
        KeepInMemoryFlag = keepObjectsInMemory;
        ActiveLogger = logger;
        ReactorFunction = reactor;
    }

    /// <summary>
    /// Uses F# "%+A" record formatting, which prints each field name next to its value.
    /// </summary>
    public override string ToString() => ExtraTopLevelOperators.PrintFormatToString(new PrintfFormat<FSharpFunc<WorkspacePackageCacheModuleAgentOptions, string>, Unit, string, string, WorkspacePackageCacheModuleAgentOptions>("%+A")).Invoke(this);
}
