/*
 * Holds the logger, the teardown of the workspace view model and the background lookup of its git
 * repository. Dispose releases the reactive resources, resets the current object and empties the
 * maps and collections.
 */
using IxdaRio.Mvvm.ViewModels.Tree;
using Vallavan.Workspace;
using System;
using System.Collections.Concurrent;
using System.Windows;

namespace IxdaRio.ViewModel
{
    public sealed partial class AppWorkspaceViewModel
        : TreeNodeViewModel, IDisposable
    {
        internal Serilog.ILogger logger;

        void IDisposable.Dispose()
        {
            // The navigator is added before Dispose so it is released together with the other
            // resources.
            resources.Add(navigator);
            resources.Dispose();

            // Going through the setter disposes the current object view and swaps in an empty line
            // list.
            CurrentObject = null;

            this.objectReferenceMap.Clear();
            this.adHocObjectReferenceMap.Clear();
            this.objectReferenceMap.Clear();
            this.objectReferencesView.Filter = null;

            moduleDefinitions.Clear();

            this.compilationUnits.Clear();
            this.compilationUnitByPath.Clear();

            markedCodeLines.Clear();
        }

        internal void updateRepositoryInformation()
        {
            async System.Threading.Tasks.Task Fork()
            {
                try
                {
                    // The repository is the nearest folder at or above the workspace path that
                    // holds a git repository.
                    var root = await System.Threading.Tasks.Task.Run(() =>
                        RepositoryViewModel.Discover(Vallavan.FileSystem.FilePath.New(RawWorkspacePath)));
                    // Discovery runs on the thread pool, and CommonRepository is set only when a
                    // root is found.
                    if (root is not null)
                    {
                        this.CommonRepository = RepositoryViewModel.Create(context, root.Value);
                    }
                }
                catch (System.IO.IOException e)
                {
                    // I/O failures are shown as a warning toast.
                    context.DialogService.Toast("I/O exception", e.ToString(), MessageBoxImage.Warning);
                }
            };
            // The task is discarded, so the caller returns without waiting for discovery.
            _ = Fork();
        }
    }
}
