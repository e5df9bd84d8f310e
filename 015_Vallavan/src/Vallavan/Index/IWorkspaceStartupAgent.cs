/*
 * Declares a process agent that yields a disposable reference to a WorkspaceSymbolIndex and
 * exposes its workspace source, current startup stage, and the file provider, package cache,
 * parser, discovery, workspace and symbols agents it holds.
 */
using Vallavan.Basis;
using Vallavan.FileSystem;
using Vallavan.Workspace;

namespace Vallavan.Index;

/// Accumulates an object catalog and various symbol tables specialized for package code navigation.
public interface IWorkspaceStartupAgent : IProcessAgent<DisposableReference<WorkspaceSymbolIndex>>
{
    WorkspaceSourceRef          SourceRef    { get; }
    WorkspaceStartupStage       Stage        { get; }
    IFileProvider               FileProvider { get; }
    IPackageCacheAgent          PackageCache { get; }
    ICompilationUnitParserAgent Parser       { get; }
    IWorkspaceDiscoveryAgent    Discovery    { get; }
    IWorkspaceAgent             Workspace    { get; }
    IWorkspaceSymbolsAgent      Symbols      { get; }
}
