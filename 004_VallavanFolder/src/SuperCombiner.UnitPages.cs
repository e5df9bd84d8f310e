/*
 * Supplies the fixed callback objects for a fold over page, page-extension and page-action syntax
 * in which every Folded accumulator carries Unit. Each class derives from an F# function type and
 * takes the Unit context first, then the folded children of one syntax node. Combiners ignore
 * their inputs and return the default Unit, which F# uses as its unit value. Selectors read
 * ResultValue from one child accumulator and return it. Every class except the two closures
 * exposes one shared Instance, and the two factories capture their five arguments in a closure
 * that later takes an Identifier and a position array.
 */
using System;
using System.Collections.Immutable;
using Microsoft.FSharp.Collections;
using Microsoft.FSharp.Core;
using Vallavan.Syntax;

namespace Vallavan.Folder;

public static partial class SuperCombiner
{
    /// <summary>
    /// Combines the folded results of two page actions. Both accumulators are ignored and the
    /// default Unit is returned, so the order in which the fold pairs actions cannot change the
    /// result.
    /// </summary>
    [global::System.Serializable]
    internal sealed class CombinePageActions : OptimizedClosures.FSharpFunc<Unit,Folded<PageAction,Unit>,Folded<PageAction,Unit>,Unit>
    {
        /// <summary>
        /// Internal constructor marked as non-user code, so the debugger steps over it.
        /// </summary>
        [global::System.Diagnostics.DebuggerNonUserCode]
        internal CombinePageActions()
        {
        }

        /// <summary>
        /// Overriding the three-argument Invoke of the OptimizedClosures base lets a caller pass
        /// the context and both accumulators in one call instead of applying them one at a time.
        /// </summary>
        public override Unit Invoke(Unit ctx, Folded<PageAction,Unit> pa1cc, Folded<PageAction,Unit> pa2cc)
        {
            Unit fx = default;
            return fx;
        }

        /// <summary>
        /// The class has no fields, so a single shared instance can stand for this function
        /// wherever the fold needs it.
        /// </summary>
        internal static readonly CombinePageActions Instance = new CombinePageActions();
    }
    /// <summary>
    /// Maps an identifier and a folded property to the property accumulator's own result; the
    /// identifier is never read.
    /// </summary>
    [global::System.Serializable]
    internal sealed class PropertyValueSelector : OptimizedClosures.FSharpFunc<Unit,Identifier,Folded<Property,Unit>,Unit>
    {
        [global::System.Diagnostics.DebuggerNonUserCode]
        internal PropertyValueSelector()
        {
        }

        public override Unit Invoke(Unit ctx, Identifier aid, Folded<Property,Unit> pacc)
        {
            // The child's result becomes this node's result unchanged, so whatever ResultValue
            // yields is passed up as is.
            Unit result = pacc.ResultValue;
            return result;
        }

        internal static readonly PropertyValueSelector Instance = new PropertyValueSelector();
    }
    /// <summary>
    /// Accepts an identifier on its own and yields the default Unit, so a node made only of a name
    /// adds nothing to the fold's result.
    /// </summary>
    [global::System.Serializable]
    internal sealed class IdentifierSink : OptimizedClosures.FSharpFunc<Unit,Identifier,Unit>
    {
        [global::System.Diagnostics.DebuggerNonUserCode]
        internal IdentifierSink()
        {
        }

        public override Unit Invoke(Unit ctx, Identifier aid)
        {
            Unit fx = default;
            return fx;
        }

        internal static readonly IdentifierSink Instance = new IdentifierSink();
    }
    /// <summary>
    /// Takes an identifier together with folded property and page-action results, and discards all
    /// three.
    /// </summary>
    [global::System.Serializable]
    internal sealed class PropertyAndActionCombiner : OptimizedClosures.FSharpFunc<Unit,Identifier,Folded<Property,Unit>,Folded<PageAction,Unit>,Unit>
    {
        [global::System.Diagnostics.DebuggerNonUserCode]
        internal PropertyAndActionCombiner()
        {
        }

        public override Unit Invoke(Unit ctx, Identifier aid, Folded<Property,Unit> pacc, Folded<PageAction,Unit> paacc)
        {
            Unit fx = default;
            return fx;
        }

