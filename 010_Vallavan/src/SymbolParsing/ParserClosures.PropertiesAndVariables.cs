/*
 * Turns positioned JSON symbol elements into syntax nodes for properties, permissions and variable
 * declarations, wrapping each step in an F# function object. Thunks take Unit and capture the
 * parser (`@this`) and the element to parse. Per-element funcs forward one element to a parser
 * method so `ParseArray` can apply them across a JSON array. Singleton predicates and selectors
 * hold no state and split parsed variables by access modifier. Nothing is parsed until a thunk is
 * invoked, so the order of work follows the order in which the parser calls `Invoke`.
 */
using Microsoft.FSharp.Collections;
using Microsoft.FSharp.Core;
using Vallavan.ALParser.Common;
using Vallavan.Basis;
using Vallavan.Syntax;
using Vallavan.SymbolReference;
using Vallavan.SymbolReference.Parser;
using System;
using System.Collections.Immutable;

namespace SymbolParsing;

internal static partial class ParserClosures {
    internal sealed partial class ArrayFoldThunk<T> : FSharpFunc<Unit, T> {
        /// <summary>
        /// Parses every element of the captured array with the captured per-element parser, then
        /// folds the results left to right, starting from `empty` and merging each item in with
        /// `combine`; an empty array yields `empty` unchanged.
        /// </summary>
        public override T Invoke(Unit unitVar0) {
            var items = @this.ParseArray(array, parse);
            return SeqModule.Fold(combine, empty, items);
        }
    }

    /// <summary>
    /// Deferred builder of a one-element position array from a stored JSON position and a text;
    /// each `Invoke` builds a fresh array and caches nothing.
    /// </summary>
    [Serializable]
    internal sealed class StringPositionThunk : FSharpFunc<Unit, ImmutableArray<Position>> {
        /// <summary>
        /// Source of the JSON position; only its `Position` is read.
        /// </summary>
        public JsonPositionedValue<string> positionedValue;

        /// <summary>
        /// Text passed to `ToPosition` together with the position.
        /// </summary>
        public string value;

        internal StringPositionThunk(JsonPositionedValue<string> positionedValue, string value) {
            this.positionedValue = positionedValue;
            this.value = value;
        }

        public override ImmutableArray<Position> Invoke(Unit unitVar) {
            var position = positionedValue.Position;
            return ImmutableArray.Create(Vallavan.SymbolReference.Extensions.ToPosition(position, value));
        }
    }

    /// <summary>
    /// Same fields and `Invoke` logic as `StringPositionThunk`, kept as a separate closure type.
    /// </summary>
    [Serializable]
    internal sealed class StringPositionCopyThunk : FSharpFunc<Unit, ImmutableArray<Position>> {
        public JsonPositionedValue<string> positionedValue;

        public string value;

        internal StringPositionCopyThunk(JsonPositionedValue<string> positionedValue, string value) {
            this.positionedValue = positionedValue;
            this.value = value;
        }

        public override ImmutableArray<Position> Invoke(Unit unitVar) {
            var position = positionedValue.Position;
            return ImmutableArray.Create(Vallavan.SymbolReference.Extensions.ToPosition(position, value));
        }
    }

    /// <summary>
    /// Character test that accepts any character `char.IsDigit` accepts, which covers Unicode
    /// decimal digits and not only ASCII, plus the comma.
    /// </summary>
    [Serializable]
    internal sealed class DigitOrCommaPredicate : FSharpFunc<char, bool> {
        /// <summary>
        /// Shared instance; the class has no fields, so one object serves every caller.
        /// </summary>
        internal static readonly DigitOrCommaPredicate Instance = new DigitOrCommaPredicate();

        internal DigitOrCommaPredicate() {
        }

        public override bool Invoke(char ch) {
            if (char.IsDigit(ch)) {
                return true;
            }
            // Reached only for non-digits, so '7' and ',' return true while '-' and ' ' return
            // false.
            return ch == ',';
        }
    }

    /// <summary>
    /// Deferred parse of one JSON property object that carries "Name" and "Value" members into a
    /// `Property` node.
    /// </summary>
    [Serializable]
    internal sealed class PropertyFromElementThunk : FSharpFunc<Unit, Property> {
        public JsonSymbolObjectAstParser @this;

