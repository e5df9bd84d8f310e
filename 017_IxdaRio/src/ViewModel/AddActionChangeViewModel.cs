/*
 * Represents in the outline a change that adds a list of page actions next to an anchor action at
 * a given positioning, and shows those actions as its child nodes. The constructor stores its
 * inputs, binds the node with the AddActionsTo node type for that positioning, and marks the
 * object initialised as its last step. Every member checks that mark before doing anything else.
 * Snapshot fills the children once through Update and then relies on the cached flag. Outline
 * writes the same actions to an OutlineWriter between a start call and a stop call. UIClone
 * rebuilds the node from the same inputs, optionally under another context, and keeps its Link.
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
    public sealed partial class AddActionChangeViewModel : ActionChangeViewModel
    {
        public AddActionChangeViewModel(ProjectionContextViewModel context, Identifier anchorId, Positioning positioning, FSharpList<BasePageActionViewModel> actions)
        {
            // The fields are set before BindDeclaration, so they already hold their values while
            // binding runs. The context field is stored after binding and initCount is set last,
            // so any member reached while BindDeclaration is still running fails the
            // initialisation check.
            this.anchorId = anchorId;
            this.positioning = positioning;
            this.actions = actions;
            Rendering.BindDeclaration(this, context, OutlineNodeTypes.AddActionsTo(positioning));
            this.context = context;
            this.initCount = 1;
        }

        internal Positioning positioning;

        internal ProjectionContextViewModel context;

        internal Identifier anchorId;

        internal FSharpList<BasePageActionViewModel> actions;

        /// <summary>
        /// Update sets this once the children hold the actions. While it is true, Snapshot skips
        /// rebuilding.
        /// </summary>
        internal bool cached;

        internal LazyCache<TextBlock> headerUI;

        /// <summary>
        /// This stays 0 until the constructor's last step sets it to 1. Each member calls FailInit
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
                // Returns the Value held by the headerUI cache field.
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
                // Renders the node type for this positioning as text, with keywords shown (Some
                // true) and the code-not-UI option off (Some false).
                OutlineNodeTypes tag = OutlineNodeTypes.AddActionsTo(positioning);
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

        public FSharpList<BasePageActionViewModel> Actions
        {
            get
            {
                if (initCount < 1)
                {
                    IntrinsicFunctions.FailInit();
                }
                return actions;
            }
        }

        public void Snapshot()
        {
            AddActionChangeViewModel viewModel = this;
            if (initCount < 1)
            {
                IntrinsicFunctions.FailInit();
            }
            // A repeated Snapshot after a build does no work: while cached is true it returns
            // without touching the children.
            if (cached)
            {
                return;
            }
            viewModel.Update();
        }

        internal void Update()
        {
            AddActionChangeViewModel declarationViewModel = this;
            if (initCount < 1)
            {
                IntrinsicFunctions.FailInit();
            }
            // The children are cleared first, so a rebuild replaces the earlier entries instead of
            // appending to them. The actions are then written as declarations and cached is set.
            declarationViewModel.ClearChildren();
            ((DeclarationViewModel)(object)this).WriteDeclarations(actions);
            cached = true;
        }

        public override bool Matches(OutlineSearchExpressionEvaluator searchExpression)
        {
            if (initCount < 1)
            {
                IntrinsicFunctions.FailInit();
            }
            // The node matches when its own base match succeeds, and otherwise when any action
            // matches. For example, with actions [a; b] where only b matches, Exists returns true;
            // with an empty list and no base match, the result is false.
            if (base.Matches(searchExpression))
            {
                return true;
            }
            FSharpList<BasePageActionViewModel> actionList = actions;
            return SeqModule.Exists(FSharpFunc<BasePageActionViewModel, bool>.FromConverter((BasePageActionViewModel a) => a.Matches(searchExpression)), actionList);
        }

        public override DeclarationViewModel UIClone(FSharpOption<ProjectionContextViewModel> replaceContextOpt = null)
        {
            AddActionChangeViewModel addActionChangeViewModel = this;
            if (initCount < 1)
            {
                IntrinsicFunctions.FailInit();
            }
            ProjectionContextViewModel context;
            ProjectionContextViewModel obj = this.context;
            // A null option is F#'s None, so the clone keeps this.context. Some(ctx) places the
            // clone under ctx instead.
            if (replaceContextOpt != null)
            {
                obj = replaceContextOpt.Value;
            }
            context = obj;
            // The clone receives the same anchorId, positioning and actions list, and Link is
            // copied from this node. Its own cached flag starts false, so its first Snapshot
            // builds its children.
            return new AddActionChangeViewModel(context, anchorId, positioning, actions)
            {
                Link = addActionChangeViewModel.Link
            };
        }

        public override void Outline(OutlineWriter writer)
        {
            AddActionChangeViewModel addActionChangeViewModel = this;
            if (initCount < 1)
            {
                IntrinsicFunctions.FailInit();
            }
            // The start and stop calls bracket the action items, so the actions appear nested
            // under this node. Each Outline call writes them again and does not consult cached.
            writer.StartWriteOutline(context, ((DeclarationViewModel)(object)this).OutlineNodeType, this);
            addActionChangeViewModel.WriteItemsOutline(writer, actions);
            writer.StopWriteOutline();
        }
    }
}
