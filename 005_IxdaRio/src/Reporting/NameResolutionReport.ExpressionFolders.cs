/*
 * Supplies the callbacks a tree fold uses to gather name resolution results from statements,
 * expressions, identifiers, qualified names and variable declarations. Each class is an F#
 * closure, mostly built on the multi-argument OptimizedClosures bases so that all arguments arrive
 * in one call. Leaf callbacks ignore their node data and return a sequence fixed at construction.
 * Inner callbacks read the Result of each folded child and join them with Concat, keeping the
 * children's order. No callback here reads its NodePath or positions, so results come only from
 * the sequences stored in the constant callbacks.
 */
using Vallavan.Folder;
using Microsoft.FSharp.Collections;
using Microsoft.FSharp.Core;
using System.Collections.Generic;
using Vallavan.Semantics;
using Vallavan.Syntax;
using System;
using System.Collections.Immutable;
using System.Linq;
using static Vallavan.Semantics.SemanticAnalysis;

namespace IxdaRio.Reporting {

public static partial class NameResolutionReport {

    /// <summary>
    /// Leaf callback for nodes that carry only a path and positions; every call returns the
    /// sequence given to the constructor, whatever arguments arrive.
    /// </summary>
    internal sealed class ConstantPositionedResolver : OptimizedClosures.FSharpFunc<NodePath, ImmutableArray<Position>, IEnumerable<NameResolutionResult>> {
        /// <summary>
        /// Returned by reference on each Invoke, not copied; because the field is public and
        /// writable, a value assigned after construction is what later calls return, and a null
        /// stored here is passed on unchanged.
        /// </summary>
        public IEnumerable<NameResolutionResult> initial;

        internal ConstantPositionedResolver(IEnumerable<NameResolutionResult> initial) {
            this.initial = initial;
        }

        /// <summary>
        /// Since ctx and p are ignored, nodes at different paths get the very same sequence object;
        /// if that sequence is lazy, each consumer enumerates it again on its own.
        /// </summary>
        public override IEnumerable<NameResolutionResult> Invoke
            (
                NodePath ctx,
                ImmutableArray<Position> p) => initial;
    }

    /// <summary>
    /// Callback for a node wrapping one folded statement; it passes the child's Result straight
    /// through, so the wrapper adds nothing beyond what its inner statement gathered.
    /// </summary>
    internal sealed class CallStatementFolder : OptimizedClosures.FSharpFunc<NodePath, Folded<Statement, IEnumerable<NameResolutionResult>>, ImmutableArray<Position>, IEnumerable<NameResolutionResult>> {
        internal CallStatementFolder() {
        }

        public override IEnumerable<NameResolutionResult> Invoke
            (
                NodePath ctx,
                Folded<Statement, IEnumerable<NameResolutionResult>> sacc,
                ImmutableArray<Position> p) => sacc.Result;

        /// <summary>
        /// Holds no state, so this one static instance can be handed to any fold.
        /// </summary>
        internal static readonly CallStatementFolder FoldedResultSelectorInstance = new CallStatementFolder();
    }

    /// <summary>
    /// Single-argument closure derived from FSharpFunc directly, for callbacks that receive only a
    /// NodePath; it returns its stored sequence untouched.
    /// </summary>
    internal sealed class ConstantPathResolver : FSharpFunc<NodePath, IEnumerable<NameResolutionResult>> {
        public IEnumerable<NameResolutionResult> initial;

        internal ConstantPathResolver(IEnumerable<NameResolutionResult> initial) {
            this.initial = initial;
        }

        public override IEnumerable<NameResolutionResult> Invoke(NodePath ctx) => initial;
    }

    /// <summary>
    /// Joins the results of a leading identifier with those of the identifier list that follows it.
    /// </summary>
    internal sealed class AppendIdentifierPaths : OptimizedClosures.FSharpFunc<NodePath, Folded<Identifier, IEnumerable<NameResolutionResult>>, Folded<FSharpList<Identifier>, IEnumerable<NameResolutionResult>>, IEnumerable<NameResolutionResult>> {
        internal AppendIdentifierPaths() {
        }

        /// <summary>
        /// Concat is deferred, so neither child is enumerated until the combined sequence is, while
        /// a null Result on either side makes Concat throw ArgumentNullException here. Example: the
        /// identifier yields [a] and the list yields [b, c]; the output enumerates a, b, c.
        /// </summary>
        public override IEnumerable<NameResolutionResult> Invoke
            (
                NodePath ctx,
                Folded<Identifier, IEnumerable<NameResolutionResult>> id1acc,
                Folded<FSharpList<Identifier>, IEnumerable<NameResolutionResult>> id2acc) => id1acc.Result.Concat(id2acc.Result);

