using System;
using System.Collections.Concurrent;
using System.Collections.Generic;
using System.Collections.Immutable;
using System.Linq;
using System.Runtime.CompilerServices;
using System.Text.RegularExpressions;
using System.Threading;
using System.Threading.Tasks;
using System.Threading.Tasks.Dataflow;
using System.Windows;
using Microsoft.FSharp.Collections;
using Microsoft.FSharp.Control;
using Microsoft.FSharp.Core;
using Vallavan.Basis;
using Vallavan.Index;
using Vallavan.Syntax;
using Vallavan.Workspace;
using static Vallavan.Semantics.SemanticAnalysis;
using Link = Vallavan.Semantics.SemanticAnalysis.Link;

namespace IxdaRio.ViewModel.FreeTextSearch;

public partial class FreeTextSearchDataflow
{
    /// <summary>Lines found so far, also those beyond the limit.</summary>
    internal readonly StrongBox<int> lineCounter = new StrongBox<int>();
    /// <summary>Lines found beyond the limit.</summary>
    internal readonly StrongBox<int> droppedLineCounter = new StrongBox<int>();
    /// <summary>Lines whose flat link went out.</summary>
    internal readonly StrongBox<int> flatProgressCounter = new StrongBox<int>();
    /// <summary>Lines whose flat link is being made.</summary>
    internal readonly StrongBox<int> startFlattenCounter = new StrongBox<int>();
    /// <summary>Lines whose object has been searched in depth.</summary>
    internal readonly StrongBox<int> deepProgressCounter = new StrongBox<int>();
    /// <summary>Lines whose object is being searched in depth.</summary>
    internal readonly StrongBox<int> startDeepenCounter = new StrongBox<int>();
    /// <summary>The source texts of the objects with hits, read once by the flat pass.</summary>
    internal readonly ConcurrentDictionary<QualifiedObjectReference, string> sourceTexts = new ConcurrentDictionary<QualifiedObjectReference, string>();

    /// <summary>
    /// Sets up the two passes over the objects the scope keeps: the flat pass scans each source
    /// line by line and gives a code line link per hit (up to the line limit); the deep pass parses
    /// the objects with hits and gives each hit in its procedure or trigger. Start runs them.
    /// </summary>
    public FreeTextSearchDataflow(FreeTextSearchOptions options)
    {
        this.options = options;
        Interlocked.Increment(ref instanceCounter);
        var context = options.context;
        var index = context.SymbolIndex;
        var regex = new Regex(options.linePattern, RegexOptions.IgnoreCase | RegexOptions.CultureInvariant);
        var candidates = index.ObjectDescriptors
            .Where(d => ObjectReferenceExtensions.IsSupportedObjectType(d.NameReference))
            .Select(d => d.QualifiedObjectReference)
            .Where(options.objectScope.Invoke)
            .ToList();
        this.candidateObjects = candidates.ToImmutableHashSet();
        this.sortedCandidateObjects = candidates.OrderBy(r => r.FormatQuoted, StringComparer.OrdinalIgnoreCase).ToImmutableArray();
        var units = ((IIndexedWorkspaceFileScope)context.Workspace).ObjectCompilationUnitMap;
        var unitOf = new Dictionary<QualifiedObjectReference, CompilationUnitInfo>();
        foreach (var candidate in candidates)
        {
            if (units.TryGetValue(candidate, out var file) && !file.CompilationUnit.IsError)
            {
                unitOf[candidate] = file.CompilationUnit.ResultValue;
            }
        }
        this.compilationUnits = unitOf.Values.ToImmutableHashSet();
        this.flatProgress = new ProgressIndex(0, FSharpValueOption<uint>.ValueNone);
        this.deepProgress = new ProgressIndex(0, FSharpValueOption<uint>.ValueNone);
        var blockOptions = new ExecutionDataflowBlockOptions { CancellationToken = options.cancellationToken };
        this.flatLinksBlock = new TransformManyBlock<FlatLinksBlockInfo, Link>(info =>
        {
            Interlocked.Add(ref flatProgressCounter.Value, info.links.Length);
            return info.links;
        }, blockOptions);
        this.deepLinksBlock = new TransformManyBlock<ObjectLinksBlockInfo, Link>(info =>
        {
            // The flat stage has read this object's source already: the cache starts with it.
            var sourceCache = new FindCode.SourceCache(context.Workspace)
            {
                currentObjectReference = FSharpOption<QualifiedObjectReference>.Some(info.objectRef),
                currentSource = sourceTexts[info.objectRef]
            };
            var links = info.@object == null
                ? new List<Link>()
                : FindCode.FindCodeLinesForObject(info.@object.Value, info.objectRef, sourceCache, regex, index).ToList();
            Interlocked.Add(ref deepProgressCounter.Value, info.links.Length);
            return links;
        }, blockOptions);
        this.start = new Lazy<Task<Unit>>(() => Task.Run(() => Run(context, index, regex, unitOf)));
    }

