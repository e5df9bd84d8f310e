namespace IxdaRio.Mvvm.ViewModels.Cal.NodePath;

/// <summary>
/// Элемент свойства.
/// <see cref="Name"/> — Tag физического KeyType
/// (например, <c>ControlProperty.SourceExpr</c>).
/// <see cref="Value"/> — готовый AL-текст значения.
/// </summary>
public sealed class PropertyStepViewModel : NodePathStepViewModel
{
    /// <summary>
    /// Value may be null when the property has no text to show.
    /// </summary>
    public PropertyStepViewModel() { this.HeaderKind = NodePathHeaderKind.Property; }
    public required string Name { get; init; }
    public string? Value { get; init; }
}
