/*
 * Supplies the per-node combining functions for an integer fold over syntax trees of conditions,
 * expressions, filters, sort clauses, properties, page controls and page actions. Each class is an
 * F# function object. Its Invoke takes a Unit context and the parts of one node. Every child part
 * arrives as a Folded value whose ResultValue already holds that child's total, and Invoke returns
 * the sum of those totals. Identifiers, operators, sort directions, options and positions are
 * taken only to match the node's shape and never change the result, while the leaf functions
 * return 0, so a nonzero total can only come from some child's ResultValue. Each class is
 * stateless and shared through its static Instance, except PageActionClosure2, which
 * PageActionFactory2 creates per call to hold captured arguments.
 */
using System.Collections.Immutable;
using Microsoft.FSharp.Collections;
using Microsoft.FSharp.Core;
using Vallavan.Syntax;

namespace Vallavan.Folder
{
    public static partial class SuperCombiner
    {
        /// <summary>
        /// Combines the three child totals of a node made of a condition list, a qualified table
        /// field and a second condition list; totals 2, 1 and 3 give 6. Deriving from
        /// OptimizedClosures.FSharpFunc lets an F# caller pass all four arguments in one Invoke
        /// call instead of going through a chain of one-argument closures.
        /// </summary>
        internal sealed class SumConditionsAndFields : OptimizedClosures.FSharpFunc<Unit, Folded<FSharpList<Condition>, int>, Folded<QualifiedName, int>, Folded<FSharpList<Condition>, int>, int>
        {
            internal SumConditionsAndFields() { }

            /// <summary>
            /// The Unit context carries no data, and no function in this file reads it.
            /// </summary>
            public override int Invoke(Unit ctx, Folded<FSharpList<Condition>, int> cacc, Folded<QualifiedName, int> tablefieldacc, Folded<FSharpList<Condition>, int> facc)
            {
                return cacc.ResultValue + tablefieldacc.ResultValue + facc.ResultValue;
            }

            /// <summary>
            /// The constructor is internal and the class has no fields, so this one shared instance
            /// serves every fold; the same pattern repeats for each Instance below.
            /// </summary>
            internal static readonly SumConditionsAndFields Instance = new SumConditionsAndFields();
        }

        /// <summary>
        /// Folds a condition list as head plus tail: the head condition's total is added to the
        /// already folded total of the remaining list, so head 1 and tail 2 give 3.
        /// </summary>
        internal sealed class SumConditionWithList : OptimizedClosures.FSharpFunc<Unit, Folded<Condition, int>, Folded<FSharpList<Condition>, int>, int>
        {
            internal SumConditionWithList() { }

            public override int Invoke(Unit ctx, Folded<Condition, int> cacc, Folded<FSharpList<Condition>, int> csacc)
            {
                return cacc.ResultValue + csacc.ResultValue;
            }

            internal static readonly SumConditionWithList Instance = new SumConditionWithList();
        }

        /// <summary>
        /// Adds the identifier's total to its condition expression's total, so 1 and 2 give 3.
        /// </summary>
        internal sealed class SumIdentifierWithConditionExpression : OptimizedClosures.FSharpFunc<Unit, Folded<Identifier, int>, Folded<ConditionExpression, int>, int>
        {
            internal SumIdentifierWithConditionExpression() { }

            public override int Invoke(Unit ctx, Folded<Identifier, int> facc, Folded<ConditionExpression, int> vacc)
            {
                return facc.ResultValue + vacc.ResultValue;
            }

            internal static readonly SumIdentifierWithConditionExpression Instance = new SumIdentifierWithConditionExpression();
        }

        /// <summary>
        /// Passes a wrapped expression's total through unchanged, so the wrapping node adds nothing
        /// to the count.
        /// </summary>
        internal sealed class ExpressionCount2 : OptimizedClosures.FSharpFunc<Unit, Folded<Expression, int>, int>
        {
            internal ExpressionCount2() { }

            public override int Invoke(Unit ctx, Folded<Expression, int> eacc)
            {
                return eacc.ResultValue;
            }

            internal static readonly ExpressionCount2 Instance = new ExpressionCount2();
        }

        /// <summary>
        /// Passes a filter expression's total through unchanged; the wrapper itself counts as 0.
        /// </summary>
        internal sealed class FilterExpressionCount : OptimizedClosures.FSharpFunc<Unit, Folded<FilterExpression, int>, int>
        {
            internal FilterExpressionCount() { }

