/*
 * Supplies the per-node combine steps for a generic fold over syntax trees whose results are
 * optional values, where the answer is the first child result that is present. Each step ignores
 * the context, identifiers, names, expressions, aliases and positions it receives and reads only
 * the ResultValue of its folded child accumulators. Where there are several, it tries them left to
 * right with the null-coalescing operator, relying on F# representing None as null. Stateless
 * steps are shared through a static Instance per type pair. Steps that need more than five
 * arguments return a closure that takes the remaining positions later. A few small function
 * classes return one stored option for any context.
 */
using Microsoft.FSharp.Collections;
using Microsoft.FSharp.Core;
using System;
using System.Collections.Immutable;
using Vallavan.Syntax;

namespace Vallavan.Folder
{
    public static partial class SuperCombiner
    {
        /// <summary>
        /// Combine step for a node carrying an XmlPort child and a Property child; the XmlPort
        /// result takes priority over the Property result.
        /// </summary>
        [Serializable]
        internal sealed class XmlPortOrPropertyFold<c, r> : OptimizedClosures.FSharpFunc<c, Identifier, Folded<XmlPortNode, FSharpOption<r>>, Folded<Property, FSharpOption<r>>, FSharpOption<r>>
        {
            internal XmlPortOrPropertyFold()
            {
            }

            public override FSharpOption<r> Invoke(c ctx, Identifier name, Folded<XmlPortNode, FSharpOption<r>> nacc, Folded<Property, FSharpOption<r>> pacc)
            {
                // The F# None is null, so ?? picks the first Some: nacc = Some 3 and pacc = Some 5
                // gives Some 3, nacc = None and pacc = Some 5 gives Some 5, and both None gives
                // None.
                return nacc.ResultValue ?? pacc.ResultValue;
            }

            /// <summary>
            /// The class holds no state, so one shared instance per generic instantiation is enough
            /// and callers need not allocate.
            /// </summary>
            internal static readonly XmlPortOrPropertyFold<c, r> Instance = new XmlPortOrPropertyFold<c, r>();
        }

        /// <summary>
        /// Combine step for a node with expression, XmlPort and property children plus a position;
        /// the optimized closure base accepts at most five arguments, so the position arrives
        /// through the returned function.
        /// </summary>
        [Serializable]
        internal sealed class ExpressionPositionFold<c, r> : OptimizedClosures.FSharpFunc<c, Identifier, Folded<Expression, FSharpOption<r>>, Folded<XmlPortNode, FSharpOption<r>>, Folded<Property, FSharpOption<r>>, FSharpFunc<Position, FSharpOption<r>>>
        {
            internal ExpressionPositionFold()
            {
            }

            public override FSharpFunc<Position, FSharpOption<r>> Invoke(c ctx, Identifier name, Folded<Expression, FSharpOption<r>> eacc, Folded<XmlPortNode, FSharpOption<r>> nacc, Folded<Property, FSharpOption<r>> pacc)
            {
                // The returned closure captures every argument so the combination can run once the
                // position is applied.
                return new ExpressionPositionClosure3<c, r>(this, ctx, name, eacc, nacc, pacc);
            }

            internal static readonly ExpressionPositionFold<c, r> Instance = new ExpressionPositionFold<c, r>();
        }

        /// <summary>
        /// Second stage of ExpressionPositionFold, holding the five captured arguments and the
        /// creating instance until the Position argument is supplied.
        /// </summary>
        [Serializable]
        internal sealed class ExpressionPositionClosure3<c, r> : FSharpFunc<Position, FSharpOption<r>>
        {
            public ExpressionPositionFold<c, r> Template;
            public c ctx;
            public Identifier name;
            public Folded<Expression, FSharpOption<r>> eacc;
            public Folded<XmlPortNode, FSharpOption<r>> nacc;
            public Folded<Property, FSharpOption<r>> pacc;

            internal ExpressionPositionClosure3(ExpressionPositionFold<c, r> template, c ctx, Identifier name, Folded<Expression, FSharpOption<r>> eacc, Folded<XmlPortNode, FSharpOption<r>> nacc, Folded<Property, FSharpOption<r>> pacc)
            {
                Template = template;
                this.ctx = ctx;
                this.name = name;
                this.eacc = eacc;
                this.nacc = nacc;
                this.pacc = pacc;
            }

