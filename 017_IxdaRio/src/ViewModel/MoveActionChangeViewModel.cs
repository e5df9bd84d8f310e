/*
 * Represents in the outline a change that moves actions, named by their identifiers, to a
 * positioning relative to an anchor action. The node carries no child declarations: Update only
 * clears its children, and Outline writes a start call immediately followed by a stop call. It is
 * still found by searches through the names of the actions being moved. The constructor stores its
 * inputs, binds the node with the MoveActionsTo node type for the positioning, and sets the
 * initialisation mark last. Every member checks that mark first. UIClone rebuilds the node from
 * the same values and copies Link.
 */
using Microsoft.FSharp.Control;
using Microsoft.FSharp.Core;
using Microsoft.FSharp.Collections;
using static Microsoft.FSharp.Core.LanguagePrimitives;
using System;
using Microsoft.FSharp.Reflection;
using System.Windows;
using Vallavan.Syntax;
using Vallavan.Basis;
using System.Windows.Controls;

namespace IxdaRio.ViewModel
{
    [Serializable]
    [Sealed]
    [CompilationMapping(SourceConstructFlags.ObjectType)]
    public sealed partial class MoveActionChangeViewModel : ActionChangeViewModel
    {
        public MoveActionChangeViewModel(ProjectionContextViewModel context, Identifier anchorId, Positioning positioning, FSharpList<Identifier> actionIdsToMove)
        {
            // The fields are set before BindDeclaration. The context field follows and initCount
            // comes last, so members called during binding fail the initialisation check.
            this.anchorId = anchorId;
            this.positioning = positioning;
            this.actionIdsToMove = actionIdsToMove;
            Rendering.BindDeclaration(this, context, OutlineNodeTypes.MoveActionsTo(positioning));
            this.context = context;
            this.initCount = 1;
        }

        internal Positioning positioning;

        internal ProjectionContextViewModel context;

        internal Identifier anchorId;

        /// <summary>
        /// The identifiers of the actions being moved. They are not turned into child nodes;
        /// Matches and UIClone use them.
        /// </summary>
        internal FSharpList<Identifier> actionIdsToMove;

        /// <summary>
        /// Set by Update after it clears the children. Snapshot returns early while it is true.
        /// </summary>
        internal bool cached;

        internal LazyCache<TextBlock> headerUI;

        internal int initCount;

        public UIElement HeaderUI
        {
            get
            {
                if (initCount < 1)
                {
                    IntrinsicFunctions.FailInit();
                }
                return headerUI.Value;
            }
        }

        public override string SyntaxName
        {
            get
            {
                if (initCount < 1)
                {
                    IntrinsicFunctions.FailInit();
                }
                // Renders the MoveActionsTo tag for this positioning with keywords shown and the
                // code-not-UI option off.
                OutlineNodeTypes tag = OutlineNodeTypes.MoveActionsTo(positioning);
                FSharpOption<bool> showKeywords = FSharpOption<bool>.Some(true);
                bool codeNotUI = false;
                FSharpOption<bool> codeNotUIOption = FSharpOption<bool>.Some(codeNotUI);
                return tag.ToPrettyString(showKeywords, codeNotUIOption);
            }
        }

        public Positioning Positioning
        {
            get
            {
                if (initCount < 1)
                {
                    IntrinsicFunctions.FailInit();
                }
                return positioning;
            }
        }

        public char PositioningArrow
        {
            get
            {
                if (initCount < 1)
                {
                    IntrinsicFunctions.FailInit();
                }
                // The arrow character comes from ConcreteSyntaxSteps.Arrow for the stored
                // positioning.
                return ConcreteSyntaxSteps.Arrow(positioning);
            }
        }

        public void Snapshot()
        {
            MoveActionChangeViewModel viewModel = this;
            if (initCount < 1)
            {
                IntrinsicFunctions.FailInit();
            }
            // After the first Update, later Snapshot calls return immediately.
            if (cached)
            {
                return;
            }
            viewModel.Update();
        }

        internal void Update()
        {
            MoveActionChangeViewModel declarationViewModel = this;
            if (initCount < 1)
            {
                IntrinsicFunctions.FailInit();
            }
            // Only clearing happens here. The identifiers are not written as children, so after a
            // Snapshot this node has no children.
            declarationViewModel.ClearChildren();
            cached = true;
        }

        public override bool Matches(OutlineSearchExpressionEvaluator searchExpression)
        {
            if (initCount < 1)
            {
                IntrinsicFunctions.FailInit();
            }
            // The node matches on its own base match, or else when any moved identifier's Name
            // matches the search. For example, with ids x and y where only y's name matches, the
            // result is true; with an empty list and no base match, it is false.
            if (base.Matches(searchExpression))
            {
                return true;
            }
            FSharpList<Identifier> identifiers = actionIdsToMove;
            return SeqModule.Exists(FSharpFunc<Identifier, bool>.FromConverter((Identifier i) => searchExpression.Matches(i.Name)), identifiers);
        }

        public override DeclarationViewModel UIClone(FSharpOption<ProjectionContextViewModel> replaceContextOpt = null)
        {
            MoveActionChangeViewModel moveActionChangeViewModel = this;
            if (initCount < 1)
            {
                IntrinsicFunctions.FailInit();
            }
            ProjectionContextViewModel context;
            ProjectionContextViewModel obj = this.context;
            // A null option is F#'s None and keeps this.context. Some(ctx) places the clone under
            // ctx.
            if (replaceContextOpt != null)
            {
                obj = replaceContextOpt.Value;
            }
            context = obj;
            // The clone receives the same anchorId, positioning and identifier list, and Link is
            // copied. Its cached flag starts false.
            return new MoveActionChangeViewModel(context, anchorId, positioning, actionIdsToMove)
            {
                Link = moveActionChangeViewModel.Link
            };
        }

        public override void Outline(OutlineWriter writer)
        {
            if (initCount < 1)
            {
                IntrinsicFunctions.FailInit();
            }
            // Nothing is written between the start and stop calls, so the node appears in the
            // outline with no nested items.
            writer.StartWriteOutline(context, ((DeclarationViewModel)(object)this).OutlineNodeType, this);
            writer.StopWriteOutline();
        }
    }
}
