/*
 * Reduction actions for a table-driven parser built on the FsYacc runtime (FSharp.Text.Parsing).
 * Each nested class is a function from the parser state to a boxed result, and it runs when a
 * grammar production is reduced. It reads that production's symbol values by 1-based index with
 * GetInput. The rules build keys, identifier lists, field groups and the bodies of tables, pages
 * and page extensions, mostly by forwarding symbol values to ParserHelper or to union-case
 * constructors. Small rules produce values such as identifier lists, optional keys or the Tables
 * pair, and larger rules later read these back as their own inputs. Each class is stateless and
 * exposes one shared Instance.
 */
using Microsoft.FSharp.Core;
using Microsoft.FSharp.Collections;
using FSharp.Text.Lexing;

using System;

#nullable enable

namespace Vallavan.Syntax
{
    using Tables = System.Tuple<System.Tuple<FSharpList<VariableDeclarations>, ProcedureDeclaration, EventDeclaration, System.Collections.Immutable.ImmutableArray<Position>>, FSharpList<Trigger>>;

    public static partial class Parser
    {
        /// <summary>
        /// Reduces a field-modification production: the field name is symbol 3, its properties
        /// symbol 6 and its triggers symbol 7. The keyword at 1 and the braces at 5 and 8 are
        /// handed to TokenPositions.Of for the position array. If the production changes, these
        /// indices must move with it, because a mismatch makes a cast throw InvalidCastException
        /// during parsing.
        /// </summary>
        [Serializable]
        internal sealed class FieldModificationRule : FSharpFunc<FSharp.Text.Parsing.IParseState, object>
        {
            public override object Invoke(FSharp.Text.Parsing.IParseState parseState)
            {
             string  _1 = (string)parseState.GetInput(1);
             Identifier  fieldName = (Identifier)parseState.GetInput(3);
             Property  properties = (Property)parseState.GetInput(6);
             FSharpList<Trigger>  triggers = (FSharpList<Trigger>)parseState.GetInput(7);
             System.Collections.Immutable.ImmutableArray<Position>  position = ParserHelper.TokenPositions.Of(1, "T_MODIFY", 5, "T_LCURLY", 8, "T_RCURLY", parseState);
            return ParserHelper.CreateFieldModification(fieldName, properties, triggers, position);
            }

            /// <summary>
            /// Single shared instance; the class has no fields, so one object serves every
            /// reduction of this production.
            /// </summary>
            internal static readonly FieldModificationRule Instance = new FieldModificationRule();
        }

        /// <summary>
        /// Yields null for an empty production. For an F# option-typed symbol, null is the runtime
        /// form of None, so a rule reading this value as an option sees it as absent.
        /// </summary>
        [Serializable]
        internal sealed class AbsentRule : FSharpFunc<FSharp.Text.Parsing.IParseState, object>
        {
            public override object Invoke(FSharp.Text.Parsing.IParseState parseState)
            {
             return null;
            }

            internal static readonly AbsentRule Instance = new AbsentRule();
        }

        /// <summary>
        /// Wraps the single key at symbol 3 into Keys with an empty position array, then into Some.
        /// The result is an FSharpOption&lt;Keys&gt;, the type TableBodyRule reads at symbol 3.
        /// </summary>
        [Serializable]
        internal sealed class SingleKeyRule : FSharpFunc<FSharp.Text.Parsing.IParseState, object>
        {
            public override object Invoke(FSharp.Text.Parsing.IParseState parseState)
            {
             string  _1 = (string)parseState.GetInput(1);
             Key  key = (Key)parseState.GetInput(3);
             Keys  keys = Keys.NewKeys(new System.ValueTuple<Key, System.Collections.Immutable.ImmutableArray<Position>>(key, System.Collections.Immutable.ImmutableArray<Position>.Empty));
            return FSharpOption<Keys>.Some(keys);
            }

            internal static readonly SingleKeyRule Instance = new SingleKeyRule();
        }

