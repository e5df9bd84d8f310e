/*
 * Builds the sequence of Container items for a page extension and for its control, action and view
 * changes by joining sequences already produced for child parts. Each class derives from an F#
 * function type with one to four curried arguments, and its Invoke receives a node path plus
 * Folded arguments whose Result holds each child's sequence. Most Invoke methods discard the node
 * path, positioning, positions and keyword identifier, and keep only the Result values. Joins use
 * SeqModule.Append, so the left argument's items always come before the right's, and nothing is
 * enumerated until the final sequence is read. The Initial classes are the only ones with
 * per-instance state; each of the others is shared through a static Instance.
 */
using System;
using System.Diagnostics;
using Microsoft.FSharp.Core;
using Microsoft.FSharp.Collections;
using Microsoft.FSharp.Control;
using System.Collections;
using System.Linq;
using System.Collections.Immutable;
using System.Collections.Generic;
using Vallavan.Basis;
using Vallavan.Workspace;
using Vallavan.Syntax;
using Vallavan.Semantics;
using Vallavan.Folder;
using static Microsoft.FSharp.Core.OptimizedClosures;

namespace IxdaRio.ViewModel
{
    public static partial class CodeViewModels
    {
        internal sealed partial class PageExtensionContainersClosure : FSharpFunc<Identifier, ImmutableArray<Position>, IEnumerable<Container>>
        {
            /// <summary>
            /// Sequence for the extension's properties; Invoke puts these items first in every
            /// result.
            /// </summary>
            internal Folded<Property, IEnumerable<Container>> pacc;
            /// <summary>
            /// Optional layout result; F# represents None as null, and Invoke then adds nothing for
            /// the layout.
            /// </summary>
            internal FSharpOption<Folded<PageExtensionLayout, IEnumerable<Container>>> pelacc;
            /// <summary>
            /// Optional actions result; when present its items come after the layout's, and None
            /// adds nothing.
            /// </summary>
            internal FSharpOption<Folded<PageExtensionActions, IEnumerable<Container>>> peaacc;
            /// <summary>
            /// Result for the tuple of variable declaration lists, procedure, event and positions;
            /// Invoke always appends its items last.
            /// </summary>
            internal Folded<Tuple<FSharpList<VariableDeclarations>, ProcedureDeclaration, EventDeclaration, ImmutableArray<Position>>, IEnumerable<Container>> cacc;

            /// <summary>
            /// Stores the four parts as given; Invoke reads the fields on each call, so reassigning
            /// a field changes the next result.
            /// </summary>
            internal PageExtensionContainersClosure(Folded<Property, IEnumerable<Container>> pacc, FSharpOption<Folded<PageExtensionLayout, IEnumerable<Container>>> pelacc, FSharpOption<Folded<PageExtensionActions, IEnumerable<Container>>> peaacc, Folded<Tuple<FSharpList<VariableDeclarations>, ProcedureDeclaration, EventDeclaration, ImmutableArray<Position>>, IEnumerable<Container>> cacc)
            {
                this.pacc = pacc;
                this.pelacc = pelacc;
                this.peaacc = peaacc;
                this.cacc = cacc;
            }

