/*
 * Curried fold callbacks that reduce already-folded section results for object, reference and
 * table nodes to an optional NodePath. Each fold takes its first group of arguments in one Invoke
 * call, stores them in a newly built body closure, and returns that closure to receive the
 * remaining arguments. For object nodes, the body picks the first section result that is present,
 * in a fixed order, and otherwise falls back to the code-body result. The fold classes hold no
 * state and are used through a static Instance; the captured values live only in the per-call body
 * objects.
 */
using System;
using System.Collections.Immutable;
using System.Diagnostics;
using Microsoft.FSharp.Collections;
using Microsoft.FSharp.Core;
using static Vallavan.Semantics.SemanticAnalysis;
using Vallavan.Syntax;

namespace Vallavan.Semantics
{
    public static partial class DeclarationReferenceExtensions
    {
        /// <summary>
        /// Deriving from the five-argument OptimizedClosures base lets F# callers pass ctx and the
        /// four section accumulators in one call instead of applying them one at a time. The value
        /// it returns is still curried and needs the labels and code accumulators.
        /// </summary>
        [Serializable]
        internal sealed class ObjectNodePathFold : OptimizedClosures.FSharpFunc<NodePath,
            Folder.Folded<Property, FSharpValueOption<NodePath>>,
            FSharpOption<Folder.Folded<DataSetChanges, FSharpValueOption<NodePath>>>,
            FSharpOption<Folder.Folded<Tuple<Property, FSharpOption<PageExtensionLayout>, FSharpOption<PageExtensionActions>,
                Tuple<FSharpList<VariableDeclarations>, ProcedureDeclaration, EventDeclaration, ImmutableArray<Position>>,
                Identifier, ImmutableArray<Position>>, FSharpValueOption<NodePath>>>,
            FSharpOption<Folder.Folded<Rendering, FSharpValueOption<NodePath>>>,
            FSharpFunc<FSharpOption<Folder.Folded<Labels, FSharpValueOption<NodePath>>>,
                FSharpFunc<Folder.Folded<Tuple<FSharpList<VariableDeclarations>, ProcedureDeclaration, EventDeclaration,
                    ImmutableArray<Position>>, FSharpValueOption<NodePath>>, FSharpValueOption<NodePath>>>>
        {
            /// <summary>
            /// Has no fields to set, so a single shared instance serves every caller.
            /// </summary>
            internal ObjectNodePathFold()
            {
            }

            /// <summary>
            /// Does no matching itself. It only captures its arguments so that the two-argument
            /// body can finish the step once the labels and code results are known.
            /// </summary>
            public override FSharpFunc<FSharpOption<Folder.Folded<Labels, FSharpValueOption<NodePath>>>,
                FSharpFunc<Folder.Folded<Tuple<FSharpList<VariableDeclarations>, ProcedureDeclaration, EventDeclaration,
                    ImmutableArray<Position>>, FSharpValueOption<NodePath>>, FSharpValueOption<NodePath>>> Invoke(
                NodePath ctx,
                Folder.Folded<Property, FSharpValueOption<NodePath>> pacc,
                FSharpOption<Folder.Folded<DataSetChanges, FSharpValueOption<NodePath>>> dscacc,
                FSharpOption<Folder.Folded<Tuple<Property, FSharpOption<PageExtensionLayout>, FSharpOption<PageExtensionActions>,
                    Tuple<FSharpList<VariableDeclarations>, ProcedureDeclaration, EventDeclaration, ImmutableArray<Position>>,
                    Identifier, ImmutableArray<Position>>, FSharpValueOption<NodePath>>> rpeacc,
                FSharpOption<Folder.Folded<Rendering, FSharpValueOption<NodePath>>> reacc)
            {
                // A new body is built on each call, so captured accumulators from one object node
                // never leak into another.
                return (new DeclarationReferenceExtensions.ObjectNodePathFoldBody(this, ctx, pacc, dscacc, rpeacc, reacc));
            }

            /// <summary>
            /// Shared singleton, which is possible because the fold is stateless.
            /// </summary>
            internal static readonly ObjectNodePathFold Instance = (new DeclarationReferenceExtensions.ObjectNodePathFold());
        }

