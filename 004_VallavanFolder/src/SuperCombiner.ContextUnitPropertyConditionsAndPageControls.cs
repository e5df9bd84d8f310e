/*
 * Defines the callbacks for a fold over Vallavan syntax nodes, such as properties, calc formulas,
 * conditions, table relations, filter and order-by expressions, and page controls, in which every
 * result is F# unit. Each nested class is a stateless, serializable function object with one
 * shared Instance per context type c. A caller passes the context, raw node parts, child values
 * typed Folded<_, Unit>, and often source positions. Invoke either returns one child's ResultValue
 * or returns null, which is how F# represents unit, and it never reads the context. The
 * method-signature case takes eight arguments, so it is split across two classes.
 */
using System;
using System.Collections.Immutable;
using Microsoft.FSharp.Collections;
using Microsoft.FSharp.Core;
using Vallavan.Syntax;

namespace Vallavan.Folder;

public static partial class SuperCombiner
{
    /// <summary>
    /// Deriving from the five-argument OptimizedClosures.FSharpFunc lets F# callers apply every
    /// argument in one Invoke call rather than a chain of curried calls. Here the property,
    /// identifier and positions are ignored, and the calc-formula child's unit result is passed
    /// straight through.
    /// </summary>
    [Serializable]
    internal sealed class PropertyCalcFormulaFolder<c> : OptimizedClosures.FSharpFunc<c, Property, Identifier, Folded<CalcFormula, Unit>, ImmutableArray<Position>, Unit>
    {
        internal PropertyCalcFormulaFolder()
        {
        }

        public override Unit Invoke(c ctx, Property node, Identifier k, Folded<CalcFormula, Unit> cfacc, ImmutableArray<Position> p)
        {
            return cfacc.ResultValue;
        }

        /// <summary>
        /// Static fields of a generic class exist once per closed type, so
        /// PropertyCalcFormulaFolder&lt;int&gt; and PropertyCalcFormulaFolder&lt;string&gt; each
        /// get their own instance. Sharing one instance is possible because the class has no
        /// fields; the same pattern repeats in every folder below.
        /// </summary>
        internal static readonly PropertyCalcFormulaFolder<c> Instance = new PropertyCalcFormulaFolder<c>();
    }

    /// <summary>
    /// Property-with-field-list case: it returns the unit result of the folded identifier list and
    /// ignores the property, the identifier s and the positions.
    /// </summary>
    [Serializable]
    internal sealed class PropertyFieldsFolder<c> : OptimizedClosures.FSharpFunc<c, Property, Identifier, Folded<FSharpList<Identifier>, Unit>, ImmutableArray<Position>, Unit>
    {
        internal PropertyFieldsFolder()
        {
        }

        public override Unit Invoke(c ctx, Property node, Identifier s, Folded<FSharpList<Identifier>, Unit> fieldsacc, ImmutableArray<Position> p)
        {
            return fieldsacc.ResultValue;
        }

        internal static readonly PropertyFieldsFolder<c> Instance = new PropertyFieldsFolder<c>();
    }

    /// <summary>
    /// Property-with-identifier case: it forwards the folded identifier's unit result and ignores
    /// the other arguments.
    /// </summary>
    [Serializable]
    internal sealed class PropertyIdentifierFolder<c> : OptimizedClosures.FSharpFunc<c, Property, Identifier, Folded<Identifier, Unit>, ImmutableArray<Position>, Unit>
    {
        internal PropertyIdentifierFolder()
        {
        }

        public override Unit Invoke(c ctx, Property node, Identifier s, Folded<Identifier, Unit> idacc, ImmutableArray<Position> p)
        {
            return idacc.ResultValue;
        }

        internal static readonly PropertyIdentifierFolder<c> Instance = new PropertyIdentifierFolder<c>();
    }

