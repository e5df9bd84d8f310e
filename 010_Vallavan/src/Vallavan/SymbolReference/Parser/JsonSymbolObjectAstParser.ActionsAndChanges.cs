/*
 * Converts positioned JSON objects into the page-action, action-area, control-change,
 * action-change and view-change nodes of the symbol model. Each single-object parser walks the
 * object's properties once and matches names case-insensitively into optional slots, then builds
 * one node from the collected values. Each array parser maps an array through its element parser
 * with ParseArray and combines the results with a Merge. Unrecognised property names go to
 * unhandledProperty, and the action and change nodes built from an object carry that object's
 * extent positions.
 */
using System;
using System.Collections.Immutable;
using Microsoft.FSharp.Collections;
using Microsoft.FSharp.Control;
using Microsoft.FSharp.Core;
using Vallavan.Basis;
using Vallavan.Compilation;
using Vallavan.SymbolReference;
using Vallavan.Syntax;

namespace Vallavan.SymbolReference.Parser;

public sealed partial class JsonSymbolObjectAstParser : JsonAstParser<JsonSymbolObject, JsonSymbolObjectParseError>
{
    /// <summary>
    /// Properties may appear in any order; a repeated property simply overwrites the earlier value,
    /// because every branch replaces its slot. The kind read from "Kind" decides, after the loop,
    /// which ActionChoice case is returned, so an object's shape is only checked against its kind
    /// at the end.
    /// </summary>
    internal ActionChoice ParseAction(JsonPositionedElement element)
    {
        FSharpValueOption<int> id = FSharpValueOption<int>.None;
        // Name is held in an FSharpRef so that the closure built for nameLazy reads name.contents
        // at the moment it is forced rather than capturing a copy of the option.
        FSharpRef<FSharpValueOption<JsonPositionedValue<string>>> name =
            new(FSharpValueOption<JsonPositionedValue<string>>.None);
        FSharpValueOption<JsonPositionedValue<string>> targetName =
            FSharpValueOption<JsonPositionedValue<string>>.None;
        FSharpValueOption<ActionKind> kind = FSharpValueOption<ActionKind>.None;
        Property properties = Property.PropertyEmpty;
        PageAction actions = PageAction.PageActionEmpty;
        foreach (JsonPositionedProperty entry in element.EnumerateObject())
        {
            string name1 = entry.Name;
            if (string.Equals("Id", name1, StringComparison.OrdinalIgnoreCase))
            {
                id = FSharpValueOption<int>.Some(entry.Value.GetInt32());
            }
            else if (string.Equals("Name", name1, StringComparison.OrdinalIgnoreCase))
            {
                name.contents = FSharpValueOption<JsonPositionedValue<string>>.Some(entry.Value.GetPositionedString());
            }
            else if (string.Equals("TargetName", name1, StringComparison.OrdinalIgnoreCase))
            {
                // The "TargetId" property, by contrast, is matched and discarded, so it neither
                // fills a slot nor reaches unhandledProperty; only TargetName is used, and only by
                // the Ref case.
                targetName = FSharpValueOption<JsonPositionedValue<string>>.Some(entry.Value.GetPositionedString());
            }
            else if (string.Equals("TargetId", name1, StringComparison.OrdinalIgnoreCase))
            { }
            else if (string.Equals("Kind", name1, StringComparison.OrdinalIgnoreCase))
            {
                // When ToActionKind yields None the raw value is logged as unknown, but parsing
                // continues and the None kind later falls into the Area case instead of failing.
                kind = entry.Value.GetInt32().ToActionKind();
                if (kind.IsNone)
                {
                    logger.Error("Unknown action kind {kind}", entry.Value);
                }
            }
            else if (string.Equals("Properties", name1, StringComparison.OrdinalIgnoreCase))
            {
                // ParseProperties is shared with the change parsers below, so the same property
                // format applies to actions, control changes and action changes.
                properties = ParseProperties(entry.Value);
            }
            else if (string.Equals("Actions", name1, StringComparison.OrdinalIgnoreCase))
            {
                // Nested actions recurse through ParseActions, which calls ParseAction for each
                // array element, so groups and areas can nest to any depth the input has.
                actions = ParseActions(entry.Value);
            }
            else
            {
                unhandledProperty("Action", entry);
            }
        }

        // newId runs only when a case reads nameLazy.Value, and it receives the name option as it
        // is, so an object without "Name" passes None to newId.
        Lazy<Identifier> nameLazy =
            LazyExtensions.Create(FSharpFunc<Unit, Identifier>.FromConverter(_ => newId(name.contents)));
        switch (kind)
        {
            // A missing or unknown kind is treated exactly like Area. Area is the only case that
            // yields ActionChoice.Area and the only one built without the element's extent
            // positions.
            case { IsNone: true }:
            case { IsSome: true, Item: ActionKind.Area }:
                return ActionChoice.NewArea(
                    PageActionArea.NewPageActionArea(new ValueTuple<Identifier, PageAction, Property>(
                        nameLazy.Value,
                        actions, properties)));
            // A Group keeps both its nested actions and its properties; the Action, Custom, System
            // and FileUpload cases keep only properties and silently drop any parsed "Actions".
            case { IsSome: true, Item: ActionKind.Group }:
                return ActionChoice.NewAction(
                    PageAction.NewPageAction(new ValueTuple<ConcretePageAction, ImmutableArray<Position>>(
                        ConcretePageAction.NewPageActionGroup(nameLazy.Value, properties,
                            actions), element.GetExtentPositions())));
            case { IsSome: true, Item: ActionKind.Action }:
                return ActionChoice.NewAction(
                    PageAction.NewPageAction(new ValueTuple<ConcretePageAction, ImmutableArray<Position>>(
                        ConcretePageAction.NewRealPageAction(nameLazy.Value, properties),
                        element.GetExtentPositions())));
            // A Separator keeps only its name, so any "Properties" or "Actions" on it are parsed
            // and then ignored.
            case { IsSome: true, Item: ActionKind.Separator }:
                return ActionChoice.NewAction(
                    PageAction.NewPageAction(
                        new ValueTuple<ConcretePageAction, ImmutableArray<Position>>(
                            ConcretePageAction.NewActionSeparator(nameLazy.Value), element.GetExtentPositions())));
            case { IsSome: true, Item: ActionKind.Ref }:
            {
                // The target is resolved with newId from TargetName directly, not lazily, and is
                // only needed here; for every other kind a TargetName is read but unused.
                Identifier targetNameLazy = newId(targetName);
                return ActionChoice.NewAction(
                    PageAction.NewPageAction(new ValueTuple<ConcretePageAction, ImmutableArray<Position>>(
                        ConcretePageAction.NewActionRef(nameLazy.Value, targetNameLazy, properties),
                        element.GetExtentPositions())));
            }
            case { IsSome: true, Item: ActionKind.Custom }:
                return ActionChoice.NewAction(
                    PageAction.NewPageAction(new ValueTuple<ConcretePageAction, ImmutableArray<Position>>(
                        ConcretePageAction.NewCustomAction(nameLazy.Value, properties),
                        element.GetExtentPositions())));
            case { IsSome: true, Item: ActionKind.System }:
                return ActionChoice.NewAction(
                    PageAction.NewPageAction(new ValueTuple<ConcretePageAction, ImmutableArray<Position>>(
                        ConcretePageAction.NewSystemAction(nameLazy.Value, properties),
                        element.GetExtentPositions())));
            case { IsSome: true, Item: ActionKind.FileUpload }:
                return ActionChoice.NewAction(
                    PageAction.NewPageAction(new ValueTuple<ConcretePageAction, ImmutableArray<Position>>(
                        ConcretePageAction.NewFileUploadAction(nameLazy.Value, properties),
                        element.GetExtentPositions())));
            // Reached only by an ActionKind value not covered by the cases above.
            default:
                throw new MatchFailureException("C:\\workspace\\repos\\ixdario\\PrismForAL\\src\\SymbolReference\\JsonSymbolObjectAstParser.fs", 1940,
                    18);
        }
    }

