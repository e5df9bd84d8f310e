/*
 * Turns the folded children of a report node, or of a report extension node, into one sequence of
 * Container values. Each folder is a curried function taken in two stages: the first five
 * arguments (node path, property accumulator, and three optional accumulators) are captured in a
 * closure object, and the last two (optional labels accumulator and the declarations tuple
 * accumulator) complete the call. For plain reports the closure then lazily concatenates every
 * present accumulator's Result in a fixed order. The folder classes hold no state, so each exposes
 * a single shared Instance.
 */
using Microsoft.FSharp.Collections;
using Microsoft.FSharp.Core;
using Vallavan.Folder;
using Vallavan.Syntax;
using System;
using System.Collections.Generic;
using System.Collections.Immutable;

namespace IxdaRio.ViewModel
{
    public static partial class CodeViewModels
    {
        /// <summary>
        /// Curried seven-argument function split as five then two: calling Invoke with the first
        /// five returns a ReportContainers closure that still waits for the labels accumulator and
        /// the declarations tuple accumulator, which are supplied in that order.
        /// </summary>
        [Serializable]
        internal sealed class ReportContainersFolder : OptimizedClosures.FSharpFunc<Vallavan.Semantics.SemanticAnalysis.NodePath, Folded<Property, IEnumerable<Container>>, FSharpOption<Folded<DataSet, IEnumerable<Container>>>, FSharpOption<Folded<Tuple<Property, FSharpOption<PageLayout>, FSharpOption<PageActions>, Tuple<FSharpList<VariableDeclarations>, ProcedureDeclaration, EventDeclaration, System.Collections.Immutable.ImmutableArray<Position>>, Identifier, System.Collections.Immutable.ImmutableArray<Position>>, IEnumerable<Container>>>, FSharpOption<Folded<global::Vallavan.Syntax.Rendering, IEnumerable<Container>>>, FSharpFunc<FSharpOption<Folded<Labels, IEnumerable<Container>>>, FSharpFunc<Folded<Tuple<FSharpList<VariableDeclarations>, ProcedureDeclaration, EventDeclaration, System.Collections.Immutable.ImmutableArray<Position>>, IEnumerable<Container>>, IEnumerable<Container>>>>
        {
            [global::System.Diagnostics.DebuggerNonUserCode]
            internal ReportContainersFolder()
            {
            }

            /// <summary>
            /// Computes nothing yet; it captures the five values plus this folder in a new closure,
            /// so option arguments that are None pass through unchanged and are only tested once
            /// the remaining two arguments arrive.
            /// </summary>
            [global::System.Diagnostics.DebuggerNonUserCode]
            public override global::Microsoft.FSharp.Core.FSharpFunc<global::Microsoft.FSharp.Core.FSharpOption<global::Vallavan.Folder.Folded<global::Vallavan.Syntax.Labels, global::System.Collections.Generic.IEnumerable<global::IxdaRio.ViewModel.CodeViewModels.Container>>>, global::Microsoft.FSharp.Core.FSharpFunc<global::Vallavan.Folder.Folded<global::System.Tuple<global::Microsoft.FSharp.Collections.FSharpList<global::Vallavan.Syntax.VariableDeclarations>, global::Vallavan.Syntax.ProcedureDeclaration, global::Vallavan.Syntax.EventDeclaration, global::System.Collections.Immutable.ImmutableArray<global::Vallavan.Syntax.Position>>, global::System.Collections.Generic.IEnumerable<global::IxdaRio.ViewModel.CodeViewModels.Container>>, global::System.Collections.Generic.IEnumerable<global::IxdaRio.ViewModel.CodeViewModels.Container>>> Invoke(global::Vallavan.Semantics.SemanticAnalysis.NodePath ctx, global::Vallavan.Folder.Folded<global::Vallavan.Syntax.Property, global::System.Collections.Generic.IEnumerable<global::IxdaRio.ViewModel.CodeViewModels.Container>> pacc, global::Microsoft.FSharp.Core.FSharpOption<global::Vallavan.Folder.Folded<global::Vallavan.Syntax.DataSet, global::System.Collections.Generic.IEnumerable<global::IxdaRio.ViewModel.CodeViewModels.Container>>> dsacc, global::Microsoft.FSharp.Core.FSharpOption<global::Vallavan.Folder.Folded<global::System.Tuple<global::Vallavan.Syntax.Property, global::Microsoft.FSharp.Core.FSharpOption<global::Vallavan.Syntax.PageLayout>, global::Microsoft.FSharp.Core.FSharpOption<global::Vallavan.Syntax.PageActions>, global::System.Tuple<global::Microsoft.FSharp.Collections.FSharpList<global::Vallavan.Syntax.VariableDeclarations>, global::Vallavan.Syntax.ProcedureDeclaration, global::Vallavan.Syntax.EventDeclaration, global::System.Collections.Immutable.ImmutableArray<global::Vallavan.Syntax.Position>>, global::Vallavan.Syntax.Identifier, global::System.Collections.Immutable.ImmutableArray<global::Vallavan.Syntax.Position>>, global::System.Collections.Generic.IEnumerable<global::IxdaRio.ViewModel.CodeViewModels.Container>>> rpacc, global::Microsoft.FSharp.Core.FSharpOption<global::Vallavan.Folder.Folded<global::Vallavan.Syntax.Rendering, global::System.Collections.Generic.IEnumerable<global::IxdaRio.ViewModel.CodeViewModels.Container>>> reacc)
            {
                // Every call allocates a fresh closure, so two partial applications with different
                // accumulators never share captured state.
                return new ReportContainers(this, ctx, pacc, dsacc, rpacc, reacc);
            }

