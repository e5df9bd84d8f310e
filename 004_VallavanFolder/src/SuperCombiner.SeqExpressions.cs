/*
 * Supplies the small function objects a syntax-tree fold uses when every node's result is a
 * sequence of r. Each object handles one node shape and gets the node's data (strings,
 * identifiers, operators, counts, positions) and the already folded children, whose sequences sit
 * in ResultValue. Leaf shapes ignore their data and return the sequence captured when the object
 * was built. Shapes with one child pass that child's sequence through unchanged, and shapes with
 * several children join their sequences in argument order with SeqModule.Append. As a result, each
 * node yields the left-to-right concatenation of its children's sequences and adds nothing of its
 * own. Objects that need no captured sequence are shared through a static Instance.
 */
using Microsoft.FSharp.Core;
using Vallavan.Syntax;
using System.Collections.Generic;
using System.Collections.Immutable;
using System;
using System.Diagnostics;
using Microsoft.FSharp.Collections;
namespace Vallavan.Folder
{
    public static partial class SuperCombiner
    {
        /// <summary>
        /// Leaf case for a node that carries only positions. Every call returns the same sequence
        /// object given to the constructor, so a node at any positions contributes exactly that
        /// sequence and nothing derived from p.
        /// </summary>
        [Serializable]
        internal sealed class ConstantPositionFunc<r> : OptimizedClosures.FSharpFunc<Unit, ImmutableArray<Position>, IEnumerable<r>>
        {
            /// <summary>
            /// The sequence returned on every call. The constructor sets it, and Invoke returns it
            /// as is without copying it.
            /// </summary>
            [DebuggerBrowsable(DebuggerBrowsableState.Never)]
            public IEnumerable<r> initial;
            [DebuggerNonUserCode]
            internal ConstantPositionFunc(IEnumerable<r> initial) { this.initial = initial; }
            /// <summary>
            /// ctx is the F# unit value and carries no data. It and p are both ignored, so the
            /// result depends only on the field.
            /// </summary>
            public override IEnumerable<r> Invoke(Unit ctx, ImmutableArray<Position> p) { return this.initial; }
        }
        /// <summary>
        /// Case for a node with one expression child. It adds nothing for the node itself and
        /// returns the child's folded sequence unchanged, so the node's positions never reach the
        /// output.
        /// </summary>
        [Serializable]
        internal sealed class ExpressionAccumulatorPick<r> : OptimizedClosures.FSharpFunc<Unit, Folded<Expression, IEnumerable<r>>, ImmutableArray<Position>, IEnumerable<r>>
        {
            [DebuggerNonUserCode]
            internal ExpressionAccumulatorPick() { }
            public override IEnumerable<r> Invoke(Unit ctx, Folded<Expression, IEnumerable<r>> eacc, ImmutableArray<Position> p) { return eacc.ResultValue; }
            /// <summary>
            /// Holds no state, so one shared object per closed type r is enough, and the fold can
            /// reuse it without allocating.
            /// </summary>
            internal static readonly ExpressionAccumulatorPick<r> Instance = new ExpressionAccumulatorPick<r>();
        }
        /// <summary>
        /// Same behaviour as ConstantPositionFunc: any positions give back the captured sequence
        /// object.
        /// </summary>
        [Serializable]
        internal sealed class ConstantPositionSeq<r> : OptimizedClosures.FSharpFunc<Unit, ImmutableArray<Position>, IEnumerable<r>>
        {
            [DebuggerBrowsable(DebuggerBrowsableState.Never)]
            public IEnumerable<r> initial;
            [DebuggerNonUserCode]
            internal ConstantPositionSeq(IEnumerable<r> initial) { this.initial = initial; }
            public override IEnumerable<r> Invoke(Unit ctx, ImmutableArray<Position> p) { return this.initial; }
        }
        /// <summary>
        /// Case for a node with one statement child. It returns that statement's folded sequence
        /// and drops the node's positions.
        /// </summary>
        [Serializable]
        internal sealed class StatementAccumulatorPick<r> : OptimizedClosures.FSharpFunc<Unit, Folded<Statement, IEnumerable<r>>, ImmutableArray<Position>, IEnumerable<r>>
        {
            [DebuggerNonUserCode]
            internal StatementAccumulatorPick() { }
            public override IEnumerable<r> Invoke(Unit ctx, Folded<Statement, IEnumerable<r>> sacc, ImmutableArray<Position> p) { return sacc.ResultValue; }
            /// <summary>
            /// Stateless shared object, one per type argument r.
            /// </summary>
            internal static readonly StatementAccumulatorPick<r> Instance = new StatementAccumulatorPick<r>();
        }
        /// <summary>
        /// Takes only unit, so this is a plain FSharpFunc rather than a multi-argument optimized
        /// closure. Each call returns the captured sequence.
        /// </summary>
        [Serializable]
        internal sealed class ConstantUnitSeq<r> : FSharpFunc<Unit, IEnumerable<r>>
        {
            [DebuggerBrowsable(DebuggerBrowsableState.Never)]
            public IEnumerable<r> initial;
            [DebuggerNonUserCode]
            internal ConstantUnitSeq(IEnumerable<r> initial) { this.initial = initial; }
            public override IEnumerable<r> Invoke(Unit ctx) { return this.initial; }
        }
        /// <summary>
        /// Joins a head identifier's sequence with the sequence folded from an identifier list,
        /// head first.
        /// </summary>
        [Serializable]
        internal sealed class IdentifierPathAppend<r> : OptimizedClosures.FSharpFunc<Unit, Folded<Identifier, IEnumerable<r>>, Folded<FSharpList<Identifier>, IEnumerable<r>>, IEnumerable<r>>
        {
            [DebuggerNonUserCode]
            internal IdentifierPathAppend() { }
            /// <summary>
            /// SeqModule.Append is lazy: neither input is enumerated until the result is. For
            /// example, a head yielding [a] and a rest yielding [b; c] enumerate as a, b, c.
            /// Swapping the arguments would reverse the order in which items are seen.
            /// </summary>
            public override IEnumerable<r> Invoke(Unit ctx, Folded<Identifier, IEnumerable<r>> id1acc, Folded<FSharpList<Identifier>, IEnumerable<r>> id2acc) { return SeqModule.Append<r>(id1acc.ResultValue, id2acc.ResultValue); }
            internal static readonly IdentifierPathAppend<r> Instance = new IdentifierPathAppend<r>();
        }
        /// <summary>
        /// Two-expression case. It concatenates the first child's sequence and then the second's,
        /// and p does not affect the result.
        /// </summary>
        [Serializable]
        internal sealed class ExpressionPairAppend<r> : OptimizedClosures.FSharpFunc<Unit, Folded<Expression, IEnumerable<r>>, Folded<Expression, IEnumerable<r>>, ImmutableArray<Position>, IEnumerable<r>>
        {
            [DebuggerNonUserCode]
            internal ExpressionPairAppend() { }
            public override IEnumerable<r> Invoke(Unit ctx, Folded<Expression, IEnumerable<r>> e1acc, Folded<Expression, IEnumerable<r>> e2acc, ImmutableArray<Position> p) { return SeqModule.Append<r>(e1acc.ResultValue, e2acc.ResultValue); }
            internal static readonly ExpressionPairAppend<r> Instance = new ExpressionPairAppend<r>();
        }
        /// <summary>
        /// Leaf case for a bare identifier. The identifier's value is ignored, so every identifier
        /// yields the same captured sequence.
        /// </summary>
        [Serializable]
        internal sealed class IdentifierConstant<r> : OptimizedClosures.FSharpFunc<Unit, Identifier, IEnumerable<r>>
        {
            [DebuggerBrowsable(DebuggerBrowsableState.Never)]
            public IEnumerable<r> initial;
            [DebuggerNonUserCode]
            internal IdentifierConstant(IEnumerable<r> initial) { this.initial = initial; }
            public override IEnumerable<r> Invoke(Unit ctx, Identifier id) { return this.initial; }
        }
        /// <summary>
        /// Joins an identifier's sequence with a qualified name's folded sequence, identifier
        /// first.
        /// </summary>
        [Serializable]
        internal sealed class IdentifierQualifiedAppend<r> : OptimizedClosures.FSharpFunc<Unit, Folded<Identifier, IEnumerable<r>>, Folded<QualifiedName, IEnumerable<r>>, IEnumerable<r>>
        {
            [DebuggerNonUserCode]
            internal IdentifierQualifiedAppend() { }
            public override IEnumerable<r> Invoke(Unit ctx, Folded<Identifier, IEnumerable<r>> id1acc, Folded<QualifiedName, IEnumerable<r>> id2acc) { return SeqModule.Append<r>(id1acc.ResultValue, id2acc.ResultValue); }
            internal static readonly IdentifierQualifiedAppend<r> Instance = new IdentifierQualifiedAppend<r>();
        }
        /// <summary>
        /// Leaf case taking a string and positions. Both are ignored, so an empty or null string
        /// gives the same captured result as any other.
        /// </summary>
        [Serializable]
        internal sealed class NameConstant<r> : OptimizedClosures.FSharpFunc<Unit, string, ImmutableArray<Position>, IEnumerable<r>>
        {
            [DebuggerBrowsable(DebuggerBrowsableState.Never)]
            public IEnumerable<r> initial;
            [DebuggerNonUserCode]
            internal NameConstant(IEnumerable<r> initial) { this.initial = initial; }
            public override IEnumerable<r> Invoke(Unit ctx, string n, ImmutableArray<Position> p) { return this.initial; }
        }
        /// <summary>
        /// Behaves exactly like ExpressionAccumulatorPick: it returns the single expression child's
        /// sequence unchanged.
        /// </summary>
        [Serializable]
        internal sealed class ExpressionAccumulatorPass<r> : OptimizedClosures.FSharpFunc<Unit, Folded<Expression, IEnumerable<r>>, ImmutableArray<Position>, IEnumerable<r>>
        {
            [DebuggerNonUserCode]
            internal ExpressionAccumulatorPass() { }
            public override IEnumerable<r> Invoke(Unit ctx, Folded<Expression, IEnumerable<r>> eacc, ImmutableArray<Position> p) { return eacc.ResultValue; }
            internal static readonly ExpressionAccumulatorPass<r> Instance = new ExpressionAccumulatorPass<r>();
        }
        /// <summary>
        /// The identifier contributes nothing, so only the expression child's folded sequence comes
        /// out. For example, id x with an expression yielding [e] gives [e].
        /// </summary>
        [Serializable]
        internal sealed class IdentifierExpressionPick<r> : OptimizedClosures.FSharpFunc<Unit, Identifier, Folded<Expression, IEnumerable<r>>, ImmutableArray<Position>, IEnumerable<r>>
        {
            [DebuggerNonUserCode]
            internal IdentifierExpressionPick() { }
            public override IEnumerable<r> Invoke(Unit ctx, Identifier id, Folded<Expression, IEnumerable<r>> eacc, ImmutableArray<Position> p) { return eacc.ResultValue; }
            internal static readonly IdentifierExpressionPick<r> Instance = new IdentifierExpressionPick<r>();
        }
        /// <summary>
        /// String-and-positions leaf that ignores both inputs and returns the captured sequence.
        /// </summary>
        [Serializable]
        internal sealed class DescriptorConstant<r> : OptimizedClosures.FSharpFunc<Unit, string, ImmutableArray<Position>, IEnumerable<r>>
        {
            [DebuggerBrowsable(DebuggerBrowsableState.Never)]
            public IEnumerable<r> initial;
            [DebuggerNonUserCode]
            internal DescriptorConstant(IEnumerable<r> initial) { this.initial = initial; }
            public override IEnumerable<r> Invoke(Unit ctx, string d, ImmutableArray<Position> p) { return this.initial; }
        }
        /// <summary>
        /// Same pattern as DescriptorConstant: the string value never changes the result.
        /// </summary>
        [Serializable]
        internal sealed class DelimiterConstant<r> : OptimizedClosures.FSharpFunc<Unit, string, ImmutableArray<Position>, IEnumerable<r>>
        {
            [DebuggerBrowsable(DebuggerBrowsableState.Never)]
            public IEnumerable<r> initial;
            [DebuggerNonUserCode]
            internal DelimiterConstant(IEnumerable<r> initial) { this.initial = initial; }
            public override IEnumerable<r> Invoke(Unit ctx, string d, ImmutableArray<Position> p) { return this.initial; }
        }
        /// <summary>
        /// Positions-only leaf. The result is the captured sequence whatever the contents or length
        /// of p.
        /// </summary>
        [Serializable]
        internal sealed class PositionsConstant<r> : OptimizedClosures.FSharpFunc<Unit, ImmutableArray<Position>, IEnumerable<r>>
        {
            [DebuggerBrowsable(DebuggerBrowsableState.Never)]
            public IEnumerable<r> initial;
            [DebuggerNonUserCode]
            internal PositionsConstant(IEnumerable<r> initial) { this.initial = initial; }
            public override IEnumerable<r> Invoke(Unit ctx, ImmutableArray<Position> p) { return this.initial; }
        }
        /// <summary>
        /// The integer is ignored, so n = 0, n = 5 or a negative n all yield the same captured
        /// sequence.
        /// </summary>
        [Serializable]
        internal sealed class CountConstant<r> : OptimizedClosures.FSharpFunc<Unit, int, ImmutableArray<Position>, IEnumerable<r>>
        {
            [DebuggerBrowsable(DebuggerBrowsableState.Never)]
            public IEnumerable<r> initial;
            [DebuggerNonUserCode]
            internal CountConstant(IEnumerable<r> initial) { this.initial = initial; }
            public override IEnumerable<r> Invoke(Unit ctx, int n, ImmutableArray<Position> p) { return this.initial; }
        }
        /// <summary>
        /// Unary case. The operator is ignored and the operand's folded sequence is returned
        /// unchanged.
        /// </summary>
        [Serializable]
        internal sealed class UnaryOperatorPick<r> : OptimizedClosures.FSharpFunc<Unit, UnaryOperator, Folded<Expression, IEnumerable<r>>, ImmutableArray<Position>, IEnumerable<r>>
        {
            [DebuggerNonUserCode]
            internal UnaryOperatorPick() { }
            public override IEnumerable<r> Invoke(Unit ctx, UnaryOperator op, Folded<Expression, IEnumerable<r>> eacc, ImmutableArray<Position> p) { return eacc.ResultValue; }
            internal static readonly UnaryOperatorPick<r> Instance = new UnaryOperatorPick<r>();
        }
        /// <summary>
        /// Binary case. It yields the left operand's sequence and then the right's. The operator
        /// itself adds nothing, so the same operands give the same output under any operator.
        /// </summary>
        [Serializable]
        internal sealed class BinaryOperatorPairAppend<r> : OptimizedClosures.FSharpFunc<Unit, Folded<Expression, IEnumerable<r>>, BinaryOperator, Folded<Expression, IEnumerable<r>>, ImmutableArray<Position>, IEnumerable<r>>
        {
            [DebuggerNonUserCode]
            internal BinaryOperatorPairAppend() { }
            public override IEnumerable<r> Invoke(Unit ctx, Folded<Expression, IEnumerable<r>> e1acc, BinaryOperator op, Folded<Expression, IEnumerable<r>> e2acc, ImmutableArray<Position> p) { return SeqModule.Append<r>(e1acc.ResultValue, e2acc.ResultValue); }
            internal static readonly BinaryOperatorPairAppend<r> Instance = new BinaryOperatorPairAppend<r>();
        }
        /// <summary>
        /// Three-child case for a conditional expression. Its result keeps the order condition,
        /// true branch, false branch.
        /// </summary>
        [Serializable]
        internal sealed class ConditionalAppend<r> : OptimizedClosures.FSharpFunc<Unit, Folded<Expression, IEnumerable<r>>, Folded<Expression, IEnumerable<r>>, Folded<Expression, IEnumerable<r>>, ImmutableArray<Position>, IEnumerable<r>>
        {
            [DebuggerNonUserCode]
            internal ConditionalAppend() { }
            /// <summary>
            /// The inner Append joins condition and true branch, and the outer one adds the false
            /// branch. For example, [c], [t] and an empty false branch give c, t. An empty child
            /// simply contributes no items.
            /// </summary>
            public override IEnumerable<r> Invoke(Unit ctx, Folded<Expression, IEnumerable<r>> condition, Folded<Expression, IEnumerable<r>> ifTrue, Folded<Expression, IEnumerable<r>> ifFalse, ImmutableArray<Position> p) { return SeqModule.Append<r>(SeqModule.Append<r>(condition.ResultValue, ifTrue.ResultValue), ifFalse.ResultValue); }
            internal static readonly ConditionalAppend<r> Instance = new ConditionalAppend<r>();
        }
        /// <summary>
        /// Same result as ExpressionPairAppend: the first expression's sequence, then the second's.
        /// </summary>
        [Serializable]
        internal sealed class ExpressionPairConcat<r> : OptimizedClosures.FSharpFunc<Unit, Folded<Expression, IEnumerable<r>>, Folded<Expression, IEnumerable<r>>, ImmutableArray<Position>, IEnumerable<r>>
        {
            [DebuggerNonUserCode]
            internal ExpressionPairConcat() { }
            public override IEnumerable<r> Invoke(Unit ctx, Folded<Expression, IEnumerable<r>> e1acc, Folded<Expression, IEnumerable<r>> e2acc, ImmutableArray<Position> p) { return SeqModule.Append<r>(e1acc.ResultValue, e2acc.ResultValue); }
            internal static readonly ExpressionPairConcat<r> Instance = new ExpressionPairConcat<r>();
        }
        /// <summary>
        /// Also concatenates the first child's sequence before the second's, ignoring positions.
        /// </summary>
        [Serializable]
        internal sealed class ExpressionPairJoin<r> : OptimizedClosures.FSharpFunc<Unit, Folded<Expression, IEnumerable<r>>, Folded<Expression, IEnumerable<r>>, ImmutableArray<Position>, IEnumerable<r>>
        {
            [DebuggerNonUserCode]
            internal ExpressionPairJoin() { }
            public override IEnumerable<r> Invoke(Unit ctx, Folded<Expression, IEnumerable<r>> e1acc, Folded<Expression, IEnumerable<r>> e2acc, ImmutableArray<Position> p) { return SeqModule.Append<r>(e1acc.ResultValue, e2acc.ResultValue); }
            internal static readonly ExpressionPairJoin<r> Instance = new ExpressionPairJoin<r>();
        }
        /// <summary>
        /// String leaf whose text is ignored and which returns the captured sequence.
        /// </summary>
        [Serializable]
        internal sealed class SourceTextConstant<r> : OptimizedClosures.FSharpFunc<Unit, string, ImmutableArray<Position>, IEnumerable<r>>
        {
            [DebuggerBrowsable(DebuggerBrowsableState.Never)]
            public IEnumerable<r> initial;
            [DebuggerNonUserCode]
            internal SourceTextConstant(IEnumerable<r> initial) { this.initial = initial; }
            public override IEnumerable<r> Invoke(Unit ctx, string s, ImmutableArray<Position> p) { return this.initial; }
        }
        /// <summary>
        /// String leaf. Any symbol text gives the same captured result.
        /// </summary>
        [Serializable]
        internal sealed class SymbolConstant<r> : OptimizedClosures.FSharpFunc<Unit, string, ImmutableArray<Position>, IEnumerable<r>>
        {
            [DebuggerBrowsable(DebuggerBrowsableState.Never)]
            public IEnumerable<r> initial;
            [DebuggerNonUserCode]
            internal SymbolConstant(IEnumerable<r> initial) { this.initial = initial; }
            public override IEnumerable<r> Invoke(Unit ctx, string s, ImmutableArray<Position> p) { return this.initial; }
        }
        /// <summary>
        /// String leaf that ignores its string and positions and returns the captured sequence.
        /// </summary>
        [Serializable]
        internal sealed class StringSeedConstant<r> : OptimizedClosures.FSharpFunc<Unit, string, ImmutableArray<Position>, IEnumerable<r>>
        {
            [DebuggerBrowsable(DebuggerBrowsableState.Never)]
            public IEnumerable<r> initial;
            [DebuggerNonUserCode]
            internal StringSeedConstant(IEnumerable<r> initial) { this.initial = initial; }
            public override IEnumerable<r> Invoke(Unit ctx, string s, ImmutableArray<Position> p) { return this.initial; }
        }
        /// <summary>
        /// Positions-only leaf with the same behaviour as PositionsConstant.
        /// </summary>
        [Serializable]
        internal sealed class PositionsConstantSeq<r> : OptimizedClosures.FSharpFunc<Unit, ImmutableArray<Position>, IEnumerable<r>>
        {
            [DebuggerBrowsable(DebuggerBrowsableState.Never)]
            public IEnumerable<r> initial;
            [DebuggerNonUserCode]
            internal PositionsConstantSeq(IEnumerable<r> initial) { this.initial = initial; }
            public override IEnumerable<r> Invoke(Unit ctx, ImmutableArray<Position> p) { return this.initial; }
        }
        /// <summary>
        /// Unit-only leaf, a plain FSharpFunc like ConstantUnitSeq, that returns the captured
        /// sequence.
        /// </summary>
        [Serializable]
        internal sealed class UnitConstant<r> : FSharpFunc<Unit, IEnumerable<r>>
        {
            [DebuggerBrowsable(DebuggerBrowsableState.Never)]
            public IEnumerable<r> initial;
            [DebuggerNonUserCode]
            internal UnitConstant(IEnumerable<r> initial) { this.initial = initial; }
            public override IEnumerable<r> Invoke(Unit ctx) { return this.initial; }
        }
        /// <summary>
        /// Joins the folded sequences of two declaration-and-scope pairs, first pair first. This
        /// shape takes no positions argument.
        /// </summary>
        [Serializable]
        internal sealed class VariableDeclarationAppend<r> : OptimizedClosures.FSharpFunc<Unit, Folded<Tuple<VariableDeclaration, VariableScope>, IEnumerable<r>>, Folded<Tuple<VariableDeclaration, VariableScope>, IEnumerable<r>>, IEnumerable<r>>
        {
            [DebuggerNonUserCode]
            internal VariableDeclarationAppend() { }
            /// <summary>
            /// Only the ResultValue of each Folded is used. The declarations and scopes inside the
            /// tuples do not affect the output.
            /// </summary>
            public override IEnumerable<r> Invoke(Unit ctx, Folded<Tuple<VariableDeclaration, VariableScope>, IEnumerable<r>> d1acc, Folded<Tuple<VariableDeclaration, VariableScope>, IEnumerable<r>> d2acc) { return SeqModule.Append<r>(d1acc.ResultValue, d2acc.ResultValue); }
            internal static readonly VariableDeclarationAppend<r> Instance = new VariableDeclarationAppend<r>();
        }
        [Serializable]
        internal sealed partial class AnnotatedTypeFolder<r> : OptimizedClosures.FSharpFunc<Unit, Folded<FSharpList<Annotation>, IEnumerable<r>>, Identifier, Folded<TypeDefinition, IEnumerable<r>>, VariableScope, FSharpFunc<ImmutableArray<Position>, IEnumerable<r>>>
        {
            [DebuggerNonUserCode]
            internal AnnotatedTypeFolder() { }
            /// <summary>
            /// Takes the first four arguments and returns a function that still needs the
            /// positions. It builds an AnnotatedTypeFolderClosure that captures this object, ctx,
            /// the annotations' folded result, the identifier, the type definition's folded result
            /// and the scope, so the final result is produced only once positions are supplied.
            /// </summary>
            [DebuggerNonUserCode]
            public override FSharpFunc<ImmutableArray<Position>, IEnumerable<r>> Invoke(Unit ctx, Folded<FSharpList<Annotation>, IEnumerable<r>> annosacc, Identifier id, Folded<TypeDefinition, IEnumerable<r>> tacc, VariableScope scope) { return new AnnotatedTypeFolderClosure<r>(this, ctx, annosacc, id, tacc, scope); }
        }
    }
}
