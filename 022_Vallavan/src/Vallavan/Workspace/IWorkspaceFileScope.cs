/*
 * Declares the shared view of a set of workspace files: its provider, path, current files, update
 * events and a file count.
 */
#nullable disable
using System.Runtime.CompilerServices;
using System.Threading.Tasks;
using System.Collections.Immutable;

using Microsoft.FSharp.Core;
using Microsoft.FSharp.Collections;
using Microsoft.FSharp.Control;

using Vallavan.FileSystem;
using Vallavan.Syntax;


namespace Vallavan.Workspace
{
    [CompilationMapping(SourceConstructFlags.ObjectType)]
    [Interface]
    public interface IWorkspaceFileScope
    {
        IFileProvider FileProvider { get; }
        FilePath Path { get; }
        FSharpList<WorkspaceFile> Files { get; }
        IEventAgent<WorkspaceFile> FileUpdated { get; }
        /// <summary>
        /// The count is a Task, so it must be awaited.
        /// </summary>
        Task<uint> FileTally { get; }
    }
}
