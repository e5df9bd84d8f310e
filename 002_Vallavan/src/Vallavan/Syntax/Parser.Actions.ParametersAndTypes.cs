/*
 * Supplies the semantic actions that an FSharp.Text.Parsing (FsYacc) parser runs when it reduces
 * productions for parameters, return types, type definitions, flags and simple lists. Each nested
 * class is an F# function object: Invoke reads the values of the production's right-hand-side
 * symbols by 1-based position through parseState.GetInput, casts or unboxes them to the expected
 * types, and returns one object that becomes the value of the left-hand side. Lists are built from
 * a single-element case plus a prepend case that conses onto a tail list produced by an earlier
 * reduction. Each class exposes one static Instance, so one object can serve every reduction of
 * its rule.
 */
using System;
using Microsoft.FSharp.Core;
using Vallavan.Syntax;
using Serilog;
using Microsoft.FSharp.Collections;

namespace Vallavan.Syntax
{
    using System;
    using System.Collections.Immutable;

    public static partial class Parser{

    internal sealed partial class DefaultParseAction : Microsoft.FSharp.Core.FSharpFunc<FSharp.Text.Parsing.IParseState, System.Object> {
        /// <summary>
        /// Single shared instance, created when the type is first initialised; other parts of the
        /// partial class supply the Invoke behaviour.
        /// </summary>
        internal static readonly Parser.DefaultParseAction Instance = new Parser.DefaultParseAction();
    }

    /// <summary>
    /// The class declares no instance fields, so serialization has nothing to copy; the static
    /// Instance is not part of an object's serialized state.
    /// </summary>
    [Serializable]
    internal sealed class SingleParameterPairList : Microsoft.FSharp.Core.FSharpFunc<FSharp.Text.Parsing.IParseState, System.Object> {
        /// <summary>
        /// Tells the debugger to treat the empty constructor as non-user code, so stepping skips
        /// it.
        /// </summary>
        [System.Diagnostics.DebuggerNonUserCodeAttribute()]
        internal SingleParameterPairList() {
        }
        /// <summary>
        /// Builds a one-element list from the pair at slots 1 and 2. For example, a by-reference
        /// marker followed by identifier x gives [(ByReference, x)]. This is the base case that
        /// ParameterPairPrepend extends.
        /// </summary>
        public override System.Object Invoke(FSharp.Text.Parsing.IParseState parseState) {
            ParameterEvaluation _1 = (ParameterEvaluation)parseState.GetInput(1);
            Vallavan.Syntax.Identifier _2 = (Vallavan.Syntax.Identifier)parseState.GetInput(2);
            return Microsoft.FSharp.Collections.FSharpList<Tuple<ParameterEvaluation, Vallavan.Syntax.Identifier>>.Cons(new Tuple<ParameterEvaluation, Vallavan.Syntax.Identifier>(_1, _2), Microsoft.FSharp.Collections.FSharpList<Tuple<ParameterEvaluation, Vallavan.Syntax.Identifier>>.Empty);
        }
        /// <summary>
        /// One instance serves all reductions because Invoke keeps nothing between calls and reads
        /// only its argument.
        /// </summary>
        internal static readonly Parser.SingleParameterPairList Instance = new Parser.SingleParameterPairList();
    }

    [Serializable]
    internal sealed class ParameterPairPrepend : Microsoft.FSharp.Core.FSharpFunc<FSharp.Text.Parsing.IParseState, System.Object> {
        [System.Diagnostics.DebuggerNonUserCodeAttribute()]
        internal ParameterPairPrepend() {
        }
        /// <summary>
        /// Conses the pair from slots 1 and 2 onto the list already reduced at slot 4; slot 3 is
        /// not read. Because the tail is reduced first and the new pair goes to the front, source
        /// order is kept. For example, pair (ByValue, a) prepended to [(ByReference, b)] gives
        /// [(ByValue, a); (ByReference, b)].
        /// </summary>
        public override System.Object Invoke(FSharp.Text.Parsing.IParseState parseState) {
            ParameterEvaluation _1 = (ParameterEvaluation)parseState.GetInput(1);
            Vallavan.Syntax.Identifier _2 = (Vallavan.Syntax.Identifier)parseState.GetInput(2);
            // UnboxGeneric is the F# unbox, so a slot holding a value of another type raises a
            // cast exception instead of producing a wrong list.
            Microsoft.FSharp.Collections.FSharpList<Tuple<ParameterEvaluation, Vallavan.Syntax.Identifier>> _4 = Microsoft.FSharp.Core.LanguagePrimitives.IntrinsicFunctions.UnboxGeneric<Microsoft.FSharp.Collections.FSharpList<Tuple<ParameterEvaluation, Vallavan.Syntax.Identifier>>>(parseState.GetInput(4));
            return Microsoft.FSharp.Collections.FSharpList<Tuple<ParameterEvaluation, Vallavan.Syntax.Identifier>>.Cons(new Tuple<ParameterEvaluation, Vallavan.Syntax.Identifier>(_1, _2), _4);
        }
        internal static readonly Parser.ParameterPairPrepend Instance = new Parser.ParameterPairPrepend();
    }

