/*
 * Turns positioned JSON objects that describe a view change, a request page and the parts of a
 * report (data items, columns, layouts and labels) into syntax nodes. Each class is an F# function
 * object: the builder classes take Unit and read the parser, element and keyword stored in their
 * fields, while the parser classes take one element and forward it to a Parse method on the
 * parser, so ParseArray can run them once per array item. Each builder walks the object's
 * properties, matching names case-insensitively, and overwrites its local value on each match, so
 * a repeated property keeps its last value. Names a builder does not know go to unhandledProperty
 * and the walk continues. ReportDataItemBuilder hands nested Columns and DataItems back to the
 * parser's ParseReportColumns and ParseReportDataItems.
 */
using System;
using System.Collections.Generic;
using System.Collections.Immutable;
using Microsoft.FSharp.Collections;
using Microsoft.FSharp.Control;
using Microsoft.FSharp.Core;
using Vallavan.Basis;
using Vallavan.SymbolReference;
using Vallavan.SymbolReference.Parser;
using Vallavan.Syntax;
using ViewEntry = System.Tuple<Vallavan.Syntax.Identifier, Vallavan.Syntax.Property, Microsoft.FSharp.Core.FSharpOption<Vallavan.Syntax.PageExtensionLayout>, System.Collections.Immutable.ImmutableArray<Vallavan.Syntax.Position>>;
using RequestPageMembers = System.Tuple<Microsoft.FSharp.Collections.FSharpList<Vallavan.Syntax.VariableDeclarations>, Vallavan.Syntax.ProcedureDeclaration, Vallavan.Syntax.EventDeclaration, System.Collections.Immutable.ImmutableArray<Vallavan.Syntax.Position>>;

namespace SymbolParsing
{
    internal static partial class ParserClosures
    {
        internal sealed partial class KeywordViewChangeThunk : FSharpFunc<Unit, ViewChange>
        {
            /// <summary>
            /// Collects Anchor, ChangeKind and Views from the element, insists on ChangeKind, and
            /// builds an Add or a Move change from the kind's metakind.
            /// </summary>
            public override ViewChange Invoke(Unit unitVar0)
            {
                // Value options start as ValueNone so that a property missing from the JSON can be
                // told apart from one that is present.
                FSharpValueOption<JsonPositionedValue<string>> anchor = FSharpValueOption<JsonPositionedValue<string>>.ValueNone;
                FSharpValueOption<ChangeKind> changeKind = FSharpValueOption<ChangeKind>.ValueNone;
                // With no Views property the list stays empty, and an Add change then carries no
                // views.
                FSharpList<ViewEntry> views = FSharpList<ViewEntry>.Empty;
                foreach (JsonPositionedProperty property in element.EnumerateObject())
                {
                    string name = property.Name;
                    if (string.Equals("Anchor", name, StringComparison.OrdinalIgnoreCase))
                    {
                        anchor = FSharpValueOption<JsonPositionedValue<string>>.NewValueSome(property.Value.GetPositionedString());
                    }
                    else if (string.Equals("ChangeKind", name, StringComparison.OrdinalIgnoreCase))
                    {
                        // The raw integer is mapped to a ChangeKind by ToChangeKind before it is
                        // stored.
                        changeKind = FSharpValueOption<ChangeKind>.NewValueSome(ChangeKindExtensions.ToChangeKind(property.Value.GetInt32()));
                    }
                    else if (string.Equals("Views", name, StringComparison.OrdinalIgnoreCase))
                    {
                        // ParseArray runs ViewParseFunc on each array item, and SeqModule.ToList
                        // materialises the resulting sequence as the F# list the change node
                        // expects.
                        views = SeqModule.ToList<ViewEntry>(this.@this.ParseArray<ViewEntry>(property.Value, new ViewParseFunc(this.@this)));
                    }
                    else
                    {
                        // An unknown property is reported under the "ViewChange" label and does
                        // not stop the loop, so the remaining properties are still read.
                        this.@this.unhandledProperty("ViewChange", property);
                    }
                }

                // ChangeKind is the one mandatory property here; Anchor and Views may be absent,
                // but without a kind there is nothing to switch on.
                if (changeKind.IsNone)
                {
                    throw new Exception("Unexpected empty ChangeKindfor ViewChange.");
                }
                ChangeKind kind = changeKind.Value;

                // A missing anchor becomes null, which is how F# None is represented for
                // FSharpOption, so the change is built with no anchor identifier.
                FSharpOption<Identifier> id = anchor.IsSome
                    ? FSharpOption<Identifier>.Some(this.@this.newId(anchor))
                    : null;

                // The keyword identifier is wrapped in a Lazy, and only the Add and Move branches
                // read its Value, so the Modify and default branches throw before any identifier
                // is created.
                Lazy<Identifier> keywordId = LazyExtensions.Create<Identifier>(new KeywordIdThunk(this.@this, keyword));
                ConcreteViewChange concreteChange;
                switch (ChangeKindExtensions.ToChangeMetakind(kind))
                {
                    case ChangeMetakind.Add:
                        // The positioning comes from ToPositioning(kind) through .Value, so this
                        // branch relies on every Add kind carrying a positioning.
                        concreteChange = ConcreteViewChange.NewAdd(ChangeKindExtensions.ToPositioning(kind).Value, id, views, keywordId.Value);
                        break;
                    case ChangeMetakind.Modify:
                        // Modify is rejected outright rather than mapped to a concrete change.
                        throw new Exception("Unexpected change kind 'modify'");
                    case ChangeMetakind.Move:
                        // A Move change is built with an empty identifier list, whatever Views
                        // held in the JSON.
                        concreteChange = ConcreteViewChange.NewMove(ChangeKindExtensions.ToPositioning(kind).Value, id, FSharpList<Identifier>.Empty, keywordId.Value);
                        break;
                    default:
                        // Any metakind other than Add, Modify or Move ends in a
                        // MatchFailureException.
                        throw new MatchFailureException("C:\\workspace\\repos\\vallavan-prism\\PrismForAL\\src\\SymbolReference\\JsonSymbolObjectAstParser.fs", 2093, 22);
                }

                // The finished change is paired with the extent positions of the source element.
                return ViewChange.NewViewChange(new ValueTuple<ConcreteViewChange, ImmutableArray<Position>>(concreteChange, Vallavan.SymbolReference.Extensions.GetExtentPositions(element)));
            }
        }

