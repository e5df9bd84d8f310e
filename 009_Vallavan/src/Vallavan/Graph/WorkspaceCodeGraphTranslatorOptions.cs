/*
 * Gathers every setting the translator is given into one record. These are the graph detailing
 * options, the workspace symbol index, a filter predicate over QualifiedObjectReference values and
 * a pool of ICodeGraphWriter instances. They also include separate parallelism limits for load and
 * translate work, a progress sink, an exception handler typed by
 * WorkspaceCodeGraphTranslatorBlock, a Serilog logger and a cancellation token. The constructor
 * stores its arguments without checking them, and each property returns its field unchanged. Two
 * static helpers build a progress sink that ignores reports and a default exception handler.
 */
using System;
using System.Threading;
using Microsoft.Extensions.ObjectPool;
using Microsoft.FSharp.Core;
using Serilog;
using Vallavan.Basis;
using Vallavan.Index;
using Vallavan.Workspace;

namespace Vallavan.Graph;

[Serializable]
[CompilationMapping(SourceConstructFlags.RecordType)]
public sealed class WorkspaceCodeGraphTranslatorOptions
{
    internal GraphDetailingOptions detailingOptions;
    internal WorkspaceSymbolIndex symbolIndex;
    internal FSharpFunc<QualifiedObjectReference, bool> objectFilter;
    internal ObjectPool<ICodeGraphWriter> writerPool;
    /// <summary>
    /// The limits are uint, so a negative degree cannot be passed, but zero is stored as it is.
    /// </summary>
    internal uint maxLoadParallelism;
    internal uint maxTranslateParallelism;
    internal IProgress<WorkspaceCodeGraphTranslatorProgress> progressReporter;
    internal ExceptionHandler<WorkspaceCodeGraphTranslatorBlock> exceptionHandler;
    internal ILogger logger;
    internal CancellationToken cancellationToken;

    /// <summary>
    /// Three parameters have names that differ from their fields, but the parameters follow the
    /// same order as the record positions 0 to 9 on the properties.
    /// </summary>
    public WorkspaceCodeGraphTranslatorOptions(
        GraphDetailingOptions detailingOptions,
        WorkspaceSymbolIndex symbolIndex,
        FSharpFunc<QualifiedObjectReference, bool> objectFilter,
        ObjectPool<ICodeGraphWriter> writerPool,
        uint maxDegreeOfLoadParallelism,
        uint maxDegreeOfTranslateParallelism,
        IProgress<WorkspaceCodeGraphTranslatorProgress> progress,
        ExceptionHandler<WorkspaceCodeGraphTranslatorBlock> exceptionHandler,
        ILogger logger,
        CancellationToken cancellationToken)
    {
        this.detailingOptions = detailingOptions;
        this.symbolIndex = symbolIndex;
        this.objectFilter = objectFilter;
        this.writerPool = writerPool;
        maxLoadParallelism = maxDegreeOfLoadParallelism;
        maxTranslateParallelism = maxDegreeOfTranslateParallelism;
        progressReporter = progress;
        this.exceptionHandler = exceptionHandler;
        this.logger = logger;
        this.cancellationToken = cancellationToken;
    }

    /// <summary>
    /// The number in each CompilationMapping attribute is the field's position in the record and
    /// matches the constructor's parameter order.
    /// </summary>
    [CompilationMapping(SourceConstructFlags.Field, 0)]
    public GraphDetailingOptions DetailingOptions => detailingOptions;

    [CompilationMapping(SourceConstructFlags.Field, 1)]
    public WorkspaceSymbolIndex SymbolIndex => symbolIndex;

    [CompilationMapping(SourceConstructFlags.Field, 2)]
    public FSharpFunc<QualifiedObjectReference, bool> ObjectFilter => objectFilter;

    [CompilationMapping(SourceConstructFlags.Field, 3)]
    public ObjectPool<ICodeGraphWriter> WriterPool => writerPool;

    [CompilationMapping(SourceConstructFlags.Field, 4)]
    public uint MaxDegreeOfLoadParallelism => maxLoadParallelism;

    [CompilationMapping(SourceConstructFlags.Field, 5)]
    public uint MaxDegreeOfTranslateParallelism => maxTranslateParallelism;

    [CompilationMapping(SourceConstructFlags.Field, 6)]
    public IProgress<WorkspaceCodeGraphTranslatorProgress> Progress => progressReporter;

    [CompilationMapping(SourceConstructFlags.Field, 7)]
    public ExceptionHandler<WorkspaceCodeGraphTranslatorBlock> ExceptionHandler => exceptionHandler;

    [CompilationMapping(SourceConstructFlags.Field, 8)]
    public ILogger Logger => logger;

    [CompilationMapping(SourceConstructFlags.Field, 9)]
    public CancellationToken CancellationToken => cancellationToken;

    /// <summary>
    /// Formats the whole record with the FSharp.Core structured printer using the %+A pattern.
    /// </summary>
    public override string ToString() =>
        ExtraTopLevelOperators.PrintFormatToString(
            new PrintfFormat<FSharpFunc<WorkspaceCodeGraphTranslatorOptions, string>, Unit, string, string, WorkspaceCodeGraphTranslatorOptions>("%+A"))
            .Invoke(this);

    /// <summary>
    /// Each read builds a new Progress with no handler attached, so the values reported to it go
    /// nowhere.
    /// </summary>
    public static Progress<WorkspaceCodeGraphTranslatorProgress> IgnoreProgress =>
        new Progress<WorkspaceCodeGraphTranslatorProgress>();

    /// <summary>
    /// Each read builds a new handler object, though every one of them wraps the same two Default
    /// helper instances.
    /// </summary>
    public static ExceptionHandler<WorkspaceCodeGraphTranslatorBlock> DefaultExceptionHandler =>
        new ExceptionHandler<WorkspaceCodeGraphTranslatorBlock>(
            Support.WorkspaceTranslatorHelpers.AlwaysFalseFilter.Default,
            Support.WorkspaceTranslatorHelpers.RunHandlerWithRethrow.Default);
}
