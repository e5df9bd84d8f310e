/*
 * Exposes the workspace's report and developer commands. Each report command is a FeatureCommand
 * tied to a license feature, and its handler ignores the optional parameter and opens one of the
 * context's save dialogs. Developer commands are built with FuncCommand.Developer and act on the
 * context or its window. IsDeveloperMode is read from the application and also decides whether
 * Developer returns the tools. PermissionDescription turns permission letters into words.
 */
using IxdaRio.Mvvm.ViewModels.Tree;
using Vallavan.License;
using Vallavan.Workspace;
using System;
using System.Linq;
using Microsoft.FSharp.Core;

namespace IxdaRio.ViewModel
{
    public sealed partial class AppWorkspaceViewModel
        : TreeNodeViewModel, IDisposable
    {
        /// <summary>
        /// This is enabled by the licence feature. The handler is the workspace's report dialog.
        /// </summary>
        public System.Windows.Input.ICommand SaveObjectDependenciesCommand => FeatureCommand.New(
            PrismFeature.ObjectDependenciesReport, null, null, null, null).SetHandler(FuncConvert.FromAction<FSharpOption<object>>(_ => context.SaveObjectDependenciesDialog()));

        /// <summary>
        /// The feature gates this command the same way, and its handler opens the
        /// unreferenced-objects save dialog.
        /// </summary>
        public System.Windows.Input.ICommand SaveUnreferencedObjectsCommand => FeatureCommand.New(
            PrismFeature.UnreferencedObjectsReport, null, null, null, null).SetHandler(FuncConvert.FromAction<FSharpOption<object>>(_ => context.SaveUnreferencedObjectsDialog()));

        public FeatureCommand SaveOnPremProcedureUsagesReportCommand => FeatureCommand.New(
            PrismFeature.OnPremUsagesReport, null, null, null, null).SetHandler(FuncConvert.FromAction<FSharpOption<object>>(_ => context.SaveOnPremProcedureUsagesDialog()));

        #region Developer

        /// <summary>
        /// This is read from the application on every access, so it follows changes in the
        /// developer feature without a cached copy.
        /// </summary>
        public bool IsDeveloperMode => context.Application.HasDeveloperFeature;

        public System.Windows.Input.ICommand OpenFusekiBrowserWindowCommand => FuncCommand.Developer<object>(x =>
        {
            // Each run creates a new window owned by the workspace window, so it stays above that
            // window and closes with it. Its data context is the static
            // FusekiBrowserWindowViewModel.Instance.
            new FusekiBrowserWindow
            {
                Owner = context.Window,
                DataContext = FusekiBrowserWindowViewModel.Instance,
            }.Show();
        });

        /// <summary>
        /// This returns null outside developer mode, so anything bound to the developer tools gets
        /// no data unless the feature is on.
        /// </summary>
        public DeveloperToolsViewModel Developer => IsDeveloperMode ? developer : default;

        /// <summary>
        /// The file and database variants both open the object dependencies save dialog under the
        /// same feature; only the command objects differ.
        /// </summary>
        public FeatureCommand SaveDependenciesToFileCommand => FeatureCommand.New(
            PrismFeature.ObjectDependenciesReport, null, null, null, null).SetHandler(FuncConvert.FromAction<FSharpOption<object>>(_ => context.SaveObjectDependenciesDialog()));

        public FeatureCommand SaveDependenciesToDatabaseCommand => FeatureCommand.New(
            PrismFeature.ObjectDependenciesReport, null, null, null, null).SetHandler(FuncConvert.FromAction<FSharpOption<object>>(_ => context.SaveObjectDependenciesDialog()));

        /// <summary>
        /// Both name-resolution variants open the same dialog. The unresolved-names command below
        /// shares their feature but opens its own dialog.
        /// </summary>
        public FeatureCommand SaveNameResolutionToFileCommand => FeatureCommand.New(
            PrismFeature.NameResolutionReport, null, null, null, null).SetHandler(FuncConvert.FromAction<FSharpOption<object>>(_ => context.SaveNameResolutionDialog()));

        public FeatureCommand SaveNameResolutionToDatabaseCommand => FeatureCommand.New(
            PrismFeature.NameResolutionReport, null, null, null, null).SetHandler(FuncConvert.FromAction<FSharpOption<object>>(_ => context.SaveNameResolutionDialog()));

        public FeatureCommand SaveUnresolvedNamesCommand => FeatureCommand.New(
            PrismFeature.NameResolutionReport, null, null, null, null).SetHandler(FuncConvert.FromAction<FSharpOption<object>>(_ => context.SaveUnresolvedNamesDialog()));

        public FeatureCommand SaveModuleScopesDialogCommand => FeatureCommand.New(
            PrismFeature.ModuleScopesReport, null, null, null, null).SetHandler(FuncConvert.FromAction<FSharpOption<object>>(_ => context.SaveModuleScopesDialog()));

        public System.Windows.Input.ICommand SaveObjectAstCommand => FuncCommand.Developer<object>(x =>
        {
            // The AST dialog opens only while the object explorer's current item is an object
            // reference; otherwise the command does nothing.
            if (ObjectReferencesView.CurrentItem is ObjectReferenceViewModel)
                context.SaveObjectAstDialog();
        });

        public FeatureCommand SaveUsagesCommand => FeatureCommand.New(
            PrismFeature.DeclarationUsagesReport, null, null, null, null).SetHandler(FuncConvert.FromAction<FSharpOption<object>>(_ => context.SaveUsagesDialog()));

        /// <summary>
        /// Can-execute always returns true, and the window is created and shown on the workspace
        /// window's dispatcher thread.
        /// </summary>
        public System.Windows.Input.ICommand ShowTranslationMetadataCommand => FuncCommand.Developer<object>(x => true, x =>
            context.Window.Dispatcher.Invoke(() => IxdaRio.Views.MachineLearning.LangpathPrintWindow.New(context)
                .Do(y => y.Show())));

        public System.Windows.Input.ICommand DumpSymbolIndexCommand => FuncCommand.Developer<object>(x => true,
            y => context.DumpSymbolIndex());

        public System.Windows.Input.ICommand ThrowExceptionCommand => FuncCommand.Developer<object>(async x =>
        {
            // Yielding first means the exception is raised after the async method resumes, not
            // during the synchronous part of the command call.
            await System.Threading.Tasks.Task.Yield();
            throw new InvalidOperationException();
        });

        /// <summary>
        /// Sets the automation help text of the window's element of that name; FindName gives null when the window
        /// holds none, and SetHelpText takes no null, so then the command only logs that.
        /// </summary>
        public System.Windows.Input.ICommand UIAutomationCommand => FuncCommand.Developer<object>(x =>
        {
            if (context.Window.FindName("moduleSumaryDataGridColumn") is System.Windows.DependencyObject element)
                System.Windows.Automation.AutomationProperties.SetHelpText(element, "Automation Test 01");
            else
                logger.Warning("UI automation: the window has no element named {Name}", "moduleSumaryDataGridColumn");
        });
        #endregion

        /// <summary>
        /// Gets a string representation of a set of object permissions.
        /// </summary>
        /// <param name="permissions">The permission letters to describe.</param>
        public static string PermissionDescription(string permissions)
        {
            // This maps one permission letter to its word; any other character, lowercase letters
            // included, gives null.
            var rightLabel = new System.Func<char, string>(r => r switch
            {
                'I' => "Insert",
                'M' => "Modify",
                'D' => "Delete",
                'R' => "Read",
                'X' => "Execute",
                _ => null,
            });

            // The seed is empty and concatenating null adds nothing, so unknown letters drop out.
            // Words are joined with no separator, so "RIM" gives "ReadInsertModify", and an empty
            // string gives "".
            return permissions.Select(rightLabel).Aggregate("", (a, b) => a + "" + b);
        }
    }
}