        /// <summary>
        /// Builds the request-page tuple from element: properties, an optional layout, optional
        /// actions, the member tuple, an identifier and the element's extent positions.
        /// </summary>
        [Serializable]
        internal sealed class RequestPageBuilder : FSharpFunc<Unit, FSharpValueOption<Tuple<Property, FSharpOption<PageLayout>, FSharpOption<PageActions>, RequestPageMembers, Identifier, ImmutableArray<Position>>>>
        {
            /// <summary>
            /// Parser that owns the parse helpers and the identifier factory.
            /// </summary>
            public JsonSymbolObjectAstParser @this;
            /// <summary>
            /// JSON object holding the request page.
            /// </summary>
            public JsonPositionedElement element;
            /// <summary>
            /// Keyword whose name and start index give the request page its identifier.
            /// </summary>
            public JsonPositionedName keyword;

            public override FSharpValueOption<Tuple<Property, FSharpOption<PageLayout>, FSharpOption<PageActions>, RequestPageMembers, Identifier, ImmutableArray<Position>>> Invoke(Unit unitVar0)
            {
                FSharpValueOption<int> id = FSharpValueOption<int>.ValueNone;
                FSharpValueOption<string> name = FSharpValueOption<string>.ValueNone;
                // Each section starts at its Empty value, so a section missing from the JSON
                // leaves an empty value rather than an unset one.
                Property properties = Property.PropertyEmpty;
                FSharpList<VariableDeclarations> variables = FSharpList<VariableDeclarations>.Empty;
                ProcedureDeclaration procedures = ProcedureDeclaration.ProcedureDeclarationEmpty;
                PageControlArea controls = PageControlArea.PageControlAreaEmpty;
                PageActionArea actions = PageActionArea.PageActionAreaEmpty;
                foreach (JsonPositionedProperty property in element.EnumerateObject())
                {
                    string propertyName = property.Name;
                    if (string.Equals("Id", propertyName, StringComparison.OrdinalIgnoreCase))
                    {
                        id = FSharpValueOption<int>.NewValueSome(property.Value.GetInt32());
                    }
                    else if (string.Equals("Name", propertyName, StringComparison.OrdinalIgnoreCase))
                    {
                        name = FSharpValueOption<string>.NewValueSome(property.Value.GetString());
                    }
                    else if (string.Equals("Properties", propertyName, StringComparison.OrdinalIgnoreCase))
                    {
                        properties = this.@this.ParseProperties(property.Value);
                    }
                    else if (string.Equals("Controls", propertyName, StringComparison.OrdinalIgnoreCase))
                    {
                        // Controls and Actions are parsed as areas here and only wrapped into
                        // PageLayout and PageActions after the loop.
                        controls = this.@this.ParseControlAreas(property.Value);
                    }
                    else if (string.Equals("Actions", propertyName, StringComparison.OrdinalIgnoreCase))
                    {
                        actions = this.@this.ParseActionAreas(property.Value);
                    }
                    else if (string.Equals("Variables", propertyName, StringComparison.OrdinalIgnoreCase))
                    {
                        variables = this.@this.ParseVariables(property.Value);
                    }
                    else if (string.Equals("Methods", propertyName, StringComparison.OrdinalIgnoreCase))
                    {
                        IEnumerable<MethodChoice> methods = this.@this.ParseMethods(property.Value);
                        // MethodChoice.SelectProcedures narrows the parsed methods, and
                        // __na8187d816236619d23b179ad turns that sequence into the single
                        // ProcedureDeclaration kept for the page.
                        procedures = Vallavan.Syntax.Extensions.SyntaxExtensions.__na8187d816236619d23b179ad(MethodChoice.SelectProcedures(methods));
                    }
                    else
                    {
                        // Unknown names are reported under the "RequestPage" label.
                        this.@this.unhandledProperty("RequestPage", property);
                    }
                }

                // The member tuple holds the variables and procedures, an empty event declaration
                // and no positions, since request pages here carry no events.
                RequestPageMembers members = new RequestPageMembers(variables, procedures, EventDeclaration.EventDeclarationEmpty, ImmutableArray<Position>.Empty);

                // An empty control area yields null, which is F# None, so a page whose Controls
                // are missing and one whose Controls are empty both end up with no layout.
                FSharpOption<PageLayout> layout = controls.IsPageControlAreaEmpty
                    ? null
                    : FSharpOption<PageLayout>.Some(PageLayout.NewPageLayout(new ValueTuple<PageControlArea, ImmutableArray<Position>>(controls, ImmutableArray<Position>.Empty)));

                // Actions follow the same rule: an empty action area means no PageActions at all.
                FSharpOption<PageActions> pageActions = actions.IsPageActionAreaEmpty
                    ? null
                    : FSharpOption<PageActions>.Some(PageActions.NewPageActions(new ValueTuple<PageActionArea, ImmutableArray<Position>>(actions, ImmutableArray<Position>.Empty)));

                // The identifier is built from the keyword's name and start index, not from the
                // Name property.
                Identifier requestPageId = this.@this.newIdByNameAndIndex(keyword.Name, keyword.Position.StartIndex);

                // The result is always ValueSome; this builder has no path that returns ValueNone.
                return FSharpValueOption<Tuple<Property, FSharpOption<PageLayout>, FSharpOption<PageActions>, RequestPageMembers, Identifier, ImmutableArray<Position>>>.NewValueSome(
                    new Tuple<Property, FSharpOption<PageLayout>, FSharpOption<PageActions>, RequestPageMembers, Identifier, ImmutableArray<Position>>(
                        properties, layout, pageActions, members, requestPageId, Vallavan.SymbolReference.Extensions.GetExtentPositions(element)));
            }
        }

