/*
 * Lists the comparisons equal, less, less-or-equal, greater and greater-or-equal.
 */
namespace IxdaRio.Mvvm;

public enum NumericComparisonOperator
{
    EqualTo,
    LessThan,
    LessThanOrEqualTo,
    GreaterThan,
    GreaterThanOrEqualTo
}
