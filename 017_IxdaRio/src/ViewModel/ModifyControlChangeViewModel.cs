/*
 * Models a change that modifies one existing control, named by anchorId, and collects property and
 * trigger entries added by callers. Both lists start empty. AddProperty and AddTrigger append an
 * entry and clear the cached flag, so the next Snapshot rebuilds the children through Update,
 * properties first and then triggers. Outline writes the same lists in the same order between the
 * writer's start and stop calls. UIClone builds a new node from the context and anchorId and
 * copies Link.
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
    public sealed partial class ModifyControlChangeViewModel : ControlChangeViewModel
    {
        public ModifyControlChangeViewModel(ProjectionContextViewModel context, Identifier anchorId)
        {
            this.anchorId = anchorId;
            // Both lists are created before BindDeclaration. The context field is set after
            // binding and initCount is set last, so members fail the initialisation check until
            // construction completes.
            this.properties = new List<PropertyViewModel>();
            this.triggers = new List<TriggerViewModel>();
            Rendering.BindDeclaration(this, context, OutlineNodeTypes.ModifyControl);
            this.context = context;
            this.initCount = 1;
        }

        internal ProjectionContextViewModel context;

        internal Identifier anchorId;

        /// <summary>
        /// Update sets this after writing both lists. Each Add method clears it.
        /// </summary>
        internal bool cached;

        internal List<PropertyViewModel> properties;

        internal List<TriggerViewModel> triggers;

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

        public void Snapshot()
        {
            ModifyControlChangeViewModel viewModel = this;
            if (initCount < 1)
            {
                IntrinsicFunctions.FailInit();
            }
            // While cached is true, the current children stay as they are and Update is not run.
            if (cached)
            {
                return;
            }
            viewModel.Update();
        }

        internal void Update()
        {
            ModifyControlChangeViewModel declarationViewModel = this;
            if (initCount < 1)
            {
                IntrinsicFunctions.FailInit();
            }
            // Clearing first keeps a rebuild from duplicating children. Properties are written
            // before triggers, so one property plus two triggers gives three children with the
            // property first.
            declarationViewModel.ClearChildren();
            ((DeclarationViewModel)(object)this).WriteDeclarations(properties);
            ((DeclarationViewModel)(object)this).WriteDeclarations(triggers);
            cached = true;
        }

        public override string SyntaxName
        {
            get
            {
                if (initCount < 1)
                {
                    IntrinsicFunctions.FailInit();
                }
                // ModifyControl is a fixed tag, so the text is the same for every instance, with
                // keywords shown and the code-not-UI option off.
                OutlineNodeTypes tag = OutlineNodeTypes.ModifyControl;
                FSharpOption<bool> showKeywords = FSharpOption<bool>.Some(true);
                bool codeNotUI = false;
                FSharpOption<bool> codeNotUIOption = FSharpOption<bool>.Some(codeNotUI);
                return tag.ToPrettyString(showKeywords, codeNotUIOption);
            }
        }

        public override DeclarationViewModel UIClone(FSharpOption<ProjectionContextViewModel> replaceContextOpt = null)
        {
            ModifyControlChangeViewModel modifyControlChangeViewModel = this;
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
            // The clone receives only context and anchorId, so its own lists start empty. Link is
            // copied from this node.
            return new ModifyControlChangeViewModel(context, anchorId)
            {
                Link = modifyControlChangeViewModel.Link
            };
        }

        public override void Outline(OutlineWriter writer)
        {
            ModifyControlChangeViewModel modifyControlChangeViewModel = this;
            if (initCount < 1)
            {
                IntrinsicFunctions.FailInit();
            }
            // The outline mirrors the child order of Update: properties, then triggers, nested
            // under this node.
            writer.StartWriteOutline(context, ((DeclarationViewModel)(object)this).OutlineNodeType, this);
            modifyControlChangeViewModel.WriteItemsOutline(writer, properties);
            modifyControlChangeViewModel.WriteItemsOutline(writer, triggers);
            writer.StopWriteOutline();
        }

        public void AddProperty(PropertyViewModel property)
        {
            if (initCount < 1)
            {
                IntrinsicFunctions.FailInit();
            }
            // Appends, so duplicates are kept. Resetting cached makes the next Snapshot rebuild
            // with the new property.
            properties.Add(property);
            cached = false;
        }

        public void AddTrigger(TriggerViewModel trigger)
        {
            if (initCount < 1)
            {
                IntrinsicFunctions.FailInit();
            }
            // Appends the trigger and resets cached. On the next Snapshot the trigger follows all
            // properties.
            triggers.Add(trigger);
            cached = false;
        }
    }
}
