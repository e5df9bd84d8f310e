/*
 * Supplies the semantic actions that an FSharp.Text.Parsing table-driven parser runs when it
 * reduces grammar rules for page groups, page actions, action areas, views and view changes. Each
 * nested class is an FSharpFunc that reads the values of the reduced rule's right-hand-side
 * symbols from IParseState by 1-based slot, casts them to the types earlier reductions produced,
 * builds one syntax node and returns it boxed as object. Data moves upward through the tree: leaf
 * rules build concrete nodes, wrapper rules attach token positions, sequence and cons rules join
 * pieces that are already built, and the outermost rules wrap the result in an F# option. The
 * classes keep no per-call state, and each exposes one static readonly instance that is reused for
 * every reduction of its rule.
 */
using System;
using System.Diagnostics;
using Microsoft.FSharp.Collections;
using Microsoft.FSharp.Core;

namespace Vallavan.Syntax
{
public static partial class Parser
{
  internal sealed partial class ParseGridPageGroup : FSharpFunc<global::FSharp.Text.Parsing.IParseState, object>
  {
    /// <summary>
    /// Reduces a grid page group. Slot 1 holds the keyword text, slot 3 the group name, slot 6 the
    /// property block and slot 7 the nested controls; slots 2, 4, 5 and 8 are not read. The node is
    /// built with PageGroupKind.Grid and PageActionEmpty, so a group reduced here never carries
    /// actions of its own.
    /// </summary>
    public override object Invoke(FSharp.Text.Parsing.IParseState parseState)
    {
      string x = (string)parseState.GetInput(1);
      global::Vallavan.Syntax.Identifier x2 = (global::Vallavan.Syntax.Identifier)parseState.GetInput(3);
      global::Vallavan.Syntax.Property p = (global::Vallavan.Syntax.Property)parseState.GetInput(6);
      global::Vallavan.Syntax.PageControl pc = (global::Vallavan.Syntax.PageControl)parseState.GetInput(7);
      return (object)ConcretePageControl.NewPageGroupControl(PageGroupKind.Grid, x2, p, pc, global::Vallavan.Syntax.PageAction.PageActionEmpty);
    }
    /// <summary>
    /// One shared instance is enough because Invoke reads everything it needs from the parse state
    /// passed in and writes nothing back to the object.
    /// </summary>
    internal static readonly Parser.ParseGridPageGroup GridPageGroupInstance = new Parser.ParseGridPageGroup();
  }
  /// <summary>
  /// Reduces a plain group with the same slot layout as the grid rule above; only
  /// PageGroupKind.Group differs. The three group classes each hard-code slots 3, 6 and 7, so a
  /// change to that rule shape must be made in all three.
  /// </summary>
  [Serializable]
  internal sealed class ParseGroupPageGroup : FSharpFunc<global::FSharp.Text.Parsing.IParseState, object>
  {
    [DebuggerNonUserCode]
    internal ParseGroupPageGroup()
    {
    }

    /// <summary>
    /// Slot values arrive boxed as object, so each cast must match the type the reduction for that
    /// symbol returned, or an InvalidCastException is thrown here.
    /// </summary>
    public override object Invoke(FSharp.Text.Parsing.IParseState parseState)
    {
      string x = (string)parseState.GetInput(1);
      global::Vallavan.Syntax.Identifier x2 = (global::Vallavan.Syntax.Identifier)parseState.GetInput(3);
      global::Vallavan.Syntax.Property p = (global::Vallavan.Syntax.Property)parseState.GetInput(6);
      global::Vallavan.Syntax.PageControl pc = (global::Vallavan.Syntax.PageControl)parseState.GetInput(7);
      return (object)ConcretePageControl.NewPageGroupControl(PageGroupKind.Group, x2, p, pc, global::Vallavan.Syntax.PageAction.PageActionEmpty);
    }
    internal static readonly Parser.ParseGroupPageGroup GroupPageGroupInstance = new Parser.ParseGroupPageGroup();
  }
  /// <summary>
  /// Reduces a repeater group; identical to the grid and group rules except for
  /// PageGroupKind.Repeater.
  /// </summary>
  [Serializable]
  internal sealed class ParseRepeaterPageGroup : FSharpFunc<global::FSharp.Text.Parsing.IParseState, object>
  {
    [DebuggerNonUserCode]
    internal ParseRepeaterPageGroup()
    {
    }

    public override object Invoke(FSharp.Text.Parsing.IParseState parseState)
    {
      string x = (string)parseState.GetInput(1);
      global::Vallavan.Syntax.Identifier x2 = (global::Vallavan.Syntax.Identifier)parseState.GetInput(3);
      global::Vallavan.Syntax.Property p = (global::Vallavan.Syntax.Property)parseState.GetInput(6);
      global::Vallavan.Syntax.PageControl pc = (global::Vallavan.Syntax.PageControl)parseState.GetInput(7);
      return (object)ConcretePageControl.NewPageGroupControl(PageGroupKind.Repeater, x2, p, pc, global::Vallavan.Syntax.PageAction.PageActionEmpty);
    }
    internal static readonly Parser.ParseRepeaterPageGroup RepeaterPageGroupInstance = new Parser.ParseRepeaterPageGroup();
  }
  /// <summary>
  /// Empty alternative for a page action: it reads no slots and yields PageActionEmpty, a value
  /// that ParsePageActionSequence can pair with a following action like any other PageAction.
  /// </summary>
  [Serializable]
  internal sealed class ParseEmptyPageAction : FSharpFunc<global::FSharp.Text.Parsing.IParseState, object>
  {
    [DebuggerNonUserCode]
    internal ParseEmptyPageAction()
    {
    }

