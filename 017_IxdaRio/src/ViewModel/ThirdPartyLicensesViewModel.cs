/*
 * Holds the collection of license entry view models and the selected item, whose setter stores
 * through the inherited Set.
 */
namespace IxdaRio.ViewModel
{
    using System;
    using System.Collections.ObjectModel;

    [Serializable]
    public sealed class ThirdPartyLicensesViewModel : ViewModel
    {
        internal ObservableCollection<ThirdPartyLicenseViewModel> licenses;

        internal object? selectedItem;

        public object? SelectedItem { set => Set(ref selectedItem, value); }
    }
}
