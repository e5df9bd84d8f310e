/*
 * Holds a fixed set of function values, one for each kind of permission, property, action and menu
 * item node, and each turns a context of type c plus that node's parts into a result of type r.
 * Every function is curried: the context always comes first, then node data such as a Property,
 * strings, an int, an ObjectReference or Folded values. Most end with an FSharpList<Position>. The
 * internal fields store the 29 functions and the public f-prefixed properties return them
 * unchanged, so a caller reads a property and applies it one argument at a time. Nothing in this
 * class calls any of the functions, and its getters never change the stored references.
 */
using Microsoft.FSharp.Collections;
using Microsoft.FSharp.Core;
using System;
using System.Diagnostics;
using Action = Cal.Action;
using CalcFilter = Cal.CalcFilter;
using CalcFormula = Cal.CalcFormula;
using Expression = Cal.Expression;
using Identifier = Cal.Identifier;
using MenuItem = Cal.MenuItem;
using ObjectReference = Cal.ObjectReference;
using Permission = Cal.Permission;
using PermissionInfo = Cal.PermissionInfo;
using Position = Cal.Position;
using Property = Cal.Property;
using Statement = Cal.Statement;
using TableRelation = Cal.TableRelation;
using VariableDeclarations = Cal.VariableDeclarations;
using ViewExpression = Cal.ViewExpression;

