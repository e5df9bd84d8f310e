/*
 * Base view model for tree nodes. It tracks the parent, the children (writable privately,
 * read-only publicly), expansion state, a depth-based indent and selection. There are two
 * selection paths. SelectNode lets the IsSelected change handler raise OnSelect. MarkSelected sets
 * IsSelected while suppressing that handler, and the Select command combines MarkSelected with a
 * single explicit OnSelect. Expanding a node expands its ancestors. ApplyLevels numbers depths
 * from a root at 0, which drives Indent. Flatten lists the nodes below level 0 in depth-first
 * order.
 */
using System.Collections.Generic;
using System.Collections.Immutable;
using System.Collections.ObjectModel;
using System.Linq;
using System.Runtime.InteropServices;
using System.Windows;
using System.Windows.Input;
using System.Windows.Media;

using CommunityToolkit.Mvvm.ComponentModel;
using CommunityToolkit.Mvvm.Input;

using IxdaRio.Mvvm.Interfaces;

namespace IxdaRio.Mvvm.ViewModels.Tree;

public abstract partial class TreeNodeViewModel : ViewModel, ITreeNode, Vallavan.Controls.ITreeNode, ISelectable
{
    /// <summary>
    /// Left indent per level, so level 3 gives a left margin of 60.
    /// </summary>
    private const int DefaultIndentationFactor = 20;
    /// <summary>
    /// Never assigned, so new nodes start with default margins until Level changes.
    /// </summary>
    private static readonly Thickness s_defaultThickness;

    private readonly ObservableCollection<TreeNodeViewModel> _children;

    /// <summary>
    /// Set only inside MarkSelected; OnIsSelectedChanged checks it to skip OnSelect.
    /// </summary>
    private bool _suppressOnSelect = false;

    #region [ ObservableProperty ]

    #region Parent [ ObservableProperty ]

    [ObservableProperty]
    private ITreeNode parent;

    #endregion

    #region IsExpanded [ ObservableProperty ]

    /// <summary>
    /// A field initializer does not run the change handler, so a new node does not expand its
    /// parent.
    /// </summary>
    [ObservableProperty]
    private bool isExpanded = true;

    #endregion

    #region Level [ ObservableProperty ]

    [ObservableProperty]
    private int level;

    #endregion

    #region Indent [ ObservableProperty ]

    [ObservableProperty]
    private Thickness indent;

    #endregion

    #region IsSelected [ ObservableProperty ]

    [ObservableProperty]
    private bool isSelected;

    #endregion

    #endregion

    public virtual bool IsSelectionEnabled => true;
    public TreeNodeViewModel()
    {
        _children = [];
        Children = new ReadOnlyObservableCollection<TreeNodeViewModel>(_children);
        Indent = s_defaultThickness;
    }

    public ReadOnlyObservableCollection<TreeNodeViewModel> Children { get; }

    /// <summary>
    /// If the node is already selected, MarkSelected does nothing, and OnSelect still runs exactly
    /// once.
    /// </summary>
    [RelayCommand(CanExecute = nameof(CanSelect))]
    private void Select()
    {
        // Mark ourselves as selected without raising OnSelect, then raise it once.
        MarkSelected();
        OnSelect();
    }
    private bool CanSelect() => IsSelectionEnabled;

    /// <summary>
    /// Raises OnSelect without touching IsSelected and without the CanSelect check.
    /// </summary>
    [RelayCommand]
    private void ForceSelect()
    {
        OnSelect();
    }
    #region ITooltipLabel

    public virtual string ToolTipLabel => null;

    #endregion

    #region ICanFindUsages

    public virtual ICommand FindUsagesCommand => null;
    public virtual string FindUsagesLabel => "Find Usages";

    #endregion

    #region ICanChangeStatus

    public virtual SolidColorBrush StatusColor => null;
    public virtual SolidColorBrush IdStatusColor => null;

    #endregion

    #region ICanEnable

    public virtual bool IsEnabled => true;

    #endregion

    public virtual double MaxRowHeight => 25d;

    public virtual void OnSelect()
    {
    }

    /// <summary>
    /// Setting the parent's IsExpanded runs that parent's handler in turn, so expansion climbs to
    /// the root. The climb stops at a parent that is not a TreeNodeViewModel or is already
    /// expanded. Collapsing a node leaves its ancestors unchanged.
    /// </summary>
    partial void OnIsExpandedChanged(bool value)
    {
        if(value == true)
        {
            if (Parent is TreeNodeViewModel t)
            {
                t.IsExpanded = true;
            }
        }
    }

    /// <summary>
    /// For example, level 2 gives Thickness(40, 0, 0, 0).
    /// </summary>
    partial void OnLevelChanged(int value)
    {
        var t = value*DefaultIndentationFactor;

        Indent = new Thickness(t, 0, 0, 0);
    }

    /// <summary>
    /// An already-selected node gets no OnSelect call here.
    /// </summary>
    public void SelectNode()
    {
        if (!IsSelected)
        {
            // Setting IsSelected = true triggers OnIsSelectedChanged which calls OnSelect.
            IsSelected = true;
        }
    }

    public void MarkSelected()
    {
        if (!IsSelected)
        {
            // The finally block clears the flag even if a property-changed handler throws, so
            // later selections still raise OnSelect.
            _suppressOnSelect = true;
            try { IsSelected = true; }
            finally { _suppressOnSelect = false; }
        }
    }

    partial void OnIsSelectedChanged(bool value)
    {
        if (value == true && _suppressOnSelect == false)
        {
            OnSelect();
        }
    }

    /// <summary>
    /// Level is not updated here, so call ApplyLevels on the root to fix the indents. The child is
    /// not removed from any previous parent's list.
    /// </summary>
    public void AddChild(TreeNodeViewModel child)
    {
        child.Parent = this;
        _children.Add(child);
    }

    public void ClearChildren()
    {
        foreach (var child in _children)
        {
            child.Parent = null;
        }
        _children.Clear();
    }

    /// <summary>
    /// This node gets level 0 even if it has a parent. Each child gets its parent's level plus one,
    /// recursively.
    /// </summary>
    public void ApplyLevels()
    {
        static void SetLevel(TreeNodeViewModel node, int level)
        {
            node.Level = level;
            foreach (var child in node.Children)
            {
                SetLevel(child, level + 1);
            }
        }
        SetLevel(this, 0);
    }

    /// <summary>
    /// Relies on Level values, so call it after ApplyLevels. Nodes at level 0, including this root,
    /// are skipped, but their children are still visited. The result wraps a freshly built array in
    /// pre-order.
    /// </summary>
    public ImmutableArray<TreeNodeViewModel> Flatten()
    {
        static IEnumerable<TreeNodeViewModel> GetNodes(TreeNodeViewModel node)
        {
            if (node.Level > 0)
                yield return node;

            foreach (var child in node.Children)
            {
                foreach (var n in GetNodes(child))
                    yield return n;
            }
        }
        return ImmutableCollectionsMarshal.AsImmutableArray(GetNodes(this).ToArray());
    }

    /// <summary>
    /// Forwards to the generated Parent property, so change notification still fires.
    /// </summary>
    ITreeNode ITreeNode.Parent { get => Parent; set => Parent = value; }

    // The desktop app's workspace registers its tree nodes under the Vallavan.Controls name of this interface.
    Vallavan.Controls.ITreeNode Vallavan.Controls.ITreeNode.Parent { get => Parent as Vallavan.Controls.ITreeNode; set => Parent = value as ITreeNode; }
}
