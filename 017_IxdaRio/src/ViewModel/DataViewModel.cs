/*
 * Tree-node view model part that holds a collection view of nodes, the selected item and a UI
 * virtualization flag, each flag or item written through the inherited Set.
 */
using IxdaRio.Mvvm.ViewModels.Tree;
using System;
using System.ComponentModel;

namespace IxdaRio.ViewModel
{
    [Serializable]
    public sealed partial class DataViewModel : TreeNodeViewModel
    {
        internal ICollectionView nodesView;

        internal object? selectedItem;

        internal bool enableUiVirtualization;

        public bool EnableUiVirtualization { set => Set(ref enableUiVirtualization, value); }

        public object? SelectedItem { set => Set(ref selectedItem, value); }
    }
}
