/*
 * Lists the four arithmetic operations: multiply, add, subtract and divide.
 */
namespace IxdaRio.Mvvm;

public enum NumericOperator
{
    Multiplication,
    Addition,
    Subtraction,
    Division
}
