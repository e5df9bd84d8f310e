/*
 * Code-behind whose only work is building the window from its XAML markup when constructed.
 */
using System.Windows;

namespace IxdaRio.Windows;

public partial class WorkspaceLoaderWindow
{
    public WorkspaceLoaderWindow()
    {
        this.InitializeComponent();
    }
}
