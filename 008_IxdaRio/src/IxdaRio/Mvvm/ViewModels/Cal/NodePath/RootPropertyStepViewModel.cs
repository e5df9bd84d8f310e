namespace IxdaRio.Mvvm.ViewModels.Cal.NodePath;

/// <summary>
/// Заголовок-property корневого документа (RecordRef / FieldRef / Variant)
/// в body выражения. <see cref="Name"/> — KW.Document / KW.Field /
/// KW.Variant в зависимости от kind.
/// </summary>
public sealed class RootPropertyStepViewModel : NodePathStepViewModel
{
    public RootPropertyStepViewModel() { this.HeaderKind = NodePathHeaderKind.Property; }
    /// <summary>
    /// Nullable, so the header must work without a name.
    /// </summary>
    public string? Name { get; init; }
}
