/*
 * Builds syntax-tree objects from positioned JSON symbol objects, using small F#-style function
 * objects that each hold the owning JsonSymbolObjectAstParser and, for object parsers, the JSON
 * element to read. Invoking one with unit walks the element's properties once and matches names
 * case-insensitively. Each known property goes to a parse method on the shared parser,
 * ReferenceSourceFileName is skipped, and any other property goes to unhandledProperty with a kind
 * label. When a property name repeats, the later value overwrites the earlier one. After the walk
 * the collected pieces are packed into the nested tuples the syntax constructors expect, with the
 * element's extent positions attached.
 */
using System;
using System.Collections.Generic;
using System.Collections.Immutable;
using System.Diagnostics;
using System.Text.Json;
using SymbolParsing;
using Vallavan.Basis;
using Vallavan.Syntax;
using Microsoft.FSharp.Core;
using Microsoft.FSharp.Collections;
using Vallavan.SymbolReference;

namespace SymbolParsing
{
    static partial class ParserClosures
    {
        internal sealed partial class DeferredReportExtension : FSharpFunc<Unit, FSharpValueOption<Tuple<Vallavan.Syntax.Property, FSharpOption<Vallavan.Syntax.PageExtensionLayout>, FSharpOption<Vallavan.Syntax.PageExtensionActions>, Tuple<FSharpList<Vallavan.Syntax.VariableDeclarations>, Vallavan.Syntax.ProcedureDeclaration, Vallavan.Syntax.EventDeclaration, ImmutableArray<Vallavan.Syntax.Position>>, Vallavan.Syntax.Identifier, ImmutableArray<Vallavan.Syntax.Position>>>>
        {
            /// <summary>
            /// Reads the held element into a tuple of properties, optional layout, optional
            /// actions, the declaration tuple, an identifier built from the name, and the element's
            /// extent positions. It returns ValueSome on every path. Properties that never appear
            /// keep the empty defaults set before the loop.
            /// </summary>
            public override FSharpValueOption<Tuple<Vallavan.Syntax.Property, FSharpOption<Vallavan.Syntax.PageExtensionLayout>, FSharpOption<Vallavan.Syntax.PageExtensionActions>, Tuple<FSharpList<Vallavan.Syntax.VariableDeclarations>, Vallavan.Syntax.ProcedureDeclaration, Vallavan.Syntax.EventDeclaration, ImmutableArray<Vallavan.Syntax.Position>>, Vallavan.Syntax.Identifier, ImmutableArray<Vallavan.Syntax.Position>>> Invoke(Unit unitVar0)
            {
                // Stays ValueNone when the element has no Name property, and that ValueNone is
                // what newId receives at the end.
                FSharpValueOption<JsonPositionedValue<string>> name = FSharpValueOption<JsonPositionedValue<string>>.ValueNone;
                FSharpList<Vallavan.Syntax.VariableDeclarations> variables = FSharpList<Vallavan.Syntax.VariableDeclarations>.Empty;
                Vallavan.Syntax.Property properties = Vallavan.Syntax.Property.PropertyEmpty;
                Vallavan.Syntax.ProcedureDeclaration procedureDeclaration = Vallavan.Syntax.ProcedureDeclaration.ProcedureDeclarationEmpty;
                // Null is how FSharpOption represents None, so layout and actions count as absent
                // unless ControlChanges or ActionChanges are present; each of those is parsed by
                // its own method and wrapped in Some.
                FSharpOption<Vallavan.Syntax.PageExtensionLayout> layout = null;
                FSharpOption<Vallavan.Syntax.PageExtensionActions> actions = null;
                // Single pass over the object's properties in which each recognized name assigns
                // its local, so a name that appears twice keeps the later value. Any unrecognized
                // name is reported to unhandledProperty under the label PageExtension rather than
                // stopping the parse.
                foreach (var property in element.EnumerateObject())
                {
                    var propertyName = property.Name;
                    // The name keeps its source position through GetPositionedString, unlike the
                    // object parsers below, which read Name as a plain string.
                    if (string.Equals("Name", propertyName, StringComparison.OrdinalIgnoreCase))
                        name = FSharpValueOption<JsonPositionedValue<string>>.NewValueSome(property.PositionedValue.GetPositionedString());
                    else if (string.Equals("ReferenceSourceFileName", propertyName, StringComparison.OrdinalIgnoreCase))
                        continue;
                    else if (string.Equals("Variables", propertyName, StringComparison.OrdinalIgnoreCase))
                        variables = this.@this.ParseVariables(property.Value);
                    else if (string.Equals("Methods", propertyName, StringComparison.OrdinalIgnoreCase))
                    {
                        // The parsed methods pass through MethodChoice.SelectProcedures, and the
                        // resulting sequence is combined by the extension on the next line into
                        // the single ProcedureDeclaration that the declaration tuple holds.
                        IEnumerable<Vallavan.Syntax.ProcedureDeclaration> xs = MethodChoice.SelectProcedures(this.@this.ParseMethods(property.Value));
                        procedureDeclaration = Vallavan.Syntax.Extensions.SyntaxExtensions.__na8187d816236619d23b179ad(xs);
                    }
                    else if (string.Equals("Properties", propertyName, StringComparison.OrdinalIgnoreCase))
                        properties = this.@this.ParseProperties(property.Value);
                    else if (string.Equals("ControlChanges", propertyName, StringComparison.OrdinalIgnoreCase))
                        layout = FSharpOption<Vallavan.Syntax.PageExtensionLayout>.Some(Vallavan.Syntax.PageExtensionLayout.NewPageExtensionLayout(this.@this.ParseControlChanges(property.Value)));
                    else if (string.Equals("ActionChanges", propertyName, StringComparison.OrdinalIgnoreCase))
                        actions = FSharpOption<Vallavan.Syntax.PageExtensionActions>.Some(Vallavan.Syntax.PageExtensionActions.NewPageExtensionActions(this.@this.ParseActionChanges(property.Value)));
                    else
                        this.@this.unhandledProperty("PageExtension", property);
                }
                // Packs variables and procedures into the four-part declaration tuple. Events and
                // declaration positions are not read from the JSON and are set to their empty
                // values.
                FSharpList<Vallavan.Syntax.VariableDeclarations> declaredVariables = variables;
                Vallavan.Syntax.ProcedureDeclaration declaredProcedures = procedureDeclaration;
                Vallavan.Syntax.EventDeclaration declaredEvents = Vallavan.Syntax.EventDeclaration.EventDeclarationEmpty;
                ImmutableArray<Vallavan.Syntax.Position> declarationPositions = ImmutableArray<Vallavan.Syntax.Position>.Empty;
                Tuple<FSharpList<Vallavan.Syntax.VariableDeclarations>, Vallavan.Syntax.ProcedureDeclaration, Vallavan.Syntax.EventDeclaration, ImmutableArray<Vallavan.Syntax.Position>> tuple = new Tuple<FSharpList<Vallavan.Syntax.VariableDeclarations>, Vallavan.Syntax.ProcedureDeclaration, Vallavan.Syntax.EventDeclaration, ImmutableArray<Vallavan.Syntax.Position>>(declaredVariables, declaredProcedures, declaredEvents, declarationPositions);
                // newId turns the optional positioned name into the Identifier, and
                // GetExtentPositions supplies the positions of the whole element, not of any
                // single property.
                return FSharpValueOption<Tuple<Vallavan.Syntax.Property, FSharpOption<Vallavan.Syntax.PageExtensionLayout>, FSharpOption<Vallavan.Syntax.PageExtensionActions>, Tuple<FSharpList<Vallavan.Syntax.VariableDeclarations>, Vallavan.Syntax.ProcedureDeclaration, Vallavan.Syntax.EventDeclaration, ImmutableArray<Vallavan.Syntax.Position>>, Vallavan.Syntax.Identifier, ImmutableArray<Vallavan.Syntax.Position>>>.NewValueSome(new Tuple<Vallavan.Syntax.Property, FSharpOption<Vallavan.Syntax.PageExtensionLayout>, FSharpOption<Vallavan.Syntax.PageExtensionActions>, Tuple<FSharpList<Vallavan.Syntax.VariableDeclarations>, Vallavan.Syntax.ProcedureDeclaration, Vallavan.Syntax.EventDeclaration, ImmutableArray<Vallavan.Syntax.Position>>, Vallavan.Syntax.Identifier, ImmutableArray<Vallavan.Syntax.Position>>(properties, layout, actions, tuple, this.@this.newId(name), Vallavan.SymbolReference.Extensions.GetExtentPositions(this.element)));
            }
        }

