using System;
using System.IO;
using Microsoft.FSharp.Core;

namespace Vallavan.Basis;

public static partial class PathAliasing
{
    /// <summary>
    /// Some when the path lies in (or is) the folder aliasTargetPath: the analysis names the alias
    /// and the part of the path below the folder. None for an empty path or folder, or a path
    /// outside the folder ("C:\Users\ab" is not inside "C:\Users\a").
    /// </summary>
    public static FSharpOption<PathAliasAnalysis> RewritePathWithPatternAlias(string? pathToAlias, string alias, string? aliasTargetPath, StringComparison stringComparison)
    {
        if (string.IsNullOrEmpty(pathToAlias) || string.IsNullOrEmpty(aliasTargetPath))
            return null;
        var target = aliasTargetPath.TrimEnd(Path.DirectorySeparatorChar, Path.AltDirectorySeparatorChar);
        if (target.Length == 0 || !pathToAlias.StartsWith(target, stringComparison))
            return null;
        var rest = pathToAlias.Substring(target.Length);
        if (rest.Length > 0 && rest[0] != Path.DirectorySeparatorChar && rest[0] != Path.AltDirectorySeparatorChar)
            return null;
        return FSharpOption<PathAliasAnalysis>.Some(new PathAliasAnalysis(pathToAlias, aliasTargetPath, alias, rest));
    }
}
