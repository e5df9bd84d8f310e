/*
 * Splits one parsed symbol-reference JSON document into one indented JSON file per object symbol
 * under a partition folder, built as a chain of F# async closures. SymbolDocumentContext hands the
 * document to ProcessSymbolDocument, which can count objects to set a progress total and then
 * defers ParseAndProcessSymbols. That walks the symbols in order and, for each object,
 * SymbolStructureProcessor picks a file name, then nested closures open the file, wrap it in a
 * JSON writer, write, flush and report progress. One progress index reference and one used-name
 * dictionary are shared by every object of a document.
 */
namespace Vallavan.Workspace
{
    using System;
    using System.Collections.Generic;
    using System.Diagnostics;
    using System.IO;
    using System.Text.Json;
    using System.Threading;
    using Microsoft.FSharp.Collections;
    using Microsoft.FSharp.Control;
    using Microsoft.FSharp.Core;
    using Serilog;
    using Vallavan.Basis;
    using Vallavan.FileSystem;
    using Vallavan.SymbolReference.Parser;

    public static partial class Packages
    {
        /// <summary>
        /// Continuation that completes an async activation at once with the unit value; at run time
        /// F# represents unit as null, hence the null result.
        /// </summary>
        [Serializable]
        internal sealed class UnitSuccessContinuation : FSharpFunc<AsyncActivation<Unit>, AsyncReturn>
        {
            [DebuggerNonUserCode]
            internal UnitSuccessContinuation()
            {
            }

            public override AsyncReturn Invoke(AsyncActivation<Unit> ctxt)
            {
                return AsyncActivation<Unit>.Success(ctxt, null);
            }

            /// <summary>
            /// A single shared instance is enough because the class holds no state.
            /// </summary>
            internal static readonly UnitSuccessContinuation SuccessInstance = new UnitSuccessContinuation();
        }

        /// <summary>
        /// Binder that ignores its unit input and yields an async finishing immediately with unit,
        /// used after the progress callback so the chain ends cleanly.
        /// </summary>
        [Serializable]
        internal sealed class CompletedAsyncBinder : FSharpFunc<Unit, FSharpAsync<Unit>>
        {
            [DebuggerNonUserCode]
            internal CompletedAsyncBinder()
            {
            }

            public override FSharpAsync<Unit> Invoke(Unit _)
            {
                // Wraps the shared success continuation, so nothing runs beyond completing the
                // activation.
                return AsyncPrimitives.MakeAsync<Unit>(UnitSuccessContinuation.SuccessInstance);
            }

            internal static readonly CompletedAsyncBinder CompletedBinderInstance = new CompletedAsyncBinder();
        }

        /// <summary>
        /// Bind step that runs computation and then hands its unit result to binder in the same
        /// activation context; here it sequences the progress callback before CompletedAsyncBinder.
        /// </summary>
        [Serializable]
        internal sealed class ChainedAsyncBind : FSharpFunc<AsyncActivation<Unit>, AsyncReturn>
        {
            [DebuggerBrowsable(DebuggerBrowsableState.Never)]
            public FSharpAsync<Unit> computation;

            [DebuggerBrowsable(DebuggerBrowsableState.Never)]
            public FSharpFunc<Unit, FSharpAsync<Unit>> binder;

            [DebuggerNonUserCode]
            internal ChainedAsyncBind(FSharpAsync<Unit> computation, FSharpFunc<Unit, FSharpAsync<Unit>> binder)
            {
                this.computation = computation;
                this.binder = binder;
            }

            public override AsyncReturn Invoke(AsyncActivation<Unit> ctxt)
            {
                return AsyncPrimitives.Bind<Unit, Unit>(ctxt, computation, binder);
            }
        }

        /// <summary>
        /// Runs after each partition file has been flushed, advancing the document's progress index
        /// and possibly notifying the caller.
        /// </summary>
        [Serializable]
        internal sealed class ReportPartitionProgress : FSharpFunc<Unit, FSharpAsync<Unit>>
        {
            public FSharpFunc<PackageCachingStatus, FSharpAsync<Unit>> progress;
            /// <summary>
            /// Same reference object the naming step and every other object of the document use, so
            /// mutations here are seen across all of them.
            /// </summary>
            public FSharpRef<ProgressIndex> progressIndex;
            public FilePath objectPath;

