/*
 * Holds a record of curried functions, one for each permission, property, table relation,
 * condition and order-by shape. Every function takes a value of type c first and yields an r. Most
 * take a list of Position last. Sub-parts such as expressions, permissions and condition lists
 * arrive as Folded values, while scalars like strings, ints and bools arrive raw. The fields are
 * internal and have no setters here, so outside code reads them only through the f-prefixed
 * getters, which return the stored function unchanged.
 */
using System;
using System.Diagnostics;
using Microsoft.FSharp.Collections;
using Microsoft.FSharp.Core;
using Vallavan.Syntax;

namespace Vallavan.Folder;

public static partial class Combiners
{
    [Serializable, CompilationMapping(SourceConstructFlags.RecordType)]
    public sealed partial class PropertyCombiners<c, r>
    {
        /// <summary>
        /// Takes nothing beyond the c value, so the r it gives cannot depend on any permission
        /// data.
        /// </summary>
        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        internal FSharpFunc<c, r> permissionEmpty;

        /// <summary>
        /// Takes two Folded&lt;Permission, r&gt; values and then the positions. The later sequence
        /// fields (tableRelation, condition, orderBy) differ: their second argument is a Folded of
        /// the list type, and they take no positions.
        /// </summary>
        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        internal FSharpFunc<c, FSharpFunc<Folded<Permission, r>, FSharpFunc<Folded<Permission, r>, FSharpFunc<FSharpList<Position>, r>>>> permissionSequence;

        /// <summary>
        /// Receives the raw Property and PermissionInfo rather than Folded values, so nothing
        /// inside them has been turned into an r beforehand.
        /// </summary>
        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        internal FSharpFunc<c, FSharpFunc<Property, FSharpFunc<PermissionInfo, FSharpFunc<FSharpList<Position>, r>>>> permission;

        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        internal FSharpFunc<c, r> propertyEmpty;

        /// <summary>
        /// Same shape as permissionSequence, with Property in place of Permission.
        /// </summary>
        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        internal FSharpFunc<c, FSharpFunc<Folded<Property, r>, FSharpFunc<Folded<Property, r>, FSharpFunc<FSharpList<Position>, r>>>> propertySequence;

        /// <summary>
        /// Gets the Property and its Identifier but no value argument, unlike every other property
        /// handler from stringProperty down.
        /// </summary>
        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        internal FSharpFunc<c, FSharpFunc<Property, FSharpFunc<Identifier, FSharpFunc<FSharpList<Position>, r>>>> propertyNull;

        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        internal FSharpFunc<c, FSharpFunc<Property, FSharpFunc<Identifier, FSharpFunc<string, FSharpFunc<FSharpList<Position>, r>>>>> stringProperty;

        /// <summary>
        /// LabelAttributes is optional. FSharpOption None is null on the .NET side, so a handler
        /// must test for it before reading the value.
        /// </summary>
        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        internal FSharpFunc<c, FSharpFunc<Property, FSharpFunc<Identifier, FSharpFunc<string, FSharpFunc<FSharpOption<LabelAttributes>, FSharpFunc<FSharpList<Position>, r>>>>>> labelProperty;

