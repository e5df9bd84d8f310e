/*
 * Supplies the callbacks that a fold over parameter, procedure, event and element declarations
 * uses to gather semantic links into one lazy sequence. Empty callbacks yield a fixed starting
 * sequence, combine callbacks append the results of two sibling declarations in order, and
 * declaration callbacks append their children's already folded results, so links flow upward from
 * leaves to the element. Most callbacks take the node path and positions without reading them.
 * Stateless callbacks are shared through a static Instance, while those holding a starting
 * sequence are built with it. A procedure header is folded in two stages, first collecting five
 * arguments and then the return type result and positions.
 */
using System;
using System.Collections.Generic;
using System.Collections.Immutable;
using Microsoft.FSharp.Collections;
using Microsoft.FSharp.Core;
using Vallavan.Folder;
using Vallavan.Syntax;
using SA = Vallavan.Semantics.SemanticAnalysis;

namespace IxdaRio;

public static partial class DeclarationSearch
{
    /// <summary>
    /// Return the initial links for an empty parameter list.
    /// </summary>
    internal sealed partial class ParameterEmpty : FSharpFunc<SA.NodePath, IEnumerable<SA.Link>>
    {
        /// <summary>
        /// Ignores the node path and returns the stored initial sequence, so every empty parameter
        /// list contributes the same links.
        /// </summary>
        public override IEnumerable<SA.Link> Invoke(SA.NodePath ctx)
        {
            return initial;
        }
    }

    /// <summary>
    /// Join the links of two parameter declarations.
    /// </summary>
    [Serializable]
    internal sealed class ParameterCombine : OptimizedClosures.FSharpFunc<SA.NodePath, Folded<ParameterDeclaration, IEnumerable<SA.Link>>, Folded<ParameterDeclaration, IEnumerable<SA.Link>>, ImmutableArray<Position>, IEnumerable<SA.Link>>
    {
        /// <summary>
        /// Shared instance; the class holds no fields, so one object can serve every fold.
        /// </summary>
        internal static readonly ParameterCombine Instance = new ParameterCombine();

        internal ParameterCombine()
        {
        }

        public override IEnumerable<SA.Link> Invoke(SA.NodePath ctx, Folded<ParameterDeclaration, IEnumerable<SA.Link>> d1acc, Folded<ParameterDeclaration, IEnumerable<SA.Link>> d2acc, ImmutableArray<Position> p)
        {
            // Seq.append is lazy and yields the first declaration's links before the second's,
            // keeping source order. Example: [a] and [b, c] give a, b, c.
            return SeqModule.Append(d1acc.Result, d2acc.Result);
        }
    }

    /// <summary>
    /// Return the links of the parameter's type.
    /// </summary>
    [Serializable]
    internal sealed class ParameterDeclarationFold : OptimizedClosures.FSharpFunc<SA.NodePath, ParameterEvaluation, Identifier, Folded<TypeDefinition, IEnumerable<SA.Link>>, ImmutableArray<Position>, IEnumerable<SA.Link>>
    {
        /// <summary>
        /// Shared stateless instance, like the other Instance fields in this class.
        /// </summary>
        internal static readonly ParameterDeclarationFold Instance = new ParameterDeclarationFold();

        internal ParameterDeclarationFold()
        {
        }

        public override IEnumerable<SA.Link> Invoke(SA.NodePath ctx, ParameterEvaluation pe, Identifier id, Folded<TypeDefinition, IEnumerable<SA.Link>> tacc, ImmutableArray<Position> p)
        {
            // Only the folded type contributes; the evaluation kind and the parameter's identifier
            // add no links.
            return tacc.Result;
        }
    }

    /// <summary>
    /// Join the initial links with those of the variables and the statement of a procedure body.
    /// </summary>
    [Serializable]
    internal sealed class ProcedureBodyFold : OptimizedClosures.FSharpFunc<SA.NodePath, FSharpOption<Folded<VariableDeclarations, IEnumerable<SA.Link>>>, Folded<Statement, IEnumerable<SA.Link>>, ImmutableArray<Position>, IEnumerable<SA.Link>>
    {
        /// <summary>
        /// Links that open every procedure body's result; set by the constructor and placed ahead
        /// of any variable or statement links.
        /// </summary>
        public IEnumerable<SA.Link> initial;

        internal ProcedureBodyFold(IEnumerable<SA.Link> initial)
        {
            this.initial = initial;
        }

