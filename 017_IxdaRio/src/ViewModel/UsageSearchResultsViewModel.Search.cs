/*
 * Runs a usage search in the background and turns the links it finds into grouped view models. The
 * constructor derives the label and flags from the search options and starts SearchAsync without
 * awaiting it, passing the constructing thread's synchronization context. SearchAsync filters the
 * index's objects, fetches or parses each one inside a thread-pool task, collects the matching
 * links, then hands the grouped view back to that context. CodeUsageViewModel wraps each link, and
 * its UsageGroup is what the view lists.
 */
using System;
using System.Collections.Generic;
using System.Collections.Immutable;
using System.Collections.ObjectModel;
using System.Linq;
using System.Threading;
using System.Threading.Tasks;
using System.Windows;
using System.Windows.Data;
using Microsoft.FSharp.Control;
using Microsoft.FSharp.Core;
using Vallavan.Semantics;
using Vallavan.Workspace;
using static Vallavan.Semantics.SemanticAnalysis;

namespace IxdaRio.ViewModel;

/// <summary>One usage found by a usage search: the link to it and the declarations around it.</summary>
[Serializable]
public sealed class CodeUsageViewModel : UsageViewModel
{
    public CodeUsageViewModel(IAppWorkspace context, Link link, string line, Dictionary<string, UIElement> cache)
    {
        this.context = context;
        this.link = link;
        this.line = line;
        this.cache = cache;
        this.localLink = link.Localize;
        // Only external reference links carry declaration references; any other link gets an empty
        // path.
        this.declarationPath = link is Link.ExternalReferenceLink externalRef
            ? ImmutableArray.CreateRange(externalRef.Item.DeclarationReferences)
            : ImmutableArray<DeclarationReference>.Empty;
    }
}

public partial class UsageSearchResultsViewModel
{
    /// <summary>
    /// Searches the usages of the options' target declarations (declared in the target object when
    /// one is given) in every object the object filter accepts, and shows them grouped by
    /// declaration path when the search ends.
    /// </summary>
    public UsageSearchResultsViewModel(IAppWorkspace context, DeclarationReferenceSearchOptions options)
    {
        this.context = context;
        this.searchText = "";
        this.fieldFilter = FieldFilterEnum.AssignAndRead;
        // Target is set only when the options name a single declaration; otherwise it is null and
        // both flags below are false.
        var target = options.TargetDeclarations is global::Vallavan.Semantics.DeclarationSearch.Single single ? single.Item : null;
        this.isFieldSearch = target is DeclarationReference.ExternalReference { Item2: DeclarationReference.FieldDeclarationReference };
        this.isRecordSystemFunctionSearch = target is DeclarationReference.SystemFunctionDeclarationReference { Item2: not null };
        // Without a single target, the label falls back to the options' text form.
        this.usagesTargetLabel = target != null ? target.DisplayName(context.SymbolIndex) : options.TargetDeclarations.ToString();
        if (target != null && target.IsResolvable)
            this.declarationLink = target.Link(context.SymbolIndex);
        this.initState = 1;
        // The task is discarded because SearchAsync catches and reports its own failures. The
        // context is read here, on the constructing thread, so results can be posted back to it
        // later.
        _ = SearchAsync(options, SynchronizationContext.Current);
    }

    async Task SearchAsync(DeclarationReferenceSearchOptions options, SynchronizationContext uiContext)
    {
        try
        {
            var symbols = context.SymbolIndex;
            var cache = new Dictionary<string, UIElement>();
            // Objects with parse errors are dropped before any object is searched.
            var objects = symbols.ObjectSymbols.Where(sym => options.ObjectFilter.Accept(sym) && !symbols.Object(sym).ParseError).ToArray();
            var links = await Task.Run(async () =>
            {
                var found = new List<Link>();
                foreach (var sym in objects)
                {
                    var objectRef = symbols.QualifiedObjectReference(sym);
                    try
                    {
                        // The F# async starts as a task with no creation options and no
                        // cancellation token, and it is awaited, so objects are read one after
                        // another.
                        var item = await FSharpAsync.StartAsTask(symbols.Workspace.FindOrParseObjectAsync(objectRef, symbols.ObjectLookupAction(objectRef)), null, null);
                        var search = new FindUsages.FindUsageOptions(options.TargetObject, options.TargetDeclarations, item.Item, sym, objectRef.Module, symbols);
                        // Only links that the options' result filter accepts are kept.
                        found.AddRange(FindUsages.FindUsagesList(search).Where(link => options.ResultFilter.Invoke(link)));
                    }
                    catch (Exception e) when (e is not OperationCanceledException)
                    {
                        // An object that cannot be read or searched is left out of the results; the log names it.
                        context.Application.Logger.Warning(e, "Usage search skipped {Object}", objectRef);
                    }
                }
                return found;
            });
            void show(object _)
            {
                // Each link becomes one CodeUsageViewModel. All of them share one element cache
                // and get an empty line text.
                var groups = links.Select(link => new CodeUsageViewModel(context, link, "", cache).UsageGroup);
                UsagesView = CollectionViewSource.GetDefaultView(new ObservableCollection<UsageGroupViewModel>(groups));
            }
            // With no captured context, the view is set on the current thread; otherwise it is
            // posted to that context.
            if (uiContext == null)
                show(null);
            else
                uiContext.Post(show, null);
        }
        catch (Exception e)
        {
            // Any failure outside the per-object handling, cancellation included, ends the search
            // with a logged warning and a toast.
            context.Application.Logger.Warning(e, "Usage search for {Target} failed", usagesTargetLabel);
            context.DialogService.ExceptionToast("Usage search failed", e);
        }
    }
}
