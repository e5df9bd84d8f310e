/*
 * Provides callbacks for folding page-related syntax (properties, controls, actions, action and
 * control areas, page variables and analysis views) where every fold result is Unit, so a walk
 * using them visits nodes without building a value. Each callback is a sealed generic function
 * object over the caller's context type, reached through its static Instance field, and every
 * Invoke ignores the context argument. Leaf callbacks either pass back the ResultValue of one
 * folded argument or return null, which is how the F# unit value appears in C#; none of them
 * combine two inputs. The page-group callback is applied in two stages: the first call captures
 * its five arguments in a PageGroupClosure, and a second call with the folded page actions
 * completes it.
 */
using System;
using System.Collections.Immutable;
using Microsoft.FSharp.Collections;
using Microsoft.FSharp.Core;
using Vallavan.Syntax;
using PageVariable = System.Tuple<Vallavan.Syntax.Identifier, Vallavan.Syntax.Property, Microsoft.FSharp.Core.FSharpOption<Vallavan.Syntax.PageExtensionLayout>, System.Collections.Immutable.ImmutableArray<Vallavan.Syntax.Position>>;
using PageMembers = System.Tuple<Microsoft.FSharp.Collections.FSharpList<Vallavan.Syntax.VariableDeclarations>, Vallavan.Syntax.ProcedureDeclaration, Vallavan.Syntax.EventDeclaration, System.Collections.Immutable.ImmutableArray<Vallavan.Syntax.Position>>;

namespace Vallavan.Folder
{
    [AutoOpen]
    public static partial class SuperCombiner
    {
        /// <summary>
        /// Receives a property identifier, a second identifier and the folded property; only the
        /// folded property's ResultValue is read, so both identifiers can be anything, including
        /// duplicates of each other.
        /// </summary>
        internal sealed class PropertyTypeFolder<TContext> : OptimizedClosures.FSharpFunc<TContext, Identifier, Identifier, Folded<Property, Unit>, Unit>
        {
            internal PropertyTypeFolder()
            {
            }

            public override Unit Invoke(TContext ctx, Identifier pid, Identifier typ, Folded<Property, Unit> pacc)
            {
                // Passing on the accumulator's ResultValue keeps the unit that the property fold
                // produced instead of creating a fresh one; with Unit results both are the same
                // value.
                return pacc.ResultValue;
            }

            /// <summary>
            /// The class holds no fields, so this one shared object per TContext serves every call
            /// and no allocation happens when the callback is handed to a fold.
            /// </summary>
            internal static readonly PropertyTypeFolder<TContext> Instance = new PropertyTypeFolder<TContext>();
        }

        /// <summary>
        /// Same argument shape and body as PropertyTypeFolder; because each type has its own
        /// Instance, replacing one with a working handler leaves the other unchanged.
        /// </summary>
        internal sealed class PropertyIdFolder<TContext> : OptimizedClosures.FSharpFunc<TContext, Identifier, Identifier, Folded<Property, Unit>, Unit>
        {
            internal PropertyIdFolder()
            {
            }

            public override Unit Invoke(TContext ctx, Identifier pid, Identifier typ, Folded<Property, Unit> pacc)
            {
                return pacc.ResultValue;
            }

            internal static readonly PropertyIdFolder<TContext> Instance = new PropertyIdFolder<TContext>();
        }

        /// <summary>
        /// Argument shape differs from the two callbacks above only in the second value, an
        /// ObjectReference rather than an Identifier; the reference is not inspected.
        /// </summary>
        internal sealed class PropertyReferenceFolder<TContext> : OptimizedClosures.FSharpFunc<TContext, Identifier, ObjectReference, Folded<Property, Unit>, Unit>
        {
            internal PropertyReferenceFolder()
            {
            }

            public override Unit Invoke(TContext ctx, Identifier pid, ObjectReference poref, Folded<Property, Unit> pacc)
            {
                return pacc.ResultValue;
            }

            internal static readonly PropertyReferenceFolder<TContext> Instance = new PropertyReferenceFolder<TContext>();
        }

