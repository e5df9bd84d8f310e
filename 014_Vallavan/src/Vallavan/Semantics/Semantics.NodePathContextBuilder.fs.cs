/*
 * Supplies the callbacks that build a sequence of results of type r while a syntax tree is folded,
 * each one an F# function object that takes the node's NodePath first. Combining callbacks receive
 * Folded values for a node's parts and join their Result sequences with Seq.append in the order
 * the parameters are declared. Leaf callbacks ignore their inputs and return the sequence captured
 * when they were constructed. Combiners hold no state, so each is shared through a static Instance
 * per type argument. The for-loop combiner takes seven arguments, so it returns a ForLoopPartial
 * that holds the first five until the statement result and positions arrive.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Collections.Immutable;
using System.Diagnostics;
using System.Linq;
using System.Runtime.CompilerServices;
using Microsoft.FSharp.Collections;
using Microsoft.FSharp.Core;
using Microsoft.FSharp.Core.CompilerServices;
using Vallavan.Folder;
using Vallavan.Syntax;

#nullable disable
namespace Vallavan.Semantics;

using NodePath = Vallavan.Semantics.SemanticAnalysis.NodePath;

public static partial class NodePathContextBuilder
{
	internal sealed partial class CaseResultAppender<r> : OptimizedClosures.FSharpFunc<NodePath, Folded<Case, IEnumerable<r>>, Folded<Case, IEnumerable<r>>, ImmutableArray<Position>, IEnumerable<r>>
	{
		/// <summary>
		/// Seq.append is lazy, so nothing is enumerated here. The returned sequence yields every
		/// item of the first case's result before any item of the second's, and ctx and p play no
		/// part in the output.
		/// </summary>
		public override IEnumerable<r> Invoke(NodePath ctx, Folded<Case, IEnumerable<r>> c1acc, Folded<Case, IEnumerable<r>> c2acc, ImmutableArray<Position> p)
			=> SeqModule.Append<r>(c1acc.Result, c2acc.Result);

		/// <summary>
		/// The class holds no fields, so one object per element type r can serve every call. Each
		/// closed generic type gets its own copy of this static field.
		/// </summary>
		internal static readonly CaseResultAppender<r> Instance = new CaseResultAppender<r>();
	}

	/// <summary>
	/// Leaf callback that takes only the NodePath. Every node it handles contributes the same
	/// sequence object passed to the constructor, whatever its path.
	/// </summary>
	[Serializable]
	internal sealed class ReturnInitialPath<r> : FSharpFunc<NodePath, IEnumerable<r>>
	{
		[DebuggerBrowsable(DebuggerBrowsableState.Never)]
		public IEnumerable<r> initial;

		[DebuggerNonUserCode]
		internal ReturnInitialPath(IEnumerable<r> initial)
		{
			// The stored sequence is returned as is on each Invoke, so it is enumerated afresh by
			// every consumer of the combined result.
			this.initial = initial;
		}

		public override IEnumerable<r> Invoke(NodePath ctx) => this.initial;
	}

	/// <summary>
	/// The expression result always precedes the statement result. Swapping the two parameters
	/// would change the order in which items are enumerated, but not which items appear.
	/// </summary>
	[Serializable]
	internal sealed class AppendExpressionThenStatement<r> : OptimizedClosures.FSharpFunc<NodePath, Folded<Expression, IEnumerable<r>>, Folded<Statement, IEnumerable<r>>, ImmutableArray<Position>, IEnumerable<r>>
	{
		[DebuggerNonUserCode]
		internal AppendExpressionThenStatement() { }

		public override IEnumerable<r> Invoke(NodePath ctx, Folded<Expression, IEnumerable<r>> eacc, Folded<Statement, IEnumerable<r>> sacc, ImmutableArray<Position> p)
			=> SeqModule.Append<r>(eacc.Result, sacc.Result);

		internal static readonly AppendExpressionThenStatement<r> Instance = new AppendExpressionThenStatement<r>();
	}

	/// <summary>
	/// Same shape as ReturnInitialPath: it returns the captured sequence and ignores the path.
	/// </summary>
	[Serializable]
	internal sealed class ReturnInitialSequence<r> : FSharpFunc<NodePath, IEnumerable<r>>
	{
		[DebuggerBrowsable(DebuggerBrowsableState.Never)]
		public IEnumerable<r> initial;

		[DebuggerNonUserCode]
		internal ReturnInitialSequence(IEnumerable<r> initial)
		{
			this.initial = initial;
		}

		public override IEnumerable<r> Invoke(NodePath ctx) => this.initial;
	}

	/// <summary>
	/// Pass-through for a node whose only folded part is a statement. The positions and path are
	/// dropped and the statement's result is returned unchanged.
	/// </summary>
	[Serializable]
	internal sealed class ReturnStatementResult<r> : OptimizedClosures.FSharpFunc<NodePath, Folded<Statement, IEnumerable<r>>, ImmutableArray<Position>, IEnumerable<r>>
	{
		[DebuggerNonUserCode]
		internal ReturnStatementResult() { }

		public override IEnumerable<r> Invoke(NodePath ctx, Folded<Statement, IEnumerable<r>> sacc, ImmutableArray<Position> p) => sacc.Result;

		internal static readonly ReturnStatementResult<r> Instance = new ReturnStatementResult<r>();
	}

	[Serializable]
	internal sealed class AppendExpressionAndStatement<r> : OptimizedClosures.FSharpFunc<NodePath, Folded<Expression, IEnumerable<r>>, Folded<Statement, IEnumerable<r>>, ImmutableArray<Position>, IEnumerable<r>>
	{
		[DebuggerNonUserCode]
		internal AppendExpressionAndStatement() { }

		public override IEnumerable<r> Invoke(NodePath ctx, Folded<Expression, IEnumerable<r>> eacc, Folded<Statement, IEnumerable<r>> sacc, ImmutableArray<Position> p)
			=> SeqModule.Append<r>(eacc.Result, sacc.Result);

		internal static readonly AppendExpressionAndStatement<r> Instance = new AppendExpressionAndStatement<r>();
	}

	/// <summary>
	/// The order is reversed from the expression-first combiners: the statement's items come first,
	/// then the expression's. For example, statement [s] and expression [e] give s, e.
	/// </summary>
	[Serializable]
	internal sealed class AppendStatementThenExpression<r> : OptimizedClosures.FSharpFunc<NodePath, Folded<Statement, IEnumerable<r>>, Folded<Expression, IEnumerable<r>>, ImmutableArray<Position>, IEnumerable<r>>
	{
		[DebuggerNonUserCode]
		internal AppendStatementThenExpression() { }

		public override IEnumerable<r> Invoke(NodePath ctx, Folded<Statement, IEnumerable<r>> sacc, Folded<Expression, IEnumerable<r>> eacc, ImmutableArray<Position> p)
			=> SeqModule.Append<r>(sacc.Result, eacc.Result);

		internal static readonly AppendStatementThenExpression<r> Instance = new AppendStatementThenExpression<r>();
	}

	/// <summary>
	/// The OptimizedClosures base classes in FSharp.Core accept at most five arguments. This
	/// seven-argument combiner therefore takes the three expression results and the direction
	/// first, and returns a function of the remaining statement result and positions.
	/// </summary>
	[Serializable]
	internal sealed class ForLoopFolder<r> : OptimizedClosures.FSharpFunc<NodePath, Folded<Expression, IEnumerable<r>>, Folded<Expression, IEnumerable<r>>, ForDirection, Folded<Expression, IEnumerable<r>>, FSharpFunc<Folded<Statement, IEnumerable<r>>, FSharpFunc<ImmutableArray<Position>, IEnumerable<r>>>>
	{
		[DebuggerNonUserCode]
		internal ForLoopFolder() { }

		/// <summary>
		/// Allocates a new ForLoopPartial on every call because it captures values specific to that
		/// call. The loop's result exists only once the returned function is applied to the body
		/// result and positions.
		/// </summary>
		[DebuggerNonUserCode]
		public override FSharpFunc<Folded<Statement, IEnumerable<r>>, FSharpFunc<ImmutableArray<Position>, IEnumerable<r>>> Invoke(NodePath ctx, Folded<Expression, IEnumerable<r>> e1acc, Folded<Expression, IEnumerable<r>> e2acc, ForDirection d, Folded<Expression, IEnumerable<r>> e3acc)
			=> new ForLoopPartial<r>(this, ctx, e1acc, e2acc, d, e3acc);

		internal static readonly ForLoopFolder<r> Instance = new ForLoopFolder<r>();
	}

	/// <summary>
	/// Finishes the for-loop combination using the five values captured from ForLoopFolder.Invoke,
	/// which fill the fields below.
	/// </summary>
	[Serializable]
	internal sealed class ForLoopPartial<r> : OptimizedClosures.FSharpFunc<Folded<Statement, IEnumerable<r>>, ImmutableArray<Position>, IEnumerable<r>>
	{
		[DebuggerBrowsable(DebuggerBrowsableState.Never)]
		public ForLoopFolder<r> Owner;
		public NodePath ctx;
		public Folded<Expression, IEnumerable<r>> FirstExpression;
		public Folded<Expression, IEnumerable<r>> SecondExpression;
		public ForDirection Direction;
		public Folded<Expression, IEnumerable<r>> ThirdExpression;

		[DebuggerNonUserCode]
		internal ForLoopPartial(ForLoopFolder<r> owner, NodePath ctx, Folded<Expression, IEnumerable<r>> e1acc, Folded<Expression, IEnumerable<r>> e2acc, ForDirection d, Folded<Expression, IEnumerable<r>> e3acc)
		{
			this.Owner = owner;
			this.ctx = ctx;
			this.FirstExpression = e1acc;
			this.SecondExpression = e2acc;
			this.Direction = d;
			this.ThirdExpression = e3acc;
		}

		/// <summary>
		/// Yields the first, second and third expression results in that order, then the body's.
		/// For example, [a], [], [c] and body [d] give a, c, d, since an empty part adds nothing.
		/// The nested appends are built from the inside out, so enumeration starts with the first
		/// expression. The positions argument does not affect the result.
		/// </summary>
		public override IEnumerable<r> Invoke(Folded<Statement, IEnumerable<r>> sacc, ImmutableArray<Position> p)
		{
			Folded<Expression, IEnumerable<r>> e1acc1 = this.FirstExpression;
			return SeqModule.Append<r>(SeqModule.Append<r>(SeqModule.Append<r>(e1acc1.Result, this.SecondExpression.Result), this.ThirdExpression.Result), sacc.Result);
		}
	}

	/// <summary>
	/// Two expression results followed by the statement result. For example, [x], [y] and [z] give
	/// x, y, z.
	/// </summary>
	[Serializable]
	internal sealed class AppendTwoExpressionsThenStatement<r> : OptimizedClosures.FSharpFunc<NodePath, Folded<Expression, IEnumerable<r>>, Folded<Expression, IEnumerable<r>>, Folded<Statement, IEnumerable<r>>, ImmutableArray<Position>, IEnumerable<r>>
	{
		[DebuggerNonUserCode]
		internal AppendTwoExpressionsThenStatement() { }

		public override IEnumerable<r> Invoke(NodePath ctx, Folded<Expression, IEnumerable<r>> e1acc, Folded<Expression, IEnumerable<r>> e2acc, Folded<Statement, IEnumerable<r>> sacc, ImmutableArray<Position> p)
			=> SeqModule.Append<r>(SeqModule.Append<r>(e1acc.Result, e2acc.Result), sacc.Result);

		internal static readonly AppendTwoExpressionsThenStatement<r> Instance = new AppendTwoExpressionsThenStatement<r>();
	}

	[Serializable]
	internal sealed class AppendExpressionThenStatementAlt<r> : OptimizedClosures.FSharpFunc<NodePath, Folded<Expression, IEnumerable<r>>, Folded<Statement, IEnumerable<r>>, ImmutableArray<Position>, IEnumerable<r>>
	{
		[DebuggerNonUserCode]
		internal AppendExpressionThenStatementAlt() { }

		public override IEnumerable<r> Invoke(NodePath ctx, Folded<Expression, IEnumerable<r>> eacc, Folded<Statement, IEnumerable<r>> sacc, ImmutableArray<Position> p)
			=> SeqModule.Append<r>(eacc.Result, sacc.Result);

		internal static readonly AppendExpressionThenStatementAlt<r> Instance = new AppendExpressionThenStatementAlt<r>();
	}

	/// <summary>
	/// Leaf for nodes that carry only positions. The captured sequence is returned regardless of p.
	/// </summary>
	[Serializable]
	internal sealed class ReturnInitialForPositions<r> : OptimizedClosures.FSharpFunc<NodePath, ImmutableArray<Position>, IEnumerable<r>>
	{
		[DebuggerBrowsable(DebuggerBrowsableState.Never)]
		public IEnumerable<r> initial;

		[DebuggerNonUserCode]
		internal ReturnInitialForPositions(IEnumerable<r> initial)
		{
			this.initial = initial;
		}

		public override IEnumerable<r> Invoke(NodePath ctx, ImmutableArray<Position> p) => this.initial;
	}

	/// <summary>
	/// Pass-through for a node with a single expression part. Its folded result becomes the node's
	/// result untouched.
	/// </summary>
	[Serializable]
	internal sealed class ReturnExpressionResult<r> : OptimizedClosures.FSharpFunc<NodePath, Folded<Expression, IEnumerable<r>>, ImmutableArray<Position>, IEnumerable<r>>
	{
		[DebuggerNonUserCode]
		internal ReturnExpressionResult() { }

		public override IEnumerable<r> Invoke(NodePath ctx, Folded<Expression, IEnumerable<r>> eacc, ImmutableArray<Position> p) => eacc.Result;

		internal static readonly ReturnExpressionResult<r> Instance = new ReturnExpressionResult<r>();
	}

	[Serializable]
	internal sealed class ReturnInitialForPositionsAlt<r> : OptimizedClosures.FSharpFunc<NodePath, ImmutableArray<Position>, IEnumerable<r>>
	{
		[DebuggerBrowsable(DebuggerBrowsableState.Never)]
		public IEnumerable<r> initial;

		[DebuggerNonUserCode]
		internal ReturnInitialForPositionsAlt(IEnumerable<r> initial)
		{
			this.initial = initial;
		}

		public override IEnumerable<r> Invoke(NodePath ctx, ImmutableArray<Position> p) => this.initial;
	}

	[Serializable]
	internal sealed class ReturnStatementResultAlt<r> : OptimizedClosures.FSharpFunc<NodePath, Folded<Statement, IEnumerable<r>>, ImmutableArray<Position>, IEnumerable<r>>
	{
		[DebuggerNonUserCode]
		internal ReturnStatementResultAlt() { }

		public override IEnumerable<r> Invoke(NodePath ctx, Folded<Statement, IEnumerable<r>> sacc, ImmutableArray<Position> p) => sacc.Result;

		internal static readonly ReturnStatementResultAlt<r> Instance = new ReturnStatementResultAlt<r>();
	}

	/// <summary>
	/// Leaf for path-only nodes. It behaves like ReturnInitialPath and keeps its own captured
	/// sequence.
	/// </summary>
	[Serializable]
	internal sealed class ReturnInitialPathAlt<r> : FSharpFunc<NodePath, IEnumerable<r>>
	{
		[DebuggerBrowsable(DebuggerBrowsableState.Never)]
		public IEnumerable<r> initial;

		[DebuggerNonUserCode]
		internal ReturnInitialPathAlt(IEnumerable<r> initial)
		{
			this.initial = initial;
		}

		public override IEnumerable<r> Invoke(NodePath ctx) => this.initial;
	}

	/// <summary>
	/// Unlike most combiners here, it takes no positions. The single identifier's items precede
	/// those folded from the identifier list.
	/// </summary>
	[Serializable]
	internal sealed class AppendIdentifierThenList<r> : OptimizedClosures.FSharpFunc<NodePath, Folded<Identifier, IEnumerable<r>>, Folded<FSharpList<Identifier>, IEnumerable<r>>, IEnumerable<r>>
	{
		[DebuggerNonUserCode]
		internal AppendIdentifierThenList() { }

		public override IEnumerable<r> Invoke(NodePath ctx, Folded<Identifier, IEnumerable<r>> id1acc, Folded<FSharpList<Identifier>, IEnumerable<r>> id2acc)
			=> SeqModule.Append<r>(id1acc.Result, id2acc.Result);

		internal static readonly AppendIdentifierThenList<r> Instance = new AppendIdentifierThenList<r>();
	}

	/// <summary>
	/// First expression's items, then the second's. For example, [p, q] and [r] give p, q, r.
	/// </summary>
	[Serializable]
	internal sealed class AppendTwoExpressions<r> : OptimizedClosures.FSharpFunc<NodePath, Folded<Expression, IEnumerable<r>>, Folded<Expression, IEnumerable<r>>, ImmutableArray<Position>, IEnumerable<r>>
	{
		[DebuggerNonUserCode]
		internal AppendTwoExpressions() { }

		public override IEnumerable<r> Invoke(NodePath ctx, Folded<Expression, IEnumerable<r>> e1acc, Folded<Expression, IEnumerable<r>> e2acc, ImmutableArray<Position> p)
			=> SeqModule.Append<r>(e1acc.Result, e2acc.Result);

		internal static readonly AppendTwoExpressions<r> Instance = new AppendTwoExpressions<r>();
	}

	/// <summary>
	/// Leaf for a bare identifier. The identifier value is ignored and the captured sequence
	/// returned.
	/// </summary>
	[Serializable]
	internal sealed class ReturnInitialForIdentifier<r> : OptimizedClosures.FSharpFunc<NodePath, Identifier, IEnumerable<r>>
	{
		[DebuggerBrowsable(DebuggerBrowsableState.Never)]
		public IEnumerable<r> initial;

		[DebuggerNonUserCode]
		internal ReturnInitialForIdentifier(IEnumerable<r> initial)
		{
			this.initial = initial;
		}

		public override IEnumerable<r> Invoke(NodePath ctx, Identifier id) => this.initial;
	}

	/// <summary>
	/// The head identifier's items come before those of the rest of the qualified name, so a name's
	/// parts are enumerated in the same order as the arguments.
	/// </summary>
	[Serializable]
	internal sealed class AppendIdentifierThenQualifiedName<r> : OptimizedClosures.FSharpFunc<NodePath, Folded<Identifier, IEnumerable<r>>, Folded<QualifiedName, IEnumerable<r>>, IEnumerable<r>>
	{
		[DebuggerNonUserCode]
		internal AppendIdentifierThenQualifiedName() { }

		public override IEnumerable<r> Invoke(NodePath ctx, Folded<Identifier, IEnumerable<r>> id1acc, Folded<QualifiedName, IEnumerable<r>> id2acc)
			=> SeqModule.Append<r>(id1acc.Result, id2acc.Result);

		internal static readonly AppendIdentifierThenQualifiedName<r> Instance = new AppendIdentifierThenQualifiedName<r>();
	}

	/// <summary>
	/// Leaf that receives a string and positions. Neither affects the result; only the captured
	/// sequence is returned.
	/// </summary>
	[Serializable]
	internal sealed class ReturnInitialForName<r> : OptimizedClosures.FSharpFunc<NodePath, string, ImmutableArray<Position>, IEnumerable<r>>
	{
		[DebuggerBrowsable(DebuggerBrowsableState.Never)]
		public IEnumerable<r> initial;

		[DebuggerNonUserCode]
		internal ReturnInitialForName(IEnumerable<r> initial)
		{
			this.initial = initial;
		}

		public override IEnumerable<r> Invoke(NodePath ctx, string n, ImmutableArray<Position> p) => this.initial;
	}

	[Serializable]
	internal sealed class ReturnExpressionResultAlt<r> : OptimizedClosures.FSharpFunc<NodePath, Folded<Expression, IEnumerable<r>>, ImmutableArray<Position>, IEnumerable<r>>
	{
		[DebuggerNonUserCode]
		internal ReturnExpressionResultAlt() { }

		public override IEnumerable<r> Invoke(NodePath ctx, Folded<Expression, IEnumerable<r>> eacc, ImmutableArray<Position> p) => eacc.Result;

		internal static readonly ReturnExpressionResultAlt<r> Instance = new ReturnExpressionResultAlt<r>();
	}

	/// <summary>
	/// The identifier argument is ignored. Only the expression's folded result passes through, so
	/// nothing about the identifier itself reaches the output.
	/// </summary>
	[Serializable]
	internal sealed class ReturnExpressionResultForIdentifier<r> : OptimizedClosures.FSharpFunc<NodePath, Identifier, Folded<Expression, IEnumerable<r>>, ImmutableArray<Position>, IEnumerable<r>>
	{
		[DebuggerNonUserCode]
		internal ReturnExpressionResultForIdentifier() { }

		public override IEnumerable<r> Invoke(NodePath ctx, Identifier id, Folded<Expression, IEnumerable<r>> eacc, ImmutableArray<Position> p) => eacc.Result;

		internal static readonly ReturnExpressionResultForIdentifier<r> Instance = new ReturnExpressionResultForIdentifier<r>();
	}

	/// <summary>
	/// Leaf receiving a string and positions. It returns the sequence captured at construction.
	/// </summary>
	[Serializable]
	internal sealed class ReturnInitialForDeclaration<r> : OptimizedClosures.FSharpFunc<NodePath, string, ImmutableArray<Position>, IEnumerable<r>>
	{
		[DebuggerBrowsable(DebuggerBrowsableState.Never)]
		public IEnumerable<r> initial;

		[DebuggerNonUserCode]
		internal ReturnInitialForDeclaration(IEnumerable<r> initial)
		{
			this.initial = initial;
		}

		public override IEnumerable<r> Invoke(NodePath ctx, string d, ImmutableArray<Position> p) => this.initial;
	}

	/// <summary>
	/// Same behaviour as ReturnInitialForDeclaration, with its own captured sequence, so it can be
	/// given a different initial value.
	/// </summary>
	[Serializable]
	internal sealed class ReturnInitialForDeclarationAlt<r> : OptimizedClosures.FSharpFunc<NodePath, string, ImmutableArray<Position>, IEnumerable<r>>
	{
		[DebuggerBrowsable(DebuggerBrowsableState.Never)]
		public IEnumerable<r> initial;

		[DebuggerNonUserCode]
		internal ReturnInitialForDeclarationAlt(IEnumerable<r> initial)
		{
			this.initial = initial;
		}

		public override IEnumerable<r> Invoke(NodePath ctx, string d, ImmutableArray<Position> p) => this.initial;
	}
}
