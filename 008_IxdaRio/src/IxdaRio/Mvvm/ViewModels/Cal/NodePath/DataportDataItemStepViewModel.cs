/*
 * Path step for a dataport data item, with a required name and an optional table name.
 */
namespace IxdaRio.Mvvm.ViewModels.Cal.NodePath;

public sealed class DataportDataItemStepViewModel : NodePathStepViewModel
{
    public DataportDataItemStepViewModel() { this.HeaderKind = NodePathHeaderKind.DataportDataItem; }
    public required string Name { get; init; }
    public string? Table { get; init; }
}
