/*
 * Defines the step functions that a fold over condition, filter, expression, calculation,
 * order-by, page-control and property syntax nodes uses to combine child results, each of type
 * FSharpValueOption of NodePath. Every step receives the current NodePath as its first argument,
 * but none of the shown Invoke methods reads it. A step with one folded child returns that child's
 * Result unchanged. A step with two folded children returns the first child's Result when it holds
 * a value and otherwise the second's, so the leftmost found path wins. Plain arguments such as
 * operator strings, identifiers, sort directions and positions carry no folded result and are
 * ignored.
 */
using System;
using Microsoft.FSharp.Collections;
using Microsoft.FSharp.Core;
using Vallavan.Folder;
using Vallavan.Syntax;

namespace Vallavan.Semantics
{
    public static partial class DeclarationReferenceExtensions
    {
        /// <summary>
        /// Step for a non-empty condition list: the head condition's folded result takes precedence
        /// over the result folded from the rest of the list.
        /// </summary>
        [Serializable]
        internal sealed class FirstOfConditionList : OptimizedClosures.FSharpFunc<SemanticAnalysis.NodePath, Folded<Condition, FSharpValueOption<SemanticAnalysis.NodePath>>, Folded<FSharpList<Condition>, FSharpValueOption<SemanticAnalysis.NodePath>>, FSharpValueOption<SemanticAnalysis.NodePath>>
        {
            internal FirstOfConditionList() { }
            
            public override FSharpValueOption<SemanticAnalysis.NodePath> Invoke(SemanticAnalysis.NodePath ctx, Folded<Condition, FSharpValueOption<SemanticAnalysis.NodePath>> cacc, Folded<FSharpList<Condition>, FSharpValueOption<SemanticAnalysis.NodePath>> csacc)
            {
                // Both results are read before the test, and ctx plays no part in choosing between
                // them.
                var a = cacc.Result;
                var c = csacc.Result;
                // Example: head gives ValueSome(p1) and tail gives ValueSome(p2), so p1 is
                // returned; if the head gives ValueNone, the tail's value is returned, which may
                // itself be ValueNone.
                if (!a.IsNone)
                {
                    return a;
                }
                
                return c;
            }
            
            /// <summary>
            /// The class has no fields, so this one shared instance is handed out for every use of
            /// the step.
            /// </summary>
            internal static readonly FirstOfConditionList relation = new FirstOfConditionList();
        }
        
        /// <summary>
        /// Step for a field-and-value condition: a path found in the field identifier is preferred
        /// over one found in the condition expression.
        /// </summary>
        [Serializable]
        internal sealed class FirstOfConditionField : OptimizedClosures.FSharpFunc<SemanticAnalysis.NodePath, Folded<Identifier, FSharpValueOption<SemanticAnalysis.NodePath>>, Folded<ConditionExpression, FSharpValueOption<SemanticAnalysis.NodePath>>, FSharpValueOption<SemanticAnalysis.NodePath>>
        {
            internal FirstOfConditionField() { }
            
            public override FSharpValueOption<SemanticAnalysis.NodePath> Invoke(SemanticAnalysis.NodePath ctx, Folded<Identifier, FSharpValueOption<SemanticAnalysis.NodePath>> facc, Folded<ConditionExpression, FSharpValueOption<SemanticAnalysis.NodePath>> vacc)
            {
                var a = facc.Result;
                var c = vacc.Result;
                // When neither side found anything, the ValueNone from vacc is what the caller
                // receives.
                if (!a.IsNone)
                {
                    return a;
                }
                
                return c;
            }
            
            internal static readonly FirstOfConditionField Value = new FirstOfConditionField();
        }
        
        /// <summary>
        /// Step with a single Expression child: the child's result passes through without change.
        /// </summary>
        [Serializable]
        internal sealed class ExpressionPassResult : OptimizedClosures.FSharpFunc<SemanticAnalysis.NodePath, Folded<Expression, FSharpValueOption<SemanticAnalysis.NodePath>>, FSharpValueOption<SemanticAnalysis.NodePath>>
        {
            internal ExpressionPassResult() { }
            
            public override FSharpValueOption<SemanticAnalysis.NodePath> Invoke(SemanticAnalysis.NodePath ctx, Folded<Expression, FSharpValueOption<SemanticAnalysis.NodePath>> eacc)
            {
                return eacc.Result;
            }
            
