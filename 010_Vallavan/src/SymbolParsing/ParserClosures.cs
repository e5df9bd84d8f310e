/*
 * Turns positioned JSON symbol data into syntax-tree values: single property values by their
 * declared kind, and whole codeunit and interface objects. ParsePropertyElement picks a route from
 * optional property metadata. ParseTypedProperty then builds boolean, string, enum or
 * object-reference properties directly for some kinds, and for the rest formats the text and hands
 * it to the AL property parser with its source offset. The object parsers and the small function
 * classes each hold a JsonSymbolObjectAstParser in a public field and call back into it for
 * properties, variables, methods, keys, fields and field groups, so those fields must be set
 * before Invoke runs.
 */
namespace SymbolParsing;

static partial class ParserClosures {
    /// <summary>
    /// Wraps a raw value so the parser reads it as a literal of the given kind. For string literal
    /// and label kinds, a value not already enclosed in single quotes gets them added: abc
    /// becomes 'abc'. Object references get identifier quoting unless already in double quotes.
    /// Other kinds pass through unchanged.
    /// </summary>
    internal static string FormatPropertyValue(string value, Vallavan.Syntax.PropertyKind propertyType) {
        // A value counts as already quoted only when it both starts and ends with the quote mark.
        // A lone single quote "'" passes both tests and is returned unchanged, while an empty
        // string becomes ''. A null value fails at the StartsWith call.
        switch (propertyType) {
        case Vallavan.Syntax.PropertyKind.StringLiteral:
        case Vallavan.Syntax.PropertyKind.Label:
            if (!value.StartsWith("'") || !value.EndsWith("'"))
                return string.Concat("'", value, "'");
            return value;
        case Vallavan.Syntax.PropertyKind.ObjectReference:
            // Same both-ends test for double quotes. Only a value not fully wrapped, such as
            // Customer or "Customer, goes through QuoteIdentifier.
            if (!value.StartsWith("\"") || !value.EndsWith("\""))
                return Vallavan.Syntax.Extensions.SyntaxExtensions.QuoteIdentifier(value);
            return value;
        default:
            return value;
        }
    }
    /// <summary>
    /// Quotes the raw text by kind, then lets the AL parser build the Property for the identifier.
    /// valueOffset is passed on so positions in the result line up with the source text. The Unit
    /// argument is not read.
    /// </summary>
    internal static Vallavan.Syntax.Property ParsePropertyValue(Vallavan.Syntax.Identifier id, Vallavan.Syntax.PropertyKind propertyType, int valueOffset, string value, Microsoft.FSharp.Core.Unit unitVar0) {
        var formattedValue = FormatPropertyValue(value, propertyType);
        return Vallavan.ALParser.AlParser.ParseProperty(id, formattedValue, valueOffset);
    }
    /// <summary>
    /// Chooses how one property value becomes a Property by its kind. Booleans, plain strings, enum
    /// literals and SourceTable references are built here with the given positions. Other kinds go
    /// to ParsePropertyValue with the value's start index as offset. Matching on the text is
    /// ordinal, so "yes" is not a Boolean match.
    /// </summary>
    internal static Vallavan.Syntax.Property ParseTypedProperty(Vallavan.Syntax.Identifier id, Vallavan.Basis.JsonPositionedValue<string> positionedValue, Vallavan.Syntax.PropertyKind propertyType, System.Collections.Immutable.ImmutableArray<Vallavan.Syntax.Position> positions) {
        // The JSON value's start index becomes the offset for the AL parser, so parse positions
        // point into the original file.
        var startIndex = positionedValue.Position.StartIndex;
        var value = positionedValue.Value;
        switch (propertyType) {
        case Vallavan.Syntax.PropertyKind.Boolean:
            // Only the exact strings "0", "No", "1" and "Yes" map to booleans. Any other text, for
            // example "yes" or "TRUE", is kept as a StringProperty rather than failing.
            if (string.Equals(value, "0") || string.Equals(value, "No"))
                return Vallavan.Syntax.Property.NewBooleanProperty((id, false, positions));
            else if (string.Equals(value, "1") || string.Equals(value, "Yes"))
                return Vallavan.Syntax.Property.NewBooleanProperty((id, true, positions));
            else
                return Vallavan.Syntax.Property.NewStringProperty((id, positionedValue.Value, positions));
        case Vallavan.Syntax.PropertyKind.Int32Literal:
            // For Int32Literal the strings "0", "1", "false" and "true" (any case) become boolean
            // properties, not numbers. So "0" gives BooleanProperty false, and "2" goes on to the
            // general parser.
            if (string.Equals(value, "0") || string.Equals("false", value, System.StringComparison.OrdinalIgnoreCase))
                return Vallavan.Syntax.Property.NewBooleanProperty((id, false, positions));
            else if (string.Equals(value, "1") || string.Equals("true", value, System.StringComparison.OrdinalIgnoreCase))
                return Vallavan.Syntax.Property.NewBooleanProperty((id, true, positions));
            else
                return ParserClosures.ParsePropertyValue(id, propertyType, startIndex, value, null);
        case Vallavan.Syntax.PropertyKind.DecimalPlaces:
            // If any character of the value satisfies DigitOrCommaPredicate, the raw text is kept
            // as a StringProperty. Only a value with no such character is sent to the parser.
            if (Microsoft.FSharp.Collections.SeqModule.Exists(DigitOrCommaPredicate.Instance, positionedValue.Value))
                return Vallavan.Syntax.Property.NewStringProperty((id, positionedValue.Value, positions));
            return ParserClosures.ParsePropertyValue(id, propertyType, startIndex, value, null);
        case Vallavan.Syntax.PropertyKind.StringLiteral:
            // StringLiteral values are stored as they are and never reach FormatPropertyValue's
            // quoting here.
            return Vallavan.Syntax.Property.NewStringProperty((id, positionedValue.Value, positions));
        case Vallavan.Syntax.PropertyKind.OptionValues: return ParserClosures.ParsePropertyValue(id, propertyType, startIndex, value, null);
        case Vallavan.Syntax.PropertyKind.ObjectReference:
        case Vallavan.Syntax.PropertyKind.Reference:
            // SourceTable is the only name under these reference kinds that becomes an
            // ObjectReferenceProperty built here. It always targets a Table.
            if (string.Equals("SourceTable", id.Name, System.StringComparison.OrdinalIgnoreCase))
            {
                // A numeric value such as "18" becomes an id reference to table 18. Anything that
                // fails int.TryParse is taken as a table name.
                if (int.TryParse(value, out var objectId))
                {
                    var objectReference = new Vallavan.Syntax.ObjectReference(Vallavan.Syntax.ObjectType.Table, Vallavan.Syntax.Reference.NewIdReference(objectId));
                    return Vallavan.Syntax.Property.NewObjectReferenceProperty((id, objectReference, positions));
                }
                else
                {
                    // Trim removes every leading and trailing double quote, so "\"Customer\""
                    // gives the name Customer. The identifier gets an all-zero position because
                    // the name has no position of its own.
                    var identifier = new Vallavan.Syntax.Identifier(value.Trim('"'), new Vallavan.Syntax.Position(0, 0, 0, 0));
                    var nameArray = System.Collections.Immutable.ImmutableArray.Create(identifier);
                    var objectReference = new Vallavan.Syntax.ObjectReference(Vallavan.Syntax.ObjectType.Table, Vallavan.Syntax.Reference.NewNameReference(new Vallavan.Syntax.QualifiedName(nameArray)));
                    return Vallavan.Syntax.Property.NewObjectReferenceProperty((id, objectReference, positions));
                }

            }
            else if (string.Equals("RunObject", id.Name, System.StringComparison.OrdinalIgnoreCase))
            {
                // RunObject values are kept as raw text instead of being parsed as a reference.
                return Vallavan.Syntax.Property.NewStringProperty((id, positionedValue.Value, positions));
            }
            else
            {
                // Every other reference-kind name is quoted as an identifier if needed and then
                // parsed.
                return ParserClosures.ParsePropertyValue(id, propertyType, startIndex, value, null);
            }
        case Vallavan.Syntax.PropertyKind.Literal: return ParserClosures.ParsePropertyValue(id, propertyType, startIndex, value, null);
        case Vallavan.Syntax.PropertyKind.CommaSeparatedReferences:
            // Only these two names under CommaSeparatedReferences go through the parser; every other
            // value stays a plain string.
            if (string.Equals("IncludedPermissionSets", id.Name, System.StringComparison.OrdinalIgnoreCase) || string.Equals("ExcludedPermissionSets", id.Name, System.StringComparison.OrdinalIgnoreCase))
            {
                return ParserClosures.ParsePropertyValue(id, propertyType, startIndex, value, null);
            }
            else
            {
                return Vallavan.Syntax.Property.NewStringProperty((id, positionedValue.Value, positions));
            }
        // Enum literals keep their raw text; no parsing or quoting is done.
        case Vallavan.Syntax.PropertyKind.EnumLiteral: return Vallavan.Syntax.Property.NewEnumLiteralProperty((id, positionedValue.Value, positions));
    }
        // Kinds that no case above matches, such as Label, TableRelation and CalcFormula, are
        // formatted by kind and then parsed.
        return ParserClosures.ParsePropertyValue(id, propertyType, startIndex, value, null);
    }
    /// <summary>
    /// Entry point for one property element. With metadata, the listed kinds go through
    /// ParseTypedProperty and any other kind becomes a plain StringProperty. With no metadata the
    /// value is always a StringProperty. In every case the positions come from the element's
    /// extent.
    /// </summary>
    internal static Vallavan.Syntax.Property ParsePropertyElement(Vallavan.Basis.JsonPositionedElement element, Vallavan.Basis.JsonPositionedValue<string> positionedValue, Vallavan.Syntax.Identifier id, Microsoft.FSharp.Core.FSharpOption<Vallavan.ALParser.Common.PropertyInfo> metadataOpt, Microsoft.FSharp.Core.Unit unitVar) {
        // A null FSharpOption is F#'s None, meaning no metadata is known for this property name.
        if (metadataOpt != null)
        {
            var metadata = metadataOpt.Value;
            switch (metadata.Kind)
            {
            case Vallavan.Syntax.PropertyKind.Boolean:
            case Vallavan.Syntax.PropertyKind.CommaSeparatedReferences:
            case Vallavan.Syntax.PropertyKind.EnumLiteral:
            case Vallavan.Syntax.PropertyKind.DecimalPlaces:
            case Vallavan.Syntax.PropertyKind.ObjectReference:
            case Vallavan.Syntax.PropertyKind.Reference:
            case Vallavan.Syntax.PropertyKind.OptionValues:
            case Vallavan.Syntax.PropertyKind.Label:
            case Vallavan.Syntax.PropertyKind.Literal:
            case Vallavan.Syntax.PropertyKind.Int32Literal:
            case Vallavan.Syntax.PropertyKind.LiteralOrEnumLiteral:
            case Vallavan.Syntax.PropertyKind.IntegerExpression:
            case Vallavan.Syntax.PropertyKind.TableRelation:
            case Vallavan.Syntax.PropertyKind.CalcFormula:
            case Vallavan.Syntax.PropertyKind.TableView:
            case Vallavan.Syntax.PropertyKind.CommaSeparatedFields:
            case Vallavan.Syntax.PropertyKind.StringLiteral:
            case Vallavan.Syntax.PropertyKind.TableFilter:
            case Vallavan.Syntax.PropertyKind.OrderBy:
            case Vallavan.Syntax.PropertyKind.DataItemLink:
                // The kind from metadata, not the JSON value, decides the parse route. The
                // element's extent positions are attached to the resulting property.
                return ParserClosures.ParseTypedProperty(id, positionedValue, metadata.Kind, Vallavan.SymbolReference.Extensions.GetExtentPositions(element));
            default:
                // A kind missing from the list above is not parsed; its text is kept verbatim.
                return Vallavan.Syntax.Property.NewStringProperty((id, positionedValue.Value, Vallavan.SymbolReference.Extensions.GetExtentPositions(element)));
            }
        }
        return Vallavan.Syntax.Property.NewStringProperty((id, positionedValue.Value, Vallavan.SymbolReference.Extensions.GetExtentPositions(element)));
    }
    /// <summary>
    /// Used where a type token cannot be turned into a TypeDefinition. It never returns a value:
    /// F#'s format-then-fail raises an exception whose message includes nameToken.typeName.
    /// </summary>
    internal static Vallavan.Syntax.TypeDefinition ThrowUnparsableType(Vallavan.SymbolReference.Parser.TypeToken nameToken, Microsoft.FSharp.Core.Unit _arg9) => Microsoft.FSharp.Core.PrintfModule.PrintFormatToStringThenFail<Vallavan.Syntax.TypeDefinition, Vallavan.Syntax.TypeDefinition>(new Microsoft.FSharp.Core.PrintfFormat<Vallavan.Syntax.TypeDefinition, Microsoft.FSharp.Core.Unit, string, Vallavan.Syntax.TypeDefinition, string>("Could not parse type '%s%P()'", new object[] { nameToken.typeName }, null));
    /// <summary>
    /// Equality for optional access modifiers that looks only at presence. Two Some values are
    /// equal whatever modifier they hold, and two None values are equal.
    /// </summary>
    [Microsoft.FSharp.Core.CompilationMapping(Microsoft.FSharp.Core.SourceConstructFlags.Closure)]
    [System.Serializable]
    [System.Runtime.CompilerServices.SpecialName]
    internal sealed class OptionAccessModifierComparer : System.Collections.Generic.IEqualityComparer<Microsoft.FSharp.Core.FSharpOption<Vallavan.Syntax.VariableAccessModifier>>
    {
        /// <summary>
        /// Case table: Some with Some gives true, None with None gives true, and a mix gives false.
        /// </summary>
        bool System.Collections.Generic.IEqualityComparer<Microsoft.FSharp.Core.FSharpOption<Vallavan.Syntax.VariableAccessModifier>>.Equals(Microsoft.FSharp.Core.FSharpOption<Vallavan.Syntax.VariableAccessModifier> x, Microsoft.FSharp.Core.FSharpOption<Vallavan.Syntax.VariableAccessModifier> y)
        {
            if (x != null)
            {
                if (y != null)
                {
                    return true;
                }
            }
            else
            {
                if (y == null)
                {
                    return true;
                }
            }

            // Reached only when exactly one side is None.
            return false;
        }

