/*
 * Supplies callback closures for a generic syntax fold over page declarations, with one shared
 * singleton per page construct. Each callback receives the node path and its already folded
 * children, and returns F#'s unit, whose runtime form is null. Most callbacks return null without
 * reading their inputs. A few return the Result of one child accumulator, so that child's outcome
 * becomes the node's outcome. Callbacks needing more than five arguments are split into stages,
 * because OptimizedClosures offers direct Invoke overloads for at most five: the first Invoke
 * captures its arguments in a second closure that takes the rest. The PageVariable and PageTrigger
 * aliases name the tuple shapes those folds carry.
 */
using System;
using System.Collections.Immutable;
using Microsoft.FSharp.Collections;
using Microsoft.FSharp.Core;
using PageVariable = System.Tuple<Vallavan.Syntax.Identifier, Vallavan.Syntax.Property, Microsoft.FSharp.Core.FSharpOption<Vallavan.Syntax.PageExtensionLayout>, System.Collections.Immutable.ImmutableArray<Vallavan.Syntax.Position>>;
using PageTrigger = System.Tuple<Microsoft.FSharp.Collections.FSharpList<Vallavan.Syntax.VariableDeclarations>, Vallavan.Syntax.ProcedureDeclaration, Vallavan.Syntax.EventDeclaration, System.Collections.Immutable.ImmutableArray<Vallavan.Syntax.Position>>;

namespace Vallavan.Semantics
{
    public static partial class FindUsages
    {
        internal sealed partial class ObjectReferencePropertyFold : OptimizedClosures.FSharpFunc<SemanticAnalysis.NodePath, Syntax.Identifier, Syntax.ObjectReference, Folder.Folded<Syntax.Property, Unit>, Unit>
        {
            /// <summary>
            /// Single shared instance, so callers can pass this field instead of allocating a new
            /// closure for every fold.
            /// </summary>
            internal static readonly ObjectReferencePropertyFold Instance = new ObjectReferencePropertyFold();
        }

        /// <summary>
        /// Callback for a page group that needs six inputs. OptimizedClosures stops at five
        /// arguments, so the sixth, the folded page actions, goes to the closure this one returns.
        /// The full call therefore reads f.Invoke(ctx, kind, id, pacc, pcacc).Invoke(paacc).
        /// </summary>
        internal sealed class PageGroupControlFold : OptimizedClosures.FSharpFunc<SemanticAnalysis.NodePath, Syntax.PageGroupKind, Syntax.Identifier, Folder.Folded<Syntax.Property, Unit>, Folder.Folded<Syntax.PageControl, Unit>, FSharpFunc<Folder.Folded<Syntax.PageAction, Unit>, Unit>>
        {
            internal PageGroupControlFold()
            {
            }

            /// <summary>
            /// Receives the node path, the group kind and identifier, and the folded properties and
            /// controls. It does no work of its own and only packages these values for the second
            /// stage.
            /// </summary>
            public override FSharpFunc<Folder.Folded<Syntax.PageAction, Unit>, Unit> Invoke(SemanticAnalysis.NodePath ctx, Syntax.PageGroupKind kind, Syntax.Identifier id, Folder.Folded<Syntax.Property, Unit> pacc, Folder.Folded<Syntax.PageControl, Unit> pcacc)
            {
                // A fresh closure is built on each call because the five arguments differ per
                // node. It also carries this instance as its parent.
                return new PageGroupControlActionsFold(this, ctx, kind, id, pacc, pcacc);
            }

            /// <summary>
            /// Shared singleton. The first stage keeps no per-call state, so one instance serves
            /// every page group.
            /// </summary>
            internal static readonly PageGroupControlFold Instance = new PageGroupControlFold();
        }

        /// <summary>
        /// Second stage of the page group callback. Its fields hold the first five arguments
        /// between the two invocations, so they are still available when the actions accumulator
        /// arrives.
        /// </summary>
        internal sealed class PageGroupControlActionsFold : FSharpFunc<Folder.Folded<Syntax.PageAction, Unit>, Unit>
        {
            /// <summary>
            /// First-stage closure that created this object.
            /// </summary>
            public PageGroupControlFold parent;
            /// <summary>
            /// This field and the four after it hold the values passed to
            /// PageGroupControlFold.Invoke, stored unchanged by the constructor below.
            /// </summary>
            public SemanticAnalysis.NodePath ctx;
            public Syntax.PageGroupKind kind;
            public Syntax.Identifier id;
            public Folder.Folded<Syntax.Property, Unit> pacc;
            public Folder.Folded<Syntax.PageControl, Unit> pcacc;

