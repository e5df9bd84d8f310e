/*
 * Builds the lazy children of the file explorer tree and the commands on its nodes. The static
 * class points FileViewModel's path predicates at compiled workspace file patterns. In Children, a
 * file yields its object view models from the symbol index, and a directory yields one
 * FileViewModel per listed entry, each one level deeper and sharing the same root. A git directory
 * entry is swapped for a node backed by a GitFileProvider over a newly opened Repository.
 * AlObjectInfoViewModel commands resolve a module-qualified object reference to navigate to it or
 * copy its source.
 */
using System.Collections.Generic;
using LibGit2Sharp;
using Microsoft.FSharp.Control;
using Microsoft.FSharp.Core;
using Vallavan.Basis;
using Vallavan.FileSystem;
using Vallavan.Semantics;
using Vallavan.Workspace;
using static IxdaRio.ViewModel.ExploreFileProviderContext;
using static Vallavan.Workspace.WorkspaceFilePatterns;

namespace IxdaRio.ViewModel;

static class ExploreFileProvider
{
    /// <summary>
    /// Assigns the static predicates that the IsCompilationUnit, IsModule and similar checks on
    /// FileViewModel can then read.
    /// </summary>
    static ExploreFileProvider()
    {
        FileViewModel.isCompilationUnit       = CompilationUnitFilePathPattern.Compile;
        FileViewModel.isModule                = ModuleFilePathPattern.Compile;
        FileViewModel.isPackage               = PackageFilePathPattern.Compile;
        FileViewModel.isPackageManifest       = PackageManifestFilePathPattern.Compile;
        FileViewModel.isPackageCacheCommit    = PackageCacheCommitFilePathPattern.Compile;
    }
}

partial class FileViewModel
{
    public IEnumerable<FileTreeNodeViewModel> Children
    {
        // This is an iterator getter, so nothing runs until the caller enumerates, and every
        // enumeration runs the listing, lookups and repository opening again.
        get
        {
            {
                if (fileName.HasFile)
                {
                    var filePath = fileName.Path;
                    if (IsCompilationUnit)
                    {
                        // Object children exist only under an app workspace context; in any other
                        // context a compilation unit yields nothing.
                        if (context is ExploreFileProviderContext.AppWorkspace appWorkspace)
                        {
                            var context = appWorkspace.item;

                            // Both lookups must succeed: the compilation unit gives the objects,
                            // and its filestamp path gives the module id each child view model
                            // needs.
                            if (context.SymbolIndex.TryGetCompilationUnit(filePath) is { Value: var objectInfo } && context.SymbolIndex.TryGetCompilationUnitModule(objectInfo.Filestamp.Path) is { Value: var moduleId })
                                foreach (var objectViewModel in objectInfo.ALObjects)
                                    yield return new AlObjectInfoViewModel(context, moduleId, objectViewModel);
                        }
                    }

                }
                else
                {
                    var directoryPath = fileName.Path;
                    // Lists with a recursion depth of zero, and each entry gets its own view model
                    // whose children are listed again when it is enumerated.
                    foreach (var fileName in provider.List(directoryPath, PathRecursionDepth.NewDownTo(0u)))
                    {
                        var fileViewModel = new FileViewModel(context, root, provider, fileName, level + 1);

                        var fileSystemInfoOption = provider.TryGet(fileName);

                        // Version info is attached only when the provider finds the entry and the
                        // info can be read from it; otherwise Version stays unset.
                        if (fileSystemInfoOption is { Value: var fileSystemInfo } && FileSystemInfoExtensions.tryVersionInfo(fileSystemInfo) is { Value: var versionInfo })
                            fileViewModel.Version = VersionInfoViewModel.Create(versionInfo);

                        // A git directory is not yielded as itself; it is yielded only if its file
                        // name resolves, so otherwise it is dropped.
                        if (fileViewModel.IsGitDirectory)
                        {
                            if (fileSystemInfoOption is { Value: var param2 } && FileSystemInfoExtensions.tryFileName(param2) is { Value: var param3 })
                            {
                                var repo = new Repository(param3.Name);

                                // Passes the repository to root.Manage, so the root keeps it
                                // rather than this node.
                                root.Manage(repo);

                                var fileProvider = new GitFileProvider(repo, FSharpOption<GitRef>.None);

                                // Its children come from the GitFileProvider instead of the local
                                // provider.
                                var gitNode                      = new FileViewModel(context, root, fileProvider, FileName.TryDirectory(@"").Value, level + 1);
                                gitNode.Version = new RepositoryVersionViewModel();

                                yield return gitNode;
                            }
                        }
                        else
                            yield return fileViewModel;
                    }

                }
            }
        }
    }
}