    [Serializable]
    internal sealed class ParameterDeclaration2 : Microsoft.FSharp.Core.FSharpFunc<FSharp.Text.Parsing.IParseState, System.Object> {
        [System.Diagnostics.DebuggerNonUserCodeAttribute()]
        internal ParameterDeclaration2() {
        }
        /// <summary>
        /// Combines the pair list at slot 1 with the TypeDefinition at slot 3; slot 2 is not read.
        /// ParserHelper.ToParameterDeclaration receives both together with their source positions,
        /// so each name in the list is declared with the same type.
        /// </summary>
        public override System.Object Invoke(FSharp.Text.Parsing.IParseState parseState) {
            Microsoft.FSharp.Collections.FSharpList<Tuple<ParameterEvaluation, Vallavan.Syntax.Identifier>> _1 = Microsoft.FSharp.Core.LanguagePrimitives.IntrinsicFunctions.UnboxGeneric<Microsoft.FSharp.Collections.FSharpList<Tuple<ParameterEvaluation, Vallavan.Syntax.Identifier>>>(parseState.GetInput(1));
            TypeDefinition _3 = Microsoft.FSharp.Core.LanguagePrimitives.IntrinsicFunctions.UnboxGeneric<TypeDefinition>(parseState.GetInput(3));
            // Each index is paired with a grammar symbol name, and TokenPositions.Of uses both to
            // gather positions from the parse state for slots 1 and 3.
            ImmutableArray<Position> positions = ParserHelper.TokenPositions.Of(1, "ParameterEvaluationDeclarationIdentifierCommaList", 3, "TypeDefinition", parseState);
            return ParserHelper.ToParameterDeclaration(_1, _3, positions);
        }
        internal static readonly Parser.ParameterDeclaration2 Instance = new Parser.ParameterDeclaration2();
    }

    [Serializable]
    internal sealed class ByValueParameter : Microsoft.FSharp.Core.FSharpFunc<FSharp.Text.Parsing.IParseState, System.Object> {
        [System.Diagnostics.DebuggerNonUserCodeAttribute()]
        internal ByValueParameter() {
        }
        public override System.Object Invoke(FSharp.Text.Parsing.IParseState parseState) {
            // Reads no inputs, so it fits a production with no marker token; the parameter is
            // recorded as passed by value.
            return ParameterEvaluation.ByValue;
        }
        internal static readonly Parser.ByValueParameter Instance = new Parser.ByValueParameter();
    }

    [Serializable]
    internal sealed class ByReferenceParameter : Microsoft.FSharp.Core.FSharpFunc<FSharp.Text.Parsing.IParseState, System.Object> {
        [System.Diagnostics.DebuggerNonUserCodeAttribute()]
        internal ByReferenceParameter() {
        }
        /// <summary>
        /// Only the position of the T_VAR token at slot 1 is kept in the ByReference case. The
        /// token text read into _1 does not reach the result.
        /// </summary>
        public override System.Object Invoke(FSharp.Text.Parsing.IParseState parseState) {
            System.String _1 = (System.String)parseState.GetInput(1);
            return ParameterEvaluation.NewByReference(ParserHelper.TokenPositions.Of(1, "T_VAR", parseState));
        }
        internal static readonly Parser.ByReferenceParameter Instance = new Parser.ByReferenceParameter();
    }

    [Serializable]
    internal sealed class NullValue : Microsoft.FSharp.Core.FSharpFunc<FSharp.Text.Parsing.IParseState, System.Object> {
        [System.Diagnostics.DebuggerNonUserCodeAttribute()]
        internal NullValue() {
        }
        /// <summary>
        /// Returns null as the left-hand-side value; when a later action reads this slot as an
        /// FSharpOption, null is how F# represents None.
        /// </summary>
        public override System.Object Invoke(FSharp.Text.Parsing.IParseState parseState) {
            return null;
        }
        internal static readonly Parser.NullValue Instance = new Parser.NullValue();
    }

    [Serializable]
    internal sealed class UnnamedReturnType : Microsoft.FSharp.Core.FSharpFunc<FSharp.Text.Parsing.IParseState, System.Object> {
        [System.Diagnostics.DebuggerNonUserCodeAttribute()]
        internal UnnamedReturnType() {
        }
        /// <summary>
        /// Slot 1 is the colon token and slot 2 the type. The colon's position is stored with the
        /// type in an UnNamedReturn, and the result is wrapped in Some, so a declared return type
        /// is always a present option.
        /// </summary>
        public override System.Object Invoke(FSharp.Text.Parsing.IParseState parseState) {
            TypeDefinition _2 = Microsoft.FSharp.Core.LanguagePrimitives.IntrinsicFunctions.UnboxGeneric<TypeDefinition>(parseState.GetInput(2));
            // The ValueTuple pairs the type with the colon positions, which is the shape
            // NewUnNamedReturn takes.
            ReturnType _1 = ReturnType.NewUnNamedReturn(new System.ValueTuple<TypeDefinition, ImmutableArray<Position>>(_2, ParserHelper.TokenPositions.Of(1, "T_COLON", parseState)));
            return Microsoft.FSharp.Core.FSharpOption<ReturnType>.Some(_1);
        }
        internal static readonly Parser.UnnamedReturnType Instance = new Parser.UnnamedReturnType();
    }