            [DebuggerNonUserCode]
            internal ReportPartitionProgress(FSharpFunc<PackageCachingStatus, FSharpAsync<Unit>> progress, FSharpRef<ProgressIndex> progressIndex, FilePath objectPath)
            {
                this.progress = progress;
                this.progressIndex = progressIndex;
                this.objectPath = objectPath;
            }

            public override FSharpAsync<Unit> Invoke(Unit _)
            {
                // This increment is what FormatProgressSymbolName later reads when naming the next
                // object that lacks a usable name.
                progressIndex.contents = progressIndex.Value.Increment;
                // A report goes out only when HasCompleted holds on the advanced index; otherwise
                // the step is a no-op and the callback is not invoked.
                if (progressIndex.Value.HasCompleted)
                {
                    // Passes the path just written and the advanced index to the caller's progress
                    // callback.
                    FSharpAsync<Unit> report = progress.Invoke(PackageCachingStatus.NewPartitioningSymbolFile(objectPath, progressIndex.contents));
                    return AsyncPrimitives.MakeAsync<Unit>(new ChainedAsyncBind(report, CompletedAsyncBinder.CompletedBinderInstance));
                }
                // Zero completes with unit without touching the callback.
                return ExtraTopLevelOperators.DefaultAsyncBuilder.Zero();
            }
        }

        /// <summary>
        /// Same bind shape; here it runs the writer flush first and the progress step second.
        /// </summary>
        [Serializable]
        internal sealed class SequencedAsyncBind : FSharpFunc<AsyncActivation<Unit>, AsyncReturn>
        {
            [DebuggerBrowsable(DebuggerBrowsableState.Never)]
            public FSharpAsync<Unit> computation;

            [DebuggerBrowsable(DebuggerBrowsableState.Never)]
            public FSharpFunc<Unit, FSharpAsync<Unit>> binder;

            [DebuggerNonUserCode]
            internal SequencedAsyncBind(FSharpAsync<Unit> computation, FSharpFunc<Unit, FSharpAsync<Unit>> binder)
            {
                this.computation = computation;
                this.binder = binder;
            }

            public override AsyncReturn Invoke(AsyncActivation<Unit> ctxt)
            {
                return AsyncPrimitives.Bind<Unit, Unit>(ctxt, computation, binder);
            }
        }

        /// <summary>
        /// Body of the using block over the JSON writer: the object is serialized synchronously
        /// into the writer, flushed asynchronously, and only then is progress reported.
        /// </summary>
        [Serializable]
        internal sealed class WriteSymbolReferenceAsync : FSharpFunc<Utf8JsonWriter, FSharpAsync<Unit>>
        {
            public FSharpFunc<PackageCachingStatus, FSharpAsync<Unit>> progress;
            public FSharpRef<ProgressIndex> progressIndex;
            public SymbolReferenceObject symObj;
            public FilePath objectPath;

            [DebuggerNonUserCode]
            internal WriteSymbolReferenceAsync(FSharpFunc<PackageCachingStatus, FSharpAsync<Unit>> progress, FSharpRef<ProgressIndex> progressIndex, SymbolReferenceObject symObj, FilePath objectPath)
            {
                this.progress = progress;
                this.progressIndex = progressIndex;
                this.symObj = symObj;
                this.objectPath = objectPath;
            }

            public override FSharpAsync<Unit> Invoke(Utf8JsonWriter writer)
            {
                // Writes into the writer's buffer only; nothing is guaranteed to have reached the
                // stream until the flush below.
                Packages.WriteSymbolReferenceObject(writer, symObj);
                // Flushing before the progress step means the file's bytes are in the stream by
                // the time the callback hears of it; the default token leaves the flush
                // uncancellable here.
                FSharpAsync<Unit> flush = FSharpAsync.AwaitTask(writer.FlushAsync(default(CancellationToken)));
                FSharpFunc<Unit, FSharpAsync<Unit>> reportProgress = new ReportPartitionProgress(progress, progressIndex, objectPath);
                // Bind orders flush then progress, so a failed flush skips the progress increment
                // and report.
                return AsyncPrimitives.MakeAsync<Unit>(new SequencedAsyncBind(flush, reportProgress));
            }
        }