            internal static readonly ExpressionPassResult relation = new ExpressionPassResult();
        }
        
        /// <summary>
        /// Pass-through step for a node wrapping one FilterExpression; whatever that child folded
        /// to is the answer for the parent.
        /// </summary>
        [Serializable]
        internal sealed class FilterExpressionResult : OptimizedClosures.FSharpFunc<SemanticAnalysis.NodePath, Folded<FilterExpression, FSharpValueOption<SemanticAnalysis.NodePath>>, FSharpValueOption<SemanticAnalysis.NodePath>>
        {
            internal FilterExpressionResult() { }
            
            public override FSharpValueOption<SemanticAnalysis.NodePath> Invoke(SemanticAnalysis.NodePath ctx, Folded<FilterExpression, FSharpValueOption<SemanticAnalysis.NodePath>> feacc)
            {
                return feacc.Result;
            }
            
            internal static readonly FilterExpressionResult relation = new FilterExpressionResult();
        }
        
        /// <summary>
        /// Same behaviour as ExpressionPassResult, kept as a separate type with its own shared
        /// instance for a different node shape.
        /// </summary>
        [Serializable]
        internal sealed class InnerExpressionResult : OptimizedClosures.FSharpFunc<SemanticAnalysis.NodePath, Folded<Expression, FSharpValueOption<SemanticAnalysis.NodePath>>, FSharpValueOption<SemanticAnalysis.NodePath>>
        {
            internal InnerExpressionResult() { }
            
            public override FSharpValueOption<SemanticAnalysis.NodePath> Invoke(SemanticAnalysis.NodePath _ctx, Folded<Expression, FSharpValueOption<SemanticAnalysis.NodePath>> eacc)
            {
                return eacc.Result;
            }
            
            internal static readonly InnerExpressionResult relation = new InnerExpressionResult();
        }
        
        /// <summary>
        /// Step for a unary operator applied to an expression: the operator text is a plain string
        /// with no folded result, so only the operand's result is returned.
        /// </summary>
        [Serializable]
        internal sealed class OperatorExpressionResult : OptimizedClosures.FSharpFunc<SemanticAnalysis.NodePath, string, Folded<Expression, FSharpValueOption<SemanticAnalysis.NodePath>>, FSharpValueOption<SemanticAnalysis.NodePath>>
        {
            internal OperatorExpressionResult() { }
            
            public override FSharpValueOption<SemanticAnalysis.NodePath> Invoke(SemanticAnalysis.NodePath _ctx, string _op, Folded<Expression, FSharpValueOption<SemanticAnalysis.NodePath>> eacc)
            {
                return eacc.Result;
            }
            
            internal static readonly OperatorExpressionResult relation = new OperatorExpressionResult();
        }
        
        /// <summary>
        /// Pass-through for an expression enclosed in another node; the enclosing node adds nothing
        /// of its own to the result.
        /// </summary>
        [Serializable]
        internal sealed class WrappedExpressionResult : OptimizedClosures.FSharpFunc<SemanticAnalysis.NodePath, Folded<Expression, FSharpValueOption<SemanticAnalysis.NodePath>>, FSharpValueOption<SemanticAnalysis.NodePath>>
        {
            internal WrappedExpressionResult() { }
            
            public override FSharpValueOption<SemanticAnalysis.NodePath> Invoke(SemanticAnalysis.NodePath _ctx, Folded<Expression, FSharpValueOption<SemanticAnalysis.NodePath>> eacc)
            {
                return eacc.Result;
            }
            
            internal static readonly WrappedExpressionResult relation = new WrappedExpressionResult();
        }
        
        /// <summary>
        /// Step for a binary expression: the left operand is preferred over the right, and the
        /// operator string is ignored.
        /// </summary>
        [Serializable]
        internal sealed class FirstOfBinaryExpression : OptimizedClosures.FSharpFunc<SemanticAnalysis.NodePath, Folded<Expression, FSharpValueOption<SemanticAnalysis.NodePath>>, string, Folded<Expression, FSharpValueOption<SemanticAnalysis.NodePath>>, FSharpValueOption<SemanticAnalysis.NodePath>>
        {
            internal FirstOfBinaryExpression() { }
            
