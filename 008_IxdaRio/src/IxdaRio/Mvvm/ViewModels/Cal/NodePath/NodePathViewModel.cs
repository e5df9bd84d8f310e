/*
 * Holds a full and a compacted tree of path steps and shows one of them as Root, chosen by
 * IsCompactMode. Changing IsCompactMode through Compact or the ToggleExpansion command picks the
 * matching tree as Root. That rebuilds Items as a one-element list and pushes the mode flag onto
 * every step of the chosen tree. Set FullRoot and CompactedRoot before switching the mode so the
 * switch has a tree to pick.
 */
using System;
using System.Collections.Immutable;
using System.Collections.ObjectModel;
using System.Windows.Input;
using CommunityToolkit.Mvvm.ComponentModel;
using CommunityToolkit.Mvvm.Input;

namespace IxdaRio.Mvvm.ViewModels.Cal.NodePath;

/// <summary>
/// Корневой ViewModel для отображения узлового пути.
/// </summary>
public sealed partial class NodePathViewModel : ObservableObject
{
    [ObservableProperty]
    public partial NodePathStepViewModel? Root { get; set; }

    [ObservableProperty]
    public partial NodePathStepViewModel? FullRoot { get; set; }

    [ObservableProperty]
    public partial NodePathStepViewModel? CompactedRoot { get; set; }

    [ObservableProperty] public partial bool IsCompactMode { get; set; }
    
    [ObservableProperty]
    public partial ReadOnlyObservableCollection<NodePathStepViewModel> Items { get; set; } = ObservableList.Of<NodePathStepViewModel>([]);

    private static void PropagateCompactMode(NodePathStepViewModel? node, bool value)
    {
        if (node is null) { return; }
        node.IsCompactMode = value;
        foreach (var child in node.Children) { PropagateCompactMode(child, value); }
    }
    
    public required ICommand NavigateCommand { get; init; }
    
    /// <summary>
    /// True only when a compacted tree exists and its depth differs from the full tree's: full
    /// depth 4 with compacted depth 2 allows toggling, but equal depths do not.
    /// </summary>
    public bool IsCompactable =>
        CompactedRoot is not null
        && FullRoot?.GetDepth() != CompactedRoot?.GetDepth();

    public void Compact()
    {
        IsCompactMode = true;
    }

    public bool IsFullRoot => Root == FullRoot;
    public bool IsCompactedRoot => !IsFullRoot;

    [RelayCommand(CanExecute = nameof(CanToggleExpansion))]
    public void ToggleExpansion()
    {
        IsCompactMode = !IsCompactMode;
    }
    public bool CanToggleExpansion()
    {
        return IsCompactable;
    }

    internal static void Flatten(NodePathStepViewModel? n, ImmutableArray<NodePathStepViewModel>.Builder acc)
    {
        if (n is null) { return; }
        acc.Add(n);
        foreach (var c in n.Children) Flatten(c, acc);
    }

    /// <summary>
    /// Rebuilt on every read by listing Root and all its descendants in depth-first pre-order, so a
    /// chain A→B→C yields [A, B, C].
    /// </summary>
    public ReadOnlyObservableCollection<NodePathStepViewModel> CompactedItems
    {
        get
        {
            var b = System.Collections.Immutable.ImmutableArray.CreateBuilder<NodePathStepViewModel>();
            Flatten(Root, b);
            return ObservableList.Of(b.ToImmutable());
        }
    }

    partial void OnRootChanged(NodePathStepViewModel? value)
    {
        Items = ObservableList.Of(value is not null ? [value] : Array.Empty<NodePathStepViewModel>());
    }

    /// <summary>
    /// Runs only on an actual change of the flag; Root is swapped first so the propagated flags
    /// land on the tree now shown.
    /// </summary>
    partial void OnIsCompactModeChanged(bool value)
    {
        Root = value ? CompactedRoot : FullRoot;
        PropagateCompactMode(Root, value);
    }
}
