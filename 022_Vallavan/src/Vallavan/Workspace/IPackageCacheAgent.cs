/*
 * Declares an async-disposable cache of package module agents with start and stop, lookup by path
 * or module reference, wiping, and events.
 */
#nullable disable
using System;


using Microsoft.FSharp.Core;
using Microsoft.FSharp.Control;
using Microsoft.FSharp.Collections;

using Vallavan.Syntax;
using Vallavan.FileSystem;

namespace Vallavan.Workspace
{   
    [CompilationMapping(SourceConstructFlags.ObjectType)]
    [Interface]
    public interface IPackageCacheAgent : IAsyncDisposable
    {
        FSharpList<IPackageCacheModuleAgent> Packages { get; }

        IEventAgent<PackageCacheAgentEvent> OnEvent { get; }

        /// <summary>
        /// Module definition and signature are both optional, and the result is an agent either
        /// way.
        /// </summary>
        FSharpAsync<IPackageCacheModuleAgent> 
            GetOrAddAsync(IFileAccessor fileAccessor, FSharpOption<ModuleDefinition> moduleDefinition, FSharpOption<PackageSignature> signature);
        
        FSharpAsync<Unit> WipeCleanPackageAsync(FilePath localPath);
        FSharpAsync<Unit> WipeCleanAsync();
        FSharpOption<IPackageCacheModuleAgent> TryGetPackage(FilePath localPath);
        /// <summary>
        /// Returns a list, so a module reference may match none or several packages.
        /// </summary>
        FSharpList<IPackageCacheModuleAgent> TryFindPackages(ModuleRef moduleRef);

        IFileProvider FileProvider { get; }

        FSharpAsync<Unit> StartAsync();
        FSharpAsync<Unit> StopAsync();
    }
}
