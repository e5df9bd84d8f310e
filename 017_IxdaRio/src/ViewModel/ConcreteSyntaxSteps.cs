/*
 * Maps each concrete page control, page action, and control, action or view change to the outline
 * node kind and the identifier that label it in the node path steps. Each mapping is a type switch
 * over the known subclasses. Any other subclass throws InvalidOperationException with the value in
 * its message. For changes, the kind is built from the Add or Move data so it can show where items
 * go, while the name is the anchor item, or the changed item for Modify. Arrow turns a positioning
 * into the character drawn for that placement.
 */
using System;
using Microsoft.FSharp.Core;
using Vallavan.Syntax;

namespace IxdaRio.ViewModel;

/// <summary>
/// Outline kind and name of the page controls, actions and changes the node path steps show.
/// </summary>
public static class ConcreteSyntaxSteps
{
    /// <summary>
    /// Group controls are the only controls whose kind depends on data: the group's Kind is passed
    /// to OfPageGroupKind. The other six control subclasses each map to one fixed kind.
    /// </summary>
    public static OutlineNodeTypes OutlineNodeType(this ConcretePageControl control) => control switch
    {
        ConcretePageControl.LabelControl => OutlineNodeTypes.PageLabel,
        ConcretePageControl.FieldControl => OutlineNodeTypes.PageField,
        ConcretePageControl.ChartPartControl => OutlineNodeTypes.PageChartPart,
        ConcretePageControl.SystemPartControl => OutlineNodeTypes.PageSystemPart,
        ConcretePageControl.PagePart => OutlineNodeTypes.PagePart,
        ConcretePageControl.UserControl => OutlineNodeTypes.PageUserControl,
        ConcretePageControl.PageGroupControl group => OutlineNodeTypes.OfPageGroupKind(group.Kind),
        _ => throw new InvalidOperationException($"Unknown page control {control}"),
    };

    /// <summary>
    /// Returns the Name of whichever of the seven control subclasses matches. The list of
    /// subclasses must stay in step with the kind mapping above, or a control could get a kind but
    /// throw here.
    /// </summary>
    public static Identifier Name(this ConcretePageControl control) => control switch
    {
        ConcretePageControl.LabelControl c => c.Name,
        ConcretePageControl.FieldControl c => c.Name,
        ConcretePageControl.ChartPartControl c => c.Name,
        ConcretePageControl.SystemPartControl c => c.Name,
        ConcretePageControl.PagePart c => c.Name,
        ConcretePageControl.UserControl c => c.Name,
        ConcretePageControl.PageGroupControl c => c.Name,
        _ => throw new InvalidOperationException($"Unknown page control {control}"),
    };

    /// <summary>
    /// Real page actions, system actions and file upload actions all share the PageAction kind, so
    /// the kind alone does not tell them apart. Separators, action groups, action refs and custom
    /// actions each get their own kind.
    /// </summary>
    public static OutlineNodeTypes OutlineNodeType(this ConcretePageAction action) => action switch
    {
        ConcretePageAction.RealPageAction => OutlineNodeTypes.PageAction,
        ConcretePageAction.SystemAction => OutlineNodeTypes.PageAction,
        ConcretePageAction.FileUploadAction => OutlineNodeTypes.PageAction,
        ConcretePageAction.ActionSeparator => OutlineNodeTypes.PageActionSeparator,
        ConcretePageAction.PageActionGroup => OutlineNodeTypes.PageActionGroup,
        ConcretePageAction.ActionRef => OutlineNodeTypes.PageActionRef,
        ConcretePageAction.CustomAction => OutlineNodeTypes.PageCustomAction,
        _ => throw new InvalidOperationException($"Unknown page action {action}"),
    };

    /// <summary>
    /// Separators also return a Name here, so each of the seven action subclasses yields an
    /// identifier for its step.
    /// </summary>
    public static Identifier Name(this ConcretePageAction action) => action switch
    {
        ConcretePageAction.RealPageAction a => a.Name,
        ConcretePageAction.SystemAction a => a.Name,
        ConcretePageAction.FileUploadAction a => a.Name,
        ConcretePageAction.ActionSeparator a => a.Name,
        ConcretePageAction.PageActionGroup a => a.Name,
        ConcretePageAction.ActionRef a => a.Name,
        ConcretePageAction.CustomAction a => a.Name,
        _ => throw new InvalidOperationException($"Unknown page action {action}"),
    };