        internal static readonly AppendIdentifierPaths AppendIdentifierPathsInstance = new AppendIdentifierPaths();
    }

    /// <summary>
    /// Combines two folded expressions, placing the first expression's results ahead of the
    /// second's.
    /// </summary>
    internal sealed class AppendExpressionPaths : OptimizedClosures.FSharpFunc<NodePath, Folded<Expression, IEnumerable<NameResolutionResult>>, Folded<Expression, IEnumerable<NameResolutionResult>>, ImmutableArray<Position>, IEnumerable<NameResolutionResult>> {
        internal AppendExpressionPaths() {
        }

        /// <summary>
        /// Path and positions are dropped, so the output order is the only trace of which child
        /// each result came from.
        /// </summary>
        public override IEnumerable<NameResolutionResult> Invoke
            (
                NodePath ctx,
                Folded<Expression, IEnumerable<NameResolutionResult>> e1acc,
                Folded<Expression, IEnumerable<NameResolutionResult>> e2acc,
                ImmutableArray<Position> p) => e1acc.Result.Concat(e2acc.Result);

        internal static readonly AppendExpressionPaths AppendExpressionPathsInstance = new AppendExpressionPaths();
    }

    /// <summary>
    /// Leaf callback for an identifier node; the identifier is not inspected, so every identifier
    /// yields the same stored sequence.
    /// </summary>
    internal sealed class ConstantIdentifierResolver : OptimizedClosures.FSharpFunc<NodePath, Identifier, IEnumerable<NameResolutionResult>> {
        public IEnumerable<NameResolutionResult> initial;

        internal ConstantIdentifierResolver(IEnumerable<NameResolutionResult> initial) {
            this.initial = initial;
        }

        public override IEnumerable<NameResolutionResult> Invoke
            (
                NodePath ctx,
                Identifier id) => initial;
    }

    /// <summary>
    /// Same join as AppendIdentifierPaths, except that the second child is a folded qualified name
    /// instead of an identifier list.
    /// </summary>
    internal sealed class AppendIdentifierAndQualifiedName : OptimizedClosures.FSharpFunc<NodePath, Folded<Identifier, IEnumerable<NameResolutionResult>>, Folded<QualifiedName, IEnumerable<NameResolutionResult>>, IEnumerable<NameResolutionResult>> {
        internal AppendIdentifierAndQualifiedName() {
        }

        /// <summary>
        /// Results of the head identifier come before those of the qualified name; an empty side
        /// simply leaves the other side's results.
        /// </summary>
        public override IEnumerable<NameResolutionResult> Invoke
            (
                NodePath ctx,
                Folded<Identifier, IEnumerable<NameResolutionResult>> id1acc,
                Folded<QualifiedName, IEnumerable<NameResolutionResult>> id2acc) => id1acc.Result.Concat(id2acc.Result);

        internal static readonly AppendIdentifierAndQualifiedName AppendIdentifierAndQualifiedNameInstance = new AppendIdentifierAndQualifiedName();
    }

    /// <summary>
    /// Leaf for nodes given a string and positions; the string n has no effect on the result.
    /// </summary>
    internal sealed class ConstantNameResolver : OptimizedClosures.FSharpFunc<NodePath, string, ImmutableArray<Position>, IEnumerable<NameResolutionResult>> {
        public IEnumerable<NameResolutionResult> initial;

        internal ConstantNameResolver(IEnumerable<NameResolutionResult> initial) {
            this.initial = initial;
        }

        public override IEnumerable<NameResolutionResult> Invoke
            (
                NodePath ctx,
                string n,
                ImmutableArray<Position> p) => initial;
    }

    /// <summary>
    /// Pass-through for nodes wrapping a single expression: the child's Result becomes the node's
    /// own.
    /// </summary>
    internal sealed class ExpressionResultSelector : OptimizedClosures.FSharpFunc<NodePath, Folded<Expression, IEnumerable<NameResolutionResult>>, ImmutableArray<Position>, IEnumerable<NameResolutionResult>> {
        internal ExpressionResultSelector() {
        }

        public override IEnumerable<NameResolutionResult> Invoke
            (
                NodePath ctx,
                Folded<Expression, IEnumerable<NameResolutionResult>> eacc,
                ImmutableArray<Position> p) => eacc.Result;

