/*
 * Code-behind for a WPF window. It only loads the window's XAML content and adds no behavior of
 * its own.
 */
using Microsoft.Extensions.Logging;
using Serilog;
using System.Windows;
using System.Windows.Controls;
using IxdaRio.Mvvm.ViewModels.Pages;
using IxdaRio.Navigation;
using IxdaRio.Theming;
using IxdaRio.ViewModel;
using IxdaRio.Views.UserControls;

namespace IxdaRio.Views.Windows;

public partial class ImportMirrorsWindow : Window
{
    public ImportMirrorsWindow()
    {
        InitializeComponent();
    }
}
