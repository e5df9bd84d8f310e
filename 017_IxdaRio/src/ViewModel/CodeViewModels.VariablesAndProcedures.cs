/*
 * Folds a syntax tree of variables, parameters, types and procedures into one sequence of
 * Container values, with one F# function object per kind of node. Starting classes return a
 * captured sequence. Pair and list classes join two children's Result sequences, left first.
 * Declaration classes pass on or join the Results of their annotation, type, parameter and
 * return-type children. Two folders are curried: they store their first five arguments in a
 * companion object whose Invoke finishes the work once the rest arrive. Because joining uses
 * Seq.append, nothing is enumerated until the caller walks the final sequence.
 */
using System;
using System.Collections.Generic;
using System.Collections.Immutable;
using System.Diagnostics;
using Microsoft.FSharp.Collections;
using Microsoft.FSharp.Core;
using Vallavan.Syntax;
using Vallavan.Folder;
using NodePath = Vallavan.Semantics.SemanticAnalysis.NodePath;

namespace IxdaRio.ViewModel
{
    public static partial class CodeViewModels
    {
        /// <summary>
        /// Three-argument callback that always yields the sequence it was built with. Each distinct
        /// starting sequence therefore needs its own instance, so this class has no shared static
        /// Instance.
        /// </summary>
        [Serializable]
        internal sealed class InitialForString : OptimizedClosures.FSharpFunc<NodePath, string, ImmutableArray<Position>, IEnumerable<Container>>
        {
            /// <summary>
            /// The sequence returned unchanged by every Invoke. It is stored by reference, so a
            /// lazy source is enumerated afresh each time the result is walked.
            /// </summary>
            [DebuggerBrowsable(DebuggerBrowsableState.Never)]
            public IEnumerable<Container> initial;

            [DebuggerNonUserCode]
            internal InitialForString(IEnumerable<Container> initial)
            {
                this.initial = initial;
            }

            /// <summary>
            /// The context, the string and the positions play no part in the result, so every call
            /// on one instance yields the same initial sequence.
            /// </summary>
            public override IEnumerable<Container> Invoke(NodePath ctx, string s, ImmutableArray<Position> p)
            {
                return this.initial;
            }
        }

        /// <summary>
        /// Same pattern as InitialForString, but for a callback of context and positions only.
        /// </summary>
        [Serializable]
        internal sealed class InitialForPosition : OptimizedClosures.FSharpFunc<NodePath, ImmutableArray<Position>, IEnumerable<Container>>
        {
            [DebuggerBrowsable(DebuggerBrowsableState.Never)]
            public IEnumerable<Container> initial;

            [DebuggerNonUserCode]
            internal InitialForPosition(IEnumerable<Container> initial)
            {
                this.initial = initial;
            }

            /// <summary>
            /// The result depends only on the field set at construction, not on ctx or p.
            /// </summary>
            public override IEnumerable<Container> Invoke(NodePath ctx, ImmutableArray<Position> p)
            {
                return this.initial;
            }
        }

        /// <summary>
        /// Single-argument starting callback for variable nodes, built per starting sequence just
        /// like the other Initial classes.
        /// </summary>
        [Serializable]
        internal sealed class InitialForVariables : FSharpFunc<NodePath, IEnumerable<Container>>
        {
            [DebuggerBrowsable(DebuggerBrowsableState.Never)]
            public IEnumerable<Container> initial;

            [DebuggerNonUserCode]
            internal InitialForVariables(IEnumerable<Container> initial)
            {
                this.initial = initial;
            }

            /// <summary>
            /// Returns the captured sequence whatever the context is.
            /// </summary>
            public override IEnumerable<Container> Invoke(NodePath ctx)
            {
                return this.initial;
            }
        }

        /// <summary>
        /// Combines the folded results of two (VariableDeclaration, VariableScope) pairs into one
        /// sequence.
        /// </summary>
        [Serializable]
        internal sealed class AppendVariableDeclarationPairs : OptimizedClosures.FSharpFunc<NodePath, Folded<Tuple<VariableDeclaration, VariableScope>, IEnumerable<Container>>, Folded<Tuple<VariableDeclaration, VariableScope>, IEnumerable<Container>>, IEnumerable<Container>>
        {
            /// <summary>
            /// The class holds no state, so one shared instance serves every fold.
            /// </summary>
            internal static readonly AppendVariableDeclarationPairs Instance = new AppendVariableDeclarationPairs();

            [DebuggerNonUserCode]
            internal AppendVariableDeclarationPairs()
            {
            }

