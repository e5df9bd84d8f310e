/*
 * Combines name-resolution results that a fold over syntax nodes has already gathered from a
 * node's children into one sequence per node. ObjectDataSetChangesFolder and
 * FieldGroupClosureFactory are shared stateless instances. Each takes a first group of child
 * accumulators and returns a closure (ResultAggregator or CombinedResultsFunction) that holds them
 * until the remaining accumulators arrive. ObjectDataSetChangeRefFolder builds a
 * BindingResultClosure that returns an already-folded binding result once it is given positions.
 * Absent optional children arrive as null options and add nothing, and present ones are joined
 * with Seq.append, so results keep child order and are produced lazily.
 */
using System;
using System.Collections.Generic;
using System.Collections.Immutable;
using System.Diagnostics;
using Microsoft.FSharp.Collections;
using Microsoft.FSharp.Core;
using Vallavan.Folder;
using static Vallavan.Semantics.SemanticAnalysis;
using Vallavan.Syntax;

namespace IxdaRio.Reporting
{
    public static partial class NameResolutionReport
    {
        [Serializable]
        internal sealed partial class ObjectDataSetChangesFolder : OptimizedClosures.FSharpFunc<NodePath, Folded<Property, IEnumerable<NameResolutionResult>>, FSharpOption<Folded<DataSetChanges, IEnumerable<NameResolutionResult>>>, FSharpOption<Folded<Tuple<Property, FSharpOption<PageExtensionLayout>, FSharpOption<PageExtensionActions>, Tuple<FSharpList<VariableDeclarations>, ProcedureDeclaration, EventDeclaration, ImmutableArray<Position>>, Identifier, ImmutableArray<Position>>, IEnumerable<NameResolutionResult>>>, FSharpOption<Folded<Rendering, IEnumerable<NameResolutionResult>>>, FSharpFunc<FSharpOption<Folded<Labels, IEnumerable<NameResolutionResult>>>, FSharpFunc<Folded<Tuple<FSharpList<VariableDeclarations>, ProcedureDeclaration, EventDeclaration, ImmutableArray<Position>>, IEnumerable<NameResolutionResult>>, IEnumerable<NameResolutionResult>>>>
        {
            /// <summary>
            /// Takes the node path and the property, data-set-changes, third optional and rendering
            /// accumulators in one call. The labels and trigger accumulators are left to the
            /// returned closure, so nothing is combined until that closure runs.
            /// </summary>
            [DebuggerNonUserCode]
            public override FSharpFunc<FSharpOption<Folded<Labels, IEnumerable<NameResolutionResult>>>, FSharpFunc<Folded<Tuple<FSharpList<VariableDeclarations>, ProcedureDeclaration, EventDeclaration, ImmutableArray<Position>>, IEnumerable<NameResolutionResult>>, IEnumerable<NameResolutionResult>>> Invoke(NodePath ctx, Folded<Property, IEnumerable<NameResolutionResult>> pacc, FSharpOption<Folded<DataSetChanges, IEnumerable<NameResolutionResult>>> dscacc, FSharpOption<Folded<Tuple<Property, FSharpOption<PageExtensionLayout>, FSharpOption<PageExtensionActions>, Tuple<FSharpList<VariableDeclarations>, ProcedureDeclaration, EventDeclaration, ImmutableArray<Position>>, Identifier, ImmutableArray<Position>>, IEnumerable<NameResolutionResult>>> rpeacc, FSharpOption<Folded<Rendering, IEnumerable<NameResolutionResult>>> reacc)
            {
                // Only captures the arguments; no Result sequence is read here, so any work inside
                // them is still pending.
                return new ResultAggregator(this, ctx, pacc, dscacc, rpeacc, reacc);
            }

            /// <summary>
            /// A single shared instance is enough because the folder keeps no state; everything per
            /// node lives in the ResultAggregator it creates.
            /// </summary>
            internal static readonly ObjectDataSetChangesFolder Instance = new ObjectDataSetChangesFolder();
        }

