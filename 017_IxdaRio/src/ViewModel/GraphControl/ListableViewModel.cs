using IxdaRio.Mvvm.ViewModels.Tree;
using System;
using System.Windows;


namespace IxdaRio.ViewModel.GraphControl
{
    /// <summary>
    /// The display information for a "take to view" functionality list item.
    /// </summary>
    [Serializable]
    public class ListableViewModel : TreeNodeViewModel
    {
        /// <summary>
        /// Kept as object so the item can point at any target; the label is the text shown.
        /// </summary>
        internal object tag;
        internal string label;

        public ListableViewModel(object tag, string label)
        {
            this.tag = tag;
            this.label = label;
        }
    }
}
