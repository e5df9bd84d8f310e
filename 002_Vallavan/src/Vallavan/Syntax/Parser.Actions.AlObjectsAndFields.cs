/*
 * Reduction actions for a parser built on FSharp.Text.Parsing turn the semantic values of a
 * matched grammar rule into syntax-tree nodes. Each class overrides FSharpFunc.Invoke, reads
 * values from the parse state by their 1-based symbol index, casts them to the exact shapes that
 * earlier reductions produced, and returns the new node as object. The object builders take a
 * header tuple from symbol 1 and a body from symbol 3. They end the node's span at symbol 4 and
 * combine it with the header's start position through AlPositions.Of. The remaining builders wrap
 * a Reference in a typed ObjectReference or assemble field lists and single field declarations.
 * Every class is paired with a static readonly instance, so the parser tables can reuse one object
 * for every reduction of that rule.
 */
using System;
using System.Collections.Immutable;
using FSharp.Text.Parsing;
using Microsoft.FSharp.Collections;
using Microsoft.FSharp.Core;

namespace Vallavan.Syntax
{
    public static partial class Parser
    {
        internal sealed partial class FallbackParseRule : FSharpFunc<IParseState, object>
        {
            /// <summary>
            /// Builds a report object. The cast types must match what the header and body rules
            /// yield exactly, otherwise the cast throws InvalidCastException at reduction time.
            /// </summary>
            public override object Invoke(IParseState parseState)
            {
                // The header tuple stores the object id first, the identifier second and the start
                // position third, so the items are read out of construction order further down.
                var header = (Tuple<int, Identifier, Position>)parseState.GetInput(1);
                // The report body is kept as one nested tuple: properties, an optional dataset, an
                // optional request page (itself with optional layout and actions), optional
                // rendering, optional labels and the trailing variable, procedure and event
                // declarations. None of these parts is unpacked here; AlObject.NewReport takes the
                // tuple as a whole.
                var body = (Tuple<Property, FSharpOption<DataSet>, FSharpOption<Tuple<Property, FSharpOption<PageLayout>, FSharpOption<PageActions>, Tuple<FSharpList<VariableDeclarations>, ProcedureDeclaration, EventDeclaration, ImmutableArray<Position>>, Identifier, ImmutableArray<Position>>>, FSharpOption<Rendering>, FSharpOption<Labels>, Tuple<FSharpList<VariableDeclarations>, ProcedureDeclaration, EventDeclaration, ImmutableArray<Position>>>)parseState.GetInput(3);
                Position startPosition = header.Item3;
                int id = header.Item1;
                Identifier name = header.Item2;
                // The end of the span comes from symbol 4 of the rule, whose absolute position
                // ParserHelper resolves under the "LastTokenAbsolute" label. The start comes from
                // the header, so the span covers the whole object.
                Position endPosition = global::ParserHelper.TokenPosition.OfAbsolute(4, "LastTokenAbsolute", parseState);
                // Only the identifier's Name string is stored on the object, not the Identifier
                // node itself.
                return AlObject.NewReport(id, name.Name, body, AlPositions.Of(startPosition, endPosition));
            }

            /// <summary>
            /// One shared instance is enough because Invoke works only from the parse state it is
            /// given.
            /// </summary>
            internal static readonly FallbackParseRule ReportBuilderInstance = new FallbackParseRule();
        }

