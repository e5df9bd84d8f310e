/*
 * Combines the results of a fold over object declarations into sequences of name-resolution
 * results, using one small F# function object for each kind of node. Each callback receives its
 * already-folded children as Folded values and reads only their Result, so these types just select
 * or concatenate and never resolve a name themselves. The page and page extension callbacks are
 * curried: a shared factory takes five arguments and returns a function waiting for the analysis
 * views, which in turn builds a folder that waits for the code block before concatenating.
 * Context, ids, names, references and positions are accepted to fit the fold's signatures, but no
 * Invoke here reads them.
 */
using Vallavan.Semantics;
using Vallavan.Syntax;
using Microsoft.FSharp.Core;
using Microsoft.FSharp.Collections;
using System.Collections.Generic;
using System.Collections.Immutable;
using System.Linq;
using System;

using static Vallavan.Semantics.SemanticAnalysis;
using Vallavan.Folder;

using Positions = System.Collections.Immutable.ImmutableArray<Vallavan.Syntax.Position>;

namespace IxdaRio.Reporting
{
    public static partial class NameResolutionReport
    {
        /// <summary>
        /// F# function from positions to results for an object whose folded body is already held in
        /// cbacc; positions play no part in what it returns.
        /// </summary>
        [Serializable]
        internal sealed class ResultClosure : Microsoft.FSharp.Core.FSharpFunc<Positions, IEnumerable<NameResolutionResult>>
        {
            /// <summary>
            /// Only stores its arguments; nothing is read from cbacc until Invoke runs.
            /// </summary>
            [System.Diagnostics.DebuggerNonUserCode]
            internal ResultClosure(ObjectReferenceResolverFactory a, Vallavan.Semantics.SemanticAnalysis.NodePath ctx, int id, string name, Microsoft.FSharp.Collections.FSharpList<Vallavan.Syntax.ObjectReference> interfaces, Folded<Tuple<Property, Tuple<FSharpList<Vallavan.Syntax.VariableDeclarations>, ProcedureDeclaration, EventDeclaration, Positions>>, IEnumerable<NameResolutionResult>> cbacc)
            {
                // Owner is the factory instance that created this function.
                Owner = a;
                this.ctx = ctx;
                this.id = id;
                this.name = name;
                this.interfaces = interfaces;
                this.cbacc = cbacc;
            }
            [System.Diagnostics.DebuggerBrowsable(System.Diagnostics.DebuggerBrowsableState.Never)]
            public ObjectReferenceResolverFactory Owner;
            public Vallavan.Semantics.SemanticAnalysis.NodePath ctx;
            public int id;
            public string name;
            public FSharpList<ObjectReference> interfaces;
            /// <summary>
            /// Folded body: a property paired with variable declarations, a procedure, an event and
            /// positions; only its Result is read.
            /// </summary>
            public Folded<Tuple<Property, Tuple<FSharpList<Vallavan.Syntax.VariableDeclarations>, ProcedureDeclaration, EventDeclaration, Positions>>, IEnumerable<NameResolutionResult>> cbacc;
            public override IEnumerable<NameResolutionResult> Invoke(Positions p)
            {
                // Every call returns cbacc.Result whatever p holds, so two calls with different
                // positions give the same results.
                return cbacc.Result;
            }
        }
        /// <summary>
        /// Three-argument fold callback that merges a node's property results with its procedure
        /// results.
        /// </summary>
        [Serializable]
        internal sealed class ObjectProcedureFolder : Microsoft.FSharp.Core.OptimizedClosures.FSharpFunc<NodePath, Folded<Property, IEnumerable<NameResolutionResult>>, Folded<ProcedureDeclaration, IEnumerable<NameResolutionResult>>, IEnumerable<NameResolutionResult>>
        {
            [System.Diagnostics.DebuggerNonUserCode]
            internal ObjectProcedureFolder()
            {
            }
            /// <summary>
            /// Holds no state, so this one shared instance can serve every call.
            /// </summary>
            internal static readonly ObjectProcedureFolder AppendInstance = new ObjectProcedureFolder();
            public override IEnumerable<NameResolutionResult> Invoke(NodePath ctx, Folded<Property, IEnumerable<NameResolutionResult>> pacc, Folded<ProcedureDeclaration, IEnumerable<NameResolutionResult>> pdacc)
            {
                // Seq.append puts property results first, then procedure results; the combined
                // sequence is lazy, so neither input is enumerated here.
                return SeqModule.Append(pacc.Result, pdacc.Result);
            }
        }
        /// <summary>
        /// Fold callback for an interface: the extended name and the reference list are accepted,
        /// but only the folded body's results are returned.
        /// </summary>
        [Serializable]
        internal sealed class InterfaceResultSelector : Microsoft.FSharp.Core.OptimizedClosures.FSharpFunc<NodePath, string, FSharpList<ObjectReference>, Folded<Tuple<Property, ProcedureDeclaration>, IEnumerable<NameResolutionResult>>, Positions, IEnumerable<NameResolutionResult>>
        {
            [System.Diagnostics.DebuggerNonUserCode]
            internal InterfaceResultSelector()
            {
            }
            /// <summary>
            /// Holds no state, so a single shared instance is enough.
            /// </summary>
            internal static readonly InterfaceResultSelector ResultInstance = new InterfaceResultSelector();
            public override IEnumerable<NameResolutionResult> Invoke(NodePath ctx, string extends, FSharpList<ObjectReference> name, Folded<Tuple<Property, ProcedureDeclaration>, IEnumerable<NameResolutionResult>> ibacc, Positions p)
            {
                // With a body that folded to three results, those same three are returned,
                // whatever ctx, extends, name or p contain.
                return ibacc.Result;
            }
        }
        /// <summary>
        /// Page callback of total arity seven: Invoke takes the first five arguments (context,
        /// properties and three optional page sections) and returns a function still waiting for
        /// the analysis views and then the code block.
        /// </summary>
        [Serializable]
        internal sealed class ObjectPageFolder : Microsoft.FSharp.Core.OptimizedClosures.FSharpFunc<NodePath, Folded<Property, IEnumerable<NameResolutionResult>>, FSharpOption<Folded<PageLayout, IEnumerable<NameResolutionResult>>>, FSharpOption<Folded<PageActions, IEnumerable<NameResolutionResult>>>, FSharpOption<Folded<PageViews, IEnumerable<NameResolutionResult>>>, FSharpFunc<FSharpOption<Folded<AnalysisViews, IEnumerable<NameResolutionResult>>>, FSharpFunc<Folded<Tuple<FSharpList<VariableDeclarations>, ProcedureDeclaration, EventDeclaration, Positions>, IEnumerable<NameResolutionResult>>, IEnumerable<NameResolutionResult>>>>
        {
            [System.Diagnostics.DebuggerNonUserCode]
            internal ObjectPageFolder()
            {
            }
            /// <summary>
            /// Holds no state; the captured values live in the PageResultFolder built later, not in
            /// this instance.
            /// </summary>
            internal static readonly ObjectPageFolder CreateInstance = new ObjectPageFolder();
            [System.Diagnostics.DebuggerNonUserCode]
            public override FSharpFunc<FSharpOption<Folded<AnalysisViews, IEnumerable<NameResolutionResult>>>, FSharpFunc<Folded<Tuple<FSharpList<VariableDeclarations>, ProcedureDeclaration, EventDeclaration, Positions>, IEnumerable<NameResolutionResult>>, IEnumerable<NameResolutionResult>>> Invoke(NodePath ctx, Folded<Property, IEnumerable<NameResolutionResult>> pacc, FSharpOption<Folded<PageLayout, IEnumerable<NameResolutionResult>>> placc, FSharpOption<Folded<PageActions, IEnumerable<NameResolutionResult>>> paacc, FSharpOption<Folded<PageViews, IEnumerable<NameResolutionResult>>> pvacc)
            {
                // FromConverter wraps the lambda as an F# function, so supplying avacc captures
                // all six values in a PageResultFolder; no result sequence exists until that
                // folder receives the code block.
                return FSharpFunc<FSharpOption<Folded<AnalysisViews, IEnumerable<NameResolutionResult>>>, FSharpFunc<Folded<Tuple<FSharpList<VariableDeclarations>, ProcedureDeclaration, EventDeclaration, Positions>, IEnumerable<NameResolutionResult>>, IEnumerable<NameResolutionResult>>>.FromConverter(avacc => new PageResultFolder(this, ctx, pacc, placc, paacc, pvacc, avacc));
            }
        }
        /// <summary>
        /// Last stage of the page callback: holds every section folded so far and concatenates them
        /// once the code block's fold arrives.
        /// </summary>
        [Serializable]
        internal sealed class PageResultFolder : Microsoft.FSharp.Core.FSharpFunc<Folded<Tuple<FSharpList<VariableDeclarations>, ProcedureDeclaration, EventDeclaration, Positions>, IEnumerable<NameResolutionResult>>, IEnumerable<NameResolutionResult>>
        {
            /// <summary>
            /// Only stores its arguments; concatenation happens in Invoke.
            /// </summary>
            [System.Diagnostics.DebuggerNonUserCode]
            internal PageResultFolder(NameResolutionReport.ObjectPageFolder a, Vallavan.Semantics.SemanticAnalysis.NodePath ctx, Folded<Property, IEnumerable<NameResolutionResult>> pacc, FSharpOption<Folded<PageLayout, IEnumerable<NameResolutionResult>>> placc, FSharpOption<Folded<PageActions, IEnumerable<NameResolutionResult>>> paacc, FSharpOption<Folded<PageViews, IEnumerable<NameResolutionResult>>> pvacc, FSharpOption<Folded<AnalysisViews, IEnumerable<NameResolutionResult>>> avacc)
            {
                Owner = a;
                this.ctx = ctx;
                this.pacc = pacc;
                this.placc = placc;
                this.paacc = paacc;
                this.pvacc = pvacc;
                this.avacc = avacc;
            }
            [System.Diagnostics.DebuggerBrowsable(System.Diagnostics.DebuggerBrowsableState.Never)]
            public ObjectPageFolder Owner;
            public Vallavan.Semantics.SemanticAnalysis.NodePath ctx;
            public Folded<Property, IEnumerable<NameResolutionResult>> pacc;
            /// <summary>
            /// The optional sections are FSharpOption values, and F# represents None as null, which
            /// Invoke tests for.
            /// </summary>
            public FSharpOption<Folded<PageLayout, IEnumerable<NameResolutionResult>>> placc;
            public FSharpOption<Folded<PageActions, IEnumerable<NameResolutionResult>>> paacc;
            public FSharpOption<Folded<PageViews, IEnumerable<NameResolutionResult>>> pvacc;
            public FSharpOption<Folded<AnalysisViews, IEnumerable<NameResolutionResult>>> avacc;
            public override IEnumerable<NameResolutionResult> Invoke(Folded<Tuple<FSharpList<VariableDeclarations>, ProcedureDeclaration, EventDeclaration, Positions>, IEnumerable<NameResolutionResult>> cacc)
            {
                // Fields are copied into locals before the chain of appends; ctx and Owner are not
                // read.
                var o = this;
                var pacc = o.pacc;
                var placc = o.placc;
                var paacc = o.paacc;
                var pvacc = o.pvacc;
                var a = pacc.Result;
                // An absent section is passed over rather than appended, so a page without a
                // layout continues the chain straight from the property results.
                var b = placc is null ? a : SeqModule.Append(a, placc.Value.Result);
                var c = paacc is null ? b : SeqModule.Append(b, paacc.Value.Result);
                var d = pvacc is null ? c : SeqModule.Append(c, pvacc.Value.Result);
                // Analysis views are read from the field directly, with the same null test meaning
                // the section is absent.
                d = o.avacc is null ? d : SeqModule.Append(d, o.avacc.Value.Result);
                // Order is property, layout, actions, views, analysis views, then code block; with
                // 2 property results, no layout, 1 action, no views or analysis views and 3 code
                // results, the sequence has 6 items in that order.
                return SeqModule.Append(d, cacc.Result);
            }
        }
        /// <summary>
        /// Callback for a property-block object: the folded tuple of property, optional page
        /// sections and code block already carries every result, so it is returned unchanged.
        /// </summary>
        [Serializable]
        internal sealed class PropertyBlockSelector : Microsoft.FSharp.Core.OptimizedClosures.FSharpFunc<NodePath, int, string, Folded<Tuple<Property, FSharpOption<PageLayout>, FSharpOption<PageActions>, FSharpOption<PageViews>, FSharpOption<AnalysisViews>, Tuple<FSharpList<VariableDeclarations>, ProcedureDeclaration, EventDeclaration, Positions>>, IEnumerable<NameResolutionResult>>, Positions, IEnumerable<NameResolutionResult>>
        {
            [System.Diagnostics.DebuggerNonUserCode]
            internal PropertyBlockSelector()
            {
            }
            /// <summary>
            /// Holds no state, so a single shared instance is enough.
            /// </summary>
            internal static readonly PropertyBlockSelector SelectInstance = new PropertyBlockSelector();
            public override IEnumerable<NameResolutionResult> Invoke(NodePath ctx, int id, string name, Folded<Tuple<Property, FSharpOption<PageLayout>, FSharpOption<PageActions>, FSharpOption<PageViews>, FSharpOption<AnalysisViews>, Tuple<FSharpList<VariableDeclarations>, ProcedureDeclaration, EventDeclaration, Positions>>, IEnumerable<NameResolutionResult>> pbacc, Positions p)
            {
                // id, name, ctx and p are not consulted.
                return pbacc.Result;
            }
        }
        /// <summary>
        /// Page extension counterpart of ObjectPageFolder, with the same curried shape but taking
        /// the extension section types.
        /// </summary>
        [Serializable]
        internal sealed class ExtensionFolderFactory : Microsoft.FSharp.Core.OptimizedClosures.FSharpFunc<NodePath, Folded<Property, IEnumerable<NameResolutionResult>>, FSharpOption<Folded<PageExtensionLayout, IEnumerable<NameResolutionResult>>>, FSharpOption<Folded<PageExtensionActions, IEnumerable<NameResolutionResult>>>, FSharpOption<Folded<PageExtensionViews, IEnumerable<NameResolutionResult>>>, FSharpFunc<FSharpOption<Folded<PageExtensionAnalysisViews, IEnumerable<NameResolutionResult>>>, FSharpFunc<Folded<Tuple<FSharpList<VariableDeclarations>, ProcedureDeclaration, EventDeclaration, Positions>, IEnumerable<NameResolutionResult>>, IEnumerable<NameResolutionResult>>>>
        {
            [System.Diagnostics.DebuggerNonUserCode]
            internal ExtensionFolderFactory()
            {
            }
            /// <summary>
            /// Holds no state; captured values live in the ExtensionResultFolder built later.
            /// </summary>
            internal static readonly ExtensionFolderFactory CreateInstance = new ExtensionFolderFactory();
            [System.Diagnostics.DebuggerNonUserCode]
            public override FSharpFunc<FSharpOption<Folded<PageExtensionAnalysisViews, IEnumerable<NameResolutionResult>>>, FSharpFunc<Folded<Tuple<FSharpList<VariableDeclarations>, ProcedureDeclaration, EventDeclaration, Positions>, IEnumerable<NameResolutionResult>>, IEnumerable<NameResolutionResult>>> Invoke(NodePath ctx, Folded<Property, IEnumerable<NameResolutionResult>> pacc, FSharpOption<Folded<PageExtensionLayout, IEnumerable<NameResolutionResult>>> pelaccOpt, FSharpOption<Folded<PageExtensionActions, IEnumerable<NameResolutionResult>>> peaaccOpt, FSharpOption<Folded<PageExtensionViews, IEnumerable<NameResolutionResult>>> pvaccOpt)
            {
                // Supplying the analysis-views option builds an ExtensionResultFolder that
                // captures all six values and waits for the code block.
                return FSharpFunc<FSharpOption<Folded<PageExtensionAnalysisViews, IEnumerable<NameResolutionResult>>>, FSharpFunc<Folded<Tuple<FSharpList<VariableDeclarations>, ProcedureDeclaration, EventDeclaration, Positions>, IEnumerable<NameResolutionResult>>, IEnumerable<NameResolutionResult>>>.FromConverter(avaccOpt => new ExtensionResultFolder(this, ctx, pacc, pelaccOpt, peaaccOpt, pvaccOpt, avaccOpt));
            }
        }
        /// <summary>
        /// Last stage of the page extension callback: concatenates the captured sections with the
        /// code block's results.
        /// </summary>
        [Serializable]
        internal sealed class ExtensionResultFolder : Microsoft.FSharp.Core.FSharpFunc<Folded<Tuple<FSharpList<VariableDeclarations>, ProcedureDeclaration, EventDeclaration, Positions>, IEnumerable<NameResolutionResult>>, IEnumerable<NameResolutionResult>>
        {
            /// <summary>
            /// Only stores its arguments; concatenation happens in Invoke.
            /// </summary>
            [System.Diagnostics.DebuggerNonUserCode]
            internal ExtensionResultFolder(NameResolutionReport.ExtensionFolderFactory a, Vallavan.Semantics.SemanticAnalysis.NodePath ctx, Folded<Property, IEnumerable<NameResolutionResult>> pacc, FSharpOption<Folded<PageExtensionLayout, IEnumerable<NameResolutionResult>>> pelaccOpt, FSharpOption<Folded<PageExtensionActions, IEnumerable<NameResolutionResult>>> peaaccOpt, FSharpOption<Folded<PageExtensionViews, IEnumerable<NameResolutionResult>>> pvaccOpt, FSharpOption<Folded<PageExtensionAnalysisViews, IEnumerable<NameResolutionResult>>> avaccOpt)
            {
                Owner = a;
                this.ctx = ctx;
                this.pacc = pacc;
                this.pelaccOpt = pelaccOpt;
                this.peaaccOpt = peaaccOpt;
                this.pvaccOpt = pvaccOpt;
                this.avaccOpt = avaccOpt;
            }
            [System.Diagnostics.DebuggerBrowsable(System.Diagnostics.DebuggerBrowsableState.Never)]
            public ExtensionFolderFactory Owner;
            public Vallavan.Semantics.SemanticAnalysis.NodePath ctx;
            public Folded<Property, IEnumerable<NameResolutionResult>> pacc;
            /// <summary>
            /// Each section option is null when the extension lacks that section, and Invoke
            /// appends only the non-null ones.
            /// </summary>
            public FSharpOption<Folded<PageExtensionLayout, IEnumerable<NameResolutionResult>>> pelaccOpt;
            public FSharpOption<Folded<PageExtensionActions, IEnumerable<NameResolutionResult>>> peaaccOpt;
            public FSharpOption<Folded<PageExtensionViews, IEnumerable<NameResolutionResult>>> pvaccOpt;
            public FSharpOption<Folded<PageExtensionAnalysisViews, IEnumerable<NameResolutionResult>>> avaccOpt;
            public override IEnumerable<NameResolutionResult> Invoke(Folded<Tuple<FSharpList<VariableDeclarations>, ProcedureDeclaration, EventDeclaration, Positions>, IEnumerable<NameResolutionResult>> cacc)
            {
                var o = this;
                var pacc = o.pacc;
                var pelaccOpt = o.pelaccOpt;
                var peaaccOpt = o.peaaccOpt;
                var pvaccOpt = o.pvaccOpt;
                var a = pacc.Result;
                // A missing layout adds nothing and the chain continues from the property results.
                var b = pelaccOpt is null ? a : SeqModule.Append(a, pelaccOpt.Value.Result);
                // Views are appended before actions here, whereas PageResultFolder appends actions
                // before views, so anything relying on result order has to allow for the
                // difference.
                var c = pvaccOpt is null ? b : SeqModule.Append(b, pvaccOpt.Value.Result);
                var d = peaaccOpt is null ? c : SeqModule.Append(c, peaaccOpt.Value.Result);
                // Analysis views are read from the field directly, with the same null test meaning
                // absent.
                d = o.avaccOpt is null ? d : SeqModule.Append(d, o.avaccOpt.Value.Result);
                // With 1 property result, a layout giving 2, views present but empty, no actions,
                // no analysis views and 1 code result, the sequence has 4 items: the property one,
                // the two layout ones, then the code one.
                return SeqModule.Append(d, cacc.Result);
            }
        }
        /// <summary>
        /// Callback for a page extension object: takes the context, id, name, the extended object's
        /// reference and the folded block, and returns a function of positions.
        /// </summary>
        [Serializable]
        internal sealed class PositionResolver : Microsoft.FSharp.Core.OptimizedClosures.FSharpFunc<NodePath, int, string, ObjectReference, Folded<Tuple<Property, FSharpOption<PageExtensionLayout>, FSharpOption<PageExtensionActions>, FSharpOption<PageExtensionViews>, FSharpOption<PageExtensionAnalysisViews>, Tuple<FSharpList<VariableDeclarations>, ProcedureDeclaration, EventDeclaration, Positions>>, IEnumerable<NameResolutionResult>>, FSharpFunc<Positions, IEnumerable<NameResolutionResult>>>
        {
            [System.Diagnostics.DebuggerNonUserCode]
            internal PositionResolver()
            {
            }
            /// <summary>
            /// Holds no state; the captured values live in the ResolveFromPositions it builds.
            /// </summary>
            internal static readonly PositionResolver CreateInstance = new PositionResolver();
            [System.Diagnostics.DebuggerNonUserCode]
            public override FSharpFunc<Positions, IEnumerable<NameResolutionResult>> Invoke(NodePath ctx, int id, string name, ObjectReference oref, Folded<Tuple<Property, FSharpOption<PageExtensionLayout>, FSharpOption<PageExtensionActions>, FSharpOption<PageExtensionViews>, FSharpOption<PageExtensionAnalysisViews>, Tuple<FSharpList<VariableDeclarations>, ProcedureDeclaration, EventDeclaration, Positions>>, IEnumerable<NameResolutionResult>> pebacc)
            {
                // The block's Result is not read here but only when the returned function is
                // applied to positions.
                return new ResolveFromPositions(this, ctx, id, name, oref, pebacc);
            }
        }

