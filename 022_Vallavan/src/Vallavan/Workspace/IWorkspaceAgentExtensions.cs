/*
 * Extension helpers over the workspace agent and its module agents that find AL objects and turn
 * them into source text or parsed syntax. A scope's files are filtered to compilation units, and
 * each unit that parsed without error yields its objects tagged with the owning module's guid. The
 * lookup methods filter those items by an object reference within one module. Source is read
 * through the provider of the module that holds the file, when one is found, either whole or cut
 * down to the object's character range. LookupObjectStream can parse that text on demand when an
 * object is not held in memory. Results use F# options, where null means None, and F# async values
 * or async sequences, so work is deferred until the caller runs or enumerates them.
 */
using System;
using System.Collections.Generic;
using System.Collections.Immutable;
using System.Linq;
using System.Runtime.ExceptionServices;
using Microsoft.FSharp.Collections;
using Microsoft.FSharp.Control;
using Microsoft.FSharp.Core;
using Serilog;
using Serilog.Events;
using Vallavan.Basis;
using Vallavan.FileSystem;
using Vallavan.Syntax;
using static Microsoft.FSharp.Core.ExtraTopLevelOperators;
using AsyncSeqModule = FSharp.Control.AsyncSeq;
using AsyncSeqExtensions = FSharp.Control.AsyncSeqExtensions;

namespace Vallavan.Workspace {

[AutoOpen]
public static partial class IWorkspaceAgentExtensions
{
    /// <summary>
    /// Returns ValueSome with the wrapped compilation unit for the CompilationUnitFile case and
    /// ValueNone for every other kind of workspace file, so callers can filter a mixed file list.
    /// </summary>
    internal static FSharpValueOption<CompilationUnitFile> TryGetCompilationUnitFile(WorkspaceFile f)
    {
        if (f is WorkspaceFile.CompilationUnitFile) {
            WorkspaceFile.CompilationUnitFile unitFileCase = (WorkspaceFile.CompilationUnitFile)f;
            return FSharpValueOption<CompilationUnitFile>.NewValueSome(unitFileCase.item); }
    else {
            return FSharpValueOption<CompilationUnitFile>.ValueNone; } }

    /// <summary>
    /// Lazily walks the scope's Files list in order and yields only compilation unit files; module
    /// files and other kinds are skipped. Nothing runs until the caller enumerates, and the list is
    /// read again on each enumeration.
    /// </summary>
    public static IEnumerable<CompilationUnitFile> EnumerateCompilationUnitFiles(IWorkspaceFileScope @this) {
        FSharpList<WorkspaceFile> items = @this.Files;
        foreach (var file in items) {
            FSharpValueOption<CompilationUnitFile> unitFile = IWorkspaceAgentExtensions.TryGetCompilationUnitFile(file);
            // Tag 1 is the ValueSome case of the value option.
            if (unitFile is { Tag: 1 } someUnitFile) {
                yield return someUnitFile.Item; } }
        yield break; }

    /// <summary>
    /// Flattens every compilation unit in the scope into its objects, each paired with the unit's
    /// moduleGuid, lazily and in file order.
    /// </summary>
    public static IEnumerable<ModuleItem<AlObjectInfo>> EnumerateModuleItems(IWorkspaceFileScope @this) {
        foreach (var cuf in IWorkspaceAgentExtensions.EnumerateCompilationUnitFiles(@this)) {
            var unitResult = cuf.unitResult;
            // A unit whose parse result is an error contributes no items and raises nothing here,
            // so an object in a file that failed to parse is simply absent from every lookup built
            // on this sequence.
            if (!unitResult.IsError) {
                var cui = unitResult.ResultValue;
                foreach (var alObject in cui.objects) {
                    yield return new ModuleItem<AlObjectInfo>(cuf.moduleGuid, alObject); } } }
        yield break; }

