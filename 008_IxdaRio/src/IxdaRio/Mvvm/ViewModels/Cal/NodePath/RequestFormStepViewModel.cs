namespace IxdaRio.Mvvm.ViewModels.Cal.NodePath;

/// <summary>
/// Контейнер секции form.xml — маркер входа в форму. Без собственного
/// header-payload — пробрасывает детей.
/// </summary>
public sealed class RequestFormStepViewModel : NodePathStepViewModel
{
    /// <summary>
    /// Carries no header data of its own. Only its children are shown beneath it.
    /// </summary>
    public RequestFormStepViewModel() { this.HeaderKind = NodePathHeaderKind.RequestForm; }
}