        /// <summary>
        /// Same shape as PropertyReferenceFolder with the arguments named uid and cid; neither is
        /// read, only the folded property's ResultValue is returned.
        /// </summary>
        internal sealed class UidReferenceFolder<TContext> : OptimizedClosures.FSharpFunc<TContext, Identifier, ObjectReference, Folded<Property, Unit>, Unit>
        {
            internal UidReferenceFolder()
            {
            }

            public override Unit Invoke(TContext ctx, Identifier uid, ObjectReference cid, Folded<Property, Unit> pacc)
            {
                return pacc.ResultValue;
            }

            internal static readonly UidReferenceFolder<TContext> Instance = new UidReferenceFolder<TContext>();
        }

        /// <summary>
        /// Takes the context, a group kind, an identifier, the folded properties and the folded
        /// controls, and returns a further function that still expects the folded page actions.
        /// </summary>
        internal sealed class PageGroupInvoker<TContext> : OptimizedClosures.FSharpFunc<TContext, PageGroupKind, Identifier, Folded<Property, Unit>, Folded<PageControl, Unit>, FSharpFunc<Folded<PageAction, Unit>, Unit>>
        {
            internal PageGroupInvoker()
            {
            }

            public override FSharpFunc<Folded<PageAction, Unit>, Unit> Invoke(TContext ctx, PageGroupKind kind, Identifier id, Folded<Property, Unit> pacc, Folded<PageControl, Unit> pcacc)
            {
                // Each call allocates a new closure that stores this invoker as Owner together
                // with all five arguments, so the actions can be supplied later and separately
                // from the rest of the group.
                return new PageGroupClosure<TContext>(this, ctx, kind, id, pacc, pcacc);
            }

            internal static readonly PageGroupInvoker<TContext> Instance = new PageGroupInvoker<TContext>();
        }

        /// <summary>
        /// Second stage of the page-group callback; its fields are public and writable, so code
        /// holding the closure can read or change the captured values before Invoke runs.
        /// </summary>
        internal sealed class PageGroupClosure<TContext> : FSharpFunc<Folded<PageAction, Unit>, Unit>
        {
            public PageGroupInvoker<TContext> Owner;
            public TContext ctx;
            public PageGroupKind kind;
            public Identifier id;
            public Folded<Property, Unit> pacc;
            public Folded<PageControl, Unit> pcacc;

            internal PageGroupClosure(PageGroupInvoker<TContext> owner, TContext ctx, PageGroupKind kind, Identifier id, Folded<Property, Unit> pacc, Folded<PageControl, Unit> pcacc)
            {
                Owner = owner;
                this.ctx = ctx;
                this.kind = kind;
                this.id = id;
                this.pacc = pacc;
                this.pcacc = pcacc;
            }

            /// <summary>
            /// Completes the two-stage call; neither the captured fields nor paacc are read, and
            /// the result is the unit value whatever the group kind or id was.
            /// </summary>
            public override Unit Invoke(Folded<PageAction, Unit> paacc)
            {
                return null;
            }
        }

        /// <summary>
        /// A plain one-argument FSharpFunc rather than an OptimizedClosures base, since with a
        /// single argument there is no curried chain to shortcut; it maps any context to unit.
        /// </summary>
        internal sealed class ContextUnitFunction<TContext> : FSharpFunc<TContext, Unit>
        {
            internal ContextUnitFunction()
            {
            }

            public override Unit Invoke(TContext ctx)
            {
                return null;
            }

            internal static readonly ContextUnitFunction<TContext> Instance = new ContextUnitFunction<TContext>();
        }

        /// <summary>
        /// Combines the folded results of two control areas; neither accumulator is read, so
        /// merging in either order, or merging an area with itself, gives the same unit result.
        /// </summary>
        internal sealed class PageControlAreaMerger<TContext> : OptimizedClosures.FSharpFunc<TContext, Folded<PageControlArea, Unit>, Folded<PageControlArea, Unit>, Unit>
        {
            internal PageControlAreaMerger()
            {
            }

            public override Unit Invoke(TContext ctx, Folded<PageControlArea, Unit> pca1acc, Folded<PageControlArea, Unit> pca2acc)
            {
                return null;
            }

