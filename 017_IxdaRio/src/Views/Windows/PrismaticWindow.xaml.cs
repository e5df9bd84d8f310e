/*
 * A plain Window subclass with an empty constructor. It adds no behavior and calls no
 * InitializeComponent.
 */
using Microsoft.Extensions.Logging;
using Serilog;
using IxdaRio.Mvvm.ViewModels.Pages;
using IxdaRio.Mvvm.ViewModels.Windows;
using IxdaRio.Navigation;
using IxdaRio.Theming;
using IxdaRio.ViewModel;
using IxdaRio.Views.UserControls;
using System.Windows;
using System.Windows.Controls;

namespace IxdaRio.Views.Windows;

public class PrismaticWindow : Window
{
    public PrismaticWindow()
    {
    }
}
