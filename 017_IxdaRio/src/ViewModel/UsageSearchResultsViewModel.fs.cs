/*
 * Backs the usage-search results tree node. It wraps a collection view of found usages in a
 * DataViewModel and filters it by free text, by field-access kind and by temporary-record rules.
 * It exposes counts, messages and commands for the window to bind to. Assigning UsagesView builds
 * the wrapper, records the total count and runs UpdateFilter; after that, each filter setter that
 * reports a change runs UpdateFilter again, which installs the predicate, recounts the visible
 * rows and announces the derived properties. Every public member checks initState and calls
 * FailInit while it is below 1, so none may be used before construction completes.
 */
using System;
using System.ComponentModel;
using System.Linq;
using System.Reactive.Subjects;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Input;
using System.Windows.Threading;
using Vallavan.Basis;
using Vallavan.Workspace;
using Vallavan.Syntax;
using Vallavan.Semantics;
#nullable enable
namespace IxdaRio.ViewModel{
[global::System.Serializable, global::Microsoft.FSharp.Core.CompilationMapping(global::Microsoft.FSharp.Core.SourceConstructFlags.ObjectType)]
public partial class UsageSearchResultsViewModel : global::IxdaRio.Mvvm.ViewModels.Tree.TreeNodeViewModel {
  internal bool isRecordSystemFunctionSearch;
  internal bool isFieldSearch;
  /// <summary>
  /// Supplies the busy cursor used by UpdateFilter and the symbol index used to compare declaration
  /// links, and is handed to each new DataViewModel.
  /// </summary>
  internal global::IxdaRio.IAppWorkspace context;
  internal bool hasFilterSettings;
  internal string usagesTargetLabel;
  internal global::Vallavan.Semantics.SemanticAnalysis.Link declarationLink;
  /// <summary>
  /// Null until UsagesView is assigned. UsagesView returns null in that state, but UpdateFilter
  /// reads this field without a check, so filtering needs the data set first.
  /// </summary>
  internal global::IxdaRio.ViewModel.DataViewModel? usageResultsData;
  /// <summary>
  /// Row count taken when UsagesView is set. displayedUsages is compared against it by
  /// AreAllUsagesShown, FilterMessage, NotDisplayedUsageCount and IncludedUsagesFilterFactor.
  /// </summary>
  internal int totalUsages;
  /// <summary>
  /// Number of rows that pass the current predicate; only UpdateFilter recomputes it.
  /// </summary>
  internal int displayedUsages;
  internal string searchText;
  internal double snapshotWindowWidth;
  internal bool windowSizeChangedByUser;
  internal bool togglingFilterPanel;
  /// <summary>
  /// Selects which branch of acceptFieldFilter applies and which group of flags settingsAreDefault
  /// compares.
  /// </summary>
  internal global::IxdaRio.ViewModel.FieldFilterEnum fieldFilter;
  internal bool isFilterPanelVisible;
  /// <summary>
  /// The five assignAndRead flags and the two assignOnly flags are inclusion switches: when one is
  /// false, acceptFieldFilter drops usages of that kind.
  /// </summary>
  internal bool assignAndReadTransferFields;
  internal bool assignAndReadClear;
  internal bool assignAndReadKeyDefinitions;
  internal bool assignAndReadProperties;
  internal bool assignAndReadMessageParameters;
  internal bool assignOnlyClear;
  internal bool assignOnlyTransferFields;
  /// <summary>
  /// ZoomInOnPhysical turns on the temporary-record checks in acceptTemporaryRecordFilter.
  /// byReferenceParameterFilter is consulted only in that mode and only for by-reference
  /// parameters.
  /// </summary>
  internal global::IxdaRio.ViewModel.TemporaryRecordFilterEnum temporaryRecordFilter;
  internal global::IxdaRio.ViewModel.ByReferenceParameterFilterEnum byReferenceParameterFilter;
  /// <summary>
  /// Guard read by every public member; a value below 1 makes them call FailInit, which throws.
  /// </summary>
  internal int initState;
  /// <summary>
  /// Reapplies all filters and refreshes everything derived from them. Call it after any change to
  /// a filter field or to the data, and only once usageResultsData is non-null.
  /// </summary>
  internal void UpdateFilter() {
    var PropertyChangeNotifier = this;
    if (this.initState < 1) {
      global::Microsoft.FSharp.Core.LanguagePrimitives.IntrinsicFunctions.FailInit();
    };
    // The application's busy cursor is cycled before the filter-and-count pass, which enumerates
    // every row.
    var x = this.context.Application.BusyCursor;

    x.Cycle(null);
    // Replaces the view's predicate with a new one built over this instance, so it reads the
    // current filter fields; the per-row rule lives in UsageFilter.
    this.usageResultsData.View.Filter = new global::System.Predicate<object>(new global::IxdaRio.ViewModel.UsageSearchResults.UsageFilter(this).Invoke);
    // Enumerating the filtered view yields only the rows that pass, so the count is the number
    // displayed. For example, 120 usages with 30 passing gives displayedUsages = 30.
    this.displayedUsages = global::System.Linq.Enumerable.Count<object>(global::System.Linq.Enumerable.Cast<object>(this.usageResultsData.View));
    this.usageResultsData.View.Refresh();
    // Each of these depends on the counts or on fieldFilter, so all are announced together. The
    // command getters are included because each get builds a new command from the current state.
    PropertyChangeNotifier.OnPropertiesChanged(new string[]{"CopyToClipboardCommand", "FilterMessage", "SaveDefaultAssignAndReadVisibility", "SaveDefaultAssignAndReadCommand", "SaveDefaultAssignOnlyVisibility", "SaveDefaultAssignOnlyCommand", "UsagesHeader", "NotDisplayedUsageCount", "DisplayedUsageCount", "AreAllUsagesShown", "IncludedUsagesFilterFactor"});
  }
  public string UsagesTargetLabel {
    get {
      if (this.initState < 1) {
        global::Microsoft.FSharp.Core.LanguagePrimitives.IntrinsicFunctions.FailInit();
      };
      return this.usagesTargetLabel;
    }
    set {
      var PropertyChangeNotifier = this;
      if (this.initState < 1) {
        global::Microsoft.FSharp.Core.LanguagePrimitives.IntrinsicFunctions.FailInit();
      };
      PropertyChangeNotifier.Set<string>(ref this.usagesTargetLabel, value, "UsagesTargetLabel");
    }
  }
  public global::Vallavan.Semantics.SemanticAnalysis.Link DeclarationLink {
    get {
      if (this.initState < 1) {
        global::Microsoft.FSharp.Core.LanguagePrimitives.IntrinsicFunctions.FailInit();
      };
      return this.declarationLink;
    }
    set {
      var PropertyChangeNotifier = this;
      if (this.initState < 1) {
        global::Microsoft.FSharp.Core.LanguagePrimitives.IntrinsicFunctions.FailInit();
      };
      // Links are compared for equivalence through the symbol index, not by reference. Assigning
      // an equivalent link keeps the stored one and raises no change notification.
      if (this.declarationLink.IsEquivalentTo(value, this.context.SymbolIndex)) {
        return;
      }
      else {
        this.declarationLink = value;
        PropertyChangeNotifier.OnPropertyChanged("DeclarationLink");
        return;
      };
    }
  }
  public global::System.ComponentModel.ICollectionView? UsagesView {
    get {
      if (this.initState < 1) {
        global::Microsoft.FSharp.Core.LanguagePrimitives.IntrinsicFunctions.FailInit();
      };
      // Before any data is assigned, bindings get no view rather than an exception.
      if (this.usageResultsData == null) {
        return null;
      }
      else {
        var sourceViewModel = this.usageResultsData!;
        return sourceViewModel.View;
      };
    }
    set {
      var PropertyChangeNotifier = this;
      if (this.initState < 1) {
        global::Microsoft.FSharp.Core.LanguagePrimitives.IntrinsicFunctions.FailInit();
      };
      // Each assignment builds a new wrapper, so settings on the previous one are not carried
      // over. Virtualization and group expansion come from stored settings and default to true
      // when absent.
      this.usageResultsData = new global::IxdaRio.ViewModel.DataViewModel(this.context, value);
      this.usageResultsData.EnableUiVirtualization = global::IxdaRio.PrismSettings.Instance.GetOrDefault<bool>(true, "EnableUiVirtualizationInUsagesWindows");
      this.usageResultsData.IsExpanded = global::IxdaRio.PrismSettings.Instance.GetOrDefault<bool>(true, "FindUsagesResultGroupsExpanded");
      // The total is taken before UpdateFilter so that the displayed count it computes is measured
      // against the new data, not the previous set.
      this.totalUsages = this.usageResultsData.Count;
      PropertyChangeNotifier.UpdateFilter();
      // Raised after UpdateFilter, so listeners receive the view with its predicate already
      // installed.
      PropertyChangeNotifier.OnPropertiesChanged(new string[]{"UsageResultsData", "UsagesView"});
    }
  }
  public global::IxdaRio.ViewModel.DataViewModel? UsageResultsData {
    get {
      if (this.initState < 1) {
        global::Microsoft.FSharp.Core.LanguagePrimitives.IntrinsicFunctions.FailInit();
      };
      return this.usageResultsData;
    }
  }
  public string? SearchText {
    get {
      if (this.initState < 1) {
        global::Microsoft.FSharp.Core.LanguagePrimitives.IntrinsicFunctions.FailInit();
      };
      return this.searchText;
    }
    set {
      var PropertyChangeNotifier = this;
      if (this.initState < 1) {
        global::Microsoft.FSharp.Core.LanguagePrimitives.IntrinsicFunctions.FailInit();
      };
      // UpdateFilter runs only when SetAndThen returns true, so setting the same text again
      // triggers no refilter. The same guard is used by each filter setter below.
      if (PropertyChangeNotifier.SetAndThen<string>(ref this.searchText, value, "SearchText")) {
        PropertyChangeNotifier.UpdateFilter();
        return;
      };
    }
  }
  public bool IsFilterPanelVisible {
    get {
      if (this.initState < 1) {
        global::Microsoft.FSharp.Core.LanguagePrimitives.IntrinsicFunctions.FailInit();
      };
      return this.isFilterPanelVisible;
    }
    set {
      var PropertyChangeNotifier = this;
      if (this.initState < 1) {
        global::Microsoft.FSharp.Core.LanguagePrimitives.IntrinsicFunctions.FailInit();
      };
      // Only shows or hides the panel and changes no filter, so no refilter runs here.
      PropertyChangeNotifier.Set<bool>(ref this.isFilterPanelVisible, value, "IsFilterPanelVisible");
    }
  }
  public bool IsFieldSearch {
    get {
      if (this.initState < 1) {
        global::Microsoft.FSharp.Core.LanguagePrimitives.IntrinsicFunctions.FailInit();
      };
      return this.isFieldSearch;
    }
  }
  public global::IxdaRio.ViewModel.FieldFilterEnum FieldFilter {
    get {
      if (this.initState < 1) {
        global::Microsoft.FSharp.Core.LanguagePrimitives.IntrinsicFunctions.FailInit();
      };
      return this.fieldFilter;
    }
    set {
      var PropertyChangeNotifier = this;
      if (this.initState < 1) {
        global::Microsoft.FSharp.Core.LanguagePrimitives.IntrinsicFunctions.FailInit();
      };
      // Switching between AssignAndRead and AssignOnly also changes which save-default button is
      // visible, so UpdateFilter announces both visibility properties.
      if (PropertyChangeNotifier.SetAndThen<global::IxdaRio.ViewModel.FieldFilterEnum>(ref this.fieldFilter, value, "FieldFilter")) {
        PropertyChangeNotifier.UpdateFilter();
        return;
      };
    }
  }
  public bool AreAllUsagesShown {
    get {
      if (this.initState < 1) {
        global::Microsoft.FSharp.Core.LanguagePrimitives.IntrinsicFunctions.FailInit();
      };
      // Also true when both counts are zero, as before any data is assigned.
      return this.displayedUsages == this.totalUsages;
    }
  }
  public double IncludedUsagesFilterFactor {
    get {
      if (this.initState < 1) {
        global::Microsoft.FSharp.Core.LanguagePrimitives.IntrinsicFunctions.FailInit();
      };
      // A zero total returns 0.0 instead of dividing. Otherwise, for example, 30 displayed of 120
      // gives 0.25.
      if (this.totalUsages == 0) {
        return 0.0;
      }
      else {
        return (double)this.displayedUsages / (double)this.totalUsages;
      };
    }
  }
  public bool AssignAndReadTransferFields {
    get {
      if (this.initState < 1) {
        global::Microsoft.FSharp.Core.LanguagePrimitives.IntrinsicFunctions.FailInit();
      };
      return this.assignAndReadTransferFields;
    }
    set {
      var PropertyChangeNotifier = this;
      if (this.initState < 1) {
        global::Microsoft.FSharp.Core.LanguagePrimitives.IntrinsicFunctions.FailInit();
      };
      if (PropertyChangeNotifier.SetAndThen<bool>(ref this.assignAndReadTransferFields, value, "AssignAndReadTransferFields")) {
        PropertyChangeNotifier.UpdateFilter();
        return;
      };
    }
  }
  public bool AssignAndReadClearRecord {
    get {
      if (this.initState < 1) {
        global::Microsoft.FSharp.Core.LanguagePrimitives.IntrinsicFunctions.FailInit();
      };
      return this.assignAndReadClear;
    }
    set {
      var PropertyChangeNotifier = this;
      if (this.initState < 1) {
        global::Microsoft.FSharp.Core.LanguagePrimitives.IntrinsicFunctions.FailInit();
      };
      // The property name differs from the field name here. The string passed must be the public
      // name, or bindings will not see the change.
      if (PropertyChangeNotifier.SetAndThen<bool>(ref this.assignAndReadClear, value, "AssignAndReadClearRecord")) {
        PropertyChangeNotifier.UpdateFilter();
        return;
      };
    }
  }
  public bool AssignAndReadKeyDefinitions {
    get {
      if (this.initState < 1) {
        global::Microsoft.FSharp.Core.LanguagePrimitives.IntrinsicFunctions.FailInit();
      };
      return this.assignAndReadKeyDefinitions;
    }
    set {
      var PropertyChangeNotifier = this;
      if (this.initState < 1) {
        global::Microsoft.FSharp.Core.LanguagePrimitives.IntrinsicFunctions.FailInit();
      };
      if (PropertyChangeNotifier.SetAndThen<bool>(ref this.assignAndReadKeyDefinitions, value, "AssignAndReadKeyDefinitions")) {
        PropertyChangeNotifier.UpdateFilter();
        return;
      };
    }
  }
  public bool AssignAndReadProperties {
    get {
      if (this.initState < 1) {
        global::Microsoft.FSharp.Core.LanguagePrimitives.IntrinsicFunctions.FailInit();
      };
      return this.assignAndReadProperties;
    }
    set {
      var PropertyChangeNotifier = this;
      if (this.initState < 1) {
        global::Microsoft.FSharp.Core.LanguagePrimitives.IntrinsicFunctions.FailInit();
      };
      if (PropertyChangeNotifier.SetAndThen<bool>(ref this.assignAndReadProperties, value, "AssignAndReadProperties")) {
        PropertyChangeNotifier.UpdateFilter();
        return;
      };
    }
  }
  public bool AssignAndReadMessageParameters {
    get {
      if (this.initState < 1) {
        global::Microsoft.FSharp.Core.LanguagePrimitives.IntrinsicFunctions.FailInit();
      };
      return this.assignAndReadMessageParameters;
    }
    set {
      var PropertyChangeNotifier = this;
      if (this.initState < 1) {
        global::Microsoft.FSharp.Core.LanguagePrimitives.IntrinsicFunctions.FailInit();
      };
      if (PropertyChangeNotifier.SetAndThen<bool>(ref this.assignAndReadMessageParameters, value, "AssignAndReadMessageParameters")) {
        PropertyChangeNotifier.UpdateFilter();
        return;
      };
    }
  }
  public bool AssignOnlyClearRecord {
    get {
      if (this.initState < 1) {
        global::Microsoft.FSharp.Core.LanguagePrimitives.IntrinsicFunctions.FailInit();
      };
      return this.assignOnlyClear;
    }
    set {
      var PropertyChangeNotifier = this;
      if (this.initState < 1) {
        global::Microsoft.FSharp.Core.LanguagePrimitives.IntrinsicFunctions.FailInit();
      };
      // As with AssignAndReadClearRecord, the notified name is the property's name, not the
      // field's.
      if (PropertyChangeNotifier.SetAndThen<bool>(ref this.assignOnlyClear, value, "AssignOnlyClearRecord")) {
        PropertyChangeNotifier.UpdateFilter();
        return;
      };
    }
  }
  public bool AssignOnlyTransferFields {
    get {
      if (this.initState < 1) {
        global::Microsoft.FSharp.Core.LanguagePrimitives.IntrinsicFunctions.FailInit();
      };
      return this.assignOnlyTransferFields;
    }
    set {
      var PropertyChangeNotifier = this;
      if (this.initState < 1) {
        global::Microsoft.FSharp.Core.LanguagePrimitives.IntrinsicFunctions.FailInit();
      };
      if (PropertyChangeNotifier.SetAndThen<bool>(ref this.assignOnlyTransferFields, value, "AssignOnlyTransferFields")) {
        PropertyChangeNotifier.UpdateFilter();
        return;
      };
    }
  }
  public bool HasFilterSettings {
    get {
      if (this.initState < 1) {
        global::Microsoft.FSharp.Core.LanguagePrimitives.IntrinsicFunctions.FailInit();
      };
      return this.hasFilterSettings;
    }
  }
  public bool IsRecordSystemFunctionSearch {
    get {
      if (this.initState < 1) {
        global::Microsoft.FSharp.Core.LanguagePrimitives.IntrinsicFunctions.FailInit();
      };
      return this.isRecordSystemFunctionSearch;
    }
  }
  public global::IxdaRio.ViewModel.TemporaryRecordFilterEnum TemporaryRecordFilter {
    get {
      if (this.initState < 1) {
        global::Microsoft.FSharp.Core.LanguagePrimitives.IntrinsicFunctions.FailInit();
      };
      return this.temporaryRecordFilter;
    }
    set {
      var PropertyChangeNotifier = this;
      if (this.initState < 1) {
        global::Microsoft.FSharp.Core.LanguagePrimitives.IntrinsicFunctions.FailInit();
      };
      // Changing the temporary-record mode can change which rows pass even when fieldFilter stays
      // the same, so this setter also refilters.
      if (PropertyChangeNotifier.SetAndThen<global::IxdaRio.ViewModel.TemporaryRecordFilterEnum>(ref this.temporaryRecordFilter, value, "TemporaryRecordFilter")) {
        PropertyChangeNotifier.UpdateFilter();
        return;
      };
    }
  }
  public global::IxdaRio.ViewModel.ByReferenceParameterFilterEnum ByReferenceParameterFilter {
    get {
      if (this.initState < 1) {
        global::Microsoft.FSharp.Core.LanguagePrimitives.IntrinsicFunctions.FailInit();
      };
      return this.byReferenceParameterFilter;
    }
    set {
      var PropertyChangeNotifier = this;
      if (this.initState < 1) {
        global::Microsoft.FSharp.Core.LanguagePrimitives.IntrinsicFunctions.FailInit();
      };
      // Refilters even outside ZoomInOnPhysical mode, where acceptTemporaryRecordFilter never
      // reads this value.
      if (PropertyChangeNotifier.SetAndThen<global::IxdaRio.ViewModel.ByReferenceParameterFilterEnum>(ref this.byReferenceParameterFilter, value, "ByReferenceParameterFilter")) {
        PropertyChangeNotifier.UpdateFilter();
        return;
      };
    }
  }
  public string FilterMessage {
    get {
      if (this.initState < 1) {
        global::Microsoft.FSharp.Core.LanguagePrimitives.IntrinsicFunctions.FailInit();
      };
      // Invariant culture with N0 gives comma grouping and no decimals. For example, 1234 of 5000
      // reads "Currently displaying 1,234 of 5,000 usages".
      if (this.displayedUsages == this.totalUsages) {
        return global::System.FormattableString.Invariant(global::System.Runtime.CompilerServices.FormattableStringFactory.Create("Currently displaying all {0:N0} usages", new object[]{this.totalUsages}));
      }
      else {
        return global::System.FormattableString.Invariant(global::System.Runtime.CompilerServices.FormattableStringFactory.Create("Currently displaying {0:N0} of {1:N0} usages", new object[]{this.displayedUsages, this.totalUsages}));
      };
    }
  }
  public string UsagesHeader {
    get {
      var PropertyChangeNotifier = this;
      if (this.initState < 1) {
        global::Microsoft.FSharp.Core.LanguagePrimitives.IntrinsicFunctions.FailInit();
      };
      // Empty when nothing is hidden, singular wording for exactly one, and otherwise a grouped
      // count such as "1,234 filtered out".
      var notDisplayedCount = PropertyChangeNotifier.NotDisplayedUsageCount;
      if (notDisplayedCount == 0) {
        return "";
      }
      else {
        if (notDisplayedCount == 1) {
          return "1 usage filtered out";
        }
        else {
          return global::System.FormattableString.Invariant(global::System.Runtime.CompilerServices.FormattableStringFactory.Create("{0:N0} filtered out", new object[]{notDisplayedCount}));
        };
      };
    }
  }
  public int DisplayedUsageCount {
    get {
      if (this.initState < 1) {
        global::Microsoft.FSharp.Core.LanguagePrimitives.IntrinsicFunctions.FailInit();
      };
      return this.displayedUsages;
    }
  }
  public int NotDisplayedUsageCount {
    get {
      if (this.initState < 1) {
        global::Microsoft.FSharp.Core.LanguagePrimitives.IntrinsicFunctions.FailInit();
      };
      // Computed on each read, never stored: 120 total and 30 displayed gives 90.
      return this.totalUsages - this.displayedUsages;
    }
  }
  public global::System.Windows.Input.ICommand CopyToClipboardCommand {
    get {
      if (this.initState < 1) {
        global::Microsoft.FSharp.Core.LanguagePrimitives.IntrinsicFunctions.FailInit();
      };
      // A new command capturing this instance is built on every get. UpdateFilter announces this
      // property, so bound controls fetch a fresh instance after each refilter.
      return new global::IxdaRio.ViewModel.FuncCommand(global::IxdaRio.ViewModel.UsageSearchResults.canCopyToClipboard<object>(this), global::IxdaRio.ViewModel.UsageSearchResults.copyToClipboard<object>(this));
    }
  }
  public global::System.Windows.Visibility SaveDefaultAssignAndReadVisibility {
    get {
      if (this.initState < 1) {
        global::Microsoft.FSharp.Core.LanguagePrimitives.IntrinsicFunctions.FailInit();
      };
      // Shows the assign-and-read save-default button only while that mode is active; otherwise it
      // is collapsed and takes no layout space.
      if (this.fieldFilter == global::IxdaRio.ViewModel.FieldFilterEnum.AssignAndRead) {
        return global::System.Windows.Visibility.Visible;
      }
      else {
        return global::System.Windows.Visibility.Collapsed;
      };
    }
  }
  public global::System.Windows.Input.ICommand SaveDefaultAssignAndReadCommand {
    get {
      if (this.initState < 1) {
        global::Microsoft.FSharp.Core.LanguagePrimitives.IntrinsicFunctions.FailInit();
      };
      return new global::IxdaRio.ViewModel.FuncCommand(global::IxdaRio.ViewModel.UsageSearchResults.canSaveDefaultAssignAndRead<object>(this), global::IxdaRio.ViewModel.UsageSearchResults.saveDefaultAssignAndRead<object>(this));
    }
  }
  public global::System.Windows.Visibility SaveDefaultAssignOnlyVisibility {
    get {
      if (this.initState < 1) {
        global::Microsoft.FSharp.Core.LanguagePrimitives.IntrinsicFunctions.FailInit();
      };
      // Same rule as the assign-and-read button, keyed on the AssignOnly mode.
      if (this.fieldFilter == global::IxdaRio.ViewModel.FieldFilterEnum.AssignOnly) {
        return global::System.Windows.Visibility.Visible;
      }
      else {
        return global::System.Windows.Visibility.Collapsed;
      };
    }
  }
  public global::System.Windows.Input.ICommand SaveDefaultAssignOnlyCommand {
    get {
      if (this.initState < 1) {
        global::Microsoft.FSharp.Core.LanguagePrimitives.IntrinsicFunctions.FailInit();
      };
      return new global::IxdaRio.ViewModel.FuncCommand(global::IxdaRio.ViewModel.UsageSearchResults.canSaveDefaultAssignOnly<object>(this), global::IxdaRio.ViewModel.UsageSearchResults.saveDefaultAssignOnly<object>(this));
    }
  }
  public global::System.Windows.Input.ICommand GoToDeclarationCommand {
    get {
      if (this.initState < 1) {
        global::Microsoft.FSharp.Core.LanguagePrimitives.IntrinsicFunctions.FailInit();
      };
      // Unlike the other commands, the can-execute part is built without this instance, so it does
      // not depend on this view model's state.
      return global::IxdaRio.ViewModel.FuncCommand.New(global::IxdaRio.ViewModel.UsageSearchResults.canGoToDeclaration<object>(), global::IxdaRio.ViewModel.UsageSearchResults.goToDeclaration<object>(this));
    }
  }
  public global::System.Windows.Input.ICommand WindowLoadedCommand {
    get {
      if (this.initState < 1) {
        global::Microsoft.FSharp.Core.LanguagePrimitives.IntrinsicFunctions.FailInit();
      };
      // Each window-event command wraps a handler object constructed over this instance.
      return global::IxdaRio.ViewModel.FuncCommand.New(new global::IxdaRio.ViewModel.UsageSearchResults.WindowLoadedHandler(this));
    }
  }
  public global::System.Windows.Input.ICommand WindowSizeChangedCommand {
    get {
      if (this.initState < 1) {
        global::Microsoft.FSharp.Core.LanguagePrimitives.IntrinsicFunctions.FailInit();
      };
      return global::IxdaRio.ViewModel.FuncCommand.New(new global::IxdaRio.ViewModel.UsageSearchResults.WindowSizeChangedHandler(this));
    }
  }
  public global::System.Windows.Input.ICommand FilterPanelToggledCommand {
    get {
      if (this.initState < 1) {
        global::Microsoft.FSharp.Core.LanguagePrimitives.IntrinsicFunctions.FailInit();
      };
      return global::IxdaRio.ViewModel.FuncCommand.New(new global::IxdaRio.ViewModel.UsageSearchResults.FilterPanelToggledHandler(this));
    }
  }
  public global::System.Windows.Input.ICommand ToggleUsageGroupsCommand {
    get {
      if (this.initState < 1) {
        global::Microsoft.FSharp.Core.LanguagePrimitives.IntrinsicFunctions.FailInit();
      };
      return global::IxdaRio.ViewModel.FuncCommand.New(new global::IxdaRio.ViewModel.UsageSearchResults.ToggleUsageGroupsHandler(this));
    }
  }
  public global::System.Windows.Input.ICommand ToggleFilterPanelCommand {
    get {
      if (this.initState < 1) {
        global::Microsoft.FSharp.Core.LanguagePrimitives.IntrinsicFunctions.FailInit();
      };
      return global::IxdaRio.ViewModel.FuncCommand.New(global::IxdaRio.ViewModel.UsageSearchResults.toggleFilterPanel<object>(this));
    }
  }
  public global::System.Windows.Input.ICommand OpenSettingsCommand {
    get {
      if (this.initState < 1) {
        global::Microsoft.FSharp.Core.LanguagePrimitives.IntrinsicFunctions.FailInit();
      };
      return global::IxdaRio.ViewModel.FuncCommand.New(new global::IxdaRio.ViewModel.UsageSearchResults.OpenSettingsHandler(this));
    }
  }