    private async Task<Unit> Run(IAppWorkspace context, WorkspaceSymbolIndex index, Regex regex, Dictionary<QualifiedObjectReference, CompilationUnitInfo> unitOf)
    {
        var token = options.cancellationToken;
        try
        {
            foreach (var objectRef in sortedCandidateObjects)
            {
                if (token.IsCancellationRequested || exhausted)
                {
                    break;
                }
                var source = ReadSource(context, objectRef);
                var hits = new List<Link>();
                foreach (var line in SourceLines(source))
                {
                    if (!regex.IsMatch(line.Text))
                    {
                        continue;
                    }
                    if (Interlocked.Increment(ref lineCounter.Value) > options.maxLineCount)
                    {
                        Interlocked.Increment(ref droppedLineCounter.Value);
                        exhausted = true;
                        continue;
                    }
                    Interlocked.Increment(ref startFlattenCounter.Value);
                    hits.Add(Link.NewExternalReferenceLink(LinkInfo.Create(objectRef, Link.NewCodeLineLink(line.StartIndex),
                        ListModule.OfSeq(new[] { DeclarationReference.NewObjectReference(objectRef) }), null)));
                }
                if (hits.Count == 0)
                {
                    continue;
                }
                sourceTexts[objectRef] = source;
                unitOf.TryGetValue(objectRef, out var unit);
                var links = ListModule.OfSeq(hits);
                await flatLinksBlock.SendAsync(new FlatLinksBlockInfo(unit, objectRef, links, exhausted), token);
                Interlocked.Add(ref startDeepenCounter.Value, hits.Count);
                var lookupAction = ObjectLookupActionExtensions.ResolveObjectLookupAction(index, objectRef);
                var parsed = FSharpAsync.RunSynchronously(IWorkspaceAgentExtensions.GetObjectAsync(context.Workspace, objectRef, lookupAction), null, null).Item;
                await deepLinksBlock.SendAsync(new ObjectLinksBlockInfo(unit, objectRef, FSharpOption<AlObject>.Some(parsed), links), token);
            }
        }
        finally
        {
            flatLinksBlock.Complete();
            deepLinksBlock.Complete();
        }
        await Task.WhenAll(flatLinksBlock.Completion, deepLinksBlock.Completion);
        return null;
    }

    /// <summary>The lines of a source text, each with the index it starts at.</summary>
    internal static IEnumerable<(int StartIndex, string Text)> SourceLines(string source)
    {
        var start = 0;
        while (start < source.Length)
        {
            var end = source.IndexOf('\n', start);
            var stop = end < 0 ? source.Length : end;
            yield return (start, source.Substring(start, stop - start).TrimEnd('\r'));
            start = stop + 1;
        }
    }

    /// <summary>The text of the line a code line link points at, from the source the flat pass read.</summary>
    internal string LineText(IAppWorkspace context, Link link) =>
        link is Link.ExternalReferenceLink external && link.LocalKey.IsValueSome
            ? SearchResultText.LineAt(sourceTexts.TryGetValue(external.Item.Source, out var text) ? text : ReadSource(context, external.Item.Source), link.LocalKey.Item)
            : link.ToString();

    /// <summary>The text of the line the link points at, read from the object's source.</summary>
    internal static string ReadSourceLine(IAppWorkspace context, Link.ExternalReferenceLink link) =>
        link.LocalKey.IsValueSome ? SearchResultText.LineAt(ReadSource(context, link.Item.Source), link.LocalKey.Item) : link.ToString();

    internal static string ReadSource(IAppWorkspace context, QualifiedObjectReference objectRef) =>
        FSharpAsync.RunSynchronously(IWorkspaceAgentExtensions.GetModuleSourceTextAsync(context.Workspace, objectRef), null, null).Item;

    /// <summary>Adds a result for the link, with the text of its line, to the list.</summary>
    internal void ViewLinksSink(IAppWorkspace context, List<FreeTextSearchResultViewModel> results, Dictionary<string, UIElement> cache, Link link)
    {
        var line = LineText(context, link).Trim();
        lock (results)
        {
            results.Add(new FreeTextSearchResultViewModel(context, link, line, cache));
        }
    }
}
