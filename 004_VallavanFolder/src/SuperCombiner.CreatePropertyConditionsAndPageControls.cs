/*
 * Supplies the callback objects that fold a syntax tree of properties, conditions, expressions,
 * filters, sort clauses, calc methods and page controls into one result of type r. Each callback
 * receives its children already folded as Folded<T, r> values. It either returns one child's
 * ResultValue unchanged (the pickers, which keep no state and share a static Instance) or merges
 * two or three children with a curried combine function through FSharpFunc.InvokeFast. Context,
 * names, operators, options, sort directions and positions are taken but ignored. Only the
 * property callback works in two stages: PropertyAnnotationsFolder receives five arguments and
 * returns a PropertyBodyCombiner that waits for the last three.
 */
namespace Vallavan.Folder;

using System;
using System.Collections.Immutable;
using Microsoft.FSharp.Collections;
using Microsoft.FSharp.Core;
using static Microsoft.FSharp.Core.OptimizedClosures;
using Vallavan.Syntax;

public static partial class SuperCombiner
{
  internal sealed partial class CalcFormulaPicker<c, r> : FSharpFunc<c, Property, Identifier, Folded<CalcFormula, r>, ImmutableArray<Position>, r> { public override r Invoke(c ctx, Property node, Identifier k, Folded<CalcFormula, r> cfacc, ImmutableArray<Position> p) => cfacc.ResultValue; internal static readonly CalcFormulaPicker<c, r> Instance = new CalcFormulaPicker<c, r>(); }
  /// <summary>
  /// Returns only the folded field list, so the property, the identifier and the positions add
  /// nothing to the result.
  /// </summary>
  [Serializable]
  internal sealed class FieldListPicker<c, r> : FSharpFunc<c, Property, Identifier, Folded<FSharpList<Identifier>, r>, ImmutableArray<Position>, r> { public override r Invoke(c ctx, Property node, Identifier s, Folded<FSharpList<Identifier>, r> fieldsacc, ImmutableArray<Position> p) => fieldsacc.ResultValue; internal static readonly FieldListPicker<c, r> Instance = new FieldListPicker<c, r>(); }
  /// <summary>
  /// Returns only the folded identifier and ignores every other argument.
  /// </summary>
  [Serializable]
  internal sealed class IdentifierPicker<c, r> : FSharpFunc<c, Property, Identifier, Folded<Identifier, r>, ImmutableArray<Position>, r> { public override r Invoke(c ctx, Property node, Identifier s, Folded<Identifier, r> idacc, ImmutableArray<Position> p) => idacc.ResultValue; internal static readonly IdentifierPicker<c, r> Instance = new IdentifierPicker<c, r>(); }
  /// <summary>
  /// First stage of the property fold. It receives five arguments and returns a function of the
  /// remaining three, which matches the curried result type. No merging happens here.
  /// </summary>
  [Serializable]
  internal sealed class PropertyAnnotationsFolder<c, r>(FSharpFunc<r, FSharpFunc<r, r>> combine) : FSharpFunc<c, Property, Folded<FSharpList<Annotation>, r>, Identifier, Folded<ParameterDeclaration, r>, FSharpFunc<Folded<FSharpOption<ReturnType>, r>, FSharpFunc<Folded<Tuple<FSharpOption<VariableDeclarations>, Statement, ImmutableArray<Position>>, r>, FSharpFunc<ImmutableArray<Position>, r>>>> {
    /// <summary>
    /// Public and settable. PropertyBodyCombiner.Invoke reads combine through its owner, so
    /// assigning a new function here also changes merges done by combiners already returned.
    /// </summary>
    public FSharpFunc<r, FSharpFunc<r, r>> combine = combine;

