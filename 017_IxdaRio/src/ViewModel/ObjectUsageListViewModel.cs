/*
 * Keeps a list of object usages behind a filtered, grouped and sorted WPF collection view, and
 * exposes per-kind dependency counts that decide which kind columns a grid shows. The constructor
 * wires the view to the text search's filter predicate and subscribes to the search's
 * FilterUpdated stream, to item collection changes and to the shared dependency view settings.
 * Callers fill the counts through incrementCountOf while items are added. Item changes recompute
 * the cached shown count and announce the three properties derived from it. Disposing the instance
 * releases both the filter subscription and the settings handler.
 */
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.ComponentModel;
using System.Windows.Data;
using Vallavan.Basis;
using Vallavan.Index;

namespace IxdaRio.ViewModel;

/// <summary>
/// Implements IDisposable because it hooks events on the TextSearchViewModel and
/// DependencyViewSettingsViewModel it is given, and those hooks stay in place until Dispose runs.
/// </summary>
public sealed class ObjectUsageListViewModel : ViewModel, IDisposable
{
    internal TextSearchViewModel textSearch;
    internal ObservableCollection<ObjectUsageViewModel> items;
    internal ICollectionView itemsView;
    internal DependencyViewSettingsViewModel dependencyViewSettings;
    /// <summary>
    /// Holds a key only for dependency kinds passed to incrementCountOf. A missing key is read as
    /// zero by the count properties.
    /// </summary>
    internal Dictionary<ObjectDependencyType, int> dependencyTypeCounts;
    internal int totalDependencyTypeCount;
    /// <summary>
    /// Cached number of items that pass the view's filter. It is refreshed by getViewCount when
    /// items change, and HiddenViewCount and ResultNamePlurality are both derived from it.
    /// </summary>
    internal int viewCount;
    /// <summary>
    /// Subscription to textSearch.FilterUpdated, made in the constructor and released in Dispose.
    /// </summary>
    internal IDisposable filterSubscription;
    /// <summary>
    /// Removes the settings PropertyChanged handler when disposed.
    /// </summary>
    internal IDisposable observePropertyChangesSubscription;

    /// <summary>
    /// The list is filtered by the text search; a change of the search text refilters it and
    /// recounts the shown items.
    /// </summary>
    public ObjectUsageListViewModel(TextSearchViewModel textSearch, DependencyViewSettingsViewModel dependencyViewSettings)
    {
        // Starts empty and is filled just before it is handed to the subscription handler, so the
        // handler gets this fully built instance.
        var selfReference = new Microsoft.FSharp.Core.FSharpRef<ObjectUsageListViewModel>(null);
        this.textSearch = textSearch;
        this.dependencyViewSettings = dependencyViewSettings;
        this.items = new ObservableCollection<ObjectUsageViewModel>();
        this.itemsView = new ListCollectionView(this.items);
        this.dependencyTypeCounts = new Dictionary<ObjectDependencyType, int>();
        // Must follow the assignments of itemsView and textSearch, because setupItemsView reads
        // both fields.
        setupItemsView();
        selfReference.contents = this;
        this.filterSubscription = Microsoft.FSharp.Control.ObservableModule.Subscribe(
            new Container.TextSearchChangedHandler { @this = this, selfReference = selfReference },
            textSearch.FilterUpdated);
        // Fires on adds, removes and resets of the underlying collection. It recounts through the
        // filtered view and raises the three properties that depend on viewCount.
        this.items.CollectionChanged += (_, _) =>
        {
            this.viewCount = getViewCount();
            OnPropertiesChanged(new[] { "ViewCount", "HiddenViewCount", "ResultNamePlurality" });
        };
        // The workspace's settings are shared by the lists: a change of AreEmptyDependencyViewColumnsShown
        // (the Dependencies view's check box) refreshes the list's bindings (an empty name stands for all of
        // them), every kind column's visibility among them.
        PropertyChangedEventHandler settingsChanged = (_, _) => OnPropertyChanged(string.Empty);
        // The handler is kept in a local because a lambda can only be detached through the same
        // delegate instance that was attached.
        dependencyViewSettings.PropertyChanged += settingsChanged;
        // The detach is wrapped with FuncConvert.FromAction so it can be passed to Disposable.Of,
        // which takes an F# function, and Dispose releases it with the filter subscription.
        this.observePropertyChangesSubscription = Disposable.Of(
            Microsoft.FSharp.Core.FuncConvert.FromAction(() => dependencyViewSettings.PropertyChanged -= settingsChanged), null);
    }

