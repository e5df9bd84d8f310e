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
            // The navigator joins the resources here, so the single Dispose call below releases it
            // too.
            resources.Add(navigator);
            resources.Dispose();

            // Going through the property disposes the current object view and replaces the lines
            // with an empty view.
            CurrentObject = null;

            this.objectReferenceMap.Clear();
            this.adHocObjectReferenceMap.Clear();
            this.objectReferenceMap.Clear();
            // Detaching the filter means the view no longer calls back into this instance.
            this.objectReferencesView.Filter = null;

            moduleDefinitions.Clear();

            this.compilationUnits.Clear();
            this.compilationUnitByPath.Clear();

            markedCodeLines.Clear();
        }

        internal void updateRepositoryInformation()
        {
            // The task runs fire-and-forget, so the caller neither waits for it nor observes its
            // exceptions.
            async System.Threading.Tasks.Task Fork()
            {
                const string LoadRepoTask = "Load repository data";
                await Task(LoadRepoTask, delegate
                {
                    return Git.RepositoryManager.Instance.GetRepositoryView(WorkspacePath).IfHasValue(x =>
                    {
                        Security.DacObject securityDb;
                        try
                        {
                            // A repository view model is created only when the workspace's package
                            // index for this repository has a security database.
                            securityDb = context.SymbolIndex.Index.Databases
                                    .LookupKeyOrDefault(x)?.As<Security.PackageIndex>()
                                    .Exists(y => y.SecurityDb.IsSome, out var z) == true ?
                                z.SecurityDb.Value : default;
                        }
                        catch(System.IO.IOException e)
                        {
                            // I/O failures are shown as a warning toast and make the callback
                            // return false.
                            context.DialogService.Toast("I/O exception", e.ToString(), MessageBoxImage.Warning);
                            return false;
                        }

                        if (securityDb is not null)
                        {
                            this.CommonRepository = new RepositoryViewModel(x, securityDb);
                        }

                        return true;
                    });
                });
            };
            _ = Fork();
        }
    }
}