        /// <summary>
        /// Both the list and each entry can vary: the list may be empty, and any entry may be None.
        /// </summary>
        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        internal FSharpFunc<c, FSharpFunc<Property, FSharpFunc<Identifier, FSharpFunc<FSharpList<FSharpOption<Identifier>>, FSharpFunc<FSharpList<Position>, r>>>>> identifierOptionListProperty;

        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        internal FSharpFunc<c, FSharpFunc<Property, FSharpFunc<Identifier, FSharpFunc<FSharpList<IdentifierEqualsString>, FSharpFunc<FSharpList<Position>, r>>>>> identifierEqualsStringListProperty;

        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        internal FSharpFunc<c, FSharpFunc<Property, FSharpFunc<Identifier, FSharpFunc<FSharpList<IdentifierEqualsIdentifier>, FSharpFunc<FSharpList<Position>, r>>>>> identifierEqualsIdentifierListProperty;

        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        internal FSharpFunc<c, FSharpFunc<Property, FSharpFunc<Identifier, FSharpFunc<int, FSharpFunc<FSharpList<Position>, r>>>>> intProperty;

        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        internal FSharpFunc<c, FSharpFunc<Property, FSharpFunc<Identifier, FSharpFunc<bool, FSharpFunc<FSharpList<Position>, r>>>>> boolProperty;

        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        internal FSharpFunc<c, FSharpFunc<Property, FSharpFunc<Identifier, FSharpFunc<ObjectReference, FSharpFunc<FSharpList<Position>, r>>>>> objectReferenceProperty;

        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        internal FSharpFunc<c, FSharpFunc<Property, FSharpFunc<Identifier, FSharpFunc<FSharpList<ObjectReference>, FSharpFunc<FSharpList<Position>, r>>>>> objectReferenceListProperty;

        /// <summary>
        /// Unlike permission above, the permissions arrive already as a Folded value, not as raw
        /// PermissionInfo.
        /// </summary>
        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        internal FSharpFunc<c, FSharpFunc<Property, FSharpFunc<Identifier, FSharpFunc<Folded<Permission, r>, FSharpFunc<FSharpList<Position>, r>>>>> permissionsProperty;

        /// <summary>
        /// Takes one extra Position before the position list. Its signature is identical to
        /// queryProperty, so the two can be swapped without a type error.
        /// </summary>
        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        internal FSharpFunc<c, FSharpFunc<Property, FSharpFunc<Identifier, FSharpFunc<Folded<Expression, r>, FSharpFunc<Position, FSharpFunc<FSharpList<Position>, r>>>>>> expressionProperty;

        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        internal FSharpFunc<c, FSharpFunc<Property, FSharpFunc<Identifier, FSharpFunc<Folded<Expression, r>, FSharpFunc<Position, FSharpFunc<FSharpList<Position>, r>>>>>> queryProperty;

        /// <summary>
        /// The Folded wraps the whole relation list, matching the second argument that
        /// tableRelationSequence takes.
        /// </summary>
        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        internal FSharpFunc<c, FSharpFunc<Property, FSharpFunc<Identifier, FSharpFunc<Folded<FSharpList<TableRelation>, r>, FSharpFunc<FSharpList<Position>, r>>>>> tableRelationsProperty;

        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        internal FSharpFunc<c, FSharpFunc<Property, FSharpFunc<Identifier, FSharpFunc<Folded<ViewExpression, r>, FSharpFunc<FSharpList<Position>, r>>>>> viewExpressionProperty;

        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        internal FSharpFunc<c, FSharpFunc<Property, FSharpFunc<Identifier, FSharpFunc<Folded<FSharpList<OrderByExpression>, r>, FSharpFunc<FSharpList<Position>, r>>>>> orderByProperty;

        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        internal FSharpFunc<c, FSharpFunc<Property, FSharpFunc<Identifier, FSharpFunc<Folded<FSharpList<Condition>, r>, FSharpFunc<FSharpList<Position>, r>>>>> conditionsProperty;

        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        internal FSharpFunc<c, FSharpFunc<Property, FSharpFunc<Identifier, FSharpFunc<Folded<CalcFormula, r>, FSharpFunc<FSharpList<Position>, r>>>>> calcFormulaProperty;

        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        internal FSharpFunc<c, FSharpFunc<Property, FSharpFunc<Identifier, FSharpFunc<Folded<FSharpList<Identifier>, r>, FSharpFunc<FSharpList<Position>, r>>>>> identifierListProperty;

        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        internal FSharpFunc<c, FSharpFunc<Property, FSharpFunc<Identifier, FSharpFunc<Folded<Identifier, r>, FSharpFunc<FSharpList<Position>, r>>>>> identifierProperty;

