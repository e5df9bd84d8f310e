/*
 * Loads a workspace by running four concurrent stages joined by channels. A scan reads descriptors
 * from the object store into an unbounded channel. A load stage fetches each source with bounded
 * parallelism, a parse stage parses what was loaded, and a single index worker drains the parse
 * results into a WorkspaceSymbolIndex. Each stage completes its output channel when it finishes,
 * or faults it with its error, so later stages stop reading. Per-object failures become LoadError
 * values that are collected and returned with the scan result, while a stage-level exception drops
 * the index and propagates.
 */
using System;
using System.Collections.Immutable;
using System.Threading;
using System.Threading.Channels;
using System.Threading.Tasks;
using Serilog;
using Vallavan.Syntax;
using Vallavan.Workspace;
using FSharp.Control;
using Microsoft.FSharp.Control;
using Microsoft.FSharp.Core;

namespace Vallavan.Index;

/// <summary>
/// Loads a workspace from its object store through a scan, load, parse and index
/// pipeline connected by channels.
/// </summary>
public static class WorkspaceLoader
{
    /// <summary>
    /// Logger tagged with this class as its source context; loadAsync uses it for its start and
    /// finish summaries.
    /// </summary>
    internal static ILogger log = Serilog.Log.Logger.ForContext(typeof(WorkspaceLoader));

    /// <summary>
    /// Wraps a task-producing function as an async computation that receives the
    /// cancellation token it runs under.
    /// </summary>
    private static FSharpAsync<T> fromTask<T>(Func<CancellationToken, Task<T>> start) =>
        ExtraTopLevelOperators.DefaultAsyncBuilder.Bind(
            FSharpAsync.CancellationToken,
            FuncConvert.FromFunc((CancellationToken ct) => FSharpAsync.AwaitTask(start(ct))));

    /// <summary>Starts an async computation as a child task under the given token.</summary>
    private static Task<T> startChild<T>(FSharpAsync<T> computation, CancellationToken ct) =>
        FSharpAsync.StartAsTask(computation, null, FSharpOption<CancellationToken>.Some(ct));

    /// <summary>
    /// Returns <paramref name="descriptor"/> with its Name filled in by
    /// <paramref name="lookup"/> when it has none. A descriptor that already has a
    /// Name, or one the lookup cannot name or fails on, is returned untouched.
    /// </summary>
    internal static Vallavan.Syntax.ObjectDescriptor ensureDescriptor(
        FSharpFunc<Unit, FSharpOption<Vallavan.Syntax.ObjectDescriptor>> lookup,
        Vallavan.Syntax.ObjectDescriptor descriptor)
    {
        // A non-empty Name counts as already resolved, so the lookup is never invoked in that
        // case.
        if (!string.IsNullOrEmpty(descriptor.Name))
            return descriptor;

        try
        {
            // An F# None is represented as null in .NET, so a null result means the lookup could
            // not name the object.
            var metadata = lookup.Invoke(null);
            if (metadata is not null)
                return metadata.Value;
        }
        catch (Exception)
        {
            // Metadata resolution is opportunistic; never let it break a load.
        }

        // Reached when the lookup returned None or threw.
        return descriptor;
    }

    /// <summary>Resolves a descriptor's Name from a store's own metadata.</summary>
    internal static Vallavan.Syntax.ObjectDescriptor descriptorFromStore(ObjectStore store, Vallavan.Syntax.ObjectDescriptor descriptor) =>
        ensureDescriptor(FuncConvert.FromFunc((Unit _) => store.Descriptor(descriptor.Reference)), descriptor);

    /// <summary>Resolves a descriptor's Name by parsing the start of its source.</summary>
    internal static Vallavan.Syntax.ObjectDescriptor descriptorFromSource(Vallavan.ObjectParser.Parser.ObjectParser parser, string source, Vallavan.Syntax.ObjectDescriptor descriptor) =>
        ensureDescriptor(FuncConvert.FromFunc((Unit _) => parser.ObjectDescriptorFromSource(source.Substring(0, Math.Min(source.Length, 500)))), descriptor);