partial class FileViewModel
{
    /// <summary>
    /// In F#, None is represented as null, so a null result means the path cannot be made absolute.
    /// </summary>
    bool CanRevealInFileExplorer(object _) =>
        provider.TryMakeAbsolutePath(fileName) != null;

    void RevealInFileExplorer(object _)
    {
        if (provider.TryMakeAbsolutePath(fileName) is { Value: var absoluteFileName })
            Vallavan.Basis.Shell.RevealInFileExplorer(absoluteFileName.Name);
    }

    bool CanUseText(object _) =>
        IsTextFile;

    void CopyText(object _) =>
        System.Windows.Clipboard.SetText(ReadAllText());

    void Open(object _) =>
        OpenFile(true, false, FSharpOption<bool>.None);

    /// <summary>
    /// Differs from Open only in passing Some(true) as the last option instead of None.
    /// </summary>
    void OpenWithOption(object _) =>
        OpenFile(true, false, FSharpOption<bool>.Some(true));

    static bool CanAlways(object _) =>
        true;

    void RevealTempCopyInFileExplorer(object _)
    {
        var tempFilePath = WriteToTempFilePath();
        Vallavan.Basis.Shell.RevealInFileExplorer(tempFilePath.Name);
    }

    void OpenExternally(object _) =>
        OpenFile(false, true, FSharpOption<bool>.None);
}

partial class AlObjectInfoViewModel
{
    /// <summary>
    /// Delay defers building the link until the async runs; Module.Value throws if the reference
    /// has no module.
    /// </summary>
    FSharpAsync<Unit> GoToDeclaration(object _) =>
        ExtraTopLevelOperators.DefaultAsyncBuilder.Delay(FuncConvert.FromFunc(() =>
        {
            var link = SemanticAnalysis.Link.NewExternalObjectLink(
                new QualifiedObjectReference(qualifiableObjectRef.Module.Value, qualifiableObjectRef.Object),
                FSharpValueOption<SemanticAnalysis.ObjectUsageMetadata>.ValueNone);

            return context.Navigator.GoToAsync(new NavigatorOptions(link, null, ReloadPolicy.Load, NavigationErrorPolicy.Dialog));
        }));

    /// <summary>
    /// Copy reads Module.Value, so this check keeps the command disabled for references without a
    /// module.
    /// </summary>
    bool CanCopy(object _) =>
        qualifiableObjectRef.Module.IsSome;

    /// <summary>
    /// The object's source text (read from its module) is copied to the clipboard.
    /// </summary>
    FSharpAsync<Unit> Copy(object _) =>
        ExtraTopLevelOperators.DefaultAsyncBuilder.Delay(FuncConvert.FromFunc(() =>
            ExtraTopLevelOperators.DefaultAsyncBuilder.Bind(
                IWorkspaceAgentExtensions.GetModuleSourceTextAsync(context.Workspace, new QualifiedObjectReference(qualifiableObjectRef.Module.Value, qualifiableObjectRef.Object)),
                FuncConvert.FromFunc<ModuleItem<string>, FSharpAsync<Unit>>(txtInfo =>
                {
                    // The clipboard is set in the continuation after the source text arrives, not
                    // when Copy is called.
                    System.Windows.Clipboard.SetText(txtInfo.Item);
                    return ExtraTopLevelOperators.DefaultAsyncBuilder.Zero();
                }))));
}
