using System;
using System.IO;
using Microsoft.FSharp.Control;
using Microsoft.FSharp.Core;
using Serilog;
using Vallavan.FileSystem;
using Vallavan.Syntax.Xliff;

namespace Vallavan.Workspace;

public static partial class WorkspaceTranslationScanner
{
    /// <summary>
    /// The translation files of a module agent (its "Translations" folder): a module in the
    /// package cache holds ".xlf.lz4" files and index snapshots, a workspace module plain ".xlf".
    /// </summary>
    public static FSharp.Control.IAsyncEnumerable<TranslationFileMetadata> LoadTranslationFilesFromModuleAgentAsync(IWorkspaceModuleAgent agent, LoadKind loadKind, AcceptedLanguages sources, AcceptedLanguages targets, FSharpOption<PathRecursionDepth> overrideScanDepth, ILogger logger)
    {
        LocationKind locationKind = agent.Cache != null ? LocationKind.PackageCache : LocationKind.Workspace;
        FilePath translationsPath = agent.Path.Combine(new string[] { "Translations" });
        return LoadTranslationFilesAsync(agent.Id, agent.FileProvider, translationsPath, loadKind, locationKind, DefaultIndexFileMode, sources, targets, overrideScanDepth, logger);
    }

    /// <summary>
    /// Deletes an index snapshot; only the package cache keeps them, so other locations are left
    /// alone. True when a file was deleted.
    /// </summary>
    internal static bool TryDeleteIndexFile(IFileProvider fileProvider, FilePath indexFilePath, LocationKind locationKind)
    {
        FileName indexFile = FileName.NewFile(indexFilePath);
        if (!locationKind.IsPackageCache || !fileProvider.Exists(indexFile))
            return false;
        fileProvider.Delete(indexFile, PathRecursionDepth.Bottom);
        return true;
    }

    /// <summary>
    /// A failure to delete a broken index after loadError: logged, unless the file is gone anyway.
    /// </summary>
    internal static FSharpAsync<Unit> LogOrSilenceOnIndexingFailureAsync(ILogger logger, Exception loadError, Exception deleteError)
    {
        if (deleteError is not (FileNotFoundException or DirectoryNotFoundException))
            logger.Warning(deleteError, "Could not delete translation index after load failure ({LoadError}).", loadError.Message);
        return ExtraTopLevelOperators.DefaultAsyncBuilder.Zero();
    }

    /// <summary>A failed index save: the translations still load, only slower the next time.</summary>
    internal static FSharpAsync<Unit> LogIndexSaveFailureAsync(ILogger logger, Exception ex)
    {
        logger.Debug(ex, "Could not save translation index - performance degradation.");
        return ExtraTopLevelOperators.DefaultAsyncBuilder.Zero();
    }
}
