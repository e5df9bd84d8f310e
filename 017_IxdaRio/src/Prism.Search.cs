/*
 * Supplies the per-node callbacks that a Vallavan fold uses to gather semantic Link sequences from
 * a syntax tree. Each combiner receives the NodePath of the current node and the already-folded
 * results of its children. It returns the concatenation of those children's Result sequences, in
 * the order the children are passed. Leaf callbacks instead return a Links sequence captured at
 * construction. The node path, positions, identifiers and names are accepted to match the folder's
 * signatures but never read, so the links depend only on child results and captured sequences.
 */
namespace IxdaRio;

using Microsoft.FSharp.Collections;
using Microsoft.FSharp.Core;

using System;

using Links = System.Collections.Generic.IEnumerable<Vallavan.Semantics.SemanticAnalysis.Link>;
using NodePath = Vallavan.Semantics.SemanticAnalysis.NodePath;
using Positions = System.Collections.Immutable.ImmutableArray<Vallavan.Syntax.Position>;
using ForDirection = Vallavan.Syntax.ForDirection;
using Identifier = Vallavan.Syntax.Identifier;
using ExpressionFold = Vallavan.Folder.Folded<Vallavan.Syntax.Expression, System.Collections.Generic.IEnumerable<Vallavan.Semantics.SemanticAnalysis.Link>>;
using StatementFold = Vallavan.Folder.Folded<Vallavan.Syntax.Statement, System.Collections.Generic.IEnumerable<Vallavan.Semantics.SemanticAnalysis.Link>>;
using IdentifierFold = Vallavan.Folder.Folded<Vallavan.Syntax.Identifier, System.Collections.Generic.IEnumerable<Vallavan.Semantics.SemanticAnalysis.Link>>;
using IdentifierListFold = Vallavan.Folder.Folded<Microsoft.FSharp.Collections.FSharpList<Vallavan.Syntax.Identifier>, System.Collections.Generic.IEnumerable<Vallavan.Semantics.SemanticAnalysis.Link>>;

public static partial class DeclarationSearch
{
    internal sealed partial class InitialLinks : FSharpFunc<NodePath, Links>
    {
        /// <summary>
        /// Ignores the path and hands back the stored initial sequence, so every node this is
        /// applied to contributes that same sequence.
        /// </summary>
        public override Links Invoke(NodePath ctx)
        {
            return initial;
        }
    }

    /// <summary>
    /// Combiner for one folded expression and one folded statement, with the expression's links
    /// placed first: a condition yielding [a] and a body yielding [b, c] gives [a, b, c].
    /// </summary>
    [Serializable]
    internal sealed class WhileLinks : OptimizedClosures.FSharpFunc<NodePath, ExpressionFold, StatementFold, Positions, Links>
    {
        internal WhileLinks()
        {
        }

        /// <summary>
        /// SeqModule.Append is lazy, so neither child's sequence is enumerated until the caller
        /// enumerates the returned one.
        /// </summary>
        public override Links Invoke(NodePath ctx, ExpressionFold eacc, StatementFold sacc, Positions p)
        {
            return SeqModule.Append(eacc.Result, sacc.Result);
        }

        /// <summary>
        /// Holds no state, so one shared instance serves every call.
        /// </summary>
        internal static readonly WhileLinks Instance = new WhileLinks();
    }

    /// <summary>
    /// Leaf callback over the path alone that returns the constructor's sequence unchanged for
    /// every node.
    /// </summary>
    [Serializable]
    internal sealed class ConstantLinks : FSharpFunc<NodePath, Links>
    {
        /// <summary>
        /// Returned as-is by Invoke; since the field is public and mutable, reassigning it changes
        /// what later calls return.
        /// </summary>
        public Links initial;

        internal ConstantLinks(Links initial)
        {
            this.initial = initial;
        }

        public override Links Invoke(NodePath ctx)
        {
            return initial;
        }
    }

    /// <summary>
    /// Combiner whose only folded child is a statement; it passes that statement's links through
    /// without adding any.
    /// </summary>
    [Serializable]
    internal sealed class BlockLinks : OptimizedClosures.FSharpFunc<NodePath, StatementFold, Positions, Links>
    {
        internal BlockLinks()
        {
        }

        public override Links Invoke(NodePath ctx, StatementFold sacc, Positions p)
        {
            return sacc.Result;
        }

        internal static readonly BlockLinks Instance = new BlockLinks();
    }

    /// <summary>
    /// Same expression-then-statement concatenation as WhileLinks.
    /// </summary>
    [Serializable]
    internal sealed class ConditionalLinks : OptimizedClosures.FSharpFunc<NodePath, ExpressionFold, StatementFold, Positions, Links>
    {
        internal ConditionalLinks()
        {
        }

        public override Links Invoke(NodePath ctx, ExpressionFold eacc, StatementFold sacc, Positions p)
        {
            return SeqModule.Append(eacc.Result, sacc.Result);
        }

