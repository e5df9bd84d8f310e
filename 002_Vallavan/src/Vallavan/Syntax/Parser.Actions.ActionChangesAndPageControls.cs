/*
 * Semantic actions for an LR parser built on FSharp.Text.Parsing, turning reduced grammar rules
 * for page extension actions, action changes, control moves, page layouts and page controls into
 * syntax-tree values. Each nested class is a stateless function from IParseState to object that
 * the parser runs when it reduces one rule. It reads that rule's right-hand-side values by
 * one-based slot through GetInput, casts each to the type the rule is known to produce, and
 * returns a union case or helper result. The values in those slots were built by earlier
 * reductions of child rules, so the sequence actions join subtrees that already exist. Nothing is
 * shared between the classes except their static singleton instances.
 */
using System;
using System.Diagnostics;
using System.Collections.Immutable;
using Vallavan.Basis;
using Microsoft.FSharp.Core;
using Microsoft.FSharp.Collections;
using FSharp.Text.Parsing;
using static ParserHelper;

namespace Vallavan.Syntax;

public static partial class Parser
{
    /// <summary>
    /// Builds a control Move change anchored Before an identifier; it has the same slot layout as
    /// the action Move classes further down and differs only in the union it targets.
    /// </summary>
    [Serializable]
    internal sealed class ControlChangeMoveBeforeParser : FSharpFunc<IParseState, object>
    {
        /// <summary>
        /// The debugger steps over this empty constructor; the only instance made is the static
        /// Instance below, since the type holds no state.
        /// </summary>
        [DebuggerNonUserCode]
        internal ControlChangeMoveBeforeParser()
        {
        }

        public override object Invoke(IParseState parseState)
        {
            // Slot 1 holds text, but the Positioning in the result is fixed by which class the
            // parser calls, so this string never changes the outcome.
            var direction = (string)parseState.GetInput(1);
            var anchor = (Identifier)parseState.GetInput(3);
            // Slot 5 must hold an F# list of identifiers built by an earlier list rule; if it
            // holds any other type, the cast throws InvalidCastException and the parse fails at
            // this reduction.
            var queue = (FSharpList<Identifier>)parseState.GetInput(5);
            // For anchor X and list [A; B], the tuple is (Before, X, [A; B]), which NewMove wraps
            // into one ConcreteControlChange value.
            ValueTuple<Positioning, Identifier, FSharpList<Identifier>> tuple = new ValueTuple<Positioning, Identifier, FSharpList<Identifier>>(Positioning.Before, anchor, queue);
            return ConcreteControlChange.NewMove(tuple);
        }

        /// <summary>
        /// One shared instance is enough because Invoke depends only on its argument, so every
        /// reduction of this rule can reuse it.
        /// </summary>
        internal static readonly ControlChangeMoveBeforeParser Instance = new ControlChangeMoveBeforeParser();
    }

    [Serializable]
    internal sealed class ControlChangeMoveFirstParser : FSharpFunc<IParseState, object>
    {
        [DebuggerNonUserCodeAttribute]
        internal ControlChangeMoveFirstParser()
        {
        }

        public override object Invoke(IParseState parseState)
        {
            var direction = (string)parseState.GetInput(1);
            var anchor = (Identifier)parseState.GetInput(3);
            var queue = (FSharpList<Identifier>)parseState.GetInput(5);
            // The anchor from slot 3 is passed along even with Positioning.First, so the tuple
            // keeps the same three-part shape for every positioning.
            ValueTuple<Positioning, Identifier, FSharpList<Identifier>> tuple = new ValueTuple<Positioning, Identifier, FSharpList<Identifier>>(Positioning.First, anchor, queue);
            return ConcreteControlChange.NewMove(tuple);
        }

        internal static readonly ControlChangeMoveFirstParser Instance = new ControlChangeMoveFirstParser();
    }

    [Serializable]
    internal sealed class ControlChangeMoveLastParser : FSharpFunc<IParseState, object>
    {
        [DebuggerNonUserCodeAttribute]
        internal ControlChangeMoveLastParser()
        {
        }

