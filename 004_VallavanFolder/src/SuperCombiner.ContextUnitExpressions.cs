/*
 * Supplies the per-node callbacks of a fold over the syntax tree whose result type is F# unit,
 * with one sealed closure class per node shape, each generic over a context type c. Except in
 * ForLoopClosure, which holds its context in a field, the context is the first argument of every
 * callback. Most callbacks ignore every input and return null, which is how FSharp.Core represents
 * unit on .NET. The selector classes instead return the ResultValue of the one folded child they
 * receive, so that child's unit passes straight up. TypeDeclarationBuilder2 and ForLoopFactory
 * take their arguments in two stages: the first application stores the context and child results
 * in a new closure, and only applying that closure to the rest completes the call.
 */
using Vallavan.Syntax;
using Microsoft.FSharp.Core;
using Microsoft.FSharp.Collections;
using System.Collections.Immutable;
using System;
using System.Diagnostics;

namespace Vallavan.Folder {
	public static partial class SuperCombiner
	{
		/// <summary>
		/// Callback for a type declaration: it takes the context, folded annotations, name, folded
		/// type definition and scope, and returns a function that still needs the position array,
		/// so a caller applies it in two steps.
		/// </summary>
		[Serializable]
		internal sealed class TypeDeclarationBuilder2<c> : OptimizedClosures.FSharpFunc<c, Folded<FSharpList<Annotation>, Unit>, Identifier, Folded<TypeDefinition, Unit>, VariableScope, FSharpFunc<ImmutableArray<Position>, Unit>> {
			/// <summary>
			/// One shared, stateless instance per closed type c, created by that generic
			/// instantiation's static initializer, so callers never need to construct these
			/// closures themselves.
			/// </summary>
			internal static readonly TypeDeclarationBuilder2<c> Instance = new TypeDeclarationBuilder2<c>();

			[global::System.Diagnostics.DebuggerNonUserCode]
			internal TypeDeclarationBuilder2() {
			}

			/// <summary>
			/// Overrides the five-argument fast path of OptimizedClosures.FSharpFunc; a caller that
			/// supplies the arguments one at a time goes through the base class's curried Invoke,
			/// which reaches this override once all five are present.
			/// </summary>
			[global::System.Diagnostics.DebuggerNonUserCode]
			public override FSharpFunc<ImmutableArray<Position>, Unit> Invoke(c ctx, Folded<FSharpList<Annotation>, Unit> annosacc, Identifier id, Folded<TypeDefinition, Unit> tacc, VariableScope scope) {
				// Reads none of its arguments; it only hands this instance and all five values to
				// the PositionContinuation constructor, whose result is the function awaiting
				// positions.
				return new PositionContinuation<c>(this, ctx, annosacc, id, tacc, scope);
			}
		}

		/// <summary>
		/// Callback for a pair of folded variable declarations, each paired with its scope; both
		/// children already fold to unit, so there is nothing to combine.
		/// </summary>
		[Serializable]
		internal sealed class DeclarationPairWalker<c> : OptimizedClosures.FSharpFunc<c, Folded<Tuple<VariableDeclaration, VariableScope>, Unit>, Folded<Tuple<VariableDeclaration, VariableScope>, Unit>, Unit> {
			internal static readonly DeclarationPairWalker<c> Instance = new DeclarationPairWalker<c>();

			[global::System.Diagnostics.DebuggerNonUserCode]
			internal DeclarationPairWalker() {
			}

			public override Unit Invoke(c ctx, Folded<Tuple<VariableDeclaration, VariableScope>, Unit> d1acc, Folded<Tuple<VariableDeclaration, VariableScope>, Unit> d2acc) {
				// Null here is the unit value, not a missing result: FSharp.Core represents unit
				// as null, so callers must not test this return for null as a failure.
				return null;
			}
		}

		/// <summary>
		/// Maps the context alone to unit, so the result is the same for every context value,
		/// including a null or default one.
		/// </summary>
		[Serializable]
		internal sealed class ContextUnitAction<c> : FSharpFunc<c, Unit> {
			internal static readonly ContextUnitAction<c> Instance = new ContextUnitAction<c>();

			[global::System.Diagnostics.DebuggerNonUserCode]
			internal ContextUnitAction() {
			}

			public override Unit Invoke(c ctx) {
				return null;
			}
		}

