/*
 * Declares the top-level workspace agent: a process with an indexed file scope that exposes
 * discovery, package cache and parser agents, its modules and a new-module event.
 */
#nullable disable
using System;
using System.Threading.Tasks;
using System.Collections.Immutable;


using Microsoft.FSharp.Core;
using Microsoft.FSharp.Collections;
using Microsoft.FSharp.Control;

using Vallavan.FileSystem;
using Vallavan.Syntax;
using Serilog;

namespace Vallavan.Workspace
{
    [CompilationMapping(SourceConstructFlags.ObjectType)]
    [Interface]
    public interface IWorkspaceAgent 
        : IProcessAgent<Unit>, IIndexedWorkspaceFileScope
    {
        ILogger Logger { get; }

        IWorkspaceDiscoveryAgent Discovery { get; }

        IPackageCacheAgent PackageCache { get; }

        ICompilationUnitParserAgent Parser { get; }

        /// <summary>
        /// A Task separate from the inherited Completion, so scanning can be awaited on its own.
        /// </summary>
        Task ScanningCompletion { get; }

        FSharpList<IWorkspaceModuleAgent> Modules { get; }

        IImmutableDictionary<Guid, IWorkspaceModuleAgent> ModuleMap { get; }
        
        IEventAgent<IWorkspaceModuleAgent> OnNewModule { get; }
    }
}