    public override object Invoke(FSharp.Text.Parsing.IParseState parseState)
    {
      return (object)PageAction.PageActionEmpty;
    }
    internal static readonly Parser.ParseEmptyPageAction EmptyPageActionInstance = new Parser.ParseEmptyPageAction();
  }
  /// <summary>
  /// Passes an already-built action through a bracketing rule. Slot 3 holds the PageAction produced
  /// by an inner reduction, and UnboxGeneric converts that boxed object back to PageAction; the
  /// result is the slot 3 value itself, with no new node wrapped around it.
  /// </summary>
  [Serializable]
  internal sealed class ParsePageActionValue : FSharpFunc<global::FSharp.Text.Parsing.IParseState, object>
  {
    [DebuggerNonUserCode]
    internal ParsePageActionValue()
    {
    }

    public override object Invoke(FSharp.Text.Parsing.IParseState parseState)
    {
      string x = (string)parseState.GetInput(1);
      return (object)global::Microsoft.FSharp.Core.LanguagePrimitives.IntrinsicFunctions.UnboxGeneric<global::Vallavan.Syntax.PageAction>(parseState.GetInput(3));
    }
    internal static readonly Parser.ParsePageActionValue PageActionValueInstance = new Parser.ParsePageActionValue();
  }
  /// <summary>
  /// Reads no slots and returns null. When a consumer reads this value through a cast to an F#
  /// option type, null is how None is represented, so the result acts as an absent optional value.
  /// </summary>
  [Serializable]
  internal sealed class ParseNullValue : FSharpFunc<global::FSharp.Text.Parsing.IParseState, object>
  {
    [DebuggerNonUserCode]
    internal ParseNullValue()
    {
    }

    public override object Invoke(FSharp.Text.Parsing.IParseState parseState)
    {
      return null;
    }
    internal static readonly Parser.ParseNullValue NullValueInstance = new Parser.ParseNullValue();
  }
  /// <summary>
  /// Builds the top-level actions node from the action area in slot 3 and wraps it in Some, so the
  /// enclosing rule receives an option.
  /// </summary>
  [Serializable]
  internal sealed class ParsePageActions : FSharpFunc<global::FSharp.Text.Parsing.IParseState, object>
  {
    [DebuggerNonUserCode]
    internal ParsePageActions()
    {
    }

    public override object Invoke(FSharp.Text.Parsing.IParseState parseState)
    {
      string x = (string)parseState.GetInput(1);
      global::Vallavan.Syntax.PageActionArea x2 = (global::Vallavan.Syntax.PageActionArea)parseState.GetInput(3);
      // The positions array is ImmutableArray.Empty rather than being gathered from tokens, so
      // this node records no source positions of its own; positions live on the inner nodes.
      global::Vallavan.Syntax.PageActions x3 = PageActions.NewPageActions(new global::System.ValueTuple<PageActionArea, System.Collections.Immutable.ImmutableArray<Position>>(x2, global::System.Collections.Immutable.ImmutableArray<Position>.Empty));
      FSharpOption<global::Vallavan.Syntax.PageActions> x4 = FSharpOption<global::Vallavan.Syntax.PageActions>.Some(x3);
      return x4;
    }
    internal static readonly Parser.ParsePageActions PageActionsInstance = new Parser.ParsePageActions();
  }
  /// <summary>
  /// Empty alternative for an action area: reads nothing and yields PageActionAreaEmpty, which
  /// ParsePageActionAreaSequence can join with other areas.
  /// </summary>
  [Serializable]
  internal sealed class ParseEmptyPageActionArea : FSharpFunc<global::FSharp.Text.Parsing.IParseState, object>
  {
    [DebuggerNonUserCode]
    internal ParseEmptyPageActionArea()
    {
    }

    public override object Invoke(FSharp.Text.Parsing.IParseState parseState)
    {
      return (object)global::Vallavan.Syntax.PageActionArea.PageActionAreaEmpty;
    }
    internal static readonly Parser.ParseEmptyPageActionArea EmptyPageActionAreaInstance = new Parser.ParseEmptyPageActionArea();
  }
  /// <summary>
  /// Joins two adjacent action-area results into one sequence node, with slot 1 on the left and
  /// slot 2 on the right, so source order is kept. Empty parts are not removed: joining
  /// PageActionAreaEmpty with an area A gives a node holding both, so consumers must expect empty
  /// leaves inside sequences.
  /// </summary>
  [Serializable]
  internal sealed class ParsePageActionAreaSequence : FSharpFunc<global::FSharp.Text.Parsing.IParseState, object>
  {
    [DebuggerNonUserCode]
    internal ParsePageActionAreaSequence()
    {
    }

