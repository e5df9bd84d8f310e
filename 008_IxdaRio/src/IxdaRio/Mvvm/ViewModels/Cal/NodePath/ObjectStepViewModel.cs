using Vallavan.Syntax;

namespace IxdaRio.Mvvm.ViewModels.Cal.NodePath;

/// <summary>
/// Универсальный объект AL-метаданных: Table, Report, Query, Codeunit, Page,
/// XMLPort. Header вью резолвит иконку через ObjectType.
/// </summary>
public sealed class ObjectStepViewModel : NodePathStepViewModel
{
    public ObjectStepViewModel() { this.HeaderKind = NodePathHeaderKind.Object; }
    public required ObjectType Type { get; init; }
    public required string Name { get; init; }
    public int? Id { get; init; }

    /// <summary>
    /// Empty text when there is no Id, so the view never shows a null.
    /// </summary>
    public string IdString => Id is { } id ? id.ToString() : "";
}
