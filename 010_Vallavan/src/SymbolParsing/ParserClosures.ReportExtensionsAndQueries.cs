/*
 * Turns JSON objects describing report labels, dataset "add column" and "add data item" changes,
 * and query data items and columns into syntax-tree values, as F# function objects the JSON symbol
 * parser invokes. Each object parser walks its element's properties once, matches names
 * case-insensitively, keeps the values in value-option locals, and passes any unknown name to
 * unhandledProperty before building the result. Array parsers give ParseArray a per-element
 * closure that calls back into the parser's own Parse methods. Stateless singleton mappers then
 * wrap each parsed item in the element or query wrapper its container needs. The public @this and
 * element fields are read by Invoke, so they must be set before it runs.
 */
using System;
using System.Collections.Generic;
using System.Collections.Immutable;
using System.Text.Json;
using Microsoft.FSharp.Collections;
using Microsoft.FSharp.Core;
using Vallavan.Basis;
using Vallavan.Syntax;
using Vallavan.SymbolReference.Parser;

namespace SymbolParsing
{
  internal static partial class ParserClosures
  {
    internal sealed partial class ReportLabelBuilder : FSharpFunc<Unit, ReportLabel> // (unit)
    {
      /// <summary>
      /// Builds a ReportLabel from the captured element. The Id value is read but plays no part in
      /// the result; only Name and the multilanguage flag decide what is built.
      /// </summary>
      public override ReportLabel Invoke(Unit unitVar0)
      {
        // Each local starts as ValueNone, so a property absent from the JSON leaves its value
        // unset rather than defaulting it. If a name occurs twice, the later occurrence overwrites
        // the earlier one.
        var label    = FSharpValueOption<int>.ValueNone;
        var name     = FSharpValueOption<JsonPositionedValue<string>>.ValueNone;
        var mlrlOpt  = FSharpValueOption<bool>.ValueNone;

        // Properties are visited in document order. Each is matched with OrdinalIgnoreCase, so
        // "id", "ID" and "Id" are treated the same.
        var jpps = element.EnumerateObject();
        foreach(var property in jpps)
        {
          var propertyName = property.Name;
          if (string.Equals("Id", propertyName, StringComparison.OrdinalIgnoreCase))
          {
            label = FSharpValueOption<int>.NewValueSome(property.Value.GetInt32());
          }
          else
          if (string.Equals("Name", propertyName, StringComparison.OrdinalIgnoreCase))
          {
            name = FSharpValueOption<JsonPositionedValue<string>>.NewValueSome(property.Value.GetPositionedString());
          }
          else
          if (string.Equals("IsMultilanguageReportLabel", propertyName, StringComparison.OrdinalIgnoreCase))
          {
            mlrlOpt = FSharpValueOption<bool>.NewValueSome(property.Value.GetBoolean());
          }
          else
          {
            // Any name not matched above is reported under the "ReportLabel" context. The loop
            // then goes on, so one unknown property does not stop the label from being built.
            @this.unhandledProperty("ReportLabel", property);
          }
        };

        // Tag 1 is the ValueSome case, so only an explicit true makes a MultilanguageReportLabel,
        // with an empty translation list. A missing or false IsMultilanguageReportLabel gives a
        // plain ReportLabel with an empty string and a null third item. Both kinds carry the
        // element's extent positions.
        return mlrlOpt is { Tag: 1, Item: true }
          ? ReportLabel.NewMultilanguageReportLabel((@this.newId(name), FSharpList<IdentifierEqualsString>.Empty, Vallavan.SymbolReference.Extensions.GetExtentPositions(element)))
          : ReportLabel.NewReportLabel((@this.newId(name), "", null, Vallavan.SymbolReference.Extensions.GetExtentPositions(element)))
          ;
      }
    }

    [Serializable]
    internal sealed partial class AddColumnParser : FSharpFunc<JsonPositionedElement, JsonSymbolAstParserBaseHelperExtensions.AddColumn> // (jpe)
    {
      /// <summary>
      /// The parser whose ParseDataSetAddColumnsChange handles each array entry. It must be
      /// assigned before the closure is handed to ParseArray.
      /// </summary>
      public JsonSymbolObjectAstParser @this;
      /// <summary>
      /// Parses one array element by delegating it to the parser, so all per-object logic stays in
      /// ParseDataSetAddColumnsChange.
      /// </summary>
      public override JsonSymbolAstParserBaseHelperExtensions.AddColumn Invoke(JsonPositionedElement element) { return @this.ParseDataSetAddColumnsChange(element); }
    }

