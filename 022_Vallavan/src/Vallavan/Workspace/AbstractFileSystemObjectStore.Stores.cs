using System;
using System.IO;
using Microsoft.FSharp.Core;
using Vallavan.IO.FS;
using Vallavan.Syntax;

namespace Vallavan.Workspace
{
    public abstract partial class AbstractFileSystemObjectStore
    {
        /// <summary>Returns the address of the file system behind this store.</summary>
        public override Uri Address => system.Address;

        public override Vallavan.ObjectParser.Parser.ObjectParser Parser => parser;

        /// <summary>Objects are filed under their ids: a name reference finds none.</summary>
        public override bool Lookup(ObjectReference reference) => reference.Id.IsSome && Resolve(reference).Exists;

        /// <summary>None for a missing file; the caller owns the returned stream.</summary>
        public override FSharpOption<Stream> Read(ObjectReference reference)
        {
            var resource = Resolve(reference);
            return resource.Exists ? FSharpOption<Stream>.Some(resource.Read) : FSharpOption<Stream>.None;
        }

        public override FSharpOption<int> MaxDegreeOfParallelism => system.MaxDegreeOfParallelism;
    }

    public partial class DefaultFileSystemObjectStore
    {
        /// <summary>The object number, e.g. "18" for table 18 (stored as table/18.txt).</summary>
        public override string FileName(ObjectReference reference) => reference.Id.Value.ToString();

        public override string FileExtension() => "txt";

        public override bool IsObjectFile(string name) => name.EndsWith(".txt", StringComparison.OrdinalIgnoreCase);
    }

    public sealed partial class ReVisionFileSystemObjectStore
    {
        /// <summary>Type folder name and number, e.g. "Table 18" (stored as Table/Table 18.txt).</summary>
        public override string FileName(ObjectReference reference) => $"{Directory(reference.ObjectType)} {reference.Id.Value}";

        public override string FileExtension() => "txt";

        public override bool IsObjectFile(string name) => name.EndsWith(".txt", StringComparison.OrdinalIgnoreCase);
    }
}