    [Serializable]
    internal sealed class NamedReturnType : Microsoft.FSharp.Core.FSharpFunc<FSharp.Text.Parsing.IParseState, System.Object> {
        [System.Diagnostics.DebuggerNonUserCodeAttribute()]
        internal NamedReturnType() {
        }
        /// <summary>
        /// Slot 1 names the returned value, slot 2 is the colon and slot 3 the type. The colon
        /// position comes from index 2 here, not 1 as in UnnamedReturnType, because the name comes
        /// first.
        /// </summary>
        public override System.Object Invoke(FSharp.Text.Parsing.IParseState parseState) {
            Vallavan.Syntax.Identifier _1 = (Vallavan.Syntax.Identifier)parseState.GetInput(1);
            TypeDefinition _3 = Microsoft.FSharp.Core.LanguagePrimitives.IntrinsicFunctions.UnboxGeneric<TypeDefinition>(parseState.GetInput(3));
            // The name, type and colon positions go into a NamedReturn, which is wrapped in Some
            // just like the unnamed form.
            ReturnType _2 = ReturnType.NewNamedReturn(new System.ValueTuple<Vallavan.Syntax.Identifier, TypeDefinition, ImmutableArray<Position>>(_1, _3, ParserHelper.TokenPositions.Of(2, "T_COLON", parseState)));
            return Microsoft.FSharp.Core.FSharpOption<ReturnType>.Some(_2);
        }
        internal static readonly Parser.NamedReturnType Instance = new Parser.NamedReturnType();
    }

    [Serializable]
    internal sealed class RecordReferenceType : Microsoft.FSharp.Core.FSharpFunc<FSharp.Text.Parsing.IParseState, System.Object> {
        [System.Diagnostics.DebuggerNonUserCodeAttribute()]
        internal RecordReferenceType() {
        }
        /// <summary>
        /// Slot 1 is a keyword token, slot 2 the referenced record and slot 3 a boxed boolean.
        /// CommonTypes.ParseRecordReferenceType builds the TypeDefinition from the reference and
        /// the flag; the keyword text does not reach it.
        /// </summary>
        public override System.Object Invoke(FSharp.Text.Parsing.IParseState parseState) {
            System.String _1 = (System.String)parseState.GetInput(1);
            Reference _2 = (Reference)parseState.GetInput(2);
            // A direct unboxing cast, so the slot must hold a boxed bool; null or any other type
            // throws.
            System.Boolean compound = (System.Boolean)parseState.GetInput(3);
            return Vallavan.ALParser.Common.CommonTypes.ParseRecordReferenceType(_2, compound);
        }
        internal static readonly Parser.RecordReferenceType Instance = new Parser.RecordReferenceType();
    }

    [Serializable]
    internal sealed class CodeunitType : Microsoft.FSharp.Core.FSharpFunc<FSharp.Text.Parsing.IParseState, System.Object> {
        [System.Diagnostics.DebuggerNonUserCodeAttribute()]
        internal CodeunitType() {
        }
        /// <summary>
        /// Keyword at slot 1, reference at slot 2. Only the reference reaches the codeunit
        /// TypeDefinition.
        /// </summary>
        public override System.Object Invoke(FSharp.Text.Parsing.IParseState parseState) {
            System.String _1 = (System.String)parseState.GetInput(1);
            Reference _2 = (Reference)parseState.GetInput(2);
            // No source positions are recorded for this type node, so anything that reads its
            // positions gets an empty array.
            return TypeDefinition.NewTypeCodeunit(_2, ImmutableArray<Position>.Empty);
        }
        internal static readonly Parser.CodeunitType Instance = new Parser.CodeunitType();
    }

    [Serializable]
    internal sealed class PageType : Microsoft.FSharp.Core.FSharpFunc<FSharp.Text.Parsing.IParseState, System.Object> {
        [System.Diagnostics.DebuggerNonUserCodeAttribute()]
        internal PageType() {
        }
        /// <summary>
        /// Same slot layout as CodeunitType: keyword at slot 1, reference at slot 2, and only the
        /// reference is kept.
        /// </summary>
        public override System.Object Invoke(FSharp.Text.Parsing.IParseState parseState) {
            System.String _1 = (System.String)parseState.GetInput(1);
            Reference _2 = (Reference)parseState.GetInput(2);
            // Empty positions, as in every object-reference type action that follows.
            return TypeDefinition.NewTypePage(_2, ImmutableArray<Position>.Empty);
        }
        internal static readonly Parser.PageType Instance = new Parser.PageType();
    }

    [Serializable]
    internal sealed class TestPageType : Microsoft.FSharp.Core.FSharpFunc<FSharp.Text.Parsing.IParseState, System.Object> {
        [System.Diagnostics.DebuggerNonUserCodeAttribute()]
        internal TestPageType() {
        }
        /// <summary>
        /// Reference at slot 2 becomes a test page TypeDefinition; the keyword at slot 1 is read
        /// but not stored.
        /// </summary>
        public override System.Object Invoke(FSharp.Text.Parsing.IParseState parseState) {
            System.String _1 = (System.String)parseState.GetInput(1);
            Reference _2 = (Reference)parseState.GetInput(2);
            return TypeDefinition.NewTypeTestPage(_2, ImmutableArray<Position>.Empty);
        }
        internal static readonly Parser.TestPageType Instance = new Parser.TestPageType();
    }

