using System.Windows;
using System.Windows.Controls;
using IxdaRio.Mvvm.ViewModels.Tree;
using IxdaRio.ViewModel.FreeTextSearch;

namespace IxdaRio.TemplateSelectors;

/// <summary>
/// FTS-tree node template selection: maps the data of each tree node, by its FTS
/// view model type, to its own template; anything else gets the default template.
/// </summary>
public sealed class FtsTreeNodeTemplateSelector : DataTemplateSelector
{
    public required DataTemplate ModuleDataTemplate { get; init; }

    public required DataTemplate ObjectDataTemplate { get; init; }

    public required DataTemplate DeclarationDataTemplate { get; init; }

    public required DataTemplate LineDataTemplate { get; init; }

    public required DataTemplate DefaultDataTemplate { get; init; }

    public override DataTemplate SelectTemplate(object item, DependencyObject container)
    {
        // Nodes with null data, and non-node items, fall back to DefaultDataTemplate. Case order
        // matters only if these view model types derive from one another, because the first
        // matching case wins.
        return item is ObservableTreeNode { Data: { } data } ? data switch
            {
                ModuleFtsDataViewModel => this.ModuleDataTemplate,
                ObjectFtsDataViewModel => this.ObjectDataTemplate,
                DeclarationFtsDataViewModel => this.DeclarationDataTemplate,
                LineFtsDataViewModel => this.LineDataTemplate,
                _ => this.DefaultDataTemplate,
            }
            : this.DefaultDataTemplate;
    }
}
