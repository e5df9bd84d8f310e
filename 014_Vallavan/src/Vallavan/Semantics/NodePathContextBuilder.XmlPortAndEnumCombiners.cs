/*
 * Supplies the per-node callbacks for a fold over the syntax tree, where each node's result is a
 * sequence of r built only from its children's results. Each callback ignores the node's own data,
 * such as its path, identifiers, ids, expressions and positions. It then either concatenates the
 * children's Result sequences in argument order with Seq.append, or returns one child's Result
 * unchanged. The Initial classes instead return a seed sequence given at construction. Callbacks
 * that take more arguments after the children return a small closure that keeps the accumulators
 * until the last argument arrives; stateless callbacks are shared through a static Instance per r.
 */
using System;
using System.Collections.Generic;
using System.Collections.Immutable;
using Microsoft.FSharp.Core;
using Microsoft.FSharp.Collections;
using Vallavan.Syntax;
using Vallavan.Folder;

namespace Vallavan.Semantics
{
    using CodeBodyMember = Tuple<FSharpList<VariableDeclarations>, ProcedureDeclaration, EventDeclaration, ImmutableArray<Position>>;
    using PropertyCodeBodyMember = Tuple<Property, Tuple<FSharpList<VariableDeclarations>, ProcedureDeclaration, EventDeclaration, ImmutableArray<Position>>>;
    using InterfaceBodyMember = Tuple<Property, ProcedureDeclaration>;

    public static partial class NodePathContextBuilder
    {
        internal sealed partial class XmlPortNodeFold<r> : OptimizedClosures.FSharpFunc<SemanticAnalysis.NodePath, Identifier, Folded<Expression, IEnumerable<r>>, Folded<XmlPortNode, IEnumerable<r>>, Folded<Property, IEnumerable<r>>, FSharpFunc<Position, IEnumerable<r>>>
        {
            /// <summary>
            /// Receives every argument except the position. The three accumulators are captured in
            /// a new closure, so the fold can apply the position later as a separate curried call.
            /// </summary>
            public override FSharpFunc<Position, IEnumerable<r>> Invoke(SemanticAnalysis.NodePath ctx, Identifier name, Folded<Expression, IEnumerable<r>> eacc, Folded<XmlPortNode, IEnumerable<r>> nacc, Folded<Property, IEnumerable<r>> pacc)
            {
                return new XmlPortNodeFoldAtPosition<r>(eacc, nacc, pacc);
            }

            /// <summary>
            /// The class holds no state, so one instance per r can serve every call.
            /// </summary>
            internal static readonly XmlPortNodeFold<r> Instance = new XmlPortNodeFold<r>();
        }

        /// <summary>
        /// Second stage of the XmlPort node callback. It only carries the accumulators until the
        /// position is supplied.
        /// </summary>
        internal sealed class XmlPortNodeFoldAtPosition<r> : FSharpFunc<Position, IEnumerable<r>>
        {
            /// <summary>
            /// Set once in the constructor from the first stage's arguments.
            /// </summary>
            private readonly Folded<Expression, IEnumerable<r>> eacc;
            private readonly Folded<XmlPortNode, IEnumerable<r>> nacc;
            private readonly Folded<Property, IEnumerable<r>> pacc;

            internal XmlPortNodeFoldAtPosition(Folded<Expression, IEnumerable<r>> eacc, Folded<XmlPortNode, IEnumerable<r>> nacc, Folded<Property, IEnumerable<r>> pacc)
            {
                this.eacc = eacc;
                this.nacc = nacc;
                this.pacc = pacc;
            }

            /// <summary>
            /// The position is not used. The result depends only on the accumulators captured at
            /// construction.
            /// </summary>
            public override IEnumerable<r> Invoke(Position epos)
            {
                // Expression results come first, then child node results, then property results.
                // For example, accumulators yielding [a], [b, c] and [d] enumerate as a, b, c, d.
                // Seq.append is lazy, so nothing is enumerated here.
                return SeqModule.Append(SeqModule.Append(eacc.Result, nacc.Result), pacc.Result);
            }
        }

