/*
 * Declares a process agent for one cached package that completes with a PackageCommit and exposes
 * its file location, module, work state with change events, and progress.
 */
#nullable disable


using Microsoft.FSharp.Core;
using Microsoft.FSharp.Control;
using Microsoft.FSharp.Collections;

using Vallavan.Basis;
using Vallavan.Syntax;
using Vallavan.FileSystem;

namespace Vallavan.Workspace
{
    [CompilationMapping(SourceConstructFlags.ObjectType)]
    [Interface]	
	public interface IPackageCacheModuleAgent 
        : IProcessAgent<PackageCommit>
    {
        FSharpOption<PackageCommit> Commit { get; }

        FileName FileName { get; }

        FilePath LocalPath { get; }

        IFileProvider FileProvider { get; }

        ModuleDefinition Module { get; }

        IEventAgent<PackageCacheModuleAgentState> WorkStateChanged { get; }

        PackageCacheModuleAgentState WorkState { get; }

        ProgressIndex PackageExtractionProgress { get; }

        /// <summary>
        /// A value option, so having no symbol partition progress needs no allocation.
        /// </summary>
        FSharpValueOption<ProgressIndex> SymbolPartitionProgress { get; }
    }
}