        /// <summary>
        /// Second stage of the object fold. It holds the five values from the first stage and
        /// resolves them together with the labels and code accumulators into one NodePath option.
        /// </summary>
        [Serializable]
        internal sealed class ObjectNodePathFoldBody : OptimizedClosures.FSharpFunc<
            FSharpOption<Folder.Folded<Labels, FSharpValueOption<NodePath>>>,
            Folder.Folded<Tuple<FSharpList<VariableDeclarations>, ProcedureDeclaration, EventDeclaration,
                ImmutableArray<Position>>, FSharpValueOption<NodePath>>,
            FSharpValueOption<NodePath>>
        {
            /// <summary>
            /// Hidden from debugger views, so inspecting a body shows only the captured
            /// accumulators.
            /// </summary>
            [DebuggerBrowsable(DebuggerBrowsableState.Never)]
            public DeclarationReferenceExtensions.ObjectNodePathFold parent;
            /// <summary>
            /// Context node passed to the first stage, kept as given.
            /// </summary>
            public NodePath ctx;
            /// <summary>
            /// Property accumulator, which is always present. Its Result seeds the search, so
            /// properties take priority over every other section.
            /// </summary>
            public Folder.Folded<Property, FSharpValueOption<NodePath>> pacc;
            /// <summary>
            /// Optional dataset-changes accumulator. As an FSharpOption, None arrives as null.
            /// </summary>
            public FSharpOption<Folder.Folded<DataSetChanges, FSharpValueOption<NodePath>>> dscacc;
            /// <summary>
            /// Optional accumulator for the request-page-extension tuple, checked third.
            /// </summary>
            public FSharpOption<Folder.Folded<Tuple<Property, FSharpOption<PageExtensionLayout>, FSharpOption<PageExtensionActions>,
                Tuple<FSharpList<VariableDeclarations>, ProcedureDeclaration, EventDeclaration, ImmutableArray<Position>>,
                Identifier, ImmutableArray<Position>>, FSharpValueOption<NodePath>>> rpeacc;
            /// <summary>
            /// Optional rendering accumulator, checked fourth, just before labels.
            /// </summary>
            public FSharpOption<Folder.Folded<Rendering, FSharpValueOption<NodePath>>> reacc;

            /// <summary>
            /// Stores each argument unchanged. Invoke reads them later, so they must all be set
            /// before the body is called.
            /// </summary>
            internal ObjectNodePathFoldBody(DeclarationReferenceExtensions.ObjectNodePathFold parent, NodePath ctx,
                Folder.Folded<Property, FSharpValueOption<NodePath>> pacc,
                FSharpOption<Folder.Folded<DataSetChanges, FSharpValueOption<NodePath>>> dscacc,
                FSharpOption<Folder.Folded<Tuple<Property, FSharpOption<PageExtensionLayout>, FSharpOption<PageExtensionActions>,
                    Tuple<FSharpList<VariableDeclarations>, ProcedureDeclaration, EventDeclaration, ImmutableArray<Position>>,
                    Identifier, ImmutableArray<Position>>, FSharpValueOption<NodePath>>> rpeacc,
                FSharpOption<Folder.Folded<Rendering, FSharpValueOption<NodePath>>> reacc)
            {
                this.parent = parent;
                this.ctx = ctx;
                this.pacc = pacc;
                this.dscacc = dscacc;
                this.rpeacc = rpeacc;
                this.reacc = reacc;
            }

            /// <summary>
            /// Takes the first present result in this order: properties, dataset changes, request
            /// page extension, rendering, labels, then the code body. For example, if properties
            /// and dataset changes give nothing, the extension gives path A and rendering gives
            /// path B, the result is A. If all five give nothing, whatever cacc holds is returned,
            /// which may itself be ValueNone.
            /// </summary>
            public override FSharpValueOption<NodePath> Invoke(
                FSharpOption<Folder.Folded<Labels, FSharpValueOption<NodePath>>> lsacc,
                Folder.Folded<Tuple<FSharpList<VariableDeclarations>, ProcedureDeclaration, EventDeclaration,
                    ImmutableArray<Position>>, FSharpValueOption<NodePath>> cacc)
            {
                // Starting from the property result means a match in properties ends the search,
                // because every OrElse below keeps an existing value.
                FSharpValueOption<NodePath> found = OrElse(pacc.Result, dscacc);
                found = OrElse(found, rpeacc);
                found = OrElse(found, reacc);
                // Labels come from the second call and not from the captured state, yet they still
                // rank below all captured sections.
                found = OrElse(found, lsacc);
                // The code-body result is read unconditionally, but it is used only as the last
                // fallback.
                FSharpValueOption<NodePath> body = cacc.Result;
                return found.IsSome ? found : body;
            }

            /// <summary>
            /// Returns found if it is already set or if the section is absent. Otherwise it returns
            /// that section's Result, which can still be ValueNone and lets the next section try.
            /// </summary>
            private static FSharpValueOption<NodePath> OrElse<T>(FSharpValueOption<NodePath> found,
                FSharpOption<Folder.Folded<T, FSharpValueOption<NodePath>>> acc)
            {
                // FSharpOption represents None as null, so the reference check on the object-cast
                // acc detects an absent section before Value is touched.
                return (object)acc == null || found.IsSome ? found : acc.Value.Result;
            }
        }

