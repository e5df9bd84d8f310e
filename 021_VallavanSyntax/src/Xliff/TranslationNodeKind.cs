using System;

namespace Vallavan.Syntax.Xliff;

/// <summary>
/// The node kinds of an XLIFF translation id ("Table 123 - Field 456 - Property 789").
/// </summary>
[Serializable]
public enum TranslationNodeKind
{
    Action,
    Change,
    Codeunit,
    Control,
    Enum,
    EnumExtension,
    EnumValue,
    Field,
    FieldGroup,
    Method,
    NamedType,
    Page,
    PageCustomization,
    PageExtension,
    PermissionSet,
    Profile,
    ProfileExtension,
    Property,
    Query,
    QueryColumn,
    QueryFilter,
    Report,
    ReportColumn,
    ReportDataItem,
    ReportExtension,
    ReportLabel,
    ReportLayout,
    RequestPage,
    Table,
    TableExtension,
    View,
    XmlPort,
    XmlPortNode,
    Global,
}

/// <summary>
/// The hash that stands for a node name in a translation id.
/// </summary>
public static class TranslationNodeHash
{
    public static string Of(string name) => XliffHash.Of(name);
    public static string Of(ReadOnlySpan<char> name) => XliffHash.Of(name.ToString());
}
