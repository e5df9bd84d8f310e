/*
 * Builds the function objects that a generic fold over Vallavan syntax trees uses to turn
 * already-folded child results into one TResult per node. Each folder receives a context, raw node
 * parts and Folded accumulators, reads the accumulators' ResultValue, and either passes one of
 * them through or merges several left to right with a curried combine function, sometimes seeded
 * by an initial value. The pass-through folders hold no state, so each keeps one static instance
 * per TContext/TResult pair. Two folders are applied in two stages: a factory takes the first
 * arguments and returns a closure that finishes the merge when the rest arrive.
 */
using Microsoft.FSharp.Collections;
using Microsoft.FSharp.Core;
using Vallavan.Syntax;
using System;
using System.Collections.Immutable;

namespace Vallavan.Folder
{
	public static partial class SuperCombiner
	{
		internal sealed partial class AnnotatedTypeClosureFactory<c, r> : OptimizedClosures.FSharpFunc<c, Folded<FSharpList<Annotation>, r>, Identifier, Folded<TypeDefinition, r>, VariableScope, FSharpFunc<ImmutableArray<Position>, r>>
		{
			/// <summary>
			/// First stage of a two-stage application: it captures the five leading arguments and
			/// returns a closure that still waits for the position array, so nothing is combined
			/// until that closure is invoked.
			/// </summary>
			public override FSharpFunc<ImmutableArray<Position>, r> Invoke(c ctx, Folded<FSharpList<Annotation>, r> annosacc, Identifier id, Folded<TypeDefinition, r> tacc, VariableScope scope)
			{
				// Passes itself along so that the closure can read the combine function from this
				// factory when it finally runs.
				return new AnnotatedTypeClosure<c, r>(combine, this, ctx, annosacc, id, tacc, scope);
			}
		}

		/// <summary>
		/// Second stage of the annotated-type fold, holding everything the factory was given until
		/// the positions arrive.
		/// </summary>
		internal sealed class AnnotatedTypeClosure<TContext, TResult> : FSharpFunc<ImmutableArray<Position>, TResult>
		{
			public FSharpFunc<TResult, FSharpFunc<TResult, TResult>> combine;
			/// <summary>
			/// The factory that built this closure; Invoke takes its combine function from here
			/// rather than from the field above.
			/// </summary>
			public AnnotatedTypeClosureFactory<TContext, TResult> ClosureFactory;
			public TContext ctx;
			public Folded<FSharpList<Annotation>, TResult> annosacc;
			public Identifier id;
			public Folded<TypeDefinition, TResult> tacc;
			public VariableScope scope;

			internal AnnotatedTypeClosure(FSharpFunc<TResult, FSharpFunc<TResult, TResult>> combine, AnnotatedTypeClosureFactory<TContext, TResult> factory, TContext ctx, Folded<FSharpList<Annotation>, TResult> annosacc, Identifier id, Folded<TypeDefinition, TResult> tacc, VariableScope scope)
			{
				this.combine = combine;
				ClosureFactory = factory;
				this.ctx = ctx;
				this.annosacc = annosacc;
				this.id = id;
				this.tacc = tacc;
				this.scope = scope;
			}

			/// <summary>
			/// The result depends only on the two accumulated child results; the context,
			/// identifier, scope and positions are stored or received but not consulted.
			/// Annotations come first, which matters whenever combine is not commutative: with
			/// string concatenation, annotations "a" and type "t" give "at".
			/// </summary>
			public override TResult Invoke(ImmutableArray<Position> p)
			{
				// InvokeFast applies the curried combine to both arguments at once, using the
				// direct two-argument path when combine is an optimized closure.
				return FSharpFunc<TResult, TResult>.InvokeFast<TResult>(ClosureFactory.combine, annosacc.ResultValue, tacc.ResultValue);
			}
		}

		/// <summary>
		/// Folds a variable with an optional access modifier by returning the declaration's result
		/// as is, so the modifier adds nothing to the result.
		/// </summary>
		internal sealed class VariableAccessFold<TContext, TResult> : OptimizedClosures.FSharpFunc<TContext, FSharpOption<VariableAccessModifier>, Folded<VariableDeclaration, TResult>, ImmutableArray<Position>, TResult>
		{
			internal VariableAccessFold()
			{
			}

			public override TResult Invoke(TContext ctx, FSharpOption<VariableAccessModifier> vam, Folded<VariableDeclaration, TResult> vacc, ImmutableArray<Position> p)
			{
				return vacc.ResultValue;
			}

