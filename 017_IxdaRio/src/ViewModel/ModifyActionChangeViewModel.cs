/*
 * Models a change that modifies one existing action, named by actionId, and holds property and
 * trigger entries that callers add one at a time. Both lists start empty. AddProperty and
 * AddTrigger append an entry and clear the cached flag, so the next Snapshot rebuilds the children
 * through Update, properties first and then triggers. Outline writes the same two lists in the
 * same order between the writer's start and stop calls. UIClone builds a new node from the context
 * and actionId and copies Link.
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
using System.Collections.Generic;
using System.Windows.Controls;

namespace IxdaRio.ViewModel
{
    [Serializable]
    [Sealed]
    [CompilationMapping(SourceConstructFlags.ObjectType)]
    public sealed partial class ModifyActionChangeViewModel : ActionChangeViewModel
    {
        public ModifyActionChangeViewModel(ProjectionContextViewModel context, Identifier actionId)
        {
            this.actionId = actionId;
            // The lists exist before BindDeclaration runs. The context field and initCount are
            // assigned after binding, with initCount last.
            this.properties = new List<PropertyViewModel>();
            this.triggers = new List<TriggerViewModel>();
            Rendering.BindDeclaration(this, context, OutlineNodeTypes.ModifyAction);
            this.context = context;
            this.initCount = 1;
        }

        internal ProjectionContextViewModel context;

        internal Identifier actionId;

        /// <summary>
        /// True once Update has written both lists. AddProperty and AddTrigger set it back to
        /// false.
        /// </summary>
        internal bool cached;

        internal List<PropertyViewModel> properties;

        internal List<TriggerViewModel> triggers;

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

        public void Snapshot()
        {
            ModifyActionChangeViewModel viewModel = this;
            if (initCount < 1)
            {
                IntrinsicFunctions.FailInit();
            }
            // Snapshot skips rebuilding while cached is true, so changes made through the Add
            // methods show up only after a later Snapshot call.
            if (cached)
            {
                return;
            }
            viewModel.Update();
        }

        public override string SyntaxName
        {
            get
            {
                if (initCount < 1)
                {
                    IntrinsicFunctions.FailInit();
                }
                // The tag is the fixed ModifyAction, so every instance yields the same text, with
                // keywords shown and the code-not-UI option off.
                OutlineNodeTypes tag = OutlineNodeTypes.ModifyAction;
                FSharpOption<bool> showKeywords = FSharpOption<bool>.Some(true);
                bool codeNotUI = false;
                FSharpOption<bool> codeNotUIOption = FSharpOption<bool>.Some(codeNotUI);
                return tag.ToPrettyString(showKeywords, codeNotUIOption);
            }
        }

        internal void Update()
        {
            ModifyActionChangeViewModel declarationViewModel = this;
            if (initCount < 1)
            {
                IntrinsicFunctions.FailInit();
            }
            // The children are cleared and then rebuilt with properties before triggers. That
            // order decides the child order. For example, two properties and one trigger give
            // three children, with the trigger last.
            declarationViewModel.ClearChildren();
            ((DeclarationViewModel)(object)this).WriteDeclarations(properties);
            ((DeclarationViewModel)(object)this).WriteDeclarations(triggers);
            cached = true;
        }

        public override DeclarationViewModel UIClone(FSharpOption<ProjectionContextViewModel> replaceContextOpt = null)
        {
            ModifyActionChangeViewModel modifyActionChangeViewModel = this;
            if (initCount < 1)
            {
                IntrinsicFunctions.FailInit();
            }
            ProjectionContextViewModel context;
            ProjectionContextViewModel obj = this.context;
            if (replaceContextOpt != null)
            {
                obj = replaceContextOpt.Value;
            }
            context = obj;
            // The clone is built from the context and actionId only, so its property and trigger
            // lists start empty. Link is copied from this node.
            return new ModifyActionChangeViewModel(context, actionId)
            {
                Link = modifyActionChangeViewModel.Link
            };
        }

        public override void Outline(OutlineWriter writer)
        {
            ModifyActionChangeViewModel modifyActionChangeViewModel = this;
            if (initCount < 1)
            {
                IntrinsicFunctions.FailInit();
            }
            // The outline follows the same order as Update: properties, then triggers, nested
            // between the start and stop calls.
            writer.StartWriteOutline(context, ((DeclarationViewModel)(object)this).OutlineNodeType, this);
            modifyActionChangeViewModel.WriteItemsOutline(writer, properties);
            modifyActionChangeViewModel.WriteItemsOutline(writer, triggers);
            writer.StopWriteOutline();
        }

        public void AddProperty(PropertyViewModel property)
        {
            if (initCount < 1)
            {
                IntrinsicFunctions.FailInit();
            }
            // List.Add appends, and adding the same entry twice keeps both copies. Resetting
            // cached makes the next Snapshot include the new entry.
            properties.Add(property);
            cached = false;
        }

        public void AddTrigger(TriggerViewModel trigger)
        {
            if (initCount < 1)
            {
                IntrinsicFunctions.FailInit();
            }
            // Appends the trigger and resets cached, so the trigger appears after all properties
            // on the next Snapshot.
            triggers.Add(trigger);
            cached = false;
        }
    }
}
