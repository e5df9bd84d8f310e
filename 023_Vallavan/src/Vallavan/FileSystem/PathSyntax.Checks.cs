using System;
using System.IO;
using FileSystemHelpers;

namespace Vallavan.FileSystem;

public static partial class PathSyntax
{
    /// <summary>
    /// True for any entry of the separator set (directory, alternate directory, path-list and
    /// volume characters of the platform).
    /// </summary>
    public static bool IsPathSeparatorChar(char ch) => Array.IndexOf(PathSyntaxCache.Separators, ch) >= 0;

    /// <summary>
    /// Splits a path at directory separators and drops empty segments, so "a//b/" gives [a, b].
    /// </summary>
    public static string[] PathSegments(string path) =>
        string.IsNullOrEmpty(path)
            ? Array.Empty<string>()
            : path.Split([Path.DirectorySeparatorChar, Path.AltDirectorySeparatorChar], StringSplitOptions.RemoveEmptyEntries);

    /// <summary>
    /// A path is valid when it holds none of the platform's invalid path characters and no
    /// segment holds an invalid file name character.
    /// </summary>
    public static bool IsValidPath(ReadOnlySpan<char> path)
    {
        if (path.IndexOfAny(PathSyntaxCache.InvalidPathSearch) >= 0) return false;
        foreach (var range in path.SplitAny([Path.DirectorySeparatorChar, Path.AltDirectorySeparatorChar]))
        {
            var segment = path[range];
            // A drive or volume prefix ("C:") is allowed in the first segment only.
            if (range.Start.Value == 0 && segment.Length == 2 && segment[1] == Path.VolumeSeparatorChar) continue;
            if (segment.IndexOfAny(PathSyntaxCache.InvalidFileNameSearch) >= 0) return false;
        }
        return true;
    }

    /// <summary>
    /// A single name: not empty, not "." or "..", and free of invalid file name characters.
    /// </summary>
    public static bool IsValidPathSegment(string segment) =>
        !string.IsNullOrEmpty(segment)
        && segment != "." && segment != ".."
        && segment.AsSpan().IndexOfAny(PathSyntaxCache.InvalidFileNameSearch) < 0;
}
