/*
 * Turns a workspace source file into a CompilationUnitFile that carries the file's stamp, module
 * id, unit type and either a CompilationUnitInfo or an exception. Default is the main entry point.
 * It reads the unit type from the file path and throws for an unknown path or a symbol reference
 * file. Non-parsed text files go to SymbolObjects, which reads their JSON symbols, and every other
 * file is parsed as AL under a conditional state built from the module's symbols and directives.
 * Null and NonParsedText never read the text and always return an error result, while parse and
 * read failures become error results instead of exceptions.
 */
using System;
using System.Linq;
using System.Text.Json;
using Microsoft.FSharp.Collections;
using Microsoft.FSharp.Core;
using Serilog;
using Vallavan.ALParser;
using Vallavan.ALParser.Common;
using Vallavan.FileSystem;
using Vallavan.SymbolReference.Parser;
using Vallavan.Syntax;

namespace Vallavan.Workspace;

public static partial class CompilationUnitParsers
{
    /// <summary>
    /// Never reads the text or uses the symbol set; it returns an error result under the type found
    /// for the path, and throws only when the path maps to no compilation unit type.
    /// </summary>
    public static CompilationUnitFile Null(
        PathComparison comparison,
        SourceFileInfo srcFileInfo,
        FSharpSet<string> _symbols)
    {
        var unitType =
            WorkspaceFileExtensions.TryGetCompilationUnitType(
                srcFileInfo.stampValue.filePath, comparison);
        if (!unitType.IsSome)
            throw new Exception("Expected a compilation unit file.");

        return new CompilationUnitFile(
            srcFileInfo.stampValue,
            srcFileInfo.moduleIdValue,
            unitType.Item,
            FSharpResult<CompilationUnitInfo, Exception>
               .NewError(
                    new Exception("NullCompilationUnitParser")));
    }

    /// <summary>
    /// A unit whose text the AL parser does not read: recorded with its stamp, module and type, and an
    /// error result that says so.
    /// </summary>
    internal static CompilationUnitFile NonParsedText(ILogger logger, SourceFileInfo srcFileInfo, Unit _)
    {
        var path = srcFileInfo.stampValue.filePath;
        // The logger may be null, in which case nothing is logged.
        logger?.Verbose("Compilation unit {CompilationUnitPath} is not parsed as AL", path.Name);
        // The type is fixed to SymbolReferenceObject whatever the path says, and the error names
        // only the file, not its full path.
        return new CompilationUnitFile(
            srcFileInfo.stampValue,
            srcFileInfo.moduleIdValue,
            CompilationUnitType.SymbolReferenceObject,
            FSharpResult<CompilationUnitInfo, Exception>.NewError(
                new NotSupportedException($"{path.Name} holds symbol text that is not parsed as AL")));
    }

    /// <summary>
    /// A symbol partition (see Packages.WriteSymbolReferenceObject): its objects are read by the symbol
    /// AST parser; a file that does not read gives an error result.
    /// </summary>
    internal static CompilationUnitFile SymbolObjects(SourceFileInfo srcFileInfo)
    {
        var fs = srcFileInfo.stampValue;
        FSharpResult<CompilationUnitInfo, Exception> result;
        try
        {
            // The whole text is read into memory. `using` frees the document's pooled buffers when
            // the try block ends, and malformed JSON throws here into the catch below.
            using var document = JsonDocument.Parse(srcFileInfo.sourceValue.ReadText());
            var options = new JsonSymbolStructureParserOptions(false);
            // Both namespace entries and top-level objects are parsed from the root with no
            // enclosing namespace. Only SymbolStructure.Object entries are kept, and they are
            // unwrapped to their payload.
            var symbols = JsonSymbolStructureParser.ParseNamespaces(options, document.RootElement, FSharpValueOption<NamespaceName>.ValueNone)
                .Concat(JsonSymbolStructureParser.ParseObjects(options, document.RootElement, FSharpValueOption<NamespaceName>.ValueNone))
                .OfType<SymbolStructure.Object>().Select(s => s.Item).ToArray();
            // Objects the AST parser cannot read come back as None and are dropped without error.
            // The query is lazy and only runs at ListModule.OfSeq inside the try, so conversion
            // failures are caught as well.
            var objects = symbols.Select(JsonSymbolObjectAstParser.ParseSymbolObject).Where(o => o.IsSome)
                .Select(o => WorkspaceFileExtensions.ToAlObjectInfo(o.Item, fs));
            // The unit's namespace comes from the first symbol only, and null here is F# None. For
            // example, if the first object is in A.B and a later one is in C, the unit records
            // A.B; an empty array gives None.
            var ns = symbols.Length > 0 && symbols[0].Namespace.IsSome ? FSharpOption<QualifiedName>.Some(symbols[0].Namespace.Item.QualifiedName) : null;
            // Usings, compiler directives and skipped code are always empty for a symbol
            // partition.
            result = FSharpResult<CompilationUnitInfo, Exception>.NewOk(new CompilationUnitInfo(fs, ListModule.OfSeq(objects), ns,
                FSharpList<QualifiedName>.Empty, srcFileInfo.moduleIdValue, FSharpList<CompilerDirective>.Empty, FSharpList<SkippedCode>.Empty));
        }
        catch (Exception exn)
        {
            // Any failure, including reading the source, becomes an error result, so this method
            // never throws.
            result = FSharpResult<CompilationUnitInfo, Exception>.NewError(exn);
        }
        return new CompilationUnitFile(fs, srcFileInfo.moduleIdValue, CompilationUnitType.SymbolReferenceObject, result);
    }