            /// <summary>
            /// Only PageGroupControlFold.Invoke creates this stage. It supplies itself as parent
            /// plus the five arguments it received.
            /// </summary>
            internal PageGroupControlActionsFold(PageGroupControlFold parent, SemanticAnalysis.NodePath ctx, Syntax.PageGroupKind kind, Syntax.Identifier id, Folder.Folded<Syntax.Property, Unit> pacc, Folder.Folded<Syntax.PageControl, Unit> pcacc)
            {
                this.parent = parent;
                this.ctx = ctx;
                this.kind = kind;
                this.id = id;
                this.pacc = pacc;
                this.pcacc = pcacc;
            }

            /// <summary>
            /// Completes the group callback once the folded page actions arrive. Neither this
            /// accumulator nor any captured field is read before returning unit.
            /// </summary>
            public override Unit Invoke(Folder.Folded<Syntax.PageAction, Unit> paacc)
            {
                // Null is the runtime representation of F#'s unit, so this is the ordinary "no
                // value" result.
                return null;
            }
        }

        /// <summary>
        /// Callback whose only input is the node path. It returns unit directly because there is no
        /// child accumulator to pass on.
        /// </summary>
        internal sealed class NoPageControlAreasFold : FSharpFunc<SemanticAnalysis.NodePath, Unit>
        {
            internal NoPageControlAreasFold()
            {
            }

            public override Unit Invoke(SemanticAnalysis.NodePath ctx)
            {
                return null;
            }

            internal static readonly NoPageControlAreasFold Instance = new NoPageControlAreasFold();
        }

        /// <summary>
        /// Takes the node path and two accumulators over page control areas. Neither is read, so
        /// the call yields unit whatever they hold.
        /// </summary>
        internal sealed class PageControlAreasFold : OptimizedClosures.FSharpFunc<SemanticAnalysis.NodePath, Folder.Folded<Syntax.PageControlArea, Unit>, Folder.Folded<Syntax.PageControlArea, Unit>, Unit>
        {
            internal PageControlAreasFold()
            {
            }

            public override Unit Invoke(SemanticAnalysis.NodePath ctx, Folder.Folded<Syntax.PageControlArea, Unit> pca1acc, Folder.Folded<Syntax.PageControlArea, Unit> pca2acc)
            {
                return null;
            }

            internal static readonly PageControlAreasFold Instance = new PageControlAreasFold();
        }

        /// <summary>
        /// Callback for a page control. It receives the control identifier, an accumulator over
        /// nested page controls and one over its properties, and reads none of them.
        /// </summary>
        internal sealed class PageControlFold : OptimizedClosures.FSharpFunc<SemanticAnalysis.NodePath, Syntax.Identifier, Folder.Folded<Syntax.PageControl, Unit>, Folder.Folded<Syntax.Property, Unit>, Unit>
        {
            internal PageControlFold()
            {
            }

            public override Unit Invoke(SemanticAnalysis.NodePath ctx, Syntax.Identifier aid, Folder.Folded<Syntax.PageControl, Unit> pcacc, Folder.Folded<Syntax.Property, Unit> pacc)
            {
                return null;
            }

            internal static readonly PageControlFold Instance = new PageControlFold();
        }

        /// <summary>
        /// Path-only callback for the actions case, shaped like NoPageControlAreasFold. It always
        /// returns unit.
        /// </summary>
        internal sealed class NoPageActionsFold : FSharpFunc<SemanticAnalysis.NodePath, Unit>
        {
            internal NoPageActionsFold()
            {
            }

            public override Unit Invoke(SemanticAnalysis.NodePath ctx)
            {
                return null;
            }

            internal static readonly NoPageActionsFold Instance = new NoPageActionsFold();
        }

