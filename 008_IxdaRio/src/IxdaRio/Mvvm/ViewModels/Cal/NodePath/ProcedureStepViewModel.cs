/*
 * Procedure step with a name, a return name and a return-type UI element. HasReturnType is false
 * when ReturnTypeUI was assigned null, because required only forces an assignment.
 */
using System.Windows;

namespace IxdaRio.Mvvm.ViewModels.Cal.NodePath;

/// <summary>
/// Процедура / функция / триггер.
/// </summary>
public sealed class ProcedureStepViewModel : NodePathStepViewModel
{
    public ProcedureStepViewModel() { this.HeaderKind = NodePathHeaderKind.Procedure; }
    public required string Name { get; init; }
    public required string ReturnName { get; init; }
    public required UIElement ReturnTypeUI { get; init; }
    public bool HasReturnType => ReturnTypeUI is not null;
    
    public bool IsLocal { get; init; }
}