		/// <summary>
		/// Receives only a position array and never reads it, so even a default ImmutableArray,
		/// whose members would throw if touched, is accepted.
		/// </summary>
		[Serializable]
		internal sealed class StartPositionWalker<c> : OptimizedClosures.FSharpFunc<c, ImmutableArray<Position>, Unit> {
			internal static readonly StartPositionWalker<c> Instance = new StartPositionWalker<c>();

			[global::System.Diagnostics.DebuggerNonUserCode]
			internal StartPositionWalker() {
			}

			public override Unit Invoke(c ctx, ImmutableArray<Position> p) {
				return null;
			}
		}

		/// <summary>
		/// String-and-position callback; s is never dereferenced, so null, empty and non-empty
		/// strings all give unit.
		/// </summary>
		[Serializable]
		internal sealed class StringValueWalker<c> : OptimizedClosures.FSharpFunc<c, string, ImmutableArray<Position>, Unit> {
			internal static readonly StringValueWalker<c> Instance = new StringValueWalker<c>();

			[global::System.Diagnostics.DebuggerNonUserCode]
			internal StringValueWalker() {
			}

			public override Unit Invoke(c ctx, string s, ImmutableArray<Position> p) {
				return null;
			}
		}

		/// <summary>
		/// Same shape as StringValueWalker and likewise returns unit whatever the key string or
		/// positions are.
		/// </summary>
		[Serializable]
		internal sealed class StringKeyWalker<c> : OptimizedClosures.FSharpFunc<c, string, ImmutableArray<Position>, Unit> {
			internal static readonly StringKeyWalker<c> Instance = new StringKeyWalker<c>();

			[global::System.Diagnostics.DebuggerNonUserCode]
			internal StringKeyWalker() {
			}

			public override Unit Invoke(c ctx, string s, ImmutableArray<Position> p) {
				return null;
			}
		}

		/// <summary>
		/// Same shape as the other string walkers; the symbol text is not inspected, so two
		/// different symbols cannot lead to different results.
		/// </summary>
		[Serializable]
		internal sealed class StringSymbolWalker<c> : OptimizedClosures.FSharpFunc<c, string, ImmutableArray<Position>, Unit> {
			internal static readonly StringSymbolWalker<c> Instance = new StringSymbolWalker<c>();

			[global::System.Diagnostics.DebuggerNonUserCode]
			internal StringSymbolWalker() {
			}

			public override Unit Invoke(c ctx, string s, ImmutableArray<Position> p) {
				return null;
			}
		}

		/// <summary>
		/// Callback for a node with two expression children plus positions; it returns unit without
		/// reading either child's folded value.
		/// </summary>
		[Serializable]
		internal sealed class ExpressionPairVisitor<c> : OptimizedClosures.FSharpFunc<c, Folded<Expression, Unit>, Folded<Expression, Unit>, ImmutableArray<Position>, Unit> {
			internal static readonly ExpressionPairVisitor<c> Instance = new ExpressionPairVisitor<c>();

			[global::System.Diagnostics.DebuggerNonUserCode]
			internal ExpressionPairVisitor() {
			}

			public override Unit Invoke(c ctx, Folded<Expression, Unit> e1acc, Folded<Expression, Unit> e2acc, ImmutableArray<Position> p) {
				return null;
			}
		}

		/// <summary>
		/// Shares ExpressionPairVisitor's signature; the sequence's two folded parts are dropped
		/// and unit is returned.
		/// </summary>
		[Serializable]
		internal sealed class SequenceExpressionWalker<c> : OptimizedClosures.FSharpFunc<c, Folded<Expression, Unit>, Folded<Expression, Unit>, ImmutableArray<Position>, Unit> {
			internal static readonly SequenceExpressionWalker<c> Instance = new SequenceExpressionWalker<c>();

			[global::System.Diagnostics.DebuggerNonUserCode]
			internal SequenceExpressionWalker() {
			}

			public override Unit Invoke(c ctx, Folded<Expression, Unit> e1acc, Folded<Expression, Unit> e2acc, ImmutableArray<Position> p) {
				return null;
			}
		}

		/// <summary>
		/// Five-argument callback for a conditional: condition, both branches and positions are all
		/// ignored, so no branch is preferred over the other.
		/// </summary>
		[Serializable]
		internal sealed class ConditionalExpressionWalker<c> : OptimizedClosures.FSharpFunc<c, Folded<Expression, Unit>, Folded<Expression, Unit>, Folded<Expression, Unit>, ImmutableArray<Position>, Unit> {
			internal static readonly ConditionalExpressionWalker<c> Instance = new ConditionalExpressionWalker<c>();