        /// <summary>
        /// Returns the KeyEmpty case as the value of a production with no keys.
        /// </summary>
        [Serializable]
        internal sealed class EmptyKeyRule : FSharpFunc<FSharp.Text.Parsing.IParseState, object>
        {
            public override object Invoke(FSharp.Text.Parsing.IParseState parseState)
            {
             return Key.KeyEmpty;
            }

            internal static readonly EmptyKeyRule Instance = new EmptyKeyRule();
        }

        /// <summary>
        /// Passes the key at symbol 1 through unchanged, keeping its Key type.
        /// </summary>
        [Serializable]
        internal sealed class KeyPassRule : FSharpFunc<FSharp.Text.Parsing.IParseState, object>
        {
            public override object Invoke(FSharp.Text.Parsing.IParseState parseState)
            {
             Key  key = (Key)parseState.GetInput(1);
            return key;
            }

            internal static readonly KeyPassRule Instance = new KeyPassRule();
        }

        /// <summary>
        /// Joins the keys from symbols 1 and 2 into one KeySequence node. Repeated reductions nest
        /// these nodes, so the keys form a binary tree rather than a list.
        /// </summary>
        [Serializable]
        internal sealed class KeySequenceRule : FSharpFunc<FSharp.Text.Parsing.IParseState, object>
        {
            public override object Invoke(FSharp.Text.Parsing.IParseState parseState)
            {
             Key  key1 = (Key)parseState.GetInput(1);
             Key  key2 = (Key)parseState.GetInput(2);
            return Key.NewKeySequence(new System.ValueTuple<Key, Key>(key1, key2));
            }

            internal static readonly KeySequenceRule Instance = new KeySequenceRule();
        }

        /// <summary>
        /// Builds one key declaration: name from symbol 3, field list from 5, properties from 8,
        /// and positions from the keyword at 1 and the braces at 7 and 9. The literal true is
        /// passed as the first tuple element of the Key case.
        /// </summary>
        [Serializable]
        internal sealed class KeyDeclarationRule : FSharpFunc<FSharp.Text.Parsing.IParseState, object>
        {
            public override object Invoke(FSharp.Text.Parsing.IParseState parseState)
            {
             string  _1 = (string)parseState.GetInput(1);
             Identifier  keyName = (Identifier)parseState.GetInput(3);
             FSharpList<Identifier>  fieldNames = (FSharpList<Identifier>)parseState.GetInput(5);
             Property  properties = (Property)parseState.GetInput(8);
             System.Collections.Immutable.ImmutableArray<Position>  position = ParserHelper.TokenPositions.Of(1, "T_KEY", 7, "T_LCURLY", 9, "T_RCURLY", parseState);
            return Key.NewKey(new System.ValueTuple<bool, Identifier, FSharpList<Identifier>, Property, System.Collections.Immutable.ImmutableArray<Position>>(true, keyName, fieldNames, properties, position));
            }

            internal static readonly KeyDeclarationRule Instance = new KeyDeclarationRule();
        }

        /// <summary>
        /// Gives the empty identifier list for a production with no names.
        /// </summary>
        [Serializable]
        internal sealed class EmptyIdentifierListRule : FSharpFunc<FSharp.Text.Parsing.IParseState, object>
        {
            public override object Invoke(FSharp.Text.Parsing.IParseState parseState)
            {
             return FSharpList<Identifier>.Empty;
            }

            internal static readonly EmptyIdentifierListRule Instance = new EmptyIdentifierListRule();
        }

        /// <summary>
        /// Starts an identifier list with one element, the end case that IdentifierListRule
        /// prepends onto.
        /// </summary>
        [Serializable]
        internal sealed class SingleIdentifierListRule : FSharpFunc<FSharp.Text.Parsing.IParseState, object>
        {
            public override object Invoke(FSharp.Text.Parsing.IParseState parseState)
            {
             Identifier  fieldOrKeys = (Identifier)parseState.GetInput(1);
            return FSharpList<Identifier>.Cons(fieldOrKeys, FSharpList<Identifier>.Empty);
            }