    /// <summary>
    /// Add and Move pass the first element of their tuple to AddControlsTo or MoveControlsTo, so
    /// the kind carries that element along with it. Modify maps to the fixed ModifyControl kind.
    /// </summary>
    public static OutlineNodeTypes OutlineNodeType(this ConcreteControlChange change) => change switch
    {
        ConcreteControlChange.Add add => OutlineNodeTypes.AddControlsTo(add.Item.Item1),
        ConcreteControlChange.Modify => OutlineNodeTypes.ModifyControl,
        ConcreteControlChange.Move move => OutlineNodeTypes.MoveControlsTo(move.Item.Item1),
        _ => throw new InvalidOperationException($"Unknown control change {change}"),
    };

    /// <summary>
    /// The anchor control of the change (the modified control for Modify).
    /// </summary>
    public static Identifier Name(this ConcreteControlChange change) => change switch
    {
        ConcreteControlChange.Add add => add.Item.Item2,
        ConcreteControlChange.Modify modify => modify.Item.Item1,
        ConcreteControlChange.Move move => move.Item.Item2,
        _ => throw new InvalidOperationException($"Unknown control change {change}"),
    };

    /// <summary>
    /// Mirrors the control-change mapping for actions: Add and Move build their kind from the first
    /// tuple element, and Modify has the fixed ModifyAction kind.
    /// </summary>
    public static OutlineNodeTypes OutlineNodeType(this ConcreteActionChange change) => change switch
    {
        ConcreteActionChange.Add add => OutlineNodeTypes.AddActionsTo(add.Item.Item1),
        ConcreteActionChange.Modify => OutlineNodeTypes.ModifyAction,
        ConcreteActionChange.Move move => OutlineNodeTypes.MoveActionsTo(move.Item.Item1),
        _ => throw new InvalidOperationException($"Unknown action change {change}"),
    };

    /// <summary>
    /// Add and Move name the second element of their tuple, while Modify names the first element of
    /// its own tuple. This matches how control changes are named.
    /// </summary>
    public static Identifier Name(this ConcreteActionChange change) => change switch
    {
        ConcreteActionChange.Add add => add.Item.Item2,
        ConcreteActionChange.Modify modify => modify.Item.Item1,
        ConcreteActionChange.Move move => move.Item.Item2,
        _ => throw new InvalidOperationException($"Unknown action change {change}"),
    };

    /// <summary>
    /// View changes keep their placement in a named positioning field rather than a tuple. Add and
    /// Move build their kinds from that field, and Modify maps to the fixed ModifyView kind.
    /// </summary>
    public static OutlineNodeTypes OutlineNodeType(this ConcreteViewChange change) => change switch
    {
        ConcreteViewChange.Add add => OutlineNodeTypes.AddViewsTo(add.positioning),
        ConcreteViewChange.Modify => OutlineNodeTypes.ModifyView,
        ConcreteViewChange.Move move => OutlineNodeTypes.MoveViewsTo(move.positioning),
        _ => throw new InvalidOperationException($"Unknown view change {change}"),
    };

    /// <summary>
    /// The anchor view; an Add or Move without an anchor gives None.
    /// </summary>
    public static FSharpOption<Identifier> Name(this ConcreteViewChange change) => change switch
    {
        ConcreteViewChange.Add add => add.anchor,
        ConcreteViewChange.Modify modify => FSharpOption<Identifier>.Some(modify.anchor),
        ConcreteViewChange.Move move => move.anchor,
        _ => throw new InvalidOperationException($"Unknown view change {change}"),
    };

    /// <summary>
    /// The arrow shown for where a change places its items: before/after the anchor, or
    /// first/last.
    /// </summary>
    public static char Arrow(Positioning positioning) => positioning.Tag switch
    {
        1 => '\u2191',
        2 => '\u2912',
        3 => '\u2913',
        _ => '\u2193',
    };
}