    /// <summary>
    /// Used for arrays that must contain plain actions. Every element goes through ParseAction and
    /// the results are combined by ActionChoice.Merge; a None result becomes PageActionEmpty, while
    /// a merged Area result throws.
    /// </summary>
    internal PageAction ParseActions(JsonPositionedElement element)
    {
        FSharpValueOption<ActionChoice> choiceOption = ActionChoice.Merge(
            ParseArray(element, FSharpFunc<JsonPositionedElement, ActionChoice>.FromConverter(ParseAction)));
        switch (choiceOption)
        {
            case { IsNone: true }:
                return PageAction.PageActionEmpty;
            case { IsSome: true, Item: ActionChoice.Area }:
                throw new Exception("Unexpected action area.");
            default:
            {
                // The default branch assumes the merged value is the Action case; any other case
                // would make this cast throw.
                PageAction actions = ((ActionChoice.Action)choiceOption.Item).item;
                return actions;
            }
        }
    }

    /// <summary>
    /// Mirror of ParseActions for arrays that must describe action areas: a None result becomes
    /// PageActionAreaEmpty, and a merged Action result throws. Because kindless objects parse as
    /// areas, an array of objects without "Kind" satisfies this method but makes ParseActions
    /// throw.
    /// </summary>
    internal PageActionArea ParseActionAreas(JsonPositionedElement element)
    {
        FSharpValueOption<ActionChoice> choiceOption = ActionChoice.Merge(
            ParseArray(element, FSharpFunc<JsonPositionedElement, ActionChoice>.FromConverter(ParseAction)));
        switch (choiceOption)
        {
            case { IsNone: true }:
                return PageActionArea.PageActionAreaEmpty;
            case { IsSome: true, Item: ActionChoice.Action }:
                throw new Exception("Unexpected action.");
            default:
            {
                // The default branch assumes the merged value is the Area case; any other case
                // would make this cast throw.
                PageActionArea actionArea = ((ActionChoice.Area)choiceOption.Item).item;
                return actionArea;
            }
        }
    }