    /// <summary>
    /// Writes the workspace layout at Verbose level as nested sections: a "Workspace files"
    /// heading, then indented "Modules" and "Compilation units" headings, each followed by content
    /// from LogModules or LogCompilationUnits indented one level further. The callbacks return
    /// null, which is F#'s unit value.
    /// </summary>
    public static void LogWorkspace(IWorkspaceAgent @this, Serilog.ILogger logger) {
        SerilogExtensions.log(logger, LogEventLevel.Verbose, FSharpFunc<ILogCommitter, Unit>.FromConverter(writer => {
            ILogWriterExtensions.pageHeading((ILogWriter)writer, "Workspace files");
            ILogWriterExtensions.indent((ILogWriter)writer, FSharpFunc<Unit, Unit>.FromConverter(unit0 => {
                ILogWriterExtensions.pageHeading((ILogWriter)writer, "Modules");
                ILogWriterExtensions.indent((ILogWriter)writer, FSharpFunc<Unit, Unit>.FromConverter(unit1 => {
                    LogModules(@this, writer);
                    return null; }));
                ILogWriterExtensions.pageHeading((ILogWriter)writer, "Compilation units");
                ILogWriterExtensions.indent((ILogWriter)writer, FSharpFunc<Unit, Unit>.FromConverter(unit1 => {
                    LogCompilationUnits(@this, writer);
                    return null; }));
                return null; }));
            return null; })); }

    /// <summary>
    /// Gathers the translation file metadata of every module agent into one immutable array,
    /// keeping module order and then each module's own order; an agent with no modules gives an
    /// empty array.
    /// </summary>
    public static ImmutableArray<TranslationFileMetadata> GetTranslationFileMetadata(IWorkspaceAgent @this) {
        return ImmutableArray.CreateRange(((IEnumerable<IWorkspaceModuleAgent>)@this.Modules).SelectMany(
            moduleAgent => (IEnumerable<TranslationFileMetadata>)(object)moduleAgent.TranslationFileMetadata)); }

    /// <summary>
    /// With ValueSome, lists only the items of that module's agent; with ValueNone, lists items
    /// across the whole agent scope. The ModuleMap indexer runs as soon as this method is called,
    /// not on enumeration, and an id with no agent throws KeyNotFoundException rather than giving
    /// an empty sequence.
    /// </summary>
    public static IEnumerable<ModuleItem<AlObjectInfo>> EnumerateModuleItemsById(IWorkspaceAgent @this, FSharpValueOption<Guid> moduleId) {
        if (moduleId is { Tag: 1 } someModuleId) {
            Guid moduleId_ = someModuleId.Item;
            return IWorkspaceAgentExtensions.EnumerateModuleItems(((IReadOnlyDictionary<Guid, IWorkspaceModuleAgent>)@this.ModuleMap)[moduleId_]); } else {
            return IWorkspaceAgentExtensions.EnumerateModuleItems(@this); } }

    /// <summary>
    /// Looks the path up in the indexed WorkspaceFileMap, so the match follows that dictionary's
    /// key comparison; returns null, F#'s None, when the path is unknown.
    /// </summary>
    public static FSharpOption<WorkspaceFile> TryGetWorkspaceFile(IWorkspaceAgent @this, FilePath path) {
        WorkspaceFile file;
        if (((IReadOnlyDictionary<FilePath, WorkspaceFile>)((IIndexedWorkspaceFileScope)@this).WorkspaceFileMap).TryGetValue(path, out file))
        {
            return FSharpOption<WorkspaceFile>.Some(file);
        }
        return null;
    }

    /// <summary>
    /// Gives Some only when the path is known and holds the ModuleFile case; a compilation unit or
    /// any other file at that path gives None, as does an unknown path.
    /// </summary>
    public static FSharpOption<ModuleDefinitionFile> TryGetModuleFile(IWorkspaceAgent @this, FilePath path) {
        var workspaceFile = IWorkspaceAgentExtensions.TryGetWorkspaceFile(@this, path);
        if (workspaceFile != null) {
            FSharpOption<WorkspaceFile> someWorkspaceFile = workspaceFile;
            if (someWorkspaceFile.Value is WorkspaceFile.ModuleFile) {
                WorkspaceFile.ModuleFile moduleFileCase = (WorkspaceFile.ModuleFile)someWorkspaceFile.Value;
                ModuleDefinitionFile md = moduleFileCase.item;
                return FSharpOption<ModuleDefinitionFile>.Some(md); } }
        return null; }

