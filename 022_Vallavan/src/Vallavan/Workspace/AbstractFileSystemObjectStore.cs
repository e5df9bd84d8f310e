using System;
using System.Collections.Generic;

using FSharp.Control;
using Microsoft.FSharp.Collections;
using Microsoft.FSharp.Core;

using Vallavan.IO.FS;
using Vallavan.Syntax;

namespace Vallavan.Workspace
{
    /// <summary>
    /// Represents an abstract object store backed by a file system
    /// </summary>
    [Serializable]
    public abstract partial class AbstractFileSystemObjectStore : BasisObjectStore
    {
        internal IFileSystem system;
        internal Vallavan.ObjectParser.Parser.ObjectParser parser;

        internal AbstractFileSystemObjectStore(IFileSystem system, Vallavan.ObjectParser.Parser.ObjectParser parser)
        {
            this.system = system;
            this.parser = parser;
        }

        /// <summary>
        /// Returns the file name portion of the file system path to the object store object with reference `ref`
        /// </summary>
        public abstract string FileName(ObjectReference reference);

        /// <summary>
        /// Returns the configured file extension for files in this file store
        /// </summary>
        public abstract string FileExtension();

        /// <summary>
        /// Tests whether a directory with the specified name is one of the object directories
        /// in this object store layout
        /// </summary>
        public abstract bool IsObjectDirectory(string name);

        /// <summary>
        /// Tests whether a file with the specified name maybe contains a definition of a
        /// CAL object
        /// </summary>
        public abstract bool IsObjectFile(string name);

        /// <summary>
        /// Extracts an object id from a filename.
        /// 
        /// Returns `None` if the filename cannot be interpreted as an object file name.
        /// </summary>
        /// <remarks>
        /// This method is used to interpret object references that come from parsing
        /// client-/user-generated code. The provided file name must match <em>exactly</em>.
        /// </remarks>
        public abstract FSharpOption<int> ObjectId(string name);

        /// <summary>
        /// Returns the object store directory for storing CAL objects of the specified
        /// `ObjectKind`
        /// </summary>
        public abstract string Directory(ObjectType kind);

        /// <summary>
        /// Interprets a file system resource in the context of this object store
        /// 
        /// Returns `Some ref` iff the resource `res` refers to an object of reference `ref`
        /// and `None` otherwise.
        /// </summary>
        public abstract FSharpOption<Vallavan.Syntax.ObjectDescriptor> InterpretResource(FileSystemResource resource);

        /// <summary>
        /// Builds the path root / type folder / "name.extension" from the layout-specific members,
        /// so it never touches the file system and works for objects that do not exist yet.
        /// </summary>
        internal FileSystemResource Resolve(ObjectReference reference)
        {
            var typeFolder = Directory(reference.ObjectType);
            var fileName = FileName(reference);
            var extension = FileExtension();
            var resource =
                FileSystemExtensions.Resource(system, FSharpList<string>.Empty) / typeFolder / $"{fileName}.{extension}";
            return FileSystemResource.NewFileResource(resource.System, resource.Path);
        }

        public override void Delete(ObjectReference reference)
        {
            var resource = Resolve(reference);
            resource.Delete();
        }

        public override ObjectReference Put(string source)
        {
            // The reference comes from the source text itself, so the target file is decided by
            // what the text declares, and an existing file for that reference is overwritten.
            var reference = parser.ObjectDescriptorFromSource(source).Value.Reference;
            var resource = Resolve(reference);
            // The type folder is allocated before writing so that the first object of a type can
            // be stored into a fresh tree.
            resource.Parent.Alloc();
            resource.WriteString(source, parser.Encoding);
            return reference;
        }

        public override FSharp.Control.IAsyncEnumerable<Vallavan.Syntax.ObjectDescriptor> Scan()
        {
            // Delayed so that nothing is scanned until enumeration starts, and each enumeration
            // rescans the whole tree (type folders and their files); directories are dropped before
            // interpretation and resources the layout cannot interpret are silently skipped.
            return AsyncSeqExtensions.asyncSeq.Delay(FSharpFunc<Unit, FSharp.Control.IAsyncEnumerable<Vallavan.Syntax.ObjectDescriptor>>.FromConverter(_ =>
                AsyncSeq.choose(
                    FSharpFunc<FileSystemResource, FSharpOption<Vallavan.Syntax.ObjectDescriptor>>.FromConverter(InterpretResource),
                    AsyncSeq.filter(
                        FSharpFunc<FileSystemResource, bool>.FromConverter(res => !res.IsDirectory),
                        FileSystemExtensions.Resource(system, FSharpList<string>.Empty).DeepScan()))));
        }
    }
}
