/*
 * Describes how the object index view is grouped and sorted. IndexSort is a closed set of four
 * sort kinds, each identified by an integer tag. IndexSortViewModel names one sort kind for
 * display, and IndexLevelViewModel holds one level's enabled flag, chosen sort and direction.
 * IndexViewSettingsViewModel owns the ordered levels: a change to a level's sort or direction
 * calls its Refresh, which re-adds the levels so bindings update. ApplySettings turns the enabled
 * levels, in list order, into group and sort descriptions on a collection view, and
 * Debugger.BreakIf lets throw sites stop in an attached debugger first.
 */
using Vallavan.Index;
using Vallavan.Syntax;
using System;
using System.Collections;
using System.Collections.Immutable;
using System.Collections.ObjectModel;
using System.ComponentModel;
using System.Linq;
using System.Windows.Input;

namespace IxdaRio.ViewModel
{
    [Serializable]
    public sealed class IndexSort : IEquatable<IndexSort>, IStructuralEquatable, IComparable<IndexSort>, IComparable, IStructuralComparable
    {
        /// <summary>
        /// Identity of the value: equality, hashing and ordering all use this tag alone, so two
        /// instances with the same tag are interchangeable.
        /// </summary>
        internal readonly int tag;

        /// <summary>
        /// Internal, so only this assembly can create tags; code here only ever uses 0 to 3.
        /// </summary>
        internal IndexSort(int tag)
        {
            this.tag = tag;
        }

        /// <summary>
        /// Each property is initialized once, so every read returns the same instance.
        /// </summary>
        public static IndexSort Publisher { get; } = new IndexSort(0);
        public static IndexSort Name { get; } = new IndexSort(1);
        public static IndexSort Id { get; } = new IndexSort(2);
        public static IndexSort Topology { get; } = new IndexSort(3);

        public bool IsPublisher => Tag == 0;
        public bool IsName => Tag == 1;
        public bool IsId => Tag == 2;
        public bool IsTopology => Tag == 3;

        public int Tag => tag;

        /// <summary>
        /// Any tag other than 0, 1 or 2 prints as "Topology".
        /// </summary>
        public override string ToString()
            => IsPublisher ? "Publisher" : IsName ? "Name" : IsId ? "Id" : "Topology";

        public int CompareTo(IndexSort obj)
        {
            if (obj is null)
                return 1;
            // Orders by tag, for example Name.CompareTo(Topology) is 1 - 3 = -2; a null argument
            // sorts first because this returns 1.
            return tag - obj.tag;
        }

        public int CompareTo(object obj) => CompareTo((IndexSort)obj);

        public int CompareTo(object obj, IComparer comp) => CompareTo((IndexSort)obj);

        public int GetHashCode(IEqualityComparer comp) => tag;

        public override int GetHashCode() => tag;

        public bool Equals(object obj, IEqualityComparer comp) => obj is IndexSort other && other.tag == tag;

        public bool Equals(IndexSort obj) => obj is not null && obj.tag == tag;

        public override bool Equals(object obj) => obj is IndexSort other && Equals(other);
    }

    public class IndexSortViewModel : ViewModel
    {
        internal IndexSort sort;
        internal IndexLevelViewModel level;
        
        public string Name
        {
            get
            {
                // nameof yields the member name, such as "IsPublisher", and Substring(2) drops the
                // two-letter prefix to give "Publisher". An unmatched tag breaks into the debugger
                // and then throws.
                return sort switch
                {
                    var _ when sort.IsPublisher => nameof(sort.IsPublisher).Substring(2),
                    var _ when sort.IsName => nameof(sort.IsName).Substring(2),
                    var _ when sort.IsId => nameof(sort.IsId).Substring(2),
                    var _ when sort.IsTopology => nameof(sort.IsTopology).Substring(2),
                    _ => throw Debugger.BreakIf(new()),
                };
            }
        }
    }