        /// <summary>
        /// Stateless adapter that gives a parsed AbstractQueryElement an empty position array so it
        /// fits the QueryElement constructor. Because it captures nothing, one shared Instance
        /// serves every mapping.
        /// </summary>
        [Serializable]
        internal sealed class QueryElementWrapper : FSharpFunc<Vallavan.Syntax.AbstractQueryElement, Vallavan.Syntax.QueryElement>
        {
            [DebuggerNonUserCode]
            internal QueryElementWrapper()
            {
            }

            public override Vallavan.Syntax.QueryElement Invoke(Vallavan.Syntax.AbstractQueryElement aqe)
            {
                return Vallavan.Syntax.QueryElement.NewQueryElement(new ValueTuple<Vallavan.Syntax.AbstractQueryElement, ImmutableArray<Vallavan.Syntax.Position>>(aqe, ImmutableArray<Vallavan.Syntax.Position>.Empty));
            }
            /// <summary>
            /// Created once at type initialization; QueryObjectParser passes this instance to
            /// SeqModule.Map instead of allocating a new wrapper for each query.
            /// </summary>
            internal static readonly QueryElementWrapper Instance = new ParserClosures.QueryElementWrapper();
        }

        /// <summary>
        /// Callback handed to ParseArray so that each array item of a query's Elements is parsed by
        /// the owning parser's ParseQueryDataItem; it holds no state other than that parser.
        /// </summary>
        [Serializable]
        internal sealed class QueryDataItemParser : FSharpFunc<Vallavan.Basis.JsonPositionedElement, Vallavan.Syntax.AbstractQueryElement>
        {
            public Vallavan.SymbolReference.Parser.JsonSymbolObjectAstParser @this;
            public override Vallavan.Syntax.AbstractQueryElement Invoke(Vallavan.Basis.JsonPositionedElement element)
            {
                return this.@this.ParseQueryDataItem(element);
            }
        }
        /// <summary>
        /// Builds a Query object from the held element. Id and Name are read into ValueOptions and
        /// unwrapped with .Value at the end, so both must be present: FSharpValueOption.Value on
        /// ValueNone throws InvalidOperationException.
        /// </summary>
        [Serializable]
        internal sealed class QueryObjectParser : FSharpFunc<Unit, FSharpValueOption<Vallavan.Syntax.AlObject>>
        {
            public Vallavan.SymbolReference.Parser.JsonSymbolObjectAstParser @this;
            public Vallavan.Basis.JsonPositionedElement element;
            public override FSharpValueOption<Vallavan.Syntax.AlObject> Invoke(Unit unitVar0)
            {
                FSharpValueOption<int> id = FSharpValueOption<int>.ValueNone;
                FSharpValueOption<string> name = FSharpValueOption<string>.ValueNone;
                Vallavan.Syntax.Property properties = Vallavan.Syntax.Property.PropertyEmpty;
                FSharpList<Vallavan.Syntax.VariableDeclarations> variables = FSharpList<Vallavan.Syntax.VariableDeclarations>.Empty;
                Vallavan.Syntax.ProcedureDeclaration procedureDeclaration = Vallavan.Syntax.ProcedureDeclaration.ProcedureDeclarationEmpty;
                // Elements is parsed item by item with QueryDataItemParser through ParseArray, and
                // each result is wrapped by QueryElementWrapper via SeqModule.Map. The extension
                // on that path then combines the sequence into this single QueryElement. Without
                // an Elements property it stays QueryElementEmpty.
                Vallavan.Syntax.QueryElement elements = Vallavan.Syntax.QueryElement.QueryElementEmpty;
                foreach (var property in element.EnumerateObject())
                {
                    var propertyName = property.Name;
                    // Id and Name are read as plain values with GetInt32 and GetString, so their
                    // source positions are not kept, unlike the name in the extension parser
                    // above.
                    if (string.Equals("Id", propertyName, StringComparison.OrdinalIgnoreCase))
                        id = FSharpValueOption<int>.NewValueSome(property.Value.GetInt32());
                    else if (string.Equals("Name", propertyName, StringComparison.OrdinalIgnoreCase))
                        name = FSharpValueOption<string>.NewValueSome(property.Value.GetString());
                    else if (string.Equals("Properties", propertyName, StringComparison.OrdinalIgnoreCase))
                        properties = this.@this.ParseProperties(property.Value);
                    else if (string.Equals("Variables", propertyName, StringComparison.OrdinalIgnoreCase))
                        variables = this.@this.ParseVariables(property.Value);
                    else if (string.Equals("Methods", propertyName, StringComparison.OrdinalIgnoreCase))
                    {
                        IEnumerable<Vallavan.Syntax.ProcedureDeclaration> xs = MethodChoice.SelectProcedures(this.@this.ParseMethods(property.Value));
                        procedureDeclaration = Vallavan.Syntax.Extensions.SyntaxExtensions.__na8187d816236619d23b179ad(xs);
                    }
                    else if (string.Equals("Elements", propertyName, StringComparison.OrdinalIgnoreCase))
                        elements = Vallavan.Syntax.Extensions.SyntaxExtensions.__nebcd7191b73f0a21d441b5e7(SeqModule.Map<Vallavan.Syntax.AbstractQueryElement, Vallavan.Syntax.QueryElement>(ParserClosures.QueryElementWrapper.Instance, this.@this.ParseArray<Vallavan.Syntax.AbstractQueryElement>(property.Value, new ParserClosures.QueryDataItemParser { @this = this.@this })));
                    else if (string.Equals("ReferenceSourceFileName", propertyName, StringComparison.OrdinalIgnoreCase))
                        continue;
                    else
                        this.@this.unhandledProperty("Query", property);
                }
                // As in the extension parser, events and declaration positions are not read for a
                // query and are set to their empty values.
                FSharpList<Vallavan.Syntax.VariableDeclarations> declaredVariables = variables;
                Vallavan.Syntax.ProcedureDeclaration declaredProcedures = procedureDeclaration;
                Vallavan.Syntax.EventDeclaration declaredEvents = Vallavan.Syntax.EventDeclaration.EventDeclarationEmpty;
                ImmutableArray<Vallavan.Syntax.Position> declarationPositions = ImmutableArray<Vallavan.Syntax.Position>.Empty;
                Tuple<FSharpList<Vallavan.Syntax.VariableDeclarations>, Vallavan.Syntax.ProcedureDeclaration, Vallavan.Syntax.EventDeclaration, ImmutableArray<Vallavan.Syntax.Position>> tuple = new Tuple<FSharpList<Vallavan.Syntax.VariableDeclarations>, Vallavan.Syntax.ProcedureDeclaration, Vallavan.Syntax.EventDeclaration, ImmutableArray<Vallavan.Syntax.Position>>(declaredVariables, declaredProcedures, declaredEvents, declarationPositions);
                // The combined element is wrapped once more, again with empty positions, into the
                // QueryElements container that the Query constructor takes.
                Vallavan.Syntax.QueryElements queryElements = Vallavan.Syntax.QueryElements.NewQueryElements(new ValueTuple<Vallavan.Syntax.QueryElement, ImmutableArray<Vallavan.Syntax.Position>>(elements, ImmutableArray<Vallavan.Syntax.Position>.Empty));
                // The order in this tuple is properties, elements, declarations. NewQuery receives
                // it together with the unwrapped id and name and the element's extent positions.
                Tuple<Vallavan.Syntax.Property, Vallavan.Syntax.QueryElements, Tuple<FSharpList<Vallavan.Syntax.VariableDeclarations>, Vallavan.Syntax.ProcedureDeclaration, Vallavan.Syntax.EventDeclaration, ImmutableArray<Vallavan.Syntax.Position>>> tmp = new Tuple<Vallavan.Syntax.Property, Vallavan.Syntax.QueryElements, Tuple<FSharpList<Vallavan.Syntax.VariableDeclarations>, Vallavan.Syntax.ProcedureDeclaration, Vallavan.Syntax.EventDeclaration, ImmutableArray<Vallavan.Syntax.Position>>>(properties, queryElements, tuple);
                return FSharpValueOption<Vallavan.Syntax.AlObject>.NewValueSome(Vallavan.Syntax.AlObject.NewQuery(id.Value, name.Value, tmp, Vallavan.SymbolReference.Extensions.GetExtentPositions(this.element)));
            }
        }
        [Serializable]
        internal sealed class XmlPortParser : FSharpFunc<Unit, FSharpValueOption<Vallavan.Syntax.AlObject>>
        {
            public Vallavan.SymbolReference.Parser.JsonSymbolObjectAstParser @this;
            public Vallavan.Basis.JsonPositionedElement element;
             /// <summary>
             /// Same property walk as the query parser but without an Elements branch; unknown
             /// names are reported under the label XmlPort. Id and Name must both appear, because
             /// they are unwrapped with .Value when the XmlPort object is built.
             /// </summary>
             public override FSharpValueOption<Vallavan.Syntax.AlObject> Invoke(Unit unitVar0)
            {
                FSharpValueOption<int> id = FSharpValueOption<int>.ValueNone;
                FSharpValueOption<string> name = FSharpValueOption<string>.ValueNone;
                Vallavan.Syntax.Property properties = Vallavan.Syntax.Property.PropertyEmpty;
                FSharpList<Vallavan.Syntax.VariableDeclarations> variables = FSharpList<Vallavan.Syntax.VariableDeclarations>.Empty;
                Vallavan.Syntax.ProcedureDeclaration procedureDeclaration = Vallavan.Syntax.ProcedureDeclaration.ProcedureDeclarationEmpty;
                foreach (var property in element.EnumerateObject())
                {
                    var propertyName = property.Name;
                    if (string.Equals("Id", propertyName, StringComparison.OrdinalIgnoreCase))
                        id = FSharpValueOption<int>.NewValueSome(property.Value.GetInt32());
                    else if (string.Equals("Name", propertyName, StringComparison.OrdinalIgnoreCase))
                        name = FSharpValueOption<string>.NewValueSome(property.Value.GetString());
                    else if (string.Equals("Properties", propertyName, StringComparison.OrdinalIgnoreCase))
                        properties = this.@this.ParseProperties(property.Value);
                    else if (string.Equals("Variables", propertyName, StringComparison.OrdinalIgnoreCase))
                        variables = this.@this.ParseVariables(property.Value);
                    else if (string.Equals("Methods", propertyName, StringComparison.OrdinalIgnoreCase))
                    {
                        IEnumerable<Vallavan.Syntax.ProcedureDeclaration> xs = MethodChoice.SelectProcedures(this.@this.ParseMethods(property.Value));
                        procedureDeclaration = Vallavan.Syntax.Extensions.SyntaxExtensions.__na8187d816236619d23b179ad(xs);
                    }
                    else if (string.Equals("ReferenceSourceFileName", propertyName, StringComparison.OrdinalIgnoreCase))
                        continue;
                    else
                        this.@this.unhandledProperty("XmlPort", property);
                }
                FSharpList<Vallavan.Syntax.VariableDeclarations> declaredVariables = variables;
                Vallavan.Syntax.ProcedureDeclaration declaredProcedures = procedureDeclaration;
                Vallavan.Syntax.EventDeclaration declaredEvents = Vallavan.Syntax.EventDeclaration.EventDeclarationEmpty;
                ImmutableArray<Vallavan.Syntax.Position> declarationPositions = ImmutableArray<Vallavan.Syntax.Position>.Empty;
                Tuple<FSharpList<Vallavan.Syntax.VariableDeclarations>, Vallavan.Syntax.ProcedureDeclaration, Vallavan.Syntax.EventDeclaration, ImmutableArray<Vallavan.Syntax.Position>> tuple = new Tuple<FSharpList<Vallavan.Syntax.VariableDeclarations>, Vallavan.Syntax.ProcedureDeclaration, Vallavan.Syntax.EventDeclaration, ImmutableArray<Vallavan.Syntax.Position>>(declaredVariables, declaredProcedures, declaredEvents, declarationPositions);
                // No schema and no action changes are read here, so both optional slots of the
                // XmlPort tuple are None, represented as null.
                Vallavan.Syntax.Property xmlPortProperties = properties;
                FSharpOption<XmlPortSchema> layout = null;
                FSharpOption<Tuple<Vallavan.Syntax.Property, FSharpOption<PageLayout>, FSharpOption<Vallavan.Syntax.PageActions>, Tuple<FSharpList<Vallavan.Syntax.VariableDeclarations>, Vallavan.Syntax.ProcedureDeclaration, Vallavan.Syntax.EventDeclaration, ImmutableArray<Vallavan.Syntax.Position>>, Vallavan.Syntax.Identifier, ImmutableArray<Vallavan.Syntax.Position>>> actionsToChange = null;
                Tuple<Vallavan.Syntax.Property, FSharpOption<XmlPortSchema>, FSharpOption<Tuple<Vallavan.Syntax.Property, FSharpOption<PageLayout>, FSharpOption<Vallavan.Syntax.PageActions>, Tuple<FSharpList<Vallavan.Syntax.VariableDeclarations>, Vallavan.Syntax.ProcedureDeclaration, Vallavan.Syntax.EventDeclaration, ImmutableArray<Vallavan.Syntax.Position>>, Vallavan.Syntax.Identifier, ImmutableArray<Vallavan.Syntax.Position>>>, Tuple<FSharpList<Vallavan.Syntax.VariableDeclarations>, Vallavan.Syntax.ProcedureDeclaration, Vallavan.Syntax.EventDeclaration, ImmutableArray<Vallavan.Syntax.Position>>> tmp = new Tuple<Vallavan.Syntax.Property, FSharpOption<XmlPortSchema>, FSharpOption<Tuple<Vallavan.Syntax.Property, FSharpOption<PageLayout>, FSharpOption<Vallavan.Syntax.PageActions>, Tuple<FSharpList<Vallavan.Syntax.VariableDeclarations>, Vallavan.Syntax.ProcedureDeclaration, Vallavan.Syntax.EventDeclaration, ImmutableArray<Vallavan.Syntax.Position>>, Vallavan.Syntax.Identifier, ImmutableArray<Vallavan.Syntax.Position>>>, Tuple<FSharpList<Vallavan.Syntax.VariableDeclarations>, Vallavan.Syntax.ProcedureDeclaration, Vallavan.Syntax.EventDeclaration, ImmutableArray<Vallavan.Syntax.Position>>>(xmlPortProperties, layout, actionsToChange, tuple);
                return FSharpValueOption<Vallavan.Syntax.AlObject>.NewValueSome(Vallavan.Syntax.AlObject.NewXmlPort(id.Value, name.Value, tmp, Vallavan.SymbolReference.Extensions.GetExtentPositions(this.element)));
            }
        }
        [Serializable]
        internal sealed class ProfileParser : FSharpFunc<Microsoft.FSharp.Core.Unit, FSharpValueOption<AlObject>>
        {
            public Vallavan.SymbolReference.Parser.JsonSymbolObjectAstParser @this;
            public JsonPositionedElement element;