            public override int Invoke(Unit ctx, Folded<FilterExpression, int> feacc)
            {
                return feacc.ResultValue;
            }

            internal static readonly FilterExpressionCount Instance = new FilterExpressionCount();
        }

        /// <summary>
        /// Another pass-through for an expression child: the result equals that child's total
        /// exactly.
        /// </summary>
        internal sealed class ExpressionDysPassthrough : OptimizedClosures.FSharpFunc<Unit, Folded<Expression, int>, int>
        {
            internal ExpressionDysPassthrough() { }

            public override int Invoke(Unit _ctx, Folded<Expression, int> eacc)
            {
                return eacc.ResultValue;
            }

            internal static readonly ExpressionDysPassthrough Instance = new ExpressionDysPassthrough();
        }

        /// <summary>
        /// A unary-operator node: the operator text is ignored, so an operand total of 4 yields 4
        /// whatever the operator is.
        /// </summary>
        internal sealed class OperatorExpressionCount : OptimizedClosures.FSharpFunc<Unit, string, Folded<Expression, int>, int>
        {
            internal OperatorExpressionCount() { }

            public override int Invoke(Unit _ctx, string _op, Folded<Expression, int> eacc)
            {
                return eacc.ResultValue;
            }

            internal static readonly OperatorExpressionCount Instance = new OperatorExpressionCount();
        }

        /// <summary>
        /// Pass-through for a single expression child, identical in effect to the other
        /// single-expression functions above.
        /// </summary>
        internal sealed class SimpleExpressionCount : OptimizedClosures.FSharpFunc<Unit, Folded<Expression, int>, int>
        {
            internal SimpleExpressionCount() { }

            public override int Invoke(Unit _ctx, Folded<Expression, int> eacc)
            {
                return eacc.ResultValue;
            }

            internal static readonly SimpleExpressionCount Instance = new SimpleExpressionCount();
        }

        /// <summary>
        /// Adds the totals of the left and right operands and drops the operator string, so operand
        /// totals 1 and 2 give 3 for any operator.
        /// </summary>
        internal sealed class BinaryExpressionCount : OptimizedClosures.FSharpFunc<Unit, Folded<Expression, int>, string, Folded<Expression, int>, int>
        {
            internal BinaryExpressionCount() { }

            public override int Invoke(Unit _ctx, Folded<Expression, int> fe1acc, string _op, Folded<Expression, int> fe2acc)
            {
                return fe1acc.ResultValue + fe2acc.ResultValue;
            }

            internal static readonly BinaryExpressionCount Instance = new BinaryExpressionCount();
        }

        /// <summary>
        /// Same rule as BinaryExpressionCount applied to filter expressions: left total plus right
        /// total, with the operator ignored.
        /// </summary>
        internal sealed class BinaryFilterExpressionCount : OptimizedClosures.FSharpFunc<Unit, Folded<FilterExpression, int>, string, Folded<FilterExpression, int>, int>
        {
            internal BinaryFilterExpressionCount() { }

            public override int Invoke(Unit _ctx, Folded<FilterExpression, int> fe1acc, string _op, Folded<FilterExpression, int> fe2acc)
            {
                return fe1acc.ResultValue + fe2acc.ResultValue;
            }

            internal static readonly BinaryFilterExpressionCount Instance = new BinaryFilterExpressionCount();
        }

        /// <summary>
        /// Counts a field filter by its field's total alone; the optional
        /// FieldFilterExpressionExtra is neither inspected nor counted, so the result is the same
        /// whether the option is None or Some.
        /// </summary>
        internal sealed class FieldFilterCount : OptimizedClosures.FSharpFunc<Unit, Folded<Identifier, int>, FSharpOption<FieldFilterExpressionExtra>, int>
        {
            internal FieldFilterCount() { }

            public override int Invoke(Unit ctx, Folded<Identifier, int> fieldacc, FSharpOption<FieldFilterExpressionExtra> extraOpt)
            {
                return fieldacc.ResultValue;
            }

            internal static readonly FieldFilterCount Instance = new FieldFilterCount();
        }

        /// <summary>
        /// Adds the totals of the dotted prefix and the trailing field, so 2 and 1 give 3.
        /// </summary>
        internal sealed class DottedIdentifierCount : OptimizedClosures.FSharpFunc<Unit, Folded<Identifier, int>, Folded<Identifier, int>, int>
        {
            internal DottedIdentifierCount() { }

