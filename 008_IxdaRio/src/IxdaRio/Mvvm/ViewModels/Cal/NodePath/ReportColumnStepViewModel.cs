/*
 * Report column step whose only own data is an optional name.
 */
namespace IxdaRio.Mvvm.ViewModels.Cal.NodePath;

public sealed class ReportColumnStepViewModel : NodePathStepViewModel
{
    public ReportColumnStepViewModel() { this.HeaderKind = NodePathHeaderKind.ReportColumn; }
    public string? Name { get; init; }
}
