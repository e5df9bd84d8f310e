using System;
using System.Collections.Generic;
using System.Collections.Immutable;
using Microsoft.FSharp.Core;

namespace Vallavan.Syntax.Extensions;

/// <summary>
/// Joining lists of syntax nodes into one node (the nodes' Sequence case, starting from Empty),
/// and a few lookups over properties and expressions.
/// </summary>
public static partial class SyntaxExtensions
{
    /// <summary>Folds the items left to right: Sequence(Sequence(Empty, a), b) for [a; b].</summary>
    internal static R Join<T, R>(IEnumerable<T> items, R empty, Func<R, T, R> sequence)
    {
        var acc = empty;
        foreach (var item in items)
            acc = sequence(acc, item);
        return acc;
    }

    public static ProcedureDeclaration ToProcedureDeclaration(IEnumerable<ProcedureDeclaration> items) =>
        Join(items, ProcedureDeclaration.ProcedureDeclarationEmpty, (a, b) => ProcedureDeclaration.NewProcedureDeclarationSequence((a, b)));

    public static ProcedureDeclaration __na8187d816236619d23b179ad(IEnumerable<ProcedureDeclaration> items) => ToProcedureDeclaration(items);

    public static ProcedureDeclaration Merge(IEnumerable<ProcedureDeclaration> items) => ToProcedureDeclaration(items);

    public static EventDeclaration __n0a20e494dd2cf6e8842ffd4e(IEnumerable<EventDeclaration> items) =>
        Join(items, EventDeclaration.EventDeclarationEmpty, (a, b) => EventDeclaration.NewEventDeclarationSequence((a, b)));

    public static EventDeclaration Merge(IEnumerable<EventDeclaration> items) => __n0a20e494dd2cf6e8842ffd4e(items);

    public static Key ToKey(IEnumerable<Key> items) => Join(items, Key.KeyEmpty, (a, b) => Key.NewKeySequence((a, b)));

    public static Field ToField(IEnumerable<Field> items) => Join(items, Field.FieldEmpty, (a, b) => Field.NewFieldSequence((a, b)));

    public static FieldGroup ToFieldGroup(IEnumerable<FieldGroup> items) =>
        Join(items, FieldGroup.FieldGroupEmpty, (a, b) => FieldGroup.NewFieldGroupSequence((a, b)));

    /// <summary>The properties as one property list.</summary>
    public static Property __n7ef4c9e2860e3284195ca891(IEnumerable<Property> items) =>
        Join(items, Property.PropertyEmpty, (a, b) => Property.NewPropertySequence((a, b, ImmutableArray<Position>.Empty)));

    public static VariableDeclaration __n55c20a072b8080d48e8ccf70(IEnumerable<VariableDeclaration> items) =>
        Join(items, VariableDeclaration.VariableDeclarationEmpty, (a, b) => VariableDeclaration.NewVariableDeclarationSequence((a, b)));

    public static ParameterDeclaration ToParameterDeclaration(IEnumerable<ParameterDeclaration> items) =>
        Join(items, ParameterDeclaration.ParameterDeclarationEmpty,
            (a, b) => ParameterDeclaration.NewParameterDeclarationSequence((a, b, ImmutableArray<Position>.Empty)));

    public static Permission __ne2e601cd67c8a4e500bc92a3(IEnumerable<Permission> items) =>
        Join(items, Permission.PermissionEmpty, (a, b) => Permission.NewPermissionSequence((a, b, ImmutableArray<Position>.Empty)));

    public static ReportDataItems ToReportDataItems(IEnumerable<ReportDataItem> items) =>
        Join(items, ReportDataItems.ReportDataItemsEmpty,
            (a, b) => ReportDataItems.NewReportDataItemsSequence((a, ReportDataItems.NewReportDataItem(b))));

    public static ReportDataItems __na26690a5c3ce852987fc0d21(IEnumerable<ReportDataItem> items) => ToReportDataItems(items);

    public static ReportColumns ToReportColumns(IEnumerable<ReportColumn> items) =>
        Join(items, ReportColumns.ReportColumnsEmpty,
            (a, b) => ReportColumns.NewReportColumnsSequence((a, ReportColumns.NewReportColumn(b))));

    public static ReportColumns __nb7f69d54685797ff092277a9(IEnumerable<ReportColumn> items) => ToReportColumns(items);

    public static ReportLayout __n06a52cdc81fcbcc8d31c6922(IEnumerable<ReportLayout> items) =>
        Join(items, ReportLayout.ReportLayoutEmpty, (a, b) => ReportLayout.NewReportLayoutSequence((a, b)));