    /// <summary>
    /// Number of items the filtered view shows.
    /// </summary>
    internal int getViewCount()
    {
        // Walks the view's enumeration, which yields only the items its Filter accepts, so the
        // cost grows with the list size. An empty list gives 0.
        var count = 0;
        foreach (var _ in itemsView)
            count++;
        return count;
    }

    public void ResetGroupingsAndSortings()
    {
        // Public entry point that restores the default Module grouping and sort order, discarding
        // whatever grouping or sorting was applied to the view since.
        resetGroupingsAndSortings();
    }
    public bool AreEmptyDependencyViewColumnsShown
    {
        // The getter reads the settings' field directly. The setter goes through the settings'
        // public property, so the new value lands on the shared settings object and reaches every
        // list that uses it.
        get => dependencyViewSettings.areEmptyDependencyViewColumnsShown;
        set => dependencyViewSettings.AreEmptyDependencyViewColumnsShown = value;
    }
    public DependencyViewSettingsViewModel ViewSettings => dependencyViewSettings;
    public ObservableCollection<ObjectUsageViewModel> Items => items;
    public ICollectionView ItemsView => itemsView;
    public int ViewCount => viewCount;

    /// <summary>
    /// For example, 10 items of which 7 pass the filter give 3 hidden.
    /// </summary>
    public int HiddenViewCount => items.Count - viewCount;

    public string ResultNamePlurality
    {
        get
        {
            // Gives "result" only when exactly one item is hidden. Zero hidden gives "results",
            // and so do 3 hidden out of 10.
            var options_of = !(HiddenViewCount is 1)
                           ? "s"
                           : "";
            return $"result{options_of}";
        }
    }

    public int TotalDependencyTypeCount => totalDependencyTypeCount;

    /// <summary>
    /// Each count property returns 0 for a dependency kind never passed to incrementCountOf,
    /// because TryGetValue fails on the missing key.
    /// </summary>
    public int ExtensionCount => dependencyTypeCounts.TryGetValue(ObjectDependencyType.Extension, out var count) ? count : 0;
    public int CustomizationCount => dependencyTypeCounts.TryGetValue(ObjectDependencyType.TableOrPageCustomization, out var count) ? count : 0;
    public int ImplementationCount => dependencyTypeCounts.TryGetValue(ObjectDependencyType.Implementation, out var count) ? count : 0;
    public int ObjectReferencePropertyCount => dependencyTypeCounts.TryGetValue(ObjectDependencyType.ObjectReferenceProperty, out var count) ? count : 0;
    public int SourceTablePropertyCount => dependencyTypeCounts.TryGetValue(ObjectDependencyType.SourceTableProperty, out var count) ? count : 0;
    public int InterfaceImplementationCount => dependencyTypeCounts.TryGetValue(ObjectDependencyType.InterfaceImplementationProperty, out var count) ? count : 0;
    public int PageCustomizationCount => dependencyTypeCounts.TryGetValue(ObjectDependencyType.PageCustomization, out var count) ? count : 0;
    public int TableRelationPropertyCount => dependencyTypeCounts.TryGetValue(ObjectDependencyType.TableRelationProperty, out var count) ? count : 0;
    public int PermissionPropertyCount => dependencyTypeCounts.TryGetValue(ObjectDependencyType.PermissionProperty, out var count) ? count : 0;
    public int CalcFormulaPropertyCount => dependencyTypeCounts.TryGetValue(ObjectDependencyType.CalcFormulaProperty, out var count) ? count : 0;
    public int FieldCount => dependencyTypeCounts.TryGetValue(ObjectDependencyType.Field, out var count) ? count : 0;
    public int VariableCount => dependencyTypeCounts.TryGetValue(ObjectDependencyType.Variable, out var count) ? count : 0;
    public int ParameterCount => dependencyTypeCounts.TryGetValue(ObjectDependencyType.Parameter, out var count) ? count : 0;
    public int ReturnTypeCount => dependencyTypeCounts.TryGetValue(ObjectDependencyType.ReturnType, out var count) ? count : 0;
    public int ReportDataItemCount => dependencyTypeCounts.TryGetValue(ObjectDependencyType.ReportDataItem, out var count) ? count : 0;
    public int QueryDataItemCount => dependencyTypeCounts.TryGetValue(ObjectDependencyType.QueryDataItem, out var count) ? count : 0;
    public int XmlPortTableElementCount => dependencyTypeCounts.TryGetValue(ObjectDependencyType.XmlPortTableElement, out var count) ? count : 0;
    public int PagePartCount => dependencyTypeCounts.TryGetValue(ObjectDependencyType.PagePart, out var count) ? count : 0;
    public int ControlAddInCount => dependencyTypeCounts.TryGetValue(ObjectDependencyType.ControlAddIn, out var count) ? count : 0;
    public int CodeObjectNameCount => dependencyTypeCounts.TryGetValue(ObjectDependencyType.CodeObjectName, out var count) ? count : 0;
    public int CodeObjectIdCount => dependencyTypeCounts.TryGetValue(ObjectDependencyType.CodeObjectId, out var count) ? count : 0;
    public int EventSubscriptionCount => dependencyTypeCounts.TryGetValue(ObjectDependencyType.EventSubscription, out var count) ? count : 0;
    public int OnBeforeInsertCount => dependencyTypeCounts.TryGetValue(ObjectDependencyType.OnBeforeInsertTrigger, out var count) ? count : 0;
    public int OnBeforeModifyCount => dependencyTypeCounts.TryGetValue(ObjectDependencyType.OnBeforeModifyTrigger, out var count) ? count : 0;
    public int OnBeforeDeleteCount => dependencyTypeCounts.TryGetValue(ObjectDependencyType.OnBeforeDeleteTrigger, out var count) ? count : 0;
    public int OnBeforeRenameCount => dependencyTypeCounts.TryGetValue(ObjectDependencyType.OnBeforeRenameTrigger, out var count) ? count : 0;
    public int OnBeforeValidateCount => dependencyTypeCounts.TryGetValue(ObjectDependencyType.OnBeforeValidateTrigger, out var count) ? count : 0;
    public int OnAfterInsertCount => dependencyTypeCounts.TryGetValue(ObjectDependencyType.OnAfterInsertTrigger, out var count) ? count : 0;
    public int OnAfterModifyCount => dependencyTypeCounts.TryGetValue(ObjectDependencyType.OnAfterModifyTrigger, out var count) ? count : 0;
    public int OnAfterDeleteCount => dependencyTypeCounts.TryGetValue(ObjectDependencyType.OnAfterDeleteTrigger, out var count) ? count : 0;
    public int OnAfterRenameCount => dependencyTypeCounts.TryGetValue(ObjectDependencyType.OnAfterRenameTrigger, out var count) ? count : 0;
    public int OnAfterValidateCount => dependencyTypeCounts.TryGetValue(ObjectDependencyType.OnAfterValidateTrigger, out var count) ? count : 0;