        internal static readonly PropertyAndActionCombiner Instance = new PropertyAndActionCombiner();
    }
    /// <summary>
    /// Same shape as the combiner above, with a folded identifier accumulator in place of the
    /// page-action one; every input is dropped.
    /// </summary>
    [global::System.Serializable]
    internal sealed class IdentifierPropertyCombiner3 : OptimizedClosures.FSharpFunc<Unit,Identifier,Folded<Identifier,Unit>,Folded<Property,Unit>,Unit>
    {
        [global::System.Diagnostics.DebuggerNonUserCode]
        internal IdentifierPropertyCombiner3()
        {
        }

        public override Unit Invoke(Unit ctx, Identifier aid, Folded<Identifier,Unit> ridacc, Folded<Property,Unit> pacc)
        {
            Unit fx = default;
            return fx;
        }

        internal static readonly IdentifierPropertyCombiner3 Instance = new IdentifierPropertyCombiner3();
    }
    /// <summary>
    /// Behaves exactly like PropertyValueSelector: the identifier is dropped and the property
    /// accumulator's ResultValue is returned. Because each selector is its own class, changing one
    /// body does not affect the others.
    /// </summary>
    [global::System.Serializable]
    internal sealed class PropertyAccumulatorSelector : OptimizedClosures.FSharpFunc<Unit,Identifier,Folded<Property,Unit>,Unit>
    {
        [global::System.Diagnostics.DebuggerNonUserCode]
        internal PropertyAccumulatorSelector()
        {
        }

        public override Unit Invoke(Unit ctx, Identifier aid, Folded<Property,Unit> pacc)
        {
            Unit result = pacc.ResultValue;
            return result;
        }

        internal static readonly PropertyAccumulatorSelector Instance = new PropertyAccumulatorSelector();
    }
    /// <summary>
    /// A third selector with the same body and signature; only pacc is read.
    /// </summary>
    [global::System.Serializable]
    internal sealed class PropertyFolderSelector : OptimizedClosures.FSharpFunc<Unit,Identifier,Folded<Property,Unit>,Unit>
    {
        [global::System.Diagnostics.DebuggerNonUserCode]
        internal PropertyFolderSelector()
        {
        }

        public override Unit Invoke(Unit ctx, Identifier aid, Folded<Property,Unit> pacc)
        {
            Unit result = pacc.ResultValue;
            return result;
        }

        internal static readonly PropertyFolderSelector Instance = new PropertyFolderSelector();
    }
    /// <summary>
    /// Collects nothing despite its name: it returns the property accumulator's ResultValue and
    /// keeps no state between calls.
    /// </summary>
    [global::System.Serializable]
    internal sealed class PropertyCollector : OptimizedClosures.FSharpFunc<Unit,Identifier,Folded<Property,Unit>,Unit>
    {
        [global::System.Diagnostics.DebuggerNonUserCode]
        internal PropertyCollector()
        {
        }

        public override Unit Invoke(Unit ctx, Identifier aid, Folded<Property,Unit> pacc)
        {
            Unit result = pacc.ResultValue;
            return result;
        }

        internal static readonly PropertyCollector Instance = new PropertyCollector();
    }
    /// <summary>
    /// Takes a concrete page action's folded result and its source positions; the positions are
    /// ignored and the accumulator's ResultValue is returned.
    /// </summary>
    [global::System.Serializable]
    internal sealed class ConcretePageActionFolder : OptimizedClosures.FSharpFunc<Unit,Folded<ConcretePageAction,Unit>,ImmutableArray<Position>,Unit>
    {
        [global::System.Diagnostics.DebuggerNonUserCode]
        internal ConcretePageActionFolder()
        {
        }

        public override Unit Invoke(Unit ctx, Folded<ConcretePageAction,Unit> cpaacc, ImmutableArray<Position> p)
        {
            Unit result = cpaacc.ResultValue;
            return result;
        }