        /// <summary>
        /// Fold for object reference nodes. Its first stage takes the context, id, name, reference
        /// and the folded tuple of all sections, and returns a function that still expects a
        /// position array.
        /// </summary>
        [Serializable]
        internal sealed class ReferenceNodePathFold : OptimizedClosures.FSharpFunc<NodePath, int, string, ObjectReference,
            Folder.Folded<Tuple<Property, FSharpOption<DataSetChanges>,
                FSharpOption<Tuple<Property, FSharpOption<PageExtensionLayout>, FSharpOption<PageExtensionActions>,
                    Tuple<FSharpList<VariableDeclarations>, ProcedureDeclaration, EventDeclaration, ImmutableArray<Position>>,
                    Identifier, ImmutableArray<Position>>>,
                FSharpOption<Rendering>, FSharpOption<Labels>,
                Tuple<FSharpList<VariableDeclarations>, ProcedureDeclaration, EventDeclaration, ImmutableArray<Position>>>,
                FSharpValueOption<NodePath>>,
            FSharpFunc<ImmutableArray<Position>, FSharpValueOption<NodePath>>>
        {
            internal ReferenceNodePathFold()
            {
            }

            /// <summary>
            /// Stores all five arguments in a ReferenceNodePathAt and returns it as the curried
            /// remainder.
            /// </summary>
            public override FSharpFunc<ImmutableArray<Position>, FSharpValueOption<NodePath>> Invoke(NodePath ctx, int id,
                string name, ObjectReference oref,
                Folder.Folded<Tuple<Property, FSharpOption<DataSetChanges>,
                    FSharpOption<Tuple<Property, FSharpOption<PageExtensionLayout>, FSharpOption<PageExtensionActions>,
                        Tuple<FSharpList<VariableDeclarations>, ProcedureDeclaration, EventDeclaration, ImmutableArray<Position>>,
                        Identifier, ImmutableArray<Position>>>,
                    FSharpOption<Rendering>, FSharpOption<Labels>,
                    Tuple<FSharpList<VariableDeclarations>, ProcedureDeclaration, EventDeclaration, ImmutableArray<Position>>>,
                    FSharpValueOption<NodePath>> rebacc)
            {
                return (new DeclarationReferenceExtensions.ReferenceNodePathAt(this, ctx, id, name, oref, rebacc));
            }

            /// <summary>
            /// Single shared instance, since the fold keeps no state of its own.
            /// </summary>
            internal static readonly ReferenceNodePathFold Instance = (new DeclarationReferenceExtensions.ReferenceNodePathFold());
        }

        /// <summary>
        /// Second stage of the reference fold. It applies the fold to a position array to produce
        /// the final NodePath option.
        /// </summary>
        [Serializable]
        internal sealed class ReferenceNodePathAt : FSharpFunc<ImmutableArray<Position>, FSharpValueOption<NodePath>>
        {
            /// <summary>
            /// Hidden from debugger views, like the parent link in the object body.
            /// </summary>
            [DebuggerBrowsable(DebuggerBrowsableState.Never)]
            public DeclarationReferenceExtensions.ReferenceNodePathFold parent;
            public NodePath ctx;
            public int id;
            public string name;
            public ObjectReference oref;
            /// <summary>
            /// Folded tuple of property, dataset changes, extension, rendering, labels and code
            /// sections. Its Result already holds the combined answer for the reference.
            /// </summary>
            public Folder.Folded<Tuple<Property, FSharpOption<DataSetChanges>,
                FSharpOption<Tuple<Property, FSharpOption<PageExtensionLayout>, FSharpOption<PageExtensionActions>,
                    Tuple<FSharpList<VariableDeclarations>, ProcedureDeclaration, EventDeclaration, ImmutableArray<Position>>,
                    Identifier, ImmutableArray<Position>>>,
                FSharpOption<Rendering>, FSharpOption<Labels>,
                Tuple<FSharpList<VariableDeclarations>, ProcedureDeclaration, EventDeclaration, ImmutableArray<Position>>>,
                FSharpValueOption<NodePath>> rebacc;