    public override object Invoke(FSharp.Text.Parsing.IParseState parseState)
    {
      global::Vallavan.Syntax.PageActionArea x = (global::Vallavan.Syntax.PageActionArea)parseState.GetInput(1);
      global::Vallavan.Syntax.PageActionArea x2 = (global::Vallavan.Syntax.PageActionArea)parseState.GetInput(2);
      return (object)global::Vallavan.Syntax.PageActionArea.NewPageActionAreaSequence(new global::System.ValueTuple<PageActionArea, PageActionArea>(x, x2));
    }
    internal static readonly Parser.ParsePageActionAreaSequence PageActionAreaSequenceInstance = new Parser.ParsePageActionAreaSequence();
  }
  /// <summary>
  /// Reduces one named action area. It reads the property from slot 6 and the actions from slot 7,
  /// but the constructor tuple is ordered name, actions, property, so the tuple order differs from
  /// the source order of those two slots.
  /// </summary>
  [Serializable]
  internal sealed class ParsePageActionArea : FSharpFunc<global::FSharp.Text.Parsing.IParseState, object>
  {
    [DebuggerNonUserCode]
    internal ParsePageActionArea()
    {
    }

    public override object Invoke(FSharp.Text.Parsing.IParseState parseState)
    {
      string x = (string)parseState.GetInput(1);
      global::Vallavan.Syntax.Identifier x2 = (global::Vallavan.Syntax.Identifier)parseState.GetInput(3);
      global::Vallavan.Syntax.Property x3 = (global::Vallavan.Syntax.Property)parseState.GetInput(6);
      global::Vallavan.Syntax.PageAction x4 = (global::Vallavan.Syntax.PageAction)parseState.GetInput(7);
      // x4 goes second and x3 third on purpose; the tuple's type parameters fix that order.
      return (object)PageActionArea.NewPageActionArea(new global::System.ValueTuple<Identifier, global::Vallavan.Syntax.PageAction, Property>(x2, x4, x3));
    }
    internal static readonly Parser.ParsePageActionArea PageActionAreaInstance = new Parser.ParsePageActionArea();
  }
  /// <summary>
  /// Second empty alternative for a page action. It returns the same PageActionEmpty value as
  /// ParseEmptyPageAction, so the resulting tree does not show which of the two rules was reduced.
  /// </summary>
  [Serializable]
  internal sealed class ParseNoPageAction : FSharpFunc<global::FSharp.Text.Parsing.IParseState, object>
  {
    [DebuggerNonUserCode]
    internal ParseNoPageAction()
    {
    }

    public override object Invoke(FSharp.Text.Parsing.IParseState parseState)
    {
      return (object)global::Vallavan.Syntax.PageAction.PageActionEmpty;
    }
    internal static readonly Parser.ParseNoPageAction NoPageActionInstance = new Parser.ParseNoPageAction();
  }
  /// <summary>
  /// Joins two adjacent PageAction results, slot 1 then slot 2, into a sequence node. Either side
  /// may itself be a sequence, a wrapped concrete action or PageActionEmpty, so a list of actions
  /// becomes a binary tree whose leaves are visited in source order by a left-to-right walk.
  /// </summary>
  [Serializable]
  internal sealed class ParsePageActionSequence : FSharpFunc<global::FSharp.Text.Parsing.IParseState, object>
  {
    [DebuggerNonUserCode]
    internal ParsePageActionSequence()
    {
    }

    public override object Invoke(FSharp.Text.Parsing.IParseState parseState)
    {
      global::Vallavan.Syntax.PageAction x = (global::Vallavan.Syntax.PageAction)parseState.GetInput(1);
      global::Vallavan.Syntax.PageAction x2 = (global::Vallavan.Syntax.PageAction)parseState.GetInput(2);
      return (object)global::Vallavan.Syntax.PageAction.NewPageActionSequence(new global::System.ValueTuple<PageAction, global::Vallavan.Syntax.PageAction>(x, x2));
    }
    internal static readonly Parser.ParsePageActionSequence PageActionSequenceInstance = new Parser.ParsePageActionSequence();
  }
  /// <summary>
  /// Lifts a concrete action into the PageAction form that the sequence rule accepts, attaching
  /// positions for the symbol in slot 1.
  /// </summary>
  [Serializable]
  internal sealed class ParseConcretePageAction : FSharpFunc<global::FSharp.Text.Parsing.IParseState, object>
  {
    [DebuggerNonUserCode]
    internal ParseConcretePageAction()
    {
    }

    public override object Invoke(FSharp.Text.Parsing.IParseState parseState)
    {
      global::Vallavan.Syntax.ConcretePageAction x = (global::Vallavan.Syntax.ConcretePageAction)parseState.GetInput(1);
      // TokenPositions.Of is given slot 1 with the label "ConcretePageAction" and the parse state,
      // and its result is stored beside the concrete action so later stages can report where the
      // action appeared.
      global::System.Collections.Immutable.ImmutableArray<global::Vallavan.Syntax.Position> x2 = global::ParserHelper.TokenPositions.Of(1, "ConcretePageAction", parseState);
      return (object)global::Vallavan.Syntax.PageAction.NewPageAction(new global::System.ValueTuple<ConcretePageAction, System.Collections.Immutable.ImmutableArray<Position>>(x, x2));
    }
    internal static readonly Parser.ParseConcretePageAction ConcretePageActionInstance = new Parser.ParseConcretePageAction();
  }
  /// <summary>
  /// Reduces an action that has both properties and triggers. The name is in slot 3, the property
  /// block in slot 6 and the trigger list in slot 7; the property and trigger list are handed
  /// together to ParserHelper.PropertiesAndTriggers, and its result becomes the action's body next
  /// to the name.
  /// </summary>
  [Serializable]
  internal sealed class ParseRealPageAction : FSharpFunc<global::FSharp.Text.Parsing.IParseState, object>
  {
    [DebuggerNonUserCode]
    internal ParseRealPageAction()
    {
    }