        /// <summary>
        /// Adds the JSON writer layer between the opened file stream and the write-flush-report
        /// step.
        /// </summary>
        [Serializable]
        internal sealed class WriteSymbolReferenceToStream : FSharpFunc<Stream, FSharpAsync<Unit>>
        {
            public FSharpFunc<PackageCachingStatus, FSharpAsync<Unit>> progress;
            public JsonWriterOptions jsonWriterOptions;
            public FSharpRef<ProgressIndex> progressIndex;
            public SymbolReferenceObject symObj;
            public FilePath objectPath;

            [DebuggerNonUserCode]
            internal WriteSymbolReferenceToStream(FSharpFunc<PackageCachingStatus, FSharpAsync<Unit>> progress, JsonWriterOptions jsonWriterOptions, FSharpRef<ProgressIndex> progressIndex, SymbolReferenceObject symObj, FilePath objectPath)
            {
                this.progress = progress;
                this.jsonWriterOptions = jsonWriterOptions;
                this.progressIndex = progressIndex;
                this.symObj = symObj;
                this.objectPath = objectPath;
            }

            public override FSharpAsync<Unit> Invoke(Stream partitionSegmentStream)
            {
                // Using disposes the writer when the inner async ends or fails; the stream itself
                // belongs to the outer Using in OpenPartitionFileAndWrite.
                return ExtraTopLevelOperators.DefaultAsyncBuilder.Using<Utf8JsonWriter, Unit>(
                    new Utf8JsonWriter(partitionSegmentStream, jsonWriterOptions),
                    new WriteSymbolReferenceAsync(progress, progressIndex, symObj, objectPath));
            }
        }

        /// <summary>
        /// Outermost per-object step: opens the target file and runs the writer layer inside it.
        /// </summary>
        [Serializable]
        internal sealed class OpenPartitionFileAndWrite : FSharpFunc<Unit, FSharpAsync<Unit>>
        {
            public IFileProvider localFileProvider;
            public FSharpFunc<PackageCachingStatus, FSharpAsync<Unit>> progress;
            public JsonWriterOptions jsonWriterOptions;
            public FSharpRef<ProgressIndex> progressIndex;
            public SymbolReferenceObject symObj;
            public FilePath objectPath;

            [DebuggerNonUserCode]
            internal OpenPartitionFileAndWrite(IFileProvider localFileProvider, FSharpFunc<PackageCachingStatus, FSharpAsync<Unit>> progress, JsonWriterOptions jsonWriterOptions, FSharpRef<ProgressIndex> progressIndex, SymbolReferenceObject symObj, FilePath objectPath)
            {
                this.localFileProvider = localFileProvider;
                this.progress = progress;
                this.jsonWriterOptions = jsonWriterOptions;
                this.progressIndex = progressIndex;
                this.symObj = symObj;
                this.objectPath = objectPath;
            }

            public override FSharpAsync<Unit> Invoke(Unit _)
            {
                // The stream comes from OpenWriteTruncated and is disposed after the inner
                // computation; since the writer's Using is nested within, the writer is disposed
                // before the stream.
                return ExtraTopLevelOperators.DefaultAsyncBuilder.Using<Stream, Unit>(
                    Vallavan.FileSystem.IFileProviderExtensions.OpenWriteTruncated(localFileProvider, FileName.NewFile(objectPath)),
                    new WriteSymbolReferenceToStream(progress, jsonWriterOptions, progressIndex, symObj, objectPath));
            }
        }

        /// <summary>
        /// Another bind step with the same shape: computation first, then binder on its unit
        /// result.
        /// </summary>
        [Serializable]
        internal sealed class BindAsyncStep : FSharpFunc<AsyncActivation<Unit>, AsyncReturn>
        {
            [DebuggerBrowsable(DebuggerBrowsableState.Never)]
            public FSharpAsync<Unit> computation;

            [DebuggerBrowsable(DebuggerBrowsableState.Never)]
            public FSharpFunc<Unit, FSharpAsync<Unit>> binder;

            [DebuggerNonUserCode]
            internal BindAsyncStep(FSharpAsync<Unit> computation, FSharpFunc<Unit, FSharpAsync<Unit>> binder)
            {
                this.computation = computation;
                this.binder = binder;
            }

            public override AsyncReturn Invoke(AsyncActivation<Unit> ctxt)
            {
                return AsyncPrimitives.Bind<Unit, Unit>(ctxt, computation, binder);
            }
        }

