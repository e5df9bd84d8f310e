/*
 * Declares a predicate interface that decides whether a single item passes.
 */
namespace Vallavan.Controls.MarkupExtensions
{
    public interface IFilter
    {
        bool Filter(object item);
    }
}