        /// <summary>
        /// Takes two accumulators over page actions, mirroring PageControlAreasFold for the action
        /// side, and returns unit without reading either.
        /// </summary>
        internal sealed class PageActionsFold : OptimizedClosures.FSharpFunc<SemanticAnalysis.NodePath, Folder.Folded<Syntax.PageAction, Unit>, Folder.Folded<Syntax.PageAction, Unit>, Unit>
        {
            internal PageActionsFold()
            {
            }

            public override Unit Invoke(SemanticAnalysis.NodePath ctx, Folder.Folded<Syntax.PageAction, Unit> pa1cc, Folder.Folded<Syntax.PageAction, Unit> pa2cc)
            {
                return null;
            }

            internal static readonly PageActionsFold Instance = new PageActionsFold();
        }

        /// <summary>
        /// Callback for an identified node with properties. The identifier and path are ignored.
        /// </summary>
        internal sealed class IdentifiedPropertyFold : OptimizedClosures.FSharpFunc<SemanticAnalysis.NodePath, Syntax.Identifier, Folder.Folded<Syntax.Property, Unit>, Unit>
        {
            internal IdentifiedPropertyFold()
            {
            }

            public override Unit Invoke(SemanticAnalysis.NodePath ctx, Syntax.Identifier aid, Folder.Folded<Syntax.Property, Unit> pacc)
            {
                // Returns the property accumulator's Result, so the outcome of folding the
                // properties is passed up unchanged as this node's outcome.
                return pacc.Result;
            }

            internal static readonly IdentifiedPropertyFold Instance = new IdentifiedPropertyFold();
        }

        /// <summary>
        /// Callback for a bare identifier. There are no children to fold, so it returns unit.
        /// </summary>
        internal sealed class IdentifierFold : OptimizedClosures.FSharpFunc<SemanticAnalysis.NodePath, Syntax.Identifier, Unit>
        {
            internal IdentifierFold()
            {
            }

            public override Unit Invoke(SemanticAnalysis.NodePath ctx, Syntax.Identifier aid)
            {
                return null;
            }

            internal static readonly IdentifierFold Instance = new IdentifierFold();
        }

        /// <summary>
        /// Callback for an action group. It gets the group identifier plus property and action
        /// accumulators, reads none of them and returns unit.
        /// </summary>
        internal sealed class PageActionGroupFold : OptimizedClosures.FSharpFunc<SemanticAnalysis.NodePath, Syntax.Identifier, Folder.Folded<Syntax.Property, Unit>, Folder.Folded<Syntax.PageAction, Unit>, Unit>
        {
            internal PageActionGroupFold()
            {
            }

            public override Unit Invoke(SemanticAnalysis.NodePath ctx, Syntax.Identifier aid, Folder.Folded<Syntax.Property, Unit> pacc, Folder.Folded<Syntax.PageAction, Unit> paacc)
            {
                return null;
            }

            internal static readonly PageActionGroupFold Instance = new PageActionGroupFold();
        }

        /// <summary>
        /// Takes an identifier, an accumulator over a referenced identifier and one over
        /// properties. It returns unit without reading any of them.
        /// </summary>
        internal sealed class IdentifierReferenceFold : OptimizedClosures.FSharpFunc<SemanticAnalysis.NodePath, Syntax.Identifier, Folder.Folded<Syntax.Identifier, Unit>, Folder.Folded<Syntax.Property, Unit>, Unit>
        {
            internal IdentifierReferenceFold()
            {
            }

            public override Unit Invoke(SemanticAnalysis.NodePath ctx, Syntax.Identifier aid, Folder.Folded<Syntax.Identifier, Unit> ridacc, Folder.Folded<Syntax.Property, Unit> pacc)
            {
                return null;
            }

            internal static readonly IdentifierReferenceFold Instance = new IdentifierReferenceFold();
        }

        /// <summary>
        /// Same signature and body as IdentifiedPropertyFold. It is a separate type with its own
        /// singleton, so each call site gets a distinct closure object.
        /// </summary>
        internal sealed class IdentifiedPropertyFold2 : OptimizedClosures.FSharpFunc<SemanticAnalysis.NodePath, Syntax.Identifier, Folder.Folded<Syntax.Property, Unit>, Unit>
        {
            internal IdentifiedPropertyFold2()
            {
            }

