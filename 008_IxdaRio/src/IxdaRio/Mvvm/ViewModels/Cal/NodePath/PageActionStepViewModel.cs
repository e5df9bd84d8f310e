using Vallavan.Syntax;

namespace IxdaRio.Mvvm.ViewModels.Cal.NodePath;

/// <summary>
/// Action страницы (action.xml). <see cref="Name"/> — имя action-блока.
/// <see cref="RunObjectType"/>/<see cref="RunObjectName"/> — для RunObject /
/// ActionRef кликабельная ссылка на target-объект; null, если у action-а
/// нет целевого объекта (обычный menu/OnPush действие).
/// </summary>
public sealed class PageActionStepViewModel : NodePathStepViewModel
{
    public PageActionStepViewModel() { this.HeaderKind = NodePathHeaderKind.PageAction; }
    public required string Name { get; init; }
    /// <summary>
    /// Both are null when the action has no target object. The link is clickable only when they are
    /// set.
    /// </summary>
    public ObjectType? RunObjectType { get; init; }
    public string? RunObjectName { get; init; }
}