    [Serializable]
    internal sealed class TestRequestPageType : Microsoft.FSharp.Core.FSharpFunc<FSharp.Text.Parsing.IParseState, System.Object> {
        [System.Diagnostics.DebuggerNonUserCodeAttribute()]
        internal TestRequestPageType() {
        }
        /// <summary>
        /// Reference at slot 2 becomes a test request page TypeDefinition.
        /// </summary>
        public override System.Object Invoke(FSharp.Text.Parsing.IParseState parseState) {
            System.String _1 = (System.String)parseState.GetInput(1);
            Reference _2 = (Reference)parseState.GetInput(2);
            return TypeDefinition.NewTypeTestRequestPage(_2, ImmutableArray<Position>.Empty);
        }
        internal static readonly Parser.TestRequestPageType Instance = new Parser.TestRequestPageType();
    }

    [Serializable]
    internal sealed class ReportType : Microsoft.FSharp.Core.FSharpFunc<FSharp.Text.Parsing.IParseState, System.Object> {
        [System.Diagnostics.DebuggerNonUserCodeAttribute()]
        internal ReportType() {
        }
        /// <summary>
        /// Reference at slot 2 becomes a report TypeDefinition.
        /// </summary>
        public override System.Object Invoke(FSharp.Text.Parsing.IParseState parseState) {
            System.String _1 = (System.String)parseState.GetInput(1);
            Reference _2 = (Reference)parseState.GetInput(2);
            return TypeDefinition.NewTypeReport(_2, ImmutableArray<Position>.Empty);
        }
        internal static readonly Parser.ReportType Instance = new Parser.ReportType();
    }

    [Serializable]
    internal sealed class XmlPortType : Microsoft.FSharp.Core.FSharpFunc<FSharp.Text.Parsing.IParseState, System.Object> {
        [System.Diagnostics.DebuggerNonUserCodeAttribute()]
        internal XmlPortType() {
        }
        /// <summary>
        /// Reference at slot 2 becomes an XMLport TypeDefinition.
        /// </summary>
        public override System.Object Invoke(FSharp.Text.Parsing.IParseState parseState) {
            System.String _1 = (System.String)parseState.GetInput(1);
            Reference _2 = (Reference)parseState.GetInput(2);
            return TypeDefinition.NewTypeXMLport(_2, ImmutableArray<Position>.Empty);
        }
        internal static readonly Parser.XmlPortType Instance = new Parser.XmlPortType();
    }

    [Serializable]
    internal sealed class QueryType : Microsoft.FSharp.Core.FSharpFunc<FSharp.Text.Parsing.IParseState, System.Object> {
        [System.Diagnostics.DebuggerNonUserCodeAttribute()]
        internal QueryType() {
        }
        /// <summary>
        /// Reference at slot 2 becomes a query TypeDefinition.
        /// </summary>
        public override System.Object Invoke(FSharp.Text.Parsing.IParseState parseState) {
            System.String _1 = (System.String)parseState.GetInput(1);
            Reference _2 = (Reference)parseState.GetInput(2);
            return TypeDefinition.NewTypeQuery(_2, ImmutableArray<Position>.Empty);
        }
        internal static readonly Parser.QueryType Instance = new Parser.QueryType();
    }

    [Serializable]
    internal sealed class DotNetType : Microsoft.FSharp.Core.FSharpFunc<FSharp.Text.Parsing.IParseState, System.Object> {
        [System.Diagnostics.DebuggerNonUserCodeAttribute()]
        internal DotNetType() {
        }
        /// <summary>
        /// Slot 2 holds the identifier list of a dotted name. It is copied in list order into an
        /// ImmutableArray inside a QualifiedName, so identifiers A, B and C stay the parts A, B, C
        /// in that order.
        /// </summary>
        public override System.Object Invoke(FSharp.Text.Parsing.IParseState parseState) {
            System.String _1 = (System.String)parseState.GetInput(1);
            Microsoft.FSharp.Collections.FSharpList<Vallavan.Syntax.Identifier> _2 = Microsoft.FSharp.Core.LanguagePrimitives.IntrinsicFunctions.UnboxGeneric<Microsoft.FSharp.Collections.FSharpList<Vallavan.Syntax.Identifier>>(parseState.GetInput(2));
            return TypeDefinition.NewTypeDotNet(new QualifiedName(System.Collections.Immutable.ImmutableArray.CreateRange(_2)), ImmutableArray<Position>.Empty);
        }
        internal static readonly Parser.DotNetType Instance = new Parser.DotNetType();
    }