        [Serializable]
        internal sealed partial class SymbolStructureProcessor : FSharpFunc<SymbolStructure, FSharpAsync<Unit>>
        {
            public IFileProvider localFileProvider;
            public FilePath globalScope;
            public FSharpFunc<PackageCachingStatus, FSharpAsync<Unit>> progress;
            public ILogger logger;
            public FilePath symbolReferencePartitionPath;
            public JsonWriterOptions jsonWriterOptions;
            /// <summary>
            /// Shared index that supplies the fallback file name and is advanced after each object
            /// is written.
            /// </summary>
            public FSharpRef<ProgressIndex> progressIndex;
            /// <summary>
            /// Created fresh per document in ParseAndProcessSymbols and shared by all its objects,
            /// so whatever GetUniqueSymbolName records persists between objects of one document but
            /// not across documents.
            /// </summary>
            public IDictionary<string, int> usedNames;

            [DebuggerNonUserCode]
            internal SymbolStructureProcessor(IFileProvider localFileProvider, FilePath globalScope, FSharpFunc<PackageCachingStatus, FSharpAsync<Unit>> progress, ILogger logger, FilePath symbolReferencePartitionPath, JsonWriterOptions jsonWriterOptions, FSharpRef<ProgressIndex> progressIndex, IDictionary<string, int> usedNames)
            {
                this.localFileProvider = localFileProvider;
                this.globalScope = globalScope;
                this.progress = progress;
                this.logger = logger;
                this.symbolReferencePartitionPath = symbolReferencePartitionPath;
                this.jsonWriterOptions = jsonWriterOptions;
                this.progressIndex = progressIndex;
                this.usedNames = usedNames;
            }

            /// <summary>
            /// Each object symbol goes to its own file in the partition folder, named after the
            /// object when the name is safe for a file name, else after its index.
            /// </summary>
            public override FSharpAsync<Unit> Invoke(SymbolStructure symbol)
            {
                // Non-object symbols produce no file and leave the progress index unchanged.
                if (!(symbol is SymbolStructure.Object obj))
                    return ExtraTopLevelOperators.DefaultAsyncBuilder.Zero();
                SymbolReferenceObject symObj = obj.Item;
                // A name is taken only when the element is a JSON object whose Name property is a
                // string; a missing, null or non-string Name yields null and falls back to index
                // naming.
                string name = symObj.Element.ValueKind == JsonValueKind.Object && symObj.Element.TryGetProperty("Name", out JsonElement nameElement) && nameElement.ValueKind == JsonValueKind.String
                    ? nameElement.GetString()
                    : null;
                // Naming happens when the loop calls this body, before the write; because For runs
                // bodies one after another, the index here already reflects increments from every
                // earlier object written.
                string fileName = name != null && IsSafePackageName(name)
                    ? GetUniqueSymbolName(usedNames, symObj.Type.ToString(), name)
                    : FormatProgressSymbolName(progressIndex, null);
                // The file name is combined under the partition folder, so all objects of the
                // document land in that one folder.
                FilePath objectPath = symbolReferencePartitionPath.Combine(fileName);
                // Delay keeps the file from being opened until the loop actually runs this step.
                return ExtraTopLevelOperators.DefaultAsyncBuilder.Delay<Unit>(
                    new OpenPartitionFileAndWrite(localFileProvider, progress, jsonWriterOptions, progressIndex, symObj, objectPath));
            }
        }

        [Serializable]
        internal sealed class ParseAndProcessSymbols : FSharpFunc<Unit, FSharpAsync<Unit>>
        {
            public IFileProvider localFileProvider;
            public FilePath globalScope;
            public FSharpFunc<PackageCachingStatus, FSharpAsync<Unit>> progress;
            public ILogger logger;
            public FilePath symbolReferencePartitionPath;
            public JsonDocument document;
            public JsonWriterOptions jsonWriterOptions;
            public FSharpRef<ProgressIndex> progressIndex;

            [DebuggerNonUserCode]
            internal ParseAndProcessSymbols(IFileProvider localFileProvider, FilePath globalScope, FSharpFunc<PackageCachingStatus, FSharpAsync<Unit>> progress, ILogger logger, FilePath symbolReferencePartitionPath, JsonDocument document, JsonWriterOptions jsonWriterOptions, FSharpRef<ProgressIndex> progressIndex)
            {
                this.localFileProvider = localFileProvider;
                this.globalScope = globalScope;
                this.progress = progress;
                this.logger = logger;
                this.symbolReferencePartitionPath = symbolReferencePartitionPath;
                this.document = document;
                this.jsonWriterOptions = jsonWriterOptions;
                this.progressIndex = progressIndex;
            }