    public override object Invoke(FSharp.Text.Parsing.IParseState parseState)
    {
      string x = (string)parseState.GetInput(1);
      global::Vallavan.Syntax.Identifier x2 = (global::Vallavan.Syntax.Identifier)parseState.GetInput(3);
      global::Vallavan.Syntax.Property x3 = (global::Vallavan.Syntax.Property)parseState.GetInput(6);
      // The cast expects an FSharpList of Trigger in slot 7; the reduction that fills this slot
      // must produce that list type.
      FSharpList<global::Vallavan.Syntax.Trigger> x4 = (FSharpList<global::Vallavan.Syntax.Trigger>)parseState.GetInput(7);
      return (object)ConcretePageAction.NewRealPageAction(x2, global::ParserHelper.PropertiesAndTriggers(x3, x4));
    }
    internal static readonly Parser.ParseRealPageAction RealPageActionInstance = new Parser.ParseRealPageAction();
  }
  /// <summary>
  /// Reduces a separator entry in an action list. The node built here carries only the name from
  /// slot 3.
  /// </summary>
  [Serializable]
  internal sealed class ParseActionSeparator : FSharpFunc<global::FSharp.Text.Parsing.IParseState, object>
  {
    [DebuggerNonUserCode]
    internal ParseActionSeparator()
    {
    }

    public override object Invoke(FSharp.Text.Parsing.IParseState parseState)
    {
      string x = (string)parseState.GetInput(1);
      global::Vallavan.Syntax.Identifier x2 = (global::Vallavan.Syntax.Identifier)parseState.GetInput(3);
      global::Vallavan.Syntax.Property x3 = (global::Vallavan.Syntax.Property)parseState.GetInput(6);
      return (object)ConcretePageAction.NewActionSeparator(x2);
    }
    internal static readonly Parser.ParseActionSeparator ActionSeparatorInstance = new Parser.ParseActionSeparator();
  }
  /// <summary>
  /// Reduces an action group: name from slot 3, properties from slot 6 and nested actions from slot
  /// 7. Because slot 7 is any PageAction, including a sequence or another wrapped group, groups can
  /// nest to any depth the grammar allows.
  /// </summary>
  [Serializable]
  internal sealed class ParsePageActionGroup : FSharpFunc<global::FSharp.Text.Parsing.IParseState, object>
  {
    [DebuggerNonUserCode]
    internal ParsePageActionGroup()
    {
    }

    public override object Invoke(FSharp.Text.Parsing.IParseState parseState)
    {
      string x = (string)parseState.GetInput(1);
      global::Vallavan.Syntax.Identifier x2 = (global::Vallavan.Syntax.Identifier)parseState.GetInput(3);
      global::Vallavan.Syntax.Property x3 = (global::Vallavan.Syntax.Property)parseState.GetInput(6);
      global::Vallavan.Syntax.PageAction x4 = (global::Vallavan.Syntax.PageAction)parseState.GetInput(7);
      return (object)ConcretePageAction.NewPageActionGroup(x2, x3, x4);
    }
    internal static readonly Parser.ParsePageActionGroup PageActionGroupInstance = new Parser.ParsePageActionGroup();
  }
  /// <summary>
  /// Reduces a reference to another action. This rule holds two identifiers, in slots 3 and 5, so
  /// its property block moves to slot 8 instead of the slot 6 used by the other action rules; both
  /// identifiers and the property are passed in source order.
  /// </summary>
  [Serializable]
  internal sealed class ParseActionRef : FSharpFunc<global::FSharp.Text.Parsing.IParseState, object>
  {
    [DebuggerNonUserCode]
    internal ParseActionRef()
    {
    }

    public override object Invoke(FSharp.Text.Parsing.IParseState parseState)
    {
      string x = (string)parseState.GetInput(1);
      global::Vallavan.Syntax.Identifier x2 = (global::Vallavan.Syntax.Identifier)parseState.GetInput(3);
      global::Vallavan.Syntax.Identifier x3 = (global::Vallavan.Syntax.Identifier)parseState.GetInput(5);
      global::Vallavan.Syntax.Property x4 = (global::Vallavan.Syntax.Property)parseState.GetInput(8);
      return (object)ConcretePageAction.NewActionRef(x2, x3, x4);
    }
    internal static readonly Parser.ParseActionRef ActionRefInstance = new Parser.ParseActionRef();
  }
  /// <summary>
  /// Reduces a custom action with a name in slot 3 and a property block in slot 6. This rule has no
  /// trigger list, so unlike the real, system and file-upload rules it does not call
  /// PropertiesAndTriggers.
  /// </summary>
  [Serializable]
  internal sealed class ParseCustomAction : FSharpFunc<global::FSharp.Text.Parsing.IParseState, object>
  {
    [DebuggerNonUserCode]
    internal ParseCustomAction()
    {
    }