    /// <summary>
    /// OptimizedClosures.FSharpFunc accepts at most five arguments, so this class takes the first
    /// five (context, property, annotations, name, parameters). It returns a curried function that
    /// expects the remaining three: return type, body and positions.
    /// </summary>
    [Serializable]
    internal sealed class MethodSignatureFolder<c> : OptimizedClosures.FSharpFunc<c, Property, Folded<FSharpList<Annotation>, Unit>, Identifier, Folded<ParameterDeclaration, Unit>, FSharpFunc<Folded<FSharpOption<ReturnType>, Unit>, FSharpFunc<Folded<Tuple<FSharpOption<VariableDeclarations>, Statement, ImmutableArray<Position>>, Unit>, FSharpFunc<ImmutableArray<Position>, Unit>>>>
    {
        internal MethodSignatureFolder()
        {
        }

        public override FSharpFunc<Folded<FSharpOption<ReturnType>, Unit>, FSharpFunc<Folded<Tuple<FSharpOption<VariableDeclarations>, Statement, ImmutableArray<Position>>, Unit>, FSharpFunc<ImmutableArray<Position>, Unit>>> Invoke(c ctx, Property node, Folded<FSharpList<Annotation>, Unit> annosacc, Identifier n, Folded<ParameterDeclaration, Unit> paramacc)
        {
            // A new continuation is allocated on each call because it must hold these five values.
            // Calling Invoke(ctx, prop, annos, name, params) yields an object whose Invoke(ret,
            // body, pos) completes the eight-argument call.
            return new MethodSignatureContinuation<c>(this, ctx, node, annosacc, n, paramacc);
        }

        internal static readonly MethodSignatureFolder<c> Instance = new MethodSignatureFolder<c>();
    }

    /// <summary>
    /// Second half of the method-signature callback: a three-argument closure that completes the
    /// call started by MethodSignatureFolder.
    /// </summary>
    [Serializable]
    internal sealed class MethodSignatureContinuation<c> : OptimizedClosures.FSharpFunc<Folded<FSharpOption<ReturnType>, Unit>, Folded<Tuple<FSharpOption<VariableDeclarations>, Statement, ImmutableArray<Position>>, Unit>, ImmutableArray<Position>, Unit>
    {
        /// <summary>
        /// The captured values are public fields set once by the constructor, and Owner refers back
        /// to the folder that created this continuation.
        /// </summary>
        public MethodSignatureFolder<c> Owner;
        public c ctx;
        public Property node;
        public Folded<FSharpList<Annotation>, Unit> annosacc;
        public Identifier n;
        public Folded<ParameterDeclaration, Unit> paramacc;

        internal MethodSignatureContinuation(MethodSignatureFolder<c> owner, c ctx, Property node, Folded<FSharpList<Annotation>, Unit> annosacc, Identifier n, Folded<ParameterDeclaration, Unit> paramacc)
        {
            Owner = owner;
            this.ctx = ctx;
            this.node = node;
            this.annosacc = annosacc;
            this.n = n;
            this.paramacc = paramacc;
        }

        /// <summary>
        /// Receives the folded optional return type, the folded body tuple (optional variable
        /// declarations, statement, positions) and the positions. It returns unit as null rather
        /// than any child's ResultValue.
        /// </summary>
        public override Unit Invoke(Folded<FSharpOption<ReturnType>, Unit> retOpt, Folded<Tuple<FSharpOption<VariableDeclarations>, Statement, ImmutableArray<Position>>, Unit> pbacc, ImmutableArray<Position> p)
        {
            return null;
        }
    }

    /// <summary>
    /// Wrapper case for a property with positions: it forwards the folded property's unit result.
    /// </summary>
    [Serializable]
    internal sealed class PropertyFolder2<c> : OptimizedClosures.FSharpFunc<c, Folded<Property, Unit>, ImmutableArray<Position>, Unit>
    {
        internal PropertyFolder2()
        {
        }

        public override Unit Invoke(c ctx, Folded<Property, Unit> pacc, ImmutableArray<Position> p)
        {
            return pacc.ResultValue;
        }