        [Serializable]
        internal sealed class ReportExtensionBuilder : FSharpFunc<IParseState, object>
        {
            public override object Invoke(IParseState parseState)
            {
                // Extension headers add the Reference to the extended object at Item3, which moves
                // the start position to Item4 rather than Item3.
                var header = (Tuple<int, Identifier, Reference, Position>)parseState.GetInput(1);
                // This body mirrors the report body, but with DataSetChanges in place of DataSet
                // and page-extension layout and actions for the request page.
                var body = (Tuple<Property, FSharpOption<DataSetChanges>, FSharpOption<Tuple<Property, FSharpOption<PageExtensionLayout>, FSharpOption<PageExtensionActions>, Tuple<FSharpList<VariableDeclarations>, ProcedureDeclaration, EventDeclaration, ImmutableArray<Position>>, Identifier, ImmutableArray<Position>>>, FSharpOption<Rendering>, FSharpOption<Labels>, Tuple<FSharpList<VariableDeclarations>, ProcedureDeclaration, EventDeclaration, ImmutableArray<Position>>>)parseState.GetInput(3);
                Reference extended = header.Item3;
                Position startPosition = header.Item4;
                int id = header.Item1;
                Identifier name = header.Item2;
                Position endPosition = global::ParserHelper.TokenPosition.OfAbsolute(4, "LastTokenAbsolute", parseState);
                // The extended target is always typed as ObjectType.Report here. A report
                // extension therefore cannot refer to another kind of object, whatever the
                // Reference text says.
                return AlObject.NewReportExtension(id, name.Name, new ObjectReference(ObjectType.Report, extended), body, AlPositions.Of(startPosition, endPosition));
            }

            internal static readonly ReportExtensionBuilder ReportExtensionBuilderInstance = new ReportExtensionBuilder();
        }

        [Serializable]
        internal sealed class QueryBuilder : FSharpFunc<IParseState, object>
        {
            public override object Invoke(IParseState parseState)
            {
                var header = (Tuple<int, Identifier, Position>)parseState.GetInput(1);
                // A query body is not optional at any level: properties, QueryElements and the
                // trailing declaration tuple must all be present for the cast to succeed.
                var body = (Tuple<Property, QueryElements, Tuple<FSharpList<VariableDeclarations>, ProcedureDeclaration, EventDeclaration, ImmutableArray<Position>>>)parseState.GetInput(3);
                Position startPosition = header.Item3;
                int id = header.Item1;
                Identifier name = header.Item2;
                Position endPosition = global::ParserHelper.TokenPosition.OfAbsolute(4, "LastTokenAbsolute", parseState);
                return AlObject.NewQuery(id, name.Name, body, AlPositions.Of(startPosition, endPosition));
            }

            internal static readonly QueryBuilder QueryBuilderInstance = new QueryBuilder();
        }

        [Serializable]
        internal sealed class XmlPortBuilder : FSharpFunc<IParseState, object>
        {
            public override object Invoke(IParseState parseState)
            {
                var header = (Tuple<int, Identifier, Position>)parseState.GetInput(1);
                // An XmlPort body has an optional schema and an optional request page, and unlike
                // a report it carries no rendering or labels.
                var body = (Tuple<Property, FSharpOption<XmlPortSchema>, FSharpOption<Tuple<Property, FSharpOption<PageLayout>, FSharpOption<PageActions>, Tuple<FSharpList<VariableDeclarations>, ProcedureDeclaration, EventDeclaration, ImmutableArray<Position>>, Identifier, ImmutableArray<Position>>>, Tuple<FSharpList<VariableDeclarations>, ProcedureDeclaration, EventDeclaration, ImmutableArray<Position>>>)parseState.GetInput(3);
                Position startPosition = header.Item3;
                int id = header.Item1;
                Identifier name = header.Item2;
                Position endPosition = global::ParserHelper.TokenPosition.OfAbsolute(4, "LastTokenAbsolute", parseState);
                return AlObject.NewXmlPort(id, name.Name, body, AlPositions.Of(startPosition, endPosition));
            }

            internal static readonly XmlPortBuilder XmlPortBuilderInstance = new XmlPortBuilder();
        }

        [Serializable]
        internal sealed class EnumBuilder : FSharpFunc<IParseState, object>
        {
            public override object Invoke(IParseState parseState)
            {
                // Enum headers carry the list of implemented interface references at Item3, so the
                // start position is at Item4, as in extension headers.
                var header = (Tuple<int, Identifier, FSharpList<ObjectReference>, Position>)parseState.GetInput(1);
                var body = (Tuple<Property, EnumValue>)parseState.GetInput(3);
                Position startPosition = header.Item4;
                int id = header.Item1;
                // The implemented list is passed through as it is; an enum that implements nothing
                // gets whatever list the header rule supplied for that case.
                FSharpList<ObjectReference> implemented = header.Item3;
                Identifier name = header.Item2;
                Position endPosition = global::ParserHelper.TokenPosition.OfAbsolute(4, "LastTokenAbsolute", parseState);
                // Argument order differs from tuple order: the implemented list goes before the
                // body, and the body tuple holds the properties and enum values.
                return AlObject.NewEnum(id, name.Name, implemented, body, AlPositions.Of(startPosition, endPosition));
            }