            /// <summary>
            /// Seq.append keeps order and is lazy: if d1acc yields [A, B] and d2acc yields [C], the
            /// result enumerates A, B, C, and neither input is read until then.
            /// </summary>
            public override IEnumerable<Container> Invoke(NodePath ctx, Folded<Tuple<VariableDeclaration, VariableScope>, IEnumerable<Container>> d1acc, Folded<Tuple<VariableDeclaration, VariableScope>, IEnumerable<Container>> d2acc)
            {
                return SeqModule.Append(d1acc.Result, d2acc.Result);
            }
        }

        /// <summary>
        /// Curried folder for a single variable declaration. Its five-argument Invoke returns a
        /// function that still waits for the positions.
        /// </summary>
        [Serializable]
        internal sealed class VariableDeclarationFolder : OptimizedClosures.FSharpFunc<NodePath, Folded<FSharpList<Annotation>, IEnumerable<Container>>, Identifier, Folded<TypeDefinition, IEnumerable<Container>>, VariableScope, FSharpFunc<ImmutableArray<Position>, IEnumerable<Container>>>
        {
            /// <summary>
            /// Stateless, so shared; the per-call data lives in the VariableDeclarationContainers
            /// it creates.
            /// </summary>
            internal static readonly VariableDeclarationFolder Instance = new VariableDeclarationFolder();

            [DebuggerNonUserCode]
            internal VariableDeclarationFolder()
            {
            }

            [DebuggerNonUserCode] 
            public override FSharpFunc<ImmutableArray<Position>, IEnumerable<Container>> Invoke(
                NodePath ctx,
                Folded<FSharpList<Annotation>, IEnumerable<Container>> annosacc, 
                Identifier id,
                Folded<TypeDefinition, IEnumerable<Container>> tacc,
                VariableScope scope)
            {
                // Captures all five arguments, together with this folder, in a closure. The actual
                // joining happens only when the caller supplies the position array to that
                // closure.
                return new CodeViewModels.VariableDeclarationContainers(this, ctx, annosacc, id, tacc, scope);
            }
        }

        /// <summary>
        /// Second stage of VariableDeclarationFolder, holding the first five arguments until the
        /// positions are passed in.
        /// </summary>
        [Serializable]
        internal sealed class VariableDeclarationContainers : FSharpFunc<ImmutableArray<Position>, IEnumerable<Container>>
        {
            /// <summary>
            /// Back-reference to the folder that created this closure. Invoke does not read it.
            /// </summary>
            [DebuggerBrowsable(DebuggerBrowsableState.Never)]
            public VariableDeclarationFolder parent;

            /// <summary>
            /// Context of the declaration node, kept as captured; the result below does not depend
            /// on it.
            /// </summary>
            public NodePath ctx;

            public Folded<FSharpList<Annotation>, IEnumerable<Container>> annosacc;

            /// <summary>
            /// Declared name, captured with the other arguments; no Container is produced from it
            /// here.
            /// </summary>
            public Identifier id;

            public Folded<TypeDefinition, IEnumerable<Container>> tacc;

            /// <summary>
            /// Scope of the variable, captured; it does not change which Containers are returned.
            /// </summary>
            public VariableScope scope;

            [DebuggerNonUserCode]
            internal VariableDeclarationContainers(VariableDeclarationFolder parent, NodePath ctx, Folded<FSharpList<Annotation>, IEnumerable<Container>> annosacc, Identifier id, Folded<TypeDefinition, IEnumerable<Container>> tacc, VariableScope scope)
            {
                this.parent = parent;
                this.ctx = ctx;
                this.annosacc = annosacc;
                this.id = id;
                this.tacc = tacc;
                this.scope = scope;
            }
            /// <summary>
            /// Completes the curried call. The positions argument is accepted only to match the F#
            /// function shape.
            /// </summary>
            public override IEnumerable<Container> Invoke(ImmutableArray<Position> p)
            {
                // Annotation Containers come first, then those from the declared type. For
                // example, annotations [X] and type [Y, Z] give X, Y, Z. The identifier and scope
                // add nothing to the sequence.
                return SeqModule.Append(annosacc.Result, tacc.Result);
            }
        }

        /// <summary>
        /// Folds a variable declaration that may carry an access modifier.
        /// </summary>
        [Serializable]
        internal sealed class VariableDeclarationWithModifier : OptimizedClosures.FSharpFunc<NodePath, FSharpOption<Vallavan.Syntax.VariableAccessModifier>, Folded<VariableDeclaration, IEnumerable<Container>>, ImmutableArray<Position>, IEnumerable<Container>>
        {
            internal static readonly VariableDeclarationWithModifier Instance = new VariableDeclarationWithModifier();

