/*
 * Defines F# closure objects nested in SuperCombiner, nearly all exposed through one static
 * readonly singleton, whose final invocation yields unit. Most closures take a Unit context, the
 * Property node, a key Identifier, a value and an array of positions. They return either null,
 * which is how F# represents unit, or the ResultValue of the Folded argument they receive. Three
 * factories take five arguments and return a partial-application object that stores them in public
 * fields and waits for the rest, so callers apply the factory first and the returned function
 * second. The last two closures take a context and two or three Folded values and return null.
 */
using System;
using System.Collections.Immutable;
using Microsoft.FSharp.Collections;
using Microsoft.FSharp.Core;
using Vallavan.Syntax;
using OptClosures = Microsoft.FSharp.Core.OptimizedClosures;

namespace Vallavan.Folder
{
    public static partial class SuperCombiner
    {
        /// <summary>
        /// Handles properties whose value is an F# list of IdentifierEqualsString entries; deriving
        /// from the five-argument optimized closure lets an F# caller pass all five arguments in
        /// one Invoke call instead of five curried applications.
        /// </summary>
        internal sealed class PropertyIdentifierEqualsStringsClosure : OptClosures.FSharpFunc<Unit, Property, Identifier, FSharpList<IdentifierEqualsString>, ImmutableArray<Position>, Unit>
        {
            internal PropertyIdentifierEqualsStringsClosure()
            {
            }

            public override Unit Invoke(Unit ctx, Property node, Identifier k, FSharpList<IdentifierEqualsString> iess, ImmutableArray<Position> p)
            {
                // Returning null produces the unit value, since F# represents unit as null at
                // runtime; iess is not walked, so an empty list and a long one give the same
                // result.
                return null;
            }

            /// <summary>
            /// A single shared instance is enough because the closure holds no fields, so every
            /// caller can reuse this one object.
            /// </summary>
            internal static readonly PropertyIdentifierEqualsStringsClosure IdentifierEqualsStringsInstance = new PropertyIdentifierEqualsStringsClosure();
        }

        /// <summary>
        /// Same shape as the closure above, for a value that is a list of
        /// QualifiedNameEqualsQualifiedName pairs; the result is unit whatever the list holds.
        /// </summary>
        internal sealed class PropertyQualifiedNameEqualsClosure : OptClosures.FSharpFunc<Unit, Property, Identifier, FSharpList<QualifiedNameEqualsQualifiedName>, ImmutableArray<Position>, Unit>
        {
            internal PropertyQualifiedNameEqualsClosure()
            {
            }

            public override Unit Invoke(Unit ctx, Property node, Identifier k, FSharpList<QualifiedNameEqualsQualifiedName> v, ImmutableArray<Position> p)
            {
                return null;
            }

            internal static readonly PropertyQualifiedNameEqualsClosure QualifiedNameEqualsInstance = new PropertyQualifiedNameEqualsClosure();
        }

        /// <summary>
        /// Covers integer-valued properties; any int, including zero or a negative number, yields
        /// the same unit result.
        /// </summary>
        internal sealed class PropertyIntClosure : OptClosures.FSharpFunc<Unit, Property, Identifier, int, ImmutableArray<Position>, Unit>
        {
            internal PropertyIntClosure()
            {
            }

            public override Unit Invoke(Unit ctx, Property node, Identifier k, int v, ImmutableArray<Position> p)
            {
                return null;
            }

            internal static readonly PropertyIntClosure IntInstance = new PropertyIntClosure();
        }

        /// <summary>
        /// Covers boolean-valued properties; true and false both yield unit.
        /// </summary>
        internal sealed class PropertyBoolClosure : OptClosures.FSharpFunc<Unit, Property, Identifier, bool, ImmutableArray<Position>, Unit>
        {
            internal PropertyBoolClosure()
            {
            }

            public override Unit Invoke(Unit ctx, Property node, Identifier k, bool v, ImmutableArray<Position> p)
            {
                return null;
            }

            internal static readonly PropertyBoolClosure BoolInstance = new PropertyBoolClosure();
        }

