/*
 * Extension methods that turn each case of the concrete page-syntax unions (control changes,
 * controls, actions and action changes) into an OutlineNodeTypes value through type-pattern
 * switches. Add and Move change cases pass the first item of their tuple payload to a factory on
 * OutlineNodeTypes, and the other cases map to fixed values. Any case that no arm matches throws
 * InvalidOperationException, so a new union case needs a new arm here.
 */
using Microsoft.FSharp.Core;
using IxdaRio.ViewModel;
using Vallavan.Syntax;
using Vallavan.Workspace;
using System;

namespace IxdaRio
{
    [AutoOpen]
    public static class ALSyntaxExtensions
    {
        /// <summary>
        /// Add and Move take the target from Item1 of the case payload, while Modify needs no
        /// payload.
        /// </summary>
        public static OutlineNodeTypes OfPageControlChange(this ConcreteControlChange change) => change switch
        {
            ConcreteControlChange.Add add => OutlineNodeTypes.AddControlsTo(add.Item.Item1),
            ConcreteControlChange.Modify => OutlineNodeTypes.ModifyControl,
            ConcreteControlChange.Move move => OutlineNodeTypes.MoveControlsTo(move.Item.Item1),
            _ => throw new InvalidOperationException()
        };

        /// <summary>
        /// Group controls are the only case whose result depends on data, since it comes from the
        /// group's Kind through OfPageGroupKind.
        /// </summary>
        public static OutlineNodeTypes OfPageControl(this ConcretePageControl control) => control switch
        {
            ConcretePageControl.LabelControl => OutlineNodeTypes.PageLabel,
            ConcretePageControl.FieldControl => OutlineNodeTypes.PageField,
            ConcretePageControl.ChartPartControl => OutlineNodeTypes.PageChartPart,
            ConcretePageControl.SystemPartControl => OutlineNodeTypes.PageSystemPart,
            ConcretePageControl.PagePart => OutlineNodeTypes.PagePart,
            ConcretePageControl.UserControl => OutlineNodeTypes.PageUserControl,
            ConcretePageControl.PageGroupControl group => OutlineNodeTypes.OfPageGroupKind(group.Kind),
            _ => throw new InvalidOperationException()
        };

        /// <summary>
        /// Each action case maps to one fixed node type and reads no payload.
        /// </summary>
        public static OutlineNodeTypes OfPageAction(this ConcretePageAction action) => action switch
        {
            ConcretePageAction.RealPageAction => OutlineNodeTypes.PageAction,
            ConcretePageAction.ActionSeparator => OutlineNodeTypes.PageActionSeparator,
            ConcretePageAction.PageActionGroup => OutlineNodeTypes.PageActionGroup,
            ConcretePageAction.ActionRef => OutlineNodeTypes.PageActionRef,
            ConcretePageAction.CustomAction => OutlineNodeTypes.PageCustomAction,
            _ => throw new InvalidOperationException()
        };

        /// <summary>
        /// Mirrors OfPageControlChange for actions: Add and Move pass Item1 of their payload to
        /// their factory.
        /// </summary>
        public static OutlineNodeTypes OfPageActionChange(this ConcreteActionChange change) => change switch
        {
            ConcreteActionChange.Add add => OutlineNodeTypes.AddActionsTo(add.Item.Item1),
            ConcreteActionChange.Modify => OutlineNodeTypes.ModifyAction,
            ConcreteActionChange.Move move => OutlineNodeTypes.MoveActionsTo(move.Item.Item1),
            _ => throw new InvalidOperationException()
        };
    }
}
