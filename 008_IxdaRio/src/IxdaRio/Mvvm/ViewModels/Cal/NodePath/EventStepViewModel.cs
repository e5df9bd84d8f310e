/*
 * Named path step shown under the event header kind.
 */
namespace IxdaRio.Mvvm.ViewModels.Cal.NodePath;

public sealed class EventStepViewModel : NodePathStepViewModel
{
    public EventStepViewModel() { this.HeaderKind = NodePathHeaderKind.Event; }
    public required string Name { get; init; }
}
