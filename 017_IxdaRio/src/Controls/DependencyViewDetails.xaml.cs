/*
 * Lets the user open the selected entry in the dependency list with a plain Enter press or a left
 * double-click. Both go through OpenSelected, which runs the entry's NavigateCommand, and the
 * input event is marked handled only when navigation ran.
 */
using CommunityToolkit.Mvvm.Input;
using IxdaRio.Mvvm;
using IxdaRio.Mvvm.ViewModels.Tree;
using IxdaRio.ViewModel;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Input;

namespace IxdaRio.Controls
{
    public partial class DependencyViewDetails : UserControl
    {
        public DependencyViewDetails()
        {
            InitializeComponent();
        }

        private void OnListPreviewKeyDown(object sender, KeyEventArgs e)
        {
            if (e.Key == Key.Enter && e.KeyboardDevice.Modifiers == ModifierKeys.None && OpenSelected())
            {
                e.Handled = true;
            }
        }

        private void OnListMouseDoubleClick(object sender, MouseButtonEventArgs e)
        {
            if (e.ChangedButton == MouseButton.Left && OpenSelected())
            {
                e.Handled = true;
            }
        }

        private bool OpenSelected()
        {
            // Anything other than an ObservableTreeNode carrying ObjectUsageViewModel data,
            // including no selection, returns false, so the key press or click is left unhandled.
            if (DependencyList.SelectedItem is not ObservableTreeNode { Data: ObjectUsageViewModel usage })
            {
                return false;
            }
            usage.NavigateCommand.Execute(null);
            return true;
        }
    }
}
