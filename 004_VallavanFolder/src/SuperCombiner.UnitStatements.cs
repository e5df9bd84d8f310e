/*
 * Supplies one handler per syntax shape for a fold whose result type is F# unit, so the value each
 * handler produces carries no information beyond visiting the node. Each handler is a sealed F#
 * function object. It receives a unit context, the already folded results of child nodes and, in
 * most cases, the node's source positions. Handlers with one folded child return that child's
 * ResultValue, most others return null, which is how F# represents unit at runtime. The for-loop
 * handler is split across two objects because its seven curried arguments exceed the five an
 * optimized closure accepts in one Invoke.
 */
using System;
using System.Collections.Immutable;
using Microsoft.FSharp.Collections;
using Microsoft.FSharp.Core;
using Vallavan.Syntax;

namespace Vallavan.Folder
{
	public static partial class SuperCombiner
	{
		/// <summary>
		/// Folds a statement block by handing back the folded result of its contents unchanged, so
		/// the block's value is its child's value.
		/// </summary>
		[Serializable]
		internal sealed class StatementBlockFolder : OptimizedClosures.FSharpFunc<Unit, Folded<Statement, Unit>, ImmutableArray<Position>, Unit>
		{
			internal StatementBlockFolder()
			{
			}

			public override Unit Invoke(Unit ctx, Folded<Statement, Unit> sacc, ImmutableArray<Position> p)
			{
				// ResultValue is the child's already computed unit. Returning it rather than null
				// ties the block's result to its child's while producing the same value.
				return sacc.ResultValue;
			}

			/// <summary>
			/// The class has no fields, so one shared readonly instance serves every call and
			/// cannot be replaced after type initialization.
			/// </summary>
			internal static readonly StatementBlockFolder StatementBlockFolderInstance = new StatementBlockFolder();
		}

		/// <summary>
		/// Takes both folded sides of an assignment plus the operator. None of them influences the
		/// result, which is unit.
		/// </summary>
		[Serializable]
		internal sealed class AssignmentFolder : OptimizedClosures.FSharpFunc<Unit, Folded<Expression, Unit>, AssignOperator, Folded<Expression, Unit>, ImmutableArray<Position>, Unit>
		{
			internal AssignmentFolder()
			{
			}

			public override Unit Invoke(Unit ctx, Folded<Expression, Unit> e1acc, AssignOperator op, Folded<Expression, Unit> e2acc, ImmutableArray<Position> p)
			{
				// F# compiles unit to null in .NET, so null is exactly the unit value callers of
				// an FSharpFunc ending in Unit expect.
				return null;
			}

			internal static readonly AssignmentFolder AssignmentFolderInstance = new AssignmentFolder();
		}

		/// <summary>
		/// Unlike most handlers here, this one takes no positions, only the context and one folded
		/// expression, whose unit result it passes on.
		/// </summary>
		[Serializable]
		internal sealed class ExpressionFolder : OptimizedClosures.FSharpFunc<Unit, Folded<Expression, Unit>, Unit>
		{
			internal ExpressionFolder()
			{
			}

			public override Unit Invoke(Unit ctx, Folded<Expression, Unit> eacc)
			{
				return eacc.ResultValue;
			}

			internal static readonly ExpressionFolder ExpressionFolderInstance = new ExpressionFolder();
		}

		/// <summary>
		/// Receives the folded condition and both branch results. With positions this makes five
		/// parameters, the most an OptimizedClosures.FSharpFunc supports in a single Invoke.
		/// </summary>
		[Serializable]
		internal sealed class IfElseFolder : OptimizedClosures.FSharpFunc<Unit, Folded<Expression, Unit>, Folded<Statement, Unit>, Folded<Statement, Unit>, ImmutableArray<Position>, Unit>
		{
			internal IfElseFolder()
			{
			}

			public override Unit Invoke(Unit ctx, Folded<Expression, Unit> eacc, Folded<Statement, Unit> s1acc, Folded<Statement, Unit> s2acc, ImmutableArray<Position> p)
			{
				return null;
			}

			internal static readonly IfElseFolder IfElseFolderInstance = new IfElseFolder();
		}

		/// <summary>
		/// Combines a folded expression with a folded statement and returns unit without reading
		/// either.
		/// </summary>
		[Serializable]
		internal sealed class ExpressionStatementFolder : OptimizedClosures.FSharpFunc<Unit, Folded<Expression, Unit>, Folded<Statement, Unit>, ImmutableArray<Position>, Unit>
		{
			internal ExpressionStatementFolder()
			{
			}

