using System;
using System.Collections.Specialized;
using System.Linq;
using System.Windows;
using System.Windows.Automation;
using System.Windows.Automation.Peers;
using System.Windows.Automation.Provider;
using System.Windows.Controls;
using System.Windows.Input;
using System.Windows.Media;
using System.Windows.Threading;
using IxdaRio.Mvvm.ViewModels.Tree;

namespace IxdaRio.Mvvm;

public partial class FlatTreeView : ListBox
{
	public static readonly DependencyProperty SelectsOnRightClickProperty = DependencyProperty.Register(
		nameof(SelectsOnRightClick),
		typeof(bool),
		typeof(FlatTreeView),
		new PropertyMetadata(false));

	/// <summary>
	/// Left and Right walk the tree; with any modifier held, or no node selected, the ListBox keeps
	/// its own handling.
	/// </summary>
	protected override void OnKeyDown(KeyEventArgs e)
	{
		if (e.KeyboardDevice.Modifiers == ModifierKeys.None
			    && SelectedItem is ObservableTreeNode node
			    && (e.Key is Key.Left or Key.Right))
		{
			// Handled even when the step goes nowhere, so the ListBox never scrolls horizontally
			// on these keys.
			e.Handled = true;
			var target = Step(node, e.Key == Key.Right);
			if (target is not null)
			{
				SelectAndFocus(target);
			}

			// Skipping base keeps the ListBox from acting on the same keystroke a second time.
			return;
		}

		base.OnKeyDown(e);
	}

	/// <summary>
	/// Whether a right click selects the item under the pointer; off by default.
	/// </summary>
	public bool SelectsOnRightClick
	{
		get { return (bool)GetValue(SelectsOnRightClickProperty); }
		set { SetValue(SelectsOnRightClickProperty, value); }
	}

	/// <summary>
	/// Off by default: swallowing the tunneling event keeps the ListBox from moving the selection
	/// on a right click.
	/// </summary>
	protected override void OnPreviewMouseRightButtonDown(MouseButtonEventArgs e)
	{
		if (!SelectsOnRightClick)
		{
			e.Handled = true;
		}

		base.OnPreviewMouseRightButtonDown(e);
	}

	/// <summary>
	/// Selects a node that may not be realized yet, scrolls it into view, and focuses
	/// its container. The rows must reflect the node's expanded state first, or the
	/// node has no container to scroll to and cannot take focus.
	/// </summary>
	public void SelectAndFocus(ObservableTreeNode node)
	{
		// Ensure the newly exposed descendants are in the rows before scrolling to one.
		FlatTree.GetRows(this)?.Flush();
		SelectedItem = node;
		ScrollIntoView(node);
		(ItemContainerGenerator.ContainerFromItem(node) as ListBoxItem)?.Focus();
	}

	/// <summary>
	/// Right expands a collapsed node, otherwise moves to its first child; Left collapses an
	/// expanded node, otherwise moves to its parent. Null means there is nothing further to select.
	/// </summary>
	private static ObservableTreeNode? Step(ObservableTreeNode node, bool right)
	{
		var hasChildren = node.ChildrenViewCount > 0;
		if (right)
		{
			if (hasChildren && !node.IsExpanded)
			{
				node.IsExpanded = true; // Expand keeps the selection and the focus.
				return null;
			}

			return hasChildren ? node.ChildrenView.Cast<ObservableTreeNode>().FirstOrDefault() : null;
		}

		if (hasChildren && node.IsExpanded)
		{
			node.IsExpanded = false;
			return null;
		}

		// Null for a root, so Left on a collapsed root does nothing.
		return node.Parent;
	}

	// The custom peer gives the view and its items Tree/TreeItem roles; the
	// ListBox defaults would present a flat list.
	protected override AutomationPeer OnCreateAutomationPeer()
	{
		return new FlatTreeViewAutomationPeer(this);
	}

	protected override void PrepareContainerForItemOverride(DependencyObject element, object item)
	{
		base.PrepareContainerForItemOverride(element, item);
		// Keep a finder's cached peers in step with the rows: a container recycled to
		// another node must never surface the node it last held.
		(UIElementAutomationPeer.FromElement(this) as FlatTreeViewAutomationPeer)?.Invalidate(item);
	}

	protected override void OnItemsChanged(NotifyCollectionChangedEventArgs e)
	{
		// Only a Remove or Reset can take away the focused container, so only these are checked.
		var removed = e.Action is NotifyCollectionChangedAction.Remove or NotifyCollectionChangedAction.Reset;
		// Judged before base runs, while the removed container is still present.
		var focused = removed && HasFocusWithin();

		base.OnItemsChanged(e);

		(UIElementAutomationPeer.FromElement(this) as FlatTreeViewAutomationPeer)?.InvalidateAll();

		if (focused)
		{
			// Focus is judged once the containers have settled.
			Dispatcher.BeginInvoke(DispatcherPriority.Loaded, new Action(RestoreFocus));
		}
	}

	private bool HasFocusWithin()
	{
		// True when the list itself or any element inside it holds logical focus.
		return FocusManager.GetFocusedElement(FocusManager.GetFocusScope(this)) is Visual focused
			&& (focused == this || IsAncestorOf(focused));
	}

	/// <summary>
	/// Focus goes back to the selected row if it still has a container, otherwise to the list
	/// itself, so the keyboard never ends up outside it.
	/// </summary>
	private void RestoreFocus()
	{
		if (FocusManager.GetFocusedElement(FocusManager.GetFocusScope(this)) is Visual focused
			&& focused != this && IsAncestorOf(focused))
		{
			// An item still holds focus; nothing to restore.
			return;
		}

		if (SelectedItem is not null
			&& ItemContainerGenerator.ContainerFromItem(SelectedItem) is ListBoxItem container)
		{
			container.Focus();
		}
		else
		{
			Focus();
		}
	}
}
