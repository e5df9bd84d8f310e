/*
 * Supplies the fold callbacks that a fold over page, page extension, customization and report
 * bodies calls for each kind of object, each written as an F# function object so the fold can call
 * it curried or with all arguments at once. None of them adds any data. Each either passes on the
 * unit result already held in the folded value it receives, or returns null, which is how the F#
 * unit value appears to C#. PageExtensionParts, PageExtensionBody and ReportParts work in two
 * stages: they capture their first arguments in a new closure object, and only calling that
 * closure with the remaining arguments finishes the step. The static Instance fields give callers
 * one shared object for each stateless callback.
 */
using System;
using System.Collections.Immutable;

using Microsoft.FSharp.Collections;
using Microsoft.FSharp.Core;

using Vallavan.Syntax;
using Vallavan.Folder;

namespace Vallavan.Semantics
{
    public static partial class FindUsages
    {
        internal sealed partial class IgnoreCodeBlock : FSharpFunc<Folded<Tuple<FSharpList<VariableDeclarations>, ProcedureDeclaration, EventDeclaration, ImmutableArray<Position>>, Unit>, Unit>
        {
            /// <summary>
            /// Receives the folded code section (variable declarations, procedure, event and
            /// positions) and returns null as the unit result without reading cacc, so nothing from
            /// the code section reaches the caller.
            /// </summary>
            public override Unit Invoke(Folded<Tuple<FSharpList<VariableDeclarations>, ProcedureDeclaration, EventDeclaration, ImmutableArray<Position>>, Unit> cacc)
            {
                return null;
            }
        }

        /// <summary>
        /// Takes all five arguments in one call; the OptimizedClosures base class from FSharp.Core
        /// routes curried, one-at-a-time application to this same Invoke.
        /// </summary>
        [Serializable]
        internal sealed class PageBody : OptimizedClosures.FSharpFunc<
            SemanticAnalysis.NodePath,
            int,
            string,
            Folded<Tuple<Property, FSharpOption<PageLayout>, FSharpOption<PageActions>, FSharpOption<PageViews>, Tuple<FSharpList<VariableDeclarations>, ProcedureDeclaration, EventDeclaration, ImmutableArray<Position>>>, Unit>,
            ImmutableArray<Position>,
            Unit>
        {
            internal PageBody()
            {
            }

            public override Unit Invoke(
                SemanticAnalysis.NodePath ctx,
                int id,
                string name,
                Folded<Tuple<Property, FSharpOption<PageLayout>, FSharpOption<PageActions>, FSharpOption<PageViews>, Tuple<FSharpList<VariableDeclarations>, ProcedureDeclaration, EventDeclaration, ImmutableArray<Position>>>, Unit> pbacc,
                ImmutableArray<Position> p)
            {
                // Only the accumulated result of the whole page body is passed on. The node path,
                // id, name and positions are ignored, so the page yields exactly what folding its
                // properties, layout, actions, views and code produced.
                return pbacc.Result;
            }

            /// <summary>
            /// The class has no fields, so this single object can serve every call.
            /// </summary>
            internal static readonly PageBody Instance = new PageBody();
        }

        /// <summary>
        /// Its signature ends in a function rather than Unit: the fold first supplies the five
        /// extension parts, and the code section arrives in a separate, later call.
        /// </summary>
        [Serializable]
        internal sealed class PageExtensionParts : OptimizedClosures.FSharpFunc<
            SemanticAnalysis.NodePath,
            Folded<Property, Unit>,
            FSharpOption<Folded<PageExtensionLayout, Unit>>,
            FSharpOption<Folded<PageExtensionActions, Unit>>,
            FSharpOption<Folded<PageExtensionViews, Unit>>,
            FSharpFunc<Folded<Tuple<FSharpList<VariableDeclarations>, ProcedureDeclaration, EventDeclaration, ImmutableArray<Position>>, Unit>, Unit>>
        {
            internal PageExtensionParts()
            {
            }

            public override FSharpFunc<Folded<Tuple<FSharpList<VariableDeclarations>, ProcedureDeclaration, EventDeclaration, ImmutableArray<Position>>, Unit>, Unit> Invoke(
                SemanticAnalysis.NodePath ctx,
                Folded<Property, Unit> pacc,
                FSharpOption<Folded<PageExtensionLayout, Unit>> pelaccOpt,
                FSharpOption<Folded<PageExtensionActions, Unit>> peaaccOpt,
                FSharpOption<Folded<PageExtensionViews, Unit>> pvaccOpt)
            {
                // Captures this instance and every argument in a new closure; none of the parts is
                // read here, only stored for the later call that supplies the code section.
                return new PageExtensionCode(this, ctx, pacc, pelaccOpt, peaaccOpt, pvaccOpt);
            }

            internal static readonly PageExtensionParts Instance = new PageExtensionParts();
        }

