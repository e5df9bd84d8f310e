using System;
using System.Globalization;
using System.IO;
using Microsoft.FSharp.Core;
using Vallavan.Index;
using Vallavan.Syntax;

namespace IxdaRio.Reporting
{
    /// <summary>
    /// Source and target columns of an object dependency, read from the symbol index.
    /// </summary>
    internal static class ObjectGraphNodeColumns
    {
        /// <summary>
        /// The object reference of a node: syntactic nodes carry it, symbolic nodes are looked up.
        /// </summary>
        internal static ObjectReference GetObjectReference(this WorkspaceSymbolIndex symbols, ObjectGraphNode node) =>
            node is ObjectGraphNode.Syntactic syntactic
                ? syntactic.Item
                : symbols.Object(((ObjectGraphNode.Symbolic)node).Item).QualifiedNameReference.Object;

        /// <summary>
        /// The module of a symbolic node; a syntactic node belongs to no indexed module.
        /// </summary>
        internal static FSharpOption<Guid> GetObjectModule(this WorkspaceSymbolIndex symbols, ObjectGraphNode node) =>
            node is ObjectGraphNode.Symbolic symbolic
                ? FSharpOption<Guid>.Some(symbols.ModuleId(symbolic.Item))
                : FSharpOption<Guid>.None;

        internal static ObjectType GetObjectType(this WorkspaceSymbolIndex symbols, ObjectGraphNode node) =>
            symbols.GetObjectReference(node).Type;

        internal static FSharpValueOption<string> GetObjectName(this WorkspaceSymbolIndex symbols, ObjectGraphNode node) =>
            ReferenceExtensions.__n75a1764ce15a993845c6235f(symbols.GetObjectReference(node).Reference);

        internal static FSharpValueOption<int> GetObjectId(this WorkspaceSymbolIndex symbols, ObjectGraphNode node) =>
            node is ObjectGraphNode.Symbolic symbolic && symbols.Object(symbolic.Item).QualifiedIdReference is { IsSome: true } idReference
                ? ReferenceExtensions.Id(idReference.Item.Object.Reference)
                : ReferenceExtensions.Id(symbols.GetObjectReference(node).Reference);

        /// <summary>
        /// The node as it is written in source: the type (when the format shows it), then the id,
        /// or the name when the format asks for it or the object has no id.
        /// </summary>
        internal static string GetSourceCodeText(this WorkspaceSymbolIndex symbols, ObjectGraphNode node, ObjectReferenceFormat format)
        {
            ObjectReference reference = symbols.GetObjectReference(node);
            FSharpValueOption<int> id = symbols.GetObjectId(node);
            FSharpValueOption<string> name = ReferenceExtensions.__n75a1764ce15a993845c6235f(reference.Reference);
            string text = format.ShowId && id.IsSome
                ? id.Value.ToString(CultureInfo.InvariantCulture)
                : name.IsSome ? "\"" + name.Value + "\"" : string.Empty;
            if (format.ShowName && id.IsSome && name.IsSome)
                text = text + " \"" + name.Value + "\"";
            return format.ShowType ? Vallavan.Syntax.ObjectReferenceExtensions.__n6e3fa2f8a64381d34ef9bdc9(reference) + " " + text : text;
        }
    }

    public static partial class CategorizedObjectUsagesReport
    {
        /// <summary>
        /// Writes one row of ten tab-separated cells, in the order of the header: source module,
        /// type, id and name, dependency type and sub-type, then target module, type, id and name.
        /// </summary>
        internal static void GetObjectReferenceDetails(WorkspaceSymbolIndex symbols, TextWriter output, ObjectGraphNode subject, ObjectDependencyType typ, ObjectGraphNode @object)
        {
            WriteNodeCells(symbols, output, subject);
            output.Write("\t");
            output.Write(GetObjectDependencyTypeName(typ));
            output.Write("\t");
            output.Write(GetObjectDependencySubTypeName(typ));
            output.Write("\t");
            WriteNodeCells(symbols, output, @object);
            output.WriteLine();
        }

        private static void WriteNodeCells(WorkspaceSymbolIndex symbols, TextWriter output, ObjectGraphNode node)
        {
            FSharpOption<Guid> module = symbols.GetObjectModule(node);
            FSharpValueOption<int> id = symbols.GetObjectId(node);
            FSharpValueOption<string> name = symbols.GetObjectName(node);
            output.Write(module != null ? module.Value.ToString() : string.Empty);
            output.Write("\t");
            output.Write(Vallavan.Syntax.ObjectReferenceExtensions.__n6e3fa2f8a64381d34ef9bdc9(symbols.GetObjectReference(node)));
            output.Write("\t");
            output.Write(id.IsSome ? id.Value.ToString(CultureInfo.InvariantCulture) : string.Empty);
            output.Write("\t");
            output.Write(name.IsSome ? name.Value : string.Empty);
        }
    }
}
