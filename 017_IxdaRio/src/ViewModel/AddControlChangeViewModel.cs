/*
 * Represents a change that adds a fixed list of page controls next to an anchor, in a given
 * positioning, as a node in the outline view model. The constructor stores the anchor, positioning
 * and controls, then binds the node under the add-controls outline type for that positioning.
 * Snapshot builds the child tree, grouping the controls under one "Controls" node. Matches and
 * Outline read the controls list directly, so they do not depend on a snapshot having run. UIClone
 * rebuilds the node from the same arguments, optionally in another projection context.
 */
using System;
using System.Windows;
using System.Windows.Controls;
using Vallavan.Syntax;
using Vallavan.Semantics;

namespace IxdaRio.ViewModel;

[Serializable]
[global::Microsoft.FSharp.Core.SealedAttribute()]
[global::Microsoft.FSharp.Core.CompilationMappingAttribute(global::Microsoft.FSharp.Core.SourceConstructFlags.ObjectType)]
public sealed partial class AddControlChangeViewModel : ControlChangeViewModel
{
    public AddControlChangeViewModel(ProjectionContextViewModel context, Identifier anchorId, Positioning positioning, global::Microsoft.FSharp.Collections.FSharpList<PageControlViewModel> controls)
    {
        this.anchorId = anchorId;
        this.positioning = positioning;
        this.controls = controls;
        // The binding gets the context as an argument; the context field is assigned only after
        // this call.
        Rendering.BindDeclaration(this, context, OutlineNodeTypes.AddControlsTo(positioning));
        this.context = context;
    }


    internal Positioning positioning;

    internal global::Microsoft.FSharp.Collections.FSharpList<PageControlViewModel> controls;

    internal ProjectionContextViewModel context;

    internal Identifier anchorId;

    /// <summary>
    /// Only Update sets this, and no method here resets it, since the controls list is fixed at
    /// construction; Snapshot therefore rebuilds only on its first call.
    /// </summary>
    internal bool cached;

    internal Vallavan.Basis.LazyCache<TextBlock> headerUI;

    public Positioning Positioning
    {
        get
        {
            return this.positioning;
        }
    }

    public char PositioningArrow
    {
        get
        {
            return ConcreteSyntaxSteps.Arrow(positioning);
        }
    }

    public global::Microsoft.FSharp.Collections.FSharpList<PageControlViewModel> Controls
    {
        get
        {
            return this.controls;
        }
    }

    public UIElement HeaderUI
    {
        get
        {
            return this.headerUI.Value;
        }
    }

    public override string SyntaxName
    {
        get
        {
            OutlineNodeTypes outlineNodeTypes = OutlineNodeTypes.AddControlsTo(this.positioning);
            global::Microsoft.FSharp.Core.FSharpOption<bool> includeRelativeType = global::Microsoft.FSharp.Core.FSharpOption<bool>.Some(true);
            global::Microsoft.FSharp.Core.FSharpOption<bool> prefixSymbol = global::Microsoft.FSharp.Core.FSharpOption<bool>.Some(false);
            return outlineNodeTypes.ToPrettyString(includeRelativeType, prefixSymbol);
        }
    }

    public void Snapshot()
    {
        AddControlChangeViewModel objValue = this;
        if (!cached)
        {
            objValue.Update();
        }
    }

    internal void Update()
    {
        AddControlChangeViewModel objValue = this;
        // Clearing first keeps repeated updates from stacking a second Controls node.
        objValue.ClearChildren();
        SuperViewModel controlsNode = new SuperViewModel(context, "Controls");
        global::Microsoft.FSharp.Collections.FSharpList<PageControlViewModel> list = controls;
        // Walks the F# list by head and tail, and an empty list has a null tail, which ends the
        // loop. For [a, b], a is added and list becomes [b]; then b is added and list becomes
        // empty, whose null tail stops the walk.
        for (global::Microsoft.FSharp.Collections.FSharpList<PageControlViewModel> tail = list.TailOrNull; tail != null; tail = list.TailOrNull)
        {
            PageControlViewModel control = list.HeadOrDefault;
            DeclarationLinkableViewModel declarationLinkableViewModel = controlsNode;
            declarationLinkableViewModel.AddChild(control);
            list = tail;
        }
        // The Controls node is attached even when the list is empty, in which case it has no
        // children.
        objValue.AddChild(controlsNode);
        cached = true;
    }

    public override bool Matches(OutlineSearchExpressionEvaluator searchExpression)
    {
        // The node's own match is checked first; the controls are searched only when it fails.
        bool isMatching = base.Matches(searchExpression);
        if (isMatching)
        {
            return true;
        }
        global::Microsoft.FSharp.Collections.FSharpList<PageControlViewModel> childrenControls = controls;
        global::Microsoft.FSharp.Core.FSharpFunc<PageControlViewModel, bool> vallavanFunc = new ControlMatchesSearchFunc(searchExpression);
        // Exists stops at the first matching control and gives false for an empty list. For
        // example, with controls [a, b] where only b matches, a is tried, then b returns true.
        return global::Microsoft.FSharp.Collections.SeqModule.Exists<PageControlViewModel>(vallavanFunc, childrenControls);
    }

    public override DeclarationViewModel UIClone([global::Microsoft.FSharp.Core.OptionalArgumentAttribute()] global::Microsoft.FSharp.Core.FSharpOption<ProjectionContextViewModel> replaceContextOpt)
    {
        AddControlChangeViewModel baseObj = this;
        ProjectionContextViewModel projectionContextViewModel;
        ProjectionContextViewModel obj = this.context;
        // A null option is None, which keeps this node's own context.
        if (replaceContextOpt != null)
        {
            projectionContextViewModel = replaceContextOpt.Value;
        }
        else
        {
            projectionContextViewModel = obj;
        }
        ProjectionContextViewModel context = projectionContextViewModel;
        AddControlChangeViewModel addControlChangeViewModel = new AddControlChangeViewModel(context, this.anchorId, this.positioning, this.controls);
        // The link is copied after construction. The clone starts uncached, so its first Snapshot
        // builds its own children.
        addControlChangeViewModel.Link = baseObj.Link;
        return addControlChangeViewModel;
    }

    public override void Outline(OutlineWriter writer)
    {
        AddControlChangeViewModel objValue = this;
        writer.StartWriteOutline(context, this.OutlineNodeType, this);
        // Controls are written between the start and stop calls so they nest under this node in
        // the outline.
        objValue.WriteItemsOutline(writer, controls);
        writer.StopWriteOutline();
    }
}

/// <summary>
/// A control matches when it, or anything below it, matches the search.
/// </summary>
[Serializable]
internal sealed class ControlMatchesSearchFunc : global::Microsoft.FSharp.Core.FSharpFunc<PageControlViewModel, bool>
{
    internal readonly OutlineSearchExpressionEvaluator searchExpression;

    internal ControlMatchesSearchFunc(OutlineSearchExpressionEvaluator searchExpression) => this.searchExpression = searchExpression;

    /// <summary>
    /// Delegates to each control's own Matches, so how deep the search goes is decided by that
    /// control.
    /// </summary>
    public override bool Invoke(PageControlViewModel control) => control.Matches(searchExpression);
}