            public override int Invoke(Unit ctx, Folded<Identifier, int> diacc, Folded<Identifier, int> fieldacc)
            {
                return diacc.ResultValue + fieldacc.ResultValue;
            }

            internal static readonly DottedIdentifierCount Instance = new DottedIdentifierCount();
        }

        /// <summary>
        /// The CalcMethod value and the neg flag do not change the total, and the literal 0 adds
        /// nothing, so destination 1 and conditions 2 give 3 whether or not neg is set.
        /// </summary>
        internal sealed class CalcMethodCount : OptimizedClosures.FSharpFunc<Unit, CalcMethod, bool, Folded<QualifiedName, int>, Folded<FSharpList<Condition>, int>, int>
        {
            internal CalcMethodCount() { }

            public override int Invoke(Unit ctx, CalcMethod cm, bool neg, Folded<QualifiedName, int> destinationacc, Folded<FSharpList<Condition>, int> conditionsacc)
            {
                return 0 + destinationacc.ResultValue + conditionsacc.ResultValue;
            }

            internal static readonly CalcMethodCount Instance = new CalcMethodCount();
        }

        /// <summary>
        /// Folds an order-by list as head plus tail, in the same way as SumConditionWithList does
        /// for conditions.
        /// </summary>
        internal sealed class OrderByExpressionsCount : OptimizedClosures.FSharpFunc<Unit, Folded<OrderByExpression, int>, Folded<FSharpList<OrderByExpression>, int>, int>
        {
            internal OrderByExpressionsCount() { }

            public override int Invoke(Unit ctx, Folded<OrderByExpression, int> cacc, Folded<FSharpList<OrderByExpression>, int> csacc)
            {
                return cacc.ResultValue + csacc.ResultValue;
            }

            internal static readonly OrderByExpressionsCount Instance = new OrderByExpressionsCount();
        }

        /// <summary>
        /// The sort direction is ignored; only the folded field list's total is returned.
        /// </summary>
        internal sealed class SortFieldsCount : OptimizedClosures.FSharpFunc<Unit, SortDirection, Folded<FSharpList<Identifier>, int>, int>
        {
            internal SortFieldsCount() { }

            public override int Invoke(Unit ctx, SortDirection sd, Folded<FSharpList<Identifier>, int> fieldsacc)
            {
                return fieldsacc.ResultValue;
            }

            internal static readonly SortFieldsCount Instance = new SortFieldsCount();
        }

        /// <summary>
        /// Sums the field list and condition list totals; the optional sort direction is ignored,
        /// so fields 2 and conditions 1 give 3 with or without a direction.
        /// </summary>
        internal sealed class SortedFieldsConditionsCount : OptimizedClosures.FSharpFunc<Unit, Folded<FSharpList<Identifier>, int>, FSharpOption<SortDirection>, Folded<FSharpList<Condition>, int>, int>
        {
            internal SortedFieldsConditionsCount() { }

            public override int Invoke(Unit ctx, Folded<FSharpList<Identifier>, int> fieldsacc, FSharpOption<SortDirection> sd, Folded<FSharpList<Condition>, int> conditionsacc)
            {
                return fieldsacc.ResultValue + conditionsacc.ResultValue;
            }

            internal static readonly SortedFieldsConditionsCount Instance = new SortedFieldsConditionsCount();
        }

        /// <summary>
        /// Leaf function for a node with no children: it derives from the plain one-argument
        /// FSharpFunc because it takes only the Unit context, and it always returns 0.
        /// </summary>
        internal sealed class ZeroCount : FSharpFunc<Unit, int>
        {
            internal ZeroCount() { }

            public override int Invoke(Unit ctx)
            {
                return 0;
            }

            internal static readonly ZeroCount Instance = new ZeroCount();
        }

        /// <summary>
        /// Adds the totals of two page controls, so 3 and 4 give 7.
        /// </summary>
        internal sealed class PageControlPairCount : OptimizedClosures.FSharpFunc<Unit, Folded<PageControl, int>, Folded<PageControl, int>, int>
        {
            internal PageControlPairCount() { }

            public override int Invoke(Unit ctx, Folded<PageControl, int> pc1acc, Folded<PageControl, int> pc2acc)
            {
                return pc1acc.ResultValue + pc2acc.ResultValue;
            }