    /// <summary>
    /// Gives None when no agent is registered under the id, and also when the agent's module has a
    /// resolution other than the resolved case (tag 1); otherwise returns the resolved module
    /// definition.
    /// </summary>
    public static FSharpOption<ModuleDefinition> TryGetModuleDefinition(IWorkspaceAgent @this, Guid moduleId) {
        IWorkspaceModuleAgent moduleAgent;
        if (!((IReadOnlyDictionary<Guid, IWorkspaceModuleAgent>)@this.ModuleMap).TryGetValue(moduleId, out moduleAgent))
        {
            return null;
        }
        if (!(moduleAgent.Module.resolution is { Tag: 1 } resolvedOption))
        {
            return null;
        }
        ResolvedModule resolved = resolvedOption.Item;
        return FSharpOption<ModuleDefinition>.Some(resolved.module);
    }

    /// <summary>
    /// Builds the SourceFileInfo for one object as a deferred async computation. The compilation
    /// unit type comes from the file path, matched with the workspace provider's comparison, and
    /// picks the branch. Tag 2 gives the whole file text at offset 0, while no type or tag 0 gives
    /// only the object's own character range. Any other type throws when this method is called,
    /// before any async work starts.
    /// </summary>
    public static FSharpAsync<SourceFileInfo> GetSourceFileInfoAsync(IWorkspaceAgent @this, AlObjectInfo info)
    {
        FSharpValueOption<CompilationUnitType> unitType = WorkspaceFileExtensions.TryGetCompilationUnitType(info.stamp.path, ((IWorkspaceFileScope)@this).FileProvider.Comparison);
        // The text is read through the provider of the module that holds the file: a package's
        // files lie in the package cache, under paths the workspace's own provider does not show.
        var workspaceFile = IWorkspaceAgentExtensions.TryGetWorkspaceFile(@this, info.stamp.path);
        // Uses the module's provider only when the path names a compilation unit file and its
        // moduleGuid has an agent in ModuleMap; otherwise falls back to the workspace's provider.
        var fileProvider = workspaceFile is { Value: WorkspaceFile.CompilationUnitFile { item: var unit } }
            && ((IReadOnlyDictionary<Guid, IWorkspaceModuleAgent>)@this.ModuleMap).TryGetValue(unit.moduleGuid, out var module)
            ? ((IWorkspaceFileScope)module).FileProvider : ((IWorkspaceFileScope)@this).FileProvider;
        if (unitType.Tag == 1 && unitType.Item.Tag == 2) {
            // Delay keeps the file read from starting until the returned async is run, so a read
            // failure also surfaces only then.
            return ExtraTopLevelOperators.DefaultAsyncBuilder.Delay(FSharpFunc<Unit, FSharpAsync<SourceFileInfo>>.FromConverter(unitVar => {
                return ExtraTopLevelOperators.DefaultAsyncBuilder.Bind(Vallavan.FileSystem.IFileProviderExtensions.ReadTextAsync(fileProvider, info.stamp.path), FSharpFunc<string, FSharpAsync<SourceFileInfo>>.FromConverter(compilationUnitSource => {
                    var source = Source.NewText(compilationUnitSource);
                    // The module id stored in the result comes from the compilation unit file
                    // found for the path; if the file at that path is another case, this throws
                    // inside the async.
                    var unitFile = workspaceFile.Value is WorkspaceFile.CompilationUnitFile unitFileCase ? unitFileCase.item : throw new Exception("Expected compilation unit file");
                    var sourceFileInfo = new SourceFileInfo(info.stamp, source, 0, FSharpValueOption<SymbolRef>.NewValueSome(SymbolRef.NewObject(info.nameRef)), unitFile.moduleGuid);
                    return ExtraTopLevelOperators.DefaultAsyncBuilder.Return(sourceFileInfo);
                }));
            })); }
        else if (unitType.Tag == 0 || unitType.Item.Tag == 0) {
            return ExtraTopLevelOperators.DefaultAsyncBuilder.Delay(FSharpFunc<Unit, FSharpAsync<SourceFileInfo>>.FromConverter(unitVar => {
                return ExtraTopLevelOperators.DefaultAsyncBuilder.Bind(Vallavan.FileSystem.IFileProviderExtensions.ReadTextAsync(fileProvider, info.stamp.path), FSharpFunc<string, FSharpAsync<SourceFileInfo>>.FromConverter(compilationUnitSource => {
                    var start = info.startPos.StartIndex;
                    // The stop position is the object's last character (the parser's positions
                    // are inclusive). For example, with StartIndex 10 and StopIndex 25, characters
                    // 10 to 25 are kept, which is 16 characters.
                    var stop = info.stopPos.StopIndex;
                    var compilationUnitLength = compilationUnitSource.Length;
                    // Clamps the range to the text. For a 20-character file with StartIndex 10 and
                    // StopIndex 25, stop0 becomes 19 and count 10, so characters 10 to 19 are
                    // kept; a start past the end gives a count of zero or less and an empty
                    // snippet instead of a Substring exception.
                    var start0 = Math.Max(start, 0);
                    var stop0 = Math.Min(stop, 0 + compilationUnitLength - 1);
                    var count = (stop0 - start0) + 1;
                    var snippet = count <= 0 ? string.Empty : compilationUnitSource.Substring(start0, count);
                    var source = Source.NewText(snippet);
                    var unitFile = workspaceFile.Value is WorkspaceFile.CompilationUnitFile unitFileCase ? unitFileCase.item : throw new Exception("Expected compilation unit file");
                    // The offset recorded is StartIndex as given, not the clamped start0, while
                    // the whole-file branch records 0.
                    var sourceFileInfo = new SourceFileInfo(info.stamp, source, info.startPos.StartIndex, FSharpValueOption<SymbolRef>.NewValueSome(SymbolRef.NewObject(info.nameRef)), unitFile.moduleGuid);
                    return ExtraTopLevelOperators.DefaultAsyncBuilder.Return(sourceFileInfo);
                }));
            })); }
        else {
            throw new Exception("Not implemented.");
        }
    }