            /// <summary>
            /// Joins the four parts in a fixed order: properties, layout, actions, then the tuple
            /// part. keywordId and p are not used. Example: with layout None and actions present,
            /// the result is the property items, then the action items, then the tuple items.
            /// </summary>
            public override IEnumerable<Container> Invoke(Identifier keywordId,
              ImmutableArray<Position> p)
            {
                IEnumerable<Container> a;
                IEnumerable<Container> b;
                // Copies each field into a local once, so the rest of the call works from one
                // reading of the closure's state.
                Folded<Property, IEnumerable<Container>> k = this.pacc;
                FSharpOption<Folded<PageExtensionLayout, IEnumerable<Container>>> m = this.pelacc;
                FSharpOption<Folded<PageExtensionActions, IEnumerable<Container>>> n = this.peaacc;
                Folded<Tuple<FSharpList<VariableDeclarations>, ProcedureDeclaration,
                  EventDeclaration, ImmutableArray<Position>>, IEnumerable<Container>> o = this.cacc;
                // The property items start the accumulated sequence that the optional parts
                // extend.
                b = k.Result;
                IEnumerable<Container> s;
                // A null option is F#'s None, so the layout adds no items and s stays equal to b.
                if (m == null)
                {
                    s = b;
                }
                else
                {
                    // Appends lazily; neither the property items nor the layout items are
                    // enumerated here, only when the caller reads the result.
                    s = SeqModule.Append<Container>(b, m.Value.Result);
                }
                a = s;
                IEnumerable<Container> v;
                // Same None check for the actions part, applied after the layout so action items
                // follow layout items.
                if (n == null)
                {
                    v = a;
                }
                else
                {
                    v = SeqModule.Append<Container>(a, n.Value.Result);
                }
                // The tuple part is not optional, so it is appended unconditionally as the final
                // segment.
                return SeqModule.Append<Container>(v, o.Result);
              }
            }

            /// <summary>
            /// Passes a concrete control change's sequence through unchanged; the node path and the
            /// positions add no items.
            /// </summary>
            [Serializable]
            internal sealed class ConcreteControlChangeResult : FSharpFunc<SemanticAnalysis.NodePath,
              Folded<ConcreteControlChange, IEnumerable<Container>>, ImmutableArray<Position>, IEnumerable<Container>>
            {
              /// <summary>
              /// The class has no fields, so one shared instance serves every call.
              /// </summary>
              internal static readonly ConcreteControlChangeResult Instance = new ConcreteControlChangeResult();
              [DebuggerNonUserCode]
              internal ConcreteControlChangeResult()
              {
              }
              /// <summary>
              /// Returns cccacc.Result itself, with no copy and no extra items.
              /// </summary>
              public override IEnumerable<Container> Invoke(SemanticAnalysis.NodePath ctx,
                Folded<ConcreteControlChange, IEnumerable<Container>> cccacc, ImmutableArray<Position> p)
              {
                return cccacc.Result;
              }
            }

            /// <summary>
            /// Joins an added control's identifier items with the control's own items; the
            /// positioning argument is ignored.
            /// </summary>
            [Serializable]
            internal sealed class AddControlChange : FSharpFunc<SemanticAnalysis.NodePath, Positioning,
              Folded<Identifier, IEnumerable<Container>>, Folded<PageControl, IEnumerable<Container>>, IEnumerable<Container>>
            {
              internal static readonly AddControlChange Instance = new AddControlChange();
              [DebuggerNonUserCode]
              internal AddControlChange()
              {
              }
              public override IEnumerable<Container> Invoke(SemanticAnalysis.NodePath ctx, Positioning p,
                Folded<Identifier, IEnumerable<Container>> aidacc, Folded<PageControl, IEnumerable<Container>> pcacc)
              {
                // The identifier items come first; for example, two identifier items and three
                // control items give a five-item sequence in that order.
                return SeqModule.Append<Container>(aidacc.Result, pcacc.Result);
              }
            }

            /// <summary>
            /// Joins a modified control's identifier items with its property items, in that order.
            /// </summary>
            [Serializable]
            internal sealed class ModifyControlChange : FSharpFunc<SemanticAnalysis.NodePath,
              Folded<Identifier, IEnumerable<Container>>, Folded<Property, IEnumerable<Container>>, IEnumerable<Container>>
            {
              internal static readonly ModifyControlChange Instance = new ModifyControlChange();
              [DebuggerNonUserCode]
              internal ModifyControlChange()
              {
              }
              public override IEnumerable<Container> Invoke(SemanticAnalysis.NodePath ctx,
                Folded<Identifier, IEnumerable<Container>> aidacc, Folded<Property, IEnumerable<Container>> pacc)
              {
                return SeqModule.Append<Container>(aidacc.Result, pacc.Result);
              }
            }

