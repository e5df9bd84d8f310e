/*
 * Report section step; the section kind and its display name are both optional.
 */
namespace IxdaRio.Mvvm.ViewModels.Cal.NodePath;

public sealed class SectionStepViewModel : NodePathStepViewModel
{
    public SectionStepViewModel() { this.HeaderKind = NodePathHeaderKind.Section; }
    public ReportSectionKind? SectionType { get; init; }
    public string? SectionTypeName { get; init; }
}