            [DebuggerNonUserCode]
            internal VariableDeclarationWithModifier()
            {
            }

            /// <summary>
            /// vam may be None, which F# represents as null; that is harmless here because the
            /// option is never read.
            /// </summary>
            public override IEnumerable<Container> Invoke(
                NodePath ctx, 
                FSharpOption<VariableAccessModifier> vam,
                Folded<VariableDeclaration, IEnumerable<Container>> vacc,
                ImmutableArray<Position> p)
            {
                // Result of the inner declaration's fold, passed on unchanged; the modifier adds
                // no Containers.
                return vacc.Result;
            }
        }

        /// <summary>
        /// Joins a VariableDeclarations node with the fold of the list that follows it, building
        /// the list's result head-first.
        /// </summary>
        [Serializable]
        internal sealed class AppendVariableDeclarationLists : OptimizedClosures.FSharpFunc<NodePath, Folded<VariableDeclarations, IEnumerable<Container>>, Folded<FSharpList<VariableDeclarations>, IEnumerable<Container>>, IEnumerable<Container>>
        {
            internal static readonly AppendVariableDeclarationLists Instance = new AppendVariableDeclarationLists();

            [DebuggerNonUserCode]
            internal AppendVariableDeclarationLists()
            {
            }

            /// <summary>
            /// The head's Containers come before the tail's, so declaration order in the source is
            /// kept in the output sequence.
            /// </summary>
            public override IEnumerable<Container> Invoke(NodePath ctx, Folded<VariableDeclarations, IEnumerable<Container>> vdsacc, Folded<FSharpList<VariableDeclarations>, IEnumerable<Container>> vdssacc)
            {
                return SeqModule.Append(vdsacc.Result, vdssacc.Result);
            }
        }

        /// <summary>
        /// Starting callback for parameter folds, returning its captured sequence for any context.
        /// </summary>
        [Serializable]
        internal sealed class InitialForParameters : FSharpFunc<NodePath, IEnumerable<Container>>
        {
            [DebuggerBrowsable(DebuggerBrowsableState.Never)]
            public IEnumerable<Container> initial;

            [DebuggerNonUserCode]
            internal InitialForParameters(IEnumerable<Container> initial)
            {
                this.initial = initial;
            }

            /// <summary>
            /// The result depends only on the constructor argument.
            /// </summary>
            public override IEnumerable<Container> Invoke(NodePath ctx)
            {
                return this.initial;
            }
        }

        /// <summary>
        /// Joins two parameter-declaration folds; the fourth argument carries positions, which do
        /// not affect the result.
        /// </summary>
        [Serializable]
        internal sealed class AppendParameterDeclarations : OptimizedClosures.FSharpFunc<NodePath, Folded<ParameterDeclaration, IEnumerable<Container>>, Folded<ParameterDeclaration, IEnumerable<Container>>, ImmutableArray<Position>, IEnumerable<Container>>
        {
            internal static readonly AppendParameterDeclarations Instance = new AppendParameterDeclarations();

            [DebuggerNonUserCode]
            internal AppendParameterDeclarations()
            {
            }

            /// <summary>
            /// Left parameter's Containers first, then the right's, both still unenumerated.
            /// </summary>
            public override IEnumerable<Container> Invoke(NodePath ctx, Folded<ParameterDeclaration, IEnumerable<Container>> d1acc, Folded<ParameterDeclaration, IEnumerable<Container>> d2acc, ImmutableArray<Position> p)
            {
                return SeqModule.Append(d1acc.Result, d2acc.Result);
            }
        }

        /// <summary>
        /// Folds one parameter: only the parameter's type produces Containers.
        /// </summary>
        [Serializable]
        internal sealed class ParameterDeclarationFolder : OptimizedClosures.FSharpFunc<NodePath, ParameterEvaluation, Identifier, Folded<TypeDefinition, IEnumerable<Container>>, ImmutableArray<Position>, IEnumerable<Container>>
        {
            internal static readonly ParameterDeclarationFolder Instance = new ParameterDeclarationFolder();

            [DebuggerNonUserCode]
            internal ParameterDeclarationFolder()
            {
            }

            /// <summary>
            /// The evaluation mode pe, the name id and the positions p are not used, so a
            /// parameter's Containers are exactly those of its type.
            /// </summary>
            public override IEnumerable<Container> Invoke(NodePath ctx, ParameterEvaluation pe, Identifier id, Folded<TypeDefinition, IEnumerable<Container>> tacc, ImmutableArray<Position> p)
            {
                return tacc.Result;
            }
        }

