/*
 * Turns JSON objects from a symbol file into AlObject syntax nodes for permission sets, permission
 * set extensions, control add-ins, enums and enum extensions, and also provides small reusable
 * functions for mapping JSON arrays. Each object parser is an F# function value that takes unit.
 * Its fields hold the owning JsonSymbolObjectAstParser and the JSON element, and both must be set
 * before Invoke runs. Invoke walks the object's properties once, matching names without regard to
 * case, and keeps the last value seen for each known name. Nested values go to the owner's Parse
 * methods, and other names are reported through unhandledProperty. After the loop the pieces
 * become one AlObject wrapped in ValueSome, with extent positions taken from the element.
 */
using System;
using System.Collections.Generic;
using System.Collections.Immutable;
using Microsoft.FSharp.Collections;
using Microsoft.FSharp.Core;
using Vallavan.Basis;
using Vallavan.Syntax;
using Vallavan.SymbolReference;
using Vallavan.SymbolReference.Parser;

namespace SymbolParsing
{
    internal static partial class ParserClosures
    {
        internal sealed partial class DeferredObjectParser : FSharpFunc<Unit, FSharpValueOption<AlObject>>
        {
            /// <summary>
            /// Builds a permission set node. Id and Name are read with .Value at the end, so the
            /// object must contain both. Permissions and Properties are optional and stay ValueNone
            /// and PropertyEmpty when absent.
            /// </summary>
            public override FSharpValueOption<AlObject> Invoke(Unit unitVar0)
            {
                FSharpValueOption<int> id = FSharpValueOption<int>.ValueNone;
                FSharpValueOption<string> name = FSharpValueOption<string>.ValueNone;
                Property properties = Property.PropertyEmpty;
                FSharpValueOption<Permission> permissions = FSharpValueOption<Permission>.ValueNone;
                FSharpValueOption<Identifier> permissionsId = FSharpValueOption<Identifier>.ValueNone;

                foreach (JsonPositionedProperty property in element.EnumerateObject())
                {
                    string propertyName = property.Name;
                    // Names are compared ignoring case, so "id", "ID" and "Id" all match. If a
                    // name occurs twice, the later value replaces the earlier one.
                    if (string.Equals("Id", propertyName, StringComparison.OrdinalIgnoreCase))
                    {
                        id = FSharpValueOption<int>.NewValueSome(property.Value.GetInt32());
                    }
                    else if (string.Equals("Name", propertyName, StringComparison.OrdinalIgnoreCase))
                    {
                        name = FSharpValueOption<string>.NewValueSome(property.Value.GetString());
                    }
                    else if (string.Equals("Permissions", propertyName, StringComparison.OrdinalIgnoreCase))
                    {
                        // The parsed permissions and an identifier built from the key's
                        // PositionedName are always set together in this branch. The later IsSome
                        // check therefore also guarantees that permissionsId holds a value.
                        permissions = FSharpValueOption<Permission>.NewValueSome(this.@this.ParsePermissions(property.Value));
                        permissionsId = FSharpValueOption<Identifier>.NewValueSome(this.@this.newIdByPositionedName(property.PositionedName));
                    }
                    else if (string.Equals("Properties", propertyName, StringComparison.OrdinalIgnoreCase))
                    {
                        properties = this.@this.ParseProperties(property.Value);
                    }
                    else if (!string.Equals("ReferenceSourceFileName", propertyName, StringComparison.OrdinalIgnoreCase))
                    {
                        // ReferenceSourceFileName drops through without a report. Every other
                        // unknown name is reported to the owner with the label "PermissionSet".
                        this.@this.unhandledProperty("PermissionSet", property);
                    }
                }

                // Permissions are merged only after the loop, so the node is the same whichever of
                // Permissions and Properties comes first in the JSON. For example, both orders
                // yield a sequence of the parsed properties followed by one permission property.
                Property allProperties = properties;
                if (permissions.IsSome)
                {
                    // The permission property and the sequence wrapping it get empty position
                    // arrays. Only the identifier from the Permissions key carries a location.
                    Property permissionProperty = Property.NewPermissionProperty((permissionsId.Value, permissions.Item, ImmutableArray<Position>.Empty));
                    allProperties = Property.NewPropertySequence((properties, permissionProperty, ImmutableArray<Position>.Empty));
                }

                // Extent positions are taken from the whole JSON element, not from any single
                // property.
                return FSharpValueOption<AlObject>.NewValueSome(AlObject.NewPermissionSet(id.Value, name.Value, allProperties, Vallavan.SymbolReference.Extensions.GetExtentPositions(element)));
            }
        }