            /// <summary>
            /// Joins a moved control's anchor identifier items with the items for the moved
            /// identifier list; psng adds nothing.
            /// </summary>
            [Serializable]
            internal sealed class MoveControlChange : FSharpFunc<SemanticAnalysis.NodePath, Positioning,
              Folded<Identifier, IEnumerable<Container>>, Folded<FSharpList<Identifier>, IEnumerable<Container>>, IEnumerable<Container>>
            {
              internal static readonly MoveControlChange Instance = new MoveControlChange();
              [DebuggerNonUserCode]
              internal MoveControlChange()
              {
              }
              public override IEnumerable<Container> Invoke(SemanticAnalysis.NodePath ctx, Positioning psng,
                Folded<Identifier, IEnumerable<Container>> aidacc, Folded<FSharpList<Identifier>, IEnumerable<Container>> cidsacc)
              {
                // The anchor identifier's items precede all items from the identifier list.
                return SeqModule.Append<Container>(aidacc.Result, cidsacc.Result);
              }
            }

            /// <summary>
            /// Carries a fixed sequence and returns it whatever node path is passed.
            /// </summary>
            [Serializable]
            internal sealed class ControlChangesInitial : FSharpFunc<SemanticAnalysis.NodePath, IEnumerable<Container>>
            {
              /// <summary>
              /// Hidden from debugger variable views; the value is still read on every Invoke.
              /// </summary>
              [DebuggerBrowsable(DebuggerBrowsableState.Never)]
              public IEnumerable<Container> initial;
              [DebuggerNonUserCode]
              internal ControlChangesInitial(IEnumerable<Container> initial)
              {
                this.initial = initial;
              }
              public override IEnumerable<Container> Invoke(SemanticAnalysis.NodePath ctx)
              {
                // Returns the stored reference on every call, so each caller sees the same
                // sequence object.
                return this.initial;
              }
            }

            /// <summary>
            /// Combines the sequences of two control changes, keeping the left change's items
            /// first.
            /// </summary>
            [Serializable]
            internal sealed class AppendControlChanges : FSharpFunc<SemanticAnalysis.NodePath,
              Folded<ControlChange, IEnumerable<Container>>, Folded<ControlChange, IEnumerable<Container>>, IEnumerable<Container>>
            {
              internal static readonly AppendControlChanges Instance = new AppendControlChanges();
              [DebuggerNonUserCode]
              internal AppendControlChanges()
              {
              }
              public override IEnumerable<Container> Invoke(SemanticAnalysis.NodePath ctx,
                Folded<ControlChange, IEnumerable<Container>> cc1acc, Folded<ControlChange, IEnumerable<Container>> cc2acc)
              {
                // Repeated use keeps source order: joining A with B, then that result with C,
                // yields A's items, then B's, then C's.
                return SeqModule.Append<Container>(cc1acc.Result, cc2acc.Result);
              }
            }

            /// <summary>
            /// Unwraps a single control change's accumulated sequence; the node path is not
            /// consulted.
            /// </summary>
            [Serializable]
            internal sealed class ControlChangeResult : FSharpFunc<SemanticAnalysis.NodePath,
              Folded<ControlChange, IEnumerable<Container>>, IEnumerable<Container>>
            {
              internal static readonly ControlChangeResult Instance = new ControlChangeResult();
              [DebuggerNonUserCode]
              internal ControlChangeResult()
              {
              }
              public override IEnumerable<Container> Invoke(SemanticAnalysis.NodePath ctx,
                Folded<ControlChange, IEnumerable<Container>> ccacc)
              {
                return ccacc.Result;
              }
            }

            /// <summary>
            /// Passes a concrete action change's sequence through unchanged; the node path and
            /// positions add nothing.
            /// </summary>
            [Serializable]
            internal sealed class ConcreteActionChangeResult : FSharpFunc<SemanticAnalysis.NodePath,
              Folded<ConcreteActionChange, IEnumerable<Container>>, ImmutableArray<Position>, IEnumerable<Container>>
            {
              internal static readonly ConcreteActionChangeResult Instance = new ConcreteActionChangeResult();
              [DebuggerNonUserCode]
              internal ConcreteActionChangeResult()
              {
              }
              public override IEnumerable<Container> Invoke(SemanticAnalysis.NodePath ctx,
                Folded<ConcreteActionChange, IEnumerable<Container>> cacacc, ImmutableArray<Position> p)
              {
                // Returns cacacc.Result as is, with no copy.
                return cacacc.Result;
              }
            }

