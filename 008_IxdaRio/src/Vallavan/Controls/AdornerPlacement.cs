/*
 * Declares enums for adorner placement and for arithmetic and comparison operators on numbers,
 * plus the delegate type that adorner events are raised with.
 */
namespace Vallavan.Controls
{
    public enum AdornerPlacement
    {
        Inside,
        Outside,
        Mouse
    }

    public enum NumericOperator
    {
        Multiplication,
        Addition,
        Subtraction,
        Division
    }

    public enum NumericComparisonOperator
    {
        EqualTo,
        LessThan,
        LessThanOrEqualTo,
        GreaterThan,
        GreaterThanOrEqualTo
    }

    public delegate void AdornerEventHandler(object sender, AdornerEventArgs e);
}
