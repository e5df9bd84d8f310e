/*
 * Outline node for a page action group with three child lists: properties, nested actions and
 * triggers. Each Add method appends to its list and clears the cached flag, so the next Snapshot
 * clears and rebuilds all children in that order. Outline writes the same three lists directly to
 * the writer. UIClone makes a new group from the constructor values plus this group's applied
 * moves and link.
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
public sealed partial class PageActionGroupViewModel : BasePageActionViewModel
{

    internal ObsoleteState obsoleteState;

    internal Identifier identifier;

    internal SemanticAnalysis.DeclarationReference globalDeclRef;

    internal bool enabled;

    internal ProjectionContextViewModel context;

    internal List<PropertyViewModel> properties;

    internal List<BasePageActionViewModel> actions;

    internal List<TriggerViewModel> triggers;

    /// <summary>
    /// Tracks whether the children match the three lists; every Add method resets it.
    /// </summary>
    internal bool cached;

    public override DeclarationViewModel UIClone([global::Microsoft.FSharp.Core.OptionalArgumentAttribute()] global::Microsoft.FSharp.Core.FSharpOption<ProjectionContextViewModel> replaceContextOpt)
    {
        PageActionGroupViewModel baseObj = this;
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
        // The new group's lists start empty; child items are not copied into it.
        PageActionGroupViewModel pageActionGroupViewModel = new PageActionGroupViewModel(context, this.globalDeclRef, this.identifier, this.enabled, this.obsoleteState);
        // The applied moves are appended to the new group as the same objects this group holds.
        pageActionGroupViewModel.CloneAppliedMoves(this);
        pageActionGroupViewModel.Link = baseObj.Link;
        return pageActionGroupViewModel;
    }

    public PageActionGroupViewModel(ProjectionContextViewModel context, SemanticAnalysis.DeclarationReference globalDeclRef, Identifier identifier, bool enabled, ObsoleteState obsoleteState)
    {
        this.context = context;
        this.globalDeclRef = globalDeclRef;
        this.identifier = identifier;
        this.enabled = enabled;
        this.obsoleteState = obsoleteState;
        this.properties = new List<PropertyViewModel>();
        this.actions = new List<BasePageActionViewModel>();
        this.triggers = new List<TriggerViewModel>();
        Rendering.BindPageAction(this, context, OutlineNodeTypes.PageActionGroup, globalDeclRef, identifier, enabled, obsoleteState);
    }

    public override void Outline(OutlineWriter writer)
    {
        // Writing order is properties, then actions, then triggers, all bracketed by the start and
        // stop calls so they nest under the group.
        writer.StartWriteOutline(context, this.OutlineNodeType, this);
        this.WriteItemsOutline<PropertyViewModel>(writer, properties);
        this.WriteItemsOutline<BasePageActionViewModel>(writer, actions);
        this.WriteItemsOutline<TriggerViewModel>(writer, triggers);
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
        this.WriteDeclarations(actions);
        // Triggers come last, the same as in Outline.
        this.WriteDeclarations(triggers);
        cached = true;
    }

    public void Snapshot()
    {
        // Rebuilds only when an Add has happened since the last Update. For example, AddTrigger
        // followed by two Snapshot calls rebuilds once.
        if (!cached)
        {
            this.Update();
        }
    }

    public void AddProperty(PropertyViewModel item)
    {
        properties.Add(item);
        cached = false;
    }

    public void AddAction(BasePageActionViewModel item)
    {
        actions.Add(item);
        cached = false;
    }

    public void AddTrigger(TriggerViewModel item)
    {
        triggers.Add(item);
        // Marks the children stale; the trigger appears in the child tree only after the next
        // Snapshot.
        cached = false;
    }
}
