/*
 * Chooses a data template for combo box content by checking whether the container sits inside a
 * ComboBoxItem. Items in the open drop-down list get DropDownDataTemplate, and the closed
 * selection box gets SelectedDataTemplate.
 */
using System.Linq;
using System.Windows;
using System.Windows.Controls;

namespace Vallavan.Controls
{
    using Microsoft.Xaml.Behaviors;

    public sealed class ComboBoxItemTemplateSelector : DataTemplateSelector
    {
        public DataTemplate DropDownDataTemplate { get; set; }
        public DataTemplate SelectedDataTemplate { get; set; }

        /// <summary>
        /// A null sequence from GetSelfAndAncestors counts as not inside a ComboBoxItem, so it gets
        /// SelectedDataTemplate.
        /// </summary>
        public override DataTemplate SelectTemplate(object item, DependencyObject container) =>
            container.GetSelfAndAncestors()?.OfType<ComboBoxItem>().Any() ?? false
                ? DropDownDataTemplate
                : SelectedDataTemplate;
    }
}
