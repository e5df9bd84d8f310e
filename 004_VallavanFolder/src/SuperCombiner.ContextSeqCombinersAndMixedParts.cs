/*
 * Supplies the per-node handlers that a fold over syntax trees calls, each taking a context first
 * and then a node's fields and its children's folded results. Handlers generic in the result r
 * either return a stored seed, pass one child's result through, or merge child results through a
 * stored curried combine function. The Unit handlers ignore every input and return the F# unit
 * value, and the option handlers return a child's option or the first present one among several.
 * ContextSeqCombiners passes an empty sequence as the seed and SeqAppend as the combine function
 * to CreateCombiners. Handlers that hold no state are kept as one static instance per closed
 * generic type, while seed and combine live in public fields set at construction.
 */
using System;
using System.Collections.Generic;
using System.Collections.Immutable;
using Microsoft.FSharp.Collections;
using Microsoft.FSharp.Core;
using Vallavan.Syntax;

namespace Vallavan.Folder;

public static partial class SuperCombiner
{
    // CreateCombiners: expression parts (leaves give the seed, parents merge their children left to right).
    [Serializable]
    internal sealed class ConstantFunction2<c, r> : FSharpFunc<c, r>
    {
        /// <summary>
        /// The value handed back on every call; it is fixed at construction, and the context
        /// argument never changes it.
        /// </summary>
        public r initial;
        internal ConstantFunction2(r initial) { this.initial = initial; }
        /// <summary>
        /// Returns the stored reference itself rather than a copy, so with a reference-typed r
        /// every call yields the same object.
        /// </summary>
        public override r Invoke(c ctx) => initial;
    }

    /// <summary>
    /// Merges the head identifier's folded result with the folded result of the rest of the list,
    /// as combine(head)(rest). For example, with integer addition as combine and child results 1
    /// and 4, the result is 5.
    /// </summary>
    [Serializable]
    internal sealed class CombineIdentifierList<c, r> : OptimizedClosures.FSharpFunc<c, Folded<Identifier, r>, Folded<FSharpList<Identifier>, r>, r>
    {
        /// <summary>
        /// Curried merge function. InvokeFast calls its two-argument Invoke directly when it is an
        /// OptimizedClosures two-argument closure; otherwise it applies the arguments one at a
        /// time.
        /// </summary>
        public FSharpFunc<r, FSharpFunc<r, r>> combine;
        internal CombineIdentifierList(FSharpFunc<r, FSharpFunc<r, r>> combine) { this.combine = combine; }
        /// <summary>
        /// Only ResultValue is read from each child, so the identifiers themselves never reach
        /// combine; a1 is always the left argument and a2 the right.
        /// </summary>
        public override r Invoke(c ctx, Folded<Identifier, r> a1, Folded<FSharpList<Identifier>, r> a2) => FSharpFunc<r, r>.InvokeFast(combine, a1.ResultValue, a2.ResultValue);
    }

    /// <summary>
    /// Merges two folded expressions and drops their position array. The first expression's result
    /// is the left argument, which matters when combine is not commutative: with string
    /// concatenation, "x" and "y" give "xy", not "yx".
    /// </summary>
    [Serializable]
    internal sealed class CombineExpressions<c, r> : OptimizedClosures.FSharpFunc<c, Folded<Expression, r>, Folded<Expression, r>, ImmutableArray<Position>, r>
    {
        public FSharpFunc<r, FSharpFunc<r, r>> combine;
        internal CombineExpressions(FSharpFunc<r, FSharpFunc<r, r>> combine) { this.combine = combine; }
        public override r Invoke(c ctx, Folded<Expression, r> a1, Folded<Expression, r> a2, ImmutableArray<Position> a3) => FSharpFunc<r, r>.InvokeFast(combine, a1.ResultValue, a2.ResultValue);
    }

    /// <summary>
    /// Leaf handler for a bare identifier: the identifier is ignored and the stored seed is
    /// returned, so every identifier folds to the same value.
    /// </summary>
    [Serializable]
    internal sealed class ConstantIdentifier<c, r> : OptimizedClosures.FSharpFunc<c, Identifier, r>
    {
        public r initial;
        internal ConstantIdentifier(r initial) { this.initial = initial; }
        public override r Invoke(c ctx, Identifier a1) => initial;
    }

    /// <summary>
    /// Combines the first identifier's result (left) with the result of the remaining qualified
    /// name (right); the context is not consulted.
    /// </summary>
    [Serializable]
    internal sealed class CombineQualifiedName<c, r> : OptimizedClosures.FSharpFunc<c, Folded<Identifier, r>, Folded<QualifiedName, r>, r>
    {
        public FSharpFunc<r, FSharpFunc<r, r>> combine;
        internal CombineQualifiedName(FSharpFunc<r, FSharpFunc<r, r>> combine) { this.combine = combine; }
        public override r Invoke(c ctx, Folded<Identifier, r> a1, Folded<QualifiedName, r> a2) => FSharpFunc<r, r>.InvokeFast(combine, a1.ResultValue, a2.ResultValue);
    }

