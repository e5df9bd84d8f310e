/*
 * Holds two resolver functions, each mapping an Identifier to an optional context value, one
 * stored as ControlArea and the other as ActionArea, laid out as an F# record.
 */
using System.Diagnostics;
using Microsoft.FSharp.Core;
using Vallavan.Syntax;

namespace Vallavan.Index;

[CompilationMapping(SourceConstructFlags.RecordType)]
public sealed class VirtualAreaContextBuilder<c>
{
    /// <summary>
    /// A resolver returns None when it yields no context for the identifier, so every caller must
    /// handle the missing case.
    /// </summary>
    [DebuggerBrowsable(DebuggerBrowsableState.Never)]
    internal FSharpFunc<Identifier, FSharpOption<c>> controlAreaResolver;
    [DebuggerBrowsable(DebuggerBrowsableState.Never)]
    internal FSharpFunc<Identifier, FSharpOption<c>> actionAreaResolver;

    public VirtualAreaContextBuilder(FSharpFunc<Identifier, FSharpOption<c>> controlArea, FSharpFunc<Identifier, FSharpOption<c>> actionArea)
    {
        controlAreaResolver = controlArea;
        actionAreaResolver = actionArea;
    }

    [CompilationMapping(SourceConstructFlags.Field, 0)]
    public FSharpFunc<Identifier, FSharpOption<c>> ControlArea => controlAreaResolver;
    [CompilationMapping(SourceConstructFlags.Field, 1)]
    public FSharpFunc<Identifier, FSharpOption<c>> ActionArea => actionAreaResolver;

    /// <summary>
    /// Printing lists both fields, but F# functions print as opaque values rather than showing
    /// their logic.
    /// </summary>
    public override string ToString() =>
        ExtraTopLevelOperators.PrintFormatToString(
            new PrintfFormat<FSharpFunc<VirtualAreaContextBuilder<c>, string>, Unit, string, string, VirtualAreaContextBuilder<c>>("%+A"))
        .Invoke(this);
}
