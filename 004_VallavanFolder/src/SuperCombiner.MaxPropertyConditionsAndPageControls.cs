/*
 * Merges the integer results already folded from a node's children into one integer for the node.
 * Most classes return the larger of two or three child ResultValue values, or pass a single one
 * through unchanged. Each class is an F# function object: its Invoke receives the unit context,
 * the node's own fields and one Folded accumulator per child. Each class without fields exposes
 * one static readonly instance for reuse. PropertyDeclarationCombiner and PageCombinerHost each
 * take five arguments and return a closure object that holds them until the remaining arguments
 * arrive. CalcMethodDepth lifts a negative destination result to zero before it compares.
 */
using System;
using System.Collections.Immutable;
using Microsoft.FSharp.Core;
using Microsoft.FSharp.Collections;
using Vallavan.Syntax;

namespace Vallavan.Folder
{
    public static partial class SuperCombiner
    {
        internal sealed partial class PropertyDeclarationCombiner : global::Microsoft.FSharp.Core.OptimizedClosures.FSharpFunc<Unit, Property, Folded<FSharpList<Annotation>, int>, Identifier, Folded<ParameterDeclaration, int>, FSharpFunc<Folded<FSharpOption<ReturnType>, int>, FSharpFunc<Folded<System.Tuple<FSharpOption<VariableDeclarations>, Statement, ImmutableArray<Position>>, int>, FSharpFunc<ImmutableArray<Position>, int>>>>
        {
            /// <summary>
            /// Does no comparison itself. It packs the context, the property node, the annotation
            /// and parameter accumulators and the identifier into a new PropertyReturnDepthClosure.
            /// That closure's Invoke computes the depth once the return-type accumulator, the body
            /// accumulator and the positions are supplied. A fresh closure is built on every call,
            /// so values captured for one property are never seen by another.
            /// </summary>
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
            public override FSharpFunc<Folded<FSharpOption<ReturnType>, int>, FSharpFunc<Folded<System.Tuple<FSharpOption<VariableDeclarations>, Statement, ImmutableArray<Position>>, int>, FSharpFunc<ImmutableArray<Position>, int>>> Invoke(Unit ctx, Property node, Folded<FSharpList<Annotation>, int> annosacc, Identifier n, Folded<ParameterDeclaration, int> paramacc)
            {
                return new SuperCombiner.PropertyReturnDepthClosure(this, ctx, node, annosacc, n, paramacc);
            }
            /// <summary>
            /// The class has no fields, so this one instance can serve every caller.
            /// </summary>
            internal static readonly SuperCombiner.PropertyDeclarationCombiner SharedPropertyDepth = new SuperCombiner.PropertyDeclarationCombiner();
        }

        /// <summary>
        /// Second stage of the property combiner. Its fields hold the five values captured by
        /// PropertyDeclarationCombiner.Invoke. Of those, annosacc and paramacc enter the result,
        /// together with the return-type and body accumulators passed to Invoke.
        /// </summary>
        [Serializable]
        internal sealed class PropertyReturnDepthClosure : global::Microsoft.FSharp.Core.OptimizedClosures.FSharpFunc<Folded<FSharpOption<ReturnType>, int>, Folded<System.Tuple<FSharpOption<VariableDeclarations>, Statement, ImmutableArray<Position>>, int>, ImmutableArray<Position>, int>
        {
            /// <summary>
            /// Refers back to the combiner that created this closure. The attribute hides the field
            /// from debugger variable windows.
            /// </summary>
            [global::System.Diagnostics.DebuggerBrowsableAttribute(global::System.Diagnostics.DebuggerBrowsableState.Never)]
            public SuperCombiner.PropertyDeclarationCombiner Parent;
            public Unit ctx;
            public Property node;
            public Folded<FSharpList<Annotation>, int> annosacc;
            public Identifier n;
            public Folded<ParameterDeclaration, int> paramacc;

