namespace IxdaRio.Mvvm.ViewModels.Cal.NodePath;

/// <summary>
/// UI-friendly categorization of C/AL node-path headers.
/// </summary>
public enum NodePathHeaderKind
{
    /// <summary>
    /// Uncategorized is the default (zero) value. Later members have implicit values, so inserting
    /// one shifts every value after it.
    /// </summary>
    Uncategorized,
    Object,
    Procedure,
    Trigger,
    /// <summary>An event-declaration trigger.</summary>
    TriggerEvent,
    Event,
    Field,
    FieldLike,
    Key,
    FieldGroup,
    Property,
    Variable,
    Parameter,
    PageControl,
    PageAction,
    Control,
    FormControl,
    RequestPage,
    RequestForm,
    DataItem,
    QueryDataItem,
    QueryColumn,
    ReportColumn,
    DataportDataItem,
    XmlPortElement,
    TextConst,
    Section,
    SectionControl,
    /// <summary>A reference that could not be resolved to a matching object.</summary>
    Unresolved,
}