        /// <summary>
        /// Covers a property whose value is a single ObjectReference; the reference is not read,
        /// and the result is unit.
        /// </summary>
        internal sealed class PropertyObjectReferenceClosure : OptClosures.FSharpFunc<Unit, Property, Identifier, ObjectReference, ImmutableArray<Position>, Unit>
        {
            internal PropertyObjectReferenceClosure()
            {
            }

            public override Unit Invoke(Unit ctx, Property node, Identifier k, ObjectReference v, ImmutableArray<Position> p)
            {
                return null;
            }

            internal static readonly PropertyObjectReferenceClosure ObjectReferenceInstance = new PropertyObjectReferenceClosure();
        }

        /// <summary>
        /// List counterpart of the ObjectReference closure; an empty list and a non-empty one both
        /// give unit.
        /// </summary>
        internal sealed class PropertyObjectReferenceListClosure : OptClosures.FSharpFunc<Unit, Property, Identifier, FSharpList<ObjectReference>, ImmutableArray<Position>, Unit>
        {
            internal PropertyObjectReferenceListClosure()
            {
            }

            public override Unit Invoke(Unit ctx, Property node, Identifier k, FSharpList<ObjectReference> v, ImmutableArray<Position> p)
            {
                return null;
            }

            internal static readonly PropertyObjectReferenceListClosure ObjectReferenceListInstance = new PropertyObjectReferenceListClosure();
        }

        /// <summary>
        /// Unlike the plain-value closures above, the value arrives as a Folded accumulator over a
        /// Permission, and the result is taken from it rather than made here.
        /// </summary>
        internal sealed class PropertyPermissionClosure : OptClosures.FSharpFunc<Unit, Property, Identifier, Folded<Permission, Unit>, ImmutableArray<Position>, Unit>
        {
            internal PropertyPermissionClosure()
            {
            }

            public override Unit Invoke(Unit ctx, Property node, Identifier k, Folded<Permission, Unit> permacc, ImmutableArray<Position> p)
            {
                // The unit result is the accumulator's ResultValue, so whatever that property
                // yields passes straight through to the caller.
                return permacc.ResultValue;
            }

            internal static readonly PropertyPermissionClosure PermissionInstance = new PropertyPermissionClosure();
        }

        /// <summary>
        /// Five-argument closure whose result is itself a function: given the context, node, key,
        /// expression accumulator and the expression's position, it returns a one-argument function
        /// that still waits for the position array.
        /// </summary>
        internal sealed class ExpressionPositionFactory2 : OptClosures.FSharpFunc<Unit, Property, Identifier, Folded<Expression, Unit>, Position, FSharpFunc<ImmutableArray<Position>, Unit>>
        {
            internal ExpressionPositionFactory2()
            {
            }

            public override FSharpFunc<ImmutableArray<Position>, Unit> Invoke(Unit ctx, Property node, Identifier k, Folded<Expression, Unit> eacc, Position epos)
            {
                // A caller supplying all six arguments first gets this new object, then calls its
                // Invoke with the array; the five values given here are captured for that second
                // step.
                return new ExpressionPositionPartial(this, ctx, node, k, eacc, epos);
            }

            internal static readonly ExpressionPositionFactory2 ExpressionPositionFactoryInstance = new ExpressionPositionFactory2();
        }

        /// <summary>
        /// Holds the arguments captured by ExpressionPositionFactory2 in public fields, with a back
        /// reference to the factory in Owner; a new instance is made on each factory call, so
        /// unlike the singletons it carries per-call state.
        /// </summary>
        internal sealed class ExpressionPositionPartial : FSharpFunc<ImmutableArray<Position>, Unit>
        {
            public ExpressionPositionFactory2 Owner;
            public Unit ctx;
            public Property node;
            public Identifier k;
            public Folded<Expression, Unit> eacc;
            public Position epos;

            internal ExpressionPositionPartial(ExpressionPositionFactory2 owner, Unit ctx, Property node, Identifier k, Folded<Expression, Unit> eacc, Position epos)
            {
                Owner = owner;
                this.ctx = ctx;
                this.node = node;
                this.k = k;
                this.eacc = eacc;
                this.epos = epos;
            }

            public override Unit Invoke(ImmutableArray<Position> p)
            {
                // The result comes from the captured eacc alone, so the position array passed at
                // this last step does not change it.
                return eacc.ResultValue;
            }
        }

