using System.Windows;

namespace IxdaRio.Mvvm.ViewModels.Cal.NodePath;

/// <summary>
/// Свойство формулы, чей Value — выражение (Restriction, CalcFormula, …).
/// Когда <see cref="ExpressionUI"/> задан, View рендерит его;
/// иначе fallback на строку <see cref="Value"/>.
/// </summary>
public sealed class ExpressionPropertyStepViewModel : NodePathStepViewModel
{
    public ExpressionPropertyStepViewModel() { this.HeaderKind = NodePathHeaderKind.Property; }
    public required string Name { get; init; }
    public string? Value { get; init; }
    /// <summary>
    /// When set, this takes precedence over Value in the view. Both may be null.
    /// </summary>
    public UIElement? ExpressionUI { get; init; }
}
