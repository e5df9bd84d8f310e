using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.IO;
using System.Linq;
using Microsoft.FSharp.Core;
using Vallavan.Basis;

namespace Vallavan.FileSystem
{
    /// <summary>
    /// Wrapped discriminated union for controlled path creation and pattern matching
    /// </summary>
    [Serializable]
    [DebuggerDisplay("{Name}")]
    public readonly partial struct FilePath : IEquatable<FilePath>, IComparable<FilePath>, IComparable
    {
        /// <summary>
        /// Item may be null for a default(FilePath), which is why GetHashCode guards against null;
        /// most members assume it is not null.
        /// </summary>
        internal string Item { get; }

        private FilePath(string item)
        {
            Item = item;
        }

        #region Core Properties and Methods
        
        /// <summary>
        /// Gets the name of the file or directory
        /// </summary>
        public string Name => Item;

        /// <summary>
        /// Gets the file URL representation
        /// </summary>
        public Uri FileUri => new Uri(Path.GetFullPath(Item));

        /// <summary>
        /// Gets the parent directory path, fails if no parent exists
        /// </summary>
        public FilePath Parent => OptionModule.GetValue(TryParent);

        /// <summary>
        /// Gets the parent directory path if it exists
        /// </summary>
        public FSharpOption<FilePath> TryParent => Make(Path.GetDirectoryName(Item));

        /// <summary>
        /// Gets the first segment of the path (directory or filename)
        /// </summary>
        public ReadOnlySpan<char> FirstName => PathSyntax.FirstName(Item.AsSpan());

        /// <summary>
        /// Gets the last segment of the path (filename without directory)
        /// </summary>
        public ReadOnlySpan<char> LastName => Path.GetFileName(Item.AsSpan());

        /// <summary>
        /// Gets the last segment as a new FilePath
        /// </summary>
        public FilePath LastNameAsPath => New(Path.GetFileName(Item.AsSpan()).ToString());

        /// <summary>
        /// Gets whether this path is empty
        /// </summary>
        public bool IsEmpty => Item == "";

        /// <summary>
        /// Gets the path segments as an array
        /// </summary>
        public string[] Segments => PathSyntax.PathSegments(Item);

        /// <summary>
        /// Gets whether this path is rooted (absolute)
        /// </summary>
        public bool IsRooted => Path.IsPathRooted(Item);

        #endregion

        #region Name Comparison Methods

        /// <summary>
        /// Every comparison except CaseInsensitive falls back to case-sensitive invariant-culture
        /// comparison, which is not ordinal, so results can differ from Equals and CompareTo.
        /// </summary>
        private static StringComparison ToStringComparison(PathComparison comparison) =>
            comparison.Equals(PathComparison.CaseInsensitive)
                ? StringComparison.InvariantCultureIgnoreCase
                : StringComparison.InvariantCulture;

        /// <summary>
        /// Checks if this path has the same name as another using the specified comparison
        /// </summary>
        public bool HasName(FilePath other, PathComparison comparison) =>
            string.Equals(Item, other.Item, ToStringComparison(comparison));

        /// <summary>
        /// Checks if the first segment matches the specified name
        /// </summary>
        public bool HasFirstName(ReadOnlySpan<char> firstName, PathComparison comparison) =>
            FirstName.Equals(firstName, ToStringComparison(comparison));

        /// <summary>
        /// Checks if the last segment matches the specified name
        /// </summary>
        public bool HasLastName(ReadOnlySpan<char> lastName, PathComparison comparison) =>
            LastName.Equals(lastName, ToStringComparison(comparison));

        /// <summary>
        /// Checks if this path has the same last name as another path
        /// </summary>
        public bool HasLastName(FilePath other, PathComparison comparison) =>
            LastName.Equals(other.LastName, ToStringComparison(comparison));

        /// <summary>
        /// Checks if this path has the same name as another using Windows-style comparison (case-insensitive)
        /// </summary>
        public bool HasWindowsName(FilePath other) =>
            HasName(other, PathComparison.CaseInsensitive);

        /// <summary>
        /// Checks if this path is an ancestor of another path
        /// </summary>
        public bool IsAncestorOf(FilePath other, PathComparison comparison) =>
            PathSyntax.IsAncestorOf(Item, other.Item, comparison);

        #endregion

        #region Path Manipulation Methods

        /// <summary>
        /// Gets a path with the first name removed, if the result is a valid path
        /// </summary>
        public FSharpOption<FilePath> TryStripFirstName => Make(PathSyntax.StripFirstName(Item));

        /// <summary>
        /// Calculates the directory depth level of the path
        /// </summary>
        public int Depth => Item.Count(c => c == Path.DirectorySeparatorChar);

        /// <summary>
        /// Checks if this path has the same name as the specified string using Windows-style comparison (case-insensitive)
        /// </summary>
        public bool HasWindowsName(string other)
        {
            // A string that cannot be made into a FilePath never equals this path, so it returns
            // false instead of throwing.
            var nullableOtherPath = Make(other);
            
            if (nullableOtherPath is not { } nonNullableOtherPath)
            {
                return false;
            }

            return HasName(nonNullableOtherPath.Value, PathComparison.CaseInsensitive);
        }

        /// <summary>
        /// Combines this path with additional path segments
        /// </summary>
        public FilePath Combine(params string[] segments) =>
            OptionModule.GetValue(Make(Path.Combine(new[] { Item }.Concat(segments).ToArray())));

        /// <summary>
        /// Creates a new path with updated file extension
        /// </summary>
        public FilePath ChangeExtension(string extension) =>
            New(Path.ChangeExtension(Item, extension));

        /// <summary>
        /// Checks if the path has the specified extension using the given comparison
        /// </summary>
        public bool HasExtension(ReadOnlySpan<char> extension, PathComparison comparison) =>
            extension.Length > 0 && Item.AsSpan().EndsWith(extension, ToStringComparison(comparison));

        /// <summary>
        /// Combines this path with another FilePath
        /// </summary>
        public FilePath Combine(FilePath other) =>
            OptionModule.GetValue(TryCombine(other));

        /// <summary>
        /// Attempts to combine this path with another FilePath
        /// </summary>
        public FSharpOption<FilePath> TryCombine(FilePath other) =>
            Make(Path.Combine(Item, other.Item));

        /// <summary>
        /// Attempts to combine this path with a string path
        /// </summary>
        public FSharpOption<FilePath> TryCombine(string other) =>
            Make(Path.Combine(Item, other));

        /// <summary>
        /// Checks if this path matches the specified pattern
        /// </summary>
        public bool Matches(FilePathPattern pattern) =>
            pattern.Compile.Invoke(Item);

        #endregion

        #region Public Factory and Comparison Methods

        /// <summary>
        /// Gets the empty path
        /// </summary>
        public static FilePath Empty => new FilePath("");

        /// <summary>
        /// Attempts to create a valid FilePath from the given name
        /// </summary>
        /// <returns>Some FilePath if valid, None if invalid</returns>
        public static FSharpOption<FilePath> Make(ReadOnlySpan<char> name)
        {
            // Validation runs on the raw input, before separators are normalized and dots
            // resolved, so characters that are valid here must also be valid after both steps.
            if (!PathSyntax.IsValidPath(name))
            {
                // A null reference is how FSharpOption represents None.
                return null;
            }

            // The span is copied to a string here, after validation, so rejected input never
            // allocates.
            var str = name.ToString();
            var withSeparatorsFixed = PathSyntax.NormalizePathSeparator(str);
            // Resolving dots can still fail after validation passes, so a syntactically valid name
            // can still yield None.
            var dotResolved = PathSyntax.TryResolveDots(withSeparatorsFixed);

            // This is the only place a FilePath is built with content from outside, so every
            // FilePath other than Empty or the default struct has been validated, normalized and
            // dot-resolved.
            return dotResolved switch
            {
                null => null,
                { } x => FSharpOption<FilePath>.Some(new FilePath(x.Value))
            };
        }

        /// <summary>
        /// Creates a valid FilePath, failing if invalid
        /// </summary>
        public static FilePath Of(ReadOnlySpan<char> name) => 
            Make(name).Value;

        /// <summary>
        /// Creates a new FilePath from a span of characters
        /// </summary>
        public static FilePath New(ReadOnlySpan<char> name) => 
            Make(name).Value;

        /// <summary>
        /// Creates a new FilePath by combining multiple path segments
        /// </summary>
        public static FilePath New(params string[] names)
        {
            // Each pass folds every segment into one with Path.Combine, so the loop ends on the
            // second pass; an empty array makes Path.Combine return an empty string, which then
            // goes through Make.
            while (true)
            {
                if (names.Length == 1)
                {
                    return Make(names[0]).Value;
                }

                // Path.Combine restarts at any later rooted segment, so ("a", "C:\\b") yields
                // "C:\\b" rather than a nested path.
                names = new[] { Path.Combine(names) };
            }
        }

        /// <summary>
        /// Creates a new FilePath from a Uri
        /// </summary>
        public static FilePath New(Uri uri)
        {
            // FileInfo.FullName makes the path absolute against the current directory, so a
            // relative file URI gives a different result when the working directory changes.
            var fileInfo = new System.IO.FileInfo(uri.LocalPath);
            var fullName = fileInfo.FullName;
            // The first character is upper-cased so that a drive letter compares equal under the
            // ordinal Equals and CompareTo; for example "c:\\x" becomes "C:\\x". An empty full
            // name would throw here.
            return New($"{char.ToUpper(fullName[0])}{fullName.Substring(1)}");
        }

        /// <summary>
        /// Safely extracts a FilePath from an option type
        /// </summary>
        public static FilePath FromOption(FSharpOption<FilePath> fpOpt) => fpOpt != null ? fpOpt.Value : Empty;

        /// <summary>
        /// Gets the physical temporary directory path
        /// </summary>
        public static FilePath PhysicalTemp => New(Path.GetTempPath());

        /// <summary>
        /// Gets a physical temporary file path with .tmp extension
        /// </summary>
        public static FilePath PhysicalTempFile => New(Path.GetTempFileName());

        /// <summary>
        /// Gets a temporary path named after the current timestamp
        /// </summary>
        public static FilePath PhysicalTempTimestamp =>
            New(Path.GetTempPath()).Combine($"{DateTime.Now:yyyyMMddHHmmss}");

        /// <summary>
        /// Gets a temporary path named after the specified prefix and the current timestamp
        /// </summary>
        public static FilePath PhysicalTempTimestampWithPrefix(string prefix) =>
            New(Path.GetTempPath()).Combine($"{prefix}{DateTime.Now:yyyyMMddHHmmss}");

        /// <summary>
        /// Ordering is ordinal and case-sensitive, which matches Equals, so two paths that differ
        /// only in case are distinct and sort apart.
        /// </summary>
        public int CompareTo(FilePath other) => string.CompareOrdinal(Item, other.Item);

        /// <summary>
        /// A non-FilePath argument throws InvalidCastException, and a null argument throws on
        /// unboxing.
        /// </summary>
        public int CompareTo(object obj) => CompareTo((FilePath)obj);

        /// <summary>
        /// Equality is exact and ordinal; use FilePathEqualityComparer or HasName for
        /// case-insensitive matching.
        /// </summary>
        public bool Equals(FilePath other) => string.Equals(Item, other.Item);

        public override bool Equals(object obj) => obj is FilePath other && Equals(other);

        /// <summary>
        /// The null guard keeps default(FilePath) hashable, and it hashes the same as a null Item,
        /// which Equals also treats as equal.
        /// </summary>
        public override int GetHashCode() => Item?.GetHashCode() ?? 0;

        /// <summary>
        /// This adds a prefix and quotes, so it is not the raw path; use Name or Item to get the
        /// path text itself.
        /// </summary>
        public override string ToString() => $"FilePath \"{Item}\"";

        #endregion
    }