    /// <summary>
    /// Streams a SourceFileInfo for each object in the reference's module that matches the object
    /// reference, reading files one at a time as the stream is consumed. The module lookup happens
    /// at call time, so an unknown module guid throws here rather than during enumeration.
    /// </summary>
    public static FSharp.Control.IAsyncEnumerable<SourceFileInfo> GetSourceFilesStream(IWorkspaceAgent @this, QualifiedObjectReference objectRef) {
        return AsyncSeqModule.mapAsync(FSharpFunc<ModuleItem<AlObjectInfo>, FSharpAsync<SourceFileInfo>>.FromConverter(mi => IWorkspaceAgentExtensions.GetSourceFileInfoAsync(@this, mi.itemValue)), AsyncSeqModule.ofSeq(SeqModule.Filter(FSharpFunc<ModuleItem<AlObjectInfo>, bool>.FromConverter(mi => WorkspaceFileExtensions.MatchesObjectReference(
            mi.itemValue, objectRef.objectReference)), IWorkspaceAgentExtensions.EnumerateModuleItemsById(@this, FSharpValueOption<Guid>.NewValueSome(objectRef.moduleGuid))))); }

    /// <summary>
    /// Gives Some only when exactly one item in the reference's module matches; zero matches and
    /// more than one match both give None, and then no file is read. The module lookup runs inside
    /// Delay, so an unknown module guid fails when the async is run.
    /// </summary>
    public static FSharpAsync<FSharpOption<SourceFileInfo>> TryGetSourceFileInfoAsync(IWorkspaceAgent @this, QualifiedObjectReference objectRef) {
        return ExtraTopLevelOperators.DefaultAsyncBuilder.Delay(FSharpFunc<Unit, FSharpAsync<FSharpOption<SourceFileInfo>>>.FromConverter(unitVar => {
            var miSeq = SeqModule.Filter(FSharpFunc<ModuleItem<AlObjectInfo>, bool>.FromConverter(mi => WorkspaceFileExtensions.MatchesObjectReference(mi.itemValue, objectRef.objectReference)),
                IWorkspaceAgentExtensions.EnumerateModuleItemsById(@this, FSharpValueOption<Guid>.NewValueSome(objectRef.moduleGuid)));
            var singleItem = SeqModule.TryExactlyOne(miSeq);
            if (singleItem == null) {
                FSharpOption<SourceFileInfo> fsharpOption;
                fsharpOption = null;
                return ExtraTopLevelOperators.DefaultAsyncBuilder.Return(fsharpOption); }
            ModuleItem<AlObjectInfo> moduleItem = singleItem.Value;
            AlObjectInfo alObjectInfo = moduleItem.itemValue;
            return ExtraTopLevelOperators.DefaultAsyncBuilder.Bind(IWorkspaceAgentExtensions.GetSourceFileInfoAsync(@this, alObjectInfo),
                FSharpFunc<SourceFileInfo, FSharpAsync<FSharpOption<SourceFileInfo>>>.FromConverter(sourceItem =>
                    ExtraTopLevelOperators.DefaultAsyncBuilder.Return(FSharpOption<SourceFileInfo>.Some(sourceItem)))); })); }

