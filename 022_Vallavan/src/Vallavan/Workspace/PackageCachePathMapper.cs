/*
 * Turns package cache path settings into mappings for extension module directories. CreateMappings
 * walks a directory tree and hands each directory that holds an accepted manifest to
 * CreatePathSpecificMappings. Other directories are searched further through their children.
 * CreatePathSpecificMappings reads the resolved setting for the module and sorts each entry as
 * rooted, outside the module or inside it, using IsOutsideModule for the middle test. All results
 * are yielded lazily, so setting resolution and telemetry run only as the caller enumerates.
 */
using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.IO;
using Microsoft.FSharp.Core;
using Vallavan.Basis;
using Vallavan.FileSystem;

namespace Vallavan.Workspace;

[RequireQualifiedAccess]
public static class PackageCachePathMapper
  {
    internal static FileName ModuleFileName { get; } =
        FileName.NewFile(FilePath.New(new[] { "app.json" }));

    internal static FileName NavxManifestFileName { get; } =
        FileName.NewFile(FilePath.New(new[] { "NavxManifest.xml" }));

    internal static bool IsOutsideModule(
        IFileProvider workspace,
        FilePath modulePath,
        string resolvedPackageCachePath)
    {
      FSharpOption<FilePath> combined = modulePath.TryCombine(resolvedPackageCachePath);
      // A null option means the entry could not be combined with the module path, and that counts
      // as outside.
      if (combined == null)
        return true;

      FilePath candidate = combined.Value;
      // Inside means the combined path is the module directory itself or one of its descendants;
      // anything else is outside.
      return !(modulePath.HasName(candidate, workspace.Comparison)
          || modulePath.IsAncestorOf(candidate, workspace.Comparison));
    }

    /// Determines path-specific package cache path for an extension project located in a given directory
    public static IEnumerable<PackageCachePathMapping> CreatePathSpecificMappings(
        IPackageCachePathSettingResolver settingResolver,
        IFileProvider workspace,
        FilePath modulePath)
    {
      using Activity activity = PrismTelemetry.activitySource.StartActivity("PackageCachePathMapper.CreatePathSpecificMappings", ActivityKind.Internal);
      activity?.SetTag("module.directory", modulePath.Name);

      var resolvedPackageCachePathsSetting = settingResolver.ResolveSetting(modulePath);

      // Each entry of the resolved setting yields exactly one mapping, and every mapping carries
      // the whole resolved setting.
      foreach (string packageCachePathSetting in resolvedPackageCachePathsSetting.Result)
      {
        // Rooted entries are used as given and mapped as physical paths.
        if (Path.IsPathRooted(packageCachePathSetting))
        {
          FilePath packageCachePath = FilePath.New(new[] { packageCachePathSetting });

          yield return new PackageCachePathMapping(modulePath, ContextualFilePath.NewPhysical(packageCachePath), resolvedPackageCachePathsSetting);
        }
        else if (IsOutsideModule(workspace, modulePath, packageCachePathSetting))
        {
          // The module directory is resolved through the workspace to its underlying path, and the
          // entry is combined with that path instead of the workspace path.
          FSharpOption<FileName> resolvedModule = workspace.TryResolveFileName(FileName.NewDirectory(modulePath));
          FSharpOption<FilePath> combined = resolvedModule != null
              ? resolvedModule.Value.Path.TryCombine(packageCachePathSetting)
              : null;
          // If resolution or combination fails, a fixed placeholder name under the module path is
          // used, so a mapping is still produced.
          FilePath packageCachePath = combined != null
              ? combined.Value
              : modulePath.Combine(new[] { $"unresolved-al-packages-path-{Guid.Empty}" });

          yield return new PackageCachePathMapping(modulePath, ContextualFilePath.NewPhysical(packageCachePath), resolvedPackageCachePathsSetting);
        }
        else
        {
          // Entries that stay inside the module remain in the workspace's own path space and are
          // mapped as virtual.
          FilePath packageCachePath = modulePath.Combine(new[] { packageCachePathSetting });

          yield return new PackageCachePathMapping(modulePath, ContextualFilePath.NewVirtual(packageCachePath), resolvedPackageCachePathsSetting);
        }
      }
    }

    /// Create package cache path mappings established by configuration for the given 'context' recursively visiting all children.
    internal static IEnumerable<PackageCachePathMapping> CreateMappings(
        IFileProvider workspace,
        IPackageCachePathSettingResolver settingResolver,
        ModuleFormats acceptedModuleFormats,
        FilePath context)
    {
      using Activity activity = PrismTelemetry.activitySource.StartActivity("PackageCachePathMapper.CreateMappings", ActivityKind.Internal);

      activity?.SetTag("module.acceprtedformats", acceptedModuleFormats);

      FilePath appJsonFilePath = context.Combine(ModuleFileName.Path);
      FilePath navxManifestXmlPath = context.Combine(NavxManifestFileName.Path);

      // app.json is checked first, so a directory holding both accepted manifests takes this
      // branch; both branches map the directory the same way.
      if (acceptedModuleFormats.HasFlag(ModuleFormats.AppJson) && workspace.Exists(FileName.NewFile(appJsonFilePath)))
      {
        activity?.AddEvent(new ActivityEvent("HasAppJson"));
        foreach (var mapping in CreatePathSpecificMappings(settingResolver, workspace, context))
          yield return mapping;
      }
      else if (acceptedModuleFormats.HasFlag(ModuleFormats.NavxManifestXml) && workspace.Exists(FileName.NewFile(navxManifestXmlPath)))
      {
        activity?.AddEvent(new ActivityEvent("HasNavxManifestXml"));
        foreach (var mapping in CreatePathSpecificMappings(settingResolver, workspace, context))
          yield return mapping;
      }
      else
      {
        // A directory without an accepted manifest is searched through its child directories.
        // Descent stops at any directory that has one.
        activity?.AddEvent(new ActivityEvent("Fallback"));

        foreach (FilePath child in workspace.ListDirectoryPaths(context, PathRecursionDepth.NewDownTo(0u)))
        {
          foreach (var mapping in CreateMappings(workspace, settingResolver, acceptedModuleFormats, child))
            yield return mapping;
        }
      }
    }
  }