            /// <summary>
            /// Stores each argument as it is. Invoke later reads annosacc and paramacc from these
            /// fields, so the fields must be set before Invoke runs.
            /// </summary>
            [System.Diagnostics.DebuggerNonUserCodeAttribute]
            internal PropertyReturnDepthClosure(SuperCombiner.PropertyDeclarationCombiner parent, Unit ctx, Property node, Folded<FSharpList<Annotation>, int> annosacc, Identifier n, Folded<ParameterDeclaration, int> paramacc)
            {
                Parent = parent;
                this.ctx = ctx;
                this.node = node;
                this.annosacc = annosacc;
                this.n = n;
                this.paramacc = paramacc;
            }

            /// <summary>
            /// The result is the largest of four depths: annotations, parameters, the return type
            /// in retOpt and the body tuple in pbacc. For example, 2, 5, 1 and 3 give 5. The
            /// positions in p are accepted so the signature fits the fold, but they are never read.
            /// </summary>
            public override int Invoke(Folded<FSharpOption<ReturnType>, int> retOpt, Folded<System.Tuple<FSharpOption<VariableDeclarations>, Statement, ImmutableArray<Position>>, int> pbacc, ImmutableArray<Position> p)
            {
                int depth;
                int left;
                int right;
                Folded<FSharpList<Annotation>, int> annotations;
                Folded<ParameterDeclaration, int> parameters;
                // Copies the captured accumulators into locals. Their ResultValue fields are the
                // depths already folded for the annotation list and the parameter declaration.
                annotations = annosacc;
                parameters = paramacc;
                left = annotations.ResultValue;
                right = parameters.ResultValue;
                int larger;
                // Takes the larger of annotation depth and parameter depth. On a tie the parameter
                // depth is kept, which is the same number.
                if (left > right)
                {
                    larger = left;
                }
                else
                {
                    larger = right;
                }
                // Brings in the return-type depth. With annotations 2, parameters 5 and return
                // type 1, depth becomes 5 here.
                depth = Math.Max(larger, retOpt.ResultValue);
                // Reuses left to hold the body depth from pbacc. In the example, a body depth of 3
                // loses to 5.
                left = pbacc.ResultValue;
                // The largest of annotations, parameters and return type is compared against the
                // body depth, which gives the maximum of all four.
                if (depth > left)
                {
                    return depth;
                }
                return left;
            }
        }

        /// <summary>
        /// Passes a folded property's depth through unchanged, so pacc.ResultValue 4 gives 4. The
        /// position array does not change the result.
        /// </summary>
        [Serializable]
        internal sealed class PropertyDepthSelector : global::Microsoft.FSharp.Core.OptimizedClosures.FSharpFunc<Unit, Folded<Property, int>, ImmutableArray<Position>, int>
        {
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
            internal PropertyDepthSelector()
            {
            }

            public override int Invoke(Unit ctx, Folded<Property, int> pacc, ImmutableArray<Position> p)
            {
                return pacc.ResultValue;
            }
            /// <summary>
            /// Stateless, so one shared instance is enough.
            /// </summary>
            internal static readonly SuperCombiner.PropertyDepthSelector SharedPropertyDepthSelector = new SuperCombiner.PropertyDepthSelector();
        }

        /// <summary>
        /// Returns the larger of a single table relation's depth and the depth folded for a list of
        /// relations. For example, 2 and 6 give 6, and equal inputs give that same value.
        /// </summary>
        [Serializable]
        internal sealed class TableRelationsDepthMax : global::Microsoft.FSharp.Core.OptimizedClosures.FSharpFunc<Unit, Folded<TableRelation, int>, Folded<FSharpList<TableRelation>, int>, int>
        {
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
            internal TableRelationsDepthMax()
            {
            }

            public override int Invoke(Unit ctx, Folded<TableRelation, int> tracc, Folded<FSharpList<TableRelation>, int> trsacc)
            {
                int left;
                left = tracc.ResultValue;
                int right = trsacc.ResultValue;
                if (left > right)
                {
                    return left;
                }
                return right;
            }
            internal static readonly SuperCombiner.TableRelationsDepthMax SharedTableRelationsDepthMax = new SuperCombiner.TableRelationsDepthMax();
        }

