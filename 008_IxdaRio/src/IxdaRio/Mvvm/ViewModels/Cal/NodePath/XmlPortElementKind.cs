namespace IxdaRio.Mvvm.ViewModels.Cal.NodePath;

/// <summary>
/// UI-friendly distinction between an XMLport node that holds an
/// element vs an attribute declaration.
/// </summary>
public enum XmlPortElementKind
{
    /// <summary>
    /// Element is the default (zero) value, not Unknown, so an unset kind reads as an element.
    /// </summary>
    Element,
    Attribute,
    Unknown,
}
