/*
 * Builds symbol syntax nodes for keys, fields, page controls, control areas and page views from
 * positioned JSON elements, each as an F# function object whose Invoke does the parsing when
 * called with unit. A builder holds the parser instance and one JSON element, walks the element's
 * properties by case-insensitive name, and collects values into locals. Nested values go back into
 * parser methods such as ParseProperties, ParseControls and ParseTypeDefinition, and most
 * unrecognized names go to the parser's unhandledProperty callback. Control parsing turns a
 * numeric kind into one of several ControlChoice shapes. The area and control array builders merge
 * the choices parsed from each element and reject the wrong shape.
 */
using System;
using System.Collections.Immutable;

using Microsoft.FSharp.Core;
using Microsoft.FSharp.Collections;
using Microsoft.FSharp.Control;

using Vallavan.SymbolReference;
using Vallavan.SymbolReference.Parser;
using Vallavan.Syntax;
using Vallavan.Basis;
using Vallavan.ALParser;

using SymbolExtensions = Vallavan.SymbolReference.Extensions;
using SyntaxExtensions = Vallavan.Syntax.Extensions.SyntaxExtensions;

namespace SymbolParsing
{
    internal static partial class ParserClosures
    {
        internal sealed partial class KeyBuilder : FSharpFunc<Unit, Key>
        {
            /// <summary>
            /// Parses the element as a key object. Properties can arrive in any order, and a
            /// repeated name overwrites the earlier value. The key is built from the name, the
            /// field names, the properties and the element's extent positions.
            /// </summary>
            public override Key Invoke(Unit unitVar0)
            {
                // Defaults hold when a property is absent: no name, an empty field-name list and
                // an empty property set.
                FSharpValueOption<int> id = FSharpValueOption<int>.ValueNone;
                FSharpValueOption<JsonPositionedValue<string>> name = FSharpValueOption<JsonPositionedValue<string>>.ValueNone;
                FSharpList<Identifier> fieldNames = FSharpList<Identifier>.Empty;
                Property properties = Property.PropertyEmpty;

                // Names are compared with OrdinalIgnoreCase, so "fieldnames" and "FIELDNAMES" both
                // match the FieldNames branch.
                foreach (JsonPositionedProperty prop in element.EnumerateObject())
                {
                    string propName = prop.Name;
                    if (string.Equals("Id", propName, StringComparison.OrdinalIgnoreCase))
                    {
                        id = FSharpValueOption<int>.NewValueSome(prop.Value.GetInt32());
                    }
                    else if (string.Equals("Name", propName, StringComparison.OrdinalIgnoreCase))
                    {
                        name = FSharpValueOption<JsonPositionedValue<string>>.NewValueSome(prop.Value.GetPositionedString());
                    }
                    else if (string.Equals("FieldNames", propName, StringComparison.OrdinalIgnoreCase))
                    {
                        // Each entry of the positioned string array becomes an Identifier through
                        // IdentifierFunc. The resulting sequence is then turned into an F# list in
                        // array order.
                        fieldNames = SeqModule.ToList(@this.ParsePositionedStringArray<Identifier>(prop.Value, new IdentifierFunc(@this)));
                    }
                    else if (string.Equals("Properties", propName, StringComparison.OrdinalIgnoreCase))
                    {
                        properties = @this.ParseProperties(prop.Value);
                    }
                    else
                    {
                        // An unknown property is reported with the "Key" context and the loop goes
                        // on with the next property, so one unexpected name does not stop the key
                        // from being built.
                        @this.unhandledProperty("Key", prop);
                    }
                }

                // The name option is passed as collected, including ValueNone when the object had
                // no Name property.
                Identifier keyId = @this.newId(name);
                // The extent positions come from the whole key element, not from any single
                // property.
                return Key.NewKey((true, keyId, fieldNames, properties, SymbolExtensions.GetExtentPositions(element)));
            }
        }

