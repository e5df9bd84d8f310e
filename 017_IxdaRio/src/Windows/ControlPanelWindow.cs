/*
 * Shows a workspace's source, object count, failed compilation units, code graph state and link
 * registration flag, with buttons for its maintenance actions. The window builds its rows and
 * buttons in code and binds each one by property name to ControlPanelViewModel through the
 * DataContext it inherits; the window does not set that DataContext itself. The view model
 * computes every value from the workspace each time it is read and keeps nothing. A refresh
 * therefore raises PropertyChanged with a null name, which makes every binding read again.
 * Starting or stopping the graph service refreshes when it succeeds and shows a toast when it
 * fails.
 */
using System.ComponentModel;
using System.Linq;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Data;
using System.Windows.Input;
using Microsoft.FSharp.Control;
using IxdaRio.ViewModel;

namespace IxdaRio;

/// <summary>
/// The developer control panel of a workspace: what the workspace holds and the state of its code
/// graph, with the workspace's maintenance actions.
/// </summary>
public sealed class ControlPanelViewModel : INotifyPropertyChanged
{
    private readonly IAppWorkspace context;

    public ControlPanelViewModel(IAppWorkspace context) => this.context = context;

    public event PropertyChangedEventHandler PropertyChanged;

    public string WorkspaceSource => context.WorkspaceSource.ToString();
    public int ObjectCount => context.Workspace.ObjectCompilationUnitMap.Count;
    /// <summary>
    /// Distinct runs on the map's values, so a compilation unit shared by several objects counts
    /// once. For example, two objects in one failed unit give 1.
    /// </summary>
    public int FailedCompilationUnitCount => context.Workspace.ObjectCompilationUnitMap.Values.Distinct().Count(u => u.CompilationUnit.IsError);
    /// <summary>
    /// Shows "not running" when the workspace has no graph service, the web page address when it
    /// has one, and "running" when the service has no page.
    /// </summary>
    public string GraphServiceState => context.GraphService == null ? "not running" : context.GraphService.Value.WebPage?.Value.ToString() ?? "running";
    public bool HasLinkRegistrationErrors => context.HasLinkRegistrationErrors;

    /// Reads every value again.
    public ICommand RefreshCommand => FuncCommand.New<object>(_ => PropertyChanged?.Invoke(this, new PropertyChangedEventArgs(null)));
    /// <summary>
    /// The start and stop work is handed to Run rather than awaited, so the command returns at
    /// once.
    /// </summary>
    public ICommand StartGraphServiceCommand => FuncCommand.New<object>(_ => Run(context.StartGraphServiceAsync()));
    public ICommand StopGraphServiceCommand => FuncCommand.New<object>(_ => Run(context.StopGraphServiceAsync()));
    /// <summary>
    /// These commands forward straight to the workspace's dialogs and actions, without a refresh
    /// afterwards.
    /// </summary>
    public ICommand WorkspaceDiagnosticsCommand => FuncCommand.New<object>(_ => context.WorkspaceDiagnosticsDialog());
    public ICommand GraphDiagnosticsCommand => FuncCommand.New<object>(_ => context.WorkspaceGraphDiagnosticsDialog());
    public ICommand LinkRegistrationErrorsCommand => FuncCommand.New<object>(_ => context.ShowLinkRegistrationErrors());
    public ICommand DumpSymbolIndexCommand => FuncCommand.New<object>(_ => context.DumpSymbolIndex());
    public ICommand ExploreWorkspacePathCommand => FuncCommand.New<object>(_ => context.ExploreWorkspacePath());
    public ICommand ReopenCommand => FuncCommand.New<object>(_ => context.Reopen());

