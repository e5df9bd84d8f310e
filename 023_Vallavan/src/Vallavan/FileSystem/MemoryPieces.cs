/*
 * Builds in-memory directories, files and a provider over a root directory, and resolves entries
 * by walking names down from an entry. Each entry works out its path on first use from its
 * parent's cached path, so paths follow the tree rather than being stored up front. Lookups in a
 * directory use the string comparer of its comparison, so the same case rules apply wherever names
 * are matched.
 */
using System;
using System.Collections.Generic;
using Microsoft.FSharp.Collections;
using Microsoft.FSharp.Core;
using Vallavan.Basis;

namespace Vallavan.FileSystem
{
    public sealed partial class MemoryDirectory
    {
        /// <summary>
        /// An empty directory; names of its entries compare as the comparison says. A directory
        /// without a parent is a root, whose path is empty.
        /// </summary>
        public MemoryDirectory(string name, DateTimeOffset created, PathComparison comparison)
        {
            this.name = name;
            this.created = created;
            // A new directory counts as last written when it is created.
            lastWrite = created;
            parent = null;
            // Keys use the comparison's comparer, so with a case-insensitive comparison "A" and
            // "a" name the same entry.
            files = new Dictionary<string, MemoryEntry>(comparison.StringComparer);
            // A root's path is empty, so a child "b" of the root gets Path.Combine("", "b") = "b",
            // and its child "c" gets "b/c" on Unix.
            path = new LazyCache<string>(FSharpFunc<Unit, string>.FromConverter(_ =>
                parent is { Value: var p } ? System.IO.Path.Combine(p.path.Value, this.name) : ""));
        }

        /// <summary>The entries directly in this directory.</summary>
        public IEnumerable<MemoryEntry> Entries => files.Values;
    }

    public sealed partial class MemoryFile
    {
        public MemoryFile(string name, byte[] data, DateTimeOffset created)
        {
            this.name = name;
            this.data = data;
            this.created = created;
            lastWrite = created;
            parent = null;
            // Unlike a directory, a file without a parent takes its own name as its path instead
            // of an empty one.
            path = new LazyCache<string>(FSharpFunc<Unit, string>.FromConverter(_ =>
                parent is { Value: var p } ? System.IO.Path.Combine(p.path.Value, this.name) : this.name));
        }
    }

    public sealed partial class MemoryFileProvider
    {
        public MemoryFileProvider(MemoryDirectory root, PathComparison comparison)
        {
            this.root = root;
            this.comparison = comparison;
            gate = new System.Threading.Lock();
            created = DateTimeOffset.Now;
            resource = new Uri("memory:///" + Uri.EscapeDataString(root.name ?? ""));
            rootDir = MemoryEntry.NewDirectory(root);
        }
    }

    public abstract partial class MemoryEntry
    {
        /// <summary>
        /// Walks down the directories one name at a time; None when a name is missing or a file
        /// stands where a directory is needed.
        /// </summary>
        public FSharpOption<MemoryEntry> Resolve(FSharpList<string> segments)
        {
            MemoryEntry current = this;
            foreach (var segment in segments)
            {
                // Returning null here means None. For example, resolving [a; b] where a is a file
                // stops at b.
                if (current is not Directory dir || !dir._dir.files.TryGetValue(segment, out var next))
                    return null;
                current = next;
            }
            // An empty segment list yields Some of the starting entry itself.
            return FSharpOption<MemoryEntry>.Some(current);
        }
    }
}

namespace FileSystemHelpers
{
    internal static partial class DirectoryLoaders
    {
        internal sealed partial class EnumerateFileNamesEnumerator
        {
            public EnumerateFileNamesEnumerator(Vallavan.FileSystem.MemoryEntry @this, Vallavan.FileSystem.PathRecursionDepth depth, Vallavan.FileSystem.MemoryEntry @file, IEnumerator<Vallavan.FileSystem.MemoryEntry> @enum, IEnumerator<Vallavan.FileSystem.FileName> enum0, int State, Vallavan.FileSystem.FileName current)
            {
                this.@this = @this;
                this.depth = depth;
                this.@file = @file;
                this.@enum = @enum;
                this.enum0 = enum0;
                this.State = State;
                this.current = current;
            }
        }
    }
}
