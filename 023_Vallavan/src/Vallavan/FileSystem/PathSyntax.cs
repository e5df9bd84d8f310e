/*
 * Parses and normalises path strings. IsDotted, IsDotDotted and IsAltSeparated are cheap checks
 * that let NormalizePathSeparator and TryResolveDots skip work on plain paths. IsAncestorOf tests
 * containment by prefix, and FirstName and StripFirstName split a path at its first separator.
 * Separator data comes from PathSyntaxCache through internal properties. The nested FSharpFunc
 * classes carry the per-character mapping and tests that are passed to F# collection functions.
 */
using System;
using System.Buffers;
using System.Diagnostics;
using System.IO;
using System.Linq;
using System.Runtime;
using System.Runtime.CompilerServices;
using FileSystemHelpers;
using Microsoft.FSharp.Collections;
using Microsoft.FSharp.Core;
using static FileSystemHelpers.PathSyntaxCache;

namespace Vallavan.FileSystem;

[CompilationMapping(SourceConstructFlags.Module)]
[RequireQualifiedAccess]
public static partial class PathSyntax
{
    [CompilationMapping(SourceConstructFlags.Value)]
    internal static SearchValues<char> InvalidFileNameChars
    {
        get { return InvalidFileNameSearch; }
    }

    [CompilationMapping(SourceConstructFlags.Value)]
    internal static SearchValues<char> InvalidPathChars
    {
        get { return InvalidPathSearch; }
    }

    [CompilationMapping(SourceConstructFlags.Value)]
    internal static string DirectorySeparatorCharString
    {
        get { return DirectorySeparatorString; }
    }

    [CompilationMapping(SourceConstructFlags.Value)]
    internal static char DirectorySeparator
    {
        get { return PathSyntaxCache.DirectorySeparator; }
        // Writes the shared cache field. DirectorySeparatorCharString was built from the old value
        // and is not updated.
        set { PathSyntaxCache.DirectorySeparator = value; }
    }


    /// <summary>
    /// Maps every char through SeparatorNormalizer, keeping the length, so on Windows "a/b\c"
    /// becomes "a\b\c".
    /// </summary>
    internal static string normalizePathSeparator(string fileName)
    {
        return StringModule.Map(SeparatorNormalizer.Instance, fileName);
    }

    [CompilationMapping(SourceConstructFlags.Value)]
    internal static char[] SeparatorChars
    {
        get { return Separators; }
    }

    /// <summary>
    /// Empty input gives false. Any dot counts, so "file.txt" is dotted just as "./a" is.
    /// </summary>
    public static bool IsDotted(ReadOnlySpan<char> fileName)
    {
        return fileName.Length != 0 ? fileName.Contains(".", StringComparison.OrdinalIgnoreCase) : false;
    }

    /// <summary>
    /// Finds ".." anywhere, including inside a name such as "a..b".
    /// </summary>
    public static bool IsDotDotted(ReadOnlySpan<char> fileName)
    {
        return fileName.Length != 0 ? fileName.Contains("..", StringComparison.OrdinalIgnoreCase) : false;
    }

    public static bool IsAltSeparated(ReadOnlySpan<char> fileName)
    {
        return fileName.Length != 0 ? fileName.Contains(Path.AltDirectorySeparatorChar) : false;
    }


    public static bool IsAncestorOf(string candidateAncestorFileName, string candidateDescendantFileName,
        PathComparison comparison)
    {
        // Null on either side gives false. The descendant must be at least two chars longer,
        // leaving room for a separator and one more char. For "a/b" against "a/b/c", length 5 > 4
        // and the prefix matches, so index 3 is tested with IsPathSeparatorChar. "a/bc" fails at
        // that test, and "a/b/" fails the length test.
        if (candidateAncestorFileName != null && candidateDescendantFileName != null &&
            candidateDescendantFileName.Length > candidateAncestorFileName.Length + 1 &&
            candidateDescendantFileName.StartsWith(candidateAncestorFileName,
                comparison.Tag == 1 ? StringComparison.InvariantCultureIgnoreCase : StringComparison.InvariantCulture))
            return IsPathSeparatorChar(candidateDescendantFileName[candidateAncestorFileName.Length]);
        return false;
    }

    public static string NormalizePathSeparator(string path)
    {
        // Alternate separators become the primary one before trimming, so "/a\b/" on Windows
        // becomes "a\b". Only the primary separator is trimmed. A rooted Unix path keeps its
        // leading "/", so "/tmp/a/" becomes "/tmp/a".
        var trimmed = (IsAltSeparated(path)
            ? normalizePathSeparator(path)
            : path)
               .Trim(Path.DirectorySeparatorChar);
        // The root test uses the original path, because Trim has already removed its leading
        // separator.
        return IsUnixRooted(path) ? DirectorySeparatorCharString + trimmed : trimmed;
    }

