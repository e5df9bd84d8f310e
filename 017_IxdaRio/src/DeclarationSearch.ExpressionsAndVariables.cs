/*
 * Supplies the per-case functions of a fold that gathers Link sequences from expression and
 * variable-declaration syntax. Each case is an F# function object that the fold calls with the
 * node's path and, depending on the case, its already folded children, its own data and its
 * positions. Leaf cases return the sequence given to their constructor, so the caller decides what
 * a leaf contributes. Cases with one folded child pass that child's Result through, and cases with
 * two join them with SeqModule.Append, keeping the first child's links before the second's.
 * Stateless cases are shared through a static Instance, and the variable-declaration case is
 * curried so that its results are joined only once positions arrive.
 */
using Microsoft.FSharp.Core;
using Microsoft.FSharp.Collections;
using Microsoft.FSharp.Control;
using Microsoft.FSharp.Linq;

using static Microsoft.FSharp.Core.OptimizedClosures;
using Vallavan.Folder;
using static Vallavan.Semantics.SemanticAnalysis;
using Vallavan.Syntax;

using System;
using System.Collections.Immutable;
using System.Collections.Generic;
using System.Diagnostics;

namespace IxdaRio
{
    using System.Linq;

    public static partial class DeclarationSearch
    {
        /// <summary>
        /// Leaf case whose only inputs are the path and positions; it ignores both and returns the
        /// stored sequence, so this node adds only what the constructor was given.
        /// </summary>
        [Serializable]
        internal sealed class FalseFold : FSharpFunc<NodePath, ImmutableArray<Position>, IEnumerable<Link>>
        {
            /// <summary>
            /// Sequence handed back on every call; it is held by reference, so every node this case
            /// visits receives the same enumerable object, and a null stored here is returned as
            /// null.
            /// </summary>
            [DebuggerBrowsable(DebuggerBrowsableState.Never)]
            public IEnumerable<Link> initial;

            [DebuggerNonUserCode]
            internal FalseFold(IEnumerable<Link> initial)
            {
                this.initial = initial;
            }

            public override IEnumerable<Link> Invoke(NodePath ctx, ImmutableArray<Position> p)
            {
                return initial;
            }
        }

        /// <summary>
        /// Same leaf behaviour as FalseFold, with an extra integer in the node that does not affect the
        /// result.
        /// </summary>
        [Serializable]
        internal sealed class IntFold : FSharpFunc<NodePath, int, ImmutableArray<Position>, IEnumerable<Link>>
        {
            [DebuggerBrowsable(DebuggerBrowsableState.Never)]
            public IEnumerable<Link> initial;

            [DebuggerNonUserCode]
            internal IntFold(IEnumerable<Link> initial)
            {
                this.initial = initial;
            }

            public override IEnumerable<Link> Invoke(NodePath ctx, int n, ImmutableArray<Position> p)
            {
                return initial;
            }
        }

        internal sealed partial class BracketedExpressionFold : FSharpFunc<NodePath, Folded<Vallavan.Syntax.Expression, IEnumerable<Link>>, ImmutableArray<Position>, IEnumerable<Link>>
        {
            /// <summary>
            /// Returns the inner expression's folded Result unchanged, so the brackets add no links
            /// of their own and the path and positions are ignored.
            /// </summary>
            public override IEnumerable<Link> Invoke(NodePath ctx, Folded<Vallavan.Syntax.Expression, IEnumerable<Link>> eacc, ImmutableArray<Position> p)
            {
                return eacc.Result;
            }

            /// <summary>
            /// One shared object serves every bracketed node, which works because the class keeps
            /// no per-node state.
            /// </summary>
            internal static readonly BracketedExpressionFold Instance = new BracketedExpressionFold();
        }

        /// <summary>
        /// Call case: the identifier is not turned into a link here; the result is only the links
        /// already gathered from the folded expression child.
        /// </summary>
        [Serializable]
        internal sealed class CallFold : FSharpFunc<NodePath, Vallavan.Syntax.Identifier, Folded<Vallavan.Syntax.Expression, IEnumerable<Link>>, ImmutableArray<Position>, IEnumerable<Link>>
        {
            [DebuggerNonUserCode]
            internal CallFold()
            {
            }

