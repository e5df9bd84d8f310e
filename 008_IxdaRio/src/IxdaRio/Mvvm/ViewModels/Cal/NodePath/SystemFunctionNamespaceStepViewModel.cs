namespace IxdaRio.Mvvm.ViewModels.Cal.NodePath;

/// <summary>
/// Пространство имён системных функций/переменных. Попадает под Uncategorized.
/// </summary>
public sealed class SystemFunctionNamespaceStepViewModel : NodePathStepViewModel
{
    /// <summary>
    /// Uncategorized header kind, shared with system function steps.
    /// </summary>
    public SystemFunctionNamespaceStepViewModel() { this.HeaderKind = NodePathHeaderKind.Uncategorized; }
    public required string Name { get; init; }
}