    /// <summary>
    /// Leaf handler for a name string with its positions; neither the text nor the positions affect
    /// the result, which is always the stored seed.
    /// </summary>
    [Serializable]
    internal sealed class ConstantName<c, r> : OptimizedClosures.FSharpFunc<c, string, ImmutableArray<Position>, r>
    {
        public r initial;
        internal ConstantName(r initial) { this.initial = initial; }
        public override r Invoke(c ctx, string a1, ImmutableArray<Position> a2) => initial;
    }

    /// <summary>
    /// Handler for a node with a single child expression: the child's result comes back unchanged
    /// and no combine step is added. The class holds no state, so one static instance serves each
    /// closed pair of c and r.
    /// </summary>
    [Serializable]
    internal sealed class PassThroughExpression<c, r> : OptimizedClosures.FSharpFunc<c, Folded<Expression, r>, ImmutableArray<Position>, r>
    {
        internal static readonly PassThroughExpression<c, r> PassThroughInstance = new PassThroughExpression<c, r>();
        public override r Invoke(c ctx, Folded<Expression, r> a1, ImmutableArray<Position> a2) => a1.ResultValue;
    }

    /// <summary>
    /// Only the expression's folded result is returned; the identifier a1 arrives unfolded and
    /// plays no part in the result.
    /// </summary>
    [Serializable]
    internal sealed class PassThroughIdentifierExpression<c, r> : OptimizedClosures.FSharpFunc<c, Identifier, Folded<Expression, r>, ImmutableArray<Position>, r>
    {
        internal static readonly PassThroughIdentifierExpression<c, r> PassThroughIdentifierInstance = new PassThroughIdentifierExpression<c, r>();
        public override r Invoke(c ctx, Identifier a1, Folded<Expression, r> a2, ImmutableArray<Position> a3) => a2.ResultValue;
    }

    /// <summary>
    /// Behaves like ConstantName for a different slot: the string and positions are ignored and the
    /// seed is returned.
    /// </summary>
    [Serializable]
    internal sealed class ConstantText<c, r> : OptimizedClosures.FSharpFunc<c, string, ImmutableArray<Position>, r>
    {
        public r initial;
        internal ConstantText(r initial) { this.initial = initial; }
        public override r Invoke(c ctx, string a1, ImmutableArray<Position> a2) => initial;
    }

    /// <summary>
    /// Also ignores its string and positions; an empty or null string yields the same seed as any
    /// other.
    /// </summary>
    [Serializable]
    internal sealed class ConstantDescription<c, r> : OptimizedClosures.FSharpFunc<c, string, ImmutableArray<Position>, r>
    {
        public r initial;
        internal ConstantDescription(r initial) { this.initial = initial; }
        public override r Invoke(c ctx, string a1, ImmutableArray<Position> a2) => initial;
    }

    /// <summary>
    /// Leaf that carries only positions; the array is never read, so an empty or default array
    /// returns the seed just the same.
    /// </summary>
    [Serializable]
    internal sealed class ConstantPositions<c, r> : OptimizedClosures.FSharpFunc<c, ImmutableArray<Position>, r>
    {
        public r initial;
        internal ConstantPositions(r initial) { this.initial = initial; }
        public override r Invoke(c ctx, ImmutableArray<Position> a1) => initial;
    }

    /// <summary>
    /// The integer a1 is ignored, so zero, negative and large counts all yield the same seed.
    /// </summary>
    [Serializable]
    internal sealed class ConstantCount<c, r> : OptimizedClosures.FSharpFunc<c, int, ImmutableArray<Position>, r>
    {
        public r initial;
        internal ConstantCount(r initial) { this.initial = initial; }
        public override r Invoke(c ctx, int a1, ImmutableArray<Position> a2) => initial;
    }

    /// <summary>
    /// The operator a1 is discarded: a unary expression folds to exactly its operand's result,
    /// whatever the operator.
    /// </summary>
    [Serializable]
    internal sealed class PassThroughUnary<c, r> : OptimizedClosures.FSharpFunc<c, UnaryOperator, Folded<Expression, r>, ImmutableArray<Position>, r>
    {
        internal static readonly PassThroughUnary<c, r> PassThroughUnaryInstance = new PassThroughUnary<c, r>();
        public override r Invoke(c ctx, UnaryOperator a1, Folded<Expression, r> a2, ImmutableArray<Position> a3) => a2.ResultValue;
    }

    /// <summary>
    /// Merges left operand a1 and right operand a3 and skips the operator a2. Example with integer
    /// addition as combine: left result 2 and right result 5 give 7 for any operator.
    /// </summary>
    [Serializable]
    internal sealed class CombineBinary<c, r> : OptimizedClosures.FSharpFunc<c, Folded<Expression, r>, BinaryOperator, Folded<Expression, r>, ImmutableArray<Position>, r>
    {
        public FSharpFunc<r, FSharpFunc<r, r>> combine;
        internal CombineBinary(FSharpFunc<r, FSharpFunc<r, r>> combine) { this.combine = combine; }
        public override r Invoke(c ctx, Folded<Expression, r> a1, BinaryOperator a2, Folded<Expression, r> a3, ImmutableArray<Position> a4) => FSharpFunc<r, r>.InvokeFast(combine, a1.ResultValue, a3.ResultValue);
    }