    public static ReportLabel __nc45d24aa0cf6dd60656510fb(IEnumerable<ReportLabel> items) =>
        Join(items, ReportLabel.ReportLabelEmpty, (a, b) => ReportLabel.NewReportLabelSequence((a, b)));

    public static QueryElement __nebcd7191b73f0a21d441b5e7(IEnumerable<QueryElement> items) =>
        Join(items, QueryElement.QueryElementEmpty, (a, b) => QueryElement.NewQueryElementSequence((a, b)));

    public static ReportDataItemElement __nfce453894b37af4fed64d46c(IEnumerable<ReportDataItemElement> items) =>
        Join(items, ReportDataItemElement.ReportDataItemElementEmpty,
            (a, b) => ReportDataItemElement.NewReportDataItemElementSequence((a, b)));

    public static PageActionArea ToActionArea(IEnumerable<PageActionArea> items) =>
        Join(items, PageActionArea.PageActionAreaEmpty, (a, b) => PageActionArea.NewPageActionAreaSequence((a, b)));

    public static PageAction ToAction(IEnumerable<PageAction> items) =>
        Join(items, PageAction.PageActionEmpty, (a, b) => PageAction.NewPageActionSequence((a, b)));

    /// <summary>The columns in source order, without the empty and sequence nodes.</summary>
    public static IEnumerable<ReportColumn> __na65185e7c4f6889bd8840b73(ReportColumns columns)
    {
        var pending = new Stack<ReportColumns>();
        pending.Push(columns);
        while (pending.Count > 0)
        {
            switch (pending.Pop())
            {
                case ReportColumns.ReportColumnsSequence s:
                    pending.Push(s.Item.Item2);
                    pending.Push(s.Item.Item1);
                    break;
                case ReportColumns.ReportColumn c:
                    yield return c.Item;
                    break;
            }
        }
    }

    /// <summary>The data items in source order, without the empty and sequence nodes.</summary>
    public static IEnumerable<ReportDataItem> __n17659004619148ad70e35ed5(ReportDataItems dataItems)
    {
        var pending = new Stack<ReportDataItems>();
        pending.Push(dataItems);
        while (pending.Count > 0)
        {
            switch (pending.Pop())
            {
                case ReportDataItems.ReportDataItemsSequence s:
                    pending.Push(s.Item.Item2);
                    pending.Push(s.Item.Item1);
                    break;
                case ReportDataItems.ReportDataItem d:
                    yield return d.Item;
                    break;
            }
        }
    }

    /// <summary>
    /// The property list without the properties whose name is name (ignoring case); the rest keep
    /// their order and nesting.
    /// </summary>
    public static Property __nf0c47a662a2eadbacb0f976d(Property properties, string name)
    {
        switch (properties)
        {
            case Property.PropertySequence s:
            {
                var (left, right, positions) = s.Item;
                var left2 = __nf0c47a662a2eadbacb0f976d(left, name);
                var right2 = __nf0c47a662a2eadbacb0f976d(right, name);
                return ReferenceEquals(left, left2) && ReferenceEquals(right, right2)
                    ? properties
                    : Property.NewPropertySequence((left2, right2, positions));
            }
            default:
                return properties is not null && TryGetIdentifier(properties) is { IsSome: true } id
                    && string.Equals(id.Item.Name, name, StringComparison.OrdinalIgnoreCase)
                    ? Property.PropertyEmpty
                    : properties;
        }
    }

    /// <summary>Curried form of the lookup by name: the first property named so.</summary>
    public static FSharpFunc<string, FSharpOption<Property>> __n4c8a5794a868c59e66fc2aa7(Property properties) =>
        FSharpFunc<string, FSharpOption<Property>>.FromConverter(name => __nf4fa50e693c63775a186101f(properties, name));

    /// <summary>The object a property named name refers to, when it is an object-reference property.</summary>
    public static FSharpOption<ObjectReference> __ned784e8c055d1434de47a3ad(Property properties, string name) =>
        __nf4fa50e693c63775a186101f(properties, name) is { } found && found.Value is Property.ObjectReferenceProperty p
            ? FSharpOption<ObjectReference>.Some(p.Item.Item2)
            : null;

    /// <summary>The name of a procedure definition; the empty and sequence nodes have none and throw.</summary>
    public static Identifier get_Name(ProcedureDeclaration procedure) =>
        procedure is ProcedureDeclaration.ProcedureDefinition d
            ? d.Item.Item1.Item3
            : throw new ArgumentException("The procedure node has no name", nameof(procedure));