    [Serializable]
    internal sealed class EnumType : Microsoft.FSharp.Core.FSharpFunc<FSharp.Text.Parsing.IParseState, System.Object> {
        [System.Diagnostics.DebuggerNonUserCodeAttribute()]
        internal EnumType() {
        }
        /// <summary>
        /// Reference at slot 2 becomes an enum TypeDefinition.
        /// </summary>
        public override System.Object Invoke(FSharp.Text.Parsing.IParseState parseState) {
            System.String _1 = (System.String)parseState.GetInput(1);
            Reference _2 = (Reference)parseState.GetInput(2);
            return TypeDefinition.NewTypeEnum(_2, ImmutableArray<Position>.Empty);
        }
        internal static readonly Parser.EnumType Instance = new Parser.EnumType();
    }

    [Serializable]
    internal sealed class InterfaceType : Microsoft.FSharp.Core.FSharpFunc<FSharp.Text.Parsing.IParseState, System.Object> {
        [System.Diagnostics.DebuggerNonUserCodeAttribute()]
        internal InterfaceType() {
        }
        /// <summary>
        /// Reference at slot 2 becomes an interface TypeDefinition.
        /// </summary>
        public override System.Object Invoke(FSharp.Text.Parsing.IParseState parseState) {
            System.String _1 = (System.String)parseState.GetInput(1);
            Reference _2 = (Reference)parseState.GetInput(2);
            return TypeDefinition.NewTypeInterface(_2, ImmutableArray<Position>.Empty);
        }
        internal static readonly Parser.InterfaceType Instance = new Parser.InterfaceType();
    }

    [Serializable]
    internal sealed class ControlAddInType : Microsoft.FSharp.Core.FSharpFunc<FSharp.Text.Parsing.IParseState, System.Object> {
        [System.Diagnostics.DebuggerNonUserCodeAttribute()]
        internal ControlAddInType() {
        }
        /// <summary>
        /// Reference at slot 2 becomes a control add-in TypeDefinition.
        /// </summary>
        public override System.Object Invoke(FSharp.Text.Parsing.IParseState parseState) {
            System.String _1 = (System.String)parseState.GetInput(1);
            Reference _2 = (Reference)parseState.GetInput(2);
            return TypeDefinition.NewTypeControlAddIn(_2, ImmutableArray<Position>.Empty);
        }
        internal static readonly Parser.ControlAddInType Instance = new Parser.ControlAddInType();
    }

    [Serializable]
    internal sealed class OptionType : Microsoft.FSharp.Core.FSharpFunc<FSharp.Text.Parsing.IParseState, System.Object> {
        [System.Diagnostics.DebuggerNonUserCodeAttribute()]
        internal OptionType() {
        }
        /// <summary>
        /// Slot 2 is a list of optional identifiers, one per option member. A None entry keeps its
        /// place, so members [Some A; None; Some C] keep C in third position.
        /// </summary>
        public override System.Object Invoke(FSharp.Text.Parsing.IParseState parseState) {
            System.String _1 = (System.String)parseState.GetInput(1);
            Microsoft.FSharp.Collections.FSharpList<FSharpOption<Vallavan.Syntax.Identifier>> _2 = Microsoft.FSharp.Core.LanguagePrimitives.IntrinsicFunctions.UnboxGeneric<Microsoft.FSharp.Collections.FSharpList<FSharpOption<Vallavan.Syntax.Identifier>>>(parseState.GetInput(2));
            return TypeDefinition.NewTypeOption(_2, ImmutableArray<Position>.Empty);
        }
        internal static readonly Parser.OptionType Instance = new Parser.OptionType();
    }

    [Serializable]
    internal sealed class TextConstType : Microsoft.FSharp.Core.FSharpFunc<FSharp.Text.Parsing.IParseState, System.Object> {
        [System.Diagnostics.DebuggerNonUserCodeAttribute()]
        internal TextConstType() {
        }
        /// <summary>
        /// Slot 2 is the list of identifier-and-string pairs, which is stored unchanged in the text
        /// constant TypeDefinition.
        /// </summary>
        public override System.Object Invoke(FSharp.Text.Parsing.IParseState parseState) {
            System.String _1 = (System.String)parseState.GetInput(1);
            Microsoft.FSharp.Collections.FSharpList<IdentifierEqualsString> _2 = Microsoft.FSharp.Core.LanguagePrimitives.IntrinsicFunctions.UnboxGeneric<Microsoft.FSharp.Collections.FSharpList<IdentifierEqualsString>>(parseState.GetInput(2));
            return TypeDefinition.NewTypeTextConst(_2, ImmutableArray<Position>.Empty);
        }
        internal static readonly Parser.TextConstType Instance = new Parser.TextConstType();
    }