			[global::System.Diagnostics.DebuggerNonUserCode]
			internal ConditionalExpressionWalker() {
			}

			public override Unit Invoke(c ctx, Folded<Expression, Unit> condition, Folded<Expression, Unit> ifTrue, Folded<Expression, Unit> ifFalse, ImmutableArray<Position> p) {
				return null;
			}
		}

		/// <summary>
		/// Callback for a binary expression; op is not examined, so every BinaryOperator yields the
		/// same unit result for the same children.
		/// </summary>
		[Serializable]
		internal sealed class BinaryExpressionWalker<c> : OptimizedClosures.FSharpFunc<c, Folded<Expression, Unit>, BinaryOperator, Folded<Expression, Unit>, ImmutableArray<Position>, Unit> {
			internal static readonly BinaryExpressionWalker<c> Instance = new BinaryExpressionWalker<c>();

			[global::System.Diagnostics.DebuggerNonUserCode]
			internal BinaryExpressionWalker() {
			}

			public override Unit Invoke(c ctx, Folded<Expression, Unit> e1acc, BinaryOperator op, Folded<Expression, Unit> e2acc, ImmutableArray<Position> p) {
				return null;
			}
		}

		/// <summary>
		/// Selector for a unary expression: the result comes from the operand, not the operator.
		/// </summary>
		[Serializable]
		internal sealed class UnaryExpressionSelector<c> : OptimizedClosures.FSharpFunc<c, UnaryOperator, Folded<Expression, Unit>, ImmutableArray<Position>, Unit> {
			internal static readonly UnaryExpressionSelector<c> Instance = new UnaryExpressionSelector<c>();

			[global::System.Diagnostics.DebuggerNonUserCode]
			internal UnaryExpressionSelector() {
			}

			public override Unit Invoke(c ctx, UnaryOperator op, Folded<Expression, Unit> eacc, ImmutableArray<Position> p) {
				// Passes the operand's folded value upward; for a node such as a negation of x,
				// the operator and positions are dropped and the value is whatever was already
				// folded for x.
				return eacc.ResultValue;
			}
		}

		/// <summary>
		/// Callback for an integer literal; n is not read, so zero, negative and extreme values all
		/// give unit with no range check.
		/// </summary>
		[Serializable]
		internal sealed class IntegerWalker<c> : OptimizedClosures.FSharpFunc<c, int, ImmutableArray<Position>, Unit> {
			internal static readonly IntegerWalker<c> Instance = new IntegerWalker<c>();

			[global::System.Diagnostics.DebuggerNonUserCode]
			internal IntegerWalker() {
			}

			public override Unit Invoke(c ctx, int n, ImmutableArray<Position> p) {
				return null;
			}
		}

		/// <summary>
		/// Position-only callback with the same shape as StartPositionWalker, also returning unit
		/// for any array.
		/// </summary>
		[Serializable]
		internal sealed class EndPositionWalker<c> : OptimizedClosures.FSharpFunc<c, ImmutableArray<Position>, Unit> {
			internal static readonly EndPositionWalker<c> Instance = new EndPositionWalker<c>();

			[global::System.Diagnostics.DebuggerNonUserCode]
			internal EndPositionWalker() {
			}

			public override Unit Invoke(c ctx, ImmutableArray<Position> p) {
				return null;
			}
		}

		/// <summary>
		/// String-and-position callback that returns unit regardless of the token text.
		/// </summary>
		[Serializable]
		internal sealed class StringTokenWalker<c> : OptimizedClosures.FSharpFunc<c, string, ImmutableArray<Position>, Unit> {
			internal static readonly StringTokenWalker<c> Instance = new StringTokenWalker<c>();

			[global::System.Diagnostics.DebuggerNonUserCode]
			internal StringTokenWalker() {
			}

			public override Unit Invoke(c ctx, string s, ImmutableArray<Position> p) {
				return null;
			}
		}

		/// <summary>
		/// String-and-position callback for a literal; d is not read, so escape content or a null
		/// value cannot affect the result.
		/// </summary>
		[Serializable]
		internal sealed class StringLiteralWalker<c> : OptimizedClosures.FSharpFunc<c, string, ImmutableArray<Position>, Unit> {
			internal static readonly StringLiteralWalker<c> Instance = new StringLiteralWalker<c>();