    /// <summary>
    /// Runs <paramref name="body"/> over every item read from <paramref name="reader"/>
    /// with bounded parallelism, writing each result to <paramref name="writer"/>
    /// (completed afterwards). The first producer error completes the writer with it
    /// and is rethrown to the caller.
    /// </summary>
    internal static FSharpAsync<Unit> stageAsync<In, Out>(
        int parallelism,
        ChannelReader<In> reader,
        ChannelWriter<Out> writer,
        FSharpFunc<In, Out> body) =>
        fromTask<Unit>(async ct =>
        {
            try
            {
                // At most `parallelism` items run the body at once, and cancelling the surrounding
                // async stops the enumeration.
                var options = new ParallelOptions
                {
                    MaxDegreeOfParallelism = parallelism,
                    CancellationToken = ct,
                };
                // Enumeration runs until the input channel is completed. WriteAsync waits while a
                // bounded output channel is full, which holds this stage back until the next stage
                // catches up. An exception from the body escapes ForEachAsync into the catch.
                await Parallel.ForEachAsync(reader.ReadAllAsync(ct), options, (item, token) =>
                    writer.WriteAsync(body.Invoke(item), token));
                // Completing only after every result has been written lets the downstream
                // ReadAllAsync or WaitToReadAsync loop end.
                writer.Complete();
            }
            catch (Exception error)
            {
                // TryComplete is used because the writer may already be completed, for example by
                // the index worker's failure handler, and it returns false rather than throwing.
                // Passing the error makes downstream reads fault with it.
                writer.TryComplete(error);
                throw;
            }
            // F# unit is represented as null in interop, so null is the unit result.
            return null!;
        });

    /// <summary>
    /// Scan-stage body: enumerates the store's descriptors into the scan channel
    /// (completed afterwards, or with the first error), then reports the scan as
    /// completed and returns the descriptors partitioned into a
    /// <see cref="ScanResult"/> by whether their object type is supported.
    /// </summary>
    internal static FSharpAsync<ScanResult> scanAsync(
        ObjectStore store,
        ChannelWriter<Vallavan.Syntax.ObjectDescriptor> writer,
        LoadProgressTracker tracker) =>
        fromTask(async ct =>
        {
            // These builders are not thread-safe, but AsyncSeq.iterAsync handles one descriptor at
            // a time, so only one callback touches them at once.
            var supported = ImmutableArray.CreateBuilder<Vallavan.Syntax.ObjectDescriptor>();
            var unsupported = ImmutableArray.CreateBuilder<Vallavan.Syntax.ObjectDescriptor>();

            try
            {
                var enumerate = AsyncSeq.iterAsync(
                    FuncConvert.FromFunc((Vallavan.Syntax.ObjectDescriptor descriptor) => fromTask<Unit>(async _ =>
                    {
                        // Unsupported descriptors are still written to the channel, so that
                        // loadOne can turn them into Unsupported results.
                        if (Vallavan.Syntax.ObjectReferenceExtensions.IsSupportedObjectType(descriptor.Reference))
                            supported.Add(descriptor);
                        else
                            unsupported.Add(descriptor);

                        // Every descriptor is counted as scanned, whether or not it is supported.
                        tracker.Scanned();
                        // The descriptor channel is unbounded, so this write does not wait on the
                        // load stage.
                        await writer.WriteAsync(descriptor, ct);
                        return null!;
                    })),
                    store.Scan());

                // Awaiting the enumeration makes errors from store.Scan or from the writes reach
                // the catch below.
                await FSharpAsync.StartImmediateAsTask(enumerate, FSharpOption<CancellationToken>.Some(ct));
                writer.Complete();
            }
            catch (Exception error)
            {
                // Faulting the channel stops the load stage, and rethrowing faults scanTask.
                writer.TryComplete(error);
                throw;
            }

            // Only supported descriptors are reported. For example, 10 scanned with 3 unsupported
            // reports 7.
            tracker.ScanCompleted(supported.Count);
            return new ScanResult(
                supported.ToImmutable(),
                unsupported.ToImmutable());
        });

    /// <summary>Loads one source from its store, turning any failure into a load error.</summary>
    internal static LoadedObject loadOne(ObjectStore store, Vallavan.Syntax.ObjectDescriptor descriptor)
    {
        // Unsupported objects are never fetched. Only their Name is resolved from store metadata.
        if (!Vallavan.Syntax.ObjectReferenceExtensions.IsSupportedObjectType(descriptor.Reference))
        {
            return LoadedObject.NewUnsupported(descriptorFromStore(store, descriptor));
        }

        try
        {
            var source = store.Get(descriptor.Reference);
            // A null source is treated as a load failure by throwing into the catch below.
            if (source is null)
            {
                throw new Exception($"Internal error - source is null {descriptor}");
            }

            return LoadedObject.NewSource(
                descriptor,
                source);
        }
        catch (Exception error)
        {
            // A load failure has no source text, so the descriptor's Name can only come from the
            // store.
            return LoadedObject.NewFailed(
                new LoadError(
                    descriptorFromStore(store, descriptor),
                    LoadErrorKind.NewFailed(
                        LoadPhase.Loading,
                        error)));
        }
    }