            public override IEnumerable<Link> Invoke(NodePath ctx, Vallavan.Syntax.Identifier id, Folded<Vallavan.Syntax.Expression, IEnumerable<Link>> eacc, ImmutableArray<Position> p)
            {
                return eacc.Result;
            }

            /// <summary>
            /// Shared instance; the class has no fields, so reuse across nodes cannot mix state.
            /// </summary>
            internal static readonly CallFold Instance = new CallFold();
        }

        /// <summary>
        /// Leaf case with a string payload that is never read; the result is the constructor's
        /// sequence, as with the other leaves.
        /// </summary>
        [Serializable]
        internal sealed class DateFold : FSharpFunc<NodePath, string, ImmutableArray<Position>, IEnumerable<Link>>
        {
            [DebuggerBrowsable(DebuggerBrowsableState.Never)]
            public IEnumerable<Link> initial;

            [DebuggerNonUserCode]
            internal DateFold(IEnumerable<Link> initial)
            {
                this.initial = initial;
            }

            public override IEnumerable<Link> Invoke(NodePath ctx, string d, ImmutableArray<Position> p)
            {
                return initial;
            }
        }

        /// <summary>
        /// Same as DateFold; kept as a separate type so each leaf case of the fold has its own function
        /// object.
        /// </summary>
        [Serializable]
        internal sealed class DateTimeFold : FSharpFunc<NodePath, string, ImmutableArray<Position>, IEnumerable<Link>>
        {
            [DebuggerBrowsable(DebuggerBrowsableState.Never)]
            public IEnumerable<Link> initial;

            [DebuggerNonUserCode]
            internal DateTimeFold(IEnumerable<Link> initial)
            {
                this.initial = initial;
            }

            public override IEnumerable<Link> Invoke(NodePath ctx, string d, ImmutableArray<Position> p)
            {
                return initial;
            }
        }

        /// <summary>
        /// Unary case: the operator is ignored and the operand's folded Result is returned as is,
        /// so the node adds nothing beyond its operand.
        /// </summary>
        [Serializable]
        internal sealed class UnaryOperatorFold : FSharpFunc<NodePath, Vallavan.Syntax.UnaryOperator, Folded<Vallavan.Syntax.Expression, IEnumerable<Link>>, ImmutableArray<Position>, IEnumerable<Link>>
        {
            [DebuggerNonUserCode]
            internal UnaryOperatorFold()
            {
            }

            public override IEnumerable<Link> Invoke(NodePath ctx, Vallavan.Syntax.UnaryOperator op, Folded<Vallavan.Syntax.Expression, IEnumerable<Link>> eacc, ImmutableArray<Position> p)
            {
                return eacc.Result;
            }

            internal static readonly UnaryOperatorFold Instance = new UnaryOperatorFold();
        }

        /// <summary>
        /// Binary case: the operator plays no part, and both operands' links are joined in argument
        /// order.
        /// </summary>
        [Serializable]
        internal sealed class BinaryOperatorFold : FSharpFunc<NodePath, Folded<Vallavan.Syntax.Expression, IEnumerable<Link>>, Vallavan.Syntax.BinaryOperator, Folded<Vallavan.Syntax.Expression, IEnumerable<Link>>, ImmutableArray<Position>, IEnumerable<Link>>
        {
            [DebuggerNonUserCode]
            internal BinaryOperatorFold()
            {
            }

            public override IEnumerable<Link> Invoke(NodePath ctx, Folded<Vallavan.Syntax.Expression, IEnumerable<Link>> e1acc, Vallavan.Syntax.BinaryOperator op, Folded<Vallavan.Syntax.Expression, IEnumerable<Link>> e2acc, ImmutableArray<Position> p)
            {
                // SeqModule.Append is lazy, so nothing is enumerated here and the left operand's
                // links come out first. Example: if e1acc.Result yields [a] and e2acc.Result
                // yields [b, c], this node yields [a, b, c]; an empty side contributes nothing.
                return SeqModule.Append(e1acc.Result, e2acc.Result);
            }

            internal static readonly BinaryOperatorFold Instance = new BinaryOperatorFold();
        }

        [Serializable]
        internal sealed class ArrayRefFold : FSharpFunc<NodePath, Folded<Vallavan.Syntax.Expression, IEnumerable<Link>>, Folded<Vallavan.Syntax.Expression, IEnumerable<Link>>, ImmutableArray<Position>, IEnumerable<Link>>
        {
            [DebuggerNonUserCode]
            internal ArrayRefFold()
            {
            }