    /// <summary>
    /// Returns the object's source text paired with its module id. The object's compilation unit
    /// comes from ObjectCompilationUnitMap, whose indexer throws for a reference it does not hold;
    /// this, like every step here, happens only when the async runs.
    /// </summary>
    public static FSharpAsync<ModuleItem<string>> GetModuleSourceTextAsync(IWorkspaceAgent @this, QualifiedObjectReference objectRef) {
        return ExtraTopLevelOperators.DefaultAsyncBuilder.Delay(FSharpFunc<Unit, FSharpAsync<ModuleItem<string>>>.FromConverter(unitVar => {
            var compilationUnitFile = ((IReadOnlyDictionary<QualifiedObjectReference, CompilationUnitFile>)((IIndexedWorkspaceFileScope)@this).ObjectCompilationUnitMap)[objectRef];
            if (compilationUnitFile.unitResult is { IsError: true } errorResult) {
                var err = errorResult.ErrorValue;
                // Rethrows the unit's stored parse error with its original stack trace; the throw
                // after it only satisfies the compiler, because Throw never returns.
                ExceptionDispatchInfo.Capture(err).Throw();
                throw new Exception("Unreachable code detected."); }
            var cui = compilationUnitFile.unitResult.ResultValue;
            // Finds the object in the unit by rebuilding a qualified reference from the requested
            // module guid and each object's name reference, then comparing with the scope's
            // ObjectReferenceEqualityComparer; SeqModule.Find throws KeyNotFoundException when
            // nothing matches.
            var alObjectInfo = SeqModule.Find(FSharpFunc<AlObjectInfo, bool>.FromConverter(x => ((IIndexedWorkspaceFileScope)@this).ObjectReferenceEqualityComparer.Equals(objectRef, new QualifiedObjectReference(objectRef.moduleGuid, x.nameRef))), cui.objects);
            return ExtraTopLevelOperators.DefaultAsyncBuilder.Bind(
                IWorkspaceAgentExtensions.GetSourceFileInfoAsync(@this, alObjectInfo),
                FSharpFunc<SourceFileInfo, FSharpAsync<ModuleItem<string>>>.FromConverter(srcmi => {
                    // The text comes from the SourceFileInfo's source, so for a unit type that
                    // GetSourceFileInfoAsync trims it holds only the object's range, not the whole
                    // file.
                    return ExtraTopLevelOperators.DefaultAsyncBuilder.Bind(
                        srcmi.sourceValue.ReadTextAsync(),
                        FSharpFunc<string, FSharpAsync<ModuleItem<string>>>.FromConverter(src => {
                            var mi = new ModuleItem<string>(srcmi.moduleIdValue, src);
                            return ExtraTopLevelOperators.DefaultAsyncBuilder.Return(mi);
                        }));
                }));
            })); }