            /// <summary>
            /// The position argument does not affect the result; the order is expression first,
            /// then XmlPort, then property.
            /// </summary>
            public override FSharpOption<r> Invoke(Position epos)
            {
                // Chaining ?? in two steps keeps the priority order: eacc = None, nacc = Some 2
                // and pacc = Some 9 gives Some 2 from this line, and the next line keeps it.
                FSharpOption<r> first = eacc.ResultValue ?? nacc.ResultValue;
                return first ?? pacc.ResultValue;
            }
        }

        /// <summary>
        /// Combine step for a node whose only folded child is a Property, so its result passes
        /// through unchanged whatever the context or name is.
        /// </summary>
        [Serializable]
        internal sealed class PropertyFold<c, r> : OptimizedClosures.FSharpFunc<c, Identifier, Folded<Property, FSharpOption<r>>, FSharpOption<r>>
        {
            internal PropertyFold()
            {
            }

            public override FSharpOption<r> Invoke(c ctx, Identifier name, Folded<Property, FSharpOption<r>> pacc)
            {
                return pacc.ResultValue;
            }

            internal static readonly PropertyFold<c, r> Instance = new PropertyFold<c, r>();
        }

        /// <summary>
        /// Combine step taking expression and property children plus a position in a single
        /// five-argument call, so no intermediate closure is built.
        /// </summary>
        [Serializable]
        internal sealed class ExpressionOrPropertyPositionFold<c, r> : OptimizedClosures.FSharpFunc<c, Identifier, Folded<Expression, FSharpOption<r>>, Folded<Property, FSharpOption<r>>, Position, FSharpOption<r>>
        {
            internal ExpressionOrPropertyPositionFold()
            {
            }

            public override FSharpOption<r> Invoke(c ctx, Identifier name, Folded<Expression, FSharpOption<r>> eacc, Folded<Property, FSharpOption<r>> pacc, Position epos)
            {
                // The expression result wins over the property result; the position is ignored.
                return eacc.ResultValue ?? pacc.ResultValue;
            }

            internal static readonly ExpressionOrPropertyPositionFold<c, r> Instance = new ExpressionOrPropertyPositionFold<c, r>();
        }

        /// <summary>
        /// Constant function that hands back the option it was built with for every context, and so
        /// gives a fixed starting result that does not depend on c.
        /// </summary>
        [Serializable]
        internal sealed class InitialOptionFunction2<c, r> : FSharpFunc<c, FSharpOption<r>>
        {
            public FSharpOption<r> initial;

            /// <summary>
            /// The stored option may be None (null); Invoke then returns None for every call.
            /// </summary>
            internal InitialOptionFunction2(FSharpOption<r> initial)
            {
                this.initial = initial;
            }

            public override FSharpOption<r> Invoke(c ctx)
            {
                return initial;
            }
        }

        /// <summary>
        /// Combine step for a pair of enum value children; the first value's result takes priority
        /// over the second's.
        /// </summary>
        [Serializable]
        internal sealed class EnumValueFold<c, r> : OptimizedClosures.FSharpFunc<c, Folded<EnumValue, FSharpOption<r>>, Folded<EnumValue, FSharpOption<r>>, FSharpOption<r>>
        {
            internal EnumValueFold()
            {
            }

            public override FSharpOption<r> Invoke(c ctx, Folded<EnumValue, FSharpOption<r>> ev1acc, Folded<EnumValue, FSharpOption<r>> ev2acc)
            {
                return ev1acc.ResultValue ?? ev2acc.ResultValue;
            }

            internal static readonly EnumValueFold<c, r> Instance = new EnumValueFold<c, r>();
        }

        /// <summary>
        /// Combine step for a property-bearing node with a numeric id, a name and positions; only
        /// the folded property result is returned, so id, name and positions never change the
        /// outcome.
        /// </summary>
        [Serializable]
        internal sealed class PropertyIdPositionFold<c, r> : OptimizedClosures.FSharpFunc<c, int, Identifier, Folded<Property, FSharpOption<r>>, ImmutableArray<Position>, FSharpOption<r>>
        {
            internal PropertyIdPositionFold()
            {
            }

            public override FSharpOption<r> Invoke(c ctx, int id, Identifier name, Folded<Property, FSharpOption<r>> pacc, ImmutableArray<Position> p)
            {
                return pacc.ResultValue;
            }

            internal static readonly PropertyIdPositionFold<c, r> Instance = new PropertyIdPositionFold<c, r>();
        }

