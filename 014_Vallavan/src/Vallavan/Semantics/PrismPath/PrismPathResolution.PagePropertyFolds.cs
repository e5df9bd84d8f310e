/*
 * Fold callbacks for page syntax (properties, controls, actions, areas and extension layouts),
 * written as F# closure objects whose first argument is always a NodePath context and whose other
 * arguments are child accumulators of type Folded<_, Unit>. Where a callback's result is Unit, it
 * either passes through one accumulator's Result or returns null, which is how F# represents the
 * unit value at runtime. Most types hold no fields and expose a static SharedInstance, so callers
 * reuse one object instead of allocating. PageGroupBuilder is the curried case: its five-argument
 * call returns a PageGroupActionClosure that captures those arguments and waits for the
 * page-action accumulator.
 */
using System;
using System.Collections.Immutable;
using Microsoft.FSharp.Core;
using Microsoft.FSharp.Collections;
using Vallavan.Syntax;
using Vallavan.Folder;
using static Vallavan.Semantics.SemanticAnalysis;

namespace Vallavan.Semantics.PrismPath;

public static partial class PrismPathResolution
{
    internal sealed partial class PropertyIdentifierFold
        : OptimizedClosures.FSharpFunc<NodePath, Identifier, Identifier, Folded<Property, Unit>, Unit>
    {
        /// <summary>
        /// The property identifier and type identifier are accepted but do not affect the result;
        /// the node's value is whatever the nested property accumulator produced, so the unit
        /// result flows upward unchanged.
        /// </summary>
        public override Unit Invoke(NodePath ctx, Identifier pid, Identifier typ, Folded<Property, Unit> pacc)
        {
            return pacc.Result;
        }

        /// <summary>
        /// The class has no instance fields, so one shared object serves every call and repeated
        /// folds allocate nothing for this callback.
        /// </summary>
        internal static readonly PropertyIdentifierFold SharedInstance = new PropertyIdentifierFold();
    }

    [Serializable]
    internal sealed class PropertyResultFolder
        : OptimizedClosures.FSharpFunc<NodePath, Identifier, Identifier, Folded<Property, Unit>, Unit>
    {
        /// <summary>
        /// With only an internal constructor, code outside the assembly cannot create instances and
        /// reaches this callback through SharedInstance.
        /// </summary>
        internal PropertyResultFolder()
        {
        }

        /// <summary>
        /// Same pass-through rule as PropertyIdentifierFold: pid and typ are ignored, and the
        /// result comes only from pacc.Result.
        /// </summary>
        public override Unit Invoke(NodePath ctx, Identifier pid, Identifier typ, Folded<Property, Unit> pacc)
        {
            return pacc.Result;
        }

        internal static readonly PropertyResultFolder SharedInstance = new PropertyResultFolder();
    }

    [Serializable]
    internal sealed class PropertyObjectRefFolder
        : OptimizedClosures.FSharpFunc<NodePath, Identifier, ObjectReference, Folded<Property, Unit>, Unit>
    {
        internal PropertyObjectRefFolder()
        {
        }

        /// <summary>
        /// Here the third argument is an ObjectReference rather than a type identifier, but it is
        /// ignored just like pid; only the property accumulator decides the result.
        /// </summary>
        public override Unit Invoke(NodePath ctx, Identifier pid, ObjectReference poref, Folded<Property, Unit> pacc)
        {
            return pacc.Result;
        }

        internal static readonly PropertyObjectRefFolder SharedInstance = new PropertyObjectRefFolder();
    }

    [Serializable]
    internal sealed class PropertyObjectRefBinder
        : OptimizedClosures.FSharpFunc<NodePath, Identifier, ObjectReference, Folded<Property, Unit>, Unit>
    {
        internal PropertyObjectRefBinder()
        {
        }

        /// <summary>
        /// Although the parameters are named uid and cid, the result path matches the other
        /// property folders: neither identifier nor reference is read, and pacc.Result is returned.
        /// </summary>
        public override Unit Invoke(NodePath ctx, Identifier uid, ObjectReference cid, Folded<Property, Unit> pacc)
        {
            return pacc.Result;
        }

        internal static readonly PropertyObjectRefBinder SharedInstance = new PropertyObjectRefBinder();
    }