        /// <summary>
        /// An identity function over positioned strings, for helpers that need a conversion
        /// function but no conversion.
        /// </summary>
        [Serializable]
        internal sealed class PassThroughValue : FSharpFunc<JsonPositionedValue<string>, JsonPositionedValue<string>>
        {
            internal PassThroughValue()
            {
            }

            public override JsonPositionedValue<string> Invoke(JsonPositionedValue<string> x)
            {
                return x;
            }

            /// <summary>
            /// It keeps no state, so one shared instance serves every caller.
            /// </summary>
            internal static readonly PassThroughValue Instance = new PassThroughValue();
        }

        /// <summary>
        /// Parses a field object into a Field whose type comes either from a full TypeDefinition or
        /// from an older-style Type token plus its companion properties.
        /// </summary>
        [Serializable]
        internal sealed class FieldBuilder : FSharpFunc<Unit, Field>
        {
            /// <summary>
            /// The creator must set the parser and the element before Invoke runs, because Invoke
            /// reads both.
            /// </summary>
            public JsonSymbolObjectAstParser @this;
            public JsonPositionedElement element;

            public override Field Invoke(Unit unitVar0)
            {
                // Every optional part starts as ValueNone and the properties start empty. Only the
                // properties seen in the object change them.
                FSharpValueOption<int> id = FSharpValueOption<int>.ValueNone;
                FSharpValueOption<JsonPositionedValue<string>> name = FSharpValueOption<JsonPositionedValue<string>>.ValueNone;
                Property properties = Property.PropertyEmpty;
                FSharpValueOption<TypeDefinition> typeDefinition = FSharpValueOption<TypeDefinition>.ValueNone;
                FSharpValueOption<TypeToken> typeToken = FSharpValueOption<TypeToken>.ValueNone;
                FSharpValueOption<string> arrayDimensions = FSharpValueOption<string>.ValueNone;
                FSharpValueOption<JsonSymbolAstParserBaseHelperExtensions.Subtype> subtype = FSharpValueOption<JsonSymbolAstParserBaseHelperExtensions.Subtype>.ValueNone;
                FSharpValueOption<JsonPositionedValue<string>> optionMembers = FSharpValueOption<JsonPositionedValue<string>>.ValueNone;

                foreach (JsonPositionedProperty prop in element.EnumerateObject())
                {
                    string propName = prop.Name;
                    if (string.Equals("Id", propName, StringComparison.OrdinalIgnoreCase))
                    {
                        id = FSharpValueOption<int>.NewValueSome(prop.Value.GetInt32());
                    }
                    else if (string.Equals("Name", propName, StringComparison.OrdinalIgnoreCase))
                    {
                        name = FSharpValueOption<JsonPositionedValue<string>>.NewValueSome(prop.Value.GetPositionedString());
                    }
                    else if (string.Equals("Properties", propName, StringComparison.OrdinalIgnoreCase))
                    {
                        properties = @this.ParseProperties(prop.Value);
                    }
                    else if (string.Equals("TypeDefinition", propName, StringComparison.OrdinalIgnoreCase))
                    {
                        typeDefinition = @this.ParseTypeDefinition(prop.Value);
                    }
                    else if (string.Equals("Type", propName, StringComparison.OrdinalIgnoreCase))
                    {
                        // The Type text is parsed from a span by TypeTokenParser.TryParse, and its
                        // option result is stored directly. An unrecognized token can therefore
                        // leave typeToken empty even though the property was present.
                        typeToken = TypeTokenParser.TryParse(prop.Value.GetString().AsSpan());
                    }
                    else if (string.Equals("ArrayDimensions", propName, StringComparison.OrdinalIgnoreCase))
                    {
                        // ArrayDimensions is kept as raw text and only matters when the type is
                        // built from the token.
                        arrayDimensions = FSharpValueOption<string>.NewValueSome(prop.Value.GetString());
                    }
                    else if (string.Equals("Subtype", propName, StringComparison.OrdinalIgnoreCase))
                    {
                        // Subtype is parsed by the parser's own subtype routine and, like
                        // ArrayDimensions and OptionMembers, is used only in the token path.
                        subtype = FSharpValueOption<JsonSymbolAstParserBaseHelperExtensions.Subtype>.NewValueSome(@this.ParseSubtypeDefinition(prop.Value));
                    }
                    else if (string.Equals("OptionMembers", propName, StringComparison.OrdinalIgnoreCase))
                    {
                        optionMembers = FSharpValueOption<JsonPositionedValue<string>>.NewValueSome(prop.Value.GetPositionedString());
                    }
                    else
                    {
                        @this.unhandledProperty("Field", prop);
                    }
                }

                // The field needs an Id property here, because reading Value from an empty
                // FSharpValueOption throws.
                int fieldId = id.Value;
                Identifier fieldName = @this.newId(name);
                TypeDefinition type;
                // TypeDefinition wins over Type. With both present, for example a TypeDefinition
                // object and Type "Integer", the token, dimensions, subtype and option members are
                // all ignored.
                if (typeDefinition.IsSome)
                {
                    type = typeDefinition.Value;
                }
                else if (typeToken.IsSome)
                {
                    // Nav2018TypeDefinition combines the token with the optional array dimensions,
                    // subtype and option members into one TypeDefinition.
                    type = @this.Nav2018TypeDefinition(typeToken.Value, arrayDimensions, subtype, optionMembers);
                }
                else
                {
                    // With neither a TypeDefinition nor a parsed Type token, the field cannot be
                    // typed and parsing stops with an exception.
                    throw new Exception($"Could not parse type: {@this}");
                }

                // The first tuple holds the id, the constant true, the name and the chosen type.
                // Properties and the element's extent positions come after it.
                return Field.NewField((Tuple.Create(fieldId, true, fieldName, type), properties, SymbolExtensions.GetExtentPositions(element)));
            }
        }

