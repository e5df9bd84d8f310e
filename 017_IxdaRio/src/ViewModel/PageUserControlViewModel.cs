/*
 * Outline node for a user control placed on a page, holding the referenced control's name and
 * object reference plus lists of properties and triggers. AddProperty and AddTrigger append and
 * mark the node dirty; Snapshot then clears and rebuilds the children, properties before triggers.
 * Outline writes the same two lists in the same order to a writer. UIClone rebuilds the node from
 * its constructor values and gives it this node's applied moves and link.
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
public sealed partial class PageUserControlViewModel : PageControlViewModel
{
    public PageUserControlViewModel(ProjectionContextViewModel context, SemanticAnalysis.DeclarationReference globalDeclRef, Identifier identifier, string controlRefName, ObjectReferenceViewModel controlRef)
    {
        this.context = context;
        this.globalDeclRef = globalDeclRef;
        this.identifier = identifier;
        this.controlRefName = controlRefName;
        this.controlRef = controlRef;
        this.properties = new List<PropertyViewModel>();
        this.triggers = new List<TriggerViewModel>();
        Rendering.BindPageControl(this, context, OutlineNodeTypes.PageUserControl, globalDeclRef, identifier);
    }


    internal Identifier identifier;

    internal SemanticAnalysis.DeclarationReference globalDeclRef;

    /// <summary>
    /// Kept alongside the object reference and passed unchanged into clones.
    /// </summary>
    internal string controlRefName;

    internal ObjectReferenceViewModel controlRef;

    internal ProjectionContextViewModel context;

    internal bool cached;

    internal List<PropertyViewModel> properties;

    internal List<TriggerViewModel> triggers;

    internal Vallavan.Basis.LazyCache<TextBlock> headerUI;

    public TextBlock HeaderUI
    {
        get
        {
            return this.headerUI.Value;
        }
    }

    public ObjectReferenceViewModel ControlReference
    {
        get
        {
            return this.controlRef;
        }
    }

    public override DeclarationViewModel UIClone([global::Microsoft.FSharp.Core.OptionalArgumentAttribute()] global::Microsoft.FSharp.Core.FSharpOption<ProjectionContextViewModel> replaceContextOpt)
    {
        PageUserControlViewModel baseObj = this;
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
        // The clone keeps the same control name and reference; its property and trigger lists
        // start empty.
        PageUserControlViewModel pageUserControlViewModel = new PageUserControlViewModel(context, this.globalDeclRef, this.identifier, this.controlRefName, this.controlRef);
        pageUserControlViewModel.CloneAppliedMoves(this);
        pageUserControlViewModel.Link = baseObj.Link;
        return pageUserControlViewModel;
    }

    public override void Outline(OutlineWriter writer)
    {
        PageUserControlViewModel objValue = this;
        writer.StartWriteOutline(context, this.OutlineNodeType, this);
        objValue.WriteItemsOutline(writer, properties);
        // Triggers follow properties inside the node opened by StartWriteOutline.
        objValue.WriteItemsOutline(writer, triggers);
        writer.StopWriteOutline();
    }

    public void AddProperty(PropertyViewModel property)
    {
        properties.Add(property);
        // The children stay stale until the next Snapshot.
        cached = false;
    }

    public void AddTrigger(TriggerViewModel trigger)
    {
        triggers.Add(trigger);
        // As with AddProperty, the trigger reaches the child tree only on the next Snapshot.
        cached = false;
    }

    public void Snapshot()
    {
        PageUserControlViewModel objValue = this;
        if (!cached)
        {
            // Rebuilds only when something was added since the last Update. For example, one
            // AddTrigger followed by three Snapshot calls rebuilds once.
            objValue.Update();
        }
    }

    internal void Update()
    {
        PageUserControlViewModel objValue = this;
        objValue.ClearChildren();
        objValue.WriteDeclarations(properties);
        // Triggers are written after properties, the same order Outline uses.
        objValue.WriteDeclarations(triggers);
        cached = true;
    }
}
