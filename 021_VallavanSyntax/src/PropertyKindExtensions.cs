/*
 * Turns each listed property kind into a fixed string that is spelled exactly like its enum
 * member, with one literal per arm instead of calling ToString.
 */
namespace Vallavan.Syntax;

/// <summary>
/// The parameter of ToName has no this modifier, so it is called as
/// PropertyKindExtensions.ToName(kind) and not as a method on the value itself.
/// </summary>
public static class PropertyKindExtensions
{
    /// <summary>
    /// For example, PropertyKind.TableRelation yields "TableRelation", the same text nameof would
    /// give. The switch has no discard arm, so any value not listed, such as an integer cast to
    /// PropertyKind, makes it throw SwitchExpressionException. A new enum member needs its own arm
    /// here.
    /// </summary>
    public static string ToName(PropertyKind a) => a switch
    {
        PropertyKind.Boolean => "Boolean",
        PropertyKind.CalcFormula => "CalcFormula",
        PropertyKind.ClientSideBooleanExpression => "ClientSideBooleanExpression",
        PropertyKind.CommaSeparatedEnumLiterals => "CommaSeparatedEnumLiterals",
        PropertyKind.CommaSeparatedFields => "CommaSeparatedFields",
        PropertyKind.CommaSeparatedIdentifierEqualsStringList => "CommaSeparatedIdentifierEqualsStringList",
        PropertyKind.CommaSeparatedIdentifierOrLiteral => "CommaSeparatedIdentifierOrLiteral",
        PropertyKind.CommaSeparatedStrings => "CommaSeparatedStrings",
        PropertyKind.InterfaceImplementations => "InterfaceImplementations",
        PropertyKind.DecimalPlaces => "DecimalPlaces",
        PropertyKind.Filters => "Filters",
        PropertyKind.Image => "Image",
        PropertyKind.Int32Literal => "Int32Literal",
        PropertyKind.IntegerExpression => "IntegerExpression",
        PropertyKind.Label => "Label",
        PropertyKind.LabelOrEnumLiteral => "LabelOrEnumLiteral",
        PropertyKind.Literal => "Literal",
        PropertyKind.LiteralOrEnumLiteral => "LiteralOrEnumLiteral",
        PropertyKind.MemberReference => "MemberReference",
        PropertyKind.Multilanguage => "Multilanguage",
        PropertyKind.Reference => "Reference",
        PropertyKind.OrderBy => "OrderBy",
        PropertyKind.OptionValues => "OptionValues",
        PropertyKind.PageFieldReference => "PageFieldReference",
        PropertyKind.Permission => "Permission",
        PropertyKind.ObjectReference => "ObjectReference",
        PropertyKind.DataItemLink => "DataItemLink",
        PropertyKind.StringLiteral => "StringLiteral",
        PropertyKind.StyleExpression => "StyleExpression",
        PropertyKind.TableFilter => "TableFilter",
        PropertyKind.TableRelation => "TableRelation",
        PropertyKind.TableView => "TableView",
        PropertyKind.TextExpression => "TextExpression",
        PropertyKind.EnumLiteral => "EnumLiteral",
        PropertyKind.CommaSeparatedReferences => "CommaSeparatedReferences"
    };
}
