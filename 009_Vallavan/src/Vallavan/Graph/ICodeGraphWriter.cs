/*
 * Streams nodes and edges through start, property and stop calls. StopWriteNode returns a long,
 * the type StartWriteEdge takes for source and target.
 */
using Microsoft.FSharp.Core;

namespace Vallavan.Graph;

[Interface]
[CompilationMapping(SourceConstructFlags.ObjectType)]
public interface ICodeGraphWriter
{
    void StartWriteNode(NodeLabel label);
 
    void WriteProperty(NodePropertyName name, object value);
 
    long StopWriteNode();

    void StartWriteEdge(long sourceId, EdgeLabel label, long targetId);

    void WriteProperty(EdgePropertyName name, object value);

    void StopWriteEdge();
 
    void Flush();
}
