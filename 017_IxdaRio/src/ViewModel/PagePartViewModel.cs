/*
 * Outline node for a page part, a page control that refers to a part through an object reference
 * and can hold properties. Unlike the page action nodes, it overrides IsDeclarationEnabled and
 * ObsoleteState itself, returning its own fields. AddProperty adds properties and marks the node
 * dirty, Snapshot turns them into children, and Outline writes them directly. UIClone rebuilds the
 * part from its constructor values.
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
public sealed partial class PagePartViewModel : PageControlViewModel
{
    public PagePartViewModel(ProjectionContextViewModel context, SemanticAnalysis.DeclarationReference globalDeclRef, Identifier identifier, ObjectReferenceViewModel partRef, bool enabled, ObsoleteState obsoleteState)
    {
        this.context = context;
        this.globalDeclRef = globalDeclRef;
        this.identifier = identifier;
        this.partRef = partRef;
        this.enabled = enabled;
        this.obsoleteState = obsoleteState;
        this.properties = new List<PropertyViewModel>();
        // Binding receives the declaration reference and identifier but not the enabled flag or
        // obsolete state, which the overrides below serve from fields.
        Rendering.BindPageControl(this, context, OutlineNodeTypes.PagePart, globalDeclRef, identifier);
    }


    /// <summary>
    /// Handed unchanged to clones and exposed as Part.
    /// </summary>
    internal ObjectReferenceViewModel partRef;

    internal ObsoleteState obsoleteState;

    internal Identifier identifier;

    internal SemanticAnalysis.DeclarationReference globalDeclRef;

    internal bool enabled;

    internal ProjectionContextViewModel context;

    internal bool cached;

    internal List<PropertyViewModel> properties;

    internal Vallavan.Basis.LazyCache<UIElement> headerUI;

    public UIElement HeaderUI
    {
        get
        {
            return this.headerUI.Value;
        }
    }

    public ObjectReferenceViewModel Part
    {
        get
        {
            return this.partRef;
        }
    }

    public override bool IsDeclarationEnabled
    {
        get
        {
            return this.enabled;
        }
    }

    public override ObsoleteState ObsoleteState
    {
        get
        {
            return this.obsoleteState;
        }
    }

    public override DeclarationViewModel UIClone([global::Microsoft.FSharp.Core.OptionalArgumentAttribute()] global::Microsoft.FSharp.Core.FSharpOption<ProjectionContextViewModel> replaceContextOpt)
    {
        PagePartViewModel baseObj = this;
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
        // The clone gets the same part reference, enabled flag and obsolete state; its property
        // list starts empty.
        PagePartViewModel pagePartViewModel = new PagePartViewModel(context, this.globalDeclRef, this.identifier, this.partRef, this.enabled, this.obsoleteState);
        // The applied moves and the link are carried over after construction.
        pagePartViewModel.CloneAppliedMoves(this);
        pagePartViewModel.Link = baseObj.Link;
        return pagePartViewModel;
    }

    public override void Outline(OutlineWriter writer)
    {
        PagePartViewModel objValue = this;
        writer.StartWriteOutline(context, this.OutlineNodeType, this);
        // Properties are written between the start and stop calls, so they nest under the part.
        objValue.WriteItemsOutline(writer, properties);
        writer.StopWriteOutline();
    }

    public void AddProperty(PropertyViewModel property)
    {
        properties.Add(property);
        // Marks the children stale until the next Snapshot.
        cached = false;
    }

    public void Snapshot()
    {
        PagePartViewModel objValue = this;
        if (!cached)
        {
            // For example, AddProperty then Snapshot rebuilds once; another Snapshot with no new
            // property does nothing.
            objValue.Update();
        }
    }

    internal void Update()
    {
        PagePartViewModel objValue = this;
        objValue.ClearChildren();
        objValue.WriteDeclarations(properties);
        // Set only after the properties are written, so the next Snapshot skips the rebuild.
        cached = true;
    }
}
