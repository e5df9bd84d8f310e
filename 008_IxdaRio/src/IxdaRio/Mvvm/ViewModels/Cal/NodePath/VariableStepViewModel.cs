/*
 * Single variable step with a required name, type UI element and scope. The text-constant, local
 * and protected flags stay false unless set, and the step shares the variable header kind with the
 * declarations step.
 */
using System.Windows;

namespace IxdaRio.Mvvm.ViewModels.Cal.NodePath;

/// <summary>
/// Переменная с её типом и областью видимости.
/// </summary>
public sealed class VariableStepViewModel : NodePathStepViewModel
{
    public VariableStepViewModel() { this.HeaderKind = NodePathHeaderKind.Variable; }
    public required string Name { get; init; }
    public required UIElement TypeUI { get; init; }
    public required VariableScopeKind Scope { get; init; }
    public bool IsTextConstant { get; init; }
    
    public bool IsLocal { get; init; }
    public bool IsProtected { get; init; }
}