            internal static readonly PageControlPairCount Instance = new PageControlPairCount();
        }

        /// <summary>
        /// The positions array is ignored, so an empty array and one holding several positions give
        /// the same total as the concrete control alone.
        /// </summary>
        internal sealed class ConcretePageControlCount : OptimizedClosures.FSharpFunc<Unit, Folded<ConcretePageControl, int>, ImmutableArray<Position>, int>
        {
            internal ConcretePageControlCount() { }

            public override int Invoke(Unit ctx, Folded<ConcretePageControl, int> cpcacc, ImmutableArray<Position> p)
            {
                return cpcacc.ResultValue;
            }

            internal static readonly ConcretePageControlCount Instance = new ConcretePageControlCount();
        }

        /// <summary>
        /// Returns the inner page control's total; like ConcretePageControlCount, it gives the
        /// positions no weight.
        /// </summary>
        internal sealed class PageControlPositionsCount : OptimizedClosures.FSharpFunc<Unit, Folded<PageControl, int>, ImmutableArray<Position>, int>
        {
            internal PageControlPositionsCount() { }

            public override int Invoke(Unit ctx, Folded<PageControl, int> pcacc, ImmutableArray<Position> p)
            {
                return pcacc.ResultValue;
            }

            internal static readonly PageControlPositionsCount Instance = new PageControlPositionsCount();
        }

        /// <summary>
        /// The identifier label is ignored; the total is the property's total.
        /// </summary>
        internal sealed class PropertyCount : OptimizedClosures.FSharpFunc<Unit, Identifier, Folded<Property, int>, int>
        {
            internal PropertyCount() { }

            public override int Invoke(Unit ctx, Identifier lid, Folded<Property, int> pacc)
            {
                return pacc.ResultValue;
            }

            internal static readonly PropertyCount Instance = new PropertyCount();
        }

        /// <summary>
        /// Sums the expression's and the property's totals, while the identifier and the
        /// expression's Position are ignored, so expression 2 and property 1 give 3.
        /// </summary>
        internal sealed class IdentifiedExpressionPropertyCount : OptimizedClosures.FSharpFunc<Unit, Identifier, Folded<Expression, int>, Folded<Property, int>, Position, int>
        {
            internal IdentifiedExpressionPropertyCount() { }

            public override int Invoke(Unit ctx, Identifier fid, Folded<Expression, int> eacc, Folded<Property, int> pacc, Position epos)
            {
                return eacc.ResultValue + pacc.ResultValue;
            }

            internal static readonly IdentifiedExpressionPropertyCount Instance = new IdentifiedExpressionPropertyCount();
        }

        /// <summary>
        /// Both identifiers are ignored, and the total is the property's alone.
        /// </summary>
        internal sealed class PropertyTypeCount : OptimizedClosures.FSharpFunc<Unit, Identifier, Identifier, Folded<Property, int>, int>
        {
            internal PropertyTypeCount() { }

            public override int Invoke(Unit ctx, Identifier pid, Identifier typ, Folded<Property, int> pacc)
            {
                return pacc.ResultValue;
            }

            internal static readonly PropertyTypeCount Instance = new PropertyTypeCount();
        }

        /// <summary>
        /// Same shape and result as PropertyTypeCount: the two identifiers are ignored and the
        /// property total is returned.
        /// </summary>
        internal sealed class PropertyTypedCount : OptimizedClosures.FSharpFunc<Unit, Identifier, Identifier, Folded<Property, int>, int>
        {
            internal PropertyTypedCount() { }

            public override int Invoke(Unit ctx, Identifier pid, Identifier typ, Folded<Property, int> pacc)
            {
                return pacc.ResultValue;
            }

            internal static readonly PropertyTypedCount Instance = new PropertyTypedCount();
        }

        /// <summary>
        /// The ObjectReference and identifier are not counted; only the property's total passes
        /// through.
        /// </summary>
        internal sealed class PropertyObjectReferenceCount : OptimizedClosures.FSharpFunc<Unit, Identifier, ObjectReference, Folded<Property, int>, int>
        {
            internal PropertyObjectReferenceCount() { }

            public override int Invoke(Unit ctx, Identifier pid, ObjectReference poref, Folded<Property, int> pacc)
            {
                return pacc.ResultValue;
            }

            internal static readonly PropertyObjectReferenceCount Instance = new PropertyObjectReferenceCount();
        }

