/*
 * Builds an asynchronous file provider for any workspace source reference and then decorates it.
 * Directory and Service references become a physical directory provider, and WorkspaceFile
 * references go to WorkspaceDefinitionParser. SinglePackage and SingleCompilationUnit references
 * are copied into an in-memory directory tree, and FileProvider references pass their provider
 * through. Each result is then given a "workspace" root and can be wrapped in a memory cache. Two
 * aliases forward to GetFileProviderAsync, and GetWorkspaceSourceRefAsync wraps its result back
 * into a FileProvider reference. FSharpCodeComputation is the bind used to chain each asynchronous
 * step.
 */
using System;
using Microsoft.FSharp.Core;
using Microsoft.FSharp.Control;
using Vallavan.FileSystem;
using Serilog;
using System.IO;
using Vallavan.Basis;

namespace Vallavan.Workspace;

[AutoOpen]
public static class WorkspaceSourceRefExtensions
{
    /// <summary>
    /// Creates a file provider from a workspace source reference.
    /// </summary>
    public static FSharpAsync<IFileProvider> GetFileProviderAsync(this WorkspaceSourceRef @this, ILogger logger, FSharpOption<Synchronicity> loading = null, FSharpOption<bool> memoryCacheFiles = null, FSharpOption<bool> createArtificialAppJson = null)
    {
        // Delay defers all work until the returned async is started, and each start builds the
        // provider again. Files are read again and the cache state is logged again on every run.
        return ExtraTopLevelOperators.DefaultAsyncBuilder.Delay(FSharpFunc<Unit, FSharpAsync<IFileProvider>>.FromConverter(_ =>
        {
            // An absent loading option means synchronous loading, and this value feeds both the
            // physical stream options and the workspace parser.
            Synchronicity loadingValue = loading == null ? Synchronicity.Synchronous : loading.Value;

            // Picks the base provider by testing the reference against each variant in turn. The
            // first match returns, and anything unmatched falls through to the final cast.
            FSharpAsync<IFileProvider> FileProviderCreationAsync()
            {
                if (@this is WorkspaceSourceRef.Directory || @this is WorkspaceSourceRef.Service)
                {
                    // A Service reference uses its first item as the directory. Otherwise the
                    // reference must be a Directory, so this cast cannot fail.
                    FilePath directory = @this is WorkspaceSourceRef.Service service ? service.Item1 : ((WorkspaceSourceRef.Directory)@this).Item;

                    // A read-only access control source is named after the directory, and its
                    // token is passed into the provider options below.
                    IAccessControlTokenSource accessControlTokenSource = AccessControlTokenSource.NewReadOnly(directory.Name, logger);

                    var fileNameFilter = FileNameFilter.Accept;

                    // Stream options for sequential read-only access, chosen by the loading mode.
                    FileStreamOptions loadingOptions = StreamOptions.SequentialReadOnlyFileStreamOptions(loadingValue);

                    var providerOptions = new PhysicalFileProviderOptions(
                        directory,
                        false,
                        false,
                        fileNameFilter,
                        FSharpOption<FileStreamOptions>.Some(loadingOptions),
                        null,
                        accessControlTokenSource.Token,
                        logger);

#pragma warning disable CS0618 // Type or member is obsolete
                    IFileProvider fileProvider = new PhysicalFileProvider(providerOptions);
#pragma warning restore CS0618 // Type or member is obsolete

                    return ExtraTopLevelOperators.DefaultAsyncBuilder.Return(fileProvider);
                }

                if (@this is WorkspaceSourceRef.WorkspaceFile { Item1: var filePath, Item2: var strictness })
                {
                    IAccessControlTokenSource accessControlTokenSource = AccessControlTokenSource.NewReadOnly(filePath.Name, logger);

                    // Parsing of the workspace definition, and building a provider from it, is
                    // left to WorkspaceDefinitionParser with the requested strictness.
                    return WorkspaceDefinitionParser.CreateWorkspaceFileProviderAsync(filePath, strictness, accessControlTokenSource.Token, loadingValue, logger);
                }

                if (@this is WorkspaceSourceRef.SinglePackage { Item: var packageFile })
                {
                    // Case-insensitive comparison is used both for the in-memory directories and
                    // for the MemoryFileProvider built over them.
                    PathComparison comparison = PathComparison.CaseInsensitive;

                    MemoryDirectory rootDir = new MemoryDirectory("", DateTimeOffset.Now, comparison);

                    // A missing createArtificialAppJson option counts as false.
                    if (createArtificialAppJson != null && createArtificialAppJson.Value)
                    {
                        MemoryDirectory alPackagesDir = new MemoryDirectory(".alpackages", DateTimeOffset.Now, comparison);

                        rootDir.Add(alPackagesDir, true);

                        // The package file is read into memory by its physical path. It is added
                        // under .alpackages only after the read completes, so the provider never
                        // sees a half-built tree.
                        return MemoryFile.FromPhysicalAsync(packageFile.Name)
                            .FSharpCodeComputation(null, null, packageMemoryFile =>
                            {
                                // Create file provider with artificial app.json file.

                                alPackagesDir.Add(packageMemoryFile, true);

                                IFileProvider augmentedFs = new MemoryFileProvider(rootDir, comparison);

                                // An app.json with dependencies is added to the in-memory
                                // provider. The trailing bind returns that augmented provider
                                // unchanged.
                                return ArtificialModuleAugmentation.AddAppJsonFileWithDepencenciesAsync(augmentedFs, WorkspaceSourceType.PackageFile, logger)
                                    .FSharpCodeComputation(null, null, augmentedFs => ExtraTopLevelOperators.DefaultAsyncBuilder.Return(augmentedFs));
                            });
                    }
                    else
                    {
                        MemoryDirectory alPackagesDir = new MemoryDirectory(".alpackages", DateTimeOffset.Now, comparison);

                        rootDir.Add(alPackagesDir, true);

                        // Same layout as the branch above, a root holding .alpackages with the
                        // package inside, but without the artificial app.json step.
                        return MemoryFile.FromPhysicalAsync(packageFile.Name)
                            .FSharpCodeComputation(null, null, memoryPackageFile =>
                            {
                                alPackagesDir.Add(memoryPackageFile, true);

                                IFileProvider fileProvider = new MemoryFileProvider(rootDir, comparison);

                                return ExtraTopLevelOperators.DefaultAsyncBuilder.Return(fileProvider);
                            });
                    }
                }

                // The module file and the compilation unit file are loaded one after the other and
                // placed side by side in a single flat directory.
                if (@this is WorkspaceSourceRef.SingleCompilationUnit { modulePath: var modulePath, compilationUnitPath: var compilationUnitPath })
                {
                    PathComparison comparison = PathComparison.CaseInsensitive;

                    MemoryDirectory dir = new MemoryDirectory("", DateTimeOffset.Now, comparison);

                    return MemoryFile.FromPhysicalAsync(modulePath.Name)
                        .FSharpCodeComputation(null, null, memModuleFile =>
                        {
                            return MemoryFile.FromPhysicalAsync(compilationUnitPath.Name)
                                .FSharpCodeComputation(null, null, cuFile =>
                                {
                                    // Both files are added only after both loads succeed. If
                                    // either read fails, the async fails and no provider is
                                    // produced.
                                    dir.Add(memModuleFile, true);
                                    dir.Add(cuFile, true);

                                    IFileProvider fileProvider = new MemoryFileProvider(dir, comparison);

                                    return ExtraTopLevelOperators.DefaultAsyncBuilder.Return(fileProvider);
                                });
                        });
                }

                // Every case not matched above is cast to FileProvider. Any other variant would
                // raise an InvalidCastException here rather than return a provider.
                WorkspaceSourceRef.FileProvider fileProviderRef = (WorkspaceSourceRef.FileProvider)@this;

                // The stored provider is returned as it is, and it still receives the decoration
                // below.
                return ExtraTopLevelOperators.DefaultAsyncBuilder.Return(fileProviderRef.Item1);
            }

            // Decoration happens after the base provider is ready, whichever branch produced it.
            return FileProviderCreationAsync()
                .FSharpCodeComputation(null, null, fileProvider =>
                {
                    // The base provider is passed through AugmentRootWith with a single-segment
                    // "workspace" path before any caching.
                    IFileProvider workspaceFileProvider = IFileProviderExtensions2.AugmentRootWith(fileProvider, FilePath.New(new string[] { "workspace" }));

                    // Decorate and add a memory cache.

                    if (memoryCacheFiles != null && memoryCacheFiles.Value)
                    {
                        logger.Information("Workspace memory cache is {State}.", "enabled");

                        // Files matching the package file path pattern are excluded from the
                        // memory cache, so only other workspace files are cached.
                        FileNameFilter fileNameFilter = FileNameFilter.FilesMustNot(WorkspaceFilePatterns.PackageFilePathPattern);

                        // The cache wraps the workspace-rooted provider, so cached paths include
                        // the "workspace" root.
                        IFileProvider cachedFileProvider = IFileProviderExtensions3.AddMemoryCache(workspaceFileProvider, fileNameFilter, logger, null);

                        return ExtraTopLevelOperators.DefaultAsyncBuilder.Return(cachedFileProvider);
                    }
                    else
                    {
                        // A missing memoryCacheFiles option counts as disabled, and it is logged
                        // the same way as an explicit false.
                        logger.Information("Workspace memory cache is {State}.", "disabled");

                        return ExtraTopLevelOperators.DefaultAsyncBuilder.Return(workspaceFileProvider);
                    }
                }
            );
        }));
    }

