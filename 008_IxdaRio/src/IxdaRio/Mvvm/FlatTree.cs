/*
 * Flattens a tree of ObservableTreeNode items into one list for an ItemsControl. Setting the
 * RootItems attached property creates a FlatTreeRows, stores it in a private attached property,
 * and points ItemsSource at its Rows. FlatTreeRows walks the visible nodes depth-first, entering
 * only expanded children, and subscribes to each node it visits and each level view.
 * IsExpanded/IsVisible changes queue a rebuild at DataBind priority; view collection changes are
 * delayed until 200 ms after the last rebuild. Each rebuild drops every subscription,
 * re-subscribes during the walk, and applies the new list as individual removes and inserts or as
 * one reset.
 */
using System.Windows;
using System.Windows.Controls;
using System.Windows.Threading;
using System.Collections;
using System.Collections.ObjectModel;
using System.Collections.Specialized;
using System.ComponentModel;
using IxdaRio.Mvvm.ViewModels.Tree;

namespace IxdaRio.Mvvm;

public static class FlatTree
{
  public static readonly DependencyProperty RootItemsProperty = DependencyProperty.RegisterAttached(
    "RootItems", typeof(IEnumerable), typeof(FlatTree), new(null, OnRootItemsChanged));

  static readonly DependencyProperty RowsProperty = DependencyProperty.RegisterAttached(
    "Rows", typeof(FlatTreeRows), typeof(FlatTree));

  public static IEnumerable? GetRootItems(DependencyObject d) => (IEnumerable?)d.GetValue(RootItemsProperty);

  public static void SetRootItems
    (DependencyObject d, IEnumerable? value) => d.SetValue(RootItemsProperty, value);

  /// <summary>
  /// This is public so callers can reach the rows, for example to call Flush before reading Rows.
  /// </summary>
  public static FlatTreeRows? GetRows(ItemsControl control) => (FlatTreeRows?)control.GetValue(RowsProperty);

  static void OnRootItemsChanged(DependencyObject d, DependencyPropertyChangedEventArgs e)
  {
    // Attaching to anything other than an ItemsControl does nothing.
    if(d is not ItemsControl control) return;

    (control.GetValue(RowsProperty) as FlatTreeRows)?.Detach();
    // The previous FlatTreeRows is detached first, so its handlers stop rebuilding a list that is
    // no longer shown.
    if(e.NewValue is IEnumerable roots)
    {
      var rows = new FlatTreeRows(roots, control.Dispatcher);
      control.SetValue(RowsProperty, rows);
      // SetCurrentValue changes the effective ItemsSource without discarding a binding set on it.
      control.SetCurrentValue(ItemsControl.ItemsSourceProperty, rows.Rows);
    }
    else
    {
      control.ClearValue(RowsProperty);
      control.SetCurrentValue(ItemsControl.ItemsSourceProperty, null);
    }
  }
}

public sealed class FlatTreeRows
{
  static readonly TimeSpan CollectionRebuildInterval = TimeSpan.FromMilliseconds(200);

  sealed class RowCollection: ObservableCollection<ObservableTreeNode>
  {
    // Most row removals and insertions to emit before falling back to a reset.
    const int MaxRowChanges = 500;

    public void ReplaceAll(List<ObservableTreeNode> items)
    {
      if(!TryReplaceRowByRow(items)) ReplaceAtOnce(items);
    }

    /// <summary>
    /// Example: current [A,B,C] and new [A,C,D]. A matches at 0; B is skipped because it is not
    /// kept; C matches at 2; prefix ends at 2. Changes are 1+1, so B is removed and D is appended.
    /// Current [A,B] and new [B,A] returns false, because the survivors changed order.
    /// </summary>
    bool TryReplaceRowByRow(List<ObservableTreeNode> items)
    {
      var keep = new HashSet<ObservableTreeNode>(items);
      var present = new HashSet<ObservableTreeNode>(Items);
      var prefix = 0;

      // Surviving rows must keep their existing order; otherwise fall back to a reset.
      var position = 0;
      foreach(var row in items)
      {
        if(!present.Contains(row)) continue;
        while(position < Count && !keep.Contains(this[position])) position++;
        if(position == Count || !ReferenceEquals(this[position], row)) return false;
        position++;
        prefix++;
      }

      // This sum counts the removals plus the insertions.
      if(Count - prefix + items.Count - prefix > MaxRowChanges) return false;

      // Removing from the end keeps the indexes of rows not yet visited valid.
      for(var i = Count - 1; i >= 0; i--) if(!keep.Contains(this[i])) RemoveAt(i);
      for(var i = 0; i < items.Count; i++)
        if(i == Count || !ReferenceEquals(this[i], items[i])) Insert(i, items[i]);

      return true;
    }