            /// <summary>
            /// Joins an added action's identifier items with the action's own items; the
            /// positioning is ignored.
            /// </summary>
            [Serializable]
            internal sealed class AddActionChange : FSharpFunc<SemanticAnalysis.NodePath, Positioning, Folded<Identifier, IEnumerable<Container>>, Folded<PageAction, IEnumerable<Container>>, IEnumerable<Container>>
            {
              internal static readonly AddActionChange Instance = new AddActionChange();
              [DebuggerNonUserCode]
              internal AddActionChange()
              {
              }
              public override IEnumerable<Container> Invoke(SemanticAnalysis.NodePath ctx, Positioning p, Folded<Identifier, IEnumerable<Container>> aidacc, Folded<PageAction, IEnumerable<Container>> paacc)
              {
                // Identifier items first, then the page action's items.
                return SeqModule.Append<Container>(aidacc.Result, paacc.Result);
              }
            }

            /// <summary>
            /// Same shape as ModifyControlChange: the identifier items are followed by the property items.
            /// </summary>
            [Serializable]
            internal sealed class ModifyActionChange : FSharpFunc<SemanticAnalysis.NodePath,
              Folded<Identifier, IEnumerable<Container>>, Folded<Property, IEnumerable<Container>>, IEnumerable<Container>>
            {
              /// <summary>
              /// Stateless, so a single shared instance is enough.
              /// </summary>
              internal static readonly ModifyActionChange Instance = new ModifyActionChange();
              [DebuggerNonUserCode]
              internal ModifyActionChange()
              {
              }
              public override IEnumerable<Container> Invoke(SemanticAnalysis.NodePath ctx,
                Folded<Identifier, IEnumerable<Container>> aidacc, Folded<Property, IEnumerable<Container>> pacc)
              {
                return SeqModule.Append<Container>(aidacc.Result, pacc.Result);
              }
            }

            /// <summary>
            /// Joins a moved action's anchor identifier items with the items for the list of moved
            /// identifiers.
            /// </summary>
            [Serializable]
            internal sealed class MoveActionChange : FSharpFunc<SemanticAnalysis.NodePath, Positioning,
              Folded<Identifier, IEnumerable<Container>>, Folded<FSharpList<Identifier>, IEnumerable<Container>>, IEnumerable<Container>>
            {
              internal static readonly MoveActionChange Instance = new MoveActionChange();
              [DebuggerNonUserCode]
              internal MoveActionChange()
              {
              }
              public override IEnumerable<Container> Invoke(SemanticAnalysis.NodePath ctx, Positioning psng,
                Folded<Identifier, IEnumerable<Container>> aidacc, Folded<FSharpList<Identifier>, IEnumerable<Container>> idsacc)
              {
                // The positioning psng is not used; only the two Result sequences reach the
                // output.
                return SeqModule.Append<Container>(aidacc.Result, idsacc.Result);
              }
            }

            /// <summary>
            /// Holds a fixed starting sequence for action changes and returns it for any node path.
            /// </summary>
            [Serializable]
            internal sealed class ActionChangesInitial : FSharpFunc<SemanticAnalysis.NodePath, IEnumerable<Container>>
            {
              [DebuggerBrowsable(DebuggerBrowsableState.Never)]
              public IEnumerable<Container> initial;
              [DebuggerNonUserCode]
              internal ActionChangesInitial(IEnumerable<Container> initial)
              {
                this.initial = initial;
              }
              public override IEnumerable<Container> Invoke(SemanticAnalysis.NodePath ctx)
              {
                // Returns the same stored reference every time, without copying.
                return this.initial;
              }
            }