    [Serializable]
    internal sealed class PageGroupBuilder
        : OptimizedClosures.FSharpFunc<NodePath, PageGroupKind, Identifier, Folded<Property, Unit>, Folded<PageControl, Unit>, FSharpFunc<Folded<PageAction, Unit>, Unit>>
    {
        internal PageGroupBuilder()
        {
        }

        /// <summary>
        /// Through OptimizedClosures, a caller that supplies all five arguments at once reaches
        /// this override directly without building intermediate closures; the remaining sixth
        /// argument, the page-action accumulator, is taken by the returned function.
        /// </summary>
        public override FSharpFunc<Folded<PageAction, Unit>, Unit> Invoke(
            NodePath ctx,
            PageGroupKind kind,
            Identifier id,
            Folded<Property, Unit> pacc,
            Folded<PageControl, Unit> pcacc)
        {
            // A fresh closure is made on each call because it stores this call's arguments; unlike
            // the stateless folders, it cannot be shared.
            return new PageGroupActionClosure(this, ctx, kind, id, pacc, pcacc);
        }

        internal static readonly PageGroupBuilder SharedInstance = new PageGroupBuilder();
    }

    [Serializable]
    internal sealed class PageGroupActionClosure : FSharpFunc<Folded<PageAction, Unit>, Unit>
    {
        /// <summary>
        /// Back-reference to the builder that created this closure; it is set once in the
        /// constructor.
        /// </summary>
        public PageGroupBuilder owner;
        public NodePath ctx;
        public PageGroupKind kind;
        public Identifier id;
        public Folded<Property, Unit> pacc;
        /// <summary>
        /// These public fields are mutable, so any code holding the closure can change the captured
        /// state after construction.
        /// </summary>
        public Folded<PageControl, Unit> pcacc;

        internal PageGroupActionClosure(
            PageGroupBuilder owner,
            NodePath ctx,
            PageGroupKind kind,
            Identifier id,
            Folded<Property, Unit> pacc,
            Folded<PageControl, Unit> pcacc)
        {
            this.owner = owner;
            this.ctx = ctx;
            this.kind = kind;
            this.id = id;
            this.pacc = pacc;
            this.pcacc = pcacc;
        }

        /// <summary>
        /// Finishes the curried call by returning unit; neither paacc nor any captured field is
        /// read, so the result is the same for every set of captured arguments.
        /// </summary>
        public override Unit Invoke(Folded<PageAction, Unit> paacc)
        {
            return null;
        }
    }

    [Serializable]
    internal sealed class NodePathUnitFunc : FSharpFunc<NodePath, Unit>
    {
        internal NodePathUnitFunc()
        {
        }

        /// <summary>
        /// The context is ignored and unit is returned, so this can stand wherever a per-node
        /// callback must produce nothing.
        /// </summary>
        public override Unit Invoke(NodePath ctx)
        {
            return null;
        }

        internal static readonly NodePathUnitFunc SharedInstance = new NodePathUnitFunc();
    }

    [Serializable]
    internal sealed class PageControlAreaMerger
        : OptimizedClosures.FSharpFunc<NodePath, Folded<PageControlArea, Unit>, Folded<PageControlArea, Unit>, Unit>
    {
        internal PageControlAreaMerger()
        {
        }

        /// <summary>
        /// Merging two unit-valued area accumulators has nothing to combine, so the result is unit
        /// whichever operands arrive, and the merge gives the same answer in any order or grouping.
        /// </summary>
        public override Unit Invoke(NodePath ctx, Folded<PageControlArea, Unit> pca1acc, Folded<PageControlArea, Unit> pca2acc)
        {
            return null;
        }

        internal static readonly PageControlAreaMerger SharedInstance = new PageControlAreaMerger();
    }

    [Serializable]
    internal sealed class PageControlPropertyFolder
        : OptimizedClosures.FSharpFunc<NodePath, Identifier, Folded<PageControl, Unit>, Folded<Property, Unit>, Unit>
    {
        internal PageControlPropertyFolder()
        {
        }

        /// <summary>
        /// Neither the control accumulator nor the property accumulator is read; the result is unit
        /// regardless of their contents, unlike the folders above that return pacc.Result.
        /// </summary>
        public override Unit Invoke(NodePath ctx, Identifier aid, Folded<PageControl, Unit> pcacc, Folded<Property, Unit> pacc)
        {
            return null;
        }

        internal static readonly PageControlPropertyFolder SharedInstance = new PageControlPropertyFolder();
    }

    [Serializable]
    internal sealed class NodePathUnitAction : FSharpFunc<NodePath, Unit>
    {
        internal NodePathUnitAction()
        {
        }

        /// <summary>
        /// Same behaviour as NodePathUnitFunc but a separate type with its own SharedInstance, so
        /// the two are never the same object.
        /// </summary>
        public override Unit Invoke(NodePath ctx)
        {
            return null;
        }