        [Serializable]
        internal sealed partial class ReportDataItemParser2 : FSharpFunc<JsonPositionedElement, ReportDataItem>
        {
            /// <summary>
            /// Parser whose ParseReportDataItem handles each array item.
            /// </summary>
            public JsonSymbolObjectAstParser @this;

            public override ReportDataItem Invoke(JsonPositionedElement element)
            {
                // Lets ParseArray parse one data item per array element.
                return this.@this.ParseReportDataItem(element);
            }
        }

        [Serializable]
        internal sealed class ReportDataItemsBuilder : FSharpFunc<Unit, ReportDataItems>
        {
            public JsonSymbolObjectAstParser @this;
            public JsonPositionedElement element;

            /// <summary>
            /// Parses each element of the array as a data item, then has
            /// __na26690a5c3ce852987fc0d21 fold the sequence into one ReportDataItems value.
            /// </summary>
            public override ReportDataItems Invoke(Unit unitVar0)
            {
                return Vallavan.Syntax.Extensions.SyntaxExtensions.__na26690a5c3ce852987fc0d21(this.@this.ParseArray<ReportDataItem>(element, new ReportDataItemParser2(this.@this)));
            }
        }

        [Serializable]
        internal sealed class ColumnToDataItemElement : FSharpFunc<ReportColumn, ReportDataItemElement>
        {
            /// <summary>
            /// The function keeps no state, so one shared instance serves every mapping.
            /// </summary>
            internal static readonly ColumnToDataItemElement Instance = new ColumnToDataItemElement();