        /// <summary>
        /// Same constant behaviour as InitialOptionFunction2: Invoke returns the stored option
        /// unchanged for any context passed to it.
        /// </summary>
        [Serializable]
        internal sealed class InitialOptionProvider2<c, r> : FSharpFunc<c, FSharpOption<r>>
        {
            public FSharpOption<r> initial;

            internal InitialOptionProvider2(FSharpOption<r> initial)
            {
                this.initial = initial;
            }

            public override FSharpOption<r> Invoke(c ctx)
            {
                return initial;
            }
        }

        /// <summary>
        /// Combine step for two assembly children; a result from the first assembly short-circuits
        /// the second, so for a1acc = Some x and a2acc = Some y the answer is Some x.
        /// </summary>
        [Serializable]
        internal sealed class AssemblyFold<c, r> : OptimizedClosures.FSharpFunc<c, Folded<DotNetAssembly, FSharpOption<r>>, Folded<DotNetAssembly, FSharpOption<r>>, FSharpOption<r>>
        {
            internal AssemblyFold()
            {
            }

            public override FSharpOption<r> Invoke(c ctx, Folded<DotNetAssembly, FSharpOption<r>> a1acc, Folded<DotNetAssembly, FSharpOption<r>> a2acc)
            {
                return a1acc.ResultValue ?? a2acc.ResultValue;
            }

            internal static readonly AssemblyFold<c, r> Instance = new AssemblyFold<c, r>();
        }

        /// <summary>
        /// Combine step for a node with a property child and a type declaration child; property
        /// results are preferred, and the type declaration result is used only when the property
        /// gives None.
        /// </summary>
        [Serializable]
        internal sealed class PropertyTypeDeclarationFold<c, r> : OptimizedClosures.FSharpFunc<c, Identifier, Folded<Property, FSharpOption<r>>, Folded<DotNetTypeDeclaration, FSharpOption<r>>, ImmutableArray<Position>, FSharpOption<r>>
        {
            internal PropertyTypeDeclarationFold()
            {
            }

            public override FSharpOption<r> Invoke(c ctx, Identifier id, Folded<Property, FSharpOption<r>> pacc, Folded<DotNetTypeDeclaration, FSharpOption<r>> tacc, ImmutableArray<Position> p)
            {
                return pacc.ResultValue ?? tacc.ResultValue;
            }

            internal static readonly PropertyTypeDeclarationFold<c, r> Instance = new PropertyTypeDeclarationFold<c, r>();
        }

        /// <summary>
        /// Another constant step: Invoke ignores its context and returns the option fixed at
        /// construction.
        /// </summary>
        [Serializable]
        internal sealed class InitialOptionThunk<c, r> : FSharpFunc<c, FSharpOption<r>>
        {
            public FSharpOption<r> initial;

            internal InitialOptionThunk(FSharpOption<r> initial)
            {
                this.initial = initial;
            }

            public override FSharpOption<r> Invoke(c ctx)
            {
                return initial;
            }
        }

        /// <summary>
        /// Combine step for two type declaration children, preferring the first when both hold a
        /// value and yielding None only when both are None.
        /// </summary>
        [Serializable]
        internal sealed class TypeDeclarationFold<c, r> : OptimizedClosures.FSharpFunc<c, Folded<DotNetTypeDeclaration, FSharpOption<r>>, Folded<DotNetTypeDeclaration, FSharpOption<r>>, FSharpOption<r>>
        {
            internal TypeDeclarationFold()
            {
            }

            public override FSharpOption<r> Invoke(c ctx, Folded<DotNetTypeDeclaration, FSharpOption<r>> t1acc, Folded<DotNetTypeDeclaration, FSharpOption<r>> t2acc)
            {
                return t1acc.ResultValue ?? t2acc.ResultValue;
            }

            internal static readonly TypeDeclarationFold<c, r> Instance = new TypeDeclarationFold<c, r>();
        }

        /// <summary>
        /// Combine step for an aliased property node (identifier, expression, optional alias,
        /// property child); because this already fills five arguments, the positions are taken by
        /// the returned closure.
        /// </summary>
        [Serializable]
        internal sealed class AliasedPropertyFunction<c, r> : OptimizedClosures.FSharpFunc<c, Identifier, Expression, FSharpOption<Identifier>, Folded<Property, FSharpOption<r>>, FSharpFunc<ImmutableArray<Position>, FSharpOption<r>>>
        {
            internal AliasedPropertyFunction()
            {
            }