        [Serializable]
        internal sealed partial class LazyIdentifier : FSharpFunc<Unit, Identifier>
        {
            /// <summary>
            /// The name is held in a ref cell shared with the creator, so a value written to the
            /// cell after this object is made is still seen at Invoke.
            /// </summary>
            public JsonSymbolObjectAstParser @this;
            public FSharpRef<FSharpValueOption<JsonPositionedValue<string>>> name;

            /// <summary>
            /// newId reads the cell's contents at the moment of the call, not when the closure was
            /// built.
            /// </summary>
            public override Identifier Invoke(Unit unitVar)
            {
                return @this.newId(name.contents);
            }
        }

        /// <summary>
        /// Parses one page control object and returns either a control area or a concrete page
        /// control, depending on its Kind.
        /// </summary>
        [Serializable]
        internal sealed class ControlChoiceBuilder : FSharpFunc<Unit, ControlChoice>
        {
            public JsonSymbolObjectAstParser @this;
            public JsonPositionedElement element;

            public override ControlChoice Invoke(Unit unitVar0)
            {
                FSharpValueOption<int> id = FSharpValueOption<int>.ValueNone;
                // The name lives in a ref cell so the LazyIdentifier built after the loop shares
                // it and reads the final value written by the Name branch.
                FSharpRef<FSharpValueOption<JsonPositionedValue<string>>> name = new FSharpRef<FSharpValueOption<JsonPositionedValue<string>>>(FSharpValueOption<JsonPositionedValue<string>>.ValueNone);
                // Kind stays ValueNone when the property is missing or its number is not
                // recognized, and both cases end up treated as Area.
                FSharpValueOption<ControlKind> kind = FSharpValueOption<ControlKind>.ValueNone;
                Property properties = Property.PropertyEmpty;
                PageControl controls = PageControl.PageControlEmpty;
                PageAction actions = PageAction.PageActionEmpty;
                FSharpValueOption<TypeDefinition> typeDefinition = FSharpValueOption<TypeDefinition>.ValueNone;
                FSharpValueOption<JsonSymbolAstParserBaseHelperExtensions.Subtype> relatedPagePartId = FSharpValueOption<JsonSymbolAstParserBaseHelperExtensions.Subtype>.ValueNone;
                FSharpValueOption<string> relatedControlAddIn = FSharpValueOption<string>.ValueNone;

                foreach (JsonPositionedProperty prop in element.EnumerateObject())
                {
                    string propName = prop.Name;
                    if (string.Equals("Id", propName, StringComparison.OrdinalIgnoreCase))
                    {
                        id = FSharpValueOption<int>.NewValueSome(prop.Value.GetInt32());
                    }
                    else if (string.Equals("Name", propName, StringComparison.OrdinalIgnoreCase))
                    {
                        name.contents = FSharpValueOption<JsonPositionedValue<string>>.NewValueSome(prop.Value.GetPositionedString());
                    }
                    else if (string.Equals("Kind", propName, StringComparison.OrdinalIgnoreCase))
                    {
                        // ToControlKind maps the integer to a ControlKind option. An unmapped
                        // number is logged as an error but does not stop parsing.
                        kind = ControlKindExtensions.ToControlKind(prop.Value.GetInt32());
                        if (kind.IsNone)
                        {
                            @this.logger.Error("Unknown control kind {kind}", prop.Value);
                        }
                    }
                    else if (string.Equals("Properties", propName, StringComparison.OrdinalIgnoreCase))
                    {
                        properties = @this.ParseProperties(prop.Value);
                    }
                    else if (string.Equals("Controls", propName, StringComparison.OrdinalIgnoreCase))
                    {
                        controls = @this.ParseControls(prop.Value);
                    }
                    else if (string.Equals("Actions", propName, StringComparison.OrdinalIgnoreCase))
                    {
                        actions = @this.ParseActions(prop.Value);
                    }
                    else if (string.Equals("TypeDefinition", propName, StringComparison.OrdinalIgnoreCase))
                    {
                        typeDefinition = @this.ParseTypeDefinition(prop.Value);
                    }
                    else if (string.Equals("RelatedPagePartId", propName, StringComparison.OrdinalIgnoreCase))
                    {
                        relatedPagePartId = FSharpValueOption<JsonSymbolAstParserBaseHelperExtensions.Subtype>.NewValueSome(@this.ParseSubtypeDefinition(prop.Value));
                    }
                    else if (string.Equals("RelatedControlAddIn", propName, StringComparison.OrdinalIgnoreCase))
                    {
                        relatedControlAddIn = FSharpValueOption<string>.NewValueSome(prop.Value.GetString());
                    }
                    else if (!string.Equals("RelatedControlAddInPublicKey", propName, StringComparison.OrdinalIgnoreCase))
                    {
                        @this.unhandledProperty("Control", prop);
                    }
                }

                // The identifier is created lazily. It is built only when a branch reads Value, so
                // the final default branch throws without ever building it.
                Lazy<Identifier> _controlId = LazyExtensions.Create<Identifier>(new LazyIdentifier(@this, name));
                // Fallback example: a Kind of 999 is logged as unknown above and then parsed here
                // as an Area.
                ControlKind controlKind = kind.IsSome ? kind.Value : ControlKind.Area;

                switch (controlKind)
                {
                    // An area keeps only the identifier, nested controls and properties. Actions,
                    // type definition and the element's extent positions are not stored for this
                    // kind.
                    case ControlKind.Area:

                        return ControlChoice.NewArea(
                                PageControlArea.NewPageControlArea(
                                        (_controlId.Value, controls, properties)
                                )
                        );

                    case ControlKind.Group:
                    case ControlKind.CueGroup:
                    case ControlKind.Repeater:
                    case ControlKind.Fixed:
                    case ControlKind.Grid:

                        // All five group-like kinds build the same page group control and differ
                        // only in the PageGroupKind. The discard arm cannot be reached from the
                        // case labels above.
                        PageGroupKind kind2 = controlKind switch
                        {
                            ControlKind.Group => PageGroupKind.Group,
                            ControlKind.CueGroup => PageGroupKind.CueGroup,
                            ControlKind.Repeater => PageGroupKind.Repeater,
                            ControlKind.Fixed => PageGroupKind.Fixed,
                            ControlKind.Grid => PageGroupKind.Grid,
                            _ => throw new Exception("Unexpected discriminator")
                        };

                        return ControlChoice.NewControl(
                                PageControl.NewPageControl(
                                        (
                                                ConcretePageControl.NewPageGroupControl(
                                                        kind2,
                                                        _controlId.Value,
                                                        properties,
                                                        controls,
                                                        actions
                                                ),
                                                SymbolExtensions.GetExtentPositions(element)
                                        ))
                        );

                    case ControlKind.Part:

                        // Reads Value from relatedPagePartId, so a Part control needs a
                        // RelatedPagePartId property. The reference it holds becomes a Page object
                        // reference.
                        var rpaggpId = new ObjectReference(ObjectType.Page, relatedPagePartId.Value.TryReference.Value);
                        return ControlChoice.NewControl(
                                PageControl.NewPageControl(
                                        (
                                                ConcretePageControl.NewPagePart(
                                                        _controlId.Value,
                                                        rpaggpId,
                                                        properties
                                                ),
                                                SymbolExtensions.GetExtentPositions(element)
                                        ))
                        );

                    case ControlKind.SystemPart:

                        // The system part's type identifier is taken from the string property
                        // "PartType" in the parsed properties.
                        return ControlChoice.NewControl(PageControl.NewPageControl(
                                    (ConcretePageControl.NewSystemPartControl(
                                            _controlId.Value,
                                            @this.valueIdentifierByStringProperty(properties, "PartType"),
                                            properties
                                    ), SymbolExtensions.GetExtentPositions(element))
                        ));

                    case ControlKind.Field:

                        Expression expr;
                        Position pos;
                        // The lookup result is null when nothing is found, so both the null check
                        // and the StringProperty pattern must pass before the source text is used.
                        FSharpOption<Property> sourceExpression = SyntaxExtensions.__nf4fa50e693c63775a186101f(properties, @this.SOURCE_EXPRESSION);
                        if (sourceExpression != null && sourceExpression.Value is Property.StringProperty stringProperty)
                        {
                            // Item2 holds the expression text and Item3 its positions. The first
                            // position's StartIndex is passed to the expression parser as the
                            // starting offset, and that position is stored on the field control.
                            string source = stringProperty.Item.Item2;
                            ImmutableArray<Position> positions = stringProperty.Item.Item3;
                            properties = SyntaxExtensions.__nf0c47a662a2eadbacb0f976d(properties, @this.SOURCE_EXPRESSION); // Can remove the source expression safely cause we already parsed it above
                            expr = AlParser.ParseExpression(source, positions[0].StartIndex);
                            pos = positions[0];
                        }
                        else
                        {
                            // Without a string source expression, the field control gets an empty
                            // expression and an all-zero position.
                            expr = Expression.ExpressionEmpty;
                            pos = new Position(0, 0, 0, 0);
                        }

                        return ControlChoice.NewControl(
                                PageControl.NewPageControl(
                                        (
                                                ConcretePageControl.NewFieldControl(
                                                        _controlId.Value,
                                                        expr,
                                                        properties,
                                                        pos
                                                ),
                                                SymbolExtensions.GetExtentPositions(element)
                                        ))
                        );

                    case ControlKind.Label:

                        return ControlChoice.NewControl(
                                PageControl.NewPageControl(
                                        (ConcretePageControl.NewLabelControl(_controlId.Value, properties),
                                                SymbolExtensions.GetExtentPositions(element))
                                )
                        );

                    case ControlKind.UserControl:

                        // A missing RelatedControlAddIn gives a placeholder text, which then
                        // becomes the add-in name.
                        string addInName = relatedControlAddIn.IsSome
                                ? relatedControlAddIn.Value
                                : "<Could not find reference in symbol file>";
                        // Surrounding double quotes are trimmed, so the text "\"MyAddIn\"" becomes
                        // MyAddIn. The identifier gets a zero position because the symbol data
                        // gives none for it.
                        var addInId = new Identifier(addInName.Trim('"'), new Position(0, 0, 0, 0));
                        // The add-in is referenced by name through a one-part qualified name,
                        // typed as ControlAddIn.
                        var crefId = new ObjectReference(
                                ObjectType.ControlAddIn,
                                Reference.NewNameReference(new QualifiedName(ImmutableArray.Create(addInId)))
                        );

                        return ControlChoice.NewControl(
                                PageControl.NewPageControl(
                                        (ConcretePageControl.NewUserControl(_controlId.Value, crefId, properties),
                                                SymbolExtensions.GetExtentPositions(element))
                                )
                        );

                    case ControlKind.ChartPart:

                        // The chart part identifier is taken from the string property
                        // "ChartPartId", the same way the system part reads "PartType".
                        return ControlChoice.NewControl(PageControl.NewPageControl(
                                    (ConcretePageControl.NewChartPartControl(_controlId.Value,
                                            @this.valueIdentifierByStringProperty(properties, "ChartPartId"), properties),
                                            SymbolExtensions.GetExtentPositions(element))
                        ));

                    default:

                        // Any ControlKind not matched above ends in a MatchFailureException.
                        throw new MatchFailureException("C:\\workspace\\repos\\ixdario\\PrismForAL\\src\\SymbolReference\\JsonSymbolObjectAstParser.fs", 1813, 18);
                }
            }
        }

