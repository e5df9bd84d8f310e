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
        /// Leaf case of the fold that yields the same initial link sequence for every node; the
        /// positions are ignored, so a leaf of this shape never adds links of its own.
        /// </summary>
        [Serializable]
        internal sealed class bau : FSharpFunc<NodePath, ImmutableArray<Position>, IEnumerable<Link>>
        {
            [DebuggerBrowsable(DebuggerBrowsableState.Never)]
            public IEnumerable<Link> initial;

            [DebuggerNonUserCode]
            internal bau(IEnumerable<Link> initial)
            {
                this.initial = initial;
            }

            /// <summary>
            /// Both arguments are unused, so two different nodes of this kind produce the very same
            /// sequence instance.
            /// </summary>
            public override IEnumerable<Link> Invoke(NodePath ctx, ImmutableArray<Position> p)
            {
                return initial;
            }
        }

        /// <summary>
        /// Same leaf behaviour as bau, with an extra integer in the node that does not affect the
        /// result.
        /// </summary>
        [Serializable]
        internal sealed class bav : FSharpFunc<NodePath, int, ImmutableArray<Position>, IEnumerable<Link>>
        {
            [DebuggerBrowsable(DebuggerBrowsableState.Never)]
            public IEnumerable<Link> initial;

            [DebuggerNonUserCode]
            internal bav(IEnumerable<Link> initial)
            {
                this.initial = initial;
            }

            public override IEnumerable<Link> Invoke(NodePath ctx, int n, ImmutableArray<Position> p)
            {
                return initial;
            }
        }

        internal sealed partial class baq : FSharpFunc<NodePath, Folded<Vallavan.Syntax.Expression, IEnumerable<Link>>, ImmutableArray<Position>, IEnumerable<Link>>
        {
            /// <summary>
            /// A node with one child expression passes on the child's links unchanged and adds
            /// nothing for the node itself.
            /// </summary>
            public override IEnumerable<Link> Invoke(NodePath ctx, Folded<Vallavan.Syntax.Expression, IEnumerable<Link>> eacc, ImmutableArray<Position> p)
            {
                return eacc.Result;
            }

            internal static readonly baq gjl = new baq();
        }

        [Serializable]
        internal sealed class bar : FSharpFunc<NodePath, Vallavan.Syntax.Identifier, Folded<Vallavan.Syntax.Expression, IEnumerable<Link>>, ImmutableArray<Position>, IEnumerable<Link>>
        {
            [DebuggerNonUserCode]
            internal bar()
            {
            }

            /// <summary>
            /// The identifier is not turned into a link here, so only links already found inside
            /// the child expression come through.
            /// </summary>
            public override IEnumerable<Link> Invoke(NodePath ctx, Vallavan.Syntax.Identifier id, Folded<Vallavan.Syntax.Expression, IEnumerable<Link>> eacc, ImmutableArray<Position> p)
            {
                return eacc.Result;
            }

            internal static readonly bar gjm = new bar();
        }

        /// <summary>
        /// String-carrying leaf: the text is ignored and the initial sequence is returned, so
        /// string content never becomes a link.
        /// </summary>
        [Serializable]
        internal sealed class bas : FSharpFunc<NodePath, string, ImmutableArray<Position>, IEnumerable<Link>>
        {
            [DebuggerBrowsable(DebuggerBrowsableState.Never)]
            public IEnumerable<Link> initial;

            [DebuggerNonUserCode]
            internal bas(IEnumerable<Link> initial)
            {
                this.initial = initial;
            }

            public override IEnumerable<Link> Invoke(NodePath ctx, string d, ImmutableArray<Position> p)
            {
                return initial;
            }
        }

        /// <summary>
        /// Same as bas; kept as a separate type so each leaf case of the fold has its own function
        /// object.
        /// </summary>
        [Serializable]
        internal sealed class bat : FSharpFunc<NodePath, string, ImmutableArray<Position>, IEnumerable<Link>>
        {
            [DebuggerBrowsable(DebuggerBrowsableState.Never)]
            public IEnumerable<Link> initial;

            [DebuggerNonUserCode]
            internal bat(IEnumerable<Link> initial)
            {
                this.initial = initial;
            }

            public override IEnumerable<Link> Invoke(NodePath ctx, string d, ImmutableArray<Position> p)
            {
                return initial;
            }
        }

        [Serializable]
        internal sealed class baw : FSharpFunc<NodePath, Vallavan.Syntax.UnaryOperator, Folded<Vallavan.Syntax.Expression, IEnumerable<Link>>, ImmutableArray<Position>, IEnumerable<Link>>
        {
            [DebuggerNonUserCode]
            internal baw()
            {
            }

            /// <summary>
            /// The operator does not take part; the operand's links are the whole result.
            /// </summary>
            public override IEnumerable<Link> Invoke(NodePath ctx, Vallavan.Syntax.UnaryOperator op, Folded<Vallavan.Syntax.Expression, IEnumerable<Link>> eacc, ImmutableArray<Position> p)
            {
                return eacc.Result;
            }

            internal static readonly baw gjn = new baw();
        }

        [Serializable]
        internal sealed class bax : FSharpFunc<NodePath, Folded<Vallavan.Syntax.Expression, IEnumerable<Link>>, Vallavan.Syntax.BinaryOperator, Folded<Vallavan.Syntax.Expression, IEnumerable<Link>>, ImmutableArray<Position>, IEnumerable<Link>>
        {
            [DebuggerNonUserCode]
            internal bax()
            {
            }

            /// <summary>
            /// Left links come before right links; SeqModule.Append is lazy, so neither side is
            /// walked until the combined sequence is enumerated.
            /// </summary>
            public override IEnumerable<Link> Invoke(NodePath ctx, Folded<Vallavan.Syntax.Expression, IEnumerable<Link>> e1acc, Vallavan.Syntax.BinaryOperator op, Folded<Vallavan.Syntax.Expression, IEnumerable<Link>> e2acc, ImmutableArray<Position> p)
            {
                // Enumerating the result enumerates both child results again each time, so any
                // cost inside them is paid once per enumeration.
                return SeqModule.Append(e1acc.Result, e2acc.Result);
            }

            internal static readonly bax gjo = new bax();
        }

        [Serializable]
        internal sealed class bay : FSharpFunc<NodePath, Folded<Vallavan.Syntax.Expression, IEnumerable<Link>>, Folded<Vallavan.Syntax.Expression, IEnumerable<Link>>, ImmutableArray<Position>, IEnumerable<Link>>
        {
            [DebuggerNonUserCode]
            internal bay()
            {
            }

            /// <summary>
            /// Two-child expression node with the same left-then-right order as bax, but with no
            /// operator argument.
            /// </summary>
            public override IEnumerable<Link> Invoke(NodePath ctx, Folded<Vallavan.Syntax.Expression, IEnumerable<Link>> e1acc, Folded<Vallavan.Syntax.Expression, IEnumerable<Link>> e2acc, ImmutableArray<Position> p)
            {
                return SeqModule.Append(e1acc.Result, e2acc.Result);
            }

            internal static readonly bay gjp = new bay();
        }

        [Serializable]
        internal sealed class baz : FSharpFunc<NodePath, Folded<Vallavan.Syntax.Expression, IEnumerable<Link>>, Folded<Vallavan.Syntax.Expression, IEnumerable<Link>>, ImmutableArray<Position>, IEnumerable<Link>>
        {
            [DebuggerNonUserCode]
            internal baz()
            {
            }

            /// <summary>
            /// Same shape and body as bay; both are kept because they serve different cases of the
            /// fold.
            /// </summary>
            public override IEnumerable<Link> Invoke(NodePath ctx, Folded<Vallavan.Syntax.Expression, IEnumerable<Link>> e1acc, Folded<Vallavan.Syntax.Expression, IEnumerable<Link>> e2acc, ImmutableArray<Position> p)
            {
                return SeqModule.Append(e1acc.Result, e2acc.Result);
            }

            internal static readonly baz gjq = new baz();
        }

        /// <summary>
        /// String leaf that gives back the initial sequence whatever the text is.
        /// </summary>
        [Serializable]
        internal sealed class bba : FSharpFunc<NodePath, string, ImmutableArray<Position>, IEnumerable<Link>>
        {
            [DebuggerBrowsable(DebuggerBrowsableState.Never)]
            public IEnumerable<Link> initial;

            [DebuggerNonUserCode]
            internal bba(IEnumerable<Link> initial)
            {
                this.initial = initial;
            }

            public override IEnumerable<Link> Invoke(NodePath ctx, string s, ImmutableArray<Position> p)
            {
                return initial;
            }
        }

        [Serializable]
        internal sealed class bbb : FSharpFunc<NodePath, string, ImmutableArray<Position>, IEnumerable<Link>>
        {
            [DebuggerBrowsable(DebuggerBrowsableState.Never)]
            public IEnumerable<Link> initial;

            [DebuggerNonUserCode]
            internal bbb(IEnumerable<Link> initial)
            {
                this.initial = initial;
            }

            public override IEnumerable<Link> Invoke(NodePath ctx, string s, ImmutableArray<Position> p)
            {
                return initial;
            }
        }

        [Serializable]
        internal sealed class bbc : FSharpFunc<NodePath, string, ImmutableArray<Position>, IEnumerable<Link>>
        {
            [DebuggerBrowsable(DebuggerBrowsableState.Never)]
            public IEnumerable<Link> initial;

            [DebuggerNonUserCode]
            internal bbc(IEnumerable<Link> initial)
            {
                this.initial = initial;
            }

            public override IEnumerable<Link> Invoke(NodePath ctx, string s, ImmutableArray<Position> p)
            {
                return initial;
            }
        }

        /// <summary>
        /// Leaf with no payload apart from position; it returns the initial sequence.
        /// </summary>
        [Serializable]
        internal sealed class bbd : FSharpFunc<NodePath, ImmutableArray<Position>, IEnumerable<Link>>
        {
            [DebuggerBrowsable(DebuggerBrowsableState.Never)]
            public IEnumerable<Link> initial;

            [DebuggerNonUserCode]
            internal bbd(IEnumerable<Link> initial)
            {
                this.initial = initial;
            }

            public override IEnumerable<Link> Invoke(NodePath ctx, ImmutableArray<Position> p)
            {
                return initial;
            }
        }

        /// <summary>
        /// Context-only leaf with no positions; it also returns the initial sequence.
        /// </summary>
        [Serializable]
        internal sealed class bbe : FSharpFunc<NodePath, IEnumerable<Link>>
        {
            [DebuggerBrowsable(DebuggerBrowsableState.Never)]
            public IEnumerable<Link> initial;

            [DebuggerNonUserCode]
            internal bbe(IEnumerable<Link> initial)
            {
                this.initial = initial;
            }

            public override IEnumerable<Link> Invoke(NodePath ctx)
            {
                return initial;
            }
        }

        /// <summary>
        /// Pair of variable declarations: the first declaration's links come before the second's.
        /// </summary>
        [Serializable]
        internal sealed class bbf : FSharpFunc<NodePath, Folded<Tuple<VariableDeclaration, VariableScope>, IEnumerable<Link>>, Folded<Tuple<VariableDeclaration, VariableScope>, IEnumerable<Link>>, IEnumerable<Link>>
        {
            [DebuggerNonUserCode]
            internal bbf()
            {
            }

            public override IEnumerable<Link> Invoke(NodePath ctx, Folded<Tuple<VariableDeclaration, VariableScope>, IEnumerable<Link>> d1acc, Folded<Tuple<VariableDeclaration, VariableScope>, IEnumerable<Link>> d2acc)
            {
                return SeqModule.Append(d1acc.Result, d2acc.Result);
            }

            internal static readonly bbf gjr = new bbf();
        }

        /// <summary>
        /// This case is curried: the first call captures every piece of the declaration, and the
        /// positions arrive in a later call to the bbh it returns.
        /// </summary>
        [Serializable]
        internal sealed class bbg : FSharpFunc<NodePath, Folded<FSharpList<Vallavan.Syntax.Annotation>, IEnumerable<Link>>, Vallavan.Syntax.Identifier, Folded<TypeDefinition, IEnumerable<Link>>, VariableScope, FSharpFunc<ImmutableArray<Position>, IEnumerable<Link>>>
        {
            [DebuggerNonUserCode]
            internal bbg()
            {
            }

            [DebuggerNonUserCode]
            public override FSharpFunc<ImmutableArray<Position>, IEnumerable<Link>> Invoke(NodePath ctx, Folded<FSharpList<Vallavan.Syntax.Annotation>, IEnumerable<Link>> annosacc, Vallavan.Syntax.Identifier id, Folded<TypeDefinition, IEnumerable<Link>> tacc, VariableScope scope)
            {
                // The owner and all arguments are captured so the result can be put off until
                // positions are supplied.
                return new bbh(this, ctx, annosacc, id, tacc, scope);
            }

            internal static readonly bbg gjs = new bbg();
        }

        [Serializable]
        internal sealed class bbh : FSharpFunc<ImmutableArray<Position>, IEnumerable<Link>>
        {
            [DebuggerBrowsable(DebuggerBrowsableState.Never)]
            public bbg gjt;

            /// <summary>
            /// Captured at the first call; ctx, id and scope are stored but do not affect the
            /// result.
            /// </summary>
            public NodePath ctx;
            public Folded<FSharpList<Vallavan.Syntax.Annotation>, IEnumerable<Link>> annosacc;
            public Vallavan.Syntax.Identifier id;
            public Folded<TypeDefinition, IEnumerable<Link>> tacc;
            public VariableScope scope;

            [DebuggerNonUserCode]
            internal bbh(bbg owner, NodePath ctx, Folded<FSharpList<Vallavan.Syntax.Annotation>, IEnumerable<Link>> annosacc, Vallavan.Syntax.Identifier id, Folded<TypeDefinition, IEnumerable<Link>> tacc, VariableScope scope)
            {
                gjt = owner;
                this.ctx = ctx;
                this.annosacc = annosacc;
                this.id = id;
                this.tacc = tacc;
                this.scope = scope;
            }

            /// <summary>
            /// Only annotation links and type links are combined, annotations first; the declared
            /// identifier itself adds no link.
            /// </summary>
            public override IEnumerable<Link> Invoke(ImmutableArray<Position> p)
            {
                return SeqModule.Append(annosacc.Result, tacc.Result);
            }
        }

        [Serializable]
        internal sealed class bbi : FSharpFunc<NodePath, FSharpOption<VariableAccessModifier>, Folded<VariableDeclaration, IEnumerable<Link>>, ImmutableArray<Position>, IEnumerable<Link>>
        {
            [DebuggerNonUserCode]
            internal bbi()
            {
            }

            /// <summary>
            /// The optional access modifier is ignored, so declarations with or without one give
            /// the same links.
            /// </summary>
            public override IEnumerable<Link> Invoke(NodePath ctx, FSharpOption<VariableAccessModifier> vam, Folded<VariableDeclaration, IEnumerable<Link>> vacc, ImmutableArray<Position> p)
            {
                return vacc.Result;
            }

            internal static readonly bbi gju = new bbi();
        }

        [Serializable]
        internal sealed class bbj : FSharpFunc<NodePath, Folded<VariableDeclarations, IEnumerable<Link>>, Folded<FSharpList<VariableDeclarations>, IEnumerable<Link>>, IEnumerable<Link>>
        {
            [DebuggerNonUserCode]
            internal bbj()
            {
            }

            /// <summary>
            /// Head-then-tail order keeps the links in the order the declarations appear in the
            /// list.
            /// </summary>
            public override IEnumerable<Link> Invoke(NodePath ctx, Folded<VariableDeclarations, IEnumerable<Link>> vdsacc, Folded<FSharpList<VariableDeclarations>, IEnumerable<Link>> vdssacc)
            {
                return SeqModule.Append(vdsacc.Result, vdssacc.Result);
            }

            internal static readonly bbj gjv = new bbj();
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

            [DebuggerNonUserCode]
            internal ParameterEmpty(IEnumerable<Link> initial)
            {
                this.initial = initial;
            }
        }
    }
}
