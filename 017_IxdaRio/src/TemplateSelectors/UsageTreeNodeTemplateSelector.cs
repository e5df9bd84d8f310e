using System.Windows;
using System.Windows.Controls;
using IxdaRio.Mvvm.ViewModels.Tree;
using IxdaRio.ViewModel;

namespace IxdaRio.TemplateSelectors;

/// <summary>
/// Usage-tree node template selection: maps the data of each tree node, by its usage
/// view model type, to its own template; anything else gets the default template.
/// </summary>
public sealed class UsageTreeNodeTemplateSelector : DataTemplateSelector
{
    public required DataTemplate ModuleDataTemplate { get; init; }

    public required DataTemplate ObjectDataTemplate { get; init; }

    public required DataTemplate ObjectRelationDataTemplate { get; init; }

    public required DataTemplate DeclarationDataTemplate { get; init; }

    public required DataTemplate CodeLineDataTemplate { get; init; }

    public required DataTemplate DefaultDataTemplate { get; init; }

    public override DataTemplate SelectTemplate(object item, DependencyObject container)
    {
        // Null data and non-node items get DefaultDataTemplate; if these types ever derive from
        // one another, the first matching case wins.
        return item is ObservableTreeNode { Data: { } data } ? data switch
            {
                ModuleUsageDataViewModel => this.ModuleDataTemplate,
                ObjectUsageDataViewModel => this.ObjectDataTemplate,
                ObjectRelationUsageDataViewModel => this.ObjectRelationDataTemplate,
                DeclarationUsageDataViewModel => this.DeclarationDataTemplate,
                CodeLineUsageDataViewModel => this.CodeLineDataTemplate,
                _ => this.DefaultDataTemplate,
            }
            : this.DefaultDataTemplate;
    }
}