            public override ReportDataItemElement Invoke(ReportColumn rc)
            {
                // Wraps a column as a report element so columns and data items can share one
                // element sequence.
                return ReportDataItemElement.NewReportDataItemElement(ReportElement.NewColumn(rc));
            }
        }

        [Serializable]
        internal sealed class DataItemToElement : FSharpFunc<ReportDataItem, ReportDataItemElement>
        {
            /// <summary>
            /// Stateless as well, hence the single shared instance.
            /// </summary>
            internal static readonly DataItemToElement Instance = new DataItemToElement();

            public override ReportDataItemElement Invoke(ReportDataItem di)
            {
                // Wraps a nested data item the same way as a column.
                return ReportDataItemElement.NewReportDataItemElement(ReportElement.NewDataItem(di));
            }
        }

        /// <summary>
        /// Builds one report data item from its JSON object, including its columns and any nested
        /// data items.
        /// </summary>
        [Serializable]
        internal sealed class ReportDataItemBuilder : FSharpFunc<Unit, ReportDataItem>
        {
            public JsonSymbolObjectAstParser @this;
            public JsonPositionedElement element;

            public override ReportDataItem Invoke(Unit unitVar0)
            {
                FSharpValueOption<int> id = FSharpValueOption<int>.ValueNone;
                FSharpValueOption<JsonPositionedValue<string>> name = FSharpValueOption<JsonPositionedValue<string>>.ValueNone;
                Property properties = Property.PropertyEmpty;
                FSharpValueOption<string> relatedTable = FSharpValueOption<string>.ValueNone;
                ReportColumns columns = ReportColumns.ReportColumnsEmpty;
                // Columns and DataItems default to their Empty values, so a leaf data item with no
                // nested items is valid.
                ReportDataItems dataItems = ReportDataItems.ReportDataItemsEmpty;
                foreach (JsonPositionedProperty property in element.EnumerateObject())
                {
                    string propertyName = property.Name;
                    if (string.Equals("Id", propertyName, StringComparison.OrdinalIgnoreCase))
                    {
                        id = FSharpValueOption<int>.NewValueSome(property.Value.GetInt32());
                    }
                    else if (string.Equals("Name", propertyName, StringComparison.OrdinalIgnoreCase))
                    {
                        name = FSharpValueOption<JsonPositionedValue<string>>.NewValueSome(property.Value.GetPositionedString());
                    }
                    else if (string.Equals("Properties", propertyName, StringComparison.OrdinalIgnoreCase))
                    {
                        properties = this.@this.ParseProperties(property.Value);
                    }
                    else if (string.Equals("RelatedTable", propertyName, StringComparison.OrdinalIgnoreCase))
                    {
                        relatedTable = FSharpValueOption<string>.NewValueSome(property.Value.GetString());
                    }
                    else if (string.Equals("Columns", propertyName, StringComparison.OrdinalIgnoreCase))
                    {
                        columns = this.@this.ParseReportColumns(property.Value);
                    }
                    else if (string.Equals("DataItems", propertyName, StringComparison.OrdinalIgnoreCase))
                    {
                        // Nested data items go back through the parser, which lets a data item
                        // contain further data items.
                        dataItems = this.@this.ParseReportDataItems(property.Value);
                    }
                    else if (string.Equals("OwningDataItemName", propertyName, StringComparison.OrdinalIgnoreCase)
                        || string.Equals("Indentation", propertyName, StringComparison.OrdinalIgnoreCase)
                        || string.Equals("FilterControlId", propertyName, StringComparison.OrdinalIgnoreCase))
                    {
                        continue;
                    }
                    else
                    {
                        // Any other name is reported under the "ReportDataItem" label.
                        this.@this.unhandledProperty("ReportDataItem", property);
                    }
                }

                // Columns are mapped to report elements first.
                IEnumerable<ReportDataItemElement> columnElements = SeqModule.Map<ReportColumn, ReportDataItemElement>(ColumnToDataItemElement.Instance, Vallavan.Syntax.Extensions.SyntaxExtensions.__na65185e7c4f6889bd8840b73(columns));
                // Nested data items are mapped to report elements second.
                IEnumerable<ReportDataItemElement> dataItemElements = SeqModule.Map<ReportDataItem, ReportDataItemElement>(DataItemToElement.Instance, Vallavan.Syntax.Extensions.SyntaxExtensions.__n17659004619148ad70e35ed5(dataItems));
                // Because Append puts columns ahead of data items, the element order is columns
                // then data items whatever order the JSON used; DataItems [B] listed before
                // Columns [c1, c2] still gives c1, c2, B.
                ReportDataItemElement elements = Vallavan.Syntax.Extensions.SyntaxExtensions.__nfce453894b37af4fed64d46c(SeqModule.Append<ReportDataItemElement>(columnElements, dataItemElements));

                Identifier dataItemId = this.@this.newId(name);
                // The related table name is read through .Value, so a data item is expected to
                // carry a RelatedTable property.
                string relatedTableName = relatedTable.Value;
                // Trim('"') strips double quotes from both ends, so "\"Customer\"" becomes
                // Customer; the position is all zeros because the name points to no place in the
                // source.
                Identifier tableId = new Identifier(relatedTableName.Trim('"'), new Position(0, 0, 0, 0));
                return new ReportDataItem(
                    dataItemId,
                    new ObjectReference(ObjectType.Table, Reference.NewNameReference(new QualifiedName(ImmutableArray.Create<Identifier>(tableId)))),
                    elements,
                    properties,
                    Vallavan.SymbolReference.Extensions.GetExtentPositions(element));
            }
        }

