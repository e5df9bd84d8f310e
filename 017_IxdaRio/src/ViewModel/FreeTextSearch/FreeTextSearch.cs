/*
 * Defines the data that moves through a free-text search and the object that reports on it while
 * it runs. Three records carry work items: a code fragment, or lists of Link for a flat pass and
 * for a per-object deep pass. FreeTextSearchOptions bundles the workspace, line pattern, object
 * predicate, line cap, cancellation token and logger. FreeTextSearchDataflow holds two TPL
 * Dataflow TransformManyBlocks that turn the flat and object items into streams of Link, and
 * exposes their completion tasks and outputs as observables. Start forces a lazily created task,
 * and the line counters split lineCount against the cap from the options.
 */
using System;
using System.Collections.Immutable;
using System.Diagnostics;
using System.Diagnostics.CodeAnalysis;
using System.Threading;
using System.Threading.Tasks;
using System.Threading.Tasks.Dataflow;
using Microsoft.FSharp.Collections;
using Microsoft.FSharp.Core;
using Serilog;
using Vallavan.Basis;
using Vallavan.Syntax;
using Vallavan.Workspace;
using Link = Vallavan.Semantics.SemanticAnalysis.Link;

namespace IxdaRio.ViewModel.FreeTextSearch;

// Result types

[Serializable]
[NoEquality]
[NoComparison]
[CompilationMapping(SourceConstructFlags.RecordType)]
public sealed class SourceCodeBlockInfo
{
    [DebuggerBrowsable(DebuggerBrowsableState.Never)]
    internal CompilationUnitInfo compilationUnit;

    [DebuggerBrowsable(DebuggerBrowsableState.Never)]
    internal QualifiedObjectReference objectRef;

    [DebuggerBrowsable(DebuggerBrowsableState.Never)]
    internal CodeViewModels.CodeFragment source;

    [CompilationMapping(SourceConstructFlags.Field, 0)]
    public CompilationUnitInfo CompilationUnit
    {
        [DebuggerNonUserCode]
        get
        {
            return compilationUnit;
        }
    }

    [CompilationMapping(SourceConstructFlags.Field, 1)]
    public QualifiedObjectReference ObjectRef
    {
        [DebuggerNonUserCode]
        get
        {
            return objectRef;
        }
    }

    [CompilationMapping(SourceConstructFlags.Field, 2)]
    public CodeViewModels.CodeFragment Source
    {
        [DebuggerNonUserCode]
        get
        {
            return source;
        }
    }

    /// <summary>
    /// DynamicDependency keeps this type's public and non-public properties and fields alive under
    /// trimming, which the reflection-based %+A printer in ToString relies on.
    /// </summary>
    [DynamicDependency(DynamicallyAccessedMemberTypes.PublicProperties | DynamicallyAccessedMemberTypes.NonPublicProperties | DynamicallyAccessedMemberTypes.PublicFields | DynamicallyAccessedMemberTypes.NonPublicFields, typeof(SourceCodeBlockInfo))]
    public SourceCodeBlockInfo(CompilationUnitInfo compilationUnit, QualifiedObjectReference objectRef, CodeViewModels.CodeFragment source)
    {
        this.compilationUnit = compilationUnit;
        this.objectRef = objectRef;
        this.source = source;
    }

    /// <summary>
    /// Formats the record with F#'s %+A structured printer, which writes out each field by name
    /// together with its value.
    /// </summary>
    public override string ToString()
    {
        return ExtraTopLevelOperators.PrintFormatToString<FSharpFunc<SourceCodeBlockInfo, string>>(
            new PrintfFormat<FSharpFunc<SourceCodeBlockInfo, string>, Unit, string, string, SourceCodeBlockInfo>("%+A")).Invoke(this);
    }
}

/// <summary>
/// NoEquality and NoComparison, with no Equals override, mean instances compare by reference, so
/// two records with equal fields are still different keys in a set or dictionary.
/// </summary>
[Serializable]
[NoEquality]
[NoComparison]
[CompilationMapping(SourceConstructFlags.RecordType)]
public sealed class FlatLinksBlockInfo
{
    [DebuggerBrowsable(DebuggerBrowsableState.Never)]
    internal CompilationUnitInfo compilationUnit;

    [DebuggerBrowsable(DebuggerBrowsableState.Never)]
    internal QualifiedObjectReference objectRef;