        /// <summary>
        /// Takes seven arguments after c, in this order: Property, Folded annotation list,
        /// Identifier, Folded parameter declaration, Folded optional return type, Folded tuple of
        /// optional variable declarations, a Statement and its positions, and finally the position
        /// list.
        /// </summary>
        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        internal FSharpFunc<c, FSharpFunc<Property, FSharpFunc<Folded<FSharpList<Annotation>, r>, FSharpFunc<Identifier, FSharpFunc<Folded<ParameterDeclaration, r>, FSharpFunc<Folded<FSharpOption<ReturnType>, r>, FSharpFunc<Folded<Tuple<FSharpOption<VariableDeclarations>, Statement, FSharpList<Position>>, r>, FSharpFunc<FSharpList<Position>, r>>>>>>>> procedureProperty;

        /// <summary>
        /// Gets only a Folded&lt;Property, r&gt; and positions, with no Property or Identifier of
        /// its own.
        /// </summary>
        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        internal FSharpFunc<c, FSharpFunc<Folded<Property, r>, FSharpFunc<FSharpList<Position>, r>>> importedProperty;

        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        internal FSharpFunc<c, FSharpFunc<Folded<TableRelation, r>, FSharpFunc<Folded<FSharpList<TableRelation>, r>, r>>> tableRelationSequence;

        /// <summary>
        /// The Folded condition list comes first and again last, with the Identifier and a Folded
        /// optional Identifier between them. Callers must keep this argument order.
        /// </summary>
        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        internal FSharpFunc<c, FSharpFunc<Folded<FSharpList<Condition>, r>, FSharpFunc<Identifier, FSharpFunc<Folded<FSharpOption<Identifier>, r>, FSharpFunc<Folded<FSharpList<Condition>, r>, r>>>>> identifierCondition;

        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        internal FSharpFunc<c, FSharpFunc<Folded<Condition, r>, FSharpFunc<Folded<FSharpList<Condition>, r>, r>>> conditionSequence;

        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        internal FSharpFunc<c, FSharpFunc<Folded<Identifier, r>, FSharpFunc<Folded<ConditionExpression, r>, r>>> compareEvery;

        /// <summary>
        /// The only handler here that takes a plain string as its sole argument after c.
        /// </summary>
        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        internal FSharpFunc<c, FSharpFunc<string, r>> always;

        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        internal FSharpFunc<c, FSharpFunc<FilterExpression, r>> filterExpression;

        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        internal FSharpFunc<c, FSharpFunc<Folded<Identifier, r>, FSharpFunc<FSharpOption<FieldFilterExpressionExtra>, r>>> compareValue;

        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        internal FSharpFunc<c, FSharpFunc<Folded<Identifier, r>, FSharpFunc<Folded<Identifier, r>, r>>> compareField;

        /// <summary>
        /// Here the option wraps the Folded value, FSharpOption&lt;Folded&lt;Identifier, r&gt;&gt;,
        /// rather than a Folded wrapping an option as in procedureProperty. None therefore arrives
        /// as null with nothing folded.
        /// </summary>
        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        internal FSharpFunc<c, FSharpFunc<CalcMethod, FSharpFunc<bool, FSharpFunc<Identifier, FSharpFunc<FSharpOption<Folded<Identifier, r>>, FSharpFunc<Folded<FSharpList<Condition>, r>, r>>>>>> calcMethodCondition;

        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        internal FSharpFunc<c, FSharpFunc<Folded<OrderByExpression, r>, FSharpFunc<Folded<FSharpList<OrderByExpression>, r>, r>>> orderBySequence;

        /// <summary>
        /// The direction is required here, while orderByFields below takes it as an FSharpOption.
        /// </summary>
        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        internal FSharpFunc<c, FSharpFunc<SortDirection, FSharpFunc<Folded<FSharpList<Identifier>, r>, r>>> sortDirection;

        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        internal FSharpFunc<c, FSharpFunc<Folded<FSharpList<Identifier>, r>, FSharpFunc<FSharpOption<SortDirection>, FSharpFunc<Folded<FSharpList<Condition>, r>, r>>>> orderByFields;

