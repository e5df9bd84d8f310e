/*
 * Semantic actions for an FsYacc parser that turn the values of reduced grammar symbols into
 * object headers and then into object nodes: tables, table extensions, codeunits, interfaces,
 * pages, page extensions and page customizations. Each rule is a stateless FSharpFunc reached
 * through its static Instance. It reads right-hand-side values by 1-based index from IParseState
 * and returns its result boxed as object for the parser's value stack. The header rules call
 * ParserHelper.SetCompilationUnitOffset, take a start position for symbol 1, and pack the number,
 * identifier, reference or object list into a Tuple. The New* rules later unbox that tuple from
 * symbol 1 and the body from symbol 3, take an end position from symbol 4, and join the two
 * positions with AlPositions.Of. The tuple type a header rule builds must therefore match the type
 * its consumer unboxes exactly.
 */
using Microsoft.FSharp.Collections;
using Microsoft.FSharp.Core;
using FSharp.Text.Parsing;
using global::System;
using System.Collections.Immutable;

namespace Vallavan.Syntax
{
    public static partial class Parser
    {
        /// <summary>
        /// Turns a parsed list of references into a list of object references, using the shared
        /// ObjectReferenceFactory function rather than a fixed object type. The rule holds no
        /// fields, so one instance can serve every reduction.
        /// </summary>
        [Serializable]
        internal sealed class ReferenceListMapRule : FSharpFunc<IParseState, object>
        {
            [global::System.Diagnostics.DebuggerNonUserCode]
            internal ReferenceListMapRule()
            {
            }

            /// <summary>
            /// Symbol 1 is read and cast to string, but only the list in symbol 2 shapes the
            /// result. A non-string in symbol 1 would still make the cast throw.
            /// </summary>
            public override object Invoke(IParseState parseState)
            {
                string item = (string)parseState.GetInput(1);
                // UnboxGeneric throws a cast exception if symbol 2 was produced as anything other
                // than an FSharpList of Reference. Whatever rule reduces that symbol must box
                // exactly this type.
                FSharpList<Reference> references = LanguagePrimitives.IntrinsicFunctions.UnboxGeneric<FSharpList<Reference>>(parseState.GetInput(2));
                // ListModule.Map keeps both order and length, so [r1; r2] becomes [f r1; f r2]. An
                // empty list maps to an empty list.
                FSharpList<ObjectReference> result = ListModule.Map<Reference, ObjectReference>(ObjectReferenceFactory.ObjectReferenceFactorySingleton, references);
                return result;
            }

            /// <summary>
            /// Shared singleton that the parser's reduction table refers to. The rule holds no
            /// per-call state, so reuse across parses is sound.
            /// </summary>
            internal static readonly ReferenceListMapRule Instance = new ReferenceListMapRule();
        }

        /// <summary>
        /// Produces an empty object-reference list for a production that reads no symbols.
        /// Consumers such as the codeunit header then receive an empty FSharpList instead of null.
        /// </summary>
        [Serializable]
        internal sealed class EmptyObjectListRule : FSharpFunc<IParseState, object>
        {
            [global::System.Diagnostics.DebuggerNonUserCode]
            internal EmptyObjectListRule()
            {
            }

            public override object Invoke(IParseState parseState)
            {
                // ListModule.Empty returns the typed empty list. Its element type must be
                // ObjectReference so that UnboxGeneric<FSharpList<ObjectReference>> in
                // IdentifierNumberObjectListPositionRule accepts it.
                return ListModule.Empty<ObjectReference>();
            }

            internal static readonly EmptyObjectListRule Instance = new EmptyObjectListRule();
        }

        /// <summary>
        /// Element-level mapper used by ReferenceListWrapRule. It takes a Reference, not a parse
        /// state, so it plugs straight into ListModule.Map.
        /// </summary>
        [Serializable]
        internal sealed class ReferenceWrapRule : FSharpFunc<Reference, ObjectReference>
        {
            [global::System.Diagnostics.DebuggerNonUserCode]
            internal ReferenceWrapRule()
            {
            }

            public override ObjectReference Invoke(Reference r)
            {
                // Every reference is tagged as ObjectType.Interface whatever its text. A list in
                // this position is therefore treated as naming interfaces only.
                ObjectType val = ObjectType.Interface;
                return new ObjectReference(val, r);
            }

            internal static readonly ReferenceWrapRule Instance = new ReferenceWrapRule();
        }

        /// <summary>
        /// Same input shape as ReferenceListMapRule: a string in symbol 1 and a reference list in
        /// symbol 2. The difference is that every element is wrapped with ObjectType.Interface
        /// through ReferenceWrapRule.
        /// </summary>
        [Serializable]
        internal sealed class ReferenceListWrapRule : FSharpFunc<IParseState, object>
        {
            [global::System.Diagnostics.DebuggerNonUserCode]
            internal ReferenceListWrapRule()
            {
            }