    /// <summary>
    /// Double quotes round an identifier where AL needs them ("No.", "Sales Header"); a simple name
    /// stays as it is.
    /// </summary>
    public static string QuoteIdentifier(string name) => AlQuoting.QuotedWhenRequiredWith(name ?? "", '"');

    /// <summary>The identifier as written in AL source: double-quoted where needed.</summary>
    public static string __n0c7bdf5df355abbfa6547603(Identifier id) => QuoteIdentifier(id.Name);

    /// <summary>The identifier's source positions (its one position).</summary>
    public static ImmutableArray<Position> Positions(Identifier id) => ImmutableArray.Create(id.Position);

    /// <summary>
    /// The argument expressions as one expression: a single argument stands alone, more are joined
    /// left to right by ExpressionSequence (as the parser joins comma-separated arguments).
    /// </summary>
    public static Expression Concat(IEnumerable<Expression> items)
    {
        Expression acc = null;
        foreach (var item in items)
            acc = acc is null ? item : Expression.NewExpressionSequence((acc, item, ImmutableArray<Position>.Empty));
        return acc ?? Expression.ExpressionEmpty;
    }

    /// <summary>The argument expressions of an argument list, in order, without empty nodes.</summary>
    public static IEnumerable<Expression> __n27c33b4dd251be75ca02a0c0(Expression arguments)
    {
        var pending = new Stack<Expression>();
        pending.Push(arguments);
        while (pending.Count > 0)
        {
            var e = pending.Pop();
            if (e is Expression.ExpressionSequence s)
            {
                pending.Push(s.Item.Item2);
                pending.Push(s.Item.Item1);
            }
            else if (e is not null && !e.IsExpressionEmpty)
                yield return e;
        }
    }

    /// <summary>The arguments that are plain identifiers (the key fields of SETCURRENTKEY), in order.</summary>
    public static IEnumerable<Identifier> __nd67096347ce7947f8083ed45(Expression arguments)
    {
        foreach (var e in __n27c33b4dd251be75ca02a0c0(arguments))
            if (e is Expression.Identifier id)
                yield return id.Item;
    }
}

public static partial class SyntaxExtensions
{
    /// <summary>
    /// The Locked, Comment and MaxLength settings of a label, read from its properties (names
    /// ignoring case); None when none of them is given.
    /// </summary>
    public static FSharpOption<LabelAttributes> ToLabelAttributes(IEnumerable<Property> properties)
    {
        FSharpOption<bool> locked = null;
        FSharpOption<string> comment = null;
        FSharpOption<int> maxLength = null;
        foreach (var property in properties)
        {
            if (property is null || TryGetIdentifier(property) is not { IsSome: true } id)
                continue;
            var name = id.Item.Name;
            if (string.Equals(name, "Locked", StringComparison.OrdinalIgnoreCase))
            {
                var value = property switch
                {
                    Property.BooleanProperty b => (bool?)b.Item.Item2,
                    Property.EnumLiteralProperty e when bool.TryParse(e.Item.Item2, out var v) => v,
                    Property.StringProperty s when bool.TryParse(s.Item.Item2, out var v) => v,
                    Property.LiteralOrEnumLiteralProperty l when l.Item.Item2.IsTrue || l.Item.Item2.IsFalse => l.Item.Item2.IsTrue,
                    Property.ExpressionProperty x when x.Item.Item2.IsTrue || x.Item.Item2.IsFalse => x.Item.Item2.IsTrue,
                    _ => null,
                };
                if (value is { } v2)
                    locked = FSharpOption<bool>.Some(v2);
            }
            else if (string.Equals(name, "Comment", StringComparison.OrdinalIgnoreCase))
            {
                if (property is Property.StringProperty s)
                    comment = FSharpOption<string>.Some(s.Item.Item2);
                else if (property is Property.LabelProperty l)
                    comment = FSharpOption<string>.Some(l.Item.Item2);
            }
            else if (string.Equals(name, "MaxLength", StringComparison.OrdinalIgnoreCase))
            {
                if (property is Property.IntProperty i)
                    maxLength = FSharpOption<int>.Some(i.Item.Item2);
                else if (property is Property.StringProperty s && int.TryParse(s.Item.Item2, out var n))
                    maxLength = FSharpOption<int>.Some(n);
            }
        }
        return locked is null && comment is null && maxLength is null
            ? null
            : FSharpOption<LabelAttributes>.Some(new LabelAttributes(locked, comment, maxLength));
    }
}