        public override object Invoke(IParseState parseState)
        {
            var direction = (string)parseState.GetInput(1);
            var anchor = (Identifier)parseState.GetInput(3);
            var queue = (FSharpList<Identifier>)parseState.GetInput(5);
            // Same layout as the First and Before variants, with Positioning.Last; slot 3 is still
            // read as an Identifier and stored as the anchor.
            ValueTuple<Positioning, Identifier, FSharpList<Identifier>> tuple = new ValueTuple<Positioning, Identifier, FSharpList<Identifier>>(Positioning.Last, anchor, queue);
            return ConcreteControlChange.NewMove(tuple);
        }

        internal static readonly ControlChangeMoveLastParser Instance = new ControlChangeMoveLastParser();
    }

    /// <summary>
    /// Returns null for rules that yield no value; F# represents None of an option as null, so a
    /// slot read as an option type sees None.
    /// </summary>
    [Serializable]
    internal sealed class NullParser : FSharpFunc<IParseState, object>
    {
        [DebuggerNonUserCodeAttribute]
        internal NullParser()
        {
        }

        public override object Invoke(IParseState parseState)
        {
            return null;
        }

        internal static readonly NullParser Instance = new NullParser();
    }

    [Serializable]
    internal sealed class PageExtensionActionsParser : FSharpFunc<IParseState, object>
    {
        [DebuggerNonUserCodeAttribute]
        internal PageExtensionActionsParser()
        {
        }

        public override object Invoke(IParseState parseState)
        {
            // The slot 1 string is read but takes no part in the result; only the slot 3
            // ActionChange shapes the output.
            var pattern = (string)parseState.GetInput(1);
            var actionChanging = (ActionChange)parseState.GetInput(3);
            PageExtensionActions pea = PageExtensionActions.NewPageExtensionActions(actionChanging);
            // The result is Some, so a consumer that checks the option sees that an actions
            // section was given, while a rule using a null action gives None.
            return FSharpOption<PageExtensionActions>.Some(pea);
        }

        internal static readonly PageExtensionActionsParser Instance = new PageExtensionActionsParser();
    }

    [Serializable]
    internal sealed class EmptyActionChangeParser : FSharpFunc<IParseState, object>
    {
        [DebuggerNonUserCodeAttribute]
        internal EmptyActionChangeParser()
        {
        }

        /// <summary>
        /// Gives the empty case for an action-change list, the starting value that sequence
        /// reductions can later extend.
        /// </summary>
        public override object Invoke(IParseState parseState)
        {
            return ActionChange.ActionChangeEmpty;
        }

        internal static readonly EmptyActionChangeParser Instance = new EmptyActionChangeParser();
    }

    [Serializable]
    internal sealed class ActionChangeSequenceParser : FSharpFunc<IParseState, object>
    {
        [DebuggerNonUserCodeAttribute]
        internal ActionChangeSequenceParser()
        {
        }

        public override object Invoke(IParseState parseState)
        {
            // Slot 1 and slot 2 must both already be ActionChange values from earlier reductions;
            // a ConcreteActionChange here would fail the cast, which is why the wrap parser below
            // exists.
            var lhs = (ActionChange)parseState.GetInput(1);
            var rhs = (ActionChange)parseState.GetInput(2);
            ValueTuple<ActionChange, ActionChange> tuple = new ValueTuple<ActionChange, ActionChange>(lhs, rhs);
            // If the growing value sits in slot 1 and this rule is applied repeatedly from
            // ActionChangeEmpty, changes a then b give Sequence(Sequence(Empty, a), b), a
            // left-leaning chain in source order.
            return ActionChange.NewActionChangeSequence(tuple);
        }

        internal static readonly ActionChangeSequenceParser Instance = new ActionChangeSequenceParser();
    }

    [Serializable]
    internal sealed class ConcreteActionChangeWrapParser : FSharpFunc<IParseState, object>
    {
        [DebuggerNonUserCodeAttribute]
        internal ConcreteActionChangeWrapParser()
        {
        }

        public override object Invoke(IParseState parseState)
        {
            // Lifts one concrete change into the ActionChange union so it can join a sequence, and
            // attaches its source positions.
            var actionChanging = (ConcreteActionChange)parseState.GetInput(1);
            // The positions belong to slot 1, the same slot as the value; the string names that
            // symbol for TokenPositions.Of.
            var positions = TokenPositions.Of(1, "ConcreteActionChange", parseState);
            ValueTuple<ConcreteActionChange, ImmutableArray<Position>> tuple = new ValueTuple<ConcreteActionChange, ImmutableArray<Position>>(actionChanging, positions);
            return ActionChange.NewActionChange(tuple);
        }