    public static CompilationUnitFile Default(
        PathComparison comparison,
        ILogger logger,
        SourceFileInfo srcFileInfo,
        FSharpSet<PreprocessorSymbol> moduleSymbols,
        FSharpList<CompilerDirective> compilerDirectives)
    {
        var fs = srcFileInfo.stampValue;
        var sourceId = srcFileInfo.moduleIdValue;
        var unitType =
            WorkspaceFileExtensions.TryGetCompilationUnitType(
                srcFileInfo.stampValue.filePath, comparison);
        if (!unitType.IsSome)
            throw new Exception(
                "Expected a compilation unit file.");

        // Symbol reference files are rejected outright and symbol partitions are read by the symbol
        // parser; every other type falls through to AL parsing.
        switch (unitType.Item.Tag)
        {
            // This throws instead of returning an error result, so callers must keep symbol
            // reference files out of this path.
            case CompilationUnitType.Tags.SymbolReferenceFile:
                throw new Exception(
                    "Symbol reference file is not supported as a compilation unit parse input.");

            case CompilationUnitType.Tags.NonParsedTextFile:
                return SymbolObjects(srcFileInfo);
        }

        var fileName = srcFileInfo.stampValue.filePath.Name;
        var offset = srcFileInfo.offsetValue;
        // The parse state is seeded with the file's offset, the module's preprocessor symbols and
        // the directives passed in.
        var state =
            ParserHelper.AlParseState
               .ObjectConditionalState(
                    srcFileInfo.offsetValue,
                    moduleSymbols,
                    compilerDirectives);
        var result =
            AlParser.Parse(
                srcFileInfo.sourceValue.ReadText(),
                FSharpOption<string>.Some(fileName),
                FSharpOption<int>.Some(offset),
                state);
        // Any result that is not Success is cast to Failure, and its single error is wrapped in a
        // one-element list for AlParseException.
        if (result is not ParseResult.Success success)
        {
            var error = ((ParseResult.Failure)result).Item;
            var exn =
                new AlParseException(
                    FSharpList<IParseError>
                       .Cons(
                            error,
                            FSharpList<IParseError>.Empty));
            // Every file that reaches AL parsing is recorded as CompilationUnitType.AL, on failure
            // as well as success, whatever type was detected from the path.
            return new CompilationUnitFile(
                fs, sourceId, CompilationUnitType.AL,
                FSharpResult<CompilationUnitInfo, Exception>.NewError(exn));
        }

        var parsed = success.Item;
        // Each parsed object is converted with the same file stamp, so the object infos point back
        // to this file.
        var objs =
            ListModule.Map(
                FSharpFunc<Vallavan.Syntax.AlObject, AlObjectInfo>
                   .FromConverter(no => WorkspaceFileExtensions.ToAlObjectInfo(no, fs)),
                parsed.Objects);
        // Namespace, usings, compiler directives and skipped code are taken from the parse result
        // as they stand.
        var cu =
            new CompilationUnitInfo(
                fs, objs,
                parsed.Namespace,
                parsed.Usings,
                sourceId,
                parsed.CompilerDirectives,
                parsed.SkippedCode);

        return new CompilationUnitFile(
            fs, sourceId, CompilationUnitType.AL,
            FSharpResult<CompilationUnitInfo, Exception>.NewOk(cu));
    }
}