            /// <summary>
            /// Combines two action changes' sequences, left change first, so chained joins keep
            /// source order.
            /// </summary>
            [Serializable]
            internal sealed class AppendActionChanges : FSharpFunc<SemanticAnalysis.NodePath,
              Folded<ActionChange, IEnumerable<Container>>, Folded<ActionChange, IEnumerable<Container>>, IEnumerable<Container>>
            {
              internal static readonly AppendActionChanges Instance = new AppendActionChanges();
              [DebuggerNonUserCode]
              internal AppendActionChanges()
              {
              }
              public override IEnumerable<Container> Invoke(SemanticAnalysis.NodePath ctx,
                Folded<ActionChange, IEnumerable<Container>> ac1acc, Folded<ActionChange, IEnumerable<Container>> ac2acc)
              {
                return SeqModule.Append<Container>(ac1acc.Result, ac2acc.Result);
              }
            }

            /// <summary>
            /// Unwraps one action change's sequence; ctx is ignored.
            /// </summary>
            [Serializable]
            internal sealed class ActionChangeResult : FSharpFunc<SemanticAnalysis.NodePath,
              Folded<ActionChange, IEnumerable<Container>>, IEnumerable<Container>>
            {
              internal static readonly ActionChangeResult Instance = new ActionChangeResult();
              [DebuggerNonUserCode]
              internal ActionChangeResult()
              {
              }
              public override IEnumerable<Container> Invoke(SemanticAnalysis.NodePath ctx,
                Folded<ActionChange, IEnumerable<Container>> acacc)
              {
                return acacc.Result;
              }
            }

            /// <summary>
            /// Passes a concrete view change's sequence through; the node path and positions are
            /// ignored.
            /// </summary>
            [Serializable]
            internal sealed class ConcreteViewChangeResult : FSharpFunc<SemanticAnalysis.NodePath,
              Folded<ConcreteViewChange, IEnumerable<Container>>, ImmutableArray<Position>, IEnumerable<Container>>
            {
              internal static readonly ConcreteViewChangeResult Instance = new ConcreteViewChangeResult();
              [DebuggerNonUserCode]
              internal ConcreteViewChangeResult()
              {
              }
              public override IEnumerable<Container> Invoke(SemanticAnalysis.NodePath ctx,
                Folded<ConcreteViewChange, IEnumerable<Container>> cvcacc, ImmutableArray<Position> p)
              {
                return cvcacc.Result;
              }
            }

            /// <summary>
            /// Joins the sequence for an added view's optional identifier with the sequence for its
            /// list of identifier, property, optional layout and position entries; the positioning
            /// and keywordId are not used.
            /// </summary>
            [Serializable]
            internal sealed class AddViewChange : FSharpFunc<SemanticAnalysis.NodePath, Positioning,
              Folded<FSharpOption<Identifier>, IEnumerable<Container>>,
              Folded<FSharpList<Tuple<Identifier, Property, FSharpOption<PageExtensionLayout>, ImmutableArray<Position>>>, IEnumerable<Container>>,
              Identifier, IEnumerable<Container>>
            {
              internal static readonly AddViewChange Instance = new AddViewChange();
              [DebuggerNonUserCode]
              internal AddViewChange()
              {
              }
              public override IEnumerable<Container> Invoke(SemanticAnalysis.NodePath ctx, Positioning p,
                Folded<FSharpOption<Identifier>, IEnumerable<Container>> idOptacc,
                Folded<FSharpList<Tuple<Identifier, Property, FSharpOption<PageExtensionLayout>, ImmutableArray<Position>>>, IEnumerable<Container>> viewacc,
                Identifier keywordId)
              {
                // Whatever items the optional identifier produced come before every item from the
                // view entries.
                return SeqModule.Append<Container>(idOptacc.Result, viewacc.Result);
              }
            }