            internal static readonly PageControlAreaMerger<TContext> Instance = new PageControlAreaMerger<TContext>();
        }

        /// <summary>
        /// Visits a page control given its identifier, the folded control, its folded properties
        /// and its source positions; the underscore name of the positions parameter marks it as
        /// unused, and the body reads none of its arguments.
        /// </summary>
        internal sealed class PageControlPropertyVisitor<TContext> : OptimizedClosures.FSharpFunc<TContext, Identifier, Folded<PageControl, Unit>, Folded<Property, Unit>, ImmutableArray<Position>, Unit>
        {
            internal PageControlPropertyVisitor()
            {
            }

            public override Unit Invoke(TContext ctx, Identifier aid, Folded<PageControl, Unit> pcacc, Folded<Property, Unit> pacc, ImmutableArray<Position> _p)
            {
                return null;
            }

            internal static readonly PageControlPropertyVisitor<TContext> Instance = new PageControlPropertyVisitor<TContext>();
        }

        /// <summary>
        /// Same behaviour as ContextUnitFunction but a distinct type with its own Instance, so the
        /// two can be passed to different slots of a fold and told apart by type.
        /// </summary>
        internal sealed class ContextUnitThunk2<TContext> : FSharpFunc<TContext, Unit>
        {
            internal ContextUnitThunk2()
            {
            }

            public override Unit Invoke(TContext ctx)
            {
                return null;
            }

            internal static readonly ContextUnitThunk2<TContext> Instance = new ContextUnitThunk2<TContext>();
        }

        /// <summary>
        /// Merges the folded results of two page actions into unit without reading either, so the
        /// number of actions merged does not change the outcome.
        /// </summary>
        internal sealed class PageActionMerger<TContext> : OptimizedClosures.FSharpFunc<TContext, Folded<PageAction, Unit>, Folded<PageAction, Unit>, Unit>
        {
            internal PageActionMerger()
            {
            }

            public override Unit Invoke(TContext ctx, Folded<PageAction, Unit> pa1cc, Folded<PageAction, Unit> pa2cc)
            {
                return null;
            }

            internal static readonly PageActionMerger<TContext> Instance = new PageActionMerger<TContext>();
        }

        /// <summary>
        /// Takes an identifier and the folded properties and returns the properties' ResultValue;
        /// the identifier is ignored.
        /// </summary>
        internal sealed class IdentifierPropertyFolder2<TContext> : OptimizedClosures.FSharpFunc<TContext, Identifier, Folded<Property, Unit>, Unit>
        {
            internal IdentifierPropertyFolder2()
            {
            }

            public override Unit Invoke(TContext ctx, Identifier aid, Folded<Property, Unit> pacc)
            {
                return pacc.ResultValue;
            }

            internal static readonly IdentifierPropertyFolder2<TContext> Instance = new IdentifierPropertyFolder2<TContext>();
        }

        /// <summary>
        /// Takes only an identifier besides the context, so it covers nodes with no folded
        /// children; the identifier is not inspected.
        /// </summary>
        internal sealed class IdentifierVisitor<TContext> : OptimizedClosures.FSharpFunc<TContext, Identifier, Unit>
        {
            internal IdentifierVisitor()
            {
            }

            public override Unit Invoke(TContext ctx, Identifier aid)
            {
                return null;
            }

            internal static readonly IdentifierVisitor<TContext> Instance = new IdentifierVisitor<TContext>();
        }

        /// <summary>
        /// Receives an identifier, folded properties and a folded page action; unlike
        /// IdentifierPropertyFolder2 it does not hand back any accumulator but returns null
        /// directly.
        /// </summary>
        internal sealed class IdentifierPropertyActionFolder<TContext> : OptimizedClosures.FSharpFunc<TContext, Identifier, Folded<Property, Unit>, Folded<PageAction, Unit>, Unit>
        {
            internal IdentifierPropertyActionFolder()
            {
            }

            public override Unit Invoke(TContext ctx, Identifier aid, Folded<Property, Unit> pacc, Folded<PageAction, Unit> paacc)
            {
                return null;
            }

