/*
 * Adds Inner, exposing another ICodeGraphWriter, to the writer interface.
 */
using Microsoft.FSharp.Core;

namespace Vallavan.Graph;

[Interface]
[CompilationMapping(SourceConstructFlags.ObjectType)]
public interface IOuterCodeGraphWriter : ICodeGraphWriter
{
    ICodeGraphWriter Inner { get; }
}
