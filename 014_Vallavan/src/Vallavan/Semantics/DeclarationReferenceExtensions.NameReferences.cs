/*
 * Resolves a name reference to a NodePath inside fold closures. Each closure first calls dwj with
 * its localKey, the identifier and the current NodePath. Only if that yields no value does it fall
 * back to already folded child results, in a fixed order. The aliased form works in two stages:
 * AliasedNameReference captures the syntax arguments, and AliasedNameReferenceAt resolves once the
 * position array is supplied.
 */
using System;
using System.Collections.Immutable;
using Microsoft.FSharp.Core;
using static Vallavan.Semantics.SemanticAnalysis;
using Vallavan.Folder;
using Vallavan.Syntax;

namespace Vallavan.Semantics;

public static partial class DeclarationReferenceExtensions
{
    internal sealed partial class ExpressionNameReferenceAtPosition : FSharpFunc<Position, FSharpValueOption<NodePath>>
    {
        /// <summary>
        /// Tries the sources in priority order: dwj, then eacc, then nacc, then pacc, and returns
        /// the first with IsSome. Each conditional evaluates only its chosen branch. For example,
        /// if dwj gives none and eacc holds a value, nacc.Result and pacc.Result are never read.
        /// </summary>
        public override FSharpValueOption<NodePath> Invoke(Position epos) {
            FSharpValueOption<NodePath> declared = dwj(egb.localKey, name, ctx);
            FSharpValueOption<NodePath> fromExpression = declared.IsSome ? declared : eacc.Result;
            FSharpValueOption<NodePath> fromNode = fromExpression.IsSome ? fromExpression : nacc.Result;
            return fromNode.IsSome ? fromNode : pacc.Result;
        }
    }

    /// <summary>
    /// This is the simplest fallback chain. A value from dwj wins, and otherwise the folded
    /// property result is returned as is, even when it is also empty.
    /// </summary>
    [Serializable]
    internal sealed class NameReference : OptimizedClosures.FSharpFunc<NodePath, Identifier, Folded<Property, FSharpValueOption<NodePath>>, FSharpValueOption<NodePath>>
    {
        /// <summary>
        /// Set once by the constructor and passed unchanged to dwj on every Invoke.
        /// </summary>
        public int localKey;

        internal NameReference(int localKey) {
            this.localKey = localKey;
        }

        public override FSharpValueOption<NodePath> Invoke(NodePath ctx, Identifier name, Folded<Property, FSharpValueOption<NodePath>> pacc) {
            FSharpValueOption<NodePath> declared = dwj(localKey, name, ctx);
            return declared.IsSome ? declared : pacc.Result;
        }
    }

    [Serializable]
    internal sealed class ExpressionNameReference : OptimizedClosures.FSharpFunc<NodePath, Identifier, Folded<Expression, FSharpValueOption<NodePath>>, Folded<Property, FSharpValueOption<NodePath>>, Position, FSharpValueOption<NodePath>>
    {
        public int localKey;

        internal ExpressionNameReference(int localKey) {
            this.localKey = localKey;
        }

        /// <summary>
        /// Same chain as the position-based closure, minus the nacc step: dwj, then the folded
        /// expression result, then the folded property result.
        /// </summary>
        public override FSharpValueOption<NodePath> Invoke(NodePath ctx, Identifier name, Folded<Expression, FSharpValueOption<NodePath>> eacc, Folded<Property, FSharpValueOption<NodePath>> pacc, Position epos) {
            FSharpValueOption<NodePath> declared = dwj(localKey, name, ctx);
            FSharpValueOption<NodePath> fromExpression = declared.IsSome ? declared : eacc.Result;
            return fromExpression.IsSome ? fromExpression : pacc.Result;
        }
    }

    [Serializable]
    internal sealed class IndexedNameReference : OptimizedClosures.FSharpFunc<NodePath, int, Identifier, Folded<Property, FSharpValueOption<NodePath>>, ImmutableArray<Position>, FSharpValueOption<NodePath>>
    {
        public int localKey;

        internal IndexedNameReference(int localKey) {
            this.localKey = localKey;
        }

