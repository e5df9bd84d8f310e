/*
 * Builds AL syntax nodes for page extensions, page customizations and reports from JSON symbol
 * elements. Each public method returns a deferred function, so the element is read only when that
 * function is invoked with unit. When invoked, it walks the element's properties once, matching
 * names case-insensitively: recognized sections are handed to ParseProperties, ParseVariables,
 * ParseMethods and the other section parsers and kept in locals, ReferenceSourceFileName is
 * skipped, and any other name goes to unhandledProperty. After the loop the locals are assembled
 * into a single AlObject, with the object's extent taken from Extensions.GetExtentPositions.
 */
using System;
using System.Collections.Immutable;
using Microsoft.FSharp.Core;
using Microsoft.FSharp.Collections;
using Vallavan.Basis;
using Vallavan.Syntax;

namespace Vallavan.SymbolReference.Parser;

using static Vallavan.SymbolReference.Extensions;
using static Vallavan.Syntax.Extensions.SyntaxExtensions;

public partial class JsonSymbolObjectAstParser {
    /// <summary>
    /// The element must carry Id, Name and TargetObject, because their ValueOption locals are read
    /// with .Value when the node is built and stay ValueNone if the property never appears.
    /// </summary>
    public FSharpFunc<Unit, FSharpValueOption<AlObject>> ParsePageExtension(JsonPositionedElement element) =>
        FuncConvert.FromFunc<Unit, FSharpValueOption<AlObject>>(_ => {
            // Each section starts at its empty value, so a section missing from the JSON still
            // yields a well-formed node.
            var id = FSharpValueOption<int>.ValueNone;
            var name = FSharpValueOption<string>.ValueNone;
            var targetObject = FSharpValueOption<string>.ValueNone;
            var variables = FSharpList<VariableDeclarations>.Empty;
            var properties = Property.PropertyEmpty;
            var procedures = ProcedureDeclaration.ProcedureDeclarationEmpty;
            // A null FSharpOption is F#'s None, so layout, actions and views stay absent in the
            // node unless their change lists appear.
            FSharpOption<PageExtensionLayout>? layout = null;
            FSharpOption<PageExtensionActions>? actions = null;
            FSharpOption<PageExtensionViews>? views = null;

            // Properties are taken in JSON order, and a repeated name overwrites the earlier
            // value. Because matching ignores case, "id" and "ID" both set id.
            foreach (var x in element.EnumerateObject()) {
                var propName = x.Name;
                if (string.Equals("Id", propName, StringComparison.OrdinalIgnoreCase)) {
                    id = FSharpValueOption<int>.Some(x.Value.GetInt32());
                } else if (string.Equals("Name", propName, StringComparison.OrdinalIgnoreCase)) {
                    name = FSharpValueOption<string>.Some(x.Value.GetString());
                } else if (string.Equals("TargetObject", propName, StringComparison.OrdinalIgnoreCase)) {
                    targetObject = FSharpValueOption<string>.Some(x.Value.GetString());
                } else if (string.Equals("ReferenceSourceFileName", propName, StringComparison.OrdinalIgnoreCase)) {
                    // ReferenceSourceFileName holds no syntax and is skipped without reaching
                    // unhandledProperty.
                    continue;
                } else if (string.Equals("Variables", propName, StringComparison.OrdinalIgnoreCase)) {
                    variables = ParseVariables(x.Value);
                } else if (string.Equals("Methods", propName, StringComparison.OrdinalIgnoreCase)) {
                    // Methods can hold other choices besides procedures. Only the procedures are
                    // kept, and the SyntaxExtensions helper turns that selection into one
                    // ProcedureDeclaration.
                    var methods = ParseMethods(x.Value);
                    procedures = Vallavan.Syntax.Extensions.SyntaxExtensions.__na8187d816236619d23b179ad(MethodChoice.SelectProcedures(methods));
                } else if (string.Equals("Properties", propName, StringComparison.OrdinalIgnoreCase)) {
                    properties = ParseProperties(x.Value);
                } else if (string.Equals("ControlChanges", propName, StringComparison.OrdinalIgnoreCase)) {
                    // The control changes are wrapped as the extension's layout section, which
                    // makes it present even when the change list is empty.
                    layout = FSharpOption<PageExtensionLayout>.Some(PageExtensionLayout.NewPageExtensionLayout(ParseControlChanges(x.Value)));
                } else if (string.Equals("ActionChanges", propName, StringComparison.OrdinalIgnoreCase)) {
                    actions = FSharpOption<PageExtensionActions>.Some(PageExtensionActions.NewPageExtensionActions(ParseActionChanges(x.Value)));
                } else if (string.Equals("ViewChanges", propName, StringComparison.OrdinalIgnoreCase)) {
                    // Unlike the other sections, the view parser also receives the property's
                    // positioned name as well as its value.
                    views = FSharpOption<PageExtensionViews>.Some(PageExtensionViews.NewPageExtensionViews(ParseViewChanges(x.PositionedName, x.Value)));
                } else {
                    // The "PageExtension" label tells unhandledProperty which object kind held the
                    // unexpected property.
                    unhandledProperty("PageExtension", x);
                }
            }

            // The target is always a page reference by name. Trim strips every leading and
            // trailing double quote, so the JSON value "\"Customer Card\"" becomes Customer Card.
            // The identifier gets a zero position because the JSON holds no source location.
            // Events and the trailing position list are always empty.
            return FSharpValueOption<AlObject>.NewValueSome(AlObject.NewPageExtension(
                id.Value,
                name.Value,
                new ObjectReference(ObjectType.Page, Reference.NewNameReference(new QualifiedName(ImmutableArray.Create(new Identifier(targetObject.Value.Trim('"'), new Position(0, 0, 0, 0)))))),
                Tuple.Create(properties, layout, actions, views, Tuple.Create(variables, procedures, EventDeclaration.EventDeclarationEmpty, ImmutableArray<Position>.Empty)),
                Extensions.GetExtentPositions(element)));
        });

