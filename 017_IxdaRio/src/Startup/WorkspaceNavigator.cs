/*
 * Keeps one workspace's navigation history as an immutable list, oldest first, with an index that
 * marks the current entry. GoTo and GoToAsync add the target through AddHistoryLink, which drops
 * entries after the current one, and then dereference the target. Back, forward and GoToId only
 * move the index and dereference the entry there. Every change raises a collection Reset and all
 * the navigation properties.
 */
using System;
using System.Collections.Specialized;
using System.ComponentModel;
using System.Linq;
using Microsoft.FSharp.Collections;
using Microsoft.FSharp.Control;
using Microsoft.FSharp.Core;
using Link = Vallavan.Semantics.SemanticAnalysis.Link;

namespace IxdaRio;

/// <summary>
/// The navigation history of one workspace: every GoTo adds the target as the newest entry and
/// dereferences it; back and forward move the index and dereference the entry there.
/// </summary>
public sealed class WorkspaceNavigator : INavigator
{
    private readonly IAppWorkspace workspace;
    /// <summary>
    /// The index is -1 exactly when the history is empty; otherwise it lies in 0..Length-1. The
    /// counter keeps rising across Clear.
    /// </summary>
    private FSharpList<HistoryLink> history = FSharpList<HistoryLink>.Empty;
    private int index = -1;
    private int counter;

    public WorkspaceNavigator(IAppWorkspace workspace) => this.workspace = workspace;

    public event PropertyChangedEventHandler PropertyChanged;
    public event NotifyCollectionChangedEventHandler CollectionChanged;

    /// <summary>
    /// Raises one Reset and then each navigation property, whatever actually changed.
    /// </summary>
    private void Changed()
    {
        CollectionChanged?.Invoke(this, new NotifyCollectionChangedEventArgs(NotifyCollectionChangedAction.Reset));
        foreach (var name in new[] { nameof(Count), nameof(Index), nameof(Current), nameof(History), nameof(CanGoBack), nameof(CanGoForward), nameof(CanGoCurrent) })
            PropertyChanged?.Invoke(this, new PropertyChangedEventArgs(name));
    }

    public int Count => history.Length;

    public int Index
    {
        get => index;
        set
        {
            // Ignores values out of range and the current value, so neither raises Changed.
            if (value != index && value >= 0 && value < history.Length)
            {
                index = value;
                Changed();
            }
        }
    }

    public FSharpOption<HistoryLink> Current => GetByIndex(index);

    public FSharpList<HistoryLink> History => history;

    public bool CanGoBack => index > 0;

    public bool CanGoForward => index >= 0 && index < history.Length - 1;

    public bool CanGoCurrent => index >= 0 && index < history.Length;

    /// <summary>
    /// Needs a valid index; every caller checks CanGo first.
    /// </summary>
    private NavigationOptions At(ReloadPolicy reloadPolicy) =>
        new NavigationOptions(history[index].link, reloadPolicy, NavigationErrorPolicy.Dialog);

    public void GoBack()
    {
        if (!CanGoBack) return;
        // The setter raises Changed before the entry is dereferenced.
        Index = index - 1;
        workspace.Dereference(At(ReloadPolicy.Load));
    }

    public void GoForward()
    {
        if (!CanGoForward) return;
        Index = index + 1;
        workspace.Dereference(At(ReloadPolicy.Load));
    }

    public void GoToCurrent(ReloadPolicy reloadPolicy)
    {
        if (CanGoCurrent) workspace.Dereference(At(reloadPolicy));
    }

    public FSharpAsync<Unit> GoToCurrentAsync(ReloadPolicy reloadPolicy) =>
        CanGoCurrent ? workspace.DereferenceAsync(At(reloadPolicy)) : FSharpAsync.AwaitTask(System.Threading.Tasks.Task.CompletedTask);

    /// Entries after the current one are dropped, as in a browser; the new link becomes current.
    public Link AddHistoryLink(Link link)
    {
        // Example: with history [A,B,C] and index 0, only [A] is kept; adding D gives [A,D] with
        // index 1. On an empty history, Take(0) keeps nothing.
        var kept = history.Take(index + 1).ToList();
        kept.Add(new HistoryLink { link = link, counter = ++counter, id = Guid.NewGuid(), time = DateTime.Now });
        history = ListModule.OfSeq(kept);
        index = history.Length - 1;
        Changed();
        return link;
    }

    public void GoTo(NavigatorOptions options)
    {
        // The target enters the history before it is dereferenced, so it is recorded even if that
        // fails.
        AddHistoryLink(options.Target);
        workspace.Dereference(new NavigationOptions(options.Target, options.ReloadPolicy, options.ErrorPolicy));
    }

    public FSharpAsync<Unit> GoToAsync(NavigatorOptions options)
    {
        AddHistoryLink(options.Target);
        return workspace.DereferenceAsync(new NavigationOptions(options.Target, options.ReloadPolicy, options.ErrorPolicy));
    }

    public void GoToId(Guid id)
    {
        // An unknown id does nothing. When the id is the current entry, the setter raises no
        // change, but the entry is still dereferenced.
        var i = history.ToList().FindIndex(h => h.id == id);
        if (i < 0) return;
        Index = i;
        workspace.Dereference(At(ReloadPolicy.Load));
    }

    public void Clear()
    {
        history = FSharpList<HistoryLink>.Empty;
        index = -1;
        Changed();
    }

    public FSharpOption<HistoryLink> GetByIndex(int i) =>
        i >= 0 && i < history.Length ? FSharpOption<HistoryLink>.Some(history[i]) : null;

    public FSharpOption<HistoryLink> GetById(Guid id) =>
        history.FirstOrDefault(h => h.id == id) is { } h ? FSharpOption<HistoryLink>.Some(h) : null;
}