            /// <summary>
            /// The folder has no fields, so one instance can be reused for every report node
            /// instead of building a new one per fold.
            /// </summary>
            internal static readonly ReportContainersFolder Instance = new ReportContainersFolder();
        }

        /// <summary>
        /// Second stage of ReportContainersFolder: holds the five captured accumulators and, given
        /// the labels and declarations accumulators, returns their results joined into one
        /// sequence.
        /// </summary>
        [Serializable]
        internal sealed class ReportContainers : OptimizedClosures.FSharpFunc<FSharpOption<Folded<Labels, IEnumerable<Container>>>, Folded<Tuple<FSharpList<VariableDeclarations>, ProcedureDeclaration, EventDeclaration, System.Collections.Immutable.ImmutableArray<Position>>, IEnumerable<Container>>, IEnumerable<Container>>
        {
            /// <summary>
            /// Link back to the folder that created this closure; hidden from debugger variable
            /// views.
            /// </summary>
            [global::System.Diagnostics.DebuggerBrowsable(global::System.Diagnostics.DebuggerBrowsableState.Never)]
            public ReportContainersFolder Folder;

            /// <summary>
            /// Node path passed to the first stage, stored as given.
            /// </summary>
            public Vallavan.Semantics.SemanticAnalysis.NodePath ctx;
            /// <summary>
            /// Property accumulator; not an option, so it is always present and its Result always
            /// starts the output sequence.
            /// </summary>
            public Folded<Property, IEnumerable<Container>> pacc;
            /// <summary>
            /// Optional data set accumulator; None, which F# represents as null, means the report
            /// has no data set part and its containers are left out.
            /// </summary>
            public FSharpOption<Folded<DataSet, IEnumerable<Container>>> dsacc;
            /// <summary>
            /// Optional accumulator for the tuple of property, optional PageLayout, optional
            /// PageActions, declarations tuple, identifier and positions; its Result is appended
            /// third when present.
            /// </summary>
            public FSharpOption<Folded<Tuple<Property, FSharpOption<PageLayout>, FSharpOption<PageActions>, Tuple<FSharpList<VariableDeclarations>, ProcedureDeclaration, EventDeclaration, System.Collections.Immutable.ImmutableArray<Position>>, Identifier, System.Collections.Immutable.ImmutableArray<Position>>, IEnumerable<Container>>> rpacc;
            /// <summary>
            /// Optional Rendering accumulator; when present its Result follows those of the
            /// property, data set and rpacc accumulators.
            /// </summary>
            public FSharpOption<Folded<global::Vallavan.Syntax.Rendering, IEnumerable<Container>>> reacc;

            /// <summary>
            /// Stores the arguments without checks; Invoke later reads pacc.Result directly, so
            /// pacc must not be null while the three option fields may be.
            /// </summary>
            [global::System.Diagnostics.DebuggerNonUserCode]
            internal ReportContainers(ReportContainersFolder folder, Vallavan.Semantics.SemanticAnalysis.NodePath ctx, Folded<Property, IEnumerable<Container>> pacc, FSharpOption<Folded<DataSet, IEnumerable<Container>>> dsacc, FSharpOption<Folded<Tuple<Property, FSharpOption<PageLayout>, FSharpOption<PageActions>, Tuple<FSharpList<VariableDeclarations>, ProcedureDeclaration, EventDeclaration, System.Collections.Immutable.ImmutableArray<Position>>, Identifier, System.Collections.Immutable.ImmutableArray<Position>>, IEnumerable<Container>>> rpacc, FSharpOption<Folded<global::Vallavan.Syntax.Rendering, IEnumerable<Container>>> reacc)
            {
                this.Folder = folder;
                this.ctx = ctx;
                this.pacc = pacc;
                this.dsacc = dsacc;
                this.rpacc = rpacc;
                this.reacc = reacc;
            }

