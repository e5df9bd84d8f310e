/*
 * Maps CAL objects onto a default layout of lower-case type folders such as table or codeunit, for
 * the file-system store base class. Directory picks the folder when the base class resolves a
 * reference for writing or deleting. InterpretResource reads a scanned file back into a descriptor
 * from its folder name and numeric file name, so the two name lists must stay in step for written
 * objects to be found again.
 */
using System;
using System.Text.RegularExpressions;

using Microsoft.FSharp.Core;

using Vallavan.IO.FS;
using Vallavan.Syntax;

namespace Vallavan.Workspace
{
    /// <summary>
    /// Represents a file system backed object store with the default layout.
    /// </summary>
    [Serializable]
    public partial class DefaultFileSystemObjectStore : AbstractFileSystemObjectStore
    {
        internal Regex fileNameRegEx = new Regex(@"(?<TypeName>[a-zA-Z])(?<Id>\d+)?");

        internal DefaultFileSystemObjectStore(IFileSystem system, Vallavan.ObjectParser.Parser.ObjectParser parser)
            : base(system, parser)
        {
        }

        public override bool IsObjectDirectory(string name)
        {
            // Comparison is ordinal and case-sensitive, so "Table" is not accepted here; every
            // name listed matches one that Directory returns.
            return
                string.Equals(name, "table") ||
                string.Equals(name, "form") ||
                string.Equals(name, "page") ||
                string.Equals(name, "report") ||
                string.Equals(name, "codeunit") ||
                string.Equals(name, "dataport") ||
                string.Equals(name, "xmlport") ||
                string.Equals(name, "menusuite") ||
                string.Equals(name, "query");
        }

        public override FSharpOption<int> ObjectId(string name)
        {
            var values = Vallavan.Basis.Text.FailSafeGroupValues(fileNameRegEx, name);
            // Any result other than exactly one extracted value means the name is not read as an
            // object file name; the single value is then parsed as the id.
            if (values.Length != 1)
            {
                return FSharpOption<int>.None;
            }
            return FSharpOption<int>.Some(int.Parse(values.Head));
        }

        public override string Directory(ObjectType kind)
        {
            switch (kind)
            {
                case ObjectType.Codeunit: return "codeunit";
                case ObjectType.Table: return "table";
                case ObjectType.Form: return "form";
                case ObjectType.Page: return "page";
                case ObjectType.Report: return "report";
                case ObjectType.MenuSuite: return "menusuite";
                case ObjectType.Query: return "query";
                case ObjectType.XmlPort: return "xmlport";
                case ObjectType.Dataport: return "dataport";
                default:
                    // Kinds without a folder in this layout throw rather than yield a path, so
                    // Resolve fails for them.
                    throw new MatchFailureException("PrismForCAL\\src\\Workspace\\DefaultFileSystemObjectStore.fs", 69, 14);
            }
        }

        public override FSharpOption<Vallavan.Syntax.ObjectDescriptor> InterpretResource(FileSystemResource resource)
        {
            var path = resource.Path;
            // Paths of length one have no parent folder to name the type, so they are rejected
            // along with non-file resources.
            if (!(resource is FileSystemResource.FileResource) || !(path.Length > 1))
            {
                return FSharpOption<Vallavan.Syntax.ObjectDescriptor>.None;
            }
            if (!IsObjectFile(path.Name))
            {
                return FSharpOption<Vallavan.Syntax.ObjectDescriptor>.None;
            }
            var parentName = path.Parent.Name;
            if (!IsObjectDirectory(parentName))
            {
                return FSharpOption<Vallavan.Syntax.ObjectDescriptor>.None;
            }
            // For table/18.txt the parent is "table" and the name without extension is "18",
            // giving TryCreate("table", 18); a name like "18a.txt" fails here.
            if (!int.TryParse(System.IO.Path.GetFileNameWithoutExtension(path.Name), out var numericId))
            {
                return FSharpOption<Vallavan.Syntax.ObjectDescriptor>.None;
            }
            var reference = ObjectReference.TryCreate(parentName, numericId);
            if (reference == null)
            {
                return FSharpOption<Vallavan.Syntax.ObjectDescriptor>.None;
            }
            // No object name is read from the file; the descriptor carries only the reference.
            return FSharpOption<Vallavan.Syntax.ObjectDescriptor>.Some(new Vallavan.Syntax.ObjectDescriptor(reference.Value, null));
        }
    }
}
