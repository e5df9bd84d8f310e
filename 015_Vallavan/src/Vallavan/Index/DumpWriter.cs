/*
 * Writes a plain-text dump of index data through an indented text writer. Each Dump overload
 * writes one or more lines, mostly built by a matching Format overload that turns the value into
 * text. Integer symbols are first resolved to ObjectSymbolIndexNode values through resolveSymbol,
 * and graph nodes branch on their Symbolic or Syntactic case. Triples are written as "subject |==
 * property ==> object". Indentation is managed through indent, scope and op, and Dispose flushes
 * and disposes the writer.
 */
using System;

namespace Vallavan.Index
{
    [Serializable]
    public sealed partial class DumpWriter : IDisposable
    {
        internal System.IO.StreamWriter sourceWriter;

        /// <summary>
        /// Turns an integer symbol into its index node. Both Dump(int) and Format(int) depend on
        /// it, so it must be set before any symbol is dumped or formatted.
        /// </summary>
        internal Microsoft.FSharp.Core.FSharpFunc<int, ObjectSymbolIndexNode> resolveSymbol;

        /// <summary>
        /// All output goes through this writer, and its Indent level sets how deeply each written
        /// line is nested.
        /// </summary>
        internal System.CodeDom.Compiler.IndentedTextWriter writer;

        internal TripleDumpComparer<Vallavan.Workspace.QualifiableObjectReference, ObjectDependencyType> qualifiableDependencyComparer;

        internal TripleDumpComparer<ObjectGraphNode, ObjectDependencyType> graphNodeDependencyComparer;

        internal TripleDumpComparer<Guid, string> moduleIdStringComparer;

        /// <summary>
        /// Flushes the dump and closes the file under it.
        /// </summary>
        public void Dispose()
        {
            // Flushing first pushes any buffered text to the underlying writer before it is
            // disposed.
            writer.Flush();
            writer.Dispose();
        }

        public void Dump(WorkspaceSymbolIndexDumpInfo info)
        {
            writer.WriteLine($"Path = {info.filePath}");
        }

        internal void Dump(Vallavan.Syntax.NamespaceName namespaceName)
        {
            writer.WriteLine(namespaceName.AlString);
        }
        internal void Dump(Vallavan.Workspace.QualifiedObjectReference qoref)
        {
            writer.WriteLine(Format(qoref));
        }


        internal void Dump(int symbol)
        {
            // The resolved node goes to Dump(ObjectSymbolIndexNode), so the line holds the node's
            // quoted qualifiable name.
            Dump(resolveSymbol.Invoke(symbol));
        }

        internal void Dump(Vallavan.Syntax.ObjectReference oref)
        {
            writer.WriteLine(Format(oref));
        }

        internal void Dump(ObjectGraphNode node)
        {
            // Symbolic nodes are dumped from their item. Every other node is cast to Syntactic, so
            // a node of any other case would throw InvalidCastException.
            if (node is ObjectGraphNode.Symbolic symbolic)
                Dump(symbolic.item);
            else
                Dump(((ObjectGraphNode.Syntactic)node).item);

        }
        internal void Dump(Vallavan.Workspace.ModuleDefinition m)
        {
            writer.WriteLine(Format(m));
        }

        internal void Dump(ObjectSymbolIndexNode n)
        {
            writer.WriteLine(Format(n));
        }



        internal void Dump(Basis.Graph.Triple<Vallavan.Workspace.QualifiableObjectReference, ObjectDependencyType> triple)
        {
            writer.WriteLine(Format(triple));
        }

        internal void Dump(Basis.Graph.Triple<ObjectGraphNode, ObjectDependencyType> triple)
        {
            writer.WriteLine(Format(triple));
        }

        internal void Dump(Basis.Graph.Triple<Guid, string> triple)
        {
            writer.WriteLine(Format(triple));
        }

        internal void Dump(FieldDependency fieldDependency)
        {
            writer.WriteLine($"{fieldDependency.fieldName} | {fieldDependency.dependencyType}");
        }



        internal void Dump(DotNetTypeIndexNode<SymbolContext> dotNetType)
        {
            // Everything goes on one line, for example "Module M; Alias = A; Identifier = I", and
            // the alias part appears only when one is present.
            writer.Write($"Module {dotNetType.context.Value.ModuleId}; ");
            Microsoft.FSharp.Core.FSharpOption<Vallavan.Syntax.Identifier> alias_1 = dotNetType.alias;
            // F# represents None as null, so this null check is the test for Some.
            if (alias_1 != null)
            {
                var alias = alias_1.Value;
                writer.Write("Alias" + " = " + alias.Name + "; ");
            }
            writer.WriteLine("Identifier" + " = " + dotNetType.identifier.Name);
        }

