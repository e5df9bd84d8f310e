/*
 * Builds an in-memory app.json for an artificial module that depends on the highest-versioned
 * package of each package id in a workspace, and can layer that file over the workspace's own
 * provider. The public methods return F# asyncs that wrap Task-based workers.
 * CreateAppJsonActivity loads the package map and makes two passes over its keys: a scan that sets
 * two flags, then a visit that adds dependencies to a module held in an FSharpRef. The finished
 * module is serialized into a one-file memory provider, which AddAppJsonActivity combines with the
 * input provider.
 */
using System;
using System.Threading.Tasks;
using Microsoft.FSharp.Control;
using Microsoft.FSharp.Core;
using Serilog.Events;
using Vallavan.Basis;
using Vallavan.FileSystem;

namespace Vallavan.Workspace
{
    [RequireQualifiedAccess]
    public static partial class ArtificialModuleAugmentation
    {
        public static FSharpAsync<IFileProvider> CreateAppJsonFileWithDepencenciesAsync(
            IFileProvider fileProvider,
            WorkspaceSourceType sourceType,
            Serilog.ILogger logger
        )
        {
            // Delay defers the worker until the returned async runs, so each run starts its own
            // activity and reloads the packages instead of starting a task when this method is
            // called.
            return ExtraTopLevelOperators.DefaultAsyncBuilder.Delay(
                FuncConvert.FromFunc<Unit, FSharpAsync<IFileProvider>>(
                    _ => FSharpAsync.AwaitTask(CreateAppJsonActivity(fileProvider, sourceType, logger))
                )
            );
        }

        private static async Task<IFileProvider> CreateAppJsonActivity(
            IFileProvider fileProvider,
            WorkspaceSourceType sourceType,
            Serilog.ILogger logger
        )
        {
            using var activity = PrismTelemetry.activitySource.StartActivity(
                "ArtificialModuleAugmentation.CreateAppJsonWithDependencies"
            );
            activity?.SetTag("source.type", sourceType);

            // The module sits in an FSharpRef so PackageVisitor can replace it with each new value
            // returned by AddDependency; it starts from Modules.Artificial.
            var artificialModule = new FSharpRef<ModuleDefinition>(Modules.Artificial);
            var progress = new Progress<Tuple<FilePath, ProgressIndex>>();
            // Null for both trailing arguments leaves task creation options and cancellation token
            // at their defaults; the map groups each package's file path and module definition
            // under its Guid id.
            var packagesMap = await FSharpAsync.StartAsTask(
                Packages.CreatePackageMapAsync(fileProvider, progress),
                null,
                null
            );

            // Both flags start false and are only ever set to true, so a match under any key stays
            // recorded for the rest of the scan.
            var containsApplicationPackage = new FSharpRef<bool>(false);
            var containsApplicationMagic = new FSharpRef<bool>(false);
            foreach (var key in packagesMap.Keys)
                await PackageScan(packagesMap, containsApplicationPackage, containsApplicationMagic, key);

            // The second pass adds at most one dependency per id, in the order the map enumerates
            // its keys.
            foreach (var key in packagesMap.Keys)
                await PackageVisitor(sourceType, artificialModule, packagesMap, key);

            return CreateMemoryAppJson(logger, artificialModule);
        }

        /// <summary>
        /// Notes whether the packages of this id hold the application package itself, or a module that names
        /// an application.
        /// </summary>
        private static Task PackageScan(IMultiMap<Guid, Tuple<FilePath, ModuleDefinition>> packagesMap,
            FSharpRef<bool> containsApplicationPackage, FSharpRef<bool> containsApplicationMagic, Guid key)
        {
            // Every package under the id is checked, so several packages of one id can each set a
            // flag.
            foreach (var package in packagesMap.GetValues(key))
            {
                var module = package.Item2;
                // Both conditions must hold: an application-named module from another publisher
                // does not set the flag.
                if (ModuleExtensions.IsApplicationName(module) && ModuleExtensions.IsMicrosoftPublisher(module))
                    containsApplicationPackage.contents = true;
                ApplicationMagicCheck(module, containsApplicationMagic);
            }
            return Task.CompletedTask;
        }