    internal ControlChange ParseControlChanges(JsonPositionedElement element)
    {
        // The ControlChange values from each array element are combined by their Merge into a
        // single ControlChange.
        return ParseArray(element, FSharpFunc<JsonPositionedElement, ControlChange>.FromConverter(ParseControlChange)).Merge();
    }

    /// <summary>
    /// Reads Anchor, Properties, ChangeKind and Controls from one object and builds an Add, Modify
    /// or Move control change; unlike ParseAction, a missing kind is an error here.
    /// </summary>
    internal ControlChange ParseControlChange(JsonPositionedElement element)
    {
        FSharpValueOption<JsonPositionedValue<string>> anchor = FSharpValueOption<JsonPositionedValue<string>>.None;
        FSharpValueOption<ChangeKind> kind = FSharpValueOption<ChangeKind>.None;
        Property properties = Property.PropertyEmpty;
        PageControl controls = PageControl.PageControlEmpty;
        foreach (JsonPositionedProperty entry in element.EnumerateObject())
        {
            switch (entry.Name)
            {
                case string name when string.Equals("Anchor", name, StringComparison.OrdinalIgnoreCase):
                    anchor = FSharpValueOption<JsonPositionedValue<string>>.Some(entry.Value.GetPositionedString());
                    break;
                case string name when string.Equals("Properties", name, StringComparison.OrdinalIgnoreCase):
                    properties = ParseProperties(entry.Value);
                    break;
                case string name when string.Equals("ChangeKind", name, StringComparison.OrdinalIgnoreCase):
                    // ToChangeKind returns a ChangeKind directly and it is wrapped in Some, so
                    // there is no unknown-kind log here as there is for "Kind" in ParseAction.
                    kind = FSharpValueOption<ChangeKind>.Some(entry.Value.GetInt32().ToChangeKind());
                    break;
                case string name when string.Equals("Controls", name, StringComparison.OrdinalIgnoreCase):
                    controls = ParseControls(entry.Value);
                    break;
                default:
                    unhandledProperty(nameof(ControlChange), entry);
                    break;
            }
        }

        ChangeKind kindDefinite;
        // Without a "ChangeKind" property the method throws, because the node type cannot be
        // chosen.
        switch (kind)
        {
            case { IsSome: true }:
                kindDefinite = kind.Item;
                break;
            default:
                throw new Exception("Unexpected empty ChangeKind.");
        }

        // The anchor is resolved before the switch, so every metakind, Move included, gets an
        // identifier even when "Anchor" was absent and newId received None.
        Identifier anchorName = newId(anchor);
        ConcreteControlChange concreteChange;
        // The metakind decides which parsed values survive: Add keeps positioning, anchor and
        // controls; Modify keeps anchor and properties; Move keeps positioning and anchor.
        // Anything else read from the object is dropped.
        switch (kindDefinite.ToChangeMetakind())
        {
            case ChangeMetakind.Add:
                FSharpValueOption<Positioning> positioning = kindDefinite.ToPositioning();
                // positioning.Value throws when ToPositioning yields None for this kind, so an Add
                // kind must map to a positioning.
                concreteChange =
                    ConcreteControlChange.NewAdd(
                        new ValueTuple<Positioning, Identifier, PageControl>(positioning.Value, anchorName,
                            controls));
                break;
            case ChangeMetakind.Modify:
                concreteChange =
                    ConcreteControlChange.NewModify(
                        new ValueTuple<Identifier, Property>(anchorName, properties));
                break;
            case ChangeMetakind.Move:
                FSharpValueOption<Positioning> positioning1 = kindDefinite.ToPositioning();
                // A Move is built with an empty identifier list; nothing read from the object
                // fills it.
                concreteChange = ConcreteControlChange.NewMove(
                    new ValueTuple<Positioning, Identifier, FSharpList<Identifier>>(positioning1.Value, anchorName,
                        FSharpList<Identifier>.Empty));
                break;
            default:
                throw new MatchFailureException("C:\\workspace\\repos\\ixdario\\PrismForAL\\src\\SymbolReference\\JsonSymbolObjectAstParser.fs", 2018,
                    22);
        }

        // Wraps the concrete change with the source object's extent positions so later diagnostics
        // can point back into the JSON.
        return ControlChange.NewControlChange(
            new ValueTuple<ConcreteControlChange, ImmutableArray<Position>>(concreteChange,
                element.GetExtentPositions()));
    }