            public override FSharpAsync<Unit> Invoke(Unit _)
            {
                // Created per invocation, so names are tracked only within the one document being
                // partitioned.
                IDictionary<string, int> usedNames = new Dictionary<string, int>(EqualityComparer<string>.Default);
                // Parsing happens inside the delayed computation, so the JsonDocument must stay
                // undisposed until the returned async finishes, since every symObj.Element read
                // later points into it.
                IEnumerable<SymbolStructure> symbols = JsonSymbolStructureParser.Parse(document, new JsonSymbolStructureParserOptions(true));
                // For runs the body for each symbol in order, so each file is fully written and
                // reported before the next one is opened.
                return ExtraTopLevelOperators.DefaultAsyncBuilder.For<SymbolStructure>(
                    symbols,
                    new SymbolStructureProcessor(localFileProvider, globalScope, progress, logger, symbolReferencePartitionPath, jsonWriterOptions, progressIndex, usedNames));
            }
        }

        /// <summary>
        /// Binder that ignores its unit argument and returns a prebuilt computation, letting an
        /// existing async serve as the second half of a bind.
        /// </summary>
        [Serializable]
        internal sealed class ReturnComputation : FSharpFunc<Unit, FSharpAsync<Unit>>
        {
            [DebuggerBrowsable(DebuggerBrowsableState.Never)]
            public FSharpAsync<Unit> computation2;

            [DebuggerNonUserCode]
            internal ReturnComputation(FSharpAsync<Unit> computation2)
            {
                this.computation2 = computation2;
            }

            public override FSharpAsync<Unit> Invoke(Unit _)
            {
                return computation2;
            }
        }

        /// <summary>
        /// Runs computation1, then the computation that part2 yields from its unit result.
        /// </summary>
        [Serializable]
        internal sealed class SequenceAsyncParts : FSharpFunc<AsyncActivation<Unit>, AsyncReturn>
        {
            [DebuggerBrowsable(DebuggerBrowsableState.Never)]
            public FSharpAsync<Unit> computation1;

            [DebuggerBrowsable(DebuggerBrowsableState.Never)]
            public FSharpFunc<Unit, FSharpAsync<Unit>> part2;

            [DebuggerNonUserCode]
            internal SequenceAsyncParts(FSharpAsync<Unit> computation1, FSharpFunc<Unit, FSharpAsync<Unit>> part2)
            {
                this.computation1 = computation1;
                this.part2 = part2;
            }

            public override AsyncReturn Invoke(AsyncActivation<Unit> ctxt)
            {
                return AsyncPrimitives.Bind<Unit, Unit>(ctxt, computation1, part2);
            }
        }

        [Serializable]
        internal sealed class ProcessSymbolDocument : FSharpFunc<JsonDocument, FSharpAsync<Unit>>
        {
            public IFileProvider localFileProvider;
            public FilePath globalScope;
            public bool calculateProgress;
            public FSharpFunc<PackageCachingStatus, FSharpAsync<Unit>> progress;
            public ILogger logger;
            public FilePath symbolReferencePartitionPath;

            [DebuggerNonUserCode]
            internal ProcessSymbolDocument(IFileProvider localFileProvider, FilePath globalScope, bool calculateProgress, FSharpFunc<PackageCachingStatus, FSharpAsync<Unit>> progress, ILogger logger, FilePath symbolReferencePartitionPath)
            {
                this.localFileProvider = localFileProvider;
                this.globalScope = globalScope;
                this.calculateProgress = calculateProgress;
                this.progress = progress;
                this.logger = logger;
                this.symbolReferencePartitionPath = symbolReferencePartitionPath;
            }

