/*
 * Turns each reduced property rule of the parser into a Property syntax value. Every nested class
 * is a stateless FSharpFunc from FSharp.Text.Parsing's IParseState to object. Its Invoke reads the
 * right-hand-side symbols of the matched rule with GetInput, whose index counts from 1, converts
 * them to the types those symbols carry, and returns the built node boxed as object. Source
 * locations come from ParserHelper.TokenPositions.Of, which takes pairs of symbol index and symbol
 * name. Each class exposes one shared Instance, and the sequence actions chain properties
 * pairwise, putting PropertyEmpty where a side is absent.
 */
using Microsoft.FSharp.Core;
using Microsoft.FSharp.Collections;
using System;
using System.Collections.Immutable;

namespace Vallavan.Syntax
{
    using TokenPositions = ImmutableArray<Position>;

    public static partial class Parser
    {
        /// <summary>
        /// Yields PropertyEmpty for an empty production and reads nothing from the parse state, so
        /// it works whatever symbols the rule has.
        /// </summary>
        [Serializable]
        internal sealed class EmptyPropertyAction : FSharpFunc<FSharp.Text.Parsing.IParseState, object>
        {
            /// <summary>
            /// The constructor is empty and marked DebuggerNonUserCode, so a debugger steps over
            /// it; the class keeps no state, and the Instance field below is the one object this
            /// file creates.
            /// </summary>
            [global::System.Diagnostics.DebuggerNonUserCode()]
            internal EmptyPropertyAction()
            {
            }
            public override object Invoke(FSharp.Text.Parsing.IParseState parseState)
            {
                return Property.PropertyEmpty;
            }
            /// <summary>
            /// One shared object is enough because Invoke uses only its argument; the Serializable
            /// mark on the class lets an object graph that holds it be serialized.
            /// </summary>
            internal static readonly EmptyPropertyAction Instance = new EmptyPropertyAction();
        }
        /// <summary>
        /// Passes through the Property already built for symbol 1 unchanged, so the wrapping rule
        /// adds no node of its own.
        /// </summary>
        [Serializable]
        internal sealed class PropertyUnwrap : FSharpFunc<FSharp.Text.Parsing.IParseState, object>
        {
            [global::System.Diagnostics.DebuggerNonUserCode()]
            internal PropertyUnwrap()
            {
            }
            public override object Invoke(FSharp.Text.Parsing.IParseState parseState)
            {
                // UnboxGeneric fails with a cast error if symbol 1 does not hold a Property.
                return LanguagePrimitives.IntrinsicFunctions.UnboxGeneric<Property>(parseState.GetInput(1));
            }
            internal static readonly PropertyUnwrap Instance = new PropertyUnwrap();
        }
        /// <summary>
        /// Joins two properties separated by a semicolon: symbol 1 is the left Property, symbol 3
        /// the right, and symbol 2 is the semicolon whose position is recorded.
        /// </summary>
        [Serializable]
        internal sealed class PropertySequenceBoth : FSharpFunc<FSharp.Text.Parsing.IParseState, object>
        {
            [global::System.Diagnostics.DebuggerNonUserCode()]
            internal PropertySequenceBoth()
            {
            }
            public override object Invoke(FSharp.Text.Parsing.IParseState parseState)
            {
                Property n = LanguagePrimitives.IntrinsicFunctions.UnboxGeneric<Property>(parseState.GetInput(1));
                Property p = LanguagePrimitives.IntrinsicFunctions.UnboxGeneric<Property>(parseState.GetInput(3));
                // The tuple order is left, right, positions; when symbol 1 is itself a sequence
                // the result nests, so repeated joins form a binary tree of PropertySequence nodes
                // rather than a flat list.
                return Property.NewPropertySequence(new ValueTuple<Property, Property, TokenPositions>(n, p, global::ParserHelper.TokenPositions.Of(2, "T_SEMICOLON", parseState)));
            }
            internal static readonly PropertySequenceBoth Instance = new PropertySequenceBoth();
        }
        /// <summary>
        /// Handles a semicolon followed by a property: symbol 1 is the semicolon and symbol 2 the
        /// property, so the left slot gets PropertyEmpty to keep the same three-part sequence shape
        /// as PropertySequenceBoth.
        /// </summary>
        [Serializable]
        internal sealed class PropertySequenceTrailing : FSharpFunc<FSharp.Text.Parsing.IParseState, object>
        {
            [global::System.Diagnostics.DebuggerNonUserCode()]
            internal PropertySequenceTrailing()
            {
            }
            public override object Invoke(FSharp.Text.Parsing.IParseState parseState)
            {
                Property p = LanguagePrimitives.IntrinsicFunctions.UnboxGeneric<Property>(parseState.GetInput(2));
                // The semicolon is symbol 1 here, not 2 as in PropertySequenceBoth; if the rule's
                // symbol order changes, both the GetInput index and this position index have to
                // move together.
                return Property.NewPropertySequence(new ValueTuple<Property, Property, TokenPositions>(Property.PropertyEmpty, p, global::ParserHelper.TokenPositions.Of(1, "T_SEMICOLON", parseState)));
            }
            internal static readonly PropertySequenceTrailing Instance = new PropertySequenceTrailing();
        }
        /// <summary>
        /// Same pass-through as PropertyUnwrap, returning symbol 1's Property as it is.
        /// </summary>
        [Serializable]
        internal sealed class PropertyForward : FSharpFunc<FSharp.Text.Parsing.IParseState, object>
        {
            [global::System.Diagnostics.DebuggerNonUserCode()]
            internal PropertyForward()
            {
            }
            public override object Invoke(FSharp.Text.Parsing.IParseState parseState)
            {
                return LanguagePrimitives.IntrinsicFunctions.UnboxGeneric<Property>(parseState.GetInput(1));
            }
            internal static readonly PropertyForward Instance = new PropertyForward();
        }
        /// <summary>
        /// Builds an enum-literal property whose name position is labelled T_TYPE: symbol 1 is the
        /// name text, symbol 2 the equals sign, and symbol 3 an Identifier holding the value.
        /// </summary>
        [Serializable]
        internal sealed class EnumLiteralWithTypeProperty : FSharpFunc<FSharp.Text.Parsing.IParseState, object>
        {
            [global::System.Diagnostics.DebuggerNonUserCode()]
            internal EnumLiteralWithTypeProperty()
            {
            }
            public override object Invoke(FSharp.Text.Parsing.IParseState parseState)
            {
                // Direct casts throw InvalidCastException if the symbols carry other types, and a
                // null name would fail at Trim.
                string s = (string)(object)parseState.GetInput(1);
                Identifier b = (Identifier)(object)parseState.GetInput(3);
                // Trim('"') strips every leading and trailing double quote, not just one pair, so
                // the text "\"Caption\"" becomes Caption, while a quote in the middle stays.
                Identifier p = new Identifier(s.Trim('"'), global::ParserHelper.TokenPosition.Of(1, "T_TYPE", parseState));
                // The three positions are listed in symbol order, one for each right-hand-side
                // symbol of this rule.
                ImmutableArray<Position> tokenPositions = global::ParserHelper.TokenPositions.Of(1, "PropertyName", 2, "T_EQUAL", 3, "PropertyValue", parseState);
                // The value's Name is trimmed the same way, so a quoted value and a bare one give
                // the same string.
                string v = b.Name.Trim('"');
                return Property.NewEnumLiteralProperty(new ValueTuple<Identifier, string, TokenPositions>(p, v, tokenPositions));
            }
            internal static readonly EnumLiteralWithTypeProperty Instance = new EnumLiteralWithTypeProperty();
        }
        /// <summary>
        /// Returns PropertyEmpty just like EmptyPropertyAction, for another production.
        /// </summary>
        [Serializable]
        internal sealed class NoPropertyAction : FSharpFunc<FSharp.Text.Parsing.IParseState, object>
        {
            [global::System.Diagnostics.DebuggerNonUserCode()]
            internal NoPropertyAction()
            {
            }
            public override object Invoke(FSharp.Text.Parsing.IParseState parseState)
            {
                return Property.PropertyEmpty;
            }
            internal static readonly NoPropertyAction Instance = new NoPropertyAction();
        }
        /// <summary>
        /// Another pass-through that returns symbol 1's Property unchanged.
        /// </summary>
        [Serializable]
        internal sealed class PropertyPassThrough2 : FSharpFunc<FSharp.Text.Parsing.IParseState, object>
        {
            [global::System.Diagnostics.DebuggerNonUserCode()]
            internal PropertyPassThrough2()
            {
            }
            public override object Invoke(FSharp.Text.Parsing.IParseState parseState)
            {
                return LanguagePrimitives.IntrinsicFunctions.UnboxGeneric<Property>(parseState.GetInput(1));
            }
            internal static readonly PropertyPassThrough2 Instance = new PropertyPassThrough2();
        }
        /// <summary>
        /// Builds the same left, right and semicolon-position sequence as PropertySequenceBoth,
        /// from symbols 1, 3 and 2.
        /// </summary>
        [Serializable]
        internal sealed class PropertySequenceJoin : FSharpFunc<FSharp.Text.Parsing.IParseState, object>
        {
            [global::System.Diagnostics.DebuggerNonUserCode()]
            internal PropertySequenceJoin()
            {
            }
            public override object Invoke(FSharp.Text.Parsing.IParseState parseState)
            {
                Property n = LanguagePrimitives.IntrinsicFunctions.UnboxGeneric<Property>(parseState.GetInput(1));
                Property p = LanguagePrimitives.IntrinsicFunctions.UnboxGeneric<Property>(parseState.GetInput(3));
                return Property.NewPropertySequence(new ValueTuple<Property, Property, TokenPositions>(n, p, global::ParserHelper.TokenPositions.Of(2, "T_SEMICOLON", parseState)));
            }
            internal static readonly PropertySequenceJoin Instance = new PropertySequenceJoin();
        }
        /// <summary>
        /// Same shape as PropertySequenceTrailing: empty left side, property from symbol 2,
        /// semicolon position from symbol 1.
        /// </summary>
        [Serializable]
        internal sealed class PropertySequenceTail2 : FSharpFunc<FSharp.Text.Parsing.IParseState, object>
        {
            [global::System.Diagnostics.DebuggerNonUserCode()]
            internal PropertySequenceTail2()
            {
            }
            public override object Invoke(FSharp.Text.Parsing.IParseState parseState)
            {
                Property p = LanguagePrimitives.IntrinsicFunctions.UnboxGeneric<Property>(parseState.GetInput(2));
                return Property.NewPropertySequence(new ValueTuple<Property, Property, TokenPositions>(Property.PropertyEmpty, p, global::ParserHelper.TokenPositions.Of(1, "T_SEMICOLON", parseState)));
            }
            internal static readonly PropertySequenceTail2 Instance = new PropertySequenceTail2();
        }
        /// <summary>
        /// Builds a BooleanProperty from a name that is already an Identifier at symbol 1 and a
        /// bool at symbol 3; unlike the rules below, it makes no new Identifier and trims no
        /// quotes.
        /// </summary>
        [Serializable]
        internal sealed class BooleanPropertyRule : FSharpFunc<FSharp.Text.Parsing.IParseState, object>
        {
            [global::System.Diagnostics.DebuggerNonUserCode()]
            internal BooleanPropertyRule()
            {
            }
            public override object Invoke(FSharp.Text.Parsing.IParseState parseState)
            {
                Identifier i = (Identifier)(object)parseState.GetInput(1);
                // This cast unboxes; it throws InvalidCastException if symbol 3 is not a boxed
                // bool, and NullReferenceException if it is null.
                bool b = (bool)(object)parseState.GetInput(3);
                ImmutableArray<Position> tokenPositions = global::ParserHelper.TokenPositions.Of(1, "PropertyName", 2, "T_EQUAL", 3, "PropertyValue", parseState);
                return Property.NewBooleanProperty(new ValueTuple<Identifier, bool, TokenPositions>(i, b, tokenPositions));
            }
            internal static readonly BooleanPropertyRule Instance = new BooleanPropertyRule();
        }
        /// <summary>
        /// Pairs the property name from symbol 1 with a CalcFormula value already parsed at symbol
        /// 3.
        /// </summary>
        [Serializable]
        internal sealed class CalcFormulaPropertyRule : FSharpFunc<FSharp.Text.Parsing.IParseState, object>
        {
            [global::System.Diagnostics.DebuggerNonUserCode()]
            internal CalcFormulaPropertyRule()
            {
            }
            public override object Invoke(FSharp.Text.Parsing.IParseState parseState)
            {
                string s = (string)(object)parseState.GetInput(1);
                CalcFormula c = LanguagePrimitives.IntrinsicFunctions.UnboxGeneric<CalcFormula>(parseState.GetInput(3));
                // Each rule of this kind builds its own Identifier from the trimmed name text and
                // the position of symbol 1, labelled with the token name that rule expects there.
                Identifier p = new Identifier(s.Trim('"'), global::ParserHelper.TokenPosition.Of(1, "T_PROPERTYTYPE_CALCFORMULA", parseState));
                ImmutableArray<Position> tokenPositions = global::ParserHelper.TokenPositions.Of(1, "PropertyName", 2, "T_EQUAL", 3, "PropertyValue", parseState);
                return Property.NewCalcFormulaProperty(new ValueTuple<Identifier, CalcFormula, TokenPositions>(p, c, tokenPositions));
            }
            internal static readonly CalcFormulaPropertyRule Instance = new CalcFormulaPropertyRule();
        }
        /// <summary>
        /// Wraps an Expression from symbol 3 in an ExpressionProperty without evaluating it.
        /// </summary>
        [Serializable]
        internal sealed class ClientSideBooleanExpressionRule : FSharpFunc<FSharp.Text.Parsing.IParseState, object>
        {
            [global::System.Diagnostics.DebuggerNonUserCode()]
            internal ClientSideBooleanExpressionRule()
            {
            }
            public override object Invoke(FSharp.Text.Parsing.IParseState parseState)
            {
                string s = (string)(object)parseState.GetInput(1);
                Expression e = LanguagePrimitives.IntrinsicFunctions.UnboxGeneric<Expression>(parseState.GetInput(3));
                Identifier p = new Identifier(s.Trim('"'), global::ParserHelper.TokenPosition.Of(1, "T_PROPERTYTYPE_CLIENTSIDEBOOLEANEXPRESSION", parseState));
                ImmutableArray<Position> tokenPositions = global::ParserHelper.TokenPositions.Of(1, "PropertyName", 2, "T_EQUAL", 3, "PropertyValue", parseState);
                // tokenPositions[2] is the third entry of the array; it is passed on its own as
                // the value's position and also inside the whole array, and indexing throws if Of
                // returned fewer than three positions.
                return Property.NewExpressionProperty(new ValueTuple<Identifier, Expression, Position, TokenPositions>(p, e, tokenPositions[2], tokenPositions));
            }
            internal static readonly ClientSideBooleanExpressionRule Instance = new ClientSideBooleanExpressionRule();
        }
        /// <summary>
        /// Reads a list of Expressions at symbol 3 and hands name, list and positions to
        /// PropertyFactory.CommaSeparatedEnumLiterals, which chooses the Property it returns.
        /// </summary>
        [Serializable]
        internal sealed class CommaSeparatedEnumLiteralsRule : FSharpFunc<FSharp.Text.Parsing.IParseState, object>
        {
            [global::System.Diagnostics.DebuggerNonUserCode()]
            internal CommaSeparatedEnumLiteralsRule()
            {
            }
            public override object Invoke(FSharp.Text.Parsing.IParseState parseState)
            {
                string s = (string)(object)parseState.GetInput(1);
                FSharpList<Expression> e = LanguagePrimitives.IntrinsicFunctions.UnboxGeneric<FSharpList<Expression>>(parseState.GetInput(3));
                Identifier p = new Identifier(s.Trim('"'), global::ParserHelper.TokenPosition.Of(1, "T_PROPERTYTYPE_COMMASEPARATEDENUMLITERALS", parseState));
                ImmutableArray<Position> tokenPositions = global::ParserHelper.TokenPositions.Of(1, "PropertyName", 2, "T_EQUAL", 3, "PropertyValue", parseState);
                return Vallavan.ALParser.Common.PropertyFactory.CommaSeparatedEnumLiterals(p, e, tokenPositions);
            }
            internal static readonly CommaSeparatedEnumLiteralsRule Instance = new CommaSeparatedEnumLiteralsRule();
        }
        /// <summary>
        /// Keeps the list of field Identifiers from symbol 3 in a FieldListProperty; an empty F#
        /// list is stored as it is.
        /// </summary>
        [Serializable]
        internal sealed class CommaSeparatedFieldsRule : FSharpFunc<FSharp.Text.Parsing.IParseState, object>
        {
            [global::System.Diagnostics.DebuggerNonUserCode()]
            internal CommaSeparatedFieldsRule()
            {
            }
            public override object Invoke(FSharp.Text.Parsing.IParseState parseState)
            {
                string s = (string)(object)parseState.GetInput(1);
                FSharpList<Identifier> i = LanguagePrimitives.IntrinsicFunctions.UnboxGeneric<FSharpList<Identifier>>(parseState.GetInput(3));
                Identifier p = new Identifier(s.Trim('"'), global::ParserHelper.TokenPosition.Of(1, "T_PROPERTYTYPE_COMMASEPARATEDFIELDS", parseState));
                ImmutableArray<Position> tokenPositions = global::ParserHelper.TokenPositions.Of(1, "PropertyName", 2, "T_EQUAL", 3, "PropertyValue", parseState);
                return Property.NewFieldListProperty(new ValueTuple<Identifier, FSharpList<Identifier>, TokenPositions>(p, i, tokenPositions));
            }
            internal static readonly CommaSeparatedFieldsRule Instance = new CommaSeparatedFieldsRule();
        }
        /// <summary>
        /// Keeps the list of QualifiedNameEqualsQualifiedName pairs from symbol 3 in an
        /// InterfaceImplementationsProperty, in the order the list holds them.
        /// </summary>
        [Serializable]
        internal sealed class InterfaceImplementationsRule : FSharpFunc<FSharp.Text.Parsing.IParseState, object>
        {
            [global::System.Diagnostics.DebuggerNonUserCode()]
            internal InterfaceImplementationsRule()
            {
            }
            public override object Invoke(FSharp.Text.Parsing.IParseState parseState)
            {
                string s = (string)(object)parseState.GetInput(1);
                FSharpList<QualifiedNameEqualsQualifiedName> i = LanguagePrimitives.IntrinsicFunctions.UnboxGeneric<FSharpList<QualifiedNameEqualsQualifiedName>>(parseState.GetInput(3));
                Identifier p = new Identifier(s.Trim('"'), global::ParserHelper.TokenPosition.Of(1, "T_PROPERTYTYPE_INTERFACEIMPLEMENTATIONS", parseState));
                ImmutableArray<Position> tokenPositions = global::ParserHelper.TokenPositions.Of(1, "PropertyName", 2, "T_EQUAL", 3, "PropertyValue", parseState);
                return Property.NewInterfaceImplementationsProperty(new ValueTuple<Identifier, FSharpList<QualifiedNameEqualsQualifiedName>, TokenPositions>(p, i, tokenPositions));
            }
            internal static readonly InterfaceImplementationsRule Instance = new InterfaceImplementationsRule();
        }
        /// <summary>
        /// Like CommaSeparatedEnumLiteralsRule, delegates building to PropertyFactory, here with a
        /// list of Reference values from symbol 3.
        /// </summary>
        [Serializable]
        internal sealed class CommaSeparatedReferencesRule : FSharpFunc<FSharp.Text.Parsing.IParseState, object>
        {
            [global::System.Diagnostics.DebuggerNonUserCode()]
            internal CommaSeparatedReferencesRule()
            {
            }
            public override object Invoke(FSharp.Text.Parsing.IParseState parseState)
            {
                string s = (string)(object)parseState.GetInput(1);
                FSharpList<Reference> i = LanguagePrimitives.IntrinsicFunctions.UnboxGeneric<FSharpList<Reference>>(parseState.GetInput(3));
                Identifier p = new Identifier(s.Trim('"'), global::ParserHelper.TokenPosition.Of(1, "T_PROPERTYTYPE_COMMASEPARATEDREFERENCES", parseState));
                ImmutableArray<Position> tokenPositions = global::ParserHelper.TokenPositions.Of(1, "PropertyName", 2, "T_EQUAL", 3, "PropertyValue", parseState);
                return Vallavan.ALParser.Common.PropertyFactory.CommaSeparatedReferences(p, i, tokenPositions);
            }
            internal static readonly CommaSeparatedReferencesRule Instance = new CommaSeparatedReferencesRule();
        }
        /// <summary>
        /// Stores a list of IdentifierEqualsString pairs as a MultiLanguageProperty; the name
        /// position is labelled with the identifier-equals-string list token.
        /// </summary>
        [Serializable]
        internal sealed class MultiLanguageRule : FSharpFunc<FSharp.Text.Parsing.IParseState, object>
        {
            [global::System.Diagnostics.DebuggerNonUserCode()]
            internal MultiLanguageRule()
            {
            }
            public override object Invoke(FSharp.Text.Parsing.IParseState parseState)
            {
                string s = (string)(object)parseState.GetInput(1);
                FSharpList<IdentifierEqualsString> i = LanguagePrimitives.IntrinsicFunctions.UnboxGeneric<FSharpList<IdentifierEqualsString>>(parseState.GetInput(3));
                Identifier p = new Identifier(s.Trim('"'), global::ParserHelper.TokenPosition.Of(1, "T_PROPERTYTYPE_COMMASEPARATEDIDENTIFIEREQUALSSTRINGLIST", parseState));
                ImmutableArray<Position> tokenPositions = global::ParserHelper.TokenPositions.Of(1, "PropertyName", 2, "T_EQUAL", 3, "PropertyValue", parseState);
                return Property.NewMultiLanguageProperty(new ValueTuple<Identifier, FSharpList<IdentifierEqualsString>, TokenPositions>(p, i, tokenPositions));
            }
            internal static readonly MultiLanguageRule Instance = new MultiLanguageRule();
        }
        /// <summary>
        /// Flattens the literal Expressions at symbol 3 into one string with
        /// ParserHelper.PrintLiteralExpCommaList, so the result is a plain StringProperty and the
        /// separate list items are not kept.
        /// </summary>
        [Serializable]
        internal sealed class CommaSeparatedLiteralsRule : FSharpFunc<FSharp.Text.Parsing.IParseState, object>
        {
            [global::System.Diagnostics.DebuggerNonUserCode()]
            internal CommaSeparatedLiteralsRule()
            {
            }
            public override object Invoke(FSharp.Text.Parsing.IParseState parseState)
            {
                string s = (string)(object)parseState.GetInput(1);
                FSharpList<Expression> e = LanguagePrimitives.IntrinsicFunctions.UnboxGeneric<FSharpList<Expression>>(parseState.GetInput(3));
                Identifier p = new Identifier(s.Trim('"'), global::ParserHelper.TokenPosition.Of(1, "T_PROPERTYTYPE_COMMASEPARATEDIDENTIFIERORLITERAL", parseState));
                string s2 = global::ParserHelper.PrintLiteralExpCommaList(e);
                ImmutableArray<Position> tokenPositions = global::ParserHelper.TokenPositions.Of(1, "PropertyName", 2, "T_EQUAL", 3, "PropertyValue", parseState);
                return Property.NewStringProperty(new ValueTuple<Identifier, string, TokenPositions>(p, s2, tokenPositions));
            }
            internal static readonly CommaSeparatedLiteralsRule Instance = new CommaSeparatedLiteralsRule();
        }
        /// <summary>
        /// Collapses a list of strings at symbol 3 into one StringProperty value.
        /// </summary>
        [Serializable]
        internal sealed class CommaSeparatedStringsRule : FSharpFunc<FSharp.Text.Parsing.IParseState, object>
        {
            [global::System.Diagnostics.DebuggerNonUserCode()]
            internal CommaSeparatedStringsRule()
            {
            }
            public override object Invoke(FSharp.Text.Parsing.IParseState parseState)
            {
                string s = (string)(object)parseState.GetInput(1);
                FSharpList<string> l = LanguagePrimitives.IntrinsicFunctions.UnboxGeneric<FSharpList<string>>(parseState.GetInput(3));
                Identifier p = new Identifier(s.Trim('"'), global::ParserHelper.TokenPosition.Of(1, "T_PROPERTYTYPE_COMMASEPARATEDSTRINGS", parseState));
                // String.concat joins with a comma and a space: ["A"; "B"; "C"] gives "A, B, C", a
                // one-item list gives that item, and an empty list gives an empty string.
                string str = Microsoft.FSharp.Core.StringModule.Concat(", ", l);
                ImmutableArray<Position> tokenPositions = global::ParserHelper.TokenPositions.Of(1, "PropertyName", 2, "T_EQUAL", 3, "PropertyValue", parseState);
                return Property.NewStringProperty(new ValueTuple<Identifier, string, TokenPositions>(p, str, tokenPositions));
            }
            internal static readonly CommaSeparatedStringsRule Instance = new CommaSeparatedStringsRule();
        }
        /// <summary>
        /// Builds a LinkProperty from the Condition list at symbol 3.
        /// </summary>
        [Serializable]
        internal sealed class DataItemLinkRule : FSharpFunc<FSharp.Text.Parsing.IParseState, object>
        {
            [global::System.Diagnostics.DebuggerNonUserCode()]
            internal DataItemLinkRule()
            {
            }
            public override object Invoke(FSharp.Text.Parsing.IParseState parseState)
            {
                string s = (string)(object)parseState.GetInput(1);
                FSharpList<Condition> c = LanguagePrimitives.IntrinsicFunctions.UnboxGeneric<FSharpList<Condition>>(parseState.GetInput(3));
                Identifier p = new Identifier(s.Trim('"'), global::ParserHelper.TokenPosition.Of(1, "T_PROPERTYTYPE_DATAITEMLINK", parseState));
                ImmutableArray<Position> tokenPositions = global::ParserHelper.TokenPositions.Of(1, "PropertyName", 2, "T_EQUAL", 3, "PropertyValue", parseState);
                return Property.NewLinkProperty(new ValueTuple<Identifier, FSharpList<Condition>, TokenPositions>(p, c, tokenPositions));
            }
            internal static readonly DataItemLinkRule Instance = new DataItemLinkRule();
        }
        /// <summary>
        /// Stores the value text at symbol 3 unchanged as a string: it is neither trimmed nor
        /// parsed into numbers.
        /// </summary>
        [Serializable]
        internal sealed class DecimalPlacesRule : FSharpFunc<FSharp.Text.Parsing.IParseState, object>
        {
            [global::System.Diagnostics.DebuggerNonUserCode()]
            internal DecimalPlacesRule()
            {
            }
            public override object Invoke(FSharp.Text.Parsing.IParseState parseState)
            {
                string s = (string)(object)parseState.GetInput(1);
                string s2 = (string)(object)parseState.GetInput(3);
                Identifier p = new Identifier(s.Trim('"'), global::ParserHelper.TokenPosition.Of(1, "T_PROPERTYTYPE_DECIMALPLACES", parseState));
                ImmutableArray<Position> tokenPositions = global::ParserHelper.TokenPositions.Of(1, "PropertyName", 2, "T_EQUAL", 3, "PropertyValue", parseState);
                return Property.NewStringProperty(new ValueTuple<Identifier, string, TokenPositions>(p, s2, tokenPositions));
            }
            internal static readonly DecimalPlacesRule Instance = new DecimalPlacesRule();
        }
        /// <summary>
        /// Same steps as EnumLiteralWithTypeProperty, but the name position is labelled
        /// T_PROPERTYTYPE_ENUMLITERAL.
        /// </summary>
        [Serializable]
        internal sealed class EnumLiteralRule : FSharpFunc<FSharp.Text.Parsing.IParseState, object>
        {
            [global::System.Diagnostics.DebuggerNonUserCode()]
            internal EnumLiteralRule()
            {
            }
            public override object Invoke(FSharp.Text.Parsing.IParseState parseState)
            {
                string s = (string)(object)parseState.GetInput(1);
                Identifier i = (Identifier)(object)parseState.GetInput(3);
                Identifier s2 = new Identifier(s.Trim('"'), global::ParserHelper.TokenPosition.Of(1, "T_PROPERTYTYPE_ENUMLITERAL", parseState));
                ImmutableArray<Position> tokenPositions = global::ParserHelper.TokenPositions.Of(1, "PropertyName", 2, "T_EQUAL", 3, "PropertyValue", parseState);
                string v = i.Name.Trim('"');
                return Property.NewEnumLiteralProperty(new ValueTuple<Identifier, string, TokenPositions>(s2, v, tokenPositions));
            }
            internal static readonly EnumLiteralRule Instance = new EnumLiteralRule();
        }
        /// <summary>
        /// Produces the same LinkProperty case as DataItemLinkRule, and only the token label for
        /// the name position differs, so the Property case alone does not tell the two apart; the
        /// name Identifier does.
        /// </summary>
        [Serializable]
        internal sealed class FiltersRule : FSharpFunc<FSharp.Text.Parsing.IParseState, object>
        {
            [global::System.Diagnostics.DebuggerNonUserCode()]
            internal FiltersRule()
            {
            }
            public override object Invoke(FSharp.Text.Parsing.IParseState parseState)
            {
                string s = (string)(object)parseState.GetInput(1);
                FSharpList<Condition> c = LanguagePrimitives.IntrinsicFunctions.UnboxGeneric<FSharpList<Condition>>(parseState.GetInput(3));
                Identifier p = new Identifier(s.Trim('"'), global::ParserHelper.TokenPosition.Of(1, "T_PROPERTYTYPE_FILTERS", parseState));
                ImmutableArray<Position> tokenPositions = global::ParserHelper.TokenPositions.Of(1, "PropertyName", 2, "T_EQUAL", 3, "PropertyValue", parseState);
                return Property.NewLinkProperty(new ValueTuple<Identifier, FSharpList<Condition>, TokenPositions>(p, c, tokenPositions));
            }
            internal static readonly FiltersRule Instance = new FiltersRule();
        }
        /// <summary>
        /// Turns an Identifier at symbol 3 into a StringProperty holding its name.
        /// </summary>
        [Serializable]
        internal sealed class ImageRule : FSharpFunc<FSharp.Text.Parsing.IParseState, object>
        {
            [global::System.Diagnostics.DebuggerNonUserCode()]
            internal ImageRule()
            {
            }
            public override object Invoke(FSharp.Text.Parsing.IParseState parseState)
            {
                string s = (string)(object)parseState.GetInput(1);
                Identifier id = (Identifier)(object)parseState.GetInput(3);
                Identifier id2 = new Identifier(s.Trim('"'), global::ParserHelper.TokenPosition.Of(1, "T_PROPERTYTYPE_IMAGE", parseState));
                ImmutableArray<Position> tokenPositions = global::ParserHelper.TokenPositions.Of(1, "PropertyName", 2, "T_EQUAL", 3, "PropertyValue", parseState);
                // Here the value loses single quotes, not double: 'Edit' becomes Edit, and any
                // double quotes in the value are kept.
                string v = id.Name.Trim('\'');
                return Property.NewStringProperty(new ValueTuple<Identifier, string, TokenPositions>(id2, v, tokenPositions));
            }
            internal static readonly ImageRule Instance = new ImageRule();
        }
        /// <summary>
        /// Unboxes symbol 3 as an int, so the digits must already be converted before this action
        /// runs; a boxed long or string there throws InvalidCastException.
        /// </summary>
        [Serializable]
        internal sealed class Int32LiteralRule : FSharpFunc<FSharp.Text.Parsing.IParseState, object>
        {
            [global::System.Diagnostics.DebuggerNonUserCode()]
            internal Int32LiteralRule()
            {
            }
            public override object Invoke(FSharp.Text.Parsing.IParseState parseState)
            {
                string s = (string)(object)parseState.GetInput(1);
                int i = (int)(object)parseState.GetInput(3);
                Identifier p = new Identifier(s.Trim('"'), global::ParserHelper.TokenPosition.Of(1, "T_PROPERTYTYPE_INT32LITERAL", parseState));
                ImmutableArray<Position> tokenPositions = global::ParserHelper.TokenPositions.Of(1, "PropertyName", 2, "T_EQUAL", 3, "PropertyValue", parseState);
                return Property.NewIntProperty(new ValueTuple<Identifier, int, TokenPositions>(p, i, tokenPositions));
            }
            internal static readonly Int32LiteralRule Instance = new Int32LiteralRule();
        }
        /// <summary>
        /// Covers a value written with a leading minus: symbol 3 is the minus sign and the number
        /// moves to symbol 4, so both the GetInput index and the position list shift by one
        /// compared with Int32LiteralRule.
        /// </summary>
        [Serializable]
        internal sealed class NegativeInt32LiteralRule : FSharpFunc<FSharp.Text.Parsing.IParseState, object>
        {
            [global::System.Diagnostics.DebuggerNonUserCode()]
            internal NegativeInt32LiteralRule()
            {
            }
            public override object Invoke(FSharp.Text.Parsing.IParseState parseState)
            {
                string s = (string)(object)parseState.GetInput(1);
                int i = (int)(object)parseState.GetInput(4);
                Identifier p = new Identifier(s.Trim('"'), global::ParserHelper.TokenPosition.Of(1, "T_PROPERTYTYPE_INT32LITERAL", parseState));
                ImmutableArray<Position> tokenPositions = global::ParserHelper.TokenPositions.Of(1, "PropertyName", 2, "T_EQUAL", 3, "T_MINUS", 4, "PropertyValue", parseState);
                // The sign is applied here: a literal 5 becomes -5, and for any value from 0 to
                // int.MaxValue the negation stays in range.
                return Property.NewIntProperty(new ValueTuple<Identifier, int, TokenPositions>(p, -i, tokenPositions));
            }
            internal static readonly NegativeInt32LiteralRule Instance = new NegativeInt32LiteralRule();
        }
        /// <summary>
        /// Keeps the value as an Expression in an ExpressionProperty without evaluating it, passing
        /// symbol 3's position separately as ClientSideBooleanExpressionRule does.
        /// </summary>
        [Serializable]
        internal sealed class IntegerExpressionRule : FSharpFunc<FSharp.Text.Parsing.IParseState, object>
        {
            [global::System.Diagnostics.DebuggerNonUserCode()]
            internal IntegerExpressionRule()
            {
            }
            public override object Invoke(FSharp.Text.Parsing.IParseState parseState)
            {
                string s = (string)(object)parseState.GetInput(1);
                Expression e = LanguagePrimitives.IntrinsicFunctions.UnboxGeneric<Expression>(parseState.GetInput(3));
                Identifier p = new Identifier(s.Trim('"'), global::ParserHelper.TokenPosition.Of(1, "T_PROPERTYTYPE_INTEGEREXPRESSION", parseState));
                ImmutableArray<Position> tokenPositions = global::ParserHelper.TokenPositions.Of(1, "PropertyName", 2, "T_EQUAL", 3, "PropertyValue", parseState);
                return Property.NewExpressionProperty(new ValueTuple<Identifier, Expression, Position, TokenPositions>(p, e, tokenPositions[2], tokenPositions));
            }
            internal static readonly IntegerExpressionRule Instance = new IntegerExpressionRule();
        }
        [Serializable]
        internal sealed partial class ParseStateFunction : FSharpFunc<FSharp.Text.Parsing.IParseState, object>
        {
            [global::System.Diagnostics.DebuggerNonUserCode()]
            internal ParseStateFunction()
            {
            }
        }
    }
}