        /// <summary>
        /// Combines three depths in two steps: the condition list in cacc, the qualified table
        /// field name, then the second condition list in facc. With 1, 4 and 2, the first step
        /// keeps 4, and 4 beats 2, so the result is 4.
        /// </summary>
        [Serializable]
        internal sealed class ConditionListDepthMax : global::Microsoft.FSharp.Core.OptimizedClosures.FSharpFunc<Unit, Folded<FSharpList<Condition>, int>, Folded<QualifiedName, int>, Folded<FSharpList<Condition>, int>, int>
        {
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
            internal ConditionListDepthMax()
            {
            }

            public override int Invoke(Unit ctx, Folded<FSharpList<Condition>, int> cacc, Folded<QualifiedName, int> tablefieldacc, Folded<FSharpList<Condition>, int> facc)
            {
                int depth;
                int left;
                left = cacc.ResultValue;
                int right = tablefieldacc.ResultValue;
                int larger;
                if (left > right)
                {
                    larger = left;
                }
                else
                {
                    larger = right;
                }
                // The larger of cacc and the table field depth is carried forward into the
                // comparison with facc.
                depth = larger;
                left = facc.ResultValue;
                if (depth > left)
                {
                    return depth;
                }
                return left;
            }
            internal static readonly SuperCombiner.ConditionListDepthMax SharedConditionListDepthMax = new SuperCombiner.ConditionListDepthMax();
        }

        /// <summary>
        /// Returns the larger of one condition's depth and a condition list's depth. For 3 and 3,
        /// the second branch returns 3.
        /// </summary>
        [Serializable]
        internal sealed class ConditionListMaxDepth : global::Microsoft.FSharp.Core.OptimizedClosures.FSharpFunc<Unit, Folded<Condition, int>, Folded<FSharpList<Condition>, int>, int>
        {
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
            internal ConditionListMaxDepth()
            {
            }

            public override int Invoke(Unit ctx, Folded<Condition, int> cacc, Folded<FSharpList<Condition>, int> csacc)
            {
                int left;
                left = cacc.ResultValue;
                int right = csacc.ResultValue;
                if (left > right)
                {
                    return left;
                }
                return right;
            }
            internal static readonly SuperCombiner.ConditionListMaxDepth SharedConditionListMaxDepth = new SuperCombiner.ConditionListMaxDepth();
        }

        /// <summary>
        /// Returns the larger of the identifier's depth and the condition expression's depth. For
        /// example, 0 and 2 give 2.
        /// </summary>
        [Serializable]
        internal sealed class IdentifierConditionDepth : global::Microsoft.FSharp.Core.OptimizedClosures.FSharpFunc<Unit, Folded<Identifier, int>, Folded<ConditionExpression, int>, int>
        {
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
            internal IdentifierConditionDepth()
            {
            }

            public override int Invoke(Unit ctx, Folded<Identifier, int> facc, Folded<ConditionExpression, int> vacc)
            {
                int left;
                left = facc.ResultValue;
                int right = vacc.ResultValue;
                if (left > right)
                {
                    return left;
                }
                return right;
            }
            internal static readonly SuperCombiner.IdentifierConditionDepth SharedIdentifierConditionDepth = new SuperCombiner.IdentifierConditionDepth();
        }

        /// <summary>
        /// Single-child case: the result is the expression accumulator's value, unchanged.
        /// </summary>
        [Serializable]
        internal sealed class ExpressionDepth : global::Microsoft.FSharp.Core.OptimizedClosures.FSharpFunc<Unit, Folded<Expression, int>, int>
        {
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
            internal ExpressionDepth()
            {
            }

            public override int Invoke(Unit ctx, Folded<Expression, int> eacc)
            {
                return eacc.ResultValue;
            }
            internal static readonly SuperCombiner.ExpressionDepth SharedExpressionDepth = new SuperCombiner.ExpressionDepth();
        }

        /// <summary>
        /// Single-child case for a filter expression: feacc.ResultValue is returned as it is.
        /// </summary>
        [Serializable]
        internal sealed class FilterExpressionDepth : global::Microsoft.FSharp.Core.OptimizedClosures.FSharpFunc<Unit, Folded<FilterExpression, int>, int>
        {
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
            internal FilterExpressionDepth()
            {
            }

