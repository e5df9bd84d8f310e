using String = System.String;
using System.Collections.Immutable;
using System.Collections.ObjectModel;
using System.Reactive.Disposables;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Data;
using System.Windows.Documents;
using System.Windows.Input;
using System.Windows.Media;
using Microsoft.FSharp.Collections;
using Microsoft.FSharp.Core;
using Serilog;
using Vallavan.Basis;
using Vallavan.Syntax;

namespace IxdaRio.ViewModel {
    /// <summary>
    /// An outline of declared members with details about each of them.
    /// </summary>
    public sealed partial class ExploreOutlineViewModel : ViewModel, IDisposable {
        private String? windowTitle;
        internal OutlineSharedStateViewModel sharedState;
        private FSharpFunc<Tuple<ObjectViewSettingsViewModel, OutlineSharedStateViewModel, ILogger>, OutlineResult> generator;
        private IAppWorkspace appWorkspace;
        private ILogger logger;
        private CompositeDisposable resources;
        internal OutlineViewType viewType;
        private WeakReference<ObjectViewSettingsViewModel> objectViewSettings;
        private ObservableCollection<OutlineViewModel> outlines;
        internal ListCollectionView outlinesView;
        private OutlineViewModel? selectedItem;

        private OutlineNodeTypes typesInTree;


        /// <summary>
        /// Raises change notifications for the member-kind flags so bindings re-read them after the
        /// options change. It covers all twelve of the flags.
        /// </summary>
        internal void OnOptionsChanged() {
            this.OnPropertyChanged(nameof(this.ContainsExtensionImports));
            this.OnPropertyChanged(nameof(this.ContainsTextConstants));
            this.OnPropertyChanged(nameof(this.ContainsAnnotations));
            this.OnPropertyChanged(nameof(this.ContainsProperties));
            this.OnPropertyChanged(nameof(this.ContainsVariables));
            this.OnPropertyChanged(nameof(this.ContainsParameters));
            this.OnPropertyChanged(nameof(this.ContainsProcedures));
            this.OnPropertyChanged(nameof(this.ContainsTriggers));
            this.OnPropertyChanged(nameof(this.ContainsFields));
            this.OnPropertyChanged(nameof(this.ContainsKeys));
            this.OnPropertyChanged(nameof(this.ContainsPageControls));
            this.OnPropertyChanged(nameof(this.ContainsPageActions));
        }

        /// <summary>
        /// Answers whether the tree holds the given member kind, as recorded in typesInTree.
        /// </summary>
        internal bool AreNodesWithTypesVisible(OutlineNodeTypes nodeTypes)
            => this.typesInTree.Contains(nodeTypes);

        /// <summary>
        /// Gets the title to be displayed in a window hosting this view.
        /// </summary>
        public String? WindowTitle =>
            this.windowTitle;

        /// <summary>
        /// Gets the workspace that was used to generate this outline.
        /// </summary>
        public IAppWorkspace AppWorkspace =>
            this.appWorkspace;

        /// <summary>
        /// Indicates if the application has the feature of the developer.
        /// </summary>
        public Boolean HasDeveloperFeature =>
            this.appWorkspace.Application.HasDeveloperFeature;

        /// <summary>
        /// Gets a flat collection of outline items to be displayed.
        /// </summary>
        public ObservableCollection<OutlineViewModel> Outlines =>
            this.outlines;

        /// <summary>
        /// Gets a view of flatten, sorted, and grouped outline node.
        /// </summary>
        public ListCollectionView OutlinesView =>
            this.outlinesView;

        /// <summary>
        /// Gets object presentation settings.
        /// </summary>
        public ObjectViewSettingsViewModel ObjectViewSettings => MemoryManagement.Dereference<ObjectViewSettingsViewModel>(this.objectViewSettings);

        /// <summary>
        /// Each Contains* flag reports whether one member kind is present in the current outline.
        /// </summary>
        public Boolean ContainsExtensionImports => AreNodesWithTypesVisible(OutlineNodeTypes.ExtensionImport);

        public Boolean ContainsProperties => AreNodesWithTypesVisible(OutlineNodeTypes.Property);

        public Boolean ContainsVariables => AreNodesWithTypesVisible(OutlineNodeTypes.Variable);

        public Boolean ContainsTextConstants => AreNodesWithTypesVisible(OutlineNodeTypes.TextConstant);

        public Boolean ContainsParameters => AreNodesWithTypesVisible(OutlineNodeTypes.Parameter);

        public Boolean ContainsProcedures => AreNodesWithTypesVisible(OutlineNodeTypes.Procedure);

        public Boolean ContainsTriggers => AreNodesWithTypesVisible(OutlineNodeTypes.Trigger);

        public Boolean ContainsFields => AreNodesWithTypesVisible(OutlineNodeTypes.TableField);

        public Boolean ContainsKeys => AreNodesWithTypesVisible(OutlineNodeTypes.TableKey);

        public Boolean ContainsPageControls => AreNodesWithTypesVisible(OutlineNodeTypes.PageControlArea);

        public Boolean ContainsPageActions => AreNodesWithTypesVisible(OutlineNodeTypes.PageAction);