            /// <summary>
            /// Builds the result as property, data set, rpacc, rendering, labels, then declarations
            /// containers, skipping each absent option. Example: pacc yields [A], dsacc is None,
            /// rpacc yields [B], reacc is None, lsacc yields [C], cacc yields [D]; the steps give
            /// [A], then [A,B], then [A,B,C], and the return gives [A,B,C,D].
            /// </summary>
            public override IEnumerable<Container> Invoke(FSharpOption<Folded<Labels, IEnumerable<Container>>> lsacc, Folded<Tuple<FSharpList<VariableDeclarations>, ProcedureDeclaration, EventDeclaration, System.Collections.Immutable.ImmutableArray<Position>>, IEnumerable<Container>> cacc)
            {
                // Seed with the property containers so the mandatory part comes first whatever
                // else is missing.
                IEnumerable<Container> containers = this.pacc.Result;

                // Null is how an F# None arrives here; Value is read only after this test, since
                // reading it on null would throw NullReferenceException.
                if (!ReferenceEquals(this.dsacc, null))
                    containers = SeqModule.Append<Container>(containers, this.dsacc.Value.Result);

                // Same None test for rpacc, keeping its containers after the data set ones.
                if (!ReferenceEquals(this.rpacc, null))
                    containers = SeqModule.Append<Container>(containers, this.rpacc.Value.Result);

                // Rendering containers are appended after rpacc's when that option is present.
                if (!ReferenceEquals(this.reacc, null))
                    containers = SeqModule.Append<Container>(containers, this.reacc.Value.Result);

                // Unlike the other options, lsacc comes from this second-stage call rather than
                // from the captured fields, but it is tested for None the same way.
                if (!ReferenceEquals(lsacc, null))
                    containers = SeqModule.Append<Container>(containers, lsacc.Value.Result);

                // The declarations accumulator is not optional, so its containers always close the
                // sequence. Seq.append is lazy: nothing is enumerated until the caller iterates,
                // and each iteration re-enumerates every underlying Result.
                return SeqModule.Append<Container>(containers, cacc.Result);
            }
        }

        /// <summary>
        /// Five-argument function for a report body: given a node path, an id, a name, the folded
        /// body accumulator and positions, it yields the body accumulator's container sequence.
        /// </summary>
        [Serializable]
        internal sealed class ReportBodyContainers : OptimizedClosures.FSharpFunc<Vallavan.Semantics.SemanticAnalysis.NodePath, int, string, Folded<Tuple<Property, FSharpOption<DataSet>, FSharpOption<Tuple<Property, FSharpOption<PageLayout>, FSharpOption<PageActions>, Tuple<FSharpList<VariableDeclarations>, ProcedureDeclaration, EventDeclaration, System.Collections.Immutable.ImmutableArray<Position>>, Identifier, System.Collections.Immutable.ImmutableArray<Position>>>, FSharpOption<global::Vallavan.Syntax.Rendering>, FSharpOption<Labels>, Tuple<FSharpList<VariableDeclarations>, ProcedureDeclaration, EventDeclaration, System.Collections.Immutable.ImmutableArray<Position>>>, IEnumerable<Container>>, System.Collections.Immutable.ImmutableArray<Position>, IEnumerable<Container>>
        {
            [global::System.Diagnostics.DebuggerNonUserCode]
            internal ReportBodyContainers()
            {
            }

            /// <summary>
            /// rbacc already covers the body's property, data set, rpacc-style tuple, rendering,
            /// labels and declarations parts, so its Result is the complete answer; ctx, id, name
            /// and p do not change the output.
            /// </summary>
            public override IEnumerable<Container> Invoke(Vallavan.Semantics.SemanticAnalysis.NodePath ctx, int id, string name, Folded<Tuple<Property, FSharpOption<DataSet>, FSharpOption<Tuple<Property, FSharpOption<PageLayout>, FSharpOption<PageActions>, Tuple<FSharpList<VariableDeclarations>, ProcedureDeclaration, EventDeclaration, System.Collections.Immutable.ImmutableArray<Position>>, Identifier, System.Collections.Immutable.ImmutableArray<Position>>>, FSharpOption<global::Vallavan.Syntax.Rendering>, FSharpOption<Labels>, Tuple<FSharpList<VariableDeclarations>, ProcedureDeclaration, EventDeclaration, System.Collections.Immutable.ImmutableArray<Position>>>, IEnumerable<Container>> rbacc, System.Collections.Immutable.ImmutableArray<Position> p)
            {
                // Returned as is, without copying or enumerating, so laziness of the accumulated
                // sequence is preserved for the caller.
                return rbacc.Result;
            }