            internal static readonly EnumBuilder EnumBuilderInstance = new EnumBuilder();
        }

        [Serializable]
        internal sealed class EnumExtensionBuilder : FSharpFunc<IParseState, object>
        {
            public override object Invoke(IParseState parseState)
            {
                var header = (Tuple<int, Identifier, Reference, Position>)parseState.GetInput(1);
                var body = (Tuple<Property, EnumValue>)parseState.GetInput(3);
                Reference extended = header.Item3;
                Position startPosition = header.Item4;
                int id = header.Item1;
                Identifier name = header.Item2;
                Position endPosition = global::ParserHelper.TokenPosition.OfAbsolute(4, "LastTokenAbsolute", parseState);
                // The extended reference is wrapped as ObjectType.Enum, so an enum extension can
                // only target an enum.
                return AlObject.NewEnumExtension(id, name.Name, new ObjectReference(ObjectType.Enum, extended), body, AlPositions.Of(startPosition, endPosition));
            }

            internal static readonly EnumExtensionBuilder EnumExtensionBuilderInstance = new EnumExtensionBuilder();
        }

        [Serializable]
        internal sealed class ProfileBuilder : FSharpFunc<IParseState, object>
        {
            public override object Invoke(IParseState parseState)
            {
                // A profile header has no numeric id, only the identifier and start position, so
                // Item1 is the identifier here rather than an int.
                var header = (Tuple<Identifier, Position>)parseState.GetInput(1);
                // For profiles, permission sets and entitlements, symbol 3 is a single Property
                // value, not a tuple.
                var properties = (Property)parseState.GetInput(3);
                Position startPosition = header.Item2;
                Identifier name = header.Item1;
                Position endPosition = global::ParserHelper.TokenPosition.OfAbsolute(4, "LastTokenAbsolute", parseState);
                return AlObject.NewProfile(name.Name, properties, AlPositions.Of(startPosition, endPosition));
            }

            internal static readonly ProfileBuilder ProfileBuilderInstance = new ProfileBuilder();
        }

        [Serializable]
        internal sealed class ProfileExtensionBuilder : FSharpFunc<IParseState, object>
        {
            public override object Invoke(IParseState parseState)
            {
                var header = (Tuple<Identifier, Reference, Position>)parseState.GetInput(1);
                var properties = (Property)parseState.GetInput(3);
                Reference extended = header.Item2;
                Position startPosition = header.Item3;
                Identifier name = header.Item1;
                Position endPosition = global::ParserHelper.TokenPosition.OfAbsolute(4, "LastTokenAbsolute", parseState);
                // The extended reference is wrapped as ObjectType.Profile. Like the profile
                // itself, the extension has no id argument.
                return AlObject.NewProfileExtension(name.Name, new ObjectReference(ObjectType.Profile, extended), properties, AlPositions.Of(startPosition, endPosition));
            }

            internal static readonly ProfileExtensionBuilder ProfileExtensionBuilderInstance = new ProfileExtensionBuilder();
        }

        [Serializable]
        internal sealed class PermissionSetBuilder : FSharpFunc<IParseState, object>
        {
            public override object Invoke(IParseState parseState)
            {
                // Permission sets return to the id-first header layout, so Item1 is the int id and
                // Item2 the identifier.
                var header = (Tuple<int, Identifier, Position>)parseState.GetInput(1);
                var properties = (Property)parseState.GetInput(3);
                Position startPosition = header.Item3;
                Identifier name = header.Item2;
                int id = header.Item1;
                Position endPosition = global::ParserHelper.TokenPosition.OfAbsolute(4, "LastTokenAbsolute", parseState);
                // For example, a header of (50100, name, p) and an end position q produce a
                // permission set with id 50100, spanning from p to q.
                return AlObject.NewPermissionSet(id, name.Name, properties, AlPositions.Of(startPosition, endPosition));
            }