    /// <summary>
    /// Merges three children left-associated as combine(combine(a1, a2), a3). With string
    /// concatenation and results "c", "t", "e", the inner call gives "ct" and the outer one "cte",
    /// keeping the children's order.
    /// </summary>
    [Serializable]
    internal sealed class CombineConditional<c, r> : OptimizedClosures.FSharpFunc<c, Folded<Expression, r>, Folded<Expression, r>, Folded<Expression, r>, ImmutableArray<Position>, r>
    {
        public FSharpFunc<r, FSharpFunc<r, r>> combine;
        internal CombineConditional(FSharpFunc<r, FSharpFunc<r, r>> combine) { this.combine = combine; }
        public override r Invoke(c ctx, Folded<Expression, r> a1, Folded<Expression, r> a2, Folded<Expression, r> a3, ImmutableArray<Position> a4) => FSharpFunc<r, r>.InvokeFast(combine, FSharpFunc<r, r>.InvokeFast(combine, a1.ResultValue, a2.ResultValue), a3.ResultValue);
    }

    internal sealed partial class CombineTwoExpressions<c, r>
    {
        /// <summary>
        /// Curried merge function with the same shape as the combine fields of the merge handlers
        /// above.
        /// </summary>
        public FSharpFunc<r, FSharpFunc<r, r>> combine;
    }

    // ContextUnitCombiners: statement and page-change parts; the walk visits, the result is always Unit.
    [Serializable]
    internal sealed class GenericStatementPairMerger<c> : OptimizedClosures.FSharpFunc<c, Folded<Statement, Unit>, Folded<Statement, Unit>, ImmutableArray<Position>, Unit>
    {
        /// <summary>
        /// One shared instance per context type c; the class has no fields, so sharing it carries
        /// no state between calls.
        /// </summary>
        internal static readonly GenericStatementPairMerger<c> Instance = new GenericStatementPairMerger<c>();
        /// <summary>
        /// (Unit)null is how the F# unit value appears at runtime, so this merger ignores both
        /// statements and the positions and returns unit.
        /// </summary>
        public override Unit Invoke(c ctx, Folded<Statement, Unit> a1, Folded<Statement, Unit> a2, ImmutableArray<Position> a3) => (Unit)null;
    }

    [Serializable]
    internal sealed class GenericUnitSink<c> : FSharpFunc<c, Unit>
    {
        /// <summary>
        /// Leaf in the Unit set: it takes only the context and yields unit.
        /// </summary>
        internal static readonly GenericUnitSink<c> Instance = new GenericUnitSink<c>();
        public override Unit Invoke(c ctx) => (Unit)null;
    }

    [Serializable]
    internal sealed class GenericStatementAccumulator<c> : OptimizedClosures.FSharpFunc<c, Folded<Statement, Unit>, ImmutableArray<Position>, Unit>
    {
        internal static readonly GenericStatementAccumulator<c> Instance = new GenericStatementAccumulator<c>();
        /// <summary>
        /// The statement's folded unit result and the positions are accepted and not read.
        /// </summary>
        public override Unit Invoke(c ctx, Folded<Statement, Unit> a1, ImmutableArray<Position> a2) => (Unit)null;
    }

    [Serializable]
    internal sealed class GenericAssignmentMerger<c> : OptimizedClosures.FSharpFunc<c, Folded<Expression, Unit>, AssignOperator, Folded<Expression, Unit>, ImmutableArray<Position>, Unit>
    {
        internal static readonly GenericAssignmentMerger<c> Instance = new GenericAssignmentMerger<c>();
        /// <summary>
        /// The assignment's target, operator and value are all ignored; the result is unit whatever
        /// they hold.
        /// </summary>
        public override Unit Invoke(c ctx, Folded<Expression, Unit> a1, AssignOperator a2, Folded<Expression, Unit> a3, ImmutableArray<Position> a4) => (Unit)null;
    }

    [Serializable]
    internal sealed class GenericExpressionAccumulator<c> : OptimizedClosures.FSharpFunc<c, Folded<Expression, Unit>, Unit>
    {
        internal static readonly GenericExpressionAccumulator<c> Instance = new GenericExpressionAccumulator<c>();
        /// <summary>
        /// Single-child handler: the expression's unit result is dropped and unit returned.
        /// </summary>
        public override Unit Invoke(c ctx, Folded<Expression, Unit> a1) => (Unit)null;
    }

    [Serializable]
    internal sealed class GenericConditionalMerger<c> : OptimizedClosures.FSharpFunc<c, Folded<Expression, Unit>, Folded<Statement, Unit>, Folded<Statement, Unit>, ImmutableArray<Position>, Unit>
    {
        internal static readonly GenericConditionalMerger<c> Instance = new GenericConditionalMerger<c>();
        /// <summary>
        /// Condition, then-branch and else-branch results are all unit, and none is read, so the
        /// merger returns unit in every case.
        /// </summary>
        public override Unit Invoke(c ctx, Folded<Expression, Unit> a1, Folded<Statement, Unit> a2, Folded<Statement, Unit> a3, ImmutableArray<Position> a4) => (Unit)null;
    }