            public override FSharpAsync<Unit> Invoke(JsonDocument document)
            {
                // Default options plus indentation, shared by every partition file writer created
                // for this document.
                JsonWriterOptions jsonWriterOptions = default(JsonWriterOptions);
                jsonWriterOptions.Indented = true;

                // Starts at index 0 with no total; a total is filled in only when
                // calculateProgress is true.
                var progressIndex = new FSharpRef<ProgressIndex>(new ProgressIndex(0u, FSharpValueOption<uint>.ValueNone));

                FSharpAsync<Unit> part1;
                if (calculateProgress)
                {
                    // A parse separate from the one in ParseAndProcessSymbols, run eagerly when
                    // Invoke is called rather than when the returned async starts.
                    IEnumerable<SymbolStructure> objs = JsonSymbolStructureParser.Parse(document, new JsonSymbolStructureParserOptions(true));
                    // Counts the symbols that pass ObjectSymbolPredicate; for example, if 3 of 5
                    // parsed symbols pass, the total becomes 3.
                    int total = SeqModule.Length(SeqModule.Filter(ObjectSymbolPredicate.Instance, objs));
                    // Keeps the current index and only replaces the total, which the increments in
                    // ReportPartitionProgress then work toward.
                    progressIndex.contents = new ProgressIndex(progressIndex.Value.Index, FSharpValueOption<uint>.NewValueSome((uint)total));
                    part1 = ExtraTopLevelOperators.DefaultAsyncBuilder.Zero();
                }
                else
                {
                    part1 = ExtraTopLevelOperators.DefaultAsyncBuilder.Zero();
                }

                // Deferred so that parsing and writing happen only when the returned async is
                // started.
                FSharpAsync<Unit> writeObjects = ExtraTopLevelOperators.DefaultAsyncBuilder.Delay<Unit>(
                    new ParseAndProcessSymbols(localFileProvider, globalScope, progress, logger, symbolReferencePartitionPath, document, jsonWriterOptions, progressIndex));
                // part1 is Zero on both branches, so running the result amounts to running
                // writeObjects after an immediate unit step.
                return AsyncPrimitives.MakeAsync<Unit>(new SequenceAsyncParts(part1, new ReturnComputation(writeObjects)));
            }
        }

        [Serializable]
        internal sealed partial class SymbolDocumentContext : FSharpFunc<JsonDocument, FSharpAsync<Unit>>
        {
            public IFileProvider localFileProvider;
            public FilePath globalScope;
            public bool calculateProgress;
            public FSharpFunc<PackageCachingStatus, FSharpAsync<Unit>> progress;
            public ILogger logger;
            public FilePath symbolReferencePartitionPath;

            /// <summary>
            /// Each call copies the current fields into a new ProcessSymbolDocument, so they must
            /// be assigned before Invoke and later changes affect only later calls.
            /// </summary>
            public override FSharpAsync<Unit> Invoke(JsonDocument document) =>
                new ProcessSymbolDocument(localFileProvider, globalScope, calculateProgress, progress, logger, symbolReferencePartitionPath).Invoke(document);
        }

        /// <summary>
        /// A partition file holds the object's own JSON element inside its namespaces and the section of
        /// its type, as SymbolReference.json lists it, so the file keeps the object's kind.
        /// </summary>
        internal static void WriteSymbolReferenceObject(Utf8JsonWriter writer, SymbolReferenceObject symObj)
        {
            // Without a namespace the array is empty and the output is just the type section
            // inside the root object.
            var names = symObj.Namespace.IsSome ? symObj.Namespace.Item.RawNames : System.Collections.Immutable.ImmutableArray<string>.Empty;
            writer.WriteStartObject();
            // Each namespace opens a Namespaces array holding one object with its Name, and the
            // next namespace nests inside it; names A then B give
            // {"Namespaces":[{"Name":"A","Namespaces":[{"Name":"B", followed by the type section.
            foreach (string name in names)
            {
                writer.WriteStartArray("Namespaces");
                writer.WriteStartObject();
                writer.WriteString("Name", name);
            }
            // The section name is the first entry of ObjectTypeNames whose parsed type equals the
            // object's type; F# List.find throws KeyNotFoundException when no entry matches, and
            // nothing else is written.
            writer.WriteStartArray(ListModule.Find(FSharpFunc<string, bool>.FromConverter(n => Vallavan.SymbolReference.Extensions.ParseObjectType(n).Value == symObj.Type), JsonSymbolStructureParser.ObjectTypeNames));
            // The object's element is copied as it stands as the section's only array item.
            symObj.Element.WriteTo(writer);
            writer.WriteEndArray();
            // Closes one object and one array per namespace, mirroring the opening loop, so the
            // writer is back at the root depth before the final end object.
            for (int i = 0; i < names.Length; i++)
            {
                writer.WriteEndObject();
                writer.WriteEndArray();
            }
            writer.WriteEndObject();
        }
    }
}
