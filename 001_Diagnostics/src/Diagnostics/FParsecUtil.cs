using System;
using FParsec;
using Microsoft.FSharp.Core;

#nullable disable

/// <summary>Shared FParsec pieces of the C/AL parsers (CalcFormulaParser): labels, punctuation and identifiers.</summary>
[CompilationMapping(SourceConstructFlags.Module)]
public static class FParsecUtil
{
    /// <summary>p &lt;!&gt; label: the parser under a name (FParsec's &lt;?&gt; label, kept for error messages).</summary>
    public static FSharpFunc<CharStream<U>, Reply<T>> op_LessBangGreater<T, U>(FSharpFunc<CharStream<U>, Reply<T>> p, string label) =>
        Primitives.op_LessQmarkGreater(p, label);

    public static FSharpFunc<CharStream<Unit>, Reply<string>> calDot { get; } = CharParsers.pstring<Unit>(".");

    public static FSharpFunc<CharStream<Unit>, Reply<string>> calEq { get; } = CharParsers.pstring<Unit>("=");

    public static FSharpFunc<CharStream<Unit>, Reply<string>> calLeftBracket { get; } = CharParsers.pstring<Unit>("(");

    public static FSharpFunc<CharStream<Unit>, Reply<string>> calRightBracket { get; } = CharParsers.pstring<Unit>(")");

    public static FSharpFunc<CharStream<Unit>, Reply<string>> calSingleQuote { get; } = CharParsers.pstring<Unit>("'");

    private static readonly FSharpFunc<CharStream<Unit>, Reply<string>> doubleQuote = CharParsers.pstring<Unit>("\"");

    /// <summary>A name between double quotes, without them.</summary>
    public static FSharpFunc<CharStream<Unit>, Reply<string>> calQuotedIdentifier { get; } =
        op_LessBangGreater(Primitives.op_DotGreaterGreater(Primitives.op_GreaterGreaterDot(doubleQuote,
            CharParsers.many1Satisfy<Unit>(FuncConvert.FromFunc((char c) => c != '"'))), doubleQuote), "calQuotedIdentifier");

    /// <summary>A string read with its start and end offsets in the stream.</summary>
    [Serializable]
    [CompilationMapping(SourceConstructFlags.RecordType)]
    public sealed record PositionedString(string Text, int Start, int End);

    /// <summary>Runs the parser and records the offsets it read.</summary>
    public static Reply<PositionedString> psp(FSharpFunc<CharStream<Unit>, Reply<string>> p, CharStream<Unit> stream)
    {
        int start = (int)stream.Index;
        Reply<string> reply = p.Invoke(stream);
        return reply.Status == ReplyStatus.Ok
            ? new Reply<PositionedString>(new PositionedString(reply.Result, start, (int)stream.Index))
            : new Reply<PositionedString>(reply.Status, reply.Error);
    }
}