            internal static readonly SingleIdentifierListRule Instance = new SingleIdentifierListRule();
        }

        /// <summary>
        /// Prepends the identifier at symbol 1 to the tail already built at symbol 3; symbol 2 lies
        /// between them. Because the tail is reduced first, source order is kept. For a, b, c the
        /// single-element rule yields [c], then this rule yields [b; c] and finally [a; b; c].
        /// </summary>
        [Serializable]
        internal sealed class IdentifierListRule : FSharpFunc<FSharp.Text.Parsing.IParseState, object>
        {
            public override object Invoke(FSharp.Text.Parsing.IParseState parseState)
            {
             Identifier  fieldOrKey = (Identifier)parseState.GetInput(1);
             FSharpList<Identifier>  tail = (FSharpList<Identifier>)parseState.GetInput(3);
            return FSharpList<Identifier>.Cons(fieldOrKey, tail);
            }

            internal static readonly IdentifierListRule Instance = new IdentifierListRule();
        }

        /// <summary>
        /// Another null-returning rule; as with AbsentRule, an F# option reads this null as None.
        /// </summary>
        [Serializable]
        internal sealed class AbsentFieldRule : FSharpFunc<FSharp.Text.Parsing.IParseState, object>
        {
            public override object Invoke(FSharp.Text.Parsing.IParseState parseState)
            {
             return null;
            }

            internal static readonly AbsentFieldRule Instance = new AbsentFieldRule();
        }

        /// <summary>
        /// Wraps the field groups from symbol 1 in Some. This is the present case of the optional
        /// field groups that a table body takes at symbol 4.
        /// </summary>
        [Serializable]
        internal sealed class FieldGroupsOptionRule : FSharpFunc<FSharp.Text.Parsing.IParseState, object>
        {
            public override object Invoke(FSharp.Text.Parsing.IParseState parseState)
            {
             FieldGroups  fieldGroups = (FieldGroups)parseState.GetInput(1);
            return FSharpOption<FieldGroups>.Some(fieldGroups);
            }

            internal static readonly FieldGroupsOptionRule Instance = new FieldGroupsOptionRule();
        }

        /// <summary>
        /// Wraps the field group at symbol 3 in FieldGroups with an empty position array. Unlike
        /// the declaration rules, it records no token positions here.
        /// </summary>
        [Serializable]
        internal sealed class SingleFieldGroupsRule : FSharpFunc<FSharp.Text.Parsing.IParseState, object>
        {
            public override object Invoke(FSharp.Text.Parsing.IParseState parseState)
            {
             string  _1 = (string)parseState.GetInput(1);
             FieldGroup  fieldGroup = (FieldGroup)parseState.GetInput(3);
             FieldGroups  fieldGroups = FieldGroups.NewFieldGroups(new System.ValueTuple<FieldGroup, System.Collections.Immutable.ImmutableArray<Position>>(fieldGroup, System.Collections.Immutable.ImmutableArray<Position>.Empty));
            return fieldGroups;
            }

            internal static readonly SingleFieldGroupsRule Instance = new SingleFieldGroupsRule();
        }

        /// <summary>
        /// Returns the FieldGroupEmpty case for a production with no field groups.
        /// </summary>
        [Serializable]
        internal sealed class EmptyFieldGroupRule : FSharpFunc<FSharp.Text.Parsing.IParseState, object>
        {
            public override object Invoke(FSharp.Text.Parsing.IParseState parseState)
            {
             return FieldGroup.FieldGroupEmpty;
            }

            internal static readonly EmptyFieldGroupRule Instance = new EmptyFieldGroupRule();
        }

        /// <summary>
        /// Passes the field group at symbol 1 through unchanged.
        /// </summary>
        [Serializable]
        internal sealed class FieldGroupPassRule : FSharpFunc<FSharp.Text.Parsing.IParseState, object>
        {
            public override object Invoke(FSharp.Text.Parsing.IParseState parseState)
            {
             FieldGroup  fieldGroup = (FieldGroup)parseState.GetInput(1);
            return fieldGroup;
            }

