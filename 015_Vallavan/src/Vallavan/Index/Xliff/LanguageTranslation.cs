/*
 * Matches the workspace's XLIFF translation files against a module, object and language pair,
 * loads the matching files' translation units asynchronously, and orders and flags those units for
 * display. MatchTranslationFiles wraps each file entry of every successfully parsed translation
 * document with its module and grades it through MatchTranslationFile. Callers keep the Matched
 * entries and hand them to LoadObjectTranslationsFromFilesAsync, which loads up to four files at a
 * time and concatenates their units. ResolveTranslation returns the first unit still marked Match.
 * PrintTranslations builds a text report, sorting a copy of the units and marking duplicates
 * before listing them.
 */
using Vallavan.Basis;
using Vallavan.FileSystem;
using Vallavan.Syntax;
using Vallavan.Syntax.Xliff;
using Vallavan.Workspace;
using System;
using System.Collections.Immutable;
using System.Linq;
using Serilog;
using System.Collections.Generic;
using Microsoft.FSharp.Core;
using Microsoft.FSharp.Collections;
using Microsoft.FSharp.Control;
using FSharp.Control;

namespace Vallavan.Index.Xliff;

public static class LanguageTranslation
{
    /// <summary>
    /// True only when the file has a target language and both its source and target equal the
    /// mapping's; a file without a target language never matches, even if the source languages
    /// agree.
    /// </summary>
    public static bool HasLanguageToLanguage(XliffFile xfile, LanguageToLanguage mapping)
    {
        var targetLanguage = xfile.TargetLanguage;
        if (!targetLanguage.IsValueSome)
            return false;

        return mapping.Source.Equals(xfile.SourceLanguage) && mapping.Target.Equals(targetLanguage.Item);
    }

    /// <summary>
    /// Collects the distinct source-to-target pairs over every file entry in the workspace.
    /// Documents whose metadata is not Ok and entries without a target language are skipped without
    /// a log.
    /// </summary>
    public static ImmutableHashSet<LanguageToLanguage> GetLanguageMappings(
        WorkspaceSymbolIndex symbols)
    {
        var mappings = ImmutableHashSet.CreateBuilder<LanguageToLanguage>();

        var allTransFiles = IWorkspaceAgentExtensions.GetTranslationFileMetadata(symbols.options.Workspace);

        foreach (var transFile in allTransFiles)
        {
            var documentMetadata = transFile.DocumentMetadata;
            if (!documentMetadata.IsOk)
                continue;

            var document = documentMetadata.ResultValue;
            foreach (var xfile in document.Files)
            {
                var targetLanguage = xfile.TargetLanguage;
                if (!targetLanguage.IsValueSome)
                    continue;

                // The hash set drops repeated pairs, so the bool returned by Add is not needed.
                var result = mappings.Add(new LanguageToLanguage(xfile.SourceLanguage, targetLanguage.Item));
            }
        }

        return mappings.ToImmutable();
    }

    /// <summary>
    /// Returns null when the hash does not map back to a name. Otherwise it always returns Some:
    /// with a module when exactly one qualified object matches the name, and without a module when
    /// none or several do.
    /// </summary>
    internal static FSharpOption<QualifiableObjectReference>? TryResolveObjectReferenceByTranslationNodeId(
        TranslationNodeId translationNodeId,
        WorkspaceSymbolIndex symbols)
    {
        var name = symbols.TryUnhashTranslationName(translationNodeId.Hash);
        if (!name.IsValueSome)
            return null;

        var objType = TranslationNodeKindTypeExtensions.GetObjectType(translationNodeId.Kind);
        // Trim('"') strips quote characters from both ends, so a stored "My Page" in quotes
        // becomes My Page before lookup; the identifier gets a zero position.
        var objRef = new ObjectReference(objType, Reference.NewNameReference(new QualifiedName(ImmutableArray.Create(
            new Identifier(name.Item.Trim('"'), new Position(0, 0, 0, 0))
        ))));

        // TryExactlyOne yields null in C# for both an empty sequence and one with more than one
        // element, so ambiguous names take the module-less branch below.
        var qualifiableObjectRef = SeqModule.TryExactlyOne(symbols.FindQualified(objRef));

        if (qualifiableObjectRef == null)
            return FSharpOption<QualifiableObjectReference>.Some(new QualifiableObjectReference(FSharpValueOption<Guid>.ValueNone, objRef));

        var qor = qualifiableObjectRef.Value;
        return FSharpOption<QualifiableObjectReference>.Some(new QualifiableObjectReference(FSharpValueOption<Guid>.NewValueSome(qor.Module), qor.Object));
    }