    [Serializable]
    internal sealed class ArrayType : Microsoft.FSharp.Core.FSharpFunc<FSharp.Text.Parsing.IParseState, System.Object> {
        [System.Diagnostics.DebuggerNonUserCodeAttribute()]
        internal ArrayType() {
        }
        /// <summary>
        /// Reads slot 1 (keyword), slot 3 (dimension list), slot 5 (a token string) and slot 6
        /// (element type); slots 2 and 4 are not read. Only the dimensions and element type reach
        /// the result. For example, dimensions [10; 20] with element type T give an array of T with
        /// those two sizes.
        /// </summary>
        public override System.Object Invoke(FSharp.Text.Parsing.IParseState parseState) {
            System.String _1 = (System.String)parseState.GetInput(1);
            // The variable is named _2 but reads slot 3; the names here follow their role in the
            // result, not the slot number.
            Microsoft.FSharp.Collections.FSharpList<int> _2 = Microsoft.FSharp.Core.LanguagePrimitives.IntrinsicFunctions.UnboxGeneric<Microsoft.FSharp.Collections.FSharpList<int>>(parseState.GetInput(3));
            System.String _4 = (System.String)parseState.GetInput(5);
            TypeDefinition _5 = Microsoft.FSharp.Core.LanguagePrimitives.IntrinsicFunctions.UnboxGeneric<TypeDefinition>(parseState.GetInput(6));
            return TypeDefinition.NewTypeArray(_2, _5, ImmutableArray<Position>.Empty);
        }
        internal static readonly Parser.ArrayType Instance = new Parser.ArrayType();
    }

    [Serializable]
    internal sealed class LabelType : Microsoft.FSharp.Core.FSharpFunc<FSharp.Text.Parsing.IParseState, System.Object> {
        [System.Diagnostics.DebuggerNonUserCodeAttribute()]
        internal LabelType() {
        }
        /// <summary>
        /// Slot 2 is the quoted label text. Trim removes every leading and trailing single quote,
        /// so 'Hello' becomes Hello and ''x'' becomes x. Quotes inside the text are left alone.
        /// </summary>
        public override System.Object Invoke(FSharp.Text.Parsing.IParseState parseState) {
            System.String _1 = (System.String)parseState.GetInput(1);
            System.String _2 = (System.String)parseState.GetInput(2);
            // Null for the attributes slot means the label has no attributes (None), unlike
            // LabelWithPropertiesType.
            return TypeDefinition.NewTypeLabel(_2.Trim('\''), null, ImmutableArray<Position>.Empty);
        }
        internal static readonly Parser.LabelType Instance = new Parser.LabelType();
    }

    [Serializable]
    internal sealed class LabelWithPropertiesType : Microsoft.FSharp.Core.FSharpFunc<FSharp.Text.Parsing.IParseState, System.Object> {
        [System.Diagnostics.DebuggerNonUserCodeAttribute()]
        internal LabelWithPropertiesType() {
        }
        /// <summary>
        /// Slot 2 is the quoted text and slot 4 the property list; slot 3 is not read. The
        /// properties become LabelAttributes before the label is built.
        /// </summary>
        public override System.Object Invoke(FSharp.Text.Parsing.IParseState parseState) {
            System.String _1 = (System.String)parseState.GetInput(1);
            System.String _2 = (System.String)parseState.GetInput(2);
            Microsoft.FSharp.Collections.FSharpList<Property> _4 = Microsoft.FSharp.Core.LanguagePrimitives.IntrinsicFunctions.UnboxGeneric<Microsoft.FSharp.Collections.FSharpList<Property>>(parseState.GetInput(4));
            // ToLabelAttributes returns an option, so a property list it does not map to
            // attributes can still give None, which NewTypeLabel accepts.
            FSharpOption<LabelAttributes> _3 = Vallavan.Syntax.Extensions.SyntaxExtensions.ToLabelAttributes(_4);
            return TypeDefinition.NewTypeLabel(_2.Trim('\''), _3, ImmutableArray<Position>.Empty);
        }
        internal static readonly Parser.LabelWithPropertiesType Instance = new Parser.LabelWithPropertiesType();
    }

    [Serializable]
    internal sealed class SizedType : Microsoft.FSharp.Core.FSharpFunc<FSharp.Text.Parsing.IParseState, System.Object> {
        [System.Diagnostics.DebuggerNonUserCodeAttribute()]
        internal SizedType() {
        }
        /// <summary>
        /// Slot 1 is a T_ID token and slot 3 an integer size. Double quotes are trimmed from both
        /// ends of the name, so "Code" with size 20 gives the name Code and Some(20).
        /// </summary>
        public override System.Object Invoke(FSharp.Text.Parsing.IParseState parseState) {
            System.String _1 = (System.String)parseState.GetInput(1);
            System.Int32 _3 = (System.Int32)parseState.GetInput(3);
            // Unlike the other type actions, the name keeps its T_ID token position.
            Identifier name = new Identifier(_1.Trim('"'), ParserHelper.TokenPosition.Of(1, "T_ID", parseState));
            return Vallavan.ALParser.Common.CommonTypes.ParseSizedType(name, FSharpOption<int>.Some(_3));
        }
        internal static readonly Parser.SizedType Instance = new Parser.SizedType();
    }

    [Serializable]
    internal sealed class GenericType : Microsoft.FSharp.Core.FSharpFunc<FSharp.Text.Parsing.IParseState, System.Object> {
        [System.Diagnostics.DebuggerNonUserCodeAttribute()]
        internal GenericType() {
        }
        /// <summary>
        /// Slot 1 is the generic type's name as raw token text and slot 4 the list of type
        /// arguments; slot 2 is read but not passed on. CommonTypes.ParseGenericType receives the
        /// text untrimmed.
        /// </summary>
        public override System.Object Invoke(FSharp.Text.Parsing.IParseState parseState) {
            System.String _1 = (System.String)parseState.GetInput(1);
            System.String _2 = (System.String)parseState.GetInput(2);
            Microsoft.FSharp.Collections.FSharpList<TypeDefinition> _4 = Microsoft.FSharp.Core.LanguagePrimitives.IntrinsicFunctions.UnboxGeneric<Microsoft.FSharp.Collections.FSharpList<TypeDefinition>>(parseState.GetInput(4));
            return Vallavan.ALParser.Common.CommonTypes.ParseGenericType(_1, _4);
        }
        internal static readonly Parser.GenericType Instance = new Parser.GenericType();
    }