            /// <summary>
            /// Joins a modified view's identifier items with its property items, in that order.
            /// </summary>
            [Serializable]
            internal sealed class ModifyViewChange : FSharpFunc<SemanticAnalysis.NodePath,
              Folded<Identifier, IEnumerable<Container>>, Folded<Property, IEnumerable<Container>>, IEnumerable<Container>>
            {
              internal static readonly ModifyViewChange Instance = new ModifyViewChange();
              [DebuggerNonUserCode]
              internal ModifyViewChange()
              {
              }
              public override IEnumerable<Container> Invoke(SemanticAnalysis.NodePath ctx,
                Folded<Identifier, IEnumerable<Container>> idacc, Folded<Property, IEnumerable<Container>> pacc)
              {
                // Only the two Result sequences reach the output; ctx is not read.
                return SeqModule.Append<Container>(idacc.Result, pacc.Result);
              }
            }

            /// <summary>
            /// Same join as AddViewChange, but the view part is a plain identifier list. keywordId and the
            /// positioning are ignored.
            /// </summary>
            [Serializable]
            internal sealed class MoveViewChange : FSharpFunc<SemanticAnalysis.NodePath, Positioning,
              Folded<FSharpOption<Identifier>, IEnumerable<Container>>,
              Folded<FSharpList<Identifier>, IEnumerable<Container>>, Identifier, IEnumerable<Container>>
            {
              /// <summary>
              /// Stateless, so one shared instance serves every call.
              /// </summary>
              internal static readonly MoveViewChange Instance = new MoveViewChange();
              [DebuggerNonUserCode]
              internal MoveViewChange()
              {
              }
              public override IEnumerable<Container> Invoke(SemanticAnalysis.NodePath ctx, Positioning p,
                Folded<FSharpOption<Identifier>, IEnumerable<Container>> idOptacc,
                Folded<FSharpList<Identifier>, IEnumerable<Container>> viewacc,
                Identifier keywordId)
              {
                // Optional identifier items first, then the items for the moved identifier list.
                return SeqModule.Append<Container>(idOptacc.Result, viewacc.Result);
              }
            }

            /// <summary>
            /// Holds a fixed starting sequence for view changes and returns it whatever node path
            /// it receives.
            /// </summary>
            [Serializable]
            internal sealed class ViewChangesInitial : FSharpFunc<SemanticAnalysis.NodePath, IEnumerable<Container>>
            {
              [DebuggerBrowsable(DebuggerBrowsableState.Never)]
              public IEnumerable<Container> initial;
              [DebuggerNonUserCode]
              internal ViewChangesInitial(IEnumerable<Container> initial)
              {
                this.initial = initial;
              }
              public override IEnumerable<Container> Invoke(SemanticAnalysis.NodePath ctx)
              {
                // Returns the stored reference unchanged on every call.
                return this.initial;
              }
            }

            /// <summary>
            /// Combines two view changes' sequences, left change first.
            /// </summary>
            [Serializable]
            internal sealed class AppendViewChanges : FSharpFunc<SemanticAnalysis.NodePath,
              Folded<ViewChange, IEnumerable<Container>>, Folded<ViewChange, IEnumerable<Container>>, IEnumerable<Container>>
            {
              internal static readonly AppendViewChanges Instance = new AppendViewChanges();
              [DebuggerNonUserCode]
              internal AppendViewChanges()
              {
              }
              public override IEnumerable<Container> Invoke(SemanticAnalysis.NodePath ctx,
                Folded<ViewChange, IEnumerable<Container>> view1acc, Folded<ViewChange, IEnumerable<Container>> view2acc)
              {
                // Lazy append: neither view's items are enumerated until the joined sequence is
                // read.
                return SeqModule.Append<Container>(view1acc.Result, view2acc.Result);
              }
            }

            /// <summary>
            /// Unwraps a single view change's accumulated sequence; the node path is not consulted.
            /// </summary>
            [Serializable]
            internal sealed class ViewChangeResult : FSharpFunc<SemanticAnalysis.NodePath,
              Folded<ViewChange, IEnumerable<Container>>, IEnumerable<Container>>
            {
              internal static readonly ViewChangeResult Instance = new ViewChangeResult();
              [DebuggerNonUserCode]
              internal ViewChangeResult()
              {
              }
              public override IEnumerable<Container> Invoke(SemanticAnalysis.NodePath ctx,
                Folded<ViewChange, IEnumerable<Container>> viewacc)
              {
                return viewacc.Result;
              }
            }
    }
}