        internal static readonly NodePathUnitAction SharedInstance = new NodePathUnitAction();
    }

    [Serializable]
    internal sealed class PageActionMerger
        : OptimizedClosures.FSharpFunc<NodePath, Folded<PageAction, Unit>, Folded<PageAction, Unit>, Unit>
    {
        internal PageActionMerger()
        {
        }

        /// <summary>
        /// Two action accumulators are combined by discarding both, giving unit; as with the area
        /// merger, empty or repeated inputs change nothing.
        /// </summary>
        public override Unit Invoke(NodePath ctx, Folded<PageAction, Unit> pa1cc, Folded<PageAction, Unit> pa2cc)
        {
            return null;
        }

        internal static readonly PageActionMerger SharedInstance = new PageActionMerger();
    }

    [Serializable]
    internal sealed class PropertyIdentityResultFolder
        : OptimizedClosures.FSharpFunc<NodePath, Identifier, Folded<Property, Unit>, Unit>
    {
        internal PropertyIdentityResultFolder()
        {
        }

        /// <summary>
        /// The identifier is ignored and the property accumulator's Result is returned as this
        /// node's result.
        /// </summary>
        public override Unit Invoke(NodePath ctx, Identifier aid, Folded<Property, Unit> pacc)
        {
            return pacc.Result;
        }

        internal static readonly PropertyIdentityResultFolder SharedInstance = new PropertyIdentityResultFolder();
    }

    [Serializable]
    internal sealed class IdentifierUnitFunc : OptimizedClosures.FSharpFunc<NodePath, Identifier, Unit>
    {
        internal IdentifierUnitFunc()
        {
        }

        /// <summary>
        /// Takes only context and identifier, with no child accumulator, and yields unit.
        /// </summary>
        public override Unit Invoke(NodePath ctx, Identifier aid)
        {
            return null;
        }

        internal static readonly IdentifierUnitFunc SharedInstance = new IdentifierUnitFunc();
    }

    [Serializable]
    internal sealed class PropertyActionFolder
        : OptimizedClosures.FSharpFunc<NodePath, Identifier, Folded<Property, Unit>, Folded<PageAction, Unit>, Unit>
    {
        internal PropertyActionFolder()
        {
        }

        /// <summary>
        /// Both the property and the action accumulators are dropped and unit is returned directly,
        /// rather than taking the result from either one.
        /// </summary>
        public override Unit Invoke(NodePath ctx, Identifier aid, Folded<Property, Unit> pacc, Folded<PageAction, Unit> paacc)
        {
            return null;
        }

        internal static readonly PropertyActionFolder SharedInstance = new PropertyActionFolder();
    }

    [Serializable]
    internal sealed class IdentifierPropertyFolder
        : OptimizedClosures.FSharpFunc<NodePath, Identifier, Folded<Identifier, Unit>, Folded<Property, Unit>, Unit>
    {
        internal IdentifierPropertyFolder()
        {
        }

        /// <summary>
        /// The folded list of identifiers (ridacc) and the property accumulator are both dropped,
        /// and unit is returned.
        /// </summary>
        public override Unit Invoke(NodePath ctx, Identifier aid, Folded<Identifier, Unit> ridacc, Folded<Property, Unit> pacc)
        {
            return null;
        }

        internal static readonly IdentifierPropertyFolder SharedInstance = new IdentifierPropertyFolder();
    }

    [Serializable]
    internal sealed class IdentifierPropertyResultReader
        : OptimizedClosures.FSharpFunc<NodePath, Identifier, Folded<Property, Unit>, Unit>
    {
        internal IdentifierPropertyResultReader()
        {
        }

        public override Unit Invoke(NodePath ctx, Identifier aid, Folded<Property, Unit> pacc)
        {
            // Behaves like PropertyIdentityResultFolder: aid is ignored and pacc.Result is passed
            // through.
            return pacc.Result;
        }

        internal static readonly IdentifierPropertyResultReader SharedInstance = new IdentifierPropertyResultReader();
    }

    [Serializable]
    internal sealed class IdentifierPropertyResultFolder
        : OptimizedClosures.FSharpFunc<NodePath, Identifier, Folded<Property, Unit>, Unit>
    {
        internal IdentifierPropertyResultFolder()
        {
        }

        public override Unit Invoke(NodePath ctx, Identifier aid, Folded<Property, Unit> pacc)
        {
            // Same pass-through of pacc.Result; as a distinct type, it can be passed where one of
            // these three-argument folders is expected without being the same object as the
            // others.
            return pacc.Result;
        }

        internal static readonly IdentifierPropertyResultFolder SharedInstance = new IdentifierPropertyResultFolder();
    }