        internal static readonly ConditionalLinks Instance = new ConditionalLinks();
    }

    /// <summary>
    /// Here the statement fold comes first, so its links precede the expression's: statement [s]
    /// and expression [e] yield [s, e].
    /// </summary>
    [Serializable]
    internal sealed class ClosureLinks : OptimizedClosures.FSharpFunc<NodePath, StatementFold, ExpressionFold, Positions, Links>
    {
        internal ClosureLinks()
        {
        }

        public override Links Invoke(NodePath ctx, StatementFold sacc, ExpressionFold eacc, Positions p)
        {
            return SeqModule.Append(sacc.Result, eacc.Result);
        }

        internal static readonly ClosureLinks Instance = new ClosureLinks();
    }

    /// <summary>
    /// Applies its arguments in two stages. The first five (path, three expression folds and the
    /// direction) produce a ForEachBodyLinks closure. That closure then takes the statement fold
    /// and positions.
    /// </summary>
    [Serializable]
    internal sealed class ForEachLinks : OptimizedClosures.FSharpFunc<NodePath, ExpressionFold, ExpressionFold, ForDirection, ExpressionFold, FSharpFunc<StatementFold, FSharpFunc<Positions, Links>>>
    {
        internal ForEachLinks()
        {
        }

        /// <summary>
        /// Builds a fresh closure on each call because it captures the folds; no links are combined
        /// until the returned function is invoked.
        /// </summary>
        public override FSharpFunc<StatementFold, FSharpFunc<Positions, Links>> Invoke(NodePath ctx, ExpressionFold e1acc, ExpressionFold e2acc, ForDirection d, ExpressionFold e3acc)
        {
            return new ForEachBodyLinks(this, ctx, e1acc, e2acc, d, e3acc);
        }

        internal static readonly ForEachLinks Instance = new ForEachLinks();
    }

    /// <summary>
    /// Second stage of ForEachLinks, holding the values captured by the first call.
    /// </summary>
    [Serializable]
    internal sealed class ForEachBodyLinks : OptimizedClosures.FSharpFunc<StatementFold, Positions, Links>
    {
        public ForEachLinks forEach;
        public NodePath ctx;
        /// <summary>
        /// The three captured expression folds supply the leading part of the result, in e1, e2, e3
        /// order.
        /// </summary>
        public ExpressionFold e1acc;
        public ExpressionFold e2acc;
        public ForDirection d;
        public ExpressionFold e3acc;

        internal ForEachBodyLinks(ForEachLinks forEach, NodePath ctx, ExpressionFold e1acc, ExpressionFold e2acc, ForDirection d, ExpressionFold e3acc)
        {
            this.forEach = forEach;
            this.ctx = ctx;
            this.e1acc = e1acc;
            this.e2acc = e2acc;
            this.d = d;
            this.e3acc = e3acc;
        }

        public override Links Invoke(StatementFold sacc, Positions p)
        {
            // Appends left to right, so the result lists e1's links, then e2's, e3's and the
            // body's. With [a], [], [b] and [c] it yields [a, b, c]; an empty fold adds nothing.
            return SeqModule.Append(SeqModule.Append(SeqModule.Append(e1acc.Result, e2acc.Result), e3acc.Result), sacc.Result);
        }
    }

    /// <summary>
    /// Combiner for two folded expressions and a statement, concatenated as e1, then e2, then the
    /// statement.
    /// </summary>
    [Serializable]
    internal sealed class ForLinks : OptimizedClosures.FSharpFunc<NodePath, ExpressionFold, ExpressionFold, StatementFold, Positions, Links>
    {
        internal ForLinks()
        {
        }

        public override Links Invoke(NodePath ctx, ExpressionFold e1acc, ExpressionFold e2acc, StatementFold sacc, Positions p)
        {
            return SeqModule.Append(SeqModule.Append(e1acc.Result, e2acc.Result), sacc.Result);
        }

        internal static readonly ForLinks Instance = new ForLinks();
    }

    /// <summary>
    /// Same expression-then-statement concatenation as WhileLinks, under its own type.
    /// </summary>
    [Serializable]
    internal sealed class ObjectLiteralLinks : OptimizedClosures.FSharpFunc<NodePath, ExpressionFold, StatementFold, Positions, Links>
    {
        internal ObjectLiteralLinks()
        {
        }

        public override Links Invoke(NodePath ctx, ExpressionFold eacc, StatementFold sacc, Positions p)
        {
            return SeqModule.Append(eacc.Result, sacc.Result);
        }

        internal static readonly ObjectLiteralLinks Instance = new ObjectLiteralLinks();
    }

    /// <summary>
    /// Leaf callback that also receives positions, which it ignores, returning the captured
    /// sequence.
    /// </summary>
    [Serializable]
    internal sealed class PositionInitialLinks : OptimizedClosures.FSharpFunc<NodePath, Positions, Links>
    {
        public Links initial;

        internal PositionInitialLinks(Links initial)
        {
            this.initial = initial;
        }