    /// <summary>Parses one loaded source, passing failures and unsupported sources through.</summary>
    internal static ParsedObject parseOne(
        ObjectStore store,
        LoadProgressTracker tracker,
        LoadedObject loaded)
    {
        // A load failure is counted as both parsed and failed, so the parsed count still advances
        // once for each loaded item.
        if (loaded is LoadedObject.Failed failed)
        {
            tracker.Parsed();
            tracker.Failed();
            return ParsedObject.NewFailed(failed.item);
        }

        // Only the Unsupported case remains here. It is not counted by the tracker in this stage,
        // and the index worker marks it failed.
        if (loaded is not LoadedObject.Source source)
        {
            return ParsedObject.NewUnsupported(((LoadedObject.Unsupported)loaded)._descriptor);
        }

        var text = source._source;
        var descriptor = source._descriptor;

        ParsedObject result;
        try
        {
            result = ParsedObject.NewOk(descriptor, Vallavan.ObjectParser.Parser.ParseObjectSource(text));
        }
        catch (Exception error)
        {
            // On a parse failure, the descriptor's Name is recovered by parsing at most the first
            // 500 characters of the text.
            tracker.Failed();
            result = ParsedObject.NewFailed(
                new LoadError(
                    descriptorFromSource(store.Parser, text, descriptor),
                    LoadErrorKind.NewFailed(
                        LoadPhase.Parsing,
                        error)));
        }

        // Parsed is counted for both successful and failed parses.
        tracker.Parsed();
        return result;
    }

    /// <summary>
    /// Drains the parse channel into the index and returns the build errors. Only the
    /// index worker writes the index, so its mutation methods are race-free without
    /// locking.
    /// </summary>
    internal static FSharpAsync<ImmutableArray<LoadError>> buildIndexAsync(
        WorkspaceSymbolIndex index,
        ChannelReader<ParsedObject> reader,
        LoadProgressTracker tracker) =>
        fromTask(async ct =>
        {
            // The builder is touched only by this worker, so it needs no locking.
            var errors = ImmutableArray.CreateBuilder<LoadError>();
            bool reading = true;

            while (reading)
            {
                // This returns false once the parse channel is completed and drained. If the
                // channel was completed with an error, the error is thrown here and ends this
                // worker.
                bool canRead = await reader.WaitToReadAsync(ct).AsTask();

                if (!canRead)
                {
                    reading = false;
                    continue;
                }

                // Drains everything already buffered before waiting again.
                while (reader.TryRead(out var item))
                {
                    switch (item)
                    {
                        case ParsedObject.Failed failed:
                        {
                            var error = failed.item;
                            // Load failures were already counted as failed in parseOne, so here
                            // they are only counted as indexed.
                            tracker.Indexed();
                            // A source that failed to parse enters the index with ParseError set.
                            if (error.Kind is LoadErrorKind.Failed { phase.IsParsing: true })
                                index.AddUnparsedObject(error.Descriptor, error.Exception);
                            else
                                index.AddFailedObject(error.Descriptor, error.Exception);
                            errors.Add(error);
                            break;
                        }
                        // An unsupported object is marked failed but not indexed, and it still
                        // gets an entry in the index through AddFailedObject.
                        case ParsedObject.Unsupported unsupported:
                        {
                            var descriptor = unsupported._descriptor;
                            var error = new LoadError(descriptor, LoadErrorKind.Unsupported);
                            index.AddFailedObject(descriptor, error.Exception);
                            errors.Add(error);
                            tracker.Failed();
                            break;
                        }
                        case ParsedObject.Ok ok:
                        {
                            var navObject = ok._object;
                            var descriptor = ok._descriptor;

                            // Indexed is counted before the duplicate check, so a duplicate is
                            // counted as both indexed and failed.
                            tracker.Indexed();

                            // The first object with a given reference wins. Later ones are
                            // recorded as Duplicate errors and are not added.
                            if (index.Contains(descriptor.Reference))
                            {
                                var duplicate = new LoadError(descriptor, LoadErrorKind.Duplicate);
                                errors.Add(duplicate);
                                tracker.Failed();
                                break;
                            }

                            try
                            {
                                index.Add(navObject);
                            }
                            catch (Exception error)
                            {
                                // An Add failure is recorded with the Indexing phase, and draining
                                // continues with the next item.
                                var failure = new LoadError(descriptor, LoadErrorKind.NewFailed(LoadPhase.Indexing, error));
                                errors.Add(failure);
                                tracker.Failed();
                            }
                            break;
                        }
                    }
                }
            }

            // These whole-index passes run in this order, and only after the channel is fully
            // drained, so they see every object.
            tracker.Resolving();
            index.ResolveNamedObjectDependencies();
            index.ComputeTopologicalSortOrder();
            index.BuildCalObjectGraph();

            return errors.ToImmutable();
        });

