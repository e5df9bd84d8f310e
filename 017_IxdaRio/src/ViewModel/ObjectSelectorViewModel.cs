/*
 * Backs a dialog for choosing objects from a list. objects holds the selectable entries and
 * objectsView is what the window binds to. The OK command's execute and can-execute come from
 * handler functions built with this instance. SelectedObjects and CheckedObjects each filter
 * objects by a different handler predicate and map the matches to plain objects.
 */
using IxdaRio.Mvvm.ViewModels.Tree;
namespace IxdaRio.ViewModel
{
    using AttributeFilters;
    using Microsoft.FSharp.Core;
    using IxdaRio.ViewModel;
    using System;
    using System.Collections.Generic;
    using System.Collections.ObjectModel;
    using System.Runtime.CompilerServices;
    using System.Windows.Data;

    [Serializable]
    public class ObjectSelectorViewModel : TreeNodeViewModel
    {
        internal string windowTitle;

        internal IAppWorkspace context;

        /// <summary>
        /// Held as an F# function from unit to unit and stored on the view model alongside the
        /// handlers.
        /// </summary>
        internal FSharpFunc<Unit, Unit> closeOk;

        internal ObservableCollection<SelectableObjectViewModel> objects;

        internal ListCollectionView objectsView;

        public ListCollectionView ObjectsView
        {
            get
            {
                return this.objectsView;
            }
        }

        public FuncCommand OkCommand
        {
            get
            {
                // Rebuilt on each read. Both handler functions are built from this instance, so
                // they work on its objects at the time they run.
                return new FuncCommand(ObjectSelectorHandlers.OkExecute<object>(this), ObjectSelectorHandlers.OkCanExecute<object>(this));
            }
        }

        public string WindowTitle
        {
            get
            {
                return this.windowTitle;
            }
        }

        public bool EscapeClosesWindow
        {
            get
            {
                // Read from settings on each access, with true as the fallback passed to
                // GetOrDefault.
                return PrismSettings.Instance.GetOrDefault<bool>(true, "EscapeClosesWindow");
            }
        }

        public IEnumerable<object> SelectedObjects
        {
            get
            {
                // The F# Seq filter and map are lazy: nothing is computed until the sequence is
                // enumerated. Each enumeration reflects the selection at that moment, so two
                // passes can differ if the selection changed between them.
                ObjectSelectorHandlers.SelectedMap fmap = ObjectSelectorHandlers.SelectedMap.Instance;
                ObservableCollection<SelectableObjectViewModel> source = this.objects;
                return Microsoft.FSharp.Collections.SeqModule.Map<SelectableObjectViewModel, object>(fmap, Microsoft.FSharp.Collections.SeqModule.Filter<SelectableObjectViewModel>(ObjectSelectorHandlers.SelectedFilter.Instance, source));
            }
        }

        public IEnumerable<object> CheckedObjects
        {
            get
            {
                // Same lazy filter-then-map as SelectedObjects, but using the checked filter and
                // map, so the result is computed anew on every enumeration.
                ObjectSelectorHandlers.CheckedMap fmap = ObjectSelectorHandlers.CheckedMap.Instance;
                ObservableCollection<SelectableObjectViewModel> source = this.objects;
                return Microsoft.FSharp.Collections.SeqModule.Map<SelectableObjectViewModel, object>(fmap, Microsoft.FSharp.Collections.SeqModule.Filter<SelectableObjectViewModel>(ObjectSelectorHandlers.CheckedFilter.Instance, source));
            }
        }
    }
}