    /// <summary>
    /// Builds a new PropertyBodyCombiner on each call and captures the annotation and parameter
    /// accumulators, so several partial applications can coexist without sharing state.
    /// </summary>
    public override FSharpFunc<Folded<FSharpOption<ReturnType>, r>, FSharpFunc<Folded<Tuple<FSharpOption<VariableDeclarations>, Statement, ImmutableArray<Position>>, r>, FSharpFunc<ImmutableArray<Position>, r>>> Invoke(c ctx, Property node, Folded<FSharpList<Annotation>, r> annosacc, Identifier n, Folded<ParameterDeclaration, r> paramacc) =>
      new PropertyBodyCombiner<c, r>(combine, this, ctx, node, annosacc, n, paramacc);
  }
  /// <summary>
  /// Second stage of the property fold. It holds what the first stage captured and merges those
  /// results with the return type and body once they arrive.
  /// </summary>
  [Serializable]
  internal sealed class PropertyBodyCombiner<c, r> : FSharpFunc<Folded<FSharpOption<ReturnType>, r>, Folded<Tuple<FSharpOption<VariableDeclarations>, Statement, ImmutableArray<Position>>, r>, ImmutableArray<Position>, r> {
    public FSharpFunc<r, FSharpFunc<r, r>> combine;
    /// <summary>
    /// The stage that created this object; Invoke takes the merge function from its combine field.
    /// </summary>
    public PropertyAnnotationsFolder<c, r> owner;
    public c ctx;
    public Property node;
    /// <summary>
    /// Its ResultValue becomes the leftmost operand of the merge chain.
    /// </summary>
    public Folded<FSharpList<Annotation>, r> annosacc;
    public Identifier n;
    /// <summary>
    /// Its ResultValue is merged directly after the annotations, ahead of the return type.
    /// </summary>
    public Folded<ParameterDeclaration, r> paramacc;

    internal PropertyBodyCombiner(FSharpFunc<r, FSharpFunc<r, r>> combine, PropertyAnnotationsFolder<c, r> owner, c ctx, Property node, Folded<FSharpList<Annotation>, r> annosacc, Identifier n, Folded<ParameterDeclaration, r> paramacc) {
      this.combine = combine;
      this.owner = owner;
      this.ctx = ctx;
      this.node = node;
      this.annosacc = annosacc;
      this.n = n;
      this.paramacc = paramacc;
    }

