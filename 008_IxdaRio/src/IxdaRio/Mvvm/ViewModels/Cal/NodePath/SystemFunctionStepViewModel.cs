namespace IxdaRio.Mvvm.ViewModels.Cal.NodePath;

/// <summary>
/// Конкретная системная функция (Name без namespace префикса).
/// Попадает под Uncategorized.
/// </summary>
public sealed class SystemFunctionStepViewModel : NodePathStepViewModel
{
    /// <summary>
    /// Uncategorized header kind, the same as the namespace step above it.
    /// </summary>
    public SystemFunctionStepViewModel() { this.HeaderKind = NodePathHeaderKind.Uncategorized; }
    public required string Name { get; init; }
}