    /// <summary>
    /// Editing Items directly raises no per-row events; the Count, indexer and Reset notifications
    /// are then raised once.
    /// </summary>
    void ReplaceAtOnce(List<ObservableTreeNode> items)
    {
      Items.Clear();
      foreach(var row in items) Items.Add(row);
      OnPropertyChanged(new(nameof(Count)));
      OnPropertyChanged(new("Item[]"));
      OnCollectionChanged(new(NotifyCollectionChangedAction.Reset));
    }
  }

  public FlatTreeRows(IEnumerable roots, Dispatcher dispatcher)
  {
    this.roots = roots;
    this.dispatcher = dispatcher;
    // Rows are filled and events watched before the constructor returns.
    Rebuild();
  }

  readonly IEnumerable roots;
  readonly Dispatcher dispatcher;
  readonly HashSet<ObservableTreeNode> watchedNodes = new();
  readonly HashSet<INotifyCollectionChanged> watchedViews = new();
  readonly RowCollection rows = new();

  /// <summary>
  /// The pending field holds the queued rebuild, throttle delays collection-driven rebuilds, and
  /// lastRebuild is when the last rebuild ran.
  /// </summary>
  DispatcherOperation? pending;
  DispatcherTimer? throttle;
  DateTime lastRebuild;

  public ObservableCollection<ObservableTreeNode> Rows => rows;

  /// <summary>
  /// Runs any queued or throttled rebuild at once; does nothing if none is waiting. Rebuild stops
  /// the timer itself.
  /// </summary>
  public void Flush()
  {
    if(pending is null && throttle?.IsEnabled != true) return;
    pending?.Abort();
    pending = null;
    Rebuild();
  }

  public void Detach()
  {
    throttle?.Stop();
    pending?.Abort();
    pending = null;
    Unwatch();
  }

  void Rebuild()
  {
    throttle?.Stop();
    lastRebuild = DateTime.UtcNow;
    Unwatch();
    var flat = new List<ObservableTreeNode>(Math.Max(rows.Count, 64));
    Add(roots, flat);
    rows.ReplaceAll(flat);
  }

  void Add(IEnumerable level, List<ObservableTreeNode> flat)
  {
    Watch(level);
    // Items that are not ObservableTreeNode are skipped, and so are their subtrees.
    foreach(var item in level) if(item is ObservableTreeNode node)
    {
      // Hidden nodes are still watched, so becoming visible triggers a rebuild. Children of
      // collapsed nodes are not watched until they are expanded.
      if(watchedNodes.Add(node)) node.PropertyChanged += OnNodeChanged;
      if(!node.IsVisible) continue;
      flat.Add(node);
      if(node.IsExpanded && node.ChildrenViewCount > 0) Add(node.ChildrenView, flat);
    }
  }

  void Watch(IEnumerable level)
  {
    if(level is not INotifyCollectionChanged view) return;
    if(watchedViews.Add(view)) view.CollectionChanged += OnViewChanged;
  }

  void Unwatch()
  {
    foreach(var node in watchedNodes) node.PropertyChanged -= OnNodeChanged;
    foreach(var view in watchedViews) view.CollectionChanged -= OnViewChanged;
    watchedNodes.Clear();
    watchedViews.Clear();
  }

  void OnNodeChanged(object? sender, PropertyChangedEventArgs e)
  {
    if(e.PropertyName is nameof(ObservableTreeNode.IsExpanded) or nameof(ObservableTreeNode.IsVisible))
      Schedule();
  }

  void OnViewChanged(object? sender, NotifyCollectionChangedEventArgs e)
  {
    // A rebuild already queued or timed will pick up this change too.
    if(pending is not null || throttle?.IsEnabled == true) return;
    // Example: last rebuild 50 ms ago gives a wait of 150 ms; 250 ms ago gives a negative wait, so
    // it is scheduled now.
    var wait = CollectionRebuildInterval - (DateTime.UtcNow - lastRebuild);
    if(wait <= TimeSpan.Zero) Schedule();
    else
    {
      if(throttle is null)
      {
        // The timer is created once and reused, with its interval reset each time.
        throttle = new(DispatcherPriority.DataBind, dispatcher);
        throttle.Tick += (_, _) =>
        {
          throttle.Stop();
          Schedule();
        };
      }
      throttle.Interval = wait;
      throttle.Start();
    }
  }

  void Schedule()
  {
    // Any number of triggers before the operation runs collapse into a single rebuild.
    pending ??= dispatcher.InvokeAsync(() =>
    {
      pending = null;
      Rebuild();
    }, DispatcherPriority.DataBind);
  }
}