            public override FSharpValueOption<SemanticAnalysis.NodePath> Invoke(SemanticAnalysis.NodePath _ctx, Folded<Expression, FSharpValueOption<SemanticAnalysis.NodePath>> fe1acc, string _op, Folded<Expression, FSharpValueOption<SemanticAnalysis.NodePath>> fe2acc)
            {
                var a = fe1acc.Result;
                var c = fe2acc.Result;
                // Example: left gives ValueNone and right gives ValueSome(p), so p is returned
                // even though it lies to the right.
                if (!a.IsNone)
                {
                    return a;
                }
                
                return c;
            }
            
            internal static readonly FirstOfBinaryExpression Value = new FirstOfBinaryExpression();
        }
        
        /// <summary>
        /// Binary step for filter expressions, with the same left-before-right preference as
        /// FirstOfBinaryExpression.
        /// </summary>
        [Serializable]
        internal sealed class FirstOfBinaryFilterExpression : OptimizedClosures.FSharpFunc<SemanticAnalysis.NodePath, Folded<FilterExpression, FSharpValueOption<SemanticAnalysis.NodePath>>, string, Folded<FilterExpression, FSharpValueOption<SemanticAnalysis.NodePath>>, FSharpValueOption<SemanticAnalysis.NodePath>>
        {
            internal FirstOfBinaryFilterExpression() { }
            
            public override FSharpValueOption<SemanticAnalysis.NodePath> Invoke(SemanticAnalysis.NodePath _ctx, Folded<FilterExpression, FSharpValueOption<SemanticAnalysis.NodePath>> fe1acc, string _op, Folded<FilterExpression, FSharpValueOption<SemanticAnalysis.NodePath>> fe2acc)
            {
                var a = fe1acc.Result;
                var c = fe2acc.Result;
                if (!a.IsNone)
                {
                    return a;
                }
                
                return c;
            }
            
            internal static readonly FirstOfBinaryFilterExpression Value = new FirstOfBinaryFilterExpression();
        }
        
        /// <summary>
        /// Step for a field filter: only the field identifier's folded result counts.
        /// </summary>
        [Serializable]
        internal sealed class FieldFilterExpressionResult : OptimizedClosures.FSharpFunc<SemanticAnalysis.NodePath, Folded<Identifier, FSharpValueOption<SemanticAnalysis.NodePath>>, FSharpOption<FieldFilterExpressionExtra>, FSharpValueOption<SemanticAnalysis.NodePath>>
        {
            internal FieldFilterExpressionResult() { }
            
            /// <summary>
            /// extraOpt is an ordinary option rather than a Folded value, so even when it is Some,
            /// nothing inside it affects the returned path.
            /// </summary>
            public override FSharpValueOption<SemanticAnalysis.NodePath> Invoke(SemanticAnalysis.NodePath ctx, Folded<Identifier, FSharpValueOption<SemanticAnalysis.NodePath>> fieldacc, FSharpOption<FieldFilterExpressionExtra> extraOpt)
            {
                return fieldacc.Result;
            }
            
            internal static readonly FieldFilterExpressionResult Value = new FieldFilterExpressionResult();
        }
        
        /// <summary>
        /// Step for a data-item-and-field pair: the data item identifier's result is preferred over
        /// the field identifier's.
        /// </summary>
        [Serializable]
        internal sealed class FirstOfDataItemField : OptimizedClosures.FSharpFunc<SemanticAnalysis.NodePath, Folded<Identifier, FSharpValueOption<SemanticAnalysis.NodePath>>, Folded<Identifier, FSharpValueOption<SemanticAnalysis.NodePath>>, FSharpValueOption<SemanticAnalysis.NodePath>>
        {
            internal FirstOfDataItemField() { }
            
            public override FSharpValueOption<SemanticAnalysis.NodePath> Invoke(SemanticAnalysis.NodePath ctx, Folded<Identifier, FSharpValueOption<SemanticAnalysis.NodePath>> diacc, Folded<Identifier, FSharpValueOption<SemanticAnalysis.NodePath>> fieldacc)
            {
                var a = diacc.Result;
                var c = fieldacc.Result;
                if (!a.IsNone)
                {
                    return a;
                }
                
                return c;
            }
            
            internal static readonly FirstOfDataItemField Value = new FirstOfDataItemField();
        }
        