        public JsonPositionedElement element;

        public override Property Invoke(Unit unitVar0) {
            var name = element.GetProperty("Name").GetPositionedString();
            JsonPositionedValue<string> value = element.GetProperty("Value").GetPositionedString();
            // The identifier is built from the positioned name, so it carries the name's source
            // position as well as its text.
            Identifier identifier = @this.newId(FSharpValueOption<JsonPositionedValue<string>>.NewValueSome(name));

            // Looked up by the identifier's name before the branch, but only the general path
            // below passes it on.
            FSharpOption<PropertyInfo> propertyInfo = PropertyInfos.TryGet(identifier.Name);

            // Names equal to the parser's `SOURCE_EXPRESSION` become a plain string property,
            // whatever `PropertyInfos` holds for them.
            if (string.Equals(name.Value, @this.SOURCE_EXPRESSION)) {
                // Initial capacity of 3 fits the common case of the synthesized position plus the
                // extent positions; the builder grows if the extent yields more.
                var addDefinitionPositions = ImmutableArray.CreateBuilder<Position>(3);
                // The first position is made from the value's position paired with the literal
                // "EXPRESSION", so it comes ahead of the element's extent positions.
                addDefinitionPositions.Add(Vallavan.SymbolReference.Extensions.ToPosition(value.Position, "EXPRESSION"));
                addDefinitionPositions.AddRange(Vallavan.SymbolReference.Extensions.GetExtentPositions(element));
                var positions = BlockBuilder.moveOrCopyToImmutable(addDefinitionPositions);
                // The raw value text is stored unchanged; for example a value "Rec.Field" is kept
                // as that string with the positions gathered above.
                return Property.NewStringProperty((identifier, value.Value, positions));
            }

            // Every other property goes to `ParsePropertyElement` with the looked-up info and a
            // null final argument, which is F#'s None.
            return ParsePropertyElement(element, value, identifier, propertyInfo, null);
        }
    }

    [Serializable]
    internal sealed partial class ParsePropertyFunc : FSharpFunc<JsonPositionedElement, Property> {
        public JsonSymbolObjectAstParser @this;

        public override Property Invoke(JsonPositionedElement element) {
            return @this.ParseProperty(element);
        }
    }

    /// <summary>
    /// Deferred parse of a JSON array of property objects; each element goes through
    /// `ParseProperty`, and the resulting sequence is handed to a syntax helper that produces a
    /// single `Property`.
    /// </summary>
    [Serializable]
    internal sealed class PropertyArrayThunk : FSharpFunc<Unit, Property> {
        public JsonSymbolObjectAstParser @this;

        public JsonPositionedElement element;

        public override Property Invoke(Unit unitVar0) {
            var properties = @this.ParseArray<Property>(element, new ParsePropertyFunc(@this));
            return Vallavan.Syntax.Extensions.SyntaxExtensions.__n7ef4c9e2860e3284195ca891(properties);
        }
    }

    /// <summary>
    /// Deferred parse of one permission object into a `Permission` node carrying object type,
    /// optional target id, permission text and extent positions.
    /// </summary>
    [Serializable]
    internal sealed class PermissionParseThunk : FSharpFunc<Unit, Permission> {
        public JsonSymbolObjectAstParser @this;

        public JsonPositionedElement element;

