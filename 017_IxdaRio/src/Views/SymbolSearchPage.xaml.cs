/*
 * Code-behind for a symbol-search page that hands SymbolSearchViewModel to AssignParentDataContext
 * on load and then initializes it. A left double-click on the results list runs the selected row's
 * NavigateCommand.
 */
using System.Windows;
using System.Windows.Controls;
using System.Windows.Input;

using IxdaRio.Helpers;
using IxdaRio.Mvvm.ViewModels.Pages;
using IxdaRio.ViewModel;

namespace IxdaRio.Views;

[PrismPage(PrismPageKind.SymbolSearch)]
public partial class SymbolSearchPage : Page
{
    public SymbolSearchPage()
    {
        this.InitializeComponent();
    }

    public SymbolSearchViewModel? ViewModel
        => this.DataContext as SymbolSearchViewModel;

    private void Page_Loaded(object sender, RoutedEventArgs e)
    {
        this.AssignParentDataContext<SymbolSearchViewModel>();
        // Initialize runs after the data context is assigned, and the null-conditional skips it
        // when the DataContext is not a SymbolSearchViewModel.
        this.ViewModel?.Initialize();
    }

    private void ResultsList_OnMouseDoubleClick(object sender, MouseButtonEventArgs e)
    {
        if (e.ChangedButton != MouseButton.Left)
        {
            return;
        }

        if (ResultsList.SelectedItem is not SymbolSearchRowViewModel row)
        {
            return;
        }

        // CanExecute is checked first, so a disabled command is not run.
        if (row.NavigateCommand.CanExecute(null))
        {
            row.NavigateCommand.Execute(null);
        }
    }
}
