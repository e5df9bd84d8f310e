/*
 * Gives two view models their constructors and their F# command functions.
 * WorkspaceDiscoveryViewModel2 keeps the discovery, its path, the optional path on disk and the
 * module definition; its open command starts the disk path through Shell and can run only while
 * that path is present. PackageCachePathSettingViewModel keeps its paths and kind; its reveal
 * command shows the physical path in the file explorer and is enabled for any argument.
 * FuncConvert wraps each C# lambda as an FSharpFunc, so F# command code can call it.
 */
using Microsoft.FSharp.Core;
using Vallavan.Basis;

namespace IxdaRio.ViewModel
{
    public sealed partial class WorkspaceDiscoveryViewModel2
    {
        public WorkspaceDiscoveryViewModel2(IAppWorkspace context, Vallavan.Workspace.WorkspaceDiscovery discovery, Vallavan.FileSystem.FilePath path,
            FSharpOption<Vallavan.FileSystem.FileName> physicalPathOpt, ModuleDefinitionViewModel moduleDef)
        {
            this.context = context;
            this.discovery = discovery;
            this.path = path;
            this.physicalPathOpt = physicalPathOpt;
            this.moduleDef = moduleDef;
        }

        /// <summary>
        /// True when the discovery failed with a message to show.
        /// </summary>
        public bool HasStatusMessages => !string.IsNullOrEmpty(this.StatusMessage);

        /// <summary>
        /// The path can be opened only when the discovery found it on disk.
        /// </summary>
        internal static FSharpFunc<T, bool> canOpenPath<T>(WorkspaceDiscoveryViewModel2 @this) =>
            FuncConvert.FromFunc<T, bool>(_ => @this.physicalPathOpt != null);

        /// <summary>
        /// The null check is repeated because the command can be invoked without its can-execute
        /// being asked first; an F# None option arrives here as null.
        /// </summary>
        internal static FSharpFunc<T, Unit> openPath<T>(WorkspaceDiscoveryViewModel2 @this) =>
            FuncConvert.FromAction<T>(_ =>
            {
                if (@this.physicalPathOpt != null)
                {
                    Shell.OpenResourceProcess(@this.physicalPathOpt.Value.Name);
                }
            });
    }

    public sealed partial class PackageCachePathSettingViewModel
    {
        public PackageCachePathSettingViewModel(string relativePath, string physicalPath, string kind)
        {
            this.relativePath = relativePath;
            this.physicalPath = physicalPath;
            this.kind = kind;
        }

        /// <summary>
        /// Reveal takes no state: the function returns true whatever argument the command passes.
        /// </summary>
        internal static FSharpFunc<T, bool> canRevealInExplorer<T>() => FuncConvert.FromFunc<T, bool>(_ => true);

        internal static FSharpFunc<T, Unit> revealInExplorer<T>(PackageCachePathSettingViewModel @this) =>
            FuncConvert.FromAction<T>(_ => Shell.RevealInFileExplorer(@this.physicalPath));
    }
}