        /// <summary>
        /// The artificial module depends on the highest version of the packages of this id.
        /// </summary>
        private static Task PackageVisitor(WorkspaceSourceType sourceType, FSharpRef<ModuleDefinition> artificialModule,
            IMultiMap<Guid, Tuple<FilePath, ModuleDefinition>> packagesMap, Guid key)
        {
            // For one id holding versions 1.0 and 2.0, the loop ends with best at 2.0; the strict
            // comparison keeps the earlier package when two versions are equal.
            ModuleDefinition best = null;
            foreach (var package in packagesMap.GetValues(key))
                if (best == null || ModuleExtensions.getHighestResolvedVersion(package.Item2) > ModuleExtensions.getHighestResolvedVersion(best))
                    best = package.Item2;
            // An id equal to the artificial module's own id is skipped so it never depends on
            // itself; best.moduleVersion is passed in both version positions of the new
            // dependency.
            if (best != null && best.moduleId != artificialModule.contents.moduleId)
                artificialModule.contents = ModuleExtensions.AddDependency(artificialModule.contents,
                    new ModuleDependency(best.moduleId, best.moduleName, best.modulePublisher, best.moduleVersion, best.moduleVersion, null, null));
            return Task.CompletedTask;
        }

        /// <summary>
        /// Any module with a non-null moduleApplication sets the flag, whatever its name or
        /// publisher.
        /// </summary>
        private static void ApplicationMagicCheck(ModuleDefinition module, FSharpRef<bool> containsApplicationMagic)
        {
            //remember if application artifact is contained in magic file
            if (module.moduleApplication != null)
                containsApplicationMagic.contents = true;
        }

        private static IFileProvider CreateMemoryAppJson(Serilog.ILogger logger, FSharpRef<ModuleDefinition> artificialModule)
        {
            //create injection as magic file
            var defaultDir = new MemoryDirectory(
                "",
                DateTimeOffset.Now,
                PathComparison.CaseInsensitive
            );

            // The byte payload is serialized once for the file; the debug log serializes again to
            // a string only when Debug is enabled, so that cost is skipped otherwise.
            var augmentationPayload = ModuleDefinitionSerializer.Json.ToByteArray(artificialModule.contents);
            if (logger.IsEnabled(LogEventLevel.Debug))
            {
                logger.Debug(
                    "Injected Prism-artificial app.json file:{NewLine}{AppJson}",
                    Environment.NewLine,
                    ModuleDefinitionSerializer.Json.ToString(artificialModule.contents)
                );
            }

            // The file is named app.json and both it and its directory take the current time as
            // their timestamp.
            var augmentationFile = new MemoryFile(
                "app.json",
                augmentationPayload,
                DateTimeOffset.Now
            );
            defaultDir.Add(augmentationFile, true);

            // app.json sits at the root, beside the package's ".alpackages" folder; the caller puts the
            // combined view under "workspace" (rooting it there here as well gave workspace/workspace/app.json).
            var providerWithAugmentation = new MemoryFileProvider(defaultDir, PathComparison.CaseInsensitive);
            return providerWithAugmentation;
        }

        public static FSharpAsync<IFileProvider> AddAppJsonFileWithDepencenciesAsync(
            IFileProvider fileProvider,
            WorkspaceSourceType sourceType,
            Serilog.ILogger logger
        )
        {
            return ExtraTopLevelOperators.DefaultAsyncBuilder.Delay(
                FuncConvert.FromFunc<Unit, FSharpAsync<IFileProvider>>(
                    _ => FSharpAsync.AwaitTask(AddAppJsonActivity(fileProvider, sourceType, logger))
                )
            );
        }

        private static async Task<IFileProvider> AddAppJsonActivity(
            IFileProvider fileProvider,
            WorkspaceSourceType sourceType,
            Serilog.ILogger logger
        )
        {
            using var activity = PrismTelemetry.activitySource.StartActivity(
                nameof(ArtificialModuleAugmentation) + "." + nameof(AddAppJsonFileWithDepencenciesAsync)
            );
            activity?.SetTag("source.type", sourceType);

            var appJsonAugmentation = await FSharpAsync.StartAsTask(
                ArtificialModuleAugmentation.CreateAppJsonFileWithDepencenciesAsync(
                    fileProvider,
                    sourceType,
                    logger
                ),
                null,
                null
            );
            // The result exposes the original workspace files together with the in-memory root
            // that holds the generated app.json.
            var result = fileProvider.CompositeFileProvider(appJsonAugmentation);
            return result;
        }
    }
}