            /// <summary>
            /// Builds a Profile from the held element. Name must be present because it is unwrapped
            /// with .Value when the object is built, while a missing Properties falls back to
            /// PropertyEmpty.
            /// </summary>
            public override FSharpValueOption<AlObject> Invoke(Microsoft.FSharp.Core.Unit unitVar0)
            {
                FSharpValueOption<int> id = FSharpValueOption<int>.ValueNone;
                FSharpValueOption<string> name = FSharpValueOption<string>.ValueNone;
                Vallavan.Syntax.Property properties = Vallavan.Syntax.Property.PropertyEmpty;
                // Walks the ImmutableArray returned by EnumerateObject with its struct enumerator
                // directly; the matching and reporting follow the same rules as the foreach loops
                // above.
                ImmutableArray<JsonPositionedProperty> objectProperties = this.element.EnumerateObject();
                ImmutableArray<JsonPositionedProperty>.Enumerator enumerator = objectProperties.GetEnumerator();
                while (enumerator.MoveNext())
                {
                    JsonPositionedProperty current = enumerator.Current;
                    string propertyName = current.Name;
                    if (string.Equals("Id", propertyName, StringComparison.OrdinalIgnoreCase))
                        id = FSharpValueOption<int>.NewValueSome(current.Value.GetInt32());
                    else
                    {
                        if (string.Equals("Name", propertyName, StringComparison.OrdinalIgnoreCase))
                            name = FSharpValueOption<string>.NewValueSome(current.Value.GetString());
                        else
                        {
                            if (string.Equals("Properties", propertyName, StringComparison.OrdinalIgnoreCase))
                                properties = this.@this.ParseProperties(current.Value);
                            else
                            {
                                // continue jumps past the unhandledProperty call below, which
                                // every other unmatched name reaches with the label Profile.
                                if (string.Equals("ReferenceSourceFileName", propertyName, StringComparison.OrdinalIgnoreCase))
                                    continue;
                                this.@this.unhandledProperty("Profile", current);
                            }
                        }
                    }
                }
                Vallavan.Syntax.Property profileProperties = properties;
                return FSharpValueOption<AlObject>.NewValueSome(AlObject.NewProfile(name.Value, profileProperties, Vallavan.SymbolReference.Extensions.GetExtentPositions(this.element)));
            }
        }