    public class IndexLevelViewModel : ViewModel
    {
        internal IndexViewSettingsViewModel settings;
        internal IndexLevel level;
        internal bool isEnabled;
        internal IndexSortViewModel selectedSorting;
        internal SortDirection selectedSortDirection;
        internal ObservableCollection<IndexSortViewModel> sortings;
        internal ObservableCollection<SortDirection> sortDirections;

        public IndexLevel GetLevel() => level;

        public string Name 
        { 
            get
            {
                return level switch
                {
                    var _ when level.IsType => "Type",
                    var _ when level.IsObject => "Object",
                    _ => "Module",
                };
            }
        }

        public bool IsEnabled
        {
            get => isEnabled;
            set
            {
                // Writes are ignored at the object level, so that level keeps whatever isEnabled
                // it was built with; IsEnabledEditable reports the same rule.
                if (level != IndexLevel.Object)
                    Set(ref isEnabled, value);
            }
        }

        public bool IsEnabledEditable => !IsObjectLevel;

        public bool IsObjectLevel => level == IndexLevel.Object;

        public ObservableCollection<IndexSortViewModel> Sortings => sortings;

        public ObservableCollection<SortDirection> SortDirections => sortDirections;

        public bool IsAscending /* direction */
        {
            get => selectedSortDirection == SortDirection.Ascending;
            set
            {
                // True maps to Ascending and false to Descending; only when SetAndThen returns
                // true are the settings refreshed. SelectedSortDirection writes the same field
                // without a refresh.
                if (SetAndThen(ref selectedSortDirection, value ? SortDirection.Ascending : SortDirection.Descending))
                    settings.Refresh();
            }
        }

        public IndexSortViewModel SelectedSorting 
        { 
            get => selectedSorting; 
            set
            {
                if (SetAndThen(ref selectedSorting, value))
                    settings.Refresh();
            }
        }

        public SortDirection SelectedSortDirection
        {
            get => selectedSortDirection;
            set => Set(ref selectedSortDirection, value);
        }

        /// <summary>
        /// Ascending shows a down arrow and descending an up arrow.
        /// </summary>
        public string SortDirectionArrow => IsAscending ? "↓" : "↑";

        public ICommand SelectSortingCommand
        {
            get
            {
                // Any sort view model can be offered, but apply throws after a debugger break if
                // its sort is null.
                static bool select(object obj) => obj is IndexSortViewModel { };
                void apply(object obj) => SelectedSorting = obj is IndexSortViewModel { sort: { } } sorting ? sorting : throw Debugger.BreakIf(new());

                return FuncCommand.Of<IndexSortViewModel>(select, apply);
            }
        }

        /// <summary>
        /// Always exchanges the first two levels, whichever level calls it, so it needs Levels to
        /// hold at least two entries. Raising change events for both command properties makes
        /// bindings fetch new commands whose can-execute matches the new positions.
        /// </summary>
        internal void Swap()
        {
            var temp = settings.Levels[0];
            settings.Levels[0] = settings.Levels[1];
            settings.Levels[1] = temp;
            OnPropertiesChanged(nameof(CanMoveUpCommand), nameof(CanMoveDownCommand));
        }

        public ICommand CanMoveUpCommand
        {
            get
            {
                // The static functions capture nothing and get the view model through the
                // parameter passed as this. Moving up is allowed only from position 1.
                static bool can(IndexLevelViewModel vm) => ReferenceEquals(vm, vm.settings.Levels[1]);
                static void apply(IndexLevelViewModel vm) => vm.Swap();
                return FuncCommand.Of(can, apply, this);
            }
        }

        public ICommand CanMoveDownCommand
        {
            get
            {
                // Moving down is allowed only from position 0.
                static bool can(IndexLevelViewModel vm) => ReferenceEquals(vm, vm.settings.Levels[0]);
                static void apply(IndexLevelViewModel vm) => vm.Swap();
                return FuncCommand.Of(can, apply, this);
            }
        }
    }

    public class IndexViewSettingsViewModel : ViewModel
    {
        internal ObservableCollection<IndexLevelViewModel> levels;

        /// <summary>
        /// The index levels, outermost first.
        /// </summary>
        public ObservableCollection<IndexLevelViewModel> Levels => levels;