        /// <summary>
        /// Builds a permission set extension. The property walk matches the permission set parser,
        /// plus a TargetObject name that becomes a reference to the extended set. Id, Name and
        /// TargetObject are all read with .Value when the node is built, so each must be present.
        /// </summary>
        [Serializable]
        internal sealed class PermissionSetExtensionParser : FSharpFunc<Unit, FSharpValueOption<AlObject>>
        {
            /// <summary>
            /// Owning parser: it supplies ParsePermissions, ParseProperties, newIdByPositionedName
            /// and unhandledProperty.
            /// </summary>
            public JsonSymbolObjectAstParser @this;
            /// <summary>
            /// JSON object for one permission set extension. It is enumerated each time Invoke
            /// runs.
            /// </summary>
            public JsonPositionedElement element;

            public override FSharpValueOption<AlObject> Invoke(Unit unitVar0)
            {
                FSharpValueOption<int> id = FSharpValueOption<int>.ValueNone;
                FSharpValueOption<string> name = FSharpValueOption<string>.ValueNone;
                Property properties = Property.PropertyEmpty;
                FSharpValueOption<Permission> permissions = FSharpValueOption<Permission>.ValueNone;
                FSharpValueOption<Identifier> permissionsId = FSharpValueOption<Identifier>.ValueNone;
                FSharpValueOption<ObjectReference> targetObject = FSharpValueOption<ObjectReference>.ValueNone;

                foreach (JsonPositionedProperty property in element.EnumerateObject())
                {
                    string propertyName = property.Name;
                    if (string.Equals("Id", propertyName, StringComparison.OrdinalIgnoreCase))
                    {
                        id = FSharpValueOption<int>.NewValueSome(property.Value.GetInt32());
                    }
                    else if (string.Equals("Name", propertyName, StringComparison.OrdinalIgnoreCase))
                    {
                        name = FSharpValueOption<string>.NewValueSome(property.Value.GetString());
                    }
                    else if (string.Equals("Permissions", propertyName, StringComparison.OrdinalIgnoreCase))
                    {
                        permissions = FSharpValueOption<Permission>.NewValueSome(this.@this.ParsePermissions(property.Value));
                        permissionsId = FSharpValueOption<Identifier>.NewValueSome(this.@this.newIdByPositionedName(property.PositionedName));
                    }
                    else if (string.Equals("Properties", propertyName, StringComparison.OrdinalIgnoreCase))
                    {
                        properties = this.@this.ParseProperties(property.Value);
                    }
                    else if (string.Equals("TargetObject", propertyName, StringComparison.OrdinalIgnoreCase))
                    {
                        // The target is kept by name only, not resolved here.
                        string targetName = property.Value.GetString();
                        // Double quotes at either end are trimmed, so "\"Base\"" becomes Base. The
                        // identifier gets a zeroed Position rather than a location from the JSON.
                        Identifier targetId = new Identifier(targetName.Trim('"'), new Position(0, 0, 0, 0));
                        // The reference is always typed PermissionSet, and its qualified name has
                        // exactly one part.
                        targetObject = FSharpValueOption<ObjectReference>.NewValueSome(new ObjectReference(ObjectType.PermissionSet, Reference.NewNameReference(new QualifiedName(ImmutableArray.Create<Identifier>(targetId)))));
                    }
                    else if (!string.Equals("ReferenceSourceFileName", propertyName, StringComparison.OrdinalIgnoreCase))
                    {
                        this.@this.unhandledProperty("PermissionSetExtension", property);
                    }
                }

                // Same merge as for permission sets: permissions are appended after the properties
                // whatever their JSON order.
                Property allProperties = properties;
                if (permissions.IsSome)
                {
                    Property permissionProperty = Property.NewPermissionProperty((permissionsId.Value, permissions.Item, ImmutableArray<Position>.Empty));
                    allProperties = Property.NewPropertySequence((properties, permissionProperty, ImmutableArray<Position>.Empty));
                }

                return FSharpValueOption<AlObject>.NewValueSome(AlObject.NewPermissionSetExtension(id.Value, name.Value, targetObject.Value, allProperties, Vallavan.SymbolReference.Extensions.GetExtentPositions(element)));
            }
        }