			public override Unit Invoke(Unit ctx, Folded<Expression, Unit> eacc, Folded<Statement, Unit> sacc, ImmutableArray<Position> p)
			{
				return null;
			}

			internal static readonly ExpressionStatementFolder ExpressionStatementFolderInstance = new ExpressionStatementFolder();
		}

		/// <summary>
		/// Receives the folded selector expression, the folded Case and the folded CaseElse. The
		/// result is unit whatever any of them hold.
		/// </summary>
		[Serializable]
		internal sealed class SelectCaseFolder : OptimizedClosures.FSharpFunc<Unit, Folded<Expression, Unit>, Folded<Case, Unit>, Folded<CaseElse, Unit>, ImmutableArray<Position>, Unit>
		{
			internal SelectCaseFolder()
			{
			}

			public override Unit Invoke(Unit ctx, Folded<Expression, Unit> eacc, Folded<Case, Unit> cacc, Folded<CaseElse, Unit> ceacc, ImmutableArray<Position> p)
			{
				return null;
			}

			internal static readonly SelectCaseFolder SelectCaseFolderInstance = new SelectCaseFolder();
		}

		/// <summary>
		/// Merges two folded Case results into one. With unit results there is nothing to combine,
		/// so the merge yields null.
		/// </summary>
		[Serializable]
		internal sealed class CaseMergeFolder : OptimizedClosures.FSharpFunc<Unit, Folded<Case, Unit>, Folded<Case, Unit>, ImmutableArray<Position>, Unit>
		{
			internal CaseMergeFolder()
			{
			}

			public override Unit Invoke(Unit ctx, Folded<Case, Unit> c1acc, Folded<Case, Unit> c2acc, ImmutableArray<Position> p)
			{
				return null;
			}

			internal static readonly CaseMergeFolder CaseMergeFolderInstance = new CaseMergeFolder();
		}

		/// <summary>
		/// A one-argument function from unit to unit. It derives from FSharpFunc directly because
		/// OptimizedClosures only adds multi-argument Invoke overloads.
		/// </summary>
		[Serializable]
		internal sealed class UnitThunkFolder : FSharpFunc<Unit, Unit>
		{
			internal UnitThunkFolder()
			{
			}

			public override Unit Invoke(Unit ctx)
			{
				return null;
			}

			internal static readonly UnitThunkFolder UnitThunkFolderInstance = new UnitThunkFolder();
		}

		/// <summary>
		/// Takes one folded expression and one folded statement with positions and yields unit.
		/// </summary>
		[Serializable]
		internal sealed class LoopBodyFolder : OptimizedClosures.FSharpFunc<Unit, Folded<Expression, Unit>, Folded<Statement, Unit>, ImmutableArray<Position>, Unit>
		{
			internal LoopBodyFolder()
			{
			}

			public override Unit Invoke(Unit ctx, Folded<Expression, Unit> eacc, Folded<Statement, Unit> sacc, ImmutableArray<Position> p)
			{
				return null;
			}

			internal static readonly LoopBodyFolder LoopBodyFolderInstance = new LoopBodyFolder();
		}

		/// <summary>
		/// Same shape as UnitThunkFolder: a unit-to-unit function with a single shared instance.
		/// </summary>
		[Serializable]
		internal sealed class EmptyThunkFolder : FSharpFunc<Unit, Unit>
		{
			internal EmptyThunkFolder()
			{
			}

			public override Unit Invoke(Unit ctx)
			{
				return null;
			}

			internal static readonly EmptyThunkFolder EmptyThunkFolderInstance = new EmptyThunkFolder();
		}

		/// <summary>
		/// Passes the folded statement's unit result through, identically to StatementBlockFolder.
		/// </summary>
		[Serializable]
		internal sealed class StatementFolder : OptimizedClosures.FSharpFunc<Unit, Folded<Statement, Unit>, ImmutableArray<Position>, Unit>
		{
			internal StatementFolder()
			{
			}

			public override Unit Invoke(Unit ctx, Folded<Statement, Unit> sacc, ImmutableArray<Position> p)
			{
				return sacc.ResultValue;
			}

			internal static readonly StatementFolder StatementFolderInstance = new StatementFolder();
		}

		/// <summary>
		/// Parameter order here is expression then statement. StatementExpressionFolder below takes
		/// them the other way round, so the two are not interchangeable.
		/// </summary>
		[Serializable]
		internal sealed class ExpressionBodyFolder : OptimizedClosures.FSharpFunc<Unit, Folded<Expression, Unit>, Folded<Statement, Unit>, ImmutableArray<Position>, Unit>
		{
			internal ExpressionBodyFolder()
			{
			}

