/*
 * Builds file-name predicates as F# function objects and adds helpers that turn a FileSystemInfo
 * or FileName into related values. Leaf predicates either return a constant or test a FileName's
 * path against a FilePathPattern, sometimes only for one kind of name. MappedFilter and
 * CombinedFilter wrap other predicates: MappedFilter feeds one result through a bool-to-bool
 * function, and CombinedFilter merges two results with a two-argument function. The stateless ones
 * (constants, negation, or, and) are shared through a static Instance. A ready-made ".git"
 * exclusion filter is built once when the class is first used.
 */
#nullable enable

using static FileSystemHelpers.FileFilters;
using System;
using System.Diagnostics;
using Microsoft.FSharp.Core;

namespace FileSystemHelpers
{
    static class FileFilters
    {
        /// <summary>
        /// Built once in the static constructor and shared by every caller; it is readonly, so it
        /// is never reassigned.
        /// </summary>
        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        internal static readonly global::Vallavan.FileSystem.FileNameFilter ExcludeGitFilter;

        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        internal static int CachedCount;

        static FileFilters()
        {
            // Passes a parent-segment pattern for ".git", with no second argument, to PathsExcept.
            ExcludeGitFilter = global::Vallavan.FileSystem.FileNameFilter.PathsExcept(global::Vallavan.FileSystem.FilePathPattern.NewParentSegment(".git", null));
        }

        /// <summary>
        /// Transforms another predicate's answer, for example pairing it with BoolNegation.Instance
        /// turns "matches" into "does not match".
        /// </summary>
        [Serializable]
        internal sealed class MappedFilter : FSharpFunc<global::Vallavan.FileSystem.FileName, bool>
        {
            public FSharpFunc<bool, bool> mapping;

            public FSharpFunc<global::Vallavan.FileSystem.FileName, bool> Filter;

            [DebuggerNonUserCode]
            internal MappedFilter(FSharpFunc<bool, bool> mapping, FSharpFunc<global::Vallavan.FileSystem.FileName, bool> filter)
            {
                this.mapping = mapping;
                this.Filter = filter;
            }

            /// <summary>
            /// Runs Filter first and hands its bool to mapping; if Filter gives true and mapping is
            /// BoolNegation, the result is false.
            /// </summary>
            public override bool Invoke(global::Vallavan.FileSystem.FileName x)
            {
                return mapping.Invoke(Filter.Invoke(x));
            }
        }

        /// <summary>
        /// Merges the answers of two predicates with a curried two-argument function, such as
        /// BoolOr or BoolConjunction.
        /// </summary>
        [Serializable]
        internal sealed class CombinedFilter : FSharpFunc<global::Vallavan.FileSystem.FileName, bool>
        {
            public FSharpFunc<bool, FSharpFunc<bool, bool>> merge;

            public FSharpFunc<global::Vallavan.FileSystem.FileName, bool> Second;

            public FSharpFunc<global::Vallavan.FileSystem.FileName, bool> First;

            /// <summary>
            /// The constructor takes the second predicate before the first, so callers must pass
            /// them in that order to keep First and Second as intended.
            /// </summary>
            [DebuggerNonUserCode]
            internal CombinedFilter(FSharpFunc<bool, FSharpFunc<bool, bool>> merge, FSharpFunc<global::Vallavan.FileSystem.FileName, bool> second, FSharpFunc<global::Vallavan.FileSystem.FileName, bool> first)
            {
                this.merge = merge;
                this.Second = second;
                this.First = first;
            }

            public override bool Invoke(global::Vallavan.FileSystem.FileName x)
            {
                // Both First and Second always run before merge sees their results, so a true from
                // First under BoolOr does not skip Second. Side effects and costs of both
                // predicates always happen.
                return FSharpFunc<bool, bool>.InvokeFast(merge, First.Invoke(x), Second.Invoke(x));
            }
        }

        /// <summary>
        /// Shared negation step for MappedFilter; it holds no state, so the single Instance can be
        /// reused everywhere.
        /// </summary>
        [Serializable]
        internal sealed class BoolNegation : FSharpFunc<bool, bool>
        {
            [DebuggerNonUserCode]
            internal BoolNegation()
            {
            }

            public override bool Invoke(bool value)
            {
                return !value;
            }

            internal static readonly BoolNegation Instance = new BoolNegation();
        }

        [Serializable]
        internal sealed class BoolOr : OptimizedClosures.FSharpFunc<bool, bool, bool>
        {
            [DebuggerNonUserCode]
            internal BoolOr()
            {
            }