        [Serializable]
        internal sealed class PageExtensionCode : FSharpFunc<Folded<Tuple<FSharpList<VariableDeclarations>, ProcedureDeclaration, EventDeclaration, ImmutableArray<Position>>, Unit>, Unit>
        {
            /// <summary>
            /// Back-reference to the PageExtensionParts object that created this closure.
            /// </summary>
            public PageExtensionParts parent;
            /// <summary>
            /// These fields hold the arguments of PageExtensionParts.Invoke unchanged, ready for
            /// the second stage.
            /// </summary>
            public SemanticAnalysis.NodePath ctx;
            public Folded<Property, Unit> pacc;
            public FSharpOption<Folded<PageExtensionLayout, Unit>> pelaccOpt;
            public FSharpOption<Folded<PageExtensionActions, Unit>> peaaccOpt;
            public FSharpOption<Folded<PageExtensionViews, Unit>> pvaccOpt;

            internal PageExtensionCode(
                PageExtensionParts parent,
                SemanticAnalysis.NodePath ctx,
                Folded<Property, Unit> pacc,
                FSharpOption<Folded<PageExtensionLayout, Unit>> pelaccOpt,
                FSharpOption<Folded<PageExtensionActions, Unit>> peaaccOpt,
                FSharpOption<Folded<PageExtensionViews, Unit>> pvaccOpt)
            {
                this.parent = parent;
                this.ctx = ctx;
                this.pacc = pacc;
                this.pelaccOpt = pelaccOpt;
                this.peaaccOpt = peaaccOpt;
                this.pvaccOpt = pvaccOpt;
            }

            /// <summary>
            /// Completes the two-stage call. Both the captured extension parts and the code section
            /// are ignored, and null is returned as the unit result.
            /// </summary>
            public override Unit Invoke(Folded<Tuple<FSharpList<VariableDeclarations>, ProcedureDeclaration, EventDeclaration, ImmutableArray<Position>>, Unit> cacc)
            {
                return null;
            }
        }

        /// <summary>
        /// Splits the page extension body fold into two stages: five arguments here, and the
        /// positions later through the PageExtensionBodyAt closure this returns.
        /// </summary>
        [Serializable]
        internal sealed class PageExtensionBody : OptimizedClosures.FSharpFunc<
            SemanticAnalysis.NodePath,
            int,
            string,
            ObjectReference,
            Folded<Tuple<Property, FSharpOption<PageExtensionLayout>, FSharpOption<PageExtensionActions>, FSharpOption<PageExtensionViews>, Tuple<FSharpList<VariableDeclarations>, ProcedureDeclaration, EventDeclaration, ImmutableArray<Position>>>, Unit>,
            FSharpFunc<ImmutableArray<Position>, Unit>>
        {
            internal PageExtensionBody()
            {
            }

            public override FSharpFunc<ImmutableArray<Position>, Unit> Invoke(
                SemanticAnalysis.NodePath ctx,
                int id,
                string name,
                ObjectReference oref,
                Folded<Tuple<Property, FSharpOption<PageExtensionLayout>, FSharpOption<PageExtensionActions>, FSharpOption<PageExtensionViews>, Tuple<FSharpList<VariableDeclarations>, ProcedureDeclaration, EventDeclaration, ImmutableArray<Position>>>, Unit> pebacc)
            {
                // Defers the result: pebacc.Result is not read here but only when the returned
                // closure is called with the positions.
                return new PageExtensionBodyAt(this, ctx, id, name, oref, pebacc);
            }

            internal static readonly PageExtensionBody Instance = new PageExtensionBody();
        }