namespace Vallavan.Folder
{
    public static partial class Combiners
    {
        [Serializable]
        [CompilationMapping(SourceConstructFlags.RecordType)]
        public sealed partial class PropertyCombiners<c, r>
        {
            /// <summary>
            /// The two type parameters tie every entry together: c is the context passed first to
            /// every function and r is the one result type they all return, so every entry must
            /// agree on r. DebuggerBrowsable Never hides these backing fields from debugger
            /// variable views, leaving the f-prefixed properties visible instead. This first entry
            /// takes only the context and no node data, and returns an r for permissions.
            /// </summary>
            [DebuggerBrowsable(DebuggerBrowsableState.Never)]
            internal FSharpFunc<c, r> permissionEmpty;
            /// <summary>
            /// Takes two Folded&lt;Permission, r&gt; values and a Position list and returns one r;
            /// both Folded arguments have the same type, so only their order tells them apart.
            /// </summary>
            [DebuggerBrowsable(DebuggerBrowsableState.Never)]
            internal FSharpFunc<c, FSharpFunc<Folded<Permission, r>, FSharpFunc<Folded<Permission, r>, FSharpFunc<FSharpList<Position>, r>>>> permissionSequence;
            /// <summary>
            /// Builds an r for one permission from the Property it belongs to and its
            /// PermissionInfo; unlike permissionProperty it receives no string.
            /// </summary>
            [DebuggerBrowsable(DebuggerBrowsableState.Never)]
            internal FSharpFunc<c, FSharpFunc<Property, FSharpFunc<PermissionInfo, FSharpFunc<FSharpList<Position>, r>>>> permission;
            /// <summary>
            /// Like permissionEmpty but for properties: the context alone yields an r.
            /// </summary>
            [DebuggerBrowsable(DebuggerBrowsableState.Never)]
            internal FSharpFunc<c, r> propertyEmpty;
            /// <summary>
            /// Property counterpart of permissionSequence, taking two Folded&lt;Property, r&gt;
            /// values of the same type followed by positions.
            /// </summary>
            [DebuggerBrowsable(DebuggerBrowsableState.Never)]
            internal FSharpFunc<c, FSharpFunc<Folded<Property, r>, FSharpFunc<Folded<Property, r>, FSharpFunc<FSharpList<Position>, r>>>> propertySequence;
            /// <summary>
            /// Receives the Property and a single string with no further value argument, whereas
            /// stringProperty gets a second string in the same place.
            /// </summary>
            [DebuggerBrowsable(DebuggerBrowsableState.Never)]
            internal FSharpFunc<c, FSharpFunc<Property, FSharpFunc<string, FSharpFunc<FSharpList<Position>, r>>>> propertyNull;
            /// <summary>
            /// The two string arguments share a type, so swapping them still compiles; callers must
            /// pass them in the declared order.
            /// </summary>
            [DebuggerBrowsable(DebuggerBrowsableState.Never)]
            internal FSharpFunc<c, FSharpFunc<Property, FSharpFunc<string, FSharpFunc<string, FSharpFunc<FSharpList<Position>, r>>>>> stringProperty;
            /// <summary>
            /// Same shape as stringProperty plus an FSharpList&lt;string&gt; before the positions;
            /// that list may be FSharpList.Empty, so handlers should not assume it has a head.
            /// </summary>
            [DebuggerBrowsable(DebuggerBrowsableState.Never)]
            internal FSharpFunc<c, FSharpFunc<Property, FSharpFunc<string, FSharpFunc<string, FSharpFunc<FSharpList<string>, FSharpFunc<FSharpList<Position>, r>>>>>> optionStringProperty;
            /// <summary>
            /// Carries an int value after the Property and its string.
            /// </summary>
            [DebuggerBrowsable(DebuggerBrowsableState.Never)]
            internal FSharpFunc<c, FSharpFunc<Property, FSharpFunc<string, FSharpFunc<int, FSharpFunc<FSharpList<Position>, r>>>>> intProperty;
            /// <summary>
            /// Carries an ObjectReference value after the Property and its string.
            /// </summary>
            [DebuggerBrowsable(DebuggerBrowsableState.Never)]
            internal FSharpFunc<c, FSharpFunc<Property, FSharpFunc<string, FSharpFunc<ObjectReference, FSharpFunc<FSharpList<Position>, r>>>>> objectReferenceProperty;
            /// <summary>
            /// Takes two Identifier values in a row; as with stringProperty, their order is the
            /// only thing separating them.
            /// </summary>
            [DebuggerBrowsable(DebuggerBrowsableState.Never)]
            internal FSharpFunc<c, FSharpFunc<Property, FSharpFunc<string, FSharpFunc<Identifier, FSharpFunc<Identifier, FSharpFunc<FSharpList<Position>, r>>>>>> sourceFieldProperty;
            /// <summary>
            /// Differs from permission by the string that precedes the PermissionInfo.
            /// </summary>
            [DebuggerBrowsable(DebuggerBrowsableState.Never)]
            internal FSharpFunc<c, FSharpFunc<Property, FSharpFunc<string, FSharpFunc<PermissionInfo, FSharpFunc<FSharpList<Position>, r>>>>> permissionProperty;
            /// <summary>
            /// The value arrives as a Folded&lt;Expression, r&gt;, not as a raw Expression.
            /// </summary>
            [DebuggerBrowsable(DebuggerBrowsableState.Never)]
            internal FSharpFunc<c, FSharpFunc<Property, FSharpFunc<string, FSharpFunc<Folded<Expression, r>, FSharpFunc<FSharpList<Position>, r>>>>> expressionProperty;
            /// <summary>
            /// Has no string argument: the Property is followed directly by a list of TableRelation
            /// values.
            /// </summary>
            [DebuggerBrowsable(DebuggerBrowsableState.Never)]
            internal FSharpFunc<c, FSharpFunc<Property, FSharpFunc<FSharpList<TableRelation>, FSharpFunc<FSharpList<Position>, r>>>> tableRelationProperty;
            /// <summary>
            /// Carries a ViewExpression after the Property and its string.
            /// </summary>
            [DebuggerBrowsable(DebuggerBrowsableState.Never)]
            internal FSharpFunc<c, FSharpFunc<Property, FSharpFunc<string, FSharpFunc<ViewExpression, FSharpFunc<FSharpList<Position>, r>>>>> viewProperty;
            /// <summary>
            /// Carries a list of CalcFilter values after the Property and its string; the list may
            /// be empty.
            /// </summary>
            [DebuggerBrowsable(DebuggerBrowsableState.Never)]
            internal FSharpFunc<c, FSharpFunc<Property, FSharpFunc<string, FSharpFunc<FSharpList<CalcFilter>, FSharpFunc<FSharpList<Position>, r>>>>> linkProperty;
            /// <summary>
            /// Like tableRelationProperty, takes no string: the Property is followed directly by a
            /// CalcFormula.
            /// </summary>
            [DebuggerBrowsable(DebuggerBrowsableState.Never)]
            internal FSharpFunc<c, FSharpFunc<Property, FSharpFunc<CalcFormula, FSharpFunc<FSharpList<Position>, r>>>> calcFormulaProperty;
            /// <summary>
            /// Carries a list of Identifier values after the Property and its string.
            /// </summary>
            [DebuggerBrowsable(DebuggerBrowsableState.Never)]
            internal FSharpFunc<c, FSharpFunc<Property, FSharpFunc<string, FSharpFunc<FSharpList<Identifier>, FSharpFunc<FSharpList<Position>, r>>>>> fieldListProperty;
            /// <summary>
            /// The Folded element is a triple of optional VariableDeclarations, a Statement and a
            /// Position list of its own, which is separate from the final Position list argument.
            /// </summary>
            [DebuggerBrowsable(DebuggerBrowsableState.Never)]
            internal FSharpFunc<c, FSharpFunc<Property, FSharpFunc<string, FSharpFunc<Folded<Tuple<FSharpOption<VariableDeclarations>, Statement, FSharpList<Position>>, r>, FSharpFunc<FSharpList<Position>, r>>>>> trigger;
            /// <summary>
            /// Property plus a Folded&lt;Permission, r&gt; with no string, whereas actions and
            /// menuItems both take a string before their Folded value.
            /// </summary>
            [DebuggerBrowsable(DebuggerBrowsableState.Never)]
            internal FSharpFunc<c, FSharpFunc<Property, FSharpFunc<Folded<Permission, r>, FSharpFunc<FSharpList<Position>, r>>>> permissions;
            /// <summary>
            /// Property, string and a Folded&lt;Action, r&gt; collection, followed by positions.
            /// </summary>
            [DebuggerBrowsable(DebuggerBrowsableState.Never)]
            internal FSharpFunc<c, FSharpFunc<Property, FSharpFunc<string, FSharpFunc<Folded<Action, r>, FSharpFunc<FSharpList<Position>, r>>>>> actions;
            /// <summary>
            /// Takes an int, then an FSharpOption&lt;int&gt;; from C# the None case of an F# option
            /// is a null reference, so a handler should test it with
            /// FSharpOption&lt;int&gt;.get_IsSome before reading Value. A string and a
            /// Folded&lt;Property, r&gt; follow.
            /// </summary>
            [DebuggerBrowsable(DebuggerBrowsableState.Never)]
            internal FSharpFunc<c, FSharpFunc<int, FSharpFunc<FSharpOption<int>, FSharpFunc<string, FSharpFunc<Folded<Property, r>, FSharpFunc<FSharpList<Position>, r>>>>>> action;
            /// <summary>
            /// Unlike permissionSequence and propertySequence, this join takes no Position list and
            /// returns r straight after the two Folded&lt;Action, r&gt; values.
            /// </summary>
            [DebuggerBrowsable(DebuggerBrowsableState.Never)]
            internal FSharpFunc<c, FSharpFunc<Folded<Action, r>, FSharpFunc<Folded<Action, r>, r>>> actionSequence;
            /// <summary>
            /// Property, string and a Folded&lt;MenuItem, r&gt; collection, followed by positions.
            /// </summary>
            [DebuggerBrowsable(DebuggerBrowsableState.Never)]
            internal FSharpFunc<c, FSharpFunc<Property, FSharpFunc<string, FSharpFunc<Folded<MenuItem, r>, FSharpFunc<FSharpList<Position>, r>>>>> menuItems;
            /// <summary>
            /// Context-only entry for menu items, parallel to permissionEmpty and propertyEmpty.
            /// </summary>
            [DebuggerBrowsable(DebuggerBrowsableState.Never)]
            internal FSharpFunc<c, r> menuItemEmpty;
            /// <summary>
            /// Joins two Folded&lt;MenuItem, r&gt; values with no positions, the same shape as
            /// actionSequence.
            /// </summary>
            [DebuggerBrowsable(DebuggerBrowsableState.Never)]
            internal FSharpFunc<c, FSharpFunc<Folded<MenuItem, r>, FSharpFunc<Folded<MenuItem, r>, r>>> menuItemSequence;
            /// <summary>
            /// Has exactly the same type as objectProperties and properties, so the three can be
            /// assigned to each other without any compile error; only the field name says which
            /// node kind each handles.
            /// </summary>
            [DebuggerBrowsable(DebuggerBrowsableState.Never)]
            internal FSharpFunc<c, FSharpFunc<Folded<Property, r>, FSharpFunc<FSharpList<Position>, r>>> menuItem;
            /// <summary>
            /// Same signature as menuItem and properties: context, a Folded&lt;Property, r&gt;,
            /// then positions.
            /// </summary>
            [DebuggerBrowsable(DebuggerBrowsableState.Never)]
            internal FSharpFunc<c, FSharpFunc<Folded<Property, r>, FSharpFunc<FSharpList<Position>, r>>> objectProperties;
            /// <summary>
            /// Last of the 29 entries; its index 28 in the attribute on fProperties closes the run
            /// that starts at 0.
            /// </summary>
            [DebuggerBrowsable(DebuggerBrowsableState.Never)]
            internal FSharpFunc<c, FSharpFunc<Folded<Property, r>, FSharpFunc<FSharpList<Position>, r>>> properties;

