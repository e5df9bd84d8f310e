/*
 * Builds the lists of package cache folders that a module path resolves to. Default gives one
 * ".alpackages" folder under the module, tagged with a shared default setting resolution.
 * CreateWorkspaceAugmentation wraps PackageCachePathMapper in an F# function that turns each
 * mapping into a logged resolution. ModulePathResolver answers the same question from a prebuilt
 * dictionary held in a shared reference cell.
 */
using System;
using System.Collections.Immutable;
using Vallavan.FileSystem;
using Microsoft.FSharp.Collections;
using Microsoft.FSharp.Core;

namespace Vallavan.Workspace;

[RequireQualifiedAccess]
public static class PackageCachePathResolvers
{
    /// <summary>
    /// One instance backs every list that Default builds, so all default resolutions carry the same
    /// setting resolution object.
    /// </summary>
    internal static PackagePathSettingResolution settingResolution { get; } =
        PackagePathSettingResolution.NewDefault(".alpackages");

    /// <summary>
    /// The default package folder of a module: ".alpackages" in its folder.
    /// </summary>
    public static FSharpList<PackageCachePathResolution> Default(FilePath modulePath) =>
        FSharpList<PackageCachePathResolution>.Cons(
            new PackageCachePathResolution(modulePath.Combine(new[] { ".alpackages" }), settingResolution),
            FSharpList<PackageCachePathResolution>.Empty);

    /// <summary>
    /// Package folders of the modules of a workspace as the setting resolver names them: each module folder is
    /// mapped through PackageCachePathMapper when discovery asks for it. No extra file provider is needed.
    /// </summary>
    public static PackageCachePathWorkspaceAugmentation CreateWorkspaceAugmentation(
        IPackageCachePathSettingResolver settingResolver, IFileProvider workspace, ModuleFormats acceptedModuleFormats,
        Synchronicity loading, Serilog.ILogger logger)
    {
        // The mapper runs again on every invocation, and nothing is cached between calls.
        var resolver = FSharpFunc<FilePath, FSharpList<PackageCachePathResolution>>.FromConverter(modulePath =>
        {
            var resolutions = new System.Collections.Generic.List<PackageCachePathResolution>();
            foreach (var mapping in PackageCachePathMapper.CreatePathSpecificMappings(settingResolver, workspace, modulePath))
            {
                // A cache path is either physical or virtual, and the FilePath inside is taken as
                // is, so the resolution no longer records which kind it was.
                var path = mapping.cachePath is ContextualFilePath.Physical physical ? physical.Item : ((ContextualFilePath.Virtual)mapping.cachePath).Item;
                logger?.Debug("Resolving module path {ModulePath} to package path {PackagePath} with setting {Setting}",
                    modulePath.Name, path, mapping.settingResolution.Name);
                resolutions.Add(new PackageCachePathResolution(path, mapping.settingResolution));
            }
            // Resolutions keep the mapper's order, and a module with no mappings yields the empty
            // list.
            return ListModule.OfSeq(resolutions);
        });
        return new PackageCachePathWorkspaceAugmentation(resolver, null);
    }

    [Serializable]
    internal sealed class ModulePathResolver : FSharpFunc<FilePath, FSharpList<PackageCachePathResolution>>
    {
        public Serilog.ILogger logger;
        /// <summary>
        /// Anyone holding the same reference cell can swap in a new dictionary, and the next Invoke
        /// reads the new contents.
        /// </summary>
        public FSharpRef<ImmutableDictionary<FilePath, FSharpList<PackageCachePathResolution>>> resolutionMap;

        internal ModulePathResolver(Serilog.ILogger logger,
            FSharpRef<ImmutableDictionary<FilePath, FSharpList<PackageCachePathResolution>>> resolutionMap)
        {
            this.logger = logger;
            this.resolutionMap = resolutionMap;
        }

        public override FSharpList<PackageCachePathResolution> Invoke(FilePath modulePathToResolve)
        {
            if (resolutionMap.contents.ContainsKey(modulePathToResolve))
            {
                var result = resolutionMap.contents[modulePathToResolve];
                // The loop stops only on the empty list, whose TailOrNull is null, so every
                // element is logged once, including the last.
                for (var curr = result; curr.TailOrNull is not null; curr = curr.TailOrNull)
                {
                    var res = curr.HeadOrDefault;
                    logger.Debug(
                        "Resolving module path {ModulePath} to package path {PackagePath} with setting {Setting}",
                        modulePathToResolve.Name, res.resultPath, res.settingResolution.Name);
                }
                return result;
            }

            // An unmapped module path throws instead of returning an empty list, so every path
            // that will be queried must be in the dictionary first.
            throw new Exception(
                "Could not resolve module path " + modulePathToResolve.Name + " - key not mapped");
        }
    }
}