        internal static readonly ConcreteActionChangeWrapParser Instance = new ConcreteActionChangeWrapParser();
    }

    [Serializable]
    internal sealed class ActionChangeAddAfterParser : FSharpFunc<IParseState, object>
    {
        [DebuggerNonUserCodeAttribute]
        internal ActionChangeAddAfterParser()
        {
        }

        public override object Invoke(IParseState parseState)
        {
            // Slots 2, 4 and 5 are not read at all; this rule's values come only from slots 1, 3
            // and 6.
            var relation = (string)parseState.GetInput(1);
            var anchor = (Identifier)parseState.GetInput(3);
            // Slot 6 holds the PageAction to insert; for anchor X and action Y the result is
            // Add(After, X, Y).
            var act = (PageAction)parseState.GetInput(6);
            ValueTuple<Positioning, Identifier, PageAction> tuple = new ValueTuple<Positioning, Identifier, PageAction>(Positioning.After, anchor, act);
            return ConcreteActionChange.NewAdd(tuple);
        }

        internal static readonly ActionChangeAddAfterParser Instance = new ActionChangeAddAfterParser();
    }

    [Serializable]
    internal sealed class ActionChangeAddBeforeParser : FSharpFunc<IParseState, object>
    {
        [DebuggerNonUserCodeAttribute]
        internal ActionChangeAddBeforeParser()
        {
        }

        public override object Invoke(IParseState parseState)
        {
            var relation = (string)parseState.GetInput(1);
            var anchor = (Identifier)parseState.GetInput(3);
            var act = (PageAction)parseState.GetInput(6);
            // Identical to the After variant except for Positioning.Before, so the anchor X with
            // action Y yields Add(Before, X, Y).
            ValueTuple<Positioning, Identifier, PageAction> tuple = new ValueTuple<Positioning, Identifier, PageAction>(Positioning.Before, anchor, act);
            return ConcreteActionChange.NewAdd(tuple);
        }

        internal static readonly ActionChangeAddBeforeParser Instance = new ActionChangeAddBeforeParser();
    }

    [Serializable]
    internal sealed class ActionChangeAddLastParser : FSharpFunc<IParseState, object>
    {
        [DebuggerNonUserCodeAttribute]
        internal ActionChangeAddLastParser()
        {
        }

        public override object Invoke(IParseState parseState)
        {
            var relation = (string)parseState.GetInput(1);
            var anchor = (Identifier)parseState.GetInput(3);
            var act = (PageAction)parseState.GetInput(6);
            ValueTuple<Positioning, Identifier, PageAction> tuple = new ValueTuple<Positioning, Identifier, PageAction>(Positioning.Last, anchor, act);
            return ConcreteActionChange.NewAdd(tuple);
        }

        internal static readonly ActionChangeAddLastParser Instance = new ActionChangeAddLastParser();
    }

    [Serializable]
    internal sealed class ActionChangeAddFirstParser : FSharpFunc<IParseState, object>
    {
        [DebuggerNonUserCodeAttribute]
        internal ActionChangeAddFirstParser()
        {
        }

        public override object Invoke(IParseState parseState)
        {
            var relation = (string)parseState.GetInput(1);
            var anchor = (Identifier)parseState.GetInput(3);
            var act = (PageAction)parseState.GetInput(6);
            // First and Last still take the slot 3 identifier as the anchor, keeping the Add tuple
            // at three fields for every positioning.
            ValueTuple<Positioning, Identifier, PageAction> tuple = new ValueTuple<Positioning, Identifier, PageAction>(Positioning.First, anchor, act);
            return ConcreteActionChange.NewAdd(tuple);
        }

        internal static readonly ActionChangeAddFirstParser Instance = new ActionChangeAddFirstParser();
    }

    [Serializable]
    internal sealed class ModifyControlChangeParser : FSharpFunc<IParseState, object>
    {
        [DebuggerNonUserCodeAttribute]
        internal ModifyControlChangeParser()
        {
        }