        /// <summary>
        /// Step for a calculation node, carrying a captured initial value that outranks both folded
        /// children. Priority is initial, then destination, then conditions.
        /// </summary>
        [Serializable]
        internal sealed class FirstOfCalculation : OptimizedClosures.FSharpFunc<SemanticAnalysis.NodePath, CalcMethod, bool, Folded<QualifiedName, FSharpValueOption<SemanticAnalysis.NodePath>>, Folded<FSharpList<Condition>, FSharpValueOption<SemanticAnalysis.NodePath>>, FSharpValueOption<SemanticAnalysis.NodePath>>
        {
            /// <summary>
            /// Fixed when the instance is built. When it holds a value, it is returned on every
            /// call regardless of the children's results.
            /// </summary>
            public FSharpValueOption<SemanticAnalysis.NodePath> initial;
            
            internal FirstOfCalculation(FSharpValueOption<SemanticAnalysis.NodePath> initial)
            {
                this.initial = initial;
            }
            
            /// <summary>
            /// cm and neg are plain values and do not affect the result.
            /// </summary>
            public override FSharpValueOption<SemanticAnalysis.NodePath> Invoke(SemanticAnalysis.NodePath ctx, CalcMethod cm, bool neg, Folded<QualifiedName, FSharpValueOption<SemanticAnalysis.NodePath>> destinationacc, Folded<FSharpList<Condition>, FSharpValueOption<SemanticAnalysis.NodePath>> conditionsacc)
            {
                FSharpValueOption<SemanticAnalysis.NodePath> a = destinationacc.Result;
                FSharpValueOption<SemanticAnalysis.NodePath> d;
                // Example: initial ValueSome(p0) with destination ValueSome(p1) gives d = p0;
                // initial ValueNone with destination ValueSome(p1) gives d = p1.
                if (!this.initial.IsNone)
                {
                    d = this.initial;
                }
                else
                {
                    d = a;
                }
                
                FSharpValueOption<SemanticAnalysis.NodePath> c;
                // a is reused to hold the chosen value, so the test below checks
                // initial-or-destination, not destination alone.
                a = d;
                c = conditionsacc.Result;
                // Example: initial and destination both ValueNone while conditions gives
                // ValueSome(p2), so p2 is returned.
                if (!a.IsNone)
                {
                    return a;
                }
                
                return c;
            }
        }
        
        /// <summary>
        /// Step for a non-empty order-by list: the head expression's result is preferred over the
        /// result from the rest of the list.
        /// </summary>
        [Serializable]
        internal sealed class FirstOfOrderByList : OptimizedClosures.FSharpFunc<SemanticAnalysis.NodePath, Folded<OrderByExpression, FSharpValueOption<SemanticAnalysis.NodePath>>, Folded<FSharpList<OrderByExpression>, FSharpValueOption<SemanticAnalysis.NodePath>>, FSharpValueOption<SemanticAnalysis.NodePath>>
        {
            internal FirstOfOrderByList() { }
            
            public override FSharpValueOption<SemanticAnalysis.NodePath> Invoke(SemanticAnalysis.NodePath ctx, Folded<OrderByExpression, FSharpValueOption<SemanticAnalysis.NodePath>> cacc, Folded<FSharpList<OrderByExpression>, FSharpValueOption<SemanticAnalysis.NodePath>> csacc)
            {
                var a = cacc.Result;
                var c = csacc.Result;
                if (!a.IsNone)
                {
                    return a;
                }
                
                return c;
            }
            
            internal static readonly FirstOfOrderByList relation = new FirstOfOrderByList();
        }
        
        /// <summary>
        /// Step for a sort clause: the direction is a plain value and is ignored, and the folded
        /// result of the field list is returned.
        /// </summary>
        [Serializable]
        internal sealed class SortFieldsResult : OptimizedClosures.FSharpFunc<SemanticAnalysis.NodePath, SortDirection, Folded<FSharpList<Identifier>, FSharpValueOption<SemanticAnalysis.NodePath>>, FSharpValueOption<SemanticAnalysis.NodePath>>
        {
            internal SortFieldsResult() { }
            
