/*
 * Variable-declarations step that shares the variable header kind with single variables and adds a
 * protected flag.
 */
namespace IxdaRio.Mvvm.ViewModels.Cal.NodePath;

public sealed class VariableDeclarationsStepViewModel : NodePathStepViewModel
{
    public VariableDeclarationsStepViewModel() { this.HeaderKind = NodePathHeaderKind.Variable; }
    public bool IsProtected { get; init; }
}