    [Serializable]
    internal sealed class IdentifierPropertyVisitor
        : OptimizedClosures.FSharpFunc<NodePath, Identifier, Folded<Property, Unit>, Unit>
    {
        internal IdentifierPropertyVisitor()
        {
        }

        public override Unit Invoke(NodePath ctx, Identifier aid, Folded<Property, Unit> pacc)
        {
            // Another pass-through of pacc.Result with the identifier ignored.
            return pacc.Result;
        }

        internal static readonly IdentifierPropertyVisitor SharedInstance = new IdentifierPropertyVisitor();
    }

    [Serializable]
    internal sealed class ConcretePageActionPositions
        : OptimizedClosures.FSharpFunc<NodePath, Folded<ConcretePageAction, Unit>, ImmutableArray<Position>, Unit>
    {
        internal ConcretePageActionPositions()
        {
        }

        /// <summary>
        /// The position array is ignored; the concrete action accumulator's Result becomes the
        /// node's result. Because ImmutableArray is a struct, an empty array is passed by value and
        /// costs no allocation here.
        /// </summary>
        public override Unit Invoke(NodePath ctx, Folded<ConcretePageAction, Unit> cpaacc, ImmutableArray<Position> p)
        {
            return cpaacc.Result;
        }

        internal static readonly ConcretePageActionPositions SharedInstance = new ConcretePageActionPositions();
    }

    [Serializable]
    internal sealed class NodePathEmptyFunc : FSharpFunc<NodePath, Unit>
    {
        internal NodePathEmptyFunc()
        {
        }

        /// <summary>
        /// Context is ignored and unit is returned; this is the same shape as the other
        /// NodePath-to-unit callbacks, but it has its own shared instance.
        /// </summary>
        public override Unit Invoke(NodePath ctx)
        {
            return null;
        }

        internal static readonly NodePathEmptyFunc SharedInstance = new NodePathEmptyFunc();
    }

    [Serializable]
    internal sealed class PageActionAreaMerger
        : OptimizedClosures.FSharpFunc<NodePath, Folded<PageActionArea, Unit>, Folded<PageActionArea, Unit>, Unit>
    {
        internal PageActionAreaMerger()
        {
        }

        /// <summary>
        /// Action-area merge: both accumulators are discarded and unit is returned, so the combined
        /// result is unit for any inputs.
        /// </summary>
        public override Unit Invoke(NodePath ctx, Folded<PageActionArea, Unit> paa1cc, Folded<PageActionArea, Unit> paa2cc)
        {
            return null;
        }

        internal static readonly PageActionAreaMerger SharedInstance = new PageActionAreaMerger();
    }

    [Serializable]
    internal sealed class IdentifierPageActionPropertyFolder
        : OptimizedClosures.FSharpFunc<NodePath, Identifier, Folded<PageAction, Unit>, Folded<Property, Unit>, Unit>
    {
        internal IdentifierPageActionPropertyFolder()
        {
        }

        /// <summary>
        /// Neither the action accumulator nor the property accumulator is read; unit is returned.
        /// </summary>
        public override Unit Invoke(NodePath ctx, Identifier aaid, Folded<PageAction, Unit> paacc, Folded<Property, Unit> pacc)
        {
            return null;
        }

        internal static readonly IdentifierPageActionPropertyFolder SharedInstance = new IdentifierPageActionPropertyFolder();
    }

    [Serializable]
    internal sealed class ExtensionLayoutOptionFolder
        : OptimizedClosures.FSharpFunc<NodePath, Identifier, Folded<Property, Unit>, FSharpOption<Folded<PageExtensionLayout, Unit>>, ImmutableArray<Position>, Unit>
    {
        internal ExtensionLayoutOptionFolder()
        {
        }

        /// <summary>
        /// laccOpt may be None when no layout is present, but since it is never read, None and Some
        /// give the same result.
        /// </summary>
        public override Unit Invoke(
            NodePath ctx,
            Identifier vid,
            Folded<Property, Unit> pacc,
            FSharpOption<Folded<PageExtensionLayout, Unit>> laccOpt,
            ImmutableArray<Position> p)
        {
            // The property accumulator's Result is read and discarded, and then unit is returned;
            // the identifier, optional layout and positions are not read.
            _ = pacc.Result;
            return null;
        }

        internal static readonly ExtensionLayoutOptionFolder SharedInstance = new ExtensionLayoutOptionFolder();
    }