            /// <summary>
            /// Two-child expression node with the same left-then-right order as BinaryOperatorFold, but with no
            /// operator argument.
            /// </summary>
            public override IEnumerable<Link> Invoke(NodePath ctx, Folded<Vallavan.Syntax.Expression, IEnumerable<Link>> e1acc, Folded<Vallavan.Syntax.Expression, IEnumerable<Link>> e2acc, ImmutableArray<Position> p)
            {
                // Because Append is lazy, a deep chain of such nodes builds nested append wrappers
                // that are walked only when the final sequence is enumerated.
                return SeqModule.Append(e1acc.Result, e2acc.Result);
            }

            internal static readonly ArrayRefFold Instance = new ArrayRefFold();
        }

        [Serializable]
        internal sealed class InFold : FSharpFunc<NodePath, Folded<Vallavan.Syntax.Expression, IEnumerable<Link>>, Folded<Vallavan.Syntax.Expression, IEnumerable<Link>>, ImmutableArray<Position>, IEnumerable<Link>>
        {
            [DebuggerNonUserCode]
            internal InFold()
            {
            }

            /// <summary>
            /// Same shape and body as ArrayRefFold; both are kept because they serve different cases of the
            /// fold.
            /// </summary>
            public override IEnumerable<Link> Invoke(NodePath ctx, Folded<Vallavan.Syntax.Expression, IEnumerable<Link>> e1acc, Folded<Vallavan.Syntax.Expression, IEnumerable<Link>> e2acc, ImmutableArray<Position> p)
            {
                // The first child's links precede the second's in the result, in the same order as
                // the two folded arguments are passed.
                return SeqModule.Append(e1acc.Result, e2acc.Result);
            }

            internal static readonly InFold Instance = new InFold();
        }

        /// <summary>
        /// Leaf case with a string payload; the text is not parsed or inspected, so its content
        /// never changes the result.
        /// </summary>
        [Serializable]
        internal sealed class RealFold : FSharpFunc<NodePath, string, ImmutableArray<Position>, IEnumerable<Link>>
        {
            [DebuggerBrowsable(DebuggerBrowsableState.Never)]
            public IEnumerable<Link> initial;

            [DebuggerNonUserCode]
            internal RealFold(IEnumerable<Link> initial)
            {
                this.initial = initial;
            }

            public override IEnumerable<Link> Invoke(NodePath ctx, string s, ImmutableArray<Position> p)
            {
                return initial;
            }
        }

        /// <summary>
        /// Leaf case with the same shape as RealFold; the string is ignored and the stored sequence
        /// is returned.
        /// </summary>
        [Serializable]
        internal sealed class StringFold : FSharpFunc<NodePath, string, ImmutableArray<Position>, IEnumerable<Link>>
        {
            [DebuggerBrowsable(DebuggerBrowsableState.Never)]
            public IEnumerable<Link> initial;

            [DebuggerNonUserCode]
            internal StringFold(IEnumerable<Link> initial)
            {
                this.initial = initial;
            }

            public override IEnumerable<Link> Invoke(NodePath ctx, string s, ImmutableArray<Position> p)
            {
                return initial;
            }
        }

        /// <summary>
        /// Leaf case with a string payload that is ignored; a separate object per leaf case lets
        /// the caller give each its own initial sequence.
        /// </summary>
        [Serializable]
        internal sealed class TimeFold : FSharpFunc<NodePath, string, ImmutableArray<Position>, IEnumerable<Link>>
        {
            [DebuggerBrowsable(DebuggerBrowsableState.Never)]
            public IEnumerable<Link> initial;

            [DebuggerNonUserCode]
            internal TimeFold(IEnumerable<Link> initial)
            {
                this.initial = initial;
            }

            public override IEnumerable<Link> Invoke(NodePath ctx, string s, ImmutableArray<Position> p)
            {
                return initial;
            }
        }

        /// <summary>
        /// Same two-argument leaf shape as FalseFold; each keeps its own stored sequence, so the
        /// two may be built with different initial values.
        /// </summary>
        [Serializable]
        internal sealed class TrueFold : FSharpFunc<NodePath, ImmutableArray<Position>, IEnumerable<Link>>
        {
            [DebuggerBrowsable(DebuggerBrowsableState.Never)]
            public IEnumerable<Link> initial;

