/*
 * Named path step for a database trigger event, shown under the trigger-event header kind.
 */
namespace IxdaRio.Mvvm.ViewModels.Cal.NodePath;

public sealed class DatabaseTriggerEventStepViewModel : NodePathStepViewModel
{
    public DatabaseTriggerEventStepViewModel() { this.HeaderKind = NodePathHeaderKind.TriggerEvent; }
    public required string Name { get; init; }
}