    /// <summary>
    /// Deferred parse of an AddColumns array: nothing is read until Invoke runs. A fresh
    /// AddColumnParser bound to the same parser is then created for the elements.
    /// </summary>
    [Serializable]
    internal sealed class AddColumnsArrayParser : FSharpFunc<Unit, IEnumerable<JsonSymbolAstParserBaseHelperExtensions.AddColumn>> // (unit)
    {
      public JsonSymbolObjectAstParser @this;
      public JsonPositionedElement element;
      /// <summary>
      /// ParseArray applies the per-element closure to each entry of the captured element, giving
      /// one AddColumn per array item.
      /// </summary>
      public override IEnumerable<JsonSymbolAstParserBaseHelperExtensions.AddColumn> Invoke(Unit unitVar0) { return @this.ParseArray(element, new AddColumnParser(@this)); }
    }

    /// <summary>
    /// Parses a single "add column" change object into an AddColumn. It records the owning data
    /// item, the column name and the column properties.
    /// </summary>
    [Serializable]
    internal sealed class AddColumnObjectParser : FSharpFunc<Unit, JsonSymbolAstParserBaseHelperExtensions.AddColumn> // (unit)
    {
      public JsonSymbolObjectAstParser @this;
      public JsonPositionedElement element;
      /// <summary>
      /// Id is read into changeType, but the result is built only from OwningDataItemName, Name and
      /// Properties.
      /// </summary>
      public override JsonSymbolAstParserBaseHelperExtensions.AddColumn Invoke(Unit unitVar0)
      {
        var changeType         = FSharpValueOption<int>.ValueNone;
        var controlName        = FSharpValueOption<JsonPositionedValue<string>>.ValueNone;
        // Starts from the empty property set, so an object without a Properties key still yields a
        // valid AddColumn.
        var properties         = Property.PropertyEmpty;
        var owningDataItemName = FSharpValueOption<JsonPositionedValue<string>>.ValueNone;

        var jpps = element.EnumerateObject();
        foreach(var property in jpps)
        {
          var propertyName = property.Name;

          if (string.Equals("Id", propertyName, StringComparison.OrdinalIgnoreCase))
          {
            changeType = FSharpValueOption<int>.NewValueSome(property.Value.GetInt32());
          }
          else
          if (string.Equals("Name", propertyName, StringComparison.OrdinalIgnoreCase))
          {
            controlName = FSharpValueOption<JsonPositionedValue<string>>.NewValueSome(property.Value.GetPositionedString());
          }
          else
          if (string.Equals("Properties", propertyName, StringComparison.OrdinalIgnoreCase))
          {
            properties = @this.ParseProperties(property.Value);
          }
          else
          if (string.Equals("OwningDataItemName", propertyName, StringComparison.OrdinalIgnoreCase))
          {
            owningDataItemName = FSharpValueOption<JsonPositionedValue<string>>.NewValueSome(property.Value.GetPositionedString());
          }
          else
          if (string.Equals("Indentation", propertyName, StringComparison.OrdinalIgnoreCase))
          {
            // Indentation carries nothing this change needs, so it is skipped silently instead of
            // being reported as unhandled.
            continue;
          }
          else
          if (string.Equals("TypeDefinition", propertyName, StringComparison.OrdinalIgnoreCase))
          {
            continue;
          }
          else
          {
            // Unknown names are reported under the "DataSetAddColumnsChange" context.
            @this.unhandledProperty("DataSetAddColumnsChange", property);
          }
        };

        // The owning data item identifier comes first and the control identifier second, each made
        // by newId from a possibly unset value option.
        return new(@this.newId(owningDataItemName), @this.newId(controlName), properties);
      }
    }

    [Serializable]
    internal sealed partial class AddDataItemParser : FSharpFunc<JsonPositionedElement, JsonSymbolAstParserBaseHelperExtensions.AddDataItem> // (jpe)
    {
      public JsonSymbolObjectAstParser @this;
      public override JsonSymbolAstParserBaseHelperExtensions.AddDataItem Invoke(JsonPositionedElement element) { return @this.ParseDataSetChangeAddDataItem(element); }
    }