            [DebuggerNonUserCode]
            internal TrueFold(IEnumerable<Link> initial)
            {
                this.initial = initial;
            }

            public override IEnumerable<Link> Invoke(NodePath ctx, ImmutableArray<Position> p)
            {
                return initial;
            }
        }

        /// <summary>
        /// Context-only case: it is called with just the path and returns the stored sequence, so
        /// this node contributes exactly what the constructor was given.
        /// </summary>
        [Serializable]
        internal sealed class VariableDeclarationEmpty : FSharpFunc<NodePath, IEnumerable<Link>>
        {
            [DebuggerBrowsable(DebuggerBrowsableState.Never)]
            public IEnumerable<Link> initial;

            [DebuggerNonUserCode]
            internal VariableDeclarationEmpty(IEnumerable<Link> initial)
            {
                this.initial = initial;
            }

            public override IEnumerable<Link> Invoke(NodePath ctx)
            {
                return initial;
            }
        }

        /// <summary>
        /// Joins two folded (declaration, scope) pairs; no filtering by path or scope happens here,
        /// only concatenation.
        /// </summary>
        [Serializable]
        internal sealed class VariableDeclarationCombine : FSharpFunc<NodePath, Folded<Tuple<VariableDeclaration, VariableScope>, IEnumerable<Link>>, Folded<Tuple<VariableDeclaration, VariableScope>, IEnumerable<Link>>, IEnumerable<Link>>
        {
            [DebuggerNonUserCode]
            internal VariableDeclarationCombine()
            {
            }

            public override IEnumerable<Link> Invoke(NodePath ctx, Folded<Tuple<VariableDeclaration, VariableScope>, IEnumerable<Link>> d1acc, Folded<Tuple<VariableDeclaration, VariableScope>, IEnumerable<Link>> d2acc)
            {
                // The first pair's links come before the second's. Example: [a] and [b] give [a,
                // b]; if both are empty the result is empty.
                return SeqModule.Append(d1acc.Result, d2acc.Result);
            }

            /// <summary>
            /// Shared instance, safe to reuse because the class holds no fields.
            /// </summary>
            internal static readonly VariableDeclarationCombine Instance = new VariableDeclarationCombine();
        }

        /// <summary>
        /// This case is curried: the first call captures every piece of the declaration, and the
        /// positions arrive in a later call to the VariableDeclarationAtPositions it returns.
        /// </summary>
        [Serializable]
        internal sealed class VariableDeclarationFold : FSharpFunc<NodePath, Folded<FSharpList<Vallavan.Syntax.Annotation>, IEnumerable<Link>>, Vallavan.Syntax.Identifier, Folded<TypeDefinition, IEnumerable<Link>>, VariableScope, FSharpFunc<ImmutableArray<Position>, IEnumerable<Link>>>
        {
            [DebuggerNonUserCode]
            internal VariableDeclarationFold()
            {
            }

            /// <summary>
            /// No links are produced at this point; the annotation and type results stay untouched
            /// until the returned closure is invoked with positions.
            /// </summary>
            [DebuggerNonUserCode]
            public override FSharpFunc<ImmutableArray<Position>, IEnumerable<Link>> Invoke(NodePath ctx, Folded<FSharpList<Vallavan.Syntax.Annotation>, IEnumerable<Link>> annosacc, Vallavan.Syntax.Identifier id, Folded<TypeDefinition, IEnumerable<Link>> tacc, VariableScope scope)
            {
                // A new closure is built per call because it carries this node's values, and this
                // is passed so the closure keeps a reference to the case that made it.
                return new VariableDeclarationAtPositions(this, ctx, annosacc, id, tacc, scope);
            }

            internal static readonly VariableDeclarationFold Instance = new VariableDeclarationFold();
        }

        /// <summary>
        /// Closure state for one variable declaration node; its public fields are each set once by
        /// the constructor and then only read.
        /// </summary>
        [Serializable]
        internal sealed class VariableDeclarationAtPositions : FSharpFunc<ImmutableArray<Position>, IEnumerable<Link>>
        {
            /// <summary>
            /// The VariableDeclarationFold that created this closure.
            /// </summary>
            [DebuggerBrowsable(DebuggerBrowsableState.Never)]
            public VariableDeclarationFold fold;