        /// <summary>
        /// Builds a control add-in from Name, Properties, Methods and Events. Name is read with
        /// .Value and must be present. Any key that never appears leaves its member at the Empty
        /// value set below.
        /// </summary>
        [Serializable]
        internal sealed class ControlAddInParser : FSharpFunc<Unit, FSharpValueOption<AlObject>>
        {
            public JsonSymbolObjectAstParser @this;
            public JsonPositionedElement element;

            public override FSharpValueOption<AlObject> Invoke(Unit unitVar0)
            {
                FSharpValueOption<int> id = FSharpValueOption<int>.ValueNone;
                FSharpValueOption<string> name = FSharpValueOption<string>.ValueNone;
                Property properties = Property.PropertyEmpty;
                FSharpValueOption<string> publicKeyToken = FSharpValueOption<string>.ValueNone;
                ProcedureDeclaration procedures = ProcedureDeclaration.ProcedureDeclarationEmpty;
                EventDeclaration events = EventDeclaration.EventDeclarationEmpty;

                foreach (JsonPositionedProperty property in element.EnumerateObject())
                {
                    string propertyName = property.Name;
                    if (string.Equals("Id", propertyName, StringComparison.OrdinalIgnoreCase))
                    {
                        id = FSharpValueOption<int>.NewValueSome(property.Value.GetInt32());
                    }
                    else if (string.Equals("Name", propertyName, StringComparison.OrdinalIgnoreCase))
                    {
                        name = FSharpValueOption<string>.NewValueSome(property.Value.GetString());
                    }
                    else if (string.Equals("Properties", propertyName, StringComparison.OrdinalIgnoreCase))
                    {
                        properties = this.@this.ParseProperties(property.Value);
                    }
                    else if (string.Equals("ReferenceSourceFileName", propertyName, StringComparison.OrdinalIgnoreCase))
                    {
                        // continue moves to the next property, so ReferenceSourceFileName and
                        // MetadataName are skipped without a report.
                        continue;
                    }
                    else if (string.Equals("PublicKeyToken", propertyName, StringComparison.OrdinalIgnoreCase))
                    {
                        publicKeyToken = FSharpValueOption<string>.NewValueSome(property.Value.GetString());
                    }
                    else if (string.Equals("MetadataName", propertyName, StringComparison.OrdinalIgnoreCase))
                    {
                        continue;
                    }
                    else if (string.Equals("Methods", propertyName, StringComparison.OrdinalIgnoreCase))
                    {
                        // ParseMethods yields method choices. MethodChoice.SelectProcedures keeps
                        // the procedure ones, and SyntaxExtensions.__na8187d816236619d23b179ad
                        // turns them into the single ProcedureDeclaration stored in procedures.
                        IEnumerable<MethodChoice> methods = this.@this.ParseMethods(property.Value);
                        procedures = Vallavan.Syntax.Extensions.SyntaxExtensions.__na8187d816236619d23b179ad(MethodChoice.SelectProcedures(methods));
                    }
                    else if (string.Equals("Events", propertyName, StringComparison.OrdinalIgnoreCase))
                    {
                        // Events follow the same route as Methods: ParseEvents, then
                        // MethodChoice.SelectEvents, then
                        // SyntaxExtensions.__n0a20e494dd2cf6e8842ffd4e, producing one
                        // EventDeclaration.
                        IEnumerable<MethodChoice> eventMethods = this.@this.ParseEvents(property.Value);
                        events = Vallavan.Syntax.Extensions.SyntaxExtensions.__n0a20e494dd2cf6e8842ffd4e(MethodChoice.SelectEvents(eventMethods));
                    }
                    else
                    {
                        // Here the final else has no exclusion, because the two skipped names were
                        // already handled by continue above.
                        this.@this.unhandledProperty("ControlAddIn", property);
                    }
                }

                // The node takes properties, procedures and events as one tuple. For example, an
                // add-in with only Name and Methods gets PropertyEmpty, the parsed procedures and
                // EventDeclarationEmpty.
                Tuple<Property, ProcedureDeclaration, EventDeclaration> members = new Tuple<Property, ProcedureDeclaration, EventDeclaration>(properties, procedures, events);
                return FSharpValueOption<AlObject>.NewValueSome(AlObject.NewControlAddIn(name.Value, members, Vallavan.SymbolReference.Extensions.GetExtentPositions(element)));
            }
        }