			/// <summary>
			/// Static fields of a generic class exist once per closed type, so each
			/// TContext/TResult pair gets its own single reused instance.
			/// </summary>
			internal static readonly VariableAccessFold<TContext, TResult> SharedAccessFold = new VariableAccessFold<TContext, TResult>();
		}

		/// <summary>
		/// Folds a non-empty sequence of declaration groups as head plus rest, so the result for a
		/// list is built recursively from the right.
		/// </summary>
		internal sealed class VariableDeclarationsPairFolder<TContext, TResult> : OptimizedClosures.FSharpFunc<TContext, Folded<VariableDeclarations, TResult>, Folded<FSharpList<VariableDeclarations>, TResult>, TResult>
		{
			public FSharpFunc<TResult, FSharpFunc<TResult, TResult>> combine;

			internal VariableDeclarationsPairFolder(FSharpFunc<TResult, FSharpFunc<TResult, TResult>> combine)
			{
				this.combine = combine;
			}

			public override TResult Invoke(TContext ctx, Folded<VariableDeclarations, TResult> vdsacc, Folded<FSharpList<VariableDeclarations>, TResult> vdssacc)
			{
				// With integer addition, a head of 2 and a folded rest of 5 give 7; the head is
				// always the left operand.
				return FSharpFunc<TResult, TResult>.InvokeFast<TResult>(combine, vdsacc.ResultValue, vdssacc.ResultValue);
			}
		}

		/// <summary>
		/// Supplies the seed for leaves or empty cases: it returns the stored initial value
		/// whatever context it is called with.
		/// </summary>
		internal sealed class InitialValueFunction<TContext, TResult> : FSharpFunc<TContext, TResult>
		{
			public TResult initial;

			internal InitialValueFunction(TResult initial)
			{
				this.initial = initial;
			}

			public override TResult Invoke(TContext ctx)
			{
				return initial;
			}
		}

		/// <summary>
		/// Merges two parameter declarations at one node, keeping their order: the first one's
		/// result becomes combine's left argument.
		/// </summary>
		internal sealed class ParameterPairFolder<TContext, TResult> : OptimizedClosures.FSharpFunc<TContext, Folded<ParameterDeclaration, TResult>, Folded<ParameterDeclaration, TResult>, ImmutableArray<Position>, TResult>
		{
			public FSharpFunc<TResult, FSharpFunc<TResult, TResult>> combine;

			internal ParameterPairFolder(FSharpFunc<TResult, FSharpFunc<TResult, TResult>> combine)
			{
				this.combine = combine;
			}

			public override TResult Invoke(TContext ctx, Folded<ParameterDeclaration, TResult> d1acc, Folded<ParameterDeclaration, TResult> d2acc, ImmutableArray<Position> p)
			{
				return FSharpFunc<TResult, TResult>.InvokeFast<TResult>(combine, d1acc.ResultValue, d2acc.ResultValue);
			}
		}

		/// <summary>
		/// Folds a parameter by keeping only the result of its type; the evaluation mode,
		/// identifier and positions do not affect it.
		/// </summary>
		internal sealed class ParameterEvaluationTypeFold<TContext, TResult> : OptimizedClosures.FSharpFunc<TContext, ParameterEvaluation, Identifier, Folded<TypeDefinition, TResult>, ImmutableArray<Position>, TResult>
		{
			internal ParameterEvaluationTypeFold()
			{
			}

			public override TResult Invoke(TContext ctx, ParameterEvaluation pe, Identifier id, Folded<TypeDefinition, TResult> tacc, ImmutableArray<Position> p)
			{
				return tacc.ResultValue;
			}

			internal static readonly ParameterEvaluationTypeFold<TContext, TResult> SharedEvaluationFold = new ParameterEvaluationTypeFold<TContext, TResult>();
		}

		/// <summary>
		/// Folds a body made of optional variable declarations followed by a statement, seeding the
		/// merge with the initial value.
		/// </summary>
		internal sealed class VariableStatementFolder<TContext, TResult> : OptimizedClosures.FSharpFunc<TContext, FSharpOption<Folded<VariableDeclarations, TResult>>, Folded<Statement, TResult>, ImmutableArray<Position>, TResult>
		{
			public TResult initial;
			public FSharpFunc<TResult, FSharpFunc<TResult, TResult>> combine;

			internal VariableStatementFolder(TResult initial, FSharpFunc<TResult, FSharpFunc<TResult, TResult>> combine)
			{
				this.initial = initial;
				this.combine = combine;
			}