    /// <summary>
    /// Projects LookupObjectStream results to module items carrying the syntax object. A result
    /// with no object throws ObjectNotFoundException when that element is reached. With a non-Load
    /// action this ends the stream at any match not already held in memory; with Load it happens
    /// when parsing failed or found no object.
    /// </summary>
    public static FSharp.Control.IAsyncEnumerable<ModuleItem<Vallavan.Syntax.AlObject>> GetObjectLookupStream(IWorkspaceAgent @this, QualifiedObjectReference objectRef, ObjectLookupAction lookupAction) {
        return AsyncSeqModule.map(FSharpFunc<ObjectLookupResult, ModuleItem<Vallavan.Syntax.AlObject>>.FromConverter(mi => {
            if (mi.objectDetails.objectOption is FSharpOption<Vallavan.Syntax.AlObject> alObject) {
                return new ModuleItem<Vallavan.Syntax.AlObject>(mi.moduleKey, alObject.Value); }
            throw new ObjectNotFoundException($"Object not found: {objectRef.FormatQuoted}", new QualifiableObjectReference(FSharpValueOption<Guid>.NewValueSome(objectRef.moduleGuid),
                objectRef.objectReference), null); }), IWorkspaceAgentExtensions.LookupObjectStream(@this, objectRef, lookupAction)); }