        [Serializable]
        internal sealed partial class AreaControlParser : FSharpFunc<JsonPositionedElement, ControlChoice>
        {
            /// <summary>
            /// Adapter that sends each array element to ParseControl, for use by the area builder's
            /// ParseArray call.
            /// </summary>
            public JsonSymbolObjectAstParser @this;

            public override ControlChoice Invoke(JsonPositionedElement element)
            {
                return @this.ParseControl(element);
            }
        }

        [Serializable]
        internal sealed class PageAreaBuilder : FSharpFunc<Unit, PageControlArea>
        {
            public JsonSymbolObjectAstParser @this;
            public JsonPositionedElement element;

            public override PageControlArea Invoke(Unit unitVar0)
            {
                // ParseArray applies the adapter to each element, and Merge reduces the resulting
                // choices to one optional ControlChoice. When it yields none, the empty area is
                // returned.
                FSharpValueOption<ControlChoice> choice = ControlChoice.Merge(@this.ParseArray<ControlChoice>(element, new AreaControlParser(@this)));
                if (choice.IsSome)
                {
                    // A Control result means the array held concrete controls where an area was
                    // expected, so parsing stops.
                    if (choice.Value is ControlChoice.Control)
                    {
                        throw new Exception("Unexpected control; expected control area.");
                    }
                    // Any other result is cast to Area, and its inner PageControlArea is returned.
                    return ((ControlChoice.Area)choice.Value).Item;
                }
                return PageControlArea.PageControlAreaEmpty;
            }
        }