            public override object Invoke(IParseState parseState)
            {
                string item = (string)parseState.GetInput(1);
                FSharpList<Reference> references = LanguagePrimitives.IntrinsicFunctions.UnboxGeneric<FSharpList<Reference>>(parseState.GetInput(2));
                // For [r1; r2] the result is [ObjectReference(Interface, r1);
                // ObjectReference(Interface, r2)], in the same order.
                FSharpList<ObjectReference> result = ListModule.Map<Reference, ObjectReference>(ReferenceWrapRule.Instance, references);
                return result;
            }

            internal static readonly ReferenceListWrapRule Instance = new ReferenceListWrapRule();
        }

        /// <summary>
        /// Header rule for productions whose symbol 2 is an int and symbol 3 an Identifier. It
        /// yields the Tuple&lt;int, Identifier, Position&gt; that NewTableRule and NewPageRule
        /// unbox.
        /// </summary>
        [Serializable]
        internal sealed class IdentifierNumberPositionRule : FSharpFunc<IParseState, object>
        {
            [global::System.Diagnostics.DebuggerNonUserCode]
            internal IdentifierNumberPositionRule()
            {
            }

            public override object Invoke(IParseState parseState)
            {
                string item = (string)parseState.GetInput(1);
                // A plain (int) cast on the boxed value; it throws if symbol 2 carries any other
                // type, including a boxed long.
                int item2 = (int)parseState.GetInput(2);
                Identifier item3 = (Identifier)parseState.GetInput(3);
                // SetCompilationUnitOffset is called on the same parse state just before the
                // position lookup. Every header rule in this file keeps that order, and none of
                // the New* rules call it.
                global::ParserHelper.SetCompilationUnitOffset(parseState);
                // The start position is the one the helper reports for symbol 1 under the
                // "FirstTokenAbsolute" selector. This value later becomes the first argument of
                // AlPositions.Of in the object rule.
                Position item4 = global::ParserHelper.TokenPosition.OfAbsolute(1, "FirstTokenAbsolute", parseState);
                // Element order is int, Identifier, Position. NewTableRule reads Item1 as the
                // number, Item2 as the identifier and Item3 as the start, so reordering here
                // breaks those reads.
                Tuple<int, Identifier, Position> item5 = new Tuple<int, Identifier, Position>(item2, item3, item4);
                return item5;
            }

            internal static readonly IdentifierNumberPositionRule Instance = new IdentifierNumberPositionRule();
        }

        /// <summary>
        /// Header for five-symbol productions. The int in symbol 2, the Identifier in symbol 3 and
        /// the Reference in symbol 5 go into the tuple, while the string in symbol 4 is cast but
        /// not kept.
        /// </summary>
        [Serializable]
        internal sealed class IdentifierNumberReferencePositionRule : FSharpFunc<IParseState, object>
        {
            [global::System.Diagnostics.DebuggerNonUserCode]
            internal IdentifierNumberReferencePositionRule()
            {
            }

            public override object Invoke(IParseState parseState)
            {
                string item = (string)parseState.GetInput(1);
                int item2 = (int)parseState.GetInput(2);
                Identifier item3 = (Identifier)parseState.GetInput(3);
                string item4 = (string)parseState.GetInput(4);
                // The Reference cast throws if symbol 5 holds another type. It becomes Item3 of
                // the tuple, which the extension rules wrap with a fixed ObjectType.
                Reference item5 = (Reference)parseState.GetInput(5);
                global::ParserHelper.SetCompilationUnitOffset(parseState);
                Position item6 = global::ParserHelper.TokenPosition.OfAbsolute(1, "FirstTokenAbsolute", parseState);
                // Shape Tuple<int, Identifier, Reference, Position> is what NewTableExtensionRule
                // and NewPageExtensionRule unbox from symbol 1.
                Tuple<int, Identifier, Reference, Position> item7 = new Tuple<int, Identifier, Reference, Position>(item2, item3, item5, item6);
                return item7;
            }

            internal static readonly IdentifierNumberReferencePositionRule Instance = new IdentifierNumberReferencePositionRule();
        }

        /// <summary>
        /// Header without a number: symbol 2 is the Identifier and symbol 4 the Reference. The
        /// string in symbol 3 is cast but not kept.
        /// </summary>
        [Serializable]
        internal sealed class IdentifierStringReferenceRule : FSharpFunc<IParseState, object>
        {
            [global::System.Diagnostics.DebuggerNonUserCode]
            internal IdentifierStringReferenceRule()
            {
            }

            public override object Invoke(IParseState parseState)
            {
                string item = (string)parseState.GetInput(1);
                Identifier item2 = (Identifier)parseState.GetInput(2);
                string item3 = (string)parseState.GetInput(3);
                Reference item4 = (Reference)parseState.GetInput(4);
                global::ParserHelper.SetCompilationUnitOffset(parseState);
                Position item5 = global::ParserHelper.TokenPosition.OfAbsolute(1, "FirstTokenAbsolute", parseState);
                // Tuple<Identifier, Reference, Position> is the shape NewPageCustomizationRule
                // unboxes, with Item1 as the name, Item2 as the extended reference and Item3 as
                // the start.
                Tuple<Identifier, Reference, Position> item6 = new Tuple<Identifier, Reference, Position>(item2, item4, item5);
                return item6;
            }