    internal static FSharpOption<QualifiableObjectReference>? TryResolveObjectReferenceByTranslationId(
        TranslationId translationId,
        WorkspaceSymbolIndex symbols)
    {
        // Only the first node of the id is resolved, so the object named by the id's first node is
        // returned however many nodes follow.
        var translationNodeId = translationId.Nodes[0];
        return TryResolveObjectReferenceByTranslationNodeId(translationNodeId, symbols);
    }

    /// <summary>
    /// The translation to show for a label: the first unit that matched cleanly; Invalid when
    /// units were found but every one is a duplicate or a source text mismatch; NotFound when none.
    /// </summary>
    public static TranslationUnitResult ResolveTranslation(
        ReadOnlyMemory<Tuple<TranslationUnitMatch, ContextualizedXliffTranslationUnit>> translations)
    {
        if (translations.IsEmpty)
            return TranslationUnitResult.NotFound;
        // The first entry whose match is still Match wins, so the span's order decides the result;
        // entries rewritten by MarkDuplicateTranslations are other union cases and no longer
        // count.
        foreach (var (match, unit) in translations.Span)
        {
            if (match.IsMatch)
                return TranslationUnitResult.NewMatch(unit);
        }
        return TranslationUnitResult.Invalid;
    }

    /// <summary>
    /// Builds a text report with scopes for the id, the source text, the target text when present,
    /// the resolved target object and the list of candidate units with their match status.
    /// </summary>
    public static string PrintTranslations(
        WorkspaceSymbolIndex symbols,
        TranslationId translationId,
        string sourceText,
        FSharpOption<string> targetText,
        ReadOnlyMemory<Tuple<TranslationUnitMatch, ContextualizedXliffTranslationUnit>> translations,
        bool isEndUserFacing)
    {
        var sb = new PrettyTextBuilder(null);

        sb.Scope("TranslationId", FuncConvert.FromAction(() => sb.AppendLine(translationId.ToString())));
        sb.Scope("SourceText", FuncConvert.FromAction(() => sb.AppendLine(sourceText)));
        // An F# None option is null in C#, so the TargetText scope is emitted only when a target
        // text was given.
        if (targetText != null)
        {
            var text = targetText.Value;
            sb.Scope("TargetText", FuncConvert.FromAction(() => sb.AppendLine(text)));
        }

        // If the id cannot be resolved the scope is left empty; the module descriptor line appears
        // only when resolution found exactly one qualified object.
        sb.Scope("TargetObject", FuncConvert.FromAction(() =>
        {
            var objRef = TryResolveObjectReferenceByTranslationId(translationId, symbols);
            if (objRef == null)
                return;

            var module = objRef.Value.Module;
            if (module.IsValueSome)
            {
                sb.AppendLine(symbols.ModuleDescriptor(module.Item));
            }

            sb.AppendLine(symbols.Formattable(objRef.Value, null).ToString());
        }));

        sb.Scope("TranslationUnits", FuncConvert.FromAction(() =>
        {
            // Copies the memory so sorting and duplicate marking mutate a private array. The marked
            // results are appended to the report.
            var results = translations.ToArray();
            // Sorting needs the object's module, so it happens only when the object resolves to
            // exactly one qualified object; otherwise units keep their input order, but duplicates
            // are still marked.
            var objRef = TryResolveObjectReferenceByTranslationId(translationId, symbols);
            if (objRef != null)
            {
                var qualified = SeqModule.TryExactlyOne(symbols.FindQualified(objRef.Value.Object));
                if (qualified != null)
                    SortTranslationUnitsInPlace(qualified.Value, symbols, results);
            }
            // Marking runs after sorting because it treats the first Match in array order as the
            // kept unit and grades every later one against it.
            MarkDuplicateTranslations(symbols, results);
            foreach (var pair in results)
            {
                var (match, ctxtUnit) = pair.ToValueTuple();
                // Each line reads like "Match: <module descriptor> › file.xlf", with the match
                // case printed first.
                sb.AppendLine($"{match}: {symbols.ModuleDescriptor(ctxtUnit.containerModuleId)} › {ctxtUnit.filePath.Name}");
            }
        }));

        return sb.ToString();
    }