        internal static readonly PropertyFolder2<c> Instance = new PropertyFolder2<c>();
    }

    /// <summary>
    /// Takes a folded head relation and a folded relation list, in the shape of a list cell, and
    /// returns null instead of combining them.
    /// </summary>
    [Serializable]
    internal sealed class TableRelationsFolder<c> : OptimizedClosures.FSharpFunc<c, Folded<TableRelation, Unit>, Folded<FSharpList<TableRelation>, Unit>, Unit>
    {
        internal TableRelationsFolder()
        {
        }

        public override Unit Invoke(c ctx, Folded<TableRelation, Unit> tracc, Folded<FSharpList<TableRelation>, Unit> trsacc)
        {
            return null;
        }

        internal static readonly TableRelationsFolder<c> Instance = new TableRelationsFolder<c>();
    }

    /// <summary>
    /// Takes two folded condition lists around a folded qualified name and returns unit as null
    /// without reading any of them.
    /// </summary>
    [Serializable]
    internal sealed class FieldConditionsFolder<c> : OptimizedClosures.FSharpFunc<c, Folded<FSharpList<Condition>, Unit>, Folded<QualifiedName, Unit>, Folded<FSharpList<Condition>, Unit>, Unit>
    {
        internal FieldConditionsFolder()
        {
        }

        public override Unit Invoke(c ctx, Folded<FSharpList<Condition>, Unit> cacc, Folded<QualifiedName, Unit> tablefieldacc, Folded<FSharpList<Condition>, Unit> facc)
        {
            return null;
        }

        internal static readonly FieldConditionsFolder<c> Instance = new FieldConditionsFolder<c>();
    }

    /// <summary>
    /// List-cell shape for conditions (one folded condition plus the folded rest), yielding null.
    /// </summary>
    [Serializable]
    internal sealed class ConditionListFolder<c> : OptimizedClosures.FSharpFunc<c, Folded<Condition, Unit>, Folded<FSharpList<Condition>, Unit>, Unit>
    {
        internal ConditionListFolder()
        {
        }

        public override Unit Invoke(c ctx, Folded<Condition, Unit> cacc, Folded<FSharpList<Condition>, Unit> csacc)
        {
            return null;
        }

        internal static readonly ConditionListFolder<c> Instance = new ConditionListFolder<c>();
    }

    /// <summary>
    /// Pairs a folded field identifier with a folded condition expression; neither result is read,
    /// and null is returned.
    /// </summary>
    [Serializable]
    internal sealed class FieldConditionFolder<c> : OptimizedClosures.FSharpFunc<c, Folded<Identifier, Unit>, Folded<ConditionExpression, Unit>, Unit>
    {
        internal FieldConditionFolder()
        {
        }

        public override Unit Invoke(c ctx, Folded<Identifier, Unit> facc, Folded<ConditionExpression, Unit> vacc)
        {
            return null;
        }

        internal static readonly FieldConditionFolder<c> Instance = new FieldConditionFolder<c>();
    }

    /// <summary>
    /// Single-child expression case: its unit result is the folded expression's ResultValue.
    /// </summary>
    [Serializable]
    internal sealed class ExpressionFolder2<c> : OptimizedClosures.FSharpFunc<c, Folded<Expression, Unit>, Unit>
    {
        internal ExpressionFolder2()
        {
        }

        public override Unit Invoke(c ctx, Folded<Expression, Unit> eacc)
        {
            return eacc.ResultValue;
        }

        internal static readonly ExpressionFolder2<c> Instance = new ExpressionFolder2<c>();
    }

    /// <summary>
    /// Same pass-through as ExpressionFolder2, but for a folded filter expression.
    /// </summary>
    [Serializable]
    internal sealed class FilterExpressionFolder<c> : OptimizedClosures.FSharpFunc<c, Folded<FilterExpression, Unit>, Unit>
    {
        internal FilterExpressionFolder()
        {
        }