            /// <summary>
            /// Each f-prefixed property returns its field as is. The number in CompilationMapping
            /// gives the field's position in the record and follows the field declaration order one
            /// to one, 0 through 28. To call one from C#, use one Invoke per argument:
            /// fIntProperty.Invoke(ctx).Invoke(prop).Invoke(name).Invoke(42).Invoke(positions)
            /// yields an r, while stopping after Invoke(name) yields a function still waiting for
            /// the int and the positions.
            /// </summary>
            [CompilationMapping(SourceConstructFlags.Field, 0)]
            public FSharpFunc<c, r> fPermissionEmpty
            {
                get
                {
                    return permissionEmpty;
                }
            }

            /// <summary>
            /// Needs four Invoke calls to reach r: context, first Folded value, second Folded
            /// value, positions.
            /// </summary>
            [CompilationMapping(SourceConstructFlags.Field, 1)]
            public FSharpFunc<c, FSharpFunc<Folded<Permission, r>, FSharpFunc<Folded<Permission, r>, FSharpFunc<FSharpList<Position>, r>>>> fPermissionSequence
            {
                get
                {
                    return permissionSequence;
                }
            }

            [CompilationMapping(SourceConstructFlags.Field, 2)]
            public FSharpFunc<c, FSharpFunc<Property, FSharpFunc<PermissionInfo, FSharpFunc<FSharpList<Position>, r>>>> fPermission
            {
                get
                {
                    return permission;
                }
            }

