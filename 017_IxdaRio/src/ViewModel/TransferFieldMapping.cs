/*
 * Holds one source-to-target field pairing and picks a display brush by comparing the two type
 * strings.
 */
using System.Windows.Media;

namespace IxdaRio.ViewModel;

[System.Serializable]
public class TransferFieldMapping
{
    internal int fieldNo;
    internal string sourceFieldName;
    internal string sourceFieldType;
    internal string targetFieldName;
    internal string targetFieldType;

    /// <summary>
    /// Gray if either type is empty, orange-red if the types differ (case-sensitive, so null is not
    /// empty), otherwise black.
    /// </summary>
    public SolidColorBrush MappingBrush { get => string.Equals(sourceFieldType, "") || string.Equals(targetFieldType, "")
            ? Brushes.DarkGray
            : !string.Equals(sourceFieldType, targetFieldType)
            ? Brushes.OrangeRed : Brushes.Black; }
}