        /// <summary>
        /// The hash matches Equals: every Some hashes to 1 and None to 0, so equal values always
        /// share a hash.
        /// </summary>
        int System.Collections.Generic.IEqualityComparer<Microsoft.FSharp.Core.FSharpOption<Vallavan.Syntax.VariableAccessModifier>>.GetHashCode(Microsoft.FSharp.Core.FSharpOption<Vallavan.Syntax.VariableAccessModifier> x)
        {
            if (x != null)
                return 1;
            else
                return 0;
        }
    }

    /// <summary>
    /// Function object that maps a name string to a name reference of ObjectType.Interface.
    /// CodeunitParser uses it for implemented interfaces.
    /// </summary>
    [System.Serializable]
    internal sealed class NameObjectReferenceFactory : Microsoft.FSharp.Core.FSharpFunc<string, Vallavan.Syntax.ObjectReference>
    {
        [System.Diagnostics.DebuggerNonUserCode]
        internal NameObjectReferenceFactory() { }
        public override Vallavan.Syntax.ObjectReference Invoke(string name)
        {
            var objectType = Vallavan.Syntax.ObjectType.Interface;
            // Surrounding double quotes are trimmed and the identifier gets an all-zero position,
            // as no source position is known for it.
            var identifier = new Vallavan.Syntax.Identifier(name.Trim('"'), new Vallavan.Syntax.Position(0, 0, 0, 0));
            var nameArray = System.Collections.Immutable.ImmutableArray.Create(identifier);
            return new Vallavan.Syntax.ObjectReference(objectType, Vallavan.Syntax.Reference.NewNameReference(new Vallavan.Syntax.QualifiedName(nameArray)));
        }
        /// <summary>
        /// Shared single instance; it holds no state, so one object serves every call.
        /// </summary>
        internal static readonly NameObjectReferenceFactory Instance = new NameObjectReferenceFactory();
    }