    /// <summary>
    /// Custom equality comparer for FilePath types that only considers the Item content
    /// </summary>
    [Serializable]
    public sealed partial class FilePathEqualityComparer : EqualityComparer<FilePath>
    {
        /// <summary>
        /// This must be set before Equals or GetHashCode is called; both dereference it.
        /// </summary>
        internal StringComparer strComp;

        /// <summary>
        /// Creates a new FilePathEqualityComparer with the specified comparison settings
        /// </summary>
        public static IEqualityComparer<FilePath> New(PathComparison comparison) =>
            new FilePathEqualityComparer(comparison);

        public override bool Equals(FilePath path1, FilePath path2) => 
            strComp.Equals(path1.Item, path2.Item);

        /// <summary>
        /// The constant only salts the hash; the hash still depends on strComp, so equal paths
        /// under that comparer hash the same.
        /// </summary>
        public override int GetHashCode(FilePath path) => 
            HashCode.Combine(345934598, strComp.GetHashCode(path.Item));
    }

    /// <summary>
    /// Represents a disposable directory for managing temporary or special paths
    /// </summary>
    [Serializable]
    [DebuggerDisplay("{Path}")]
    public sealed partial class DisposablePhysicalDirectory : IDisposable
    {
        /// <summary>
        /// The path is stored as given; Exists checks the disk each time it is read, not the state
        /// at construction.
        /// </summary>
        internal FilePath path;
        internal Serilog.ILogger logger;

        /// <summary>
        /// Creates a new physical directory at the specified path
        /// </summary>
        public static DisposablePhysicalDirectory Create(FilePath path, Serilog.ILogger logger)
        {
            // CreateDirectory also creates any missing parents and does not fail if the directory
            // already exists.
            Directory.CreateDirectory(path.Item);
            return new DisposablePhysicalDirectory(path, logger);
        }

        /// <summary>
        /// Creates a new physical directory or uses an existing one at the specified path
        /// </summary>
        public static DisposablePhysicalDirectory CreateOrUse(FilePath path, Serilog.ILogger logger)
        {
            path.Item.EnsureExists();
            return new DisposablePhysicalDirectory(path, logger);
        }

        /// <summary>
        /// Checks if the physical directory exists
        /// </summary>
        public bool Exists => Directory.Exists(path.Item);

        /// <summary>
        /// Creates a new subdirectory within the current directory
        /// </summary>
        public void CreateSubdirectory(FilePath subpath)
        {
            // GetValue throws when the combined path is invalid, before any directory is created.
            var fullPath = OptionModule.GetValue(path.TryCombine(subpath));
            Directory.CreateDirectory(fullPath.Item);
        }
    }
}
