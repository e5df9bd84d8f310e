/*
 * Wraps a Vallavan.Syntax.ObjectReference as the single Object case of a union; NewObject creates
 * it and Item reads the reference back.
 */
using System;
using System.Diagnostics;
using Microsoft.FSharp.Core;

namespace Vallavan.Workspace;

/// Object reference
[Serializable]
[DebuggerDisplay("{__DebugDisplay(),nq}")]
[CompilationMapping(SourceConstructFlags.SumType)]
public sealed class SymbolRef {
    [CompilationMapping(SourceConstructFlags.UnionCase, 0)]
    public static SymbolRef NewObject(Vallavan.Syntax.ObjectReference item) => new SymbolRef(item);

    internal SymbolRef(Vallavan.Syntax.ObjectReference item) {
        this.Item = item;
    }

    [CompilationMapping(SourceConstructFlags.Field, 0, 0)]
    public Vallavan.Syntax.ObjectReference Item { get; }

    /// <summary>
    /// With only one case, the tag is always 0.
    /// </summary>
    public int Tag => 0;

    /// <summary>
    /// The debugger shows the value printed with F#'s %+0.8A format, while ToString uses %+A.
    /// </summary>
    internal object __DebugDisplay() =>
        ExtraTopLevelOperators.PrintFormatToString<FSharpFunc<SymbolRef, string>>(new PrintfFormat<FSharpFunc<SymbolRef, string>, Unit, string, string, string>("%+0.8A")).Invoke(this);

    public override string ToString() =>
        ExtraTopLevelOperators.PrintFormatToString<FSharpFunc<SymbolRef, string>>(new PrintfFormat<FSharpFunc<SymbolRef, string>, Unit, string, string, SymbolRef>("%+A")).Invoke(this);
}