    [DebuggerBrowsable(DebuggerBrowsableState.Never)]
    internal FSharpList<Link> links;

    [DebuggerBrowsable(DebuggerBrowsableState.Never)]
    internal bool exhausted;

    [CompilationMapping(SourceConstructFlags.Field, 0)]
    public CompilationUnitInfo CompilationUnit
    {
        [DebuggerNonUserCode]
        get
        {
            return compilationUnit;
        }
    }

    [CompilationMapping(SourceConstructFlags.Field, 1)]
    public QualifiedObjectReference ObjectRef
    {
        [DebuggerNonUserCode]
        get
        {
            return objectRef;
        }
    }

    [CompilationMapping(SourceConstructFlags.Field, 2)]
    public FSharpList<Link> Links
    {
        [DebuggerNonUserCode]
        get
        {
            return links;
        }
    }

    [CompilationMapping(SourceConstructFlags.Field, 3)]
    public bool Exhausted
    {
        [DebuggerNonUserCode]
        get
        {
            return exhausted;
        }
    }

    [DynamicDependency(DynamicallyAccessedMemberTypes.PublicProperties | DynamicallyAccessedMemberTypes.NonPublicProperties | DynamicallyAccessedMemberTypes.PublicFields | DynamicallyAccessedMemberTypes.NonPublicFields, typeof(FlatLinksBlockInfo))]
    public FlatLinksBlockInfo(CompilationUnitInfo compilationUnit, QualifiedObjectReference objectRef, FSharpList<Link> links, bool exhausted)
    {
        this.compilationUnit = compilationUnit;
        this.objectRef = objectRef;
        this.links = links;
        this.exhausted = exhausted;
    }

    public override string ToString()
    {
        return ExtraTopLevelOperators.PrintFormatToString<FSharpFunc<FlatLinksBlockInfo, string>>(
            new PrintfFormat<FSharpFunc<FlatLinksBlockInfo, string>, Unit, string, string, FlatLinksBlockInfo>("%+A")).Invoke(this);
    }
}

[Serializable]
[NoEquality]
[NoComparison]
[CompilationMapping(SourceConstructFlags.RecordType)]
public sealed class ObjectLinksBlockInfo
{
    [DebuggerBrowsable(DebuggerBrowsableState.Never)]
    internal CompilationUnitInfo compilationUnit;

    [DebuggerBrowsable(DebuggerBrowsableState.Never)]
    internal QualifiedObjectReference objectRef;

    /// <summary>
    /// FSharpOption models an absent object; F# represents None as null, so check for null before
    /// reading Value.
    /// </summary>
    [DebuggerBrowsable(DebuggerBrowsableState.Never)]
    internal FSharpOption<AlObject> @object;

    [DebuggerBrowsable(DebuggerBrowsableState.Never)]
    internal FSharpList<Link> links;

    [CompilationMapping(SourceConstructFlags.Field, 0)]
    public CompilationUnitInfo CompilationUnit
    {
        [DebuggerNonUserCode]
        get
        {
            return compilationUnit;
        }
    }

    [CompilationMapping(SourceConstructFlags.Field, 1)]
    public QualifiedObjectReference ObjectRef
    {
        [DebuggerNonUserCode]
        get
        {
            return objectRef;
        }
    }

    [CompilationMapping(SourceConstructFlags.Field, 2)]
    public FSharpOption<AlObject> Object
    {
        [DebuggerNonUserCode]
        get
        {
            return @object;
        }
    }

    [CompilationMapping(SourceConstructFlags.Field, 3)]
    public FSharpList<Link> Links
    {
        [DebuggerNonUserCode]
        get
        {
            return links;
        }
    }

    [DynamicDependency(DynamicallyAccessedMemberTypes.PublicProperties | DynamicallyAccessedMemberTypes.NonPublicProperties | DynamicallyAccessedMemberTypes.PublicFields | DynamicallyAccessedMemberTypes.NonPublicFields, typeof(ObjectLinksBlockInfo))]
    public ObjectLinksBlockInfo(CompilationUnitInfo compilationUnit, QualifiedObjectReference objectRef, FSharpOption<AlObject> @object, FSharpList<Link> links)
    {
        this.compilationUnit = compilationUnit;
        this.objectRef = objectRef;
        this.@object = @object;
        this.links = links;
    }

