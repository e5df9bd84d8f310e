/*
 * Represents in the outline a change that adds page views next to an optional anchor at a given
 * positioning, and shows each PageViewViewModel as a child node. The constructor stores its
 * inputs, binds the node with the AddViewsTo node type for that positioning, and sets the
 * initialisation mark last. Every member checks that mark first. Snapshot builds the children once
 * through Update, guarded by the cached flag. Outline writes the same views between the writer's
 * start and stop calls. UIClone rebuilds the node from the same inputs, optionally under a
 * substituted context, and copies Link.
 */
using Microsoft.FSharp.Control;
using Microsoft.FSharp.Core;
using Microsoft.FSharp.Collections;
using static Microsoft.FSharp.Core.LanguagePrimitives;
using System;
using Vallavan.Syntax;
using Microsoft.FSharp.Reflection;
using System.Windows;
using Vallavan.Basis;
using System.Windows.Controls;

namespace IxdaRio.ViewModel
{
    [Serializable]
    [Sealed]
    [CompilationMapping(SourceConstructFlags.ObjectType)]
    public sealed partial class AddViewChangeViewModel : ViewChangeViewModel
    {
        public AddViewChangeViewModel(ProjectionContextViewModel context, FSharpOption<Identifier> anchorIdOpt, Positioning positioning, FSharpList<PageViewViewModel> views)
        {
            // The fields are set before BindDeclaration. The context field and then initCount
            // follow, so a member called during binding fails the initialisation check.
            this.anchorIdOpt = anchorIdOpt;
            this.positioning = positioning;
            this.views = views;
            Rendering.BindDeclaration(this, context, OutlineNodeTypes.AddViewsTo(positioning));
            this.context = context;
            this.initCount = 1;
        }

        internal FSharpList<PageViewViewModel> views;

        internal Positioning positioning;

        internal ProjectionContextViewModel context;

        /// <summary>
        /// The anchor is optional here, unlike the anchor of the action change. This type only
        /// stores it and passes it on in UIClone.
        /// </summary>
        internal FSharpOption<Identifier> anchorIdOpt;

        /// <summary>
        /// True after Update has written the views as children. Snapshot returns early while it
        /// holds.
        /// </summary>
        internal bool cached;

        internal LazyCache<TextBlock> headerUI;

        /// <summary>
        /// This is 0 until the constructor's last step sets it to 1. Below 1, each member calls
        /// FailInit.
        /// </summary>
        internal int initCount;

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

        public FSharpList<PageViewViewModel> Views
        {
            get
            {
                if (initCount < 1)
                {
                    IntrinsicFunctions.FailInit();
                }
                return views;
            }
        }

        public bool HasViews
        {
            get
            {
                if (initCount < 1)
                {
                    IntrinsicFunctions.FailInit();
                }
                // Length counts the list, so [] gives false and [v] gives true.
                return views.Length > 0;
            }
        }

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
                // Renders the AddViewsTo tag for this positioning with keywords shown (Some true)
                // and the code-not-UI option off (Some false).
                OutlineNodeTypes tag = OutlineNodeTypes.AddViewsTo(positioning);
                FSharpOption<bool> showKeywords = FSharpOption<bool>.Some(true);
                bool codeNotUI = false;
                FSharpOption<bool> codeNotUIOption = FSharpOption<bool>.Some(codeNotUI);
                return tag.ToPrettyString(showKeywords, codeNotUIOption);
            }
        }

        public void Snapshot()
        {
            AddViewChangeViewModel viewModel = this;
            if (initCount < 1)
            {
                IntrinsicFunctions.FailInit();
            }
            // With cached true, the existing children are kept and nothing is rewritten.
            if (cached)
            {
                return;
            }
            viewModel.Update();
        }

        internal void Update()
        {
            AddViewChangeViewModel declarationViewModel = this;
            if (initCount < 1)
            {
                IntrinsicFunctions.FailInit();
            }
            // Clearing comes first, so a rebuild does not duplicate earlier children. The views
            // are then written in list order and cached is set.
            declarationViewModel.ClearChildren();
            ((DeclarationViewModel)(object)this).WriteDeclarations(views);
            cached = true;
        }

        public override bool Matches(OutlineSearchExpressionEvaluator searchExpression)
        {
            if (initCount < 1)
            {
                IntrinsicFunctions.FailInit();
            }
            // The node matches on its own base match, or else when any view matches. For example,
            // with views [v1; v2] where only v1 matches, the result is true; with no views and no
            // base match, it is false.
            if (base.Matches(searchExpression))
            {
                return true;
            }
            FSharpList<PageViewViewModel> views = this.views;
            return SeqModule.Exists(FSharpFunc<PageViewViewModel, bool>.FromConverter((PageViewViewModel v) => v.Matches(searchExpression)), views);
        }

        public override DeclarationViewModel UIClone(FSharpOption<ProjectionContextViewModel> replaceContextOpt = null)
        {
            AddViewChangeViewModel addViewChangeViewModel = this;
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
            // The clone receives the same anchorIdOpt, positioning and views list, and Link is
            // copied. Its cached flag starts false.
            return new AddViewChangeViewModel(context, anchorIdOpt, positioning, views)
            {
                Link = addViewChangeViewModel.Link
            };
        }

        public override void Outline(OutlineWriter writer)
        {
            AddViewChangeViewModel addViewChangeViewModel = this;
            if (initCount < 1)
            {
                IntrinsicFunctions.FailInit();
            }
            // The views are written between the start and stop calls, so they nest under this node
            // in the outline.
            writer.StartWriteOutline(context, ((DeclarationViewModel)(object)this).OutlineNodeType, this);
            addViewChangeViewModel.WriteItemsOutline(writer, views);
            writer.StopWriteOutline();
        }
    }
}
