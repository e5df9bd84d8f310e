/*
 * Window code-behind that only loads its XAML-defined content on construction.
 */
using System.Windows;

using Window = System.Windows.Window;

namespace IxdaRio.Windows;

public partial class WorkspaceDetailsWindow : Window
{
    public WorkspaceDetailsWindow()
    {
        this.InitializeComponent();
    }
}