  /// <summary>
  /// Returns a fixed 350 whatever window is passed.
  /// </summary>
  internal double getFilterPanelWidth(global::System.Windows.Window win) {
    return 350.0;
  }
  /// <summary>
  /// Reports whether the flags of the active mode match the stored defaults, each read with true as
  /// the fallback. In AssignAndRead mode all five flags must match; in any other mode only the two
  /// assign-only flags are compared.
  /// </summary>
  internal bool settingsAreDefault() {
    var settings = global::IxdaRio.PrismSettings.Instance;
    bool isDefault;
    if (this.fieldFilter == global::IxdaRio.ViewModel.FieldFilterEnum.AssignAndRead) {
      if (this.assignAndReadTransferFields == settings.GetOrDefault<bool>(true, "DefaultAssignAndReadTransferFields") && this.assignAndReadClear == settings.GetOrDefault<bool>(true, "DefaultAssignAndReadClearRecord") && this.assignAndReadKeyDefinitions == settings.GetOrDefault<bool>(true, "DefaultAssignAndReadKeyDefinitions") && this.assignAndReadProperties == settings.GetOrDefault<bool>(true, "DefaultAssignAndReadProperties") && this.assignAndReadMessageParameters == settings.GetOrDefault<bool>(true, "DefaultAssignAndReadMessageParameters")) {
        return true;
      }
      else {
        return false;
      };
    }
    else {
      // Both assign-only flags must match. A mismatch on the clear flag gives false without
      // reading the transfer-fields default.
      if (this.assignOnlyClear == settings.GetOrDefault<bool>(true, "DefaultAssignOnlyClearRecord")) {
        isDefault = this.assignOnlyTransferFields == settings.GetOrDefault<bool>(true, "DefaultAssignOnlyTransferFields");
      }
      else {
        isDefault = false;
      };
      return isDefault;
    };
  }
  /// <summary>
  /// Null or empty search text accepts every usage. Otherwise the test is a case-insensitive
  /// substring match on the usage's Line: "name" matches "Customer.Name := x". A usage whose Line
  /// is null is rejected.
  /// </summary>
  internal bool acceptSearchText(global::IxdaRio.ViewModel.UsageViewModel usage) {
    if (string.IsNullOrEmpty(this.searchText)) {
      return true;
    }
    else {
      var text = usage.Line;
      var text2 = this.searchText;
      if (text != null) {
        // Both sides are lowered with the current culture before the substring test.
        return true == text!.ToLower().Contains(text2!.ToLower());
      }
      else {
        return false;
      };
    };
  }
  /// <summary>
  /// Decides whether a usage passes the field-access filter. In AssignAndRead mode a usage is
  /// accepted unless one of its kinds is switched off. In AssignOnly mode it needs metadata and
  /// must be an assignment target whose kinds are not switched off.
  /// </summary>
  internal bool acceptFieldFilter(global::IxdaRio.ViewModel.UsageViewModel usage) {
    var link = usage.Link;
    bool flag;
    global::Microsoft.FSharp.Core.FSharpOption<global::Vallavan.Semantics.SemanticAnalysis.CodeUsageMetadata> metadata;
    switch (this.fieldFilter) {
      case global::IxdaRio.ViewModel.FieldFilterEnum.AssignAndRead:
        metadata = link.Localize.TryGetCodeUsageMetadata;
        // No metadata means no kind-based exclusion. The usage can still be dropped by the
        // property and key checks below.
        if (metadata == null) {
          flag = false;
        }
        else {
          bool assignAndRead;
          // Each kind test is true when the usage is of that kind and the matching inclusion flag
          // is false, meaning the usage should be excluded.
          if (true == (metadata?.Value.IsFieldTransfer == true)) {
            assignAndRead = !this.assignAndReadTransferFields;
          }
          else {
            assignAndRead = false;
          };
          var assignAndReadTransferField = assignAndRead;
          bool assignAndReadMessageParameter;
          if (true == (metadata?.Value.IsMessageParameter == true)) {
            assignAndReadMessageParameter = !this.assignAndReadMessageParameters;
          }
          else {
            assignAndReadMessageParameter = false;
          };
          bool assignAndReadClear;
          if (true == (metadata?.Value.IsClear == true)) {
            assignAndReadClear = !this.assignAndReadClear;
          }
          else {
            assignAndReadClear = false;
          };
          // flag ends up true if any of the three kind exclusions applies.
          if (assignAndReadTransferField || assignAndReadClear) {
            flag = true;
          }
          else {
            flag = assignAndReadMessageParameter;
          };
        };
        bool excludeProperty;
        // Property and key checks read the link itself, so they apply even when metadata is
        // missing.
        if (link.Localize.IsPropertyLink) {
          excludeProperty = !this.assignAndReadProperties;
        }
        else {
          excludeProperty = false;
        };
        var propertyExcluded = excludeProperty;
        bool excludeKey;
        if (link.Localize.IsKeyLink) {
          excludeKey = !this.assignAndReadKeyDefinitions;
        }
        else {
          excludeKey = false;
        };
        var keyExcluded = excludeKey;
        // Example: a key link with assignAndReadKeyDefinitions false and no other exclusion gives
        // flag false, propertyExcluded false and keyExcluded true, so the usage is rejected.
        if (flag || propertyExcluded) {
          return false;
        }
        else {
          return !keyExcluded;
        };
      case global::IxdaRio.ViewModel.FieldFilterEnum.AssignOnly:
        metadata = link.Localize.TryGetCodeUsageMetadata;
        // Without metadata a usage cannot be confirmed as an assignment, so AssignOnly mode
        // rejects it.
        if (metadata == null) {
          return false;
        }
        else {
          bool transferFieldsExcluded;
          if (true == (metadata?.Value.IsFieldTransfer == true)) {
            transferFieldsExcluded = !this.assignOnlyTransferFields;
          }
          else {
            transferFieldsExcluded = false;
          };
          bool clearExcluded;
          if (true == (metadata?.Value.IsClear == true)) {
            clearExcluded = !this.assignOnlyClear;
          }
          else {
            clearExcluded = false;
          };
          // Accepted only when the usage is an assignment target and neither its transfer-field
          // kind nor its clear kind is switched off. For example, a clear usage with
          // assignOnlyClear false is rejected even though it is an assignment target.
          if (true == (metadata?.Value.IsAssignmentTarget == true) && !transferFieldsExcluded) {
            return !clearExcluded;
          }
          else {
            return false;
          };
        };
      default:
        // Any other enum value is unhandled: the message is formatted and an exception is thrown.
        var patternInput = new global::Microsoft.FSharp.Core.PrintfFormat<global::Microsoft.FSharp.Core.FSharpFunc<global::IxdaRio.ViewModel.FieldFilterEnum,bool>,global::Microsoft.FSharp.Core.Unit,string,bool,global::IxdaRio.ViewModel.FieldFilterEnum>("Unexpected enum value: %A");
        return global::Microsoft.FSharp.Core.PrintfModule.PrintFormatToStringThenFail<global::Microsoft.FSharp.Core.FSharpFunc<global::IxdaRio.ViewModel.FieldFilterEnum,bool>,bool>(patternInput).Invoke(this.fieldFilter);
    };
  }
  /// <summary>
  /// Decides whether a usage passes the temporary-record filter. All accepts every usage.
  /// ZoomInOnPhysical drops usages on temporary records, except that by-reference parameters follow
  /// byReferenceParameterFilter.
  /// </summary>
  internal bool acceptTemporaryRecordFilter(global::IxdaRio.ViewModel.UsageViewModel usage) {
    var link = usage.Link;
    switch (this.temporaryRecordFilter) {
      case global::IxdaRio.ViewModel.TemporaryRecordFilterEnum.All:
        return true;
      case global::IxdaRio.ViewModel.TemporaryRecordFilterEnum.ZoomInOnPhysical:
        var metadata = link.Localize.TryGetCodeUsageMetadata;
        // Missing metadata counts as not temporary, so such usages are kept.
        var onTemporary = (metadata?.Value.IsRecordTemporary == true);
        // For by-reference parameters, All keeps them whether temporary or not, and OnlyPhysical
        // keeps only those not on a temporary record.
        if (true == (metadata?.Value.IsParameterByReference == true)) {
          switch (this.byReferenceParameterFilter) {
            case global::IxdaRio.ViewModel.ByReferenceParameterFilterEnum.All:
              return true;
            case global::IxdaRio.ViewModel.ByReferenceParameterFilterEnum.OnlyPhysical:
              return !onTemporary;
            default:
              var patternInput = new global::Microsoft.FSharp.Core.PrintfFormat<global::Microsoft.FSharp.Core.FSharpFunc<global::IxdaRio.ViewModel.FieldFilterEnum,bool>,global::Microsoft.FSharp.Core.Unit,string,bool,global::IxdaRio.ViewModel.FieldFilterEnum>("Unexpected enum value: %A");
              return global::Microsoft.FSharp.Core.PrintfModule.PrintFormatToStringThenFail<global::Microsoft.FSharp.Core.FSharpFunc<global::IxdaRio.ViewModel.FieldFilterEnum,bool>,bool>(patternInput).Invoke(this.fieldFilter);
          };
        }
        else {
          // For other usages, one flagged IsRecordTemporary is hidden, while one without the flag
          // or without metadata is shown.
          return !onTemporary;
        };
      default:
        // An unhandled mode value ends in a thrown exception, as in acceptFieldFilter.
        var patternInput2 = new global::Microsoft.FSharp.Core.PrintfFormat<global::Microsoft.FSharp.Core.FSharpFunc<global::IxdaRio.ViewModel.FieldFilterEnum,bool>,global::Microsoft.FSharp.Core.Unit,string,bool,global::IxdaRio.ViewModel.FieldFilterEnum>("Unexpected enum value: %A");
        return global::Microsoft.FSharp.Core.PrintfModule.PrintFormatToStringThenFail<global::Microsoft.FSharp.Core.FSharpFunc<global::IxdaRio.ViewModel.FieldFilterEnum,bool>,bool>(patternInput2).Invoke(this.fieldFilter);
    };
  }
}
}