    [Serializable]
    internal sealed class GenericExpressionStatementMerger<c> : OptimizedClosures.FSharpFunc<c, Folded<Expression, Unit>, Folded<Statement, Unit>, ImmutableArray<Position>, Unit>
    {
        internal static readonly GenericExpressionStatementMerger<c> Instance = new GenericExpressionStatementMerger<c>();
        /// <summary>
        /// Takes an expression result and a statement result, reads neither, and returns unit.
        /// </summary>
        public override Unit Invoke(c ctx, Folded<Expression, Unit> a1, Folded<Statement, Unit> a2, ImmutableArray<Position> a3) => (Unit)null;
    }

    [Serializable]
    internal sealed class GenericSwitchMerger<c> : OptimizedClosures.FSharpFunc<c, Folded<Expression, Unit>, Folded<Case, Unit>, Folded<CaseElse, Unit>, ImmutableArray<Position>, Unit>
    {
        internal static readonly GenericSwitchMerger<c> Instance = new GenericSwitchMerger<c>();
        /// <summary>
        /// Takes the selector expression, the folded cases and the folded else-case; returns unit,
        /// so the number of cases has no effect.
        /// </summary>
        public override Unit Invoke(c ctx, Folded<Expression, Unit> a1, Folded<Case, Unit> a2, Folded<CaseElse, Unit> a3, ImmutableArray<Position> a4) => (Unit)null;
    }

    [Serializable]
    internal sealed class GenericCaseMerger<c> : OptimizedClosures.FSharpFunc<c, Folded<Case, Unit>, Folded<Case, Unit>, ImmutableArray<Position>, Unit>
    {
        internal static readonly GenericCaseMerger<c> Instance = new GenericCaseMerger<c>();
        /// <summary>
        /// Pairs two case results without reading them; this handler is associative trivially,
        /// since the result is unit either way.
        /// </summary>
        public override Unit Invoke(c ctx, Folded<Case, Unit> a1, Folded<Case, Unit> a2, ImmutableArray<Position> a3) => (Unit)null;
    }

    [Serializable]
    internal sealed class GenericFinalSink<c> : FSharpFunc<c, Unit>
    {
        internal static readonly GenericFinalSink<c> Instance = new GenericFinalSink<c>();
        /// <summary>
        /// Context-only leaf returning unit, like GenericUnitSink.
        /// </summary>
        public override Unit Invoke(c ctx) => (Unit)null;
    }

    [Serializable]
    internal sealed class GenericLoopMerger<c> : OptimizedClosures.FSharpFunc<c, Folded<Expression, Unit>, Folded<Statement, Unit>, ImmutableArray<Position>, Unit>
    {
        internal static readonly GenericLoopMerger<c> Instance = new GenericLoopMerger<c>();
        /// <summary>
        /// Loop handler: the condition's and body's unit results are ignored.
        /// </summary>
        public override Unit Invoke(c ctx, Folded<Expression, Unit> a1, Folded<Statement, Unit> a2, ImmutableArray<Position> a3) => (Unit)null;
    }

    [Serializable]
    internal sealed class GenericDiscardSink<c> : FSharpFunc<c, Unit>
    {
        internal static readonly GenericDiscardSink<c> Instance = new GenericDiscardSink<c>();
        /// <summary>
        /// Another context-only leaf; the context is not read.
        /// </summary>
        public override Unit Invoke(c ctx) => (Unit)null;
    }

    [Serializable]
    internal sealed class GenericStatementTail<c> : OptimizedClosures.FSharpFunc<c, Folded<Statement, Unit>, ImmutableArray<Position>, Unit>
    {
        internal static readonly GenericStatementTail<c> Instance = new GenericStatementTail<c>();
        /// <summary>
        /// Same signature as GenericStatementAccumulator and likewise returns unit without reading
        /// its inputs.
        /// </summary>
        public override Unit Invoke(c ctx, Folded<Statement, Unit> a1, ImmutableArray<Position> a2) => (Unit)null;
    }

    [Serializable]
    internal sealed class GenericStatementExpressionMerger<c> : OptimizedClosures.FSharpFunc<c, Folded<Expression, Unit>, Folded<Statement, Unit>, ImmutableArray<Position>, Unit>
    {
        internal static readonly GenericStatementExpressionMerger<c> Instance = new GenericStatementExpressionMerger<c>();
        /// <summary>
        /// Expression first, statement second; both are ignored.
        /// </summary>
        public override Unit Invoke(c ctx, Folded<Expression, Unit> a1, Folded<Statement, Unit> a2, ImmutableArray<Position> a3) => (Unit)null;
    }

    [Serializable]
    internal sealed class GenericStatementExpressionPairMerger<c> : OptimizedClosures.FSharpFunc<c, Folded<Statement, Unit>, Folded<Expression, Unit>, ImmutableArray<Position>, Unit>
    {
        internal static readonly GenericStatementExpressionPairMerger<c> Instance = new GenericStatementExpressionPairMerger<c>();
        /// <summary>
        /// Statement first, expression second, the reverse order of
        /// GenericStatementExpressionMerger; the result is unit either way.
        /// </summary>
        public override Unit Invoke(c ctx, Folded<Statement, Unit> a1, Folded<Expression, Unit> a2, ImmutableArray<Position> a3) => (Unit)null;
    }