    /// <summary>
    /// True for a path that starts at the root of a Unix file system ("/..."); always false on
    /// Windows, where the leading separator is trimmed as before.
    /// </summary>
    internal static bool IsUnixRooted(string path) =>
        Path.DirectorySeparatorChar == '/' && path != null && path.Length > 0 && path[0] == '/';

    /// <summary>
    /// Removes "." and empty segments and applies ".." to the preceding segment; returns None on
    /// null input or when ".." climbs above the start. Example: "a/./b/../c" gives "a" + separator
    /// + "c". Leading separators are dropped, except the root "/" of a rooted Unix path.
    /// </summary>
    public static FSharpOption<string> TryResolveDots(string path)
    {
        if (path == null)
            return null;

        // Paths without any dot are returned as given, so doubled separators such as "a//b" are
        // kept; a dotted path is rebuilt instead.
        if (!IsDotted(path))
            return FSharpOption<string>.Some(path);

        var array = ListModule.OfArray(path.Split(
            new char[] { Path.DirectorySeparatorChar, Path.AltDirectorySeparatorChar }));
        var fsharpList1 = FSharpList<string>.Empty;
        var flag1 = true;
        while (flag1 && array.TailOrNull != null)
        {
            var head = array.Head;
            array = array.Tail;
            // Drops "." and the empty segments produced by leading, trailing or doubled
            // separators.
            if (string.Equals(head, "") || string.Equals(head, "."))
                continue;
            if (string.Equals(head, ".."))
            {
                // The accepted segments form a stack, and ".." pops one. A ".." on an empty stack
                // stops the loop, so "a/../../b" yields None.
                if (fsharpList1.TailOrNull != null)
                    fsharpList1 = fsharpList1.TailOrNull;
                else
                    flag1 = false;
                continue;
            }

            fsharpList1 = FSharpList<string>.Cons(head, fsharpList1);
        }

        if (!flag1)
            return null;
        // Cons built the stack in reverse, so it is reversed before being joined with the primary
        // separator.
        var list = ListModule.Reverse(fsharpList1);
        var str = DirectorySeparatorCharString;
        var joined = StringModule.Concat(str, list);
        return FSharpOption<string>.Some(IsUnixRooted(path) ? str + joined : joined);
    }


    public static string StripFirstName(string path)
    {
        // Null, empty and whitespace input is returned as is.
        if (string.IsNullOrWhiteSpace(path))
            return path;

        // The first separator is found with IsPathSeparatorChar, so "a/b/c" gives index 1 and
        // returns "b/c". A lone trailing separator, as in "a/", gives "".
        var fsharpOption1 = SeqModule.TryFindIndex(SeparatorCharPredicate.Instance, path);
        if (fsharpOption1 is null)
            return "";

        var fsharpOption2 = fsharpOption1;
        var index = fsharpOption2.Value;
        return index == path.Length - 1 ? "" : path.Substring(index + 1);
    }


    public static ReadOnlySpan<char> FirstName(ReadOnlySpan<char> path)
    {
        // IsWhiteSpace is also true for an empty span, so an empty path returns empty.
        if (path.IsWhiteSpace())
            return ReadOnlySpan<char>.Empty;

        // Splits on all four SeparatorChars, including the path-list and volume separators, so
        // "a/b" gives "a". A first separator at the very end, as in "abc/", yields an empty span
        // rather than "abc".
        var num = path.IndexOfAny(SeparatorChars);
        if (num == -1)
            return path;

        return num == path.Length - 1 ? ReadOnlySpan<char>.Empty : path.Slice(0, num);
    }

    [Serializable]
    internal sealed class SeparatorNormalizer : FSharpFunc<char, char>
    {
        [DebuggerNonUserCode]
        internal SeparatorNormalizer()
        {
        }

        /// <summary>
        /// Maps both directory separators to the primary one and leaves other chars alone;
        /// normalizePathSeparator applies it to each char.
        /// </summary>
        public override char Invoke(char ch)
        {
            return ch == Path.DirectorySeparatorChar || ch == Path.AltDirectorySeparatorChar
                ? Path.DirectorySeparatorChar
                : ch;
        }

        internal static readonly SeparatorNormalizer Instance = new SeparatorNormalizer();
    }

    [Serializable]
    internal sealed class SeparatorCharTest : FSharpFunc<char, bool>
    {
        [DebuggerNonUserCode]
        internal SeparatorCharTest()
        {
        }

        public override bool Invoke(char ch)
        {
            return IsPathSeparatorChar(ch);
        }

        internal static readonly SeparatorCharTest Instance = new SeparatorCharTest();
    }

    [Serializable]
    internal sealed class SeparatorCharPredicate : FSharpFunc<char, bool>
    {
        [DebuggerNonUserCode]
        internal SeparatorCharPredicate()
        {
        }

        /// <summary>
        /// StripFirstName passes this to SeqModule.TryFindIndex to locate the first separator.
        /// </summary>
        public override bool Invoke(char ch)
        {
            return IsPathSeparatorChar(ch);
        }

        internal static readonly SeparatorCharPredicate Instance = new SeparatorCharPredicate();
    }
}
