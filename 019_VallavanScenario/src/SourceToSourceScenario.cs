/*
 * Copies objects from one store to another as a lazy async sequence. Each descriptor from
 * source.Scan() is passed to the filter: accepted ones have their JSON read from source and put
 * into target. Every scanned descriptor is then yielded, whether it was copied or not. Titles on
 * one shared ObservableProgressInfo report each step.
 */
using System;
using Vallavan.Basis;
using Vallavan.IO.FS;
using Vallavan.Syntax;
using Vallavan.Workspace;
using ObjectDescriptor = Vallavan.Syntax.ObjectDescriptor;
using Vallavan.Xform;
using Microsoft.FSharp.Core;
using FSharp.Control;

namespace Vallavan.Scenario;

[global::Microsoft.FSharp.Core.AutoOpenAttribute]
public static class SourceToSourceScenario
{
    /// <summary>
    /// Delay defers creating the progress object and starting the scan until the sequence is
    /// enumerated, so each enumeration gets its own progress info.
    /// </summary>
    public static IAsyncEnumerable<ObjectDescriptor> sourceToSourceAsync(ObjectStore source, ObjectStore target, FSharpFunc<ObjectDescriptor, bool> filter, IProgress<ProgressInfo> progress) => AsyncSeqExtensions.asyncSeq.Delay<ObjectDescriptor>(FSharpFunc<Unit, IAsyncEnumerable<ObjectDescriptor>>.FromConverter((Unit unitVar) =>
    {
    ObservableProgressInfo observableProgressInfo = new global::Vallavan.Basis.ObservableProgressInfo();
    observableProgressInfo.Progress = progress;
    ObservableProgressInfo progressInfo = observableProgressInfo;
    return AsyncSeq.collect<ObjectDescriptor, ObjectDescriptor>(FSharpFunc<ObjectDescriptor, IAsyncEnumerable<ObjectDescriptor>>.FromConverter((ObjectDescriptor oDesc) =>
    {
        progressInfo.Title = "Translating";
        AsyncSeq.AsyncSeqBuilder asyncSeq = AsyncSeqExtensions.asyncSeq;
        IAsyncEnumerable<ObjectDescriptor> asyncEnumerableSource;
        // The copy runs before the descriptor is yielded, because Combine finishes the first
        // sequence before starting the delayed second one.
        if (filter.Invoke(oDesc))
        {
            var reference = oDesc.Reference;
            progressInfo.Title = "Reading " + reference.Format;
            string json = source.Get(reference);
            progressInfo.Title = "Writing " + reference.Format;
            ObjectReference resultReference = target.Put(json);
            asyncEnumerableSource = AsyncSeq.empty<ObjectDescriptor>();
        }
        else
        {
            asyncEnumerableSource = AsyncSeq.empty<ObjectDescriptor>();
        }
        // Both branches end here, so the output has exactly one item per scanned descriptor, in
        // scan order.
        return asyncSeq.Combine<ObjectDescriptor>(asyncEnumerableSource, AsyncSeqExtensions.asyncSeq.Delay<ObjectDescriptor>(FSharpFunc<Unit, IAsyncEnumerable<ObjectDescriptor>>.FromConverter((Unit unitVar) => AsyncSeq.singleton<ObjectDescriptor>(oDesc))));
    }), source.Scan());
    }));
}