    /// <summary>
    /// Curried beyond four arguments: after the context, properties, optional layout, optional
    /// actions and declarations, Invoke returns a function expecting an identifier and then
    /// positions, which yields unit. FuncConvert.FromFunc wraps each lambda as an F# function so
    /// the remaining arguments can be applied one by one. An absent layout or actions part (null at
    /// runtime) is accepted, since nothing is read.
    /// </summary>
    [Serializable]
    internal sealed class ExtensionFolderFactory<c> : OptimizedClosures.FSharpFunc<c, Folded<Property, Unit>, FSharpOption<Folded<PageExtensionLayout, Unit>>, FSharpOption<Folded<PageExtensionActions, Unit>>, Folded<Tuple<FSharpList<VariableDeclarations>, ProcedureDeclaration, EventDeclaration, ImmutableArray<Position>>, Unit>, FSharpFunc<Identifier, FSharpFunc<ImmutableArray<Position>, Unit>>>
    {
        internal static readonly ExtensionFolderFactory<c> Instance = new ExtensionFolderFactory<c>();
        public override FSharpFunc<Identifier, FSharpFunc<ImmutableArray<Position>, Unit>> Invoke(c ctx, Folded<Property, Unit> a1, FSharpOption<Folded<PageExtensionLayout, Unit>> a2, FSharpOption<Folded<PageExtensionActions, Unit>> a3, Folded<Tuple<FSharpList<VariableDeclarations>, ProcedureDeclaration, EventDeclaration, ImmutableArray<Position>>, Unit> a4) =>
            FuncConvert.FromFunc((Identifier a5) => FuncConvert.FromFunc((ImmutableArray<Position> a6) => (Unit)null));
    }

    [Serializable]
    internal sealed class ConcreteControlChangeResult<c> : OptimizedClosures.FSharpFunc<c, Folded<ConcreteControlChange, Unit>, ImmutableArray<Position>, Unit>
    {
        internal static readonly ConcreteControlChangeResult<c> Instance = new ConcreteControlChangeResult<c>();
        /// <summary>
        /// A concrete control change's unit result and its positions are ignored.
        /// </summary>
        public override Unit Invoke(c ctx, Folded<ConcreteControlChange, Unit> a1, ImmutableArray<Position> a2) => (Unit)null;
    }

    [Serializable]
    internal sealed class ControlIdentifierFolder<c> : OptimizedClosures.FSharpFunc<c, Positioning, Folded<Identifier, Unit>, Folded<PageControl, Unit>, Unit>
    {
        internal static readonly ControlIdentifierFolder<c> Instance = new ControlIdentifierFolder<c>();
        /// <summary>
        /// Takes the positioning, the anchor identifier's result and the control's result; returns
        /// unit without reading any of them.
        /// </summary>
        public override Unit Invoke(c ctx, Positioning a1, Folded<Identifier, Unit> a2, Folded<PageControl, Unit> a3) => (Unit)null;
    }

    [Serializable]
    internal sealed class IdentifierPropertyFolder3<c> : OptimizedClosures.FSharpFunc<c, Folded<Identifier, Unit>, Folded<Property, Unit>, Unit>
    {
        internal static readonly IdentifierPropertyFolder3<c> Instance = new IdentifierPropertyFolder3<c>();
        /// <summary>
        /// Identifier and property results are both unit and both ignored.
        /// </summary>
        public override Unit Invoke(c ctx, Folded<Identifier, Unit> a1, Folded<Property, Unit> a2) => (Unit)null;
    }

    [Serializable]
    internal sealed class IdentifierListFolder3<c> : OptimizedClosures.FSharpFunc<c, Positioning, Folded<Identifier, Unit>, Folded<FSharpList<Identifier>, Unit>, Unit>
    {
        internal static readonly IdentifierListFolder3<c> Instance = new IdentifierListFolder3<c>();
        /// <summary>
        /// Head identifier and remaining list results are ignored; an empty list yields unit like
        /// any other.
        /// </summary>
        public override Unit Invoke(c ctx, Positioning a1, Folded<Identifier, Unit> a2, Folded<FSharpList<Identifier>, Unit> a3) => (Unit)null;
    }

    [Serializable]
    internal sealed class ContextUnitFolder<c> : FSharpFunc<c, Unit>
    {
        internal static readonly ContextUnitFolder<c> Instance = new ContextUnitFolder<c>();
        /// <summary>
        /// Context-only leaf for the control-change slots.
        /// </summary>
        public override Unit Invoke(c ctx) => (Unit)null;
    }

    [Serializable]
    internal sealed class ControlChangeCombiner2<c> : OptimizedClosures.FSharpFunc<c, Folded<ControlChange, Unit>, Folded<ControlChange, Unit>, Unit>
    {
        internal static readonly ControlChangeCombiner2<c> Instance = new ControlChangeCombiner2<c>();
        /// <summary>
        /// Pairs two control-change results and returns unit.
        /// </summary>
        public override Unit Invoke(c ctx, Folded<ControlChange, Unit> a1, Folded<ControlChange, Unit> a2) => (Unit)null;
    }

    [Serializable]
    internal sealed class ControlChangeResolver<c> : OptimizedClosures.FSharpFunc<c, Folded<ControlChange, Unit>, Unit>
    {
        internal static readonly ControlChangeResolver<c> Instance = new ControlChangeResolver<c>();
        /// <summary>
        /// Single control-change result is dropped and unit returned.
        /// </summary>
        public override Unit Invoke(c ctx, Folded<ControlChange, Unit> a1) => (Unit)null;
    }