            internal static readonly FieldGroupPassRule Instance = new FieldGroupPassRule();
        }

        /// <summary>
        /// Combines two field groups into a FieldGroupSequence node, nesting the same way
        /// KeySequenceRule does for keys.
        /// </summary>
        [Serializable]
        internal sealed class FieldGroupSequenceRule : FSharpFunc<FSharp.Text.Parsing.IParseState, object>
        {
            public override object Invoke(FSharp.Text.Parsing.IParseState parseState)
            {
             FieldGroup  fieldGroup1 = (FieldGroup)parseState.GetInput(1);
             FieldGroup  fieldGroup2 = (FieldGroup)parseState.GetInput(2);
            return FieldGroup.NewFieldGroupSequence(new System.ValueTuple<FieldGroup, FieldGroup>(fieldGroup1, fieldGroup2));
            }

            internal static readonly FieldGroupSequenceRule Instance = new FieldGroupSequenceRule();
        }

        /// <summary>
        /// Builds a field group declaration. Symbol 3 is an int option, such as the one
        /// IntOptionRule builds. The name follows at 4, fields at 6 and properties at 9, and
        /// positions come from the keyword at 1 and the braces at 8 and 10.
        /// </summary>
        [Serializable]
        internal sealed class FieldGroupDeclarationRule : FSharpFunc<FSharp.Text.Parsing.IParseState, object>
        {
            public override object Invoke(FSharp.Text.Parsing.IParseState parseState)
            {
             string  _1 = (string)parseState.GetInput(1);
             FSharpOption<int>  level = (FSharpOption<int>)parseState.GetInput(3);
             Identifier  name = (Identifier)parseState.GetInput(4);
             FSharpList<Identifier>  fieldNames = (FSharpList<Identifier>)parseState.GetInput(6);
             Property  properties = (Property)parseState.GetInput(9);
            return FieldGroup.NewFieldGroup(level, name, fieldNames, properties, ParserHelper.TokenPositions.Of(1, "T_FIELDGROUP", 8, "T_LCURLY", 10, "T_RCURLY", parseState));
            }

            internal static readonly FieldGroupDeclarationRule Instance = new FieldGroupDeclarationRule();
        }

        /// <summary>
        /// Builds a field group modification tagged AddLast: name at 3, fields at 5, properties at
        /// 8, and positions from the keyword at 1 and the braces at 7 and 9. It returns the same
        /// FieldGroup type as a declaration, so FieldGroupSequenceRule can combine either kind.
        /// </summary>
        [Serializable]
        internal sealed class AddLastFieldGroupRule : FSharpFunc<FSharp.Text.Parsing.IParseState, object>
        {
            public override object Invoke(FSharp.Text.Parsing.IParseState parseState)
            {
             string  _1 = (string)parseState.GetInput(1);
             Identifier  name = (Identifier)parseState.GetInput(3);
             FSharpList<Identifier>  fieldNames = (FSharpList<Identifier>)parseState.GetInput(5);
             Property  properties = (Property)parseState.GetInput(8);
             System.Collections.Immutable.ImmutableArray<Position>  position = ParserHelper.TokenPositions.Of(1, "T_ADDLAST", 7, "T_LCURLY", 9, "T_RCURLY", parseState);
            return FieldGroup.NewFieldGroupModification(name, FieldGroupModification.AddLast, fieldNames, properties, position);
            }

            internal static readonly AddLastFieldGroupRule Instance = new AddLastFieldGroupRule();
        }

        /// <summary>
        /// Returns null for a production with no property value.
        /// </summary>
        [Serializable]
        internal sealed class AbsentPropertyRule : FSharpFunc<FSharp.Text.Parsing.IParseState, object>
        {
            public override object Invoke(FSharp.Text.Parsing.IParseState parseState)
            {
             return null;
            }

            internal static readonly AbsentPropertyRule Instance = new AbsentPropertyRule();
        }