        public override IEnumerable<SA.Link> Invoke(SA.NodePath ctx, FSharpOption<Folded<VariableDeclarations, IEnumerable<SA.Link>>> vacc, Folded<Statement, IEnumerable<SA.Link>> sacc, ImmutableArray<Position> p)
        {
            // F# represents None as null, so a null vacc means the body declares no variables and
            // only the initial links precede the statement. Example: initial [i], variables [v],
            // statement [s] give i, v, s; without variables, i, s.
            var links = vacc == null
                ? initial
                : SeqModule.Append(initial, vacc.Value.Result);
            return SeqModule.Append(links, sacc.Result);
        }
    }

    /// <summary>
    /// Return the links of the return type.
    /// </summary>
    [Serializable]
    internal sealed class ReturnTypeFold : OptimizedClosures.FSharpFunc<SA.NodePath, FSharpOption<Identifier>, Folded<TypeDefinition, IEnumerable<SA.Link>>, IEnumerable<SA.Link>>
    {
        internal static readonly ReturnTypeFold Instance = new ReturnTypeFold();

        internal ReturnTypeFold()
        {
        }

        public override IEnumerable<SA.Link> Invoke(SA.NodePath ctx, FSharpOption<Identifier> idOpt, Folded<TypeDefinition, IEnumerable<SA.Link>> tdacc)
        {
            // The optional identifier is ignored; only links found in the return type's definition
            // are returned.
            return tdacc.Result;
        }
    }

    /// <summary>
    /// Collect the parts of a procedure header; the rest follows in <see cref="ProcedureHeaderTail"/>.
    /// </summary>
    [Serializable]
    internal sealed class ProcedureHeaderFold : OptimizedClosures.FSharpFunc<SA.NodePath, Folded<FSharpList<Annotation>, IEnumerable<SA.Link>>, ProcedureScope, Identifier, Folded<ParameterDeclaration, IEnumerable<SA.Link>>, FSharpFunc<Folded<FSharpOption<ReturnType>, IEnumerable<SA.Link>>, FSharpFunc<ImmutableArray<Position>, IEnumerable<SA.Link>>>>
    {
        internal static readonly ProcedureHeaderFold Instance = new ProcedureHeaderFold();

        internal ProcedureHeaderFold()
        {
        }

        /// <summary>
        /// OptimizedClosures types take at most five arguments, so the header's seven are split:
        /// this stage captures the first five in a ProcedureHeaderTail, which waits for the return
        /// type result and the positions.
        /// </summary>
        public override FSharpFunc<Folded<FSharpOption<ReturnType>, IEnumerable<SA.Link>>, FSharpFunc<ImmutableArray<Position>, IEnumerable<SA.Link>>> Invoke(SA.NodePath ctx, Folded<FSharpList<Annotation>, IEnumerable<SA.Link>> annoacc, ProcedureScope ps, Identifier id, Folded<ParameterDeclaration, IEnumerable<SA.Link>> pdacc)
        {
            // Passes itself as parent along with the captured values; no links are computed until
            // the tail is invoked.
            return new ProcedureHeaderTail(this, ctx, annoacc, ps, id, pdacc);
        }
    }

    /// <summary>
    /// Join the links of annotations, parameters and return type of a procedure header.
    /// </summary>
    [Serializable]
    internal sealed class ProcedureHeaderTail : OptimizedClosures.FSharpFunc<Folded<FSharpOption<ReturnType>, IEnumerable<SA.Link>>, ImmutableArray<Position>, IEnumerable<SA.Link>>
    {
        /// <summary>
        /// Arguments of the first stage, kept so the second stage can finish the header; Invoke
        /// reads only annoacc and pdacc.
        /// </summary>
        public ProcedureHeaderFold Parent;
        public SA.NodePath ctx;
        public Folded<FSharpList<Annotation>, IEnumerable<SA.Link>> annoacc;
        public ProcedureScope ps;
        public Identifier id;
        public Folded<ParameterDeclaration, IEnumerable<SA.Link>> pdacc;

        internal ProcedureHeaderTail(ProcedureHeaderFold parent, SA.NodePath ctx, Folded<FSharpList<Annotation>, IEnumerable<SA.Link>> annoacc, ProcedureScope ps, Identifier id, Folded<ParameterDeclaration, IEnumerable<SA.Link>> pdacc)
        {
            Parent = parent;
            this.ctx = ctx;
            this.annoacc = annoacc;
            this.ps = ps;
            this.id = id;
            this.pdacc = pdacc;
        }