            internal static readonly IdentifierStringReferenceRule Instance = new IdentifierStringReferenceRule();
        }

        /// <summary>
        /// Same inputs and output as IdentifierNumberPositionRule. Its tuple is accepted by
        /// NewTableRule and NewPageRule alike.
        /// </summary>
        [Serializable]
        internal sealed class IdentifierNumberPositionAltRule : FSharpFunc<IParseState, object>
        {
            [global::System.Diagnostics.DebuggerNonUserCode]
            internal IdentifierNumberPositionAltRule()
            {
            }

            public override object Invoke(IParseState parseState)
            {
                string item = (string)parseState.GetInput(1);
                int item2 = (int)parseState.GetInput(2);
                Identifier item3 = (Identifier)parseState.GetInput(3);
                global::ParserHelper.SetCompilationUnitOffset(parseState);
                Position item4 = global::ParserHelper.TokenPosition.OfAbsolute(1, "FirstTokenAbsolute", parseState);
                Tuple<int, Identifier, Position> item5 = new Tuple<int, Identifier, Position>(item2, item3, item4);
                return item5;
            }

            internal static readonly IdentifierNumberPositionAltRule Instance = new IdentifierNumberPositionAltRule();
        }

        /// <summary>
        /// Same layout as IdentifierNumberReferencePositionRule: the int, the Identifier and the
        /// Reference from symbol 5, plus the start position of symbol 1.
        /// </summary>
        [Serializable]
        internal sealed class IdentifierNumberStringReferenceRule : FSharpFunc<IParseState, object>
        {
            [global::System.Diagnostics.DebuggerNonUserCode]
            internal IdentifierNumberStringReferenceRule()
            {
            }

            public override object Invoke(IParseState parseState)
            {
                string item = (string)parseState.GetInput(1);
                int item2 = (int)parseState.GetInput(2);
                Identifier item3 = (Identifier)parseState.GetInput(3);
                string item4 = (string)parseState.GetInput(4);
                Reference item5 = (Reference)parseState.GetInput(5);
                global::ParserHelper.SetCompilationUnitOffset(parseState);
                Position item6 = global::ParserHelper.TokenPosition.OfAbsolute(1, "FirstTokenAbsolute", parseState);
                Tuple<int, Identifier, Reference, Position> item7 = new Tuple<int, Identifier, Reference, Position>(item2, item3, item5, item6);
                return item7;
            }

            internal static readonly IdentifierNumberStringReferenceRule Instance = new IdentifierNumberStringReferenceRule();
        }

        /// <summary>
        /// Another int-and-Identifier header with the same result shape, Tuple&lt;int, Identifier,
        /// Position&gt;.
        /// </summary>
        [Serializable]
        internal sealed class IdentifierNumberPositionBareRule : FSharpFunc<IParseState, object>
        {
            [global::System.Diagnostics.DebuggerNonUserCode]
            internal IdentifierNumberPositionBareRule()
            {
            }

            public override object Invoke(IParseState parseState)
            {
                string item = (string)parseState.GetInput(1);
                int item2 = (int)parseState.GetInput(2);
                Identifier item3 = (Identifier)parseState.GetInput(3);
                global::ParserHelper.SetCompilationUnitOffset(parseState);
                Position item4 = global::ParserHelper.TokenPosition.OfAbsolute(1, "FirstTokenAbsolute", parseState);
                Tuple<int, Identifier, Position> item5 = new Tuple<int, Identifier, Position>(item2, item3, item4);
                return item5;
            }

            internal static readonly IdentifierNumberPositionBareRule Instance = new IdentifierNumberPositionBareRule();
        }

        /// <summary>
        /// Identical in inputs and output to the other int-and-Identifier headers, so any consumer
        /// of that tuple shape can take its value.
        /// </summary>
        [Serializable]
        internal sealed class IdentifierNumberPositionCopyRule : FSharpFunc<IParseState, object>
        {
            [global::System.Diagnostics.DebuggerNonUserCode]
            internal IdentifierNumberPositionCopyRule()
            {
            }

            public override object Invoke(IParseState parseState)
            {
                string item = (string)parseState.GetInput(1);
                int item2 = (int)parseState.GetInput(2);
                Identifier item3 = (Identifier)parseState.GetInput(3);
                global::ParserHelper.SetCompilationUnitOffset(parseState);
                Position item4 = global::ParserHelper.TokenPosition.OfAbsolute(1, "FirstTokenAbsolute", parseState);
                Tuple<int, Identifier, Position> item5 = new Tuple<int, Identifier, Position>(item2, item3, item4);
                return item5;
            }

