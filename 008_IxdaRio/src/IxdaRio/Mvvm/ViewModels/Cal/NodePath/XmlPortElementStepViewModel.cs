namespace IxdaRio.Mvvm.ViewModels.Cal.NodePath;

/// <summary>
/// XMLPort-элемент. <see cref="ElementKind"/> маркирует тип элемента
/// (Element / TableElement / TextElement / TextAttribute);
/// <see cref="SourceKind"/> — источник данных элемента.
/// </summary>
public sealed class XmlPortElementStepViewModel : NodePathStepViewModel
{
    public XmlPortElementStepViewModel() { this.HeaderKind = NodePathHeaderKind.XmlPortElement; }
    public required string Name { get; init; }
    public required XmlPortElementKind ElementKind { get; init; }

    /// <summary>
    /// Required together with ElementKind, so every element states where its data comes from.
    /// </summary>
    public required XmlPortSourceKind SourceKind { get; init; }
}
