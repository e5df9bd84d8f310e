/*
 * Enumerates the kinds of step in a Prism navigable path: object kinds take values 0 to 8, and
 * member or property kinds take 30 to 53.
 */
using System;

namespace Vallavan.Syntax;

/// <summary>
/// A path step in a Prism navigable path.
/// </summary>
[Serializable]
[System.Diagnostics.DebuggerDisplay("{DebuggerDisplay}")]
public enum PrismPathStepKind : int
{
    // segment kinds
    Codeunit = 0,
    Table = 1,
    Form = 2,
    Page = 3,
    Report = 4,
    MenuSuite = 5,
    Query = 6,
    XmlPort = 7,
    Dataport = 8,
    // property kinds
    Variable = 30,
    Parameter = 31,
    Procedure = 32,
    Event = 33,
    Trigger = 34,
    Field = 35,
    Key = 36,
    FieldGroup = 37,
    Property = 38,
    RequestPage = 39,
    DataItem = 40,
    Column = 41,
    Control = 42,
    Action = 43,
    Area = 44,
    Section = 45,
    RequestForm = 46,
    TableElement = 47,
    TextElement = 48,
    FieldElement = 49,
    TextAttribute = 50,
    FieldAttribute = 51,
    Label = 52,
    /// <summary>
    /// 53 is the highest defined value, and values 9 through 29 name no member.
    /// </summary>
    MenuNode = 53,
}