    /// <summary>
    /// Follows the same deferred scheme as ParsePageExtension but accepts no Variables or Methods.
    /// The built node takes no id, so only Name and TargetObject must be present.
    /// </summary>
    public FSharpFunc<Unit, FSharpValueOption<AlObject>> ParsePageCustomization(JsonPositionedElement element) =>
        FuncConvert.FromFunc<Unit, FSharpValueOption<AlObject>>(_ => {
            var id = FSharpValueOption<int>.ValueNone;
            var name = FSharpValueOption<string>.ValueNone;
            var targetObject = FSharpValueOption<string>.ValueNone;
            var properties = Property.PropertyEmpty;
            FSharpOption<PageExtensionLayout>? layout = null;
            FSharpOption<PageExtensionActions>? actions = null;
            // Views start as an empty change list rather than None, because the customization node
            // always receives a views section.
            var views = ViewChange.ViewChangeEmpty;
            foreach (var x in element.EnumerateObject()) {
                var propName = x.Name;
                if (string.Equals("Id", propName, StringComparison.OrdinalIgnoreCase)) {
                    id = FSharpValueOption<int>.Some(x.Value.GetInt32());
                } else if (string.Equals("Name", propName, StringComparison.OrdinalIgnoreCase)) {
                    name = FSharpValueOption<string>.Some(x.Value.GetString());
                } else if (string.Equals("TargetObject", propName, StringComparison.OrdinalIgnoreCase)) {
                    targetObject = FSharpValueOption<string>.Some(x.Value.GetString());
                } else if (string.Equals("Properties", propName, StringComparison.OrdinalIgnoreCase)) {
                    properties = ParseProperties(x.Value);
                } else if (string.Equals("ControlChanges", propName, StringComparison.OrdinalIgnoreCase)) {
                    layout = FSharpOption<PageExtensionLayout>.Some(PageExtensionLayout.NewPageExtensionLayout(ParseControlChanges(x.Value)));
                } else if (string.Equals("ActionChanges", propName, StringComparison.OrdinalIgnoreCase)) {
                    actions = FSharpOption<PageExtensionActions>.Some(PageExtensionActions.NewPageExtensionActions(ParseActionChanges(x.Value)));
                } else if (string.Equals("ViewChanges", propName, StringComparison.OrdinalIgnoreCase)) {
                    // The raw view changes are stored here and are wrapped only when the node is
                    // built.
                    views = ParseViewChanges(x.PositionedName, x.Value);
                } else if (string.Equals("ReferenceSourceFileName", propName, StringComparison.OrdinalIgnoreCase)) {
                    continue;
                } else {
                    unhandledProperty("PageCustomization", x);
                }
            }
            // Unlike a page extension, the views section is Some even when ViewChanges was absent.
            // In that case it wraps ViewChangeEmpty.
            return FSharpValueOption<AlObject>.NewValueSome(AlObject.NewPageCustomization(
                name.Value,
                new ObjectReference(ObjectType.Page, Reference.NewNameReference(new QualifiedName(ImmutableArray.Create(new Identifier(targetObject.Value.Trim('"'), new Position(0, 0, 0, 0)))))),
                Tuple.Create(
                    properties,
                    layout,
                    actions,
                    FSharpOption<PageExtensionViews>.Some(PageExtensionViews.NewPageExtensionViews(views))
                ),
                Extensions.GetExtentPositions(element)));
        });

