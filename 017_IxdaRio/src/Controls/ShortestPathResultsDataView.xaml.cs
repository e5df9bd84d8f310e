/*
 * WPF user control code-behind; its constructor only loads the XAML-declared layout.
 */
using System.Windows.Controls;

namespace IxdaRio.Controls;

public partial class ShortestPathResultsDataView : UserControl
{
    public ShortestPathResultsDataView()
    {
        InitializeComponent();
    }
}