    /// <summary>
    /// Produces one ObjectLookupResult for each item in the reference's module that matches the
    /// object reference, in enumeration order. Everything, including the module lookup, is deferred
    /// until the stream is enumerated.
    /// </summary>
    public static FSharp.Control.IAsyncEnumerable<ObjectLookupResult> LookupObjectStream(IWorkspaceAgent @this, QualifiedObjectReference objectRef, ObjectLookupAction lookupAction) {
        return AsyncSeqExtensions.asyncSeq.Delay(FSharpFunc<Unit, FSharp.Control.IAsyncEnumerable<ObjectLookupResult>>.FromConverter(unitVar => {
            var moduleItems = SeqModule.Map(FSharpFunc<ModuleItem<AlObjectInfo>, ObjectLookupResult>.FromConverter(mi =>
                new ObjectLookupResult(mi.moduleIdentifier, mi.itemValue, FSharpValueOption<SourceFileInfo>.ValueNone)),
                SeqModule.Filter(FSharpFunc<ModuleItem<AlObjectInfo>, bool>.FromConverter(mi => WorkspaceFileExtensions.MatchesObjectReference(mi.itemValue,
                objectRef.objectReference)), IWorkspaceAgentExtensions.EnumerateModuleItemsById(@this, FSharpValueOption<Guid>.NewValueSome(objectRef.moduleGuid))));
            // Any action other than Load passes the matches through unchanged, with no source and
            // with whatever object the in-memory info already holds.
            if (!(lookupAction is ObjectLookupAction.Load)) {
                return AsyncSeqExtensions.asyncSeq.For(moduleItems, FSharpFunc<ObjectLookupResult, FSharp.Control.IAsyncEnumerable<ObjectLookupResult>>.FromConverter(result =>
                    AsyncSeqModule.singleton(result))); }
            // Load carries the compilation unit info, whose directives go to the parser, and the
            // preprocessor symbol set; both apply to every match in this stream.
            var loadAction = (ObjectLookupAction.Load)lookupAction;
            FSharpSet<Vallavan.Syntax.PreprocessorSymbol> preprocessorSymbols = loadAction.item2;
            CompilationUnitInfo cui = loadAction.item1;
            return AsyncSeqExtensions.asyncSeq.For(moduleItems, FSharpFunc<ObjectLookupResult, FSharp.Control.IAsyncEnumerable<ObjectLookupResult>>.FromConverter(result => {
                // An object already parsed is returned as it is and no file is read. The IsEnabled
                // checks keep the formatted names from being built when Verbose is off.
                if (result.objectDetails.objectOption != null) {
                    if (@this.Logger.IsEnabled(LogEventLevel.Verbose)) {
                        @this.Logger.Verbose("GetObjectInfoAsync retrieved AL object from memory: {ALObject}",
                            string.Concat(Vallavan.Syntax.ObjectReferenceExtensions.FormatQuotedIfIdentifier(result.objectDetails.nameRef), " ", ReferenceExtensions.FormatQuotedIfIdentifier(result.objectDetails.nameRef.Reference))); }
                    // Combine with an empty sequence yields just the single result.
                    return AsyncSeqExtensions.asyncSeq.Combine(AsyncSeqModule.empty<ObjectLookupResult>(),
                        AsyncSeqExtensions.asyncSeq.Delay(FSharpFunc<Unit, FSharp.Control.IAsyncEnumerable<ObjectLookupResult>>.FromConverter(unit0 =>
                            AsyncSeqModule.singleton(result)))); }
                if (@this.Logger.IsEnabled(LogEventLevel.Verbose)) {
                    @this.Logger.Verbose("GetObjectInfoAsync retrieving AL object from file system: {ALObject}",
                        string.Concat(Vallavan.Syntax.ObjectReferenceExtensions.FormatQuotedIfIdentifier(result.objectDetails.nameRef), " ", ReferenceExtensions.FormatQuotedIfIdentifier(result.objectDetails.nameRef.Reference))); }
                return AsyncSeqExtensions.asyncSeq.Combine(AsyncSeqModule.empty<ObjectLookupResult>(),
                    AsyncSeqExtensions.asyncSeq.Delay(FSharpFunc<Unit, FSharp.Control.IAsyncEnumerable<ObjectLookupResult>>.FromConverter(unit0 => {
                        // Reads the object's source, which may be only its character range, and
                        // parses it with the agent's parser, the Load action's symbols and the
                        // unit's directives.
                        return AsyncSeqExtensions.asyncSeq.Bind(IWorkspaceAgentExtensions.GetSourceFileInfoAsync(@this, result.objectDetails), FSharpFunc<SourceFileInfo,
                            FSharp.Control.IAsyncEnumerable<ObjectLookupResult>>.FromConverter(source => {
                                var parseOutput = @this.Parser.Parser.Invoke(new Tuple<SourceFileInfo, FSharpSet<Vallavan.Syntax.PreprocessorSymbol>,
                                        FSharpList<Vallavan.Syntax.CompilerDirective>>(source, preprocessorSymbols, cui.directives));
                                var parseResult = parseOutput.unitResult;
                                if (!parseResult.IsError) {
                                    var parsedInfo = parseResult.ResultValue;
                                    // Takes the first parsed object info that carries a syntax
                                    // object. The updated result keeps the original id, name,
                                    // stamp and positions, replaces only the object, and attaches
                                    // the source.
                                    var alObjectOption = ListModule.TryPick(FSharpFunc<AlObjectInfo, FSharpOption<Vallavan.Syntax.AlObject>>.FromConverter(x => x.objectOption), parsedInfo.objects);
                                    if (alObjectOption != null) {
                                        var no = alObjectOption.Value;
                                        var updatedResult =
                                            new ObjectLookupResult(result.moduleKey, new AlObjectInfo(result.objectDetails.idRef, result.objectDetails.nameRef, result.objectDetails.stamp,
                                                result.objectDetails.startPos, result.objectDetails.stopPos, FSharpOption<Vallavan.Syntax.AlObject>.Some(no)), FSharpValueOption<SourceFileInfo>.NewValueSome(source));
                                        return AsyncSeqModule.singleton(updatedResult); } else {
                                        // When parsing succeeds but yields no object, the error is
                                        // logged with the unit's path and physical path (null when
                                        // there is none). The original details are then yielded
                                        // with the source attached, so the object stays absent.
                                        @this.Logger.Error("Could not find object {ALObject} in compilation unit {CompilationUnitPath} at physical path {PhysicalCompilationUnitPath}", result.objectDetails.nameRef,
                                            parseOutput.stamp.path.Name, parseOutput.stamp.physicalPath is { } physicalPath ? physicalPath.Value.Name : null);
                                        if (@this.Logger.IsEnabled(LogEventLevel.Verbose)) {
                                            @this.Logger.Verbose("Compilation unit metadata\n\n{CompilerDirectives}\n\n{SkippedCode}", cui.directives, cui.skipped); }
                                        return AsyncSeqExtensions.asyncSeq.Combine(AsyncSeqModule.empty<ObjectLookupResult>(),
                                            AsyncSeqExtensions.asyncSeq.Delay(FSharpFunc<Unit, FSharp.Control.IAsyncEnumerable<ObjectLookupResult>>.FromConverter(unit1 => {
                                                var updatedResult = new ObjectLookupResult(result.moduleKey, result.objectDetails, FSharpValueOption<SourceFileInfo>.NewValueSome(source));
                                                return AsyncSeqModule.singleton(updatedResult); }))); } } else {
                                    // A parse error is logged with its exception and, like the
                                    // missing-object case, still yields one result with the source
                                    // but no object, so every match produces exactly one result in
                                    // each branch.
                                    @this.Logger.Error(parseResult.ErrorValue, "Parse error while attempting to parse object {ALObject} in compilation unit {CompilationUnitPath} at physical path {PhysicalCompilationUnitPath}",
                                        new object[] { result.objectDetails.nameRef, parseOutput.stamp.path.Name, parseOutput.stamp.physicalPath is { } physicalPath ? physicalPath.Value.Name : null });
                                    if (@this.Logger.IsEnabled(LogEventLevel.Verbose)) {
                                        @this.Logger.Verbose("Compilation unit metadata\n\n{CompilerDirectives}\n\n{SkippedCode}", cui.directives, cui.skipped); }
                                    return AsyncSeqExtensions.asyncSeq.Combine(AsyncSeqModule.empty<ObjectLookupResult>(),
                                        AsyncSeqExtensions.asyncSeq.Delay(FSharpFunc<Unit, FSharp.Control.IAsyncEnumerable<ObjectLookupResult>>.FromConverter(unit1 => {
                                            var updatedResult = new ObjectLookupResult(result.moduleKey, result.objectDetails, FSharpValueOption<SourceFileInfo>.NewValueSome(source));
                                            return AsyncSeqModule.singleton(updatedResult); }))); } })); }))); })); })); }