        public override Unit Invoke(c ctx, Folded<FilterExpression, Unit> feacc)
        {
            return feacc.ResultValue;
        }

        internal static readonly FilterExpressionFolder<c> Instance = new FilterExpressionFolder<c>();
    }

    /// <summary>
    /// Same shape and behaviour as ExpressionFolder2; the underscore names mark parameters that are
    /// not read.
    /// </summary>
    [Serializable]
    internal sealed class ExpressionValueFolder2<c> : OptimizedClosures.FSharpFunc<c, Folded<Expression, Unit>, Unit>
    {
        internal ExpressionValueFolder2()
        {
        }

        public override Unit Invoke(c _ctx, Folded<Expression, Unit> eacc)
        {
            return eacc.ResultValue;
        }

        internal static readonly ExpressionValueFolder2<c> Instance = new ExpressionValueFolder2<c>();
    }

    /// <summary>
    /// Unary-operator case: the operator string is not read, and the operand's unit result is
    /// returned.
    /// </summary>
    [Serializable]
    internal sealed class OperatorExpressionFolder<c> : OptimizedClosures.FSharpFunc<c, string, Folded<Expression, Unit>, Unit>
    {
        internal OperatorExpressionFolder()
        {
        }

        public override Unit Invoke(c _ctx, string _op, Folded<Expression, Unit> eacc)
        {
            return eacc.ResultValue;
        }

        internal static readonly OperatorExpressionFolder<c> Instance = new OperatorExpressionFolder<c>();
    }

    /// <summary>
    /// Another pass-through of a single folded expression; it has the same signature as
    /// ExpressionFolder2 and ExpressionValueFolder2 but is a distinct class.
    /// </summary>
    [Serializable]
    internal sealed class ExpressionLeafFolder<c> : OptimizedClosures.FSharpFunc<c, Folded<Expression, Unit>, Unit>
    {
        internal ExpressionLeafFolder()
        {
        }

        public override Unit Invoke(c _ctx, Folded<Expression, Unit> eacc)
        {
            return eacc.ResultValue;
        }

        internal static readonly ExpressionLeafFolder<c> Instance = new ExpressionLeafFolder<c>();
    }

    /// <summary>
    /// Binary case: neither operand's result is returned, and the operator string is ignored; the
    /// outcome is null.
    /// </summary>
    [Serializable]
    internal sealed class BinaryExpressionFolder2<c> : OptimizedClosures.FSharpFunc<c, Folded<Expression, Unit>, string, Folded<Expression, Unit>, Unit>
    {
        internal BinaryExpressionFolder2()
        {
        }

        public override Unit Invoke(c _ctx, Folded<Expression, Unit> fe1acc, string _op, Folded<Expression, Unit> fe2acc)
        {
            return null;
        }

        internal static readonly BinaryExpressionFolder2<c> Instance = new BinaryExpressionFolder2<c>();
    }

    /// <summary>
    /// Filter-expression version of the binary case, also returning null rather than either
    /// operand.
    /// </summary>
    [Serializable]
    internal sealed class BinaryFilterExpressionFolder<c> : OptimizedClosures.FSharpFunc<c, Folded<FilterExpression, Unit>, string, Folded<FilterExpression, Unit>, Unit>
    {
        internal BinaryFilterExpressionFolder()
        {
        }

        public override Unit Invoke(c _ctx, Folded<FilterExpression, Unit> fe1acc, string _op, Folded<FilterExpression, Unit> fe2acc)
        {
            return null;
        }

        internal static readonly BinaryFilterExpressionFolder<c> Instance = new BinaryFilterExpressionFolder<c>();
    }

    /// <summary>
    /// The extra part arrives as a plain FSharpOption, not as a folded child, so there is nothing
    /// to forward from it. The field identifier's unit result is returned.
    /// </summary>
    [Serializable]
    internal sealed class FieldFilterFolder<c> : OptimizedClosures.FSharpFunc<c, Folded<Identifier, Unit>, FSharpOption<FieldFilterExpressionExtra>, Unit>
    {
        internal FieldFilterFolder()
        {
        }