            public override FSharpValueOption<SemanticAnalysis.NodePath> Invoke(SemanticAnalysis.NodePath ctx, SortDirection sd, Folded<FSharpList<Identifier>, FSharpValueOption<SemanticAnalysis.NodePath>> fieldsacc)
            {
                return fieldsacc.Result;
            }
            
            internal static readonly SortFieldsResult relation = new SortFieldsResult();
        }
        
        /// <summary>
        /// Step for order-by fields with conditions: the field list's result is preferred over the
        /// condition list's. The optional sort direction is not folded and is ignored.
        /// </summary>
        [Serializable]
        internal sealed class FirstOfOrderByFields : OptimizedClosures.FSharpFunc<SemanticAnalysis.NodePath, Folded<FSharpList<Identifier>, FSharpValueOption<SemanticAnalysis.NodePath>>, FSharpOption<SortDirection>, Folded<FSharpList<Condition>, FSharpValueOption<SemanticAnalysis.NodePath>>, FSharpValueOption<SemanticAnalysis.NodePath>>
        {
            internal FirstOfOrderByFields() { }
            
            public override FSharpValueOption<SemanticAnalysis.NodePath> Invoke(SemanticAnalysis.NodePath ctx, Folded<FSharpList<Identifier>, FSharpValueOption<SemanticAnalysis.NodePath>> fieldsacc, FSharpOption<SortDirection> sd, Folded<FSharpList<Condition>, FSharpValueOption<SemanticAnalysis.NodePath>> conditionsacc)
            {
                var a = fieldsacc.Result;
                var c = conditionsacc.Result;
                if (!a.IsNone)
                {
                    return a;
                }
                
                return c;
            }
            
            internal static readonly FirstOfOrderByFields relation = new FirstOfOrderByFields();
        }
        
        /// <summary>
        /// Single-argument step that ignores the NodePath and always yields the value captured at
        /// construction, for nodes that have no folded children to consult.
        /// </summary>
        [Serializable]
        internal sealed class ConstantInitial : FSharpFunc<SemanticAnalysis.NodePath, FSharpValueOption<SemanticAnalysis.NodePath>>
        {
            /// <summary>
            /// Returned as it stands on every call, so a ValueNone stored here makes the step
            /// report nothing found.
            /// </summary>
            public FSharpValueOption<SemanticAnalysis.NodePath> initial;
            
            internal ConstantInitial(FSharpValueOption<SemanticAnalysis.NodePath> initial)
            {
                this.initial = initial;
            }
            
            public override FSharpValueOption<SemanticAnalysis.NodePath> Invoke(SemanticAnalysis.NodePath ctx)
            {
                return this.initial;
            }
        }
        
        /// <summary>
        /// Step for a pair of page controls: the first control's result is preferred over the
        /// second's.
        /// </summary>
        [Serializable]
        internal sealed class FirstOfPageControlPair : OptimizedClosures.FSharpFunc<SemanticAnalysis.NodePath, Folded<PageControl, FSharpValueOption<SemanticAnalysis.NodePath>>, Folded<PageControl, FSharpValueOption<SemanticAnalysis.NodePath>>, FSharpValueOption<SemanticAnalysis.NodePath>>
        {
            internal FirstOfPageControlPair() { }
            
            public override FSharpValueOption<SemanticAnalysis.NodePath> Invoke(SemanticAnalysis.NodePath ctx, Folded<PageControl, FSharpValueOption<SemanticAnalysis.NodePath>> pc1acc, Folded<PageControl, FSharpValueOption<SemanticAnalysis.NodePath>> pc2acc)
            {
                var a = pc1acc.Result;
                var c = pc2acc.Result;
                if (!a.IsNone)
                {
                    return a;
                }
                
                return c;
            }
            
            internal static readonly FirstOfPageControlPair relation = new FirstOfPageControlPair();
        }
        
        /// <summary>
        /// Step for a concrete page control with positions: the positions array is not folded and
        /// is ignored, and the inner control's result is returned.
        /// </summary>
        [Serializable]
        internal sealed class ConcretePageControlResult : OptimizedClosures.FSharpFunc<SemanticAnalysis.NodePath, Folded<ConcretePageControl, FSharpValueOption<SemanticAnalysis.NodePath>>, System.Collections.Immutable.ImmutableArray<Position>, FSharpValueOption<SemanticAnalysis.NodePath>>
        {
            internal ConcretePageControlResult() { }
            