            [CompilationMapping(SourceConstructFlags.Field, 3)]
            public FSharpFunc<c, r> fPropertyEmpty
            {
                get
                {
                    return propertyEmpty;
                }
            }

            [CompilationMapping(SourceConstructFlags.Field, 4)]
            public FSharpFunc<c, FSharpFunc<Folded<Property, r>, FSharpFunc<Folded<Property, r>, FSharpFunc<FSharpList<Position>, r>>>> fPropertySequence
            {
                get
                {
                    return propertySequence;
                }
            }

            [CompilationMapping(SourceConstructFlags.Field, 5)]
            public FSharpFunc<c, FSharpFunc<Property, FSharpFunc<string, FSharpFunc<FSharpList<Position>, r>>>> fPropertyNull
            {
                get
                {
                    return propertyNull;
                }
            }

            [CompilationMapping(SourceConstructFlags.Field, 6)]
            public FSharpFunc<c, FSharpFunc<Property, FSharpFunc<string, FSharpFunc<string, FSharpFunc<FSharpList<Position>, r>>>>> fStringProperty
            {
                get
                {
                    return stringProperty;
                }
            }

            /// <summary>
            /// Needs six Invoke calls to reach r; the string list is the fifth argument, before
            /// positions.
            /// </summary>
            [CompilationMapping(SourceConstructFlags.Field, 7)]
            public FSharpFunc<c, FSharpFunc<Property, FSharpFunc<string, FSharpFunc<string, FSharpFunc<FSharpList<string>, FSharpFunc<FSharpList<Position>, r>>>>>> fOptionStringProperty
            {
                get
                {
                    return optionStringProperty;
                }
            }