			public override TResult Invoke(TContext ctx, FSharpOption<Folded<VariableDeclarations, TResult>> vacc, Folded<Statement, TResult> sacc, ImmutableArray<Position> p)
			{
				// F# represents None as null, so this test separates a missing declaration block
				// from a present one. Without declarations the seed is used unchanged; with them
				// they are merged onto the seed first.
				TResult start = vacc == null
					? initial
					: FSharpFunc<TResult, TResult>.InvokeFast<TResult>(combine, initial, vacc.Value.ResultValue);
				// Worked example with addition and seed 0: no declarations and a statement result
				// of 5 gives 5; declarations worth 3 give combine(combine(0, 3), 5) = 8.
				return FSharpFunc<TResult, TResult>.InvokeFast<TResult>(combine, start, sacc.ResultValue);
			}
		}

		/// <summary>
		/// Folds a type annotated with an optional name by returning only the type's result,
		/// whether or not a name is present.
		/// </summary>
		internal sealed class OptionalIdentifierTypeFold<TContext, TResult> : OptimizedClosures.FSharpFunc<TContext, FSharpOption<Identifier>, Folded<TypeDefinition, TResult>, TResult>
		{
			internal OptionalIdentifierTypeFold()
			{
			}

			public override TResult Invoke(TContext ctx, FSharpOption<Identifier> idOpt, Folded<TypeDefinition, TResult> tdacc)
			{
				return tdacc.ResultValue;
			}

			internal static readonly OptionalIdentifierTypeFold<TContext, TResult> SharedOptionFold = new OptionalIdentifierTypeFold<TContext, TResult>();
		}

		/// <summary>
		/// Factory for the procedure-header fold. It takes context, annotations, scope, identifier
		/// and parameters, and returns a closure that still needs the return-type result and the
		/// positions.
		/// </summary>
		internal sealed class ProcedureHeaderFolder<TContext, TResult> : OptimizedClosures.FSharpFunc<TContext, Folded<FSharpList<Annotation>, TResult>, ProcedureScope, Identifier, Folded<ParameterDeclaration, TResult>, FSharpFunc<Folded<FSharpOption<ReturnType>, TResult>, FSharpFunc<ImmutableArray<Position>, TResult>>>
		{
			public FSharpFunc<TResult, FSharpFunc<TResult, TResult>> combine;

			internal ProcedureHeaderFolder(FSharpFunc<TResult, FSharpFunc<TResult, TResult>> combine)
			{
				this.combine = combine;
			}

			public override FSharpFunc<Folded<FSharpOption<ReturnType>, TResult>, FSharpFunc<ImmutableArray<Position>, TResult>> Invoke(TContext ctx, Folded<FSharpList<Annotation>, TResult> annoacc, ProcedureScope ps, Identifier id, Folded<ParameterDeclaration, TResult> pdacc)
			{
				// The closure receives this factory so that it can reach the combine function
				// later.
				return new ProcedureHeaderClosure<TContext, TResult>(combine, this, ctx, annoacc, ps, id, pdacc);
			}
		}

		/// <summary>
		/// Completes the procedure-header fold once the optional return type has been folded.
		/// </summary>
		internal sealed class ProcedureHeaderClosure<TContext, TResult> : OptimizedClosures.FSharpFunc<Folded<FSharpOption<ReturnType>, TResult>, ImmutableArray<Position>, TResult>
		{
			public FSharpFunc<TResult, FSharpFunc<TResult, TResult>> combine;
			public ProcedureHeaderFolder<TContext, TResult> ProcedureClosureFactory;
			public TContext ctx;
			public Folded<FSharpList<Annotation>, TResult> annoacc;
			public ProcedureScope ps;
			public Identifier id;
			public Folded<ParameterDeclaration, TResult> pdacc;

			internal ProcedureHeaderClosure(FSharpFunc<TResult, FSharpFunc<TResult, TResult>> combine, ProcedureHeaderFolder<TContext, TResult> factory, TContext ctx, Folded<FSharpList<Annotation>, TResult> annoacc, ProcedureScope ps, Identifier id, Folded<ParameterDeclaration, TResult> pdacc)
			{
				this.combine = combine;
				ProcedureClosureFactory = factory;
				this.ctx = ctx;
				this.annoacc = annoacc;
				this.ps = ps;
				this.id = id;
				this.pdacc = pdacc;
			}

