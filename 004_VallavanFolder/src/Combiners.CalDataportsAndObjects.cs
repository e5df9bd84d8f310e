/*
 * Holds two immutable record types whose members are curried F# functions, one for each kind of
 * C/AL syntax node, each taking a context value of type c first and producing a result of type r.
 * DataportCombiners covers dataport data items and their fields, and ObjectCombiners covers whole
 * objects such as codeunits, forms, pages, reports, tables, menu suites, queries, XML ports and
 * dataports. Callers build a record once by passing every function to the constructor, then read
 * the functions back through the read-only properties. Child parts reach a combiner as Folded
 * values, and source positions arrive as an FSharpList of Cal.Position.
 */
using System;
using Microsoft.FSharp.Collections;
using Microsoft.FSharp.Core;

namespace Vallavan.Folder {
  public static partial class Combiners {
    /// <summary>
    /// Carries the F# record mapping, so F# code sees these eight functions as record fields in the
    /// order given by each property's CompilationMapping index. The constructor is the only place
    /// that assigns the backing fields, so a built instance never changes.
    /// </summary>
    [Serializable]
    [CompilationMapping(SourceConstructFlags.RecordType)]
    public sealed class DataportCombiners<c, r> {
      /// <summary>
      /// Takes the context, a Folded data item and the position list of the data-items node. It
      /// receives a single Folded value rather than a list.
      /// </summary>
      internal FSharpFunc<c, FSharpFunc<Folded<Cal.DataportDataItem, r>, FSharpFunc<FSharpList<Cal.Position>, r>>> dataItems;
      /// <summary>
      /// Gets only the context and returns an r. Together with dataItemSequence, which joins two
      /// Folded data items into one r, it has the shape of an empty value and a binary join.
      /// </summary>
      internal FSharpFunc<c, r> dataItemEmpty;
      internal FSharpFunc<c, FSharpFunc<Folded<Cal.DataportDataItem, r>, FSharpFunc<Folded<Cal.DataportDataItem, r>, r>>> dataItemSequence;
      /// <summary>
      /// Builds the result for one data item from its folded Properties and its folded
      /// DataportFields. It takes no position list of its own.
      /// </summary>
      internal FSharpFunc<c, FSharpFunc<Folded<Cal.Properties, r>, FSharpFunc<Folded<Cal.DataportFields, r>, r>>> dataItem;
      /// <summary>
      /// Plays the same role for fields that dataItems plays for data items, with fieldEmpty and
      /// fieldSequence as the matching empty and join functions.
      /// </summary>
      internal FSharpFunc<c, FSharpFunc<Folded<Cal.DataportField, r>, FSharpFunc<FSharpList<Cal.Position>, r>>> fields;
      internal FSharpFunc<c, r> fieldEmpty;
      internal FSharpFunc<c, FSharpFunc<Folded<Cal.DataportField, r>, FSharpFunc<Folded<Cal.DataportField, r>, r>>> fieldSequence;
      /// <summary>
      /// Takes the context, two optional ints, a folded Property, a folded Expression and the
      /// position list, in that curried order. Either int may be None, so an implementation has to
      /// handle both absent values.
      /// </summary>
      internal FSharpFunc<c, FSharpFunc<FSharpOption<int>, FSharpFunc<FSharpOption<int>, FSharpFunc<Folded<Cal.Property, r>, FSharpFunc<Folded<Cal.Expression, r>, FSharpFunc<FSharpList<Cal.Position>, r>>>>>> field;

      /// <summary>
      /// The index in each CompilationMapping matches the position of the same function in the
      /// constructor's parameter list. Reordering properties or parameters without renumbering
      /// these attributes would break that match.
      /// </summary>
      [CompilationMapping(SourceConstructFlags.Field, 0)]
      public FSharpFunc<c, FSharpFunc<Folded<Cal.DataportDataItem, r>, FSharpFunc<FSharpList<Cal.Position>, r>>> fDataItems {
        get {
          return dataItems;
        }
      }

      [CompilationMapping(SourceConstructFlags.Field, 1)]
      public FSharpFunc<c, r> fDataItemEmpty {
        get {
          return dataItemEmpty;
        }
      }

      [CompilationMapping(SourceConstructFlags.Field, 2)]
      public FSharpFunc<c, FSharpFunc<Folded<Cal.DataportDataItem, r>, FSharpFunc<Folded<Cal.DataportDataItem, r>, r>>> fDataItemSequence {
        get {
          return dataItemSequence;
        }
      }