        public override IEnumerable<SA.Link> Invoke(Folded<FSharpOption<ReturnType>, IEnumerable<SA.Link>> rtoacc, ImmutableArray<Position> p)
        {
            // Order is annotations, parameters, return type. Example: annotations [a], parameters
            // [b, c] and no return type links give a, b, c.
            return SeqModule.Append(SeqModule.Append(annoacc.Result, pdacc.Result), rtoacc.Result);
        }
    }

    /// <summary>
    /// Return the initial links for an empty procedure list.
    /// </summary>
    [Serializable]
    internal sealed class ProcedureEmpty : FSharpFunc<SA.NodePath, IEnumerable<SA.Link>>
    {
        /// <summary>
        /// Starting links for an empty procedure list; this closure has no shared Instance, so each
        /// one is built with its own sequence.
        /// </summary>
        public IEnumerable<SA.Link> initial;

        internal ProcedureEmpty(IEnumerable<SA.Link> initial)
        {
            this.initial = initial;
        }

        public override IEnumerable<SA.Link> Invoke(SA.NodePath ctx)
        {
            return initial;
        }
    }

    /// <summary>
    /// Join the links of two procedure declarations.
    /// </summary>
    [Serializable]
    internal sealed class ProcedureCombine : OptimizedClosures.FSharpFunc<SA.NodePath, Folded<ProcedureDeclaration, IEnumerable<SA.Link>>, Folded<ProcedureDeclaration, IEnumerable<SA.Link>>, IEnumerable<SA.Link>>
    {
        internal static readonly ProcedureCombine Instance = new ProcedureCombine();

        internal ProcedureCombine()
        {
        }

        public override IEnumerable<SA.Link> Invoke(SA.NodePath ctx, Folded<ProcedureDeclaration, IEnumerable<SA.Link>> pd1acc, Folded<ProcedureDeclaration, IEnumerable<SA.Link>> pd2acc)
        {
            // Appends lazily, first procedure before second, so links keep declaration order.
            return SeqModule.Append(pd1acc.Result, pd2acc.Result);
        }
    }

    /// <summary>
    /// Join the links of a procedure header with those of its body, if any.
    /// </summary>
    [Serializable]
    internal sealed class ProcedureDeclarationFold : OptimizedClosures.FSharpFunc<SA.NodePath, ProcedureDeclaration, Folded<Tuple<FSharpList<Annotation>, ProcedureScope, Identifier, ParameterDeclaration, FSharpOption<ReturnType>, ImmutableArray<Position>>, IEnumerable<SA.Link>>, FSharpOption<Folded<Tuple<FSharpOption<VariableDeclarations>, Statement, ImmutableArray<Position>>, IEnumerable<SA.Link>>>, ImmutableArray<Position>, IEnumerable<SA.Link>>
    {
        internal static readonly ProcedureDeclarationFold Instance = new ProcedureDeclarationFold();

        internal ProcedureDeclarationFold()
        {
        }

        public override IEnumerable<SA.Link> Invoke(SA.NodePath ctx, ProcedureDeclaration node, Folded<Tuple<FSharpList<Annotation>, ProcedureScope, Identifier, ParameterDeclaration, FSharpOption<ReturnType>, ImmutableArray<Position>>, IEnumerable<SA.Link>> phacc, FSharpOption<Folded<Tuple<FSharpOption<VariableDeclarations>, Statement, ImmutableArray<Position>>, IEnumerable<SA.Link>>> pbacc, ImmutableArray<Position> p)
        {
            var header = phacc.Result;
            // A null option is F# None, meaning the procedure has no body, so only the header's
            // links are returned; with a body, header links come first and body links follow.
            if (pbacc != null)
            {
                return SeqModule.Append(header, pbacc.Value.Result);
            }
            return header;
        }
    }

    /// <summary>
    /// Join the links of annotations and parameters of an event header.
    /// </summary>
    [Serializable]
    internal sealed class EventHeaderFold : OptimizedClosures.FSharpFunc<SA.NodePath, Folded<FSharpList<Annotation>, IEnumerable<SA.Link>>, Identifier, Folded<ParameterDeclaration, IEnumerable<SA.Link>>, ImmutableArray<Position>, IEnumerable<SA.Link>>
    {
        internal static readonly EventHeaderFold Instance = new EventHeaderFold();

        internal EventHeaderFold()
        {
        }

        public override IEnumerable<SA.Link> Invoke(SA.NodePath ctx, Folded<FSharpList<Annotation>, IEnumerable<SA.Link>> annosacc, Identifier id, Folded<ParameterDeclaration, IEnumerable<SA.Link>> pdacc, ImmutableArray<Position> p)
        {
            // An event header has no return type, so only annotations and then parameters
            // contribute; the identifier and positions add nothing.
            return SeqModule.Append(annosacc.Result, pdacc.Result);
        }
    }