        [Serializable]
        internal sealed partial class ControlParser : FSharpFunc<JsonPositionedElement, ControlChoice>
        {
            /// <summary>
            /// The same ParseControl adapter as AreaControlParser, used by PageControlBuilder.
            /// </summary>
            public JsonSymbolObjectAstParser @this;

            public override ControlChoice Invoke(JsonPositionedElement element)
            {
                return @this.ParseControl(element);
            }
        }

        [Serializable]
        internal sealed class PageControlBuilder : FSharpFunc<Unit, PageControl>
        {
            public JsonSymbolObjectAstParser @this;
            public JsonPositionedElement element;

            public override PageControl Invoke(Unit unitVar0)
            {
                // Mirrors the area builder: each element is parsed, the choices are merged, and an
                // empty result becomes PageControlEmpty.
                FSharpValueOption<ControlChoice> choice = ControlChoice.Merge(@this.ParseArray<ControlChoice>(element, new ControlParser(@this)));
                if (choice.IsSome)
                {
                    // An Area result means the array held a control area where concrete controls
                    // were expected, so parsing stops.
                    if (choice.Value is ControlChoice.Area)
                    {
                        throw new Exception("Unexpected control area; expected control.");
                    }
                    return ((ControlChoice.Control)choice.Value).Item;
                }
                return PageControl.PageControlEmpty;
            }
        }