        internal static readonly ConcretePageActionFolder Instance = new ConcretePageActionFolder();
    }
    /// <summary>
    /// A one-argument function from Unit to Unit. It derives from plain FSharpFunc because there is
    /// only one argument to apply.
    /// </summary>
    [global::System.Serializable]
    internal sealed class UnitThunk2 : FSharpFunc<Unit,Unit>
    {
        [global::System.Diagnostics.DebuggerNonUserCode]
        internal UnitThunk2()
        {
        }

        public override Unit Invoke(Unit ctx)
        {
            Unit fx = default;
            return fx;
        }

        internal static readonly UnitThunk2 Instance = new UnitThunk2();
    }
    /// <summary>
    /// Merges the folded results of two page action areas by returning the default Unit; neither
    /// argument is inspected.
    /// </summary>
    [global::System.Serializable]
    internal sealed class PageActionAreaCombiner : OptimizedClosures.FSharpFunc<Unit,Folded<PageActionArea,Unit>,Folded<PageActionArea,Unit>,Unit>
    {
        [global::System.Diagnostics.DebuggerNonUserCode]
        internal PageActionAreaCombiner()
        {
        }

        public override Unit Invoke(Unit ctx, Folded<PageActionArea,Unit> paa1cc, Folded<PageActionArea,Unit> paa2cc)
        {
            Unit fx = default;
            return fx;
        }

        internal static readonly PageActionAreaCombiner Instance = new PageActionAreaCombiner();
    }
    /// <summary>
    /// Four-argument form taking an identifier, folded actions, a folded property and positions.
    /// The parameter is named _p, yet the identifier and both accumulators are just as unused as
    /// the positions.
    /// </summary>
    [global::System.Serializable]
    internal sealed class ActionPropertyBuilder : OptimizedClosures.FSharpFunc<Unit,Identifier,Folded<PageAction,Unit>,Folded<Property,Unit>,ImmutableArray<Position>,Unit>
    {
        [global::System.Diagnostics.DebuggerNonUserCode]
        internal ActionPropertyBuilder()
        {
        }

        public override Unit Invoke(Unit ctx, Identifier aaid, Folded<PageAction,Unit> paacc, Folded<Property,Unit> pacc, ImmutableArray<Position> _p)
        {
            Unit fx = default;
            return fx;
        }

        internal static readonly ActionPropertyBuilder Instance = new ActionPropertyBuilder();
    }
    /// <summary>
    /// Handles a declaration whose page-extension layout is optional and is passed as an F# option
    /// wrapping its folded result.
    /// </summary>
    [global::System.Serializable]
    internal sealed class OptionalLayoutBinder : OptimizedClosures.FSharpFunc<Unit,Identifier,Folded<Property,Unit>,FSharpOption<Folded<PageExtensionLayout,Unit>>,ImmutableArray<Position>,Unit>
    {
        [global::System.Diagnostics.DebuggerNonUserCode]
        internal OptionalLayoutBinder()
        {
        }

        public override Unit Invoke(Unit ctx, Identifier vid, Folded<Property,Unit> pacc, FSharpOption<Folded<PageExtensionLayout,Unit>> laccOpt, ImmutableArray<Position> p)
        {
            // The property accumulator's ResultValue is read before the option is examined, and
            // the discard keeps the local from being reported as unused.
            Unit dys = pacc.ResultValue;
            _ = dys;
            // F# represents None as null, so a non-null laccOpt means a layout accumulator was
            // supplied. Both branches return the default Unit, so the result is the same whether a
            // layout is present or not.
            if (laccOpt != null)
            {
                Unit result1 = default;
                return result1;
            }
            Unit result = default;
            return result;
        }

        internal static readonly OptionalLayoutBinder Instance = new OptionalLayoutBinder();
    }
    /// <summary>
    /// Pairs the folded result of one tuple of identifier, property, optional layout and positions
    /// with the folded result of a list of such tuples; both are ignored.
    /// </summary>
    [global::System.Serializable]
    internal sealed class DeclarationTupleCombiner : OptimizedClosures.FSharpFunc<Unit,Folded<Tuple<Identifier,Property,FSharpOption<PageExtensionLayout>,ImmutableArray<Position>>,Unit>,Folded<FSharpList<Tuple<Identifier,Property,FSharpOption<PageExtensionLayout>,ImmutableArray<Position>>>,Unit>,Unit>
    {
        [global::System.Diagnostics.DebuggerNonUserCode]
        internal DeclarationTupleCombiner()
        {
        }

