/*
 * Expander code-behind whose content and behavior come entirely from its XAML.
 */
using System.Windows.Controls;

namespace IxdaRio.Controls;

public partial class DirectoryAppPropsExpander : Expander
{
    public DirectoryAppPropsExpander() => this.InitializeComponent();
}
