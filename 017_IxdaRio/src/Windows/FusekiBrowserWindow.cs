using System;
using System.ComponentModel;
using System.Windows;
using System.Windows.Controls;
using IxdaRio.ViewModel;

namespace IxdaRio;

/// <summary>
/// The address the graph browser shows: the web page of the code graph service of the workspace
/// the browser was opened from (one browser state for the application).
/// </summary>
public sealed class FusekiBrowserWindowViewModel : INotifyPropertyChanged
{
    public static FusekiBrowserWindowViewModel Instance { get; } = new();

    private Uri address;

    public event PropertyChangedEventHandler PropertyChanged;

    public Uri Address
    {
        get => address;
        set
        {
            address = value;
            PropertyChanged?.Invoke(this, new PropertyChangedEventArgs(nameof(Address)));
        }
    }

    /// Takes the web page of the workspace's running graph service; false when it has none.
    public bool TryOpen(IAppWorkspace workspace)
    {
        if (workspace.GraphService?.Value.WebPage is not { } page) return false;
        Address = page.Value;
        return true;
    }
}

/// <summary>
/// A browser over the code graph service's web page (its SPARQL query pages).
/// </summary>
public sealed class FusekiBrowserWindow : Window
{
    private readonly WebBrowser browser = new();

    public FusekiBrowserWindow()
    {
        Title = "Code graph browser";
        Width = 1100;
        Height = 750;
        WindowStartupLocation = WindowStartupLocation.CenterOwner;
        Content = browser;
        Loaded += (_, _) =>
        {
            var model = DataContext as FusekiBrowserWindowViewModel;
            if (model != null && Owner?.DataContext is AppWorkspaceViewModel workspace)
                model.TryOpen(workspace.Context);
            if (model?.Address is { } address)
                browser.Navigate(address);
            else
                Content = new TextBlock { Margin = new Thickness(16), Text = "The code graph service of this workspace is not running; start it and open the browser again." };
        };
    }
}