            [CompilationMapping(SourceConstructFlags.Field, 8)]
            public FSharpFunc<c, FSharpFunc<Property, FSharpFunc<string, FSharpFunc<int, FSharpFunc<FSharpList<Position>, r>>>>> fIntProperty
            {
                get
                {
                    return intProperty;
                }
            }

            [CompilationMapping(SourceConstructFlags.Field, 9)]
            public FSharpFunc<c, FSharpFunc<Property, FSharpFunc<string, FSharpFunc<ObjectReference, FSharpFunc<FSharpList<Position>, r>>>>> fObjectReferenceProperty
            {
                get
                {
                    return objectReferenceProperty;
                }
            }

            [CompilationMapping(SourceConstructFlags.Field, 10)]
            public FSharpFunc<c, FSharpFunc<Property, FSharpFunc<string, FSharpFunc<Identifier, FSharpFunc<Identifier, FSharpFunc<FSharpList<Position>, r>>>>>> fSourceFieldProperty
            {
                get
                {
                    return sourceFieldProperty;
                }
            }

            [CompilationMapping(SourceConstructFlags.Field, 11)]
            public FSharpFunc<c, FSharpFunc<Property, FSharpFunc<string, FSharpFunc<PermissionInfo, FSharpFunc<FSharpList<Position>, r>>>>> fPermissionProperty
            {
                get
                {
                    return permissionProperty;
                }
            }

            [CompilationMapping(SourceConstructFlags.Field, 12)]
            public FSharpFunc<c, FSharpFunc<Property, FSharpFunc<string, FSharpFunc<Folded<Expression, r>, FSharpFunc<FSharpList<Position>, r>>>>> fExpressionProperty
            {
                get
                {
                    return expressionProperty;
                }
            }

            [CompilationMapping(SourceConstructFlags.Field, 13)]
            public FSharpFunc<c, FSharpFunc<Property, FSharpFunc<FSharpList<TableRelation>, FSharpFunc<FSharpList<Position>, r>>>> fTableRelationProperty
            {
                get
                {
                    return tableRelationProperty;
                }
            }

            [CompilationMapping(SourceConstructFlags.Field, 14)]
            public FSharpFunc<c, FSharpFunc<Property, FSharpFunc<string, FSharpFunc<ViewExpression, FSharpFunc<FSharpList<Position>, r>>>>> fViewProperty
            {
                get
                {
                    return viewProperty;
                }
            }

            [CompilationMapping(SourceConstructFlags.Field, 15)]
            public FSharpFunc<c, FSharpFunc<Property, FSharpFunc<string, FSharpFunc<FSharpList<CalcFilter>, FSharpFunc<FSharpList<Position>, r>>>>> fLinkProperty
            {
                get
                {
                    return linkProperty;
                }
            }

            [CompilationMapping(SourceConstructFlags.Field, 16)]
            public FSharpFunc<c, FSharpFunc<Property, FSharpFunc<CalcFormula, FSharpFunc<FSharpList<Position>, r>>>> fCalcFormulaProperty
            {
                get
                {
                    return calcFormulaProperty;
                }
            }

            [CompilationMapping(SourceConstructFlags.Field, 17)]
            public FSharpFunc<c, FSharpFunc<Property, FSharpFunc<string, FSharpFunc<FSharpList<Identifier>, FSharpFunc<FSharpList<Position>, r>>>>> fFieldListProperty
            {
                get
                {
                    return fieldListProperty;
                }
            }

