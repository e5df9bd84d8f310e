/*
 * User control code-behind that only loads its XAML-defined layout on construction.
 */
using System.Windows.Controls;

namespace IxdaRio.Controls;

public partial class OutlineSettingsPanel : UserControl
{
    public OutlineSettingsPanel() => this.InitializeComponent();
}