            public override int Invoke(Unit ctx, Folded<FilterExpression, int> feacc)
            {
                return feacc.ResultValue;
            }
            internal static readonly SuperCombiner.FilterExpressionDepth SharedFilterExpressionDepth = new SuperCombiner.FilterExpressionDepth();
        }

        /// <summary>
        /// Same pass-through as ExpressionDepth, under a separate type with its own shared
        /// instance.
        /// </summary>
        [Serializable]
        internal sealed class ExpressionContextDepth : global::Microsoft.FSharp.Core.OptimizedClosures.FSharpFunc<Unit, Folded<Expression, int>, int>
        {
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
            internal ExpressionContextDepth()
            {
            }

            public override int Invoke(Unit _ctx, Folded<Expression, int> eacc)
            {
                return eacc.ResultValue;
            }
            internal static readonly SuperCombiner.ExpressionContextDepth SharedExpressionContextDepth = new SuperCombiner.ExpressionContextDepth();
        }

        /// <summary>
        /// The operator string has no effect on the result. Only the operand's folded depth is
        /// returned, so any operator over an operand of depth 3 gives 3.
        /// </summary>
        [Serializable]
        internal sealed class OperatorExpressionDepth : global::Microsoft.FSharp.Core.OptimizedClosures.FSharpFunc<Unit, string, Folded<Expression, int>, int>
        {
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
            internal OperatorExpressionDepth()
            {
            }

            public override int Invoke(Unit _ctx, string _op, Folded<Expression, int> eacc)
            {
                return eacc.ResultValue;
            }
            internal static readonly SuperCombiner.OperatorExpressionDepth SharedOperatorExpressionDepth = new SuperCombiner.OperatorExpressionDepth();
        }

        /// <summary>
        /// Another expression pass-through. Its shared instance is named SharedExpressionOnlyDepth,
        /// without the trailing 2.
        /// </summary>
        [Serializable]
        internal sealed class ExpressionOnlyDepth2 : global::Microsoft.FSharp.Core.OptimizedClosures.FSharpFunc<Unit, Folded<Expression, int>, int>
        {
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
            internal ExpressionOnlyDepth2()
            {
            }

            public override int Invoke(Unit _ctx, Folded<Expression, int> eacc)
            {
                return eacc.ResultValue;
            }
            internal static readonly SuperCombiner.ExpressionOnlyDepth2 SharedExpressionOnlyDepth = new SuperCombiner.ExpressionOnlyDepth2();
        }

        /// <summary>
        /// Returns the larger of the two operand depths, whatever the operator string. Operands of
        /// depth 2 and 7 give 7 in either order.
        /// </summary>
        [Serializable]
        internal sealed class BinaryExpressionDepth2 : global::Microsoft.FSharp.Core.OptimizedClosures.FSharpFunc<Unit, Folded<Expression, int>, string, Folded<Expression, int>, int>
        {
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
            internal BinaryExpressionDepth2()
            {
            }

            public override int Invoke(Unit _ctx, Folded<Expression, int> fe1acc, string _op, Folded<Expression, int> fe2acc)
            {
                int left;
                left = fe1acc.ResultValue;
                int right = fe2acc.ResultValue;
                if (left > right)
                {
                    return left;
                }
                return right;
            }
            internal static readonly SuperCombiner.BinaryExpressionDepth2 SharedBinaryExpressionDepth = new SuperCombiner.BinaryExpressionDepth2();
        }

        /// <summary>
        /// Applies the same maximum as BinaryExpressionDepth2, but to filter expressions. The
        /// operator string does not take part.
        /// </summary>
        [Serializable]
        internal sealed class BinaryFilterExpressionDepth : global::Microsoft.FSharp.Core.OptimizedClosures.FSharpFunc<Unit, Folded<FilterExpression, int>, string, Folded<FilterExpression, int>, int>
        {
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
            internal BinaryFilterExpressionDepth()
            {
            }

            public override int Invoke(Unit _ctx, Folded<FilterExpression, int> fe1acc, string _op, Folded<FilterExpression, int> fe2acc)
            {
                int left;
                left = fe1acc.ResultValue;
                int right = fe2acc.ResultValue;
                if (left > right)
                {
                    return left;
                }
                return right;
            }
            internal static readonly SuperCombiner.BinaryFilterExpressionDepth SharedBinaryFilterExpressionDepth = new SuperCombiner.BinaryFilterExpressionDepth();
        }