            /// <summary>
            /// Gives true if either input is true: (true, x) gives true, and (false, b) gives b.
            /// Both inputs have already been computed by the caller.
            /// </summary>
            public override bool Invoke(bool a, bool b)
            {
                if (a)
                {
                    return true;
                }
                return b;
            }

            internal static readonly BoolOr Instance = new BoolOr();
        }

        /// <summary>
        /// Logical AND for CombinedFilter; (true, false) gives false and only (true, true) gives
        /// true.
        /// </summary>
        [Serializable]
        internal sealed class BoolConjunction : OptimizedClosures.FSharpFunc<bool, bool, bool>
        {
            [DebuggerNonUserCode]
            internal BoolConjunction()
            {
            }

            public override bool Invoke(bool a, bool b)
            {
                return a && b;
            }

            internal static readonly BoolConjunction Instance = new BoolConjunction();
        }

        /// <summary>
        /// Constant predicate that rejects every name without looking at it; AlwaysTrue below is
        /// its accepting counterpart.
        /// </summary>
        [Serializable]
        internal sealed class AlwaysFalse : FSharpFunc<global::Vallavan.FileSystem.FileName, bool>
        {
            [DebuggerNonUserCode]
            internal AlwaysFalse()
            {
            }

            public override bool Invoke(global::Vallavan.FileSystem.FileName fileName)
            {
                return false;
            }

            internal static readonly AlwaysFalse Instance = new AlwaysFalse();
        }

        [Serializable]
        internal sealed class AlwaysTrue : FSharpFunc<global::Vallavan.FileSystem.FileName, bool>
        {
            [DebuggerNonUserCode]
            internal AlwaysTrue()
            {
            }

            public override bool Invoke(global::Vallavan.FileSystem.FileName fileName)
            {
                return true;
            }

            internal static readonly AlwaysTrue Instance = new AlwaysTrue();
        }

        /// <summary>
        /// Accepts any name, file or directory, whose path satisfies the pattern's compiled test;
        /// PatternNotMatch below is its exact opposite.
        /// </summary>
        [Serializable]
        internal sealed class PatternMatch : FSharpFunc<global::Vallavan.FileSystem.FileName, bool>
        {
            public global::Vallavan.FileSystem.FilePathPattern pattern;

            [DebuggerNonUserCode]
            internal PatternMatch(global::Vallavan.FileSystem.FilePathPattern pattern)
            {
                this.pattern = pattern;
            }

            public override bool Invoke(global::Vallavan.FileSystem.FileName fn)
            {
                // Calls Compile on the stored pattern on every invocation, then tests the raw path
                // value held in fn.Path.item.
                return pattern.Compile.Invoke(fn.Path.item);
            }
        }

        [Serializable]
        internal sealed class PatternNotMatch : FSharpFunc<global::Vallavan.FileSystem.FileName, bool>
        {
            public global::Vallavan.FileSystem.FilePathPattern pattern;

            [DebuggerNonUserCode]
            internal PatternNotMatch(global::Vallavan.FileSystem.FilePathPattern pattern)
            {
                this.pattern = pattern;
            }

            public override bool Invoke(global::Vallavan.FileSystem.FileName fn)
            {
                return !pattern.Compile.Invoke(fn.Path.item);
            }
        }

        /// <summary>
        /// Accepts only names with Tag 0 whose path also matches. Map below builds a directory only
        /// for Tag 1, so a Tag 1 name is rejected here without the pattern being consulted.
        /// </summary>
        [Serializable]
        internal sealed class FilePatternMatch : FSharpFunc<global::Vallavan.FileSystem.FileName, bool>
        {
            public global::Vallavan.FileSystem.FilePathPattern pattern;

            [DebuggerNonUserCode]
            internal FilePatternMatch(global::Vallavan.FileSystem.FilePathPattern pattern)
            {
                this.pattern = pattern;
            }

            public override bool Invoke(global::Vallavan.FileSystem.FileName fn)
            {
                // The && stops early, so the pattern runs only for Tag 0 names.
                return fn.Tag == 0 && pattern.Compile.Invoke(fn.Path.item);
            }
        }

        /// <summary>
        /// Lets every name whose Tag is not 0 through, and checks the pattern only for Tag 0 names.
        /// </summary>
        [Serializable]
        internal sealed class DirectoriesOrMatchingFiles : FSharpFunc<global::Vallavan.FileSystem.FileName, bool>
        {
            public global::Vallavan.FileSystem.FilePathPattern pattern;

            [DebuggerNonUserCode]
            internal DirectoriesOrMatchingFiles(global::Vallavan.FileSystem.FilePathPattern pattern)
            {
                this.pattern = pattern;
            }

            public override bool Invoke(global::Vallavan.FileSystem.FileName fn)
            {
                return fn.Tag != 0 || pattern.Compile.Invoke(fn.Path.item);
            }
        }

