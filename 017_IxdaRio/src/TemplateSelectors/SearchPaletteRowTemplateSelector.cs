using System.Windows;
using System.Windows.Controls;
using IxdaRio.Mvvm.ViewModels.Tree;
using IxdaRio.Mvvm.ViewModels.Windows;

namespace IxdaRio.TemplateSelectors;

/// <summary>
/// Search palette rows: <see cref="SearchPaletteGroup"/> header rows get
/// <see cref="GroupTemplate"/>, all other rows (hits) get <see cref="HitTemplate"/>.
/// </summary>
public sealed class SearchPaletteRowTemplateSelector : DataTemplateSelector
{
    public required DataTemplate GroupTemplate { get; init; }

    public required DataTemplate HitTemplate { get; init; }

    public override DataTemplate SelectTemplate(object item, DependencyObject container)
    {
        // Anything that is not a group node, including null or a non-node item, is treated as a
        // hit.
        return item is ObservableTreeNode { Data: SearchPaletteGroup } ? this.GroupTemplate : this.HitTemplate;
    }
}