        internal static readonly ExpressionResultSelector ExpressionResultSelectorInstance = new ExpressionResultSelector();
    }

    /// <summary>
    /// Receives an identifier and a folded expression but forwards only the expression's results.
    /// </summary>
    internal sealed class IdentifierExpressionSelector : OptimizedClosures.FSharpFunc<NodePath, Identifier, Folded<Expression, IEnumerable<NameResolutionResult>>, ImmutableArray<Position>, IEnumerable<NameResolutionResult>> {
        internal IdentifierExpressionSelector() {
        }

        /// <summary>
        /// Nothing is derived from id here; only eacc.Result reaches the output.
        /// </summary>
        public override IEnumerable<NameResolutionResult> Invoke
            (
                NodePath ctx,
                Identifier id,
                Folded<Expression, IEnumerable<NameResolutionResult>> eacc,
                ImmutableArray<Position> p) => eacc.Result;

        internal static readonly IdentifierExpressionSelector IdentifierExpressionSelectorInstance = new IdentifierExpressionSelector();
    }

    /// <summary>
    /// Leaf for nodes keyed by a string d; it returns the stored sequence regardless of d or the
    /// positions.
    /// </summary>
    internal sealed class ConstantDeclarationResolver : OptimizedClosures.FSharpFunc<NodePath, string, ImmutableArray<Position>, IEnumerable<NameResolutionResult>> {
        public IEnumerable<NameResolutionResult> initial;

        internal ConstantDeclarationResolver(IEnumerable<NameResolutionResult> initial) {
            this.initial = initial;
        }

        public override IEnumerable<NameResolutionResult> Invoke
            (
                NodePath ctx,
                string d,
                ImmutableArray<Position> p) => initial;
    }

    /// <summary>
    /// Behaves like ConstantDeclarationResolver but keeps its own stored sequence, so each can be
    /// given different results.
    /// </summary>
    internal sealed class ConstantDeclarationLookup : OptimizedClosures.FSharpFunc<NodePath, string, ImmutableArray<Position>, IEnumerable<NameResolutionResult>> {
        public IEnumerable<NameResolutionResult> initial;

        internal ConstantDeclarationLookup(IEnumerable<NameResolutionResult> initial) {
            this.initial = initial;
        }

        public override IEnumerable<NameResolutionResult> Invoke
            (
                NodePath ctx,
                string d,
                ImmutableArray<Position> p) => initial;
    }

    /// <summary>
    /// Path-and-position leaf with the same behaviour as ConstantPositionedResolver and a separate
    /// stored sequence.
    /// </summary>
    internal sealed class ConstantPositionResolver : OptimizedClosures.FSharpFunc<NodePath, ImmutableArray<Position>, IEnumerable<NameResolutionResult>> {
        public IEnumerable<NameResolutionResult> initial;

        internal ConstantPositionResolver(IEnumerable<NameResolutionResult> initial) {
            this.initial = initial;
        }

        public override IEnumerable<NameResolutionResult> Invoke
            (
                NodePath ctx,
                ImmutableArray<Position> p) => initial;
    }

    /// <summary>
    /// Leaf for integer-valued nodes; the value n does not influence what is returned.
    /// </summary>
    internal sealed class ConstantIntResolver : OptimizedClosures.FSharpFunc<NodePath, int, ImmutableArray<Position>, IEnumerable<NameResolutionResult>> {
        public IEnumerable<NameResolutionResult> initial;

        internal ConstantIntResolver(IEnumerable<NameResolutionResult> initial) {
            this.initial = initial;
        }

        public override IEnumerable<NameResolutionResult> Invoke
            (
                NodePath ctx,
                int n,
                ImmutableArray<Position> p) => initial;
    }

    /// <summary>
    /// Forwards the operand's results without examining the operator, so every unary operator folds
    /// the same way.
    /// </summary>
    internal sealed class UnaryExpressionFolder : OptimizedClosures.FSharpFunc<NodePath, UnaryOperator, Folded<Expression, IEnumerable<NameResolutionResult>>, ImmutableArray<Position>, IEnumerable<NameResolutionResult>> {
        internal UnaryExpressionFolder() {
        }

        /// <summary>
        /// With an operand fold of [r], the result is [r]; an empty operand fold gives an empty
        /// result.
        /// </summary>
        public override IEnumerable<NameResolutionResult> Invoke
            (
                NodePath ctx,
                UnaryOperator op,
                Folded<Expression, IEnumerable<NameResolutionResult>> eacc,
                ImmutableArray<Position> p) => eacc.Result;

