/*
 * Supplies a FilterEventHandler from XAML that accepts an item only when every IFilter in Filters
 * accepts it, so an empty Filters accepts all items.
 */
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Windows.Data;
using System.Windows.Markup;
namespace Vallavan.Controls.MarkupExtensions;

[ContentProperty("Filters")]
public sealed class FilterExtension : MarkupExtension
{
    public override object ProvideValue(IServiceProvider serviceProvider)
    {
        return new FilterEventHandler(
            (_, e) =>
            {
                // Filters is read on each event, so entries added after ProvideValue still apply,
                // and the first rejection ends the loop.
                foreach (var filter in Filters)
                {
                    var matches = filter.Filter(e.Item);
                    if (!matches)
                    {
                        e.Accepted = false;
                        return;
                    }
                }
                e.Accepted = true;
            }
        );
    }

    public ICollection<IFilter> Filters { get; } =
        new Collection<IFilter>();
}