        /// <summary>
        /// Turns a bare name into an interface reference and is passed to ParseStringArray for
        /// ImplementedInterfaces. It holds no state, so one shared Instance serves every call.
        /// </summary>
        [Serializable]
        internal sealed class ObjectReferenceFromName : FSharpFunc<string, ObjectReference>
        {
            internal ObjectReferenceFromName()
            {
            }

            public override ObjectReference Invoke(string name)
            {
                // Double quotes at either end are trimmed before the one-part name is built, and
                // the identifier gets a zeroed Position.
                Identifier identifier = new Identifier(name.Trim('"'), new Position(0, 0, 0, 0));
                return new ObjectReference(ObjectType.Interface, Reference.NewNameReference(new QualifiedName(ImmutableArray.Create<Identifier>(identifier))));
            }

            internal static readonly ObjectReferenceFromName Instance = new ObjectReferenceFromName();
        }

        /// <summary>
        /// Builds an enum. Values and Properties form the body tuple, ImplementedInterfaces becomes
        /// a list of interface references, and Id and Name must be present for the .Value reads at
        /// the end.
        /// </summary>
        [Serializable]
        internal sealed class EnumTypeParser : FSharpFunc<Unit, FSharpValueOption<AlObject>>
        {
            public JsonSymbolObjectAstParser @this;
            public JsonPositionedElement element;

            public override FSharpValueOption<AlObject> Invoke(Unit unitVar0)
            {
                FSharpValueOption<int> id = FSharpValueOption<int>.ValueNone;
                FSharpValueOption<string> name = FSharpValueOption<string>.ValueNone;
                Property properties = Property.PropertyEmpty;
                EnumValue values = EnumValue.EnumValueEmpty;
                FSharpList<ObjectReference> interfaces = FSharpList<ObjectReference>.Empty;

                foreach (JsonPositionedProperty property in element.EnumerateObject())
                {
                    string propertyName = property.Name;
                    if (string.Equals("Id", propertyName, StringComparison.OrdinalIgnoreCase))
                    {
                        id = FSharpValueOption<int>.NewValueSome(property.Value.GetInt32());
                    }
                    else if (string.Equals("Name", propertyName, StringComparison.OrdinalIgnoreCase))
                    {
                        name = FSharpValueOption<string>.NewValueSome(property.Value.GetString());
                    }
                    else if (string.Equals("Values", propertyName, StringComparison.OrdinalIgnoreCase))
                    {
                        values = this.@this.ParseEnumValues(property.Value);
                    }
                    else if (string.Equals("Properties", propertyName, StringComparison.OrdinalIgnoreCase))
                    {
                        properties = this.@this.ParseProperties(property.Value);
                    }
                    else if (string.Equals("ImplementedInterfaces", propertyName, StringComparison.OrdinalIgnoreCase))
                    {
                        // Each array string goes through ObjectReferenceFromName. SeqModule.ToList
                        // forces the lazy sequence at once, so the array is read during this
                        // Invoke. For example, ["A", "B"] gives a two-item list of interface
                        // references named A and B.
                        interfaces = SeqModule.ToList<ObjectReference>(this.@this.ParseStringArray<ObjectReference>(property.Value, ObjectReferenceFromName.Instance));
                    }
                    else if (!string.Equals("ReferenceSourceFileName", propertyName, StringComparison.OrdinalIgnoreCase))
                    {
                        // ReferenceSourceFileName is ignored. Other unknown names are reported
                        // with the label "EnumType".
                        this.@this.unhandledProperty("EnumType", property);
                    }
                }

                // An enum without Values or Properties keys still gets a body, built from the
                // Empty values. Interfaces default to an empty list.
                Tuple<Property, EnumValue> body = new Tuple<Property, EnumValue>(properties, values);
                return FSharpValueOption<AlObject>.NewValueSome(AlObject.NewEnum(id.Value, name.Value, interfaces, body, Vallavan.SymbolReference.Extensions.GetExtentPositions(element)));
            }
        }

        /// <summary>
        /// Builds an enum extension from Id, Name, TargetObject and Values, all but Values read
        /// with .Value at the end. There is no Properties branch, so a Properties key is reported
        /// as unhandled.
        /// </summary>
        [Serializable]
        internal sealed class EnumExtensionTypeParser : FSharpFunc<Unit, FSharpValueOption<AlObject>>
        {
            public JsonSymbolObjectAstParser @this;
            public JsonPositionedElement element;