    [Serializable]
    internal sealed class ConcreteActionChangeResolver<c> : OptimizedClosures.FSharpFunc<c, Folded<ConcreteActionChange, Unit>, ImmutableArray<Position>, Unit>
    {
        internal static readonly ConcreteActionChangeResolver<c> Instance = new ConcreteActionChangeResolver<c>();
        /// <summary>
        /// A concrete action change's unit result and positions are ignored.
        /// </summary>
        public override Unit Invoke(c ctx, Folded<ConcreteActionChange, Unit> a1, ImmutableArray<Position> a2) => (Unit)null;
    }

    [Serializable]
    internal sealed class PageActionFolder<c> : OptimizedClosures.FSharpFunc<c, Positioning, Folded<Identifier, Unit>, Folded<PageAction, Unit>, Unit>
    {
        internal static readonly PageActionFolder<c> Instance = new PageActionFolder<c>();
        /// <summary>
        /// Same shape as ControlIdentifierFolder, for page actions: positioning, identifier and
        /// action results are ignored.
        /// </summary>
        public override Unit Invoke(c ctx, Positioning a1, Folded<Identifier, Unit> a2, Folded<PageAction, Unit> a3) => (Unit)null;
    }

    [Serializable]
    internal sealed class PropertyFolder3<c> : OptimizedClosures.FSharpFunc<c, Folded<Identifier, Unit>, Folded<Property, Unit>, Unit>
    {
        internal static readonly PropertyFolder3<c> Instance = new PropertyFolder3<c>();
        /// <summary>
        /// Identifier and property results are ignored, as in IdentifierPropertyFolder3.
        /// </summary>
        public override Unit Invoke(c ctx, Folded<Identifier, Unit> a1, Folded<Property, Unit> a2) => (Unit)null;
    }

    [Serializable]
    internal sealed class ViewIdentifierListFolder<c> : OptimizedClosures.FSharpFunc<c, Positioning, Folded<Identifier, Unit>, Folded<FSharpList<Identifier>, Unit>, Unit>
    {
        internal static readonly ViewIdentifierListFolder<c> Instance = new ViewIdentifierListFolder<c>();
        /// <summary>
        /// Positioning, head identifier and list results are ignored.
        /// </summary>
        public override Unit Invoke(c ctx, Positioning a1, Folded<Identifier, Unit> a2, Folded<FSharpList<Identifier>, Unit> a3) => (Unit)null;
    }

    [Serializable]
    internal sealed class ContextUnitFolderAlt<c> : FSharpFunc<c, Unit>
    {
        internal static readonly ContextUnitFolderAlt<c> Instance = new ContextUnitFolderAlt<c>();
        /// <summary>
        /// Context-only leaf for the action-change slots.
        /// </summary>
        public override Unit Invoke(c ctx) => (Unit)null;
    }

    [Serializable]
    internal sealed class ActionChangeCombiner2<c> : OptimizedClosures.FSharpFunc<c, Folded<ActionChange, Unit>, Folded<ActionChange, Unit>, Unit>
    {
        internal static readonly ActionChangeCombiner2<c> Instance = new ActionChangeCombiner2<c>();
        /// <summary>
        /// Pairs two action-change results and returns unit.
        /// </summary>
        public override Unit Invoke(c ctx, Folded<ActionChange, Unit> a1, Folded<ActionChange, Unit> a2) => (Unit)null;
    }

    [Serializable]
    internal sealed class ActionChangeResolver<c> : OptimizedClosures.FSharpFunc<c, Folded<ActionChange, Unit>, Unit>
    {
        internal static readonly ActionChangeResolver<c> Instance = new ActionChangeResolver<c>();
        /// <summary>
        /// Single action-change result is dropped and unit returned.
        /// </summary>
        public override Unit Invoke(c ctx, Folded<ActionChange, Unit> a1) => (Unit)null;
    }

    [Serializable]
    internal sealed class ConcreteViewChangeResolver<c> : OptimizedClosures.FSharpFunc<c, Folded<ConcreteViewChange, Unit>, ImmutableArray<Position>, Unit>
    {
        internal static readonly ConcreteViewChangeResolver<c> Instance = new ConcreteViewChangeResolver<c>();
        /// <summary>
        /// A concrete view change's unit result and positions are ignored.
        /// </summary>
        public override Unit Invoke(c ctx, Folded<ConcreteViewChange, Unit> a1, ImmutableArray<Position> a2) => (Unit)null;
    }

    [Serializable]
    internal sealed class ViewDeclarationFolder<c> : OptimizedClosures.FSharpFunc<c, Positioning, Folded<FSharpOption<Identifier>, Unit>, Folded<FSharpList<Tuple<Identifier, Property, FSharpOption<PageExtensionLayout>, ImmutableArray<Position>>>, Unit>, Identifier, Unit>
    {
        internal static readonly ViewDeclarationFolder<c> Instance = new ViewDeclarationFolder<c>();
        /// <summary>
        /// Five inputs after the context: positioning, an optional identifier's result, the result
        /// of a list of view tuples, and an identifier. An absent identifier or an empty list
        /// yields unit just as full ones do.
        /// </summary>
        public override Unit Invoke(c ctx, Positioning a1, Folded<FSharpOption<Identifier>, Unit> a2, Folded<FSharpList<Tuple<Identifier, Property, FSharpOption<PageExtensionLayout>, ImmutableArray<Position>>>, Unit> a3, Identifier a4) => (Unit)null;
    }