            internal static readonly IdentifierNumberPositionCopyRule Instance = new IdentifierNumberPositionCopyRule();
        }

        /// <summary>
        /// Header for a four-symbol production that also carries an object-reference list in symbol
        /// 4. Its tuple is the one NewCodeunitRule unboxes.
        /// </summary>
        [Serializable]
        internal sealed class IdentifierNumberObjectListPositionRule : FSharpFunc<IParseState, object>
        {
            [global::System.Diagnostics.DebuggerNonUserCode]
            internal IdentifierNumberObjectListPositionRule()
            {
            }

            public override object Invoke(IParseState parseState)
            {
                string item = (string)parseState.GetInput(1);
                int item2 = (int)parseState.GetInput(2);
                Identifier item3 = (Identifier)parseState.GetInput(3);
                // Symbol 4 must be an FSharpList of ObjectReference. Both ReferenceListMapRule and
                // ReferenceListWrapRule produce that type, and EmptyObjectListRule yields the
                // empty case.
                FSharpList<ObjectReference> item4 = LanguagePrimitives.IntrinsicFunctions.UnboxGeneric<FSharpList<ObjectReference>>(parseState.GetInput(4));
                global::ParserHelper.SetCompilationUnitOffset(parseState);
                Position item5 = global::ParserHelper.TokenPosition.OfAbsolute(1, "FirstTokenAbsolute", parseState);
                // Order is int, Identifier, list, Position. NewCodeunitRule reads Item3 as the
                // list and Item4 as the start, so the position sits last here, unlike in the
                // three-element headers.
                Tuple<int, Identifier, FSharpList<ObjectReference>, Position> item6 = new Tuple<int, Identifier, FSharpList<ObjectReference>, Position>(item2, item3, item4, item5);
                return item6;
            }

            internal static readonly IdentifierNumberObjectListPositionRule Instance = new IdentifierNumberObjectListPositionRule();
        }

        /// <summary>
        /// Same five-symbol layout as IdentifierNumberReferencePositionRule. The string in symbol 4
        /// is read and dropped, and the Reference from symbol 5 is kept.
        /// </summary>
        [Serializable]
        internal sealed class IdentifierNumberReferenceStringRule : FSharpFunc<IParseState, object>
        {
            [global::System.Diagnostics.DebuggerNonUserCode]
            internal IdentifierNumberReferenceStringRule()
            {
            }

            public override object Invoke(IParseState parseState)
            {
                string item = (string)parseState.GetInput(1);
                int item2 = (int)parseState.GetInput(2);
                Identifier item3 = (Identifier)parseState.GetInput(3);
                string item4 = (string)parseState.GetInput(4);
                Reference item5 = (Reference)parseState.GetInput(5);
                global::ParserHelper.SetCompilationUnitOffset(parseState);
                Position item6 = global::ParserHelper.TokenPosition.OfAbsolute(1, "FirstTokenAbsolute", parseState);
                Tuple<int, Identifier, Reference, Position> item7 = new Tuple<int, Identifier, Reference, Position>(item2, item3, item5, item6);
                return item7;
            }

            internal static readonly IdentifierNumberReferenceStringRule Instance = new IdentifierNumberReferenceStringRule();
        }

        /// <summary>
        /// Header for a two-symbol production carrying only an Identifier in symbol 2. It returns
        /// Tuple&lt;Identifier, Position&gt;, a shape none of the object rules in this file unbox.
        /// </summary>
        [Serializable]
        internal sealed class IdentifierPositionOnlyRule : FSharpFunc<IParseState, object>
        {
            [global::System.Diagnostics.DebuggerNonUserCode]
            internal IdentifierPositionOnlyRule()
            {
            }

            public override object Invoke(IParseState parseState)
            {
                string item = (string)parseState.GetInput(1);
                Identifier item2 = (Identifier)parseState.GetInput(2);
                global::ParserHelper.SetCompilationUnitOffset(parseState);
                Position item3 = global::ParserHelper.TokenPosition.OfAbsolute(1, "FirstTokenAbsolute", parseState);
                Tuple<Identifier, Position> item4 = new Tuple<Identifier, Position>(item2, item3);
                return item4;
            }

            internal static readonly IdentifierPositionOnlyRule Instance = new IdentifierPositionOnlyRule();
        }

        /// <summary>
        /// Same layout as IdentifierStringReferenceRule. Its Tuple&lt;Identifier, Reference,
        /// Position&gt; fits NewPageCustomizationRule.
        /// </summary>
        [Serializable]
        internal sealed class IdentifierStringReferenceOnlyRule : FSharpFunc<IParseState, object>
        {
            [global::System.Diagnostics.DebuggerNonUserCode]
            internal IdentifierStringReferenceOnlyRule()
            {
            }