        public override object Invoke(IParseState parseState)
        {
            // Target, property and trigger list come from slots 3, 6 and 7; the helper from
            // ParserHelper, imported by using static, builds the Modify change from them.
            var action = (string)parseState.GetInput(1);
            var target = (Identifier)parseState.GetInput(3);
            var property = (Property)parseState.GetInput(6);
            // Slot 7 must be an F# list of Trigger values, possibly empty, built by an earlier
            // list rule.
            var triggers = (FSharpList<Trigger>)parseState.GetInput(7);
            return CreateConcreteActionChangeModify(target, property, triggers);
        }

        internal static readonly ModifyControlChangeParser Instance = new ModifyControlChangeParser();
    }

    [Serializable]
    internal sealed class ActionChangeMoveAfterParser : FSharpFunc<IParseState, object>
    {
        [DebuggerNonUserCodeAttribute]
        internal ActionChangeMoveAfterParser()
        {
        }

        /// <summary>
        /// Action Move reductions mirror the control Move classes above and return
        /// ConcreteActionChange.NewMove from the same slots: anchor in slot 3 and identifier list
        /// in slot 5.
        /// </summary>
        public override object Invoke(IParseState parseState)
        {
            var relation = (string)parseState.GetInput(1);
            var anchor = (Identifier)parseState.GetInput(3);
            var queue = (FSharpList<Identifier>)parseState.GetInput(5);
            // For anchor X and list [A], the result is Move(After, X, [A]); the list keeps the
            // order in which the earlier rules built it.
            ValueTuple<Positioning, Identifier, FSharpList<Identifier>> tuple = new ValueTuple<Positioning, Identifier, FSharpList<Identifier>>(Positioning.After, anchor, queue);
            return ConcreteActionChange.NewMove(tuple);
        }

        internal static readonly ActionChangeMoveAfterParser Instance = new ActionChangeMoveAfterParser();
    }

    [Serializable]
    internal sealed class ActionChangeMoveBeforeParser : FSharpFunc<IParseState, object>
    {
        [DebuggerNonUserCodeAttribute]
        internal ActionChangeMoveBeforeParser()
        {
        }

        public override object Invoke(IParseState parseState)
        {
            var relation = (string)parseState.GetInput(1);
            var anchor = (Identifier)parseState.GetInput(3);
            var queue = (FSharpList<Identifier>)parseState.GetInput(5);
            ValueTuple<Positioning, Identifier, FSharpList<Identifier>> tuple = new ValueTuple<Positioning, Identifier, FSharpList<Identifier>>(Positioning.Before, anchor, queue);
            return ConcreteActionChange.NewMove(tuple);
        }

        internal static readonly ActionChangeMoveBeforeParser Instance = new ActionChangeMoveBeforeParser();
    }

    [Serializable]
    internal sealed class ActionChangeMoveFirstParser : FSharpFunc<IParseState, object>
    {
        [DebuggerNonUserCodeAttribute]
        internal ActionChangeMoveFirstParser()
        {
        }

        public override object Invoke(IParseState parseState)
        {
            var relation = (string)parseState.GetInput(1);
            var anchor = (Identifier)parseState.GetInput(3);
            var queue = (FSharpList<Identifier>)parseState.GetInput(5);
            ValueTuple<Positioning, Identifier, FSharpList<Identifier>> tuple = new ValueTuple<Positioning, Identifier, FSharpList<Identifier>>(Positioning.First, anchor, queue);
            return ConcreteActionChange.NewMove(tuple);
        }

        internal static readonly ActionChangeMoveFirstParser Instance = new ActionChangeMoveFirstParser();
    }

    [Serializable]
    internal sealed class ActionChangeMoveLastParser : FSharpFunc<IParseState, object>
    {
        [DebuggerNonUserCodeAttribute]
        internal ActionChangeMoveLastParser()
        {
        }

        public override object Invoke(IParseState parseState)
        {
            var relation = (string)parseState.GetInput(1);
            var anchor = (Identifier)parseState.GetInput(3);
            var queue = (FSharpList<Identifier>)parseState.GetInput(5);
            ValueTuple<Positioning, Identifier, FSharpList<Identifier>> tuple = new ValueTuple<Positioning, Identifier, FSharpList<Identifier>>(Positioning.Last, anchor, queue);
            return ConcreteActionChange.NewMove(tuple);
        }

        internal static readonly ActionChangeMoveLastParser Instance = new ActionChangeMoveLastParser();
    }

