/*
 * These classes are F# function objects that combine results in a fold over syntax nodes. Each
 * receives the already folded children of one node kind as Folded values that carry an
 * IEnumerable<r> Result. It returns one of two things: a single child's Result passed through
 * unchanged, or several Results joined with Seq.Append in a fixed order. Most hold no state and
 * expose one shared static instance per r. ProcedurePropertyBinder splits its eight curried
 * arguments: it returns a ProcedurePropertyContinuation holding the first five.
 * AppendCalcFormulaResults prepends a sequence given to its constructor.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Collections.Immutable;
using Microsoft.FSharp.Core;
using Microsoft.FSharp.Collections;
using Vallavan.Syntax;
using Vallavan.Semantics;
using Vallavan.Folder;
using static Vallavan.Semantics.SemanticAnalysis;

namespace Vallavan.Semantics {
	public static partial class NodePathContextBuilder {
		[Serializable]
		internal sealed partial class PassCalcFormulaResult<r> : OptimizedClosures.FSharpFunc<NodePath, Property, Identifier, Folded<CalcFormula, IEnumerable<r>>, ImmutableArray<Position>, IEnumerable<r>> {
			/// <summary>
			/// Only the calc formula's folded Result matters here. The context, property node,
			/// identifier and positions are accepted to fit the curried signature, but they add
			/// nothing to the output.
			/// </summary>
			public override IEnumerable<r> Invoke(NodePath ctx, Property node, Identifier k, Folded<CalcFormula, IEnumerable<r>> cfacc, ImmutableArray<Position> p) {
				return cfacc.Result;
			}
			/// <summary>
			/// The class has no fields, so this one instance can serve every call for a given r.
			/// </summary>
			internal static readonly PassCalcFormulaResult<r> eir = new PassCalcFormulaResult<r>();
		}

		/// <summary>
		/// Pass-through combiner for a property whose value is a list of field identifiers. The
		/// list's folded Result is returned as is.
		/// </summary>
		[Serializable]
		internal sealed class PassFieldListResult<r> : OptimizedClosures.FSharpFunc<NodePath, Property, Identifier, Folded<FSharpList<Identifier>, IEnumerable<r>>, ImmutableArray<Position>, IEnumerable<r>> {
			internal PassFieldListResult() {
			}
			/// <summary>
			/// The identifier s and the positions are ignored. Only what folding the field list
			/// yielded is returned.
			/// </summary>
			public override IEnumerable<r> Invoke(NodePath ctx, Property node, Identifier s, Folded<FSharpList<Identifier>, IEnumerable<r>> fieldsacc, ImmutableArray<Position> p) {
				return fieldsacc.Result;
			}
			internal static readonly PassFieldListResult<r> eis = new PassFieldListResult<r>();
		}

		/// <summary>
		/// Pass-through combiner for a property that carries a single identifier value.
		/// </summary>
		[Serializable]
		internal sealed class PassIdentifierResult<r> : OptimizedClosures.FSharpFunc<NodePath, Property, Identifier, Folded<Identifier, IEnumerable<r>>, ImmutableArray<Position>, IEnumerable<r>> {
			internal PassIdentifierResult() {
			}
			/// <summary>
			/// Returns the identifier's folded Result. The property's own name s contributes
			/// nothing to the output.
			/// </summary>
			public override IEnumerable<r> Invoke(NodePath ctx, Property node, Identifier s, Folded<Identifier, IEnumerable<r>> idacc, ImmutableArray<Position> p) {
				return idacc.Result;
			}
			internal static readonly PassIdentifierResult<r> eit = new PassIdentifierResult<r>();
		}

		/// <summary>
		/// Combiner for a procedure-valued property, which takes eight arguments in total. It is
		/// built as a five-argument closure whose result is itself a three-argument closure.
		/// </summary>
		[Serializable]
		internal sealed class ProcedurePropertyBinder<r> : OptimizedClosures.FSharpFunc<NodePath, Property, Folded<FSharpList<Annotation>, IEnumerable<r>>, Identifier, Folded<ParameterDeclaration, IEnumerable<r>>, FSharpFunc<Folded<FSharpOption<ReturnType>, IEnumerable<r>>, FSharpFunc<Folded<Tuple<FSharpOption<VariableDeclarations>, Statement, ImmutableArray<Position>>, IEnumerable<r>>, FSharpFunc<ImmutableArray<Position>, IEnumerable<r>>>>> {
			internal ProcedurePropertyBinder() {
			}
			/// <summary>
			/// Nothing is enumerated or joined at this point. The joining happens only when the
			/// returned continuation is invoked with the return type, body and positions.
			/// </summary>
			public override FSharpFunc<Folded<FSharpOption<ReturnType>, IEnumerable<r>>, FSharpFunc<Folded<Tuple<FSharpOption<VariableDeclarations>, Statement, ImmutableArray<Position>>, IEnumerable<r>>, FSharpFunc<ImmutableArray<Position>, IEnumerable<r>>>> Invoke(NodePath ctx, Property node, Folded<FSharpList<Annotation>, IEnumerable<r>> annosacc, Identifier n, Folded<ParameterDeclaration, IEnumerable<r>> paramacc) {
				// F# passes the first five curried arguments here and the last three to the
				// returned ProcedurePropertyContinuation. That object keeps the earlier folded values so the final call can
				// join them.
				return new ProcedurePropertyContinuation<r>(this, ctx, node, annosacc, n, paramacc);
			}
			/// <summary>
			/// Shared stateless instance. Each Invoke call still creates a new continuation, so no
			/// state from one procedure leaks into another.
			/// </summary>
			internal static readonly ProcedurePropertyBinder<r> eiu = new ProcedurePropertyBinder<r>();
		}

		/// <summary>
		/// Second half of the procedure combiner. It holds the annotation and parameter results
		/// until the return type and body results arrive.
		/// </summary>
		[Serializable]
		internal sealed class ProcedurePropertyContinuation<r> : OptimizedClosures.FSharpFunc<Folded<FSharpOption<ReturnType>, IEnumerable<r>>, Folded<Tuple<FSharpOption<VariableDeclarations>, Statement, ImmutableArray<Position>>, IEnumerable<r>>, ImmutableArray<Position>, IEnumerable<r>> {
			public ProcedurePropertyBinder<r> owner;
			/// <summary>
			/// The context and property node are captured but not read by Invoke.
			/// </summary>
			public NodePath ctx;
			public Property node;
			/// <summary>
			/// Annotation results, emitted first in the final sequence.
			/// </summary>
			public Folded<FSharpList<Annotation>, IEnumerable<r>> annosacc;
			public Identifier n;
			/// <summary>
			/// Parameter results, emitted second, after the annotations.
			/// </summary>
			public Folded<ParameterDeclaration, IEnumerable<r>> paramacc;

			/// <summary>
			/// Stores the five values captured from ProcedurePropertyBinder.Invoke so the later
			/// call can reach them.
			/// </summary>
			internal ProcedurePropertyContinuation(ProcedurePropertyBinder<r> owner, NodePath ctx, Property node, Folded<FSharpList<Annotation>, IEnumerable<r>> annosacc, Identifier n, Folded<ParameterDeclaration, IEnumerable<r>> paramacc) {
				this.owner = owner;
				this.ctx = ctx;
				this.node = node;
				this.annosacc = annosacc;
				this.n = n;
				this.paramacc = paramacc;
			}
			public override IEnumerable<r> Invoke(Folded<FSharpOption<ReturnType>, IEnumerable<r>> retOpt, Folded<Tuple<FSharpOption<VariableDeclarations>, Statement, ImmutableArray<Position>>, IEnumerable<r>> pbacc, ImmutableArray<Position> p) {
				// Results come out in source order: annotations first, then parameters, then the
				// return type, then the body. Seq.Append is lazy, so none of the four child
				// sequences is enumerated until the combined one is read.
				return SeqModule.Append<r>(SeqModule.Append<r>(SeqModule.Append<r>(annosacc.Result, paramacc.Result), retOpt.Result), pbacc.Result);
			}
		}

		/// <summary>
		/// Pass-through combiner for a node that wraps exactly one property.
		/// </summary>
		[Serializable]
		internal sealed class PassSinglePropertyResult<r> : OptimizedClosures.FSharpFunc<NodePath, Folded<Property, IEnumerable<r>>, ImmutableArray<Position>, IEnumerable<r>> {
			internal PassSinglePropertyResult() {
			}
			/// <summary>
			/// Returns the property's folded Result. The context and positions are unused.
			/// </summary>
			public override IEnumerable<r> Invoke(NodePath ctx, Folded<Property, IEnumerable<r>> pacc, ImmutableArray<Position> p) {
				return pacc.Result;
			}
			internal static readonly PassSinglePropertyResult<r> eiw = new PassSinglePropertyResult<r>();
		}

		/// <summary>
		/// Combiner for a non-empty list of table relations, given as a head and a tail.
		/// </summary>
		[Serializable]
		internal sealed class AppendTableRelationSequence<r> : OptimizedClosures.FSharpFunc<NodePath, Folded<TableRelation, IEnumerable<r>>, Folded<FSharpList<TableRelation>, IEnumerable<r>>, IEnumerable<r>> {
			internal AppendTableRelationSequence() {
			}
			/// <summary>
			/// Head results come before tail results. Example: for the list [a; b], a's results
			/// appear first, followed by whatever folding [b] produced.
			/// </summary>
			public override IEnumerable<r> Invoke(NodePath ctx, Folded<TableRelation, IEnumerable<r>> tracc, Folded<FSharpList<TableRelation>, IEnumerable<r>> trsacc) {
				return SeqModule.Append<r>(tracc.Result, trsacc.Result);
			}
			internal static readonly AppendTableRelationSequence<r> eix = new AppendTableRelationSequence<r>();
		}

		/// <summary>
		/// Combiner for one table relation with three parts: a leading condition list, a table
		/// field name, and a trailing condition list.
		/// </summary>
		[Serializable]
		internal sealed class AppendTableRelationResults<r> : OptimizedClosures.FSharpFunc<NodePath, Folded<FSharpList<Condition>, IEnumerable<r>>, Folded<QualifiedName, IEnumerable<r>>, Folded<FSharpList<Condition>, IEnumerable<r>>, IEnumerable<r>> {
			internal AppendTableRelationResults() {
			}
			/// <summary>
			/// The output order is the first condition list, then the qualified name, then the
			/// second condition list. An empty child Result leaves the others in the same order.
			/// </summary>
			public override IEnumerable<r> Invoke(NodePath ctx, Folded<FSharpList<Condition>, IEnumerable<r>> cacc, Folded<QualifiedName, IEnumerable<r>> tablefieldacc, Folded<FSharpList<Condition>, IEnumerable<r>> facc) {
				return SeqModule.Append<r>(SeqModule.Append<r>(cacc.Result, tablefieldacc.Result), facc.Result);
			}
			internal static readonly AppendTableRelationResults<r> eiy = new AppendTableRelationResults<r>();
		}

		/// <summary>
		/// Head and tail combiner for condition lists, following the same pattern as the table
		/// relation list.
		/// </summary>
		[Serializable]
		internal sealed class AppendConditionSequence<r> : OptimizedClosures.FSharpFunc<NodePath, Folded<Condition, IEnumerable<r>>, Folded<FSharpList<Condition>, IEnumerable<r>>, IEnumerable<r>> {
			internal AppendConditionSequence() {
			}
			/// <summary>
			/// The first condition's results are followed by the rest of the list's results.
			/// </summary>
			public override IEnumerable<r> Invoke(NodePath ctx, Folded<Condition, IEnumerable<r>> cacc, Folded<FSharpList<Condition>, IEnumerable<r>> csacc) {
				return SeqModule.Append<r>(cacc.Result, csacc.Result);
			}
			internal static readonly AppendConditionSequence<r> eiz = new AppendConditionSequence<r>();
		}

		/// <summary>
		/// Combiner for one condition made of a field identifier and a condition expression.
		/// </summary>
		[Serializable]
		internal sealed class AppendConditionResults<r> : OptimizedClosures.FSharpFunc<NodePath, Folded<Identifier, IEnumerable<r>>, Folded<ConditionExpression, IEnumerable<r>>, IEnumerable<r>> {
			internal AppendConditionResults() {
			}
			/// <summary>
			/// Field results come first, then the results of the condition's value expression.
			/// </summary>
			public override IEnumerable<r> Invoke(NodePath ctx, Folded<Identifier, IEnumerable<r>> facc, Folded<ConditionExpression, IEnumerable<r>> vacc) {
				return SeqModule.Append<r>(facc.Result, vacc.Result);
			}
			internal static readonly AppendConditionResults<r> eja = new AppendConditionResults<r>();
		}

		/// <summary>
		/// Pass-through for a condition expression that holds a single Expression.
		/// </summary>
		[Serializable]
		internal sealed class PassConditionConstResult<r> : OptimizedClosures.FSharpFunc<NodePath, Folded<Expression, IEnumerable<r>>, IEnumerable<r>> {
			internal PassConditionConstResult() {
			}
			/// <summary>
			/// Returns the Expression's folded Result unchanged.
			/// </summary>
			public override IEnumerable<r> Invoke(NodePath ctx, Folded<Expression, IEnumerable<r>> eacc) {
				return eacc.Result;
			}
			internal static readonly PassConditionConstResult<r> ejb = new PassConditionConstResult<r>();
		}

		/// <summary>
		/// Pass-through for a condition expression that holds a filter expression.
		/// </summary>
		[Serializable]
		internal sealed class PassConditionFilterResult<r> : OptimizedClosures.FSharpFunc<NodePath, Folded<FilterExpression, IEnumerable<r>>, IEnumerable<r>> {
			internal PassConditionFilterResult() {
			}
			/// <summary>
			/// Returns the filter's folded Result unchanged.
			/// </summary>
			public override IEnumerable<r> Invoke(NodePath ctx, Folded<FilterExpression, IEnumerable<r>> feacc) {
				return feacc.Result;
			}
			internal static readonly PassConditionFilterResult<r> ejc = new PassConditionFilterResult<r>();
		}

		/// <summary>
		/// Pass-through for a filter built on a single Expression.
		/// </summary>
		[Serializable]
		internal sealed class PassAtomicFilterResult<r> : OptimizedClosures.FSharpFunc<NodePath, Folded<Expression, IEnumerable<r>>, IEnumerable<r>> {
			internal PassAtomicFilterResult() {
			}
			/// <summary>
			/// The context parameter is deliberately named _ctx because it is unused. Only the
			/// expression's Result is returned.
			/// </summary>
			public override IEnumerable<r> Invoke(NodePath _ctx, Folded<Expression, IEnumerable<r>> eacc) {
				return eacc.Result;
			}
			internal static readonly PassAtomicFilterResult<r> ejd = new PassAtomicFilterResult<r>();
		}

		/// <summary>
		/// Pass-through for a filter that pairs an operator string with an Expression.
		/// </summary>
		[Serializable]
		internal sealed class PassUnaryFilterResult<r> : OptimizedClosures.FSharpFunc<NodePath, string, Folded<Expression, IEnumerable<r>>, IEnumerable<r>> {
			internal PassUnaryFilterResult() {
			}
			/// <summary>
			/// The operator string adds nothing to the output. Only the operand's folded Result
			/// comes back.
			/// </summary>
			public override IEnumerable<r> Invoke(NodePath _ctx, string _op, Folded<Expression, IEnumerable<r>> eacc) {
				return eacc.Result;
			}
			internal static readonly PassUnaryFilterResult<r> eje = new PassUnaryFilterResult<r>();
		}

		/// <summary>
		/// Pass-through for a filter with one Expression operand.
		/// </summary>
		[Serializable]
		internal sealed class PassRangeFromFilterResult<r> : OptimizedClosures.FSharpFunc<NodePath, Folded<Expression, IEnumerable<r>>, IEnumerable<r>> {
			internal PassRangeFromFilterResult() {
			}
			/// <summary>
			/// Returns the operand's Result. The context is not used.
			/// </summary>
			public override IEnumerable<r> Invoke(NodePath _ctx, Folded<Expression, IEnumerable<r>> eacc) {
				return eacc.Result;
			}
			internal static readonly PassRangeFromFilterResult<r> ejf = new PassRangeFromFilterResult<r>();
		}

		/// <summary>
		/// Combiner for a binary filter whose two operands are plain Expressions.
		/// </summary>
		[Serializable]
		internal sealed class AppendSimpleBinaryFilterResults<r> : OptimizedClosures.FSharpFunc<NodePath, Folded<Expression, IEnumerable<r>>, string, Folded<Expression, IEnumerable<r>>, IEnumerable<r>> {
			internal AppendSimpleBinaryFilterResults() {
			}
			/// <summary>
			/// Left operand results precede right operand results. The operator string between them
			/// is dropped.
			/// </summary>
			public override IEnumerable<r> Invoke(NodePath _ctx, Folded<Expression, IEnumerable<r>> fe1acc, string _op, Folded<Expression, IEnumerable<r>> fe2acc) {
				return SeqModule.Append<r>(fe1acc.Result, fe2acc.Result);
			}
			internal static readonly AppendSimpleBinaryFilterResults<r> ejg = new AppendSimpleBinaryFilterResults<r>();
		}

		/// <summary>
		/// Combiner for a binary filter whose operands are themselves filter expressions.
		/// </summary>
		[Serializable]
		internal sealed class AppendCompositeBinaryFilterResults<r> : OptimizedClosures.FSharpFunc<NodePath, Folded<FilterExpression, IEnumerable<r>>, string, Folded<FilterExpression, IEnumerable<r>>, IEnumerable<r>> {
			internal AppendCompositeBinaryFilterResults() {
			}
			/// <summary>
			/// Left then right. Because Seq.Append is lazy, nested filters build a chain that is
			/// walked only when the outer sequence is read.
			/// </summary>
			public override IEnumerable<r> Invoke(NodePath _ctx, Folded<FilterExpression, IEnumerable<r>> fe1acc, string _op, Folded<FilterExpression, IEnumerable<r>> fe2acc) {
				return SeqModule.Append<r>(fe1acc.Result, fe2acc.Result);
			}
			internal static readonly AppendCompositeBinaryFilterResults<r> ejh = new AppendCompositeBinaryFilterResults<r>();
		}

		/// <summary>
		/// Combiner for a field filter: a folded field identifier plus an optional extra part.
		/// </summary>
		[Serializable]
		internal sealed class PassFieldFilterResult<r> : OptimizedClosures.FSharpFunc<NodePath, Folded<Identifier, IEnumerable<r>>, FSharpOption<FieldFilterExpressionExtra>, IEnumerable<r>> {
			internal PassFieldFilterResult() {
			}
			/// <summary>
			/// Only the field's Result is returned. extraOpt is not folded here, so whatever it
			/// holds contributes nothing to the output.
			/// </summary>
			public override IEnumerable<r> Invoke(NodePath ctx, Folded<Identifier, IEnumerable<r>> fieldacc, FSharpOption<FieldFilterExpressionExtra> extraOpt) {
				return fieldacc.Result;
			}
			internal static readonly PassFieldFilterResult<r> eji = new PassFieldFilterResult<r>();
		}

		/// <summary>
		/// Combiner for a reference made of a data item identifier and a field identifier.
		/// </summary>
		[Serializable]
		internal sealed class AppendDataItemFieldResults<r> : OptimizedClosures.FSharpFunc<NodePath, Folded<Identifier, IEnumerable<r>>, Folded<Identifier, IEnumerable<r>>, IEnumerable<r>> {
			internal AppendDataItemFieldResults() {
			}
			/// <summary>
			/// Data item results come first, then field results.
			/// </summary>
			public override IEnumerable<r> Invoke(NodePath ctx, Folded<Identifier, IEnumerable<r>> diacc, Folded<Identifier, IEnumerable<r>> fieldacc) {
				return SeqModule.Append<r>(diacc.Result, fieldacc.Result);
			}
			internal static readonly AppendDataItemFieldResults<r> ejj = new AppendDataItemFieldResults<r>();
		}

		/// <summary>
		/// Calc formula combiner. The calc method and the negation flag are received but not
		/// reflected in the output.
		/// </summary>
		[Serializable]
		internal sealed class AppendCalcFormulaResults<r> : OptimizedClosures.FSharpFunc<NodePath, CalcMethod, bool, Folded<QualifiedName, IEnumerable<r>>, Folded<FSharpList<Condition>, IEnumerable<r>>, IEnumerable<r>> {
			/// <summary>
			/// Sequence emitted before the destination and conditions. It is fixed when the
			/// combiner is constructed.
			/// </summary>
			public IEnumerable<r> initial;

			/// <summary>
			/// No shared instance is kept, because each instance carries its own initial sequence.
			/// </summary>
			internal AppendCalcFormulaResults(IEnumerable<r> initial) {
				this.initial = initial;
			}
			/// <summary>
			/// The output order is initial, then destination, then conditions. Example: with
			/// initial [x], destination [y] and conditions [z], reading the result yields x, y, z.
			/// </summary>
			public override IEnumerable<r> Invoke(NodePath ctx, CalcMethod cm, bool neg, Folded<QualifiedName, IEnumerable<r>> destinationacc, Folded<FSharpList<Condition>, IEnumerable<r>> conditionsacc) {
				return SeqModule.Append<r>(SeqModule.Append<r>(initial, destinationacc.Result), conditionsacc.Result);
			}
		}

		/// <summary>
		/// Head and tail combiner for lists of order-by expressions.
		/// </summary>
		[Serializable]
		internal sealed class AppendOrderBySequence<r> : OptimizedClosures.FSharpFunc<NodePath, Folded<OrderByExpression, IEnumerable<r>>, Folded<FSharpList<OrderByExpression>, IEnumerable<r>>, IEnumerable<r>> {
			internal AppendOrderBySequence() {
			}
			/// <summary>
			/// The first order-by expression's results are followed by the rest of the list's
			/// results.
			/// </summary>
			public override IEnumerable<r> Invoke(NodePath ctx, Folded<OrderByExpression, IEnumerable<r>> cacc, Folded<FSharpList<OrderByExpression>, IEnumerable<r>> csacc) {
				return SeqModule.Append<r>(cacc.Result, csacc.Result);
			}
			internal static readonly AppendOrderBySequence<r> ejk = new AppendOrderBySequence<r>();
		}

		/// <summary>
		/// Combiner for a sort clause: a direction plus a list of field identifiers.
		/// </summary>
		[Serializable]
		internal sealed class PassSortFieldsResult<r> : OptimizedClosures.FSharpFunc<NodePath, SortDirection, Folded<FSharpList<Identifier>, IEnumerable<r>>, IEnumerable<r>> {
			internal PassSortFieldsResult() {
			}
			/// <summary>
			/// The sort direction is ignored. Only the field list's Result is returned.
			/// </summary>
			public override IEnumerable<r> Invoke(NodePath ctx, SortDirection sd, Folded<FSharpList<Identifier>, IEnumerable<r>> fieldsacc) {
				return fieldsacc.Result;
			}
			internal static readonly PassSortFieldsResult<r> ejl = new PassSortFieldsResult<r>();
		}

		[Serializable]
		internal sealed partial class AppendTableViewResults<r> : OptimizedClosures.FSharpFunc<NodePath, Folded<FSharpList<Identifier>, IEnumerable<r>>, FSharpOption<SortDirection>, Folded<FSharpList<Condition>, IEnumerable<r>>, IEnumerable<r>> {
			/// <summary>
			/// No shared static instance is declared here, so callers construct this combiner
			/// themselves.
			/// </summary>
			internal AppendTableViewResults() {
			}
			/// <summary>
			/// Field results come first, then condition results. The optional sort direction is
			/// neither folded nor included.
			/// </summary>
			public override IEnumerable<r> Invoke(NodePath ctx, Folded<FSharpList<Identifier>, IEnumerable<r>> fieldsacc, FSharpOption<SortDirection> sd, Folded<FSharpList<Condition>, IEnumerable<r>> conditionsacc) {
				return SeqModule.Append<r>(fieldsacc.Result, conditionsacc.Result);
			}
		}
	}
}