			public override Unit Invoke(Unit ctx, Folded<Expression, Unit> eacc, Folded<Statement, Unit> sacc, ImmutableArray<Position> p)
			{
				return null;
			}

			internal static readonly ExpressionBodyFolder ExpressionBodyFolderInstance = new ExpressionBodyFolder();
		}

		/// <summary>
		/// Folded statement first, folded expression second, then positions. The result is unit.
		/// </summary>
		[Serializable]
		internal sealed class StatementExpressionFolder : OptimizedClosures.FSharpFunc<Unit, Folded<Statement, Unit>, Folded<Expression, Unit>, ImmutableArray<Position>, Unit>
		{
			internal StatementExpressionFolder()
			{
			}

			public override Unit Invoke(Unit ctx, Folded<Statement, Unit> sacc, Folded<Expression, Unit> eacc, ImmutableArray<Position> p)
			{
				return null;
			}

			internal static readonly StatementExpressionFolder StatementExpressionFolderInstance = new StatementExpressionFolder();
		}

		/// <summary>
		/// The for-loop handler is curried over seven arguments: context, three folded expressions,
		/// the direction, then the folded body and positions. Invoke accepts the first five and
		/// returns a closure that takes the remaining two.
		/// </summary>
		[Serializable]
		internal sealed class ForLoopFolder : OptimizedClosures.FSharpFunc<Unit, Folded<Expression, Unit>, Folded<Expression, Unit>, ForDirection, Folded<Expression, Unit>, FSharpFunc<Folded<Statement, Unit>, FSharpFunc<ImmutableArray<Position>, Unit>>>
		{
			internal ForLoopFolder()
			{
			}

			public override FSharpFunc<Folded<Statement, Unit>, FSharpFunc<ImmutableArray<Position>, Unit>> Invoke(Unit ctx, Folded<Expression, Unit> e1acc, Folded<Expression, Unit> e2acc, ForDirection d, Folded<Expression, Unit> e3acc)
			{
				// A new closure is allocated on every call because it captures this call's
				// arguments. Applying the returned function to a folded body and positions then
				// completes the seven-argument application and yields unit.
				return new ForLoopBodyClosure(this, ctx, e1acc, e2acc, d, e3acc);
			}

			/// <summary>
			/// This singleton is stateless, unlike the closures it hands out, which each carry one
			/// call's arguments.
			/// </summary>
			internal static readonly ForLoopFolder ForLoopFolderInstance = new ForLoopFolder();
		}

		/// <summary>
		/// Holds the first five for-loop arguments between the two stages of application. Having
		/// per-call state, it has no static instance and is created only by ForLoopFolder.
		/// </summary>
		[Serializable]
		internal sealed class ForLoopBodyClosure : OptimizedClosures.FSharpFunc<Folded<Statement, Unit>, ImmutableArray<Position>, Unit>
		{
			/// <summary>
			/// Refers back to the folder that created this closure.
			/// </summary>
			public ForLoopFolder Factory;
			public Unit ctx;
			/// <summary>
			/// The three folded expressions are stored in the order they were passed, with the
			/// direction between the second and third.
			/// </summary>
			public Folded<Expression, Unit> FirstAccumulator;
			public Folded<Expression, Unit> SecondAccumulator;
			public ForDirection Direction;
			public Folded<Expression, Unit> ThirdAccumulator;

			internal ForLoopBodyClosure(ForLoopFolder factory, Unit ctx, Folded<Expression, Unit> e1acc, Folded<Expression, Unit> e2acc, ForDirection d, Folded<Expression, Unit> e3acc)
			{
				Factory = factory;
				this.ctx = ctx;
				FirstAccumulator = e1acc;
				SecondAccumulator = e2acc;
				Direction = d;
				ThirdAccumulator = e3acc;
			}

			/// <summary>
			/// Receives the sixth and seventh arguments. The captured fields are reachable here,
			/// but the result is unit regardless of them.
			/// </summary>
			public override Unit Invoke(Folded<Statement, Unit> sacc, ImmutableArray<Position> p)
			{
				return null;
			}
		}

		/// <summary>
		/// Takes two folded expressions, a folded statement and positions, five parameters in one
		/// Invoke, and yields unit.
		/// </summary>
		[Serializable]
		internal sealed class ExpressionPairStatementFolder : OptimizedClosures.FSharpFunc<Unit, Folded<Expression, Unit>, Folded<Expression, Unit>, Folded<Statement, Unit>, ImmutableArray<Position>, Unit>
		{
			internal ExpressionPairStatementFolder()
			{
			}