    [Serializable]
    internal sealed class IdentifierPropertyCombiner6<c> : OptimizedClosures.FSharpFunc<c, Folded<Identifier, Unit>, Folded<Property, Unit>, Unit>
    {
        internal static readonly IdentifierPropertyCombiner6<c> Instance = new IdentifierPropertyCombiner6<c>();
        /// <summary>
        /// Identifier and property results are ignored, as in the other identifier-property
        /// handlers.
        /// </summary>
        public override Unit Invoke(c ctx, Folded<Identifier, Unit> a1, Folded<Property, Unit> a2) => (Unit)null;
    }

    [Serializable]
    internal sealed class ViewIdentifierListCombiner<c> : OptimizedClosures.FSharpFunc<c, Positioning, Folded<FSharpOption<Identifier>, Unit>, Folded<FSharpList<Identifier>, Unit>, Identifier, Unit>
    {
        internal static readonly ViewIdentifierListCombiner<c> Instance = new ViewIdentifierListCombiner<c>();
        /// <summary>
        /// Same as ViewDeclarationFolder except that the list holds plain identifiers; nothing is
        /// read.
        /// </summary>
        public override Unit Invoke(c ctx, Positioning a1, Folded<FSharpOption<Identifier>, Unit> a2, Folded<FSharpList<Identifier>, Unit> a3, Identifier a4) => (Unit)null;
    }

    [Serializable]
    internal sealed class ViewContextFolder<c> : FSharpFunc<c, Unit>
    {
        internal static readonly ViewContextFolder<c> Instance = new ViewContextFolder<c>();
        /// <summary>
        /// Context-only leaf for the view-change slots.
        /// </summary>
        public override Unit Invoke(c ctx) => (Unit)null;
    }

    [Serializable]
    internal sealed class ViewChangeCombiner2<c> : OptimizedClosures.FSharpFunc<c, Folded<ViewChange, Unit>, Folded<ViewChange, Unit>, Unit>
    {
        internal static readonly ViewChangeCombiner2<c> Instance = new ViewChangeCombiner2<c>();
        /// <summary>
        /// Pairs two view-change results and returns unit.
        /// </summary>
        public override Unit Invoke(c ctx, Folded<ViewChange, Unit> a1, Folded<ViewChange, Unit> a2) => (Unit)null;
    }

    [Serializable]
    internal sealed class ViewChangeResolver<c> : OptimizedClosures.FSharpFunc<c, Folded<ViewChange, Unit>, Unit>
    {
        internal static readonly ViewChangeResolver<c> Instance = new ViewChangeResolver<c>();
        /// <summary>
        /// Single view-change result is dropped and unit returned.
        /// </summary>
        public override Unit Invoke(c ctx, Folded<ViewChange, Unit> a1) => (Unit)null;
    }

    // ContextOptionCombiners: page and page-extension parts; the first present result wins.
    [Serializable]
    internal sealed class PageBodySelector<c, r> : OptimizedClosures.FSharpFunc<c, int, string, Folded<Tuple<Property, FSharpOption<PageLayout>, FSharpOption<PageActions>, FSharpOption<PageViews>, FSharpOption<AnalysisViews>, Tuple<FSharpList<VariableDeclarations>, ProcedureDeclaration, EventDeclaration, ImmutableArray<Position>>>, FSharpOption<r>>, ImmutableArray<Position>, FSharpOption<r>>
    {
        /// <summary>
        /// One shared instance per pair of context and result types.
        /// </summary>
        internal static readonly PageBodySelector<c, r> Instance = new PageBodySelector<c, r>();
        /// <summary>
        /// Returns the folded page body's option as it stands; the integer a1, name a2 and
        /// positions a4 are not consulted, so None from the body gives None for the page.
        /// </summary>
        public override FSharpOption<r> Invoke(c ctx, int a1, string a2, Folded<Tuple<Property, FSharpOption<PageLayout>, FSharpOption<PageActions>, FSharpOption<PageViews>, FSharpOption<AnalysisViews>, Tuple<FSharpList<VariableDeclarations>, ProcedureDeclaration, EventDeclaration, ImmutableArray<Position>>>, FSharpOption<r>> a3, ImmutableArray<Position> a4) => a3.ResultValue;
    }

