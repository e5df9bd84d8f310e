/*
 * Outline node for a separator between page actions. Like the other page action nodes, it carries
 * a declaration reference, identifier, enabled flag and obsolete state, but its only children are
 * properties. AddProperty marks the node dirty, Snapshot rebuilds the property children when
 * dirty, and Outline writes the properties straight to the writer.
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
public sealed partial class PageActionSeparatorViewModel : BasePageActionViewModel
{

    internal ObsoleteState obsoleteState;

    internal Identifier identifier;

    internal SemanticAnalysis.DeclarationReference globalDeclRef;

    internal bool enabled;

    internal ProjectionContextViewModel context;

    internal List<PropertyViewModel> properties;

    /// <summary>
    /// False after construction or AddProperty, and true after Update.
    /// </summary>
    internal bool cached;

    public override DeclarationViewModel UIClone([global::Microsoft.FSharp.Core.OptionalArgumentAttribute()] global::Microsoft.FSharp.Core.FSharpOption<ProjectionContextViewModel> replaceContextOpt)
    {
        PageActionSeparatorViewModel baseObj = this;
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
        // Rebuilt from constructor values, so the clone's property list starts empty.
        PageActionSeparatorViewModel pageActionSeparatorViewModel = new PageActionSeparatorViewModel(context, this.globalDeclRef, this.identifier, this.enabled, this.obsoleteState);
        // Applied moves from this separator are appended to the clone's list.
        pageActionSeparatorViewModel.CloneAppliedMoves(this);
        pageActionSeparatorViewModel.Link = baseObj.Link;
        return pageActionSeparatorViewModel;
    }

    public PageActionSeparatorViewModel(ProjectionContextViewModel context, SemanticAnalysis.DeclarationReference globalDeclRef, Identifier identifier, bool enabled, ObsoleteState obsoleteState)
    {
        this.context = context;
        this.globalDeclRef = globalDeclRef;
        this.identifier = identifier;
        this.enabled = enabled;
        this.obsoleteState = obsoleteState;
        this.properties = new List<PropertyViewModel>();
        Rendering.BindPageAction(this, context, OutlineNodeTypes.PageActionSeparator, globalDeclRef, identifier, enabled, obsoleteState);
    }

    public override void Outline(OutlineWriter writer)
    {
        // Opens the separator node, writes its properties inside it, then closes it.
        writer.StartWriteOutline(context, this.OutlineNodeType, this);
        this.WriteItemsOutline<PropertyViewModel>(writer, properties);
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
        // Marks the children current, so later snapshots skip the rebuild until another property
        // is added.
        cached = true;
    }

    public void Snapshot()
    {
        // For example, after two AddProperty calls, one Snapshot rebuilds both properties and a
        // second Snapshot does nothing.
        if (!cached)
        {
            this.Update();
        }
    }

    public void AddProperty(PropertyViewModel item)
    {
        properties.Add(item);
        // The children are stale until the next Snapshot.
        cached = false;
    }
}