    /// <summary>
    /// Sorts ascending by the key (unit is in the target object's module, top-down topological
    /// order of the unit's module, unit is a plain Match). Tuples compare item by item with false
    /// before true, so units from other modules come first: a unit keyed (false, 5, true) sorts
    /// before one keyed (true, 2, true). Array.sortInPlaceBy is not stable, so entries with equal
    /// keys may swap.
    /// </summary>
    internal static void SortTranslationUnitsInPlace(
        QualifiedObjectReference targetObject,
        WorkspaceSymbolIndex symbols,
        Tuple<TranslationUnitMatch, ContextualizedXliffTranslationUnit>[] results)
    {
        ArrayModule.SortInPlaceBy(
            FuncConvert.FromFunc<Tuple<TranslationUnitMatch, ContextualizedXliffTranslationUnit>, Tuple<bool, int, bool>>(pair =>
            {
                var (match, ctxtUnit) = pair.ToValueTuple();
                var topologicalOrder = symbols.TopologicalSortOrder(ctxtUnit.containerModuleId, TopologicalDirection.TopDown);
                var isMatchApplied = match.Equals(TranslationUnitMatch.Match);
                return Tuple.Create(ctxtUnit.containerModuleId.Equals(targetObject.Module), topologicalOrder, isMatchApplied);
            }),
            results);
    }

    /// <summary>
    /// Keeps the first Match entry as it is and rewrites every later Match entry as a duplicate
    /// kind chosen by comparing it with that first one. Non-matching entries are left untouched.
    /// </summary>
    internal static void MarkDuplicateTranslations(
        WorkspaceSymbolIndex symbols,
        Tuple<TranslationUnitMatch, ContextualizedXliffTranslationUnit>[] results)
    {
        // -1 means no Match entry has been seen yet.
        var matchedTranslationUnitIndex = -1;
        var matchedCount = 0;
        for (var i = 0; i < results.Length; i++)
        {
            var pair = results[i];
            var (match, ctxtUnit) = pair.ToValueTuple();

            if (!match.IsMatch)
                continue;

            if (matchedTranslationUnitIndex == -1)
            {
                matchedTranslationUnitIndex = i;
            }

            matchedCount++;
            // Later matches are always compared with the first matched entry, not with the
            // previous one.
            if (matchedCount > 1)
            {
                var (_, otherCtxt) = results[matchedTranslationUnitIndex].ToValueTuple();
                // Same module: the kind depends only on whether the two units come from the same
                // file path.
                if (otherCtxt.containerModuleId.Equals(ctxtUnit.containerModuleId))
                {
                    if (otherCtxt.filePath.Equals(ctxtUnit.filePath))
                    {
                        results[i] = new(TranslationUnitMatch.DuplicateTranslationIdInSameFile, ctxtUnit);
                    }
                    else
                    {
                        results[i] = new(TranslationUnitMatch.DuplicateTranslationIdInDifferentFilesInSameModule, ctxtUnit);
                    }
                }
                else
                {
                    // Different modules: if the later unit's module has a higher top-down order
                    // than the first one's (for example 3 against 1), it gets the
                    // LowerTopologicalOrder kind; equal or lower orders get the plain other-module
                    // kind.
                    if (symbols.TopologicalSortOrder(ctxtUnit.containerModuleId, TopologicalDirection.TopDown) > symbols.TopologicalSortOrder(otherCtxt.containerModuleId, TopologicalDirection.TopDown))
                    {
                        results[i] = new(TranslationUnitMatch.DuplicateTranslationIdInOtherModuleWithLowerTopologicalOrder, ctxtUnit);
                    }
                    else
                    {
                        results[i] = new(TranslationUnitMatch.DuplicateTranslationIdInOtherModule, ctxtUnit);
                    }
                }
            }
        }
    }