    /// <summary>
    /// Builds and runs the pipeline. Cancelling the async cancels every stage through the shared
    /// token.
    /// </summary>
    public static FSharpAsync<WorkspaceLoadResult> loadAsync(
        WorkspaceLoadOptions options,
        IProgress<LoadProgress> progress) =>
        fromTask(async ct =>
        {
            var store = options.Store;
            var tracker = new LoadProgressTracker(progress);
            var index = new WorkspaceSymbolIndex(options.Topological);

            // Clamped to at least 1 because ParallelOptions rejects zero, and a negative setting
            // also becomes 1 instead of unlimited.
            var parseParallelism = Math.Max(1, options.ParseParallelism);
            // The load option is capped by the store's own limit. For example, LoadParallelism 8
            // with a store limit of 4 gives 4, and LoadParallelism 0 with no store limit gives 1.
            var descriptorBound = store.MaxDegreeOfParallelism is { } max
                ? Math.Max(1, Math.Min(options.LoadParallelism, max.Value))
                : Math.Max(1, options.LoadParallelism);

            log.Information(
                "Loading store {Address} of type {Type} with {Load} load and {Parse} parse worker(s)",
                store.Address,
                store.GetType().Name,
                descriptorBound,
                parseParallelism);

            try
            {
                // Bounded channels need a capacity of at least 1. They limit how many loaded
                // sources and parse results wait between stages, while the descriptor channel is
                // unbounded so the scan never waits on loading.
                var capacity = Math.Max(1, options.ChannelCapacity);
                var descriptors = Channel.CreateUnbounded<Vallavan.Syntax.ObjectDescriptor>();
                var loaded = Channel.CreateBounded<LoadedObject>(capacity);
                var parsed = Channel.CreateBounded<ParsedObject>(capacity);

                // All stages are started before any is awaited, so they run concurrently.
                var scanTask = startChild(scanAsync(store, descriptors.Writer, tracker), ct);

                var loadTask = startChild(stageAsync(descriptorBound, descriptors.Reader, loaded.Writer, FuncConvert.FromFunc((Vallavan.Syntax.ObjectDescriptor descriptor) => loadOne(store, descriptor))), ct);
                var parseTask = startChild(stageAsync(parseParallelism, loaded.Reader, parsed.Writer, FuncConvert.FromFunc((LoadedObject item) => parseOne(store, tracker, item))), ct);

                // If the index worker fails, faulting the parsed and loaded channels makes
                // upstream writes that are waiting on full channels fail instead of blocking
                // forever.
                async Task<ImmutableArray<LoadError>> indexAsync()
                {
                    try
                    {
                        return await startChild(buildIndexAsync(index, parsed.Reader, tracker), ct);
                    }
                    catch (Exception error)
                    {
                        parsed.Writer.TryComplete(error);
                        loaded.Writer.TryComplete(error);
                        throw;
                    }
                }

                // The index worker starts before anything is awaited. Otherwise the bounded
                // channels would fill and stall the load and parse stages.
                var buildTask = indexAsync();

                // Stages are awaited in pipeline order, so the exception from the first awaited
                // faulted stage is the one that propagates.
                var scan = await scanTask;
                await loadTask;
                await parseTask;
                var errors = await buildTask;

                tracker.Complete();

                // The object count includes both supported and unsupported descriptors.
                log.Information(
                    "Loaded {Objects} object(s) from {Address}; {Errors} error(s)",
                    scan.Descriptors.Length + scan.Unsupported.Length,
                    store.Address,
                    errors.Length);

                return new WorkspaceLoadResult(
                    index,
                    store,
                    options.Path,
                    scan,
                    errors);
            }
            catch (Exception)
            {
                // Any failure, including cancellation, drops the partly built index before
                // rethrowing.
                index.Drop();
                throw;
            }
        });

    /// <summary>Loads a workspace without reporting progress.</summary>
    public static FSharpAsync<WorkspaceLoadResult> loadSilentlyAsync(WorkspaceLoadOptions options) =>
        loadAsync(options, new DiscardProgress());

    /// <summary>
    /// Progress sink that ignores every report.
    /// </summary>
    internal sealed class DiscardProgress : IProgress<LoadProgress>
    {
        void IProgress<LoadProgress>.Report(LoadProgress _arg1) { }
    }
}