        public override Permission Invoke(Unit unitVar0) {
            // Each value starts as ValueNone so that members absent from the JSON fall back to the
            // defaults applied after the loop.
            FSharpValueOption<JsonPositionedElement> permissionObject = FSharpValueOption<JsonPositionedElement>.ValueNone;
            var permissionValue = FSharpValueOption<int>.ValueNone;
            FSharpValueOption<int> referenceId = FSharpValueOption<int>.ValueNone;

            ImmutableArray<JsonPositionedProperty> properties = element.EnumerateObject();

            // Member names match case-insensitively. If a member repeats, the later one overwrites
            // the earlier one.
            foreach (var property in properties) {
                var propertyName = property.Name;
                bool isPermissionObject = string.Equals("PermissionObject", propertyName, StringComparison.OrdinalIgnoreCase);
                if (isPermissionObject) {
                    permissionObject = FSharpValueOption<JsonPositionedElement>.NewValueSome(property.Value);
                } else {
                    bool isValue = string.Equals("Value", propertyName, StringComparison.OrdinalIgnoreCase);
                    if (isValue) {
                        permissionValue = FSharpValueOption<int>.NewValueSome(property.Value.GetInt32());
                    } else {
                        bool isId = string.Equals("Id", propertyName, StringComparison.OrdinalIgnoreCase);
                        if (isId) {
                            referenceId = FSharpValueOption<int>.NewValueSome(property.Value.GetInt32());
                        } else {
                            bool isName = string.Equals("Name", propertyName, StringComparison.OrdinalIgnoreCase);
                            // "Name" is accepted but ignored. Any other unrecognized member is
                            // reported through `unhandledProperty` with the "Permission" context
                            // and does not stop parsing.
                            if (isName) { } else { 
                                @this.unhandledProperty("Permission", property); 
                            }
                        }
                    }
                }
            }

            int objectTypeId;
            FSharpValueOption<int> objectTypeValue;

            // The permission object is read as an integer type code; `GetInt32` is called only
            // when the member was present.
            if (permissionObject.IsValueSome) {
                JsonPositionedElement objectElement = permissionObject.Value;
                objectTypeValue = FSharpValueOption<int>.NewValueSome(objectElement.GetInt32());
            } else {
                objectTypeValue = FSharpValueOption<int>.ValueNone;
            }

            // A missing "PermissionObject" falls back to 0, so it is treated as "tabledata".
            if (objectTypeValue.IsValueSome) { objectTypeId = objectTypeValue.Value; } else { objectTypeId = 0; }

            string objectTypeName;
            // Maps the numeric object type to a keyword; for example 5 gives "codeunit". Codes
            // with no case here, such as 2 or 4, give "<unknown>".
            switch (objectTypeId) {
                case 0: objectTypeName = "tabledata"; break;
                case 1: objectTypeName = "table"; break;
                case 3: objectTypeName = "report"; break;
                case 5: objectTypeName = "codeunit"; break;
                case 6: objectTypeName = "xmlport"; break;
                case 8: objectTypeName = "page"; break;
                case 9: objectTypeName = "query"; break;
                case 10: objectTypeName = "system"; break;
                default: objectTypeName = "<unknown>"; break;
            }

            JsonPosition extent = element.Extent;
            // The type identifier is anchored at the start of the whole permission element's
            // extent rather than at the "PermissionObject" member.
            Identifier objectIdentifier = @this.newIdByNameAndIndex(objectTypeName, extent.StartIndex);

            FSharpOption<Reference> reference;
            // An "Id" of 0 is treated like an absent "Id": both leave `reference` as None. For
            // example, 50000 becomes `Some(IdReference 50000)`.
            if (referenceId.IsValueSome) {
                switch (referenceId.Value) {
                    case 0: reference = null; break;
                    default:
                        reference = FSharpOption<Reference>.Some(Reference.NewIdReference(referenceId.Value));
                        break;
                }
            } else {
                reference = null;
            }

            string permissions;
            // The numeric "Value" is turned into text by `PermissionString.Build`. A missing
            // "Value" gives the placeholder "?".
            if (permissionValue.IsValueSome) {
                permissions = PermissionString.Build(permissionValue.Value);
            } else {
                permissions = "?";
            }
            PermissionInfo permissionInfo = new PermissionInfo(objectIdentifier, reference, permissions);
            return Permission.NewPermission(new ValueTuple<PermissionInfo, ImmutableArray<Position>>(permissionInfo, Vallavan.SymbolReference.Extensions.GetExtentPositions(element)));
        }
    }

    [Serializable]
    internal sealed partial class ParsePermissionFunc : FSharpFunc<JsonPositionedElement, Permission> {
        public JsonSymbolObjectAstParser @this;

        public override Permission Invoke(JsonPositionedElement element) {
            return @this.ParsePermission(element);
        }
    }

    /// <summary>
    /// Deferred parse of a JSON array of permissions; each element goes through `ParsePermission`,
    /// and the sequence is handed to a syntax helper that produces a single `Permission`.
    /// </summary>
    [Serializable]
    internal sealed class PermissionArrayThunk : FSharpFunc<Unit, Permission> {
        public JsonSymbolObjectAstParser @this;

        public JsonPositionedElement element;

