/*
 * Named path step for an actions container, shown under the page-action header kind.
 */
namespace IxdaRio.Mvvm.ViewModels.Cal.NodePath;

public sealed class ActionsContainerStepViewModel : NodePathStepViewModel
{
    public ActionsContainerStepViewModel() { this.HeaderKind = NodePathHeaderKind.PageAction; }
    public required string Name { get; init; }
}
