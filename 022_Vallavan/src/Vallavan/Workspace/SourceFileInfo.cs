namespace Vallavan.Workspace;

using System;
using System.Diagnostics;
using Microsoft.FSharp.Core;

/// <summary>   
///     Information about the source file. 
/// </summary>
///
/// <param name="filestamp">   Filestamp. </param>
/// <param name="source">      Source. </param>
/// <param name="offset">      The offset. </param>
/// <param name="symbol">      The symbol. </param>
/// <param name="moduleId">    Identifier for the module. </param>
[DebuggerDisplay("{FileStamp}")]
[CompilationMapping(SourceConstructFlags.RecordType)]
public sealed class SourceFileInfo(
    FileStamp filestamp,
    Source source,
    int offset,
    FSharpValueOption<SymbolRef> symbol,
    Guid moduleId
)
{
    /// <summary>
    /// Fields are set once from the constructor and exposed read-only, so an instance never changes
    /// after creation.
    /// </summary>
    internal FileStamp stampValue = filestamp;
    internal Source sourceValue = source;
    /// <summary>
    /// The offset is stored as given, with no range check, so negative values are kept.
    /// </summary>
    internal int offsetValue = offset;
    /// <summary>
    /// A value option, so a missing symbol costs no allocation; ValueNone means no symbol is
    /// attached.
    /// </summary>
    internal FSharpValueOption<SymbolRef> symbolValue = symbol;
    /// <summary>
    /// Links the file to its owning module by identifier only; an empty Guid is stored as is.
    /// </summary>
    internal Guid moduleIdValue = moduleId;

    [CompilationMapping(SourceConstructFlags.Field, 0)]
    public FileStamp Filestamp => stampValue;

    [CompilationMapping(SourceConstructFlags.Field, 1)]
    public Source Source => sourceValue;

    [CompilationMapping(SourceConstructFlags.Field, 2)]
    public int Offset => offsetValue;

    [CompilationMapping(SourceConstructFlags.Field, 3)]
    public FSharpValueOption<SymbolRef> Symbol => symbolValue;

    [CompilationMapping(SourceConstructFlags.Field, 4)]
    public Guid ModuleId => moduleIdValue;

    /// <summary>
    ///     Prints this message for a 
    ///     <see cref="T:Vallavan.Workspace.SourceFileInfo"/>'.
    /// </summary>
    /// 
    /// <returns>   
    ///     The text representation of this 
    ///     <see cref="T:Vallavan.Workspace.SourceFileInfo"/>'.
    /// </returns>
    public override string ToString()
        => ExtraTopLevelOperators.PrintFormatToString(
            new PrintfFormat<
                FSharpFunc<SourceFileInfo, string>,
                Unit,
                string,
                string,
                SourceFileInfo
            >("%+A")
        ).Invoke(this);
}
