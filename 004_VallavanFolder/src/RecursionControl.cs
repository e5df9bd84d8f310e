/*
 * Immutable record pairing two predicates on a value of type c, one read through recurseExpression
 * and one through recurseStatement, each returning bool and set once in the primary constructor.
 */
namespace Vallavan.Folder;

using System;
using System.Diagnostics;
using Microsoft.FSharp.Core;

[Serializable]
[CompilationMapping(SourceConstructFlags.RecordType)]
public sealed class RecursionControl<c>(FSharpFunc<c, bool> recurseExpression, FSharpFunc<c, bool> recurseStatement)
{
    /// <summary>
    /// Field index 0 fixes this member's position in the F# record layout.
    /// </summary>
    [CompilationMapping(SourceConstructFlags.Field, 0)]
    public FSharpFunc<c, bool> recurseExpression { [DebuggerNonUserCode] get; } = recurseExpression;
    [CompilationMapping(SourceConstructFlags.Field, 1)]
    public FSharpFunc<c, bool> recurseStatement { [DebuggerNonUserCode] get; } = recurseStatement;

    /// <summary>
    /// "%+A" prints the record through F# structured formatting, including both function fields.
    /// </summary>
    public override string ToString() => ExtraTopLevelOperators.PrintFormatToString(new PrintfFormat<FSharpFunc<RecursionControl<c>, string>, Unit, string, string, RecursionControl<c>>("%+A")).Invoke(this);
}
