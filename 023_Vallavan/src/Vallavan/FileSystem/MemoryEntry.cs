namespace Vallavan.FileSystem;

using System;
using System.Collections;
using System.Diagnostics;
using System.IO;
using System.Diagnostics.CodeAnalysis;
using System.Runtime.CompilerServices;
using Microsoft.FSharp.Collections;
using Microsoft.FSharp.Core;
using static Microsoft.FSharp.Core.ExtraTopLevelOperators;
using static Microsoft.FSharp.Core.LanguagePrimitives.HashCompare;


/// <summary>
/// Base-class of memory structures.
/// </summary>
[Serializable]
[RequireQualifiedAccess]
[DebuggerDisplay("{__DebugDisplay(),nq}")]
[CompilationMapping(SourceConstructFlags.SumType)]
public abstract partial class MemoryEntry : IEquatable<MemoryEntry>, IStructuralEquatable
{
    [DynamicDependency(DynamicallyAccessedMemberTypes.PublicFields | DynamicallyAccessedMemberTypes.NonPublicFields | DynamicallyAccessedMemberTypes.PublicNestedTypes | DynamicallyAccessedMemberTypes.NonPublicNestedTypes | DynamicallyAccessedMemberTypes.PublicProperties | DynamicallyAccessedMemberTypes.NonPublicProperties, typeof(MemoryEntry))]
    [DebuggerNonUserCode]
    internal MemoryEntry() {}

    /// <summary>A directory with children.</summary>
    /// <param name="_dir">The directory.</param>
    [CompilationMapping(SourceConstructFlags.UnionCase, 0)]
    [DebuggerNonUserCode]
    public static MemoryEntry NewDirectory(MemoryDirectory _dir) => new Directory(_dir);
    /// <summary>gets whether it's a <see cref="MemoryEntry.Directory" />.</summary>
    /// <value>Returns true if it's a <see cref="MemoryEntry.Directory" /> (otherwise false).</value>
    [DebuggerNonUserCode]
    [DebuggerBrowsable(DebuggerBrowsableState.Never)]
    public bool IsDirectory => this is Directory;

    /// <summary>An in-memory file.</summary>
    /// <param name="_file">The file.</param>
    [CompilationMapping(SourceConstructFlags.UnionCase, 1)]
    [DebuggerNonUserCode]
    public static MemoryEntry NewFile(MemoryFile _file) => new File(_file);
    /// <summary>gets whether it's a <see cref="MemoryEntry.File" />.</summary>
    /// <value>Returns true if it's a <see cref="MemoryEntry.File" /> (otherwise false).</value>
    [DebuggerNonUserCode]
    [DebuggerBrowsable(DebuggerBrowsableState.Never)]
    public bool IsFile => this is File;

    /// <summary>gets a tag representing the case.</summary>
    [DebuggerNonUserCode]
    [DebuggerBrowsable(DebuggerBrowsableState.Never)]
    public int Tag => (this is File ? 1 : 0);

    [SpecialName]
    [DebuggerNonUserCode]
    internal object __DebugDisplay() => PrintFormatToString<FSharpFunc<MemoryEntry, string>>(new PrintfFormat<FSharpFunc<MemoryEntry, string>, Unit, string, string>("%+0.8A")).Invoke(this);
    /// <summary>Converts the object to a string.</summary>
    /// <returns>A string representation of the object.</returns>
    public override string ToString() => PrintFormatToString<FSharpFunc<MemoryEntry, string>>(new PrintfFormat<FSharpFunc<MemoryEntry, string>, Unit, string, string>("%+A")).Invoke(this);

    /// <summary>Gets the hash code.</summary>
    /// <param name="comp">the comparison.</param>
    /// <returns>The hash code.</returns>
    public int GetHashCode(IEqualityComparer comp)
    {
        // The hash mixes the case tag (0 for Directory, 1 for File) with the payload hash, so a
        // directory and a file whose payloads hash alike still differ.
        if (this is Directory dir)
        {
            int tag = 0;
            // For tag 0 the shift term is 0, so this is -1640531527 plus the directory hash.
            return (-1640531527 + (GenericHashWithComparerIntrinsic(comp, dir._dir) + ((tag << 6) + (tag >> 2))));
        }
        else
        {
            File file = (File)this;
            int tag = 1;
            // For tag 1 the shift term is (1 << 6) + (1 >> 2) = 64, so this is -1640531527 + 64
            // plus the file hash.
            return (-1640531527 + (GenericHashWithComparerIntrinsic(comp, file._file) + ((tag << 6) + (tag >> 2))));
        }
    }
    /// <summary>Gets the hash code.</summary>
    /// <returns>The hash code.</returns>
    public sealed override int GetHashCode() => GetHashCode(LanguagePrimitives.GenericEqualityComparer);

