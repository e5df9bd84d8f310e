using Microsoft.FSharp.Core;
using FParsec;
using Microsoft.FSharp.Collections;

namespace IxdaRio;

using static PrimitiveParsers;

[RequireQualifiedAccess]
public static partial class OutlineSearchExpressionParser
{
    /// <summary>
    /// Exposes the parser as an F# function, so FParsec callers can run it directly.
    /// </summary>
    public static FSharpFunc<CharStream<Unit>, Reply<OutlineSearchExpression>> Parser => parser;
}
