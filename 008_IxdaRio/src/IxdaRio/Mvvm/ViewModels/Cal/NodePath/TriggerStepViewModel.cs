/*
 * Named path step shown under the trigger header kind.
 */
namespace IxdaRio.Mvvm.ViewModels.Cal.NodePath;

public sealed class TriggerStepViewModel : NodePathStepViewModel
{
    public TriggerStepViewModel() { this.HeaderKind = NodePathHeaderKind.Trigger; }
    public required string Name { get; init; }
}
