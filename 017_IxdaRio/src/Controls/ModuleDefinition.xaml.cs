/*
 * WPF user control code-behind; its constructor only loads the XAML-declared content.
 */
using System.Windows.Controls;

namespace IxdaRio.Controls;

public partial class ModuleDefinition : UserControl
{
    public ModuleDefinition()
    {
        InitializeComponent();
    }
}