            public override FSharpValueOption<AlObject> Invoke(Unit unitVar0)
            {
                FSharpValueOption<int> id = FSharpValueOption<int>.ValueNone;
                FSharpValueOption<string> name = FSharpValueOption<string>.ValueNone;
                FSharpValueOption<ObjectReference> targetObject = FSharpValueOption<ObjectReference>.ValueNone;
                EnumValue values = EnumValue.EnumValueEmpty;

                foreach (JsonPositionedProperty property in element.EnumerateObject())
                {
                    string propertyName = property.Name;
                    if (string.Equals("Id", propertyName, StringComparison.OrdinalIgnoreCase))
                    {
                        id = FSharpValueOption<int>.NewValueSome(property.Value.GetInt32());
                    }
                    else if (string.Equals("Name", propertyName, StringComparison.OrdinalIgnoreCase))
                    {
                        name = FSharpValueOption<string>.NewValueSome(property.Value.GetString());
                    }
                    else if (string.Equals("TargetObject", propertyName, StringComparison.OrdinalIgnoreCase))
                    {
                        string targetName = property.Value.GetString();
                        Identifier targetId = new Identifier(targetName.Trim('"'), new Position(0, 0, 0, 0));
                        // The target reference is always typed Enum, with a one-part name trimmed
                        // of surrounding double quotes.
                        targetObject = FSharpValueOption<ObjectReference>.NewValueSome(new ObjectReference(ObjectType.Enum, Reference.NewNameReference(new QualifiedName(ImmutableArray.Create<Identifier>(targetId)))));
                    }
                    else if (string.Equals("Values", propertyName, StringComparison.OrdinalIgnoreCase))
                    {
                        values = this.@this.ParseEnumValues(property.Value);
                    }
                    else if (!string.Equals("ReferenceSourceFileName", propertyName, StringComparison.OrdinalIgnoreCase))
                    {
                        this.@this.unhandledProperty("EnumExtensionType", property);
                    }
                }

                // The body always carries PropertyEmpty, because no property of the extension
                // object feeds it.
                Tuple<Property, EnumValue> body = new Tuple<Property, EnumValue>(Property.PropertyEmpty, values);
                return FSharpValueOption<AlObject>.NewValueSome(AlObject.NewEnumExtension(id.Value, name.Value, targetObject.Value, body, Vallavan.SymbolReference.Extensions.GetExtentPositions(element)));
            }
        }

        /// <summary>
        /// Function value that maps a JSON array with parse when invoked. SeqModule.Map is lazy, so
        /// parse runs per element only when the returned sequence is enumerated, and again on each
        /// re-enumeration.
        /// </summary>
        [Serializable]
        internal sealed class ElementSequence<T> : FSharpFunc<Unit, IEnumerable<T>>
        {
            public JsonPositionedElement array;
            public FSharpFunc<JsonPositionedElement, T> parse;

            internal ElementSequence(JsonPositionedElement array, FSharpFunc<JsonPositionedElement, T> parse)
            {
                this.array = array;
                this.parse = parse;
            }

            public override IEnumerable<T> Invoke(Unit unitVar0)
            {
                // EnumerateArray runs at Invoke time, so array must hold a JSON array by then, not
                // when the closure is built.
                ImmutableArray<JsonPositionedElement> elements = array.EnumerateArray();
                return SeqModule.Map<JsonPositionedElement, T>(parse, elements);
            }
        }

        /// <summary>
        /// Stateless reader shared through Instance, used as the first mapping stage in
        /// IntArrayParser.
        /// </summary>
        [Serializable]
        internal sealed class IntElementReader : FSharpFunc<JsonPositionedElement, int>
        {
            internal IntElementReader()
            {
            }

            public override int Invoke(JsonPositionedElement elem)
            {
                return elem.GetInt32();
            }

            internal static readonly IntElementReader Instance = new IntElementReader();
        }

        /// <summary>
        /// Lazy two-stage map: each element is read as an int, then parse turns that int into T.
        /// For example, [5, 9] yields two T values built from 5 and from 9, produced only as the
        /// sequence is enumerated.
        /// </summary>
        [Serializable]
        internal sealed class IntArrayParser<T> : FSharpFunc<Unit, IEnumerable<T>>
        {
            public JsonPositionedElement array;
            public FSharpFunc<int, T> parse;

