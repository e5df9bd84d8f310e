/*
 * Shows one ItemsSource as two inner ListViews. Footer navigation items go to PART_FooterItemsHost
 * and everything else goes to PART_PrimaryItemsHost; each list shows its own filtered view of the
 * same source. SelectedItem binds two-way by default and stays in step with the inner lists in
 * both directions. Setting it routes the item to the list that owns it, and picking a row writes
 * that row back to SelectedItem and re-raises SelectionChanged from this control. The
 * _syncingSelection flag makes each path's writes ignored by the other. After either path runs, at
 * most one inner list has a selection.
 */
using System.Collections;
using System.Runtime.CompilerServices;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Data;
using IxdaRio.Mvvm.ViewModels.Pages;

namespace IxdaRio.Views.UserControls;

public partial class NavigationView : UserControl
{
    /// <summary>
    /// True while one sync path is writing selections, so the change handlers those writes trigger
    /// return immediately instead of looping.
    /// </summary>
    private bool _syncingSelection;

    public NavigationView()
    {
        InitializeComponent();
    }

    public IEnumerable ItemsSource
    {
        get => (IEnumerable)GetValue(ItemsSourceProperty);
        set => SetValue(ItemsSourceProperty, value);
    }

    public NavigationDisplayMode DisplayMode
    {
        get => (NavigationDisplayMode)GetValue(DisplayModeProperty);
        set => SetValue(DisplayModeProperty, value);
    }

    public object? SelectedItem
    {
        get => GetValue(SelectedItemProperty);
        set => SetValue(SelectedItemProperty, value);
    }

    public UIElement? TrailingContent
    {
        get => (UIElement?)GetValue(TrailingContentProperty);
        set => SetValue(TrailingContentProperty, value);
    }

    public event SelectionChangedEventHandler SelectionChanged
    {
        add => AddHandler(SelectionChangedEvent, value);
        remove => RemoveHandler(SelectionChangedEvent, value);
    }

    public static readonly DependencyProperty ItemsSourceProperty =
        DependencyProperty.Register(nameof(ItemsSource), typeof(IEnumerable), typeof(NavigationView),
            new PropertyMetadata(null, OnItemsSourceChanged));

    private static void OnItemsSourceChanged(DependencyObject d, DependencyPropertyChangedEventArgs e)
    {
        ((NavigationView)d).RebuildItemsSources(e.NewValue as IEnumerable);
    }

    /// <summary>
    /// Runs on every ItemsSource change and replaces both inner views; a null source empties both
    /// lists.
    /// </summary>
    private void RebuildItemsSources(IEnumerable? source)
    {
        if (source == null)
        {
            PART_PrimaryItemsHost.ItemsSource = null;
            PART_FooterItemsHost.ItemsSource = null;
            return;
        }
        // Split the source into primary and footer items with filtered
        // CollectionViewSource views.
        var primary = new CollectionViewSource { Source = source };
        primary.Filter += (_, e) =>
        {
            // Any item that is not a footer navigation item lands here, including items of other
            // types and null entries.
            e.Accepted = e.Item is not (PageNavigationItemViewModel { IsFooterItem: true });
        };
        PART_PrimaryItemsHost.ItemsSource = primary.View;

        var footer = new CollectionViewSource { Source = source };
        footer.Filter += (_, e) =>
        {
            // Exactly the complement of the primary filter, so each item appears in one list only
            // when the filters are evaluated.
            e.Accepted = e.Item is PageNavigationItemViewModel { IsFooterItem: true };
        };
        PART_FooterItemsHost.ItemsSource = footer.View;
    }

    public static readonly DependencyProperty DisplayModeProperty =
        DependencyProperty.Register(nameof(DisplayMode), typeof(NavigationDisplayMode), typeof(NavigationView),
            new PropertyMetadata(NavigationDisplayMode.Expanded));

    /// <summary>
    /// Two-way by default, so a plain binding receives selections the user makes in either inner
    /// list.
    /// </summary>
    public static readonly DependencyProperty SelectedItemProperty =
        DependencyProperty.Register(nameof(SelectedItem), typeof(object), typeof(NavigationView),
            new FrameworkPropertyMetadata(null, FrameworkPropertyMetadataOptions.BindsTwoWayByDefault, OnSelectedItemChanged));

    public static readonly DependencyProperty TrailingContentProperty =
        DependencyProperty.Register(nameof(TrailingContent), typeof(UIElement), typeof(NavigationView),
            new PropertyMetadata(null));

    public static readonly RoutedEvent SelectionChangedEvent =
        EventManager.RegisterRoutedEvent(nameof(SelectionChanged), RoutingStrategy.Bubble,
            typeof(SelectionChangedEventHandler), typeof(NavigationView));

    private static void OnSelectedItemChanged(DependencyObject d, DependencyPropertyChangedEventArgs e)
    {
        var view = (NavigationView)d;
        // Returns when InnerList_SelectionChanged is the one writing SelectedItem, because that
        // list is already correct.
        if (view._syncingSelection)
        {
            return;
        }
        view._syncingSelection = true;
        try
        {
            // Route the incoming selection to whichever inner list owns that item,
            // then clear the other list so only one highlight is visible.
            bool isFooter = e.NewValue is PageNavigationItemViewModel { IsFooterItem: true };
            if (isFooter)
            {
                if (view.PART_PrimaryItemsHost.SelectedItem is not null)
                {
                    view.PART_PrimaryItemsHost.SelectedItem = null;
                }
                // Assignment is skipped when the list already holds the item, which avoids a
                // redundant selection change.
                if (!Equals(view.PART_FooterItemsHost.SelectedItem, e.NewValue))
                {
                    view.PART_FooterItemsHost.SelectedItem = e.NewValue;
                }
            }
            else
            {
                if (view.PART_FooterItemsHost.SelectedItem is not null)
                {
                    view.PART_FooterItemsHost.SelectedItem = null;
                }
                if (!Equals(view.PART_PrimaryItemsHost.SelectedItem, e.NewValue))
                {
                    view.PART_PrimaryItemsHost.SelectedItem = e.NewValue;
                }
            }
        }
        finally
        {
            view._syncingSelection = false;
        }
    }

    private void InnerList_SelectionChanged(object sender, SelectionChangedEventArgs e)
    {
        if (_syncingSelection)
        {
            return;
        }
        // Deselections are ignored, so a list losing its selection neither clears SelectedItem nor
        // raises the event.
        if (sender is not ListView innerList || innerList.SelectedItem is null)
        {
            return;
        }
        // Set before the writes below: clearing the other list fires its SelectionChanged and
        // setting SelectedItem fires OnSelectedItemChanged, and both return early because of this
        // flag.
        _syncingSelection = true;
        try
        {
            // Clear the other list so only one row is visibly highlighted, then
            // surface the selection on the control's DP and re-raise the routed event.
            var other = ReferenceEquals(innerList, PART_PrimaryItemsHost) ? PART_FooterItemsHost : PART_PrimaryItemsHost;
            if (other.SelectedItem is not null)
            {
                other.SelectedItem = null;
            }
            SelectedItem = innerList.SelectedItem;
        }
        finally
        {
            _syncingSelection = false;
        }
        // Raised after the flag is reset, so handlers may set SelectedItem and have it routed
        // normally. The inner list's added and removed items are reused, and Source is this
        // control rather than the inner ListView.
        var args = new SelectionChangedEventArgs(SelectionChangedEvent, e.RemovedItems, e.AddedItems)
        {
            Source = this,
        };
        RaiseEvent(args);
    }
}
