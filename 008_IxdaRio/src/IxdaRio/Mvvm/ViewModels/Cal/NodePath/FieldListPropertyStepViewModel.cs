using System.Collections.Immutable;
using System.Linq;

namespace IxdaRio.Mvvm.ViewModels.Cal.NodePath;

/// <summary>
/// Свойство формулы/выражения, чьё значение — список полей (например
/// KeyGroup, UsedData). Не самостоятельный именованный shared-объект, а
/// именованная коллекция полей — отличается от
/// <see cref="FieldGroupStepViewModel"/> тем, что приходит как свойство
/// с конкретным именем (KW.CalcKeyGroup, KW.CalcUsedData, …).
/// Рендерится как свойство со списком полей через запятую.
/// </summary>
public sealed class FieldListPropertyStepViewModel : NodePathStepViewModel
{
    /// <summary>
    /// Shares the Property header kind with other properties. Only FieldNames sets it apart.
    /// </summary>
    public FieldListPropertyStepViewModel() { this.HeaderKind = NodePathHeaderKind.Property; }
    public required string Name { get; init; }
    public required ImmutableArray<string> FieldNames { get; init; }
    /// <summary>
    /// Same joining rule as field groups, e.g. ["A", "B"] gives "A, B", and an empty list gives "".
    /// </summary>
    public string FieldsDisplay => string.Join(", ", FieldNames);
}