        public override Permission Invoke(Unit unitVar0) {
            var permissions = @this.ParseArray<Permission>(element, new ParsePermissionFunc(@this));
            return Vallavan.Syntax.Extensions.SyntaxExtensions.__ne2e601cd67c8a4e500bc92a3(permissions);
        }
    }

    [Serializable]
    internal sealed partial class ParseAnnotationFunc : FSharpFunc<JsonPositionedElement, Annotation> {
        public JsonSymbolObjectAstParser @this;

        public override Annotation Invoke(JsonPositionedElement element) {
            return @this.ParseAnnotation(element);
        }
    }

    /// <summary>
    /// Deferred parse of one variable object into its declaration paired with an optional access
    /// modifier, where None means not protected.
    /// </summary>
    [Serializable]
    internal sealed class VariableParseThunk : FSharpFunc<Unit, Tuple<VariableDeclaration, FSharpOption<VariableAccessModifier>>> {
        public JsonSymbolObjectAstParser @this;

        public JsonPositionedElement element;

        public override Tuple<VariableDeclaration, FSharpOption<VariableAccessModifier>> Invoke(Unit unitVar0) {
            // Each member starts as ValueNone or empty, so later checks can tell whether it
            // appeared at all.
            FSharpValueOption<JsonPositionedValue<string>> name = FSharpValueOption<JsonPositionedValue<string>>.ValueNone;
            FSharpOption<VariableAccessModifier> accessModifier = null;
            FSharpValueOption<TypeDefinition> typeDefinition = FSharpValueOption<TypeDefinition>.ValueNone;
            FSharpList<Annotation> annotations = FSharpList<Annotation>.Empty;
            FSharpValueOption<TypeToken> typeToken = FSharpValueOption<TypeToken>.ValueNone;
            FSharpValueOption<string> arrayDimensions = FSharpValueOption<string>.ValueNone;
            FSharpValueOption<JsonSymbolAstParserBaseHelperExtensions.Subtype> subtype = FSharpValueOption<JsonSymbolAstParserBaseHelperExtensions.Subtype>.ValueNone;
            var optionMembers = FSharpValueOption<JsonPositionedValue<string>>.ValueNone;
            ImmutableArray<JsonPositionedProperty> properties = element.EnumerateObject();

            // Member names match case-insensitively, and a repeated member overwrites the earlier
            // value. Unrecognized members go to `unhandledProperty` with the "Variable" context.
            foreach (var property in properties) {
                var propertyName = property.Name;
                bool isName = string.Equals("Name", propertyName, StringComparison.OrdinalIgnoreCase);
                if (isName) {
                    name = FSharpValueOption<JsonPositionedValue<string>>.NewValueSome(property.Value.GetPositionedString());
                } else {
                    bool isProtected = string.Equals("Protected", propertyName, StringComparison.OrdinalIgnoreCase);
                    if (isProtected) {
                        FSharpOption<VariableAccessModifier> modifier;

                        // "Protected": false resets the modifier to None, so a later false
                        // overrides an earlier true.
                        if (property.Value.GetBoolean()) {
                            modifier = FSharpOption<VariableAccessModifier>.Some(VariableAccessModifier.Protected);
                        } else {
                            modifier = null;
                        }

                        accessModifier = modifier;
                    } else {
                        bool isTypeDefinition = string.Equals("TypeDefinition", propertyName, StringComparison.OrdinalIgnoreCase);
                        if (isTypeDefinition) {
                            typeDefinition = @this.ParseTypeDefinition(property.Value);
                        } else {
                            bool isAttributes = string.Equals("Attributes", propertyName, StringComparison.OrdinalIgnoreCase);
                            if (isAttributes) {
                                var array = @this.ParseArray<Annotation>(property.Value, new ParseAnnotationFunc(@this));
                                // Attributes keep their array order in the resulting F# list.
                                annotations = SeqModule.ToList(array);
                            } else {
                                bool isType = string.Equals("Type", propertyName, StringComparison.OrdinalIgnoreCase);
                                if (isType) {
                                    // The raw type text is only tried as a token. If `TryParse`
                                    // yields ValueNone, the variable counts as having no type,
                                    // unless a "TypeDefinition" member is present.
                                    typeToken = TypeTokenParser.TryParse(property.Value.GetString());
                                } else {
                                    bool isArrayDimensions = string.Equals("ArrayDimensions", propertyName, StringComparison.OrdinalIgnoreCase);
                                    if (isArrayDimensions) {
                                        arrayDimensions = FSharpValueOption<string>.NewValueSome(property.Value.GetString());
                                    } else {
                                        bool isSubtype = string.Equals("Subtype", propertyName, StringComparison.OrdinalIgnoreCase);
                                        if (isSubtype) {
                                            subtype = FSharpValueOption<JsonSymbolAstParserBaseHelperExtensions.Subtype>.NewValueSome(@this.ParseSubtypeDefinition(property.Value));
                                        } else {
                                            bool isOptionMembers = string.Equals("OptionMembers", propertyName, StringComparison.OrdinalIgnoreCase);
                                            if (isOptionMembers) {
                                                optionMembers = FSharpValueOption<JsonPositionedValue<string>>.NewValueSome(property.Value.GetPositionedString());
                                            } else {
                                                @this.unhandledProperty("Variable", property);
                                            }
                                        }
                                    }
                                }
                            }
                        }
                    }
                }
            }

            TypeDefinition variableType;
            // A full "TypeDefinition" takes precedence over the "Type" token. "ArrayDimensions",
            // "Subtype" and "OptionMembers" are used only in the token branch.
            if (typeDefinition.IsValueSome) {
                variableType = typeDefinition.Value;
            } else if (typeToken.IsValueSome) {
                variableType = @this.Nav2018TypeDefinition(typeToken.Value, arrayDimensions, subtype, optionMembers);
            } else {
                // With neither a type definition nor a parsable type token, F#'s format-then-fail
                // throws an exception with a "Could not parse type:" message that prints the
                // parser object, so no declaration is returned.
                variableType = PrintfModule.PrintFormatToStringThenFail<TypeDefinition, TypeDefinition>(new PrintfFormat<TypeDefinition, Unit, string, TypeDefinition, JsonSymbolObjectAstParser>("Could not parse type: %A%P()", new object[] { @this }, new Type[] { typeof(JsonSymbolObjectAstParser) }));
            }
            // The name may still be ValueNone here, since `newId` receives the optional name as it
            // stands. The positions come from the element's whole extent.
            return new Tuple<VariableDeclaration, FSharpOption<VariableAccessModifier>>(VariableDeclaration.NewVariableDeclaration(new ValueTuple<FSharpList<Annotation>, Identifier, TypeDefinition, ImmutableArray<Position>>(annotations, @this.newId(name), variableType, Vallavan.SymbolReference.Extensions.GetExtentPositions(element))), accessModifier);
        }
    }