        /// <summary>
        /// Same signature and behaviour as ExpressionPositionFactory2, but it produces
        /// ExpressionPositionPartialLambda objects and has its own singleton instance.
        /// </summary>
        internal sealed class ExpressionPositionLambdaFactory : OptClosures.FSharpFunc<Unit, Property, Identifier, Folded<Expression, Unit>, Position, FSharpFunc<ImmutableArray<Position>, Unit>>
        {
            internal ExpressionPositionLambdaFactory()
            {
            }

            public override FSharpFunc<ImmutableArray<Position>, Unit> Invoke(Unit ctx, Property node, Identifier k, Folded<Expression, Unit> eacc, Position epos)
            {
                return new ExpressionPositionPartialLambda(this, ctx, node, k, eacc, epos);
            }

            internal static readonly ExpressionPositionLambdaFactory ExpressionPositionLambdaInstance = new ExpressionPositionLambdaFactory();
        }

        /// <summary>
        /// Per-call state object for ExpressionPositionLambdaFactory, storing the same six values
        /// as ExpressionPositionPartial.
        /// </summary>
        internal sealed class ExpressionPositionPartialLambda : FSharpFunc<ImmutableArray<Position>, Unit>
        {
            public ExpressionPositionLambdaFactory Owner;
            public Unit ctx;
            public Property node;
            public Identifier k;
            public Folded<Expression, Unit> eacc;
            public Position epos;

            internal ExpressionPositionPartialLambda(ExpressionPositionLambdaFactory owner, Unit ctx, Property node, Identifier k, Folded<Expression, Unit> eacc, Position epos)
            {
                Owner = owner;
                this.ctx = ctx;
                this.node = node;
                this.k = k;
                this.eacc = eacc;
                this.epos = epos;
            }

            public override Unit Invoke(ImmutableArray<Position> p)
            {
                // As in ExpressionPositionPartial, the unit result is eacc's ResultValue.
                return eacc.ResultValue;
            }
        }

        /// <summary>
        /// Passes through the ResultValue of an accumulator over a list of TableRelation values;
        /// the list elements themselves are not inspected here.
        /// </summary>
        internal sealed class TableRelationListResult : OptClosures.FSharpFunc<Unit, Property, Identifier, Folded<FSharpList<TableRelation>, Unit>, ImmutableArray<Position>, Unit>
        {
            internal TableRelationListResult()
            {
            }

            public override Unit Invoke(Unit ctx, Property node, Identifier k, Folded<FSharpList<TableRelation>, Unit> trsacc, ImmutableArray<Position> p)
            {
                return trsacc.ResultValue;
            }

            internal static readonly TableRelationListResult TableRelationListInstance = new TableRelationListResult();
        }

        /// <summary>
        /// Same pass-through pattern for a ViewExpression accumulator; the key parameter is named s
        /// here but holds the same argument position as k in the closures above.
        /// </summary>
        internal sealed class ViewExpressionResult : OptClosures.FSharpFunc<Unit, Property, Identifier, Folded<ViewExpression, Unit>, ImmutableArray<Position>, Unit>
        {
            internal ViewExpressionResult()
            {
            }

            public override Unit Invoke(Unit ctx, Property node, Identifier s, Folded<ViewExpression, Unit> veacc, ImmutableArray<Position> p)
            {
                return veacc.ResultValue;
            }

            internal static readonly ViewExpressionResult ViewExpressionInstance = new ViewExpressionResult();
        }

        /// <summary>
        /// Pass-through for an accumulator over a list of OrderByExpression values; the result is
        /// that accumulator's ResultValue.
        /// </summary>
        internal sealed class OrderByListResult : OptClosures.FSharpFunc<Unit, Property, Identifier, Folded<FSharpList<OrderByExpression>, Unit>, ImmutableArray<Position>, Unit>
        {
            internal OrderByListResult()
            {
            }

            public override Unit Invoke(Unit ctx, Property node, Identifier s, Folded<FSharpList<OrderByExpression>, Unit> obesacc, ImmutableArray<Position> p)
            {
                return obesacc.ResultValue;
            }

            internal static readonly OrderByListResult OrderByListInstance = new OrderByListResult();
        }