        /// <summary>
        /// Returns the field identifier's depth. The optional extra is not a folded value, so Some
        /// and None give the same result.
        /// </summary>
        [Serializable]
        internal sealed class FieldFilterDepth : global::Microsoft.FSharp.Core.OptimizedClosures.FSharpFunc<Unit, Folded<Identifier, int>, FSharpOption<FieldFilterExpressionExtra>, int>
        {
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
            internal FieldFilterDepth()
            {
            }

            public override int Invoke(Unit ctx, Folded<Identifier, int> fieldacc, FSharpOption<FieldFilterExpressionExtra> extraOpt)
            {
                return fieldacc.ResultValue;
            }
            internal static readonly SuperCombiner.FieldFilterDepth SharedFieldFilterDepth = new SuperCombiner.FieldFilterDepth();
        }

        /// <summary>
        /// Returns the larger of the two identifier depths. For example, 1 and 1 give 1, and 5 and
        /// 2 give 5.
        /// </summary>
        [Serializable]
        internal sealed class DottedIdentifierDepth : global::Microsoft.FSharp.Core.OptimizedClosures.FSharpFunc<Unit, Folded<Identifier, int>, Folded<Identifier, int>, int>
        {
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
            internal DottedIdentifierDepth()
            {
            }

            public override int Invoke(Unit ctx, Folded<Identifier, int> diacc, Folded<Identifier, int> fieldacc)
            {
                int left;
                left = diacc.ResultValue;
                int right = fieldacc.ResultValue;
                if (left > right)
                {
                    return left;
                }
                return right;
            }
            internal static readonly SuperCombiner.DottedIdentifierDepth SharedDottedIdentifierDepth = new SuperCombiner.DottedIdentifierDepth();
        }

        /// <summary>
        /// Combines the destination name depth and the conditions depth. The calc method and the
        /// negation flag do not change the result.
        /// </summary>
        [Serializable]
        internal sealed class CalcMethodDepth : global::Microsoft.FSharp.Core.OptimizedClosures.FSharpFunc<Unit, CalcMethod, bool, Folded<QualifiedName, int>, Folded<FSharpList<Condition>, int>, int>
        {
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
            internal CalcMethodDepth()
            {
            }

            public override int Invoke(Unit ctx, CalcMethod cm, bool neg, Folded<QualifiedName, int> destinationacc, Folded<FSharpList<Condition>, int> conditionsacc)
            {
                int depth;
                int value = destinationacc.ResultValue;
                int clamped;
                // Raises a negative destination depth to 0. The result therefore never falls below
                // zero, even when both inputs are negative. Destination -2 with conditions -5
                // gives 0. Destination 3 with conditions 1 gives 3.
                if (0 > value)
                {
                    clamped = 0;
                }
                else
                {
                    clamped = value;
                }
                depth = clamped;
                // value is reused for the conditions depth, which is then compared against the
                // clamped destination depth.
                value = conditionsacc.ResultValue;
                if (depth > value)
                {
                    return depth;
                }
                return value;
            }
            internal static readonly SuperCombiner.CalcMethodDepth SharedCalcMethodDepth = new SuperCombiner.CalcMethodDepth();
        }

        /// <summary>
        /// Returns the larger of one order-by expression's depth and the depth folded for a list of
        /// them. For example, 4 and 1 give 4.
        /// </summary>
        [Serializable]
        internal sealed class OrderByDepth : global::Microsoft.FSharp.Core.OptimizedClosures.FSharpFunc<Unit, Folded<OrderByExpression, int>, Folded<FSharpList<OrderByExpression>, int>, int>
        {
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
            internal OrderByDepth()
            {
            }

            public override int Invoke(Unit ctx, Folded<OrderByExpression, int> cacc, Folded<FSharpList<OrderByExpression>, int> csacc)
            {
                int left;
                left = cacc.ResultValue;
                int right = csacc.ResultValue;
                if (left > right)
                {
                    return left;
                }
                return right;
            }
            internal static readonly SuperCombiner.OrderByDepth SharedOrderByDepth = new SuperCombiner.OrderByDepth();
        }