        public override Unit Invoke(Unit ctx, Folded<Tuple<Identifier,Property,FSharpOption<PageExtensionLayout>,ImmutableArray<Position>>,Unit> pv1acc, Folded<FSharpList<Tuple<Identifier,Property,FSharpOption<PageExtensionLayout>,ImmutableArray<Position>>>,Unit> pv2acc)
        {
            Unit fx = default;
            return fx;
        }

        internal static readonly DeclarationTupleCombiner Instance = new DeclarationTupleCombiner();
    }
    /// <summary>
    /// Like the property selectors, but with positions as a fourth argument. Only pacc is read, and
    /// its ResultValue is returned.
    /// </summary>
    [global::System.Serializable]
    internal sealed class PropertyPositionSelector : OptimizedClosures.FSharpFunc<Unit,Identifier,Folded<Property,Unit>,ImmutableArray<Position>,Unit>
    {
        [global::System.Diagnostics.DebuggerNonUserCode]
        internal PropertyPositionSelector()
        {
        }

        public override Unit Invoke(Unit ctx, Identifier vid, Folded<Property,Unit> pacc, ImmutableArray<Position> p)
        {
            Unit result = pacc.ResultValue;
            return result;
        }

        internal static readonly PropertyPositionSelector Instance = new PropertyPositionSelector();
    }
    /// <summary>
    /// Joins one folded analysis view with a folded list of views and returns the default Unit
    /// without reading either.
    /// </summary>
    [global::System.Serializable]
    internal sealed class AnalysisViewCombiner : OptimizedClosures.FSharpFunc<Unit,Folded<AnalysisView,Unit>,Folded<FSharpList<AnalysisView>,Unit>,Unit>
    {
        [global::System.Diagnostics.DebuggerNonUserCode]
        internal AnalysisViewCombiner()
        {
        }

        public override Unit Invoke(Unit ctx, Folded<AnalysisView,Unit> av1acc, Folded<FSharpList<AnalysisView>,Unit> av2acc)
        {
            Unit fx = default;
            return fx;
        }

        internal static readonly AnalysisViewCombiner Instance = new AnalysisViewCombiner();
    }
    /// <summary>
    /// Returns the ResultValue of a folded page action area and ignores its positions.
    /// </summary>
    [global::System.Serializable]
    internal sealed class PageActionAreaSelector : OptimizedClosures.FSharpFunc<Unit,Folded<PageActionArea,Unit>,ImmutableArray<Position>,Unit>
    {
        [global::System.Diagnostics.DebuggerNonUserCode]
        internal PageActionAreaSelector()
        {
        }

        public override Unit Invoke(Unit ctx, Folded<PageActionArea,Unit> paaacc, ImmutableArray<Position> p)
        {
            Unit result = paaacc.ResultValue;
            return result;
        }

        internal static readonly PageActionAreaSelector Instance = new PageActionAreaSelector();
    }
    /// <summary>
    /// The page-control-area counterpart of the selector above, with the same pass-through body.
    /// </summary>
    [global::System.Serializable]
    internal sealed class PageControlAreaSelector : OptimizedClosures.FSharpFunc<Unit,Folded<PageControlArea,Unit>,ImmutableArray<Position>,Unit>
    {
        [global::System.Diagnostics.DebuggerNonUserCode]
        internal PageControlAreaSelector()
        {
        }

        public override Unit Invoke(Unit ctx, Folded<PageControlArea,Unit> pcaacc, ImmutableArray<Position> p)
        {
            Unit result = pcaacc.ResultValue;
            return result;
        }

        internal static readonly PageControlAreaSelector Instance = new PageControlAreaSelector();
    }
    /// <summary>
    /// Unwraps the ResultValue of a folded list of declaration tuples; the tuple contents are never
    /// examined.
    /// </summary>
    [global::System.Serializable]
    internal sealed class TupleListSelector : OptimizedClosures.FSharpFunc<Unit,Folded<FSharpList<Tuple<Identifier,Property,FSharpOption<PageExtensionLayout>,ImmutableArray<Position>>>,Unit>,Unit>
    {
        [global::System.Diagnostics.DebuggerNonUserCode]
        internal TupleListSelector()
        {
        }