        public override Unit Invoke(c ctx, Folded<Identifier, Unit> fieldacc, FSharpOption<FieldFilterExpressionExtra> extraOpt)
        {
            return fieldacc.ResultValue;
        }

        internal static readonly FieldFilterFolder<c> Instance = new FieldFilterFolder<c>();
    }

    /// <summary>
    /// Takes two folded identifiers, the dotted prefix and the field, and returns null without
    /// reading either.
    /// </summary>
    [Serializable]
    internal sealed class DottedIdentifierFolder<c> : OptimizedClosures.FSharpFunc<c, Folded<Identifier, Unit>, Folded<Identifier, Unit>, Unit>
    {
        internal DottedIdentifierFolder()
        {
        }

        public override Unit Invoke(c ctx, Folded<Identifier, Unit> diacc, Folded<Identifier, Unit> fieldacc)
        {
            return null;
        }

        internal static readonly DottedIdentifierFolder<c> Instance = new DottedIdentifierFolder<c>();
    }

    /// <summary>
    /// Receives the calc method, a bool named neg, a folded destination name and folded conditions;
    /// none are read, and null is returned.
    /// </summary>
    [Serializable]
    internal sealed class CalcMethodFolder<c> : OptimizedClosures.FSharpFunc<c, CalcMethod, bool, Folded<QualifiedName, Unit>, Folded<FSharpList<Condition>, Unit>, Unit>
    {
        internal CalcMethodFolder()
        {
        }

        public override Unit Invoke(c ctx, CalcMethod cm, bool neg, Folded<QualifiedName, Unit> destinationacc, Folded<FSharpList<Condition>, Unit> conditionsacc)
        {
            return null;
        }

        internal static readonly CalcMethodFolder<c> Instance = new CalcMethodFolder<c>();
    }

    /// <summary>
    /// List-cell shape for order-by expressions (folded head and folded tail), returning null.
    /// </summary>
    [Serializable]
    internal sealed class OrderByFolder<c> : OptimizedClosures.FSharpFunc<c, Folded<OrderByExpression, Unit>, Folded<FSharpList<OrderByExpression>, Unit>, Unit>
    {
        internal OrderByFolder()
        {
        }

        public override Unit Invoke(c ctx, Folded<OrderByExpression, Unit> cacc, Folded<FSharpList<OrderByExpression>, Unit> csacc)
        {
            return null;
        }

        internal static readonly OrderByFolder<c> Instance = new OrderByFolder<c>();
    }

    /// <summary>
    /// The sort direction is an unfolded value and is not read; the folded field list's unit result
    /// is returned.
    /// </summary>
    [Serializable]
    internal sealed class SortDirectionFolder<c> : OptimizedClosures.FSharpFunc<c, SortDirection, Folded<FSharpList<Identifier>, Unit>, Unit>
    {
        internal SortDirectionFolder()
        {
        }

        public override Unit Invoke(c ctx, SortDirection sd, Folded<FSharpList<Identifier>, Unit> fieldsacc)
        {
            return fieldsacc.ResultValue;
        }

        internal static readonly SortDirectionFolder<c> Instance = new SortDirectionFolder<c>();
    }

    /// <summary>
    /// Combines folded fields, an optional unfolded sort direction and folded conditions, and
    /// returns null.
    /// </summary>
    [Serializable]
    internal sealed class OrderFieldsFolder<c> : OptimizedClosures.FSharpFunc<c, Folded<FSharpList<Identifier>, Unit>, FSharpOption<SortDirection>, Folded<FSharpList<Condition>, Unit>, Unit>
    {
        internal OrderFieldsFolder()
        {
        }

        public override Unit Invoke(c ctx, Folded<FSharpList<Identifier>, Unit> fieldsacc, FSharpOption<SortDirection> sd, Folded<FSharpList<Condition>, Unit> conditionsacc)
        {
            return null;
        }