        /// <summary>
        /// Only dwj and the property accumulator decide the result here.
        /// </summary>
        public override FSharpValueOption<NodePath> Invoke(NodePath ctx, int value, Identifier name, Folded<Property, FSharpValueOption<NodePath>> pacc, ImmutableArray<Position> p) {
            FSharpValueOption<NodePath> declared = dwj(localKey, name, ctx);
            return declared.IsSome ? declared : pacc.Result;
        }
    }

    [Serializable]
    internal sealed class TypedNameReference : OptimizedClosures.FSharpFunc<NodePath, Identifier, Folded<Property, FSharpValueOption<NodePath>>, Folded<DotNetTypeDeclaration, FSharpValueOption<NodePath>>, ImmutableArray<Position>, FSharpValueOption<NodePath>>
    {
        public int localKey;

        internal TypedNameReference(int localKey) {
            this.localKey = localKey;
        }

        /// <summary>
        /// The property accumulator is consulted before the type declaration accumulator. If both
        /// hold values, tacc is ignored.
        /// </summary>
        public override FSharpValueOption<NodePath> Invoke(NodePath ctx, Identifier id, Folded<Property, FSharpValueOption<NodePath>> pacc, Folded<DotNetTypeDeclaration, FSharpValueOption<NodePath>> tacc, ImmutableArray<Position> p) {
            FSharpValueOption<NodePath> declared = dwj(localKey, id, ctx);
            FSharpValueOption<NodePath> fromProperty = declared.IsSome ? declared : pacc.Result;
            return fromProperty.IsSome ? fromProperty : tacc.Result;
        }
    }

    [Serializable]
    internal sealed class AliasedNameReference : OptimizedClosures.FSharpFunc<NodePath, Identifier, Expression, FSharpOption<Identifier>, Folded<Property, FSharpValueOption<NodePath>>, FSharpFunc<ImmutableArray<Position>, FSharpValueOption<NodePath>>>
    {
        public int localKey;

        internal AliasedNameReference(int localKey) {
            this.localKey = localKey;
        }

        /// <summary>
        /// Resolution is deferred: this call only captures its arguments in a new closure, and no
        /// lookup happens until that closure is invoked with a position array.
        /// </summary>
        public override FSharpFunc<ImmutableArray<Position>, FSharpValueOption<NodePath>> Invoke(NodePath ctx, Identifier id, Expression exp, FSharpOption<Identifier> @alias, Folded<Property, FSharpValueOption<NodePath>> pacc) {
            return new AliasedNameReferenceAt(localKey, this, ctx, id, exp, @alias, pacc);
        }
    }

    /// <summary>
    /// Holds everything captured by AliasedNameReference.Invoke, so the lookup can run later with
    /// the same context.
    /// </summary>
    [Serializable]
    internal sealed class AliasedNameReferenceAt : FSharpFunc<ImmutableArray<Position>, FSharpValueOption<NodePath>>
    {
        public int localKey;
        public AliasedNameReference parent;
        public NodePath ctx;
        public Identifier id;
        public Expression exp;
        public FSharpOption<Identifier> @alias;
        public Folded<Property, FSharpValueOption<NodePath>> pacc;

        internal AliasedNameReferenceAt(int localKey, AliasedNameReference parent, NodePath ctx, Identifier id, Expression exp, FSharpOption<Identifier> @alias, Folded<Property, FSharpValueOption<NodePath>> pacc) {
            this.localKey = localKey;
            this.parent = parent;
            this.ctx = ctx;
            this.id = id;
            this.exp = exp;
            this.@alias = @alias;
            this.pacc = pacc;
        }

        /// <summary>
        /// Both lookups run unconditionally, so dwk is called even when dwj already found a target.
        /// The identifier's result still takes precedence over the alias's, and pacc is the
        /// fallback only when both are empty.
        /// </summary>
        public override FSharpValueOption<NodePath> Invoke(ImmutableArray<Position> p) {
            // Reads parent.localKey. When built by AliasedNameReference.Invoke, this equals the
            // localKey stored in this instance.
            FSharpValueOption<NodePath> declared = dwj(parent.localKey, id, ctx);
            // The alias is an FSharpOption and may be None. It is passed to dwk as is.
            FSharpValueOption<NodePath> aliased = dwk(parent.localKey, @alias, ctx);
            FSharpValueOption<NodePath> found = declared.IsSome ? declared : aliased;
            return found.IsSome ? found : pacc.Result;
        }
    }
}