        public override Unit Invoke(Unit ctx, Folded<FSharpList<Tuple<Identifier,Property,FSharpOption<PageExtensionLayout>,ImmutableArray<Position>>>,Unit> pvlacc)
        {
            Unit result = pvlacc.ResultValue;
            return result;
        }

        internal static readonly TupleListSelector Instance = new TupleListSelector();
    }
    /// <summary>
    /// Unwraps the ResultValue of a folded list of analysis views.
    /// </summary>
    [global::System.Serializable]
    internal sealed class AnalysisViewListSelector : OptimizedClosures.FSharpFunc<Unit,Folded<FSharpList<AnalysisView>,Unit>,Unit>
    {
        [global::System.Diagnostics.DebuggerNonUserCode]
        internal AnalysisViewListSelector()
        {
        }

        public override Unit Invoke(Unit ctx, Folded<FSharpList<AnalysisView>,Unit> avlacc)
        {
            Unit result = avlacc.ResultValue;
            return result;
        }

        internal static readonly AnalysisViewListSelector Instance = new AnalysisViewListSelector();
    }
    /// <summary>
    /// Works in two stages: Invoke takes the context and four page-body accumulators and returns a
    /// function that still needs the keyword identifier and the positions. The layout and actions
    /// accumulators are options and may be null, meaning None.
    /// </summary>
    [global::System.Serializable]
    internal sealed class PageBodyFactory : OptimizedClosures.FSharpFunc<Unit,Folded<Property,Unit>,FSharpOption<Folded<PageLayout,Unit>>,FSharpOption<Folded<PageActions,Unit>>,Folded<Tuple<FSharpList<VariableDeclarations>,ProcedureDeclaration,EventDeclaration,ImmutableArray<Position>>,Unit>,FSharpFunc<Identifier,FSharpFunc<ImmutableArray<Position>,Unit>>>
    {
        [global::System.Diagnostics.DebuggerNonUserCode]
        internal PageBodyFactory()
        {
        }

        [global::System.Diagnostics.DebuggerNonUserCode]
        public override FSharpFunc<Identifier,FSharpFunc<ImmutableArray<Position>,Unit>> Invoke(Unit ctx, Folded<Property,Unit> pacc, FSharpOption<Folded<PageLayout,Unit>> placc, FSharpOption<Folded<PageActions,Unit>> paacc, Folded<Tuple<FSharpList<VariableDeclarations>,ProcedureDeclaration,EventDeclaration,ImmutableArray<Position>>,Unit> cacc)
        {
            // The new closure stores this factory and all five arguments, so they are carried
            // until the returned function receives its last two arguments.
            return new SuperCombiner.PageBodyClosure(this,ctx,pacc,placc,paacc,cacc);
        }

        internal static readonly PageBodyFactory Instance = new PageBodyFactory();
    }
    /// <summary>
    /// Result of PageBodyFactory's partial application. Deriving from the two-argument optimized
    /// base lets a caller pass the identifier and positions together, while the base class still
    /// supports applying them one at a time.
    /// </summary>
    [global::System.Serializable]
    internal sealed class PageBodyClosure : OptimizedClosures.FSharpFunc<Identifier,ImmutableArray<Position>,Unit>
    {
        /// <summary>
        /// Back-reference to the factory that created this closure, hidden from the debugger's
        /// variable views.
        /// </summary>
        [global::System.Diagnostics.DebuggerBrowsable(global::System.Diagnostics.DebuggerBrowsableState.Never)]
        public SuperCombiner.PageBodyFactory Factory;

        public Unit ctx;

        public Folded<Property,Unit> pacc;

        public FSharpOption<Folded<PageLayout,Unit>> placc;

        public FSharpOption<Folded<PageActions,Unit>> paacc;

