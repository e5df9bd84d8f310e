using System.Windows;
using System.Windows.Controls;
using System.Windows.Documents;
using System.Windows.Media;

using IxdaRio.Mvvm.ViewModels;
using IxdaRio.Mvvm.ViewModels.Pages;
using IxdaRio.Navigation;
using IxdaRio.ViewModel;

namespace IxdaRio.Views.Pages;

/// <summary>
/// A retained source view. <see cref="PrismKeepAliveHost"/> keeps it —
/// ObjectListView plus the editor's caret and scroll — across selection
/// changes.
/// </summary>
[PrismPage(PrismPageKind.Objects, KeepAlive = true)]
public partial class ObjectsPage : Page
{
  public ObjectsPage()
  {
    InitializeComponent();
  }

  private void Page_Loaded(object sender, RoutedEventArgs e)
  {
    // Re-run on every activation: the parent workspace is a new scope.
    this.AssignParentDataContext<AppWorkspaceViewModel>();

    // The workspace looks SourceTextBox and ObjectListView up by name on its window; the page keeps
    // its own name scope, so both are registered on the window's as well.
    if (Window.GetWindow(this) is { } window)
    {
      foreach (var (name, element) in new (string, object)[] { (nameof(SourceTextBox), SourceTextBox), (nameof(ObjectListView), ObjectListView) })
      {
        if (window.FindName(name) is not null)
          window.UnregisterName(name);
        window.RegisterName(name, element);
      }
    }

    // The workspace's view choice picks the tab (Source or the object rows) and follows the tab the
    // user picks.
    if (DataContext is AppWorkspaceViewModel viewModel && !ReferenceEquals(viewModel, _viewChoiceSource))
    {
      if (_viewChoiceSource is not null)
        _viewChoiceSource.PropertyChanged -= ViewModel_PropertyChanged;
      _viewChoiceSource = viewModel;
      viewModel.PropertyChanged += ViewModel_PropertyChanged;
    }
    ShowViewChoice();
  }

  private AppWorkspaceViewModel? _viewChoiceSource;

  private void ViewModel_PropertyChanged(object? sender, System.ComponentModel.PropertyChangedEventArgs e)
  {
    if (e.PropertyName == nameof(AppWorkspaceViewModel.ViewChoice))
      ShowViewChoice();
  }

  private void ShowViewChoice()
  {
    if (_viewChoiceSource is { } viewModel)
      (viewModel.IsSourceViewShown ? SourceTabItem : ObjectsTabItem).IsSelected = true;
  }

  // ObjectListView's view is one retained ListView, scrolled internally: neither
  // the recycling virtualizing panel nor the ScrollViewer ever tells us, so we
  // watch the view's own property and ask it what is visible. Locating lives in
  // SourceViewSync.
  //
  // The position is captured only while the view is visible.
  private int _prismViewPosition = -1;
  private object? _prismViewLines;

  /// <summary>
  /// Hidden views are skipped so that a collapsed tab does not overwrite the last real position
  /// with what an unrendered list reports.
  /// </summary>
  private void ObjectListView_ViewChanged(object sender, RoutedEventArgs e)
  {
    if (!ObjectListView.IsVisible)
    {
      return;
    }

    _prismViewPosition = SourceViewSync.PositionFor(ObjectListView.SelectedItem, VisibleRows());
    // The list is stored alongside the position so a later restore can check it still refers to
    // the same lines.
    _prismViewLines = ObjectListView.ItemsSource;
  }

  // The source box's caret goes to the captured position.
  private void ObjectViewTabs_SelectionChanged(object sender, SelectionChangedEventArgs e)
  {
    // Only the tab control's own selection: a ListView inside a tab bubbles its
    // changes here too.
    if (!ReferenceEquals(e.OriginalSource, sender))
    {
      return;
    }

    // Leaving the Source tab puts back the view the workspace showed before it (EnsureObjectContentView
    // leaves Source, a view of the object's content, as it is).
    if (!SourceTabItem.IsSelected)
    {
      if (_viewChoiceSource is { IsSourceViewShown: true } viewModel)
        viewModel.SetViewChoice(viewModel.previousPrismViewChoice);
      return;
    }

    // A switch the view choice made (Go to position, Go to source) selects its own place in the
    // source; only the user's switch restores the list's position, and it becomes the view choice.
    if (_viewChoiceSource is { IsSourceViewShown: true })
    {
      return;
    }
    _viewChoiceSource?.SetViewChoice(PrismViewChoice.Source);

    int position = _prismViewPosition;

    // Switching studios swaps ItemsSource, so a position captured for other
    // lines is stale.
    if (position < 0 || !ReferenceEquals(_prismViewLines, ObjectListView.ItemsSource))
    {
      return;
    }

    // After layout — the editor is collapsed until the tab renders.
    _ = Dispatcher.BeginInvoke(
      System.Windows.Threading.DispatcherPriority.Loaded,
      () => ScrollSourceTo(position));
  }

  /// <summary>
  /// Only realized containers are checked, because the virtualizing panel holds just the rows near
  /// the viewport.
  /// </summary>
  private List<object> VisibleRows()
  {
    if (FindRowsHost(ObjectListView) is not { } rows)
    {
      return [];
    }

    List<(double top, object row)> visible = [];
    double viewHeight = ObjectListView.ActualHeight;

    foreach (object child in rows.Children)
    {
      if (child is ListViewItem { IsVisible: true } container)
      {
        double top = container.TranslatePoint(new Point(0, 0), ObjectListView).Y;

        // A row counts if any part of it overlaps the view, so a partly scrolled top row is
        // included.
        if (top + container.ActualHeight > 0 && top < viewHeight)
        {
          visible.Add((top, container.DataContext!));
        }
      }
    }

    // Panel child order does not follow screen order once containers are recycled, so rows are
    // sorted by their top.
    visible.Sort((a, b) => a.top.CompareTo(b.top));

    return visible.ConvertAll(pair => pair.row);
  }

  private static Panel? FindRowsHost(DependencyObject parent)
  {
    // This is a depth-first search that returns the first items host, which is the ListView's own
    // panel before any nested one.
    for (int i = 0; i < VisualTreeHelper.GetChildrenCount(parent); i++)
    {
      var child = VisualTreeHelper.GetChild(parent, i);

      if (child is Panel { IsItemsHost: true } panel)
      {
        return panel;
      }

      if (FindRowsHost(child) is { } found)
      {
        return found;
      }
    }

    return null;
  }

  private void ScrollSourceTo(int position)
  {
    // A position past the end of the text is skipped, and so is a line the box has not laid out.
    if (position > SourceTextBox.Text.Length)
    {
      return;
    }

    SourceTextBox.CaretIndex = position;
    int line = SourceTextBox.GetLineIndexFromCharacterIndex(position);
    if (line >= 0)
      SourceTextBox.ScrollToLine(line);
  }
}