        public Boolean ContainsAnnotations => AreNodesWithTypesVisible(OutlineNodeTypes.Annotation);

        /// <summary>
        /// Assign new values for the <see cref="SelectedItem"/> property.
        /// </summary>
        /// <param name="outline">The new selection.</param>
        /// <param name="navigate">Indicates if selection of item by user shall cause activation of user code items.</param>
        public void SetSelectedItem(OutlineViewModel outline, Boolean navigate) {
            // Keep the previous selection so its element can be deselected once the new item takes
            // over.
            var prevItem = this.selectedItem;

            // Runs only when the value actually changes, so reselecting the same item neither
            // navigates nor reapplies options.
            if (this.SetAndThen(ref this.selectedItem, outline, nameof(this.SetSelectedItem))) {
                this.OnPropertiesChanged(nameof(this.SelectedItem), nameof(this.HasSelectedItem), nameof(this.SelectedItemPathUI));
                // Navigation runs only when the caller asks for it and the new selection is not
                // null. A null selection still raises the notifications and reapplies options.
                if (navigate && this.HasSelectedItem) {
                    // Only element declarations carry a selection flag to clear; other declaration
                    // kinds of the previous item are left as they are.
                    if (prevItem is object) {
                        if (prevItem.Declaration is ObjectElementViewModel element) {
                            element.IsSelected = false;
                        }
                    }

                    // A linkable declaration jumps to its source before it is marked selected. A
                    // plain object element is only marked, and any other declaration kind is
                    // ignored.
                    switch (this.selectedItem.Declaration) {
                        case DeclarationLinkableViewModel declaration:
                            declaration.GoToDeclarationCommand.Execute(null);
                            declaration.IsSelected = true;
                            break;
                        case ObjectElementViewModel element:
                            element.IsSelected = true;
                            break;
                    }
                }
                // Options are reapplied after every real change of selection, whether or not
                // navigation ran.
                this.ApplyOptions();
            }
        }

        /// <summary>
        /// Gets and sets a selected item.
        /// </summary>
        public OutlineViewModel? SelectedItem {
            get => this.selectedItem;
            // Assigning through the property always navigates, so binding the selection from the
            // view moves to the declaration.
            set => this.SetSelectedItem(value, true);
        }

        /// <summary>
        /// Gets a value that indicates if the selected item is set.
        /// </summary>
        public Boolean HasSelectedItem =>
            null != this.selectedItem;

        /// <summary>
        /// Gets a path to selected node.
        /// </summary>
        public UIElement SelectedItemPathUI {
            get {
                if (null == this.selectedItem) {
                    return new TextBlock();
                } else {
                    // Walking from the selected item up to the root while prepending with Cons
                    // leaves the list ordered root first. For example, selecting C under B under A
                    // gives A, B, C.
                    var path = FSharpList<UIElement>.Empty;
                    var cur = this.selectedItem;
                    while (null != cur) {
                        // Virtual nodes are skipped, so they never show up as breadcrumb steps.
                        if (!cur.IsVirtual) {
                            #pragma warning disable FUSE20
                            var lnode = new TextBlock();
                            // Shows the declaration's type name and its name, falling back to "xx"
                            // and "n/a" when the item has no declaration.
                            lnode.Inlines.Add(new Run($"{cur.Declaration?.GetType().Name ?? "xx"} {(cur.Declaration as DeclarationViewModel)?.Label ?? "n/a"}"));
                            #pragma warning restore FUSE20
                            path = FSharpList<UIElement>.Cons(lnode, path);
                        }

                        cur = cur.Parent;
                    }

                    // If every ancestor is virtual, the path is empty and a blank TextBlock is
                    // returned in place of an empty panel.
                    if (path.Any()) {
                        var container = new WrapPanel();
                        var separator = false;
                        foreach (var node in path) {
                            // The separator goes before every node except the first, so n nodes
                            // get n - 1 arrows.
                            if (separator) {
                                container.Children.Add(new TextBlock(new Run("➤")) { FontSize = 18.0, Foreground = Brushes.Orange, FontWeight = FontWeights.Bold, FontFamily = new FontFamily("Cascadia Code, Tahoma") });
                            }
                            container.Children.Add(node);
                            separator = true;
                        }
                        return container;
                    } else {
                        return new TextBlock();
                    }
                }
            }
        }

        /// <summary>
        /// Gets a command that updates selected item.
        /// </summary>
        public ICommand UpdateSelectedItemCommand =>
            FuncCommand.New((_) => {});

        /// <summary>
        /// Gets a command that reselects item.
        /// </summary>
        public ICommand ReselectItemCommand =>
            FuncCommand.New((_) => {});

        /// <summary>
        /// Gets a command that refreshes output.
        /// </summary>
        public ICommand RefreshCommand =>
            FuncCommand.New((_) => this.Refresh(null));

        /// <summary>
        /// Gets a command that applies new options.
        /// </summary>
        public ICommand ApplyOptionsCommand =>
            FuncCommand.New((_) => this.ApplyOptions());

        /// <summary>
        /// Disposing releases everything gathered in the resources collection.
        /// </summary>
        void IDisposable.Dispose() =>
            this.resources.Dispose();
    }
}