        [Serializable]
        internal sealed partial class ReportColumnParser : FSharpFunc<JsonPositionedElement, ReportColumn>
        {
            /// <summary>
            /// Parser whose ParseReportColumn handles each array item.
            /// </summary>
            public JsonSymbolObjectAstParser @this;

            public override ReportColumn Invoke(JsonPositionedElement element)
            {
                // Lets ParseArray parse one column per array element.
                return this.@this.ParseReportColumn(element);
            }
        }

        [Serializable]
        internal sealed class ReportColumnsBuilder : FSharpFunc<Unit, ReportColumns>
        {
            public JsonSymbolObjectAstParser @this;
            public JsonPositionedElement element;

            public override ReportColumns Invoke(Unit unitVar0)
            {
                // Parses each array element as a column and has __nb7f69d54685797ff092277a9 build
                // the ReportColumns value from the sequence.
                return Vallavan.Syntax.Extensions.SyntaxExtensions.__nb7f69d54685797ff092277a9(this.@this.ParseArray<ReportColumn>(element, new ReportColumnParser(this.@this)));
            }
        }

        [Serializable]
        internal sealed class ReportColumnBuilder : FSharpFunc<Unit, ReportColumn>
        {
            public JsonSymbolObjectAstParser @this;
            public JsonPositionedElement element;

            /// <summary>
            /// Builds a column from its name and properties; everything else it carries is fixed.
            /// </summary>
            public override ReportColumn Invoke(Unit unitVar0)
            {
                FSharpValueOption<int> id = FSharpValueOption<int>.ValueNone;
                FSharpValueOption<JsonPositionedValue<string>> name = FSharpValueOption<JsonPositionedValue<string>>.ValueNone;
                Property properties = Property.PropertyEmpty;
                foreach (JsonPositionedProperty property in element.EnumerateObject())
                {
                    string propertyName = property.Name;
                    if (string.Equals("Id", propertyName, StringComparison.OrdinalIgnoreCase))
                    {
                        id = FSharpValueOption<int>.NewValueSome(property.Value.GetInt32());
                    }
                    else if (string.Equals("Name", propertyName, StringComparison.OrdinalIgnoreCase))
                    {
                        name = FSharpValueOption<JsonPositionedValue<string>>.NewValueSome(property.Value.GetPositionedString());
                    }
                    else if (string.Equals("Properties", propertyName, StringComparison.OrdinalIgnoreCase))
                    {
                        properties = this.@this.ParseProperties(property.Value);
                    }
                    else if (string.Equals("OwningDataItemName", propertyName, StringComparison.OrdinalIgnoreCase)
                        || string.Equals("Indentation", propertyName, StringComparison.OrdinalIgnoreCase)
                        || string.Equals("TypeDefinition", propertyName, StringComparison.OrdinalIgnoreCase))
                    {
                        continue;
                    }
                    else
                    {
                        // Any other name is reported under the "ReportColumn" label.
                        this.@this.unhandledProperty("ReportColumn", property);
                    }
                }

                // The column gets an empty expression and an all-zero position, so only its name,
                // properties and extent come from the JSON.
                return new ReportColumn(this.@this.newId(name), Expression.ExpressionEmpty, new Position(0, 0, 0, 0), properties, Vallavan.SymbolReference.Extensions.GetExtentPositions(element));
            }
        }