            /// <summary>
            /// Path and declaration pieces copied from the first call of the curried case; Invoke
            /// builds its result from annosacc and tacc.
            /// </summary>
            public NodePath ctx;
            public Folded<FSharpList<Vallavan.Syntax.Annotation>, IEnumerable<Link>> annosacc;
            public Vallavan.Syntax.Identifier id;
            public Folded<TypeDefinition, IEnumerable<Link>> tacc;
            public VariableScope scope;

            [DebuggerNonUserCode]
            internal VariableDeclarationAtPositions(VariableDeclarationFold owner, NodePath ctx, Folded<FSharpList<Vallavan.Syntax.Annotation>, IEnumerable<Link>> annosacc, Vallavan.Syntax.Identifier id, Folded<TypeDefinition, IEnumerable<Link>> tacc, VariableScope scope)
            {
                // Stores the creating case first, then copies each argument into the field of the
                // same name.
                fold = owner;
                this.ctx = ctx;
                this.annosacc = annosacc;
                this.id = id;
                this.tacc = tacc;
                this.scope = scope;
            }

            public override IEnumerable<Link> Invoke(ImmutableArray<Position> p)
            {
                // Annotation links come first, then links from the type definition, and the
                // positions argument does not change the result. Example: annotations yielding [x]
                // and a type yielding [] give [x].
                return SeqModule.Append(annosacc.Result, tacc.Result);
            }
        }

        /// <summary>
        /// Wraps one folded declaration together with an optional access modifier and positions.
        /// </summary>
        [Serializable]
        internal sealed class VariableDeclarationsFold : FSharpFunc<NodePath, FSharpOption<VariableAccessModifier>, Folded<VariableDeclaration, IEnumerable<Link>>, ImmutableArray<Position>, IEnumerable<Link>>
        {
            [DebuggerNonUserCode]
            internal VariableDeclarationsFold()
            {
            }

            /// <summary>
            /// The modifier option is ignored whether it is Some or None, so the node yields
            /// exactly its declaration's links.
            /// </summary>
            public override IEnumerable<Link> Invoke(NodePath ctx, FSharpOption<VariableAccessModifier> vam, Folded<VariableDeclaration, IEnumerable<Link>> vacc, ImmutableArray<Position> p)
            {
                return vacc.Result;
            }

            internal static readonly VariableDeclarationsFold Instance = new VariableDeclarationsFold();
        }

        /// <summary>
        /// List step that pairs one folded declarations group with the folded remainder of the
        /// list.
        /// </summary>
        [Serializable]
        internal sealed class VariableDeclarationsListCombine : FSharpFunc<NodePath, Folded<VariableDeclarations, IEnumerable<Link>>, Folded<FSharpList<VariableDeclarations>, IEnumerable<Link>>, IEnumerable<Link>>
        {
            [DebuggerNonUserCode]
            internal VariableDeclarationsListCombine()
            {
            }

            public override IEnumerable<Link> Invoke(NodePath ctx, Folded<VariableDeclarations, IEnumerable<Link>> vdsacc, Folded<FSharpList<VariableDeclarations>, IEnumerable<Link>> vdssacc)
            {
                // The head group's links come before the remainder's; folding [g1, g2, g3] this
                // way, with the tail folded by the same step, yields g1's links, then g2's, then
                // g3's.
                return SeqModule.Append(vdsacc.Result, vdssacc.Result);
            }

            internal static readonly VariableDeclarationsListCombine Instance = new VariableDeclarationsListCombine();
        }

        [Serializable]
        internal sealed partial class ParameterEmpty : FSharpFunc<NodePath, IEnumerable<Link>>
        {
            /// <summary>
            /// Initial sequence returned by this context-only case; the Invoke override is defined
            /// in the other half of this partial class.
            /// </summary>
            [DebuggerBrowsable(DebuggerBrowsableState.Never)]
            public IEnumerable<Link> initial;

            /// <summary>
            /// Stores the sequence this case returns; the constructor neither copies nor checks it,
            /// so the caller keeps ownership of the enumerable.
            /// </summary>
            [DebuggerNonUserCode]
            internal ParameterEmpty(IEnumerable<Link> initial)
            {
                this.initial = initial;
            }
        }
    }
}