    /// <summary>
    /// Behaves the same as NullParser, returning null for a different rule, so each rule keeps its
    /// own action class.
    /// </summary>
    [Serializable]
    internal sealed class NullResultParser : FSharpFunc<IParseState, object>
    {
        [DebuggerNonUserCodeAttribute]
        internal NullResultParser()
        {
        }

        public override object Invoke(IParseState parseState)
        {
            return null;
        }

        internal static readonly NullResultParser Instance = new NullResultParser();
    }

    [Serializable]
    internal sealed class PageLayoutOptionParser : FSharpFunc<IParseState, object>
    {
        [DebuggerNonUserCodeAttribute]
        internal PageLayoutOptionParser()
        {
        }

        public override object Invoke(IParseState parseState)
        {
            // Slot 1 takes no part in the result; only the PageControlArea from slot 3 is wrapped.
            var pattern = (string)parseState.GetInput(1);
            var area = (PageControlArea)parseState.GetInput(3);
            // Unlike the wrap parsers, this records no source positions: the layout carries
            // ImmutableArray.Empty instead of a TokenPositions lookup.
            PageLayout pl = PageLayout.NewPageLayout(new ValueTuple<PageControlArea, ImmutableArray<Position>>(area, ImmutableArray<Position>.Empty));
            // Some marks that a layout section was given; a rule that returns null leaves the
            // option as None.
            return FSharpOption<PageLayout>.Some(pl);
        }

        internal static readonly PageLayoutOptionParser Instance = new PageLayoutOptionParser();
    }

    [Serializable]
    internal sealed class EmptyPageControlAreaParser : FSharpFunc<IParseState, object>
    {
        [DebuggerNonUserCodeAttribute]
        internal EmptyPageControlAreaParser()
        {
        }

        public override object Invoke(IParseState parseState)
        {
            // The empty area value starts a list of areas that PageControlAreaSequenceParser can
            // extend.
            return PageControlArea.PageControlAreaEmpty;
        }

        internal static readonly EmptyPageControlAreaParser Instance = new EmptyPageControlAreaParser();
    }

    [Serializable]
    internal sealed class PageControlAreaSequenceParser : FSharpFunc<IParseState, object>
    {
        [DebuggerNonUserCodeAttribute]
        internal PageControlAreaSequenceParser()
        {
        }

        public override object Invoke(IParseState parseState)
        {
            // Both slots must already be PageControlArea values; the tuple keeps slot 1 on the
            // left and slot 2 on the right, the same as the action and control sequences.
            var lhs = (PageControlArea)parseState.GetInput(1);
            var rhs = (PageControlArea)parseState.GetInput(2);
            ValueTuple<PageControlArea, PageControlArea> tuple = new ValueTuple<PageControlArea, PageControlArea>(lhs, rhs);
            return PageControlArea.NewPageControlAreaSequence(tuple);
        }

        internal static readonly PageControlAreaSequenceParser Instance = new PageControlAreaSequenceParser();
    }

    [Serializable]
    internal sealed class PageControlAreaParser : FSharpFunc<IParseState, object>
    {
        [DebuggerNonUserCodeAttribute]
        internal PageControlAreaParser()
        {
        }

        public override object Invoke(IParseState parseState)
        {
            var relation = (string)parseState.GetInput(1);
            var anchor = (Identifier)parseState.GetInput(3);
            // The property is read from slot 6 and the controls from slot 7, but the tuple stores
            // them in the order (anchor, controls, property), so a change to the slot reads must
            // keep that field order.
            var property = (Property)parseState.GetInput(6);
            var pc = (PageControl)parseState.GetInput(7);
            ValueTuple<Identifier, PageControl, Property> tuple = new ValueTuple<Identifier, PageControl, Property>(anchor, pc, property);
            return PageControlArea.NewPageControlArea(tuple);
        }

        internal static readonly PageControlAreaParser Instance = new PageControlAreaParser();
    }

    [Serializable]
    internal sealed class EmptyPageControlParser : FSharpFunc<IParseState, object>
    {
        [DebuggerNonUserCodeAttribute]
        internal EmptyPageControlParser()
        {
        }

        public override object Invoke(IParseState parseState)
        {
            // The empty control value is the base case for control lists that
            // PageControlSequenceParser grows.
            return PageControl.PageControlEmpty;
        }

        internal static readonly EmptyPageControlParser Instance = new EmptyPageControlParser();
    }

