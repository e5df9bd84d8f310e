using Vallavan.Syntax;

namespace IxdaRio.Mvvm.ViewModels.Cal.NodePath;

/// <summary>
/// Control на странице. <see cref="Name"/> — Name или AssociatedObject.Caption
/// контрола. <see cref="SubObjectType"/>/<see cref="SubObjectName"/> заданы
/// только для контрола, ссылающегося на отдельную секцию формы (
/// Tab/SubPage/Grouping); тогда сегмент — кликабельный переход на target.
/// </summary>
public sealed class PageControlStepViewModel : NodePathStepViewModel
{
    public PageControlStepViewModel() { this.HeaderKind = NodePathHeaderKind.PageControl; }
    public required string Name { get; init; }
    public required string ControlTypeName { get; init; }
    /// <summary>
    /// Set only for controls that open another form section. Otherwise the segment is plain text.
    /// </summary>
    public ObjectType? SubObjectType { get; init; }
    public string? SubObjectName { get; init; }
}