    /// <summary>
    /// Applies the checks in a fixed order and returns the first failure: NotOriginal,
    /// ObjectNotFound, source language, missing target language, target language. Only a file
    /// passing all of them is Matched.
    /// </summary>
    public static TranslationFileMatch MatchTranslationFile(
        WorkspaceSymbolIndex symbols, ContextualizedXliffFile ctxFile, TranslationFileCriteria criteria)
    {
        var xfile = ctxFile.xliffFile;

        var isInTheSameModule = ctxFile.moduleId.Equals(criteria.targetModuleId);
        // A file whose Original names its own module (case-insensitively) is rejected for any
        // other target module.
        var isOriginal = string.Equals(ctxFile.xliffFile.Original, ctxFile.moduleName, StringComparison.OrdinalIgnoreCase);
        if (isOriginal && !isInTheSameModule)
            return TranslationFileMatch.NotOriginal;

        // Single requires the file to list that node id. ObjectsDefinedInModule requires at least
        // one object of that module, among those that have a node id, to be listed. Any other
        // criterion accepts the file.
        var matchModule = criteria.targetNodeId switch
        {
            AcceptedTranslationNodeIds.Single single => ctxFile.xliffFile.Objects.Contains(single.Item),
            AcceptedTranslationNodeIds.ObjectsDefinedInModule objectsDefinedInModule =>
                symbols.ObjectReferences.Any(qoref =>
                {
                    if (!qoref.Module.Equals(objectsDefinedInModule.Item))
                        return false;

                    var transId = qoref.Object.ToTranslationNodeId();
                    if (!transId.IsValueSome)
                        return false;

                    return ctxFile.xliffFile.Objects.Contains(transId.Item);
                }),
            _ => true,
        };

        if (!matchModule)
            return TranslationFileMatch.ObjectNotFound;

        if (!criteria.sourceLanguage.Accepts(xfile.SourceLanguage))
            return TranslationFileMatch.MismatchedSourceLanguage;

        var targetLanguage = xfile.TargetLanguage;
        if (!targetLanguage.IsValueSome)
            return TranslationFileMatch.EmptyTargetLanguage;

        if (!criteria.targetLanguage.Accepts(targetLanguage.Item))
            return TranslationFileMatch.MismatchedTargetLanguage;

        // The isOriginal flag carried here is what LoadTranslationUnitsFromFileAsync later reads
        // as _isExclusiveToContainerModule.
        return TranslationFileMatch.NewMatched(isOriginal);
    }