        /// <summary>
        /// Same result as PropertyObjectReferenceCount: the identifier and ObjectReference are
        /// ignored and the property total is returned.
        /// </summary>
        internal sealed class UidObjectReferenceCount : OptimizedClosures.FSharpFunc<Unit, Identifier, ObjectReference, Folded<Property, int>, int>
        {
            internal UidObjectReferenceCount() { }

            public override int Invoke(Unit ctx, Identifier uid, ObjectReference cid, Folded<Property, int> pacc)
            {
                return pacc.ResultValue;
            }

            internal static readonly UidObjectReferenceCount Instance = new UidObjectReferenceCount();
        }

        /// <summary>
        /// A page action node has six parts, but the largest OptimizedClosures form takes five
        /// arguments, so this function takes the first five and returns a one-argument function
        /// that receives the sixth, the action's folded total.
        /// </summary>
        internal sealed class PageActionFactory2 : OptimizedClosures.FSharpFunc<Unit, PageGroupKind, Identifier, Folded<Property, int>, Folded<PageControl, int>, FSharpFunc<Folded<PageAction, int>, int>>
        {
            internal PageActionFactory2() { }

            public override FSharpFunc<Folded<PageAction, int>, int> Invoke(Unit ctx, PageGroupKind kind, Identifier id, Folded<Property, int> pacc, Folded<PageControl, int> pcacc)
            {
                // A new closure is allocated on every call because it must hold this call's
                // arguments, so it cannot be a shared instance.
                return new PageActionClosure2(this, ctx, kind, id, pacc, pcacc);
            }

            internal static readonly PageActionFactory2 Instance = new PageActionFactory2();
        }

        /// <summary>
        /// Holds the arguments captured by PageActionFactory2 until the page action's total is
        /// supplied.
        /// </summary>
        internal sealed class PageActionClosure2 : FSharpFunc<Folded<PageAction, int>, int>
        {
            public PageActionFactory2 Factory;
            public Unit ctx;
            public PageGroupKind kind;
            public Identifier id;
            public Folded<Property, int> pacc;
            public Folded<PageControl, int> pcacc;

            internal PageActionClosure2(PageActionFactory2 factory, Unit ctx, PageGroupKind kind, Identifier id, Folded<Property, int> pacc, Folded<PageControl, int> pcacc)
            {
                Factory = factory;
                this.ctx = ctx;
                this.kind = kind;
                this.id = id;
                this.pacc = pacc;
                this.pcacc = pcacc;
            }

            /// <summary>
            /// Only pacc, pcacc and the incoming paacc feed the result; kind and id are stored but
            /// do not change it. With property 1, control 2 and action 3 the total is 6.
            /// </summary>
            public override int Invoke(Folded<PageAction, int> paacc)
            {
                return pacc.ResultValue + pcacc.ResultValue + paacc.ResultValue;
            }
        }

        /// <summary>
        /// Leaf for a page node with no children; it returns 0 for the Unit context.
        /// </summary>
        internal sealed class ZeroPageCount : FSharpFunc<Unit, int>
        {
            internal ZeroPageCount() { }

            public override int Invoke(Unit ctx)
            {
                return 0;
            }

            internal static readonly ZeroPageCount Instance = new ZeroPageCount();
        }

        /// <summary>
        /// Adds the totals of two page control areas, so 2 and 5 give 7.
        /// </summary>
        internal sealed class PageControlAreaCount : OptimizedClosures.FSharpFunc<Unit, Folded<PageControlArea, int>, Folded<PageControlArea, int>, int>
        {
            internal PageControlAreaCount() { }

            public override int Invoke(Unit ctx, Folded<PageControlArea, int> pca1acc, Folded<PageControlArea, int> pca2acc)
            {
                return pca1acc.ResultValue + pca2acc.ResultValue;
            }

            internal static readonly PageControlAreaCount Instance = new PageControlAreaCount();
        }

        /// <summary>
        /// Sums the page control's and the property's totals; the identifier and positions are
        /// ignored, so control 3 and property 1 give 4.
        /// </summary>
        internal sealed class PageControlPropertyCount : OptimizedClosures.FSharpFunc<Unit, Identifier, Folded<PageControl, int>, Folded<Property, int>, ImmutableArray<Position>, int>
        {
            internal PageControlPropertyCount() { }

