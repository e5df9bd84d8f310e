/*
 * A tree node view model that keeps its children in a private list, exposed read-only through
 * Children and through ChildrenView, which hides children whose IsVisible is false. AddChild
 * detaches a node from its previous parent before attaching it here, and UnsafeSetParent sets the
 * back link. The view does not re-filter by itself when a child's IsVisible changes, so callers
 * use Refresh afterwards.
 */
using CommunityToolkit.Mvvm.ComponentModel;
using CommunityToolkit.Mvvm.Input;
using IxdaRio.Mvvm.Interfaces;
using System.Collections.ObjectModel;
using System.Threading;
using System.Windows.Data;

namespace IxdaRio.Mvvm.ViewModels.Tree;

/// <summary>
/// A general view model for a node in a tree.
/// </summary>
public sealed partial class ObservableTreeNode : ViewModel, INewTreeNode, ISelectable
{
    /// <summary>
    /// The static counter is incremented atomically across all instances and threads, so the first
    /// node gets 1, the next 2, and so on.
    /// </summary>
    public int Id { get; } = Interlocked.Increment(ref ids);

    private static int ids;

    [ObservableProperty]
    private ObservableTreeNode? parent;

    private readonly ObservableCollection<ObservableTreeNode> children;

    [ObservableProperty]
    public partial object? Data { get; set; }

    [ObservableProperty]
    public partial bool IsAccepted { get; set; } = true;

    [ObservableProperty]
    public partial bool IsPinned { get; set; }

    [ObservableProperty]
    public partial bool IsVisible { get; set; } = true;

    [ObservableProperty]
    public partial bool IsExpanded { get; set; } = true;

    [ObservableProperty]
    public partial bool IsSelected { get; set; }

    public ObservableTreeNode()
    {
        children = [];
        Children = new ReadOnlyObservableCollection<ObservableTreeNode>(children);
        // WPF evaluates the filter when items are added and when Refresh runs.
        ChildrenView = new ListCollectionView(children)
        {
            Filter = Filter
        };
    }

    private static bool Filter(object obj)
    {
        return obj is ObservableTreeNode x && x.IsVisible;
    }

    public ReadOnlyObservableCollection<ObservableTreeNode> Children { get; }

    public ListCollectionView ChildrenView { get; }

    public int ChildrenViewCount => ChildrenView.Count;

    public void Refresh()
    {
        ChildrenView.Refresh();
        // ChildrenViewCount has no change notification of its own, so it is raised here after the
        // view re-filters.
        OnPropertyChanged(nameof(ChildrenViewCount));
    }

    public void RemoveChild(ObservableTreeNode child)
    {
        // Parent is cleared only when the child was actually in this list.
        if (children.Remove(child))
        {
            child.Parent = null;
        }
    }

    public void AddChild(ObservableTreeNode node)
    {
        // For example, if a node under A is added to B, the first pass calls A.RemoveChild, which
        // clears Parent. The second pass then adds the node to B and links it. If the node is
        // already listed here, nothing changes, so it is never added twice.
        void Loop()
        {
            if (node.Parent == null)
            {
                children.Add(node);
                node.UnsafeSetParent(this);
            }
            else if (node.Parent == this)
            {
                if (!children.Contains(node))
                {
                    children.Add(node);
                }
            }
            else
            {
                node.Parent.RemoveChild(node);
                Loop();
            }
        }
        Loop();
    }

    /// <summary>
    /// Only to be called by the AddChild and RemoveChild methods.
    /// </summary>
    /// <param name="value"></param>
    public void UnsafeSetParent(ObservableTreeNode value)
    {
        // This writes the backing field directly and raises the change notification for Parent.
        SetProperty(ref parent, value, nameof(Parent));
    }
    
    public T? GetData<T>() where T : class
    {
        return Data as T;
    }

    INewTreeNode? INewTreeNode.Parent => Parent;

    bool INewTreeNode.IsExpanded { get => IsExpanded; set => IsExpanded = value; }

    /// <summary>
    /// Only the ancestors are expanded, not this node itself.
    /// </summary>
    public void ExpandToReveal()
    {
        var parent = Parent;
        while (parent != null)
        {
            parent.IsExpanded = true;
            parent = parent.Parent;
        }
    }

    [RelayCommand]
    public void ToggleIsPinned()
    {
        IsPinned = !IsPinned;
    }
}
