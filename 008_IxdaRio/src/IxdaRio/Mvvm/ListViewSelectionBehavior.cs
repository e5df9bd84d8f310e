/*
 * Keeps a two-way bindable SelectedItem of type ITreeNode in step with a single-select ListView's
 * selection. When the property changes, the behavior finds the node's container, forcing it to be
 * created through non-public WPF members called by reflection if virtualization has not built it
 * yet. It then selects the container and scrolls it either to the top or a quarter down the view,
 * depending on the data context's type name. When the ListView's selection changes, the added item
 * is written back with SetCurrentValue, so the binding on SelectedItem stays in place.
 */
using System.Diagnostics.CodeAnalysis;
using System.Reflection;
using System.Windows;
using System.Windows.Controls;
using Microsoft.Xaml.Behaviors;
using Serilog;
using Vallavan.Services;

namespace IxdaRio.Mvvm;

/// <summary>
/// Should only be used for single select
/// </summary>
public sealed class ListViewSelectionBehavior : Behavior<ListView>
{
    /// <summary>
    /// BindsTwoWayByDefault lets a XAML binding carry list selections back to its source without
    /// setting Mode explicitly.
    /// </summary>
    public static readonly DependencyProperty SelectedItemProperty
        = DependencyProperty.Register(
            name: nameof(SelectedItem),
            propertyType: typeof(ITreeNode),
            ownerType: typeof(ListViewSelectionBehavior),
            typeMetadata: new FrameworkPropertyMetadata(
                defaultValue: null,
                flags: FrameworkPropertyMetadataOptions.BindsTwoWayByDefault,
                propertyChangedCallback: OnSelectedItemChanged)
            );

    public ITreeNode? SelectedItem
    {
        get => (ITreeNode)GetValue(SelectedItemProperty);
        set => SetValue(SelectedItemProperty, value);
    }

    private static void OnSelectedItemChanged(DependencyObject d, DependencyPropertyChangedEventArgs e)
    {
        // The callback is synchronous, so the async select-and-scroll work is handed to
        // UiTask.Forget rather than awaited here.
        UiTask.Forget(SelectAndBringIntoViewAsync((ListViewSelectionBehavior)d, e.NewValue as ITreeNode));
    }

    private static async Task SelectAndBringIntoViewAsync(ListViewSelectionBehavior behavior, ITreeNode? newNode)
    {
        // A null value returns at once, so clearing SelectedItem does not deselect anything in the
        // list.
        if (newNode == null)
        {
            return;
        }

        // Nodes without a Parent are neither selected nor scrolled to.
        if (newNode.Parent == null)
        {
            return;
        }

        var listView = behavior.AssociatedObject;

        // When no container exists yet, the template, items host and generator are prepared, the
        // index is brought into view to realize the container, and then the container is looked up
        // again by index.
        if (listView.ItemContainerGenerator.ContainerFromItem(newNode) is not ListViewItem listViewItem)
        {
            // Applying the list template and then the template of the part named "ItemsHost" makes
            // the items panel exist. When that part is not found, a layout pass is forced instead.
            listView.ApplyTemplate();

            var itemsPresenter = (ItemsPresenter)listView.Template.FindName("ItemsHost", listView);

            if (itemsPresenter != null)
            {
                itemsPresenter.ApplyTemplate();
            }
            else
            {
                listView.UpdateLayout();
            }

            // The reflection helpers below do nothing when their member was not found at type
            // load.
            var itemsHost = GetItemsHost(listView) as VirtualizingPanel;

            CallEnsureGenerator(itemsHost!);

            // A negative index means the node is not among the list's items, and nothing is
            // selected.
            var index = listView.Items.IndexOf(newNode);

            if (index < 0)
            {
                return;
            }

            // Realizing the item at this index is what lets ContainerFromIndex return a container
            // on the next line. If it still returns none, the method throws.
            CallBringIndexIntoView(itemsHost!, index);

            if (listView.ItemContainerGenerator.ContainerFromIndex(index) is not ListViewItem containerFromIndex)
            {
                throw new InvalidOperationException($"List view item cannot be found or created for node '{newNode}'");
            }

            listViewItem = containerFromIndex;
        }

        bool hasTopViewModel
            = HasTopViewModel(listViewItem);

        // Selecting raises SelectionChanged, and OnListViewSelectedItemChanged writes the same
        // node back. Because the value is unchanged, no second change callback follows.
        listViewItem.IsSelected = true;

        if (hasTopViewModel)
        {
            await BringTopIntoView(listView, listViewItem);
        }
        else
        {
            await BringSpecialRatioIntoView(listView, listViewItem);
        }
    }