    /// <summary>
    /// Starts the work with three continuations. Success runs a refresh so the graph state is read
    /// again, an exception shows a toast titled "Code graph", and cancellation is ignored. The null
    /// last argument passes no cancellation token.
    /// </summary>
    private void Run(FSharpAsync<Microsoft.FSharp.Core.Unit> work) =>
        FSharpAsync.StartWithContinuations(work,
            Microsoft.FSharp.Core.FuncConvert.FromAction<Microsoft.FSharp.Core.Unit>(_ => RefreshCommand.Execute(null)),
            Microsoft.FSharp.Core.FuncConvert.FromAction<System.Exception>(e => context.DialogService.ExceptionToast("Code graph", e)),
            Microsoft.FSharp.Core.FuncConvert.FromAction<System.OperationCanceledException>(_ => { }), null);
}

/// <summary>
/// The window of <see cref="ControlPanelViewModel"/>: its values, then a button for each action.
/// </summary>
public sealed class ControlPanelWindow : Window
{
    public ControlPanelWindow()
    {
        Title = "Control panel";
        Width = 560;
        // The width stays at 560 while the height follows the content.
        SizeToContent = SizeToContent.Height;
        WindowStartupLocation = WindowStartupLocation.CenterOwner;
        var panel = new StackPanel { Margin = new Thickness(12) };
        // Each pair is a label and a property name. The name, taken with nameof, is the binding
        // path, so renaming a property keeps its row bound.
        foreach (var (label, path) in new[]
                 {
                     ("Workspace", nameof(ControlPanelViewModel.WorkspaceSource)), ("Objects", nameof(ControlPanelViewModel.ObjectCount)),
                     ("Failed compilation units", nameof(ControlPanelViewModel.FailedCompilationUnitCount)),
                     ("Code graph", nameof(ControlPanelViewModel.GraphServiceState)),
                     ("Link registration errors", nameof(ControlPanelViewModel.HasLinkRegistrationErrors)),
                 })
        {
            var row = new DockPanel { Margin = new Thickness(0, 2, 0, 2) };
            row.Children.Add(new TextBlock { Text = label, Width = 180 });
            var value = new TextBlock { TextWrapping = TextWrapping.Wrap };
            // The binding is OneWay because all shown properties are get-only. Its source is the
            // DataContext the TextBlock inherits from the window.
            value.SetBinding(TextBlock.TextProperty, new Binding(path) { Mode = BindingMode.OneWay });
            row.Children.Add(value);
            panel.Children.Add(row);
        }
        var buttons = new WrapPanel { Margin = new Thickness(0, 8, 0, 0) };
        // Buttons appear in the listed order, and the WrapPanel moves them to new lines when they
        // exceed the window's width.
        foreach (var (label, path) in new[]
                 {
                     ("Refresh", nameof(ControlPanelViewModel.RefreshCommand)), ("Start code graph", nameof(ControlPanelViewModel.StartGraphServiceCommand)),
                     ("Stop code graph", nameof(ControlPanelViewModel.StopGraphServiceCommand)),
                     ("Workspace diagnostics", nameof(ControlPanelViewModel.WorkspaceDiagnosticsCommand)),
                     ("Graph diagnostics", nameof(ControlPanelViewModel.GraphDiagnosticsCommand)),
                     ("Link registration errors", nameof(ControlPanelViewModel.LinkRegistrationErrorsCommand)),
                     ("Dump symbol index", nameof(ControlPanelViewModel.DumpSymbolIndexCommand)),
                     ("Open workspace folder", nameof(ControlPanelViewModel.ExploreWorkspacePathCommand)),
                     ("Reopen workspace", nameof(ControlPanelViewModel.ReopenCommand)),
                 })
        {
            var button = new Button { Content = label, Margin = new Thickness(0, 0, 6, 6), Padding = new Thickness(8, 2, 8, 2) };
            // The Command binding reads the view model's command property, so a null-name refresh
            // rebinds the buttons too.
            button.SetBinding(Button.CommandProperty, new Binding(path));
            buttons.Children.Add(button);
        }
        panel.Children.Add(buttons);
        Content = panel;
    }
}