    /// <summary>
    /// Deferred parse of a DataItems array inside a dataset change. Each entry is handed to
    /// ParseDataSetChangeAddDataItem through AddDataItemParser.
    /// </summary>
    [Serializable]
    internal sealed class AddDataItemsArrayParser : FSharpFunc<Unit, IEnumerable<JsonSymbolAstParserBaseHelperExtensions.AddDataItem>> // (unit)
    {
      public JsonSymbolObjectAstParser @this;
      public JsonPositionedElement element;
      /// <summary>
      /// A new AddDataItemParser is built on every Invoke. It holds only the parser reference, so
      /// nothing carries over between calls.
      /// </summary>
      public override IEnumerable<JsonSymbolAstParserBaseHelperExtensions.AddDataItem> Invoke(Unit unitVar0) { return @this.ParseArray(element, new AddDataItemParser(@this)); }
    }

    /// <summary>
    /// Lifts a ReportColumn into the common ReportDataItemElement type, so columns and nested data
    /// items can be merged into one sequence.
    /// </summary>
    [Serializable]
    internal sealed class ColumnToElementMapper : FSharpFunc<ReportColumn, ReportDataItemElement> // (rc)
    {
      [System.Diagnostics.DebuggerNonUserCode]
      internal ColumnToElementMapper () {}
      public override ReportDataItemElement Invoke(ReportColumn rc) { return ReportDataItemElement.NewReportDataItemElement(ReportElement.NewColumn(rc)); }
      /// <summary>
      /// A single shared instance serves every caller; the mapper has no fields, so reusing it is
      /// harmless.
      /// </summary>
      internal static readonly ColumnToElementMapper ColumnToElement = new ColumnToElementMapper();
    }

    [Serializable]
    internal sealed class DataItemToElementMapper : FSharpFunc<ReportDataItem, ReportDataItemElement> // (di)
    {
      [System.Diagnostics.DebuggerNonUserCode]
      internal DataItemToElementMapper () {}
      public override ReportDataItemElement Invoke(ReportDataItem di) { return ReportDataItemElement.NewReportDataItemElement(ReportElement.NewDataItem(di)); }
      internal static readonly DataItemToElementMapper DataItemToElement = new DataItemToElementMapper();
    }

