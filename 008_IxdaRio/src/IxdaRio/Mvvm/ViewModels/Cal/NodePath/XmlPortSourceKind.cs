namespace IxdaRio.Mvvm.ViewModels.Cal.NodePath;

/// <summary>
/// UI-friendly distinction between the sources an XMLport element
/// declaration can take: literal text, a record field, or a table.
/// </summary>
public enum XmlPortSourceKind
{
    /// <summary>
    /// Text is the default (zero) value. Unknown comes last and is never the fallback for an unset
    /// field.
    /// </summary>
    Text,
    Field,
    Table,
    Unknown,
}