    public override string ToString()
    {
        return ExtraTopLevelOperators.PrintFormatToString<FSharpFunc<ObjectLinksBlockInfo, string>>(
            new PrintfFormat<FSharpFunc<ObjectLinksBlockInfo, string>, Unit, string, string, ObjectLinksBlockInfo>("%+A")).Invoke(this);
    }
}

// Options

[Serializable]
[NoEquality]
[NoComparison]
[CompilationMapping(SourceConstructFlags.RecordType)]
public sealed class FreeTextSearchOptions
{
    [DebuggerBrowsable(DebuggerBrowsableState.Never)]
    internal IAppWorkspace context;

    [DebuggerBrowsable(DebuggerBrowsableState.Never)]
    internal string linePattern;

    /// <summary>
    /// F# function value that returns a bool for each object reference; from C# it is called with
    /// Invoke.
    /// </summary>
    [DebuggerBrowsable(DebuggerBrowsableState.Never)]
    internal FSharpFunc<QualifiedObjectReference, bool> objectScope;

    /// <summary>
    /// The cap read by the dataflow's DroppedLineCount, RealizedLineCount and MaxLineCount.
    /// lineCount may grow past it, and the excess is then reported as dropped.
    /// </summary>
    [DebuggerBrowsable(DebuggerBrowsableState.Never)]
    internal int maxLineCount;

    /// <summary>
    /// Stored by value; copies of a CancellationToken share one source, so cancelling that source
    /// is still seen through this copy.
    /// </summary>
    [DebuggerBrowsable(DebuggerBrowsableState.Never)]
    internal CancellationToken cancellationToken;

    [DebuggerBrowsable(DebuggerBrowsableState.Never)]
    internal ILogger logger;

    [CompilationMapping(SourceConstructFlags.Field, 0)]
    public IAppWorkspace Context
    {
        [DebuggerNonUserCode]
        get
        {
            return context;
        }
    }

    [CompilationMapping(SourceConstructFlags.Field, 1)]
    public string LinePattern
    {
        [DebuggerNonUserCode]
        get
        {
            return linePattern;
        }
    }

    [CompilationMapping(SourceConstructFlags.Field, 2)]
    public FSharpFunc<QualifiedObjectReference, bool> ObjectScope
    {
        [DebuggerNonUserCode]
        get
        {
            return objectScope;
        }
    }

    [CompilationMapping(SourceConstructFlags.Field, 3)]
    public int MaxLineCount
    {
        [DebuggerNonUserCode]
        get
        {
            return maxLineCount;
        }
    }

    [CompilationMapping(SourceConstructFlags.Field, 4)]
    public CancellationToken CancellationToken
    {
        [DebuggerNonUserCode]
        get
        {
            return cancellationToken;
        }
    }

    [CompilationMapping(SourceConstructFlags.Field, 5)]
    public ILogger Logger
    {
        [DebuggerNonUserCode]
        get
        {
            return logger;
        }
    }

    /// <summary>
    /// Positional constructor whose argument order matches the field indices 0 to 5 in the
    /// CompilationMapping attributes: context, linePattern, objectScope, maxLineCount,
    /// cancellationToken, logger.
    /// </summary>
    [DynamicDependency(DynamicallyAccessedMemberTypes.PublicProperties | DynamicallyAccessedMemberTypes.NonPublicProperties | DynamicallyAccessedMemberTypes.PublicFields | DynamicallyAccessedMemberTypes.NonPublicFields, typeof(FreeTextSearchOptions))]
    public FreeTextSearchOptions(IAppWorkspace context, string linePattern, FSharpFunc<QualifiedObjectReference, bool> objectScope, int maxLineCount, CancellationToken cancellationToken, ILogger logger)
    {
        this.context = context;
        this.linePattern = linePattern;
        this.objectScope = objectScope;
        this.maxLineCount = maxLineCount;
        this.cancellationToken = cancellationToken;
        this.logger = logger;
    }

    public override string ToString()
    {
        return ExtraTopLevelOperators.PrintFormatToString<FSharpFunc<FreeTextSearchOptions, string>>(
            new PrintfFormat<FSharpFunc<FreeTextSearchOptions, string>, Unit, string, string, FreeTextSearchOptions>("%+A")).Invoke(this);
    }
}