    /// <summary>
    /// Parses one "add data item" change, including its nested columns and data items, into an
    /// AddDataItem.
    /// </summary>
    [Serializable]
    internal sealed class DataSetChangeAddDataItemParser : FSharpFunc<Unit, JsonSymbolAstParserBaseHelperExtensions.AddDataItem> // (unit)
    {
      public JsonSymbolObjectAstParser @this;
      public JsonPositionedElement element;
      public override JsonSymbolAstParserBaseHelperExtensions.AddDataItem Invoke(Unit unitVar0)
      {
        var changeType         = FSharpValueOption<int>.ValueNone;
        var controlName        = FSharpValueOption<JsonPositionedValue<string>>.ValueNone;
        var properties         = Property.PropertyEmpty;
        var relatedTable       = FSharpValueOption<string>.ValueNone;
        var owningDataItemName = FSharpValueOption<JsonPositionedValue<string>>.ValueNone;
        // Columns and nested data items start empty. A change with neither still gets an empty
        // element list in the result.
        var columns            = ReportColumns.ReportColumnsEmpty;
        var dataItems          = ReportDataItems.ReportDataItemsEmpty;

        var jpps = element.EnumerateObject();
        foreach(var property in jpps)
        {
          var propertyName = property.Name;
          if (string.Equals("Id", propertyName, StringComparison.OrdinalIgnoreCase))
          {
            changeType = FSharpValueOption<int>.NewValueSome(property.Value.GetInt32());
          }
          else
          if (string.Equals("Name", propertyName, StringComparison.OrdinalIgnoreCase))
          {
            controlName = FSharpValueOption<JsonPositionedValue<string>>.NewValueSome(property.Value.GetPositionedString());
          }
          else
          if (string.Equals("Properties", propertyName, StringComparison.OrdinalIgnoreCase))
          {
            properties = @this.ParseProperties(property.Value);
          }
          else
          if (string.Equals("RelatedTable", propertyName, StringComparison.OrdinalIgnoreCase))
          {
            // RelatedTable is read as a plain string, not a positioned one, so its source location
            // is not kept.
            relatedTable = FSharpValueOption<string>.NewValueSome(property.Value.GetString());
          }
          else
          if (string.Equals("OwningDataItemName", propertyName, StringComparison.OrdinalIgnoreCase))
          {
            owningDataItemName = FSharpValueOption<JsonPositionedValue<string>>.NewValueSome(property.Value.GetPositionedString());
          }
          else
          if (string.Equals("Columns", propertyName, StringComparison.OrdinalIgnoreCase))
          {
            columns = @this.ParseReportColumns(property.Value);
          }
          else
          if (string.Equals("DataItems", propertyName, StringComparison.OrdinalIgnoreCase))
          {
            dataItems = @this.ParseReportDataItems(property.Value);
          }
          else
          if (string.Equals("Indentation", propertyName, StringComparison.OrdinalIgnoreCase))
          {
            continue;
          }
          else
          if (string.Equals("TypeDefinition", propertyName, StringComparison.OrdinalIgnoreCase))
          {
            continue;
          }
          else
          if (string.Equals("FilterControlId", propertyName, StringComparison.OrdinalIgnoreCase))
          {
            // FilterControlId is accepted and ignored here, like Indentation and TypeDefinition,
            // so it is not reported as unhandled.
            continue;
          }
          else
          {
            @this.unhandledProperty("DataSetChangeAddDataItem", property);
          }
        };

        // Columns come first, then nested data items, each kept in parsed order. For example,
        // columns [A, B] and data item [D] give [Column A, Column B, DataItem D].
        var reportDataItemElement = SeqModule.Append(SeqModule.Map(ColumnToElementMapper.ColumnToElement, columns.ToSeq()), SeqModule.Map(DataItemToElementMapper.DataItemToElement, dataItems.ToSeq())).ToReportDataItemElement();
        var owningId = @this.newId(owningDataItemName);
        var controlId = @this.newId(controlName);
        // Builds a table reference from RelatedTable, so the object is expected to contain that
        // key. Trim removes surrounding double quotes, so "\"Customer\"" becomes the identifier
        // Customer, with a zeroed position instead of a source location.
        var rti = new ObjectReference(ObjectType.Table, Reference.NewNameReference(new QualifiedName(ImmutableArray.Create(new Identifier(relatedTable.Value.Trim('"'), new Position(0, 0, 0, 0))))));

        // Argument order is owning item, control, related table, properties, merged elements.
        return new(owningId, controlId, rti, properties, reportDataItemElement);
      }
    }

    /// <summary>
    /// Wraps a parsed query column as a QueryElement with an empty position array.
    /// FilterQueryElementWrapper and DataItemQueryElementWrapper do exactly the same for filters
    /// and data items.
    /// </summary>
    [Serializable]
    internal sealed class ColumnQueryElementWrapper : FSharpFunc<AbstractQueryElement, QueryElement> // (aqe)
    {
      [System.Diagnostics.DebuggerNonUserCode]
      internal ColumnQueryElementWrapper () {}
      /// <summary>
      /// Supplies no positions, so wrapped elements carry no location data of their own.
      /// </summary>
      public override QueryElement Invoke(AbstractQueryElement aqe) { return QueryElement.NewQueryElement(new ValueTuple<AbstractQueryElement, ImmutableArray<Position>>(aqe, ImmutableArray<Position>.Empty)); }
      internal static readonly ColumnQueryElementWrapper ColumnQueryElement = new ColumnQueryElementWrapper();
    }

    [Serializable]
    internal sealed partial class QueryColumnParser : FSharpFunc<JsonPositionedElement, AbstractQueryElement> // (jpe)
    {
      /// <summary>
      /// Bound parser used by ParseArray to turn each Columns entry into an AbstractQueryElement.
      /// </summary>
      public JsonSymbolObjectAstParser @this;
      public override AbstractQueryElement Invoke(JsonPositionedElement element) { return @this.ParseQueryColumn(element); }
    }

    /// <summary>
    /// Same empty-position wrapping as ColumnQueryElementWrapper, applied to filters.
    /// </summary>
    [Serializable]
    internal sealed class FilterQueryElementWrapper : FSharpFunc<AbstractQueryElement, QueryElement> // (aqe)
    {
      [System.Diagnostics.DebuggerNonUserCode]
      internal FilterQueryElementWrapper () {}
      public override QueryElement Invoke(AbstractQueryElement aqe) { return QueryElement.NewQueryElement(new ValueTuple<AbstractQueryElement, ImmutableArray<Position>>(aqe, ImmutableArray<Position>.Empty)); }
      internal static readonly FilterQueryElementWrapper FilterQueryElement = new FilterQueryElementWrapper();
    }

