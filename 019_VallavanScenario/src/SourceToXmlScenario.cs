/*
 * Exports the objects of a store as XML files in a file system, as a lazy async sequence. For each
 * descriptor from store.Scan() that passes the filter, the object is loaded, turned into a
 * document by XmlXform.toXml, and written under the target root to a file whose name ends in the
 * reference id and ".xml". Every scanned descriptor, exported or not, is yielded once its work is
 * done. Consumers therefore see one item per object, and the Check/Load/Transform/Save titles show
 * the current step.
 */
using System;
using System.IO;
using Vallavan.Basis;
using Vallavan.IO.FS;
using Vallavan.Syntax;
using Vallavan.Workspace;
using ObjectDescriptor = Vallavan.Syntax.ObjectDescriptor;
using Vallavan.Xform;
using Markup;
using Microsoft.FSharp.Collections;
using Microsoft.FSharp.Core;
using FSharp.Control;

namespace Vallavan.Scenario;

[global::Microsoft.FSharp.Core.AutoOpenAttribute]
public static class SourceToXmlScenario
{
    public static IAsyncEnumerable<ObjectDescriptor> sourceToXmlAsync(ObjectStore store, IFileSystem target, FSharpFunc<ObjectDescriptor, bool> filter, IProgress<ProgressInfo> progress) => AsyncSeqExtensions.asyncSeq.Delay<ObjectDescriptor>(FSharpFunc<Unit, IAsyncEnumerable<ObjectDescriptor>>.FromConverter((Unit unitVar) =>
    {
    ObservableProgressInfo observableProgressInfo = new global::Vallavan.Basis.ObservableProgressInfo();
    observableProgressInfo.Progress = progress;
    // One progress object is shared by all descriptors in an enumeration; each step overwrites its
    // Title.
    ObservableProgressInfo progressInfo = observableProgressInfo;
    return AsyncSeq.collect<ObjectDescriptor, ObjectDescriptor>(FSharpFunc<ObjectDescriptor, IAsyncEnumerable<ObjectDescriptor>>.FromConverter((ObjectDescriptor oDesc) =>
    {
        progressInfo.Title = "Check";
        AsyncSeq.AsyncSeqBuilder asyncSeq = AsyncSeqExtensions.asyncSeq;
        IAsyncEnumerable<ObjectDescriptor> asyncEnumerableSource;
        if (filter.Invoke(oDesc))
        {
            var reference = oDesc.Reference;
            progressInfo.Title = "Load";
            var navObject = store.Load(reference);
            progressInfo.Title = "Transform";
            ls doc = global::Vallavan.Xform.XmlXform.toXml(navObject);
            progressInfo.Title = "Save";
            // The base resource is the target with an empty path list appended, and the named file
            // is placed directly beneath it.
            FileSystemResource data = global::Vallavan.IO.FS.FileSystemExtensions.op_Divide(target, ListModule.Empty<string>());
            // A store's scan may leave the name out (it is only known by reading the file); the header gives it.
            FileSystemResource file = data / (oDesc.Name ?? store.Descriptor(reference).Value.Name);

            // The named resource is allocated before the suffixed file derived from it is opened
            // for writing.
            target.Alloc(file);
            // The %P() format inserts the id value, so an id of 7 gives the suffix "7.xml".
            FileSystemResource file2 = global::Vallavan.IO.FS.FileSystemResource.op_DivideDot(file,
                PrintfModule.PrintFormatToStringThen<string>((global::Microsoft.FSharp.Core.PrintfFormat<string, Unit, string, string>)new global::Microsoft.FSharp.Core.PrintfFormat<string, Unit, string, string, int>("%P().xml", new object?[]{reference.Id.Value}, null)));
            // Using disposes the write stream once the inner sequence has finished, so the
            // document is complete before the descriptor is yielded.
            asyncEnumerableSource = AsyncSeqExtensions.asyncSeq.Using<Stream, ObjectDescriptor>(file2.Write, FSharpFunc<Stream, IAsyncEnumerable<ObjectDescriptor>>.FromConverter(stream =>
            {
                doc.Write(stream);
                return AsyncSeq.empty<ObjectDescriptor>();
            }));
        }
        else
        {
            asyncEnumerableSource = AsyncSeq.empty<ObjectDescriptor>();
        }
        // Combine runs the export sequence to the end first, then yields oDesc; a filtered-out
        // descriptor is yielded at once.
        return asyncSeq.Combine<ObjectDescriptor>(asyncEnumerableSource, AsyncSeqExtensions.asyncSeq.Delay<ObjectDescriptor>(FSharpFunc<Unit, IAsyncEnumerable<ObjectDescriptor>>.FromConverter((Unit unitVar) => AsyncSeq.singleton<ObjectDescriptor>(oDesc))));
    }), store.Scan());
    }));
}
