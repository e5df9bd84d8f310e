using FParsec;
using Microsoft.FSharp.Core;

public static partial class CalcFormulaParser
{
    internal sealed partial class ParserWrapper
    {
        /// <summary>Runs the wrapped filter-value parser.</summary>
        public override Reply<Vallavan.Syntax.CalcFilterValue> Invoke(CharStream<Unit> stream) => inner.Invoke(stream);
    }
}