    /// <summary>
    /// Checks the extension's parts in a fixed order (properties, layout, actions, views, analysis
    /// views, then declarations) and returns the first Some. An absent optional part is null at
    /// runtime, so its conditional yields null and ?? moves on; a present part contributes its own
    /// option, which may still be None. Example: properties None, layout absent, actions present
    /// with result Some x gives Some x even when views also hold a result.
    /// </summary>
    [Serializable]
    internal sealed class ExtensionMergeStarter<c, r> : OptimizedClosures.FSharpFunc<c, Folded<Property, FSharpOption<r>>, FSharpOption<Folded<PageExtensionLayout, FSharpOption<r>>>, FSharpOption<Folded<PageExtensionActions, FSharpOption<r>>>, FSharpOption<Folded<PageExtensionViews, FSharpOption<r>>>, FSharpFunc<FSharpOption<Folded<PageExtensionAnalysisViews, FSharpOption<r>>>, FSharpFunc<Folded<Tuple<FSharpList<VariableDeclarations>, ProcedureDeclaration, EventDeclaration, ImmutableArray<Position>>, FSharpOption<r>>, FSharpOption<r>>>>
    {
        internal static readonly ExtensionMergeStarter<c, r> Instance = new ExtensionMergeStarter<c, r>();
        /// <summary>
        /// Invoke takes four arguments after the context and returns a curried function for the
        /// analysis views and then the declarations; the search runs only once both have been
        /// supplied, and if every part yields None the declarations' result (None) is returned.
        /// </summary>
        public override FSharpFunc<FSharpOption<Folded<PageExtensionAnalysisViews, FSharpOption<r>>>, FSharpFunc<Folded<Tuple<FSharpList<VariableDeclarations>, ProcedureDeclaration, EventDeclaration, ImmutableArray<Position>>, FSharpOption<r>>, FSharpOption<r>>> Invoke(c ctx, Folded<Property, FSharpOption<r>> a1, FSharpOption<Folded<PageExtensionLayout, FSharpOption<r>>> a2, FSharpOption<Folded<PageExtensionActions, FSharpOption<r>>> a3, FSharpOption<Folded<PageExtensionViews, FSharpOption<r>>> a4) =>
            FuncConvert.FromFunc((FSharpOption<Folded<PageExtensionAnalysisViews, FSharpOption<r>>> a5) => FuncConvert.FromFunc((Folded<Tuple<FSharpList<VariableDeclarations>, ProcedureDeclaration, EventDeclaration, ImmutableArray<Position>>, FSharpOption<r>> a6) => a1.ResultValue ?? (a2 == null ? null : a2.Value.ResultValue) ?? (a3 == null ? null : a3.Value.ResultValue) ?? (a4 == null ? null : a4.Value.ResultValue) ?? (a5 == null ? null : a5.Value.ResultValue) ?? a6.ResultValue));
    }

    [Serializable]
    internal sealed class ExtensionBodyStarter<c, r> : OptimizedClosures.FSharpFunc<c, int, string, ObjectReference, Folded<Tuple<Property, FSharpOption<PageExtensionLayout>, FSharpOption<PageExtensionActions>, FSharpOption<PageExtensionViews>, FSharpOption<PageExtensionAnalysisViews>, Tuple<FSharpList<VariableDeclarations>, ProcedureDeclaration, EventDeclaration, ImmutableArray<Position>>>, FSharpOption<r>>, FSharpFunc<ImmutableArray<Position>, FSharpOption<r>>>
    {
        /// <summary>
        /// Shared instance; the class holds no state.
        /// </summary>
        internal static readonly ExtensionBodyStarter<c, r> Instance = new ExtensionBodyStarter<c, r>();
        /// <summary>
        /// Returns a function that, given the positions, yields the folded body's option; the
        /// integer, name and object reference a1 to a3 are not read. The body result is captured
        /// when Invoke runs, so the later application only hands it back.
        /// </summary>
        public override FSharpFunc<ImmutableArray<Position>, FSharpOption<r>> Invoke(c ctx, int a1, string a2, ObjectReference a3, Folded<Tuple<Property, FSharpOption<PageExtensionLayout>, FSharpOption<PageExtensionActions>, FSharpOption<PageExtensionViews>, FSharpOption<PageExtensionAnalysisViews>, Tuple<FSharpList<VariableDeclarations>, ProcedureDeclaration, EventDeclaration, ImmutableArray<Position>>>, FSharpOption<r>> a4) =>
            FuncConvert.FromFunc((ImmutableArray<Position> a5) => a4.ResultValue);
    }

    /// <summary>
    /// Sequence set over a context of type c: every leaf gives the empty sequence and every parent
    /// concatenates its children's sequences in order. Callers copy it and override the slots that
    /// emit items.
    /// </summary>
    public static Combiners<c, IEnumerable<r>> ContextSeqCombiners<c, r>(c ctx) =>
        CreateCombiners<c, IEnumerable<r>>(ctx, SeqModule.Empty<r>(), SeqAppend<r>.Instance);

    /// <summary>
    /// Combine function for the sequence set. As a two-argument optimized closure, InvokeFast in
    /// the merge handlers calls its Invoke directly instead of building a partial application
    /// first.
    /// </summary>
    [Serializable]
    internal sealed class SeqAppend<r> : OptimizedClosures.FSharpFunc<IEnumerable<r>, IEnumerable<r>, IEnumerable<r>>
    {
        internal static readonly SeqAppend<r> Instance = new SeqAppend<r>();

        /// <summary>
        /// SeqModule.Append is lazy: items are produced on enumeration, first all of first, then
        /// all of second. Example: [1] and [2; 3] enumerate as 1, 2, 3; appending the empty seed on
        /// either side leaves the other sequence's items and order unchanged.
        /// </summary>
        public override IEnumerable<r> Invoke(IEnumerable<r> first, IEnumerable<r> second) => SeqModule.Append(first, second);
    }
}