			[global::System.Diagnostics.DebuggerNonUserCode]
			internal StringLiteralWalker() {
			}

			public override Unit Invoke(c ctx, string d, ImmutableArray<Position> p) {
				return null;
			}
		}

		/// <summary>
		/// Selector for an expression tagged with an identifier: the identifier and positions are
		/// dropped and the inner expression's folded value is returned.
		/// </summary>
		[Serializable]
		internal sealed class IdentifiedExpressionSelector<c> : OptimizedClosures.FSharpFunc<c, Identifier, Folded<Expression, Unit>, ImmutableArray<Position>, Unit> {
			internal static readonly IdentifiedExpressionSelector<c> Instance = new IdentifiedExpressionSelector<c>();

			[global::System.Diagnostics.DebuggerNonUserCode]
			internal IdentifiedExpressionSelector() {
			}

			public override Unit Invoke(c ctx, Identifier id, Folded<Expression, Unit> eacc, ImmutableArray<Position> p) {
				// Returns exactly the child's ResultValue, so this node folds to the same value as
				// its inner expression.
				return eacc.ResultValue;
			}
		}

		/// <summary>
		/// Selector for a node wrapping one expression; it forwards that expression's folded value
		/// unchanged.
		/// </summary>
		[Serializable]
		internal sealed class ExpressionValueSelector<c> : OptimizedClosures.FSharpFunc<c, Folded<Expression, Unit>, ImmutableArray<Position>, Unit> {
			internal static readonly ExpressionValueSelector<c> Instance = new ExpressionValueSelector<c>();

			[global::System.Diagnostics.DebuggerNonUserCode]
			internal ExpressionValueSelector() {
			}

			public override Unit Invoke(c ctx, Folded<Expression, Unit> eacc, ImmutableArray<Position> p) {
				return eacc.ResultValue;
			}
		}

		/// <summary>
		/// String-and-position callback that returns unit whatever the name string holds.
		/// </summary>
		[Serializable]
		internal sealed class StringNameWalker<c> : OptimizedClosures.FSharpFunc<c, string, ImmutableArray<Position>, Unit> {
			internal static readonly StringNameWalker<c> Instance = new StringNameWalker<c>();

			[global::System.Diagnostics.DebuggerNonUserCode]
			internal StringNameWalker() {
			}

			public override Unit Invoke(c ctx, string n, ImmutableArray<Position> p) {
				return null;
			}
		}

		/// <summary>
		/// Callback joining a folded identifier with a folded qualified name; neither part is read,
		/// so names of any length fold to unit.
		/// </summary>
		[Serializable]
		internal sealed class QualifiedNameWalker<c> : OptimizedClosures.FSharpFunc<c, Folded<Identifier, Unit>, Folded<QualifiedName, Unit>, Unit> {
			internal static readonly QualifiedNameWalker<c> Instance = new QualifiedNameWalker<c>();

			[global::System.Diagnostics.DebuggerNonUserCode]
			internal QualifiedNameWalker() {
			}

			public override Unit Invoke(c ctx, Folded<Identifier, Unit> id1acc, Folded<QualifiedName, Unit> id2acc) {
				return null;
			}
		}

		/// <summary>
		/// Two-argument optimized closure taking the context and a raw, unfolded Identifier, and
		/// returning unit without inspecting it.
		/// </summary>
		[Serializable]
		internal sealed class IdentifierWalker<c> : OptimizedClosures.FSharpFunc<c, Identifier, Unit> {
			internal static readonly IdentifierWalker<c> Instance = new IdentifierWalker<c>();

			[global::System.Diagnostics.DebuggerNonUserCode]
			internal IdentifierWalker() {
			}

			public override Unit Invoke(c ctx, Identifier id) {
				return null;
			}
		}

		/// <summary>
		/// Another pair-of-expressions callback with positions; like the others of this shape it
		/// returns unit.
		/// </summary>
		[Serializable]
		internal sealed class ExpressionPairWalker<c> : OptimizedClosures.FSharpFunc<c, Folded<Expression, Unit>, Folded<Expression, Unit>, ImmutableArray<Position>, Unit> {
			internal static readonly ExpressionPairWalker<c> Instance = new ExpressionPairWalker<c>();

			[global::System.Diagnostics.DebuggerNonUserCode]
			internal ExpressionPairWalker() {
			}

