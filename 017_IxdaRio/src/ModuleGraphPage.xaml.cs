/*
 * Code-behind for the module dependency graph page. The zoom and fit buttons drive the graph
 * control, and the details-panel buttons write a shared settings flag. While the page is loaded,
 * it listens to those settings. A change to the details or node-card setting schedules one graph
 * update at background priority, so several changes in a row lead to a single update.
 */
using System.ComponentModel;
using System.Windows;
using System.Windows.Controls;
using IxdaRio.Helpers;
using IxdaRio.Mvvm.ViewModels.Pages;
using IxdaRio.ViewModel;
using IxdaRio.ViewModel.ModuleDependencyGraph;

namespace IxdaRio;

///////////////////////////////////////////////////////////////////////////////////////////////////
[PrismPage(PrismPageKind.ModuleGraphPage)]
public partial class ModuleGraphPage : Page
{
    /// <summary>
    /// True from the moment an update is scheduled until it runs, so no second update is queued in
    /// the meantime.
    /// </summary>
    private bool _updateQueued;

    public ModuleGraphPage()
    {
        this.InitializeComponent();
        this.Loaded += this.OnPageLoaded;
        this.Unloaded += this.OnPageUnloaded;
    }

    /// <summary>
    /// Subscribing on load and unsubscribing on unload stops the singleton settings object from
    /// keeping this page referenced and updating it while it is off screen.
    /// </summary>
    private void OnPageLoaded(object sender, RoutedEventArgs e) =>
        PrismSettings.Instance.PropertyChanged += this.OnSettingsPropertyChanged;

    private void OnPageUnloaded(object sender, RoutedEventArgs e) =>
        PrismSettings.Instance.PropertyChanged -= this.OnSettingsPropertyChanged;

    private void ZoomInButton_OnClick(object sender, RoutedEventArgs e) => this.GraphCtrl?.AnimateZoomBy(1.25);

    /// <summary>
    /// This is the reciprocal of the zoom-in factor, so one zoom in followed by one zoom out
    /// returns to the same scale.
    /// </summary>
    private void ZoomOutButton_OnClick(object sender, RoutedEventArgs e) => this.GraphCtrl?.AnimateZoomBy(1.0 / 1.25);

    private void FitToContentButton_OnClick(object sender, RoutedEventArgs e) => this.GraphCtrl?.FitToContent();

    private void OnSettingsPropertyChanged(object? sender, PropertyChangedEventArgs e)
    {
        if ((e.PropertyName == "ShowModuleGraphDetails" || e.PropertyName == "UseModuleNodeCards") &&
            this.DataContext is ModuleDependencyGraphViewModel vm &&
            this._updateQueued is false)
        {
            this._updateQueued = true;
            this.Dispatcher.BeginInvoke(new System.Action(() =>
                {
                    // The flag is cleared before the update runs, so a settings change made during
                    // the update can queue another one.
                    this._updateQueued = false;
                    if (vm.UpdateCommand.CanExecute(null)) vm.UpdateCommand.Execute(null);
                }), System.Windows.Threading.DispatcherPriority.Background);
        }
    }

    private void ModuleGraphPage_OnLoaded(object sender, RoutedEventArgs e)
    {
        // Another view model is looked up through the parent WorkspaceViewModel's ModuleGraph only
        // when none is already set.
        if (this.DataContext is not ModuleDependencyGraphViewModel)
        {
            this.AssignParentDataContext<WorkspaceViewModel, object>(x => x.ModuleGraph);
        }
    }

    private void HideDetailsPanelButton_OnClick(object sender, RoutedEventArgs e) => PrismSettings.Instance.ShowModuleGraphDetails = false;

    private void ShowDetailsPanelButton_OnClick(object sender, RoutedEventArgs e) => PrismSettings.Instance.ShowModuleGraphDetails = true;
}