        [Serializable]
        internal sealed class ProfileExtensionParser : FSharpFunc<Microsoft.FSharp.Core.Unit, FSharpValueOption<AlObject>>
        {
            public Vallavan.SymbolReference.Parser.JsonSymbolObjectAstParser @this;
            public JsonPositionedElement element;

            /// <summary>
            /// Builds a ProfileExtension from Name, Properties and TargetObject. Name and
            /// TargetObject must both appear, since each is unwrapped with .Value when the object
            /// is built, while Properties falls back to PropertyEmpty.
            /// </summary>
            public override FSharpValueOption<AlObject> Invoke(Microsoft.FSharp.Core.Unit unitVar0)
            {
                FSharpValueOption<string> name = FSharpValueOption<string>.ValueNone;
                Vallavan.Syntax.Property properties = Vallavan.Syntax.Property.PropertyEmpty;
                // Stays ValueNone until a TargetObject property is seen; a second TargetObject
                // replaces the first.
                FSharpValueOption<ObjectReference> targetObject = FSharpValueOption<ObjectReference>.ValueNone;
                ImmutableArray<JsonPositionedProperty> objectProperties = this.element.EnumerateObject();
                ImmutableArray<JsonPositionedProperty>.Enumerator enumerator = objectProperties.GetEnumerator();
                while (enumerator.MoveNext())
                {
                    JsonPositionedProperty current = enumerator.Current;
                    string propertyName = current.Name;
                    if (string.Equals("Name", propertyName, StringComparison.OrdinalIgnoreCase))
                        name = FSharpValueOption<string>.NewValueSome(current.Value.GetString());
                    else
                    {
                        if (string.Equals("Properties", propertyName, StringComparison.OrdinalIgnoreCase))
                            properties = this.@this.ParseProperties(current.Value);
                        else
                        {
                            if (string.Equals("TargetObject", propertyName, StringComparison.OrdinalIgnoreCase))
                            {
                                string targetName = current.Value.GetString();
                                ObjectType objectType = ObjectType.Profile;
                                // Trim('"') strips every leading and trailing double-quote
                                // character, so a quoted value "Sales Manager" becomes Sales
                                // Manager, and doubled quotes at the ends are stripped as well.
                                // The identifier carries Position(0, 0, 0, 0) instead of a
                                // location taken from the JSON.
                                Vallavan.Syntax.Identifier identifier = new Vallavan.Syntax.Identifier(targetName.Trim('"'), new Position(0, 0, 0, 0));
                                Identifier targetIdentifier = identifier;
                                // The single identifier becomes a one-part QualifiedName and then
                                // a name reference, and the object type is set to Profile for
                                // every target.
                                QualifiedName qualifiedName = new QualifiedName(ImmutableArray.Create<Identifier>(targetIdentifier));
                                targetObject = FSharpValueOption<ObjectReference>.NewValueSome(new ObjectReference(objectType, Reference.NewNameReference(qualifiedName)));
                            }
                            else
                            {
                                if (string.Equals("ReferenceSourceFileName", propertyName, StringComparison.OrdinalIgnoreCase))
                                    continue;
                                // Reached by any name other than Name, Properties, TargetObject
                                // and ReferenceSourceFileName, reported under the label
                                // ProfileExtension.
                                this.@this.unhandledProperty("ProfileExtension", current);
                            }
                        }
                    }
                }
                Vallavan.Syntax.Property profileProperties = properties;
                return FSharpValueOption<AlObject>.NewValueSome(AlObject.NewProfileExtension(name.Value, targetObject.Value, profileProperties, Vallavan.SymbolReference.Extensions.GetExtentPositions(this.element)));
            }
        }

        [Serializable]
        internal sealed partial class DeferredObjectParser : FSharpFunc<Microsoft.FSharp.Core.Unit, FSharpValueOption<AlObject>>
        {
            /// <summary>
            /// Owning parser, held the same way as in the other closures above.
            /// </summary>
            public Vallavan.SymbolReference.Parser.JsonSymbolObjectAstParser @this;
            /// <summary>
            /// Positioned JSON element this closure holds, alongside the parser.
            /// </summary>
            public JsonPositionedElement element;

        }
    }
}