            internal static readonly IdentifierPropertyActionFolder<TContext> Instance = new IdentifierPropertyActionFolder<TContext>();
        }

        /// <summary>
        /// The second argument is itself a folded identifier (ridacc) rather than a plain one,
        /// alongside the folded properties; neither accumulator is read.
        /// </summary>
        internal sealed class IdentifierRidFolder<TContext> : OptimizedClosures.FSharpFunc<TContext, Identifier, Folded<Identifier, Unit>, Folded<Property, Unit>, Unit>
        {
            internal IdentifierRidFolder()
            {
            }

            public override Unit Invoke(TContext ctx, Identifier aid, Folded<Identifier, Unit> ridacc, Folded<Property, Unit> pacc)
            {
                return null;
            }

            internal static readonly IdentifierRidFolder<TContext> Instance = new IdentifierRidFolder<TContext>();
        }

        /// <summary>
        /// Same signature and body as IdentifierPropertyFolder2, returning the folded properties'
        /// ResultValue and ignoring the identifier.
        /// </summary>
        internal sealed class IdentifierPropertyCollector<TContext> : OptimizedClosures.FSharpFunc<TContext, Identifier, Folded<Property, Unit>, Unit>
        {
            internal IdentifierPropertyCollector()
            {
            }

            public override Unit Invoke(TContext ctx, Identifier aid, Folded<Property, Unit> pacc)
            {
                return pacc.ResultValue;
            }

            internal static readonly IdentifierPropertyCollector<TContext> Instance = new IdentifierPropertyCollector<TContext>();
        }

        /// <summary>
        /// Identical in behaviour to IdentifierPropertyCollector; kept as its own type with its own
        /// shared Instance.
        /// </summary>
        internal sealed class IdentifierPropertyScanner<TContext> : OptimizedClosures.FSharpFunc<TContext, Identifier, Folded<Property, Unit>, Unit>
        {
            internal IdentifierPropertyScanner()
            {
            }

            public override Unit Invoke(TContext ctx, Identifier aid, Folded<Property, Unit> pacc)
            {
                return pacc.ResultValue;
            }

            internal static readonly IdentifierPropertyScanner<TContext> Instance = new IdentifierPropertyScanner<TContext>();
        }

        /// <summary>
        /// Another identifier-plus-properties callback returning the properties' ResultValue;
        /// changing its body affects only the slot it is passed to.
        /// </summary>
        internal sealed class IdentifierPropertyReader<TContext> : OptimizedClosures.FSharpFunc<TContext, Identifier, Folded<Property, Unit>, Unit>
        {
            internal IdentifierPropertyReader()
            {
            }

            public override Unit Invoke(TContext ctx, Identifier aid, Folded<Property, Unit> pacc)
            {
                return pacc.ResultValue;
            }

            internal static readonly IdentifierPropertyReader<TContext> Instance = new IdentifierPropertyReader<TContext>();
        }

        /// <summary>
        /// Takes a folded concrete page action and its positions, returning the action
        /// accumulator's ResultValue; the positions array is not read, so an empty or default array
        /// is accepted.
        /// </summary>
        internal sealed class ConcreteActionPositions<TContext> : OptimizedClosures.FSharpFunc<TContext, Folded<ConcretePageAction, Unit>, ImmutableArray<Position>, Unit>
        {
            internal ConcreteActionPositions()
            {
            }

            public override Unit Invoke(TContext ctx, Folded<ConcretePageAction, Unit> cpaacc, ImmutableArray<Position> p)
            {
                return cpaacc.ResultValue;
            }

            internal static readonly ConcreteActionPositions<TContext> Instance = new ConcreteActionPositions<TContext>();
        }

        /// <summary>
        /// A third context-to-unit function with the same body as ContextUnitFunction and
        /// ContextUnitThunk2.
        /// </summary>
        internal sealed class ContextUnitAction2<TContext> : FSharpFunc<TContext, Unit>
        {
            internal ContextUnitAction2()
            {
            }

            public override Unit Invoke(TContext ctx)
            {
                return null;
            }

