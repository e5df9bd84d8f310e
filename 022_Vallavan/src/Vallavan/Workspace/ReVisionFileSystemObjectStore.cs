/*
 * Maps CAL objects onto the ReVision layout, whose type folders use capitalised names such as
 * Table or XMLport. Directory picks the folder when the base class resolves a reference.
 * InterpretResource identifies a scanned file only by its own name, written as the type and the
 * number separated by one space, and does not check which folder holds it.
 */
using System;
using System.Text.RegularExpressions;

using Microsoft.FSharp.Core;

using Vallavan.IO.FS;
using Vallavan.Syntax;

namespace Vallavan.Workspace
{
    /// <summary>
    /// Represents a file system backed object store with the ReVision layout.
    /// </summary>
    [Serializable]
    public sealed partial class ReVisionFileSystemObjectStore : AbstractFileSystemObjectStore
    {
        internal Regex fileNameRegEx = new Regex(@"(?<TypeName>[a-zA-Z])(?<Id>\d+)?");

        internal ReVisionFileSystemObjectStore(IFileSystem system, Vallavan.ObjectParser.Parser.ObjectParser parser)
            : base(system, parser)
        {
        }

        public override bool IsObjectDirectory(string name)
        {
            // Ordinal, case-sensitive match against the same capitalised names Directory returns;
            // the lower-case names of the default layout are not accepted.
            return
                string.Equals(name, "Table") ||
                string.Equals(name, "Form") ||
                string.Equals(name, "Page") ||
                string.Equals(name, "Report") ||
                string.Equals(name, "Codeunit") ||
                string.Equals(name, "Dataport") ||
                string.Equals(name, "XMLport") ||
                string.Equals(name, "MenuSuite") ||
                string.Equals(name, "Query");
        }

        public override FSharpOption<int> ObjectId(string name)
        {
            var values = Vallavan.Basis.Text.FailSafeGroupValues(fileNameRegEx, name);
            // Only a single extracted value counts as an id; anything else yields None.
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
                case ObjectType.Codeunit: return "Codeunit";
                case ObjectType.Table: return "Table";
                case ObjectType.Form: return "Form";
                case ObjectType.Page: return "Page";
                case ObjectType.Report: return "Report";
                case ObjectType.MenuSuite: return "MenuSuite";
                case ObjectType.Query: return "Query";
                // The folder for XmlPort is spelled XMLport here, matching the entry accepted by
                // IsObjectDirectory.
                case ObjectType.XmlPort: return "XMLport";
                case ObjectType.Dataport: return "Dataport";
                default:
                    // Kinds outside the nine listed throw, so references of those kinds cannot be
                    // resolved to a path.
                    throw new MatchFailureException("PrismForCAL\\src\\Workspace\\ReVisionFileSystemObjectStore.fs", 86, 14);
            }
        }

        public override FSharpOption<Vallavan.Syntax.ObjectDescriptor> InterpretResource(FileSystemResource resource)
        {
            if (!(resource is FileSystemResource.FileResource))
            {
                return FSharpOption<Vallavan.Syntax.ObjectDescriptor>.None;
            }
            var path = resource.Path;
            if (!IsObjectFile(path.Name))
            {
                return FSharpOption<Vallavan.Syntax.ObjectDescriptor>.None;
            }
            // For "Table 18.txt" the stem "Table 18" splits into "Table" and "18", giving
            // TryCreate("Table", 18); a stem with no space or with two spaces gives a part count
            // other than two and is skipped.
            var parts = System.IO.Path.GetFileNameWithoutExtension(path.Name).Split(' ', StringSplitOptions.None);
            if (parts.Length != 2)
            {
                return FSharpOption<Vallavan.Syntax.ObjectDescriptor>.None;
            }
            var typeOf = parts[0];
            var number = parts[1];
            if (!int.TryParse(number, out var id))
            {
                return FSharpOption<Vallavan.Syntax.ObjectDescriptor>.None;
            }
            var reference = ObjectReference.TryCreate(typeOf, id);
            // A null result from TryCreate makes the file be skipped like any other unreadable
            // name.
            if (reference == null)
            {
                return FSharpOption<Vallavan.Syntax.ObjectDescriptor>.None;
            }
            // As in the default layout, the descriptor has no object name.
            return FSharpOption<Vallavan.Syntax.ObjectDescriptor>.Some(new Vallavan.Syntax.ObjectDescriptor(reference.Value, null));
        }
    }
}
