/*
 * Builds a report extension object from one JSON symbol element. ParsePageReportElement reads each
 * property of the element into optional locals. It then groups the added columns and data items by
 * the item they attach to and folds those groups into one data-set change. Finally it packs
 * properties, request page, layouts, labels, variables and procedures into the tuple that
 * AlObject.NewReportExtension takes, naming the extended report by its target.
 */
namespace Vallavan.SymbolReference.Parser;

using System;
using System.Collections.Generic;
using System.Collections.Immutable;
using System.Linq;
using Microsoft.FSharp.Core;
using Microsoft.FSharp.Collections;
using Vallavan.Syntax;
using Vallavan.Basis;

using static Vallavan.SymbolReference.Parser.JsonSymbolAstParserBaseHelperExtensions;

partial class JsonSymbolObjectAstParser
{
    /// <summary>
    /// Passes the element straight through, so both entry points give the same result.
    /// </summary>
    FSharpValueOption<AlObject> ParsePageReport(JsonPositionedElement element) =>
        ParsePageReportElement(element);

    FSharpValueOption<AlObject> ParsePageReportElement(JsonPositionedElement element)
    {
        // Each slot starts empty and is set only when its JSON property appears; a repeated
        // property overwrites the earlier value, so the last one wins.
        var id = FSharpValueOption<int>.ValueNone;
        var name = FSharpValueOption<string>.ValueNone;
        var target = FSharpValueOption<string>.ValueNone;
        var reportProperties = FSharpList<VariableDeclarations>.Empty;
        var properties = Property.PropertyEmpty;
        var procedures = ProcedureDeclaration.ProcedureDeclarationEmpty;
        // This type matches what ParsePageRequestExtension returns, so that result can be assigned
        // directly.
        var requestPage = FSharpValueOption<Tuple<Property, FSharpOption<PageExtensionLayout>, FSharpOption<PageExtensionActions>, Tuple<FSharpList<VariableDeclarations>, ProcedureDeclaration, EventDeclaration, ImmutableArray<Position>>, Identifier, ImmutableArray<Position>>>.ValueNone;
        var adds = FSharpValueOption<IEnumerable<AddDataItem>>.ValueNone;
        var cols = FSharpValueOption<IEnumerable<AddColumn>>.ValueNone;
        var layouts = FSharpValueOption<Rendering>.ValueNone;
        var labels = FSharpValueOption<Labels>.ValueNone;

        foreach (var prop in element.EnumerateObject())
        {
            var propname = prop.Name;
            // Property names match without regard to case, so "id" and "ID" both fill the
            // identifier. Any unlisted name goes to unhandledProperty under the ReportExtension
            // label, while ReferenceSourceFileName is skipped without a report.
            if (string.Equals("Id", propname, StringComparison.OrdinalIgnoreCase))
                id = FSharpValueOption<int>.NewValueSome(prop.Value.GetInt32());
            else if (string.Equals("Name", propname, StringComparison.OrdinalIgnoreCase))
                name = FSharpValueOption<string>.NewValueSome(prop.Value.GetString());
            else if (string.Equals("Properties", propname, StringComparison.OrdinalIgnoreCase))
                properties = ParseProperties(prop.Value);
            else if (string.Equals("Target", propname, StringComparison.OrdinalIgnoreCase))
                target = FSharpValueOption<string>.NewValueSome(prop.Value.GetString());
            else if (string.Equals("Variables", propname, StringComparison.OrdinalIgnoreCase))
                reportProperties = ParseVariables(prop.Value);
            else if (string.Equals("Methods", propname, StringComparison.OrdinalIgnoreCase))
            {
                // Only the procedures chosen by MethodChoice.SelectProcedures are kept; the events
                // slot of eventsprocs stays empty.
                var methods = ParseMethods(prop.Value);
                procedures = Vallavan.Syntax.Extensions.SyntaxExtensions.ToProcedureDeclaration(MethodChoice.SelectProcedures(methods));
            }
            else if (string.Equals("DataItems", propname, StringComparison.OrdinalIgnoreCase))
                adds = FSharpValueOption<IEnumerable<AddDataItem>>.NewValueSome(ParseDataSetChangeAddDataItems(prop.Value));
            else if (string.Equals("Columns", propname, StringComparison.OrdinalIgnoreCase))
                cols = FSharpValueOption<IEnumerable<AddColumn>>.NewValueSome(ParseDataSetAddColumnsChanges(prop.Value));
            else if (string.Equals("Layouts", propname, StringComparison.OrdinalIgnoreCase))
                layouts = FSharpValueOption<Rendering>.NewValueSome(ParseReportLayouts(prop.Value));
            else if (string.Equals("Labels", propname, StringComparison.OrdinalIgnoreCase))
                labels = FSharpValueOption<Labels>.NewValueSome(ParseReportLabels(prop.Value));
            else if (string.Equals("RequestPage", propname, StringComparison.OrdinalIgnoreCase))
                requestPage = ParseRequestPageExtension(prop.Value);
            else if (string.Equals("ReferenceSourceFileName", propname, StringComparison.OrdinalIgnoreCase))
            { /* ignored */ }
            else
                unhandledProperty("ReportExtension", prop);
        }

        // Columns are grouped by their owning item's name, and each group takes the first entry's
        // owningItem. For example, columns on items A, B, A give two AddColumns changes: A with
        // two columns, then B with one, since GroupBy keeps the order in which keys first appear.
        var columnChanges = cols.IsSome
            ? cols.Value
                .GroupBy(x => x.owningItem.Name)
                .Select(addColumns => DataSetChange.NewDataSetChange((
                    ConcreteDataSetChange.NewAddColumns((
                        addColumns.First().owningItem,
                        Vallavan.Syntax.Extensions.SyntaxExtensions.ToReportColumns(
                            addColumns.Select(x => x.ReportColumn)))),
                    ImmutableArray<Position>.Empty)))
            : Enumerable.Empty<DataSetChange>();

        // Same grouping for added data items, keyed on owningItemRef.Name; every group is placed
        // with Positioning.Last.
        var dataItemChanges = adds.IsSome
            ? adds.Value
                .GroupBy(x => x.owningItemRef.Name)
                .Select(addDataItems => DataSetChange.NewDataSetChange((
                    ConcreteDataSetChange.NewAddDataItems((
                        Positioning.Last,
                        addDataItems.First().owningItemRef,
                        Vallavan.Syntax.Extensions.SyntaxExtensions.ToReportDataItems(
                            addDataItems.Select(x => x.ReportDataItem)))),
                    ImmutableArray<Position>.Empty)))
            : Enumerable.Empty<DataSetChange>();

        // Column changes come before data-item changes. The later fold nests to the left, so
        // changes c1, c2 become Sequence(Sequence(Empty, c1), c2).
        var dataSet = columnChanges.Concat(dataItemChanges);

        var eventsprocs = Tuple.Create(reportProperties, procedures, EventDeclaration.EventDeclarationEmpty, ImmutableArray<Position>.Empty);

        // The changes are joined in order into one DataSetChange. When there are none, this is
        // None (null) rather than an empty DataSetChanges.
        var dataItems = !dataSet.Any() ? null : FSharpOption<DataSetChanges>.Some(DataSetChanges.NewDataSetChanges(dataSet.Aggregate(DataSetChange.DataSetChangeEmpty, (changes, change) => DataSetChange.NewDataSetChangeSequence((changes, change)))));

        // Absent optional parts become F# None, which is null at runtime.
        var rq = Tuple.Create(properties, dataItems, toOption(requestPage), toOption(layouts), toOption(labels), eventsprocs);

        // Surrounding double quotes are trimmed, so "\"Sales\"" yields Sales, and the identifier
        // gets a zero position. id, name and target are read with .Value, so the element is
        // expected to carry Id, Name and Target.
        var targetName = new Identifier(target.Value.Trim('"'), new Position(0, 0, 0, 0));

        // The base report is referenced by a one-part qualified name, and the extent positions
        // come from the element itself.
        return FSharpValueOption<AlObject>.NewValueSome(
            AlObject.NewReportExtension(
                id.Value,
                name.Value,
                new ObjectReference(
                    ObjectType.Report,
                    Reference.NewNameReference(
                        new QualifiedName(ImmutableArray.Create(targetName)))),
                rq,
                Vallavan.SymbolReference.Extensions.GetExtentPositions(element)));

        // Converts a value option to a reference option, representing None as null.
        static FSharpOption<T> toOption<T>(FSharpValueOption<T> value) =>
            value.IsSome ? FSharpOption<T>.Some(value.Value) : null;
    }
}