			/// <summary>
			/// Merges in source order, nesting to the left: combine(combine(annotations,
			/// parameters), returnType). With string concatenation, "a", "p" and "r" yield "apr".
			/// Scope, identifier and context are carried along but not read here.
			/// </summary>
			public override TResult Invoke(Folded<FSharpOption<ReturnType>, TResult> rtoacc, ImmutableArray<Position> p)
			{
				var outerCombine = ProcedureClosureFactory.combine;
				return FSharpFunc<TResult, TResult>.InvokeFast<TResult>(outerCombine, FSharpFunc<TResult, TResult>.InvokeFast<TResult>(outerCombine, annoacc.ResultValue, pdacc.ResultValue), rtoacc.ResultValue);
			}
		}

		/// <summary>
		/// Returns its stored initial value for any context, giving the fold a starting point that
		/// has no children.
		/// </summary>
		internal sealed class InitialValueClosure<TContext, TResult> : FSharpFunc<TContext, TResult>
		{
			public TResult initial;

			internal InitialValueClosure(TResult initial)
			{
				this.initial = initial;
			}

			public override TResult Invoke(TContext ctx)
			{
				return initial;
			}
		}

		/// <summary>
		/// Joins the results of two procedure declarations, with the first declaration as combine's
		/// left operand.
		/// </summary>
		internal sealed class ProcedureDeclarationPairFolder<TContext, TResult> : OptimizedClosures.FSharpFunc<TContext, Folded<ProcedureDeclaration, TResult>, Folded<ProcedureDeclaration, TResult>, TResult>
		{
			public FSharpFunc<TResult, FSharpFunc<TResult, TResult>> combine;

			internal ProcedureDeclarationPairFolder(FSharpFunc<TResult, FSharpFunc<TResult, TResult>> combine)
			{
				this.combine = combine;
			}

			public override TResult Invoke(TContext ctx, Folded<ProcedureDeclaration, TResult> pd1acc, Folded<ProcedureDeclaration, TResult> pd2acc)
			{
				return FSharpFunc<TResult, TResult>.InvokeFast<TResult>(combine, pd1acc.ResultValue, pd2acc.ResultValue);
			}
		}

		/// <summary>
		/// Folds a whole procedure from its header result and an optional body result.
		/// </summary>
		internal sealed class ProcedureBodyFolder<TContext, TResult> : OptimizedClosures.FSharpFunc<TContext, ProcedureDeclaration, Folded<Tuple<FSharpList<Annotation>, ProcedureScope, Identifier, ParameterDeclaration, FSharpOption<ReturnType>, ImmutableArray<Position>>, TResult>, FSharpOption<Folded<Tuple<FSharpOption<VariableDeclarations>, Statement, ImmutableArray<Position>>, TResult>>, ImmutableArray<Position>, TResult>
		{
			public FSharpFunc<TResult, FSharpFunc<TResult, TResult>> combine;

			internal ProcedureBodyFolder(FSharpFunc<TResult, FSharpFunc<TResult, TResult>> combine)
			{
				this.combine = combine;
			}

			public override TResult Invoke(TContext ctx, ProcedureDeclaration node, Folded<Tuple<FSharpList<Annotation>, ProcedureScope, Identifier, ParameterDeclaration, FSharpOption<ReturnType>, ImmutableArray<Position>>, TResult> phacc, FSharpOption<Folded<Tuple<FSharpOption<VariableDeclarations>, Statement, ImmutableArray<Position>>, TResult>> pbacc, ImmutableArray<Position> p)
			{
				TResult header = phacc.ResultValue;
				// A null option means the procedure has no body; the header result is then
				// returned without calling combine at all, so no seed value is involved.
				if (pbacc == null)
					return header;
				// When a body is present, the header result becomes the left operand and the body
				// result the right.
				return FSharpFunc<TResult, TResult>.InvokeFast<TResult>(combine, header, pbacc.Value.ResultValue);
			}
		}

		/// <summary>
		/// Folds an annotated parameter by merging the annotations' result with the inner
		/// declaration's result; the identifier and positions are ignored.
		/// </summary>
		internal sealed class ParameterAnnotationFolder<TContext, TResult> : OptimizedClosures.FSharpFunc<TContext, Folded<FSharpList<Annotation>, TResult>, Identifier, Folded<ParameterDeclaration, TResult>, ImmutableArray<Position>, TResult>
		{
			public FSharpFunc<TResult, FSharpFunc<TResult, TResult>> combine;

