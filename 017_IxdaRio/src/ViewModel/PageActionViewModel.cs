/*
 * Outline node for a page action, the widest of the page action nodes: it holds properties, nested
 * actions, triggers and page trigger events in four lists. Each Add method appends and marks the
 * node dirty; Snapshot then clears the children and rebuilds them from all four lists in that
 * order. Outline writes the same four lists in the same order directly to a writer. UIClone
 * creates a fresh action from the constructor values and gives it this action's applied moves and
 * link.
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
public sealed partial class PageActionViewModel : BasePageActionViewModel
{

    internal ObsoleteState obsoleteState;

    internal Identifier identifier;

    internal SemanticAnalysis.DeclarationReference globalDeclRef;

    internal bool enabled;

    internal ProjectionContextViewModel context;

    internal List<PropertyViewModel> properties;

    internal List<BasePageActionViewModel> actions;

    internal List<TriggerViewModel> triggers;

    internal List<PageTriggerEventViewModel> pageTriggerEvents;

    /// <summary>
    /// One dirty flag covers all four lists: any Add resets it, and Update sets it.
    /// </summary>
    internal bool cached;

    public override DeclarationViewModel UIClone([global::Microsoft.FSharp.Core.OptionalArgumentAttribute()] global::Microsoft.FSharp.Core.FSharpOption<ProjectionContextViewModel> replaceContextOpt)
    {
        PageActionViewModel baseObj = this;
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
        // Only the constructor values go to the new action; all four of its lists start empty.
        PageActionViewModel pageActionViewModel = new PageActionViewModel(context, this.globalDeclRef, this.identifier, this.enabled, this.obsoleteState);
        pageActionViewModel.CloneAppliedMoves(this);
        // The link is set last, after the clone has been bound in its constructor.
        pageActionViewModel.Link = baseObj.Link;
        return pageActionViewModel;
    }

    public PageActionViewModel(ProjectionContextViewModel context, SemanticAnalysis.DeclarationReference globalDeclRef, Identifier identifier, bool enabled, ObsoleteState obsoleteState)
    {
        this.context = context;
        this.globalDeclRef = globalDeclRef;
        this.identifier = identifier;
        this.enabled = enabled;
        this.obsoleteState = obsoleteState;
        this.properties = new List<PropertyViewModel>();
        this.actions = new List<BasePageActionViewModel>();
        this.triggers = new List<TriggerViewModel>();
        this.pageTriggerEvents = new List<PageTriggerEventViewModel>();
        Rendering.BindPageAction(this, context, OutlineNodeTypes.PageAction, globalDeclRef, identifier, enabled, obsoleteState);
    }

    public override void Outline(OutlineWriter writer)
    {
        // Opens this action's outline node. The four item lists are written inside it, and the
        // node is closed at the end.
        writer.StartWriteOutline(context, this.OutlineNodeType, this);
        this.WriteItemsOutline<PropertyViewModel>(writer, properties);
        this.WriteItemsOutline<BasePageActionViewModel>(writer, actions);
        this.WriteItemsOutline<TriggerViewModel>(writer, triggers);
        // Page trigger events come last, after triggers.
        this.WriteItemsOutline<PageTriggerEventViewModel>(writer, pageTriggerEvents);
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
        this.WriteDeclarations(triggers);
        // Uses the same four-list order as Outline, so the child tree and the written outline list
        // items alike.
        this.WriteDeclarations(pageTriggerEvents);
        cached = true;
    }

    public void Snapshot()
    {
        if (!cached)
        {
            // Skipped when nothing has been added since the last rebuild.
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
        cached = false;
    }

    public void AddPageTriggerEvent(PageTriggerEventViewModel item)
    {
        pageTriggerEvents.Add(item);
        // Like the other Add methods, this leaves the child tree stale until the next Snapshot.
        cached = false;
    }
}