    [Serializable]
    internal sealed class SimpleType : Microsoft.FSharp.Core.FSharpFunc<FSharp.Text.Parsing.IParseState, System.Object> {
        [System.Diagnostics.DebuggerNonUserCodeAttribute()]
        internal SimpleType() {
        }
        /// <summary>
        /// Only the identifier's Name is passed on; its position is dropped and empty positions are
        /// given instead.
        /// </summary>
        public override System.Object Invoke(FSharp.Text.Parsing.IParseState parseState) {
            Identifier _1 = (Identifier)parseState.GetInput(1);
            return Vallavan.ALParser.Common.CommonTypes.ParseSimpleType(_1.Name, ImmutableArray<Position>.Empty);
        }
        internal static readonly Parser.SimpleType Instance = new Parser.SimpleType();
    }

    [Serializable]
    internal sealed class FalseValue : Microsoft.FSharp.Core.FSharpFunc<FSharp.Text.Parsing.IParseState, System.Object> {
        [System.Diagnostics.DebuggerNonUserCodeAttribute()]
        internal FalseValue() {
        }
        public override System.Object Invoke(FSharp.Text.Parsing.IParseState parseState) {
            // Boxed false, for a production with no inputs, so an optional flag that is absent
            // reads as false.
            return false;
        }
        internal static readonly Parser.FalseValue Instance = new Parser.FalseValue();
    }

    [Serializable]
    internal sealed class TrueValue : Microsoft.FSharp.Core.FSharpFunc<FSharp.Text.Parsing.IParseState, System.Object> {
        [System.Diagnostics.DebuggerNonUserCodeAttribute()]
        internal TrueValue() {
        }
        /// <summary>
        /// Boxed true once the token at slot 1 is present; the token text itself does not matter.
        /// </summary>
        public override System.Object Invoke(FSharp.Text.Parsing.IParseState parseState) {
            System.String _1 = (System.String)parseState.GetInput(1);
            return true;
        }
        internal static readonly Parser.TrueValue Instance = new Parser.TrueValue();
    }

    [Serializable]
    internal sealed class EmptyStringList : Microsoft.FSharp.Core.FSharpFunc<FSharp.Text.Parsing.IParseState, System.Object> {
        [System.Diagnostics.DebuggerNonUserCodeAttribute()]
        internal EmptyStringList() {
        }
        public override System.Object Invoke(FSharp.Text.Parsing.IParseState parseState) {
            // Base case for a string list that may be empty.
            return Microsoft.FSharp.Collections.FSharpList<System.String>.Empty;
        }
        internal static readonly Parser.EmptyStringList Instance = new Parser.EmptyStringList();
    }

    [Serializable]
    internal sealed class SingleStringList : Microsoft.FSharp.Core.FSharpFunc<FSharp.Text.Parsing.IParseState, System.Object> {
        [System.Diagnostics.DebuggerNonUserCodeAttribute()]
        internal SingleStringList() {
        }
        /// <summary>
        /// A single string from slot 1 becomes a one-element list.
        /// </summary>
        public override System.Object Invoke(FSharp.Text.Parsing.IParseState parseState) {
            System.String _1 = (System.String)parseState.GetInput(1);
            return Microsoft.FSharp.Collections.FSharpList<System.String>.Cons(_1, Microsoft.FSharp.Collections.FSharpList<System.String>.Empty);
        }
        internal static readonly Parser.SingleStringList Instance = new Parser.SingleStringList();
    }

    [Serializable]
    internal sealed class StringListPrepend : Microsoft.FSharp.Core.FSharpFunc<FSharp.Text.Parsing.IParseState, System.Object> {
        [System.Diagnostics.DebuggerNonUserCodeAttribute()]
        internal StringListPrepend() {
        }
        /// <summary>
        /// Conses slot 1 onto the list at slot 3; slot 2 is not read. Given "a" and ["b"; "c"], the
        /// result is ["a"; "b"; "c"], so source order is kept.
        /// </summary>
        public override System.Object Invoke(FSharp.Text.Parsing.IParseState parseState) {
            System.String _1 = (System.String)parseState.GetInput(1);
            Microsoft.FSharp.Collections.FSharpList<System.String> _3 = Microsoft.FSharp.Core.LanguagePrimitives.IntrinsicFunctions.UnboxGeneric<Microsoft.FSharp.Collections.FSharpList<System.String>>(parseState.GetInput(3));
            return Microsoft.FSharp.Collections.FSharpList<System.String>.Cons(_1, _3);
        }
        internal static readonly Parser.StringListPrepend Instance = new Parser.StringListPrepend();
    }