            /// <summary>
            /// Reaching r takes five applications: context, Property, string, the Folded triple
            /// collection, and the outer Position list.
            /// </summary>
            [CompilationMapping(SourceConstructFlags.Field, 18)]
            public FSharpFunc<c, FSharpFunc<Property, FSharpFunc<string, FSharpFunc<Folded<Tuple<FSharpOption<VariableDeclarations>, Statement, FSharpList<Position>>, r>, FSharpFunc<FSharpList<Position>, r>>>>> fTrigger
            {
                get
                {
                    return trigger;
                }
            }

            [CompilationMapping(SourceConstructFlags.Field, 19)]
            public FSharpFunc<c, FSharpFunc<Property, FSharpFunc<Folded<Permission, r>, FSharpFunc<FSharpList<Position>, r>>>> fPermissions
            {
                get
                {
                    return permissions;
                }
            }

            [CompilationMapping(SourceConstructFlags.Field, 20)]
            public FSharpFunc<c, FSharpFunc<Property, FSharpFunc<string, FSharpFunc<Folded<Action, r>, FSharpFunc<FSharpList<Position>, r>>>>> fActions
            {
                get
                {
                    return actions;
                }
            }

            /// <summary>
            /// Six applications reach r; if the option is passed as null it is None, not an error
            /// at this point.
            /// </summary>
            [CompilationMapping(SourceConstructFlags.Field, 21)]
            public FSharpFunc<c, FSharpFunc<int, FSharpFunc<FSharpOption<int>, FSharpFunc<string, FSharpFunc<Folded<Property, r>, FSharpFunc<FSharpList<Position>, r>>>>>> fAction
            {
                get
                {
                    return action;
                }
            }

            /// <summary>
            /// Three applications reach r, one fewer than fPermissionSequence because no Position
            /// list follows.
            /// </summary>
            [CompilationMapping(SourceConstructFlags.Field, 22)]
            public FSharpFunc<c, FSharpFunc<Folded<Action, r>, FSharpFunc<Folded<Action, r>, r>>> fActionSequence
            {
                get
                {
                    return actionSequence;
                }
            }

            [CompilationMapping(SourceConstructFlags.Field, 23)]
            public FSharpFunc<c, FSharpFunc<Property, FSharpFunc<string, FSharpFunc<Folded<MenuItem, r>, FSharpFunc<FSharpList<Position>, r>>>>> fMenuItems
            {
                get
                {
                    return menuItems;
                }
            }

            [CompilationMapping(SourceConstructFlags.Field, 24)]
            public FSharpFunc<c, r> fMenuItemEmpty
            {
                get
                {
                    return menuItemEmpty;
                }
            }

            [CompilationMapping(SourceConstructFlags.Field, 25)]
            public FSharpFunc<c, FSharpFunc<Folded<MenuItem, r>, FSharpFunc<Folded<MenuItem, r>, r>>> fMenuItemSequence
            {
                get
                {
                    return menuItemSequence;
                }
            }

            /// <summary>
            /// Returns the same function type as fObjectProperties and fProperties, so a mix-up
            /// between them shows up only in behaviour.
            /// </summary>
            [CompilationMapping(SourceConstructFlags.Field, 26)]
            public FSharpFunc<c, FSharpFunc<Folded<Property, r>, FSharpFunc<FSharpList<Position>, r>>> fMenuItem
            {
                get
                {
                    return menuItem;
                }
            }

            [CompilationMapping(SourceConstructFlags.Field, 27)]
            public FSharpFunc<c, FSharpFunc<Folded<Property, r>, FSharpFunc<FSharpList<Position>, r>>> fObjectProperties
            {
                get
                {
                    return objectProperties;
                }
            }

            /// <summary>
            /// Index 28 matches the last field, so a new field would take index 29 and need its own
            /// property with that index.
            /// </summary>
            [CompilationMapping(SourceConstructFlags.Field, 28)]
            public FSharpFunc<c, FSharpFunc<Folded<Property, r>, FSharpFunc<FSharpList<Position>, r>>> fProperties
            {
                get
                {
                    return properties;
                }
            }
        }
    }
}
