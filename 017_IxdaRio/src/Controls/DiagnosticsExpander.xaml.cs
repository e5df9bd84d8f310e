/*
 * Expander subclass whose constructor only loads its XAML-defined content.
 */
using System.Windows.Controls;

namespace IxdaRio.Controls;

public partial class DiagnosticsExpander : Expander
{
    public DiagnosticsExpander()
    {
        InitializeComponent();
    }
}
