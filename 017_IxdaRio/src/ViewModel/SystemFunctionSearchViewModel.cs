/*
 * Lets the user pick built-in functions that objects of a target's type offer, and opens a usage
 * search for them limited to that one object. The constructor builds one view model per function.
 * It then builds two grouped and sorted collection views over separate copies of that list: one
 * shows the whole catalogue, the other only the selected items. The chosen view and the dependent
 * properties do not update on their own. After selection changes, UpdateSelectionDependencies must
 * be called to refresh them. Search turns the selected items into declaration references and hands
 * them, with the target's symbol as the object filter, to the workspace's usages window.
 */
using IxdaRio.Mvvm.ViewModels.Tree;
namespace IxdaRio.ViewModel
{
    using System;
    using System.Collections.Generic;
    using Microsoft.FSharp.Core;
    using Microsoft.FSharp.Collections;
    using System.ComponentModel;
    using System.Linq;
    using Vallavan.Workspace;
    using System.Collections.Immutable;
    using System.Windows;
    using System.Windows.Controls;
    using System.Windows.Data;
    using System.Data;
    [Serializable]
    public partial class SystemFunctionSearchViewModel : TreeNodeViewModel
    {
        internal ObjectReferenceViewModel targetViewModel;
        internal IAppWorkspace context;
        internal QualifiedObjectReference target;
        internal string searchFilterExpression;
        internal List<SystemFunctionViewModel> systemFunctionViewModels;
        internal ICollectionView systemFunctionsView;
        internal ICollectionView systemFunctionsChosenView;

        public string TargetLabel { get { return context.SymbolIndex.FormatObjectReference(target, Vallavan.Syntax.ObjectReferenceFormat.NameOnly); } }
        public ObjectReferenceViewModel Target { get { return targetViewModel; } }
        public string SearchFilterExpression
        {
            get { return searchFilterExpression; }
            set
            {
                // The catalogue refresh and the extra notification run only when SetAndThen
                // reports that the value was taken.
                if (this.SetAndThen<string>(ref searchFilterExpression, value, "SearchFilterExpression"))
                {
                    systemFunctionsView.Refresh();
                    OnPropertyChanged("SearchFilterExpression");
                }
            }
        }
        /// <summary>
        /// True when at least one function is selected for the search.
        /// </summary>
        public bool AnySelected => systemFunctionViewModels.Any(vm => vm.IsSelected);
        public ICollectionView SystemFunctionsView { get { return systemFunctionsView; } }
        public ICollectionView SystemFunctionsChosenView { get { return systemFunctionsChosenView; } }
        public Visibility SearchSpaceVisibility
        {
            get
            {
                return (AnySelected ? Visibility.Visible : Visibility.Collapsed);
            }
        }
        /// <summary>
        /// This is 3 while nothing is selected and 1 once at least one function is selected, the
        /// same condition under which SearchSpaceVisibility becomes Visible.
        /// </summary>
        public int CatalogueColumnSpan { get { return (AnySelected ? 1 : 3); } }