            public override object Invoke(IParseState parseState)
            {
                string item = (string)parseState.GetInput(1);
                Identifier item2 = (Identifier)parseState.GetInput(2);
                string item3 = (string)parseState.GetInput(3);
                Reference item4 = (Reference)parseState.GetInput(4);
                global::ParserHelper.SetCompilationUnitOffset(parseState);
                Position item5 = global::ParserHelper.TokenPosition.OfAbsolute(1, "FirstTokenAbsolute", parseState);
                Tuple<Identifier, Reference, Position> item6 = new Tuple<Identifier, Reference, Position>(item2, item4, item5);
                return item6;
            }

            internal static readonly IdentifierStringReferenceOnlyRule Instance = new IdentifierStringReferenceOnlyRule();
        }

        /// <summary>
        /// One more int-and-Identifier header producing Tuple&lt;int, Identifier, Position&gt;,
        /// after the offset call and the symbol 1 position lookup.
        /// </summary>
        [Serializable]
        internal sealed class IdentifierNumberPositionThirdRule : FSharpFunc<IParseState, object>
        {
            [global::System.Diagnostics.DebuggerNonUserCode]
            internal IdentifierNumberPositionThirdRule()
            {
            }

            public override object Invoke(IParseState parseState)
            {
                string item = (string)parseState.GetInput(1);
                int item2 = (int)parseState.GetInput(2);
                Identifier item3 = (Identifier)parseState.GetInput(3);
                global::ParserHelper.SetCompilationUnitOffset(parseState);
                Position item4 = global::ParserHelper.TokenPosition.OfAbsolute(1, "FirstTokenAbsolute", parseState);
                Tuple<int, Identifier, Position> item5 = new Tuple<int, Identifier, Position>(item2, item3, item4);
                return item5;
            }

            internal static readonly IdentifierNumberPositionThirdRule Instance = new IdentifierNumberPositionThirdRule();
        }

        /// <summary>
        /// Reads the int, the Identifier and the Reference from symbols 2, 3 and 5, and returns the
        /// four-element tuple used by the extension rules.
        /// </summary>
        [Serializable]
        internal sealed class IdentifierNumberStringReferenceAltRule : FSharpFunc<IParseState, object>
        {
            [global::System.Diagnostics.DebuggerNonUserCode]
            internal IdentifierNumberStringReferenceAltRule()
            {
            }

            public override object Invoke(IParseState parseState)
            {
                string item = (string)parseState.GetInput(1);
                int item2 = (int)parseState.GetInput(2);
                Identifier item3 = (Identifier)parseState.GetInput(3);
                string item4 = (string)parseState.GetInput(4);
                Reference item5 = (Reference)parseState.GetInput(5);
                global::ParserHelper.SetCompilationUnitOffset(parseState);
                Position item6 = global::ParserHelper.TokenPosition.OfAbsolute(1, "FirstTokenAbsolute", parseState);
                Tuple<int, Identifier, Reference, Position> item7 = new Tuple<int, Identifier, Reference, Position>(item2, item3, item5, item6);
                return item7;
            }

            internal static readonly IdentifierNumberStringReferenceAltRule Instance = new IdentifierNumberStringReferenceAltRule();
        }

        /// <summary>
        /// Identifier-only header with the same two-element result as IdentifierPositionOnlyRule.
        /// </summary>
        [Serializable]
        internal sealed class IdentifierPositionPairRule : FSharpFunc<IParseState, object>
        {
            [global::System.Diagnostics.DebuggerNonUserCode]
            internal IdentifierPositionPairRule()
            {
            }

            public override object Invoke(IParseState parseState)
            {
                string item = (string)parseState.GetInput(1);
                Identifier item2 = (Identifier)parseState.GetInput(2);
                global::ParserHelper.SetCompilationUnitOffset(parseState);
                Position item3 = global::ParserHelper.TokenPosition.OfAbsolute(1, "FirstTokenAbsolute", parseState);
                Tuple<Identifier, Position> item4 = new Tuple<Identifier, Position>(item2, item3);
                return item4;
            }

            internal static readonly IdentifierPositionPairRule Instance = new IdentifierPositionPairRule();
        }

        /// <summary>
        /// Same behaviour as IdentifierPositionPairRule: an Identifier from symbol 2 paired with
        /// the start position of symbol 1.
        /// </summary>
        [Serializable]
        internal sealed class IdentifierPositionPairAltRule : FSharpFunc<IParseState, object>
        {
            [global::System.Diagnostics.DebuggerNonUserCode]
            internal IdentifierPositionPairAltRule()
            {
            }

            public override object Invoke(IParseState parseState)
            {
                string item = (string)parseState.GetInput(1);
                Identifier item2 = (Identifier)parseState.GetInput(2);
                global::ParserHelper.SetCompilationUnitOffset(parseState);
                Position item3 = global::ParserHelper.TokenPosition.OfAbsolute(1, "FirstTokenAbsolute", parseState);
                Tuple<Identifier, Position> item4 = new Tuple<Identifier, Position>(item2, item3);
                return item4;
            }

            internal static readonly IdentifierPositionPairAltRule Instance = new IdentifierPositionPairAltRule();
        }

