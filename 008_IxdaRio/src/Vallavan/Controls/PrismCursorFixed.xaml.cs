/*
 * Code-behind for a XAML-defined control whose constructor only loads its markup.
 */
namespace Vallavan.Controls;

public partial class PrismCursorFixed
{
    public PrismCursorFixed()
    {
        InitializeComponent();
    }
}
