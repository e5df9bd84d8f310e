/*
 * Request page step whose header carries a required keyword string.
 */
namespace IxdaRio.Mvvm.ViewModels.Cal.NodePath;

public sealed class RequestPageStepViewModel : NodePathStepViewModel
{
    public RequestPageStepViewModel() { this.HeaderKind = NodePathHeaderKind.RequestPage; }
    public required string Keyword { get; init; }
}