            internal static readonly ContextUnitAction2<TContext> Instance = new ContextUnitAction2<TContext>();
        }

        /// <summary>
        /// Merges two folded page action areas into unit without reading either argument.
        /// </summary>
        internal sealed class PageActionAreaMerger<TContext> : OptimizedClosures.FSharpFunc<TContext, Folded<PageActionArea, Unit>, Folded<PageActionArea, Unit>, Unit>
        {
            internal PageActionAreaMerger()
            {
            }

            public override Unit Invoke(TContext ctx, Folded<PageActionArea, Unit> paa1cc, Folded<PageActionArea, Unit> paa2cc)
            {
                return null;
            }

            internal static readonly PageActionAreaMerger<TContext> Instance = new PageActionAreaMerger<TContext>();
        }

        /// <summary>
        /// Visits a page action given its identifier, the folded action, its folded properties and
        /// positions; all are ignored and the result is the unit value.
        /// </summary>
        internal sealed class PageActionPositions<TContext> : OptimizedClosures.FSharpFunc<TContext, Identifier, Folded<PageAction, Unit>, Folded<Property, Unit>, ImmutableArray<Position>, Unit>
        {
            internal PageActionPositions()
            {
            }

            public override Unit Invoke(TContext ctx, Identifier aaid, Folded<PageAction, Unit> paacc, Folded<Property, Unit> pacc, ImmutableArray<Position> _p)
            {
                return null;
            }

            internal static readonly PageActionPositions<TContext> Instance = new PageActionPositions<TContext>();
        }

        /// <summary>
        /// Handles a page variable: identifier, folded properties, an optional folded extension
        /// layout and positions; the layout option may be absent and is never examined.
        /// </summary>
        internal sealed class VariablePropertyLayoutChecker<TContext> : OptimizedClosures.FSharpFunc<TContext, Identifier, Folded<Property, Unit>, FSharpOption<Folded<PageExtensionLayout, Unit>>, ImmutableArray<Position>, Unit>
        {
            internal VariablePropertyLayoutChecker()
            {
            }

            public override Unit Invoke(TContext ctx, Identifier vid, Folded<Property, Unit> pacc, FSharpOption<Folded<PageExtensionLayout, Unit>> laccOpt, ImmutableArray<Position> p)
            {
                // The discard still evaluates the ResultValue getter, so any work or exception
                // inside that getter happens even though the value is dropped and null is
                // returned.
                _ = pacc.ResultValue;
                return null;
            }

            internal static readonly VariablePropertyLayoutChecker<TContext> Instance = new VariablePropertyLayoutChecker<TContext>();
        }

        /// <summary>
        /// Combines one folded page variable tuple (identifier, property, optional layout,
        /// positions) with the folded list of the remaining variables; neither is read, so an empty
        /// list yields the same result.
        /// </summary>
        internal sealed class TupleListMerger<TContext> : OptimizedClosures.FSharpFunc<TContext, Folded<PageVariable, Unit>, Folded<FSharpList<PageVariable>, Unit>, Unit>
        {
            internal TupleListMerger()
            {
            }

            public override Unit Invoke(TContext ctx, Folded<PageVariable, Unit> pv1acc, Folded<FSharpList<PageVariable>, Unit> pv2acc)
            {
                return null;
            }

            internal static readonly TupleListMerger<TContext> Instance = new TupleListMerger<TContext>();
        }

        /// <summary>
        /// For a variable with folded properties and positions, returns the properties' ResultValue
        /// and ignores the identifier and positions.
        /// </summary>
        internal sealed class VariablePropertyPositions<TContext> : OptimizedClosures.FSharpFunc<TContext, Identifier, Folded<Property, Unit>, ImmutableArray<Position>, Unit>
        {
            internal VariablePropertyPositions()
            {
            }

            public override Unit Invoke(TContext ctx, Identifier vid, Folded<Property, Unit> pacc, ImmutableArray<Position> p)
            {
                return pacc.ResultValue;
            }

            internal static readonly VariablePropertyPositions<TContext> Instance = new VariablePropertyPositions<TContext>();
        }

