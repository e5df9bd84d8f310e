using IxdaRio.Mvvm.ViewModels.Tree;
using Microsoft.FSharp.Core;
using Vallavan.License;
using Vallavan.Workspace;
using System;
using System.Collections.Immutable;
using System.Linq;
using W = System.Windows;

namespace IxdaRio.ViewModel
{
    using Vallavan.Syntax;

    public sealed partial class AppWorkspaceViewModel
        : TreeNodeViewModel, IDisposable
    {
        /// <summary>
        /// Gets the workspace source type.
        /// </summary>
        public WorkspaceSourceType SourceType => context.WorkspaceSource.Type;

        /// <summary>
        /// Gets the settings of data grid rows.
        /// </summary>
        public System.Collections.Generic.KeyValuePair<System.Windows.Controls.DataGridRowDetailsVisibilityMode,
            string>[] DataGridRowDetailsVisibilityModes
            => dataGridRowDetailsVisibilityModes;

        /// <summary>
        /// The current index view settings are reapplied to the object references view.
        /// </summary>
        public System.Windows.Input.ICommand ApplyIndexViewSettingsCommand => FuncCommand.New<object>(x =>
        {
            ApplyIndexViewSettings();
        });

        public System.Windows.Input.ICommand BusyCycleCommand => FuncCommand.New<object>(x =>
        {
            // The storyboard is looked up in the window's resources. If there is no "BusyCycle"
            // resource, or it is not a Storyboard, the command does nothing.
            context.Window.Dispatcher.Invoke(() =>
                (context.Window.TryFindResource("BusyCycle") as W.Media.Animation.Storyboard)?.Begin(context.Window));
        });

        /// <summary>
        /// Reopens the workspace from its source, on the window's thread.
        /// </summary>
        public System.Windows.Input.ICommand ReopenCommand => FuncCommand.New<object>(x => context.Window.Dispatcher.Invoke(() => context.Reopen()));

        /// <summary>
        /// Gets the command to toggle main control visibilities.
        /// </summary>
        /// An object or extended object choice shows the current object again, built with or without its extensions.
        public System.Windows.Input.ICommand SelectViewCommand => FuncCommand.New(new IxdaRio.Internal.Container.CanSelectViewChoice<object> { @this = this },
            new IxdaRio.Internal.Container.SelectViewChoiceCommand<object> { @this = this });

        /// <summary>
        /// Gets the command to select the current index node.
        /// </summary>
        public System.Windows.Input.ICommand SelectCommand => FuncCommand.New<object>(x => DoSelect());

        /// <summary>
        /// Gets the command to open the Go To Position dialog window.
        /// </summary>
        public System.Windows.Input.ICommand GoToPositionDialogCommand => FuncCommand.New<object>(x => context.GoToPositionDialog());

        /// <summary>
        /// Gets the command to toggle code line numbers.
        /// </summary>
        public System.Windows.Input.ICommand ToggleShowCodeLineNumbers => FuncCommand.New<object>(x =>
            PrismSettings.Instance.ShowCodeLineNumbers = !PrismSettings.Instance.ShowCodeLineNumbers);

        /// <summary>
        /// Gets the command to open the Free Text Search dialog.
        /// </summary>
        public System.Windows.Input.ICommand FreeTextSearchDialogCommand => FuncCommand.New<object>(x =>
        {
            context.FreeTextSearchDialog(string.IsNullOrWhiteSpace(ObjectReferencesFilterExpression)
                ? SearchScopeEnum.AllObjects : SearchScopeEnum.CurrentObjectFilter);
        });

        /// <summary>
        /// Gets the command to open the Query Fields dialog.
        /// </summary>
        public System.Windows.Input.ICommand SearchFieldsDialogCommand => FuncCommand.New<object>(x => context.SearchFieldsDialog());

        /// <summary>
        /// Gets the command to open the Query Procedures dialog.
        /// </summary>
        public System.Windows.Input.ICommand SearchProceduresDialogCommand => FuncCommand.New<object>(x => context.SearchProceduresDialog());

        /// <summary>
        /// Gets the command to open the Query Publishers dialog.
        /// </summary>
        public System.Windows.Input.ICommand SearchPublishersDialogCommand => FuncCommand.New<object>(x => context.SearchPublishersDialog());

        /// <summary>
        /// Gets the command to reveal <see cref="WorkspacePath"/> in Windows Explorer.
        /// Displays a dialog message if the directory could not be found.
        /// </summary>
        public System.Windows.Input.ICommand RevealWorkspacePathCommand => FuncCommand.New<object>(x => context.ExploreWorkspacePath());

        #region Compilation Unit Diagnostics

        /// <summary>
        /// The command is enabled only while the symbol index reports at least one compilation unit
        /// error; it opens the workspace diagnostics.
        /// </summary>
        public System.Windows.Input.ICommand CompilationUnitDiagnosticsCommand =>
            FuncCommand.New(x => context.SymbolIndex.CompilationUnitErrorCount > 0, x =>
            {
                context.WorkspaceDiagnosticsDialog();
            });

        /// <summary>
        /// Gets the tooltip for <see cref="CompilationUnitDiagnosticsCommand"/>.
        /// </summary>
        public string CompilationUnitDiagnosticsToolTip
        {
            get
            {
                // For example, 1 gives "1 compilation unit error", while 0 or 3 give "errors".
                var locationlessCount = context.SymbolIndex.CompilationUnitErrorCount;
                var s = locationlessCount == 1 ? "" : "s";

                return $"{locationlessCount} compilation unit error{s} found";
            }
        }

        /// <summary>
        /// The text follows the command's CanExecute, evaluated with a null parameter.
        /// </summary>
        public string CompilationUnitDiagnosticsToolTipText =>
            CompilationUnitDiagnosticsCommand.CanExecute(default) ?
            $"Show compilation units that failed to parse" :
            $"No compilation unit parse errors to report";

        #endregion

        #region Explorer Grid

        /// <summary>
        /// Gets the command to show explore options for this workspace.
        /// </summary>
        public System.Windows.Input.ICommand ExploreWorkspaceCommand => FuncCommand.New<object>(x => context.WorkspaceExplorerDialog());

        /// <summary>
        /// Gets the command to show the outline of the current object.
        /// </summary>
        public System.Windows.Input.ICommand ExploreOutlineCommand => FuncCommand.New(x => CurrentObject != null,
            x => context.ExploreOutline());

        /// <summary>
        /// Gets the command to toggle the side panel that holds the solution overview controls.
        /// </summary>
        public System.Windows.Input.ICommand ToggleSolutionOverviewCommand => FuncCommand
            .New<object>(x => IsSolutionOverviewVisible = !IsSolutionOverviewVisible);

        /// <summary>
        /// Gets the command to open the Control Panel dialog.
        /// </summary>
        public System.Windows.Input.ICommand ShowControlPanelCommand => FuncCommand.New<object>(x =>
            new ControlPanelWindow()
            {
                Owner = context.Window,
                DataContext = new ControlPanelViewModel(context),
            }.Show());

        /// <summary>
        /// This toggles the help panel of the workspace window.
        /// </summary>
        public System.Windows.Input.ICommand ShowCommand => FuncCommand.New<object>(x =>
            IsHelpPanelVisible = !IsHelpPanelVisible);

        /// <summary>
        /// Gets the command to close this window.
        /// </summary>
        public System.Windows.Input.ICommand CloseCommand => FuncCommand.New<object>(x => context.Close());

        /// <summary>
        /// Closes the workspace without asking.
        /// </summary>
        public System.Windows.Input.ICommand ForceCloseCommand => FuncCommand.New<object>(x => context.ForceClose());

        /// <summary>
        /// The command is gated by the ModuleDependencyGraph licence feature. The handler is
        /// wrapped as an F# option because FeatureCommand.New expects one.
        /// </summary>
        public FeatureCommand ShowModuleRelationsCommand => FeatureCommand.New(PrismFeature.ModuleDependencyGraph, null,
            FSharpOption<FSharpFunc<object, Unit>>.Some(FuncConvert.FromAction<object>(x => context.ModuleDependencyGraph(null))), null, null);

        public FeatureCommand WorkspaceDetailsCommand => FeatureCommand.New(PrismFeature.ExploreWorkspaceDetails, null,
            FSharpOption<FSharpFunc<object, Unit>>.Some(FuncConvert.FromAction<object>(x => ShowWorkspaceDetails())), null, null);

        /// <summary>
        /// Toggles a named grid column between two pixel widths. A pixel column narrower than max -
        /// 10 widens to max. Any other width, including star or auto widths or a column already
        /// within 10 px of max, shrinks to min. For example, with min 200 and max 600, width 300
        /// becomes 600 and width 595 becomes 200. Nothing happens if the name is not found or is
        /// not a ColumnDefinition.
        /// </summary>
        internal void ToggleGridColumn(string columnName, double min, double max)
        {
            var obj = context.Window.FindName(columnName);
            if (obj is W.Controls.ColumnDefinition x)
            {
                var width = x.Width;

                x.Width = width.GridUnitType == W.GridUnitType.Pixel && width.Value < max - 10d ?
                    new W.GridLength(max) :
                    new W.GridLength(min);
            }
        }

        public System.Windows.Input.ICommand ToggleIndexGridColumnCommand => FuncCommand.New<object>(x =>
        {
            // Both widths come from the settings, with the default widths when unset.
            ToggleGridColumn("indexGridColumn", PrismSettings.Instance.GetOrDefault(300d, "DefaultIndexGridWidth"),
                PrismSettings.Instance.GetOrDefault(900d, "DefaultIndexGridWidthMaximized"));
        });

        public System.Windows.Input.ICommand ToggleExplorerGridColumnCommand => FuncCommand.New<object>(x =>
        {
            ToggleGridColumn("explorerSideGridColumn", PrismSettings.Instance.GetOrDefault(250d, "DefaultExplorerGridSize"),
                PrismSettings.Instance.GetOrDefault(800d, "DefaultExplorerGridSizeMaximized"));
        });

        #endregion
    }
}
