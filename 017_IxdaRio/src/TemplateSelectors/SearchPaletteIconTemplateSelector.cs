using System.Windows;
using System.Windows.Controls;
using Vallavan.Syntax;

namespace IxdaRio.TemplateSelectors;

/// <summary>
/// Search palette icon selection: an <see cref="ObjectType"/> gets
/// <see cref="ObjectTypeTemplate"/>, anything else gets <see cref="MemberTemplate"/>.
/// </summary>
public sealed class SearchPaletteIconTemplateSelector : DataTemplateSelector
{
    public required DataTemplate ObjectTypeTemplate { get; init; }

    public required DataTemplate MemberTemplate { get; init; }

    public override DataTemplate SelectTemplate(object item, DependencyObject container)
    {
        // A null item is not an ObjectType, so it gets MemberTemplate.
        return item is ObjectType ? this.ObjectTypeTemplate : this.MemberTemplate;
    }
}