			internal ParameterAnnotationFolder(FSharpFunc<TResult, FSharpFunc<TResult, TResult>> combine)
			{
				this.combine = combine;
			}

			public override TResult Invoke(TContext ctx, Folded<FSharpList<Annotation>, TResult> annosacc, Identifier id, Folded<ParameterDeclaration, TResult> pdacc, ImmutableArray<Position> p)
			{
				return FSharpFunc<TResult, TResult>.InvokeFast<TResult>(combine, annosacc.ResultValue, pdacc.ResultValue);
			}
		}

		/// <summary>
		/// Constant source of the initial value; the context argument is accepted only to fit the
		/// function shape.
		/// </summary>
		internal sealed class InitialValueSupplier<TContext, TResult> : FSharpFunc<TContext, TResult>
		{
			public TResult initial;

			internal InitialValueSupplier(TResult initial)
			{
				this.initial = initial;
			}

			public override TResult Invoke(TContext ctx)
			{
				return initial;
			}
		}

		/// <summary>
		/// Joins the results of two event declarations, keeping the first event on the left.
		/// </summary>
		internal sealed class EventDeclarationPairFolder<TContext, TResult> : OptimizedClosures.FSharpFunc<TContext, Folded<EventDeclaration, TResult>, Folded<EventDeclaration, TResult>, TResult>
		{
			public FSharpFunc<TResult, FSharpFunc<TResult, TResult>> combine;

			internal EventDeclarationPairFolder(FSharpFunc<TResult, FSharpFunc<TResult, TResult>> combine)
			{
				this.combine = combine;
			}

			public override TResult Invoke(TContext ctx, Folded<EventDeclaration, TResult> ed1acc, Folded<EventDeclaration, TResult> ed2acc)
			{
				return FSharpFunc<TResult, TResult>.InvokeFast<TResult>(combine, ed1acc.ResultValue, ed2acc.ResultValue);
			}
		}

		/// <summary>
		/// Folds an error-handler node by passing its single folded tuple result through unchanged.
		/// </summary>
		internal sealed class ErrorHandlerFolder<TContext, TResult> : OptimizedClosures.FSharpFunc<TContext, Folded<Tuple<FSharpList<Annotation>, Identifier, ParameterDeclaration, ImmutableArray<Position>>, TResult>, TResult>
		{
			internal ErrorHandlerFolder()
			{
			}

			public override TResult Invoke(TContext ctx, Folded<Tuple<FSharpList<Annotation>, Identifier, ParameterDeclaration, ImmutableArray<Position>>, TResult> ehacc)
			{
				return ehacc.ResultValue;
			}

			internal static readonly ErrorHandlerFolder<TContext, TResult> SharedErrorHandlerFold = new ErrorHandlerFolder<TContext, TResult>();
		}

		/// <summary>
		/// Folds a member section in a fixed order (variables, then procedures, then events),
		/// seeded with the initial value.
		/// </summary>
		internal sealed class ProcedureMembersFolder<TContext, TResult> : OptimizedClosures.FSharpFunc<TContext, Folded<FSharpList<VariableDeclarations>, TResult>, Folded<ProcedureDeclaration, TResult>, Folded<EventDeclaration, TResult>, ImmutableArray<Position>, TResult>
		{
			public TResult initial;
			public FSharpFunc<TResult, FSharpFunc<TResult, TResult>> combine;

			internal ProcedureMembersFolder(TResult initial, FSharpFunc<TResult, FSharpFunc<TResult, TResult>> combine)
			{
				this.initial = initial;
				this.combine = combine;
			}

			public override TResult Invoke(TContext ctx, Folded<FSharpList<VariableDeclarations>, TResult> vdsacc, Folded<ProcedureDeclaration, TResult> pdacc, Folded<EventDeclaration, TResult> edacc, ImmutableArray<Position> p)
			{
				// Seeding first means even an all-empty section yields a combined value rather
				// than one child's raw result. With addition, seed 0, variables 1, procedures 2
				// and events 4, the steps give 1, then 3, then 7.
				TResult withVariables = FSharpFunc<TResult, TResult>.InvokeFast<TResult>(combine, initial, vdsacc.ResultValue);
				TResult withProcedures = FSharpFunc<TResult, TResult>.InvokeFast<TResult>(combine, withVariables, pdacc.ResultValue);
				return FSharpFunc<TResult, TResult>.InvokeFast<TResult>(combine, withProcedures, edacc.ResultValue);
			}
		}