    /// <summary>Determine whether a union case has the same data contents as another instance of the same union case using the given comparer.</summary>
    /// <param name="obj">The object.</param>
    /// <param name="comp">The comparison.</param>
    /// <returns>Whether they are equal.</returns>
    public bool Equals(MemoryEntry obj, IEqualityComparer comp)
    {
        // Both entries must have the same case before their payloads are compared; entries of
        // different cases are never equal.
        if (this is { })
        {
            if (obj is { })
            {
                var thisTag = this is File ? 1 : 0;
                var objTag = obj is File ? 1 : 0;
                if (thisTag == objTag)
                {
                    if (this is Directory)
                    {
                        var x = (Directory)this;
                        var other = (Directory)obj;
                        return GenericEqualityWithComparerIntrinsic(comp, x._dir, other._dir);
                    }
                    else
                    {
                        var x = (File)this;
                        var other = (File)obj;
                        return GenericEqualityWithComparerIntrinsic(comp, x._file, other._file);
                    }
                }
                else
                {
                    return false;
                }
            }
            else
            {
                return false;
            }
        }
        else
        {
            // This is reached only if this is null, and then only a null argument counts as equal.
            return obj is null;
        }
    }

    /// <summary>Determine whether a union case has the same data contents as another using F#'s structural equality semantics.</summary>
    /// <param name="obj">The object.</param>
    /// <param name="comp">The comparison.</param>
    /// <returns>Whether they are equal structurally.</returns>
    public bool Equals(object obj, IEqualityComparer comp) => obj is MemoryEntry e ? Equals(e, comp) : false;

    /// <summary>Gets the parent directory object.</summary>
    public FSharpOption<MemoryDirectory> Parent => this switch
    {
        Directory dir => dir._dir.Parent,
        File file => file._file.Parent
    };
    /// <summary>Sets the parent directory object.</summary>
    public void SetParent(FSharpOption<MemoryDirectory> parent)
    {
        // The parent is set on the wrapped directory or file; an entry has no storage of its own.
        switch (this)
        {
            case Directory dir:
                dir._dir.Parent = parent;
                break;
            case File file:
                file._file.Parent = parent;
                break;
        }
    }
    /// <summary>Returns whether this memory entry is a file.</summary>
    /// <value>True if it is a file.</value>
    public bool HasFile => this switch
    {
        Directory dir => false,
        File file => true
    };
    /// <summary>Gets whether this memory entry is a directory.</summary>
    /// <value>True if it is a directory.</value>
    public bool HasDirectory => this switch
    {
        Directory dir => true,
        File file => false
    };
    /// <summary>Tries to get this memory entry as a file.</summary>
    /// <value>The result.</value>
    public FSharpOption<MemoryFile> TryFile => this switch
    {
        Directory dir => null,
        File f => FSharpOption<MemoryFile>.Some(f._file)
    };
    /// <summary>Tries to get this memory entry as a directory.</summary>
    /// <value>The result.</value>
    public FSharpOption<MemoryDirectory> TryDirectory => this switch
    {
        Directory dir => FSharpOption<MemoryDirectory>.Some(dir._dir),
        _ => null
    };
    /// <summary>Attempts to open this as a file or fails.</summary>
    /// <value>The result.</value>
    public Stream TryOpenRead
    {
        get
        {
            MemoryEntry @this = this;
            var file = @this.TryFile;
            if (file is null)
            {
                // Reading a directory throws a plain Exception rather than returning null.
                throw new Exception("Cannot open read stream from directory");
            }
            // Each call returns a new stream over the file's bytes, so readers do not share a
            // position.
            return file.Value.OpenRead;
        }
    }
    /// <summary>Attempts to resolve a structure path onto this node.</summary>
    /// <param name="path">The path to resolve.</param>
    /// <returns>Some node matching the path or null.</returns>
    public FSharpOption<MemoryEntry> Resolve(FilePath path)
    {
        MemoryEntry @this = this;
        // The path is split into segments and handed to the list overload, which walks the tree
        // one segment at a time.
        return @this.Resolve(ArrayModule.ToList(PathSyntax.PathSegments(path.item)));
    }

    /// <summary>Invalidates the path recursively.</summary>
    public void InvalidatePath()
    {
        switch (this)
        {
            case Directory dir:
                dir._dir.InvalidatePath();
                break;
            case File file:
                file._file.InvalidatePath();
                break;
        }
    }
    /// <summary>Gets the file system information.</summary>
    /// <value>The file system information.</value>
    public FileSystemInfo Info => this switch
    {
        Directory dir => FileSystemInfo.NewDirectory(dir._dir.Info),
        File file => FileSystemInfo.NewFile(file._file.Info)
    };
    /// <summary>Gets the file path of this node.</summary>
    /// <value>The file path.</value>
    public FilePath FilePath => this switch
    {
        Directory dir => FilePath.Make(dir._dir.Path).Value,
        File file => FilePath.Make(file._file.Path).Value
    };
    /// <summary>Gets the file name of this node.</summary>
    /// <value>The file name.</value>
    public FileName FileName => this switch
    {
        Directory dir => FileName.NewDirectory(FilePath.Make(dir._dir.Path).Value),
        File file => FileName.NewFile(FilePath.Make(file._file.Path).Value)
    };
    /// <summary>Creates a sequence that enumerates the children of this entry.</summary>
    /// <param name="depth">The recursion depth.</param>
    /// <returns>A sequence of names.</returns>
    public System.Collections.Generic.IEnumerable<FileName> Enumerate(PathRecursionDepth depth) => new FileSystemHelpers.DirectoryLoaders.EnumerateFileNamesEnumerator(this, depth, null, null, null, 0, default(FileName));