    /// <summary>
    /// Builds object info for a parsed syntax object, taking its first position as the start and
    /// the last as the stop. The file is stamped through the workspace's own provider rather than a
    /// module's.
    /// </summary>
    public static AlObjectInfo CreateAlObjectInfo(IWorkspaceAgent @this, Vallavan.Syntax.AlObject no, FilePath path) {
        var range = no.Positions();
        return new AlObjectInfo(no.IdReference, no.NameReference, IFileProviderExtensions.GetFileStamp(((IWorkspaceFileScope)@this).FileProvider, path),
            range[0], Block.last(range), FSharpOption<Vallavan.Syntax.AlObject>.Some(no)); }

    /// <summary>
    /// Scans the module agent's Files list and returns the path of the first file whose type is
    /// _Module, or None when the module has none.
    /// </summary>
    public static FSharpOption<FilePath> TryGetModuleFilePath(IWorkspaceModuleAgent @this) {
        var moduleFileObj = ListModule.TryFind(FSharpFunc<WorkspaceFile, bool>.FromConverter(x => {
            if (WorkspaceFileExtensions.GetWorkspaceFileType(x) is WorkspaceFileType._Module) {
                return true; } else {
                return false; } }), ((IWorkspaceFileScope)@this).Files);
        if (moduleFileObj == null) {
            return null; }
        WorkspaceFile moduleFile = moduleFileObj.Value;
        return FSharpOption<FilePath>.Some(WorkspaceFileExtensions.GetFileStamp(moduleFile).path); }

    /// <summary>
    /// Reads that module file's text through the module agent's own provider once the async is run;
    /// a module without such a file gives None without touching the file system.
    /// </summary>
    public static FSharpAsync<FSharpOption<string>> TryReadModuleFileTextAsync(IWorkspaceModuleAgent @this) {
        return ExtraTopLevelOperators.DefaultAsyncBuilder.Delay(FSharpFunc<Unit, FSharpAsync<FSharpOption<string>>>.FromConverter(unitVar => {
            var modulePath = IWorkspaceAgentExtensions.TryGetModuleFilePath(@this);
            if (modulePath == null) {
                FSharpOption<string> fsharpOption;
                fsharpOption = null;
                return ExtraTopLevelOperators.DefaultAsyncBuilder.Return(fsharpOption); }
            FilePath path = modulePath.Value;
            return ExtraTopLevelOperators.DefaultAsyncBuilder.Bind(Vallavan.FileSystem.IFileProviderExtensions.ReadTextAsync(((IWorkspaceFileScope)@this).FileProvider, path),
                FSharpFunc<string, FSharpAsync<FSharpOption<string>>>.FromConverter(result => {
                    var fsharpOption = FSharpOption<string>.Some(result);
                    return ExtraTopLevelOperators.DefaultAsyncBuilder.Return(fsharpOption); })); })); }
}
}
