/*
 * Query data item step with a required name and an optional table name.
 */
namespace IxdaRio.Mvvm.ViewModels.Cal.NodePath;

public sealed class QueryDataItemStepViewModel : NodePathStepViewModel
{
    public QueryDataItemStepViewModel() { this.HeaderKind = NodePathHeaderKind.QueryDataItem; }
    public required string Name { get; init; }
    public string? TableName { get; init; }
}