      [CompilationMapping(SourceConstructFlags.Field, 3)]
      public FSharpFunc<c, FSharpFunc<Folded<Cal.Properties, r>, FSharpFunc<Folded<Cal.DataportFields, r>, r>>> fDataItem {
        get {
          return dataItem;
        }
      }

      [CompilationMapping(SourceConstructFlags.Field, 4)]
      public FSharpFunc<c, FSharpFunc<Folded<Cal.DataportField, r>, FSharpFunc<FSharpList<Cal.Position>, r>>> fFields {
        get {
          return fields;
        }
      }

      [CompilationMapping(SourceConstructFlags.Field, 5)]
      public FSharpFunc<c, r> fFieldEmpty {
        get {
          return fieldEmpty;
        }
      }

      [CompilationMapping(SourceConstructFlags.Field, 6)]
      public FSharpFunc<c, FSharpFunc<Folded<Cal.DataportField, r>, FSharpFunc<Folded<Cal.DataportField, r>, r>>> fFieldSequence {
        get {
          return fieldSequence;
        }
      }

      [CompilationMapping(SourceConstructFlags.Field, 7)]
      public FSharpFunc<c, FSharpFunc<FSharpOption<int>, FSharpFunc<FSharpOption<int>, FSharpFunc<Folded<Cal.Property, r>, FSharpFunc<Folded<Cal.Expression, r>, FSharpFunc<FSharpList<Cal.Position>, r>>>>>> fField {
        get {
          return field;
        }
      }

      /// <summary>
      /// Stores each argument in its backing field as given, with no checks. The parameters run in
      /// the same order as the mapping indices 0 to 7.
      /// </summary>
      public DataportCombiners(FSharpFunc<c, FSharpFunc<Folded<Cal.DataportDataItem, r>, FSharpFunc<FSharpList<Cal.Position>, r>>> fDataItems, FSharpFunc<c, r> fDataItemEmpty, FSharpFunc<c, FSharpFunc<Folded<Cal.DataportDataItem, r>, FSharpFunc<Folded<Cal.DataportDataItem, r>, r>>> fDataItemSequence, FSharpFunc<c, FSharpFunc<Folded<Cal.Properties, r>, FSharpFunc<Folded<Cal.DataportFields, r>, r>>> fDataItem, FSharpFunc<c, FSharpFunc<Folded<Cal.DataportField, r>, FSharpFunc<FSharpList<Cal.Position>, r>>> fFields, FSharpFunc<c, r> fFieldEmpty, FSharpFunc<c, FSharpFunc<Folded<Cal.DataportField, r>, FSharpFunc<Folded<Cal.DataportField, r>, r>>> fFieldSequence, FSharpFunc<c, FSharpFunc<FSharpOption<int>, FSharpFunc<FSharpOption<int>, FSharpFunc<Folded<Cal.Property, r>, FSharpFunc<Folded<Cal.Expression, r>, FSharpFunc<FSharpList<Cal.Position>, r>>>>>> fField) {
        dataItems = fDataItems;
        dataItemEmpty = fDataItemEmpty;
        dataItemSequence = fDataItemSequence;
        dataItem = fDataItem;
        fields = fFields;
        fieldEmpty = fFieldEmpty;
        fieldSequence = fFieldSequence;
        field = fField;
      }

      /// <summary>
      /// Formats the whole record with F#'s "%+A" structured printing. The fields are functions, so
      /// the output shows function values rather than any data.
      /// </summary>
      public override string ToString() {
        return ExtraTopLevelOperators.PrintFormatToString<FSharpFunc<DataportCombiners<c, r>, string>>(new PrintfFormat<FSharpFunc<DataportCombiners<c, r>, string>, Unit, string, string, DataportCombiners<c, r>>("%+A")).Invoke(this);
      }
    }

