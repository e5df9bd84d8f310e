/*
 * Turns a PackageCachingStatus union value into display text and, where one exists, a progress
 * index. Both methods dispatch by pattern matching on the union's case.
 */
using Microsoft.FSharp.Core;
using Vallavan.Basis;

namespace Vallavan.Workspace;

public static class PackageCachingStatusExtensions
{
    /// <summary>
    /// Gets a human-readable description of the status.
    /// </summary>
    public static string GetStatusText(this PackageCachingStatus @this)
    {
        // Arms are tried in order: property patterns test cases that carry no data, and type
        // patterns unpack the cases that do. Anything unmatched falls back to "Starting".
        return @this switch
        {
            { IsStarting: true } => "Starting",
            { IsSeekingZipHeader: true } => "Seeking zip header",
            { IsSearchingForPackageManifestFile: true } => "Searching for manifest",
            { IsExtracingPackageManifestFile: true } => "Extracting manifest",
            { IsParsingPackageManifest: true } => "Parsing manifest",
            PackageCachingStatus.ParsingPackageManifestResult r => r.item.IsOk
                ? $"Package manifest parsed: {ModuleExtensions.Description(r.item.ResultValue)}"
                : $"Package manifest parse error: {r.item.ErrorValue.Message}",
            PackageCachingStatus.PackageTransactionCommit c => c.item.IsOk
                ? "Package cache committed"
                : "Package cache commit failure",
            PackageCachingStatus.ExtractingPackageFiles p => $"Extracting {p.item} package files",
            PackageCachingStatus.ExtractingPackageFile p => $"Extracting package file {p.item1.Name}",
            PackageCachingStatus.PartitioningSymbolFile p => p.item2.Total.IsNone
                ? $"Partitioning symbol file {p._objectPath.Name} (#{p.item2.Index})"
                : $"Partitioning symbol file {p._objectPath.Name} ({p.item2.PercentageString})",
            { IsMountedPackage: true } => "Mounted package",
            _ => "Starting"
        };
    }

    /// <summary>
    /// Gets the current progress index of the status.
    /// </summary>
    public static FSharpValueOption<ProgressIndex> TryGetProgressIndex(this PackageCachingStatus @this)
    {
        // Only PartitioningSymbolFile carries a progress index; every other case yields ValueNone.
        return @this switch
        {
            PackageCachingStatus.PartitioningSymbolFile p => FSharpValueOption<ProgressIndex>.NewValueSome(p.item2),
            _ => FSharpValueOption<ProgressIndex>.ValueNone
        };
    }
}