    /// <summary>
    /// Builds a Codeunit AlObject from one JSON object element. Invoke walks the element's members
    /// once, matching names case-insensitively, and fills local slots. A repeated member overwrites
    /// the earlier value. It always returns ValueSome.
    /// </summary>
    [System.Serializable]
    internal sealed class CodeunitParser : Microsoft.FSharp.Core.FSharpFunc<Microsoft.FSharp.Core.Unit, Microsoft.FSharp.Core.FSharpValueOption<Vallavan.Syntax.AlObject>>
    {
        /// <summary>
        /// Parser whose Parse* helpers and unhandledProperty are called back. It must be set before
        /// Invoke.
        /// </summary>
        public Vallavan.SymbolReference.Parser.JsonSymbolObjectAstParser @this;
        /// <summary>
        /// The JSON object describing the codeunit; its extent also supplies the object's
        /// positions.
        /// </summary>
        public Vallavan.Basis.JsonPositionedElement element;
        public override Microsoft.FSharp.Core.FSharpValueOption<Vallavan.Syntax.AlObject> Invoke(Microsoft.FSharp.Core.Unit unitVar0)
        {
            // Id and Name start unset. If the element lacks either one, reading .Value at the end
            // fails instead of producing a codeunit.
            Microsoft.FSharp.Core.FSharpValueOption<int> objectId = Microsoft.FSharp.Core.FSharpValueOption<int>.ValueNone;
            Microsoft.FSharp.Core.FSharpValueOption<string> objectName = Microsoft.FSharp.Core.FSharpValueOption<string>.ValueNone;
            Microsoft.FSharp.Collections.FSharpList<Vallavan.Syntax.ObjectReference> implementedInterfaces = Microsoft.FSharp.Collections.FSharpList<Vallavan.Syntax.ObjectReference>.Empty;
            Microsoft.FSharp.Collections.FSharpList<Vallavan.Syntax.VariableDeclarations> variables = Microsoft.FSharp.Collections.FSharpList<Vallavan.Syntax.VariableDeclarations>.Empty;
            // Properties and procedures default to their empty values, and the lists default to
            // empty, so omitted members still give a valid body.
            Vallavan.Syntax.Property properties = Vallavan.Syntax.Property.PropertyEmpty;
            Vallavan.Syntax.ProcedureDeclaration procedures = Vallavan.Syntax.ProcedureDeclaration.ProcedureDeclarationEmpty;
            var elementProperties = element.EnumerateObject();
            var enumerator = elementProperties.GetEnumerator();
            while (enumerator.MoveNext())
            {
                var property = enumerator.Current;
                var propertyName = property.Name;
                // Id must be a JSON number that fits in Int32, or GetInt32 throws.
                if (string.Equals("Id", propertyName, System.StringComparison.OrdinalIgnoreCase))
                {
                    objectId = Microsoft.FSharp.Core.FSharpValueOption<int>.NewValueSome(property.Value.GetInt32());
                }
                else
                {
                    if (string.Equals("Name", propertyName, System.StringComparison.OrdinalIgnoreCase))
                    {
                        objectName = Microsoft.FSharp.Core.FSharpValueOption<string>.NewValueSome(property.Value.GetString());
                    }
                    else
                    {
                        if (string.Equals("ReferenceSourceFileName", propertyName, System.StringComparison.OrdinalIgnoreCase))
                        {
                            // ReferenceSourceFileName is skipped on purpose, so it is never
                            // reported as unhandled.
                            continue;
                        }

                        if (string.Equals("Properties", propertyName, System.StringComparison.OrdinalIgnoreCase))
                        {
                            properties = this.@this.ParseProperties(property.Value);
                        }
                        else
                        {
                            if (string.Equals("Variables", propertyName, System.StringComparison.OrdinalIgnoreCase))
                            {
                                variables = this.@this.ParseVariables(property.Value);
                            }
                            else
                            {
                                if (string.Equals("Methods", propertyName, System.StringComparison.OrdinalIgnoreCase))
                                {
                                    // Methods are parsed into choices, narrowed to procedures by
                                    // SelectProcedures, and then folded into one
                                    // ProcedureDeclaration.
                                    var methodChoices = this.@this.ParseMethods(property.Value);
                                    System.Collections.Generic.IEnumerable<Vallavan.SymbolReference.MethodChoice> theseMethods = methodChoices;
                                    procedures = Vallavan.Syntax.Extensions.SyntaxExtensions.ToProcedureDeclaration(Vallavan.SymbolReference.MethodChoice.SelectProcedures(theseMethods));
                                }
                                else
                                {
                                    if (string.Equals("ImplementedInterfaces", propertyName, System.StringComparison.OrdinalIgnoreCase))
                                    {
                                        // Each string in the array becomes an Interface name
                                        // reference, and the sequence is turned into an F# list in
                                        // array order.
                                        implementedInterfaces = Microsoft.FSharp.Collections.SeqModule.ToList(this.@this.ParseStringArray<Vallavan.Syntax.ObjectReference>(property.Value, NameObjectReferenceFactory.Instance));
                                    }
                                    else
                                    {
                                        // Any member not matched above is passed to
                                        // unhandledProperty with the "Codeunit" tag. The loop then
                                        // carries on with the next member.
                                        this.@this.unhandledProperty("Codeunit", property);
                                    }
                                }
                            }
                        }
                    }
                }
            }

            Microsoft.FSharp.Collections.FSharpList<Vallavan.Syntax.VariableDeclarations> variableDeclarations = variables;
            Vallavan.Syntax.ProcedureDeclaration procedureDeclarations = procedures;
            // Codeunits read from symbols always get no events and an empty position list in their
            // member tuple.
            Vallavan.Syntax.EventDeclaration events = Vallavan.Syntax.EventDeclaration.EventDeclarationEmpty;
            System.Collections.Immutable.ImmutableArray<Vallavan.Syntax.Position> emptyPositions = System.Collections.Immutable.ImmutableArray<Vallavan.Syntax.Position>.Empty;
            // The member tuple order is variables, procedures, events, positions. The body pairs
            // properties with this tuple.
            System.Tuple<Microsoft.FSharp.Collections.FSharpList<Vallavan.Syntax.VariableDeclarations>, Vallavan.Syntax.ProcedureDeclaration, Vallavan.Syntax.EventDeclaration, System.Collections.Immutable.ImmutableArray<Vallavan.Syntax.Position>> members = new System.Tuple<Microsoft.FSharp.Collections.FSharpList<Vallavan.Syntax.VariableDeclarations>, Vallavan.Syntax.ProcedureDeclaration, Vallavan.Syntax.EventDeclaration, System.Collections.Immutable.ImmutableArray<Vallavan.Syntax.Position>>(variableDeclarations, procedureDeclarations, events, emptyPositions);
            System.Tuple<Vallavan.Syntax.Property, System.Tuple<Microsoft.FSharp.Collections.FSharpList<Vallavan.Syntax.VariableDeclarations>, Vallavan.Syntax.ProcedureDeclaration, Vallavan.Syntax.EventDeclaration, System.Collections.Immutable.ImmutableArray<Vallavan.Syntax.Position>>> body = new System.Tuple<Vallavan.Syntax.Property, System.Tuple<Microsoft.FSharp.Collections.FSharpList<Vallavan.Syntax.VariableDeclarations>, Vallavan.Syntax.ProcedureDeclaration, Vallavan.Syntax.EventDeclaration, System.Collections.Immutable.ImmutableArray<Vallavan.Syntax.Position>>>(properties, members);
            // Id and Name are read here. Both must have been found, as noted where they are
            // declared.
            return Microsoft.FSharp.Core.FSharpValueOption<Vallavan.Syntax.AlObject>.NewValueSome(Vallavan.Syntax.AlObject.NewCodeunit(objectId.Value, objectName.Value, implementedInterfaces, body, Vallavan.SymbolReference.Extensions.GetExtentPositions(element)));
        }
    }