        /// <summary>
        /// Header for a one-symbol production. Symbol 1 is only cast to string, and the result is
        /// just its start position.
        /// </summary>
        [Serializable]
        internal sealed class PositionOnlyRule : FSharpFunc<IParseState, object>
        {
            [global::System.Diagnostics.DebuggerNonUserCode]
            internal PositionOnlyRule()
            {
            }

            public override object Invoke(IParseState parseState)
            {
                string item = (string)parseState.GetInput(1);
                global::ParserHelper.SetCompilationUnitOffset(parseState);
                Position item2 = global::ParserHelper.TokenPosition.OfAbsolute(1, "FirstTokenAbsolute", parseState);
                // The Position is returned boxed on its own, not in a tuple, so a consumer must
                // unbox it as Position.
                return item2;
            }

            internal static readonly PositionOnlyRule Instance = new PositionOnlyRule();
        }

        /// <summary>
        /// Builds a table node from a header tuple in symbol 1 and a table body in symbol 3. Symbol
        /// 2 is not read, and symbol 4 supplies only the end position.
        /// </summary>
        [Serializable]
        internal sealed class NewTableRule : FSharpFunc<IParseState, object>
        {
            [global::System.Diagnostics.DebuggerNonUserCode]
            internal NewTableRule()
            {
            }

            public override object Invoke(IParseState parseState)
            {
                // Expects the tuple from an int-and-Identifier header rule. A header with a
                // different shape, such as the four-element reference tuple, makes UnboxGeneric
                // throw here.
                Tuple<int, Identifier, Position> tuple = LanguagePrimitives.IntrinsicFunctions.UnboxGeneric<Tuple<int, Identifier, Position>>(parseState.GetInput(1));
                // The body tuple holds the properties, fields, keys, optional field groups and a
                // nested tuple of variable, procedure and event declarations with a position
                // array. It is passed on unchanged as sectionDefinition.
                Tuple<Property, Fields, Keys, FSharpOption<FieldGroups>, Tuple<FSharpList<VariableDeclarations>, ProcedureDeclaration, EventDeclaration, ImmutableArray<Position>>> sectionDefinition = LanguagePrimitives.IntrinsicFunctions.UnboxGeneric<Tuple<Property, Fields, Keys, FSharpOption<FieldGroups>, Tuple<FSharpList<VariableDeclarations>, ProcedureDeclaration, EventDeclaration, ImmutableArray<Position>>>>(parseState.GetInput(3));
                Position item = tuple.Item3;
                int item2 = tuple.Item1;
                Identifier item3 = tuple.Item2;
                // The end comes from symbol 4 with the "LastTokenAbsolute" selector. The span
                // therefore runs from the header's first token to symbol 4's last token.
                Position pos = global::ParserHelper.TokenPosition.OfAbsolute(4, "LastTokenAbsolute", parseState);
                // Only the identifier's Name reaches the node. For a header tuple (18, id, p1) and
                // end p2, the call is NewTable(18, id.Name, body, AlPositions.Of(p1, p2)).
                return AlObject.NewTable(item2, item3.Name, sectionDefinition, AlPositions.Of(item, pos));
            }

            internal static readonly NewTableRule Instance = new NewTableRule();
        }

        /// <summary>
        /// Table extension: the Reference in the header names the extended object, and it is always
        /// typed as a table.
        /// </summary>
        [Serializable]
        internal sealed class NewTableExtensionRule : FSharpFunc<IParseState, object>
        {
            [global::System.Diagnostics.DebuggerNonUserCode]
            internal NewTableExtensionRule()
            {
            }

            public override object Invoke(IParseState parseState)
            {
                Tuple<int, Identifier, Reference, Position> tuple = LanguagePrimitives.IntrinsicFunctions.UnboxGeneric<Tuple<int, Identifier, Reference, Position>>(parseState.GetInput(1));
                Tuple<Property, Fields, Keys, FSharpOption<FieldGroups>, Tuple<FSharpList<VariableDeclarations>, ProcedureDeclaration, EventDeclaration, ImmutableArray<Position>>> sectionDefinition = LanguagePrimitives.IntrinsicFunctions.UnboxGeneric<Tuple<Property, Fields, Keys, FSharpOption<FieldGroups>, Tuple<FSharpList<VariableDeclarations>, ProcedureDeclaration, EventDeclaration, ImmutableArray<Position>>>>(parseState.GetInput(3));
                Reference item = tuple.Item3;
                Position item2 = tuple.Item4;
                int item3 = tuple.Item1;
                Identifier item4 = tuple.Item2;
                Position pos = global::ParserHelper.TokenPosition.OfAbsolute(4, "LastTokenAbsolute", parseState);
                // The header's Reference is wrapped as ObjectType.Table regardless of its text.
                // Item4 of the header, the start position, is paired with the end of symbol 4.
                return AlObject.NewTableExtension(item3, item4.Name, new ObjectReference(ObjectType.Table, item), sectionDefinition, AlPositions.Of(item2, pos));
            }

