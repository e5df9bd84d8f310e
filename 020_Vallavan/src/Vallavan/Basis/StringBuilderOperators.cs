using System.Text;

namespace Vallavan.Basis;

/// <summary>
/// The StringBuilder operators: <c>sb += x</c> appends x, <c>sb +/= x</c> appends x and a newline.
/// </summary>
[Microsoft.FSharp.Core.CompilationMapping(Microsoft.FSharp.Core.SourceConstructFlags.Module)]
public static class StringBuilderOperators
{
    public static void op_AdditionAssignment<T>(StringBuilder sb, T value) => sb.Append(value);

    public static void op_PlusDivideEquals<T>(StringBuilder sb, T value) => sb.Append(value).AppendLine();
}