        /// <summary>
        /// Combines one folded analysis view with the folded rest of the list, returning unit
        /// without reading either.
        /// </summary>
        internal sealed class AnalysisViewListMerger<TContext> : OptimizedClosures.FSharpFunc<TContext, Folded<AnalysisView, Unit>, Folded<FSharpList<AnalysisView>, Unit>, Unit>
        {
            internal AnalysisViewListMerger()
            {
            }

            public override Unit Invoke(TContext ctx, Folded<AnalysisView, Unit> av1acc, Folded<FSharpList<AnalysisView>, Unit> av2acc)
            {
                return null;
            }

            internal static readonly AnalysisViewListMerger<TContext> Instance = new AnalysisViewListMerger<TContext>();
        }

        /// <summary>
        /// Passes through the folded action area's ResultValue; the positions array is ignored.
        /// </summary>
        internal sealed class PageActionAreaPositions<TContext> : OptimizedClosures.FSharpFunc<TContext, Folded<PageActionArea, Unit>, ImmutableArray<Position>, Unit>
        {
            internal PageActionAreaPositions()
            {
            }

            public override Unit Invoke(TContext ctx, Folded<PageActionArea, Unit> paaacc, ImmutableArray<Position> p)
            {
                return paaacc.ResultValue;
            }

            internal static readonly PageActionAreaPositions<TContext> Instance = new PageActionAreaPositions<TContext>();
        }

        /// <summary>
        /// Counterpart of PageActionAreaPositions for control areas, returning the folded control
        /// area's ResultValue and ignoring positions.
        /// </summary>
        internal sealed class PageControlAreaPositions<TContext> : OptimizedClosures.FSharpFunc<TContext, Folded<PageControlArea, Unit>, ImmutableArray<Position>, Unit>
        {
            internal PageControlAreaPositions()
            {
            }

            public override Unit Invoke(TContext ctx, Folded<PageControlArea, Unit> pcaacc, ImmutableArray<Position> p)
            {
                return pcaacc.ResultValue;
            }

            internal static readonly PageControlAreaPositions<TContext> Instance = new PageControlAreaPositions<TContext>();
        }

        /// <summary>
        /// Finishes a fold over the whole page variable list by returning that list accumulator's
        /// ResultValue, so an empty list gives the same unit as a long one.
        /// </summary>
        internal sealed class TupleListFolder<TContext> : OptimizedClosures.FSharpFunc<TContext, Folded<FSharpList<PageVariable>, Unit>, Unit>
        {
            internal TupleListFolder()
            {
            }

            public override Unit Invoke(TContext ctx, Folded<FSharpList<PageVariable>, Unit> pvlacc)
            {
                return pvlacc.ResultValue;
            }

            internal static readonly TupleListFolder<TContext> Instance = new TupleListFolder<TContext>();
        }

        /// <summary>
        /// Finishes a fold over the analysis view list by returning its accumulator's ResultValue.
        /// </summary>
        internal sealed class AnalysisViewListFolder<TContext> : OptimizedClosures.FSharpFunc<TContext, Folded<FSharpList<AnalysisView>, Unit>, Unit>
        {
            internal AnalysisViewListFolder()
            {
            }

            public override Unit Invoke(TContext ctx, Folded<FSharpList<AnalysisView>, Unit> avlacc)
            {
                return avlacc.ResultValue;
            }

            internal static readonly AnalysisViewListFolder<TContext> Instance = new AnalysisViewListFolder<TContext>();
        }

        internal sealed partial class PageFolderFactory<TContext> : OptimizedClosures.FSharpFunc<TContext, Folded<Property, Unit>, FSharpOption<Folded<PageLayout, Unit>>, FSharpOption<Folded<PageActions, Unit>>, Folded<PageMembers, Unit>, FSharpFunc<Identifier, FSharpFunc<ImmutableArray<Position>, Unit>>>
        {
            /// <summary>
            /// The class carries no fields; its type takes the context, folded properties, optional
            /// folded layout, optional folded actions and folded page members, then yields a
            /// function expecting an identifier and after that the positions.
            /// </summary>
            internal PageFolderFactory()
            {
            }
        }
    }
}