        /// <summary>
        /// The sort direction does not enter the result; only the folded depth of the field list is
        /// returned.
        /// </summary>
        [Serializable]
        internal sealed class SortDirectionFieldsDepth : global::Microsoft.FSharp.Core.OptimizedClosures.FSharpFunc<Unit, SortDirection, Folded<FSharpList<Identifier>, int>, int>
        {
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
            internal SortDirectionFieldsDepth()
            {
            }

            public override int Invoke(Unit ctx, SortDirection sd, Folded<FSharpList<Identifier>, int> fieldsacc)
            {
                return fieldsacc.ResultValue;
            }
            internal static readonly SuperCombiner.SortDirectionFieldsDepth SharedSortDirectionFieldsDepth = new SuperCombiner.SortDirectionFieldsDepth();
        }

        /// <summary>
        /// Returns the larger of the field list depth and the conditions depth. The optional sort
        /// direction does not change the result, whether it is present or not.
        /// </summary>
        [Serializable]
        internal sealed class SortedConditionsDepth : global::Microsoft.FSharp.Core.OptimizedClosures.FSharpFunc<Unit, Folded<FSharpList<Identifier>, int>, FSharpOption<SortDirection>, Folded<FSharpList<Condition>, int>, int>
        {
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
            internal SortedConditionsDepth()
            {
            }

            public override int Invoke(Unit ctx, Folded<FSharpList<Identifier>, int> fieldsacc, FSharpOption<SortDirection> sd, Folded<FSharpList<Condition>, int> conditionsacc)
            {
                int left;
                left = fieldsacc.ResultValue;
                int right = conditionsacc.ResultValue;
                if (left > right)
                {
                    return left;
                }
                return right;
            }
            internal static readonly SuperCombiner.SortedConditionsDepth SharedSortedConditionsDepth = new SuperCombiner.SortedConditionsDepth();
        }

        /// <summary>
        /// Returns 0 for any context. It serves a case that supplies no folded child to take a
        /// value from.
        /// </summary>
        [Serializable]
        internal sealed class ZeroDepth : FSharpFunc<Unit, int>
        {
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
            internal ZeroDepth()
            {
            }

            public override int Invoke(Unit ctx)
            {
                return 0;
            }
            internal static readonly SuperCombiner.ZeroDepth SharedZeroDepth = new SuperCombiner.ZeroDepth();
        }

        /// <summary>
        /// Returns the larger of the two page control depths. For example, 3 and 8 give 8.
        /// </summary>
        [Serializable]
        internal sealed class PageControlPairDepth : global::Microsoft.FSharp.Core.OptimizedClosures.FSharpFunc<Unit, Folded<PageControl, int>, Folded<PageControl, int>, int>
        {
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
            internal PageControlPairDepth()
            {
            }

            public override int Invoke(Unit ctx, Folded<PageControl, int> pc1acc, Folded<PageControl, int> pc2acc)
            {
                int left = pc1acc.ResultValue;
                int right = pc2acc.ResultValue;
                if (left > right)
                {
                    return left;
                }
                return right;
            }
            internal static readonly SuperCombiner.PageControlPairDepth SharedPageControlPairDepth = new SuperCombiner.PageControlPairDepth();
        }

        /// <summary>
        /// Passes the concrete page control's depth through unchanged. The positions do not affect
        /// it.
        /// </summary>
        [Serializable]
        internal sealed class ConcretePageControlDepth : global::Microsoft.FSharp.Core.OptimizedClosures.FSharpFunc<Unit, Folded<ConcretePageControl, int>, ImmutableArray<Position>, int>
        {
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
            internal ConcretePageControlDepth()
            {
            }

            public override int Invoke(Unit ctx, Folded<ConcretePageControl, int> cpcacc, ImmutableArray<Position> p)
            {
                return cpcacc.ResultValue;
            }
            internal static readonly SuperCombiner.ConcretePageControlDepth SharedConcretePageControlDepth = new SuperCombiner.ConcretePageControlDepth();
        }