            public override FSharpFunc<ImmutableArray<Position>, FSharpOption<r>> Invoke(c ctx, Identifier id, Expression exp, FSharpOption<Identifier> @alias, Folded<Property, FSharpOption<r>> pacc)
            {
                // The closure holds the captured arguments until the position array is applied.
                return new AliasedPropertyClosure2<c, r>(this, ctx, id, exp, @alias, pacc);
            }

            internal static readonly AliasedPropertyFunction<c, r> Instance = new AliasedPropertyFunction<c, r>();
        }

        /// <summary>
        /// Second stage of AliasedPropertyFunction that waits for the positions.
        /// </summary>
        [Serializable]
        internal sealed class AliasedPropertyClosure2<c, r> : FSharpFunc<ImmutableArray<Position>, FSharpOption<r>>
        {
            public AliasedPropertyFunction<c, r> Template;
            public c ctx;
            public Identifier id;
            public Expression exp;
            public FSharpOption<Identifier> @alias;
            public Folded<Property, FSharpOption<r>> pacc;

            internal AliasedPropertyClosure2(AliasedPropertyFunction<c, r> template, c ctx, Identifier id, Expression exp, FSharpOption<Identifier> @alias, Folded<Property, FSharpOption<r>> pacc)
            {
                Template = template;
                this.ctx = ctx;
                this.id = id;
                this.exp = exp;
                this.@alias = @alias;
                this.pacc = pacc;
            }

            /// <summary>
            /// Only the property child's result comes back; the expression, the alias and the
            /// positions are not consulted.
            /// </summary>
            public override FSharpOption<r> Invoke(ImmutableArray<Position> p)
            {
                return pacc.ResultValue;
            }
        }

        /// <summary>
        /// Combine step pairing a property child with a child that is a tuple of variable
        /// declarations, a procedure, an event and positions, folded as one unit; the property
        /// result comes first.
        /// </summary>
        [Serializable]
        internal sealed class PropertyOrProcedureTupleFold<c, r> : OptimizedClosures.FSharpFunc<c, Folded<Property, FSharpOption<r>>, Folded<Tuple<FSharpList<VariableDeclarations>, ProcedureDeclaration, EventDeclaration, ImmutableArray<Position>>, FSharpOption<r>>, FSharpOption<r>>
        {
            internal PropertyOrProcedureTupleFold()
            {
            }

            public override FSharpOption<r> Invoke(c ctx, Folded<Property, FSharpOption<r>> pacc, Folded<Tuple<FSharpList<VariableDeclarations>, ProcedureDeclaration, EventDeclaration, ImmutableArray<Position>>, FSharpOption<r>> cacc)
            {
                return pacc.ResultValue ?? cacc.ResultValue;
            }

            internal static readonly PropertyOrProcedureTupleFold<c, r> Instance = new PropertyOrProcedureTupleFold<c, r>();
        }

        /// <summary>
        /// Combine step for a node carrying an id, a string name, an interface reference list and a
        /// folded property-and-code tuple; the positions follow through the returned closure
        /// because five arguments are already used.
        /// </summary>
        [Serializable]
        internal sealed class ObjectInterfacesFunction<c, r> : OptimizedClosures.FSharpFunc<c, int, string, FSharpList<ObjectReference>, Folded<Tuple<Property, Tuple<FSharpList<VariableDeclarations>, ProcedureDeclaration, EventDeclaration, ImmutableArray<Position>>>, FSharpOption<r>>, FSharpFunc<ImmutableArray<Position>, FSharpOption<r>>>
        {
            internal ObjectInterfacesFunction()
            {
            }

            public override FSharpFunc<ImmutableArray<Position>, FSharpOption<r>> Invoke(c ctx, int id, string name, FSharpList<ObjectReference> interfaces, Folded<Tuple<Property, Tuple<FSharpList<VariableDeclarations>, ProcedureDeclaration, EventDeclaration, ImmutableArray<Position>>>, FSharpOption<r>> cbacc)
            {
                // The arguments are captured so that applying the positions completes the step.
                return new ObjectInterfacesClosure<c, r>(this, ctx, id, name, interfaces, cbacc);
            }

            internal static readonly ObjectInterfacesFunction<c, r> Instance = new ObjectInterfacesFunction<c, r>();
        }

