/*
 * Turns a flat observable collection of object references into a tree grouped by the levels of the
 * view settings, and filters that tree by text. ObjectIndexViewModel rebuilds the whole forest
 * when the collection changes or the settings are applied. It keeps the selection when its object
 * is still present, then reruns the filter. ObjectIndexFilterViewModel sets IsVisible on every
 * node from the leaves up and then has the index raise Refreshed. ObservableTreeForest keeps the
 * nodes' IsSelected flags in step with SelectedNode. A change to a column's IsShown is passed on
 * as ColumnsChanged.
 */
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Collections.Specialized;
using System.ComponentModel;
using System.Linq;
using System.Windows.Input;
using IxdaRio.Mvvm.ViewModels.Object;
using IxdaRio.Mvvm.ViewModels.Tree;

namespace IxdaRio.ViewModel
{
    /// <summary>
    /// The roots of a result or index tree and its selected node.
    /// </summary>
    public sealed class ObservableTreeForest : ViewModel
    {
        private ObservableTreeNode? selectedNode;

        public ObservableCollection<ObservableTreeNode> Roots { get; } = [];

        public ObservableTreeNode? SelectedNode
        {
            get => selectedNode;
            set
            {
                // Setting the same node again does nothing. Otherwise the old node is unflagged
                // before the new one is flagged, so only the current node is marked.
                if (ReferenceEquals(selectedNode, value))
                    return;
                if (selectedNode is not null)
                    selectedNode.IsSelected = false;
                selectedNode = value;
                if (value is not null)
                    value.IsSelected = true;
                OnPropertyChanged();
            }
        }
    }

    /// <summary>
    /// The text filter of the object index: an object row stays visible when its name, id or type
    /// contains the search text; a group row stays visible while one of its rows does.
    /// </summary>
    public sealed class ObjectIndexFilterViewModel(ObjectIndexViewModel index) : ViewModel
    {
        private string searchText = "";

        public string SearchText
        {
            get => searchText;
            set
            {
                // Null is stored as empty text, so IsActive and Matches can read Length without a
                // null check.
                if (SetAndThen(ref searchText, value ?? ""))
                    UpdateSearchFilter();
            }
        }

        public bool IsActive => searchText.Length > 0;

        public void UpdateSearchFilter()
        {
            foreach (var root in index.Forest.Roots)
                Apply(root);
            OnPropertyChanged(nameof(IsActive));
            index.OnRefreshed();
        }

        /// <summary>
        /// Empty text matches every object. The id is compared as decimal text, so a search for
        /// "50" matches ids 50, 1500 and 50000. Name and type are compared ignoring case.
        /// </summary>
        private bool Matches(ObjectReferenceViewModel o) =>
            searchText.Length == 0
            || (o.Name?.Contains(searchText, StringComparison.OrdinalIgnoreCase) ?? false)
            || (o.HasId && o.Id.ToString().Contains(searchText, StringComparison.Ordinal))
            || (o.Type?.Contains(searchText, StringComparison.OrdinalIgnoreCase) ?? false);

        private bool Apply(ObservableTreeNode node)
        {
            // Apply(child) runs before the non-short-circuit "|", so every child gets its
            // IsVisible set even after one has matched. A group with no children starts from false
            // and is hidden.
            var visible = node.Data is ObjectReferenceViewModel o
                ? Matches(o)
                : node.Children.Aggregate(false, (any, child) => Apply(child) | any);
            node.IsVisible = visible;
            return visible;
        }
    }

    /// <summary>
    /// The object index of a workspace: its objects grouped by the levels of the view settings
    /// (module, type, object), the columns the expanded index shows, the text filter and the mark
    /// counts the filter popup shows.
    /// </summary>
    public sealed class ObjectIndexViewModel : ViewModel
    {
        private readonly ObservableCollection<ObjectReferenceViewModel> objects;
        /// <summary>
        /// Maps each object row to its leaf node. Build fills it and a rebuild clears it; the
        /// selection is looked up here after a rebuild.
        /// </summary>
        private readonly Dictionary<ObjectReferenceViewModel, ObservableTreeNode> objectNodes = [];
        private bool isExpanded;
        private int bookmarkedCount;
        private int markedCodeLinesCount;

        public ObjectIndexViewModel(ObservableCollection<ObjectReferenceViewModel> objects, IndexViewSettingsViewModel viewSettings)
        {
            this.objects = objects;
            ViewSettings = viewSettings;
            Filter = new ObjectIndexFilterViewModel(this);
            // Creates one column model per enum value, labelled with the enum name.
            foreach (var column in Enum.GetValues<ObjectIndexColumn>())
            {
                var model = new ObjectIndexColumnViewModel(column, column.ToString());
                model.PropertyChanged += Column_PropertyChanged;
                Columns.Add(model);
            }
            // Any add, remove or reset of the objects rebuilds the whole tree. The first build
            // happens right after the subscription.
            objects.CollectionChanged += Objects_CollectionChanged;
            ApplyViewSettings();
        }

        public event EventHandler? Refreshed;

        public event EventHandler? ColumnsChanged;

        public ObservableTreeForest Forest { get; } = new();

        /// <summary>The tree node of each object row.</summary>
        public IReadOnlyDictionary<ObjectReferenceViewModel, ObservableTreeNode> Objects => objectNodes;

        public IndexViewSettingsViewModel ViewSettings { get; }

