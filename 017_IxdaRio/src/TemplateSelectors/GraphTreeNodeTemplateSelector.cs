using System.Windows;
using System.Windows.Controls;
using IxdaRio.Mvvm.ViewModels.Tree;
using IxdaRio.ViewModel;

namespace IxdaRio.TemplateSelectors;

/// <summary>
/// Graph-tree node template selection: maps the data of each tree node, by its graph
/// view model type, to its own template; anything else gets the default template.
/// </summary>
public sealed class GraphTreeNodeTemplateSelector : DataTemplateSelector
{
    public required DataTemplate ModuleDataTemplate { get; init; }

    public required DataTemplate ObjectDataTemplate { get; init; }

    public required DataTemplate GenericDataTemplate { get; init; }

    public required DataTemplate DefaultDataTemplate { get; init; }

    public override DataTemplate SelectTemplate(object item, DependencyObject container)
    {
        // Null data and items that are not tree nodes get DefaultDataTemplate; unknown graph data
        // types get it too.
        return item is ObservableTreeNode { Data: { } data } ? data switch
            {
                ModuleGraphDataViewModel => this.ModuleDataTemplate,
                ObjectGraphDataViewModel => this.ObjectDataTemplate,
                GenericGraphDataViewModel => this.GenericDataTemplate,
                _ => this.DefaultDataTemplate,
            }
            : this.DefaultDataTemplate;
    }
}