        /// <summary>
        /// The index 0 in CompilationMapping gives this field's place in record order. F#
        /// reflection uses that order when it lists or builds the record's fields, so the indices
        /// follow declaration order.
        /// </summary>
        [CompilationMapping(SourceConstructFlags.Field, 0)]
        public FSharpFunc<c, r> fPermissionEmpty
        {
            // DebuggerNonUserCode makes the debugger step over this getter.
            [DebuggerNonUserCode]
            get
            {
                // Returns the stored reference with no check. An unset field comes back as null
                // and fails only when it is invoked.
                return permissionEmpty;
            }
        }

        /// <summary>
        /// Index 1. Because the function is curried, a caller applies c, both Folded values and
        /// then the positions, one Invoke each, or uses InvokeFast.
        /// </summary>
        [CompilationMapping(SourceConstructFlags.Field, 1)]
        public FSharpFunc<c, FSharpFunc<Folded<Permission, r>, FSharpFunc<Folded<Permission, r>, FSharpFunc<FSharpList<Position>, r>>>> fPermissionSequence
        {
            [DebuggerNonUserCode]
            get
            {
                return permissionSequence;
            }
        }

        /// <summary>
        /// Index 2, matching the permission field's place as the third record field.
        /// </summary>
        [CompilationMapping(SourceConstructFlags.Field, 2)]
        public FSharpFunc<c, FSharpFunc<Property, FSharpFunc<PermissionInfo, FSharpFunc<FSharpList<Position>, r>>>> fPermission
        {
            [DebuggerNonUserCode]
            get
            {
                return permission;
            }
        }

        /// <summary>
        /// Index 3. Like fPermissionEmpty, the function needs just the c value to give its result.
        /// </summary>
        [CompilationMapping(SourceConstructFlags.Field, 3)]
        public FSharpFunc<c, r> fPropertyEmpty
        {
            [DebuggerNonUserCode]
            get
            {
                return propertyEmpty;
            }
        }

        /// <summary>
        /// Index 4, the property counterpart of fPermissionSequence.
        /// </summary>
        [CompilationMapping(SourceConstructFlags.Field, 4)]
        public FSharpFunc<c, FSharpFunc<Folded<Property, r>, FSharpFunc<Folded<Property, r>, FSharpFunc<FSharpList<Position>, r>>>> fPropertySequence
        {
            [DebuggerNonUserCode]
            get
            {
                return propertySequence;
            }
        }

        /// <summary>
        /// Index 5. The returned function takes three arguments after c: Property, Identifier and
        /// the positions.
        /// </summary>
        [CompilationMapping(SourceConstructFlags.Field, 5)]
        public FSharpFunc<c, FSharpFunc<Property, FSharpFunc<Identifier, FSharpFunc<FSharpList<Position>, r>>>> fPropertyNull
        {
            [DebuggerNonUserCode]
            get
            {
                return propertyNull;
            }
        }

        /// <summary>
        /// Index 6. The string is the fourth argument, after c, Property and Identifier.
        /// </summary>
        [CompilationMapping(SourceConstructFlags.Field, 6)]
        public FSharpFunc<c, FSharpFunc<Property, FSharpFunc<Identifier, FSharpFunc<string, FSharpFunc<FSharpList<Position>, r>>>>> fStringProperty
        {
            [DebuggerNonUserCode]
            get
            {
                return stringProperty;
            }
        }

        /// <summary>
        /// Index 7. The returned function takes five arguments after c, with the optional
        /// LabelAttributes just before the positions.
        /// </summary>
        [CompilationMapping(SourceConstructFlags.Field, 7)]
        public FSharpFunc<c, FSharpFunc<Property, FSharpFunc<Identifier, FSharpFunc<string, FSharpFunc<FSharpOption<LabelAttributes>, FSharpFunc<FSharpList<Position>, r>>>>>> fLabelProperty
        {
            [DebuggerNonUserCode]
            get
            {
                // Like every getter above, this hands back the same function object on each read,
                // so callers share it rather than getting a copy.
                return labelProperty;
            }
        }
    }
}
