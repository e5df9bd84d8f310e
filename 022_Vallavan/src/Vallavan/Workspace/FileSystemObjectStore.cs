using System;
using System.Collections.Generic;
using System.IO;

using FSharp.Control;
using Microsoft.FSharp.Collections;
using Microsoft.FSharp.Core;

using Vallavan.IO.FS;
using Vallavan.Syntax;

namespace Vallavan.Workspace
{
    /// <summary>
    /// Represents a basic file system object store frontend for an IFileSystem instance
    /// </summary>
    [Serializable]
    public sealed partial class FileSystemObjectStore : BasisObjectStore
    {
        internal IFileSystem system;
        internal Vallavan.ObjectParser.Parser.ObjectParser parser;
        internal FSharpOption<ObjectTextFileSystem> objectTextFileSystem;
        internal FSharpFunc<ObjectReference, bool> filter;

        internal FileSystemObjectStore(
            IFileSystem system,
            Vallavan.ObjectParser.Parser.ObjectParser parser,
            FSharpFunc<ObjectReference, bool> filter,
            FSharpOption<ObjectTextFileSystem> objectTextFileSystem)
        {
            this.system = system;
            this.parser = parser;
            this.filter = filter;
            this.objectTextFileSystem = objectTextFileSystem;
        }

        /// <summary>
        /// A store over the file system; when that is an object text file, its index gives the object names.
        /// </summary>
        public FileSystemObjectStore(IFileSystem system, Vallavan.ObjectParser.Parser.ObjectParser parser)
            : this(system, parser, null,
                system is ObjectTextFileSystem text ? FSharpOption<ObjectTextFileSystem>.Some(text) : null)
        {
        }

        /// <summary>
        /// This store always uses the "txt" extension regardless of layout.
        /// </summary>
        internal FileSystemResource Resolve(ObjectReference reference)
        {
            return ResolveExt(reference, "txt");
        }

        /// <summary>
        /// The layout is "type/id.ext" with a lower-case type folder, as an object text file system shows it.
        /// </summary>
        internal FileSystemResource ResolveExt(ObjectReference reference, string extension)
        {
            var id = reference.Id;
            if (!id.IsSome)
                throw new Exception($"Expected an object number in {reference}");
            var resource = FileSystemExtensions.Resource(system, FSharpList<string>.Empty)
                / reference.Type.ToString().ToLowerInvariant() / $"{id.Value}.{extension}";
            return FileSystemResource.NewFileResource(resource.System, resource.Path);
        }

        /// <summary>
        /// A file "type/id.txt" names an object (unless the filter excludes it); its name comes from the index when there is one.
        /// </summary>
        internal FSharpOption<Vallavan.Syntax.ObjectDescriptor> InterpretResource(FileSystemResource resource)
        {
            var path = resource.Path;
            if (path.Length != 2 || !string.Equals(path.Extension.TrimStart('.'), "txt", StringComparison.OrdinalIgnoreCase))
                return FSharpOption<Vallavan.Syntax.ObjectDescriptor>.None;
            if (!int.TryParse(path.NameSansExtension, out var id))
                return FSharpOption<Vallavan.Syntax.ObjectDescriptor>.None;
            var reference = ObjectReference.TryCreate(path.Parent.Name, id);
            if (reference == null || Excludes(reference.Value))
                return FSharpOption<Vallavan.Syntax.ObjectDescriptor>.None;
            var name = objectTextFileSystem == null ? null : objectTextFileSystem.Value.GetObjectName(reference.Value);
            return FSharpOption<Vallavan.Syntax.ObjectDescriptor>.Some(new Vallavan.Syntax.ObjectDescriptor(reference.Value, name == null ? "" : name.Value));
        }

        /// <summary>
        /// Returns the file system layer of this object store
        /// </summary>
        public IFileSystem FileSystemLayer => system;

        /// <summary>
        /// Returns the address of this file system backed object store
        /// </summary>
        public override Uri Address => system.Address;

        /// <summary>
        /// Returns the parser that this file system backed object store is configured to use
        /// </summary>
        public override Vallavan.ObjectParser.Parser.ObjectParser Parser => parser;

        /// <summary>Whether the store's filter leaves this object out.</summary>
        private bool Excludes(ObjectReference reference) => filter != null && !filter.Invoke(reference);