            public override Unit Invoke(SemanticAnalysis.NodePath ctx, Syntax.Identifier aid, Folder.Folded<Syntax.Property, Unit> pacc)
            {
                // Passes the property accumulator's Result up unchanged.
                return pacc.Result;
            }

            internal static readonly IdentifiedPropertyFold2 Instance = new IdentifiedPropertyFold2();
        }

        /// <summary>
        /// Third copy of the identified-property callback, identical in signature and body to
        /// IdentifiedPropertyFold.
        /// </summary>
        internal sealed class IdentifiedPropertyFold3 : OptimizedClosures.FSharpFunc<SemanticAnalysis.NodePath, Syntax.Identifier, Folder.Folded<Syntax.Property, Unit>, Unit>
        {
            internal IdentifiedPropertyFold3()
            {
            }

            public override Unit Invoke(SemanticAnalysis.NodePath ctx, Syntax.Identifier aid, Folder.Folded<Syntax.Property, Unit> pacc)
            {
                return pacc.Result;
            }

            internal static readonly IdentifiedPropertyFold3 Instance = new IdentifiedPropertyFold3();
        }

        /// <summary>
        /// Fourth copy of the identified-property callback, again returning only the property
        /// accumulator's Result.
        /// </summary>
        internal sealed class IdentifiedPropertyFold4 : OptimizedClosures.FSharpFunc<SemanticAnalysis.NodePath, Syntax.Identifier, Folder.Folded<Syntax.Property, Unit>, Unit>
        {
            internal IdentifiedPropertyFold4()
            {
            }

            public override Unit Invoke(SemanticAnalysis.NodePath ctx, Syntax.Identifier aid, Folder.Folded<Syntax.Property, Unit> pacc)
            {
                return pacc.Result;
            }

            internal static readonly IdentifiedPropertyFold4 Instance = new IdentifiedPropertyFold4();
        }

        /// <summary>
        /// Callback for a node that wraps one concrete page action and carries source positions.
        /// </summary>
        internal sealed class HavePageActionFold : OptimizedClosures.FSharpFunc<SemanticAnalysis.NodePath, Folder.Folded<Syntax.ConcretePageAction, Unit>, ImmutableArray<Syntax.Position>, Unit>
        {
            internal HavePageActionFold()
            {
            }

            public override Unit Invoke(SemanticAnalysis.NodePath ctx, Folder.Folded<Syntax.ConcretePageAction, Unit> cpaacc, ImmutableArray<Syntax.Position> p)
            {
                // Only the wrapped action's folded Result is passed on. The positions array p and
                // the path are not read.
                return cpaacc.Result;
            }

            internal static readonly HavePageActionFold Instance = new HavePageActionFold();
        }

        /// <summary>
        /// Path-only callback for the action-area case. It always returns unit.
        /// </summary>
        internal sealed class NoPageActionAreasFold : FSharpFunc<SemanticAnalysis.NodePath, Unit>
        {
            internal NoPageActionAreasFold()
            {
            }

            public override Unit Invoke(SemanticAnalysis.NodePath ctx)
            {
                return null;
            }

            internal static readonly NoPageActionAreasFold Instance = new NoPageActionAreasFold();
        }

        /// <summary>
        /// Takes two accumulators over page action areas and returns unit without reading either.
        /// </summary>
        internal sealed class PageActionAreasFold : OptimizedClosures.FSharpFunc<SemanticAnalysis.NodePath, Folder.Folded<Syntax.PageActionArea, Unit>, Folder.Folded<Syntax.PageActionArea, Unit>, Unit>
        {
            internal PageActionAreasFold()
            {
            }

            public override Unit Invoke(SemanticAnalysis.NodePath ctx, Folder.Folded<Syntax.PageActionArea, Unit> paa1cc, Folder.Folded<Syntax.PageActionArea, Unit> paa2cc)
            {
                return null;
            }

            internal static readonly PageActionAreasFold Instance = new PageActionAreasFold();
        }

        /// <summary>
        /// Callback for one action area. It receives the area identifier and accumulators over its
        /// actions and properties, reads none of them and returns unit.
        /// </summary>
        internal sealed class PageActionAreaFold : OptimizedClosures.FSharpFunc<SemanticAnalysis.NodePath, Syntax.Identifier, Folder.Folded<Syntax.PageAction, Unit>, Folder.Folded<Syntax.Property, Unit>, Unit>
        {
            internal PageActionAreaFold()
            {
            }