        /// <summary>
        /// Holds a page extension's folded block until the positions arrive; the extension adds no
        /// result of its own, so only the block's results are passed on.
        /// </summary>
        [Serializable]
        internal sealed class ResolveFromPositions : Microsoft.FSharp.Core.FSharpFunc<Positions, IEnumerable<NameResolutionResult>>
        {
            /// <summary>
            /// The resolver instance that created this function.
            /// </summary>
            public PositionResolver Owner;
            public NodePath ctx;
            public int id;
            public string name;
            /// <summary>
            /// Reference to the extended object, captured with ctx, id and name, though Invoke
            /// reads only pebacc.
            /// </summary>
            public ObjectReference oref;
            public Folded<Tuple<Property, FSharpOption<PageExtensionLayout>, FSharpOption<PageExtensionActions>, FSharpOption<PageExtensionViews>, FSharpOption<PageExtensionAnalysisViews>, Tuple<FSharpList<VariableDeclarations>, ProcedureDeclaration, EventDeclaration, Positions>>, IEnumerable<NameResolutionResult>> pebacc;

            /// <summary>
            /// Only stores its arguments; nothing is read from pebacc until Invoke.
            /// </summary>
            internal ResolveFromPositions(PositionResolver owner, NodePath ctx, int id, string name, ObjectReference oref, Folded<Tuple<Property, FSharpOption<PageExtensionLayout>, FSharpOption<PageExtensionActions>, FSharpOption<PageExtensionViews>, FSharpOption<PageExtensionAnalysisViews>, Tuple<FSharpList<VariableDeclarations>, ProcedureDeclaration, EventDeclaration, Positions>>, IEnumerable<NameResolutionResult>> pebacc)
            {
                Owner = owner;
                this.ctx = ctx;
                this.id = id;
                this.name = name;
                this.oref = oref;
                this.pebacc = pebacc;
            }

            /// <summary>
            /// p is ignored, so the same extension gives the same results at any positions.
            /// </summary>
            public override IEnumerable<NameResolutionResult> Invoke(Positions p) => pebacc.Result;
        }
    }
}
