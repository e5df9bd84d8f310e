using System.Collections.ObjectModel;
using CommunityToolkit.Mvvm.ComponentModel;

namespace IxdaRio.Mvvm.ViewModels.Cal.NodePath;

/// <summary>
/// Базовый ViewModel одного шага узлового пути. Сам несёт header (имя ноды,
/// модификаторы TableRelation, etc.) и дочерние шаги.
/// </summary>
public abstract partial class NodePathStepViewModel : ObservableObject
{
    /// <summary>
    /// Only AddChild mutates this list. Children wraps it, so bindings see every addition without
    /// getting write access.
    /// </summary>
    private readonly ObservableCollection<NodePathStepViewModel> children = [];

    public required string SyntaxName { get; init; }

    /// <summary>Категория header-вью; из <see cref="NodePathHeaderRegistry"/> подбирается DataTemplate.</summary>
    public NodePathHeaderKind HeaderKind { get; init; }

    /// <summary>
    /// Set from the root view model by propagation, so every node in the shown tree agrees.
    /// </summary>
    [ObservableProperty] public partial bool IsCompactMode { get; set; }

    public bool IsDeveloperCentric { get; init; }

    public bool IsEnabled { get; init; } = true;

    /// <summary>
    /// Nodes start expanded, so a new path shows fully until the user collapses it.
    /// </summary>
    [ObservableProperty] public partial bool IsExpanded { get; set; } = true;

    public NodePathStepViewModel()
    {
        Children = new ReadOnlyObservableCollection<NodePathStepViewModel>(children);
    }

    public ReadOnlyObservableCollection<NodePathStepViewModel> Children { get; }

    public void AddChild(NodePathStepViewModel child) { children.Add(child); }

    /// <summary>Макс. глубина вложенности поддерева.</summary>
    public int GetDepth()
    {
        // Depth counts edges: a lone node gives 0, and root→child→grandchild gives 2.
        int max = 0;

        void Loop(NodePathStepViewModel node, int level)
        {
            // The deepest level reached on any branch wins, not the level of the last one visited.
            if (level > max) { max = level; }

            foreach (var c in node.Children)
            {
                Loop(c, level + 1);
            }
        }

        Loop(this, 0);

        return max;
    }

    /// <summary>
    /// Добавляет шаг в хвост цепочки шагов с единственным ребёнком.
    /// Если у шага несколько детей, ничего не делает.
    /// </summary>
    public void AddLastInChain(NodePathStepViewModel step)
    {
        // Walks the single-child chain down to its leaf. With two or more children at any level,
        // the step is silently dropped.
        switch (Children.Count)
        {
            case 0: AddChild(step); break;
            case 1: Children[0].AddLastInChain(step); break;
        }
    }
}