			public override Unit Invoke(c ctx, Folded<Expression, Unit> e1acc, Folded<Expression, Unit> e2acc, ImmutableArray<Position> p) {
				return null;
			}
		}

		/// <summary>
		/// Callback pairing a folded head identifier with a folded identifier list; an empty list
		/// needs no special case, since neither argument is read.
		/// </summary>
		[Serializable]
		internal sealed class IdentifierListWalker<c> : OptimizedClosures.FSharpFunc<c, Folded<Identifier, Unit>, Folded<FSharpList<Identifier>, Unit>, Unit> {
			internal static readonly IdentifierListWalker<c> Instance = new IdentifierListWalker<c>();

			[global::System.Diagnostics.DebuggerNonUserCode]
			internal IdentifierListWalker() {
			}

			public override Unit Invoke(c ctx, Folded<Identifier, Unit> id1acc, Folded<FSharpList<Identifier>, Unit> id2acc) {
				return null;
			}
		}

		/// <summary>
		/// Context-only callback, identical in behaviour to ContextUnitAction: any context maps to
		/// unit.
		/// </summary>
		[Serializable]
		internal sealed class ContextAction<c> : FSharpFunc<c, Unit> {
			internal static readonly ContextAction<c> Instance = new ContextAction<c>();

			[global::System.Diagnostics.DebuggerNonUserCode]
			internal ContextAction() {
			}

			public override Unit Invoke(c ctx) {
				return null;
			}
		}

		/// <summary>
		/// Selector for a node wrapping one statement: the statement's folded value is returned and
		/// the positions are discarded.
		/// </summary>
		[Serializable]
		internal sealed class StatementResultSelector<c> : OptimizedClosures.FSharpFunc<c, Folded<Statement, Unit>, ImmutableArray<Position>, Unit> {
			internal static readonly StatementResultSelector<c> Instance = new StatementResultSelector<c>();

			[global::System.Diagnostics.DebuggerNonUserCode]
			internal StatementResultSelector() {
			}

			public override Unit Invoke(c ctx, Folded<Statement, Unit> sacc, ImmutableArray<Position> p) {
				return sacc.ResultValue;
			}
		}

		/// <summary>
		/// Position-only callback that returns unit for any array.
		/// </summary>
		[Serializable]
		internal sealed class PositionWalker<c> : OptimizedClosures.FSharpFunc<c, ImmutableArray<Position>, Unit> {
			internal static readonly PositionWalker<c> Instance = new PositionWalker<c>();

			[global::System.Diagnostics.DebuggerNonUserCode]
			internal PositionWalker() {
			}

			public override Unit Invoke(c ctx, ImmutableArray<Position> p) {
				return null;
			}
		}

		/// <summary>
		/// Selector that forwards a single expression child's ResultValue, discarding positions.
		/// </summary>
		[Serializable]
		internal sealed class ExpressionResultSelector<c> : OptimizedClosures.FSharpFunc<c, Folded<Expression, Unit>, ImmutableArray<Position>, Unit> {
			internal static readonly ExpressionResultSelector<c> Instance = new ExpressionResultSelector<c>();

			[global::System.Diagnostics.DebuggerNonUserCode]
			internal ExpressionResultSelector() {
			}

			public override Unit Invoke(c ctx, Folded<Expression, Unit> eacc, ImmutableArray<Position> p) {
				return eacc.ResultValue;
			}
		}

		/// <summary>
		/// Position-only callback with the same unit result as PositionWalker.
		/// </summary>
		[Serializable]
		internal sealed class MarkerWalker<c> : OptimizedClosures.FSharpFunc<c, ImmutableArray<Position>, Unit> {
			internal static readonly MarkerWalker<c> Instance = new MarkerWalker<c>();

			[global::System.Diagnostics.DebuggerNonUserCode]
			internal MarkerWalker() {
			}

			public override Unit Invoke(c ctx, ImmutableArray<Position> p) {
				return null;
			}
		}

		/// <summary>
		/// Callback for a node holding an expression and a statement; neither folded child is read
		/// and unit is returned.
		/// </summary>
		[Serializable]
		internal sealed class ExpressionStatementWalker<c> : OptimizedClosures.FSharpFunc<c, Folded<Expression, Unit>, Folded<Statement, Unit>, ImmutableArray<Position>, Unit> {
			internal static readonly ExpressionStatementWalker<c> Instance = new ExpressionStatementWalker<c>();

