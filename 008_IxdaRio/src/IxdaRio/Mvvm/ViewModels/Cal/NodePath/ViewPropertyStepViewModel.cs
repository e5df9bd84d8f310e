namespace IxdaRio.Mvvm.ViewModels.Cal.NodePath;

/// <summary>
/// Свойство формы (layout / transform). <see cref="Name"/> — Tag физического
/// KeyType, <see cref="Value"/> — готовый AL-текст значения.
/// </summary>
public sealed class ViewPropertyStepViewModel : NodePathStepViewModel
{
    /// <summary>
    /// Value may be null when the form property has no text.
    /// </summary>
    public ViewPropertyStepViewModel() { this.HeaderKind = NodePathHeaderKind.Property; }
    public required string Name { get; init; }
    public string? Value { get; init; }
}