        /// <summary>
        /// Second stage of PageExtensionBody, holding its five arguments until the positions are
        /// supplied.
        /// </summary>
        [Serializable]
        internal sealed class PageExtensionBodyAt : FSharpFunc<ImmutableArray<Position>, Unit>
        {
            /// <summary>
            /// Back-reference to the PageExtensionBody object that created this closure.
            /// </summary>
            public PageExtensionBody parent;
            public SemanticAnalysis.NodePath ctx;
            public int id;
            public string name;
            public ObjectReference oref;
            public Folded<Tuple<Property, FSharpOption<PageExtensionLayout>, FSharpOption<PageExtensionActions>, FSharpOption<PageExtensionViews>, Tuple<FSharpList<VariableDeclarations>, ProcedureDeclaration, EventDeclaration, ImmutableArray<Position>>>, Unit> pebacc;

            internal PageExtensionBodyAt(
                PageExtensionBody parent,
                SemanticAnalysis.NodePath ctx,
                int id,
                string name,
                ObjectReference oref,
                Folded<Tuple<Property, FSharpOption<PageExtensionLayout>, FSharpOption<PageExtensionActions>, FSharpOption<PageExtensionViews>, Tuple<FSharpList<VariableDeclarations>, ProcedureDeclaration, EventDeclaration, ImmutableArray<Position>>>, Unit> pebacc)
            {
                this.parent = parent;
                this.ctx = ctx;
                this.id = id;
                this.name = name;
                this.oref = oref;
                this.pebacc = pebacc;
            }

            /// <summary>
            /// The positions are ignored, so the outcome depends only on the captured pebacc.
            /// </summary>
            public override Unit Invoke(ImmutableArray<Position> p)
            {
                // Returns the accumulated result of the folded extension body, the same way
                // PageBody does for a page, once both stages have run.
                return pebacc.Result;
            }
        }

        /// <summary>
        /// Takes the same five extension parts as PageExtensionParts but in a single call, with no
        /// pending code section, and ends in Unit.
        /// </summary>
        [Serializable]
        internal sealed class PageExtensionPartsResult : OptimizedClosures.FSharpFunc<
            SemanticAnalysis.NodePath,
            Folded<Property, Unit>,
            FSharpOption<Folded<PageExtensionLayout, Unit>>,
            FSharpOption<Folded<PageExtensionActions, Unit>>,
            FSharpOption<Folded<PageExtensionViews, Unit>>,
            Unit>
        {
            internal PageExtensionPartsResult()
            {
            }

            public override Unit Invoke(
                SemanticAnalysis.NodePath ctx,
                Folded<Property, Unit> pacc,
                FSharpOption<Folded<PageExtensionLayout, Unit>> pelaccOpt,
                FSharpOption<Folded<PageExtensionActions, Unit>> peaaccOpt,
                FSharpOption<Folded<PageExtensionViews, Unit>> pvaccOpt)
            {
                // Reads the property result and discards it, so anything that happens on reading
                // that value happens before returning. The layout, actions and views options are
                // never opened.
                _ = pacc.Result;
                // The unit result is null no matter what the parts contain.
                return null;
            }

            internal static readonly PageExtensionPartsResult Instance = new PageExtensionPartsResult();
        }

        /// <summary>
        /// Folds a customization body in one call of five arguments; unlike PageExtensionBody it
        /// has no code tuple in its folded value and no second stage.
        /// </summary>
        [Serializable]
        internal sealed class CustomizationBody : OptimizedClosures.FSharpFunc<
            SemanticAnalysis.NodePath,
            string,
            ObjectReference,
            Folded<Tuple<Property, FSharpOption<PageExtensionLayout>, FSharpOption<PageExtensionActions>, FSharpOption<PageExtensionViews>>, Unit>,
            ImmutableArray<Position>,
            Unit>
        {
            internal CustomizationBody()
            {
            }

            public override Unit Invoke(
                SemanticAnalysis.NodePath ctx,
                string name,
                ObjectReference @ref,
                Folded<Tuple<Property, FSharpOption<PageExtensionLayout>, FSharpOption<PageExtensionActions>, FSharpOption<PageExtensionViews>>, Unit> cbacc,
                ImmutableArray<Position> p)
            {
                // Passes on the accumulated result of the customization body and ignores the name,
                // object reference and positions.
                return cbacc.Result;
            }

            internal static readonly CustomizationBody Instance = new CustomizationBody();
        }

