/*
 * Tries to rewrite a path using a named alias for a well-known folder, based on the folder's
 * location on this machine. The single-folder method takes its alias name from the enum value and
 * passes the folder path to RewritePathWithPatternAlias. The common method tries a fixed list of
 * folders in turn, then the temp folder, and keeps the first match.
 */
using System;
using System.IO;
using System.Linq;
using Microsoft.FSharp.Core;

namespace Vallavan.Basis;

[CompilationMapping(SourceConstructFlags.Module)]
[RequireQualifiedAccess]
public static partial class PathAliasing
{
    public static FSharpOption<PathAliasAnalysis> RewritePathWithSpecialFolderAlias(string? pathToAlias, Environment.SpecialFolder specialFolder, StringComparison stringComparison) =>
        RewritePathWithPatternAlias(pathToAlias, specialFolder.ToString(), Environment.GetFolderPath(specialFolder), stringComparison);

    /// <summary>
    /// Order matters because F# None is null, so each ?? moves to the next candidate and the first
    /// Some wins; Desktop is tried before Personal. The temp path loses one trailing separator, so
    /// "/tmp/" is matched as "/tmp". If nothing matches, the Error case carries the unchanged input
    /// path.
    /// </summary>
    public static FSharpResult<PathAliasAnalysis, string> RewritePathWithCommonAliasing(string? pathToAlias, StringComparison stringComparison) =>
        (RewritePathWithSpecialFolderAlias(pathToAlias, Environment.SpecialFolder.Desktop, stringComparison)
            ?? RewritePathWithSpecialFolderAlias(pathToAlias, Environment.SpecialFolder.Personal, stringComparison)
            ?? RewritePathWithSpecialFolderAlias(pathToAlias, Environment.SpecialFolder.CommonDocuments, stringComparison)
            ?? RewritePathWithSpecialFolderAlias(pathToAlias, Environment.SpecialFolder.LocalApplicationData, stringComparison)
            ?? RewritePathWithSpecialFolderAlias(pathToAlias, Environment.SpecialFolder.ApplicationData, stringComparison)
            ?? RewritePathWithPatternAlias(
                pathToAlias,
                "Temp",
                Path.GetTempPath() is var t
                && Path.DirectorySeparatorChar == t.Last()
                    ? t[..^1]
                    : t,
                stringComparison
            )) switch {
            null => FSharpResult<PathAliasAnalysis, string>.NewError(pathToAlias!),
            var p => FSharpResult<PathAliasAnalysis, string>.NewOk(p.Value),
        };
}