    /// <summary>
    /// Creates a file provider from a workspace source reference (as GetFileProviderAsync).
    /// </summary>
    public static FSharpAsync<IFileProvider> CreateFileProviderAsync(this WorkspaceSourceRef @this, ILogger logger, FSharpOption<Synchronicity> loading = null, FSharpOption<bool> memoryCacheFiles = null, FSharpOption<bool> createArtificialAppJson = null) =>
        GetFileProviderAsync(@this, logger, loading, memoryCacheFiles, createArtificialAppJson);

    /// <summary>
    /// Creates a file provider from a workspace source reference (as GetFileProviderAsync).
    /// </summary>
    public static FSharpAsync<IFileProvider> CreateFileProvider(this WorkspaceSourceRef @this, ILogger logger, FSharpOption<Synchronicity> loading = null, FSharpOption<bool> memoryCacheFiles = null, FSharpOption<bool> createArtificialAppJson = null) =>
        GetFileProviderAsync(@this, logger, loading, memoryCacheFiles, createArtificialAppJson);

    /// <summary>
    /// Refresh the workspace source reference.
    /// </summary>
    public static FSharpAsync<WorkspaceSourceRef> GetWorkspaceSourceRefAsync(this WorkspaceSourceRef @this, ILogger logger, FSharpOption<Synchronicity> loading = null, FSharpOption<bool> memoryCacheFiles = null)
    {
        // Rebuilds the provider with null for createArtificialAppJson, so this path never adds an
        // artificial app.json. The result is a FileProvider reference that keeps the original
        // WorkspacePath.
        return ExtraTopLevelOperators.DefaultAsyncBuilder.Delay(FSharpFunc<Unit, FSharpAsync<WorkspaceSourceRef>>.FromConverter(_ =>
        {
            // Refresh file provider.

            return @this.GetFileProviderAsync(logger, loading, memoryCacheFiles, null)
                .FSharpCodeComputation(null, null, fileProvider => ExtraTopLevelOperators.DefaultAsyncBuilder.Return(WorkspaceSourceRef.NewFileProvider(fileProvider, @this.WorkspacePath)));
        }));
    }
}

/// <summary>
/// Continuation of an async computation with a C# function (an async bind).
/// </summary>
internal static class FSharpAsyncContinuations
{
    /// <summary>
    /// Runs the computation, then the binder on its result. The two leading arguments are not used.
    /// </summary>
    internal static FSharpAsync<TResult> FSharpCodeComputation<T, TResult>(this FSharpAsync<T> computation, object _, object __, Func<T, FSharpAsync<TResult>> binder) =>
        ExtraTopLevelOperators.DefaultAsyncBuilder.Bind(computation, FSharpFunc<T, FSharpAsync<TResult>>.FromConverter(x => binder(x)));
}
