using System.Windows.Controls;

namespace IxdaRio.Views.Windows;

public partial class ObjectReferenceContextMenu : ContextMenu
{
    public ObjectReferenceContextMenu()
    {
        InitializeComponent();
    }
}