        /// <summary>
        /// Callback for a node whose only folded child is its property list. The path and
        /// identifier are discarded.
        /// </summary>
        internal sealed class PropertyOnlyFold<r> : OptimizedClosures.FSharpFunc<SemanticAnalysis.NodePath, Identifier, Folded<Property, IEnumerable<r>>, IEnumerable<r>>
        {
            internal PropertyOnlyFold()
            {
            }

            public override IEnumerable<r> Invoke(SemanticAnalysis.NodePath ctx, Identifier name, Folded<Property, IEnumerable<r>> pacc)
            {
                return pacc.Result;
            }

            /// <summary>
            /// Shared stateless instance, as with the other callbacks that have no fields.
            /// </summary>
            internal static readonly PropertyOnlyFold<r> Instance = new PropertyOnlyFold<r>();
        }

        /// <summary>
        /// Takes all arguments at once, including the position. Unlike the XmlPort node callback,
        /// it therefore needs no second-stage closure.
        /// </summary>
        internal sealed class ExpressionPropertyFold<r> : OptimizedClosures.FSharpFunc<SemanticAnalysis.NodePath, Identifier, Folded<Expression, IEnumerable<r>>, Folded<Property, IEnumerable<r>>, Position, IEnumerable<r>>
        {
            internal ExpressionPropertyFold()
            {
            }

            public override IEnumerable<r> Invoke(SemanticAnalysis.NodePath ctx, Identifier name, Folded<Expression, IEnumerable<r>> eacc, Folded<Property, IEnumerable<r>> pacc, Position epos)
            {
                // Expression results precede property results. An empty expression sequence leaves
                // just the property results.
                return SeqModule.Append(eacc.Result, pacc.Result);
            }

            internal static readonly ExpressionPropertyFold<r> Instance = new ExpressionPropertyFold<r>();
        }

        /// <summary>
        /// Seed for a list of enum values: the sequence given at construction is returned for every
        /// path.
        /// </summary>
        internal sealed class InitialEnumValues<r> : FSharpFunc<SemanticAnalysis.NodePath, IEnumerable<r>>
        {
            /// <summary>
            /// This field is public and not readonly, so Invoke returns whatever it holds at call
            /// time rather than necessarily the constructor argument.
            /// </summary>
            public IEnumerable<r> initial;

            internal InitialEnumValues(IEnumerable<r> initial)
            {
                this.initial = initial;
            }

            public override IEnumerable<r> Invoke(SemanticAnalysis.NodePath ctx)
            {
                return initial;
            }
        }

        /// <summary>
        /// Combines two folded enum values into one sequence.
        /// </summary>
        internal sealed class EnumValuePairFold<r> : OptimizedClosures.FSharpFunc<SemanticAnalysis.NodePath, Folded<EnumValue, IEnumerable<r>>, Folded<EnumValue, IEnumerable<r>>, IEnumerable<r>>
        {
            internal EnumValuePairFold()
            {
            }

            public override IEnumerable<r> Invoke(SemanticAnalysis.NodePath ctx, Folded<EnumValue, IEnumerable<r>> ev1acc, Folded<EnumValue, IEnumerable<r>> ev2acc)
            {
                // The first value's results are enumerated before the second's. For example, [x]
                // and [y, z] give x, y, z.
                return SeqModule.Append(ev1acc.Result, ev2acc.Result);
            }

            internal static readonly EnumValuePairFold<r> Instance = new EnumValuePairFold<r>();
        }

        internal sealed class EnumValueFold<r> : OptimizedClosures.FSharpFunc<SemanticAnalysis.NodePath, int, Identifier, Folded<Property, IEnumerable<r>>, ImmutableArray<Position>, IEnumerable<r>>
        {
            internal EnumValueFold()
            {
            }

