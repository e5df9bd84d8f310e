namespace IxdaRio.Mvvm.ViewModels.Cal.NodePath;

/// <summary>
/// Свойство Link-control-а. <see cref="Name"/> — Tag физического KeyType
/// (парсится через DecodeTag&lt;FormControlPropertyKind&gt; в рендер-фабрике),
/// <see cref="Value"/> — обёрнутый готовый AL-текст значения.
/// </summary>
public sealed class LinkPropertyStepViewModel : NodePathStepViewModel
{
    /// <summary>
    /// Name stays a raw tag here. It is decoded only when the header is rendered.
    /// </summary>
    public LinkPropertyStepViewModel() { this.HeaderKind = NodePathHeaderKind.Property; }
    public required string Name { get; init; }
    public string? Value { get; init; }
}