        /// <summary>
        /// Parses a page view object into a tuple of identifier, properties, optional extension
        /// layout and extent positions.
        /// </summary>
        [Serializable]
        internal sealed class PageViewBuilder : FSharpFunc<Unit, Tuple<Identifier, Property, FSharpOption<PageExtensionLayout>, ImmutableArray<Position>>>
        {
            public JsonSymbolObjectAstParser @this;
            public JsonPositionedElement element;

            /// <summary>
            /// Works like the other builders: the loop collects the name, properties and control
            /// changes, and unknown names are reported with the "View" context.
            /// </summary>
            public override Tuple<Identifier, Property, FSharpOption<PageExtensionLayout>, ImmutableArray<Position>> Invoke(Unit unitVar0)
            {
                FSharpValueOption<int> id = FSharpValueOption<int>.ValueNone;
                FSharpValueOption<JsonPositionedValue<string>> name = FSharpValueOption<JsonPositionedValue<string>>.ValueNone;
                Property properties = Property.PropertyEmpty;
                ControlChange controlChanges = ControlChange.ControlChangeEmpty;

                foreach (JsonPositionedProperty prop in element.EnumerateObject())
                {
                    string propName = prop.Name;
                    if (string.Equals("Id", propName, StringComparison.OrdinalIgnoreCase))
                    {
                        id = FSharpValueOption<int>.NewValueSome(prop.Value.GetInt32());
                    }
                    else if (string.Equals("Name", propName, StringComparison.OrdinalIgnoreCase))
                    {
                        name = FSharpValueOption<JsonPositionedValue<string>>.NewValueSome(prop.Value.GetPositionedString());
                    }
                    else if (string.Equals("Properties", propName, StringComparison.OrdinalIgnoreCase))
                    {
                        properties = @this.ParseProperties(prop.Value);
                    }
                    else if (string.Equals("ControlChanges", propName, StringComparison.OrdinalIgnoreCase))
                    {
                        // Control changes are parsed by the parser's ParseControlChanges and
                        // become the view's layout.
                        controlChanges = @this.ParseControlChanges(prop.Value);
                    }
                    else
                    {
                        @this.unhandledProperty("View", prop);
                    }
                }

                var controlId = @this.newId(name);

                // The layout is always created. Without a ControlChanges property it wraps
                // ControlChangeEmpty, so the returned option is Some even then.
                var layout = PageExtensionLayout.NewPageExtensionLayout(
                        controlChanges
                );

                // The extent positions cover the whole view element.
                return new Tuple<Identifier, Property, FSharpOption<PageExtensionLayout>, ImmutableArray<Position>>(
                        controlId,
                        properties,
                        FSharpOption<PageExtensionLayout>.Some(layout),
                        SymbolExtensions.GetExtentPositions(element)
                );
            }
        }

        [Serializable]
        internal sealed partial class LazyIdentifierThunk : FSharpFunc<Unit, Identifier>
        {
            /// <summary>
            /// Holds the same parser and shared name cell as LazyIdentifier, so any identifier it
            /// builds follows the cell's latest value.
            /// </summary>
            public JsonSymbolObjectAstParser @this;
            public FSharpRef<FSharpValueOption<JsonPositionedValue<string>>> name;
        }
    }
}
