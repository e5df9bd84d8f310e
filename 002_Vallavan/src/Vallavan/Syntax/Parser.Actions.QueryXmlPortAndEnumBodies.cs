/*
 * Supplies the semantic actions for grammar productions that build report, report-extension,
 * query, XML port and enum bodies. Each nested class is an F# function from IParseState to object.
 * Its Invoke pulls the values of the production's right-hand symbols with GetInput, casts them to
 * the expected types, and returns a syntax node or tuple as the production's value. List-like
 * constructs are built right-recursively from an element rule, a sequence rule and an empty rule,
 * so values produced by earlier reductions feed later ones. Each class exposes one shared
 * Instance, because Invoke keeps no state between calls.
 */
using System;
using System.Diagnostics;
using System.Runtime.CompilerServices;
using System.Collections.Immutable;
using Microsoft.FSharp.Core;
using Microsoft.FSharp.Collections;
using FSharp.Text.Parsing;
using Vallavan.Basis;
namespace Vallavan.Syntax {
    public static partial class Parser {
        internal sealed partial class PlaceholderRule : FSharpFunc<IParseState, object> {
            /// <summary>
            /// Reads six symbol values and splits the nested declarations-and-triggers pair. It
            /// then hands everything to ParserHelper.CreateReportBody, whose return becomes the
            /// production's value. GetInput is 1-based and follows the production's symbol order,
            /// so a reordered grammar rule needs matching indices here. A value of another type
            /// fails its cast with InvalidCastException.
            /// </summary>
            public override object Invoke(IParseState parseState) {
                Property properties0 = (Property)parseState.GetInput(1);
                // Optional parts arrive as FSharpOption. An absent part is None, which F#
                // represents as null, so these locals may be null; they are passed on unchanged.
                var dataSourceRequestPage1 = (FSharpOption<DataSet>)parseState.GetInput(2);
                var noLabels4Position0Triggers5 = (FSharpOption<Tuple<Property, FSharpOption<PageLayout>, FSharpOption<PageActions>, Tuple<FSharpList<VariableDeclarations>, ProcedureDeclaration, EventDeclaration, ImmutableArray<Position>>, Identifier, ImmutableArray<Position>>>)parseState.GetInput(3);
                var noRendering7Position0 = (FSharpOption<Rendering>)parseState.GetInput(4);
                var labels2Position0Triggers5 = (FSharpOption<Labels>)parseState.GetInput(5);
                var variableDeclarationss0Triggers3 = (Tuple<Tuple<FSharpList<VariableDeclarations>, ProcedureDeclaration, EventDeclaration, ImmutableArray<Position>>, FSharpList<Trigger>>)parseState.GetInput(6);
                // Item2 is the trigger list and Item1 is the four-part tuple of variable
                // declarations, procedure, event and positions; the helper takes them as separate
                // arguments.
                var triggers3 = variableDeclarationss0Triggers3.Item2;
                var procedure0event1position = variableDeclarationss0Triggers3.Item1;
                return global::ParserHelper.CreateReportBody(properties0, dataSourceRequestPage1, noLabels4Position0Triggers5, noRendering7Position0, labels2Position0Triggers5, procedure0event1position, triggers3);
            }
            /// <summary>
            /// Invoke reads only its argument, so this single shared instance can serve every
            /// reduction of the production.
            /// </summary>
            internal static readonly PlaceholderRule Instance = new PlaceholderRule();
        }
        /// <summary>
        /// Same shape as the report body action, with two differences. The second input is optional
        /// data-set changes, and the layout/actions tuple uses the page-extension types. The result
        /// comes from ParserHelper.CreateReportExtensionBody.
        /// </summary>
        [Serializable]
        internal sealed class ReportExtensionBodyRule : FSharpFunc<IParseState, object> {
            [DebuggerNonUserCode]
            internal ReportExtensionBodyRule() {
            }
            public override object Invoke(IParseState parseState) {
                Property properties0 = (Property)parseState.GetInput(1);
                var dataSetChanges2Empty = (FSharpOption<DataSetChanges>)parseState.GetInput(2);
                // The tuple type must match exactly what the inner production built; a tuple
                // carrying PageLayout instead of PageExtensionLayout would fail this cast.
                var noLabels4Position0Triggers5 = (FSharpOption<Tuple<Property, FSharpOption<PageExtensionLayout>, FSharpOption<PageExtensionActions>, Tuple<FSharpList<VariableDeclarations>, ProcedureDeclaration, EventDeclaration, ImmutableArray<Position>>, Identifier, ImmutableArray<Position>>>)parseState.GetInput(3);
                var noRendering7Position0 = (FSharpOption<Rendering>)parseState.GetInput(4);
                var labels2Position0Triggers5 = (FSharpOption<Labels>)parseState.GetInput(5);
                var variableDeclarationss0Triggers3 = (Tuple<Tuple<FSharpList<VariableDeclarations>, ProcedureDeclaration, EventDeclaration, ImmutableArray<Position>>, FSharpList<Trigger>>)parseState.GetInput(6);
                var triggers3 = variableDeclarationss0Triggers3.Item2;
                var procedure0event1position = variableDeclarationss0Triggers3.Item1;
                return global::ParserHelper.CreateReportExtensionBody(properties0, dataSetChanges2Empty, noLabels4Position0Triggers5, noRendering7Position0, labels2Position0Triggers5, procedure0event1position, triggers3);
            }
            internal static readonly ReportExtensionBodyRule Instance = new ReportExtensionBodyRule();
        }
        /// <summary>
        /// Builds an intermediate triple rather than a finished node: the properties merged with
        /// the trigger list, the query elements, and the declarations tuple.
        /// </summary>
        [Serializable]
        internal sealed class PropertiesAndTriggersRule : FSharpFunc<IParseState, object> {
            [DebuggerNonUserCodeAttribute]
            internal PropertiesAndTriggersRule() {
            }
            public override object Invoke(IParseState parseState) {
                Property properties0 = (Property)parseState.GetInput(1);
                var queryElements1 = (QueryElements)parseState.GetInput(2);
                var variableDeclarationss0Triggers3 = (Tuple<Tuple<FSharpList<VariableDeclarations>, ProcedureDeclaration, EventDeclaration, ImmutableArray<Position>>, FSharpList<Trigger>>)parseState.GetInput(3);
                var triggers2 = variableDeclarationss0Triggers3.Item2;
                var procedure0event1position = variableDeclarationss0Triggers3.Item1;
                // PropertiesAndTriggers yields the Property that fills the triple's first slot,
                // combining the properties with the triggers. The declarations tuple is passed
                // through exactly as read.
                return new Tuple<Property, QueryElements, Tuple<FSharpList<VariableDeclarations>, ProcedureDeclaration, EventDeclaration, ImmutableArray<Position>>>(global::ParserHelper.PropertiesAndTriggers(properties0, triggers2), queryElements1, procedure0event1position);
            }
            internal static readonly PropertiesAndTriggersRule Instance = new PropertiesAndTriggersRule();
        }
        /// <summary>
        /// Wraps one query element, taken from symbol 3, into a QueryElements value. Symbol 1 must
        /// hold a string, and symbol 2 is not read. No positions are recorded for the wrapper,
        /// hence the empty array.
        /// </summary>
        [Serializable]
        internal sealed class SingleQueryElementRule : FSharpFunc<IParseState, object> {
            [DebuggerNonUserCodeAttribute]
            internal SingleQueryElementRule() {
            }
            public override object Invoke(IParseState parseState) {
                var number0NotEmpty = (string)parseState.GetInput(1);
                var queryElement2 = (QueryElement)parseState.GetInput(3);
                return QueryElements.NewQueryElements(new ValueTuple<QueryElement, ImmutableArray<Position>>(queryElement2, ImmutableArray<Position>.Empty));
            }
            internal static readonly SingleQueryElementRule Instance = new SingleQueryElementRule();
        }
        /// <summary>
        /// Ends a right-recursive element list: the production yields the shared QueryElementEmpty
        /// case.
        /// </summary>
        [Serializable]
        internal sealed class EmptyQueryElementRule : FSharpFunc<IParseState, object> {
            [DebuggerNonUserCodeAttribute]
            internal EmptyQueryElementRule() {
            }
            public override object Invoke(IParseState parseState) {
                return QueryElement.QueryElementEmpty;
            }
            internal static readonly EmptyQueryElementRule Instance = new EmptyQueryElementRule();
        }
        /// <summary>
        /// Prepends one parsed element to the already built rest of the list. Take elements a then
        /// b, where b's list has already been reduced to Sequence(Element(b), Empty). This rule
        /// then yields Sequence(Element(a, positions of a), Sequence(Element(b), Empty)).
        /// </summary>
        [Serializable]
        internal sealed class QueryElementSequenceRule : FSharpFunc<IParseState, object> {
            [DebuggerNonUserCodeAttribute]
            internal QueryElementSequenceRule() {
            }
            public override object Invoke(IParseState parseState) {
                var abstractQueryElement0 = (AbstractQueryElement)parseState.GetInput(1);
                var queryElement1 = (QueryElement)parseState.GetInput(2);
                // Positions are looked up for symbol 1 by its grammar name, so the element keeps
                // the source positions of the abstract element it wraps. The string must match
                // that symbol's name in the grammar.
                var abstractQueryElement0Position = global::ParserHelper.TokenPositions.Of(1, "AbstractQueryElement", parseState);
                return QueryElement.NewQueryElementSequence(new ValueTuple<QueryElement, QueryElement>(QueryElement.NewQueryElement(new ValueTuple<AbstractQueryElement, ImmutableArray<Position>>(abstractQueryElement0, abstractQueryElement0Position)), queryElement1));
            }
            internal static readonly QueryElementSequenceRule Instance = new QueryElementSequenceRule();
        }
        /// <summary>
        /// Builds a data item node from four symbols: the name from symbol 3, the table reference
        /// from 5, properties from 8, and nested elements from 9. Symbols 2, 4, 6 and 7 are not
        /// read.
        /// </summary>
        [Serializable]
        internal sealed class QueryDataItemRule : FSharpFunc<IParseState, object> {
            [DebuggerNonUserCodeAttribute]
            internal QueryDataItemRule() {
            }
            public override object Invoke(IParseState parseState) {
                var number0NotEmpty = (string)parseState.GetInput(1);
                var identifiers3 = (Identifier)parseState.GetInput(3);
                var references5 = (Reference)parseState.GetInput(5);
                var properties9 = (Property)parseState.GetInput(8);
                var queryElement10 = (QueryElement)parseState.GetInput(9);
                // The referenced object is always typed as a table here, whatever the reference
                // text says.
                var objectReference4 = new ObjectReference(ObjectType.Table, references5);
                // The node tuple's order is identifier, object reference, nested elements,
                // properties, which differs from the order the values were read.
                return AbstractQueryElement.NewQueryDataItem(new ValueTuple<Identifier, ObjectReference, QueryElement, Property>(identifiers3, objectReference4, queryElement10, properties9));
            }
            internal static readonly QueryDataItemRule Instance = new QueryDataItemRule();
        }
        /// <summary>
        /// Column with an alias: the second identifier, from symbol 5, becomes Some alias. The
        /// index passed to GetInput, not the digit in a local's name, fixes which symbol is read.
        /// </summary>
        [Serializable]
        internal sealed class QueryColumnWithAliasRule : FSharpFunc<IParseState, object> {
            [DebuggerNonUserCodeAttribute]
            internal QueryColumnWithAliasRule() {
            }
            public override object Invoke(IParseState parseState) {
                var number0NotEmpty = (string)parseState.GetInput(1);
                var identifiers4 = (Identifier)parseState.GetInput(3);
                var identifiers6 = (Identifier)parseState.GetInput(5);
                var properties9 = (Property)parseState.GetInput(8);
                return AbstractQueryElement.NewQueryColumn(new ValueTuple<Identifier, FSharpOption<Identifier>, Property>(identifiers4, FSharpOption<Identifier>.Some(identifiers6), properties9));
            }
            internal static readonly QueryColumnWithAliasRule Instance = new QueryColumnWithAliasRule();
        }
        /// <summary>
        /// Column without an alias; properties are read from symbol 6 rather than 8 as in the alias
        /// form.
        /// </summary>
        [Serializable]
        internal sealed class QueryColumnRule : FSharpFunc<IParseState, object> {
            [DebuggerNonUserCodeAttribute]
            internal QueryColumnRule() {
            }
            public override object Invoke(IParseState parseState) {
                var number0NotEmpty = (string)parseState.GetInput(1);
                var identifiers4 = (Identifier)parseState.GetInput(3);
                var properties8 = (Property)parseState.GetInput(6);
                // Null is how F# represents None for FSharpOption, so this builds the same node
                // shape as the alias rule, just with no alias.
                return AbstractQueryElement.NewQueryColumn(new ValueTuple<Identifier, FSharpOption<Identifier>, Property>(identifiers4, null, properties8));
            }
            internal static readonly QueryColumnRule Instance = new QueryColumnRule();
        }
        /// <summary>
        /// Filter element: unlike a column, both identifiers are required, so the second is stored
        /// directly rather than as an option.
        /// </summary>
        [Serializable]
        internal sealed class QueryFilterRule : FSharpFunc<IParseState, object> {
            [DebuggerNonUserCodeAttribute]
            internal QueryFilterRule() {
            }
            public override object Invoke(IParseState parseState) {
                var number0NotEmpty = (string)parseState.GetInput(1);
                var identifiers4 = (Identifier)parseState.GetInput(3);
                var identifiers6 = (Identifier)parseState.GetInput(5);
                var properties9 = (Property)parseState.GetInput(8);
                return AbstractQueryElement.NewQueryFilter(new ValueTuple<Identifier, Identifier, Property>(identifiers4, identifiers6, properties9));
            }
            internal static readonly QueryFilterRule Instance = new QueryFilterRule();
        }
        /// <summary>
        /// XML port body: properties, optional schema, optional layout/actions tuple and the
        /// declarations-and-triggers pair go to ParserHelper.CreateXmlPortBody. Unlike the report
        /// body, there are no rendering or labels inputs.
        /// </summary>
        [Serializable]
        internal sealed class XmlPortBodyRule : FSharpFunc<IParseState, object> {
            [DebuggerNonUserCodeAttribute]
            internal XmlPortBodyRule() {
            }
            public override object Invoke(IParseState parseState) {
                Property properties0 = (Property)parseState.GetInput(1);
                var xmlPortSchema2 = (FSharpOption<XmlPortSchema>)parseState.GetInput(2);
                var noLabels4Position0Triggers5 = (FSharpOption<Tuple<Property, FSharpOption<PageLayout>, FSharpOption<PageActions>, Tuple<FSharpList<VariableDeclarations>, ProcedureDeclaration, EventDeclaration, ImmutableArray<Position>>, Identifier, ImmutableArray<Position>>>)parseState.GetInput(3);
                var variableDeclarationss0Triggers3 = (Tuple<Tuple<FSharpList<VariableDeclarations>, ProcedureDeclaration, EventDeclaration, ImmutableArray<Position>>, FSharpList<Trigger>>)parseState.GetInput(4);
                var triggers3 = variableDeclarationss0Triggers3.Item2;
                var procedure0event1position = variableDeclarationss0Triggers3.Item1;
                return global::ParserHelper.CreateXmlPortBody(properties0, xmlPortSchema2, noLabels4Position0Triggers5, procedure0event1position, triggers3);
            }
            internal static readonly XmlPortBodyRule Instance = new XmlPortBodyRule();
        }
        /// <summary>
        /// Yields null as the production's value; wherever that value is later cast to an
        /// FSharpOption, it reads as None.
        /// </summary>
        [Serializable]
        internal sealed class NullResultRule : FSharpFunc<IParseState, object> {
            [DebuggerNonUserCodeAttribute]
            internal NullResultRule() {
            }
            public override object Invoke(IParseState parseState) {
                return null;
            }
            internal static readonly NullResultRule Instance = new NullResultRule();
        }
        /// <summary>
        /// Wraps the node tree from symbol 3 into a schema with no positions. It returns it as
        /// Some, which is the present case of the optional schema that XmlPortBodyRule reads.
        /// </summary>
        [Serializable]
        internal sealed class XmlPortSchemaRule : FSharpFunc<IParseState, object> {
            [DebuggerNonUserCodeAttribute]
            internal XmlPortSchemaRule() {
            }
            public override object Invoke(IParseState parseState) {
                var number0NotEmpty = (string)parseState.GetInput(1);
                var xmlPortNode2 = (XmlPortNode)parseState.GetInput(3);
                var xmlPortSchema2 = XmlPortSchema.NewXmlPortSchema(new ValueTuple<XmlPortNode, ImmutableArray<Position>>(xmlPortNode2, ImmutableArray<Position>.Empty));
                return FSharpOption<XmlPortSchema>.Some(xmlPortSchema2);
            }
            internal static readonly XmlPortSchemaRule Instance = new XmlPortSchemaRule();
        }
        /// <summary>
        /// Terminates the right-recursive node list with the shared XmlPortNodeEmpty case.
        /// </summary>
        [Serializable]
        internal sealed class EmptyXmlPortNodeRule : FSharpFunc<IParseState, object> {
            [DebuggerNonUserCodeAttribute]
            internal EmptyXmlPortNodeRule() {
            }
            public override object Invoke(IParseState parseState) {
                return XmlPortNode.XmlPortNodeEmpty;
            }
            internal static readonly EmptyXmlPortNodeRule Instance = new EmptyXmlPortNodeRule();
        }
        /// <summary>
        /// Performs the same right-recursive prepend as QueryElementSequenceRule, but for XML port
        /// nodes. The head node is wrapped with its positions and paired with the rest of the list.
        /// </summary>
        [Serializable]
        internal sealed class XmlPortNodeSequenceRule : FSharpFunc<IParseState, object> {
            [DebuggerNonUserCodeAttribute]
            internal XmlPortNodeSequenceRule() {
            }
            public override object Invoke(IParseState parseState) {
                var abstractXmlPortNode0 = (AbstractXmlPortNode)parseState.GetInput(1);
                var xmlPortNode1 = (XmlPortNode)parseState.GetInput(2);
                var abstractXmlPortNode0Position = global::ParserHelper.TokenPositions.Of(1, "AbstractXmlPortNode", parseState);
                return XmlPortNode.NewXmlPortNodeSequence(new ValueTuple<XmlPortNode, XmlPortNode>(XmlPortNode.NewXmlPortNode(new ValueTuple<AbstractXmlPortNode, ImmutableArray<Position>>(abstractXmlPortNode0, abstractXmlPortNode0Position)), xmlPortNode1));
            }
            internal static readonly XmlPortNodeSequenceRule Instance = new XmlPortNodeSequenceRule();
        }
        /// <summary>
        /// Table element: like the query data item, but symbol 10 supplies triggers, which are
        /// merged into the properties before the node is built.
        /// </summary>
        [Serializable]
        internal sealed class TableElementRule : FSharpFunc<IParseState, object> {
            [DebuggerNonUserCodeAttribute]
            internal TableElementRule() {
            }
            public override object Invoke(IParseState parseState) {
                var number0NotEmpty = (string)parseState.GetInput(1);
                var identifiers3 = (Identifier)parseState.GetInput(3);
                var references5 = (Reference)parseState.GetInput(5);
                var properties9 = (Property)parseState.GetInput(8);
                var xmlPortNode10 = (XmlPortNode)parseState.GetInput(9);
                var triggers11 = (FSharpList<Trigger>)parseState.GetInput(10);
                var objectReference4 = new ObjectReference(ObjectType.Table, references5);
                // The merged value replaces the bare properties in the node, so a table element's
                // triggers are reached through its Property rather than through a separate field.
                var properties8Triggers11 = global::ParserHelper.PropertiesAndTriggers(properties9, triggers11);
                return AbstractXmlPortNode.NewTableElement(new ValueTuple<Identifier, ObjectReference, XmlPortNode, Property>(identifiers3, objectReference4, xmlPortNode10, properties8Triggers11));
            }
            internal static readonly TableElementRule Instance = new TableElementRule();
        }
        /// <summary>
        /// Text element: there is no table reference, so properties come from symbol 6, child nodes
        /// from 7 and triggers from 8.
        /// </summary>
        [Serializable]
        internal sealed class TextElementRule : FSharpFunc<IParseState, object> {
            [DebuggerNonUserCodeAttribute]
            internal TextElementRule() {
            }
            public override object Invoke(IParseState parseState) {
                var number0NotEmpty = (string)parseState.GetInput(1);
                var identifiers4 = (Identifier)parseState.GetInput(3);
                var properties8 = (Property)parseState.GetInput(6);
                var xmlPortNode9 = (XmlPortNode)parseState.GetInput(7);
                var triggers10 = (FSharpList<Trigger>)parseState.GetInput(8);
                var properties7Triggers10 = global::ParserHelper.PropertiesAndTriggers(properties8, triggers10);
                return AbstractXmlPortNode.NewTextElement(new ValueTuple<Identifier, XmlPortNode, Property>(identifiers4, xmlPortNode9, properties7Triggers10));
            }
            internal static readonly TextElementRule Instance = new TextElementRule();
        }
        /// <summary>
        /// Field element: symbol 5 is a source expression, and its position is kept alongside it as
        /// a separate argument to NewFieldElement.
        /// </summary>
        [Serializable]
        internal sealed class FieldElementRule : FSharpFunc<IParseState, object> {
            [DebuggerNonUserCodeAttribute]
            internal FieldElementRule() {
            }
            public override object Invoke(IParseState parseState) {
                var number0NotEmpty = (string)parseState.GetInput(1);
                var identifiers4 = (Identifier)parseState.GetInput(3);
                var expressions6 = (Expression)parseState.GetInput(5);
                var properties9 = (Property)parseState.GetInput(8);
                var xmlPortNode10 = (XmlPortNode)parseState.GetInput(9);
                var triggers11 = (FSharpList<Trigger>)parseState.GetInput(10);
                // TokenPositions.Of returns an array of positions for the expression; Block.head
                // keeps the first, giving one anchor position for the field's source expression.
                var expression6Position = Block.head<Position>(global::ParserHelper.TokenPositions.Of(5, "expression", parseState));
                var properties8Triggers11 = global::ParserHelper.PropertiesAndTriggers(properties9, triggers11);
                return AbstractXmlPortNode.NewFieldElement(identifiers4, expressions6, expression6Position, xmlPortNode10, properties8Triggers11);
            }
            internal static readonly FieldElementRule Instance = new FieldElementRule();
        }
        /// <summary>
        /// Text attribute: it has no child nodes, so only the identifier and the merged
        /// properties-and-triggers value are stored.
        /// </summary>
        [Serializable]
        internal sealed class TextAttributeRule : FSharpFunc<IParseState, object> {
            [DebuggerNonUserCodeAttribute]
            internal TextAttributeRule() {
            }
            public override object Invoke(IParseState parseState) {
                var number0NotEmpty = (string)parseState.GetInput(1);
                var identifiers3 = (Identifier)parseState.GetInput(3);
                var properties6 = (Property)parseState.GetInput(6);
                var triggers7 = (FSharpList<Trigger>)parseState.GetInput(7);
                var properties5Triggers7 = global::ParserHelper.PropertiesAndTriggers(properties6, triggers7);
                return AbstractXmlPortNode.NewTextAttribute(new ValueTuple<Identifier, Property>(identifiers3, properties5Triggers7));
            }
            internal static readonly TextAttributeRule Instance = new TextAttributeRule();
        }
        /// <summary>
        /// Field attribute: like the field element but without child nodes; its expression also
        /// keeps only the first of its recorded positions.
        /// </summary>
        [Serializable]
        internal sealed class FieldAttributeRule : FSharpFunc<IParseState, object> {
            [DebuggerNonUserCodeAttribute]
            internal FieldAttributeRule() {
            }
            public override object Invoke(IParseState parseState) {
                var number0NotEmpty = (string)parseState.GetInput(1);
                var identifiers3 = (Identifier)parseState.GetInput(3);
                var expressions5 = (Expression)parseState.GetInput(5);
                var properties8 = (Property)parseState.GetInput(8);
                var triggers9 = (FSharpList<Trigger>)parseState.GetInput(9);
                var expression5Position = Block.head<Position>(global::ParserHelper.TokenPositions.Of(5, "expression", parseState));
                var properties7Triggers9 = global::ParserHelper.PropertiesAndTriggers(properties8, triggers9);
                return AbstractXmlPortNode.NewFieldAttribute(identifiers3, expressions5, expression5Position, properties7Triggers9);
            }
            internal static readonly FieldAttributeRule Instance = new FieldAttributeRule();
        }
        /// <summary>
        /// Pairs the enum's properties with its value list in a tuple.
        /// </summary>
        [Serializable]
        internal sealed class PropertyEnumValueRule : FSharpFunc<IParseState, object> {
            [DebuggerNonUserCodeAttribute]
            internal PropertyEnumValueRule() {
            }
            public override object Invoke(IParseState parseState) {
                Property properties0 = (Property)parseState.GetInput(1);
                var enumValues2 = (EnumValue)parseState.GetInput(2);
                return new Tuple<Property, EnumValue>(properties0, enumValues2);
            }
            internal static readonly PropertyEnumValueRule Instance = new PropertyEnumValueRule();
        }
        /// <summary>
        /// Terminates the enum value list with the shared EnumValueEmpty case.
        /// </summary>
        [Serializable]
        internal sealed class EmptyEnumValueRule : FSharpFunc<IParseState, object> {
            [DebuggerNonUserCodeAttribute]
            internal EmptyEnumValueRule() {
            }
            public override object Invoke(IParseState parseState) {
                return EnumValue.EnumValueEmpty;
            }
            internal static readonly EmptyEnumValueRule Instance = new EmptyEnumValueRule();
        }
        /// <summary>
        /// Joins two EnumValue values into a sequence node without recording positions. Unlike the
        /// query and XML port sequences, the head is already an EnumValue, so it is not wrapped
        /// first.
        /// </summary>
        [Serializable]
        internal sealed class EnumValueSequenceRule : FSharpFunc<IParseState, object> {
            [DebuggerNonUserCodeAttribute]
            internal EnumValueSequenceRule() {
            }
            public override object Invoke(IParseState parseState) {
                var enumValue0 = (EnumValue)parseState.GetInput(1);
                var enumValue1 = (EnumValue)parseState.GetInput(2);
                return EnumValue.NewEnumValueSequence(new ValueTuple<EnumValue, EnumValue>(enumValue0, enumValue1));
            }
            internal static readonly EnumValueSequenceRule Instance = new EnumValueSequenceRule();
        }
        [Serializable]
        internal sealed partial class EnumValueRule : FSharpFunc<IParseState, object> {
            [DebuggerNonUserCodeAttribute]
            internal EnumValueRule() {
            }
        }
    }
}