        /// <summary>
        /// Passes the page control's depth through unchanged. The positions do not affect it.
        /// </summary>
        [Serializable]
        internal sealed class PageControlDepth : global::Microsoft.FSharp.Core.OptimizedClosures.FSharpFunc<Unit, Folded<PageControl, int>, ImmutableArray<Position>, int>
        {
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
            internal PageControlDepth()
            {
            }

            public override int Invoke(Unit ctx, Folded<PageControl, int> pcacc, ImmutableArray<Position> p)
            {
                return pcacc.ResultValue;
            }
            internal static readonly SuperCombiner.PageControlDepth SharedPageControlDepth = new SuperCombiner.PageControlDepth();
        }
        /// <summary>
        /// Returns the folded property's depth. The identifier is not folded and does not change
        /// the result.
        /// </summary>
        [Serializable]
        internal sealed class PropertyIdentifierDepth : global::Microsoft.FSharp.Core.OptimizedClosures.FSharpFunc<Unit, Identifier, Folded<Property, int>, int>
        {
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
            internal PropertyIdentifierDepth()
            {
            }

            public override int Invoke(Unit ctx, Identifier lid, Folded<Property, int> pacc)
            {
                return pacc.ResultValue;
            }
            internal static readonly SuperCombiner.PropertyIdentifierDepth SharedPropertyIdentifierDepth = new SuperCombiner.PropertyIdentifierDepth();
        }

        /// <summary>
        /// Returns the larger of the expression depth and the property depth. The field identifier
        /// and position are not compared. Expression 6 with property 2 gives 6.
        /// </summary>
        [Serializable]
        internal sealed class PropertyExpressionDepth : global::Microsoft.FSharp.Core.OptimizedClosures.FSharpFunc<Unit, Identifier, Folded<Expression, int>, Folded<Property, int>, Position, int>
        {
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
            internal PropertyExpressionDepth()
            {
            }

            public override int Invoke(Unit ctx, Identifier fid, Folded<Expression, int> eacc, Folded<Property, int> pacc, Position epos)
            {
                int left;
                left = eacc.ResultValue;
                int right = pacc.ResultValue;
                if (left > right)
                {
                    return left;
                }
                return right;
            }
            internal static readonly SuperCombiner.PropertyExpressionDepth SharedPropertyExpressionDepth = new SuperCombiner.PropertyExpressionDepth();
        }

        /// <summary>
        /// Returns pacc.ResultValue. Neither of the two identifiers changes the result.
        /// </summary>
        [Serializable]
        internal sealed class PropertyIdentifierTypeDepth : global::Microsoft.FSharp.Core.OptimizedClosures.FSharpFunc<Unit, Identifier, Identifier, Folded<Property, int>, int>
        {
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
            internal PropertyIdentifierTypeDepth()
            {
            }

            public override int Invoke(Unit ctx, Identifier pid, Identifier typ, Folded<Property, int> pacc)
            {
                return pacc.ResultValue;
            }
            internal static readonly SuperCombiner.PropertyIdentifierTypeDepth SharedPropertyIdentifierTypeDepth = new SuperCombiner.PropertyIdentifierTypeDepth();
        }
        /// <summary>
        /// Same computation as PropertyIdentifierTypeDepth under its own type, so the two can be
        /// supplied for different node cases.
        /// </summary>
        [Serializable]
        internal sealed class PropertyTypeNameDepth : global::Microsoft.FSharp.Core.OptimizedClosures.FSharpFunc<Unit, Identifier, Identifier, Folded<Property, int>, int>
        {
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
            internal PropertyTypeNameDepth()
            {
            }

            public override int Invoke(Unit ctx, Identifier pid, Identifier typ, Folded<Property, int> pacc)
            {
                return pacc.ResultValue;
            }
            internal static readonly SuperCombiner.PropertyTypeNameDepth SharedPropertyTypeNameDepth = new SuperCombiner.PropertyTypeNameDepth();
        }

        /// <summary>
        /// Only the property accumulator decides the result. The identifier and object reference
        /// are passed in but do not change it.
        /// </summary>
        [Serializable]
        internal sealed class PropertyObjectRefDepth : global::Microsoft.FSharp.Core.OptimizedClosures.FSharpFunc<Unit, Identifier, ObjectReference, Folded<Property, int>, int>
        {
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
            internal PropertyObjectRefDepth()
            {
            }