    /// <summary>
    /// The result is combine(combine(combine(annotations, parameter), return type), body), so combine
    /// need not be commutative but should be associative if callers expect a flat merge. The
    /// positions are dropped.
    /// </summary>
    public override r Invoke(Folded<FSharpOption<ReturnType>, r> retOpt, Folded<Tuple<FSharpOption<VariableDeclarations>, Statement, ImmutableArray<Position>>, r> pbacc, ImmutableArray<Position> p) {
        // Example with integer addition as combine: annotations 1, parameter 2, return type 3 and
        // body 4 give ((1+2)+3)+4 = 10. An absent return type adds nothing special here; it
        // contributes whatever its Folded holds.
        return FSharpFunc<r, r>.InvokeFast(
          owner.combine,
          FSharpFunc<r, r>.InvokeFast(
            owner.combine,
            FSharpFunc<r, r>.InvokeFast(
              owner.combine,
              annosacc.ResultValue,
              paramacc.ResultValue
            ),
            retOpt.ResultValue
          ),
          pbacc.ResultValue
        );
    }
  }
  /// <summary>
  /// Returns the folded property unchanged.
  /// </summary>
  [Serializable]
  internal sealed class PropertyPicker<c, r> : FSharpFunc<c, Folded<Property, r>, ImmutableArray<Position>, r> { public override r Invoke(c ctx, Folded<Property, r> pacc, ImmutableArray<Position> p) => pacc.ResultValue; internal static readonly PropertyPicker<c, r> Instance = new PropertyPicker<c, r>(); }
  /// <summary>
  /// Merges one table relation with the rest of the list, the single element as the left operand.
  /// </summary>
  [Serializable]
  internal sealed class TableRelationListCombiner<c, r>(FSharpFunc<r, FSharpFunc<r, r>> combine) : FSharpFunc<c, Folded<TableRelation, r>, Folded<FSharpList<TableRelation>, r>, r> { public override r Invoke(c ctx, Folded<TableRelation, r> tracc, Folded<FSharpList<TableRelation>, r> trsacc) => FSharpFunc<r, r>.InvokeFast(combine, tracc.ResultValue, trsacc.ResultValue); }
  /// <summary>
  /// Merges three results left to right: ((conditions, table field), trailing conditions). With
  /// addition and inputs 1, 2, 3 this gives (1+2)+3 = 6.
  /// </summary>
  [Serializable]
  internal sealed class QualifiedConditionCombiner<c, r>(FSharpFunc<r, FSharpFunc<r, r>> combine) : FSharpFunc<c, Folded<FSharpList<Condition>, r>, Folded<QualifiedName, r>, Folded<FSharpList<Condition>, r>, r> { public override r Invoke(c ctx, Folded<FSharpList<Condition>, r> cacc, Folded<QualifiedName, r> tablefieldacc, Folded<FSharpList<Condition>, r> facc) => FSharpFunc<r, r>.InvokeFast(combine, FSharpFunc<r, r>.InvokeFast(combine, cacc.ResultValue, tablefieldacc.ResultValue), facc.ResultValue); }
  /// <summary>
  /// Merges a single condition (left) with the folded remaining conditions (right).
  /// </summary>
  [Serializable]
  internal sealed class ConditionListJoiner<c, r>(FSharpFunc<r, FSharpFunc<r, r>> combine) : FSharpFunc<c, Folded<Condition, r>, Folded<FSharpList<Condition>, r>, r> { public override r Invoke(c ctx, Folded<Condition, r> cacc, Folded<FSharpList<Condition>, r> csacc) => FSharpFunc<r, r>.InvokeFast(combine, cacc.ResultValue, csacc.ResultValue); }
  /// <summary>
  /// Merges the field result (left) with the condition-expression result (right).
  /// </summary>
  [Serializable]
  internal sealed class FieldConditionCombiner<c, r>(FSharpFunc<r, FSharpFunc<r, r>> combine) : FSharpFunc<c, Folded<Identifier, r>, Folded<ConditionExpression, r>, r> { public override r Invoke(c ctx, Folded<Identifier, r> facc, Folded<ConditionExpression, r> vacc) => FSharpFunc<r, r>.InvokeFast(combine, facc.ResultValue, vacc.ResultValue); }
  /// <summary>
  /// Returns the folded expression unchanged.
  /// </summary>
  [Serializable]
  internal sealed class ExpressionPicker<c, r> : FSharpFunc<c, Folded<Expression, r>, r> { public override r Invoke(c ctx, Folded<Expression, r> eacc) => eacc.ResultValue; internal static readonly ExpressionPicker<c, r> Instance = new ExpressionPicker<c, r>(); }
  /// <summary>
  /// Returns the folded filter expression unchanged.
  /// </summary>
  [Serializable]
  internal sealed class FilterExpressionPicker<c, r> : FSharpFunc<c, Folded<FilterExpression, r>, r> { public override r Invoke(c ctx, Folded<FilterExpression, r> feacc) => feacc.ResultValue; internal static readonly FilterExpressionPicker<c, r> Instance = new FilterExpressionPicker<c, r>(); }
  /// <summary>
  /// Gives the same result as ExpressionPicker for the same input and ignores the context.
  /// </summary>
  [Serializable]
  internal sealed class ExpressionPassthrough<c, r> : FSharpFunc<c, Folded<Expression, r>, r> { public override r Invoke(c _ctx, Folded<Expression, r> eacc) => eacc.ResultValue; internal static readonly ExpressionPassthrough<c, r> Instance = new ExpressionPassthrough<c, r>(); }
  /// <summary>
  /// Drops the operator string, so a unary expression folds to exactly what its operand folds to.
  /// </summary>
  [Serializable]
  internal sealed class UnaryExpressionPicker<c, r> : FSharpFunc<c, string, Folded<Expression, r>, r> { public override r Invoke(c _ctx, string _op, Folded<Expression, r> eacc) => eacc.ResultValue; internal static readonly UnaryExpressionPicker<c, r> Instance = new UnaryExpressionPicker<c, r>(); }
  /// <summary>
  /// Parentheses add nothing; the result is the inner expression's.
  /// </summary>
  [Serializable]
  internal sealed class ParenthesizedExpressionPicker<c, r> : FSharpFunc<c, Folded<Expression, r>, r> { public override r Invoke(c _ctx, Folded<Expression, r> eacc) => eacc.ResultValue; internal static readonly ParenthesizedExpressionPicker<c, r> Instance = new ParenthesizedExpressionPicker<c, r>(); }
  /// <summary>
  /// Merges the left operand before the right. The operator is dropped, so two expressions with the
  /// same operands and different operators fold to the same result.
  /// </summary>
  [Serializable]
  internal sealed class BinaryExpressionCombiner<c, r>(FSharpFunc<r, FSharpFunc<r, r>> combine) : FSharpFunc<c, Folded<Expression, r>, string, Folded<Expression, r>, r> { public override r Invoke(c _ctx, Folded<Expression, r> fe1acc, string _op, Folded<Expression, r> fe2acc) => FSharpFunc<r, r>.InvokeFast(combine, fe1acc.ResultValue, fe2acc.ResultValue); }
  /// <summary>
  /// Same left-then-right merge as BinaryExpressionCombiner, applied to filter expressions; the
  /// operator is ignored.
  /// </summary>
  [Serializable]
  internal sealed class BinaryFilterCombiner<c, r>(FSharpFunc<r, FSharpFunc<r, r>> combine) : FSharpFunc<c, Folded<FilterExpression, r>, string, Folded<FilterExpression, r>, r> { public override r Invoke(c _ctx, Folded<FilterExpression, r> fe1acc, string _op, Folded<FilterExpression, r> fe2acc) => FSharpFunc<r, r>.InvokeFast(combine, fe1acc.ResultValue, fe2acc.ResultValue); }
  /// <summary>
  /// Only the field contributes. An extra value, present or not, never reaches the result.
  /// </summary>
  [Serializable]
  internal sealed class FieldFilterPicker<c, r> : FSharpFunc<c, Folded<Identifier, r>, FSharpOption<FieldFilterExpressionExtra>, r> { public override r Invoke(c ctx, Folded<Identifier, r> fieldacc, FSharpOption<FieldFilterExpressionExtra> extraOpt) => fieldacc.ResultValue; internal static readonly FieldFilterPicker<c, r> Instance = new FieldFilterPicker<c, r>(); }
  /// <summary>
  /// Merges the qualifier part (left) with the field part (right).
  /// </summary>
  [Serializable]
  internal sealed class DottedIdentifierCombiner<c, r>(FSharpFunc<r, FSharpFunc<r, r>> combine) : FSharpFunc<c, Folded<Identifier, r>, Folded<Identifier, r>, r> { public override r Invoke(c ctx, Folded<Identifier, r> diacc, Folded<Identifier, r> fieldacc) => FSharpFunc<r, r>.InvokeFast(combine, diacc.ResultValue, fieldacc.ResultValue); }
  /// <summary>
  /// Merges one order-by item with the folded remainder of the list, the item on the left.
  /// </summary>
  [Serializable]
  internal sealed class OrderByListCombiner<c, r>(FSharpFunc<r, FSharpFunc<r, r>> combine) : FSharpFunc<c, Folded<OrderByExpression, r>, Folded<FSharpList<OrderByExpression>, r>, r> { public override r Invoke(c ctx, Folded<OrderByExpression, r> cacc, Folded<FSharpList<OrderByExpression>, r> csacc) => FSharpFunc<r, r>.InvokeFast(combine, cacc.ResultValue, csacc.ResultValue); }
  /// <summary>
  /// Ignores the sort direction and returns the folded field list.
  /// </summary>
  [Serializable]
  internal sealed class SortDirectionPicker<c, r> : FSharpFunc<c, SortDirection, Folded<FSharpList<Identifier>, r>, r> { public override r Invoke(c ctx, SortDirection sd, Folded<FSharpList<Identifier>, r> fieldsacc) => fieldsacc.ResultValue; internal static readonly SortDirectionPicker<c, r> Instance = new SortDirectionPicker<c, r>(); }
  /// <summary>
  /// Starts from the initial value, then merges in the destination and then the conditions. With
  /// addition, initial 0, destination 2 and conditions 5 give (0+2)+5 = 7. The calc method and the
  /// boolean flag do not affect the result.
  /// </summary>
  [Serializable]
  internal sealed class CalcMethodCombiner<c, r>(r initial, FSharpFunc<r, FSharpFunc<r, r>> combine) : FSharpFunc<c, CalcMethod, bool, Folded<QualifiedName, r>, Folded<FSharpList<Condition>, r>, r> { public override r Invoke(c ctx, CalcMethod cm, bool neg, Folded<QualifiedName, r> destinationacc, Folded<FSharpList<Condition>, r> conditionsacc) => FSharpFunc<r, r>.InvokeFast(combine, FSharpFunc<r, r>.InvokeFast(combine, initial, destinationacc.ResultValue), conditionsacc.ResultValue); }
  /// <summary>
  /// Merges the fields (left) with the conditions (right). The optional sort direction is ignored.
  /// </summary>
  [Serializable]
  internal sealed class OrderedFieldsCombiner<c, r>(FSharpFunc<r, FSharpFunc<r, r>> combine) : FSharpFunc<c, Folded<FSharpList<Identifier>, r>, FSharpOption<SortDirection>, Folded<FSharpList<Condition>, r>, r> { public override r Invoke(c ctx, Folded<FSharpList<Identifier>, r> fieldsacc, FSharpOption<SortDirection> sd, Folded<FSharpList<Condition>, r> conditionsacc) => FSharpFunc<r, r>.InvokeFast(combine, fieldsacc.ResultValue, conditionsacc.ResultValue); }
  /// <summary>
  /// Returns the captured initial value on every call, whatever context is passed, so a leaf folds
  /// to the seed.
  /// </summary>
  [Serializable]
  internal sealed class InitialValueThunk<c, r>(r initial) : FSharpFunc<c, r> { public override r Invoke(c ctx) => initial; }
  /// <summary>
  /// Merges two page controls, the first as the left operand.
  /// </summary>
  [Serializable]
  internal sealed class PageControlCombiner<c, r>(FSharpFunc<r, FSharpFunc<r, r>> combine) : FSharpFunc<c, Folded<PageControl, r>, Folded<PageControl, r>, r> { public override r Invoke(c ctx, Folded<PageControl, r> pc1acc, Folded<PageControl, r> pc2acc) => FSharpFunc<r, r>.InvokeFast(combine, pc1acc.ResultValue, pc2acc.ResultValue); }
  /// <summary>
  /// Returns the folded concrete page control and ignores the positions.
  /// </summary>
  [Serializable]
  internal sealed class ConcretePageControlPicker<c, r> : FSharpFunc<c, Folded<ConcretePageControl, r>, ImmutableArray<Position>, r> { public override r Invoke(c ctx, Folded<ConcretePageControl, r> cpcacc, ImmutableArray<Position> p) => cpcacc.ResultValue; internal static readonly ConcretePageControlPicker<c, r> Instance = new ConcretePageControlPicker<c, r>(); }
  /// <summary>
  /// Returns the folded page control and ignores the positions.
  /// </summary>
  [Serializable]
  internal sealed class PageControlPicker<c, r> : FSharpFunc<c, Folded<PageControl, r>, ImmutableArray<Position>, r> { public override r Invoke(c ctx, Folded<PageControl, r> pcacc, ImmutableArray<Position> p) => pcacc.ResultValue; internal static readonly PageControlPicker<c, r> Instance = new PageControlPicker<c, r>(); }
  /// <summary>
  /// Ignores the identifier and returns the folded property.
  /// </summary>
  [Serializable]
  internal sealed class IdentifierPropertyPicker<c, r> : FSharpFunc<c, Identifier, Folded<Property, r>, r> { public override r Invoke(c ctx, Identifier lid, Folded<Property, r> pacc) => pacc.ResultValue; internal static readonly IdentifierPropertyPicker<c, r> Instance = new IdentifierPropertyPicker<c, r>(); }
  /// <summary>
  /// Merges the expression (left) with the property (right). The field identifier and the position
  /// are not used.
  /// </summary>
  [Serializable]
  internal sealed class FieldExpressionPropertyCombiner<c, r>(FSharpFunc<r, FSharpFunc<r, r>> combine) : FSharpFunc<c, Identifier, Folded<Expression, r>, Folded<Property, r>, Position, r> { public override r Invoke(c ctx, Identifier fid, Folded<Expression, r> eacc, Folded<Property, r> pacc, Position epos) => FSharpFunc<r, r>.InvokeFast(combine, eacc.ResultValue, pacc.ResultValue); }
  /// <summary>
  /// Ignores both identifiers and returns the folded property.
  /// </summary>
  [Serializable]
  internal sealed class TypedPropertyPicker<c, r> : FSharpFunc<c, Identifier, Identifier, Folded<Property, r>, r> { public override r Invoke(c ctx, Identifier pid, Identifier typ, Folded<Property, r> pacc) => pacc.ResultValue; internal static readonly TypedPropertyPicker<c, r> Instance = new TypedPropertyPicker<c, r>(); }
}
