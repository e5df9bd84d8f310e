/*
 * Outline node for a page action area that holds properties and nested actions in two lists. The
 * Add methods append to a list and mark the node dirty. Snapshot rebuilds the child declarations
 * from both lists, but only when the node is dirty. Outline writes the same lists straight to an
 * OutlineWriter, properties before actions, without needing a snapshot.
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
public sealed partial class PageActionAreaViewModel : BasePageActionViewModel
{

    internal ObsoleteState obsoleteState;

    internal Identifier identifier;

    internal SemanticAnalysis.DeclarationReference globalDeclRef;

    internal bool enabled;

    internal ProjectionContextViewModel context;

    /// <summary>
    /// False after construction and after any Add call; true only once Update has rebuilt the
    /// children.
    /// </summary>
    internal bool cached;

    internal List<PropertyViewModel> properties;

    internal List<BasePageActionViewModel> actions;

    public override DeclarationViewModel UIClone([global::Microsoft.FSharp.Core.OptionalArgumentAttribute()] global::Microsoft.FSharp.Core.FSharpOption<ProjectionContextViewModel> replaceContextOpt)
    {
        PageActionAreaViewModel baseObj = this;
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
        // The clone is built from the constructor arguments, so it starts with empty property and
        // action lists; only the applied moves and the link are carried over below.
        PageActionAreaViewModel pageActionAreaViewModel = new PageActionAreaViewModel(context, this.globalDeclRef, this.identifier, this.enabled, this.obsoleteState);
        pageActionAreaViewModel.CloneAppliedMoves(this);
        pageActionAreaViewModel.Link = baseObj.Link;
        return pageActionAreaViewModel;
    }

    public PageActionAreaViewModel(ProjectionContextViewModel context, SemanticAnalysis.DeclarationReference globalDeclRef, Identifier identifier, bool enabled, ObsoleteState obsoleteState)
    {
        this.context = context;
        this.globalDeclRef = globalDeclRef;
        this.identifier = identifier;
        this.enabled = enabled;
        this.obsoleteState = obsoleteState;
        this.properties = new List<PropertyViewModel>();
        this.actions = new List<BasePageActionViewModel>();
        Rendering.BindPageAction(this, context, OutlineNodeTypes.PageActionArea, globalDeclRef, identifier, enabled, obsoleteState);
    }

    public override void Outline(OutlineWriter writer)
    {
        // Start and stop bracket the items so they nest under this node. Properties are written
        // before actions, so two properties and one action appear in that order under the area.
        writer.StartWriteOutline(context, this.OutlineNodeType, this);
        this.WriteItemsOutline<PropertyViewModel>(writer, properties);
        this.WriteItemsOutline<BasePageActionViewModel>(writer, actions);
        writer.StopWriteOutline();
    }

    /// <summary>
    /// Clears the children before writing the lists again, so a rebuild does not produce
    /// duplicates.
    /// </summary>
    internal void Update()
    {
        this.ClearChildren();
        this.WriteDeclarations(properties);
        // Actions are written after properties, matching the order Outline uses.
        this.WriteDeclarations(actions);
        cached = true;
    }

    public void Snapshot()
    {
        // Repeated snapshots with no Add in between do no work; after AddProperty or AddAction,
        // the next call rebuilds everything.
        if (!cached)
        {
            this.Update();
        }
    }

    public void AddProperty(PropertyViewModel item)
    {
        properties.Add(item);
        // Marks the children stale; they are not rebuilt until the next Snapshot.
        cached = false;
    }

    public void AddAction(BasePageActionViewModel item)
    {
        actions.Add(item);
        cached = false;
    }
}