        public override bool Lookup(ObjectReference reference)
        {
            if (Excludes(reference))
            {
                return false;
            }
            var resource = Resolve(reference);
            return resource.Exists;
        }

        /// <summary>
        /// With an index, the name comes from the index instead of the file; the index is built
        /// lazily on the first lookup and reused afterwards.
        /// </summary>
        public override FSharpOption<Vallavan.Syntax.ObjectDescriptor> Descriptor(ObjectReference reference)
        {
            if (Excludes(reference))
            {
                return FSharpOption<Vallavan.Syntax.ObjectDescriptor>.None;
            }
            if (objectTextFileSystem == null)
            {
                return base.Descriptor(reference);
            }

            var index = objectTextFileSystem.Value;
            if (!index.Indexed)
            {
                index.BuildIndex();
            }

            var name = index.GetObjectName(reference);
            // A reference missing from the index yields None even if a file for it might exist.
            if (name == null)
            {
                return FSharpOption<Vallavan.Syntax.ObjectDescriptor>.None;
            }
            return FSharpOption<Vallavan.Syntax.ObjectDescriptor>.Some(new Vallavan.Syntax.ObjectDescriptor(reference, name.Value));
        }

        /// <summary>
        /// Unlike Read, there is no existence check here, so a missing object surfaces as whatever
        /// error the file system read raises.
        /// </summary>
        public override NavObject Load(ObjectReference reference)
        {
            var resource = Resolve(reference);
            using StreamReader reader = new StreamReader(system.Read(resource), parser.Encoding);
            return Vallavan.ObjectParser.Parser.ParseObjectSource(reader.ReadToEnd());
        }

        /// <summary>
        /// Returns None for a missing file; the caller owns the returned stream and must dispose
        /// it.
        /// </summary>
        public override FSharpOption<Stream> Read(ObjectReference reference)
        {
            var resource = Resolve(reference);
            if (resource.Exists)
            {
                return FSharpOption<Stream>.Some(resource.Read);
            }
            return FSharpOption<Stream>.None;
        }

        public override void Delete(ObjectReference reference)
        {
            var resource = Resolve(reference);
            resource.Delete();
        }

        public override string Get(ObjectReference reference)
        {
            var resource = Resolve(reference);
            return resource.ReadString(parser.Encoding);
        }

        public override ObjectReference Put(string source)
        {
            var reference = parser.ObjectDescriptorFromSource(source).Value.Reference;
            var resource = Resolve(reference);
            // The parent folder is allocated first so that writing the first object of a type does
            // not fail on a missing folder.
            resource.Parent.Alloc();
            resource.WriteString(source, parser.Encoding);
            return reference;
        }

        /// <summary>
        /// Lazy and rescanned on every enumeration; directories are filtered out first, and files
        /// the store cannot interpret are dropped.
        /// </summary>
        public override FSharp.Control.IAsyncEnumerable<Vallavan.Syntax.ObjectDescriptor> Scan()
        {
            return AsyncSeqExtensions.asyncSeq.Delay(FSharpFunc<Unit, FSharp.Control.IAsyncEnumerable<Vallavan.Syntax.ObjectDescriptor>>.FromConverter(_ =>
                AsyncSeq.choose(
                    FSharpFunc<FileSystemResource, FSharpOption<Vallavan.Syntax.ObjectDescriptor>>.FromConverter(InterpretResource),
                    AsyncSeq.filter(
                        FSharpFunc<FileSystemResource, bool>.FromConverter(res => !res.IsDirectory),
                        FileSystemExtensions.Resource(system, FSharpList<string>.Empty).DeepScan()))));
        }

        /// <summary>
        /// Gets an <code>bool</code> value indicating whether this object store supports
        /// updating through treated updates and indexed without treating everything as 
        /// cache misses
        /// </summary>
        public override bool SupportsUpdating => false;

        public override bool UpdatesAvailable => false;

        public override void ApplyUpdates()
        {
        }

        public override FSharpOption<int> MaxDegreeOfParallelism => system.MaxDegreeOfParallelism;

        public override bool SupportsDesignObject => false;

        /// <summary>
        /// Always throws; SupportsDesignObject is false, so callers should check it first.
        /// </summary>
        public override void DesignObject(ObjectReference reference)
        {
            throw new Exception("operation not supported");
        }
    }
}
