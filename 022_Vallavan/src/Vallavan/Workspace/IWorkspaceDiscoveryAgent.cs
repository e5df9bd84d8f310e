/*
 * Declares a process agent that discovers a workspace's modules, exposing package resolution
 * settings, discoveries, module status by reference, resolution steps, errors and a discovery
 * event.
 */
#nullable disable
using System.Collections.Immutable;


using Microsoft.FSharp.Core;
using Microsoft.FSharp.Collections;
using Microsoft.FSharp.Control;

using Vallavan.FileSystem;

namespace Vallavan.Workspace
{
    [CompilationMapping(SourceConstructFlags.ObjectType)]
    [Interface]
    public interface IWorkspaceDiscoveryAgent 
        : IProcessAgent<Unit>
    {
        FSharpOption<WorkspaceSourceRef> SourceRef { get; }

        PackageResolutionDepth PackageResolutionDepth { get; }

        bool IsResolvingModulesUsingPackageCache { get; }
        
        IPackageCacheAgent PackageCache { get; }

        IFileProvider FileProvider { get; }

        /// <summary>
        /// Answers for one file path whether a discovery uses it, as a plain synchronous check.
        /// </summary>
        bool IsDiscoveryUsed(FilePath p);

        FSharpList<WorkspaceDiscovery> Discoveries { get; }

        FSharpMap<ModuleRef, RequiredModuleStatus> Modules { get; }

        /// <summary>
        /// An F# map, so steps enumerate in ascending int key order.
        /// </summary>
        FSharpMap<int, WorkspaceResolutionStep> CausalChain { get; }

        FSharpList<ModuleError> ModuleErrors { get; }

        FSharpList<CriticalModuleError> CriticalModuleErrors { get; }

        IEventAgent<WorkspaceDiscovery> OnDiscovery { get; }
    }
}