        internal static readonly UnaryExpressionFolder UnaryOperatorResultSelectorInstance = new UnaryExpressionFolder();
    }

    /// <summary>
    /// Binary node callback: left operand results first, then right; the operator is not consulted.
    /// </summary>
    internal sealed class AppendBinaryOperands : OptimizedClosures.FSharpFunc<NodePath, Folded<Expression, IEnumerable<NameResolutionResult>>, BinaryOperator, Folded<Expression, IEnumerable<NameResolutionResult>>, ImmutableArray<Position>, IEnumerable<NameResolutionResult>> {
        internal AppendBinaryOperands() {
        }

        /// <summary>
        /// Example: the left fold yields [r1] and the right yields [r2, r3]; the output enumerates
        /// r1, r2, r3.
        /// </summary>
        public override IEnumerable<NameResolutionResult> Invoke
            (
                NodePath ctx,
                Folded<Expression, IEnumerable<NameResolutionResult>> e1acc,
                BinaryOperator op,
                Folded<Expression, IEnumerable<NameResolutionResult>> e2acc,
                ImmutableArray<Position> p) => e1acc.Result.Concat(e2acc.Result);

        internal static readonly AppendBinaryOperands AppendBinaryOperandsInstance = new AppendBinaryOperands();
    }

    /// <summary>
    /// Three-way join for a node with a condition and two branch expressions.
    /// </summary>
    internal sealed class AppendConditionalBranches : OptimizedClosures.FSharpFunc<NodePath, Folded<Expression, IEnumerable<NameResolutionResult>>, Folded<Expression, IEnumerable<NameResolutionResult>>, Folded<Expression, IEnumerable<NameResolutionResult>>, ImmutableArray<Position>, IEnumerable<NameResolutionResult>> {
        internal AppendConditionalBranches() {
        }

        /// <summary>
        /// Order is condition, true branch, then false branch via two chained Concat calls; with
        /// [c], [t] and an empty false branch the output is c, t. Both branches are kept because
        /// the condition is never evaluated.
        /// </summary>
        public override IEnumerable<NameResolutionResult> Invoke
            (
                NodePath ctx,
                Folded<Expression, IEnumerable<NameResolutionResult>> condition,
                Folded<Expression, IEnumerable<NameResolutionResult>> ifTrue,
                Folded<Expression, IEnumerable<NameResolutionResult>> ifFalse,
                ImmutableArray<Position> p) => condition.Result.Concat(ifTrue.Result).Concat(ifFalse.Result);

        internal static readonly AppendConditionalBranches AppendConditionalBranchesInstance = new AppendConditionalBranches();
    }

    /// <summary>
    /// Same two-expression join as AppendExpressionPaths, used as a separately named callback.
    /// </summary>
    internal sealed class AppendExpressionPair : OptimizedClosures.FSharpFunc<NodePath, Folded<Expression, IEnumerable<NameResolutionResult>>, Folded<Expression, IEnumerable<NameResolutionResult>>, ImmutableArray<Position>, IEnumerable<NameResolutionResult>> {
        internal AppendExpressionPair() {
        }

        public override IEnumerable<NameResolutionResult> Invoke
            (
                NodePath ctx,
                Folded<Expression, IEnumerable<NameResolutionResult>> e1acc,
                Folded<Expression, IEnumerable<NameResolutionResult>> e2acc,
                ImmutableArray<Position> p) => e1acc.Result.Concat(e2acc.Result);

        /// <summary>
        /// One stateless shared instance; the first expression's results always precede the
        /// second's.
        /// </summary>
        internal static readonly AppendExpressionPair AppendExpressionPairInstance = new AppendExpressionPair();
    }

    /// <summary>
    /// Callback for a pair of expressions in sequence; results follow the same left-then-right
    /// order.
    /// </summary>
    internal sealed class AppendExpressionSequence : OptimizedClosures.FSharpFunc<NodePath, Folded<Expression, IEnumerable<NameResolutionResult>>, Folded<Expression, IEnumerable<NameResolutionResult>>, ImmutableArray<Position>, IEnumerable<NameResolutionResult>> {
        internal AppendExpressionSequence() {
        }

        public override IEnumerable<NameResolutionResult> Invoke
            (
                NodePath ctx,
                Folded<Expression, IEnumerable<NameResolutionResult>> e1acc,
                Folded<Expression, IEnumerable<NameResolutionResult>> e2acc,
                ImmutableArray<Position> p) => e1acc.Result.Concat(e2acc.Result);