    /// <summary>
    /// Target = viewOffset + itemOffset − 0.25 × viewHeight; for example, 100 + 300 − 0.25 × 400 =
    /// 300.
    /// </summary>
    private static async Task BringSpecialRatioIntoView(ListView listView, ListViewItem listViewItem)
    {
        await listView.VerticalScrollTo(listViewItem, (viewHeight, viewOffset, itemOffset) => viewOffset + itemOffset - (viewHeight * 0.25));
    }
    private static async Task BringTopIntoView(ListView listView, ListViewItem listViewItem)
    {
        // Target = viewOffset + itemOffset, with no share of viewHeight subtracted; for example,
        // 100 + 300 = 400.
        await listView.VerticalScrollTo(listViewItem, (_, viewOffset, itemOffset) => viewOffset + itemOffset);
    }
    /// <summary>
    /// Target = viewOffset + itemOffset − viewHeight / 2; for example, 100 + 300 − 200 = 200.
    /// SelectAndBringIntoViewAsync does not call this method.
    /// </summary>
    private static async Task BringCenterIntoView(ListView listView, ListViewItem listViewItem)
    {
        await listView.VerticalScrollTo(listViewItem, (viewHeight, viewOffset, itemOffset) => viewOffset + itemOffset - viewHeight / 2);
    }

    /// <summary>
    /// Only the simple type name is compared, so any class named TopViewModel in any namespace
    /// matches. A null container or DataContext gives false.
    /// </summary>
    private static bool HasTopViewModel(ListViewItem listViewItem)
    {
        const string topViewModelName = "TopViewModel";

        if (listViewItem?.DataContext?.GetType()?.Name == topViewModelName)
        {
            return true;
        }

        return false;
    }

    protected override void OnAttached()
    {
        base.OnAttached();

        AssociatedObject.SelectionChanged += OnListViewSelectedItemChanged;
    }

    protected override void OnDetaching()
    {
        base.OnDetaching();

        AssociatedObject.SelectionChanged -= OnListViewSelectedItemChanged;
    }

    /// <summary>
    /// No added items means the selection was cleared, so SelectedItem becomes null. An added item
    /// that is not an ITreeNode also yields null.
    /// </summary>
    private void OnListViewSelectedItemChanged(object sender, SelectionChangedEventArgs e)
    {
        var addedItems = e.AddedItems;

        if (addedItems.Count == 0)
        {
            // SetCurrentValue changes the value without replacing the binding on SelectedItem with
            // a local value.
            SetCurrentValue(SelectedItemProperty, default(ITreeNode));
            return;
        }

        // More than one added item can only come from a multi-select list, which this behavior
        // does not support, so it throws.
        if (addedItems.Count > 1)
        {
            throw new InvalidOperationException($"Expected list to have SelectionMode 'Single'");
        }

        SetCurrentValue(SelectedItemProperty, addedItems[0] as ITreeNode);
    }

    /// <summary>
    /// The reflection handles are resolved once per type. A member that is not found leaves its
    /// field null.
    /// </summary>
    private static readonly PropertyInfo? ItemsHostPropertyInfo = typeof(ItemsControl)
        .GetProperty("ItemsHost", BindingFlags.NonPublic | BindingFlags.Instance);

    private static Panel? GetItemsHost(ItemsControl itemsControl) => ItemsHostPropertyInfo?.GetValue(itemsControl) as Panel;

    private static readonly MethodInfo? EnsureGeneratorMethodInfo = typeof(Panel)
        .GetMethod("EnsureGenerator", BindingFlags.NonPublic | BindingFlags.Instance);

    private static void CallEnsureGenerator(Panel panel) => EnsureGeneratorMethodInfo?.Invoke(panel, null);

    private static readonly MethodInfo? BringIndexIntoViewMethodInfo = typeof(VirtualizingPanel)
        .GetMethod("BringIndexIntoView", BindingFlags.NonPublic | BindingFlags.Instance);

    private static void CallBringIndexIntoView(VirtualizingPanel virtualizingPanel, int index) => BringIndexIntoViewMethodInfo?.Invoke(virtualizingPanel, [index]);
}
