/*
 * Outline node for a page action that refers to another action by identifier and holds only a list
 * of properties. It declares its own header field and copies the base class's header field into it
 * during construction; HeaderUI reads that copy. AddProperty adds properties, Snapshot turns them
 * into children, and Outline writes them directly.
 */
using System;
using System.Collections.Generic;
using System.Windows;
using System.Windows.Controls;
using Vallavan.Syntax;
using Vallavan.Semantics;

namespace IxdaRio.ViewModel;

[Serializable]
[global::Microsoft.FSharp.Core.SealedAttribute()]
[global::Microsoft.FSharp.Core.CompilationMappingAttribute(global::Microsoft.FSharp.Core.SourceConstructFlags.ObjectType)]
public sealed partial class PageActionRefViewModel : BasePageActionViewModel
{

    /// <summary>
    /// Identifier of the referenced action, carried unchanged into clones.
    /// </summary>
    internal Identifier referencedActionId;

    internal ObsoleteState obsoleteState;

    internal Identifier identifier;

    internal SemanticAnalysis.DeclarationReference globalDeclRef;

    internal bool enabled;

    internal ProjectionContextViewModel context;

    internal List<PropertyViewModel> properties;

    internal bool cached;

    internal Vallavan.Basis.LazyCache<TextBlock> headerUI;

    public PageActionRefViewModel(ProjectionContextViewModel context, SemanticAnalysis.DeclarationReference globalDeclRef, Identifier identifier, Identifier referencedActionId, bool enabled, ObsoleteState obsoleteState)
    {
        this.context = context;
        this.globalDeclRef = globalDeclRef;
        this.identifier = identifier;
        this.referencedActionId = referencedActionId;
        this.enabled = enabled;
        this.obsoleteState = obsoleteState;
        this.properties = new List<PropertyViewModel>();
        Rendering.BindPageAction(this, context, OutlineNodeTypes.PageActionRef, globalDeclRef, identifier, enabled, obsoleteState);
        // Runs after binding, so it takes whatever the base header field holds once BindPageAction
        // has returned.
        this.headerUI = ((BasePageActionViewModel)this).headerUI;
    }

    public UIElement HeaderUI
    {
        get
        {
            return this.headerUI.Value;
        }
    }

    public override DeclarationViewModel UIClone([global::Microsoft.FSharp.Core.OptionalArgumentAttribute()] global::Microsoft.FSharp.Core.FSharpOption<ProjectionContextViewModel> replaceContextOpt)
    {
        PageActionRefViewModel baseObj = this;
        ProjectionContextViewModel projectionContextViewModel;
        ProjectionContextViewModel obj = this.context;
        if (replaceContextOpt != null)
        {
            projectionContextViewModel = replaceContextOpt.Value;
        }
        else
        {
            projectionContextViewModel = obj;
        }
        ProjectionContextViewModel context = projectionContextViewModel;
        // The referenced identifier is passed on, so the clone refers to the same action; its
        // property list starts empty.
        PageActionRefViewModel pageActionRefViewModel = new PageActionRefViewModel(context, this.globalDeclRef, this.identifier, this.referencedActionId, this.enabled, this.obsoleteState);
        pageActionRefViewModel.CloneAppliedMoves(this);
        pageActionRefViewModel.Link = baseObj.Link;
        return pageActionRefViewModel;
    }

    public override void Outline(OutlineWriter writer)
    {
        PageActionRefViewModel objValue = this;
        writer.StartWriteOutline(context, this.OutlineNodeType, this);
        // Only properties are written, nested between the start and stop calls.
        objValue.WriteItemsOutline(writer, properties);
        writer.StopWriteOutline();
    }

    internal void Update()
    {
        PageActionRefViewModel objValue = this;
        // Clearing first means a rebuild replaces the old property children instead of adding to
        // them.
        objValue.ClearChildren();
        objValue.WriteDeclarations(properties);
        cached = true;
    }

    public void Snapshot()
    {
        PageActionRefViewModel objValue = this;
        if (!cached)
        {
            // Rebuilds only when AddProperty has run since the last Update.
            objValue.Update();
        }
    }

    public void AddProperty(PropertyViewModel property)
    {
        properties.Add(property);
        // The new property stays out of the child tree until the next Snapshot.
        cached = false;
    }
}
