using System;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;
using System.Windows;
using System.Windows.Automation;
using System.Windows.Automation.Peers;
using System.Windows.Automation.Provider;
using System.Windows.Controls;
using System.Windows.Media;
using System.Windows.Threading;
using IxdaRio.Mvvm.ViewModels.Tree;

namespace IxdaRio.Mvvm;

public partial class FlatTreeView
{
	/// <summary>
	/// The tree: a TreeView control whose items are TreeItems and expand and collapse.
	/// The inherited peer would instead present every item at one level, which screen
	/// readers read as a flat list.
	/// </summary>
	private sealed class FlatTreeViewAutomationPeer : ListBoxAutomationPeer
	{
		/// <summary>
		/// Set by a collection change; the next reset then clears every cached peer instead of only
		/// the stale items.
		/// </summary>
		private bool staleAll;
		private bool resetPending;

		// An item may move between containers, so peers are kept per item.
		private readonly Dictionary<object, FlatTreeItemAutomationPeer> peers = new(ReferenceEqualityComparer.Instance);
		private readonly HashSet<object> stale = new();

		public FlatTreeViewAutomationPeer(FlatTreeView owner) : base(owner) {}

		/// <summary>
		/// Items without a peer have nothing cached yet and are ignored; a duplicate is ignored by
		/// the set.
		/// </summary>
		internal void Invalidate(object item)
		{
			if (peers.TryGetValue(item, out _) && stale.Add(item))
			{
				ScheduleReset();
			}
		}

		internal void InvalidateAll()
		{
			staleAll = true;
			ScheduleReset();
		}

		/// <summary>
		/// Coalesces any number of invalidations into one Background pass per dispatcher turn.
		/// </summary>
		private void ScheduleReset()
		{
			if (resetPending)
			{
				return;
			}

			resetPending = true;
			Owner.Dispatcher.BeginInvoke(new Action(() =>
			{
				// Cleared first, so an invalidation raised during the pass schedules another one.
				resetPending = false;
				if (staleAll)
				{
					staleAll = false;
					stale.Clear();
					ResetChildrenCache();
					// A finder holds on to a peer, so the only way to drop what a
					// reordering left behind is to drop them all.
					foreach (var peer in peers.Values.ToList())
					{
						peer.ResetChildrenCache();
					}

					return;
				}

				foreach (var item in stale)
				{
					if (peers.TryGetValue(item, out var peer))
					{
						peer.ResetChildrenCache();
					}
				}

				stale.Clear();
			}), DispatcherPriority.Background);
		}

		protected override AutomationControlType GetAutomationControlTypeCore()
		{
			return AutomationControlType.Tree;
		}

		protected override string GetClassNameCore()
		{
			return nameof(FlatTreeView);
		}

		protected override ItemAutomationPeer CreateItemAutomationPeer(object item)
		{
			return PeerFor(item);
		}

		internal FlatTreeItemAutomationPeer PeerFor(object item)
		{
			return peers.TryGetValue(item, out var peer) ? peer : peers[item] = new FlatTreeItemAutomationPeer(item, this);
		}

		/// <summary>
		/// An item counts as a root when it has no parent, or when its parent is not among the
		/// rows; without this every visible node would be listed twice.
		/// </summary>
		protected override List<AutomationPeer>? GetChildrenCore()
		{
			// Only the roots; each item's peer exposes its own children.
			var items = ((ItemsControl)Owner).Items;
			var set = new HashSet<object>(items.Cast<object>(), ReferenceEqualityComparer.Instance);

			var children = new List<AutomationPeer>();
			foreach (var item in items)
			{
				if (item is ObservableTreeNode { Parent: var parent } && (parent is null || !set.Contains(parent)))
				{
					children.Add(PeerFor(item));
				}
			}

			// Null rather than an empty list, matching the base peer's "no children".
			return children.Count > 0 ? children : null;
		}
	}

