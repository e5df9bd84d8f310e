using Microsoft.FSharp.Core;
using Vallavan.Syntax;

namespace Vallavan.Index
{
    public static partial class EventSubscriberSourceGenerator
    {
        /// <summary>Before each parameter: "; " after the first one, then one more in the count.</summary>
        internal static void AppendParameterSeparator(System.Text.StringBuilder sb, FSharpRef<int> paramCount, Unit unitVar)
        {
            if (paramCount.contents > 0)
                sb.Append("; ");
            paramCount.contents = paramCount.contents + 1;
        }

        /// <summary>The parameter's type as AL source text (e.g. Record Customer).</summary>
        internal static void AppendParameterType(System.Text.StringBuilder sb, TypeDefinition type) =>
            sb.Append(type.DebuggerDisplay);
    }
}