        public SystemFunctionSearchViewModel(ObjectReferenceViewModel target, IAppWorkspace context) : base()
        {
            this.targetViewModel = target;
            this.context = context;
            // The target view model must already carry a qualified object reference; it is read
            // once here and kept for labels, navigation and search scoping.
            this.target = target.qualifiedObjectRef.Value;

            // The catalogue holds the system functions that objects of the target's type offer
            // (one entry per function name).
            var functions = Vallavan.Syntax.BuiltInFunctionIndex.Instance.ObjectInstanceMethods(this.target.Object.Type, false);
            // This must come before the two newView calls, because newView copies this list.
            systemFunctionViewModels = functions.Select(func => new SystemFunctionViewModel(func)).ToList();
            systemFunctionsView = newView(FuncConvert.FromFunc<SystemFunctionViewModel, bool>((vm) => true));
            // Both views hold the same item instances, so selecting an item through either view is
            // seen by the other and by AnySelected.
            systemFunctionsChosenView = newView(FuncConvert.FromFunc<SystemFunctionViewModel, bool>((vm) => vm.IsSelected));
        }
        public System.Windows.Input.ICommand SearchCommand
        {
            get
            {
                // Each read of the property builds a new command, and canExecute checks
                // AnySelected at the time it is asked. UpdateSelectionDependencies raises a change
                // for SearchCommand so that bindings fetch a fresh command.
                FSharpFunc<Object, bool> canExecute = FuncConvert.FromFunc<Object, bool>((_) => { return AnySelected; });
                FSharpFunc<Object, Microsoft.FSharp.Core.Unit> execute = FuncConvert.FromAction<Object>((_) =>
                {
                    Search();
                });
                return new FuncCommand(canExecute, execute);
            }
        }
        public System.Windows.Input.ICommand GoToObjectCommand
        {
            get
            {
                // The target is wrapped as an external object link with no usage metadata;
                // navigation reloads it and reports errors in a dialog.
                var options = new NavigatorOptions(Vallavan.Semantics.SemanticAnalysis.Link.NewExternalObjectLink(this.target, FSharpValueOption<Vallavan.Semantics.SemanticAnalysis.ObjectUsageMetadata>.ValueNone), null, ReloadPolicy.Reload, NavigationErrorPolicy.Dialog);
                return FuncCommand.New(new UsageSearchResults.NavigateTo { @this = this, options = options });
            }
        }
        /// <summary>
        /// Opens the usages of the selected functions inside the target object.
        /// </summary>
        internal void Search()
        {
            // Only selected items are kept, in catalogue list order; each becomes a
            // system-function declaration reference, and the sequence is turned into an F# list
            // for the search options.
            var functions = ListModule.OfSeq(systemFunctionViewModels.Where(vm => vm.IsSelected)
                .Select(vm => Vallavan.Semantics.SemanticAnalysis.DeclarationReference.NewSystemFunctionDeclarationReference(vm.Function, null)));
            context.UsagesWindow(new Vallavan.Semantics.DeclarationReferenceSearchOptions(
                Vallavan.Semantics.DeclarationSearch.NewSystemFunctions(functions),
                FSharpValueOption<int>.ValueNone,
                Vallavan.Semantics.SearchObjectFilter.NewSingle(context.SymbolIndex.ExactlyOneObjectSymbol(target)),
                FSharpValueOption<bool>.ValueNone,
                UsageSearchResults.AcceptAnyLink.Instance));
        }
        public void UpdateSelectionDependencies()
        {
            // The chosen view's filter reads IsSelected, but a filter is evaluated only on
            // refresh, so a newly ticked function stays hidden until this runs.
            SystemFunctionsChosenView.Refresh();
            OnPropertyChanged("SearchCommand");
            OnPropertyChanged("SearchSpaceVisibility");
            OnPropertyChanged("CatalogueColumnSpan");
        }

        internal PropertyGroupDescription prop(string name)
        {
            return new PropertyGroupDescription(name);
        }
        internal SortDescription sort(string name)
        {
            return new SortDescription(name, ListSortDirection.Ascending);
        }
        internal ICollectionView newView(FSharpFunc<SystemFunctionViewModel, bool> filter)
        {
            // Each view gets its own list instance. GetDefaultView returns the same view for the
            // same collection, so two calls on one list would share one view, and the second
            // filter would replace the first.
            var collection = this.systemFunctionViewModels.ToArray().ToList();
            var view = CollectionViewSource.GetDefaultView(collection);
            // Items are grouped by CrudGroup, then sorted by GroupSort and then by Name within the
            // display.
            view.GroupDescriptions.Add(prop("CrudGroup"));
            view.SortDescriptions.Add(sort("GroupSort"));
            view.SortDescriptions.Add(sort("Name"));
            // The cast holds because the backing list contains only SystemFunctionViewModel items.
            view.Filter = new Predicate<object>((o) => { return filter.Invoke((SystemFunctionViewModel)o); });
            return view;
        }
    }
}
