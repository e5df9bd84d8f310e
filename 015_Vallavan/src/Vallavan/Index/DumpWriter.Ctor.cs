/*
 * Builds a dump writer over one output stream. It keeps the raw stream and the symbol resolver,
 * wraps the stream in an indenting writer, and prepares three TripleDumpComparer instances that
 * are each built from two element comparers.
 */
using System;
using System.Collections.Generic;
using Microsoft.FSharp.Core;
using Vallavan.Workspace;

namespace Vallavan.Index
{
    public sealed partial class DumpWriter
    {
        /// <summary>A dump into <paramref name="sourceWriter"/>; symbols are written through the node <paramref name="resolveSymbol"/> gives.</summary>
        public DumpWriter(System.IO.StreamWriter sourceWriter, FSharpFunc<int, ObjectSymbolIndexNode> resolveSymbol)
        {
            this.sourceWriter = sourceWriter;
            this.resolveSymbol = resolveSymbol;
            // Indentation is two spaces per level. Text written straight to sourceWriter skips the
            // IndentedTextWriter's indent tracking, so dump text should go through writer.
            this.writer = new System.CodeDom.Compiler.IndentedTextWriter(sourceWriter, "  ");
            this.qualifiableDependencyComparer = new TripleDumpComparer<QualifiableObjectReference, ObjectDependencyType>(Comparer<QualifiableObjectReference>.Default, Comparer<ObjectDependencyType>.Default);
            this.graphNodeDependencyComparer = new TripleDumpComparer<ObjectGraphNode, ObjectDependencyType>(Comparer<ObjectGraphNode>.Default, Comparer<ObjectDependencyType>.Default);
            // The string element uses ordinal comparison, so culture settings never change how two
            // names compare.
            this.moduleIdStringComparer = new TripleDumpComparer<Guid, string>(Comparer<Guid>.Default, StringComparer.Ordinal);
        }
    }
}
