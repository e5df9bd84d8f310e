namespace IxdaRio.Mvvm.ViewModels.Cal.NodePath;

/// <summary>
/// Секционный control (Action / Field / SectionContainer). Header — Tag-ы
/// SectionControlKind. Id пишется отдельными property-шагами
/// поверх тела (не часть header-суффикса).
/// </summary>
public sealed class SectionControlStepViewModel : NodePathStepViewModel
{
    public SectionControlStepViewModel() { this.HeaderKind = NodePathHeaderKind.SectionControl; }
    public required SectionControlKind Kind { get; init; }
    /// <summary>
    /// Optional. Id values come as separate property steps, not through the header.
    /// </summary>
    public string? Name { get; init; }
}