			public override Unit Invoke(Unit ctx, Folded<Expression, Unit> e1acc, Folded<Expression, Unit> e2acc, Folded<Statement, Unit> sacc, ImmutableArray<Position> p)
			{
				return null;
			}

			internal static readonly ExpressionPairStatementFolder ExpressionPairStatementFolderInstance = new ExpressionPairStatementFolder();
		}

		/// <summary>
		/// Same signature as LoopBodyFolder and ExpressionBodyFolder: one folded expression, one
		/// folded statement, positions, unit result.
		/// </summary>
		[Serializable]
		internal sealed class ReturnFolder : OptimizedClosures.FSharpFunc<Unit, Folded<Expression, Unit>, Folded<Statement, Unit>, ImmutableArray<Position>, Unit>
		{
			internal ReturnFolder()
			{
			}

			public override Unit Invoke(Unit ctx, Folded<Expression, Unit> eacc, Folded<Statement, Unit> sacc, ImmutableArray<Position> p)
			{
				return null;
			}

			internal static readonly ReturnFolder ReturnFolderInstance = new ReturnFolder();
		}

		/// <summary>
		/// Has no folded children at all, only the context and positions, so the only result it can
		/// give is unit.
		/// </summary>
		[Serializable]
		internal sealed class PositionThunkFolder : OptimizedClosures.FSharpFunc<Unit, ImmutableArray<Position>, Unit>
		{
			internal PositionThunkFolder()
			{
			}

			public override Unit Invoke(Unit ctx, ImmutableArray<Position> p)
			{
				return null;
			}

			internal static readonly PositionThunkFolder PositionThunkFolderInstance = new PositionThunkFolder();
		}

		/// <summary>
		/// Passes the single folded expression's result through and ignores the positions.
		/// </summary>
		[Serializable]
		internal sealed class ExpressionValueFolder : OptimizedClosures.FSharpFunc<Unit, Folded<Expression, Unit>, ImmutableArray<Position>, Unit>
		{
			internal ExpressionValueFolder()
			{
			}

			public override Unit Invoke(Unit ctx, Folded<Expression, Unit> eacc, ImmutableArray<Position> p)
			{
				return eacc.ResultValue;
			}

			internal static readonly ExpressionValueFolder ExpressionValueFolderInstance = new ExpressionValueFolder();
		}

		/// <summary>
		/// Same shape and result as PositionThunkFolder, exposed as a separate instance.
		/// </summary>
		[Serializable]
		internal sealed class PositionUnitFolder : OptimizedClosures.FSharpFunc<Unit, ImmutableArray<Position>, Unit>
		{
			internal PositionUnitFolder()
			{
			}

			public override Unit Invoke(Unit ctx, ImmutableArray<Position> p)
			{
				return null;
			}

			internal static readonly PositionUnitFolder PositionUnitFolderInstance = new PositionUnitFolder();
		}

		/// <summary>
		/// Passes the folded statement's result through, as StatementBlockFolder and
		/// StatementFolder do.
		/// </summary>
		[Serializable]
		internal sealed class StatementSequenceFolder : OptimizedClosures.FSharpFunc<Unit, Folded<Statement, Unit>, ImmutableArray<Position>, Unit>
		{
			internal StatementSequenceFolder()
			{
			}

			public override Unit Invoke(Unit ctx, Folded<Statement, Unit> sacc, ImmutableArray<Position> p)
			{
				return sacc.ResultValue;
			}

			internal static readonly StatementSequenceFolder StatementSequenceFolderInstance = new StatementSequenceFolder();
		}

		/// <summary>
		/// A further unit-to-unit function built directly on FSharpFunc with one shared instance.
		/// </summary>
		[Serializable]
		internal sealed class ResetThunkFolder : FSharpFunc<Unit, Unit>
		{
			internal ResetThunkFolder()
			{
			}

			public override Unit Invoke(Unit ctx)
			{
				return null;
			}

			internal static readonly ResetThunkFolder ResetThunkFolderInstance = new ResetThunkFolder();
		}

		/// <summary>
		/// Combines a folded identifier with a folded list of identifiers. Neither is read and the
		/// result is unit.
		/// </summary>
		[Serializable]
		internal sealed class IdentifierListFolder2 : OptimizedClosures.FSharpFunc<Unit, Folded<Identifier, Unit>, Folded<FSharpList<Identifier>, Unit>, Unit>
		{
			internal IdentifierListFolder2()
			{
			}

			public override Unit Invoke(Unit ctx, Folded<Identifier, Unit> id1acc, Folded<FSharpList<Identifier>, Unit> id2acc)
			{
				return null;
			}