            internal IntArrayParser(JsonPositionedElement array, FSharpFunc<int, T> parse)
            {
                this.array = array;
                this.parse = parse;
            }

            public override IEnumerable<T> Invoke(Unit unitVar0)
            {
                // Copying parse into a local means the returned sequence keeps this delegate even
                // if the field is reassigned after Invoke.
                FSharpFunc<int, T> mapping = parse;
                ImmutableArray<JsonPositionedElement> elements = array.EnumerateArray();
                return SeqModule.Map<int, T>(mapping, SeqModule.Map<JsonPositionedElement, int>(IntElementReader.Instance, elements));
            }
        }

        /// <summary>
        /// Stateless reader shared through Instance, used as the first mapping stage in
        /// StringArrayParser.
        /// </summary>
        [Serializable]
        internal sealed class StringElementReader : FSharpFunc<JsonPositionedElement, string>
        {
            internal StringElementReader()
            {
            }

            public override string Invoke(JsonPositionedElement elem)
            {
                return elem.GetString();
            }

            internal static readonly StringElementReader Instance = new StringElementReader();
        }

        /// <summary>
        /// Same shape as IntArrayParser, but each element is read with GetString before parse turns
        /// the string into T.
        /// </summary>
        [Serializable]
        internal sealed class StringArrayParser<T> : FSharpFunc<Unit, IEnumerable<T>>
        {
            public JsonPositionedElement array;
            public FSharpFunc<string, T> parse;

            internal StringArrayParser(JsonPositionedElement array, FSharpFunc<string, T> parse)
            {
                this.array = array;
                this.parse = parse;
            }

            public override IEnumerable<T> Invoke(Unit unitVar0)
            {
                // Taken into a local for the same reason as in IntArrayParser, since the sequence
                // below is enumerated later.
                FSharpFunc<string, T> mapping = parse;
                ImmutableArray<JsonPositionedElement> elements = array.EnumerateArray();
                return SeqModule.Map<string, T>(mapping, SeqModule.Map<JsonPositionedElement, string>(StringElementReader.Instance, elements));
            }
        }

        /// <summary>
        /// Reads each element with GetPositionedString, so the string keeps its JSON position for
        /// the parse stage.
        /// </summary>
        [Serializable]
        internal sealed class PositionedStringReader : FSharpFunc<JsonPositionedElement, JsonPositionedValue<string>>
        {
            internal PositionedStringReader()
            {
            }

            public override JsonPositionedValue<string> Invoke(JsonPositionedElement elem)
            {
                return elem.GetPositionedString();
            }

            internal static readonly PositionedStringReader Instance = new PositionedStringReader();
        }

        /// <summary>
        /// Lazy two-stage map like the other array parsers, but parse receives the positioned
        /// string and can attach source locations to the T it builds.
        /// </summary>
        [Serializable]
        internal sealed class PositionedStringArrayParser<T> : FSharpFunc<Unit, IEnumerable<T>>
        {
            public JsonPositionedElement array;
            public FSharpFunc<JsonPositionedValue<string>, T> parse;

            internal PositionedStringArrayParser(JsonPositionedElement array, FSharpFunc<JsonPositionedValue<string>, T> parse)
            {
                this.array = array;
                this.parse = parse;
            }

            public override IEnumerable<T> Invoke(Unit unitVar0)
            {
                // The local copy pins the delegate used by the deferred sequence, as in the other
                // array parsers.
                FSharpFunc<JsonPositionedValue<string>, T> mapping = parse;
                ImmutableArray<JsonPositionedElement> elements = array.EnumerateArray();
                return SeqModule.Map<JsonPositionedValue<string>, T>(mapping, SeqModule.Map<JsonPositionedElement, JsonPositionedValue<string>>(PositionedStringReader.Instance, elements));
            }
        }

        [Serializable]
        internal sealed partial class ArrayFoldThunk<T> : FSharpFunc<Unit, T>
        {
            /// <summary>
            /// Owning parser, stored with the array and the functions given for it.
            /// </summary>
            public JsonSymbolObjectAstParser @this;
            public JsonPositionedElement array;
            public FSharpFunc<JsonPositionedElement, T> parse;
            /// <summary>
            /// Curried, so a call supplies two T values one at a time, as
            /// combine.Invoke(a).Invoke(b), and gets one T back.
            /// </summary>
            public FSharpFunc<T, FSharpFunc<T, T>> combine;
            public T empty;
        }
    }
}