            internal static readonly NewTableExtensionRule Instance = new NewTableExtensionRule();
        }

        /// <summary>
        /// Codeunit: the header's object-reference list passes straight into the node, so an empty
        /// list from EmptyObjectListRule yields a codeunit with no references.
        /// </summary>
        [Serializable]
        internal sealed class NewCodeunitRule : FSharpFunc<IParseState, object>
        {
            [global::System.Diagnostics.DebuggerNonUserCode]
            internal NewCodeunitRule()
            {
            }

            public override object Invoke(IParseState parseState)
            {
                Tuple<int, Identifier, FSharpList<ObjectReference>, Position> tuple = LanguagePrimitives.IntrinsicFunctions.UnboxGeneric<Tuple<int, Identifier, FSharpList<ObjectReference>, Position>>(parseState.GetInput(1));
                // The codeunit body is lighter than a table body: properties plus the same nested
                // declarations tuple, with no fields or keys.
                Tuple<Property, Tuple<FSharpList<VariableDeclarations>, ProcedureDeclaration, EventDeclaration, ImmutableArray<Position>>> variant = LanguagePrimitives.IntrinsicFunctions.UnboxGeneric<Tuple<Property, Tuple<FSharpList<VariableDeclarations>, ProcedureDeclaration, EventDeclaration, ImmutableArray<Position>>>>(parseState.GetInput(3));
                Position item = tuple.Item4;
                int item2 = tuple.Item1;
                FSharpList<ObjectReference> item3 = tuple.Item3;
                Identifier item4 = tuple.Item2;
                Position pos = global::ParserHelper.TokenPosition.OfAbsolute(4, "LastTokenAbsolute", parseState);
                // For a header (50100, id, [o1], p1) and end p2, the call is NewCodeunit(50100,
                // id.Name, [o1], body, AlPositions.Of(p1, p2)).
                return AlObject.NewCodeunit(item2, item4.Name, item3, variant, AlPositions.Of(item, pos));
            }

            internal static readonly NewCodeunitRule Instance = new NewCodeunitRule();
        }

        /// <summary>
        /// Interface: the header has no number, and the node gets a name, a reference list and a
        /// body of properties and procedure declarations.
        /// </summary>
        [Serializable]
        internal sealed class NewInterfaceRule : FSharpFunc<IParseState, object>
        {
            [global::System.Diagnostics.DebuggerNonUserCode]
            internal NewInterfaceRule()
            {
            }

            public override object Invoke(IParseState parseState)
            {
                // Expects Tuple<Identifier, FSharpList<ObjectReference>, Position> with the
                // identifier first. That order differs from the codeunit header, so the two cannot
                // be swapped.
                Tuple<Identifier, FSharpList<ObjectReference>, Position> tuple = LanguagePrimitives.IntrinsicFunctions.UnboxGeneric<Tuple<Identifier, FSharpList<ObjectReference>, Position>>(parseState.GetInput(1));
                Tuple<Property, ProcedureDeclaration> method = LanguagePrimitives.IntrinsicFunctions.UnboxGeneric<Tuple<Property, ProcedureDeclaration>>(parseState.GetInput(3));
                Position item = tuple.Item3;
                Identifier item2 = tuple.Item1;
                FSharpList<ObjectReference> item3 = tuple.Item2;
                Position pos = global::ParserHelper.TokenPosition.OfAbsolute(4, "LastTokenAbsolute", parseState);
                // AlObject.NewInterface takes no number argument, unlike the table, page and
                // codeunit constructors.
                return AlObject.NewInterface(item2.Name, item3, method, AlPositions.Of(item, pos));
            }

            internal static readonly NewInterfaceRule Instance = new NewInterfaceRule();
        }

        /// <summary>
        /// Page: same header shape as a table, but the body carries optional layout, actions and
        /// views, each wrapped in FSharpOption so an absent section stays None.
        /// </summary>
        [Serializable]
        internal sealed class NewPageRule : FSharpFunc<IParseState, object>
        {
            [global::System.Diagnostics.DebuggerNonUserCode]
            internal NewPageRule()
            {
            }

            public override object Invoke(IParseState parseState)
            {
                Tuple<int, Identifier, Position> tuple = LanguagePrimitives.IntrinsicFunctions.UnboxGeneric<Tuple<int, Identifier, Position>>(parseState.GetInput(1));
                Tuple<Property, FSharpOption<PageLayout>, FSharpOption<PageActions>, FSharpOption<PageViews>, Tuple<FSharpList<VariableDeclarations>, ProcedureDeclaration, EventDeclaration, ImmutableArray<Position>>> sectionDefinition = LanguagePrimitives.IntrinsicFunctions.UnboxGeneric<Tuple<Property, FSharpOption<PageLayout>, FSharpOption<PageActions>, FSharpOption<PageViews>, Tuple<FSharpList<VariableDeclarations>, ProcedureDeclaration, EventDeclaration, ImmutableArray<Position>>>>(parseState.GetInput(3));
                Position item = tuple.Item3;
                int item2 = tuple.Item1;
                Identifier item3 = tuple.Item2;
                Position pos = global::ParserHelper.TokenPosition.OfAbsolute(4, "LastTokenAbsolute", parseState);
                // Span and argument order match NewTableRule: number, name, body, then
                // AlPositions.Of(start, end).
                return AlObject.NewPage(item2, item3.Name, sectionDefinition, AlPositions.Of(item, pos));
            }