			internal static readonly IdentifierListFolder2 IdentifierListFolderInstance = new IdentifierListFolder2();
		}

		/// <summary>
		/// Combines two folded expressions with positions and returns unit.
		/// </summary>
		[Serializable]
		internal sealed class ExpressionPairFolder : OptimizedClosures.FSharpFunc<Unit, Folded<Expression, Unit>, Folded<Expression, Unit>, ImmutableArray<Position>, Unit>
		{
			internal ExpressionPairFolder()
			{
			}

			public override Unit Invoke(Unit ctx, Folded<Expression, Unit> e1acc, Folded<Expression, Unit> e2acc, ImmutableArray<Position> p)
			{
				return null;
			}

			internal static readonly ExpressionPairFolder ExpressionPairFolderInstance = new ExpressionPairFolder();
		}

		/// <summary>
		/// Receives a raw Identifier, not a folded one, so there is no child result to pass on and
		/// null is returned.
		/// </summary>
		[Serializable]
		internal sealed class IdentifierFolder : OptimizedClosures.FSharpFunc<Unit, Identifier, Unit>
		{
			internal IdentifierFolder()
			{
			}

			public override Unit Invoke(Unit ctx, Identifier id)
			{
				return null;
			}

			internal static readonly IdentifierFolder IdentifierFolderInstance = new IdentifierFolder();
		}

		/// <summary>
		/// Pairs a folded identifier with a folded QualifiedName and produces unit.
		/// </summary>
		[Serializable]
		internal sealed class QualifiedNameFolder : OptimizedClosures.FSharpFunc<Unit, Folded<Identifier, Unit>, Folded<QualifiedName, Unit>, Unit>
		{
			internal QualifiedNameFolder()
			{
			}

			public override Unit Invoke(Unit ctx, Folded<Identifier, Unit> id1acc, Folded<QualifiedName, Unit> id2acc)
			{
				return null;
			}

			internal static readonly QualifiedNameFolder QualifiedNameFolderInstance = new QualifiedNameFolder();
		}

		/// <summary>
		/// Receives a plain string and positions rather than folded children, and returns unit.
		/// </summary>
		[Serializable]
		internal sealed class NameFolder : OptimizedClosures.FSharpFunc<Unit, string, ImmutableArray<Position>, Unit>
		{
			internal NameFolder()
			{
			}

			public override Unit Invoke(Unit ctx, string n, ImmutableArray<Position> p)
			{
				return null;
			}

			internal static readonly NameFolder NameFolderInstance = new NameFolder();
		}

		/// <summary>
		/// Returns the folded expression's unit result, ignoring positions.
		/// </summary>
		[Serializable]
		internal sealed class ExpressionSequenceFolder : OptimizedClosures.FSharpFunc<Unit, Folded<Expression, Unit>, ImmutableArray<Position>, Unit>
		{
			internal ExpressionSequenceFolder()
			{
			}

			public override Unit Invoke(Unit ctx, Folded<Expression, Unit> eacc, ImmutableArray<Position> p)
			{
				return eacc.ResultValue;
			}

			internal static readonly ExpressionSequenceFolder ExpressionSequenceFolderInstance = new ExpressionSequenceFolder();
		}

		/// <summary>
		/// Mixes a raw Identifier with a folded expression. Only the folded expression has a
		/// result, so that is what is returned.
		/// </summary>
		[Serializable]
		internal sealed class IdentifierExpressionFolder : OptimizedClosures.FSharpFunc<Unit, Identifier, Folded<Expression, Unit>, ImmutableArray<Position>, Unit>
		{
			internal IdentifierExpressionFolder()
			{
			}

			public override Unit Invoke(Unit ctx, Identifier id, Folded<Expression, Unit> eacc, ImmutableArray<Position> p)
			{
				return eacc.ResultValue;
			}

			internal static readonly IdentifierExpressionFolder IdentifierExpressionFolderInstance = new IdentifierExpressionFolder();
		}

		/// <summary>
		/// Receives a plain string and positions, like NameFolder, and returns unit.
		/// </summary>
		[Serializable]
		internal sealed class DirectiveFolder : OptimizedClosures.FSharpFunc<Unit, string, ImmutableArray<Position>, Unit>
		{
			internal DirectiveFolder()
			{
			}

			public override Unit Invoke(Unit ctx, string d, ImmutableArray<Position> p)
			{
				return null;
			}

			internal static readonly DirectiveFolder DirectiveFolderInstance = new DirectiveFolder();
		}
	}
}
