/*
 * Supplies the parser module's optional rich parse-error handler as an F# option.
 */
using Microsoft.FSharp.Core;
using System.Numerics;
using FSharp.Text.Lexing;
using FSharp.Text.Parsing;
namespace Vallavan.Syntax{
[CompilationMapping(SourceConstructFlags.Module)]
public static partial class Parser{

/// <summary>
/// Always returns Some wrapping the shared ParseErrorThrower Instance for the given token and
/// result types, never None.
/// </summary>
public static FSharpOption<FSharpFunc<ParseErrorContext<tok>, a>> parse_error_rich<tok, a>() {return FSharpOption<FSharpFunc<ParseErrorContext<tok>, a>>.Some(ParseErrorThrower<tok, a>.Instance);}

}
}