            internal ReferenceNodePathAt(DeclarationReferenceExtensions.ReferenceNodePathFold parent, NodePath ctx, int id,
                string name, ObjectReference oref,
                Folder.Folded<Tuple<Property, FSharpOption<DataSetChanges>,
                    FSharpOption<Tuple<Property, FSharpOption<PageExtensionLayout>, FSharpOption<PageExtensionActions>,
                        Tuple<FSharpList<VariableDeclarations>, ProcedureDeclaration, EventDeclaration, ImmutableArray<Position>>,
                        Identifier, ImmutableArray<Position>>>,
                    FSharpOption<Rendering>, FSharpOption<Labels>,
                    Tuple<FSharpList<VariableDeclarations>, ProcedureDeclaration, EventDeclaration, ImmutableArray<Position>>>,
                    FSharpValueOption<NodePath>> rebacc)
            {
                this.parent = parent;
                this.ctx = ctx;
                this.id = id;
                this.name = name;
                this.oref = oref;
                this.rebacc = rebacc;
            }

            /// <summary>
            /// The answer is the stored accumulator's result, so calling it repeatedly with any
            /// position array gives the same value.
            /// </summary>
            public override FSharpValueOption<NodePath> Invoke(ImmutableArray<Position> p)
            {
                return rebacc.Result;
            }
        }

        /// <summary>
        /// Fold for table nodes. It takes the properties, fields and keys accumulators, which are
        /// always present, and the optional field-groups accumulator, and returns a function that
        /// expects the code-body accumulator.
        /// </summary>
        [Serializable]
        internal sealed class TableNodePathFold : OptimizedClosures.FSharpFunc<NodePath,
            Folder.Folded<Property, FSharpValueOption<NodePath>>,
            Folder.Folded<Fields, FSharpValueOption<NodePath>>,
            Folder.Folded<Keys, FSharpValueOption<NodePath>>,
            FSharpOption<Folder.Folded<FieldGroups, FSharpValueOption<NodePath>>>,
            FSharpFunc<Folder.Folded<Tuple<FSharpList<VariableDeclarations>, ProcedureDeclaration, EventDeclaration,
                ImmutableArray<Position>>, FSharpValueOption<NodePath>>, FSharpValueOption<NodePath>>>
        {
            internal TableNodePathFold()
            {
            }

            /// <summary>
            /// Unlike the object fold, the table fold builds its second stage from the unshown
            /// TableBodyFirstMatchWithCode and does not define it in this file.
            /// </summary>
            public override FSharpFunc<Folder.Folded<Tuple<FSharpList<VariableDeclarations>, ProcedureDeclaration,
                    EventDeclaration, ImmutableArray<Position>>, FSharpValueOption<NodePath>>,
                FSharpValueOption<NodePath>>
                Invoke(NodePath ctx, Folder.Folded<Property, FSharpValueOption<NodePath>> pacc,
                    Folder.Folded<Fields, FSharpValueOption<NodePath>> facc,
                    Folder.Folded<Keys, FSharpValueOption<NodePath>> kacc,
                    FSharpOption<Folder.Folded<FieldGroups, FSharpValueOption<NodePath>>> gacc)
            {
                // Captures the five arguments into TableBodyFirstMatchWithCode, which receives the code-body accumulator
                // to finish the step.
                return (new DeclarationReferenceExtensions.TableBodyFirstMatchWithCode(this, ctx, pacc, facc, kacc, gacc));
            }

            /// <summary>
            /// Stateless singleton that callers share, like the other fold instances.
            /// </summary>
            internal static readonly TableNodePathFold Instance = (new DeclarationReferenceExtensions.TableNodePathFold());
        }
    }
}