    [Serializable]
    [CompilationMapping(SourceConstructFlags.RecordType)]
    public sealed partial class ObjectCombiners<c, r> {
      /// <summary>
      /// Each object kind has two functions in this record. The first, named with the Body suffix,
      /// combines the separately folded parts of that object into an r, and the second combines
      /// them into the object's final result. Every Body function ends with a folded tuple of
      /// optional VariableDeclarations, a ProcedureDeclaration, an EventDeclaration and a position
      /// list.
      /// </summary>
      internal FSharpFunc<c, FSharpFunc<Folded<Cal.ObjectProperties, r>, FSharpFunc<Folded<Cal.Properties, r>, FSharpFunc<Folded<Tuple<FSharpOption<Cal.VariableDeclarations>, Cal.ProcedureDeclaration, Cal.EventDeclaration, FSharpList<Cal.Position>>, r>, r>>>> codeunitBody;
      /// <summary>
      /// Takes the context, an int, a string, one Folded over the whole tuple of object properties,
      /// properties and the code-section tuple, and then the object's position list. The shape
      /// matches the outer functions for the other object kinds.
      /// </summary>
      internal FSharpFunc<c, FSharpFunc<int, FSharpFunc<string, FSharpFunc<Folded<Tuple<Cal.ObjectProperties, Cal.Properties, Tuple<FSharpOption<Cal.VariableDeclarations>, Cal.ProcedureDeclaration, Cal.EventDeclaration, FSharpList<Cal.Position>>>, r>, FSharpFunc<FSharpList<Cal.Position>, r>>>>> codeunit;
      internal FSharpFunc<c, FSharpFunc<Folded<Cal.ObjectProperties, r>, FSharpFunc<Folded<Cal.Properties, r>, FSharpFunc<Folded<Cal.FormControls, r>, FSharpFunc<Folded<Tuple<FSharpOption<Cal.VariableDeclarations>, Cal.ProcedureDeclaration, Cal.EventDeclaration, FSharpList<Cal.Position>>, r>, r>>>>> formBody;
      internal FSharpFunc<c, FSharpFunc<int, FSharpFunc<string, FSharpFunc<Folded<Tuple<Cal.ObjectProperties, Cal.Properties, Cal.FormControls, Tuple<FSharpOption<Cal.VariableDeclarations>, Cal.ProcedureDeclaration, Cal.EventDeclaration, FSharpList<Cal.Position>>>, r>, FSharpFunc<FSharpList<Cal.Position>, r>>>>> form;
      internal FSharpFunc<c, FSharpFunc<Folded<Cal.ObjectProperties, r>, FSharpFunc<Folded<Cal.Properties, r>, FSharpFunc<Folded<Cal.PageControls, r>, FSharpFunc<Folded<Tuple<FSharpOption<Cal.VariableDeclarations>, Cal.ProcedureDeclaration, Cal.EventDeclaration, FSharpList<Cal.Position>>, r>, r>>>>> pageBody;
      internal FSharpFunc<c, FSharpFunc<int, FSharpFunc<string, FSharpFunc<Folded<Tuple<Cal.ObjectProperties, Cal.Properties, Cal.PageControls, Tuple<FSharpOption<Cal.VariableDeclarations>, Cal.ProcedureDeclaration, Cal.EventDeclaration, FSharpList<Cal.Position>>>, r>, FSharpFunc<FSharpList<Cal.Position>, r>>>>> page;
      /// <summary>
      /// Any report section that may be absent arrives as an FSharpOption of a Folded value. For
      /// example, a report with no labels reaches this function with None in that argument. The
      /// object properties, properties and code section are the only parts that are never optional.
      /// </summary>
      internal FSharpFunc<c, FSharpFunc<Folded<Cal.ObjectProperties, r>, FSharpFunc<Folded<Cal.Properties, r>, FSharpFunc<FSharpOption<Combiners.Folded<Cal.DataItems, r>>, FSharpFunc<FSharpOption<Combiners.Folded<Cal.DataSet, r>>, FSharpFunc<FSharpOption<Folded<Tuple<Cal.Properties, Cal.FormControls, FSharpList<Cal.Position>>, r>>, FSharpFunc<FSharpOption<Folded<Tuple<Cal.Properties, Cal.PageControls, FSharpList<Cal.Position>>, r>>, FSharpFunc<FSharpOption<Folded<Cal.Labels, r>>, FSharpFunc<Folded<Tuple<FSharpOption<Cal.VariableDeclarations>, Cal.ProcedureDeclaration, Cal.EventDeclaration, FSharpList<Cal.Position>>, r>, FSharpFunc<FSharpOption<Folded<Cal.RdlData, r>>, FSharpFunc<FSharpOption<Folded<Cal.WordLayout, r>>, r>>>>>>>>>>> reportBody;
      /// <summary>
      /// The folded report tuple has ten elements, but a .NET Tuple holds seven items plus a nested
      /// rest. That is why the code section, the optional RDL data and the optional Word layout sit
      /// together in the inner Tuple in the eighth slot.
      /// </summary>
      internal FSharpFunc<c, FSharpFunc<int, FSharpFunc<string, FSharpFunc<Folded<Tuple<Cal.ObjectProperties, Cal.Properties, FSharpOption<Cal.DataItems>, FSharpOption<Cal.DataSet>, FSharpOption<Tuple<Cal.Properties, Cal.FormControls, FSharpList<Cal.Position>>>, FSharpOption<Tuple<Cal.Properties, Cal.PageControls, FSharpList<Cal.Position>>>, FSharpOption<Cal.Labels>, Tuple<Tuple<FSharpOption<Cal.VariableDeclarations>, Cal.ProcedureDeclaration, Cal.EventDeclaration, FSharpList<Cal.Position>>, FSharpOption<Cal.RdlData>, FSharpOption<Cal.WordLayout>>>, r>, FSharpFunc<FSharpList<Cal.Position>, r>>>>> report;
      /// <summary>
      /// For tables, fields and keys are always present, while field groups are optional. That
      /// difference shows up as Folded versus FSharpOption of Folded in the argument types.
      /// </summary>
      internal FSharpFunc<c, FSharpFunc<Folded<Cal.ObjectProperties, r>, FSharpFunc<Folded<Cal.Properties, r>, FSharpFunc<Folded<Cal.Fields, r>, FSharpFunc<Folded<Cal.Keys, r>, FSharpFunc<FSharpOption<Folded<Cal.FieldGroups, r>>, FSharpFunc<Folded<Tuple<FSharpOption<Cal.VariableDeclarations>, Cal.ProcedureDeclaration, Cal.EventDeclaration, FSharpList<Cal.Position>>, r>, r>>>>>>> tableBody;
      internal FSharpFunc<c, FSharpFunc<int, FSharpFunc<string, FSharpFunc<Folded<Tuple<Cal.ObjectProperties, Cal.Properties, Cal.Fields, Cal.Keys, FSharpOption<Cal.FieldGroups>, Tuple<FSharpOption<Cal.VariableDeclarations>, Cal.ProcedureDeclaration, Cal.EventDeclaration, FSharpList<Cal.Position>>>, r>, FSharpFunc<FSharpList<Cal.Position>, r>>>>> table;
      internal FSharpFunc<c, FSharpFunc<Folded<Cal.ObjectProperties, r>, FSharpFunc<Folded<Cal.Properties, r>, FSharpFunc<Folded<Cal.MenuNodes, r>, r>>>> menuSuiteBody;
      internal FSharpFunc<c, FSharpFunc<int, FSharpFunc<string, FSharpFunc<Folded<Tuple<Cal.ObjectProperties, Cal.Properties, Cal.MenuNodes>, r>, FSharpFunc<FSharpList<Cal.Position>, r>>>>> menuSuite;
      internal FSharpFunc<c, FSharpFunc<Folded<Cal.ObjectProperties, r>, FSharpFunc<Folded<Cal.Properties, r>, FSharpFunc<Folded<Cal.Elements, r>, FSharpFunc<Folded<Tuple<FSharpOption<Cal.VariableDeclarations>, Cal.ProcedureDeclaration, Cal.EventDeclaration, FSharpList<Cal.Position>>, r>, r>>>>> queryBody;
      internal FSharpFunc<c, FSharpFunc<int, FSharpFunc<string, FSharpFunc<Folded<Tuple<Cal.ObjectProperties, Cal.Properties, Cal.Elements, Tuple<FSharpOption<Cal.VariableDeclarations>, Cal.ProcedureDeclaration, Cal.EventDeclaration, FSharpList<Cal.Position>>>, r>, FSharpFunc<FSharpList<Cal.Position>, r>>>>> query;
      /// <summary>
      /// Takes folded XML port elements and events, and then an optional folded tuple of
      /// properties, page controls and positions. That tuple is None when the XML port has no such
      /// section.
      /// </summary>
      internal FSharpFunc<c, FSharpFunc<Folded<Cal.ObjectProperties, r>, FSharpFunc<Folded<Cal.Properties, r>, FSharpFunc<Folded<Cal.XmlPortElements, r>, FSharpFunc<Folded<Cal.XmlPortEvents, r>, FSharpFunc<FSharpOption<Folded<Tuple<Cal.Properties, Cal.PageControls, FSharpList<Cal.Position>>, r>>, FSharpFunc<Folded<Tuple<FSharpOption<Cal.VariableDeclarations>, Cal.ProcedureDeclaration, Cal.EventDeclaration, FSharpList<Cal.Position>>, r>, r>>>>>>> xmlPortBody;
      internal FSharpFunc<c, FSharpFunc<int, FSharpFunc<string, FSharpFunc<Folded<Tuple<Cal.ObjectProperties, Cal.Properties, Cal.XmlPortElements, Cal.XmlPortEvents, FSharpOption<Tuple<Cal.Properties, Cal.PageControls, FSharpList<Cal.Position>>>, Tuple<FSharpOption<Cal.VariableDeclarations>, Cal.ProcedureDeclaration, Cal.EventDeclaration, FSharpList<Cal.Position>>>, r>, FSharpFunc<FSharpList<Cal.Position>, r>>>>> xmlPort;
      /// <summary>
      /// Unlike reports and XML ports, the dataport body always takes its properties, form controls
      /// and positions tuple as a plain Folded value, never as an option.
      /// </summary>
      internal FSharpFunc<c, FSharpFunc<Folded<Cal.ObjectProperties, r>, FSharpFunc<Folded<Cal.Properties, r>, FSharpFunc<Folded<Cal.DataportDataItems, r>, FSharpFunc<Folded<Tuple<Cal.Properties, Cal.FormControls, FSharpList<Cal.Position>>, r>, FSharpFunc<Folded<Tuple<FSharpOption<Cal.VariableDeclarations>, Cal.ProcedureDeclaration, Cal.EventDeclaration, FSharpList<Cal.Position>>, r>, r>>>>>> dataportBody;
      internal FSharpFunc<c, FSharpFunc<int, FSharpFunc<string, FSharpFunc<Folded<Tuple<Cal.ObjectProperties, Cal.Properties, Cal.DataportDataItems, Tuple<Cal.Properties, Cal.FormControls, FSharpList<Cal.Position>>, Tuple<FSharpOption<Cal.VariableDeclarations>, Cal.ProcedureDeclaration, Cal.EventDeclaration, FSharpList<Cal.Position>>>, r>, FSharpFunc<FSharpList<Cal.Position>, r>>>>> dataport;