    /// <summary>
    /// Returns one graded entry per file entry in every parsed translation document, whether
    /// matched or not.
    /// </summary>
    public static ImmutableArray<Tuple<ContextualizedXliffFile, TranslationFileMatch>> MatchTranslationFiles(
        WorkspaceSymbolIndex symbols, TranslationFileCriteria criteria, ILogger _logger)
    {
        // 10 is only the builder's initial capacity; it grows as needed.
        var results = ImmutableArray.CreateBuilder<Tuple<ContextualizedXliffFile, TranslationFileMatch>>(10);

        var allTransFiles = IWorkspaceAgentExtensions.GetTranslationFileMetadata(symbols.options.Workspace);

        foreach (var transFile in allTransFiles)
        {
            // The module lookup comes before the metadata check, so a missing module throws even
            // for a document that failed to parse.
            if (symbols.TryGetModule(transFile.ModuleId) is not { } module)
                throw new Exception($"Could not locate module {transFile.ModuleId} which is supposed to contain the translation file {transFile.File.Name}");

            var documentMetadata = transFile.DocumentMetadata;
            if (!documentMetadata.IsOk)
                continue;

            var document = documentMetadata.ResultValue;
            foreach (var xfile in document.Files)
            {
                // A document can contain several file entries, so it may contribute several
                // results, all sharing the same path and module.
                var ctxFile = new ContextualizedXliffFile(xfile, transFile.File, transFile.ModuleId, module.Value.Name);
                var match = MatchTranslationFile(symbols, ctxFile, criteria);
                results.Add(Tuple.Create(ctxFile, match));
            }
        }

        return results.ToImmutable();
    }

    /// <summary>
    /// Every translation file of the workspace with how it matches the module, matched or not.
    /// </summary>
    public static ImmutableArray<Tuple<ContextualizedXliffFile, TranslationFileMatch>> MatchTranslationFilesToModule(
        WorkspaceSymbolIndex symbols, Guid targetModuleId, ILogger logger) =>
        MatchTranslationFiles(symbols,
            TranslationFileCriteria.HasTargetModuleId(targetModuleId, FSharpOption<bool>.Some(true)), logger);

    /// <summary>
    /// Uses the same criteria as MatchTranslationFilesToModule but keeps only the Matched files.
    /// </summary>
    public static ImmutableArray<ContextualizedXliffFile> TranslationFilesApplicableToModule(
        WorkspaceSymbolIndex symbols, Guid targetModuleId, ILogger logger)
    {
        var matched = MatchTranslationFiles(symbols,
            TranslationFileCriteria.HasTargetModuleId(targetModuleId, FSharpOption<bool>.Some(true)), logger);

        return ImmutableArray.CreateRange(matched.Where(t => t.Item2.IsMatched).Select(t => t.Item1));
    }

    /// <summary>
    /// Returns an empty set when the object has no translation node id. Otherwise it matches files
    /// on that single node id with every language accepted, then collects the distinct language
    /// pairs of the matched files.
    /// </summary>
    public static ImmutableHashSet<LanguageToLanguage> GetObjectTranslationLanguageMappings(
        WorkspaceSymbolIndex symbols, QualifiedObjectReference targetObjectRef, ILogger logger)
    {
        var transId = targetObjectRef.Object.ToTranslationNodeId();
        if (!transId.IsValueSome)
            return ImmutableHashSet<LanguageToLanguage>.Empty;

        var criteria = new TranslationFileCriteria(
            targetObjectRef.Module, AcceptedTranslationNodeIds.NewSingle(transId.Item),
            AcceptedLanguages.All, AcceptedLanguages.All);

        var matched = MatchTranslationFiles(symbols, criteria, logger);
        var matchedFiles = ImmutableArray.CreateRange(
            matched.Where(t => t.Item2.IsMatched).Select(t => t.Item1));

        var mappings = ImmutableHashSet.CreateBuilder<LanguageToLanguage>();

        foreach (var transFile in matchedFiles)
        {
            var xfile = transFile.xliffFile;
            var targetLanguage = xfile.TargetLanguage;
            if (!targetLanguage.IsValueSome)
                continue;

            var result = mappings.Add(new LanguageToLanguage(xfile.SourceLanguage, targetLanguage.Item));
        }

        return mappings.ToImmutable();
    }