    /// <summary>
    /// Reads a report with the same deferred, case-insensitive walk. Id and Name must be present
    /// because both are read with .Value.
    /// </summary>
    public FSharpFunc<Unit, FSharpValueOption<AlObject>> ParseReport(JsonPositionedElement element) =>
        FuncConvert.FromFunc<Unit, FSharpValueOption<AlObject>>(_ => {
            var id = FSharpValueOption<int>.ValueNone;
            var name = FSharpValueOption<string>.ValueNone;
            var properties = Property.PropertyEmpty;
            var variables = FSharpList<VariableDeclarations>.Empty;
            var procedures = ProcedureDeclaration.ProcedureDeclarationEmpty;
            // The request page stays ValueNone unless a RequestPage property appears. At build
            // time it becomes an F# option.
            var requestPage = FSharpValueOption<Tuple<Property, FSharpOption<PageLayout>, FSharpOption<PageActions>, Tuple<FSharpList<VariableDeclarations>, ProcedureDeclaration, EventDeclaration, ImmutableArray<Position>>, Identifier, ImmutableArray<Position>>>.ValueNone;
            // DataItems starts empty. An empty collection at the end means the report gets no
            // dataset.
            var dataItems = ReportDataItems.ReportDataItemsEmpty;
            var layouts = FSharpValueOption<Rendering>.ValueNone;
            var labels = FSharpValueOption<Labels>.ValueNone;
            foreach (var x in element.EnumerateObject()) {
                var propName = x.Name;
                if (string.Equals("Id", propName, StringComparison.OrdinalIgnoreCase)) {
                    id = FSharpValueOption<int>.Some(x.Value.GetInt32());
                } else if (string.Equals("Name", propName, StringComparison.OrdinalIgnoreCase)) {
                    name = FSharpValueOption<string>.Some(x.Value.GetString());
                } else if (string.Equals("Properties", propName, StringComparison.OrdinalIgnoreCase)) {
                    properties = ParseProperties(x.Value);
                } else if (string.Equals("Variables", propName, StringComparison.OrdinalIgnoreCase)) {
                    variables = ParseVariables(x.Value);
                } else if (string.Equals("Methods", propName, StringComparison.OrdinalIgnoreCase)) {
                    var methods = ParseMethods(x.Value);
                    procedures = Vallavan.Syntax.Extensions.SyntaxExtensions.__na8187d816236619d23b179ad(MethodChoice.SelectProcedures(methods));
                } else if (string.Equals("RequestPage", propName, StringComparison.OrdinalIgnoreCase)) {
                    // The request page parser receives the positioned property name along with the
                    // value.
                    requestPage = ParseRequestPage(x.Value, x.PositionedName);
                } else if (string.Equals("DataItems", propName, StringComparison.OrdinalIgnoreCase)) {
                    // Each array element is parsed by ParseReportDataItem, and the
                    // SyntaxExtensions helper combines the resulting items into one
                    // ReportDataItems value.
                    dataItems = Vallavan.Syntax.Extensions.SyntaxExtensions.__na26690a5c3ce852987fc0d21(ParseArray(x.Value, FuncConvert.FromFunc<JsonPositionedElement, ReportDataItem>(ParseReportDataItem)));
                } else if (string.Equals("Layouts", propName, StringComparison.OrdinalIgnoreCase)) {
                    layouts = FSharpValueOption<Rendering>.Some(ParseReportLayouts(x.Value));
                } else if (string.Equals("Labels", propName, StringComparison.OrdinalIgnoreCase)) {
                    labels = FSharpValueOption<Labels>.Some(ParseReportLabels(x.Value));
                } else if (string.Equals("ReferenceSourceFileName", propName, StringComparison.OrdinalIgnoreCase)) {
                    continue;
                } else {
                    unhandledProperty("Report", x);
                }
            }
            // ValueOption locals are converted into FSharpOption, with null standing for None. The
            // dataset is omitted when no data items were parsed, so a DataItems array with no
            // elements gives the same result as a missing one. Events and positions are always
            // empty, as for page extensions.
            return FSharpValueOption<AlObject>.NewValueSome(AlObject.NewReport(
                id.Value,
                name.Value,
                Tuple.Create(
                    properties,
                    dataItems.IsReportDataItemsEmpty ? null : FSharpOption<DataSet>.Some(DataSet.NewDataSet((dataItems, ImmutableArray<Position>.Empty))),
                    requestPage.IsSome ? FSharpOption<Tuple<Property, FSharpOption<PageLayout>, FSharpOption<PageActions>, Tuple<FSharpList<VariableDeclarations>, ProcedureDeclaration, EventDeclaration, ImmutableArray<Position>>, Identifier, ImmutableArray<Position>>>.Some(requestPage.Value) : null,
                    layouts.IsSome ? FSharpOption<Rendering>.Some(layouts.Value) : null,
                    labels.IsSome ? FSharpOption<Labels>.Some(labels.Value) : null,
                    Tuple.Create(variables, procedures, EventDeclaration.EventDeclarationEmpty, ImmutableArray<Position>.Empty)),
                Extensions.GetExtentPositions(element)));
        });
}
