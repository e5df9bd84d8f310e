/*
 * Holds one located piece of source text: its line, column, start index and length, a CodeKind
 * classifying it, and an optional link to a declaration. The struct is read-only once built,
 * because the properties only return the fields. The constructor stores the six values as given,
 * with no range or consistency checks. The NoEquality and NoComparison attributes stop F# code
 * from using = or compare on spans, so spans must be examined field by field.
 */
using System;
using System.Diagnostics;
using System.Diagnostics.CodeAnalysis;
using Microsoft.FSharp.Core;
namespace Vallavan.Services.WorkspaceQuery;
[Serializable]
[Struct]
[NoEquality]
[NoComparison]
[CompilationMapping(SourceConstructFlags.RecordType)]
public struct CodeSpan
{
    [DebuggerBrowsable(DebuggerBrowsableState.Never)]
    internal int line;

    [DebuggerBrowsable(DebuggerBrowsableState.Never)]
    internal int column;

    /// <summary>
    /// StartIndex and Length are stored independently of Line and Column, and nothing here checks
    /// that they describe the same position.
    /// </summary>
    [DebuggerBrowsable(DebuggerBrowsableState.Never)]
    internal int startIndex;

    [DebuggerBrowsable(DebuggerBrowsableState.Never)]
    internal int length;

    [DebuggerBrowsable(DebuggerBrowsableState.Never)]
    internal CodeKind kind;

    /// <summary>
    /// ValueNone when the span carries no declaration link; being a value option, it needs no heap
    /// allocation in either case.
    /// </summary>
    [DebuggerBrowsable(DebuggerBrowsableState.Never)]
    internal FSharpValueOption<Vallavan.Semantics.SemanticAnalysis.DeclarationReference> reference;

    [CompilationMapping(SourceConstructFlags.Field, 0)]
    public readonly int Line
    {
        [DebuggerNonUserCode] get => line;
    }

    [CompilationMapping(SourceConstructFlags.Field, 1)]
    public readonly int Column
    {
        [DebuggerNonUserCode] get => column;
    }

    [CompilationMapping(SourceConstructFlags.Field, 2)]
    public readonly int StartIndex
    {
        [DebuggerNonUserCode] get => startIndex;
    }

    [CompilationMapping(SourceConstructFlags.Field, 3)]
    public readonly int Length
    {
        [DebuggerNonUserCode] get => length;
    }

    [CompilationMapping(SourceConstructFlags.Field, 4)]
    public readonly CodeKind Kind
    {
        [DebuggerNonUserCode] get => kind;
    }

    [CompilationMapping(SourceConstructFlags.Field, 5)]
    public readonly FSharpValueOption<Vallavan.Semantics.SemanticAnalysis.DeclarationReference> Reference
    {
        [DebuggerNonUserCode] get => reference;
    }

    [DynamicDependency(
        DynamicallyAccessedMemberTypes.PublicFields | DynamicallyAccessedMemberTypes.NonPublicFields |
        DynamicallyAccessedMemberTypes.PublicProperties |
        DynamicallyAccessedMemberTypes.NonPublicProperties, typeof(CodeSpan))]
    public CodeSpan(int line, int column, int startIndex, int length, CodeKind kind,
        FSharpValueOption<Vallavan.Semantics.SemanticAnalysis.DeclarationReference> reference)
    {
        this.line = line;
        this.column = column;
        this.startIndex = startIndex;
        this.length = length;
        this.kind = kind;
        this.reference = reference;
    }

    /// <summary>
    /// Renders through F# %+A structured formatting, which prints the record with its field names.
    /// </summary>
    public override string ToString()
    {
        return ExtraTopLevelOperators.PrintFormatToString(
                new PrintfFormat<FSharpFunc<CodeSpan, string>, Unit, string, string, CodeSpan>("%+A"))
            .Invoke(this);
    }
}