            public override Unit Invoke(SemanticAnalysis.NodePath ctx, Syntax.Identifier aaid, Folder.Folded<Syntax.PageAction, Unit> paacc, Folder.Folded<Syntax.Property, Unit> pacc)
            {
                return null;
            }

            internal static readonly PageActionAreaFold Instance = new PageActionAreaFold();
        }

        /// <summary>
        /// Callback for a page variable. Its arguments follow the PageVariable alias: identifier,
        /// property accumulator, optional accumulator for the extension layout, and positions. The
        /// layout option carries an accumulator only when the variable has a layout.
        /// </summary>
        internal sealed class PageVariableFold : OptimizedClosures.FSharpFunc<SemanticAnalysis.NodePath, Syntax.Identifier, Folder.Folded<Syntax.Property, Unit>, FSharpOption<Folder.Folded<Syntax.PageExtensionLayout, Unit>>, ImmutableArray<Syntax.Position>, Unit>
        {
            internal PageVariableFold()
            {
            }

            public override Unit Invoke(SemanticAnalysis.NodePath ctx, Syntax.Identifier vid, Folder.Folded<Syntax.Property, Unit> pacc, FSharpOption<Folder.Folded<Syntax.PageExtensionLayout, Unit>> laccOpt, ImmutableArray<Syntax.Position> p)
            {
                // The property accumulator's Result is read and discarded. The layout option,
                // identifier and positions are never examined, and the call returns unit either
                // way.
                _ = pacc.Result;
                return null;
            }

            internal static readonly PageVariableFold Instance = new PageVariableFold();
        }

        /// <summary>
        /// Takes one accumulator over a single PageVariable tuple and one over a list of them,
        /// matching a head-and-rest shape. It returns unit without reading either accumulator.
        /// </summary>
        internal sealed class PageVariablesFold : OptimizedClosures.FSharpFunc<SemanticAnalysis.NodePath, Folder.Folded<PageVariable, Unit>, Folder.Folded<FSharpList<PageVariable>, Unit>, Unit>
        {
            internal PageVariablesFold()
            {
            }

            public override Unit Invoke(SemanticAnalysis.NodePath ctx, Folder.Folded<PageVariable, Unit> pv1acc, Folder.Folded<FSharpList<PageVariable>, Unit> pv2acc)
            {
                return null;
            }

            internal static readonly PageVariablesFold Instance = new PageVariablesFold();
        }

        /// <summary>
        /// Callback for a node wrapping one page action area plus positions. It passes the area
        /// accumulator's Result up and ignores the positions.
        /// </summary>
        internal sealed class HavePageActionAreaFold : OptimizedClosures.FSharpFunc<SemanticAnalysis.NodePath, Folder.Folded<Syntax.PageActionArea, Unit>, ImmutableArray<Syntax.Position>, Unit>
        {
            internal HavePageActionAreaFold()
            {
            }

            public override Unit Invoke(SemanticAnalysis.NodePath ctx, Folder.Folded<Syntax.PageActionArea, Unit> paaacc, ImmutableArray<Syntax.Position> p)
            {
                return paaacc.Result;
            }

            internal static readonly HavePageActionAreaFold Instance = new HavePageActionAreaFold();
        }

        /// <summary>
        /// Wraps one page control area plus positions. Only the area accumulator's Result is
        /// returned.
        /// </summary>
        internal sealed class HavePageControlFold : OptimizedClosures.FSharpFunc<SemanticAnalysis.NodePath, Folder.Folded<Syntax.PageControlArea, Unit>, ImmutableArray<Syntax.Position>, Unit>
        {
            internal HavePageControlFold()
            {
            }

            public override Unit Invoke(SemanticAnalysis.NodePath ctx, Folder.Folded<Syntax.PageControlArea, Unit> pcaacc, ImmutableArray<Syntax.Position> p)
            {
                return pcaacc.Result;
            }

            internal static readonly HavePageControlFold Instance = new HavePageControlFold();
        }