        /// <summary>
        /// Second stage of ObjectInterfacesFunction that waits for the positions.
        /// </summary>
        [Serializable]
        internal sealed class ObjectInterfacesClosure<c, r> : FSharpFunc<ImmutableArray<Position>, FSharpOption<r>>
        {
            public ObjectInterfacesFunction<c, r> Template;
            public c ctx;
            public int id;
            public string name;
            public FSharpList<ObjectReference> interfaces;
            public Folded<Tuple<Property, Tuple<FSharpList<VariableDeclarations>, ProcedureDeclaration, EventDeclaration, ImmutableArray<Position>>>, FSharpOption<r>> cbacc;

            internal ObjectInterfacesClosure(ObjectInterfacesFunction<c, r> template, c ctx, int id, string name, FSharpList<ObjectReference> interfaces, Folded<Tuple<Property, Tuple<FSharpList<VariableDeclarations>, ProcedureDeclaration, EventDeclaration, ImmutableArray<Position>>>, FSharpOption<r>> cbacc)
            {
                Template = template;
                this.ctx = ctx;
                this.id = id;
                this.name = name;
                this.interfaces = interfaces;
                this.cbacc = cbacc;
            }

            /// <summary>
            /// The result is exactly the folded tuple's result; id, name and the interface list are
            /// not read here.
            /// </summary>
            public override FSharpOption<r> Invoke(ImmutableArray<Position> p)
            {
                return cbacc.ResultValue;
            }
        }

        /// <summary>
        /// Combine step for a property child and a procedure declaration child; pacc = None and
        /// pdacc = Some z gives Some z.
        /// </summary>
        [Serializable]
        internal sealed class PropertyProcedureFold<c, r> : OptimizedClosures.FSharpFunc<c, Folded<Property, FSharpOption<r>>, Folded<ProcedureDeclaration, FSharpOption<r>>, FSharpOption<r>>
        {
            internal PropertyProcedureFold()
            {
            }

            public override FSharpOption<r> Invoke(c ctx, Folded<Property, FSharpOption<r>> pacc, Folded<ProcedureDeclaration, FSharpOption<r>> pdacc)
            {
                return pacc.ResultValue ?? pdacc.ResultValue;
            }

            internal static readonly PropertyProcedureFold<c, r> Instance = new PropertyProcedureFold<c, r>();
        }

        /// <summary>
        /// Combine step for a node with a string, an object reference list, a folded
        /// property-and-procedure pair and positions; the pair's result is returned as is.
        /// </summary>
        [Serializable]
        internal sealed class InterfaceBodyFunction<c, r> : OptimizedClosures.FSharpFunc<c, string, FSharpList<ObjectReference>, Folded<Tuple<Property, ProcedureDeclaration>, FSharpOption<r>>, ImmutableArray<Position>, FSharpOption<r>>
        {
            internal InterfaceBodyFunction()
            {
            }

            /// <summary>
            /// The parameter names extends and name are kept as declared; neither value, nor the
            /// positions, affects the result.
            /// </summary>
            public override FSharpOption<r> Invoke(c ctx, string extends, FSharpList<ObjectReference> name, Folded<Tuple<Property, ProcedureDeclaration>, FSharpOption<r>> ibacc, ImmutableArray<Position> p)
            {
                return ibacc.ResultValue;
            }

            internal static readonly InterfaceBodyFunction<c, r> Instance = new InterfaceBodyFunction<c, r>();
        }

        [Serializable]
        internal sealed partial class PageMergeStarter<c, r> : OptimizedClosures.FSharpFunc<c, Folded<Property, FSharpOption<r>>, FSharpOption<Folded<PageLayout, FSharpOption<r>>>, FSharpOption<Folded<PageActions, FSharpOption<r>>>, FSharpOption<Folded<PageViews, FSharpOption<r>>>, FSharpFunc<FSharpOption<Folded<AnalysisViews, FSharpOption<r>>>, FSharpFunc<Folded<Tuple<FSharpList<VariableDeclarations>, ProcedureDeclaration, EventDeclaration, ImmutableArray<Position>>, FSharpOption<r>>, FSharpOption<r>>>>
        {
            /// <summary>
            /// Takes five arguments and then two more one at a time: optional analysis views, then
            /// the procedure tuple. The optional layout, actions and views children are
            /// FSharpOption values that can be None themselves.
            /// </summary>
            internal PageMergeStarter()
            {
            }
        }
    }
}