		/// <summary>
		/// For a type definition that names another type, the result is just the folded qualified
		/// name; the definition node itself is not inspected.
		/// </summary>
		internal sealed class QualifiedNameSelector<TContext, TResult> : OptimizedClosures.FSharpFunc<TContext, TypeDefinition, Folded<QualifiedName, TResult>, ImmutableArray<Position>, TResult>
		{
			internal QualifiedNameSelector()
			{
			}

			public override TResult Invoke(TContext ctx, TypeDefinition td, Folded<QualifiedName, TResult> qnacc, ImmutableArray<Position> p)
			{
				return qnacc.ResultValue;
			}

			internal static readonly QualifiedNameSelector<TContext, TResult> SharedQualifiedNameSelector = new QualifiedNameSelector<TContext, TResult>();
		}

		/// <summary>
		/// For a type definition listing values, returns the folded result of the whole value list.
		/// </summary>
		internal sealed class OptionValuesSelector<TContext, TResult> : OptimizedClosures.FSharpFunc<TContext, TypeDefinition, Folded<FSharpList<FSharpOption<Identifier>>, TResult>, ImmutableArray<Position>, TResult>
		{
			internal OptionValuesSelector()
			{
			}

			public override TResult Invoke(TContext ctx, TypeDefinition td, Folded<FSharpList<FSharpOption<Identifier>>, TResult> valuesacc, ImmutableArray<Position> p)
			{
				return valuesacc.ResultValue;
			}

			internal static readonly OptionValuesSelector<TContext, TResult> SharedOptionValuesSelector = new OptionValuesSelector<TContext, TResult>();
		}

		/// <summary>
		/// Maps every option value to the same initial result, so individual values never
		/// contribute anything of their own.
		/// </summary>
		internal sealed class OptionValueConstant<TContext, TResult> : OptimizedClosures.FSharpFunc<TContext, OptionValue, TResult>
		{
			public TResult initial;

			internal OptionValueConstant(TResult initial)
			{
				this.initial = initial;
			}

			public override TResult Invoke(TContext ctx, OptionValue ov)
			{
				return initial;
			}
		}

		/// <summary>
		/// Folds a list of optional identifiers as head plus rest, placing the head's result on the
		/// left of combine.
		/// </summary>
		internal sealed class IdentifierListFolder<TContext, TResult> : OptimizedClosures.FSharpFunc<TContext, Folded<FSharpOption<Identifier>, TResult>, Folded<FSharpList<FSharpOption<Identifier>>, TResult>, TResult>
		{
			public FSharpFunc<TResult, FSharpFunc<TResult, TResult>> combine;

			internal IdentifierListFolder(FSharpFunc<TResult, FSharpFunc<TResult, TResult>> combine)
			{
				this.combine = combine;
			}

			public override TResult Invoke(TContext ctx, Folded<FSharpOption<Identifier>, TResult> idacc, Folded<FSharpList<FSharpOption<Identifier>>, TResult> idsacc)
			{
				return FSharpFunc<TResult, TResult>.InvokeFast<TResult>(combine, idacc.ResultValue, idsacc.ResultValue);
			}
		}

		/// <summary>
		/// For a dimensioned type, keeps only the element type's result; the dimension list is not
		/// part of the outcome.
		/// </summary>
		internal sealed class DimensionsTypeSelector<TContext, TResult> : OptimizedClosures.FSharpFunc<TContext, TypeDefinition, FSharpList<int>, Folded<TypeDefinition, TResult>, ImmutableArray<Position>, TResult>
		{
			internal DimensionsTypeSelector()
			{
			}

			public override TResult Invoke(TContext ctx, TypeDefinition td, FSharpList<int> dimensions, Folded<TypeDefinition, TResult> tdacc, ImmutableArray<Position> p)
			{
				return tdacc.ResultValue;
			}

			internal static readonly DimensionsTypeSelector<TContext, TResult> SharedDimensionsSelector = new DimensionsTypeSelector<TContext, TResult>();
		}

		internal sealed partial class TypeDefinitionCombiner<TContext, TResult> : OptimizedClosures.FSharpFunc<TContext, TypeDefinition, Folded<TypeDefinition, TResult>, Folded<TypeDefinition, TResult>, ImmutableArray<Position>, TResult>
		{
			/// <summary>
			/// Curried merge function for two child results of a type definition, in the same form
			/// the other folders use.
			/// </summary>
			public FSharpFunc<TResult, FSharpFunc<TResult, TResult>> combine;
		}
	}
}