        /// <summary>
        /// Wraps the folded list of page variables. Its Result becomes this node's outcome.
        /// </summary>
        internal sealed class HavePageVariablesFold : OptimizedClosures.FSharpFunc<SemanticAnalysis.NodePath, Folder.Folded<FSharpList<PageVariable>, Unit>, Unit>
        {
            internal HavePageVariablesFold()
            {
            }

            public override Unit Invoke(SemanticAnalysis.NodePath ctx, Folder.Folded<FSharpList<PageVariable>, Unit> pvlacc)
            {
                return pvlacc.Result;
            }

            internal static readonly HavePageVariablesFold Instance = new HavePageVariablesFold();
        }

        /// <summary>
        /// Callback for a whole page declaration, which takes seven inputs. Invoke takes five of
        /// them: path, properties, optional layout, optional actions and triggers. The page
        /// identifier and positions follow later, one at a time through the curried function type
        /// in the signature. The layout and actions options hold an accumulator only when the page
        /// has that section.
        /// </summary>
        internal sealed class PageDeclarationFold : OptimizedClosures.FSharpFunc<SemanticAnalysis.NodePath, Folder.Folded<Syntax.Property, Unit>, FSharpOption<Folder.Folded<Syntax.PageLayout, Unit>>, FSharpOption<Folder.Folded<Syntax.PageActions, Unit>>, Folder.Folded<PageTrigger, Unit>, FSharpFunc<Syntax.Identifier, FSharpFunc<ImmutableArray<Syntax.Position>, Unit>>>
        {
            internal PageDeclarationFold()
            {
            }

            /// <summary>
            /// Like PageGroupControlFold, this first stage only captures its arguments. The
            /// remaining two inputs are handled by the returned closure.
            /// </summary>
            public override FSharpFunc<Syntax.Identifier, FSharpFunc<ImmutableArray<Syntax.Position>, Unit>> Invoke(SemanticAnalysis.NodePath ctx, Folder.Folded<Syntax.Property, Unit> pacc, FSharpOption<Folder.Folded<Syntax.PageLayout, Unit>> placc, FSharpOption<Folder.Folded<Syntax.PageActions, Unit>> paacc, Folder.Folded<PageTrigger, Unit> cacc)
            {
                // A new body closure is built per page because the captured accumulators belong to
                // that page.
                return new PageDeclarationBodyFold(this, ctx, pacc, placc, paacc, cacc);
            }

            /// <summary>
            /// Shared first-stage singleton. The per-page state lives in the returned
            /// PageDeclarationBodyFold, not here.
            /// </summary>
            internal static readonly PageDeclarationFold Instance = new PageDeclarationFold();
        }

        internal sealed partial class PageDeclarationBodyFold : OptimizedClosures.FSharpFunc<Syntax.Identifier, ImmutableArray<Syntax.Position>, Unit>
        {
            /// <summary>
            /// Second stage of the page declaration callback, as a two-argument closure over the
            /// page identifier and positions. This field and the five after it hold the parent and
            /// the values passed to PageDeclarationFold.Invoke, so they remain available for that
            /// second call.
            /// </summary>
            public PageDeclarationFold parent;
            public SemanticAnalysis.NodePath ctx;
            public Folder.Folded<Syntax.Property, Unit> pacc;
            public FSharpOption<Folder.Folded<Syntax.PageLayout, Unit>> placc;
            public FSharpOption<Folder.Folded<Syntax.PageActions, Unit>> paacc;
            public Folder.Folded<PageTrigger, Unit> cacc;

            /// <summary>
            /// Created only by PageDeclarationFold.Invoke. Each argument is assigned to the field
            /// of the same name without any checks.
            /// </summary>
            internal PageDeclarationBodyFold(PageDeclarationFold parent, SemanticAnalysis.NodePath ctx, Folder.Folded<Syntax.Property, Unit> pacc, FSharpOption<Folder.Folded<Syntax.PageLayout, Unit>> placc, FSharpOption<Folder.Folded<Syntax.PageActions, Unit>> paacc, Folder.Folded<PageTrigger, Unit> cacc)
            {
                this.parent = parent;
                this.ctx = ctx;
                this.pacc = pacc;
                this.placc = placc;
                this.paacc = paacc;
                this.cacc = cacc;
            }
        }
    }
}