        /// <summary>
        /// Second stage of the data-set-changes fold: holds the first five arguments and, given the
        /// labels and trigger accumulators, returns the node's combined sequence.
        /// </summary>
        [Serializable]
        internal sealed class ResultAggregator : OptimizedClosures.FSharpFunc<FSharpOption<Folded<Labels, IEnumerable<NameResolutionResult>>>, Folded<Tuple<FSharpList<VariableDeclarations>, ProcedureDeclaration, EventDeclaration, ImmutableArray<Position>>, IEnumerable<NameResolutionResult>>, IEnumerable<NameResolutionResult>>
        {
            /// <summary>
            /// Back-reference to the creating folder, hidden from debugger views; Invoke does not
            /// read it.
            /// </summary>
            [DebuggerBrowsable(DebuggerBrowsableState.Never)]
            public ObjectDataSetChangesFolder Factory;
            /// <summary>
            /// Node path of the folded node; stored with the closure but not read by Invoke.
            /// </summary>
            public NodePath ctx;
            /// <summary>
            /// Required property accumulator, so its results always head the combined sequence.
            /// </summary>
            public Folded<Property, IEnumerable<NameResolutionResult>> pacc;
            /// <summary>
            /// Optional data-set-changes accumulator; null stands for None and then contributes
            /// nothing.
            /// </summary>
            public FSharpOption<Folded<DataSetChanges, IEnumerable<NameResolutionResult>>> dscacc;
            /// <summary>
            /// Optional accumulator whose folded value is a tuple of property, optional layout and
            /// actions, trigger tuple, identifier and positions; null means None.
            /// </summary>
            public FSharpOption<Folded<Tuple<Property, FSharpOption<PageExtensionLayout>, FSharpOption<PageExtensionActions>, Tuple<FSharpList<VariableDeclarations>, ProcedureDeclaration, EventDeclaration, ImmutableArray<Position>>, Identifier, ImmutableArray<Position>>, IEnumerable<NameResolutionResult>>> rpeacc;
            /// <summary>
            /// Optional rendering accumulator; null means None.
            /// </summary>
            public FSharpOption<Folded<Rendering, IEnumerable<NameResolutionResult>>> reacc;

            /// <summary>
            /// Stores the arguments unchanged so Invoke sees exactly what the folder received.
            /// </summary>
            [DebuggerNonUserCode]
            internal ResultAggregator(ObjectDataSetChangesFolder factory, NodePath ctx, Folded<Property, IEnumerable<NameResolutionResult>> pacc, FSharpOption<Folded<DataSetChanges, IEnumerable<NameResolutionResult>>> dscacc, FSharpOption<Folded<Tuple<Property, FSharpOption<PageExtensionLayout>, FSharpOption<PageExtensionActions>, Tuple<FSharpList<VariableDeclarations>, ProcedureDeclaration, EventDeclaration, ImmutableArray<Position>>, Identifier, ImmutableArray<Position>>, IEnumerable<NameResolutionResult>>> rpeacc, FSharpOption<Folded<Rendering, IEnumerable<NameResolutionResult>>> reacc)
            {
                Factory = factory;
                this.ctx = ctx;
                this.pacc = pacc;
                this.dscacc = dscacc;
                this.rpeacc = rpeacc;
                this.reacc = reacc;
            }

            /// <summary>
            /// Builds the sequence in a fixed order: property, data-set changes, third optional,
            /// rendering, labels, then triggers. For example, with dscacc and lsacc present and
            /// rpeacc and reacc null, the output is the pacc, dscacc, lsacc and cacc results, in
            /// that order.
            /// </summary>
            public override IEnumerable<NameResolutionResult> Invoke(FSharpOption<Folded<Labels, IEnumerable<NameResolutionResult>>> lsacc, Folded<Tuple<FSharpList<VariableDeclarations>, ProcedureDeclaration, EventDeclaration, ImmutableArray<Position>>, IEnumerable<NameResolutionResult>> cacc)
            {
                IEnumerable<NameResolutionResult> result_candidates;
                // FSharpOption represents None as null, so a null check is how absent children are
                // skipped; reading Value on null would throw.
                if (dscacc == null)
                {
                    result_candidates = pacc.Result;
                }
                else
                {
                    // Seq.append is lazy, so no element of either part is produced until the
                    // caller enumerates the result.
                    result_candidates = SeqModule.Append(pacc.Result, dscacc.Value.Result);
                }

                IEnumerable<NameResolutionResult> result_candidates2;
                // Each later optional accumulator follows the same pattern: keep the running
                // sequence when absent, otherwise append after it.
                if (rpeacc == null)
                {
                    result_candidates2 = result_candidates;
                }
                else
                {
                    result_candidates2 = SeqModule.Append(result_candidates, rpeacc.Value.Result);
                }

                IEnumerable<NameResolutionResult> result_candidates3;
                if (reacc == null)
                {
                    result_candidates3 = result_candidates2;
                }
                else
                {
                    result_candidates3 = SeqModule.Append(result_candidates2, reacc.Value.Result);
                }

                IEnumerable<NameResolutionResult> result_candidates4;
                // Labels come from this call's own argument rather than a captured field, but are
                // handled the same way.
                if (lsacc == null)
                {
                    result_candidates4 = result_candidates3;
                }
                else
                {
                    result_candidates4 = SeqModule.Append(result_candidates3, lsacc.Value.Result);
                }

                // The trigger accumulator is required and always comes last; its Result is read
                // directly, so cacc must not be null.
                return SeqModule.Append(result_candidates4, cacc.Result);
            }
        }