			[global::System.Diagnostics.DebuggerNonUserCode]
			internal ExpressionStatementWalker() {
			}

			public override Unit Invoke(c ctx, Folded<Expression, Unit> eacc, Folded<Statement, Unit> sacc, ImmutableArray<Position> p) {
				return null;
			}
		}

		/// <summary>
		/// Callback for a node with two expressions, a statement and positions, returning unit
		/// without reading any of them.
		/// </summary>
		[Serializable]
		internal sealed class ForEmitter<c> : OptimizedClosures.FSharpFunc<c, Folded<Expression, Unit>, Folded<Expression, Unit>, Folded<Statement, Unit>, ImmutableArray<Position>, Unit> {
			internal static readonly ForEmitter<c> Instance = new ForEmitter<c>();

			[global::System.Diagnostics.DebuggerNonUserCode]
			internal ForEmitter() {
			}

			public override Unit Invoke(c ctx, Folded<Expression, Unit> e1acc, Folded<Expression, Unit> e2acc, Folded<Statement, Unit> sacc, ImmutableArray<Position> p) {
				return null;
			}
		}

		/// <summary>
		/// Second stage of ForLoopFactory: holds the five values from the first application and
		/// still needs the body statement and positions.
		/// </summary>
		[Serializable]
		internal sealed class ForLoopClosure<c> : OptimizedClosures.FSharpFunc<Folded<Statement, Unit>, ImmutableArray<Position>, Unit> {
			/// <summary>
			/// The factory that created this closure, kept hidden from debugger views.
			/// </summary>
			[DebuggerBrowsable(DebuggerBrowsableState.Never)]
			public SuperCombiner.ForLoopFactory<c> Factory;

			public c ctx;

			public Folded<Expression, Unit> Start;

			public Folded<Expression, Unit> Limit;

			public ForDirection Direction;

			public Folded<Expression, Unit> Step;

			/// <summary>
			/// Argument order is fixed: e1acc becomes Start, e2acc Limit, d Direction and e3acc
			/// Step, matching the order in which ForLoopFactory receives them.
			/// </summary>
			[global::System.Diagnostics.DebuggerNonUserCode]
			internal ForLoopClosure(ForLoopFactory<c> factory, c ctx, Folded<Expression, Unit> e1acc, Folded<Expression, Unit> e2acc, ForDirection d, Folded<Expression, Unit> e3acc) {
				this.Factory = factory;
				this.ctx = ctx;
				this.Start = e1acc;
				this.Limit = e2acc;
				this.Direction = d;
				this.Step = e3acc;
			}

			/// <summary>
			/// Completes the loop callback by returning unit; the body, positions and stored fields
			/// do not change the result.
			/// </summary>
			public override Unit Invoke(Folded<Statement, Unit> sacc, ImmutableArray<Position> p) {
				return null;
			}
		}

		/// <summary>
		/// First stage of the for-loop callback: five arguments (context, start, limit, direction,
		/// step) return a curried function of body and then positions.
		/// </summary>
		[Serializable]
		internal sealed class ForLoopFactory<c> : OptimizedClosures.FSharpFunc<c, Folded<Expression, Unit>, Folded<Expression, Unit>, ForDirection, Folded<Expression, Unit>, FSharpFunc<Folded<Statement, Unit>, FSharpFunc<ImmutableArray<Position>, Unit>>> {
			internal static readonly ForLoopFactory<c> Instance = new ForLoopFactory<c>();

			[global::System.Diagnostics.DebuggerNonUserCode]
			internal ForLoopFactory() {
			}

			/// <summary>
			/// Declared return type is curried, but the object returned is a two-argument optimized
			/// closure, so a caller supplying body and positions together takes its fast path.
			/// </summary>
			[global::System.Diagnostics.DebuggerNonUserCode]
			public override FSharpFunc<Folded<Statement, Unit>, FSharpFunc<ImmutableArray<Position>, Unit>> Invoke(c ctx, Folded<Expression, Unit> e1acc, Folded<Expression, Unit> e2acc, ForDirection d, Folded<Expression, Unit> e3acc) {
				// Each call allocates a new ForLoopClosure, unlike the shared Instance singletons,
				// because the five captured arguments differ between calls.
				return new ForLoopClosure<c>(this, ctx, e1acc, e2acc, d, e3acc);
			}
		}
	}
}