    [Serializable]
    internal sealed class PropertyTupleListMerger
        : OptimizedClosures.FSharpFunc<
            NodePath,
            Folded<Tuple<Identifier, Property, FSharpOption<PageExtensionLayout>, ImmutableArray<Position>>, Unit>,
            Folded<FSharpList<Tuple<Identifier, Property, FSharpOption<PageExtensionLayout>, ImmutableArray<Position>>>, Unit>,
            Unit>
    {
        internal PropertyTupleListMerger()
        {
        }

        /// <summary>
        /// Merging one folded tuple into the folded list of tuples reads neither side, so the
        /// outcome is unit whether the list is empty or not.
        /// </summary>
        public override Unit Invoke(
            NodePath ctx,
            Folded<Tuple<Identifier, Property, FSharpOption<PageExtensionLayout>, ImmutableArray<Position>>, Unit> pv1acc,
            Folded<FSharpList<Tuple<Identifier, Property, FSharpOption<PageExtensionLayout>, ImmutableArray<Position>>>, Unit> pv2acc)
        {
            return null;
        }

        internal static readonly PropertyTupleListMerger SharedInstance = new PropertyTupleListMerger();
    }

    [Serializable]
    internal sealed class PageActionAreaPositions
        : OptimizedClosures.FSharpFunc<NodePath, Folded<PageActionArea, Unit>, ImmutableArray<Position>, Unit>
    {
        internal PageActionAreaPositions()
        {
        }

        /// <summary>
        /// Positions are ignored; the action-area accumulator's Result is returned as the result.
        /// </summary>
        public override Unit Invoke(NodePath ctx, Folded<PageActionArea, Unit> paaacc, ImmutableArray<Position> p)
        {
            return paaacc.Result;
        }

        internal static readonly PageActionAreaPositions SharedInstance = new PageActionAreaPositions();
    }

    [Serializable]
    internal sealed class PageControlAreaPositions
        : OptimizedClosures.FSharpFunc<NodePath, Folded<PageControlArea, Unit>, ImmutableArray<Position>, Unit>
    {
        internal PageControlAreaPositions()
        {
        }

        /// <summary>
        /// Mirrors PageActionAreaPositions for control areas: p is ignored and pcaacc.Result is
        /// passed through.
        /// </summary>
        public override Unit Invoke(NodePath ctx, Folded<PageControlArea, Unit> pcaacc, ImmutableArray<Position> p)
        {
            return pcaacc.Result;
        }

        internal static readonly PageControlAreaPositions SharedInstance = new PageControlAreaPositions();
    }

    [Serializable]
    internal sealed class PropertyTupleListResult
        : OptimizedClosures.FSharpFunc<
            NodePath,
            Folded<FSharpList<Tuple<Identifier, Property, FSharpOption<PageExtensionLayout>, ImmutableArray<Position>>>, Unit>,
            Unit>
    {
        internal PropertyTupleListResult()
        {
        }

        /// <summary>
        /// The single argument is the folded tuple list, and its Result is returned unchanged, so
        /// an empty list yields the same unit as a full one.
        /// </summary>
        public override Unit Invoke(
            NodePath ctx,
            Folded<FSharpList<Tuple<Identifier, Property, FSharpOption<PageExtensionLayout>, ImmutableArray<Position>>>, Unit> pvlacc)
        {
            return pvlacc.Result;
        }

        internal static readonly PropertyTupleListResult SharedInstance = new PropertyTupleListResult();
    }

    [Serializable]
    internal sealed partial class PageLayoutsDeclarationFolder
        : OptimizedClosures.FSharpFunc<
            NodePath,
            Folded<Property, Unit>,
            FSharpOption<Folded<PageLayout, Unit>>,
            FSharpOption<Folded<PageActions, Unit>>,
            Folded<Tuple<FSharpList<VariableDeclarations>, ProcedureDeclaration, EventDeclaration, ImmutableArray<Position>>, Unit>,
            FSharpFunc<Identifier, FSharpFunc<ImmutableArray<Position>, Unit>>>
    {
        /// <summary>
        /// The base type takes five arguments (context, property accumulator, optional layout,
        /// optional actions and a folded declarations tuple) and returns a function curried over an
        /// Identifier and then a position array, ending in unit.
        /// </summary>
        internal PageLayoutsDeclarationFolder()
        {
        }
    }
}