        /// <summary>
        /// Folds an object-reference node: given its node path, id, name, reference and folded
        /// binding accumulator, returns a closure over positions.
        /// </summary>
        [Serializable]
        internal sealed class ObjectDataSetChangeRefFolder : OptimizedClosures.FSharpFunc<NodePath, int, string, ObjectReference, Folded<Tuple<Property, FSharpOption<DataSetChanges>, FSharpOption<Tuple<Property, FSharpOption<PageExtensionLayout>, FSharpOption<PageExtensionActions>, Tuple<FSharpList<VariableDeclarations>, ProcedureDeclaration, EventDeclaration, ImmutableArray<Position>>, Identifier, ImmutableArray<Position>>>, FSharpOption<Rendering>, FSharpOption<Labels>, Tuple<FSharpList<VariableDeclarations>, ProcedureDeclaration, EventDeclaration, ImmutableArray<Position>>>, IEnumerable<NameResolutionResult>>, FSharpFunc<ImmutableArray<Position>, IEnumerable<NameResolutionResult>>>
        {
            [DebuggerNonUserCode]
            internal ObjectDataSetChangeRefFolder()
            {
            }

            /// <summary>
            /// Captures all five arguments in one call and leaves the positions for the returned
            /// closure.
            /// </summary>
            [DebuggerNonUserCode]
            public override FSharpFunc<ImmutableArray<Position>, IEnumerable<NameResolutionResult>> Invoke(NodePath ctx, int id, string name, ObjectReference oref, Folded<Tuple<Property, FSharpOption<DataSetChanges>, FSharpOption<Tuple<Property, FSharpOption<PageExtensionLayout>, FSharpOption<PageExtensionActions>, Tuple<FSharpList<VariableDeclarations>, ProcedureDeclaration, EventDeclaration, ImmutableArray<Position>>, Identifier, ImmutableArray<Position>>>, FSharpOption<Rendering>, FSharpOption<Labels>, Tuple<FSharpList<VariableDeclarations>, ProcedureDeclaration, EventDeclaration, ImmutableArray<Position>>>, IEnumerable<NameResolutionResult>> rebacc)
            {
                // The binding accumulator's Result is read only when positions are later supplied.
                return new BindingResultClosure(this, ctx, id, name, oref, rebacc);
            }

            internal static readonly ObjectDataSetChangeRefFolder Instance = new ObjectDataSetChangeRefFolder();
        }

        /// <summary>
        /// Holds the reference details and the folded binding accumulator until positions are
        /// applied.
        /// </summary>
        [Serializable]
        internal sealed class BindingResultClosure : FSharpFunc<ImmutableArray<Position>, IEnumerable<NameResolutionResult>>
        {
            /// <summary>
            /// Back-reference to the creating folder, hidden from debugger views; Invoke does not
            /// read it.
            /// </summary>
            [DebuggerBrowsable(DebuggerBrowsableState.Never)]
            public ObjectDataSetChangeRefFolder Factory;
            /// <summary>
            /// Node path, id, name and reference are stored with the closure; Invoke does not read
            /// them.
            /// </summary>
            public NodePath ctx;
            public int id;
            public string name;
            public ObjectReference oref;
            /// <summary>
            /// Folded accumulator whose value is a tuple of property, optional data-set changes,
            /// optional third part, optional rendering, optional labels and trigger tuple; its
            /// Result is the closure's whole answer.
            /// </summary>
            public Folded<Tuple<Property, FSharpOption<DataSetChanges>, FSharpOption<Tuple<Property, FSharpOption<PageExtensionLayout>, FSharpOption<PageExtensionActions>, Tuple<FSharpList<VariableDeclarations>, ProcedureDeclaration, EventDeclaration, ImmutableArray<Position>>, Identifier, ImmutableArray<Position>>>, FSharpOption<Rendering>, FSharpOption<Labels>, Tuple<FSharpList<VariableDeclarations>, ProcedureDeclaration, EventDeclaration, ImmutableArray<Position>>>, IEnumerable<NameResolutionResult>> rebacc;

            [DebuggerNonUserCode]
            internal BindingResultClosure(ObjectDataSetChangeRefFolder factory, NodePath ctx, int id, string name, ObjectReference oref, Folded<Tuple<Property, FSharpOption<DataSetChanges>, FSharpOption<Tuple<Property, FSharpOption<PageExtensionLayout>, FSharpOption<PageExtensionActions>, Tuple<FSharpList<VariableDeclarations>, ProcedureDeclaration, EventDeclaration, ImmutableArray<Position>>, Identifier, ImmutableArray<Position>>>, FSharpOption<Rendering>, FSharpOption<Labels>, Tuple<FSharpList<VariableDeclarations>, ProcedureDeclaration, EventDeclaration, ImmutableArray<Position>>>, IEnumerable<NameResolutionResult>> rebacc)
            {
                Factory = factory;
                this.ctx = ctx;
                this.id = id;
                this.name = name;
                this.oref = oref;
                this.rebacc = rebacc;
            }

