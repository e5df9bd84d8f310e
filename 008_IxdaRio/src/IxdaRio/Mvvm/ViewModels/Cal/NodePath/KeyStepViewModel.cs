using System.Collections.Immutable;
using System.Linq;

namespace IxdaRio.Mvvm.ViewModels.Cal.NodePath;

/// <summary>
/// Именованный ключ в реестре ключей таблицы: &lt;Keys&gt;/&lt;Key&gt; в
/// KeysSection. Имя ключа + поля, по которым идёт индекс.
/// </summary>
public sealed class KeyStepViewModel : NodePathStepViewModel
{
    public KeyStepViewModel() { this.HeaderKind = NodePathHeaderKind.Key; }
    public required string Name { get; init; }
    public required ImmutableArray<string> FieldNames { get; init; }

    /// <summary>
    /// Same joining rule as groups: ["Code", "Date"] gives "Code, Date", and an empty key gives "".
    /// </summary>
    public string FieldsDisplay => string.Join(", ", FieldNames);
}
