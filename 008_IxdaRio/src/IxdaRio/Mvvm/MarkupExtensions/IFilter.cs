/*
 * Single-method predicate that decides whether an item passes a filter.
 */
namespace IxdaRio.Mvvm.MarkupExtensions;

public interface IFilter
{
    bool Filter(object item);
}