            internal static readonly PermissionSetBuilder PermissionSetBuilderInstance = new PermissionSetBuilder();
        }

        [Serializable]
        internal sealed class PermissionSetExtensionBuilder : FSharpFunc<IParseState, object>
        {
            public override object Invoke(IParseState parseState)
            {
                // This has the same four-item layout as the other extension headers, with the
                // extended Reference at Item3.
                var header = (Tuple<int, Identifier, Reference, Position>)parseState.GetInput(1);
                var properties = (Property)parseState.GetInput(3);
                Reference extended = header.Item3;
                Position startPosition = header.Item4;
                Identifier name = header.Item2;
                int id = header.Item1;
                Position endPosition = global::ParserHelper.TokenPosition.OfAbsolute(4, "LastTokenAbsolute", parseState);
                // The extended target is fixed to ObjectType.PermissionSet, and the extension
                // keeps its own id, unlike a profile extension.
                return AlObject.NewPermissionSetExtension(id, name.Name, new ObjectReference(ObjectType.PermissionSet, extended), properties, AlPositions.Of(startPosition, endPosition));
            }

            internal static readonly PermissionSetExtensionBuilder PermissionSetExtensionBuilderInstance = new PermissionSetExtensionBuilder();
        }

        [Serializable]
        internal sealed class EntitlementBuilder : FSharpFunc<IParseState, object>
        {
            public override object Invoke(IParseState parseState)
            {
                // An entitlement header carries no id, so it follows the profile layout of
                // identifier then position.
                var header = (Tuple<Identifier, Position>)parseState.GetInput(1);
                var properties = (Property)parseState.GetInput(3);
                Position startPosition = header.Item2;
                Identifier name = header.Item1;
                Position endPosition = global::ParserHelper.TokenPosition.OfAbsolute(4, "LastTokenAbsolute", parseState);
                return AlObject.NewEntitlement(name.Name, properties, AlPositions.Of(startPosition, endPosition));
            }

            internal static readonly EntitlementBuilder EntitlementBuilderInstance = new EntitlementBuilder();
        }

        [Serializable]
        internal sealed class ControlAddInBuilder : FSharpFunc<IParseState, object>
        {
            public override object Invoke(IParseState parseState)
            {
                var header = (Tuple<Identifier, Position>)parseState.GetInput(1);
                // A control add-in body is a flat tuple of properties, procedures and events, with
                // no variable declarations or position array.
                var body = (Tuple<Property, ProcedureDeclaration, EventDeclaration>)parseState.GetInput(3);
                Position startPosition = header.Item2;
                Identifier name = header.Item1;
                Position endPosition = global::ParserHelper.TokenPosition.OfAbsolute(4, "LastTokenAbsolute", parseState);
                return AlObject.NewControlAddIn(name.Name, body, AlPositions.Of(startPosition, endPosition));
            }

            internal static readonly ControlAddInBuilder ControlAddInBuilderInstance = new ControlAddInBuilder();
        }

        [Serializable]
        internal sealed class DotNetBuilder : FSharpFunc<IParseState, object>
        {
            public override object Invoke(IParseState parseState)
            {
                // Here symbol 1 yields a bare Position rather than a header tuple. The start
                // position is the whole value.
                var startPosition = (Position)parseState.GetInput(1);
                var body = (Tuple<Property, DotNetAssembly>)parseState.GetInput(3);
                Position endPosition = global::ParserHelper.TokenPosition.OfAbsolute(4, "LastTokenAbsolute", parseState);
                // The DotNet name does not come from any symbol value read here;
                // ParserHelper.DotNetName derives it from the parse state itself.
                return AlObject.NewDotNet(global::ParserHelper.DotNetName(parseState), body, AlPositions.Of(startPosition, endPosition));
            }

            internal static readonly DotNetBuilder DotNetBuilderInstance = new DotNetBuilder();
        }