        internal static readonly OrderFieldsFolder<c> Instance = new OrderFieldsFolder<c>();
    }

    /// <summary>
    /// Plain FSharpFunc rather than an OptimizedClosures type, because it takes only the context;
    /// it returns unit as null.
    /// </summary>
    [Serializable]
    internal sealed class EmptyFolder<c> : FSharpFunc<c, Unit>
    {
        internal EmptyFolder()
        {
        }

        public override Unit Invoke(c ctx)
        {
            return null;
        }

        internal static readonly EmptyFolder<c> Instance = new EmptyFolder<c>();
    }

    /// <summary>
    /// Two folded page controls in, null out; neither side's result is forwarded.
    /// </summary>
    [Serializable]
    internal sealed class PageControlPairFolder<c> : OptimizedClosures.FSharpFunc<c, Folded<PageControl, Unit>, Folded<PageControl, Unit>, Unit>
    {
        internal PageControlPairFolder()
        {
        }

        public override Unit Invoke(c ctx, Folded<PageControl, Unit> pc1acc, Folded<PageControl, Unit> pc2acc)
        {
            return null;
        }

        internal static readonly PageControlPairFolder<c> Instance = new PageControlPairFolder<c>();
    }

    /// <summary>
    /// Concrete page control with positions: it forwards the folded control's unit result.
    /// </summary>
    [Serializable]
    internal sealed class ConcretePageControlFolder<c> : OptimizedClosures.FSharpFunc<c, Folded<ConcretePageControl, Unit>, ImmutableArray<Position>, Unit>
    {
        internal ConcretePageControlFolder()
        {
        }

        public override Unit Invoke(c ctx, Folded<ConcretePageControl, Unit> cpcacc, ImmutableArray<Position> p)
        {
            return cpcacc.ResultValue;
        }

        internal static readonly ConcretePageControlFolder<c> Instance = new ConcretePageControlFolder<c>();
    }

    /// <summary>
    /// Same pass-through as ConcretePageControlFolder, but for a folded PageControl.
    /// </summary>
    [Serializable]
    internal sealed class PageControlFolder<c> : OptimizedClosures.FSharpFunc<c, Folded<PageControl, Unit>, ImmutableArray<Position>, Unit>
    {
        internal PageControlFolder()
        {
        }

        public override Unit Invoke(c ctx, Folded<PageControl, Unit> pcacc, ImmutableArray<Position> p)
        {
            return pcacc.ResultValue;
        }

        internal static readonly PageControlFolder<c> Instance = new PageControlFolder<c>();
    }

    /// <summary>
    /// The identifier is not folded and is ignored; the folded property's unit result is returned.
    /// </summary>
    [Serializable]
    internal sealed class PropertyLookupFolder<c> : OptimizedClosures.FSharpFunc<c, Identifier, Folded<Property, Unit>, Unit>
    {
        internal PropertyLookupFolder()
        {
        }

        public override Unit Invoke(c ctx, Identifier lid, Folded<Property, Unit> pacc)
        {
            return pacc.ResultValue;
        }

        internal static readonly PropertyLookupFolder<c> Instance = new PropertyLookupFolder<c>();
    }

    /// <summary>
    /// Takes an identifier, a folded expression, a folded property and a single Position rather
    /// than an array, and returns null without reading any of them.
    /// </summary>
    [Serializable]
    internal sealed class PropertyExpressionPositionFolder<c> : OptimizedClosures.FSharpFunc<c, Identifier, Folded<Expression, Unit>, Folded<Property, Unit>, Position, Unit>
    {
        internal PropertyExpressionPositionFolder()
        {
        }

        public override Unit Invoke(c ctx, Identifier fid, Folded<Expression, Unit> eacc, Folded<Property, Unit> pacc, Position epos)
        {
            return null;
        }

        internal static readonly PropertyExpressionPositionFolder<c> Instance = new PropertyExpressionPositionFolder<c>();
    }
}