    public override object Invoke(FSharp.Text.Parsing.IParseState parseState)
    {
      string x = (string)parseState.GetInput(1);
      global::Vallavan.Syntax.Identifier x2 = (global::Vallavan.Syntax.Identifier)parseState.GetInput(3);
      global::Vallavan.Syntax.Property x3 = (global::Vallavan.Syntax.Property)parseState.GetInput(6);
      return (object)ConcretePageAction.NewCustomAction(x2, x3);
    }
    internal static readonly Parser.ParseCustomAction CustomActionInstance = new Parser.ParseCustomAction();
  }
  /// <summary>
  /// Reduces a system action; same slot layout and property-plus-trigger merge as
  /// ParseRealPageAction, differing only in the constructor called.
  /// </summary>
  [Serializable]
  internal sealed class ParseSystemAction : FSharpFunc<global::FSharp.Text.Parsing.IParseState, object>
  {
    [DebuggerNonUserCode]
    internal ParseSystemAction()
    {
    }

    public override object Invoke(FSharp.Text.Parsing.IParseState parseState)
    {
      string x = (string)parseState.GetInput(1);
      global::Vallavan.Syntax.Identifier x2 = (global::Vallavan.Syntax.Identifier)parseState.GetInput(3);
      global::Vallavan.Syntax.Property x3 = (global::Vallavan.Syntax.Property)parseState.GetInput(6);
      FSharpList<global::Vallavan.Syntax.Trigger> x4 = (FSharpList<global::Vallavan.Syntax.Trigger>)parseState.GetInput(7);
      return (object)ConcretePageAction.NewSystemAction(x2, global::ParserHelper.PropertiesAndTriggers(x3, x4));
    }
    internal static readonly Parser.ParseSystemAction SystemActionInstance = new Parser.ParseSystemAction();
  }
  /// <summary>
  /// Reduces a file-upload action; same slot layout and property-plus-trigger merge as
  /// ParseRealPageAction, with NewFileUploadAction as the constructor.
  /// </summary>
  [Serializable]
  internal sealed class ParseFileUploadAction : FSharpFunc<global::FSharp.Text.Parsing.IParseState, object>
  {
    [DebuggerNonUserCode]
    internal ParseFileUploadAction()
    {
    }

    public override object Invoke(FSharp.Text.Parsing.IParseState parseState)
    {
      string x = (string)parseState.GetInput(1);
      global::Vallavan.Syntax.Identifier x2 = (global::Vallavan.Syntax.Identifier)parseState.GetInput(3);
      global::Vallavan.Syntax.Property x3 = (global::Vallavan.Syntax.Property)parseState.GetInput(6);
      FSharpList<global::Vallavan.Syntax.Trigger> x4 = (FSharpList<global::Vallavan.Syntax.Trigger>)parseState.GetInput(7);
      return (object)ConcretePageAction.NewFileUploadAction(x2, global::ParserHelper.PropertiesAndTriggers(x3, x4));
    }
    internal static readonly Parser.ParseFileUploadAction FileUploadActionInstance = new Parser.ParseFileUploadAction();
  }
  /// <summary>
  /// Returns null without reading any slot.
  /// </summary>
  [Serializable]
  internal sealed class ParseNullTrigger : FSharpFunc<global::FSharp.Text.Parsing.IParseState, object>
  {
    [DebuggerNonUserCode]
    internal ParseNullTrigger()
    {
    }

    public override object Invoke(FSharp.Text.Parsing.IParseState parseState)
    {
      return null;
    }
    internal static readonly Parser.ParseNullTrigger NullTriggerInstance = new Parser.ParseNullTrigger();
  }
  /// <summary>
  /// Builds the views node from the list of view tuples in slot 3 and wraps it in Some, so the
  /// enclosing rule receives an option value.
  /// </summary>
  [Serializable]
  internal sealed class ParsePageViews : FSharpFunc<global::FSharp.Text.Parsing.IParseState, object>
  {
    [DebuggerNonUserCode]
    internal ParsePageViews()
    {
    }

    public override object Invoke(FSharp.Text.Parsing.IParseState parseState)
    {
      string x = (string)parseState.GetInput(1);
      FSharpList<global::System.Tuple<global::Vallavan.Syntax.Identifier, global::Vallavan.Syntax.Property, FSharpOption<global::Vallavan.Syntax.PageExtensionLayout>, global::System.Collections.Immutable.ImmutableArray<global::Vallavan.Syntax.Position>>> x2 = (FSharpList<global::System.Tuple<global::Vallavan.Syntax.Identifier, global::Vallavan.Syntax.Property, FSharpOption<global::Vallavan.Syntax.PageExtensionLayout>, global::System.Collections.Immutable.ImmutableArray<global::Vallavan.Syntax.Position>>>)parseState.GetInput(3);
      global::Vallavan.Syntax.PageViews x3 = PageViews.NewPageViews(x2);
      FSharpOption<global::Vallavan.Syntax.PageViews> x4 = FSharpOption<global::Vallavan.Syntax.PageViews>.Some(x3);
      return x4;
    }
    internal static readonly Parser.ParsePageViews PageViewsInstance = new Parser.ParsePageViews();
  }
  /// <summary>
  /// Base case of the view list: returns FSharpList.Empty, a real empty list and not null, so
  /// ParseViewListCons always has a list to prepend onto and consumers can iterate an empty view
  /// block without a null check.
  /// </summary>
  [Serializable]
  internal sealed class ParseEmptyViewList : FSharpFunc<global::FSharp.Text.Parsing.IParseState, object>
  {
    [DebuggerNonUserCode]
    internal ParseEmptyViewList()
    {
    }

