/*
 * Sets DirectionSwitch each time the data context becomes an ObjectViewModel; any other data
 * context leaves the selection unchanged.
 */
using IxdaRio.ViewModel;
using System.Windows;
using System.Windows.Controls;

namespace IxdaRio.Views.UserControls;

/// <summary>
///     Interaction logic for DependencyView.xaml
/// </summary>
public partial class DependencyView : UserControl
{
    public DependencyView()
    {
        this.InitializeComponent();
        this.DataContextChanged += OnDataContextChanged;
    }

    void OnDataContextChanged(object sender, DependencyPropertyChangedEventArgs e)
    {
        if (e.NewValue is ObjectViewModel model)
        {
            // No usages selects index 1, otherwise index 0; for example, Usages.Items.Count 0
            // gives 1 and Count 3 gives 0.
            this.DirectionSwitch.SelectedIndex = (model.Usages.Items.Count == 0 ? 1 : 0);
        }
    }
}