            /// <summary>
            /// The numeric id, name and positions are ignored. An enum value contributes only what
            /// its properties produced.
            /// </summary>
            public override IEnumerable<r> Invoke(SemanticAnalysis.NodePath ctx, int id, Identifier name, Folded<Property, IEnumerable<r>> pacc, ImmutableArray<Position> p)
            {
                return pacc.Result;
            }

            internal static readonly EnumValueFold<r> Instance = new EnumValueFold<r>();
        }

        /// <summary>
        /// Seed for a list of assemblies, returned unchanged whatever path is passed.
        /// </summary>
        internal sealed class InitialAssemblies<r> : FSharpFunc<SemanticAnalysis.NodePath, IEnumerable<r>>
        {
            public IEnumerable<r> initial;

            internal InitialAssemblies(IEnumerable<r> initial)
            {
                this.initial = initial;
            }

            public override IEnumerable<r> Invoke(SemanticAnalysis.NodePath ctx)
            {
                return initial;
            }
        }

        internal sealed class AssemblyPairFold<r> : OptimizedClosures.FSharpFunc<SemanticAnalysis.NodePath, Folded<DotNetAssembly, IEnumerable<r>>, Folded<DotNetAssembly, IEnumerable<r>>, IEnumerable<r>>
        {
            internal AssemblyPairFold()
            {
            }

            public override IEnumerable<r> Invoke(SemanticAnalysis.NodePath ctx, Folded<DotNetAssembly, IEnumerable<r>> a1acc, Folded<DotNetAssembly, IEnumerable<r>> a2acc)
            {
                // The first assembly's results come before the second's.
                return SeqModule.Append(a1acc.Result, a2acc.Result);
            }

            internal static readonly AssemblyPairFold<r> Instance = new AssemblyPairFold<r>();
        }

        internal sealed class AssemblyFold<r> : OptimizedClosures.FSharpFunc<SemanticAnalysis.NodePath, Identifier, Folded<Property, IEnumerable<r>>, Folded<DotNetTypeDeclaration, IEnumerable<r>>, ImmutableArray<Position>, IEnumerable<r>>
        {
            internal AssemblyFold()
            {
            }

            public override IEnumerable<r> Invoke(SemanticAnalysis.NodePath ctx, Identifier id, Folded<Property, IEnumerable<r>> pacc, Folded<DotNetTypeDeclaration, IEnumerable<r>> tacc, ImmutableArray<Position> p)
            {
                // Property results come before the results of the assembly's type declarations.
                // With no properties, the result is just the declarations' results.
                return SeqModule.Append(pacc.Result, tacc.Result);
            }

            internal static readonly AssemblyFold<r> Instance = new AssemblyFold<r>();
        }

        /// <summary>
        /// Seed for a list of type declarations. Like the other seed classes, it stores the
        /// sequence in a public field and returns it as is.
        /// </summary>
        internal sealed class InitialTypeDeclarations<r> : FSharpFunc<SemanticAnalysis.NodePath, IEnumerable<r>>
        {
            public IEnumerable<r> initial;

            internal InitialTypeDeclarations(IEnumerable<r> initial)
            {
                this.initial = initial;
            }

            public override IEnumerable<r> Invoke(SemanticAnalysis.NodePath ctx)
            {
                return initial;
            }
        }

        internal sealed class TypeDeclarationPairFold<r> : OptimizedClosures.FSharpFunc<SemanticAnalysis.NodePath, Folded<DotNetTypeDeclaration, IEnumerable<r>>, Folded<DotNetTypeDeclaration, IEnumerable<r>>, IEnumerable<r>>
        {
            internal TypeDeclarationPairFold()
            {
            }