	/// <summary>
	/// One node: a TreeItem that expands and collapses and exposes its children.
	/// </summary>
	private sealed class FlatTreeItemAutomationPeer
	(
		object item,
		FlatTreeViewAutomationPeer ua
	) : ListBoxItemAutomationPeer(item, ua), IExpandCollapseProvider
	{
		private ObservableTreeNode? Node => Item as ObservableTreeNode;

		protected override AutomationControlType GetAutomationControlTypeCore()
		{
			return AutomationControlType.TreeItem;
		}

		protected override string GetNameCore()
		{
			// The data's own name first, else the row's visible text. Private-use
			// glyphs are icons, which a reader should not speak.
			if (DataName() is { Length: > 0 } data)
			{
				return data;
			}

			if (((ItemsControl)ua.Owner).ItemContainerGenerator.ContainerFromItem(Item) is not { } container)
			{
				return Fallback();
			}

			var parts = new List<string>();
			Collect(container, parts);
			void Collect(DependencyObject element, List<string> parts)
			{
				if (element is TextBlock { IsVisible: true } text)
				{
					// Drops characters from U+E000 through U+F8FF, the Private Use Area.
					var spoken = new string(text.Text.Where(o => o is < (char)0xE000 or > (char)0xF8FF).ToArray()).Trim();
					if (spoken.Length > 0)
					{
						parts.Add(spoken);
					}
				}

				for (var index = 0; index < VisualTreeHelper.GetChildrenCount(element); index++)
				{
					Collect(VisualTreeHelper.GetChild(element, index), parts);
				}
			}

			return parts.Count > 0 ? string.Join(" ", parts) : Fallback();
		}

		private string Fallback()
		{
			// A node with nothing to speak stays unnamed rather than falling back to
			// the item's ToString.
			return Node is not null ? "" : base.GetNameCore();
		}

		/// <summary>
		/// A name from the node's data: the string itself, its <c>Name</c> property,
		/// or a <c>ToString</c> of its own.
		/// </summary>
		private string DataName()
		{
			return Node?.Data switch
			{
				string text => text,
				{ } data when data.GetType().GetProperty("Name")?.GetValue(data) is string named => named,
				{ } data when data.GetType().GetMethod(nameof(ToString), Type.EmptyTypes)
					is { } method
					&& method.DeclaringType != typeof(object)
					// Record-synthesized ToString is the compiler's anonymous formatting,
					// not a meaningful description.
					&& !method.IsDefined(typeof(System.Runtime.CompilerServices.CompilerGeneratedAttribute), false)
						=> data.ToString() ?? "",
				_ => "",
			};
		}

		public override object? GetPattern(PatternInterface patternInterface)
		{
			// ExpandCollapse is offered only by nodes with children; leaves never offer it.
			return patternInterface == PatternInterface.ExpandCollapse && Node is { ChildrenViewCount: > 0 }
				? this
				: base.GetPattern(patternInterface);
		}

		protected override List<AutomationPeer>? GetChildrenCore()
		{
			// The row's own parts first, then its children.
			var children = base.GetChildrenCore() ?? new List<AutomationPeer>();
			if (Node is { IsExpanded: true, ChildrenViewCount: > 0 } node)
			{
				foreach (var child in node.ChildrenView)
				{
					children.Add(ua.PeerFor(child));
				}
			}

			return children.Count > 0 ? children : null;
		}

		public ExpandCollapseState ExpandCollapseState => Node switch
		{
			null or { ChildrenViewCount: 0 } => ExpandCollapseState.LeafNode,
			{ IsExpanded: true } => ExpandCollapseState.Expanded,
			_ => ExpandCollapseState.Collapsed,
		};

		/// <summary>
		/// The flush brings the rows in line with the new state before a reader queries it.
		/// </summary>
		public void Expand()
		{
			if (Node is not { } node)
			{
				return;
			}

			node.IsExpanded = true;
			FlatTree.GetRows((ItemsControl)ua.Owner)?.Flush();
		}

		public void Collapse()
		{
			if (Node is not { } node)
			{
				return;
			}

			node.IsExpanded = false;
			FlatTree.GetRows((ItemsControl)ua.Owner)?.Flush();
		}
	}
}
