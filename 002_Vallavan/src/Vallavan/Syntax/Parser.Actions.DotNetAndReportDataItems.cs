/*
 * Reduction actions for the grammar rules that cover enum values, property pass-throughs, .NET
 * assembly and type declarations, report data sets with nested data items and columns, request
 * pages and rendering layouts. Each action is a stateless singleton FSharpFunc. Its Invoke reads
 * the values of the matched production's right-hand symbols from the parse state by 1-based slot
 * through GetInput, casts them to the syntax types those slots hold, and returns the built node
 * boxed as object. Repeated constructs are built from Empty, single and Sequence nodes of union
 * types rather than flat collections, and optional parts return null or Some. Source positions
 * come from ParserHelper.TokenPositions.Of, which receives the slot numbers and token names of
 * each construct's keyword and braces.
 */
using System;
using Microsoft.FSharp.Collections;
using Microsoft.FSharp.Core;

namespace Vallavan.Syntax {
  public static partial class Parser {
    internal sealed partial class EnumValueRule : FSharpFunc<FSharp.Text.Parsing.IParseState, object> {
      /// <summary>
      /// The node is built from the integer in slot 3, the identifier in slot 5, the properties in
      /// slot 8 and the positions of T_VALUE (slot 1), the opening brace (slot 7) and the closing
      /// brace (slot 9). Slot 3 is unboxed with a direct int cast, so it must hold a boxed int; any
      /// other value makes the cast throw.
      /// </summary>
      public override object Invoke(FSharp.Text.Parsing.IParseState parseState) {
        var value = ((string)parseState.GetInput(1)); var value_pos0 = (int)parseState.GetInput(3); var url = ((Identifier)parseState.GetInput(5)); var properties = ((Property)parseState.GetInput(8)); var pos = ParserHelper.TokenPositions.Of(1, "T_VALUE", 7, "T_LCURLY", 9, "T_RCURLY", parseState);
        return EnumValue.NewEnumValue(new System.ValueTuple<int, Identifier, Property, System.Collections.Immutable.ImmutableArray<Position>>(value_pos0, url, properties, pos));
      }
      /// <summary>
      /// The action holds no state, so this one shared instance can serve every reduction of the
      /// rule, however many times the rule is reduced.
      /// </summary>
      internal static readonly Parser.EnumValueRule Instance = new Parser.EnumValueRule();
    }
    /// <summary>
    /// This and the four PropertyReduction classes after it have identical bodies: each passes the
    /// Property in slot 1 up unchanged, for productions whose only job is to wrap an already
    /// reduced property list.
    /// </summary>
    [Serializable]
    internal sealed class PropertyReduction : FSharpFunc<FSharp.Text.Parsing.IParseState, object> {
      /// <summary>
      /// DebuggerNonUserCode makes debuggers step over this empty constructor. The constructor is
      /// internal, and callers use the Instance field instead of creating new objects.
      /// </summary>
      [System.Diagnostics.DebuggerNonUserCode]
      internal PropertyReduction() {}
      /// <summary>
      /// The cast is checked at reduction time. An InvalidCastException here means the grammar's
      /// slot 1 and this action disagree about the symbol's type.
      /// </summary>
      public override object Invoke(FSharp.Text.Parsing.IParseState parseState) {
        return ((Property)parseState.GetInput(1));
      }
      internal static readonly Parser.PropertyReduction Instance = new Parser.PropertyReduction();
    }
    /// <summary>
    /// Same pass-through as PropertyReduction, bound to a different production whose first symbol
    /// is already a Property.
    /// </summary>
    [Serializable]
    internal sealed class PropertyReductionAlt : FSharpFunc<FSharp.Text.Parsing.IParseState, object> {
      [System.Diagnostics.DebuggerNonUserCode]
      internal PropertyReductionAlt() {}
      public override object Invoke(FSharp.Text.Parsing.IParseState parseState) {
        return ((Property)parseState.GetInput(1));
      }
      internal static readonly Parser.PropertyReductionAlt Instance = new Parser.PropertyReductionAlt();
    }
    /// <summary>
    /// Same pass-through of slot 1 as the Property reductions above; keeping it a separate class
    /// lets it be bound to its own production.
    /// </summary>
    [Serializable]
    internal sealed class PropertyReductionThird : FSharpFunc<FSharp.Text.Parsing.IParseState, object> {
      [System.Diagnostics.DebuggerNonUserCode]
      internal PropertyReductionThird() {}
      public override object Invoke(FSharp.Text.Parsing.IParseState parseState) {
        return ((Property)parseState.GetInput(1));
      }
      internal static readonly Parser.PropertyReductionThird Instance = new Parser.PropertyReductionThird();
    }
    /// <summary>
    /// Same pass-through of slot 1 as the other Property reductions.
    /// </summary>
    [Serializable]
    internal sealed class PropertyReductionFourth : FSharpFunc<FSharp.Text.Parsing.IParseState, object> {
      [System.Diagnostics.DebuggerNonUserCode]
      internal PropertyReductionFourth() {}
      public override object Invoke(FSharp.Text.Parsing.IParseState parseState) {
        return ((Property)parseState.GetInput(1));
      }
      internal static readonly Parser.PropertyReductionFourth Instance = new Parser.PropertyReductionFourth();
    }
    /// <summary>
    /// Same pass-through of slot 1 as the other Property reductions, for the last production of
    /// this kind in the file.
    /// </summary>
    [Serializable]
    internal sealed class PropertyReductionFifth : FSharpFunc<FSharp.Text.Parsing.IParseState, object> {
      [System.Diagnostics.DebuggerNonUserCode]
      internal PropertyReductionFifth() {}
      public override object Invoke(FSharp.Text.Parsing.IParseState parseState) {
        return ((Property)parseState.GetInput(1));
      }
      internal static readonly Parser.PropertyReductionFifth Instance = new Parser.PropertyReductionFifth();
    }
    [Serializable]
    internal sealed class PropertyWithProcedureEventRule : FSharpFunc<FSharp.Text.Parsing.IParseState, object> {
      [System.Diagnostics.DebuggerNonUserCode]
      internal PropertyWithProcedureEventRule() {}
      /// <summary>
      /// Slot 2 holds a pair. Its first item is a 4-tuple of variable declarations, procedures,
      /// events and positions, and its second item is the trigger list. Only procedures (Item2) and
      /// events (Item3) are kept and paired with the properties from slot 1, so the variables,
      /// positions and triggers do not appear in the returned tuple.
      /// </summary>
      public override object Invoke(FSharp.Text.Parsing.IParseState parseState) {
        var properties = ((Property)parseState.GetInput(1)); var body = ((System.Tuple<System.Tuple<FSharpList<VariableDeclarations>, ProcedureDeclaration, EventDeclaration, System.Collections.Immutable.ImmutableArray<Position>>, FSharpList<Trigger>>)parseState.GetInput(2)); var members = body.Item1; var events = members.Item3; var procedures = members.Item2;
        return new System.Tuple<Property, ProcedureDeclaration, EventDeclaration>(properties, procedures, events);
      }
      internal static readonly Parser.PropertyWithProcedureEventRule Instance = new Parser.PropertyWithProcedureEventRule();
    }
    [Serializable]
    internal sealed class PropertyAssemblyPairRule : FSharpFunc<FSharp.Text.Parsing.IParseState, object> {
      [System.Diagnostics.DebuggerNonUserCode]
      internal PropertyAssemblyPairRule() {}
      public override object Invoke(FSharp.Text.Parsing.IParseState parseState) {
        // The properties in slot 1 and the assemblies in slot 2 are returned as a reference Tuple,
        // which an enclosing rule can unpack by Item1 and Item2.
        var properties = ((Property)parseState.GetInput(1)); var assemblies = ((DotNetAssembly)parseState.GetInput(2));
        return new System.Tuple<Property, DotNetAssembly>(properties, assemblies);
      }
      internal static readonly Parser.PropertyAssemblyPairRule Instance = new Parser.PropertyAssemblyPairRule();
    }
    [Serializable]
    internal sealed class EmptyDotNetAssemblyRule : FSharpFunc<FSharp.Text.Parsing.IParseState, object> {
      [System.Diagnostics.DebuggerNonUserCode]
      internal EmptyDotNetAssemblyRule() {}
      public override object Invoke(FSharp.Text.Parsing.IParseState parseState) {
        // This is the base case for assembly lists. An empty section yields the shared
        // DotNetAssemblyEmpty node instead of null, so consumers can match on the union without a
        // null check.
        return DotNetAssembly.DotNetAssemblyEmpty;
      }
      internal static readonly Parser.EmptyDotNetAssemblyRule Instance = new Parser.EmptyDotNetAssemblyRule();
    }
    [Serializable]
    internal sealed class DotNetAssemblySequenceRule : FSharpFunc<FSharp.Text.Parsing.IParseState, object> {
      [System.Diagnostics.DebuggerNonUserCode]
      internal DotNetAssemblySequenceRule() {}
      public override object Invoke(FSharp.Text.Parsing.IParseState parseState) {
        // Slot 1 holds the assemblies reduced so far and slot 2 the next one. Passing them in that
        // order keeps source order, because slot 1's symbols appear before slot 2's in the input.
        return DotNetAssembly.NewDotNetAssemblySequence(((DotNetAssembly)parseState.GetInput(1)), ((DotNetAssembly)parseState.GetInput(2)));
      }
      internal static readonly Parser.DotNetAssemblySequenceRule Instance = new Parser.DotNetAssemblySequenceRule();
    }
    [Serializable]
    internal sealed class DotNetAssemblyDeclarationRule : FSharpFunc<FSharp.Text.Parsing.IParseState, object> {
      [System.Diagnostics.DebuggerNonUserCode]
      internal DotNetAssemblyDeclarationRule() {}
      public override object Invoke(FSharp.Text.Parsing.IParseState parseState) {
        // Slot 3 is the assembly name, slot 6 its properties and slot 7 its nested type
        // declarations. The recorded positions are T_ASSEMBLY at slot 1, the opening brace at slot
        // 5 and the closing brace at slot 8. Changing the production means updating all of these
        // slot numbers together.
        var value = ((string)parseState.GetInput(1)); var name = ((Identifier)parseState.GetInput(3)); var properties = ((Property)parseState.GetInput(6)); var types = ((DotNetTypeDeclaration)parseState.GetInput(7)); var pos = ParserHelper.TokenPositions.Of(1, "T_ASSEMBLY", 5, "T_LCURLY", 8, "T_RCURLY", parseState);
        return DotNetAssembly.NewDotNetAssembly(name, properties, types, pos);
      }
      internal static readonly Parser.DotNetAssemblyDeclarationRule Instance = new Parser.DotNetAssemblyDeclarationRule();
    }
    [Serializable]
    internal sealed class EmptyDotNetTypeDeclarationRule : FSharpFunc<FSharp.Text.Parsing.IParseState, object> {
      [System.Diagnostics.DebuggerNonUserCode]
      internal EmptyDotNetTypeDeclarationRule() {}
      public override object Invoke(FSharp.Text.Parsing.IParseState parseState) {
        // Base case for the type declarations inside an assembly, so an assembly with no types
        // still carries a node.
        return DotNetTypeDeclaration.DotNetTypeDeclarationEmpty;
      }
      internal static readonly Parser.EmptyDotNetTypeDeclarationRule Instance = new Parser.EmptyDotNetTypeDeclarationRule();
    }
    [Serializable]
    internal sealed class DotNetTypeDeclarationSequenceRule : FSharpFunc<FSharp.Text.Parsing.IParseState, object> {
      [System.Diagnostics.DebuggerNonUserCode]
      internal DotNetTypeDeclarationSequenceRule() {}
      public override object Invoke(FSharp.Text.Parsing.IParseState parseState) {
        // Combines earlier type declarations (slot 1) with the next one (slot 2), left before
        // right, in the same way the assembly sequence does.
        return DotNetTypeDeclaration.NewDotNetTypeDeclarationSequence(((DotNetTypeDeclaration)parseState.GetInput(1)), ((DotNetTypeDeclaration)parseState.GetInput(2)));
      }
      internal static readonly Parser.DotNetTypeDeclarationSequenceRule Instance = new Parser.DotNetTypeDeclarationSequenceRule();
    }
    [Serializable]
    internal sealed class DotNetTypeDeclarationRule : FSharpFunc<FSharp.Text.Parsing.IParseState, object> {
      [System.Diagnostics.DebuggerNonUserCode]
      internal DotNetTypeDeclarationRule() {}
      public override object Invoke(FSharp.Text.Parsing.IParseState parseState) {
        // The declaration's identifier is derived from the reference expression in slot 3 by
        // CreateDotNetTypeIdentifier, so the identifier and the reference stored in the node come
        // from the same expression. Slot 4 is an optional Identifier that is null when absent, and
        // slot 7 holds the properties. Positions are taken for T_TYPE at slot 1 and for the braces
        // at slots 6 and 8.
        var value = ((string)parseState.GetInput(1)); var reference = ((Expression)parseState.GetInput(3)); var name = ((FSharpOption<Identifier>)parseState.GetInput(4)); var properties = ((Property)parseState.GetInput(7)); var value_pos1 = ParserHelper.CreateDotNetTypeIdentifier(reference); var value_pos0 = ParserHelper.TokenPositions.Of(1, "T_TYPE", 6, "T_LCURLY", 8, "T_RCURLY", parseState);
        return DotNetTypeDeclaration.NewDotNetTypeDeclaration(value_pos1, reference, name, properties, value_pos0);
      }
      internal static readonly Parser.DotNetTypeDeclarationRule Instance = new Parser.DotNetTypeDeclarationRule();
    }
    [Serializable]
    internal sealed class DotNetTypeIdentifierRule : FSharpFunc<FSharp.Text.Parsing.IParseState, object> {
      [System.Diagnostics.DebuggerNonUserCode]
      internal DotNetTypeIdentifierRule() {}
      public override object Invoke(FSharp.Text.Parsing.IParseState parseState) {
        var reference = ((Expression)parseState.GetInput(1));
        // This uses the same helper as DotNetTypeDeclarationRule, for a production made only of
        // the reference expression, so both routes build identifiers the same way.
        return ParserHelper.CreateDotNetTypeIdentifier(reference);
      }
      internal static readonly Parser.DotNetTypeIdentifierRule Instance = new Parser.DotNetTypeIdentifierRule();
    }
    [Serializable]
    internal sealed class SomeIdentifierRule : FSharpFunc<FSharp.Text.Parsing.IParseState, object> {
      [System.Diagnostics.DebuggerNonUserCode]
      internal SomeIdentifierRule() {}
      public override object Invoke(FSharp.Text.Parsing.IParseState parseState) {
        // The identifier is read from slot 2 and wrapped in Some; the symbol in slot 1 is not
        // read.
        return FSharpOption<Identifier>.Some(((Identifier)parseState.GetInput(2)));
      }
      internal static readonly Parser.SomeIdentifierRule Instance = new Parser.SomeIdentifierRule();
    }
    [Serializable]
    internal sealed class EmptyOptionRule : FSharpFunc<FSharp.Text.Parsing.IParseState, object> {
      [System.Diagnostics.DebuggerNonUserCode]
      internal EmptyOptionRule() {}
      public override object Invoke(FSharp.Text.Parsing.IParseState parseState) {
        // At runtime F# represents None for option types as null, so returning null marks the
        // optional part as absent. Code that reads the value has to test it with IsNone or a
        // pattern match rather than calling members on it.
        return null;
      }
      internal static readonly Parser.EmptyOptionRule Instance = new Parser.EmptyOptionRule();
    }
    [Serializable]
    internal sealed class EmptyOptionAltRule : FSharpFunc<FSharp.Text.Parsing.IParseState, object> {
      [System.Diagnostics.DebuggerNonUserCode]
      internal EmptyOptionAltRule() {}
      public override object Invoke(FSharp.Text.Parsing.IParseState parseState) {
        // Same None-as-null result as EmptyOptionRule, for another optional production.
        return null;
      }
      internal static readonly Parser.EmptyOptionAltRule Instance = new Parser.EmptyOptionAltRule();
    }
    [Serializable]
    internal sealed class DataSetRule : FSharpFunc<FSharp.Text.Parsing.IParseState, object> {
      [System.Diagnostics.DebuggerNonUserCode]
      internal DataSetRule() {}
      public override object Invoke(FSharp.Text.Parsing.IParseState parseState) {
        // The data items in slot 3 become the data set's content. No source positions are recorded
        // for the data set itself, which gets ImmutableArray<Position>.Empty. The result is
        // wrapped in Some.
        var value = ((string)parseState.GetInput(1)); var dataItems = ((ReportDataItems)parseState.GetInput(3)); var dataSet = DataSet.NewDataSet(new System.ValueTuple<ReportDataItems, System.Collections.Immutable.ImmutableArray<Position>>(dataItems, System.Collections.Immutable.ImmutableArray<Position>.Empty));
        return FSharpOption<DataSet>.Some(dataSet);
      }
      internal static readonly Parser.DataSetRule Instance = new Parser.DataSetRule();
    }
    [Serializable]
    internal sealed class EmptyReportDataItemsRule : FSharpFunc<FSharp.Text.Parsing.IParseState, object> {
      [System.Diagnostics.DebuggerNonUserCode]
      internal EmptyReportDataItemsRule() {}
      public override object Invoke(FSharp.Text.Parsing.IParseState parseState) {
        // Base case for data item lists; an empty data set still holds the ReportDataItemsEmpty
        // node.
        return ReportDataItems.ReportDataItemsEmpty;
      }
      internal static readonly Parser.EmptyReportDataItemsRule Instance = new Parser.EmptyReportDataItemsRule();
    }
    [Serializable]
    internal sealed class ReportDataItemsSequenceRule : FSharpFunc<FSharp.Text.Parsing.IParseState, object> {
      [System.Diagnostics.DebuggerNonUserCode]
      internal ReportDataItemsSequenceRule() {}
      public override object Invoke(FSharp.Text.Parsing.IParseState parseState) {
        // Joins the items reduced so far (slot 1) with the next part (slot 2) into a sequence node
        // that keeps source order.
        return ReportDataItems.NewReportDataItemsSequence(new System.ValueTuple<ReportDataItems, ReportDataItems>(((ReportDataItems)parseState.GetInput(1)), ((ReportDataItems)parseState.GetInput(2))));
      }
      internal static readonly Parser.ReportDataItemsSequenceRule Instance = new Parser.ReportDataItemsSequenceRule();
    }
    [Serializable]
    internal sealed class ReportDataItemsSingleRule : FSharpFunc<FSharp.Text.Parsing.IParseState, object> {
      [System.Diagnostics.DebuggerNonUserCode]
      internal ReportDataItemsSingleRule() {}
      public override object Invoke(FSharp.Text.Parsing.IParseState parseState) {
        // Lifts one ReportDataItem into the ReportDataItems union so the sequence action can
        // combine it with others.
        return ReportDataItems.NewReportDataItem(((ReportDataItem)parseState.GetInput(1)));
      }
      internal static readonly Parser.ReportDataItemsSingleRule Instance = new Parser.ReportDataItemsSingleRule();
    }
    /// <summary>
    /// Besides the slots described inside Invoke, slot 3 gives the data item's name and slot 8 its
    /// properties. The recorded positions are T_DATAITEM at slot 1, the opening brace at slot 7 and
    /// the closing brace at slot 11.
    /// </summary>
    [Serializable]
    internal sealed class ReportDataItemRule : FSharpFunc<FSharp.Text.Parsing.IParseState, object> {
      [System.Diagnostics.DebuggerNonUserCode]
      internal ReportDataItemRule() {}
      public override object Invoke(FSharp.Text.Parsing.IParseState parseState) {
        // A data item always refers to a table, so the reference in slot 5 is wrapped as an
        // ObjectReference with Table before CreateReportDataItem receives it. Slot 9 holds the
        // nested columns and data items, and slot 10 the triggers.
        var value = ((string)parseState.GetInput(1)); var name = ((Identifier)parseState.GetInput(3)); var reference = ((Reference)parseState.GetInput(5)); var properties = ((Property)parseState.GetInput(8)); var columns = ((ReportDataItemElement)parseState.GetInput(9)); var triggers = ((FSharpList<Trigger>)parseState.GetInput(10)); var objectRef = new ObjectReference(ObjectType.Table, reference); var pos = ParserHelper.TokenPositions.Of(1, "T_DATAITEM", 7, "T_LCURLY", 11, "T_RCURLY", parseState); var value_pos6 = ParserHelper.CreateReportDataItem(name, objectRef, properties, columns, triggers, pos);
        return value_pos6;
      }
      internal static readonly Parser.ReportDataItemRule Instance = new Parser.ReportDataItemRule();
    }
    [Serializable]
    internal sealed class ReportColumnRule : FSharpFunc<FSharp.Text.Parsing.IParseState, object> {
      [System.Diagnostics.DebuggerNonUserCode]
      internal ReportColumnRule() {}
      public override object Invoke(FSharp.Text.Parsing.IParseState parseState) {
        // Slot 3 is the column name, slot 5 its source expression and slot 8 its properties. The
        // column receives two position values: the result of Block.head applied to the positions
        // recorded for the expression in slot 5, and, as the last constructor argument, the
        // positions of T_COLUMN (slot 1) and the braces (slots 7 and 9).
        var value = ((string)parseState.GetInput(1)); var name = ((Identifier)parseState.GetInput(3)); var exper = ((Expression)parseState.GetInput(5)); var property = ((Property)parseState.GetInput(8)); var pos = Vallavan.Basis.Block.head<Position>(ParserHelper.TokenPositions.Of(5, "expression", parseState));
        return new ReportColumn(name, exper, pos, property, ParserHelper.TokenPositions.Of(1, "T_COLUMN", 7, "T_LCURLY", 9, "T_RCURLY", parseState));
      }
      internal static readonly Parser.ReportColumnRule Instance = new Parser.ReportColumnRule();
    }
    [Serializable]
    internal sealed class EmptyReportDataItemElementRule : FSharpFunc<FSharp.Text.Parsing.IParseState, object> {
      [System.Diagnostics.DebuggerNonUserCode]
      internal EmptyReportDataItemElementRule() {}
      public override object Invoke(FSharp.Text.Parsing.IParseState parseState) {
        // Base case for the columns and nested data items inside a data item, so a data item with
        // an empty body still has an element node.
        return ReportDataItemElement.ReportDataItemElementEmpty;
      }
      internal static readonly Parser.EmptyReportDataItemElementRule Instance = new Parser.EmptyReportDataItemElementRule();
    }
    [Serializable]
    internal sealed class ReportDataItemElementSequenceRule : FSharpFunc<FSharp.Text.Parsing.IParseState, object> {
      [System.Diagnostics.DebuggerNonUserCode]
      internal ReportDataItemElementSequenceRule() {}
      public override object Invoke(FSharp.Text.Parsing.IParseState parseState) {
        // Combines earlier elements (slot 1) with the next one (slot 2), keeping columns and
        // nested data items in source order.
        return ReportDataItemElement.NewReportDataItemElementSequence(new System.ValueTuple<ReportDataItemElement, ReportDataItemElement>(((ReportDataItemElement)parseState.GetInput(1)), ((ReportDataItemElement)parseState.GetInput(2))));
      }
      internal static readonly Parser.ReportDataItemElementSequenceRule Instance = new Parser.ReportDataItemElementSequenceRule();
    }
    [Serializable]
    internal sealed class ReportDataItemElementRule : FSharpFunc<FSharp.Text.Parsing.IParseState, object> {
      [System.Diagnostics.DebuggerNonUserCode]
      internal ReportDataItemElementRule() {}
      public override object Invoke(FSharp.Text.Parsing.IParseState parseState) {
        // Lifts one ReportElement, either a column or a nested data item, into the element list
        // type.
        return ReportDataItemElement.NewReportDataItemElement(((ReportElement)parseState.GetInput(1)));
      }
      internal static readonly Parser.ReportDataItemElementRule Instance = new Parser.ReportDataItemElementRule();
    }
    [Serializable]
    internal sealed class ColumnElementRule : FSharpFunc<FSharp.Text.Parsing.IParseState, object> {
      [System.Diagnostics.DebuggerNonUserCode]
      internal ColumnElementRule() {}
      public override object Invoke(FSharp.Text.Parsing.IParseState parseState) {
        // Wraps a reduced column as the Column case of ReportElement, so columns and data items
        // can share one element list.
        return ReportElement.NewColumn(((ReportColumn)parseState.GetInput(1)));
      }
      internal static readonly Parser.ColumnElementRule Instance = new Parser.ColumnElementRule();
    }
    [Serializable]
    internal sealed class DataItemElementRule : FSharpFunc<FSharp.Text.Parsing.IParseState, object> {
      [System.Diagnostics.DebuggerNonUserCode]
      internal DataItemElementRule() {}
      public override object Invoke(FSharp.Text.Parsing.IParseState parseState) {
        // Wraps a reduced data item as a ReportElement. Because ReportDataItemRule reads its body
        // elements from slot 9, this lets data items nest inside data items to any depth.
        return ReportElement.NewDataItem(((ReportDataItem)parseState.GetInput(1)));
      }
      internal static readonly Parser.DataItemElementRule Instance = new Parser.DataItemElementRule();
    }
    [Serializable]
    internal sealed class EmptyOptionRuleC : FSharpFunc<FSharp.Text.Parsing.IParseState, object> {
      [System.Diagnostics.DebuggerNonUserCode]
      internal EmptyOptionRuleC() {}
      public override object Invoke(FSharp.Text.Parsing.IParseState parseState) {
        // Returns None as null for an optional part that is absent.
        return null;
      }
      internal static readonly Parser.EmptyOptionRuleC Instance = new Parser.EmptyOptionRuleC();
    }
    [Serializable]
    internal sealed class RequestPageRule : FSharpFunc<FSharp.Text.Parsing.IParseState, object> {
      [System.Diagnostics.DebuggerNonUserCode]
      internal RequestPageRule() {}
      public override object Invoke(FSharp.Text.Parsing.IParseState parseState) {
        // The keyword text in slot 1 becomes an Identifier placed at the keyword's own position,
        // which gives the request page a name. Slot 3 holds the properties, slots 4 and 5 the
        // optional layout and actions, and slot 6 a pair that is split into the code tuple and the
        // triggers. The recorded positions are T_REQUESTPAGE at slot 1, the opening brace at slot
        // 2 and the closing brace at slot 7.
        var value = ((string)parseState.GetInput(1)); var properties = ((Property)parseState.GetInput(3)); var layout = ((FSharpOption<PageLayout>)parseState.GetInput(4)); var actions = ((FSharpOption<PageActions>)parseState.GetInput(5)); var value_pos0 = ((System.Tuple<System.Tuple<FSharpList<VariableDeclarations>, ProcedureDeclaration, EventDeclaration, System.Collections.Immutable.ImmutableArray<Position>>, FSharpList<Trigger>>)parseState.GetInput(6)); var triggers = value_pos0.Item2; var code = value_pos0.Item1; var name = new Identifier(value, ParserHelper.TokenPosition.Of(1, "keyword", parseState)); var pos = ParserHelper.TokenPositions.Of(1, "T_REQUESTPAGE", 2, "T_LCURLY", 7, "T_RCURLY", parseState); var requestpage = ParserHelper.CreateRequestPage(properties, layout, actions, code, triggers, name, pos);
        // The spelled-out tuple type must match what CreateRequestPage returns exactly. If the
        // helper's result shape changes, this type argument has to change with it, or the code
        // will not compile.
        return FSharpOption<System.Tuple<Property, FSharpOption<PageLayout>, FSharpOption<PageActions>, System.Tuple<FSharpList<VariableDeclarations>, ProcedureDeclaration, EventDeclaration, System.Collections.Immutable.ImmutableArray<Position>>, Identifier, System.Collections.Immutable.ImmutableArray<Position>>>.Some(requestpage);
      }
      internal static readonly Parser.RequestPageRule Instance = new Parser.RequestPageRule();
    }
    [Serializable]
    internal sealed class EmptyOptionRuleD : FSharpFunc<FSharp.Text.Parsing.IParseState, object> {
      [System.Diagnostics.DebuggerNonUserCode]
      internal EmptyOptionRuleD() {}
      public override object Invoke(FSharp.Text.Parsing.IParseState parseState) {
        // Returns None as null for an optional part that is absent.
        return null;
      }
      internal static readonly Parser.EmptyOptionRuleD Instance = new Parser.EmptyOptionRuleD();
    }
    [Serializable]
    internal sealed class RenderingRule : FSharpFunc<FSharp.Text.Parsing.IParseState, object> {
      [System.Diagnostics.DebuggerNonUserCode]
      internal RenderingRule() {}
      public override object Invoke(FSharp.Text.Parsing.IParseState parseState) {
        // The layouts in slot 3 are wrapped in the Rendering node and then in Some.
        var value = ((string)parseState.GetInput(1)); var layouts = ((ReportLayout)parseState.GetInput(3)); var pageLayouts = Rendering.NewRendering(layouts);
        return FSharpOption<Rendering>.Some(pageLayouts);
      }
      internal static readonly Parser.RenderingRule Instance = new Parser.RenderingRule();
    }
    [Serializable]
    internal sealed class EmptyReportLayoutRule : FSharpFunc<FSharp.Text.Parsing.IParseState, object> {
      [System.Diagnostics.DebuggerNonUserCode]
      internal EmptyReportLayoutRule() {}
      public override object Invoke(FSharp.Text.Parsing.IParseState parseState) {
        // Base case for layout lists; a rendering block with no layouts still holds
        // ReportLayoutEmpty.
        return ReportLayout.ReportLayoutEmpty;
      }
      internal static readonly Parser.EmptyReportLayoutRule Instance = new Parser.EmptyReportLayoutRule();
    }
    [Serializable]
    internal sealed class ReportLayoutSequenceRule : FSharpFunc<FSharp.Text.Parsing.IParseState, object> {
      [System.Diagnostics.DebuggerNonUserCode]
      internal ReportLayoutSequenceRule() {}
      public override object Invoke(FSharp.Text.Parsing.IParseState parseState) {
        // Joins the layouts reduced so far (slot 1) with the next one (slot 2), keeping source
        // order.
        return ReportLayout.NewReportLayoutSequence(new System.ValueTuple<ReportLayout, ReportLayout>(((ReportLayout)parseState.GetInput(1)), ((ReportLayout)parseState.GetInput(2))));
      }
      internal static readonly Parser.ReportLayoutSequenceRule Instance = new Parser.ReportLayoutSequenceRule();
    }
    [Serializable]
    internal sealed class ReportLayoutRule : FSharpFunc<FSharp.Text.Parsing.IParseState, object> {
      [System.Diagnostics.DebuggerNonUserCode]
      internal ReportLayoutRule() {}
      public override object Invoke(FSharp.Text.Parsing.IParseState parseState) {
        // Slot 3 is the layout's identifier and slot 6 its property list. The two are stored
        // together as a ValueTuple in the ReportLayout case, and no source positions are recorded
        // for the layout.
        var value = ((string)parseState.GetInput(1)); var layout = ((Identifier)parseState.GetInput(3)); var type = ((Property)parseState.GetInput(6));
        return ReportLayout.NewReportLayout(new System.ValueTuple<Identifier, Property>(layout, type));
      }
      internal static readonly Parser.ReportLayoutRule Instance = new Parser.ReportLayoutRule();
    }
  }
}
