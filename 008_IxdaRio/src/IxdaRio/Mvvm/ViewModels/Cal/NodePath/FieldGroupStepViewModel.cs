using System.Collections.Immutable;
using System.Linq;

namespace IxdaRio.Mvvm.ViewModels.Cal.NodePath;

/// <summary>
/// ALGroup / FieldGroup / SQLGroup — именованная группа полей.
/// Может содержать несколько полей через запятую, поэтому хранит коллекцию
/// строк и собирает отображаемый список.
/// </summary>
public sealed class FieldGroupStepViewModel : NodePathStepViewModel
{
    public FieldGroupStepViewModel() { this.HeaderKind = NodePathHeaderKind.FieldGroup; }
    public required string Name { get; init; }
    public required ImmutableArray<string> FieldNames { get; init; }

    /// <summary>
    /// Joins with a comma and a space, e.g. ["No.", "Name"] gives "No., Name". An empty array gives
    /// "".
    /// </summary>
    public string FieldsDisplay => string.Join(", ", FieldNames);
}