    /// <summary>
    /// A kind column is shown when at least one dependency of that kind was counted, or when empty
    /// columns are switched on. For example, FieldCount 0 with the setting off hides the Field
    /// column, and turning the setting on shows it.
    /// </summary>
    public bool IsExtensionColumnVisible => ExtensionCount != 0 || AreEmptyDependencyViewColumnsShown;
    public bool IsCustomizationColumnVisible => CustomizationCount != 0 || AreEmptyDependencyViewColumnsShown;
    public bool IsImplementationColumnVisible => ImplementationCount != 0 || AreEmptyDependencyViewColumnsShown;
    public bool IsObjectReferencePropertyColumnVisible => ObjectReferencePropertyCount != 0 || AreEmptyDependencyViewColumnsShown;
    public bool IsSourceTablePropertyColumnVisible => SourceTablePropertyCount != 0 || AreEmptyDependencyViewColumnsShown;
    public bool IsInterfaceImplementationColumnVisible => InterfaceImplementationCount != 0 || AreEmptyDependencyViewColumnsShown;
    public bool IsPageCustomizationColumnVisible => PageCustomizationCount != 0 || AreEmptyDependencyViewColumnsShown;
    public bool IsTableRelationPropertyColumnVisible => TableRelationPropertyCount != 0 || AreEmptyDependencyViewColumnsShown;
    public bool IsPermissionPropertyColumnVisible => PermissionPropertyCount != 0 || AreEmptyDependencyViewColumnsShown;
    public bool IsCalcFormulaPropertyColumnVisible => CalcFormulaPropertyCount != 0 || AreEmptyDependencyViewColumnsShown;
    public bool IsFieldColumnVisible => FieldCount != 0 || AreEmptyDependencyViewColumnsShown;
    public bool IsVariableColumnVisible => VariableCount != 0 || AreEmptyDependencyViewColumnsShown;
    public bool IsParameterColumnVisible => ParameterCount != 0 || AreEmptyDependencyViewColumnsShown;
    public bool IsReturnTypeColumnVisible => ReturnTypeCount != 0 || AreEmptyDependencyViewColumnsShown;
    public bool IsReportDataItemColumnVisible => ReportDataItemCount != 0 || AreEmptyDependencyViewColumnsShown;
    public bool IsQueryDataItemColumnVisible => QueryDataItemCount != 0 || AreEmptyDependencyViewColumnsShown;
    public bool IsXmlPortTableElementColumnVisible => XmlPortTableElementCount != 0 || AreEmptyDependencyViewColumnsShown;
    public bool IsPagePartColumnVisible => PagePartCount != 0 || AreEmptyDependencyViewColumnsShown;
    public bool IsControlAddInColumnVisible => ControlAddInCount != 0 || AreEmptyDependencyViewColumnsShown;
    public bool IsCodeObjectNameColumnVisible => CodeObjectNameCount != 0 || AreEmptyDependencyViewColumnsShown;
    public bool IsCodeObjectIdColumnVisible => CodeObjectIdCount != 0 || AreEmptyDependencyViewColumnsShown;
    public bool IsEventSubscriptionColumnVisible => EventSubscriptionCount != 0 || AreEmptyDependencyViewColumnsShown;
    public bool IsOnBeforeInsertColumnVisible => OnBeforeInsertCount != 0 || AreEmptyDependencyViewColumnsShown;
    public bool IsOnBeforeModifyColumnVisible => OnBeforeModifyCount != 0 || AreEmptyDependencyViewColumnsShown;
    public bool IsOnBeforeDeleteColumnVisible => OnBeforeDeleteCount != 0 || AreEmptyDependencyViewColumnsShown;
    public bool IsOnBeforeRenameColumnVisible => OnBeforeRenameCount != 0 || AreEmptyDependencyViewColumnsShown;
    public bool IsOnBeforeValidateColumnVisible => OnBeforeValidateCount != 0 || AreEmptyDependencyViewColumnsShown;
    public bool IsOnAfterInsertColumnVisible => OnAfterInsertCount != 0 || AreEmptyDependencyViewColumnsShown;
    public bool IsOnAfterModifyColumnVisible => OnAfterModifyCount != 0 || AreEmptyDependencyViewColumnsShown;
    public bool IsOnAfterDeleteColumnVisible => OnAfterDeleteCount != 0 || AreEmptyDependencyViewColumnsShown;
    public bool IsOnAfterRenameColumnVisible => OnAfterRenameCount != 0 || AreEmptyDependencyViewColumnsShown;
    public bool IsOnAfterValidateColumnVisible => OnAfterValidateCount != 0 || AreEmptyDependencyViewColumnsShown;

