/*
 * Represents in the outline a change that moves controls, named by their identifiers, to a
 * positioning relative to an anchor control. The node has no child declarations: Update only
 * clears its children, and Outline pairs a start call directly with a stop call. Searches still
 * reach the node through the names of the controls being moved. The constructor stores its inputs,
 * binds the node with the MoveControlsTo node type, and sets the initialisation mark last. Every
 * member checks that mark first. UIClone rebuilds the node from the same values and copies Link.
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
    public sealed partial class MoveControlChangeViewModel : ControlChangeViewModel
    {
        public MoveControlChangeViewModel(ProjectionContextViewModel context, Identifier anchorControlId, Positioning positioning, FSharpList<Identifier> controlsToMoveIds)
        {
            // The fields are assigned before BindDeclaration. The context field follows and
            // initCount is set last, so a member called during binding fails the initialisation
            // check.
            this.anchorControlId = anchorControlId;
            this.positioning = positioning;
            this.controlsToMoveIds = controlsToMoveIds;
            Rendering.BindDeclaration(this, context, OutlineNodeTypes.MoveControlsTo(positioning));
            this.context = context;
            this.initCount = 1;
        }

        internal Positioning positioning;

        /// <summary>
        /// The identifiers of the controls being moved. They are used for search and cloning, not
        /// as child nodes.
        /// </summary>
        internal FSharpList<Identifier> controlsToMoveIds;

        internal ProjectionContextViewModel context;

        internal Identifier anchorControlId;

        /// <summary>
        /// Set by Update after clearing. While it is true, Snapshot returns early.
        /// </summary>
        internal bool cached;

        internal LazyCache<TextBlock> headerUI;

        /// <summary>
        /// This is 0 until the constructor's last step sets it to 1. Each member calls FailInit
        /// while it is below 1.
        /// </summary>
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

        public override string SyntaxName
        {
            get
            {
                if (initCount < 1)
                {
                    IntrinsicFunctions.FailInit();
                }
                // Renders the MoveControlsTo tag for this positioning with keywords shown and the
                // code-not-UI option off.
                OutlineNodeTypes tag = OutlineNodeTypes.MoveControlsTo(positioning);
                FSharpOption<bool> showKeywords = FSharpOption<bool>.Some(true);
                bool codeNotUI = false;
                FSharpOption<bool> codeNotUIOption = FSharpOption<bool>.Some(codeNotUI);
                return tag.ToPrettyString(showKeywords, codeNotUIOption);
            }
        }

        public void Snapshot()
        {
            MoveControlChangeViewModel viewModel = this;
            if (initCount < 1)
            {
                IntrinsicFunctions.FailInit();
            }
            // Once cached is true, Snapshot does nothing more.
            if (cached)
            {
                return;
            }
            viewModel.Update();
        }

        internal void Update()
        {
            MoveControlChangeViewModel declarationViewModel = this;
            if (initCount < 1)
            {
                IntrinsicFunctions.FailInit();
            }
            // Only clearing happens here. The moved identifiers are not written as children, so
            // the node stays empty after a Snapshot.
            declarationViewModel.ClearChildren();
            cached = true;
        }

        public override bool Matches(OutlineSearchExpressionEvaluator searchExpression)
        {
            if (initCount < 1)
            {
                IntrinsicFunctions.FailInit();
            }
            // The node matches on its own base match, or else when the Name of any moved control
            // matches. For example, with ids p and q where only p's name matches, the result is
            // true; with an empty list and no base match, it is false.
            if (base.Matches(searchExpression))
            {
                return true;
            }
            FSharpList<Identifier> identifiers = controlsToMoveIds;
            return SeqModule.Exists(FSharpFunc<Identifier, bool>.FromConverter((Identifier i) => searchExpression.Matches(i.Name)), identifiers);
        }

        public override DeclarationViewModel UIClone(FSharpOption<ProjectionContextViewModel> replaceContextOpt = null)
        {
            MoveControlChangeViewModel moveControlChangeViewModel = this;
            if (initCount < 1)
            {
                IntrinsicFunctions.FailInit();
            }
            ProjectionContextViewModel context;
            ProjectionContextViewModel obj = this.context;
            // A null option is F#'s None and keeps this.context. Some(ctx) substitutes ctx for the
            // clone.
            if (replaceContextOpt != null)
            {
                obj = replaceContextOpt.Value;
            }
            context = obj;
            // The clone receives the same anchor, positioning and identifier list, and Link is
            // copied. Its cached flag starts false.
            return new MoveControlChangeViewModel(context, anchorControlId, positioning, controlsToMoveIds)
            {
                Link = moveControlChangeViewModel.Link
            };
        }

        public override void Outline(OutlineWriter writer)
        {
            if (initCount < 1)
            {
                IntrinsicFunctions.FailInit();
            }
            // No items are written between the start and stop calls, so the node shows no nested
            // entries.
            writer.StartWriteOutline(context, ((DeclarationViewModel)(object)this).OutlineNodeType, this);
            writer.StopWriteOutline();
        }
    }
}