    [Serializable]
    internal sealed class EmptyPropertyList : Microsoft.FSharp.Core.FSharpFunc<FSharp.Text.Parsing.IParseState, System.Object> {
        [System.Diagnostics.DebuggerNonUserCodeAttribute()]
        internal EmptyPropertyList() {
        }
        public override System.Object Invoke(FSharp.Text.Parsing.IParseState parseState) {
            // An empty property list, so actions such as LabelWithPropertiesType always receive a
            // list rather than null.
            return Microsoft.FSharp.Collections.FSharpList<Property>.Empty;
        }
        internal static readonly Parser.EmptyPropertyList Instance = new Parser.EmptyPropertyList();
    }

    [Serializable]
    internal sealed class SinglePropertyList : Microsoft.FSharp.Core.FSharpFunc<FSharp.Text.Parsing.IParseState, System.Object> {
        [System.Diagnostics.DebuggerNonUserCodeAttribute()]
        internal SinglePropertyList() {
        }
        public override System.Object Invoke(FSharp.Text.Parsing.IParseState parseState) {
            // Slot 1 holds one Property; UnboxGeneric checks its type before it becomes a
            // one-element list.
            Property _1 = Microsoft.FSharp.Core.LanguagePrimitives.IntrinsicFunctions.UnboxGeneric<Property>(parseState.GetInput(1));
            return Microsoft.FSharp.Collections.FSharpList<Property>.Cons(_1, Microsoft.FSharp.Collections.FSharpList<Property>.Empty);
        }
        internal static readonly Parser.SinglePropertyList Instance = new Parser.SinglePropertyList();
    }

    [Serializable]
    internal sealed class PropertyListPrepend : Microsoft.FSharp.Core.FSharpFunc<FSharp.Text.Parsing.IParseState, System.Object> {
        [System.Diagnostics.DebuggerNonUserCodeAttribute()]
        internal PropertyListPrepend() {
        }
        /// <summary>
        /// Prepends the property at slot 1 to the list at slot 3; slot 2 is not read. Because the
        /// new item goes to the front, the list keeps source order.
        /// </summary>
        public override System.Object Invoke(FSharp.Text.Parsing.IParseState parseState) {
            Property _1 = Microsoft.FSharp.Core.LanguagePrimitives.IntrinsicFunctions.UnboxGeneric<Property>(parseState.GetInput(1));
            Microsoft.FSharp.Collections.FSharpList<Property> _3 = Microsoft.FSharp.Core.LanguagePrimitives.IntrinsicFunctions.UnboxGeneric<Microsoft.FSharp.Collections.FSharpList<Property>>(parseState.GetInput(3));
            return Microsoft.FSharp.Collections.FSharpList<Property>.Cons(_1, _3);
        }
        internal static readonly Parser.PropertyListPrepend Instance = new Parser.PropertyListPrepend();
    }

    [Serializable]
    internal sealed class NullResult : Microsoft.FSharp.Core.FSharpFunc<FSharp.Text.Parsing.IParseState, System.Object> {
        [System.Diagnostics.DebuggerNonUserCodeAttribute()]
        internal NullResult() {
        }
        public override System.Object Invoke(FSharp.Text.Parsing.IParseState parseState) {
            // Same result as NullValue: a null value that a reader of an option slot treats as
            // None.
            return null;
        }
        internal static readonly Parser.NullResult Instance = new Parser.NullResult();
    }

    [Serializable]
    internal sealed class SomeIdentifier : Microsoft.FSharp.Core.FSharpFunc<FSharp.Text.Parsing.IParseState, System.Object> {
        [System.Diagnostics.DebuggerNonUserCodeAttribute()]
        internal SomeIdentifier() {
        }
        /// <summary>
        /// Wraps a present identifier in Some, so it can sit in a list of optional identifiers
        /// alongside absent ones.
        /// </summary>
        public override System.Object Invoke(FSharp.Text.Parsing.IParseState parseState) {
            Identifier _1 = (Identifier)parseState.GetInput(1);
            return FSharpOption<Identifier>.Some(_1);
        }
        internal static readonly Parser.SomeIdentifier Instance = new Parser.SomeIdentifier();
    }

    [Serializable]
    internal sealed class SingleOptionalIdentifierList : Microsoft.FSharp.Core.FSharpFunc<FSharp.Text.Parsing.IParseState, System.Object> {
        [System.Diagnostics.DebuggerNonUserCodeAttribute()]
        internal SingleOptionalIdentifierList() {
        }
        public override System.Object Invoke(FSharp.Text.Parsing.IParseState parseState) {
            // A direct cast, so a null slot passes through as None and the result is [None]; any
            // non-option value throws.
            FSharpOption<Identifier> _1 = (FSharpOption<Identifier>)parseState.GetInput(1);
            return Microsoft.FSharp.Collections.FSharpList<FSharpOption<Identifier>>.Cons(_1, Microsoft.FSharp.Collections.FSharpList<FSharpOption<Identifier>>.Empty);
        }
        internal static readonly Parser.SingleOptionalIdentifierList Instance = new Parser.SingleOptionalIdentifierList();
    }
    }
}