        /// <summary>
        /// Pass-through for an accumulator over a list of Condition values; the order and number of
        /// conditions do not affect this closure.
        /// </summary>
        internal sealed class ConditionListResult : OptClosures.FSharpFunc<Unit, Property, Identifier, Folded<FSharpList<Condition>, Unit>, ImmutableArray<Position>, Unit>
        {
            internal ConditionListResult()
            {
            }

            public override Unit Invoke(Unit ctx, Property node, Identifier s, Folded<FSharpList<Condition>, Unit> leacc, ImmutableArray<Position> p)
            {
                return leacc.ResultValue;
            }

            internal static readonly ConditionListResult ConditionListInstance = new ConditionListResult();
        }

        /// <summary>
        /// Pass-through for a CalcFormula accumulator, returning its ResultValue.
        /// </summary>
        internal sealed class CalcFormulaResult : OptClosures.FSharpFunc<Unit, Property, Identifier, Folded<CalcFormula, Unit>, ImmutableArray<Position>, Unit>
        {
            internal CalcFormulaResult()
            {
            }

            public override Unit Invoke(Unit ctx, Property node, Identifier k, Folded<CalcFormula, Unit> cfacc, ImmutableArray<Position> p)
            {
                return cfacc.ResultValue;
            }

            internal static readonly CalcFormulaResult CalcFormulaInstance = new CalcFormulaResult();
        }

        /// <summary>
        /// Pass-through for an accumulator over a list of field Identifiers, returning its
        /// ResultValue.
        /// </summary>
        internal sealed class IdentifierListResult : OptClosures.FSharpFunc<Unit, Property, Identifier, Folded<FSharpList<Identifier>, Unit>, ImmutableArray<Position>, Unit>
        {
            internal IdentifierListResult()
            {
            }

            public override Unit Invoke(Unit ctx, Property node, Identifier s, Folded<FSharpList<Identifier>, Unit> fieldsacc, ImmutableArray<Position> p)
            {
                return fieldsacc.ResultValue;
            }

            internal static readonly IdentifierListResult IdentifierListInstance = new IdentifierListResult();
        }

        /// <summary>
        /// Pass-through for a single Identifier accumulator, the one-element counterpart of
        /// IdentifierListResult.
        /// </summary>
        internal sealed class IdentifierResult : OptClosures.FSharpFunc<Unit, Property, Identifier, Folded<Identifier, Unit>, ImmutableArray<Position>, Unit>
        {
            internal IdentifierResult()
            {
            }

            public override Unit Invoke(Unit ctx, Property node, Identifier s, Folded<Identifier, Unit> idacc, ImmutableArray<Position> p)
            {
                return idacc.ResultValue;
            }

            internal static readonly IdentifierResult IdentifierInstance = new IdentifierResult();
        }

        /// <summary>
        /// Takes the context, node, annotation-list accumulator, name n and parameter accumulator,
        /// and returns a curried function for the return-type accumulator, the body accumulator and
        /// the positions; the body accumulator wraps a tuple of optional variable declarations, a
        /// statement and positions.
        /// </summary>
        internal sealed class FunctionDeclarationFactory : OptClosures.FSharpFunc<Unit, Property, Folded<FSharpList<Annotation>, Unit>, Identifier, Folded<ParameterDeclaration, Unit>, FSharpFunc<Folded<FSharpOption<ReturnType>, Unit>, FSharpFunc<Folded<Tuple<FSharpOption<VariableDeclarations>, Statement, ImmutableArray<Position>>, Unit>, FSharpFunc<ImmutableArray<Position>, Unit>>>>
        {
            internal FunctionDeclarationFactory()
            {
            }

            public override FSharpFunc<Folded<FSharpOption<ReturnType>, Unit>, FSharpFunc<Folded<Tuple<FSharpOption<VariableDeclarations>, Statement, ImmutableArray<Position>>, Unit>, FSharpFunc<ImmutableArray<Position>, Unit>>> Invoke(Unit ctx, Property node, Folded<FSharpList<Annotation>, Unit> annosacc, Identifier n, Folded<ParameterDeclaration, Unit> paramacc)
            {
                // Because FunctionDeclarationPartial derives from the three-argument optimized
                // closure, an F# caller holding it can supply the remaining three arguments in one
                // Invoke rather than through three nested functions.
                return new FunctionDeclarationPartial(this, ctx, node, annosacc, n, paramacc);
            }