            /// <summary>
            /// Stateless, so this single shared instance serves every report body.
            /// </summary>
            internal static readonly ReportBodyContainers Instance = new ReportBodyContainers();
        }

        /// <summary>
        /// Same two-stage shape as ReportContainersFolder, but for report extensions: the second
        /// accumulator holds DataSetChanges, and the third is built around optional
        /// PageExtensionLayout and PageExtensionActions instead of PageLayout and PageActions.
        /// </summary>
        [Serializable]
        internal sealed class ReportExtensionContainersFolder : OptimizedClosures.FSharpFunc<Vallavan.Semantics.SemanticAnalysis.NodePath, Folded<Property, IEnumerable<Container>>, FSharpOption<Folded<DataSetChanges, IEnumerable<Container>>>, FSharpOption<Folded<Tuple<Property, FSharpOption<PageExtensionLayout>, FSharpOption<PageExtensionActions>, Tuple<FSharpList<VariableDeclarations>, ProcedureDeclaration, EventDeclaration, System.Collections.Immutable.ImmutableArray<Position>>, Identifier, System.Collections.Immutable.ImmutableArray<Position>>, IEnumerable<Container>>>, FSharpOption<Folded<global::Vallavan.Syntax.Rendering, IEnumerable<Container>>>, FSharpFunc<FSharpOption<Folded<Labels, IEnumerable<Container>>>, FSharpFunc<Folded<Tuple<FSharpList<VariableDeclarations>, ProcedureDeclaration, EventDeclaration, System.Collections.Immutable.ImmutableArray<Position>>, IEnumerable<Container>>, IEnumerable<Container>>>>
        {
            [global::System.Diagnostics.DebuggerNonUserCode]
            internal ReportExtensionContainersFolder()
            {
            }

            /// <summary>
            /// Like the report folder, only captures the five values and this folder in a new
            /// closure; none of the option arguments is inspected at this stage.
            /// </summary>
            [global::System.Diagnostics.DebuggerNonUserCode]
            public override global::Microsoft.FSharp.Core.FSharpFunc<global::Microsoft.FSharp.Core.FSharpOption<global::Vallavan.Folder.Folded<global::Vallavan.Syntax.Labels, global::System.Collections.Generic.IEnumerable<global::IxdaRio.ViewModel.CodeViewModels.Container>>>, global::Microsoft.FSharp.Core.FSharpFunc<global::Vallavan.Folder.Folded<global::System.Tuple<global::Microsoft.FSharp.Collections.FSharpList<global::Vallavan.Syntax.VariableDeclarations>, global::Vallavan.Syntax.ProcedureDeclaration, global::Vallavan.Syntax.EventDeclaration, global::System.Collections.Immutable.ImmutableArray<global::Vallavan.Syntax.Position>>, global::System.Collections.Generic.IEnumerable<global::IxdaRio.ViewModel.CodeViewModels.Container>>, global::System.Collections.Generic.IEnumerable<global::IxdaRio.ViewModel.CodeViewModels.Container>>> Invoke(global::Vallavan.Semantics.SemanticAnalysis.NodePath ctx, global::Vallavan.Folder.Folded<global::Vallavan.Syntax.Property, global::System.Collections.Generic.IEnumerable<global::IxdaRio.ViewModel.CodeViewModels.Container>> pacc, global::Microsoft.FSharp.Core.FSharpOption<global::Vallavan.Folder.Folded<global::Vallavan.Syntax.DataSetChanges, global::System.Collections.Generic.IEnumerable<global::IxdaRio.ViewModel.CodeViewModels.Container>>> dscacc, global::Microsoft.FSharp.Core.FSharpOption<global::Vallavan.Folder.Folded<global::System.Tuple<global::Vallavan.Syntax.Property, global::Microsoft.FSharp.Core.FSharpOption<global::Vallavan.Syntax.PageExtensionLayout>, global::Microsoft.FSharp.Core.FSharpOption<global::Vallavan.Syntax.PageExtensionActions>, global::System.Tuple<global::Microsoft.FSharp.Collections.FSharpList<global::Vallavan.Syntax.VariableDeclarations>, global::Vallavan.Syntax.ProcedureDeclaration, global::Vallavan.Syntax.EventDeclaration, global::System.Collections.Immutable.ImmutableArray<global::Vallavan.Syntax.Position>>, global::Vallavan.Syntax.Identifier, global::System.Collections.Immutable.ImmutableArray<global::Vallavan.Syntax.Position>>, global::System.Collections.Generic.IEnumerable<global::IxdaRio.ViewModel.CodeViewModels.Container>>> rpeacc, global::Microsoft.FSharp.Core.FSharpOption<global::Vallavan.Folder.Folded<global::Vallavan.Syntax.Rendering, global::System.Collections.Generic.IEnumerable<global::IxdaRio.ViewModel.CodeViewModels.Container>>> reacc)
            {
                // The resulting closure still needs the labels and declarations accumulators,
                // supplied in that order.
                return new ReportExtensionContainers(this, ctx, pacc, dscacc, rpeacc, reacc);
            }

