/*
 * Categories of outline nodes, from documentation, properties and variables through triggers,
 * fields, controls, procedures, events, data items and menu nodes.
 */
namespace IxdaRio.Mvvm.ViewModels.Cal;

public enum OutlineNodeKind
{
    Documentation,
    Property,
    Permission,
    TextConstant,
    Variable,
    UsedGlobalVariable,
    Action,
    Trigger,
    Key,
    Field,
    RequestForm,
    RequestPage,
    FormControl,
    PageControl,
    Procedure,
    Event,
    DataItem,
    DataSetItem,
    Element,
    XmlPortElement,
    XmlPortEvent,
    DataPortDataItem,
    MenuNode
}
