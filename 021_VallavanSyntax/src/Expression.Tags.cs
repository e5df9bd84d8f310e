/*
 * Names the case indices 0 to 18 of the Expression union, so code can compare Tag with a name
 * rather than a bare number.
 */
namespace Vallavan.Syntax;

public partial class Expression
{
  public static class Tags
  {
    /// <summary>
    /// Index 0 is the empty expression, which text output writes as nothing and uses to end a
    /// sequence.
    /// </summary>
    public const int ExpressionEmpty = 0;
    public const int ExpressionSequence = 1;
    public const int Identifier = 2;
    public const int False = 3;
    public const int True = 4;
    public const int Integer = 5;
    public const int BigInt = 6;
    public const int Real = 7;
    public const int Date = 8;
    public const int DateTime = 9;
    public const int Time = 10;
    public const int String = 11;
    public const int BracketedExpression = 12;
    public const int Call = 13;
    public const int UnaryOp = 14;
    public const int BinaryOp = 15;
    public const int Conditional = 16;
    public const int ArrayRef = 17;
    public const int In = 18;
  }
}