            /// <summary>
            /// Returns the same sequence whatever positions are passed, so two calls with different
            /// positions give the same results.
            /// </summary>
            public override IEnumerable<NameResolutionResult> Invoke(ImmutableArray<Position> p)
            {
                return rebacc.Result;
            }
        }

        /// <summary>
        /// Folds a field-group node: takes the property, fields and keys accumulators plus an
        /// optional field-groups accumulator, and returns a function waiting for the trigger
        /// accumulator.
        /// </summary>
        [Serializable]
        internal sealed class FieldGroupClosureFactory : OptimizedClosures.FSharpFunc<NodePath, Folded<Property, IEnumerable<NameResolutionResult>>, Folded<Fields, IEnumerable<NameResolutionResult>>, Folded<Keys, IEnumerable<NameResolutionResult>>, FSharpOption<Folded<FieldGroups, IEnumerable<NameResolutionResult>>>, FSharpFunc<Folded<Tuple<FSharpList<VariableDeclarations>, ProcedureDeclaration, EventDeclaration, ImmutableArray<Position>>, IEnumerable<NameResolutionResult>>, IEnumerable<NameResolutionResult>>>
        {
            [DebuggerNonUserCode]
            internal FieldGroupClosureFactory()
            {
            }

            /// <summary>
            /// Unlike the data-set-changes folder, fields and keys are required here, and only the
            /// field-groups accumulator is optional.
            /// </summary>
            [DebuggerNonUserCode]
            public override FSharpFunc<Folded<Tuple<FSharpList<VariableDeclarations>, ProcedureDeclaration, EventDeclaration, ImmutableArray<Position>>, IEnumerable<NameResolutionResult>>, IEnumerable<NameResolutionResult>> Invoke(NodePath ctx, Folded<Property, IEnumerable<NameResolutionResult>> pacc, Folded<Fields, IEnumerable<NameResolutionResult>> facc, Folded<Keys, IEnumerable<NameResolutionResult>> kacc, FSharpOption<Folded<FieldGroups, IEnumerable<NameResolutionResult>>> gacc)
            {
                // Captured values pass to CombinedResultsFunction unchanged.
                return new CombinedResultsFunction(this, ctx, pacc, facc, kacc, gacc);
            }

            /// <summary>
            /// Shared instance reused for every field-group node, since the factory holds no state.
            /// </summary>
            internal static readonly FieldGroupClosureFactory Instance = new FieldGroupClosureFactory();
        }

        [Serializable]
        internal sealed partial class CombinedResultsFunction : FSharpFunc<Folded<Tuple<FSharpList<VariableDeclarations>, ProcedureDeclaration, EventDeclaration, ImmutableArray<Position>>, IEnumerable<NameResolutionResult>>, IEnumerable<NameResolutionResult>>
        {
            /// <summary>
            /// Back-reference to the creating factory, hidden from debugger views.
            /// </summary>
            [DebuggerBrowsable(DebuggerBrowsableState.Never)]
            public FieldGroupClosureFactory Factory;
            /// <summary>
            /// Node path of the field-group node.
            /// </summary>
            public NodePath ctx;
            /// <summary>
            /// Required property accumulator.
            /// </summary>
            public Folded<Property, IEnumerable<NameResolutionResult>> pacc;
            /// <summary>
            /// Required fields accumulator.
            /// </summary>
            public Folded<Fields, IEnumerable<NameResolutionResult>> facc;
            /// <summary>
            /// Required keys accumulator.
            /// </summary>
            public Folded<Keys, IEnumerable<NameResolutionResult>> kacc;
            /// <summary>
            /// Optional field-groups accumulator; null represents None, as with the other
            /// FSharpOption values here.
            /// </summary>
            public FSharpOption<Folded<FieldGroups, IEnumerable<NameResolutionResult>>> gacc;

            /// <summary>
            /// Stores the arguments unchanged for use when the trigger accumulator is applied.
            /// </summary>
            [DebuggerNonUserCode]
            internal CombinedResultsFunction(FieldGroupClosureFactory factory, NodePath ctx, Folded<Property, IEnumerable<NameResolutionResult>> pacc, Folded<Fields, IEnumerable<NameResolutionResult>> facc, Folded<Keys, IEnumerable<NameResolutionResult>> kacc, FSharpOption<Folded<FieldGroups, IEnumerable<NameResolutionResult>>> gacc)
            {
                Factory = factory;
                this.ctx = ctx;
                this.pacc = pacc;
                this.facc = facc;
                this.kacc = kacc;
                this.gacc = gacc;
            }
        }
    }
}
