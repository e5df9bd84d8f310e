/*
 * Builds the palette's object list and member list lazily from the symbol index, with the member
 * list built over the object list, so nothing is indexed until a search or an open needs it.
 * Search separates plain words from colon tokens and runs the object and member searches up to a
 * page-based limit, adding a show-more row when more hits exist. Open maps an object reference hit
 * back to its qualified reference through the dictionary built with the objects.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading;
using System.Threading.Tasks;
using IxdaRio.Mvvm.ViewModels;
using IxdaRio.Mvvm.ViewModels.Windows;
using Microsoft.FSharp.Core;
using Vallavan.Services.WorkspaceQuery;
using Vallavan.Workspace;

namespace IxdaRio.ViewModel;

/// <summary>
/// The search palette (008's <see cref="SearchPaletteViewModel"/>) over a workspace: the typed text
/// is matched by the palette engine (<see cref="PaletteObjectSearch"/>, <see cref="PaletteMemberSearch"/>)
/// against the objects and the members (fields, keys, variables, procedures, triggers, events) of the
/// symbol index; a <c>k:</c> token keeps the kinds it names and <c>is:publisher</c> the event
/// publishers. Opening a hit shows its object.
/// </summary>
public sealed class WorkspaceSearchPalette
{
    /// <summary>
    /// Hits per page; each page requested through More raises the limit, so More = 2 gives a limit
    /// of 150.
    /// </summary>
    private const int PageSize = 50;
    private readonly AppWorkspace workspace;
    private readonly Lazy<(PaletteObject[] Objects, Dictionary<Vallavan.Syntax.ObjectReference, QualifiedObjectReference> Refs)> objects;
    private readonly Lazy<PaletteMember[]> members;

    public WorkspaceSearchPalette(AppWorkspace workspace)
    {
        this.workspace = workspace;
        objects = new Lazy<(PaletteObject[], Dictionary<Vallavan.Syntax.ObjectReference, QualifiedObjectReference>)>(BuildObjects);
        // The member index is built over the same object array, so reading members also builds the
        // objects.
        members = new Lazy<PaletteMember[]>(() => PaletteMemberIndex.build(workspace.SymbolIndex, objects.Value.Objects, CancellationToken.None));
    }

    private (PaletteObject[], Dictionary<Vallavan.Syntax.ObjectReference, QualifiedObjectReference>) BuildObjects()
    {
        var symbols = workspace.SymbolIndex;
        var found = new List<PaletteObject>();
        var refs = new Dictionary<Vallavan.Syntax.ObjectReference, QualifiedObjectReference>();
        foreach (var symbol in symbols.ObjectSymbols)
        {
            var node = symbols.Object(symbol);
            var qualified = node.QualifiedNameReference;
            var indexed = symbols.Lookup(qualified.Object);
            // Objects that the index cannot look up by reference, or that have no name, get
            // neither a palette entry nor a reference mapping.
            if (indexed == null || string.IsNullOrEmpty(node.Name))
                continue;
            var id = node.Id.IsSome ? FSharpOption<int>.Some(node.Id.Value) : null;
            found.Add(new PaletteObject(qualified.Object, node.ObjectType, id, node.Name,
                Microsoft.FSharp.Collections.FSharpList<string>.Empty, SymbolsQuery.objectFlags(indexed.Value)));
            // Indexer assignment means a later symbol with an equal object reference replaces the
            // earlier mapping instead of throwing.
            refs[qualified.Object] = qualified;
        }
        return (found.ToArray(), refs);
    }

    /// <summary>A palette over this workspace: the transient one (its pin moves it to the Search page) or the pinned one of that page.</summary>
    public SearchPaletteViewModel ViewModel(Action<SearchPalettePin> pin, SearchPalettePin state = null)
    {
        // A null pin makes the palette pinned. Without a saved state, no tokens are passed and the
        // query starts empty.
        var model = new SearchPaletteViewModel(Search, Open, Serilog.Log.ForContext<WorkspaceSearchPalette>(), AppWorkspace.EscapeCloses.Instance,
            state?.Tokens, state?.Query ?? "", isPinned: pin == null, pin: pin);
        if (state != null)
            model.Restore(state);
        return model;
    }

    public SearchPaletteResults Search(SearchPaletteRequest request, CancellationToken ct)
    {
        // Words that contain a colon are filter tokens, and the rest, rejoined with single spaces,
        // form the text query. For example, "k:field cust  no" gives the token k:field and the
        // text "cust no".
        var words = request.Query.Split(' ', StringSplitOptions.RemoveEmptyEntries);
        var tokens = words.Where(w => w.Contains(':')).ToList();
        var text = string.Join(" ", words.Where(w => !w.Contains(':')));
        // The part after k: loses surrounding quotes and is expanded into kind words; the kinds
        // then compare ignoring case.
        var kinds = tokens.Where(t => t.StartsWith("k:", StringComparison.OrdinalIgnoreCase))
            .SelectMany(t => PaletteFilterModule.kindWordsOf(t[2..].Trim('"'))).ToHashSet(StringComparer.OrdinalIgnoreCase);
        var publishersOnly = tokens.Any(t => t.Equals("is:publisher", StringComparison.OrdinalIgnoreCase));
        // Tokens other than k: and is:publisher are listed in the notice instead of being applied.
        var unknown = tokens.Where(t => !t.StartsWith("k:", StringComparison.OrdinalIgnoreCase) && !t.Equals("is:publisher", StringComparison.OrdinalIgnoreCase)).ToList();
        var query = ParsedQueryModule.parse(text);
        var limit = PageSize * (request.More + 1);
        var groups = new List<SearchPaletteGroup>();
        var (all, _) = objects.Value;
        // Objects are searched unless only publishers are wanted or the named kinds leave out
        // object; every object passes the filter.
        if (!publishersOnly && (kinds.Count == 0 || kinds.Contains("object")))
        {
            var (hits, total) = PaletteObjectSearch.runCounted(all, FuncConvert.FromFunc<PaletteObject, bool>(_ => true), query, limit, ct);
            var rows = hits.Select(hit => new SearchPaletteHit(hit.Object.Name, Detail(hit.Object), hit.Object.ObjectType, null, hit.Object.Reference)
            {
                Kind = hit.Object.ObjectType.ToString(),
                ObjectName = hit.Object.Name,
            }).ToList();
            groups.Add(new SearchPaletteGroup("Objects", WithShowMore(rows, total), false, total));
        }
        // Members are searched when no kind is named or any named kind is not object, so k:object
        // alone skips this group.
        if (kinds.Count == 0 || kinds.Any(k => !k.Equals("object", StringComparison.OrdinalIgnoreCase)))
        {
            // When kinds are named, a member's icon key must be one of them; with is:publisher,
            // the member must also be an event publisher.
            var accept = FuncConvert.FromFunc<PaletteMember, bool>(m =>
                (kinds.Count == 0 || kinds.Contains(m.IconKey)) && (!publishersOnly || m.Flags.IsEventPublisher));
            var (hits, total) = PaletteMemberSearch.runCounted(members.Value, accept, query, limit, ct);
            var rows = hits.Select(hit => new SearchPaletteHit(hit.Member.Name, hit.Member.KindLabel + " in " + Detail(hit.Member.Object), null, null, hit.Member.Object.Reference)
            {
                Kind = hit.Member.Object.ObjectType.ToString(),
                ObjectName = hit.Member.Object.Name,
            }).ToList();
            groups.Add(new SearchPaletteGroup("Members", WithShowMore(rows, total), false, total));
        }
        var notice = unknown.Count > 0 ? "Not applied here: " + string.Join(" ", unknown) : null;
        // Groups with no hits are dropped, and the notice is null when every token was applied.
        return new SearchPaletteResults(groups.Where(g => g.Hits.Count > 0).ToList(), notice);
    }

    private static string Detail(PaletteObject o) =>
        o.Id != null ? $"{o.ObjectType} {o.Id.Value} {o.Name}" : $"{o.ObjectType} {o.Name}";

    private static IReadOnlyList<SearchPaletteHit> WithShowMore(List<SearchPaletteHit> rows, int total)
    {
        // The extra row counts only the hits that are not listed, so 120 found with 50 shown reads
        // "70 more".
        if (total > rows.Count)
            rows.Add(new SearchPaletteHit("Show more", $"{total - rows.Count:N0} more", null, null, new SearchPaletteShowMore()));
        return rows;
    }

    /// <summary>Shows the object of the hit in the workspace; a code search (the F key) runs on the Find code lines page.</summary>
    public Task Open(SearchPaletteHit hit)
    {
        // The cast yields null for any other window type, and then a code search does nothing.
        if (hit.Target is SearchPaletteCodeSearch code)
            (workspace.Window as IxdaRio.Views.Windows.WorkspaceWindow)?.ShowCodeLineSearch(code.Text);
        else if (hit.Target is Vallavan.Syntax.ObjectReference reference
            && objects.Value.Refs.TryGetValue(reference, out var qualified)
            && workspace.ViewModel.FindObjectReference(qualified) is { } target)
            target.Value.Dereference(ReloadPolicy.Load, FSharpOption<Vallavan.Semantics.SemanticAnalysis.Link>.None);
        // Both branches act synchronously, so a completed task is returned. A reference that is
        // not in the map, or not found in the workspace, is ignored.
        return Task.CompletedTask;
    }
}
