namespace IxdaRio.Mvvm.ViewModels.Cal.NodePath;

/// <summary>
/// Спец-формовой control (Image / Link / Separator / Grid). Header — все
/// Tag-ы FormControlKind.
/// </summary>
public sealed class FormControlStepViewModel : NodePathStepViewModel
{
    public FormControlStepViewModel() { this.HeaderKind = NodePathHeaderKind.FormControl; }
    public required FormControlKind Kind { get; init; }
    /// <summary>
    /// Optional: Kind alone is enough to build the header when the control has no name.
    /// </summary>
    public string? Name { get; init; }
}
