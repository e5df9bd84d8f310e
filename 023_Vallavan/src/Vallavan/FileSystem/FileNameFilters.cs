using Microsoft.FSharp.Core;

namespace Vallavan.FileSystem;

/// <summary>
/// Filters file names.
/// </summary>
[RequireQualifiedAccess]
public static class FileNameFilters
{
    /// <summary>
    /// An exclude filter on Git contents.
    /// </summary>
    public static FileNameFilter ExcludeGitContents => FileSystemHelpers.FileFilters.ExcludeGitFilter;
}