            internal static readonly NewPageRule Instance = new NewPageRule();
        }

        /// <summary>
        /// Page extension: its body uses the PageExtension* section types instead of the page ones,
        /// and the extended reference is always typed as a page.
        /// </summary>
        [Serializable]
        internal sealed class NewPageExtensionRule : FSharpFunc<IParseState, object>
        {
            [global::System.Diagnostics.DebuggerNonUserCode]
            internal NewPageExtensionRule()
            {
            }

            public override object Invoke(IParseState parseState)
            {
                Tuple<int, Identifier, Reference, Position> tuple = LanguagePrimitives.IntrinsicFunctions.UnboxGeneric<Tuple<int, Identifier, Reference, Position>>(parseState.GetInput(1));
                Tuple<Property, FSharpOption<PageExtensionLayout>, FSharpOption<PageExtensionActions>, FSharpOption<PageExtensionViews>, Tuple<FSharpList<VariableDeclarations>, ProcedureDeclaration, EventDeclaration, ImmutableArray<Position>>> sectionDefinition = LanguagePrimitives.IntrinsicFunctions.UnboxGeneric<Tuple<Property, FSharpOption<PageExtensionLayout>, FSharpOption<PageExtensionActions>, FSharpOption<PageExtensionViews>, Tuple<FSharpList<VariableDeclarations>, ProcedureDeclaration, EventDeclaration, ImmutableArray<Position>>>>(parseState.GetInput(3));
                Reference item = tuple.Item3;
                Position item2 = tuple.Item4;
                int item3 = tuple.Item1;
                Identifier item4 = tuple.Item2;
                Position pos = global::ParserHelper.TokenPosition.OfAbsolute(4, "LastTokenAbsolute", parseState);
                // The Reference from the header becomes ObjectReference(ObjectType.Page, r) before
                // it is passed on as the extended object.
                return AlObject.NewPageExtension(item3, item4.Name, new ObjectReference(ObjectType.Page, item), sectionDefinition, AlPositions.Of(item2, pos));
            }

            internal static readonly NewPageExtensionRule Instance = new NewPageExtensionRule();
        }

        /// <summary>
        /// Page customization: a numberless header and a body of properties and optional extension
        /// layout, actions and views. Unlike the other bodies here, it has no declarations tuple.
        /// </summary>
        [Serializable]
        internal sealed class NewPageCustomizationRule : FSharpFunc<IParseState, object>
        {
            [global::System.Diagnostics.DebuggerNonUserCode]
            internal NewPageCustomizationRule()
            {
            }

            public override object Invoke(IParseState parseState)
            {
                Tuple<Identifier, Reference, Position> tuple = LanguagePrimitives.IntrinsicFunctions.UnboxGeneric<Tuple<Identifier, Reference, Position>>(parseState.GetInput(1));
                // The four-element body has no fifth declarations element. Unboxing a page
                // extension body here would throw.
                Tuple<Property, FSharpOption<PageExtensionLayout>, FSharpOption<PageExtensionActions>, FSharpOption<PageExtensionViews>> sectionDefinition = LanguagePrimitives.IntrinsicFunctions.UnboxGeneric<Tuple<Property, FSharpOption<PageExtensionLayout>, FSharpOption<PageExtensionActions>, FSharpOption<PageExtensionViews>>>(parseState.GetInput(3));
                Reference item = tuple.Item2;
                Position pos = tuple.Item3;
                Identifier item2 = tuple.Item1;
                Position pos2 = global::ParserHelper.TokenPosition.OfAbsolute(4, "LastTokenAbsolute", parseState);
                ObjectType val = ObjectType.Page;
                ObjectReference extendsObject = new ObjectReference(val, item);
                // The extended object is built as a page reference, as in NewPageExtensionRule.
                // The span runs from the header's start to the end of symbol 4.
                return AlObject.NewPageCustomization(item2.Name, extendsObject, sectionDefinition, AlPositions.Of(pos, pos2));
            }

            internal static readonly NewPageCustomizationRule Instance = new NewPageCustomizationRule();
        }

        [Serializable]
        internal sealed partial class FallbackParseRule : FSharpFunc<IParseState, object>
        {
            /// <summary>
            /// Internal and parameterless like every rule constructor in this file, so instances
            /// are made only inside the assembly.
            /// </summary>
            [global::System.Diagnostics.DebuggerNonUserCode]
            internal FallbackParseRule()
            {
            }
        }
    }
}
