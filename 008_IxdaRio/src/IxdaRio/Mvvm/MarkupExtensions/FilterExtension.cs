/*
 * XAML markup extension returning a FilterEventHandler that accepts an item only when every
 * IFilter in Filters, filled from XAML content, accepts it.
 */
using System.Collections.ObjectModel;
using System.Windows.Data;
using System.Windows.Markup;

namespace IxdaRio.Mvvm.MarkupExtensions;

[ContentProperty(nameof(Filters))]
public sealed class FilterExtension
    : MarkupExtension
{
    public override object ProvideValue(IServiceProvider serviceProvider)
    {
        return
            new FilterEventHandler((s, e) =>
            {
                foreach (IFilter filter in Filters)
                {
                    // The first rejecting filter ends the check, so later filters don't run.
                    if (!filter.Filter(e.Item))
                    {
                        e.Accepted = false;
                        return;
                    }
                }
                // An empty Filters collection accepts every item.
                e.Accepted = true;
            });
    }

    public ICollection<IFilter> Filters { get; }
        = new Collection<IFilter>();
}