            /// <summary>
            /// The folder holds no fields, so one shared instance is reused for every report
            /// extension node.
            /// </summary>
            internal static readonly ReportExtensionContainersFolder Instance = new ReportExtensionContainersFolder();
        }

        [Serializable]
        internal sealed partial class ReportExtensionContainers : OptimizedClosures.FSharpFunc<FSharpOption<Folded<Labels, IEnumerable<Container>>>, Folded<Tuple<FSharpList<VariableDeclarations>, ProcedureDeclaration, EventDeclaration, System.Collections.Immutable.ImmutableArray<Position>>, IEnumerable<Container>>, IEnumerable<Container>>
        {
            /// <summary>
            /// Link back to the folder that produced this closure; hidden from debugger variable
            /// views.
            /// </summary>
            [global::System.Diagnostics.DebuggerBrowsable(global::System.Diagnostics.DebuggerBrowsableState.Never)]
            public ReportExtensionContainersFolder Folder;

            /// <summary>
            /// Node path given to the first stage, stored unchanged.
            /// </summary>
            public Vallavan.Semantics.SemanticAnalysis.NodePath ctx;
            /// <summary>
            /// Property accumulator; not an option, so it is expected to be present on every
            /// extension.
            /// </summary>
            public Folded<Property, IEnumerable<Container>> pacc;
            /// <summary>
            /// Optional accumulator over DataSetChanges; None arrives as null when the extension
            /// has no data set changes.
            /// </summary>
            public FSharpOption<Folded<DataSetChanges, IEnumerable<Container>>> dscacc;
            /// <summary>
            /// Optional accumulator for the tuple of property, optional PageExtensionLayout,
            /// optional PageExtensionActions, declarations tuple, identifier and positions.
            /// </summary>
            public FSharpOption<Folded<Tuple<Property, FSharpOption<PageExtensionLayout>, FSharpOption<PageExtensionActions>, Tuple<FSharpList<VariableDeclarations>, ProcedureDeclaration, EventDeclaration, System.Collections.Immutable.ImmutableArray<Position>>, Identifier, System.Collections.Immutable.ImmutableArray<Position>>, IEnumerable<Container>>> rpeacc;
            /// <summary>
            /// Optional Rendering accumulator, of the same type as the one captured for plain
            /// reports.
            /// </summary>
            public FSharpOption<Folded<global::Vallavan.Syntax.Rendering, IEnumerable<Container>>> reacc;

            /// <summary>
            /// Only stores the arguments; nothing is validated here, so null option fields are kept
            /// as None values.
            /// </summary>
            [global::System.Diagnostics.DebuggerNonUserCode]
            internal ReportExtensionContainers(ReportExtensionContainersFolder folder, Vallavan.Semantics.SemanticAnalysis.NodePath ctx, Folded<Property, IEnumerable<Container>> pacc, FSharpOption<Folded<DataSetChanges, IEnumerable<Container>>> dscacc, FSharpOption<Folded<Tuple<Property, FSharpOption<PageExtensionLayout>, FSharpOption<PageExtensionActions>, Tuple<FSharpList<VariableDeclarations>, ProcedureDeclaration, EventDeclaration, System.Collections.Immutable.ImmutableArray<Position>>, Identifier, System.Collections.Immutable.ImmutableArray<Position>>, IEnumerable<Container>>> rpeacc, FSharpOption<Folded<global::Vallavan.Syntax.Rendering, IEnumerable<Container>>> reacc)
            {
                this.Folder = folder;
                this.ctx = ctx;
                this.pacc = pacc;
                this.dscacc = dscacc;
                this.rpeacc = rpeacc;
                this.reacc = reacc;
            }
        }
    }
}
