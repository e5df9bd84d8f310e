/*
 * Represents a page view declaration in the outline. It holds a declaration reference, an
 * identifier, an enabled flag and an obsolete state, plus property entries and control changes
 * that callers append. Children are built on demand: Update clears them and writes the properties
 * and then the control changes, and Outline writes the same two lists in that order between the
 * writer's start and stop calls. UIClone builds a new page view from the stored inputs under the
 * current or a substituted context and keeps Link.
 */
using Microsoft.FSharp.Control;
using Microsoft.FSharp.Core;
using Vallavan.Semantics;
using Microsoft.FSharp.Collections;
using static Microsoft.FSharp.Core.LanguagePrimitives;
using System;
using Vallavan.Syntax;
using Microsoft.FSharp.Reflection;
using Vallavan.Basis;
using System.Collections.Generic;
using System.Windows.Controls;

namespace IxdaRio.ViewModel
{
    [Serializable]
    [Sealed]
    [CompilationMapping(SourceConstructFlags.ObjectType)]
    public sealed partial class PageViewViewModel : DeclarationLinkableViewModel
    {
        public PageViewViewModel(ProjectionContextViewModel context, SemanticAnalysis.DeclarationReference globalDeclRef, Identifier identifier, bool enabled, ObsoleteState obsoleteState)
        {
            // Here context is assigned before BindDeclaration, unlike in the change nodes.
            // initCount is still set last, so members fail the initialisation check until
            // construction completes.
            this.context = context;
            this.globalDeclRef = globalDeclRef;
            this.identifier = identifier;
            this.enabled = enabled;
            this.obsoleteState = obsoleteState;
            this.properties = new List<PropertyViewModel>();
            // Any ControlChangeViewModel subtype fits this list, such as the modify and move
            // control changes, so they nest under a page view.
            this.controlChanges = new List<ControlChangeViewModel>();
            Rendering.BindDeclaration(this, context, OutlineNodeTypes.PageView);
            this.initCount = 1;
        }

        internal ObsoleteState obsoleteState;

        internal Identifier identifier;

        /// <summary>
        /// Stored here and passed unchanged to clones.
        /// </summary>
        internal SemanticAnalysis.DeclarationReference globalDeclRef;

        internal bool enabled;

        internal ProjectionContextViewModel context;

        /// <summary>
        /// True after Update has written both lists. AddProperty and AddControlChange clear it.
        /// </summary>
        internal bool cached;

        internal List<PropertyViewModel> properties;

        internal List<ControlChangeViewModel> controlChanges;

        internal LazyCache<TextBlock> headerUI;

        /// <summary>
        /// This is 0 until the constructor's last step sets it to 1. Each member calls FailInit
        /// while it is below 1.
        /// </summary>
        internal int initCount;

        public TextBlock HeaderUI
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

        public string Name
        {
            get
            {
                if (initCount < 1)
                {
                    IntrinsicFunctions.FailInit();
                }
                // The display name comes from the GetName extension applied to the stored
                // identifier.
                return Vallavan.Syntax.Extensions.SyntaxExtensions.GetName(identifier);
            }
        }

        /// <summary>
        /// Like the change nodes, AddProperty and AddControlChange here reset cached.
        /// Items added after the first Snapshot appear on the next Snapshot.
        /// </summary>
        public void Snapshot()
        {
            PageViewViewModel viewModel = this;
            if (initCount < 1)
            {
                IntrinsicFunctions.FailInit();
            }
            if (cached)
            {
                return;
            }
            viewModel.Update();
        }

        internal void Update()
        {
            PageViewViewModel declarationViewModel = this;
            if (initCount < 1)
            {
                IntrinsicFunctions.FailInit();
            }
            // The children are cleared before writing, so a rebuild does not duplicate entries.
            // Properties come before control changes, so two properties and one control change
            // give three children with the control change last.
            declarationViewModel.ClearChildren();
            ((DeclarationViewModel)(object)this).WriteDeclarations(properties);
            ((DeclarationViewModel)(object)this).WriteDeclarations(controlChanges);
            cached = true;
        }

        public override DeclarationViewModel UIClone(FSharpOption<ProjectionContextViewModel> replaceContextOpt = null)
        {
            PageViewViewModel pageViewViewModel = this;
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
            // The clone receives the same reference, identifier, enabled flag and obsolete state.
            // Its property and control-change lists start empty, and Link is copied.
            return new PageViewViewModel(context, globalDeclRef, identifier, enabled, obsoleteState)
            {
                Link = pageViewViewModel.Link
            };
        }

        public override void Outline(OutlineWriter writer)
        {
            PageViewViewModel pageViewViewModel = this;
            if (initCount < 1)
            {
                IntrinsicFunctions.FailInit();
            }
            // The outline follows Update's order: properties, then control changes, nested between
            // the start and stop calls.
            writer.StartWriteOutline(context, ((DeclarationViewModel)(object)this).OutlineNodeType, this);
            pageViewViewModel.WriteItemsOutline(writer, properties);
            pageViewViewModel.WriteItemsOutline(writer, controlChanges);
            writer.StopWriteOutline();
        }

        public void AddProperty(PropertyViewModel prop)
        {
            if (initCount < 1)
            {
                IntrinsicFunctions.FailInit();
            }
            // Appends, so duplicates are kept, and resets cached so the next Snapshot includes the
            // new property.
            properties.Add(prop);
            cached = false;
        }

        public void AddControlChange(ControlChangeViewModel controlChange)
        {
            if (initCount < 1)
            {
                IntrinsicFunctions.FailInit();
            }
            // Appends the control change after any earlier ones and resets cached so the next
            // Snapshot rebuilds.
            controlChanges.Add(controlChange);
            cached = false;
        }
    }
}