        [Serializable]
        internal sealed class ObjectReferenceBuilderType1 : FSharpFunc<IParseState, object>
        {
            public override object Invoke(IParseState parseState)
            {
                // Symbol 2 holds the reference; symbol 1 is not read. Each
                // ObjectReferenceBuilderTypeN differs only in the fixed ObjectType it attaches.
                var reference = (Reference)parseState.GetInput(2);
                // Whatever the reference names, it is tagged as a Table reference; the kind comes
                // from which rule reduced, not from the reference.
                return new ObjectReference(ObjectType.Table, reference);
            }

            internal static readonly ObjectReferenceBuilderType1 ObjectReferenceBuilderType1Instance = new ObjectReferenceBuilderType1();
        }

        [Serializable]
        internal sealed class ObjectReferenceBuilderType3 : FSharpFunc<IParseState, object>
        {
            public override object Invoke(IParseState parseState)
            {
                var reference = (Reference)parseState.GetInput(2);
                // The Reference from symbol 2 is tagged ObjectType.Page.
                return new ObjectReference(ObjectType.Page, reference);
            }

            internal static readonly ObjectReferenceBuilderType3 ObjectReferenceBuilderType3Instance = new ObjectReferenceBuilderType3();
        }

        [Serializable]
        internal sealed class ObjectReferenceBuilderType5 : FSharpFunc<IParseState, object>
        {
            public override object Invoke(IParseState parseState)
            {
                var reference = (Reference)parseState.GetInput(2);
                // The Reference from symbol 2 is tagged ObjectType.Report.
                return new ObjectReference(ObjectType.Report, reference);
            }

            internal static readonly ObjectReferenceBuilderType5 ObjectReferenceBuilderType5Instance = new ObjectReferenceBuilderType5();
        }

        [Serializable]
        internal sealed class ObjectReferenceBuilderType7 : FSharpFunc<IParseState, object>
        {
            public override object Invoke(IParseState parseState)
            {
                var reference = (Reference)parseState.GetInput(2);
                // The Reference from symbol 2 is tagged ObjectType.Codeunit.
                return new ObjectReference(ObjectType.Codeunit, reference);
            }

            internal static readonly ObjectReferenceBuilderType7 ObjectReferenceBuilderType7Instance = new ObjectReferenceBuilderType7();
        }

        [Serializable]
        internal sealed class ObjectReferenceBuilderType8 : FSharpFunc<IParseState, object>
        {
            public override object Invoke(IParseState parseState)
            {
                var reference = (Reference)parseState.GetInput(2);
                // The Reference from symbol 2 is tagged ObjectType.XmlPort.
                return new ObjectReference(ObjectType.XmlPort, reference);
            }

            internal static readonly ObjectReferenceBuilderType8 ObjectReferenceBuilderType8Instance = new ObjectReferenceBuilderType8();
        }

        [Serializable]
        internal sealed class ObjectReferenceBuilderType9 : FSharpFunc<IParseState, object>
        {
            public override object Invoke(IParseState parseState)
            {
                var reference = (Reference)parseState.GetInput(2);
                // The Reference from symbol 2 is tagged ObjectType.Query.
                return new ObjectReference(ObjectType.Query, reference);
            }

            internal static readonly ObjectReferenceBuilderType9 ObjectReferenceBuilderType9Instance = new ObjectReferenceBuilderType9();
        }

        [Serializable]
        internal sealed class ObjectReferenceBuilderType11 : FSharpFunc<IParseState, object>
        {
            public override object Invoke(IParseState parseState)
            {
                var reference = (Reference)parseState.GetInput(2);
                // The Reference from symbol 2 is tagged ObjectType.Enum.
                return new ObjectReference(ObjectType.Enum, reference);
            }

            internal static readonly ObjectReferenceBuilderType11 ObjectReferenceBuilderType11Instance = new ObjectReferenceBuilderType11();
        }

        [Serializable]
        internal sealed class ObjectReferenceBuilderType17 : FSharpFunc<IParseState, object>
        {
            public override object Invoke(IParseState parseState)
            {
                var reference = (Reference)parseState.GetInput(2);
                // The Reference from symbol 2 is tagged ObjectType.Interface.
                return new ObjectReference(ObjectType.Interface, reference);
            }

            internal static readonly ObjectReferenceBuilderType17 ObjectReferenceBuilderType17Instance = new ObjectReferenceBuilderType17();
        }

