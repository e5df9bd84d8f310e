/*
 * Finds temporary package cache folders named "_Temp-<processId>-<ulid>" under the local
 * application data "PackageCache" folder and picks out the ones whose owning process is no longer
 * alive. The directory enumeration pre-filters on the prefix, and each name is then checked in
 * full by TryParseTempPackageCacheDirectoryFileName. Both finders are lazy and touch the file
 * system only when enumerated.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using Microsoft.FSharp.Core;
using Vallavan.Basis;

namespace Vallavan.Workspace;

public static partial class TempPackageCache
{
    public const string SearchPrefix = "_Temp-";

    /// <summary>
    /// Only the last path segment is examined. For example, "_Temp-4321-" followed by a ULID splits
    /// into "4321" and the ULID, and that parses.
    /// </summary>
    public static FSharpOption<TempPackageCacheDirectoryInfo> TryParseTempPackageCacheDirectoryFileName(string directoryPath)
    {
        var fileName = Path.GetFileName(directoryPath);
        if (!fileName.StartsWith(SearchPrefix))
        {
            return FSharpOption<TempPackageCacheDirectoryInfo>.None;
        }

        // A ULID holds no hyphen, so any extra hyphen, such as one in a negative process id, gives
        // more than two parts and None.
        var parts = fileName.Substring(SearchPrefix.Length).Split('-', StringSplitOptions.None);
        if (parts.Length != 2)
        {
            return FSharpOption<TempPackageCacheDirectoryInfo>.None;
        }

        // Both parts are parsed before the check, and a failure in either part gives None.
        var hasProcessId = int.TryParse(parts[0], out var processId);
        var hasId = Ulid.TryParse(parts[1], out var id);
        if (hasProcessId && hasId)
        {
            return FSharpOption<TempPackageCacheDirectoryInfo>.Some(
                new TempPackageCacheDirectoryInfo(directoryPath, processId, id));
        }

        return FSharpOption<TempPackageCacheDirectoryInfo>.None;
    }

    public static IEnumerable<TempPackageCacheDirectoryInfo> FindTempPackageCacheDirectories()
    {
        var cacheRoot = Path.Combine(PrismEnv.LocalApplicationDataPath, "PackageCache");
        var options = new EnumerationOptions
        {
            IgnoreInaccessible = true,
            RecurseSubdirectories = false,
            MatchCasing = MatchCasing.PlatformDefault
        };

        // Casing follows the platform default, and inaccessible folders are skipped instead of
        // throwing.
        foreach (var directory in Directory.EnumerateDirectories(cacheRoot, SearchPrefix + "*", options))
        {
            var info = TryParseTempPackageCacheDirectoryFileName(directory);
            // An F# None option is null, so only names that parsed are yielded.
            if (info != null)
            {
                yield return info.Value;
            }
        }
    }

    public static IEnumerable<TempPackageCacheDirectoryInfo> FindAbandonedTempPackageCacheDirectories()
    {
        // Liveness is checked per directory at the time of enumeration, so a second enumeration
        // may give a different result.
        return FindTempPackageCacheDirectories()
            .Where(info => !IsAlivePrismProcess(info.processId));
    }
}