        public override Links Invoke(NodePath ctx, Positions p)
        {
            return initial;
        }
    }

    /// <summary>
    /// Pass-through for a single folded expression; the result is the child's links unchanged.
    /// </summary>
    [Serializable]
    internal sealed class ExpressionLinks : OptimizedClosures.FSharpFunc<NodePath, ExpressionFold, Positions, Links>
    {
        internal ExpressionLinks()
        {
        }

        public override Links Invoke(NodePath ctx, ExpressionFold eacc, Positions p)
        {
            return eacc.Result;
        }

        internal static readonly ExpressionLinks Instance = new ExpressionLinks();
    }

    /// <summary>
    /// Behaves like PositionInitialLinks: path and positions are ignored and the constructor's
    /// sequence is returned.
    /// </summary>
    [Serializable]
    internal sealed class MemberInitialLinks : OptimizedClosures.FSharpFunc<NodePath, Positions, Links>
    {
        public Links initial;

        internal MemberInitialLinks(Links initial)
        {
            this.initial = initial;
        }

        public override Links Invoke(NodePath ctx, Positions p)
        {
            return initial;
        }
    }

    /// <summary>
    /// Pass-through for a single folded statement, returning its links unchanged.
    /// </summary>
    [Serializable]
    internal sealed class StatementLinks : OptimizedClosures.FSharpFunc<NodePath, StatementFold, Positions, Links>
    {
        internal StatementLinks()
        {
        }

        public override Links Invoke(NodePath ctx, StatementFold sacc, Positions p)
        {
            return sacc.Result;
        }

        internal static readonly StatementLinks Instance = new StatementLinks();
    }

    /// <summary>
    /// Same behaviour as ConstantLinks: the path is ignored and the captured sequence is returned.
    /// </summary>
    [Serializable]
    internal sealed class NodeInitialLinks : FSharpFunc<NodePath, Links>
    {
        public Links initial;

        internal NodeInitialLinks(Links initial)
        {
            this.initial = initial;
        }

        public override Links Invoke(NodePath ctx)
        {
            return initial;
        }
    }

    /// <summary>
    /// Combines an identifier fold with an identifier-list fold and takes no positions. The single
    /// identifier's links come first, followed by the list's.
    /// </summary>
    [Serializable]
    internal sealed class IdentifierLinks : OptimizedClosures.FSharpFunc<NodePath, IdentifierFold, IdentifierListFold, Links>
    {
        internal IdentifierLinks()
        {
        }

        public override Links Invoke(NodePath ctx, IdentifierFold id1acc, IdentifierListFold id2acc)
        {
            return SeqModule.Append(id1acc.Result, id2acc.Result);
        }

        internal static readonly IdentifierLinks Instance = new IdentifierLinks();
    }

    /// <summary>
    /// Concatenates two expression folds, first then second: [x] and [i, j] give [x, i, j].
    /// </summary>
    [Serializable]
    internal sealed class IndexerLinks : OptimizedClosures.FSharpFunc<NodePath, ExpressionFold, ExpressionFold, Positions, Links>
    {
        internal IndexerLinks()
        {
        }

        public override Links Invoke(NodePath ctx, ExpressionFold e1acc, ExpressionFold e2acc, Positions p)
        {
            return SeqModule.Append(e1acc.Result, e2acc.Result);
        }

        internal static readonly IndexerLinks Instance = new IndexerLinks();
    }

    /// <summary>
    /// Leaf callback given the path and the identifier; neither affects the result, which is always
    /// the captured sequence.
    /// </summary>
    [Serializable]
    internal sealed class IdentifierInitialLinks : OptimizedClosures.FSharpFunc<NodePath, Identifier, Links>
    {
        public Links initial;

        internal IdentifierInitialLinks(Links initial)
        {
            this.initial = initial;
        }

        public override Links Invoke(NodePath ctx, Identifier id)
        {
            return initial;
        }
    }

    /// <summary>
    /// Leaf callback receiving a name and positions; the name is never inspected, so any name,
    /// including null, yields the same captured sequence.
    /// </summary>
    [Serializable]
    internal sealed class NamedInitialLinks : OptimizedClosures.FSharpFunc<NodePath, string, Positions, Links>
    {
        public Links initial;

        internal NamedInitialLinks(Links initial)
        {
            this.initial = initial;
        }

        public override Links Invoke(NodePath ctx, string n, Positions p)
        {
            return initial;
        }
    }

    [Serializable]
    internal sealed partial class MemberAccessLinks : OptimizedClosures.FSharpFunc<NodePath, ExpressionFold, Positions, Links>
    {
        /// <summary>
        /// Declares no fields in this type, so instances differ in nothing and behave alike.
        /// </summary>
        internal MemberAccessLinks()
        {
        }

        public override Links Invoke(NodePath ctx, ExpressionFold eacc, Positions p)
        {
            // A member access adds no link of its own; the accessed expression's links pass through.
            return eacc.Result;
        }
    }
}