        internal static readonly AppendExpressionSequence AppendExpressionSequenceInstance = new AppendExpressionSequence();
    }

    /// <summary>
    /// Leaf for string-carrying nodes; the text in s is ignored and the stored sequence returned.
    /// </summary>
    internal sealed class ConstantStringResolver : OptimizedClosures.FSharpFunc<NodePath, string, ImmutableArray<Position>, IEnumerable<NameResolutionResult>> {
        public IEnumerable<NameResolutionResult> initial;

        internal ConstantStringResolver(IEnumerable<NameResolutionResult> initial) {
            this.initial = initial;
        }

        public override IEnumerable<NameResolutionResult> Invoke
            (
                NodePath ctx,
                string s,
                ImmutableArray<Position> p) => initial;
    }

    /// <summary>
    /// Another string leaf with its own stored sequence; s does not affect the result.
    /// </summary>
    internal sealed class ConstantTextResolver : OptimizedClosures.FSharpFunc<NodePath, string, ImmutableArray<Position>, IEnumerable<NameResolutionResult>> {
        public IEnumerable<NameResolutionResult> initial;

        internal ConstantTextResolver(IEnumerable<NameResolutionResult> initial) {
            this.initial = initial;
        }

        public override IEnumerable<NameResolutionResult> Invoke
            (
                NodePath ctx,
                string s,
                ImmutableArray<Position> p) => initial;
    }

    /// <summary>
    /// Leaf for label-like string nodes, returning its stored sequence whatever s and p hold.
    /// </summary>
    internal sealed class ConstantLabelResolver : OptimizedClosures.FSharpFunc<NodePath, string, ImmutableArray<Position>, IEnumerable<NameResolutionResult>> {
        public IEnumerable<NameResolutionResult> initial;

        internal ConstantLabelResolver(IEnumerable<NameResolutionResult> initial) {
            this.initial = initial;
        }

        public override IEnumerable<NameResolutionResult> Invoke
            (
                NodePath ctx,
                string s,
                ImmutableArray<Position> p) => initial;
    }

    /// <summary>
    /// Further path-and-position leaf; it differs from the other two only in being a separate type
    /// with its own sequence.
    /// </summary>
    internal sealed class ConstantPositionOnlyResolver : OptimizedClosures.FSharpFunc<NodePath, ImmutableArray<Position>, IEnumerable<NameResolutionResult>> {
        public IEnumerable<NameResolutionResult> initial;

        internal ConstantPositionOnlyResolver(IEnumerable<NameResolutionResult> initial) {
            this.initial = initial;
        }

        public override IEnumerable<NameResolutionResult> Invoke
            (
                NodePath ctx,
                ImmutableArray<Position> p) => initial;
    }

    /// <summary>
    /// Further single-argument leaf built on FSharpFunc, returning its stored sequence for any
    /// path.
    /// </summary>
    internal sealed class ConstantPathOnlyResolver : FSharpFunc<NodePath, IEnumerable<NameResolutionResult>> {
        public IEnumerable<NameResolutionResult> initial;

        internal ConstantPathOnlyResolver(IEnumerable<NameResolutionResult> initial) {
            this.initial = initial;
        }

        public override IEnumerable<NameResolutionResult> Invoke(NodePath ctx) => initial;
    }

    /// <summary>
    /// Joins the results of two folded variable declarations, each paired with its scope.
    /// </summary>
    internal sealed class AppendVariableDeclarations : OptimizedClosures.FSharpFunc<NodePath, Folded<Tuple<VariableDeclaration, VariableScope>, IEnumerable<NameResolutionResult>>, Folded<Tuple<VariableDeclaration, VariableScope>, IEnumerable<NameResolutionResult>>, IEnumerable<NameResolutionResult>> {
        internal AppendVariableDeclarations() {
        }

        /// <summary>
        /// Neither the declaration nor its scope is read here, only each Result; the first
        /// declaration's results come before the second's.
        /// </summary>
        public override IEnumerable<NameResolutionResult> Invoke
            (
                NodePath ctx,
                Folded<Tuple<VariableDeclaration, VariableScope>, IEnumerable<NameResolutionResult>> d1acc,
                Folded<Tuple<VariableDeclaration, VariableScope>, IEnumerable<NameResolutionResult>> d2acc) => d1acc.Result.Concat(d2acc.Result);

        /// <summary>
        /// Stateless, so one static instance can serve every fold that joins declarations.
        /// </summary>
        internal static readonly AppendVariableDeclarations AppendVariableDeclarationsInstance = new AppendVariableDeclarations();
    }

}

}
