/*
 * Loads the markup of the Playground window, and does nothing more. It has no code-behind logic of
 * its own.
 */
using System.Windows;
using System.Windows.Controls;
using System.Windows.Markup;
using IxdaRio.Mvvm;
using Microsoft.FSharp.Data.UnitSystems.SI.UnitNames;

namespace IxdaRio.Windows;

/// <summary>
/// Interaction logic for Playground.xaml
/// </summary>
public partial class Playground : Window
{
    public Playground()
    {
        InitializeComponent();
    }
}
