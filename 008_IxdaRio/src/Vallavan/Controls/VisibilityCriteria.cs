/*
 * Enumerates visibility criteria, with None as the zero default.
 */
namespace Vallavan.Controls
{
    public enum VisibilityCriteria
    {
        None,
        All,
        Some
    }
}