        /// <summary>
        /// Moves a level to the given position; the others keep their order.
        /// </summary>
        public void MoveLevelTo(IndexLevelViewModel level, int index)
        {
            // Does nothing for a level not in the list, an out-of-range index or the current
            // position. For example, with [A, B, C], MoveLevelTo(C, 0) gives [C, A, B].
            var from = levels.IndexOf(level);
            if (from < 0 || index < 0 || index >= levels.Count || from == index)
                return;
            levels.Move(from, index);
        }

        /// <summary>
        /// Groups the object references view by each enabled level above the objects (module, then
        /// type) and sorts it by each enabled level's chosen sorting and direction, top down.
        /// </summary>
        public void ApplySettings(ICollectionView view)
        {
            var groups = ImmutableArray.CreateBuilder<GroupDescription>();
            var sorts = ImmutableArray.CreateBuilder<SortDescription>();
            // Only enabled levels contribute, and they are visited in list order, so earlier
            // levels give the outer group and the primary sort key.
            foreach (var level in levels.Where(l => l.isEnabled))
            {
                var direction = level.selectedSortDirection == SortDirection.Ascending ? ListSortDirection.Ascending : ListSortDirection.Descending;
                var sort = level.selectedSorting?.sort;
                if (level.level == IndexLevel.Module)
                {
                    groups.Add(new System.Windows.Data.PropertyGroupDescription("ModuleName"));
                    // A Publisher sort adds two keys, Module.Publisher and then ModuleName. Id
                    // sorts by Module.Id, while Name, Topology or no sort fall back to ModuleName.
                    if (sort != null && sort.IsPublisher)
                        sorts.Add(new SortDescription("Module.Publisher", direction));
                    sorts.Add(new SortDescription(sort != null && sort.IsId ? "Module.Id" : "ModuleName", direction));
                }
                else if (level.level == IndexLevel.Type)
                {
                    groups.Add(new System.Windows.Data.PropertyGroupDescription("ObjectType"));
                    // The type level sorts by ObjectType whatever sort is selected; only its
                    // direction applies.
                    sorts.Add(new SortDescription("ObjectType", direction));
                }
                else
                {
                    // The object level adds no group, only a sort key: Id when chosen, otherwise
                    // Name.
                    sorts.Add(new SortDescription(sort != null && sort.IsId ? "Id" : "Name", direction));
                }
            }
            // Deferring makes the view recompute once when the scope is disposed, not after each
            // clear and add.
            using (view.DeferRefresh())
            {
                ApplyGroupsAndSorts(view, groups.ToImmutable(), sorts.ToImmutable());
            }
        }

        public void ApplyGroupsAndSorts(ICollectionView view, ImmutableArray<GroupDescription> groups, ImmutableArray<SortDescription> sorts)
        {
            // Clearing first makes the call replace the view's descriptions rather than append to
            // them.
            view.GroupDescriptions.Clear();
            view.SortDescriptions.Clear();

            foreach (GroupDescription groupDescription in groups)
                view.GroupDescriptions.Add(groupDescription);

            foreach (SortDescription sortDescription in sorts)
                view.SortDescriptions.Add(sortDescription);
        }

        public void Refresh()
        {
            // The snapshot keeps the items, because Clear empties the collection; re-adding them
            // in the same order leaves the content unchanged but raises reset and add
            // notifications for bound views.
            var levels_copy = levels.ToArray();

            levels.Clear();

            for (var i = 0; i < levels_copy.Length; ++i)
                levels.Add(levels_copy[i]);
        }
    }
}

namespace IxdaRio.ViewModel
{
    /// <summary>
    /// Breaks into an attached debugger at a failure before it is thrown.
    /// </summary>
    internal static class Debugger
    {
        /// <summary>
        /// Returns the same exception, so callers write throw Debugger.BreakIf(...); without an
        /// attached debugger it only passes the exception through.
        /// </summary>
        internal static Exception BreakIf(Exception error)
        {
            if (System.Diagnostics.Debugger.IsAttached)
                System.Diagnostics.Debugger.Break();
            return error;
        }
    }
}
