/*
 * Builds syntax-tree objects for tables, table extensions and pages from positioned JSON symbol
 * elements. Each builder is a function object invoked with unit that uses a parser instance and a
 * JSON element. Its Invoke walks the element's properties once, matching names case-insensitively,
 * and passes each recognised section to a parser method. It then packs the collected pieces into
 * nested tuples for the matching AlObject constructor. Small parse-function classes wrap single
 * parser methods so that ParseArray can turn array items into keys, field groups, fields or views.
 * Any property name a builder does not recognise is passed to the parser's unhandledProperty
 * together with the object kind.
 */
using System;
using System.Linq;
using System.Collections.Immutable;
using System.Collections.Generic;

using Microsoft.FSharp.Core;
using Microsoft.FSharp.Collections;

using Vallavan.Syntax;
using Vallavan.Basis;

namespace SymbolParsing
{
    internal static partial class ParserClosures
    {
        internal sealed partial class TableObjectBuilder: global::Microsoft.FSharp.Core.FSharpFunc<global::Microsoft.FSharp.Core.Unit, global::Microsoft.FSharp.Core.FSharpValueOption<global::Vallavan.Syntax.AlObject>> {
            /// <summary>
            /// Builds a table object from the captured element in one pass over its properties,
            /// then assembles the result. Each section a table can carry starts at an empty value
            /// and is replaced only when its property appears, so a table with no Keys or Fields
            /// still produces wrappers around the empty values instead of failing. Only Id and Name
            /// are required: both are read with .Value at the end, which throws if the property
            /// never appeared.
            /// </summary>
            public override global::Microsoft.FSharp.Core.FSharpValueOption<global::Vallavan.Syntax.AlObject> Invoke(global::Microsoft.FSharp.Core.Unit unitVar0) {
                // Stays ValueNone unless an Id property is seen; the final id.Value then throws,
                // so a table without an Id cannot be built.
                global::Microsoft.FSharp.Core.FSharpValueOption<int> id = global::Microsoft.FSharp.Core.FSharpValueOption<int>.ValueNone;
                global::Microsoft.FSharp.Core.FSharpValueOption<string> name = global::Microsoft.FSharp.Core.FSharpValueOption<string>.ValueNone;
                // ProcedureDeclarationEmpty is what the table gets when no Methods property is
                // present, and it flows unchanged into the inner tuple.
                global::Vallavan.Syntax.ProcedureDeclaration methods = global::Vallavan.Syntax.ProcedureDeclaration.ProcedureDeclarationEmpty;
                global::Vallavan.Syntax.Property props = global::Vallavan.Syntax.Property.PropertyEmpty;
                // Variables start as the empty F# list, so a table without Variables gets an empty
                // list rather than null.
                global::Microsoft.FSharp.Collections.FSharpList<global::Vallavan.Syntax.VariableDeclarations> vars = global::Microsoft.FSharp.Collections.FSharpList<global::Vallavan.Syntax.VariableDeclarations>.Empty;
                global::Vallavan.Syntax.Key keys = global::Vallavan.Syntax.Key.KeyEmpty;
                // Field groups alone are kept as an option, so "no FieldGroups property" stays
                // distinct from "an empty group list" and becomes None in the result, whereas Keys
                // and Fields are always wrapped.
                global::Microsoft.FSharp.Core.FSharpValueOption<global::Vallavan.Syntax.FieldGroups> fieldgroups = global::Microsoft.FSharp.Core.FSharpValueOption<global::Vallavan.Syntax.FieldGroups>.ValueNone;
                global::Vallavan.Syntax.Field fields = global::Vallavan.Syntax.Field.FieldEmpty;
                // The properties come back as an immutable array, so the loop sees them in array
                // order; when a name repeats, the later value overwrites the earlier one (two Name
                // entries "A" then "B" leave name holding "B").
                global::System.Collections.Immutable.ImmutableArray<global::Vallavan.Basis.JsonPositionedProperty> items = element.EnumerateObject();
                global::System.Collections.Immutable.ImmutableArray<global::Vallavan.Basis.JsonPositionedProperty>.Enumerator enumerator = items.GetEnumerator();
                global::Vallavan.Basis.JsonPositionedProperty item;
                string key;
                bool equalsResult;
                bool equalsResult1;
                bool equalsResult2;
                bool equalsResult3;
                global::Microsoft.FSharp.Collections.FSharpList<global::Vallavan.SymbolReference.MethodChoice> methodChoices;
                global::System.Collections.Generic.IEnumerable<global::Vallavan.SymbolReference.MethodChoice> source;
                bool equalsResult4;
                bool equalsResult5;
                bool equalsResult6;
                bool equalsResult7;
                global::Vallavan.Syntax.FieldGroup value;
                bool equalsResult8;
                try {
                    // Each iteration tests the key against the known names in a fixed order, and
                    // the first match wins, so each property is handled by at most one branch.
                    while (enumerator.MoveNext()) {
                        item = enumerator.Current;
                        key = item.Name;
                        // OrdinalIgnoreCase means "id", "ID" and "Id" all land here; matching does
                        // not depend on culture.
                        equalsResult = global::System.String.Equals("Id", key, global::System.StringComparison.OrdinalIgnoreCase);
                        if (equalsResult) {
                            // GetInt32 is applied to the value as is, so a non-numeric Id fails
                            // here rather than later.
                            id = global::Microsoft.FSharp.Core.FSharpValueOption<int>.NewValueSome(item.Value.GetInt32());
                        } else {
                            equalsResult1 = global::System.String.Equals("Name", key, global::System.StringComparison.OrdinalIgnoreCase);
                            if (equalsResult1) {
                                name = global::Microsoft.FSharp.Core.FSharpValueOption<string>.NewValueSome(item.Value.GetString());
                            } else {
                                equalsResult2 = global::System.String.Equals("ReferenceSourceFileName", key, global::System.StringComparison.OrdinalIgnoreCase);
                                if (equalsResult2) {
                                    // ReferenceSourceFileName is skipped outright, which also
                                    // keeps it from being reported through unhandledProperty.
                                    continue;
                                } else {
                                    equalsResult3 = global::System.String.Equals("Methods", key, global::System.StringComparison.OrdinalIgnoreCase);
                                    if (equalsResult3) {
                                        // Methods are first parsed into a list of MethodChoice
                                        // values; that list is then passed to
                                        // MethodChoice.SelectProcedures and the result is folded
                                        // by ToProcedureDeclaration into the single
                                        // ProcedureDeclaration the table stores.
                                        methodChoices = @this.ParseMethods(item.Value);
                                        source = methodChoices;
                                        methods = global::Vallavan.Syntax.Extensions.SyntaxExtensions.ToProcedureDeclaration(global::Vallavan.SymbolReference.MethodChoice.SelectProcedures(source));
                                    } else {
                                        equalsResult4 = global::System.String.Equals("Properties", key, global::System.StringComparison.OrdinalIgnoreCase);
                                        if (equalsResult4) {
                                            // Properties are parsed in one call; a repeated
                                            // Properties key replaces the earlier result instead
                                            // of merging with it.
                                            props = @this.ParseProperties(item.Value);
                                        } else {
                                            equalsResult5 = global::System.String.Equals("Variables", key, global::System.StringComparison.OrdinalIgnoreCase);
                                            if (equalsResult5) {
                                                vars = @this.ParseVariables(item.Value);
                                            } else {
                                                equalsResult6 = global::System.String.Equals("Keys", key, global::System.StringComparison.OrdinalIgnoreCase);
                                                if (equalsResult6) {
                                                    // ParseArray applies KeyParseFunc, which calls
                                                    // ParseKey on each array item, and ToKey combines
                                                    // the parsed items into the one Key value later
                                                    // wrapped in Keys.
                                                    keys = global::Vallavan.Syntax.Extensions.SyntaxExtensions.ToKey(@this.ParseArray<global::Vallavan.Syntax.Key>(item.Value, new global::SymbolParsing.ParserClosures.KeyParseFunc(@this)));
                                                } else {
                                                    equalsResult7 = global::System.String.Equals("FieldGroups", key, global::System.StringComparison.OrdinalIgnoreCase);
                                                    if (equalsResult7) {
                                                        // Field groups follow the same array-then-combine
                                                        // path as keys, but the combined FieldGroup is
                                                        // wrapped with an empty position array and stored as
                                                        // ValueSome, marking that the property was present.
                                                        value = global::Vallavan.Syntax.Extensions.SyntaxExtensions.ToFieldGroup(@this.ParseArray<global::Vallavan.Syntax.FieldGroup>(item.Value, new global::SymbolParsing.ParserClosures.FieldGroupParseFunc(@this)));
                                                        fieldgroups = global::Microsoft.FSharp.Core.FSharpValueOption<Vallavan.Syntax.FieldGroups>.NewValueSome(Vallavan.Syntax.FieldGroups.NewFieldGroups(new global::System.ValueTuple<global::Vallavan.Syntax.FieldGroup, global::System.Collections.Immutable.ImmutableArray<global::Vallavan.Syntax.Position>>(value, global::System.Collections.Immutable.ImmutableArray<global::Vallavan.Syntax.Position>.Empty)));
                                                    } else {
                                                        equalsResult8 = global::System.String.Equals("Fields", key, global::System.StringComparison.OrdinalIgnoreCase);
                                                        if (equalsResult8) {
                                                            // Fields follow the same path, using FieldParseFunc
                                                            // so that each item goes through ParseField before
                                                            // ToField combines them.
                                                            fields = global::Vallavan.Syntax.Extensions.SyntaxExtensions.ToField(@this.ParseArray<global::Vallavan.Syntax.Field>(item.Value, new global::SymbolParsing.ParserClosures.FieldParseFunc(@this)));
                                                        } else {
                                                            // Any other name is passed on with the label "Table"
                                                            // and the whole property, and the loop then
                                                            // continues, so an unknown property does not stop
                                                            // the build.
                                                            @this.unhandledProperty("Table", item);
                                                        }
                                                    }
                                                }
                                            }
                                        }
                                    }
                                }
                            }
                        }
                    }
                } finally {
                }
                // The inner tuple holds variables, procedures, an event declaration and positions.
                // Events are always EventDeclarationEmpty because no branch in the loop reads an
                // events section.
                FSharpList<Vallavan.Syntax.VariableDeclarations> item1 = vars;
                global::Vallavan.Syntax.ProcedureDeclaration item2 = methods;
                global::Vallavan.Syntax.EventDeclaration item3 = global::Vallavan.Syntax.EventDeclaration.EventDeclarationEmpty;
                // Positions are left empty here and in every wrapper below; only the object as a
                // whole gets real extent positions in the final call.
                global::System.Collections.Immutable.ImmutableArray<global::Vallavan.Syntax.Position> empty = global::System.Collections.Immutable.ImmutableArray<global::Vallavan.Syntax.Position>.Empty;
                global::System.Tuple<Microsoft.FSharp.Collections.FSharpList<Vallavan.Syntax.VariableDeclarations>, Vallavan.Syntax.ProcedureDeclaration, Vallavan.Syntax.EventDeclaration, global::System.Collections.Immutable.ImmutableArray<Vallavan.Syntax.Position>> item4 = new global::System.Tuple<Microsoft.FSharp.Collections.FSharpList<Vallavan.Syntax.VariableDeclarations>, Vallavan.Syntax.ProcedureDeclaration, Vallavan.Syntax.EventDeclaration, global::System.Collections.Immutable.ImmutableArray<Vallavan.Syntax.Position>>(item1, item2, item3, empty);
                global::Vallavan.Syntax.Property item5 = props;
                // Fields and Keys are always wrapped, so a table without those properties carries
                // Fields(FieldEmpty) and Keys(KeyEmpty) rather than a missing value.
                global::Vallavan.Syntax.Fields item6 = global::Vallavan.Syntax.Fields.NewFields(new global::System.ValueTuple<global::Vallavan.Syntax.Field, global::System.Collections.Immutable.ImmutableArray<global::Vallavan.Syntax.Position>>(fields, global::System.Collections.Immutable.ImmutableArray<global::Vallavan.Syntax.Position>.Empty));
                global::Vallavan.Syntax.Keys item7 = global::Vallavan.Syntax.Keys.NewKeys(new global::System.ValueTuple<global::Vallavan.Syntax.Key, global::System.Collections.Immutable.ImmutableArray<global::Vallavan.Syntax.Position>>(keys, global::System.Collections.Immutable.ImmutableArray<global::Vallavan.Syntax.Position>.Empty));
                FSharpOption<Vallavan.Syntax.FieldGroups> item8;
                global::Microsoft.FSharp.Core.FSharpValueOption<global::Vallavan.Syntax.FieldGroups> valueOption = fieldgroups;
                // Tag 1 is ValueSome. The value option is turned into a reference FSharpOption,
                // where null stands for None, because the tuple expects that option type.
                if (valueOption.Tag != 1) {
                    item8 = null;
                } else {
                    item8 = FSharpOption<global::Vallavan.Syntax.FieldGroups>.Some(valueOption.Item);
                }
                // The tuple order (properties, fields, keys, field groups, inner tuple) must match
                // the shape NewTable takes; reordering it would not compile, since every slot has
                // a distinct type.
                global::System.Tuple<Vallavan.Syntax.Property, Vallavan.Syntax.Fields, Vallavan.Syntax.Keys, Microsoft.FSharp.Core.FSharpOption<Vallavan.Syntax.FieldGroups>, global::System.Tuple<Microsoft.FSharp.Collections.FSharpList<Vallavan.Syntax.VariableDeclarations>, Vallavan.Syntax.ProcedureDeclaration, Vallavan.Syntax.EventDeclaration, global::System.Collections.Immutable.ImmutableArray<Vallavan.Syntax.Position>>> item9 = new global::System.Tuple<Vallavan.Syntax.Property, Vallavan.Syntax.Fields, Vallavan.Syntax.Keys, Microsoft.FSharp.Core.FSharpOption<Vallavan.Syntax.FieldGroups>, global::System.Tuple<Microsoft.FSharp.Collections.FSharpList<Vallavan.Syntax.VariableDeclarations>, Vallavan.Syntax.ProcedureDeclaration, Vallavan.Syntax.EventDeclaration, global::System.Collections.Immutable.ImmutableArray<Vallavan.Syntax.Position>>>(item5, item6, item7, item8, item4);
                // id.Value and name.Value throw here if either property was absent.
                // GetExtentPositions supplies the element's own span as the table's position.
                return FSharpValueOption<Vallavan.Syntax.AlObject>.NewValueSome(Vallavan.Syntax.AlObject.NewTable(id.Value, name.Value, item9, global::Vallavan.SymbolReference.Extensions.GetExtentPositions(element)));
            }
        }
        [System.Serializable]
        internal sealed partial class KeyParseFunc: global::Microsoft.FSharp.Core.FSharpFunc<global::Vallavan.Basis.JsonPositionedElement, Vallavan.Syntax.Key> {
            /// <summary>
            /// Parser whose ParseKey is applied to each item of a Keys array; the builders supply
            /// their own parser when they construct this function.
            /// </summary>
            public global::Vallavan.SymbolReference.Parser.JsonSymbolObjectAstParser @this;
            /// <summary>
            /// Returns whatever ParseKey yields for one array element; ParseArray calls this once
            /// per item.
            /// </summary>
            public override global::Vallavan.Syntax.Key Invoke(global::Vallavan.Basis.JsonPositionedElement element) {
                return @this.ParseKey(element);
            }
        }
        [System.Serializable]
        internal sealed partial class FieldGroupParseFunc: global::Microsoft.FSharp.Core.FSharpFunc<global::Vallavan.Basis.JsonPositionedElement, Vallavan.Syntax.FieldGroup> {
            /// <summary>
            /// Same pattern as KeyParseFunc, but it forwards each item of a FieldGroups array to
            /// ParseFieldGroup.
            /// </summary>
            public global::Vallavan.SymbolReference.Parser.JsonSymbolObjectAstParser @this;
            public override global::Vallavan.Syntax.FieldGroup Invoke(global::Vallavan.Basis.JsonPositionedElement element) {
                return @this.ParseFieldGroup(element);
            }
        }
        [System.Serializable]
        internal sealed partial class FieldParseFunc: global::Microsoft.FSharp.Core.FSharpFunc<global::Vallavan.Basis.JsonPositionedElement, Vallavan.Syntax.Field> {
            /// <summary>
            /// Forwards each item of a Fields array to ParseField, so the parser's field logic
            /// stays in one place and this class only adapts it to an F# function.
            /// </summary>
            public global::Vallavan.SymbolReference.Parser.JsonSymbolObjectAstParser @this;
            public override global::Vallavan.Syntax.Field Invoke(global::Vallavan.Basis.JsonPositionedElement element) {
                return @this.ParseField(element);
            }
        }
        /// <summary>
        /// Builds a table extension. The property handling matches the table builder, with one
        /// addition: TargetObject names the extended table, and that name becomes a name-based
        /// reference in the result.
        /// </summary>
        [System.Serializable]
        internal sealed class TableExtensionObjectBuilder: global::Microsoft.FSharp.Core.FSharpFunc<global::Microsoft.FSharp.Core.Unit, global::Microsoft.FSharp.Core.FSharpValueOption<global::Vallavan.Syntax.AlObject>> {
            /// <summary>
            /// Parser whose section parsers and unhandledProperty Invoke calls; it is shared with
            /// the parse functions created during the loop.
            /// </summary>
            public global::Vallavan.SymbolReference.Parser.JsonSymbolObjectAstParser @this;
            /// <summary>
            /// JSON object describing the extension; its properties are read in Invoke, and its
            /// extent becomes the object's position.
            /// </summary>
            public global::Vallavan.Basis.JsonPositionedElement element;
            public override global::Microsoft.FSharp.Core.FSharpValueOption<global::Vallavan.Syntax.AlObject> Invoke(global::Microsoft.FSharp.Core.Unit unitVar0) {
                global::Microsoft.FSharp.Core.FSharpValueOption<int> id = global::Microsoft.FSharp.Core.FSharpValueOption<int>.ValueNone;
                global::Microsoft.FSharp.Core.FSharpValueOption<string> name = global::Microsoft.FSharp.Core.FSharpValueOption<string>.ValueNone;
                // Filled from TargetObject. It is required, because typeName.Value is read
                // unconditionally when the reference is built.
                global::Microsoft.FSharp.Core.FSharpValueOption<string> typeName = global::Microsoft.FSharp.Core.FSharpValueOption<string>.ValueNone;
                global::Vallavan.Syntax.ProcedureDeclaration methods = global::Vallavan.Syntax.ProcedureDeclaration.ProcedureDeclarationEmpty;
                global::Vallavan.Syntax.Property props = global::Vallavan.Syntax.Property.PropertyEmpty;
                global::Microsoft.FSharp.Collections.FSharpList<global::Vallavan.Syntax.VariableDeclarations> vars = global::Microsoft.FSharp.Collections.FSharpList<global::Vallavan.Syntax.VariableDeclarations>.Empty;
                global::Vallavan.Syntax.Key keys = global::Vallavan.Syntax.Key.KeyEmpty;
                global::Microsoft.FSharp.Core.FSharpValueOption<global::Vallavan.Syntax.FieldGroups> fieldgroups = global::Microsoft.FSharp.Core.FSharpValueOption<global::Vallavan.Syntax.FieldGroups>.ValueNone;
                global::Vallavan.Syntax.Field fields = global::Vallavan.Syntax.Field.FieldEmpty;
                global::System.Collections.Immutable.ImmutableArray<global::Vallavan.Basis.JsonPositionedProperty> items = element.EnumerateObject();
                global::System.Collections.Immutable.ImmutableArray<global::Vallavan.Basis.JsonPositionedProperty>.Enumerator enumerator = items.GetEnumerator();
                global::Vallavan.Basis.JsonPositionedProperty item;
                string key;
                bool equalsResult;
                bool equalsResult1;
                bool equalsResult2;
                bool equalsResult3;
                bool equalsResult4;
                global::Microsoft.FSharp.Collections.FSharpList<global::Vallavan.SymbolReference.MethodChoice> methodChoices;
                global::System.Collections.Generic.IEnumerable<global::Vallavan.SymbolReference.MethodChoice> source;
                bool equalsResult5;
                bool equalsResult6;
                bool equalsResult7;
                bool equalsResult8;
                global::Vallavan.Syntax.FieldGroup value;
                bool equalsResult9;
                try {
                    while (enumerator.MoveNext()) {
                        item = enumerator.Current;
                        key = item.Name;
                        equalsResult = global::System.String.Equals("Id", key, global::System.StringComparison.OrdinalIgnoreCase);
                        if (equalsResult) {
                            id = global::Microsoft.FSharp.Core.FSharpValueOption<int>.NewValueSome(item.Value.GetInt32());
                        } else {
                            equalsResult1 = global::System.String.Equals("Name", key, global::System.StringComparison.OrdinalIgnoreCase);
                            if (equalsResult1) {
                                name = global::Microsoft.FSharp.Core.FSharpValueOption<string>.NewValueSome(item.Value.GetString());
                            } else {
                                // TargetObject is read as a string and stored unchanged; its
                                // quotes are removed only when the reference is built after the
                                // loop.
                                equalsResult2 = global::System.String.Equals("TargetObject", key, global::System.StringComparison.OrdinalIgnoreCase);
                                if (equalsResult2) {
                                    typeName = global::Microsoft.FSharp.Core.FSharpValueOption<string>.NewValueSome(item.Value.GetString());
                                } else {
                                    equalsResult3 = global::System.String.Equals("ReferenceSourceFileName", key, global::System.StringComparison.OrdinalIgnoreCase);
                                    if (equalsResult3) {
                                        // Skipped for the same reason as in the table builder: the
                                        // file name is not part of the syntax object and must not
                                        // reach unhandledProperty.
                                        continue;
                                    } else {
                                        equalsResult4 = global::System.String.Equals("Methods", key, global::System.StringComparison.OrdinalIgnoreCase);
                                        if (equalsResult4) {
                                            // Methods are converted exactly as for tables:
                                            // MethodChoice list, then SelectProcedures, then one
                                            // ProcedureDeclaration.
                                            methodChoices = @this.ParseMethods(item.Value);
                                            source = methodChoices;
                                            methods = global::Vallavan.Syntax.Extensions.SyntaxExtensions.ToProcedureDeclaration(global::Vallavan.SymbolReference.MethodChoice.SelectProcedures(source));
                                        } else {
                                            equalsResult5 = global::System.String.Equals("Properties", key, global::System.StringComparison.OrdinalIgnoreCase);
                                            if (equalsResult5) {
                                                props = @this.ParseProperties(item.Value);
                                            } else {
                                                equalsResult6 = global::System.String.Equals("Variables", key, global::System.StringComparison.OrdinalIgnoreCase);
                                                if (equalsResult6) {
                                                    vars = @this.ParseVariables(item.Value);
                                                } else {
                                                    equalsResult7 = global::System.String.Equals("Keys", key, global::System.StringComparison.OrdinalIgnoreCase);
                                                    if (equalsResult7) {
                                                        // Keys, field groups and fields use the same parse
                                                        // functions as tables, so any change to ParseKey,
                                                        // ParseFieldGroup or ParseField affects both object
                                                        // kinds.
                                                        keys = global::Vallavan.Syntax.Extensions.SyntaxExtensions.ToKey(@this.ParseArray<global::Vallavan.Syntax.Key>(item.Value, new global::SymbolParsing.ParserClosures.KeyParseFunc(@this)));
                                                    } else {
                                                        equalsResult8 = global::System.String.Equals("FieldGroups", key, global::System.StringComparison.OrdinalIgnoreCase);
                                                        if (equalsResult8) {
                                                            value = global::Vallavan.Syntax.Extensions.SyntaxExtensions.ToFieldGroup(@this.ParseArray<global::Vallavan.Syntax.FieldGroup>(item.Value, new global::SymbolParsing.ParserClosures.FieldGroupParseFunc(@this)));
                                                            fieldgroups = global::Microsoft.FSharp.Core.FSharpValueOption<Vallavan.Syntax.FieldGroups>.NewValueSome(Vallavan.Syntax.FieldGroups.NewFieldGroups(new global::System.ValueTuple<global::Vallavan.Syntax.FieldGroup, global::System.Collections.Immutable.ImmutableArray<global::Vallavan.Syntax.Position>>(value, global::System.Collections.Immutable.ImmutableArray<global::Vallavan.Syntax.Position>.Empty)));
                                                        } else {
                                                            equalsResult9 = global::System.String.Equals("Fields", key, global::System.StringComparison.OrdinalIgnoreCase);
                                                            if (equalsResult9) {
                                                                fields = global::Vallavan.Syntax.Extensions.SyntaxExtensions.ToField(@this.ParseArray<global::Vallavan.Syntax.Field>(item.Value, new global::SymbolParsing.ParserClosures.FieldParseFunc(@this)));
                                                            } else {
                                                                // Unknown names are reported with the label
                                                                // "TableExtension", which lets the report tell them
                                                                // apart from plain table properties.
                                                                @this.unhandledProperty("TableExtension", item);
                                                            }
                                                        }
                                                    }
                                                }
                                            }
                                        }
                                    }
                                }
                            }
                        }
                    }
                } finally {
                }
                // The inner and outer tuples are built exactly as for a table, so an extension's
                // body has the same shape as a table body.
                FSharpList<Vallavan.Syntax.VariableDeclarations> item1 = vars;
                global::Vallavan.Syntax.ProcedureDeclaration item2 = methods;
                global::Vallavan.Syntax.EventDeclaration item3 = global::Vallavan.Syntax.EventDeclaration.EventDeclarationEmpty;
                global::System.Collections.Immutable.ImmutableArray<Vallavan.Syntax.Position> empty = global::System.Collections.Immutable.ImmutableArray<Vallavan.Syntax.Position>.Empty;
                global::System.Tuple<Microsoft.FSharp.Collections.FSharpList<Vallavan.Syntax.VariableDeclarations>, Vallavan.Syntax.ProcedureDeclaration, Vallavan.Syntax.EventDeclaration, global::System.Collections.Immutable.ImmutableArray<Vallavan.Syntax.Position>> item4 = new global::System.Tuple<Microsoft.FSharp.Collections.FSharpList<Vallavan.Syntax.VariableDeclarations>, Vallavan.Syntax.ProcedureDeclaration, Vallavan.Syntax.EventDeclaration, global::System.Collections.Immutable.ImmutableArray<Vallavan.Syntax.Position>>(item1, item2, item3, empty);
                global::Vallavan.Syntax.Property item5 = props;
                global::Vallavan.Syntax.Fields item6 = global::Vallavan.Syntax.Fields.NewFields(new global::System.ValueTuple<global::Vallavan.Syntax.Field, global::System.Collections.Immutable.ImmutableArray<global::Vallavan.Syntax.Position>>(fields, global::System.Collections.Immutable.ImmutableArray<global::Vallavan.Syntax.Position>.Empty));
                global::Vallavan.Syntax.Keys item7 = global::Vallavan.Syntax.Keys.NewKeys(new global::System.ValueTuple<global::Vallavan.Syntax.Key, global::System.Collections.Immutable.ImmutableArray<global::Vallavan.Syntax.Position>>(keys, global::System.Collections.Immutable.ImmutableArray<global::Vallavan.Syntax.Position>.Empty));
                FSharpOption<Vallavan.Syntax.FieldGroups> item8;
                global::Microsoft.FSharp.Core.FSharpValueOption<global::Vallavan.Syntax.FieldGroups> valueOption = fieldgroups;
                // As in the table builder, only Tag 1 (ValueSome) gives Some; otherwise null
                // stands for None.
                if (valueOption.Tag != 1) {
                    item8 = null;
                } else {
                    item8 = FSharpOption<global::Vallavan.Syntax.FieldGroups>.Some(valueOption.Item);
                }
                global::System.Tuple<Vallavan.Syntax.Property, Vallavan.Syntax.Fields, Vallavan.Syntax.Keys, Microsoft.FSharp.Core.FSharpOption<Vallavan.Syntax.FieldGroups>, global::System.Tuple<Microsoft.FSharp.Collections.FSharpList<Vallavan.Syntax.VariableDeclarations>, Vallavan.Syntax.ProcedureDeclaration, Vallavan.Syntax.EventDeclaration, global::System.Collections.Immutable.ImmutableArray<Vallavan.Syntax.Position>>> item9 = new global::System.Tuple<Vallavan.Syntax.Property, Vallavan.Syntax.Fields, Vallavan.Syntax.Keys, Microsoft.FSharp.Core.FSharpOption<Vallavan.Syntax.FieldGroups>, global::System.Tuple<Microsoft.FSharp.Collections.FSharpList<Vallavan.Syntax.VariableDeclarations>, Vallavan.Syntax.ProcedureDeclaration, Vallavan.Syntax.EventDeclaration, global::System.Collections.Immutable.ImmutableArray<Vallavan.Syntax.Position>>>(item5, item6, item7, item8, item4);
                // The reference always has object type Table, because this builder handles only
                // table extensions.
                global::Vallavan.Syntax.ObjectType item10 = Vallavan.Syntax.ObjectType.Table;
                // Throws if TargetObject never appeared, since typeName is still ValueNone in that
                // case.
                string value1 = typeName.Value;
                // Trim removes double-quote characters from both ends only, so "\"Item Ledger\""
                // becomes Item Ledger while inner quotes stay. The result is a one-part qualified
                // name with a zero position, because the JSON gives no location for the target.
                global::Vallavan.Syntax.ObjectReference objectReference0 = new global::Vallavan.Syntax.ObjectReference(item10, global::Vallavan.Syntax.Reference.NewNameReference(new global::Vallavan.Syntax.QualifiedName(global::System.Collections.Immutable.ImmutableArray.Create<global::Vallavan.Syntax.Identifier>(new global::Vallavan.Syntax.Identifier(value1.Trim(new char[] { '"' }), new global::Vallavan.Syntax.Position(0, 0, 0, 0))))));
                // Id and Name are also read with .Value here, so an extension missing either one
                // throws before the object is returned.
                return FSharpValueOption<Vallavan.Syntax.AlObject>.NewValueSome(Vallavan.Syntax.AlObject.NewTableExtension(id.Value, name.Value, objectReference0, item9, global::Vallavan.SymbolReference.Extensions.GetExtentPositions(element)));
            }
        }
        [System.Serializable]
        internal sealed partial class ViewParseFunc: global::Microsoft.FSharp.Core.FSharpFunc<global::Vallavan.Basis.JsonPositionedElement, global::System.Tuple<global::Vallavan.Syntax.Identifier, global::Vallavan.Syntax.Property, global::Microsoft.FSharp.Core.FSharpOption<global::Vallavan.Syntax.PageExtensionLayout>, global::System.Collections.Immutable.ImmutableArray<global::Vallavan.Syntax.Position>>> {
            /// <summary>
            /// Parser whose ParseView handles each item of a Views array; the page builder supplies
            /// it.
            /// </summary>
            public global::Vallavan.SymbolReference.Parser.JsonSymbolObjectAstParser @this;
            /// <summary>
            /// Each view comes back as a tuple of identifier, properties, an optional extension
            /// layout and positions, which is the element type of the page's view list.
            /// </summary>
            public override global::System.Tuple<global::Vallavan.Syntax.Identifier, global::Vallavan.Syntax.Property, global::Microsoft.FSharp.Core.FSharpOption<global::Vallavan.Syntax.PageExtensionLayout>, global::System.Collections.Immutable.ImmutableArray<global::Vallavan.Syntax.Position>> Invoke(global::Vallavan.Basis.JsonPositionedElement element) {
                return @this.ParseView(element);
            }
        }
        /// <summary>
        /// Builds a page. Its sections are controls, actions and views instead of keys and fields.
        /// Each of the three becomes an option that is None when its section is empty, so an empty
        /// section and a missing one give the same result.
        /// </summary>
        [System.Serializable]
        internal sealed class PageObjectBuilder: global::Microsoft.FSharp.Core.FSharpFunc<global::Microsoft.FSharp.Core.Unit, global::Microsoft.FSharp.Core.FSharpValueOption<global::Vallavan.Syntax.AlObject>> {
            /// <summary>
            /// Parser shared by the section calls and unhandledProperty reports in Invoke.
            /// </summary>
            public global::Vallavan.SymbolReference.Parser.JsonSymbolObjectAstParser @this;
            /// <summary>
            /// JSON object for the page, read property by property and also used for the extent
            /// positions.
            /// </summary>
            public global::Vallavan.Basis.JsonPositionedElement element;
            public override global::Microsoft.FSharp.Core.FSharpValueOption<global::Vallavan.Syntax.AlObject> Invoke(global::Microsoft.FSharp.Core.Unit unitVar0) {
                global::Microsoft.FSharp.Core.FSharpValueOption<int> id = global::Microsoft.FSharp.Core.FSharpValueOption<int>.ValueNone;
                global::Microsoft.FSharp.Core.FSharpValueOption<string> name = global::Microsoft.FSharp.Core.FSharpValueOption<string>.ValueNone;
                global::Vallavan.Syntax.ProcedureDeclaration methods = global::Vallavan.Syntax.ProcedureDeclaration.ProcedureDeclarationEmpty;
                global::Vallavan.Syntax.Property props = global::Vallavan.Syntax.Property.PropertyEmpty;
                global::Microsoft.FSharp.Collections.FSharpList<global::Vallavan.Syntax.VariableDeclarations> vars = global::Microsoft.FSharp.Collections.FSharpList<global::Vallavan.Syntax.VariableDeclarations>.Empty;
                // Controls and actions start at their empty values; after the loop, the empty
                // value is what makes layout or actions None.
                global::Vallavan.Syntax.PageControlArea controls = global::Vallavan.Syntax.PageControlArea.PageControlAreaEmpty;
                global::Vallavan.Syntax.PageActionArea pageActions = global::Vallavan.Syntax.PageActionArea.PageActionAreaEmpty;
                // Views start as the empty F# list. If no Views property is present, or the array
                // is empty, the list stays empty and the page gets no PageViews.
                global::Microsoft.FSharp.Collections.FSharpList<global::System.Tuple<Vallavan.Syntax.Identifier, Vallavan.Syntax.Property, Microsoft.FSharp.Core.FSharpOption<Vallavan.Syntax.PageExtensionLayout>, global::System.Collections.Immutable.ImmutableArray<Vallavan.Syntax.Position>>> enumerable = FSharpList<global::System.Tuple<Vallavan.Syntax.Identifier, Vallavan.Syntax.Property, Microsoft.FSharp.Core.FSharpOption<Vallavan.Syntax.PageExtensionLayout>, global::System.Collections.Immutable.ImmutableArray<Vallavan.Syntax.Position>>>.Empty;
                global::System.Collections.Immutable.ImmutableArray<global::Vallavan.Basis.JsonPositionedProperty> items = element.EnumerateObject();
                global::System.Collections.Immutable.ImmutableArray<global::Vallavan.Basis.JsonPositionedProperty>.Enumerator enumerator = items.GetEnumerator();
                global::Vallavan.Basis.JsonPositionedProperty item;
                string key;
                bool equalsResult;
                bool equalsResult1;
                bool equalsResult2;
                bool equalsResult3;
                global::Microsoft.FSharp.Collections.FSharpList<global::Vallavan.SymbolReference.MethodChoice> methodChoices;
                global::System.Collections.Generic.IEnumerable<global::Vallavan.SymbolReference.MethodChoice> source;
                bool equalsResult4;
                bool equalsResult5;
                bool equalsResult6;
                bool equalsResult7;
                bool equalsResult8;
                bool equalsResult9;
                try {
                    while (enumerator.MoveNext()) {
                        item = enumerator.Current;
                        key = item.Name;
                        // Id, Name, ReferenceSourceFileName, Methods, Properties and Variables are
                        // handled exactly as for tables, and a later duplicate overwrites an
                        // earlier one.
                        equalsResult = global::System.String.Equals("Id", key, global::System.StringComparison.OrdinalIgnoreCase);
                        if (equalsResult) {
                            id = global::Microsoft.FSharp.Core.FSharpValueOption<int>.NewValueSome(item.Value.GetInt32());
                        } else {
                            equalsResult1 = global::System.String.Equals("Name", key, global::System.StringComparison.OrdinalIgnoreCase);
                            if (equalsResult1) {
                                name = global::Microsoft.FSharp.Core.FSharpValueOption<string>.NewValueSome(item.Value.GetString());
                            } else {
                                equalsResult2 = global::System.String.Equals("ReferenceSourceFileName", key, global::System.StringComparison.OrdinalIgnoreCase);
                                if (equalsResult2) {
                                    continue;
                                } else {
                                    equalsResult3 = global::System.String.Equals("Methods", key, global::System.StringComparison.OrdinalIgnoreCase);
                                    if (equalsResult3) {
                                        methodChoices = @this.ParseMethods(item.Value);
                                        source = methodChoices;
                                        methods = global::Vallavan.Syntax.Extensions.SyntaxExtensions.ToProcedureDeclaration(global::Vallavan.SymbolReference.MethodChoice.SelectProcedures(source));
                                    } else {
                                        equalsResult4 = global::System.String.Equals("Properties", key, global::System.StringComparison.OrdinalIgnoreCase);
                                        if (equalsResult4) {
                                            props = @this.ParseProperties(item.Value);
                                        } else {
                                            equalsResult5 = global::System.String.Equals("Variables", key, global::System.StringComparison.OrdinalIgnoreCase);
                                            if (equalsResult5) {
                                                vars = @this.ParseVariables(item.Value);
                                            } else {
                                                equalsResult6 = global::System.String.Equals("Controls", key, global::System.StringComparison.OrdinalIgnoreCase);
                                                if (equalsResult6) {
                                                    // ParseControlAreas returns one PageControlArea for
                                                    // the whole Controls value; a repeated Controls key
                                                    // replaces the earlier result.
                                                    controls = @this.ParseControlAreas(item.Value);
                                                } else {
                                                    equalsResult7 = global::System.String.Equals("Actions", key, global::System.StringComparison.OrdinalIgnoreCase);
                                                    if (equalsResult7) {
                                                        // Actions are parsed the same way into a single
                                                        // PageActionArea.
                                                        pageActions = @this.ParseActionAreas(item.Value);
                                                    } else {
                                                        equalsResult8 = global::System.String.Equals("Views", key, global::System.StringComparison.OrdinalIgnoreCase);
                                                        if (equalsResult8) {
                                                            // Each view item is parsed by ViewParseFunc, and
                                                            // SeqModule.ToList turns the ParseArray result into
                                                            // an F# list, since PageViews is built from that
                                                            // list.
                                                            enumerable = SeqModule.ToList<global::System.Tuple<Vallavan.Syntax.Identifier, Vallavan.Syntax.Property, Microsoft.FSharp.Core.FSharpOption<Vallavan.Syntax.PageExtensionLayout>, global::System.Collections.Immutable.ImmutableArray<Vallavan.Syntax.Position>>>(@this.ParseArray<global::System.Tuple<Vallavan.Syntax.Identifier, Vallavan.Syntax.Property, Microsoft.FSharp.Core.FSharpOption<Vallavan.Syntax.PageExtensionLayout>, global::System.Collections.Immutable.ImmutableArray<Vallavan.Syntax.Position>>>(item.Value, new global::SymbolParsing.ParserClosures.ViewParseFunc(@this)));
                                                        } else {
                                                            equalsResult9 = global::System.String.Equals("HasActionsV2", key, global::System.StringComparison.OrdinalIgnoreCase);
                                                            if (equalsResult9) {
                                                                // HasActionsV2 is skipped without being reported, so
                                                                // it has no effect on the page built here.
                                                                continue;
                                                            } else {
                                                                // Unknown page properties are reported with the
                                                                // label "Page", and the loop goes on.
                                                                @this.unhandledProperty("Page", item);
                                                            }
                                                        }
                                                    }
                                                }
                                            }
                                        }
                                    }
                                }
                            }
                        }
                    }
                } finally {
                }
                // The inner tuple has the same shape as for tables: variables, procedures, an
                // always-empty event declaration and empty positions.
                FSharpList<Vallavan.Syntax.VariableDeclarations> item1 = vars;
                global::Vallavan.Syntax.ProcedureDeclaration item2 = methods;
                global::Vallavan.Syntax.EventDeclaration item3 = global::Vallavan.Syntax.EventDeclaration.EventDeclarationEmpty;
                global::System.Collections.Immutable.ImmutableArray<Vallavan.Syntax.Position> empty = global::System.Collections.Immutable.ImmutableArray<Vallavan.Syntax.Position>.Empty;
                global::System.Tuple<Microsoft.FSharp.Collections.FSharpList<Vallavan.Syntax.VariableDeclarations>, Vallavan.Syntax.ProcedureDeclaration, Vallavan.Syntax.EventDeclaration, global::System.Collections.Immutable.ImmutableArray<Vallavan.Syntax.Position>> item4 = new global::System.Tuple<Microsoft.FSharp.Collections.FSharpList<Vallavan.Syntax.VariableDeclarations>, Vallavan.Syntax.ProcedureDeclaration, Vallavan.Syntax.EventDeclaration, global::System.Collections.Immutable.ImmutableArray<Vallavan.Syntax.Position>>(item1, item2, item3, empty);
                FSharpOption<Vallavan.Syntax.PageLayout> item6;
                // An empty control area gives no layout at all (null is None), rather than a
                // layout that wraps an empty area.
                if (controls.IsPageControlAreaEmpty) {
                    item6 = null;
                } else {
                    item6 = FSharpOption<Vallavan.Syntax.PageLayout>.Some(Vallavan.Syntax.PageLayout.NewPageLayout(new global::System.ValueTuple<global::Vallavan.Syntax.PageControlArea, global::System.Collections.Immutable.ImmutableArray<global::Vallavan.Syntax.Position>>(controls, global::System.Collections.Immutable.ImmutableArray<global::Vallavan.Syntax.Position>.Empty)));
                }
                FSharpOption<Vallavan.Syntax.PageActions> item7;
                // Actions follow the same rule: PageActionAreaEmpty gives None, and anything else
                // is wrapped with empty positions.
                if (pageActions.IsPageActionAreaEmpty) {
                    item7 = null;
                } else {
                    item7 = FSharpOption<Vallavan.Syntax.PageActions>.Some(Vallavan.Syntax.PageActions.NewPageActions(new global::System.ValueTuple<global::Vallavan.Syntax.PageActionArea, global::System.Collections.Immutable.ImmutableArray<global::Vallavan.Syntax.Position>>(pageActions, global::System.Collections.Immutable.ImmutableArray<global::Vallavan.Syntax.Position>.Empty)));
                }
                FSharpOption<Vallavan.Syntax.PageViews> item8;
                // An F# list is empty exactly when TailOrNull is null, so this check gives None
                // for zero views; one or more views give Some(PageViews).
                if (enumerable.TailOrNull as object == null) {
                    item8 = null;
                } else {
                    item8 = FSharpOption<Vallavan.Syntax.PageViews>.Some(Vallavan.Syntax.PageViews.NewPageViews(enumerable));
                }
                // The slot order (properties, layout, actions, views, inner tuple) must match what
                // NewPage takes.
                global::System.Tuple<Vallavan.Syntax.Property, Microsoft.FSharp.Core.FSharpOption<Vallavan.Syntax.PageLayout>, Microsoft.FSharp.Core.FSharpOption<Vallavan.Syntax.PageActions>, Microsoft.FSharp.Core.FSharpOption<Vallavan.Syntax.PageViews>, global::System.Tuple<Microsoft.FSharp.Collections.FSharpList<Vallavan.Syntax.VariableDeclarations>, Vallavan.Syntax.ProcedureDeclaration, Vallavan.Syntax.EventDeclaration, global::System.Collections.Immutable.ImmutableArray<Vallavan.Syntax.Position>>> item5 = new global::System.Tuple<Vallavan.Syntax.Property, Microsoft.FSharp.Core.FSharpOption<Vallavan.Syntax.PageLayout>, Microsoft.FSharp.Core.FSharpOption<Vallavan.Syntax.PageActions>, Microsoft.FSharp.Core.FSharpOption<Vallavan.Syntax.PageViews>, global::System.Tuple<Microsoft.FSharp.Collections.FSharpList<Vallavan.Syntax.VariableDeclarations>, Vallavan.Syntax.ProcedureDeclaration, Vallavan.Syntax.EventDeclaration, global::System.Collections.Immutable.ImmutableArray<Vallavan.Syntax.Position>>>(props, item6, item7, item8, item4);
                // As with tables, a missing Id or Name makes .Value throw here, and the page's
                // position comes from the element's extent.
                return FSharpValueOption<Vallavan.Syntax.AlObject>.NewValueSome(Vallavan.Syntax.AlObject.NewPage(id.Value, name.Value, item5, global::Vallavan.SymbolReference.Extensions.GetExtentPositions(element)));
            }
        }
        [System.Serializable]
        internal sealed partial class ObjectBuilderPlaceholder: global::Microsoft.FSharp.Core.FSharpFunc<global::Microsoft.FSharp.Core.Unit, global::Microsoft.FSharp.Core.FSharpValueOption<global::Vallavan.Syntax.AlObject>> {
            /// <summary>
            /// Holds the same pair of parser and JSON element that the other builders use in their
            /// Invoke methods.
            /// </summary>
            public global::Vallavan.SymbolReference.Parser.JsonSymbolObjectAstParser @this;
            public global::Vallavan.Basis.JsonPositionedElement element;
        }
    }
}