            public override FSharpValueOption<SemanticAnalysis.NodePath> Invoke(SemanticAnalysis.NodePath ctx, Folded<ConcretePageControl, FSharpValueOption<SemanticAnalysis.NodePath>> cpcacc, System.Collections.Immutable.ImmutableArray<Position> p)
            {
                return cpcacc.Result;
            }
            
            internal static readonly ConcretePageControlResult Value = new ConcretePageControlResult();
        }
        
        /// <summary>
        /// Same shape as ConcretePageControlResult, but for a general PageControl child; the
        /// positions are likewise ignored.
        /// </summary>
        [Serializable]
        internal sealed class PageControlResult : OptimizedClosures.FSharpFunc<SemanticAnalysis.NodePath, Folded<PageControl, FSharpValueOption<SemanticAnalysis.NodePath>>, System.Collections.Immutable.ImmutableArray<Position>, FSharpValueOption<SemanticAnalysis.NodePath>>
        {
            internal PageControlResult() { }
            
            public override FSharpValueOption<SemanticAnalysis.NodePath> Invoke(SemanticAnalysis.NodePath ctx, Folded<PageControl, FSharpValueOption<SemanticAnalysis.NodePath>> pcacc, System.Collections.Immutable.ImmutableArray<Position> p)
            {
                return pcacc.Result;
            }
            
            internal static readonly PageControlResult Value = new PageControlResult();
        }
        
        /// <summary>
        /// Step for a labelled property: the label identifier is a plain value, so only the
        /// property's folded result is returned.
        /// </summary>
        [Serializable]
        internal sealed class LabeledPropertyResult : OptimizedClosures.FSharpFunc<SemanticAnalysis.NodePath, Identifier, Folded<Property, FSharpValueOption<SemanticAnalysis.NodePath>>, FSharpValueOption<SemanticAnalysis.NodePath>>
        {
            internal LabeledPropertyResult() { }
            
            public override FSharpValueOption<SemanticAnalysis.NodePath> Invoke(SemanticAnalysis.NodePath ctx, Identifier lid, Folded<Property, FSharpValueOption<SemanticAnalysis.NodePath>> pacc)
            {
                return pacc.Result;
            }
            
            internal static readonly LabeledPropertyResult relation = new LabeledPropertyResult();
        }
        
        /// <summary>
        /// Step for a property with an expression: the expression's result is preferred over the
        /// property's. The identifier fid and the position epos are ignored.
        /// </summary>
        [Serializable]
        internal sealed class FirstOfPropertyExpression : OptimizedClosures.FSharpFunc<SemanticAnalysis.NodePath, Vallavan.Syntax.Identifier, Folded<Expression, FSharpValueOption<SemanticAnalysis.NodePath>>, Folded<Property, FSharpValueOption<SemanticAnalysis.NodePath>>, Position, FSharpValueOption<SemanticAnalysis.NodePath>>
        {
            internal FirstOfPropertyExpression() { }
            
            /// <summary>
            /// The folded arguments come second and third, between the identifier and the position,
            /// so the preference follows eacc then pacc and not declaration order.
            /// </summary>
            public override FSharpValueOption<SemanticAnalysis.NodePath> Invoke(SemanticAnalysis.NodePath ctx, Vallavan.Syntax.Identifier fid, Folded<Expression, FSharpValueOption<SemanticAnalysis.NodePath>> eacc, Folded<Property, FSharpValueOption<SemanticAnalysis.NodePath>> pacc, Position epos)
            {
                var a = eacc.Result;
                var c = pacc.Result;
                if (!a.IsNone)
                {
                    return a;
                }
                
                return c;
            }
            
            internal static readonly FirstOfPropertyExpression Value = new FirstOfPropertyExpression();
        }
        
        [Serializable]
        internal sealed partial class PropertyPairResult : OptimizedClosures.FSharpFunc<SemanticAnalysis.NodePath, Identifier, Identifier, Folded<Property, FSharpValueOption<SemanticAnalysis.NodePath>>, FSharpValueOption<SemanticAnalysis.NodePath>>
        {
            /// <summary>
            /// The constructor takes no arguments and sets no state, so instances of this step
            /// carry nothing between calls.
            /// </summary>
            internal PropertyPairResult() { }
        }
    }
}