    public override object Invoke(FSharp.Text.Parsing.IParseState parseState)
    {
      return (object)FSharpList<global::System.Tuple<global::Vallavan.Syntax.Identifier, global::Vallavan.Syntax.Property, FSharpOption<global::Vallavan.Syntax.PageExtensionLayout>, global::System.Collections.Immutable.ImmutableArray<global::Vallavan.Syntax.Position>>>.Empty;
    }
    internal static readonly Parser.ParseEmptyViewList EmptyViewListInstance = new Parser.ParseEmptyViewList();
  }
  /// <summary>
  /// Prepends the view tuple in slot 1 onto the list already built in slot 2. For two views v1 then
  /// v2, the inner reduction first gives Cons(v2, Empty), then this one gives Cons(v1, Cons(v2,
  /// Empty)), so the list keeps source order.
  /// </summary>
  [Serializable]
  internal sealed class ParseViewListCons : FSharpFunc<global::FSharp.Text.Parsing.IParseState, object>
  {
    [DebuggerNonUserCode]
    internal ParseViewListCons()
    {
    }

    public override object Invoke(FSharp.Text.Parsing.IParseState parseState)
    {
      Tuple<Identifier, Property, FSharpOption<PageExtensionLayout>, System.Collections.Immutable.ImmutableArray<Position>> x = (Tuple<Identifier, Property, FSharpOption<PageExtensionLayout>, System.Collections.Immutable.ImmutableArray<Position>>)parseState.GetInput(1);
      FSharpList<Tuple<Identifier, Property, FSharpOption<PageExtensionLayout>, System.Collections.Immutable.ImmutableArray<Position>>> x2 = (FSharpList<Tuple<Identifier, Property, FSharpOption<PageExtensionLayout>, System.Collections.Immutable.ImmutableArray<Position>>>)parseState.GetInput(2);
      return (object)FSharpList<Tuple<Identifier, Property, FSharpOption<PageExtensionLayout>, System.Collections.Immutable.ImmutableArray<Position>>>.Cons(x, x2);
    }
    internal static readonly Parser.ParseViewListCons ViewListConsInstance = new Parser.ParseViewListCons();
  }
  /// <summary>
  /// Reduces a single view into a 4-tuple of name, properties, optional layout and token positions.
  /// Slots 3, 6 and 7 carry values; slots 1, 2, 4, 5 and 8 are tokens whose positions are gathered
  /// instead.
  /// </summary>
  [Serializable]
  internal sealed class ParseViewTuple : FSharpFunc<global::FSharp.Text.Parsing.IParseState, object>
  {
    [DebuggerNonUserCode]
    internal ParseViewTuple()
    {
    }

    public override object Invoke(FSharp.Text.Parsing.IParseState parseState)
    {
      string x = (string)parseState.GetInput(1);
      global::Vallavan.Syntax.Identifier x2 = (global::Vallavan.Syntax.Identifier)parseState.GetInput(3);
      global::Vallavan.Syntax.Property x3 = (global::Vallavan.Syntax.Property)parseState.GetInput(6);
      // Slot 7 is cast to an F# option, so a null value there reads as None, meaning the view
      // declares no layout.
      FSharpOption<global::Vallavan.Syntax.PageExtensionLayout> x4 = (FSharpOption<global::Vallavan.Syntax.PageExtensionLayout>)parseState.GetInput(7);
      // Positions are collected for the keyword and the four bracket tokens at slots 1, 2, 4, 5
      // and 8, each with its own label, so the tuple records where the view's delimiters sit in
      // the source. Adding or removing a token in the rule means updating these slot numbers.
      System.Collections.Immutable.ImmutableArray<global::Vallavan.Syntax.Position> x5 = global::ParserHelper.TokenPositions.Of(1, "T_VIEW", 2, "T_LPAR", 4, "R_LPAR", 5, "T_LCURLY", 8, "T_RCURLY", parseState);
      return (object)new global::System.Tuple<Identifier, Property, FSharpOption<PageExtensionLayout>, System.Collections.Immutable.ImmutableArray<Position>>(x2, x3, x4, x5);
    }
    internal static readonly Parser.ParseViewTuple ViewTupleInstance = new Parser.ParseViewTuple();
  }
  /// <summary>
  /// Returns null without reading any slot. When the value is read through a cast to an F# option,
  /// as ParseViewTuple does with slot 7, null is None.
  /// </summary>
  [Serializable]
  internal sealed class ParseNullLayout : FSharpFunc<global::FSharp.Text.Parsing.IParseState, object>
  {
    [DebuggerNonUserCode]
    internal ParseNullLayout()
    {
    }

