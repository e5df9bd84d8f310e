using System.Windows;

namespace IxdaRio.Mvvm.ViewModels.Cal.NodePath;

public sealed class FieldStepViewModel : NodePathStepViewModel
{
    /// <summary>
    /// True, если шаг идёт из VarDefSection страницы/таблицы (объявление
    /// поля через &lt;Fields&gt;), false — адресация через
    /// &lt;PageControls&gt;/&lt;TableControls&gt;. Kind-агностик: тот же флаг для секций
    /// страниц и таблиц.
    /// </summary>
    public bool IsDeclarationEnabled { get; init; } = true;
    
    public FieldStepViewModel() { this.HeaderKind = NodePathHeaderKind.Field; }
    
    public required int Number { get; init; }
    public required string Name { get; init; }
    public required UIElement TypeUI { get; init; }
    
    /// <summary>
    /// Formatted with the current culture, with no padding or grouping assumed by the view.
    /// </summary>
    public string NumberString => Number.ToString();
}
