/*
 * Bundles what one parse of a source file needs: a file provider, the file's path, a module id, a
 * set of preprocessor symbols and a callback that takes the resulting CompilationUnitFile. The
 * constructor stores each argument in an internal field, and the read-only properties hand those
 * same values back. No argument is checked for null. ToString prints the whole record with the F#
 * %+A format.
 */
namespace Vallavan.Workspace;

using System;
using System.Diagnostics.CodeAnalysis;

using Microsoft.FSharp.Collections;
using Microsoft.FSharp.Core;

using Vallavan.FileSystem;
using Vallavan.Syntax;

[Serializable]
[CompilationMapping(SourceConstructFlags.RecordType)]
public sealed class CompilationUnitParseRequest
{
    internal IFileProvider sourceProvider;
    internal FilePath sourcePath;
    internal Guid moduleGuid;
    internal FSharpSet<PreprocessorSymbol> symbolSet;
    /// <summary>
    /// The callback returns Unit, so anything the caller needs from the parsed file must come
    /// through what this function does with it.
    /// </summary>
    internal FSharpFunc<CompilationUnitFile, Unit> handlerFunc;

    [CompilationMapping(SourceConstructFlags.Field, 0)]
    public IFileProvider FileProvider
        => sourceProvider;

    [CompilationMapping(SourceConstructFlags.Field, 1)]
    public FilePath FilePath
        => sourcePath;

    [CompilationMapping(SourceConstructFlags.Field, 2)]
    public Guid ModuleId
        => moduleGuid;

    [CompilationMapping(SourceConstructFlags.Field, 3)]
    public FSharpSet<PreprocessorSymbol> PreprocessorSymbols
        => symbolSet;

    [CompilationMapping(SourceConstructFlags.Field, 4)]
    public FSharpFunc<CompilationUnitFile, Unit> Handler
        => handlerFunc;

    /// <summary>
    /// DynamicDependency keeps every public and non-public field and property of this type from
    /// being trimmed, so code that reads them by reflection still finds them.
    /// </summary>
    [DynamicDependency(DynamicallyAccessedMemberTypes.PublicFields | DynamicallyAccessedMemberTypes.NonPublicFields | DynamicallyAccessedMemberTypes.PublicProperties | DynamicallyAccessedMemberTypes.NonPublicProperties, typeof(CompilationUnitParseRequest))]
    public CompilationUnitParseRequest(IFileProvider fileProvider, FilePath filePath, Guid moduleId, FSharpSet<PreprocessorSymbol> preprocessorSymbols, FSharpFunc<CompilationUnitFile, Unit> handler)
    {
        sourceProvider = fileProvider;
        sourcePath = filePath;
        moduleGuid = moduleId;
        symbolSet = preprocessorSymbols;
        handlerFunc = handler;
    }

    public override string ToString()
        => ExtraTopLevelOperators.PrintFormatToString(new PrintfFormat<FSharpFunc<CompilationUnitParseRequest, string>, Unit, string, string, CompilationUnitParseRequest>("%+A")).Invoke(this);
}