        /// <summary>
        /// Builds the Container sequence for a procedure body from a captured prefix, the optional
        /// local variable declarations and the statement.
        /// </summary>
        [Serializable]
        internal sealed class ProcedureBodyFolder : OptimizedClosures.FSharpFunc<NodePath, FSharpOption<Folded<VariableDeclarations, IEnumerable<Container>>>, Folded<Statement, IEnumerable<Container>>, ImmutableArray<Position>, IEnumerable<Container>>
        {
            /// <summary>
            /// Prefix placed before anything found in the body; set per instance, which is why
            /// there is no shared static Instance.
            /// </summary>
            [DebuggerBrowsable(DebuggerBrowsableState.Never)]
            public IEnumerable<Container> initial;

            [DebuggerNonUserCode]
            internal ProcedureBodyFolder(IEnumerable<Container> initial)
            {
                this.initial = initial;
            }

            /// <summary>
            /// vacc is an F# option of the declarations fold, so it is null when the body declares
            /// no variables.
            /// </summary>
            public override IEnumerable<Container> Invoke(NodePath ctx, FSharpOption<Folded<VariableDeclarations, IEnumerable<Container>>> vacc, Folded<Statement, IEnumerable<Container>> sacc, ImmutableArray<Position> p)
            {
                IEnumerable<Container> declarations;

                // The null test is the F# None case; dereferencing vacc.Value without it would
                // throw when the body has no declarations.
                if (vacc != null)
                {
                    // With declarations, the order is initial then variables, e.g. [I] plus [V1,
                    // V2] gives I, V1, V2.
                    declarations = SeqModule.Append(this.initial, vacc.Value.Result);
                }
                else
                {
                    declarations = this.initial;
                }

                // Statement Containers always come last, so with no declarations the result is
                // initial followed by the statement's sequence.
                return SeqModule.Append(declarations, sacc.Result);
            }
        }

        /// <summary>
        /// Folds a type declaration, which may be anonymous, down to its definition's Containers.
        /// </summary>
        [Serializable]
        internal sealed class TypeDeclarationFolder : OptimizedClosures.FSharpFunc<NodePath, FSharpOption<Identifier>, Folded<TypeDefinition, IEnumerable<Container>>, IEnumerable<Container>>
        {
            internal static readonly TypeDeclarationFolder Instance = new TypeDeclarationFolder();

            [DebuggerNonUserCode]
            internal TypeDeclarationFolder()
            {
            }

            /// <summary>
            /// idOpt may be None (null), but it is never read, so named and unnamed types fold the
            /// same way.
            /// </summary>
            public override IEnumerable<Container> Invoke(NodePath ctx, FSharpOption<Identifier> idOpt, Folded<TypeDefinition, IEnumerable<Container>> tdacc)
            {
                return tdacc.Result;
            }
        }

        /// <summary>
        /// Curried folder for a procedure signature. After five arguments it returns a function
        /// that takes the return-type fold and then the positions.
        /// </summary>
        [Serializable]
        internal sealed class ProcedureSignatureFolder : OptimizedClosures.FSharpFunc<NodePath, Folded<FSharpList<Annotation>, IEnumerable<Container>>, ProcedureScope, Identifier, Folded<ParameterDeclaration, IEnumerable<Container>>, FSharpFunc<Folded<FSharpOption<ReturnType>, IEnumerable<Container>>, FSharpFunc<ImmutableArray<Position>, IEnumerable<Container>>>>
        {
            /// <summary>
            /// Shared stateless instance; per-signature data is held in
            /// ProcedureSignatureContainers.
            /// </summary>
            internal static readonly ProcedureSignatureFolder Instance = new ProcedureSignatureFolder();

            [DebuggerNonUserCode]
            internal ProcedureSignatureFolder()
            {
            }

            [DebuggerNonUserCode]
            public override FSharpFunc<Folded<FSharpOption<ReturnType>, IEnumerable<Container>>, FSharpFunc<ImmutableArray<Position>, IEnumerable<Container>>> Invoke(
                NodePath ctx,
                Folded<FSharpList<Annotation>, IEnumerable<Container>> annoacc,
                ProcedureScope ps,
                Identifier id,
                Folded<ParameterDeclaration, IEnumerable<Container>> pdacc)
            {
                // The returned closure derives from the two-argument optimized F# function, so it
                // can be applied to both remaining arguments in one call or one at a time.
                return new CodeViewModels.ProcedureSignatureContainers(this, ctx, annoacc, ps, id, pdacc);
            }
        }