    /// <summary>Determine whether a union case has the same data contents as another instance of the same union case using F#'s structural equality semantics.</summary>
    /// <param name="obj">The object.</param>
    /// <returns>Whether it is equal by structure.</returns>
    public bool Equals(MemoryEntry obj)
    {
        if (this is { })
        {
            if (obj is { })
            {
                var thisTag = this is File ? 1 : 0;
                var objTag = obj is File ? 1 : 0;
                if (thisTag == objTag)
                {
                    if (this is Directory)
                    {
                        var x = (Directory)this;
                        var other = (Directory)obj;
                        // This overload uses ER equality semantics, while Equals with a comparer
                        // uses the comparer supplied.
                        return GenericEqualityERIntrinsic(x._dir, other._dir);
                    }
                    else
                    {
                        var x = (File)this;
                        var other = (File)obj;
                        return GenericEqualityERIntrinsic(x._file, other._file);
                    }
                }
                else
                {
                    return false;
                }
            }
            else
            {
                return false;
            }
        }
        else
        {
            return obj is null;
        }
    }

    /// <summary>Determine whether a union case has the same data contents as another using F#'s structural equality semantics.</summary>
    /// <param name="obj">The object.</param>
    /// <returns>Whether it's equal by structure.</returns>
    public sealed override bool Equals(object obj) => obj is MemoryEntry e ? Equals(e) : false;
    /// <summary>A directory with children.</summary>
    [Serializable]
    [SpecialName]
    [DebuggerTypeProxy(typeof(DirectoryDebugView))]
    [DebuggerDisplay("{__DebugDisplay(),nq}")]
    public class Directory : MemoryEntry
    {
        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        internal readonly MemoryDirectory _dir;
        [DebuggerNonUserCode]
        [DynamicDependency(DynamicallyAccessedMemberTypes.PublicFields | DynamicallyAccessedMemberTypes.NonPublicFields | DynamicallyAccessedMemberTypes.PublicProperties | DynamicallyAccessedMemberTypes.NonPublicProperties, typeof(MemoryEntry))]
        internal Directory(MemoryDirectory _dir)
        {
            this._dir = _dir;
        }

        /// <summary>Gets the directory of this case.</summary>
        [CompilationMapping(SourceConstructFlags.Field, 0, 0)]
        [DebuggerNonUserCode]
        public MemoryDirectory dir => _dir;
    }

    /// <summary>An in-memory file.</summary>
    [Serializable]
    [SpecialName]
    [DebuggerTypeProxy(typeof(FileDebugView))]
    [DebuggerDisplay("{__DebugDisplay(),nq}")]
    public class File : MemoryEntry
    {
        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        internal readonly MemoryFile _file;
        [DebuggerNonUserCode]
        [DynamicDependency(DynamicallyAccessedMemberTypes.PublicFields | DynamicallyAccessedMemberTypes.NonPublicFields | DynamicallyAccessedMemberTypes.PublicProperties | DynamicallyAccessedMemberTypes.NonPublicProperties, typeof(MemoryEntry))]
        internal File(MemoryFile _file)
        {
            this._file = _file;
        }

        /// <summary>Gets the file of this case.</summary>
        [CompilationMapping(SourceConstructFlags.Field, 1, 0)]
        [DebuggerNonUserCode]
        public MemoryFile file => _file;
    }

    [SpecialName]
    internal class DirectoryDebugView
    {
        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        internal Directory _obj;
        [DynamicDependency(DynamicallyAccessedMemberTypes.PublicFields | DynamicallyAccessedMemberTypes.NonPublicFields | DynamicallyAccessedMemberTypes.PublicProperties | DynamicallyAccessedMemberTypes.NonPublicProperties, typeof(MemoryEntry))]
        [DebuggerNonUserCode]
        public DirectoryDebugView(Directory obj)
        {
            _obj = obj;
        }

        [CompilationMapping(SourceConstructFlags.Field, 0, 0)]
        [DebuggerNonUserCode]
        public MemoryDirectory DirectoryValue => _obj._dir;
    }

    [SpecialName]
    internal class FileDebugView
    {
        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        internal File _obj;
        [DynamicDependency(DynamicallyAccessedMemberTypes.PublicFields | DynamicallyAccessedMemberTypes.NonPublicFields | DynamicallyAccessedMemberTypes.PublicProperties | DynamicallyAccessedMemberTypes.NonPublicProperties, typeof(MemoryEntry))]
        [DebuggerNonUserCode]
        public FileDebugView(File obj)
        {
            _obj = obj;
        }

        [CompilationMapping(SourceConstructFlags.Field, 1, 0)]
        [DebuggerNonUserCode]
        public MemoryFile FileValue => _obj._file;
    }
}