    [Serializable]
    internal sealed partial class ParseVariableFunc : FSharpFunc<JsonPositionedElement, Tuple<VariableDeclaration, FSharpOption<VariableAccessModifier>>> {
        public JsonSymbolObjectAstParser @this;

        public override Tuple<VariableDeclaration, FSharpOption<VariableAccessModifier>> Invoke(JsonPositionedElement element) {
            return @this.ParseVariable(element);
        }
    }

    /// <summary>
    /// Drops the access modifier and keeps only the declaration; it is used on the unprotected
    /// variables.
    /// </summary>
    [Serializable]
    internal sealed class VariableDeclarationSelector : FSharpFunc<Tuple<VariableDeclaration, FSharpOption<VariableAccessModifier>>, VariableDeclaration> {
        internal static readonly VariableDeclarationSelector Instance = new VariableDeclarationSelector();

        internal VariableDeclarationSelector() {
        }

        public override VariableDeclaration Invoke(Tuple<VariableDeclaration, FSharpOption<VariableAccessModifier>> tupledArg) {
            VariableDeclaration declaration = tupledArg.Item1;
            return declaration;
        }
    }

    /// <summary>
    /// Selects variables parsed without the protected flag; a None option is represented as null,
    /// so a null check suffices.
    /// </summary>
    [Serializable]
    internal sealed class UnprotectedVariablePredicate : FSharpFunc<Tuple<VariableDeclaration, FSharpOption<VariableAccessModifier>>, bool> {
        internal static readonly UnprotectedVariablePredicate Instance = new UnprotectedVariablePredicate();

        internal UnprotectedVariablePredicate() {
        }

