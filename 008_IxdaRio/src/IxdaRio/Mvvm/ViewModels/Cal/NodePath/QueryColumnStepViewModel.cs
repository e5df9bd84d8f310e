/*
 * Query column step whose column kind is required and whose name may be null.
 */
namespace IxdaRio.Mvvm.ViewModels.Cal.NodePath;

public sealed class QueryColumnStepViewModel : NodePathStepViewModel
{
    public QueryColumnStepViewModel() { this.HeaderKind = NodePathHeaderKind.QueryColumn; }
    public string? Name { get; init; }
    public required QueryColumnKind ColumnKind { get; init; }
}