    /// <summary>
    /// Streams the units of one file that fit the object, the module's originals and the language
    /// pair, and collects them into an array once the scan finishes.
    /// </summary>
    internal static FSharpAsync<ImmutableArray<ContextualizedXliffTranslationUnit>> LoadTranslationUnitsFromFileAsync(
        ContextualizedXliffFile translationFile, QualifiedObjectReference targetObject,
        WorkspaceSymbolIndex symbols, TranslationFileMatch scope, ILogger logger,
        LanguageToLanguage languageMapping)
    {
        // The cast throws unless scope is Matched; LoadObjectTranslationsFromFileAsync checks this
        // before calling.
        var isExclusiveToContainerModule = ((TranslationFileMatch.Matched)scope)._isExclusiveToContainerModule;

        logger.Debug(
            "Loading translation units from file {File}\nLanguage mapping = {SrcLang} to {DstLang}\nTarget object = {Object}",
            translationFile.filePath.Name, languageMapping.Source, languageMapping.Target,
            symbols.TryGetObjectName(targetObject, ObjectReferenceFormat.NoneNoType));

        var results = ImmutableArray.CreateBuilder<ContextualizedXliffTranslationUnit>(1000);
        var nameSymbol = symbols.ContextFreeObjectSymbol(targetObject);
        var name = symbols.Name(nameSymbol);
        var translationsModuleAgent = symbols.options.Workspace.ModuleMap[translationFile.moduleId];
        // A file that is its module's original yields only units whose original is that module's
        // name; any other file accepts every original.
        var acceptedOriginals = isExclusiveToContainerModule
            ? AcceptedOriginals.NewSingle(translationFile.moduleName)
            : AcceptedOriginals.All;

        // When the object's type and name form a node id, the search is narrowed to that id or its
        // children under the root; otherwise every id is accepted.
        var specificTransId = TranslationNodeId.TryFromNamedType(targetObject.Object.Type, name);

        var searchOptions = new TranslationSearchOptions(
            acceptedOriginals,
            specificTransId.IsValueSome
                ? AcceptedTranslationIds.NewRootChildrenOrSelf(specificTransId.Item)
                : AcceptedTranslationIds.All,
            AcceptedSourceTexts.All,
            AcceptedLanguages.NewSingle(languageMapping.Source),
            AcceptedLanguages.NewSingle(languageMapping.Target));

        // LoadTranslationUnitsAsync returns an asynchronous sequence, and AsyncSeq.iter turns it
        // into an async, so no file is read until the async returned below is run.
        var translationUnits = WorkspaceTranslationScanner
            .LoadTranslationUnitsAsync(translationsModuleAgent.FileProvider, translationFile.filePath, searchOptions);

        var scan = AsyncSeq.iter(FuncConvert.FromAction<XliffTranslationUnitParseResult>(result =>
        {
            var (unit, file) = (result.TransUnit, result.File);
            var ctxTransUnit = new ContextualizedXliffTranslationUnit(
                unit, file, translationFile.filePath, translationFile.moduleId,
                translationFile.moduleName, isExclusiveToContainerModule);
            results.Add(ctxTransUnit);
            // Checking the level first skips building the verbose message when verbose logging is
            // off.
            if (logger.IsEnabled(Serilog.Events.LogEventLevel.Verbose))
                logger.Verbose("Found translation unit {File} › {Id}", translationFile.filePath.Name, unit.Id);
        }), translationUnits);

        // Bind runs the whole scan first, so the array is built only after every unit has been
        // added.
        return ExtraTopLevelOperators.DefaultAsyncBuilder.Bind(
            scan,
            FuncConvert.FromFunc<Unit, FSharpAsync<ImmutableArray<ContextualizedXliffTranslationUnit>>>(_ =>
                ExtraTopLevelOperators.DefaultAsyncBuilder.Return(results.ToImmutable())));
    }