    [Serializable]
    internal sealed class PageControlSequenceParser : FSharpFunc<IParseState, object>
    {
        [DebuggerNonUserCodeAttribute]
        internal PageControlSequenceParser()
        {
        }

        public override object Invoke(IParseState parseState)
        {
            var lhs = (PageControl)parseState.GetInput(1);
            var rhs = (PageControl)parseState.GetInput(2);
            ValueTuple<PageControl, PageControl> tuple = new ValueTuple<PageControl, PageControl>(lhs, rhs);
            // Joins two PageControl values already built; a ConcretePageControl must first pass
            // through ConcretePageControlWrapParser to get the PageControl type.
            return PageControl.NewPageControlSequence(tuple);
        }

        internal static readonly PageControlSequenceParser Instance = new PageControlSequenceParser();
    }

    [Serializable]
    internal sealed class ConcretePageControlWrapParser : FSharpFunc<IParseState, object>
    {
        [DebuggerNonUserCodeAttribute]
        internal ConcretePageControlWrapParser()
        {
        }

        public override object Invoke(IParseState parseState)
        {
            var pc = (ConcretePageControl)parseState.GetInput(1);
            // Positions come from slot 1 under the name ConcretePageControl, so each wrapped
            // control keeps its own source location.
            var positions = TokenPositions.Of(1, "ConcretePageControl", parseState);
            return PageControl.NewPageControl(new ValueTuple<ConcretePageControl, ImmutableArray<Position>>(pc, positions));
        }

        internal static readonly ConcretePageControlWrapParser Instance = new ConcretePageControlWrapParser();
    }

    [Serializable]
    internal sealed class LabelControlParser : FSharpFunc<IParseState, object>
    {
        [DebuggerNonUserCodeAttribute]
        internal LabelControlParser()
        {
        }

        public override object Invoke(IParseState parseState)
        {
            var relation = (string)parseState.GetInput(1);
            var anchor = (Identifier)parseState.GetInput(3);
            // A label control takes only the slot 3 identifier and the slot 6 property; it has no
            // expression, triggers or nested controls.
            var property = (Property)parseState.GetInput(6);
            return ConcretePageControl.NewLabelControl(anchor, property);
        }

        internal static readonly LabelControlParser Instance = new LabelControlParser();
    }

    [Serializable]
    internal sealed class FieldControlParser : FSharpFunc<IParseState, object>
    {
        [DebuggerNonUserCodeAttribute]
        internal FieldControlParser()
        {
        }

        public override object Invoke(IParseState parseState)
        {
            var relation = (string)parseState.GetInput(1);
            var anchor = (Identifier)parseState.GetInput(3);
            // Slot 5 holds the field's source expression; property and triggers sit further along
            // in slots 8 and 9.
            var e = (Expression)parseState.GetInput(5);
            var property = (Property)parseState.GetInput(8);
            var triggers = (FSharpList<Trigger>)parseState.GetInput(9);
            // Positions are looked up for slot 5, the expression, rather than for the whole rule,
            // and Block.head reduces them to the single eposition value passed on.
            var eposition = Vallavan.Basis.Block.head(TokenPositions.Of(5, "expression", parseState));
            return CreateFieldControl(anchor, e, property, triggers, eposition);
        }

        internal static readonly FieldControlParser Instance = new FieldControlParser();
    }

    [Serializable]
    internal sealed class ChartPartControlParser : FSharpFunc<IParseState, object>
    {
        [DebuggerNonUserCodeAttribute]
        internal ChartPartControlParser()
        {
        }

        public override object Invoke(IParseState parseState)
        {
            var relation = (string)parseState.GetInput(1);
            var anchor = (Identifier)parseState.GetInput(3);
            // For chart parts the slot 5 value is an Identifier naming the part type, whereas page
            // parts and user controls read slot 5 as a Reference.
            var ty = (Identifier)parseState.GetInput(5);
            var property = (Property)parseState.GetInput(8);
            return ConcretePageControl.NewChartPartControl(anchor, ty, property);
        }

        internal static readonly ChartPartControlParser Instance = new ChartPartControlParser();
    }

    [Serializable]
    internal sealed class SystemPartControlParser : FSharpFunc<IParseState, object>
    {
        [DebuggerNonUserCodeAttribute]
        internal SystemPartControlParser()
        {
        }