        /// <summary>
        /// Takes five report parts and returns a function of the labels option, which in turn takes
        /// the code section; ReportCode covers both remaining steps as one two-argument closure.
        /// </summary>
        [Serializable]
        internal sealed class ReportParts : OptimizedClosures.FSharpFunc<
            SemanticAnalysis.NodePath,
            Folded<Property, Unit>,
            FSharpOption<Folded<DataSet, Unit>>,
            FSharpOption<Folded<Tuple<Property, FSharpOption<PageLayout>, FSharpOption<PageActions>, Tuple<FSharpList<VariableDeclarations>, ProcedureDeclaration, EventDeclaration, ImmutableArray<Position>>, Identifier, ImmutableArray<Position>>, Unit>>,
            FSharpOption<Folded<Rendering, Unit>>,
            FSharpFunc<FSharpOption<Folded<Labels, Unit>>, FSharpFunc<Folded<Tuple<FSharpList<VariableDeclarations>, ProcedureDeclaration, EventDeclaration, ImmutableArray<Position>>, Unit>, Unit>>>
        {
            internal ReportParts()
            {
            }

            public override FSharpFunc<FSharpOption<Folded<Labels, Unit>>, FSharpFunc<Folded<Tuple<FSharpList<VariableDeclarations>, ProcedureDeclaration, EventDeclaration, ImmutableArray<Position>>, Unit>, Unit>> Invoke(
                SemanticAnalysis.NodePath ctx,
                Folded<Property, Unit> pacc,
                FSharpOption<Folded<DataSet, Unit>> dsacc,
                FSharpOption<Folded<Tuple<Property, FSharpOption<PageLayout>, FSharpOption<PageActions>, Tuple<FSharpList<VariableDeclarations>, ProcedureDeclaration, EventDeclaration, ImmutableArray<Position>>, Identifier, ImmutableArray<Position>>, Unit>> rpacc,
                FSharpOption<Folded<Rendering, Unit>> reacc)
            {
                // Captures this instance and every argument; the labels and code section are
                // supplied later to the returned ReportCode.
                return new ReportCode(this, ctx, pacc, dsacc, rpacc, reacc);
            }

            internal static readonly ReportParts Instance = new ReportParts();
        }

        /// <summary>
        /// Second stage of ReportParts. As an OptimizedClosures two-argument function it can take
        /// the labels and code section together or one after the other.
        /// </summary>
        [Serializable]
        internal sealed class ReportCode : OptimizedClosures.FSharpFunc<
            FSharpOption<Folded<Labels, Unit>>,
            Folded<Tuple<FSharpList<VariableDeclarations>, ProcedureDeclaration, EventDeclaration, ImmutableArray<Position>>, Unit>,
            Unit>
        {
            /// <summary>
            /// Back-reference to the ReportParts object that created this closure; the other fields
            /// hold its arguments unchanged.
            /// </summary>
            public ReportParts parent;
            public SemanticAnalysis.NodePath ctx;
            public Folded<Property, Unit> pacc;
            public FSharpOption<Folded<DataSet, Unit>> dsacc;
            public FSharpOption<Folded<Tuple<Property, FSharpOption<PageLayout>, FSharpOption<PageActions>, Tuple<FSharpList<VariableDeclarations>, ProcedureDeclaration, EventDeclaration, ImmutableArray<Position>>, Identifier, ImmutableArray<Position>>, Unit>> rpacc;
            public FSharpOption<Folded<Rendering, Unit>> reacc;

            internal ReportCode(
                ReportParts parent,
                SemanticAnalysis.NodePath ctx,
                Folded<Property, Unit> pacc,
                FSharpOption<Folded<DataSet, Unit>> dsacc,
                FSharpOption<Folded<Tuple<Property, FSharpOption<PageLayout>, FSharpOption<PageActions>, Tuple<FSharpList<VariableDeclarations>, ProcedureDeclaration, EventDeclaration, ImmutableArray<Position>>, Identifier, ImmutableArray<Position>>, Unit>> rpacc,
                FSharpOption<Folded<Rendering, Unit>> reacc)
            {
                this.parent = parent;
                this.ctx = ctx;
                this.pacc = pacc;
                this.dsacc = dsacc;
                this.rpacc = rpacc;
                this.reacc = reacc;
            }

            /// <summary>
            /// The captured report parts, the labels option and the code section are all ignored.
            /// </summary>
            public override Unit Invoke(
                FSharpOption<Folded<Labels, Unit>> lsacc,
                Folded<Tuple<FSharpList<VariableDeclarations>, ProcedureDeclaration, EventDeclaration, ImmutableArray<Position>>, Unit> cacc)
            {
                // Returns null as the unit result, so a report adds nothing beyond what its parts
                // were folded into.
                return null;
            }
        }
    }
}
