namespace IxdaRio.Mvvm.ViewModels.Cal.NodePath;

/// <summary>
/// Свойство формулы на уровне DataFormulaField — свойства в верхнем блоке `( ... )`
/// формулы. <see cref="Name"/> — имя свойства из FormulaProperty (KW.CalcType,
/// KW.CalcSFieldNo, KW.CalcDataItem, KW.CalcKey, KW.CalcFilter — др.).
/// <see cref="Value"/> — обёрнутый готовый AL-текст значения.
/// </summary>
public sealed class CalcFormulaPropertyStepViewModel : NodePathStepViewModel
{
    /// <summary>
    /// Uses the shared Property header kind. Value may be null when the formula property carries no
    /// text.
    /// </summary>
    public CalcFormulaPropertyStepViewModel() { this.HeaderKind = NodePathHeaderKind.Property; }
    public required string Name { get; init; }
    public string? Value { get; init; }
}