        /// <summary>
        /// Unboxes the int at symbol 1 and wraps it in Some. The unboxing cast needs the boxed
        /// value to be exactly an int, so a symbol carrying another numeric type would throw
        /// InvalidCastException.
        /// </summary>
        [Serializable]
        internal sealed class IntOptionRule : FSharpFunc<FSharp.Text.Parsing.IParseState, object>
        {
            public override object Invoke(FSharp.Text.Parsing.IParseState parseState)
            {
             int  level = (int)parseState.GetInput(1);
            return FSharpOption<int>.Some(level);
            }

            internal static readonly IntOptionRule Instance = new IntOptionRule();
        }

        /// <summary>
        /// Merges the triggers from the Tables value at symbol 2 into the properties at symbol 1
        /// through ParserHelper.PropertiesAndTriggers. It returns the merged properties paired with
        /// the declarations tuple as it came in, so from here on the triggers travel inside the
        /// properties.
        /// </summary>
        [Serializable]
        internal sealed class PropertyTriggersRule : FSharpFunc<FSharp.Text.Parsing.IParseState, object>
        {
            public override object Invoke(FSharp.Text.Parsing.IParseState parseState)
            {
             Property  properties = (Property)parseState.GetInput(1);
             Tables  tables = (Tables)parseState.GetInput(2);
             FSharpList<Trigger>  triggers = tables.Item2;
             var declarations = tables.Item1;
             Property  props = ParserHelper.PropertiesAndTriggers(properties, triggers);
            return new Tuple<Property, Tuple<FSharpList<VariableDeclarations>, ProcedureDeclaration, EventDeclaration, System.Collections.Immutable.ImmutableArray<Position>>>(props, declarations);
            }

            internal static readonly PropertyTriggersRule Instance = new PropertyTriggersRule();
        }

        /// <summary>
        /// Does the same merge as PropertyTriggersRule, but keeps only the procedure declaration,
        /// Item2 of the declarations tuple. The variable declarations, event declaration and
        /// position array are not returned.
        /// </summary>
        [Serializable]
        internal sealed class PropertyProcedureRule : FSharpFunc<FSharp.Text.Parsing.IParseState, object>
        {
            public override object Invoke(FSharp.Text.Parsing.IParseState parseState)
            {
             Property  properties = (Property)parseState.GetInput(1);
             Tables  tables = (Tables)parseState.GetInput(2);
             FSharpList<Trigger>  triggers = tables.Item2;
             var declarations = tables.Item1;
             Property  props = ParserHelper.PropertiesAndTriggers(properties, triggers);
            return new Tuple<Property, ProcedureDeclaration>(props, declarations.Item2);
            }

            internal static readonly PropertyProcedureRule Instance = new PropertyProcedureRule();
        }

        /// <summary>
        /// Assembles a table body from the properties, fields, optional keys, optional field groups
        /// and the Tables pair at symbols 1 to 5. It splits the pair into declarations and triggers
        /// before ParserHelper.CreateTableBody builds the result. A null keys or field groups value
        /// arrives here as None.
        /// </summary>
        [Serializable]
        internal sealed class TableBodyRule : FSharpFunc<FSharp.Text.Parsing.IParseState, object>
        {
            public override object Invoke(FSharp.Text.Parsing.IParseState parseState)
            {
             Property  property = (Property)parseState.GetInput(1);
             Fields  fields = (Fields)parseState.GetInput(2);
             FSharpOption<Keys>  keys = (FSharpOption<Keys>)parseState.GetInput(3);
             FSharpOption<FieldGroups>  fieldGroups = (FSharpOption<FieldGroups>)parseState.GetInput(4);
             Tables  tables = (Tables)parseState.GetInput(5);
             FSharpList<Trigger>  triggers = tables.Item2;
             var declarations = tables.Item1;
             var body = ParserHelper.CreateTableBody(property, fields, keys, fieldGroups, declarations, triggers);
            return body;
            }

            internal static readonly TableBodyRule Instance = new TableBodyRule();
        }