            public override int Invoke(Unit ctx, Identifier aid, Folded<PageControl, int> pcacc, Folded<Property, int> pacc, ImmutableArray<Position> _p)
            {
                return pcacc.ResultValue + pacc.ResultValue;
            }

            internal static readonly PageControlPropertyCount Instance = new PageControlPropertyCount();
        }

        /// <summary>
        /// Leaf returning 0, with the same behaviour as ZeroCount and ZeroPageCount.
        /// </summary>
        internal sealed class ZeroUnitCount : FSharpFunc<Unit, int>
        {
            internal ZeroUnitCount() { }

            public override int Invoke(Unit ctx)
            {
                return 0;
            }

            internal static readonly ZeroUnitCount Instance = new ZeroUnitCount();
        }

        /// <summary>
        /// Adds the totals of two page actions, so 1 and 2 give 3.
        /// </summary>
        internal sealed class PageActionPairCount : OptimizedClosures.FSharpFunc<Unit, Folded<PageAction, int>, Folded<PageAction, int>, int>
        {
            internal PageActionPairCount() { }

            public override int Invoke(Unit ctx, Folded<PageAction, int> pa1cc, Folded<PageAction, int> pa2cc)
            {
                return pa1cc.ResultValue + pa2cc.ResultValue;
            }

            internal static readonly PageActionPairCount Instance = new PageActionPairCount();
        }

        /// <summary>
        /// The identifier is ignored and the property's total is returned unchanged.
        /// </summary>
        internal sealed class IdentifierPropertyCount : OptimizedClosures.FSharpFunc<Unit, Identifier, Folded<Property, int>, int>
        {
            internal IdentifierPropertyCount() { }

            public override int Invoke(Unit ctx, Identifier aid, Folded<Property, int> pacc)
            {
                return pacc.ResultValue;
            }

            internal static readonly IdentifierPropertyCount Instance = new IdentifierPropertyCount();
        }

        /// <summary>
        /// A node holding only an identifier counts as 0; the identifier is not inspected.
        /// </summary>
        internal sealed class IdentifierZeroCount : OptimizedClosures.FSharpFunc<Unit, Identifier, int>
        {
            internal IdentifierZeroCount() { }

            public override int Invoke(Unit ctx, Identifier aid)
            {
                return 0;
            }

            internal static readonly IdentifierZeroCount Instance = new IdentifierZeroCount();
        }

        /// <summary>
        /// Adds the property total and the page action total while ignoring the identifier, so 2
        /// and 3 give 5.
        /// </summary>
        internal sealed class PropertyActionCount : OptimizedClosures.FSharpFunc<Unit, Identifier, Folded<Property, int>, Folded<PageAction, int>, int>
        {
            internal PropertyActionCount() { }

            public override int Invoke(Unit ctx, Identifier aid, Folded<Property, int> pacc, Folded<PageAction, int> paacc)
            {
                return pacc.ResultValue + paacc.ResultValue;
            }

            internal static readonly PropertyActionCount Instance = new PropertyActionCount();
        }

        /// <summary>
        /// Adds the folded total of the second identifier to the property's total, while the first
        /// identifier, passed unfolded, is ignored; 1 and 2 give 3.
        /// </summary>
        internal sealed class IdentifierPropertyRidCount : OptimizedClosures.FSharpFunc<Unit, Identifier, Folded<Identifier, int>, Folded<Property, int>, int>
        {
            internal IdentifierPropertyRidCount() { }

            public override int Invoke(Unit ctx, Identifier aid, Folded<Identifier, int> ridacc, Folded<Property, int> pacc)
            {
                return ridacc.ResultValue + pacc.ResultValue;
            }

            internal static readonly IdentifierPropertyRidCount Instance = new IdentifierPropertyRidCount();
        }

        /// <summary>
        /// Same result as IdentifierPropertyCount: the identifier is ignored and the property total
        /// is returned.
        /// </summary>
        internal sealed class IdentifierPropertyOnlyCount : OptimizedClosures.FSharpFunc<Unit, Identifier, Folded<Property, int>, int>
        {
            internal IdentifierPropertyOnlyCount() { }

            public override int Invoke(Unit ctx, Identifier aid, Folded<Property, int> pacc)
            {
                return pacc.ResultValue;
            }

            internal static readonly IdentifierPropertyOnlyCount Instance = new IdentifierPropertyOnlyCount();
        }
    }
}
