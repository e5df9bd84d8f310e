/*
 * Carries the three inputs for indexing one AL object: the object itself, a starting context of
 * type c, and the SyntaxFolder that derives context from syntax, with read-only public properties
 * over internal fields.
 */
using System.Diagnostics;
using Microsoft.FSharp.Core;
using static Vallavan.Folder.ContextBuilder;
using Vallavan.Syntax;

namespace Vallavan.Index;

/// <summary>
/// Marks the class as an F# record so F# code can treat it as one; the Field indices below fix the
/// field order.
/// </summary>
[CompilationMapping(SourceConstructFlags.RecordType)]
public sealed class ObjectSnapshotIndexOptions<c>
{
    [DebuggerBrowsable(DebuggerBrowsableState.Never)]
    internal AlObject sourceObject;
    [DebuggerBrowsable(DebuggerBrowsableState.Never)]
    internal c context;
    [DebuggerBrowsable(DebuggerBrowsableState.Never)]
    internal SyntaxFolder<c> contextBuilder;

    public ObjectSnapshotIndexOptions(AlObject sourceObject, c context, SyntaxFolder<c> contextBuilder)
    {
        this.sourceObject = sourceObject;
        this.context = context;
        this.contextBuilder = contextBuilder;
    }

    [CompilationMapping(SourceConstructFlags.Field, 0)]
    public AlObject SourceObject => sourceObject;
    [CompilationMapping(SourceConstructFlags.Field, 1)]
    public c Context => context;
    [CompilationMapping(SourceConstructFlags.Field, 2)]
    public SyntaxFolder<c> ContextBuilder => contextBuilder;

    /// <summary>
    /// Formats with the F# "%+A" specifier, which prints the value structurally and includes
    /// non-public members.
    /// </summary>
    public override string ToString() =>
        ExtraTopLevelOperators.PrintFormatToString(
            new PrintfFormat<FSharpFunc<ObjectSnapshotIndexOptions<c>, string>, Unit, string, string, ObjectSnapshotIndexOptions<c>>("%+A"))
        .Invoke(this);
}
