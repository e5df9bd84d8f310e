/*
 * Holds one combining function per property-related node shape as a get-only property, so each can
 * be assigned only during construction. Every function is a curried F# function that takes a
 * context of type c first and yields a result of type r. Arguments are applied one at a time in
 * the nesting order, for example
 * fIntProperty.Invoke(ctx).Invoke(prop).Invoke(name).Invoke(42).Invoke(positions). Plain values
 * arrive unwrapped, while child nodes arrive as Folded<X, r>.
 */
using System;
using System.Collections.Immutable;
using Microsoft.FSharp.Collections;
using Microsoft.FSharp.Core;
using Vallavan.Syntax;
namespace Vallavan.Folder;
public static partial class Combiners
{
    public sealed partial class PropertyCombiners<c, r>
    {
        /// <summary>
        /// The property combiners that follow take the same leading sequence of context, Property
        /// and Identifier, and end with the ImmutableArray of positions; only the value in between
        /// differs, here a list of optional identifiers.
        /// </summary>
        public FSharpFunc<c, FSharpFunc<Property, FSharpFunc<Identifier, FSharpFunc<FSharpList<FSharpOption<Identifier>>, FSharpFunc<ImmutableArray<Position>, r>>>>> fOptionStringProperty { get; }
        public FSharpFunc<c, FSharpFunc<Property, FSharpFunc<Identifier, FSharpFunc<FSharpList<IdentifierEqualsString>, FSharpFunc<ImmutableArray<Position>, r>>>>> fMultiLanguageProperty { get; }
        public FSharpFunc<c, FSharpFunc<Property, FSharpFunc<Identifier, FSharpFunc<FSharpList<IdentifierEqualsIdentifier>, FSharpFunc<ImmutableArray<Position>, r>>>>> fInterfaceImplementationsProperty { get; }
        /// <summary>
        /// This and the next three take their value raw, not as Folded, so no child result of type
        /// r is passed with an int, bool or object reference.
        /// </summary>
        public FSharpFunc<c, FSharpFunc<Property, FSharpFunc<Identifier, FSharpFunc<int, FSharpFunc<ImmutableArray<Position>, r>>>>> fIntProperty { get; }
        public FSharpFunc<c, FSharpFunc<Property, FSharpFunc<Identifier, FSharpFunc<bool, FSharpFunc<ImmutableArray<Position>, r>>>>> fBooleanProperty { get; }
        public FSharpFunc<c, FSharpFunc<Property, FSharpFunc<Identifier, FSharpFunc<ObjectReference, FSharpFunc<ImmutableArray<Position>, r>>>>> fObjectReferenceProperty { get; }
        public FSharpFunc<c, FSharpFunc<Property, FSharpFunc<Identifier, FSharpFunc<FSharpList<ObjectReference>, FSharpFunc<ImmutableArray<Position>, r>>>>> fObjectReferencesProperty { get; }
        /// <summary>
        /// From here on, the value argument is Folded, so the combiner receives the child node
        /// together with type r.
        /// </summary>
        public FSharpFunc<c, FSharpFunc<Property, FSharpFunc<Identifier, FSharpFunc<Folded<Permission, r>, FSharpFunc<ImmutableArray<Position>, r>>>>> fPermissionProperty { get; }
        /// <summary>
        /// Unlike its neighbours, this takes a single Position after the folded expression and
        /// before the positions array.
        /// </summary>
        public FSharpFunc<c, FSharpFunc<Property, FSharpFunc<Identifier, FSharpFunc<Folded<Expression, r>, FSharpFunc<Position, FSharpFunc<ImmutableArray<Position>, r>>>>>> fExpressionProperty { get; }
        /// <summary>
        /// Its type is identical to fExpressionProperty, so one function value fits both.
        /// </summary>
        public FSharpFunc<c, FSharpFunc<Property, FSharpFunc<Identifier, FSharpFunc<Folded<Expression, r>, FSharpFunc<Position, FSharpFunc<ImmutableArray<Position>, r>>>>>> fLiteralOrEnumLiteralProperty { get; }
        public FSharpFunc<c, FSharpFunc<Property, FSharpFunc<Identifier, FSharpFunc<Folded<FSharpList<TableRelation>, r>, FSharpFunc<ImmutableArray<Position>, r>>>>> fTableRelationProperty { get; }
        public FSharpFunc<c, FSharpFunc<Property, FSharpFunc<Identifier, FSharpFunc<Folded<ViewExpression, r>, FSharpFunc<ImmutableArray<Position>, r>>>>> fViewProperty { get; }
        public FSharpFunc<c, FSharpFunc<Property, FSharpFunc<Identifier, FSharpFunc<Folded<FSharpList<OrderByExpression>, r>, FSharpFunc<ImmutableArray<Position>, r>>>>> fOrderByProperty { get; }
        public FSharpFunc<c, FSharpFunc<Property, FSharpFunc<Identifier, FSharpFunc<Folded<FSharpList<Condition>, r>, FSharpFunc<ImmutableArray<Position>, r>>>>> fLinkProperty { get; }
        public FSharpFunc<c, FSharpFunc<Property, FSharpFunc<Identifier, FSharpFunc<Folded<CalcFormula, r>, FSharpFunc<ImmutableArray<Position>, r>>>>> fCalcFormulaProperty { get; }
        public FSharpFunc<c, FSharpFunc<Property, FSharpFunc<Identifier, FSharpFunc<Folded<FSharpList<Identifier>, r>, FSharpFunc<ImmutableArray<Position>, r>>>>> fFieldListProperty { get; }
        public FSharpFunc<c, FSharpFunc<Property, FSharpFunc<Identifier, FSharpFunc<Folded<Identifier, r>, FSharpFunc<ImmutableArray<Position>, r>>>>> fPageFieldReferenceProperty { get; }
        /// <summary>
        /// Breaks the common order: the folded annotations come before the Identifier, followed by
        /// folded parameters, the folded optional return type and a folded tuple of optional
        /// variable declarations, statement and positions, with the trigger's own positions last,
        /// seven arguments after c.
        /// </summary>
        public FSharpFunc<c, FSharpFunc<Property, FSharpFunc<Folded<FSharpList<Annotation>, r>, FSharpFunc<Identifier, FSharpFunc<Folded<ParameterDeclaration, r>, FSharpFunc<Folded<FSharpOption<ReturnType>, r>, FSharpFunc<Folded<Tuple<FSharpOption<VariableDeclarations>, Statement, ImmutableArray<Position>>, r>, FSharpFunc<ImmutableArray<Position>, r>>>>>>>> fTrigger { get; }
        /// <summary>
        /// Takes no Identifier, only the folded Property and its positions.
        /// </summary>
        public FSharpFunc<c, FSharpFunc<Folded<Property, r>, FSharpFunc<ImmutableArray<Position>, r>>> fProperties { get; }
        /// <summary>
        /// List combiners such as this, fConditionList and fOrderByExpressionList take a folded
        /// head then a folded tail list, with no positions.
        /// </summary>
        public FSharpFunc<c, FSharpFunc<Folded<TableRelation, r>, FSharpFunc<Folded<FSharpList<TableRelation>, r>, r>>> fTableRelationList { get; }
        /// <summary>
        /// The Option sits inside Folded here, whereas fCalcFormula wraps Folded inside the Option.
        /// </summary>
        public FSharpFunc<c, FSharpFunc<Folded<FSharpList<Condition>, r>, FSharpFunc<Identifier, FSharpFunc<Folded<FSharpOption<Identifier>, r>, FSharpFunc<Folded<FSharpList<Condition>, r>, r>>>>> fTableRelation { get; }
        public FSharpFunc<c, FSharpFunc<Folded<Condition, r>, FSharpFunc<Folded<FSharpList<Condition>, r>, r>>> fConditionList { get; }
        public FSharpFunc<c, FSharpFunc<Folded<Identifier, r>, FSharpFunc<Folded<ConditionExpression, r>, r>>> fCondition { get; }
        /// <summary>
        /// Of the four condition expression variants, only this and fConditionExpressionFilter take
        /// raw values.
        /// </summary>
        public FSharpFunc<c, FSharpFunc<string, r>> fConditionExpressionConst { get; }
        public FSharpFunc<c, FSharpFunc<FilterExpression, r>> fConditionExpressionFilter { get; }
        public FSharpFunc<c, FSharpFunc<Folded<Identifier, r>, FSharpFunc<FSharpOption<FieldFilterExpressionExtra>, r>>> fConditionExpressionField { get; }
        public FSharpFunc<c, FSharpFunc<Folded<Identifier, r>, FSharpFunc<Folded<Identifier, r>, r>>> fConditionExpressionDataItemField { get; }
        /// <summary>
        /// The calculation method and bool arrive raw, before the Identifier and the optional
        /// folded identifier.
        /// </summary>
        public FSharpFunc<c, FSharpFunc<CalcMethod, FSharpFunc<bool, FSharpFunc<Identifier, FSharpFunc<FSharpOption<Folded<Identifier, r>>, FSharpFunc<Folded<FSharpList<Condition>, r>, r>>>>>> fCalcFormula { get; }
        public FSharpFunc<c, FSharpFunc<Folded<OrderByExpression, r>, FSharpFunc<Folded<FSharpList<OrderByExpression>, r>, r>>> fOrderByExpressionList { get; }
        public FSharpFunc<c, FSharpFunc<SortDirection, FSharpFunc<Folded<FSharpList<Identifier>, r>, r>>> fOrderByExpression { get; }
        /// <summary>
        /// The sort direction is optional here, while fOrderByExpression requires one.
        /// </summary>
        public FSharpFunc<c, FSharpFunc<Folded<FSharpList<Identifier>, r>, FSharpFunc<FSharpOption<SortDirection>, FSharpFunc<Folded<FSharpList<Condition>, r>, r>>>> fViewExpression { get; }
    }
}