            public override IEnumerable<r> Invoke(SemanticAnalysis.NodePath ctx, Folded<DotNetTypeDeclaration, IEnumerable<r>> t1acc, Folded<DotNetTypeDeclaration, IEnumerable<r>> t2acc)
            {
                // The first declaration's results precede the second's.
                return SeqModule.Append(t1acc.Result, t2acc.Result);
            }

            internal static readonly TypeDeclarationPairFold<r> Instance = new TypeDeclarationPairFold<r>();
        }

        internal sealed class TypeDeclarationFold<r> : OptimizedClosures.FSharpFunc<SemanticAnalysis.NodePath, Identifier, Expression, FSharpOption<Identifier>, Folded<Property, IEnumerable<r>>, FSharpFunc<ImmutableArray<Position>, IEnumerable<r>>>
        {
            internal TypeDeclarationFold()
            {
            }

            /// <summary>
            /// The id, expression and alias are discarded. Only the property accumulator is kept,
            /// in the closure that waits for the positions.
            /// </summary>
            public override FSharpFunc<ImmutableArray<Position>, IEnumerable<r>> Invoke(SemanticAnalysis.NodePath ctx, Identifier id, Expression exp, FSharpOption<Identifier> alias, Folded<Property, IEnumerable<r>> pacc)
            {
                return new TypeDeclarationFoldAtPositions<r>(pacc);
            }

            internal static readonly TypeDeclarationFold<r> Instance = new TypeDeclarationFold<r>();
        }

        internal sealed class TypeDeclarationFoldAtPositions<r> : FSharpFunc<ImmutableArray<Position>, IEnumerable<r>>
        {
            private readonly Folded<Property, IEnumerable<r>> pacc;

            internal TypeDeclarationFoldAtPositions(Folded<Property, IEnumerable<r>> pacc)
            {
                this.pacc = pacc;
            }

            /// <summary>
            /// The positions are ignored, so the result is the property results alone.
            /// </summary>
            public override IEnumerable<r> Invoke(ImmutableArray<Position> p)
            {
                return pacc.Result;
            }
        }

        /// <summary>
        /// Callback for a code body, which has a property list and a list of members. Each member
        /// is grouped by the CodeBodyMember tuple as variable lists, a procedure, an event and
        /// positions.
        /// </summary>
        internal sealed class CodeBodyFold<r> : OptimizedClosures.FSharpFunc<SemanticAnalysis.NodePath, Folded<Property, IEnumerable<r>>, Folded<CodeBodyMember, IEnumerable<r>>, IEnumerable<r>>
        {
            internal CodeBodyFold()
            {
            }

            public override IEnumerable<r> Invoke(SemanticAnalysis.NodePath ctx, Folded<Property, IEnumerable<r>> pacc, Folded<CodeBodyMember, IEnumerable<r>> cacc)
            {
                // Property results come first, then the members' results.
                return SeqModule.Append(pacc.Result, cacc.Result);
            }

            internal static readonly CodeBodyFold<r> Instance = new CodeBodyFold<r>();
        }

        internal sealed class CodeunitFold<r> : OptimizedClosures.FSharpFunc<SemanticAnalysis.NodePath, int, string, FSharpList<ObjectReference>, Folded<PropertyCodeBodyMember, IEnumerable<r>>, FSharpFunc<ImmutableArray<Position>, IEnumerable<r>>>
        {
            internal CodeunitFold()
            {
            }

            /// <summary>
            /// The id, name and interface references are dropped. Only the code body accumulator
            /// moves on to the closure that takes the positions.
            /// </summary>
            public override FSharpFunc<ImmutableArray<Position>, IEnumerable<r>> Invoke(SemanticAnalysis.NodePath ctx, int id, string name, FSharpList<ObjectReference> interfaces, Folded<PropertyCodeBodyMember, IEnumerable<r>> cbacc)
            {
                return new CodeunitFoldAtPositions<r>(cbacc);
            }

            internal static readonly CodeunitFold<r> Instance = new CodeunitFold<r>();
        }