[Serializable]
[CompilationMapping(SourceConstructFlags.ObjectType)]
public partial class FreeTextSearchDataflow
{
    /// <summary>
    /// Options for this search; the properties below read only its maxLineCount.
    /// </summary>
    internal FreeTextSearchOptions options;
    internal static int instanceCounter;
    internal ProgressIndex flatProgress;
    internal ProgressIndex deepProgress;
    /// <summary>
    /// Running total that can exceed options.maxLineCount; DroppedLineCount and RealizedLineCount
    /// split it into the part over the cap and the part within it.
    /// </summary>
    internal int lineCount;
    internal bool exhausted;
    internal ImmutableHashSet<QualifiedObjectReference> candidateObjects;
    internal ImmutableArray<QualifiedObjectReference> sortedCandidateObjects;
    internal ImmutableHashSet<CompilationUnitInfo> compilationUnits;
    /// <summary>
    /// TransformManyBlock: each FlatLinksBlockInfo it receives yields zero or more Link outputs.
    /// Its Completion and output back FlatCompletion and FlatLinks.
    /// </summary>
    internal TransformManyBlock<FlatLinksBlockInfo, Link> flatLinksBlock;
    /// <summary>
    /// Same shape for the deep pass: each ObjectLinksBlockInfo yields zero or more Link, and the
    /// block backs DeepCompletion and DeepLinks.
    /// </summary>
    internal TransformManyBlock<ObjectLinksBlockInfo, Link> deepLinksBlock;
    /// <summary>
    /// The task is created on the first read of Value, and every later read returns that same task.
    /// </summary>
    internal Lazy<Task<Unit>> start;

    /// <summary>
    /// Reading start.Value creates the task on the first call only, so a second call to Start
    /// creates no second task. The task is neither returned nor awaited, so Start itself reports no
    /// failure from it.
    /// </summary>
    public void Start()
    {
        {
            var task = start.Value;
        }
    }

    public ProgressIndex FlatProgress
    {
        get
        {
            return flatProgress;
        }
    }

    public ProgressIndex DeepProgress
    {
        get
        {
            return deepProgress;
        }
    }

    public int LineCount
    {
        get
        {
            return lineCount;
        }
    }

    /// <summary>
    /// Counts lines beyond the cap: 0 while lineCount is at or below maxLineCount, otherwise the
    /// difference. For example, with a cap of 500, a lineCount of 620 gives 120 and a lineCount of
    /// 480 gives 0. Added to RealizedLineCount it always equals lineCount.
    /// </summary>
    public int DroppedLineCount
    {
        get
        {
            { var newVar = this; if (newVar.lineCount <= newVar.options.maxLineCount) { return 0; } }
            { var searchCounter = this; return searchCounter.lineCount - searchCounter.options.maxLineCount; }
        }
    }

    /// <summary>
    /// The smaller of lineCount and the cap: with a cap of 500, a lineCount of 620 gives 500 and a
    /// lineCount of 480 gives 480.
    /// </summary>
    public int RealizedLineCount
    {
        get
        {
            { var objectValue = this; return int.Min(objectValue.lineCount, objectValue.options.maxLineCount); }
        }
    }

    public int MaxLineCount
    {
        get
        {
            return options.maxLineCount;
        }
    }

    public IImmutableSet<QualifiedObjectReference> CandidateObjects
    {
        get
        {
            return candidateObjects;
        }
    }

    /// <summary>
    /// The ImmutableArray struct is boxed into IImmutableList on every read of this property.
    /// </summary>
    public IImmutableList<QualifiedObjectReference> SortedCandidateObjects
    {
        get
        {
            return sortedCandidateObjects;
        }
    }

    public IImmutableSet<CompilationUnitInfo> CompilationUnits
    {
        get
        {
            return compilationUnits;
        }
    }

    /// <summary>
    /// Completion task of the flat block; it ends, faults or is cancelled along with that block,
    /// separately from DeepCompletion.
    /// </summary>
    public Task FlatCompletion
    {
        get
        {
            return flatLinksBlock.Completion;
        }
    }

    public Task DeepCompletion
    {
        get
        {
            return deepLinksBlock.Completion;
        }
    }

    /// <summary>
    /// Adapts the block's output through Dataflow's AsObservable, so subscribers are pushed the
    /// Links the block produces instead of pulling them.
    /// </summary>
    public IObservable<Link> FlatLinks
    {
        get
        {
            return flatLinksBlock.AsObservable<Link>();
        }
    }

    public IObservable<Link> DeepLinks
    {
        get
        {
            return deepLinksBlock.AsObservable<Link>();
        }
    }
}