        /// <summary>
        /// Like DirectoriesOrMatchingFiles but inverted for Tag 0 names: those pass only when the
        /// pattern does not match.
        /// </summary>
        [Serializable]
        internal sealed class DirectoriesOrNonMatchingFiles : FSharpFunc<global::Vallavan.FileSystem.FileName, bool>
        {
            public global::Vallavan.FileSystem.FilePathPattern pattern;

            [DebuggerNonUserCode]
            internal DirectoriesOrNonMatchingFiles(global::Vallavan.FileSystem.FilePathPattern pattern)
            {
                this.pattern = pattern;
            }

            public override bool Invoke(global::Vallavan.FileSystem.FileName fn)
            {
                return fn.Tag != 0 || !pattern.Compile.Invoke(fn.Path.item);
            }
        }

        /// <summary>
        /// Mirror of DirectoriesOrMatchingFiles: Tag 0 names always pass and every other name must
        /// match the pattern.
        /// </summary>
        [Serializable]
        internal sealed class MatchingDirectoriesOrFiles : FSharpFunc<global::Vallavan.FileSystem.FileName, bool>
        {
            public global::Vallavan.FileSystem.FilePathPattern pattern;

            [DebuggerNonUserCode]
            internal MatchingDirectoriesOrFiles(global::Vallavan.FileSystem.FilePathPattern pattern)
            {
                this.pattern = pattern;
            }

            public override bool Invoke(global::Vallavan.FileSystem.FileName fn)
            {
                return fn.Tag == 0 || pattern.Compile.Invoke(fn.Path.item);
            }
        }

        /// <summary>
        /// Tag 0 names always pass; every other name passes only when the pattern does not match
        /// its path.
        /// </summary>
        [Serializable]
        internal sealed class NonMatchingDirectoriesOrFiles : FSharpFunc<global::Vallavan.FileSystem.FileName, bool>
        {
            public global::Vallavan.FileSystem.FilePathPattern pattern;

            [DebuggerNonUserCode]
            internal NonMatchingDirectoriesOrFiles(global::Vallavan.FileSystem.FilePathPattern pattern)
            {
                this.pattern = pattern;
            }

            public override bool Invoke(global::Vallavan.FileSystem.FileName fn)
            {
                return fn.Tag == 0 || !pattern.Compile.Invoke(fn.Path.item);
            }
        }
    }
}

namespace Vallavan.FileSystem
{
    [AutoOpen, CompilationMapping(SourceConstructFlags.Module)]
    public static partial class FileSystemInfoExtensions
    {
        /// <summary>
        /// The argument-count attribute records that the first parameter group takes one argument.
        /// </summary>
        [CompilationArgumentCounts(new int[]
        {
            1,
            0
        })]
        public static FSharpOption<FileName> ToFileName(FileSystemInfo info)
        {
            // Any info that is not a Directory is cast to File, so the result comes from either
            // FileNameOfDirectory or FileNameOfFile. An option is returned because those helpers
            // may produce none.
            return info is FileSystemInfo.Directory ? FileNameOfDirectory(((FileSystemInfo.Directory)info).item) : FileNameOfFile(((FileSystemInfo.File)info).item);
        }

        [CompilationArgumentCounts(new int[]
        {
            1,
            0
        })]
        public static FSharpOption<VersionInfo> GetVersionInfo(FileSystemInfo info)
        {
            // Reads the optional version stored on the directory or file payload. The same
            // Directory-or-File split as ToFileName applies.
            return info is FileSystemInfo.Directory ? ((FileSystemInfo.Directory)info).item.dirVersion : ((FileSystemInfo.File)info).item.fileVersion;
        }
    }

    [RequireQualifiedAccess, CompilationMapping(SourceConstructFlags.Module)]
    public static class FileNameModule
    {
        /// <summary>
        /// Rewrites the path inside a FileName while keeping its kind, so a directory stays a
        /// directory and a file stays a file.
        /// </summary>
        [CompilationArgumentCounts(new int[]
        {
            1,
            1
        })]
        public static FileName Map(FSharpFunc<FilePath, FilePath> mapping, FileName fileName)
        {
            // Tag 1 reads _directoryPath and rebuilds with NewDirectory; any other tag reads
            // _filePath and rebuilds with NewFile. For a Tag 1 name with path "a/b" and a mapping
            // that adds "x/" in front, the result is a directory with path "x/a/b".
            return fileName.Tag == 1 ? FileName.NewDirectory(mapping.Invoke(fileName._directoryPath)) : FileName.NewFile(mapping.Invoke(fileName._filePath));
        }
    }
}