        public override object Invoke(IParseState parseState)
        {
            var relation = (string)parseState.GetInput(1);
            var anchor = (Identifier)parseState.GetInput(3);
            var ty = (Identifier)parseState.GetInput(5);
            // The same slot layout as ChartPartControlParser, building the system part case from
            // anchor, type identifier and property.
            var property = (Property)parseState.GetInput(8);
            return ConcretePageControl.NewSystemPartControl(anchor, ty, property);
        }

        internal static readonly SystemPartControlParser Instance = new SystemPartControlParser();
    }

    [Serializable]
    internal sealed class PagePartControlParser : FSharpFunc<IParseState, object>
    {
        [DebuggerNonUserCodeAttribute]
        internal PagePartControlParser()
        {
        }

        public override object Invoke(IParseState parseState)
        {
            var relation = (string)parseState.GetInput(1);
            var anchor = (Identifier)parseState.GetInput(3);
            var page = (Reference)parseState.GetInput(5);
            var property = (Property)parseState.GetInput(8);
            // The bare Reference is tagged with ObjectType.Page, so the control records that it
            // points at a page object.
            var r = new ObjectReference(ObjectType.Page, page);
            return ConcretePageControl.NewPagePart(anchor, r, property);
        }

        internal static readonly PagePartControlParser Instance = new PagePartControlParser();
    }

    [Serializable]
    internal sealed class UserControlParser : FSharpFunc<IParseState, object>
    {
        [DebuggerNonUserCodeAttribute]
        internal UserControlParser()
        {
        }

        public override object Invoke(IParseState parseState)
        {
            var relation = (string)parseState.GetInput(1);
            var anchor = (Identifier)parseState.GetInput(3);
            var cu = (Reference)parseState.GetInput(5);
            var property = (Property)parseState.GetInput(8);
            var triggers = (FSharpList<Trigger>)parseState.GetInput(9);
            // Needs the trigger list from slot 9 as well as the reference and property;
            // CreateUserControl from ParserHelper combines all four.
            return CreateUserControl(anchor, cu, property, triggers);
        }

        internal static readonly UserControlParser Instance = new UserControlParser();
    }

    [Serializable]
    internal sealed class CueGroupControlParser : FSharpFunc<IParseState, object>
    {
        [DebuggerNonUserCodeAttribute]
        internal CueGroupControlParser()
        {
        }

        public override object Invoke(IParseState parseState)
        {
            var relation = (string)parseState.GetInput(1);
            var anchor = (Identifier)parseState.GetInput(3);
            var property = (Property)parseState.GetInput(6);
            var pc = (PageControl)parseState.GetInput(7);
            // A cue group takes a PageAction from slot 8 after its controls in slot 7, so it can
            // hold both controls and actions.
            var pa = (PageAction)parseState.GetInput(8);
            // Cue and fixed groups share NewPageGroupControl; the PageGroupKind argument alone
            // tells them apart.
            return ConcretePageControl.NewPageGroupControl(PageGroupKind.CueGroup, anchor, property, pc, pa);
        }

        internal static readonly CueGroupControlParser Instance = new CueGroupControlParser();
    }

    [Serializable]
    internal sealed class FixedGroupControlParser : FSharpFunc<IParseState, object>
    {
        [DebuggerNonUserCodeAttribute]
        internal FixedGroupControlParser()
        {
        }

        public override object Invoke(IParseState parseState)
        {
            var relation = (string)parseState.GetInput(1);
            var anchor = (Identifier)parseState.GetInput(3);
            var property = (Property)parseState.GetInput(6);
            var pc = (PageControl)parseState.GetInput(7);
            // A fixed group reads no action slot, so PageActionEmpty fills the action field and
            // keeps the same five-argument shape as cue groups.
            return ConcretePageControl.NewPageGroupControl(PageGroupKind.Fixed, anchor, property, pc, PageAction.PageActionEmpty);
        }

        internal static readonly FixedGroupControlParser Instance = new FixedGroupControlParser();
    }

    [Serializable]
    internal sealed partial class ParseGridPageGroup : FSharpFunc<IParseState, object>
    {
        /// <summary>
        /// The grid group action has the same stateless, parameterless construction as every other
        /// action class here.
        /// </summary>
        [DebuggerNonUserCodeAttribute]
        internal ParseGridPageGroup()
        {
        }
    }
}