        /// <summary>
        /// Assembles a page body the same way: optional layout, actions and views at symbols 2 to
        /// 4, with the Tables pair at 5 split for ParserHelper.CreatePageBody.
        /// </summary>
        [Serializable]
        internal sealed class PageBodyRule : FSharpFunc<FSharp.Text.Parsing.IParseState, object>
        {
            public override object Invoke(FSharp.Text.Parsing.IParseState parseState)
            {
             Property  property = (Property)parseState.GetInput(1);
             FSharpOption<PageLayout>  pageLayout = (FSharpOption<PageLayout>)parseState.GetInput(2);
             FSharpOption<PageActions>  pageActions = (FSharpOption<PageActions>)parseState.GetInput(3);
             FSharpOption<PageViews>  pageViews = (FSharpOption<PageViews>)parseState.GetInput(4);
             Tables  tables = (Tables)parseState.GetInput(5);
             FSharpList<Trigger>  triggers = tables.Item2;
             var declarations = tables.Item1;
             var  body = ParserHelper.CreatePageBody(property, pageLayout, pageActions, pageViews, declarations, triggers);
            return body;
            }

            internal static readonly PageBodyRule Instance = new PageBodyRule();
        }

        /// <summary>
        /// Page-extension counterpart of PageBodyRule, using the extension layout, actions and
        /// views types and ParserHelper.CreatePageExtensionBody.
        /// </summary>
        [Serializable]
        internal sealed class PageExtensionBodyRule : FSharpFunc<FSharp.Text.Parsing.IParseState, object>
        {
            public override object Invoke(FSharp.Text.Parsing.IParseState parseState)
            {
             Property  property = (Property)parseState.GetInput(1);
             FSharpOption<PageExtensionLayout>  pageExtensionLayout = (FSharpOption<PageExtensionLayout>)parseState.GetInput(2);
             FSharpOption<PageExtensionActions>  pageExtensionActions = (FSharpOption<PageExtensionActions>)parseState.GetInput(3);
             FSharpOption<PageExtensionViews>  pageExtensionViews = (FSharpOption<PageExtensionViews>)parseState.GetInput(4);
             Tables  tables = (Tables)parseState.GetInput(5);
             FSharpList<Trigger>  triggers = tables.Item2;
             var declarations = tables.Item1;
             var  body = ParserHelper.CreatePageExtensionBody(property, pageExtensionLayout, pageExtensionActions, pageExtensionViews, declarations, triggers);
            return body;
            }

            internal static readonly PageExtensionBodyRule Instance = new PageExtensionBodyRule();
        }

        /// <summary>
        /// Bundles the properties and the optional extension layout, actions and views into a
        /// four-tuple without building a body, and reads no Tables value.
        /// </summary>
        [Serializable]
        internal sealed class PageExtensionPartsRule : FSharpFunc<FSharp.Text.Parsing.IParseState, object>
        {
            public override object Invoke(FSharp.Text.Parsing.IParseState parseState)
            {
             Property  property = (Property)parseState.GetInput(1);
             FSharpOption<PageExtensionLayout>  pageExtensionLayout = (FSharpOption<PageExtensionLayout>)parseState.GetInput(2);
             FSharpOption<PageExtensionActions>  pageExtensionActions = (FSharpOption<PageExtensionActions>)parseState.GetInput(3);
             FSharpOption<PageExtensionViews>  extViewOpt = (FSharpOption<PageExtensionViews>)parseState.GetInput(4);
            return new Tuple<Property, FSharpOption<PageExtensionLayout>, FSharpOption<PageExtensionActions>, FSharpOption<PageExtensionViews>>(property, pageExtensionLayout, pageExtensionActions, extViewOpt);
            }

            internal static readonly PageExtensionPartsRule Instance = new PageExtensionPartsRule();
        }

        [Serializable]
        internal sealed partial class PlaceholderRule : FSharpFunc<FSharp.Text.Parsing.IParseState, object>
        {
            /// <summary>
            /// Internal parameterless constructor, so instances can only be created within this
            /// assembly.
            /// </summary>
            internal PlaceholderRule()
            {
            }
        }
    }
}