    /// <summary>
    /// Explicit implementation, so it is reached only through an IDisposable reference. DisposeAll
    /// receives both subscriptions so neither hook outlives the list.
    /// </summary>
    void IDisposable.Dispose()
    {
        Disposable.DisposeAll(new IDisposable[] { filterSubscription, observePropertyChangesSubscription });
    }

    internal void resetGroupingsAndSortings()
    {
        // Clearing both collections first keeps repeated calls from stacking duplicate groupings
        // and sorts.
        itemsView.GroupDescriptions.Clear();
        itemsView.SortDescriptions.Clear();
        itemsView.GroupDescriptions.Add(new PropertyGroupDescription("Module"));
        // The order of SortDescriptions sets precedence. ModuleSortOrder descending is the primary
        // key, TypeSortOrder ascending breaks ties within a module, and Name ascending breaks ties
        // within a type.
        itemsView.SortDescriptions.Add(new SortDescription("ModuleSortOrder", ListSortDirection.Descending));
        itemsView.SortDescriptions.Add(new SortDescription("TypeSortOrder", ListSortDirection.Ascending));
        itemsView.SortDescriptions.Add(new SortDescription("Name", ListSortDirection.Ascending));
    }

    internal void setupItemsView()
    {
        resetGroupingsAndSortings();
        // The view then shows only items for which the text search's predicate returns true.
        itemsView.Filter = textSearch.FilterPredicate;
    }

    internal void incrementCountOf(ObjectDependencyType typ)
    {
        // The first call for a kind stores 1 and later calls add one, so three calls with Field
        // leave FieldCount at 3. No change notification is raised here.
        dependencyTypeCounts[typ] = dependencyTypeCounts.TryGetValue(typ, out var count) ? count + 1 : 1;
    }
}