            internal static readonly FunctionDeclarationFactory FunctionDeclarationInstance = new FunctionDeclarationFactory();
        }

        /// <summary>
        /// Stores the five values captured by FunctionDeclarationFactory, plus Owner, for the
        /// second stage of the call.
        /// </summary>
        internal sealed class FunctionDeclarationPartial : OptClosures.FSharpFunc<Folded<FSharpOption<ReturnType>, Unit>, Folded<Tuple<FSharpOption<VariableDeclarations>, Statement, ImmutableArray<Position>>, Unit>, ImmutableArray<Position>, Unit>
        {
            public FunctionDeclarationFactory Owner;
            public Unit ctx;
            public Property node;
            public Folded<FSharpList<Annotation>, Unit> annosacc;
            public Identifier n;
            public Folded<ParameterDeclaration, Unit> paramacc;

            internal FunctionDeclarationPartial(FunctionDeclarationFactory owner, Unit ctx, Property node, Folded<FSharpList<Annotation>, Unit> annosacc, Identifier n, Folded<ParameterDeclaration, Unit> paramacc)
            {
                Owner = owner;
                this.ctx = ctx;
                this.node = node;
                this.annosacc = annosacc;
                this.n = n;
                this.paramacc = paramacc;
            }

            /// <summary>
            /// Final stage of the split call: retOpt, pbacc and p complete the eight arguments
            /// begun in FunctionDeclarationFactory.Invoke.
            /// </summary>
            public override Unit Invoke(Folded<FSharpOption<ReturnType>, Unit> retOpt, Folded<Tuple<FSharpOption<VariableDeclarations>, Statement, ImmutableArray<Position>>, Unit> pbacc, ImmutableArray<Position> p)
            {
                return null;
            }
        }

        /// <summary>
        /// Pass-through for a whole property: given only the context, the property accumulator and
        /// the positions, it returns pacc's ResultValue.
        /// </summary>
        internal sealed class PropertyResult : OptClosures.FSharpFunc<Unit, Folded<Property, Unit>, ImmutableArray<Position>, Unit>
        {
            internal PropertyResult()
            {
            }

            public override Unit Invoke(Unit ctx, Folded<Property, Unit> pacc, ImmutableArray<Position> p)
            {
                return pacc.ResultValue;
            }

            internal static readonly PropertyResult PropertyInstance = new PropertyResult();
        }

        /// <summary>
        /// Combines one TableRelation accumulator with an accumulator for a list of relations; its
        /// three arguments yield unit.
        /// </summary>
        internal sealed class TableRelationAccumulator : OptClosures.FSharpFunc<Unit, Folded<TableRelation, Unit>, Folded<FSharpList<TableRelation>, Unit>, Unit>
        {
            internal TableRelationAccumulator()
            {
            }

            public override Unit Invoke(Unit ctx, Folded<TableRelation, Unit> tracc, Folded<FSharpList<TableRelation>, Unit> trsacc)
            {
                return null;
            }

            internal static readonly TableRelationAccumulator TableRelationInstance = new TableRelationAccumulator();
        }

        /// <summary>
        /// Takes a condition-list accumulator, a QualifiedName accumulator for a table field and a
        /// second condition-list accumulator, and yields unit without inspecting any of them.
        /// </summary>
        internal sealed class ConditionTableFieldAccumulator : OptClosures.FSharpFunc<Unit, Folded<FSharpList<Condition>, Unit>, Folded<QualifiedName, Unit>, Folded<FSharpList<Condition>, Unit>, Unit>
        {
            internal ConditionTableFieldAccumulator()
            {
            }

            public override Unit Invoke(Unit ctx, Folded<FSharpList<Condition>, Unit> cacc, Folded<QualifiedName, Unit> tablefieldacc, Folded<FSharpList<Condition>, Unit> facc)
            {
                return null;
            }

            internal static readonly ConditionTableFieldAccumulator ConditionTableFieldInstance = new ConditionTableFieldAccumulator();
        }
    }
}