        internal void Dump(Vallavan.Syntax.CompilerDirective directive)
        {
            // Offsets are shown as a range, for example "[10 .. 42]".
            writer.WriteLine($"CompilationUnitPosition = [{directive.CompilationUnitPosition.StartOffset} .. {directive.CompilationUnitPosition.EndOffset}]");
            writer.WriteLine($"HasPreprocessorSymbol = {directive.HasPreprocessorSymbol}");
            writer.WriteLine($"RelatesToConditionalCompilation = {directive.RelatesToConditionalCompilation}");
        }

        internal void Dump(Vallavan.Syntax.SkippedCode skippedCode)
        {
            var cup = skippedCode.Item;
            writer.WriteLine($"StartOffset = {cup.StartOffset}");
            writer.WriteLine($"EndOffset = {cup.EndOffset}");
        }

        internal void Dump(Vallavan.Workspace.AlObjectInfo alObj)
        {
            writer.WriteLine("NameReference" + " = " + Format(alObj.NameReference));

            Microsoft.FSharp.Core.FSharpOption<Vallavan.Syntax.ObjectReference> iref = alObj.IdReference;
            if (iref != null)
            {
                var idReference = iref.Value;
                writer.WriteLine("IdReference" + " = " + Format(idReference));
            }
            // The range takes StartIndex from StartPosition and StopIndex from StopPosition.
            writer.WriteLine($"Position = [{alObj.StartPosition.StartIndex} .. {alObj.StopPosition.StopIndex}]");
            // Only the file's name is written, through FilePath.Name.
            writer.WriteLine("Path" + " = " + alObj.Filestamp.Path.Name);
        }

        internal void Dump(Exception error)
        {
            writer.WriteLine(error.ToString());
        }

        /// <summary>
        /// Lowercases with the current culture and marks the result, so "Foo" becomes "foo
        /// (lowercased)".
        /// </summary>
        internal string Format(string s) => s.ToLower() + " (lowercased)";

        /// <summary>
        /// Resolves the symbol and formats the node as its quoted qualifiable name.
        /// </summary>
        internal string Format(int symbol) => Format(resolveSymbol.Invoke(symbol));

        internal string Format(Vallavan.Syntax.ObjectReference oref) =>
            Vallavan.Syntax.ObjectReferenceExtensions.FormatObjectType(in oref) + " " + Vallavan.Syntax.ReferenceExtensions.FormatName(oref.Reference);

        internal string Format(ObjectGraphNode node)
        {
            if (node is ObjectGraphNode.Symbolic symbolicNode)
                return Format(symbolicNode.item);
            var objRef = ((ObjectGraphNode.Syntactic)node).item;
            // Syntactic nodes get the same text as Format(ObjectReference): the formatted object
            // type, a space, then the formatted name.
            return Vallavan.Syntax.ObjectReferenceExtensions.FormatObjectType(in objRef) + " " + Vallavan.Syntax.ReferenceExtensions.FormatName(objRef.Reference);
        }

        internal string Format(Vallavan.Workspace.QualifiableObjectReference qoref) => qoref.FormatQuoted;

        internal string Format(Vallavan.Workspace.QualifiedObjectReference qoref) => qoref.FormatQuoted;

        internal string Format(Guid moduleId) => moduleId.ToString();

        /// <summary>
        /// Module definitions are identified only by their Id, so the text is just the Guid string.
        /// </summary>
        internal string Format(Vallavan.Workspace.ModuleDefinition moduleDef)
            => Format(moduleDef.Id);

        internal string Format(ObjectSymbolIndexNode node) => node.QualifiableNameReference.FormatQuoted;


        internal string Format(Basis.Graph.Triple<Vallavan.Workspace.QualifiableObjectReference, ObjectDependencyType> triple) =>
            $"{Format(triple.Subject)} |== {triple.Property} ==> {Format(triple.Object)}";

        internal string Format(Basis.Graph.Triple<ObjectGraphNode, ObjectDependencyType> triple) =>
            $"{Format(triple.Subject)} |== {triple.Property} ==> {Format(triple.Object)}";

        internal string Format(Basis.Graph.Triple<Guid, string> triple) =>
            $"{Format(triple.Subject)} |== {triple.Property} ==> {Format(triple.Object)}";

        internal string Format(Vallavan.FileSystem.FilePath filePath) => filePath.Name;

        // Writer
        internal void indent(int delta)
        {
            // A negative delta lowers the nesting by that many levels.
            writer.Indent = writer.Indent + delta;
        }

        internal IDisposable scope()
        {
            var dumpWriter = this;
            // Indentation is raised before the scope object is built, so every line written after
            // this call is nested one level deeper.
            dumpWriter.indent(1);
            return new GraphTraversal.DumpComparers.IndentScope(this);
        }

        internal IDisposable op(string opName)
        {
            var dumpWriter = this;
            // The operation name is written at the current level, and the scope that follows nests
            // later lines one level under it.
            dumpWriter.writer.WriteLine(opName);
            return dumpWriter.scope();
        }

    }
}