    public override object Invoke(FSharp.Text.Parsing.IParseState parseState)
    {
      return null;
    }
    internal static readonly Parser.ParseNullLayout NullLayoutInstance = new Parser.ParseNullLayout();
  }
  /// <summary>
  /// Builds the extension views node from the view change in slot 3 and wraps it in Some for the
  /// enclosing rule.
  /// </summary>
  [Serializable]
  internal sealed class ParsePageExtensionViews : FSharpFunc<global::FSharp.Text.Parsing.IParseState, object>
  {
    [DebuggerNonUserCode]
    internal ParsePageExtensionViews()
    {
    }

    public override object Invoke(FSharp.Text.Parsing.IParseState parseState)
    {
      string x = (string)parseState.GetInput(1);
      global::Vallavan.Syntax.ViewChange x2 = (global::Vallavan.Syntax.ViewChange)parseState.GetInput(3);
      global::Vallavan.Syntax.PageExtensionViews x3 = PageExtensionViews.NewPageExtensionViews(x2);
      FSharpOption<global::Vallavan.Syntax.PageExtensionViews> x4 = FSharpOption<global::Vallavan.Syntax.PageExtensionViews>.Some(x3);
      return x4;
    }
    internal static readonly Parser.ParsePageExtensionViews PageExtensionViewsInstance = new Parser.ParsePageExtensionViews();
  }
  /// <summary>
  /// Empty alternative for a view change: yields ViewChangeEmpty, which ParseViewChangeSequence can
  /// combine with other changes.
  /// </summary>
  [Serializable]
  internal sealed class ParseEmptyViewChange : FSharpFunc<global::FSharp.Text.Parsing.IParseState, object>
  {
    [DebuggerNonUserCode]
    internal ParseEmptyViewChange()
    {
    }

    public override object Invoke(FSharp.Text.Parsing.IParseState parseState)
    {
      return (object)global::Vallavan.Syntax.ViewChange.ViewChangeEmpty;
    }
    internal static readonly Parser.ParseEmptyViewChange EmptyViewChangeInstance = new Parser.ParseEmptyViewChange();
  }
  /// <summary>
  /// Joins two adjacent view-change results, slot 1 then slot 2, into a sequence node; as with the
  /// action sequences, empty leaves are kept and the tree's left-to-right order matches the source.
  /// </summary>
  [Serializable]
  internal sealed class ParseViewChangeSequence : FSharpFunc<global::FSharp.Text.Parsing.IParseState, object>
  {
    [DebuggerNonUserCode]
    internal ParseViewChangeSequence()
    {
    }

    public override object Invoke(FSharp.Text.Parsing.IParseState parseState)
    {
      global::Vallavan.Syntax.ViewChange x = (global::Vallavan.Syntax.ViewChange)parseState.GetInput(1);
      global::Vallavan.Syntax.ViewChange x2 = (global::Vallavan.Syntax.ViewChange)parseState.GetInput(2);
      return (object)global::Vallavan.Syntax.ViewChange.NewViewChangeSequence(new global::System.ValueTuple<ViewChange, ViewChange>(x, x2));
    }
    internal static readonly Parser.ParseViewChangeSequence ViewChangeSequenceInstance = new Parser.ParseViewChangeSequence();
  }
  /// <summary>
  /// Lifts a concrete view change into ViewChange form, attaching positions that TokenPositions.Of
  /// gathers for slot 1 under the label "ConcreteViewChange".
  /// </summary>
  [Serializable]
  internal sealed class ParseConcreteViewChange : FSharpFunc<global::FSharp.Text.Parsing.IParseState, object>
  {
    [DebuggerNonUserCode]
    internal ParseConcreteViewChange()
    {
    }

    public override object Invoke(FSharp.Text.Parsing.IParseState parseState)
    {
      global::Vallavan.Syntax.ConcreteViewChange x = (global::Vallavan.Syntax.ConcreteViewChange)parseState.GetInput(1);
      global::System.Collections.Immutable.ImmutableArray<global::Vallavan.Syntax.Position> x2 = global::ParserHelper.TokenPositions.Of(1, "ConcreteViewChange", parseState);
      return (object)global::Vallavan.Syntax.ViewChange.NewViewChange(new global::System.ValueTuple<ConcreteViewChange, System.Collections.Immutable.ImmutableArray<Position>>(x, x2));
    }
    internal static readonly Parser.ParseConcreteViewChange ConcreteViewChangeInstance = new Parser.ParseConcreteViewChange();
  }
  /// <summary>
  /// Reduces an add-after change. The anchor name in slot 3 is wrapped in Some, the views to insert
  /// come from slot 6, and the keyword text in slot 1 becomes an Identifier so the node keeps both
  /// the keyword and where it appeared. For an anchor named X this yields NewAdd(After, Some(X),
  /// views, keyword).
  /// </summary>
  [Serializable]
  internal sealed class ParseAddAfter : FSharpFunc<global::FSharp.Text.Parsing.IParseState, object>
  {
    [DebuggerNonUserCode]
    internal ParseAddAfter()
    {
    }