    /// <summary>
    /// Delay defers the scope check until the async runs. Unmatched scopes produce an empty array,
    /// which keeps the cast in LoadTranslationUnitsFromFileAsync from being reached with them.
    /// </summary>
    public static FSharpAsync<ImmutableArray<ContextualizedXliffTranslationUnit>> LoadObjectTranslationsFromFileAsync(
        WorkspaceSymbolIndex symbols, QualifiedObjectReference targetObject, LanguageToLanguage languageMapping,
        ContextualizedXliffFile translationFile, TranslationFileMatch scope, ILogger logger)
    {
        return ExtraTopLevelOperators.DefaultAsyncBuilder.Delay(
            FuncConvert.FromFunc<Unit, FSharpAsync<ImmutableArray<ContextualizedXliffTranslationUnit>>>(_ =>
            {
                if (!(scope is TranslationFileMatch.Matched))
                    return ExtraTopLevelOperators.DefaultAsyncBuilder.Return(ImmutableArray<ContextualizedXliffTranslationUnit>.Empty);

                return LoadTranslationUnitsFromFileAsync(
                    translationFile, targetObject, symbols, scope, logger, languageMapping);
            }));
    }

    /// <summary>
    /// Delay makes each run create its own builder, so running the async again does not append to
    /// an earlier result.
    /// </summary>
    public static FSharpAsync<ImmutableArray<ContextualizedXliffTranslationUnit>> LoadObjectTranslationsFromFilesAsync(
        WorkspaceSymbolIndex symbols, QualifiedObjectReference targetObject, LanguageToLanguage languageMapping,
        IEnumerable<Tuple<ContextualizedXliffFile, TranslationFileMatch>> translationFiles, ILogger logger)
    {
        return ExtraTopLevelOperators.DefaultAsyncBuilder.Delay(
            FuncConvert.FromFunc<Unit, FSharpAsync<ImmutableArray<ContextualizedXliffTranslationUnit>>>(_ =>
            {
                var results = ImmutableArray.CreateBuilder<ContextualizedXliffTranslationUnit>(1000);
                // Unmatched files are filtered out here, and each surviving file becomes an
                // unstarted async; Parallel starts them.
                var loads = translationFiles
                    .Where(tup => tup.Item2.IsMatched)
                    .Select(tup => LoadObjectTranslationsFromFileAsync(symbols, targetObject, languageMapping, tup.Item1, tup.Item2, logger));

                // At most four file loads run at once, and Parallel returns their arrays in input
                // order, not completion order.
                var allLoads = FSharpAsync.Parallel(loads, FSharpOption<int>.Some(4));

                return ExtraTopLevelOperators.DefaultAsyncBuilder.Bind(
                    allLoads,
                    FuncConvert.FromFunc<ImmutableArray<ContextualizedXliffTranslationUnit>[], FSharpAsync<ImmutableArray<ContextualizedXliffTranslationUnit>>>(allTranslations =>
                        ExtraTopLevelOperators.DefaultAsyncBuilder.Combine(
                            ExtraTopLevelOperators.DefaultAsyncBuilder.For(
                                allTranslations,
                                FuncConvert.FromFunc<ImmutableArray<ContextualizedXliffTranslationUnit>, FSharpAsync<Unit>>(translationsFromSpecificFile =>
                                {
                                    // The builder is filled only after all loads finish, in one
                                    // sequential For loop, so the parallel loads never touch it
                                    // and the units follow the input file order.
                                    results.AddRange(translationsFromSpecificFile);
                                    return ExtraTopLevelOperators.DefaultAsyncBuilder.Zero();
                                })),
                            ExtraTopLevelOperators.DefaultAsyncBuilder.Delay(
                                FuncConvert.FromFunc<Unit, FSharpAsync<ImmutableArray<ContextualizedXliffTranslationUnit>>>(__ =>
                                    ExtraTopLevelOperators.DefaultAsyncBuilder.Return(results.ToImmutable()))))));
            }));
    }
}