        public override bool Invoke(Tuple<VariableDeclaration, FSharpOption<VariableAccessModifier>> tupledArg) {
            return (object)tupledArg.Item2 == null;
        }
    }

    /// <summary>
    /// Same projection as `VariableDeclarationSelector`; it is used on the protected variables.
    /// </summary>
    [Serializable]
    internal sealed class VariableDeclarationSelectorAlt : FSharpFunc<Tuple<VariableDeclaration, FSharpOption<VariableAccessModifier>>, VariableDeclaration> {
        internal static readonly VariableDeclarationSelectorAlt Instance = new VariableDeclarationSelectorAlt();

        internal VariableDeclarationSelectorAlt() {
        }

        public override VariableDeclaration Invoke(Tuple<VariableDeclaration, FSharpOption<VariableAccessModifier>> tupledArg) {
            VariableDeclaration declaration = tupledArg.Item1;
            return declaration;
        }
    }

    /// <summary>
    /// Complement of `UnprotectedVariablePredicate`: selects variables whose modifier is Some,
    /// which `ParseVariable` sets only to Protected.
    /// </summary>
    [Serializable]
    internal sealed class ProtectedVariablePredicate : FSharpFunc<Tuple<VariableDeclaration, FSharpOption<VariableAccessModifier>>, bool> {
        internal static readonly ProtectedVariablePredicate Instance = new ProtectedVariablePredicate();

        internal ProtectedVariablePredicate() {
        }

        public override bool Invoke(Tuple<VariableDeclaration, FSharpOption<VariableAccessModifier>> tupledArg) {
            return (object)tupledArg.Item2 != null;
        }
    }

    /// <summary>
    /// Deferred parse of a JSON variable array into declaration groups split by access modifier.
    /// </summary>
    [Serializable]
    internal sealed class VariableDeclarationsListThunk : FSharpFunc<Unit, FSharpList<VariableDeclarations>> {
        public JsonSymbolObjectAstParser @this;

        public JsonPositionedElement element;

        public override FSharpList<VariableDeclarations> Invoke(Unit unitVar0) {
            var array = @this.ParseArray<Tuple<VariableDeclaration, FSharpOption<VariableAccessModifier>>>(element, new ParseVariableFunc(@this));

            // The parsed variables are materialized once so that both filters below walk the same
            // parsed results instead of parsing again.
            var variables = ImmutableArray.CreateRange(array);
            // Both groups are built with the same syntax helper, and each keeps the source order
            // of its variables; for example, variables a, b and c with only b protected give [a,
            // c] here and [b] below.
            VariableDeclaration unprotectedDeclarations = Vallavan.Syntax.Extensions.SyntaxExtensions.__n55c20a072b8080d48e8ccf70(SeqModule.Map(VariableDeclarationSelector.Instance, SeqModule.Filter(UnprotectedVariablePredicate.Instance, variables)));
            VariableAccessModifier protectedModifier = VariableAccessModifier.Protected;
            FSharpOption<VariableAccessModifier> protectedAccess = FSharpOption<VariableAccessModifier>.Some(protectedModifier);
            VariableDeclaration protectedDeclarations = Vallavan.Syntax.Extensions.SyntaxExtensions.__n55c20a072b8080d48e8ccf70(SeqModule.Map(VariableDeclarationSelectorAlt.Instance, SeqModule.Filter(ProtectedVariablePredicate.Instance, variables)));
            // Always returns two groups, the protected group first and the unprotected group
            // second, even if either group has no variables. Both groups carry empty position
            // arrays.
            return FSharpList<VariableDeclarations>.Cons(VariableDeclarations.NewVariableDeclarations((protectedAccess, protectedDeclarations, ImmutableArray<Position>.Empty)), FSharpList<VariableDeclarations>.Cons(VariableDeclarations.NewVariableDeclarations(((FSharpOption<VariableAccessModifier>)null, unprotectedDeclarations, ImmutableArray<Position>.Empty)), FSharpList<VariableDeclarations>.Empty));
        }
    }

    [Serializable]
    internal sealed partial class ParameterDeclarationThunk : FSharpFunc<Unit, ParameterDeclaration> {
        public JsonSymbolObjectAstParser @this;

        public JsonPositionedElement element;
    }
}