    public override object Invoke(FSharp.Text.Parsing.IParseState parseState)
    {
      string x = (string)parseState.GetInput(1);
      global::Vallavan.Syntax.Identifier x2 = (global::Vallavan.Syntax.Identifier)parseState.GetInput(3);
      FSharpList<global::System.Tuple<global::Vallavan.Syntax.Identifier, global::Vallavan.Syntax.Property, FSharpOption<global::Vallavan.Syntax.PageExtensionLayout>, global::System.Collections.Immutable.ImmutableArray<global::Vallavan.Syntax.Position>>> x3 = (FSharpList<global::System.Tuple<global::Vallavan.Syntax.Identifier, global::Vallavan.Syntax.Property, FSharpOption<global::Vallavan.Syntax.PageExtensionLayout>, global::System.Collections.Immutable.ImmutableArray<global::Vallavan.Syntax.Position>>>)parseState.GetInput(6);
      FSharpOption<global::Vallavan.Syntax.Identifier> x4 = FSharpOption<global::Vallavan.Syntax.Identifier>.Some(x2);
      // TokenPosition.Of takes slot 1 with the label "keyword", giving a single position, unlike
      // the TokenPositions.Of calls used elsewhere in this file.
      Identifier x5 = new Identifier(x, global::ParserHelper.TokenPosition.Of(1, "keyword", parseState));
      return (object)ConcreteViewChange.NewAdd(Positioning.After, x4, x3, x5);
    }
    internal static readonly Parser.ParseAddAfter AddAfterInstance = new Parser.ParseAddAfter();
  }
  /// <summary>
  /// Reduces an add-before change; identical to ParseAddAfter except that it passes
  /// Positioning.Before.
  /// </summary>
  [Serializable]
  internal sealed class ParseAddBefore : FSharpFunc<global::FSharp.Text.Parsing.IParseState, object>
  {
    [DebuggerNonUserCode]
    internal ParseAddBefore()
    {
    }

    public override object Invoke(FSharp.Text.Parsing.IParseState parseState)
    {
      string x = (string)parseState.GetInput(1);
      global::Vallavan.Syntax.Identifier x2 = (global::Vallavan.Syntax.Identifier)parseState.GetInput(3);
      FSharpList<global::System.Tuple<global::Vallavan.Syntax.Identifier, global::Vallavan.Syntax.Property, FSharpOption<global::Vallavan.Syntax.PageExtensionLayout>, global::System.Collections.Immutable.ImmutableArray<global::Vallavan.Syntax.Position>>> x3 = (FSharpList<global::System.Tuple<global::Vallavan.Syntax.Identifier, global::Vallavan.Syntax.Property, FSharpOption<global::Vallavan.Syntax.PageExtensionLayout>, global::System.Collections.Immutable.ImmutableArray<global::Vallavan.Syntax.Position>>>)parseState.GetInput(6);
      FSharpOption<global::Vallavan.Syntax.Identifier> x4 = FSharpOption<global::Vallavan.Syntax.Identifier>.Some(x2);
      Identifier x5 = new Identifier(x, global::ParserHelper.TokenPosition.Of(1, "keyword", parseState));
      return (object)ConcreteViewChange.NewAdd(Positioning.Before, x4, x3, x5);
    }
    internal static readonly Parser.ParseAddBefore AddBeforeInstance = new Parser.ParseAddBefore();
  }
  /// <summary>
  /// Reduces an add-last change. This rule has no anchor name, so the views list sits in slot 3
  /// rather than slot 6, and the keyword in slot 1 is again turned into a positioned Identifier.
  /// </summary>
  [Serializable]
  internal sealed class ParseAddLast : FSharpFunc<global::FSharp.Text.Parsing.IParseState, object>
  {
    [DebuggerNonUserCode]
    internal ParseAddLast()
    {
    }

    public override object Invoke(FSharp.Text.Parsing.IParseState parseState)
    {
      string x = (string)parseState.GetInput(1);
      FSharpList<global::System.Tuple<global::Vallavan.Syntax.Identifier, global::Vallavan.Syntax.Property, FSharpOption<global::Vallavan.Syntax.PageExtensionLayout>, global::System.Collections.Immutable.ImmutableArray<global::Vallavan.Syntax.Position>>> x2 = (FSharpList<global::System.Tuple<global::Vallavan.Syntax.Identifier, global::Vallavan.Syntax.Property, FSharpOption<global::Vallavan.Syntax.PageExtensionLayout>, global::System.Collections.Immutable.ImmutableArray<global::Vallavan.Syntax.Position>>>)parseState.GetInput(3);
      Identifier x3 = new Identifier(x, global::ParserHelper.TokenPosition.Of(1, "keyword", parseState));
      // A null cast to FSharpOption of Identifier is how F# represents None, so the node records
      // that no anchor was given; consumers should read the anchor through the option API and not
      // dereference it directly.
      return (object)ConcreteViewChange.NewAdd(Positioning.Last, (FSharpOption<global::Vallavan.Syntax.Identifier>)null, x2, x3);
    }
    internal static readonly Parser.ParseAddLast AddLastInstance = new Parser.ParseAddLast();
  }
}
}