        /// <summary>
        /// Second stage of ProcedureSignatureFolder, storing the annotation and parameter folds
        /// until the return-type fold arrives.
        /// </summary>
        [Serializable]
        internal sealed class ProcedureSignatureContainers : OptimizedClosures.FSharpFunc<Folded<FSharpOption<ReturnType>, IEnumerable<Container>>, ImmutableArray<Position>, IEnumerable<Container>>
        {
            /// <summary>
            /// Reference to the creating folder; Invoke does not consult it.
            /// </summary>
            [DebuggerBrowsable(DebuggerBrowsableState.Never)]
            public ProcedureSignatureFolder parent;

            public NodePath ctx;

            public Folded<FSharpList<Annotation>, IEnumerable<Container>> annoacc;

            /// <summary>
            /// Procedure scope, kept with the captured arguments but not turned into Containers.
            /// </summary>
            public ProcedureScope ps;

            public Identifier id;

            public Folded<ParameterDeclaration, IEnumerable<Container>> pdacc;

            [DebuggerNonUserCode]
            internal ProcedureSignatureContainers(ProcedureSignatureFolder parent, NodePath ctx, Folded<FSharpList<Annotation>, IEnumerable<Container>> annoacc, ProcedureScope ps, Identifier id, Folded<ParameterDeclaration, IEnumerable<Container>> pdacc)
            {
                this.parent = parent;
                this.ctx = ctx;
                this.annoacc = annoacc;
                this.ps = ps;
                this.id = id;
                this.pdacc = pdacc;
            }

            /// <summary>
            /// rtoacc folds an optional return type; that fold supplies its own Result even when
            /// the option is None.
            /// </summary>
            public override IEnumerable<Container> Invoke(Folded<FSharpOption<ReturnType>, IEnumerable<Container>> rtoacc, ImmutableArray<Position> p)
            {
                // The order is annotations, then parameters, then return type. For example, [A] +
                // [P1, P2] + [R] enumerates A, P1, P2, R.
                return SeqModule.Append<Container>(SeqModule.Append<Container>(this.annoacc.Result, this.pdacc.Result), rtoacc.Result);
            }
        }

        /// <summary>
        /// Starting callback for procedure lists, returning the captured sequence for any context.
        /// </summary>
        [Serializable]
        internal sealed class InitialForProcedures : FSharpFunc<NodePath, IEnumerable<Container>>
        {
            [DebuggerBrowsable(DebuggerBrowsableState.Never)]
            public IEnumerable<Container> initial;

            [DebuggerNonUserCode]
            internal InitialForProcedures(IEnumerable<Container> initial)
            {
                this.initial = initial;
            }

            /// <summary>
            /// The context is ignored; every call yields the constructor's sequence.
            /// </summary>
            public override IEnumerable<Container> Invoke(NodePath ctx)
            {
                return this.initial;
            }
        }

        /// <summary>
        /// Joins the folds of two procedure declarations into one sequence.
        /// </summary>
        [Serializable]
        internal sealed class AppendProcedureDeclarations : OptimizedClosures.FSharpFunc<NodePath, Folded<ProcedureDeclaration, IEnumerable<Container>>, Folded<ProcedureDeclaration, IEnumerable<Container>>, IEnumerable<Container>>
        {
            internal static readonly AppendProcedureDeclarations Instance = new AppendProcedureDeclarations();

            [DebuggerNonUserCode]
            internal AppendProcedureDeclarations()
            {
            }

            /// <summary>
            /// Keeps source order, with pd1acc's Containers before pd2acc's, and stays lazy until
            /// enumerated.
            /// </summary>
            public override IEnumerable<Container> Invoke(NodePath ctx, Folded<ProcedureDeclaration, IEnumerable<Container>> pd1acc, Folded<ProcedureDeclaration, IEnumerable<Container>> pd2acc)
            {
                return SeqModule.Append(pd1acc.Result, pd2acc.Result);
            }
        }

        [Serializable]
        internal sealed partial class ProcedureDeclarationFolder : OptimizedClosures.FSharpFunc<NodePath, ProcedureDeclaration, Folded<Tuple<FSharpList<Annotation>, ProcedureScope, Identifier, ParameterDeclaration, FSharpOption<ReturnType>, ImmutableArray<Position>>, IEnumerable<Container>>, FSharpOption<Folded<Tuple<FSharpOption<VariableDeclarations>, Statement, ImmutableArray<Position>>, IEnumerable<Container>>>, ImmutableArray<Position>, IEnumerable<Container>>
        {
            [DebuggerNonUserCode]
            internal ProcedureDeclarationFolder()
            {
            }
        }
    }
}
