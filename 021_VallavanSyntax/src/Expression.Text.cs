/*
 * Turns an Expression tree back into text. EvaluatesToString starts a recursive Write with top
 * set; Write appends each case and passes top as false into every child, except into the items of
 * a sequence. So a text literal is written bare only at the top or directly inside a top-level
 * sequence, and is quoted elsewhere. OperatorText spells each binary operator, with spaces around
 * all of them except scope, dot and range.
 */
using System.Globalization;
using System.Text;

namespace Vallavan.Syntax;

public partial class Expression
{
    /// <summary>
    /// The expression as text: a literal gives its value (a text literal without its quotes), any
    /// other expression is written back as code, operators spaced, sequences joined by ", ".
    /// </summary>
    public string EvaluatesToString()
    {
        var sb = new StringBuilder();
        // top is true only here; every bracket, call, operator and index below resets it to false.
        Write(sb, this, true);
        return sb.ToString();
    }

    static void Write(StringBuilder sb, Syntax.Expression e, bool top)
    {
        switch (e)
        {
            case String s:
                // Inner quotes are doubled when quoted: the text It's is written It's at the top
                // but 'It''s' inside a call or operator.
                if (top) sb.Append(s.Item.Item1);
                else sb.Append('\'').Append(s.Item.Item1.Replace("'", "''")).Append('\'');
                break;
            case Identifier i: sb.Append(i.Item.Name); break;
            // Invariant culture keeps integer output free of the current culture's formatting; the
            // other literals are appended as they are stored.
            case Integer n: sb.Append(n.Item.Item1.ToString(CultureInfo.InvariantCulture)); break;
            case BigInt b: sb.Append(b.Item.Item1); break;
            case Real r: sb.Append(r.Item.Item1); break;
            case Date d: sb.Append(d.Item.Item1); break;
            case Time t: sb.Append(t.Item.Item1); break;
            case DateTime dt: sb.Append(dt.Item.Item1); break;
            // A sequence keeps the caller's top flag for both halves, so the list a, b at the top
            // is written with bare text literals.
            case ExpressionSequence seq:
                Write(sb, seq.Item.Item1, top);
                // An empty tail ends the list without a trailing separator: Sequence(1,
                // Sequence(2, Empty)) gives "1, 2".
                if (!seq.Item.Item2.IsExpressionEmpty)
                {
                    sb.Append(", ");
                    Write(sb, seq.Item.Item2, top);
                }
                break;
            case BracketedExpression br:
                sb.Append('(');
                Write(sb, br.Item.Item1, false);
                sb.Append(')');
                break;
            case Call call:
                sb.Append(call.Item.Item1.Name).Append('(');
                // A call without arguments is written Name().
                if (!call.Item.Item2.IsExpressionEmpty) Write(sb, call.Item.Item2, false);
                sb.Append(')');
                break;
            case UnaryOp u:
                // Not is followed by a space, Neg is "-", and any other unary operator is written
                // "+".
                sb.Append(u.Item.Item1 switch { UnaryOperator.Not => "not ", UnaryOperator.Neg => "-", _ => "+" });
                Write(sb, u.Item.Item2, false);
                break;
            // No brackets are added here; grouping in the output comes only from
            // BracketedExpression nodes, so a tree built without them can read with another
            // precedence.
            case BinaryOp op:
                Write(sb, op.Item.Item1, false);
                sb.Append(OperatorText(op.Item.Item2));
                Write(sb, op.Item.Item3, false);
                break;
            case Conditional c:
                Write(sb, c.Item.Item1, false);
                sb.Append(" ? ");
                Write(sb, c.Item.Item2, false);
                sb.Append(" : ");
                Write(sb, c.Item.Item3, false);
                break;
            case ArrayRef a:
                Write(sb, a.Item.Item1, false);
                sb.Append('[');
                Write(sb, a.Item.Item2, false);
                sb.Append(']');
                break;
            // The right side of in is written inside square brackets, so a sequence there gives,
            // for example, x in [1, 2].
            case In inExpr:
                Write(sb, inExpr.Item.Item1, false);
                sb.Append(" in [");
                Write(sb, inExpr.Item.Item2, false);
                sb.Append(']');
                break;
            // True and False reach this branch, as does any other unmatched case; an empty
            // expression writes nothing, and anything else is appended through its own ToString.
            default:
                if (e.IsTrue) sb.Append("true");
                else if (e.IsFalse) sb.Append("false");
                else if (!e.IsExpressionEmpty) sb.Append(e);
                break;
        }
    }

    /// <summary>
    /// Every operator not listed above, the last case included, falls through to " as ".
    /// </summary>
    static string OperatorText(BinaryOperator op) => op switch
    {
        BinaryOperator.Plus => " + ",
        BinaryOperator.Minus => " - ",
        BinaryOperator.Mult => " * ",
        BinaryOperator.DDiv => " / ",
        BinaryOperator.Mod => " mod ",
        BinaryOperator.IDiv => " div ",
        BinaryOperator.And => " and ",
        BinaryOperator.Or => " or ",
        BinaryOperator.Xor => " xor ",
        BinaryOperator.Lt => " < ",
        BinaryOperator.Gt => " > ",
        BinaryOperator.Eq => " = ",
        BinaryOperator.Le => " <= ",
        BinaryOperator.Ge => " >= ",
        BinaryOperator.NotEq => " <> ",
        BinaryOperator.Scope => "::",
        BinaryOperator.Dot => ".",
        BinaryOperator.DotDot => "..",
        BinaryOperator.Is => " is ",
        _ => " as ",
    };
}
