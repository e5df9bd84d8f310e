/*
 * Holds process-wide path syntax data that is computed once. This covers search sets of the
 * platform's invalid file-name and path characters, the separator characters, and the primary
 * directory separator as a char and as a string. PathSyntax reads all of these through its own
 * properties.
 */
using System.Buffers;
using System.Diagnostics;
using System.IO;
using System.Runtime;
using System.Runtime.CompilerServices;
using Microsoft.FSharp.Core;

namespace FileSystemHelpers;

internal static class PathSyntaxCache
{
    [DebuggerBrowsable(DebuggerBrowsableState.Never)] internal static readonly SearchValues<char> InvalidFileNameSearch =
        SearchValues.Create(Path.GetInvalidFileNameChars());

    [DebuggerBrowsable(DebuggerBrowsableState.Never)] internal static readonly SearchValues<char> InvalidPathSearch =
        SearchValues.Create(Path.GetInvalidPathChars());

    /// <summary>
    /// Not readonly, because PathSyntax.DirectorySeparator can overwrite it.
    /// </summary>
    [DebuggerBrowsable(DebuggerBrowsableState.Never)] internal static char DirectorySeparator;

    [DebuggerBrowsable(DebuggerBrowsableState.Never)] internal static readonly string DirectorySeparatorString;

    /// <summary>
    /// Holds the path-list and volume separators as well as both directory separators, so code
    /// splitting on this array splits on more than directory boundaries.
    /// </summary>
    [DebuggerBrowsable(DebuggerBrowsableState.Never)]
    internal static readonly char[] Separators =
    {
        Path.DirectorySeparatorChar, Path.AltDirectorySeparatorChar, Path.PathSeparator, Path.VolumeSeparatorChar
    };

    [DebuggerBrowsable(DebuggerBrowsableState.Never)] internal static int Reserved;

    static PathSyntaxCache()
    {
        DirectorySeparator = Path.DirectorySeparatorChar;
        // Computed once here, so later writes to DirectorySeparator leave this string unchanged.
        DirectorySeparatorString = DirectorySeparator.ToString();
    }
}