    internal ActionChange ParseActionChanges(JsonPositionedElement element)
    {
        // The ActionChange values from each array element are combined by their Merge into a
        // single ActionChange.
        return ParseArray(element, FSharpFunc<JsonPositionedElement, ActionChange>.FromConverter(ParseActionChange)).Merge();
    }

    /// <summary>
    /// Same steps as ParseControlChange, but the children come from "Actions" through ParseActions,
    /// so nested items must be plain actions, not areas.
    /// </summary>
    internal ActionChange ParseActionChange(JsonPositionedElement element)
    {
        FSharpValueOption<JsonPositionedValue<string>> anchor = FSharpValueOption<JsonPositionedValue<string>>.None;
        FSharpValueOption<ChangeKind> kind = FSharpValueOption<ChangeKind>.None;
        Property properties = Property.PropertyEmpty;
        PageAction actions = PageAction.PageActionEmpty;
        foreach (JsonPositionedProperty entry in element.EnumerateObject())
        {
            switch (entry.Name)
            {
                case string name when string.Equals("Anchor", name, StringComparison.OrdinalIgnoreCase):
                    anchor = FSharpValueOption<JsonPositionedValue<string>>.Some(entry.Value.GetPositionedString());
                    break;
                case string name when string.Equals("Properties", name, StringComparison.OrdinalIgnoreCase):
                    properties = ParseProperties(entry.Value);
                    break;
                case string name when string.Equals("ChangeKind", name, StringComparison.OrdinalIgnoreCase):
                    kind = FSharpValueOption<ChangeKind>.Some(entry.Value.GetInt32().ToChangeKind());
                    break;
                case string name when string.Equals("Actions", name, StringComparison.OrdinalIgnoreCase):
                    actions = ParseActions(entry.Value);
                    break;
                default:
                    unhandledProperty(nameof(ActionChange), entry);
                    break;
            }
        }

        ChangeKind kindDefinite;
        switch (kind)
        {
            case { IsSome: true }:
                kindDefinite = kind.Item;
                break;
            default:
                // A missing "ChangeKind" throws, with a message that names ActionChange.
                throw new Exception("Unexpected empty ChangeKind for ActionChange.");
        }

        Identifier anchorName = newId(anchor);
        ConcreteActionChange concreteChange;
        switch (kindDefinite.ToChangeMetakind())
        {
            case ChangeMetakind.Add:
                // As with control changes, Add needs a positioning from the kind, or
                // positioning.Value throws; Modify uses only anchor and properties.
                FSharpValueOption<Positioning> positioning = kindDefinite.ToPositioning();
                concreteChange = ConcreteActionChange.NewAdd(
                    new ValueTuple<Positioning, Identifier, PageAction>(positioning.Value, anchorName,
                        actions));
                break;
            case ChangeMetakind.Modify:
                concreteChange =
                    ConcreteActionChange.NewModify(
                        new ValueTuple<Identifier, Property>(anchorName, properties));
                break;
            case ChangeMetakind.Move:
                FSharpValueOption<Positioning> positioning1 = kindDefinite.ToPositioning();
                // Move again gets an empty identifier list, and any parsed actions or properties
                // are dropped.
                concreteChange = ConcreteActionChange.NewMove(
                    new ValueTuple<Positioning, Identifier, FSharpList<Identifier>>(positioning1.Value, anchorName,
                        FSharpList<Identifier>.Empty));
                break;
            default:
                throw new MatchFailureException("C:\\workspace\\repos\\ixdario\\PrismForAL\\src\\SymbolReference\\JsonSymbolObjectAstParser.fs", 2053,
                    22);
        }

        return ActionChange.NewActionChange(
            new ValueTuple<ConcreteActionChange, ImmutableArray<Position>>(concreteChange,
                element.GetExtentPositions()));
    }

    internal ViewChange ParseViewChanges(JsonPositionedName keyword, JsonPositionedElement element)
    {
        // The keyword is captured by the closure and passed unchanged to ParseViewChange for every
        // element, and the ViewChange results are combined by their Merge.
        return ParseArray(element,
            FSharpFunc<JsonPositionedElement, ViewChange>.FromConverter(e => ParseViewChange(keyword, e))).Merge();
    }
}
