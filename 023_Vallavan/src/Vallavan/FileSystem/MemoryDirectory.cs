/*
 * Models one directory of an in-memory tree: its name, creation and last-write times, an optional
 * parent, and a dictionary of named entries wrapped as MemoryEntry values. Adding or replacing an
 * entry links the child back to this directory and stamps lastWrite, while deletes and clears
 * stamp it only when something was actually removed. The full path sits in a lazy cache, and that
 * cache is invalidated through the whole subtree whenever the parent link changes. Lookups wrap
 * this directory as a MemoryEntry and let it resolve paths, and FromProviderAsync builds a whole
 * tree from an IFileProvider.
 */
using System;
using System.Collections.Generic;

using Microsoft.FSharp.Control;
using Microsoft.FSharp.Core;

using Vallavan.Basis;

using FileSystemHelpers;

namespace Vallavan.FileSystem
{
    [Serializable]
    public sealed partial class MemoryDirectory
    {
        /// <summary>
        /// The Add overloads use this value as the key in the parent's dictionary.
        /// </summary>
        internal string name;

        internal DateTimeOffset created;

        internal FSharpOption<MemoryDirectory> parent;

        internal DateTimeOffset lastWrite;

        internal Dictionary<string, MemoryEntry> files;

        /// <summary>
        /// Path and Info read the cached value through Value; InvalidatePath clears it.
        /// </summary>
        internal LazyCache<string> path;

        public FSharpOption<MemoryDirectory> Parent
        {
            get
            {
                return this.parent;
            }
            set
            {
                // Changing the parent clears the cached path of this directory and of every entry
                // below it, so paths are recomputed on the next read.
                this.parent = value;
                this.InvalidatePath();
                this.lastWrite = DateTimeOffset.Now;
            }
        }

        public void InvalidatePath()
        {
            this.path.Invalidate();
            // Each entry is asked to invalidate in turn, so the clearing reaches the whole
            // subtree.
            foreach (KeyValuePair<string, MemoryEntry> item in this.files)
            {
                item.Value.InvalidatePath();
            }
        }

        public string Name
        {
            get
            {
                return this.name;
            }
        }

        public ReadOnlySpan<char> Path
        {
            get
            {
                return this.path.Value.AsSpan();
            }
        }

        /// <summary>
        /// Returns the live dictionary; edits made through it skip the parent linking and lastWrite
        /// stamping done by the indexer and Add.
        /// </summary>
        public Dictionary<string, MemoryEntry> Items
        {
            get
            {
                return this.files;
            }
        }

        public DateTimeOffset Created
        {
            get
            {
                return this.created;
            }
        }

        public DateTimeOffset LastWrite
        {
            get
            {
                return this.lastWrite;
            }
        }

        public MemoryEntry this[string key]
        {
            get
            {
                // Throws KeyNotFoundException when the key is absent.
                return this.files[key];
            }
            set
            {
                // An existing entry under the same key is replaced; the new value is then pointed
                // at this directory.
                this.files[key] = value;
                value.SetParent(FSharpOption<MemoryDirectory>.Some(this));
                this.lastWrite = DateTimeOffset.Now;
            }
        }

        public void Delete(string key)
        {
            // A missing key is a no-op and leaves lastWrite unchanged.
            if (this.files.Remove(key))
                this.lastWrite = DateTimeOffset.Now;
        }

        public bool ContainsKey(string key)
        {
            return this.files.ContainsKey(key);
        }

        public int Count
        {
            get
            {
                return this.files.Count;
            }
        }

        public void Clear()
        {
            // Clearing an already empty directory keeps the old timestamp.
            if (this.files.Count == 0)
                return;
            this.files.Clear();
            this.lastWrite = DateTimeOffset.Now;
        }

        public FSharpOption<MemoryEntry> Resolve(FilePath path) => MemoryEntry.NewDirectory(this).Resolve(path);

        public FSharpOption<MemoryEntry> Resolve(FileName fileName)
        {
            FSharpOption<MemoryEntry> resolved = MemoryEntry.NewDirectory(this).Resolve(fileName.Path);
            if (resolved == null)
                return null;
            MemoryEntry entry = resolved.Value;
            // A directory entry is returned only when fileName.Tag is nonzero, and a non-directory
            // entry only when it is 0. For example, Tag 0 resolving to a directory gives true ==
            // false, so the result is None.
            return entry is MemoryEntry.Directory == (fileName.Tag != 0) ? FSharpOption<MemoryEntry>.Some(entry) : null;
        }

        public void Add(MemoryFile file, bool invalidate)
        {
            // True goes through the indexer, which calls SetParent on the wrapping entry; false
            // writes the dictionary directly and sets the file's Parent property.
            if (invalidate)
            {
                this[file.name] = MemoryEntry.NewFile(file);
            }
            else
            {
                this.files[file.name] = MemoryEntry.NewFile(file);
                file.Parent = FSharpOption<MemoryDirectory>.Some(this);
            }
            this.lastWrite = DateTimeOffset.Now;
        }

        public void Add(MemoryDirectory directory, bool invalidate)
        {
            if (invalidate)
            {
                this[directory.name] = MemoryEntry.NewDirectory(directory);
            }
            else
            {
                // Sets the parent field directly, bypassing the Parent setter, so the next two
                // lines repeat its invalidation and timestamp.
                this.files[directory.name] = MemoryEntry.NewDirectory(directory);
                directory.parent = FSharpOption<MemoryDirectory>.Some(this);
                directory.InvalidatePath();
                directory.lastWrite = DateTimeOffset.Now;
            }
            this.lastWrite = DateTimeOffset.Now;
        }

        public DirectoryInfo Info
        {
            get
            {
                var path = this.path.Value.AsSpan();
                // Builds the info from the cached path and this directory's last-write time.
                return new DirectoryInfo(FilePath.Make(path).Value, null, lastWrite, null);
            }
        }

        public static FSharpAsync<MemoryDirectory> FromProviderAsync(IFileProvider provider)
        {
            // Delay means no loading happens until the returned async is started, and
            // LoadRootDirectory then reads the provider.
            return ExtraTopLevelOperators.DefaultAsyncBuilder.Delay<MemoryDirectory>(new DirectoryLoaders.LoadRootDirectory(provider));
        }
    }
}