        public ObjectIndexFilterViewModel Filter { get; }

        public ObservableCollection<ObjectIndexColumnViewModel> Columns { get; } = [];

        public bool IsExpanded
        {
            get => isExpanded;
            set => Set(ref isExpanded, value);
        }

        public int BookmarkedCount
        {
            get => bookmarkedCount;
            private set => Set(ref bookmarkedCount, value);
        }

        public int MarkedCodeLinesCount
        {
            get => markedCodeLinesCount;
            private set => Set(ref markedCodeLinesCount, value);
        }

        public bool ShowsColumn(ObjectIndexColumn column) =>
            Columns.Any(c => c.Column == column && c.IsShown);

        /// <summary>Counts the bookmarked objects and the objects with marked code lines.</summary>
        public void UpdateMarkCounts()
        {
            BookmarkedCount = objects.Count(o => o.IsBookmarked);
            MarkedCodeLinesCount = objects.Count(o => o.HasSelectedCodeLines);
        }

        public ICommand ApplyViewSettingsCommand => FuncCommand.New(_ => ApplyViewSettings());

        /// <summary>
        /// Rebuilds the tree: one group level per enabled module/type level of the view settings, in
        /// their order, each sorted by its sorting and direction; the selection is kept when its
        /// object is still there.
        /// </summary>
        public void ApplyViewSettings()
        {
            var selected = Forest.SelectedNode?.Data as ObjectReferenceViewModel;
            // Keeps the object level and the enabled group levels in their settings order; a null
            // levels collection counts as empty.
            var levels = (ViewSettings.levels ?? new ObservableCollection<IndexLevelViewModel>())
                .Where(level => level.IsObjectLevel || level.IsEnabled)
                .ToList();
            // Without an object level, a null entry is added as the leaf level; Build then sorts
            // the objects by name, ascending. For example, [Module enabled, Type disabled] becomes
            // [Module, null].
            if (!levels.Any(level => level.IsObjectLevel))
                levels.Add(null!);
            // The map must be empty before Build refills it. The selection is cleared before the
            // roots so the old node's IsSelected flag is reset.
            objectNodes.Clear();
            Forest.SelectedNode = null;
            Forest.Roots.Clear();
            foreach (var node in Build(objects, levels, 0))
                Forest.Roots.Add(node);
            // Every node is new after a rebuild, so the earlier selection is found again through
            // its object.
            if (selected is not null && objectNodes.TryGetValue(selected, out var kept))
                Forest.SelectedNode = kept;
            // Applies the current search text to the new nodes and raises Refreshed.
            Filter.UpdateSearchFilter();
        }

        internal void OnRefreshed() => Refreshed?.Invoke(this, EventArgs.Empty);

        private IEnumerable<ObservableTreeNode> Build(IEnumerable<ObjectReferenceViewModel> rows, List<IndexLevelViewModel> levels, int depth)
        {
            // The depth indexes the filtered levels. Build stops at the first object level or the
            // null entry, so levels after it are never used.
            var level = levels[depth];
            var descending = level is not null && !level.IsAscending;
            if (level is null || level.IsObjectLevel)
            {
                foreach (var row in Sort(rows, level?.SelectedSorting?.sort, descending))
                {
                    var node = new ObservableTreeNode { Data = row };
                    objectNodes[row] = node;
                    yield return node;
                }
                yield break;
            }
            // A type level groups rows by Type, and any other level groups them by
            // ModuleNameGroup. Group keys are ordered ignoring case.
            var groups = rows.GroupBy(row => level.GetLevel().IsType ? row.Type : row.ModuleNameGroup);
            var ordered = descending
                ? groups.OrderByDescending(g => g.Key, StringComparer.OrdinalIgnoreCase)
                : groups.OrderBy(g => g.Key, StringComparer.OrdinalIgnoreCase);
            foreach (var group in ordered)
            {
                var node = new ObservableTreeNode { Data = group.Key, IsExpanded = false };
                // ToList runs the lazy child build completely, which fills objectNodes for this
                // group before its node is yielded.
                foreach (var child in Build(group, levels, depth + 1).ToList())
                    node.AddChild(child);
                yield return node;
            }
        }

        private static IEnumerable<ObjectReferenceViewModel> Sort(IEnumerable<ObjectReferenceViewModel> rows, IndexSort? sort, bool descending)
        {
            // A null sort comes from the null leaf level or a level with no selected sorting; it
            // falls through to name. A publisher sort orders by module name group. OrderBy is
            // stable, so equal keys keep their collection order.
            Func<ObjectReferenceViewModel, IComparable> key = sort switch
            {
                { IsId: true } => row => row.Id,
                { IsTopology: true } => row => row.TopologicalSortOrder,
                { IsPublisher: true } => row => row.ModuleNameGroup ?? "",
                _ => row => row.Name ?? "",
            };
            return descending ? rows.OrderByDescending(key) : rows.OrderBy(key);
        }

        private void Objects_CollectionChanged(object? sender, NotifyCollectionChangedEventArgs e) => ApplyViewSettings();

        private void Column_PropertyChanged(object? sender, PropertyChangedEventArgs e)
        {
            // Only a change to IsShown reaches the ColumnsChanged listeners; other column property
            // changes are ignored.
            if (e.PropertyName == nameof(ObjectIndexColumnViewModel.IsShown))
                ColumnsChanged?.Invoke(this, EventArgs.Empty);
        }
    }
}