        internal sealed class CodeunitFoldAtPositions<r> : FSharpFunc<ImmutableArray<Position>, IEnumerable<r>>
        {
            private readonly Folded<PropertyCodeBodyMember, IEnumerable<r>> cbacc;

            internal CodeunitFoldAtPositions(Folded<PropertyCodeBodyMember, IEnumerable<r>> cbacc)
            {
                this.cbacc = cbacc;
            }

            public override IEnumerable<r> Invoke(ImmutableArray<Position> p)
            {
                // The positions are ignored, so the codeunit yields exactly its body's results.
                return cbacc.Result;
            }
        }

        internal sealed class InterfaceBodyFold<r> : OptimizedClosures.FSharpFunc<SemanticAnalysis.NodePath, Folded<Property, IEnumerable<r>>, Folded<ProcedureDeclaration, IEnumerable<r>>, IEnumerable<r>>
        {
            internal InterfaceBodyFold()
            {
            }

            /// <summary>
            /// Property results precede procedure declaration results.
            /// </summary>
            public override IEnumerable<r> Invoke(SemanticAnalysis.NodePath ctx, Folded<Property, IEnumerable<r>> pacc, Folded<ProcedureDeclaration, IEnumerable<r>> pdacc)
            {
                return SeqModule.Append(pacc.Result, pdacc.Result);
            }

            internal static readonly InterfaceBodyFold<r> Instance = new InterfaceBodyFold<r>();
        }

        internal sealed class InterfaceFold<r> : OptimizedClosures.FSharpFunc<SemanticAnalysis.NodePath, string, FSharpList<ObjectReference>, Folded<InterfaceBodyMember, IEnumerable<r>>, ImmutableArray<Position>, IEnumerable<r>>
        {
            internal InterfaceFold()
            {
            }

            /// <summary>
            /// Neither the string nor the object reference list contributes. The interface yields
            /// its body results alone.
            /// </summary>
            public override IEnumerable<r> Invoke(SemanticAnalysis.NodePath ctx, string extends, FSharpList<ObjectReference> name, Folded<InterfaceBodyMember, IEnumerable<r>> ibacc, ImmutableArray<Position> p)
            {
                return ibacc.Result;
            }

            internal static readonly InterfaceFold<r> Instance = new InterfaceFold<r>();
        }

        /// <summary>
        /// First stage of the page callback, taking everything except the code body accumulator.
        /// </summary>
        internal sealed class PageFold<r> : OptimizedClosures.FSharpFunc<SemanticAnalysis.NodePath, Folded<Property, IEnumerable<r>>, FSharpOption<Folded<PageLayout, IEnumerable<r>>>, FSharpOption<Folded<PageActions, IEnumerable<r>>>, FSharpOption<Folded<PageViews, IEnumerable<r>>>, FSharpFunc<Folded<CodeBodyMember, IEnumerable<r>>, IEnumerable<r>>>
        {
            internal PageFold()
            {
            }

            /// <summary>
            /// The layout, actions and views accumulators are options, since a page may lack those
            /// sections.
            /// </summary>
            public override FSharpFunc<Folded<CodeBodyMember, IEnumerable<r>>, IEnumerable<r>> Invoke(SemanticAnalysis.NodePath ctx, Folded<Property, IEnumerable<r>> pacc, FSharpOption<Folded<PageLayout, IEnumerable<r>>> placc, FSharpOption<Folded<PageActions, IEnumerable<r>>> paacc, FSharpOption<Folded<PageViews, IEnumerable<r>>> pvacc)
            {
                // The path, property accumulator and the three optional accumulators are forwarded
                // as received, together with this instance. The returned PageFoldWithBody is the
                // function that then receives the code body accumulator.
                return new PageFoldWithBody<r>(this, ctx, pacc, placc, paacc, pvacc);
            }

            internal static readonly PageFold<r> Instance = new PageFold<r>();
        }
    }
}