    /// <summary>
    /// Same mapping as NameObjectReferenceFactory: a trimmed name becomes an Interface name
    /// reference with an all-zero position. InterfaceParser uses it for extended interfaces.
    /// </summary>
    [System.Serializable]
    internal sealed class InterfaceNameReferenceFactory : Microsoft.FSharp.Core.FSharpFunc<string, Vallavan.Syntax.ObjectReference>
    {
        [System.Diagnostics.DebuggerNonUserCode]
        internal InterfaceNameReferenceFactory() { }
        public override Vallavan.Syntax.ObjectReference Invoke(string name)
        {
            var objectType = Vallavan.Syntax.ObjectType.Interface;
            var identifier = new Vallavan.Syntax.Identifier(name.Trim('"'), new Vallavan.Syntax.Position(0, 0, 0, 0));
            var nameArray = System.Collections.Immutable.ImmutableArray.Create(identifier);
            return new Vallavan.Syntax.ObjectReference(objectType, Vallavan.Syntax.Reference.NewNameReference(new Vallavan.Syntax.QualifiedName(nameArray)));
        }
        internal static readonly InterfaceNameReferenceFactory Instance = new InterfaceNameReferenceFactory();
    }

    /// <summary>
    /// Builds an Interface AlObject from one JSON object element. It uses the same single pass,
    /// case-insensitive name matching and last-value-wins rule as CodeunitParser.
    /// </summary>
    [System.Serializable]
    internal sealed class InterfaceParser : Microsoft.FSharp.Core.FSharpFunc<Microsoft.FSharp.Core.Unit, Microsoft.FSharp.Core.FSharpValueOption<Vallavan.Syntax.AlObject>>
    {
        public Vallavan.SymbolReference.Parser.JsonSymbolObjectAstParser @this;
        public Vallavan.Basis.JsonPositionedElement element;
        public override Microsoft.FSharp.Core.FSharpValueOption<Vallavan.Syntax.AlObject> Invoke(Microsoft.FSharp.Core.Unit unitVar0)
        {
            Microsoft.FSharp.Core.FSharpValueOption<int> objectId = Microsoft.FSharp.Core.FSharpValueOption<int>.ValueNone;
            Microsoft.FSharp.Core.FSharpValueOption<string> objectName = Microsoft.FSharp.Core.FSharpValueOption<string>.ValueNone;
            Microsoft.FSharp.Collections.FSharpList<Vallavan.Syntax.ObjectReference> extendedInterfaces = Microsoft.FSharp.Collections.FSharpList<Vallavan.Syntax.ObjectReference>.Empty;
            Vallavan.Syntax.ProcedureDeclaration procedures = Vallavan.Syntax.ProcedureDeclaration.ProcedureDeclarationEmpty;
            Vallavan.Syntax.Property properties = Vallavan.Syntax.Property.PropertyEmpty;
            var elementProperties = element.EnumerateObject();
            var enumerator = elementProperties.GetEnumerator();
            while (enumerator.MoveNext())
            {
                var property = enumerator.Current;
                var propertyName = property.Name;
                if (string.Equals("Id", propertyName, System.StringComparison.OrdinalIgnoreCase))
                {
                    objectId = Microsoft.FSharp.Core.FSharpValueOption<int>.NewValueSome(property.Value.GetInt32());
                }
                else
                {
                    if (string.Equals("Name", propertyName, System.StringComparison.OrdinalIgnoreCase))
                    {
                        objectName = Microsoft.FSharp.Core.FSharpValueOption<string>.NewValueSome(property.Value.GetString());
                    }
                    else
                    {
                        if (string.Equals("ReferenceSourceFileName", propertyName, System.StringComparison.OrdinalIgnoreCase))
                        {
                            continue;
                        }

                        // Methods go through SelectProcedures and ToProcedureDeclaration, the same
                        // way as for codeunits.
                        if (string.Equals("Methods", propertyName, System.StringComparison.OrdinalIgnoreCase))
                        {
                            var methodChoices = this.@this.ParseMethods(property.Value);
                            System.Collections.Generic.IEnumerable<Vallavan.SymbolReference.MethodChoice> theseMethods = methodChoices;
                            procedures = Vallavan.Syntax.Extensions.SyntaxExtensions.ToProcedureDeclaration(Vallavan.SymbolReference.MethodChoice.SelectProcedures(theseMethods));
                        }
                        else
                        {
                            if (string.Equals("ExtendedInterfaces", propertyName, System.StringComparison.OrdinalIgnoreCase))
                            {
                                // Each extended interface name becomes an Interface name
                                // reference, with order kept from the array.
                                extendedInterfaces = Microsoft.FSharp.Collections.SeqModule.ToList(this.@this.ParseStringArray<Vallavan.Syntax.ObjectReference>(property.Value, InterfaceNameReferenceFactory.Instance));
                            }
                            else
                            {
                                if (string.Equals("Properties", propertyName, System.StringComparison.OrdinalIgnoreCase))
                                {
                                    properties = this.@this.ParseProperties(property.Value);
                                }
                                else
                                {
                                    // Unknown members are passed to unhandledProperty with the
                                    // "Interface" tag.
                                    this.@this.unhandledProperty("Interface", property);
                                }
                            }
                        }
                    }
                }
            }

            // The interface body is just properties and procedures; there are no variables or
            // events.
            System.Tuple<Vallavan.Syntax.Property, Vallavan.Syntax.ProcedureDeclaration> body = new System.Tuple<Vallavan.Syntax.Property, Vallavan.Syntax.ProcedureDeclaration>(properties, procedures);
            // The interface is built from its Name, so a missing Name makes .Value fail here.
            return Microsoft.FSharp.Core.FSharpValueOption<Vallavan.Syntax.AlObject>.NewValueSome(Vallavan.Syntax.AlObject.NewInterface(objectName.Value, extendedInterfaces, body, Vallavan.SymbolReference.Extensions.GetExtentPositions(element)));
        }
    }