    [Serializable]
    internal sealed partial class QueryFilterParser : FSharpFunc<JsonPositionedElement, AbstractQueryElement> // (jpe)
    {
      public JsonSymbolObjectAstParser @this;
      public override AbstractQueryElement Invoke(JsonPositionedElement element) { return @this.ParseQueryFilter(element); }
    }

    /// <summary>
    /// Same empty-position wrapping, applied to nested query data items.
    /// </summary>
    [Serializable]
    internal sealed class DataItemQueryElementWrapper : FSharpFunc<AbstractQueryElement, QueryElement> // (aqe)
    {
      [System.Diagnostics.DebuggerNonUserCode]
      internal DataItemQueryElementWrapper () {}
      public override QueryElement Invoke(AbstractQueryElement aqe) { return QueryElement.NewQueryElement(new ValueTuple<AbstractQueryElement, ImmutableArray<Position>>(aqe, ImmutableArray<Position>.Empty)); }
      internal static readonly DataItemQueryElementWrapper DataItemQueryElement = new DataItemQueryElementWrapper();
    }

    [Serializable]
    internal sealed partial class QueryDataItemParser2 : FSharpFunc<JsonPositionedElement, AbstractQueryElement> // (jpe)
    {
      /// <summary>
      /// Recurses into ParseQueryDataItem, so data items nested inside data items are parsed to any
      /// depth the JSON has.
      /// </summary>
      public JsonSymbolObjectAstParser @this;
      public override AbstractQueryElement Invoke(JsonPositionedElement element) { return @this.ParseQueryDataItem(element); }
    }

    /// <summary>
    /// Parses one query data item object: its name, related table, properties, columns, filters and
    /// nested data items.
    /// </summary>
    [Serializable]
    internal sealed class QueryDataItemObjectParser : FSharpFunc<Unit, AbstractQueryElement> // (unit)
    {
      public JsonSymbolObjectAstParser @this;
      public JsonPositionedElement element;
      public override AbstractQueryElement Invoke(Unit unitVar0)
      {
        var label        = FSharpValueOption<int>.ValueNone;
        var name         = FSharpValueOption<JsonPositionedValue<string>>.ValueNone;
        var properties   = Property.PropertyEmpty;
        var relatedTable = FSharpValueOption<string>.ValueNone;

        // The three child lists start empty, so a data item without Columns, Filters or DataItems
        // still yields an empty child sequence.
        var columns    = QueryElement.QueryElementEmpty;
        var filters    = QueryElement.QueryElementEmpty;
        var queryItems = QueryElement.QueryElementEmpty;

        var jpps = element.EnumerateObject();
        foreach(var property in jpps)
        {
          var propertyName = property.Name;
          if (string.Equals("Id", propertyName, StringComparison.OrdinalIgnoreCase))
          {
            label = FSharpValueOption<int>.NewValueSome(property.Value.GetInt32());
          }
          else
          if (string.Equals("Name", propertyName, StringComparison.OrdinalIgnoreCase))
          {
            name = FSharpValueOption<JsonPositionedValue<string>>.NewValueSome(property.Value.GetPositionedString());
          }
          else
          if (string.Equals("Properties", propertyName, StringComparison.OrdinalIgnoreCase))
          {
            properties = @this.ParseProperties(property.Value);
          }
          else
          if (string.Equals("RelatedTable", propertyName, StringComparison.OrdinalIgnoreCase))
          {
            relatedTable = FSharpValueOption<string>.NewValueSome(property.Value.GetString());
          }
          else
          if (string.Equals("Columns", propertyName, StringComparison.OrdinalIgnoreCase))
          {
            // Each column entry is parsed, wrapped with empty positions and collected. A repeated
            // Columns key replaces the earlier list rather than adding to it.
            columns = SeqModule.Map(ColumnQueryElementWrapper.ColumnQueryElement, @this.ParseArray(property.Value, new QueryColumnParser(@this))).toQueryElements();
          }
          else
          if (string.Equals("Filters", propertyName, StringComparison.OrdinalIgnoreCase))
          {
            filters = SeqModule.Map(FilterQueryElementWrapper.FilterQueryElement, @this.ParseArray(property.Value, new QueryFilterParser(@this))).toQueryElements();
          }
          else
          if (string.Equals("DataItems", propertyName, StringComparison.OrdinalIgnoreCase))
          {
            queryItems = SeqModule.Map(DataItemQueryElementWrapper.DataItemQueryElement, @this.ParseArray(property.Value, new QueryDataItemParser2(@this))).toQueryElements();
          }
          else
          {
            @this.unhandledProperty("QueryDataItem", property);
          }
        };

        // As with dataset changes, RelatedTable is expected to be present and has its surrounding
        // double quotes trimmed before it becomes the table identifier.
        var rti = new ObjectReference(ObjectType.Table, Reference.NewNameReference(new QualifiedName(ImmutableArray.Create(new Identifier(relatedTable.Value.Trim('"'), new Position(0, 0, 0, 0))))));

        // Children are ordered columns first, then filters, then nested data items. For example, 2
        // columns, 1 filter and 1 data item give a sequence of 4 in that order.
        var qs = columns.Append(filters).Append(queryItems);

        // The tuple order is name, table reference, child elements, properties.
        return AbstractQueryElement.NewQueryDataItem(new ValueTuple<Identifier, ObjectReference, QueryElement, Property>(@this.newId(name), rti, qs, properties));
      }
    }