    /// <summary>
    /// Return the initial links for an empty event list.
    /// </summary>
    [Serializable]
    internal sealed class EventEmpty : FSharpFunc<SA.NodePath, IEnumerable<SA.Link>>
    {
        /// <summary>
        /// Starting links returned for every empty event list.
        /// </summary>
        public IEnumerable<SA.Link> initial;

        internal EventEmpty(IEnumerable<SA.Link> initial)
        {
            this.initial = initial;
        }

        public override IEnumerable<SA.Link> Invoke(SA.NodePath ctx)
        {
            return initial;
        }
    }

    /// <summary>
    /// Join the links of two event declarations.
    /// </summary>
    [Serializable]
    internal sealed class EventCombine : OptimizedClosures.FSharpFunc<SA.NodePath, Folded<EventDeclaration, IEnumerable<SA.Link>>, Folded<EventDeclaration, IEnumerable<SA.Link>>, IEnumerable<SA.Link>>
    {
        internal static readonly EventCombine Instance = new EventCombine();

        internal EventCombine()
        {
        }

        public override IEnumerable<SA.Link> Invoke(SA.NodePath ctx, Folded<EventDeclaration, IEnumerable<SA.Link>> ed1acc, Folded<EventDeclaration, IEnumerable<SA.Link>> ed2acc)
        {
            // Same lazy, order-keeping append as for procedures and parameters.
            return SeqModule.Append(ed1acc.Result, ed2acc.Result);
        }
    }

    /// <summary>
    /// Return the links of an event header.
    /// </summary>
    [Serializable]
    internal sealed class EventDeclarationFold : OptimizedClosures.FSharpFunc<SA.NodePath, Folded<Tuple<FSharpList<Annotation>, Identifier, ParameterDeclaration, ImmutableArray<Position>>, IEnumerable<SA.Link>>, IEnumerable<SA.Link>>
    {
        internal static readonly EventDeclarationFold Instance = new EventDeclarationFold();

        internal EventDeclarationFold()
        {
        }

        public override IEnumerable<SA.Link> Invoke(SA.NodePath ctx, Folded<Tuple<FSharpList<Annotation>, Identifier, ParameterDeclaration, ImmutableArray<Position>>, IEnumerable<SA.Link>> ehacc)
        {
            // An event declaration consists only of its header here, so the folded header result
            // is the whole declaration's result.
            return ehacc.Result;
        }
    }

    /// <summary>
    /// Join the initial links with those of variables, procedures and events of an element.
    /// </summary>
    [Serializable]
    internal sealed class ElementFold : OptimizedClosures.FSharpFunc<SA.NodePath, Folded<FSharpList<VariableDeclarations>, IEnumerable<SA.Link>>, Folded<ProcedureDeclaration, IEnumerable<SA.Link>>, Folded<EventDeclaration, IEnumerable<SA.Link>>, ImmutableArray<Position>, IEnumerable<SA.Link>>
    {
        /// <summary>
        /// Links placed ahead of everything the element declares.
        /// </summary>
        public IEnumerable<SA.Link> initial;

        internal ElementFold(IEnumerable<SA.Link> initial)
        {
            this.initial = initial;
        }

        public override IEnumerable<SA.Link> Invoke(SA.NodePath ctx, Folded<FSharpList<VariableDeclarations>, IEnumerable<SA.Link>> vdsacc, Folded<ProcedureDeclaration, IEnumerable<SA.Link>> pdacc, Folded<EventDeclaration, IEnumerable<SA.Link>> edacc, ImmutableArray<Position> p)
        {
            // Nested appends build initial, variables, procedures, events in that order. Example:
            // initial [i], variables [v], procedures [p1, p2] and no event links yield i, v, p1,
            // p2. Nothing is enumerated until the caller iterates the result.
            return SeqModule.Append(SeqModule.Append(SeqModule.Append(initial, vdsacc.Result), pdacc.Result), edacc.Result);
        }
    }

    /// <summary>
    /// Fold of a type definition.
    /// </summary>
    [Serializable]
    internal sealed partial class TypeDefinitionIdentifierCase : OptimizedClosures.FSharpFunc<SA.NodePath, TypeDefinition, Folded<Identifier, IEnumerable<SA.Link>>, ImmutableArray<Position>, IEnumerable<SA.Link>>
    {
        internal TypeDefinitionIdentifierCase()
        {
        }
    }
}
