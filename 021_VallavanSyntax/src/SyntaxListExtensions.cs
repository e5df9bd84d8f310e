using System.Collections.Generic;
using Microsoft.FSharp.Core;
using Vallavan.Syntax.Extensions;

namespace Vallavan.Syntax;

/// <summary>
/// Extension methods joining lists of syntax nodes into one node (Sequence cases from Empty),
/// listing them back, and reading properties.
/// </summary>
public static class SyntaxListExtensions
{
    public static PageControl Merge(this IEnumerable<PageControl> items) =>
        SyntaxExtensions.Join(items, PageControl.PageControlEmpty, (a, b) => PageControl.NewPageControlSequence((a, b)));

    public static PageControlArea Merge(this IEnumerable<PageControlArea> items) =>
        SyntaxExtensions.Join(items, PageControlArea.PageControlAreaEmpty, (a, b) => PageControlArea.NewPageControlAreaSequence((a, b)));

    public static ControlChange Merge(this IEnumerable<ControlChange> items) =>
        SyntaxExtensions.Join(items, ControlChange.ControlChangeEmpty, (a, b) => ControlChange.NewControlChangeSequence((a, b)));

    public static ActionChange Merge(this IEnumerable<ActionChange> items) =>
        SyntaxExtensions.Join(items, ActionChange.ActionChangeEmpty, (a, b) => ActionChange.NewActionChangeSequence((a, b)));

    public static ViewChange Merge(this IEnumerable<ViewChange> items) =>
        SyntaxExtensions.Join(items, ViewChange.ViewChangeEmpty, (a, b) => ViewChange.NewViewChangeSequence((a, b)));

    public static IEnumerable<ReportColumn> ToSeq(this ReportColumns columns) => SyntaxExtensions.__na65185e7c4f6889bd8840b73(columns);

    public static IEnumerable<ReportDataItem> ToSeq(this ReportDataItems dataItems) => SyntaxExtensions.__n17659004619148ad70e35ed5(dataItems);

    public static QueryElement toQueryElements(this IEnumerable<QueryElement> items) => SyntaxExtensions.__nebcd7191b73f0a21d441b5e7(items);

    /// <summary>The elements of first, then those of second.</summary>
    public static QueryElement Append(this QueryElement first, QueryElement second) => QueryElement.NewQueryElementSequence((first, second));

    public static ReportDataItemElement ToReportDataItemElement(this IEnumerable<ReportDataItemElement> items) =>
        SyntaxExtensions.__nfce453894b37af4fed64d46c(items);

    /// <summary>The name the property is set under (throws for the empty, sequence and trigger nodes).</summary>
    public static Identifier GetIdentifier(this Property property) => SyntaxExtensions.GetIdentifier(property);

    /// <summary>
    /// The value of the literal-or-enum-literal property named name (ignoring case) in this property
    /// list; None when there is no such property or it has another kind.
    /// </summary>
    public static FSharpOption<Expression> TryLiteralOrEnumLiteralExpression(this Property properties, string name) =>
        SyntaxExtensions.__nf4fa50e693c63775a186101f(properties, name) is { } found && found.Value is Property.LiteralOrEnumLiteralProperty p
            ? FSharpOption<Expression>.Some(p.Item.Item2)
            : null;
}