        [Serializable]
        internal sealed class EmptyFieldsBuilder : FSharpFunc<IParseState, object>
        {
            public override object Invoke(IParseState parseState)
            {
                // No symbol is read, so this rule yields the same value however it was matched:
                // the FieldEmpty case paired with an empty position array.
                return Fields.NewFields((Field.FieldEmpty, ImmutableArray<Position>.Empty));
            }

            internal static readonly EmptyFieldsBuilder EmptyFieldsBuilderInstance = new EmptyFieldsBuilder();
        }

        [Serializable]
        internal sealed class SingleFieldsBuilder : FSharpFunc<IParseState, object>
        {
            public override object Invoke(IParseState parseState)
            {
                // The field tree comes from symbol 3, but no token positions are collected, so the
                // position array stays empty.
                var field = (Field)parseState.GetInput(3);
                return Fields.NewFields((field, ImmutableArray<Position>.Empty));
            }

            internal static readonly SingleFieldsBuilder SingleFieldsBuilderInstance = new SingleFieldsBuilder();
        }

        [Serializable]
        internal sealed class EmptyFieldBuilder : FSharpFunc<IParseState, object>
        {
            public override object Invoke(IParseState parseState)
            {
                // This is the base case that lets a field list end, and it is also used on its own
                // when no fields are given.
                return Field.FieldEmpty;
            }

            internal static readonly EmptyFieldBuilder EmptyFieldBuilderInstance = new EmptyFieldBuilder();
        }

        [Serializable]
        internal sealed class FieldPassthroughBuilder : FSharpFunc<IParseState, object>
        {
            public override object Invoke(IParseState parseState)
            {
                // This passes symbol 1's Field through unchanged, so a single field reduces to the
                // same value the list rules expect.
                return (Field)parseState.GetInput(1);
            }

            internal static readonly FieldPassthroughBuilder FieldPassthroughBuilderInstance = new FieldPassthroughBuilder();
        }

        [Serializable]
        internal sealed class FieldSequenceBuilder : FSharpFunc<IParseState, object>
        {
            public override object Invoke(IParseState parseState)
            {
                // Both halves are Field values, so a sequence can nest inside another, with
                // FieldEmpty closing a chain.
                var first = (Field)parseState.GetInput(1);
                var rest = (Field)parseState.GetInput(2);
                // The result is a binary node holding the two halves in symbol order. It is not a
                // flat list, so consumers must walk it recursively.
                return Field.NewFieldSequence((first, rest));
            }

            internal static readonly FieldSequenceBuilder FieldSequenceBuilderInstance = new FieldSequenceBuilder();
        }

        [Serializable]
        internal sealed class FieldDeclarationBuilder : FSharpFunc<IParseState, object>
        {
            public override object Invoke(IParseState parseState)
            {
                // The id, name, type, properties and triggers sit at symbols 3, 5, 7, 10 and 11.
                // The symbols in between are not read, so changing the grammar rule's length or
                // order means updating every index here.
                var id = (int)parseState.GetInput(3);
                var name = (Identifier)parseState.GetInput(5);
                var type = (TypeDefinition)parseState.GetInput(7);
                var properties = (Property)parseState.GetInput(10);
                // The triggers are cast as an F# list; a field without triggers depends on the
                // trigger rule supplying a list value rather than null.
                var triggers = (FSharpList<Trigger>)parseState.GetInput(11);
                // Token positions are gathered from symbols 1, 9 and 12, each paired with the
                // token name it is expected to be (T_FIELD, T_LCURLY, T_RCURLY). This keeps the
                // field keyword and both braces locatable later.
                ImmutableArray<Position> positions = global::ParserHelper.TokenPositions.Of(1, "T_FIELD", 9, "T_LCURLY", 12, "T_RCURLY", parseState);
                // Assembling the node is left to ParserHelper.CreateField, which receives the
                // parsed parts together with the collected positions.
                return global::ParserHelper.CreateField(id, name, type, properties, triggers, positions);
            }

            internal static readonly FieldDeclarationBuilder FieldDeclarationBuilderInstance = new FieldDeclarationBuilder();
        }
    }
}