            public override int Invoke(Unit ctx, Identifier pid, ObjectReference poref, Folded<Property, int> pacc)
            {
                return pacc.ResultValue;
            }
            internal static readonly SuperCombiner.PropertyObjectRefDepth SharedPropertyObjectRefDepth = new SuperCombiner.PropertyObjectRefDepth();
        }        
        /// <summary>
        /// Same pass-through of pacc.ResultValue as PropertyObjectRefDepth, with uid and cid not
        /// entering the result.
        /// </summary>
        [Serializable]
        internal sealed class PropertyObjectRefPairDepth : global::Microsoft.FSharp.Core.OptimizedClosures.FSharpFunc<Unit, Identifier, ObjectReference, Folded<Property, int>, int>
        {
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
            internal PropertyObjectRefPairDepth()
            {
            }

            public override int Invoke(Unit ctx, Identifier uid, ObjectReference cid, Folded<Property, int> pacc)
            {
                return pacc.ResultValue;
            }
            internal static readonly SuperCombiner.PropertyObjectRefPairDepth SharedPropertyObjectRefPairDepth = new SuperCombiner.PropertyObjectRefPairDepth();
        }
        /// <summary>
        /// First stage of the page group combiner. It returns a function that still expects the
        /// page action accumulator.
        /// </summary>
        [Serializable]
        internal sealed class PageCombinerHost : global::Microsoft.FSharp.Core.OptimizedClosures.FSharpFunc<Unit, PageGroupKind, Identifier, Folded<Property, int>, Folded<PageControl, int>, FSharpFunc<Folded<PageAction, int>, int>>
        {
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
            internal PageCombinerHost()
            {
            }
            /// <summary>
            /// Builds a new PageGroupDepthClosure for each call. The closure holds the context,
            /// group kind, identifier, property accumulator and page control accumulator for the
            /// call that supplies the page action accumulator.
            /// </summary>
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
            public override global::Microsoft.FSharp.Core.FSharpFunc<global::Vallavan.Folder.Folded<global::Vallavan.Syntax.PageAction, int>, int> Invoke(Unit ctx, PageGroupKind kind, Identifier id, Folded<Property, int> pacc, Folded<PageControl, int> pcacc)
            {
                return new SuperCombiner.PageGroupDepthClosure(this, ctx, kind, id, pacc, pcacc);
            }
            /// <summary>
            /// The host has no fields, so this single instance creates closures for every caller.
            /// </summary>
            internal static readonly SuperCombiner.PageCombinerHost SharedPageGroupDepthFactory = new SuperCombiner.PageCombinerHost();
        }
        [Serializable]
        internal sealed partial class PageGroupDepthClosure : FSharpFunc<Folded<PageAction, int>, int>
        {
            /// <summary>
            /// Points back to the host that built this closure. The attribute keeps it out of
            /// debugger variable windows.
            /// </summary>
            [global::System.Diagnostics.DebuggerBrowsableAttribute(global::System.Diagnostics.DebuggerBrowsableState.Never)]
            public SuperCombiner.PageCombinerHost Owner;
            /// <summary>
            /// The fields from ctx through pcacc are the five arguments passed to
            /// PageCombinerHost.Invoke, held for the call that supplies the page action
            /// accumulator.
            /// </summary>
            public Unit ctx;
            public PageGroupKind kind;
            public Identifier id;
            public Folded<Property, int> pacc;
            public Folded<PageControl, int> pcacc;

            /// <summary>
            /// Copies each argument into its field unchanged. A closure is only ever built with all
            /// five values already known.
            /// </summary>
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
            internal PageGroupDepthClosure(SuperCombiner.PageCombinerHost owner, Unit ctx, PageGroupKind kind, Identifier id, Folded<Property, int> pacc, Folded<PageControl, int> pcacc)
            {
                Owner = owner;
                this.ctx = ctx;
                this.kind = kind;
                this.id = id;
                this.pacc = pacc;
                this.pcacc = pcacc;
            }
        }
    }
}
