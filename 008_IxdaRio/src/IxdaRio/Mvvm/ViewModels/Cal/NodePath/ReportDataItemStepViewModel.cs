/*
 * Report data item step with a required name and an optional UI element for its type.
 */
using System.Windows;

namespace IxdaRio.Mvvm.ViewModels.Cal.NodePath;

public sealed class ReportDataItemStepViewModel : NodePathStepViewModel
{
    public ReportDataItemStepViewModel() { this.HeaderKind = NodePathHeaderKind.DataItem; }
    public required string DataItemName { get; init; }
    public UIElement? TypeUI { get; init; }
}