      /// <summary>
      /// Like DataportCombiners, each property returns its backing field unchanged, and the mapping
      /// index gives the field's position in the record.
      /// </summary>
      [CompilationMapping(SourceConstructFlags.Field, 0)]
      public FSharpFunc<c, FSharpFunc<Folded<Cal.ObjectProperties, r>, FSharpFunc<Folded<Cal.Properties, r>, FSharpFunc<Folded<Tuple<FSharpOption<Cal.VariableDeclarations>, Cal.ProcedureDeclaration, Cal.EventDeclaration, FSharpList<Cal.Position>>, r>, r>>>> fCodeunitBody {
        get {
          return codeunitBody;
        }
      }

      /// <summary>
      /// Reads the outer codeunit function, which is the one taking the int, the string, the folded
      /// tuple and the position list.
      /// </summary>
      [CompilationMapping(SourceConstructFlags.Field, 1)]
      public FSharpFunc<c, FSharpFunc<int, FSharpFunc<string, FSharpFunc<Folded<Tuple<Cal.ObjectProperties, Cal.Properties, Tuple<FSharpOption<Cal.VariableDeclarations>, Cal.ProcedureDeclaration, Cal.EventDeclaration, FSharpList<Cal.Position>>>, r>, FSharpFunc<FSharpList<Cal.Position>, r>>>>> fCodeunit {
        get {
          return codeunit;
        }
      }

      /// <summary>
      /// Reads the form body function, whose extra argument compared with the codeunit body is the
      /// folded FormControls.
      /// </summary>
      [CompilationMapping(SourceConstructFlags.Field, 2)]
      public FSharpFunc<c, FSharpFunc<Folded<Cal.ObjectProperties, r>, FSharpFunc<Folded<Cal.Properties, r>, FSharpFunc<Folded<Cal.FormControls, r>, FSharpFunc<Folded<Tuple<FSharpOption<Cal.VariableDeclarations>, Cal.ProcedureDeclaration, Cal.EventDeclaration, FSharpList<Cal.Position>>, r>, r>>>>> fFormBody {
        get {
          return formBody;
        }
      }
    }
  }
}
