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

  // The source editor's caret offset is one past the captured position.
  private void ObjectViewTabs_SelectionChanged(object sender, SelectionChangedEventArgs e)
  {
    // Only the tab control's own selection: a ListView inside a tab bubbles its
    // changes here too.
    if (!ReferenceEquals(e.OriginalSource, sender) || !SourceTabItem.IsSelected)
    {
      return;
    }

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
    // A position past the end of the document gives null, and the restore is then skipped.
    if (SourceText.Document.ContentStart.GetPositionAtOffset(position + 1) is not { } caret)
    {
      return;
    }

    SourceText.CaretPosition = caret;
    SourceScrollViewer.ScrollToVerticalOffset(
      caret.GetCharacterRect(LogicalDirection.Forward).Top);
  }
}
