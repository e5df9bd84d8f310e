/*
 * Builds the writers that an object pool hands out. Each writer gets its own stream, made by
 * createStream from a running file number that starts at 1. The TurtleWriter is wrapped first in a
 * counting writer when a counter is given, then in a MaterializedInferenceWriter when a
 * materialization is given. As a result, counting sees edges after materialization: one
 * InferredContainmentAndExecution edge counts as two. All writers share one NodeIdGenerator, so
 * ids stay unique across files.
 */
using System.IO;
using System.Threading;
using Microsoft.Extensions.ObjectPool;
using Microsoft.FSharp.Core;
using Serilog;
using Support;

#nullable disable

namespace Vallavan.Graph;

[Sealed]
public sealed partial class TurtleWriterPoolPolicy :
    IPooledObjectPolicy<ICodeGraphWriter>
{
    ICodeGraphWriter IPooledObjectPolicy<ICodeGraphWriter>.Create() {

    var fileNumber = Interlocked.Increment(ref this.fileNumber);
    var stream = this.createStream.Invoke(fileNumber);

    FSharpRef<ICodeGraphWriter> result;
    result = new FSharpRef<ICodeGraphWriter>(new TurtleWriter(nodeIds, stream));

    if (counter is { } counterOption) {
        var t = result;
        t.contents = new CountingCodeGraphWriter(t.contents, counterOption.Value);
    }
    if (superEdgeMaterialization is not null) {
        var t = result;
        t.contents = new MaterializedInferenceWriter(t.contents);
    }
    // Logs the created writer only when a logger is present.
    OptionModule.Iterate(new Helpers.PoolPolicyLogging.WriterCreatedLogAction(result), this.logger);
    return result.contents;
    }

    /// <summary>
    /// Flushes what the writer holds, so a returned writer has written all it was given; the pool
    /// keeps it.
    /// </summary>
    bool IPooledObjectPolicy<ICodeGraphWriter>.Return(ICodeGraphWriter obj) {
        // Returning true lets the pool keep the writer, with its stream still open, for reuse.
        obj.Flush();
        return true;
    }

    public TurtleWriterPoolPolicy(FSharpOption<SuperEdgeMaterialization> superEdgeMaterialization, NodeIdGenerator nodeIds, FSharpOption<ILogger> logger, FSharpFunc<int, Stream> createStream, FSharpOption<CodeGraphCounter> counter) {
        this.superEdgeMaterialization = superEdgeMaterialization;
        this.nodeIds = nodeIds;
        this.logger = logger;
        this.createStream = createStream;
        this.counter = counter;
    }

    internal FSharpOption<SuperEdgeMaterialization> superEdgeMaterialization;
    internal NodeIdGenerator nodeIds;
    internal FSharpOption<ILogger> logger;
    internal FSharpFunc<int, Stream> createStream;
    internal FSharpOption<CodeGraphCounter> counter;
    // mut
    internal int fileNumber;
}