    [System.Serializable]
    internal sealed class KeyParser : Microsoft.FSharp.Core.FSharpFunc<Vallavan.Basis.JsonPositionedElement, Vallavan.Syntax.Key>
    {
        public Vallavan.SymbolReference.Parser.JsonSymbolObjectAstParser @this;
        public override Vallavan.Syntax.Key Invoke(Vallavan.Basis.JsonPositionedElement element)
        {
            return this.@this.ParseKey(element);
        }
    }

    /// <summary>
    /// Forwards each field-group element to ParseFieldGroup on the held parser.
    /// </summary>
    [System.Serializable]
    internal sealed class FieldGroupParser : Microsoft.FSharp.Core.FSharpFunc<Vallavan.Basis.JsonPositionedElement, Vallavan.Syntax.FieldGroup>
    {
        public Vallavan.SymbolReference.Parser.JsonSymbolObjectAstParser @this;
        public override Vallavan.Syntax.FieldGroup Invoke(Vallavan.Basis.JsonPositionedElement element)
        {
            return this.@this.ParseFieldGroup(element);
        }
    }

    /// <summary>
    /// Forwards each field element to ParseField on the held parser.
    /// </summary>
    [System.Serializable]
    internal sealed class FieldParser : Microsoft.FSharp.Core.FSharpFunc<Vallavan.Basis.JsonPositionedElement, Vallavan.Syntax.Field>
    {
        public Vallavan.SymbolReference.Parser.JsonSymbolObjectAstParser @this;
        public override Vallavan.Syntax.Field Invoke(Vallavan.Basis.JsonPositionedElement element)
        {
            return this.@this.ParseField(element);
        }
    }

    [System.Serializable]
    internal sealed partial class TableObjectBuilder : Microsoft.FSharp.Core.FSharpFunc<Microsoft.FSharp.Core.Unit, Microsoft.FSharp.Core.FSharpValueOption<Vallavan.Syntax.AlObject>>
    {
        /// <summary>
        /// Parser called back while the table object is built. Like element, it has to be assigned
        /// before Invoke.
        /// </summary>
        public Vallavan.SymbolReference.Parser.JsonSymbolObjectAstParser @this;
        public Vallavan.Basis.JsonPositionedElement element;
    }
}
