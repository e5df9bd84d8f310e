/*
 * Trigger action that scrolls its associated DataGrid fully left through
 * DataGridExtensions.ScrollToLeft; any other associated object is ignored.
 */
using System.Windows;
using System.Windows.Controls;
using Microsoft.Xaml.Behaviors;

namespace IxdaRio.Mvvm
{
    public sealed class ScrollToLeftAction : TriggerAction<DependencyObject>
    {
        protected override void Invoke(object parameter)
        {
            if(AssociatedObject is DataGrid dataGrid)
                DataGridExtensions.ScrollToLeft(dataGrid);
        }
    }

}