    /// <summary>
    /// Parses one query column: its name, properties and an optional source column.
    /// </summary>
    [Serializable]
    internal sealed class QueryColumnObjectParser : FSharpFunc<Unit, AbstractQueryElement> // (unit)
    {
      public JsonSymbolObjectAstParser @this;
      public JsonPositionedElement element;
      public override AbstractQueryElement Invoke(Unit unitVar0)
      {
        var label       = FSharpValueOption<int>.ValueNone;
        var name        = FSharpValueOption<JsonPositionedValue<string>>.ValueNone;
        var properties  = Property.PropertyEmpty;
        // SourceColumn stays ValueNone unless the key is present; that decides whether the column
        // gets a source identifier.
        var sourceColumn = FSharpValueOption<JsonPositionedValue<string>>.ValueNone;

        var jpps = element.EnumerateObject();
        foreach(var property in jpps)
        {
          var propertyName = property.Name;
          if (string.Equals("Id", propertyName, StringComparison.OrdinalIgnoreCase))
          {
            label = FSharpValueOption<int>.NewValueSome(property.Value.GetInt32());
          }
          else
          if (string.Equals("Name", propertyName, StringComparison.OrdinalIgnoreCase))
          {
            name = FSharpValueOption<JsonPositionedValue<string>>.NewValueSome(property.Value.GetPositionedString());
          }
          else
          if (string.Equals("Properties", propertyName, StringComparison.OrdinalIgnoreCase))
          {
            properties = @this.ParseProperties(property.Value);
          }
          else
          if (string.Equals("SourceColumn", propertyName, StringComparison.OrdinalIgnoreCase))
          {
            sourceColumn = FSharpValueOption<JsonPositionedValue<string>>.NewValueSome(property.Value.GetPositionedString());
          }
          else
          {
            @this.unhandledProperty("QueryColumn", property);
          }
        };

        // Tag 1 is ValueSome. When the key is absent, null is used, which F# treats as None for an
        // option.
        FSharpOption<Identifier>? filter = sourceColumn is { Tag: 1 }
          ? FSharpOption<Identifier>.Some(@this.newId(sourceColumn))
          : null
          ;

        // The column is built from its own name, the optional source identifier and its
        // properties.
        return AbstractQueryElement.NewQueryColumn(new ValueTuple<Identifier, FSharpOption<Identifier>, Property>(@this.newId(name), filter, properties));
      }
    }

    [System.Serializable]
    internal sealed partial class QueryDataItemDeferredParser :
      FSharpFunc<Unit, AbstractQueryElement> // (unit)
    {
      /// <summary>
      /// Parser whose ParseQueryDataItem-related Invoke uses this field; it must be set before the
      /// closure runs.
      /// </summary>
      public JsonSymbolObjectAstParser @this;
      /// <summary>
      /// The JSON object to be parsed later, when Invoke is called.
      /// </summary>
      public JsonPositionedElement element;
    }
  }
}
