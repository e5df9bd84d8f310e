/*
 * Named path step shown under the unresolved header kind.
 */
namespace IxdaRio.Mvvm.ViewModels.Cal.NodePath;

public sealed class UnresolvedStepViewModel : NodePathStepViewModel
{
    public UnresolvedStepViewModel() { this.HeaderKind = NodePathHeaderKind.Unresolved; }
    public required string Name { get; init; }
}
