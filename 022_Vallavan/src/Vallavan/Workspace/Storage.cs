using System;
using System.Collections;
using System.Linq;
using System.Text;
using Microsoft.FSharp.Core;
using Vallavan.IO.FS;

namespace Vallavan.Workspace
{
    /// <summary>
    /// The root folder of a C/AL object store, as a full path.
    /// </summary>
    [Serializable]
    public sealed class ObjectStorePath : IEquatable<ObjectStorePath>, IStructuralEquatable, IComparable<ObjectStorePath>, IComparable
    {
        internal readonly string _Path;

        public ObjectStorePath(string path)
        {
            _Path = System.IO.Path.GetFullPath(path);
        }

        public string Path => _Path;

        public static ObjectStorePath NewObjectStorePath(string path) => new ObjectStorePath(path);

        public override string ToString() => _Path;

        public bool Equals(ObjectStorePath obj) => obj is not null && string.Equals(_Path, obj._Path, StringComparison.Ordinal);

        public override bool Equals(object obj) => obj is ObjectStorePath other && Equals(other);

        public bool Equals(object obj, IEqualityComparer comp) => Equals(obj);

        public override int GetHashCode() => StringComparer.Ordinal.GetHashCode(_Path);

        public int GetHashCode(IEqualityComparer comp) => GetHashCode();

        public int CompareTo(ObjectStorePath obj) => obj is null ? 1 : string.CompareOrdinal(_Path, obj._Path);

        public int CompareTo(object obj) => CompareTo(obj as ObjectStorePath);
    }

    /// <summary>
    /// A folder of C/AL object text files with the encoding and filter used to read it; opened by Storage.openStore.
    /// </summary>
    [Serializable]
    public sealed class StorageLocation
    {
        internal readonly ObjectStorePath _Root;
        internal readonly IFileSystem _FileSystem;
        internal readonly Vallavan.ObjectParser.Parser.ObjectParser _Parser;

        public StorageLocation(ObjectStorePath root, IFileSystem fileSystem, Vallavan.ObjectParser.Parser.ObjectParser parser)
        {
            _Root = root;
            _FileSystem = fileSystem;
            _Parser = parser;
        }

        public ObjectStorePath Root => _Root;

        public IFileSystem FileSystem => _FileSystem;

        public Vallavan.ObjectParser.Parser.ObjectParser Parser => _Parser;
    }

    /// <summary>
    /// Entry to the C/AL object stores.
    /// </summary>
    [CompilationMapping(SourceConstructFlags.Module)]
    public static class Storage
    {
        /// <summary>
        /// A folder store: files are read through a native file system on the root (filtered when a filter is given)
        /// and parsed with the given encoding.
        /// </summary>
        public static StorageLocation directory(ObjectStorePath root, Encoding encoding, FSharpOption<FileSystemFilter> filter)
        {
            FileSystemFilter fileFilter = filter == null ? FileSystemFilter.Empty : filter.Value;
            return new StorageLocation(root, new NativeFileSystem(root.Path, fileFilter), new Vallavan.ObjectParser.Parser.ObjectParser(encoding));
        }

        /// <summary>
        /// Opens the store with the layout the folder uses: "Table/Table 18.txt" when a type folder with a capital
        /// first letter stands in the root, else "table/18.txt".
        /// </summary>
        public static ObjectStore openStore(StorageLocation location)
        {
            ReVisionFileSystemObjectStore reVision = new ReVisionFileSystemObjectStore(location.FileSystem, location.Parser);
            bool isReVision = System.IO.Directory.Exists(location.Root.Path)
                && System.IO.Directory.EnumerateDirectories(location.Root.Path)
                    .Any(dir => reVision.IsObjectDirectory(System.IO.Path.GetFileName(dir)));
            return isReVision ? reVision : new DefaultFileSystemObjectStore(location.FileSystem, location.Parser);
        }

        /// <summary>
        /// The descriptors of all objects in the store, read lazily.
        /// </summary>
        public static FSharp.Control.IAsyncEnumerable<Vallavan.Syntax.ObjectDescriptor> scan(ObjectStore store) => store.Scan();
    }
}