        [Serializable]
        internal sealed partial class ReportLayoutParser : FSharpFunc<JsonPositionedElement, ReportLayout>
        {
            /// <summary>
            /// Parser whose ParseReportLayout handles each array item.
            /// </summary>
            public JsonSymbolObjectAstParser @this;

            public override ReportLayout Invoke(JsonPositionedElement element)
            {
                return this.@this.ParseReportLayout(element);
            }
        }

        [Serializable]
        internal sealed class RenderingBuilder : FSharpFunc<Unit, Rendering>
        {
            public JsonSymbolObjectAstParser @this;
            public JsonPositionedElement element;

            public override Rendering Invoke(Unit unitVar0)
            {
                // Each array element is parsed as a layout, the sequence is combined by
                // __n06a52cdc81fcbcc8d31c6922, and the result is wrapped in a Rendering.
                return Rendering.NewRendering(Vallavan.Syntax.Extensions.SyntaxExtensions.__n06a52cdc81fcbcc8d31c6922(this.@this.ParseArray<ReportLayout>(element, new ReportLayoutParser(this.@this))));
            }
        }

        [Serializable]
        internal sealed class ReportLayoutBuilder : FSharpFunc<Unit, ReportLayout>
        {
            public JsonSymbolObjectAstParser @this;
            public JsonPositionedElement element;

            /// <summary>
            /// A layout keeps only its name and properties.
            /// </summary>
            public override ReportLayout Invoke(Unit unitVar0)
            {
                FSharpValueOption<JsonPositionedValue<string>> name = FSharpValueOption<JsonPositionedValue<string>>.ValueNone;
                Property properties = Property.PropertyEmpty;
                foreach (JsonPositionedProperty property in element.EnumerateObject())
                {
                    string propertyName = property.Name;
                    if (string.Equals("Name", propertyName, StringComparison.OrdinalIgnoreCase))
                    {
                        name = FSharpValueOption<JsonPositionedValue<string>>.NewValueSome(property.Value.GetPositionedString());
                    }
                    else if (string.Equals("Properties", propertyName, StringComparison.OrdinalIgnoreCase))
                    {
                        properties = this.@this.ParseProperties(property.Value);
                    }
                    else
                    {
                        // Any name other than Name or Properties is reported under the
                        // "ReportLayout" label.
                        this.@this.unhandledProperty("ReportLayout", property);
                    }
                }

                // Unlike the other builders, the layout is returned without the element's extent
                // positions.
                return ReportLayout.NewReportLayout(new ValueTuple<Identifier, Property>(this.@this.newId(name), properties));
            }
        }

        [Serializable]
        internal sealed partial class ReportLabelParser : FSharpFunc<JsonPositionedElement, ReportLabel>
        {
            /// <summary>
            /// Parser whose ParseReportLabel handles each array item.
            /// </summary>
            public JsonSymbolObjectAstParser @this;

            public override ReportLabel Invoke(JsonPositionedElement element)
            {
                return this.@this.ParseReportLabel(element);
            }
        }

        [Serializable]
        internal sealed class LabelsBuilder : FSharpFunc<Unit, Labels>
        {
            public JsonSymbolObjectAstParser @this;
            public JsonPositionedElement element;

            public override Labels Invoke(Unit unitVar0)
            {
                // Each array element is parsed as a label, and __nc45d24aa0cf6dd60656510fb
                // combines the sequence into a single ReportLabel value.
                ReportLabel labels = Vallavan.Syntax.Extensions.SyntaxExtensions.__nc45d24aa0cf6dd60656510fb(this.@this.ParseArray<ReportLabel>(element, new ReportLabelParser(this.@this)));
                // The combined labels are paired with the extent positions of the array element
                // itself.
                return Labels.NewLabels(new ValueTuple<ReportLabel, ImmutableArray<Position>>(labels, Vallavan.SymbolReference.Extensions.GetExtentPositions(element)));
            }
        }

        [Serializable]
        internal sealed partial class ReportLabelBuilder : FSharpFunc<Unit, ReportLabel>
        {
            /// <summary>
            /// Parser and JSON element used when this builder is invoked, matching the fields of
            /// the other builders.
            /// </summary>
            public JsonSymbolObjectAstParser @this;
            public JsonPositionedElement element;
        }
    }
}
