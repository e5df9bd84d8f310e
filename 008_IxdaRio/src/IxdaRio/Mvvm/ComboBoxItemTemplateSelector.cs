/*
 * Gives combo box items one template inside the drop-down list and another in the closed selection
 * box, choosing by whether the container or any of its ancestors is a ComboBoxItem.
 */
using Microsoft.Xaml.Behaviors;
using System.Windows;
using System.Windows.Controls;

namespace IxdaRio.Mvvm;

public sealed class ComboBoxItemTemplateSelector : DataTemplateSelector
{
    public DataTemplate? DropDownDataTemplate { get; set; }
    public DataTemplate? SelectedDataTemplate { get; set; }

    public override DataTemplate SelectTemplate(object item, DependencyObject container)
    {
        var parents = DependencyObjectHelper.GetSelfAndAncestors(container) ?? [];

        foreach (var parent in parents)
        {
            if (parent is ComboBoxItem)
                return DropDownDataTemplate!;
        }

        return SelectedDataTemplate!;
    }
}