        /// <summary>
        /// Captured accumulator for the tuple of variable declaration lists, procedure, event and
        /// positions.
        /// </summary>
        public Folded<Tuple<FSharpList<VariableDeclarations>,ProcedureDeclaration,EventDeclaration,ImmutableArray<Position>>,Unit> cacc;
        [global::System.Diagnostics.DebuggerNonUserCode]
        internal PageBodyClosure(SuperCombiner.PageBodyFactory factory, Unit ctx, Folded<Property,Unit> pacc, FSharpOption<Folded<PageLayout,Unit>> placc, FSharpOption<Folded<PageActions,Unit>> paacc, Folded<Tuple<FSharpList<VariableDeclarations>,ProcedureDeclaration,EventDeclaration,ImmutableArray<Position>>,Unit> cacc)
        {
            // Stores each argument as given, with no null checks. The option fields stay null when
            // no layout or actions accumulator was supplied.
            Factory=factory;this.ctx = ctx;this.pacc = pacc;this.placc = placc;this.paacc = paacc;this.cacc = cacc;
        }

        /// <summary>
        /// Final stage of the page-body fold. The keyword identifier, the positions and every
        /// captured field go unread, and the default Unit is returned.
        /// </summary>
        public override Unit Invoke(Identifier keywordId, ImmutableArray<Position> p)
        {
            Unit fx = default;
            return fx;
        }
    }
    /// <summary>
    /// Mirrors PageBodyFactory for page extensions, using extension-specific layout and actions
    /// accumulators. The returned closure again waits for an identifier and a position array.
    /// </summary>
    [global::System.Serializable]
    internal sealed class PageExtensionFactory : OptimizedClosures.FSharpFunc<Unit,Folded<Property,Unit>,FSharpOption<Folded<PageExtensionLayout,Unit>>,FSharpOption<Folded<PageExtensionActions,Unit>>,Folded<Tuple<FSharpList<VariableDeclarations>,ProcedureDeclaration,EventDeclaration,ImmutableArray<Position>>,Unit>,FSharpFunc<Identifier,FSharpFunc<ImmutableArray<Position>,Unit>>>
    {
        [global::System.Diagnostics.DebuggerNonUserCode]
        internal PageExtensionFactory()
        {
        }

        [global::System.Diagnostics.DebuggerNonUserCode]
        public override FSharpFunc<Identifier,FSharpFunc<ImmutableArray<Position>,Unit>> Invoke(Unit ctx, Folded<Property,Unit> pacc, FSharpOption<Folded<PageExtensionLayout,Unit>> pelacc, FSharpOption<Folded<PageExtensionActions,Unit>> peaacc, Folded<Tuple<FSharpList<VariableDeclarations>,ProcedureDeclaration,EventDeclaration,ImmutableArray<Position>>,Unit> cacc)
        {
            // Passes itself and its five arguments, in this order, to the PageExtensionClosure
            // constructor.
            return new SuperCombiner.PageExtensionClosure(this,ctx,pacc,pelacc,peaacc,cacc);
        }

        internal static readonly PageExtensionFactory Instance = new PageExtensionFactory();
    }
    [global::System.Serializable]
    internal sealed partial class PageExtensionClosure : OptimizedClosures.FSharpFunc<Identifier,ImmutableArray<Position>,Unit>
    {
        /// <summary>
        /// Back-reference to the creating PageExtensionFactory, hidden from debugger views. The
        /// fields below hold the other arguments that the factory passes along.
        /// </summary>
        [global::System.Diagnostics.DebuggerBrowsable(global::System.Diagnostics.DebuggerBrowsableState.Never)]
        public SuperCombiner.PageExtensionFactory Factory;

        public Unit ctx;

        public Folded<Property,Unit> pacc;

        /// <summary>
        /// Either option field may be null, meaning None, when the factory received no layout or
        /// actions accumulator.
        /// </summary>
        public FSharpOption<Folded<PageExtensionLayout,Unit>> pelacc;

        public FSharpOption<Folded<PageExtensionActions,Unit>> peaacc;

        public Folded<Tuple<FSharpList<VariableDeclarations>,ProcedureDeclaration,EventDeclaration,ImmutableArray<Position>>,Unit> cacc;
    }
}
