/*
 * Builds syntax-tree values for report labels, dataset changes, report columns, request-page
 * extensions and layout control changes, acting as the reduction actions of an FsYacc-style LR
 * parser. Each nested class is a stateless FSharpFunc from IParseState to object. When its
 * production is reduced, Invoke reads the values of the right-hand symbols with GetInput, where
 * index 1 is the leftmost symbol, casts them to the expected syntax types and returns a new node
 * boxed as object. Source positions come from the same parse state through
 * ParserHelper.TokenPositions and TokenPosition, and larger nodes are assembled by other
 * ParserHelper builders. Lists are built from pairs of actions: an Empty action supplies the
 * terminator and a Sequence action joins already-built values, while the Null actions return null
 * for absent optional parts.
 */
using System;
using System.Collections.Generic;
using System.Collections.Immutable;
using FSharp.Text.Parsing;
using Microsoft.FSharp.Collections;
using Microsoft.FSharp.Core;
using static Microsoft.FSharp.Core.LanguagePrimitives.IntrinsicFunctions;

namespace Vallavan.Syntax
{
    public static partial class Parser
    {
        /// <summary>
        /// Produces null without touching the parse state. Because F# represents None of an option
        /// type as null, a later action that casts this symbol to an FSharpOption reads it as None.
        /// </summary>
        [Serializable]
        internal sealed class NullParseAction : FSharpFunc<IParseState, object>
        {
            internal NullParseAction()
            {
            }

            public override object Invoke(IParseState parseState)
            {
                // No node is built, so this reduction records no positions.
                return null;
            }

            /// <summary>
            /// One instance serves every reduction of this rule; this works because the class holds
            /// no fields and all input arrives through the parse state.
            /// </summary>
            internal static readonly NullParseAction Instance = new NullParseAction();
        }

        /// <summary>
        /// Wraps the label tree found at symbol 3 into Labels and returns it as Some, so the
        /// enclosing rule receives an option value rather than a bare node.
        /// </summary>
        [Serializable]
        internal sealed class LabelsAction : FSharpFunc<IParseState, object>
        {
            internal LabelsAction()
            {
            }

            public override object Invoke(IParseState parseState)
            {
                // Symbols 1 and 2 are not read, and their positions are not kept; only the inner
                // label value survives.
                ReportLabel label = UnboxGeneric<ReportLabel>(parseState.GetInput(3));
                // The position array is left empty here, unlike the individual label actions,
                // which record their token positions.
                Labels labels = Labels.NewLabels((label, ImmutableArray<Position>.Empty));
                return FSharpOption<Labels>.Some(labels);
            }

            internal static readonly LabelsAction Instance = new LabelsAction();
        }

        /// <summary>
        /// Terminator for a label list; it returns the shared ReportLabelEmpty case, which
        /// ReportLabelSequenceAction can then pair with other labels.
        /// </summary>
        [Serializable]
        internal sealed class EmptyReportLabelAction : FSharpFunc<IParseState, object>
        {
            internal EmptyReportLabelAction()
            {
            }

            public override object Invoke(IParseState parseState)
            {
                return ReportLabel.ReportLabelEmpty;
            }

            internal static readonly EmptyReportLabelAction Instance = new EmptyReportLabelAction();
        }

        /// <summary>
        /// Joins the label values at symbols 1 and 2 into one ReportLabelSequence node, so a run of
        /// labels becomes a binary tree of sequence nodes instead of a flat list.
        /// </summary>
        [Serializable]
        internal sealed class ReportLabelSequenceAction : FSharpFunc<IParseState, object>
        {
            internal ReportLabelSequenceAction()
            {
            }

            public override object Invoke(IParseState parseState)
            {
                ReportLabel first = UnboxGeneric<ReportLabel>(parseState.GetInput(1));
                ReportLabel second = UnboxGeneric<ReportLabel>(parseState.GetInput(2));
                // Both halves are stored in the order they were parsed, which keeps the labels in
                // source order when the tree is walked left to right.
                return ReportLabel.NewReportLabelSequence((first, second));
            }

            internal static readonly ReportLabelSequenceAction Instance = new ReportLabelSequenceAction();
        }

        /// <summary>
        /// Builds a label with translations: symbol 3 is the label's identifier and symbol 5 is the
        /// list of identifier-equals-string pairs. The positions of symbols 1, 2 and 6 are
        /// recorded.
        /// </summary>
        [Serializable]
        internal sealed class MultilanguageReportLabelAction : FSharpFunc<IParseState, object>
        {
            internal MultilanguageReportLabelAction()
            {
            }

            public override object Invoke(IParseState parseState)
            {
                // The identifier is read with a plain cast, while the list goes through
                // UnboxGeneric; symbol 4 is not read.
                Identifier identifier = (Identifier)parseState.GetInput(3);
                FSharpList<IdentifierEqualsString> translations = UnboxGeneric<FSharpList<IdentifierEqualsString>>(parseState.GetInput(5));
                // The arguments alternate a symbol index and a token name, with the parse state
                // last; here three pairs give three positions.
                ImmutableArray<Position> positions = global::ParserHelper.TokenPositions.Of(1, "T_LABEL", 2, "T_LPAR", 6, "T_RPAR", parseState);
                return ReportLabel.NewMultilanguageReportLabel((identifier, translations, positions));
            }

            internal static readonly MultilanguageReportLabelAction Instance = new MultilanguageReportLabelAction();
        }

        /// <summary>
        /// Builds a plain label from the identifier at symbol 1 and its text at symbol 3. It has no
        /// attributes (None) and records the positions of the identifier and of the semicolon at
        /// symbol 4.
        /// </summary>
        [Serializable]
        internal sealed class ReportLabelAction : FSharpFunc<IParseState, object>
        {
            internal ReportLabelAction()
            {
            }

            public override object Invoke(IParseState parseState)
            {
                Identifier identifier = (Identifier)parseState.GetInput(1);
                // Symbol 3 must already hold a string; a value of another type makes this cast
                // throw InvalidCastException.
                string text = (string)parseState.GetInput(3);
                ImmutableArray<Position> positions = global::ParserHelper.TokenPositions.Of(1, "CodeIdentifier", 4, "T_SEMICOLON", parseState);
                return ReportLabel.NewReportLabel((identifier, text, FSharpOption<LabelAttributes>.None, positions));
            }

            internal static readonly ReportLabelAction Instance = new ReportLabelAction();
        }

        /// <summary>
        /// Same shape as ReportLabelAction, but with a property list at symbol 5, so the semicolon
        /// moves to symbol 6.
        /// </summary>
        [Serializable]
        internal sealed class ReportLabelWithPropertiesAction : FSharpFunc<IParseState, object>
        {
            internal ReportLabelWithPropertiesAction()
            {
            }

            public override object Invoke(IParseState parseState)
            {
                Identifier identifier = (Identifier)parseState.GetInput(1);
                string text = (string)parseState.GetInput(3);
                FSharpList<Property> properties = UnboxGeneric<FSharpList<Property>>(parseState.GetInput(5));
                // The property list is handed to SyntaxExtensions.ToLabelAttributes as an
                // IEnumerable<Property>. Whatever option it returns, including None, is stored in
                // the label unchanged.
                FSharpOption<LabelAttributes> attributes = Vallavan.Syntax.Extensions.SyntaxExtensions.ToLabelAttributes((IEnumerable<Property>)properties);
                ImmutableArray<Position> positions = global::ParserHelper.TokenPositions.Of(1, "CodeIdentifier", 6, "T_SEMICOLON", parseState);
                return ReportLabel.NewReportLabel((identifier, text, attributes, positions));
            }

            internal static readonly ReportLabelWithPropertiesAction Instance = new ReportLabelWithPropertiesAction();
        }

        /// <summary>
        /// Returns null, which any FSharpOption cast reads as None, without reading the parse
        /// state.
        /// </summary>
        [Serializable]
        internal sealed class NullOptionalAction : FSharpFunc<IParseState, object>
        {
            internal NullOptionalAction()
            {
            }

            public override object Invoke(IParseState parseState)
            {
                return null;
            }

            internal static readonly NullOptionalAction Instance = new NullOptionalAction();
        }

        /// <summary>
        /// Wraps the dataset change tree from symbol 3 into DataSetChanges and returns it as Some
        /// for the enclosing optional slot.
        /// </summary>
        [Serializable]
        internal sealed class DataSetChangesAction : FSharpFunc<IParseState, object>
        {
            internal DataSetChangesAction()
            {
            }

            public override object Invoke(IParseState parseState)
            {
                // Symbols 1 and 2 are not read; the positions of individual changes are kept
                // inside the tree by DataSetChangeAction.
                DataSetChange change = UnboxGeneric<DataSetChange>(parseState.GetInput(3));
                DataSetChanges changes = DataSetChanges.NewDataSetChanges(change);
                return FSharpOption<DataSetChanges>.Some(changes);
            }

            internal static readonly DataSetChangesAction Instance = new DataSetChangesAction();
        }

        /// <summary>
        /// Terminator for a dataset change list; it returns the shared DataSetChangeEmpty case.
        /// </summary>
        [Serializable]
        internal sealed class EmptyDataSetChangeAction : FSharpFunc<IParseState, object>
        {
            internal EmptyDataSetChangeAction()
            {
            }

            public override object Invoke(IParseState parseState)
            {
                return DataSetChange.DataSetChangeEmpty;
            }

            internal static readonly EmptyDataSetChangeAction Instance = new EmptyDataSetChangeAction();
        }

        /// <summary>
        /// Pairs the two dataset changes at symbols 1 and 2 into a DataSetChangeSequence node.
        /// Labels and control changes use the same binary shape.
        /// </summary>
        [Serializable]
        internal sealed class DataSetChangeSequenceAction : FSharpFunc<IParseState, object>
        {
            internal DataSetChangeSequenceAction()
            {
            }

            public override object Invoke(IParseState parseState)
            {
                DataSetChange first = UnboxGeneric<DataSetChange>(parseState.GetInput(1));
                DataSetChange second = UnboxGeneric<DataSetChange>(parseState.GetInput(2));
                return DataSetChange.NewDataSetChangeSequence((first, second));
            }

            internal static readonly DataSetChangeSequenceAction Instance = new DataSetChangeSequenceAction();
        }

        /// <summary>
        /// Lifts one concrete change from symbol 1 into a DataSetChange and attaches the positions
        /// of that single symbol, given under the name ConcreteDataSetChange.
        /// </summary>
        [Serializable]
        internal sealed class DataSetChangeAction : FSharpFunc<IParseState, object>
        {
            internal DataSetChangeAction()
            {
            }

            public override object Invoke(IParseState parseState)
            {
                ConcreteDataSetChange change = UnboxGeneric<ConcreteDataSetChange>(parseState.GetInput(1));
                // With one index and name pair, the array holds positions for symbol 1 only.
                ImmutableArray<Position> positions = global::ParserHelper.TokenPositions.Of(1, "ConcreteDataSetChange", parseState);
                return DataSetChange.NewDataSetChange((change, positions));
            }

            internal static readonly DataSetChangeAction Instance = new DataSetChangeAction();
        }

        /// <summary>
        /// Builds an add-columns change: symbol 3 names the target and symbol 6 holds the column
        /// tree. Symbols 1, 2, 4 and 5 are not read, and their positions are not kept.
        /// </summary>
        [Serializable]
        internal sealed class AddColumnsAction : FSharpFunc<IParseState, object>
        {
            internal AddColumnsAction()
            {
            }

            public override object Invoke(IParseState parseState)
            {
                Identifier target = (Identifier)parseState.GetInput(3);
                // The columns arrive already built by EmptyReportColumnsAction and
                // ReportColumnsSequenceAction.
                ReportColumns columns = UnboxGeneric<ReportColumns>(parseState.GetInput(6));
                return ConcreteDataSetChange.NewAddColumns((target, columns));
            }

            internal static readonly AddColumnsAction Instance = new AddColumnsAction();
        }

        /// <summary>
        /// The four AddDataItems actions share one layout, with the target at symbol 3 and the data
        /// items at symbol 6. They differ only in the Positioning value they store (After, Before,
        /// Last or First), and that value is chosen by which rule was reduced, not by the input.
        /// </summary>
        [Serializable]
        internal sealed class AddDataItemsAfterAction : FSharpFunc<IParseState, object>
        {
            internal AddDataItemsAfterAction()
            {
            }

            public override object Invoke(IParseState parseState)
            {
                Identifier target = (Identifier)parseState.GetInput(3);
                ReportDataItems dataItems = UnboxGeneric<ReportDataItems>(parseState.GetInput(6));
                return ConcreteDataSetChange.NewAddDataItems((Positioning.After, target, dataItems));
            }

            internal static readonly AddDataItemsAfterAction Instance = new AddDataItemsAfterAction();
        }

        /// <summary>
        /// Same as AddDataItemsAfterAction, but it stores Positioning.Before.
        /// </summary>
        [Serializable]
        internal sealed class AddDataItemsBeforeAction : FSharpFunc<IParseState, object>
        {
            internal AddDataItemsBeforeAction()
            {
            }

            public override object Invoke(IParseState parseState)
            {
                Identifier target = (Identifier)parseState.GetInput(3);
                ReportDataItems dataItems = UnboxGeneric<ReportDataItems>(parseState.GetInput(6));
                return ConcreteDataSetChange.NewAddDataItems((Positioning.Before, target, dataItems));
            }

            internal static readonly AddDataItemsBeforeAction Instance = new AddDataItemsBeforeAction();
        }

        /// <summary>
        /// Same as AddDataItemsAfterAction, but it stores Positioning.Last.
        /// </summary>
        [Serializable]
        internal sealed class AddDataItemsLastAction : FSharpFunc<IParseState, object>
        {
            internal AddDataItemsLastAction()
            {
            }

            public override object Invoke(IParseState parseState)
            {
                Identifier target = (Identifier)parseState.GetInput(3);
                ReportDataItems dataItems = UnboxGeneric<ReportDataItems>(parseState.GetInput(6));
                return ConcreteDataSetChange.NewAddDataItems((Positioning.Last, target, dataItems));
            }

            internal static readonly AddDataItemsLastAction Instance = new AddDataItemsLastAction();
        }

        /// <summary>
        /// Same as AddDataItemsAfterAction, but it stores Positioning.First.
        /// </summary>
        [Serializable]
        internal sealed class AddDataItemsFirstAction : FSharpFunc<IParseState, object>
        {
            internal AddDataItemsFirstAction()
            {
            }

            public override object Invoke(IParseState parseState)
            {
                Identifier target = (Identifier)parseState.GetInput(3);
                ReportDataItems dataItems = UnboxGeneric<ReportDataItems>(parseState.GetInput(6));
                return ConcreteDataSetChange.NewAddDataItems((Positioning.First, target, dataItems));
            }

            internal static readonly AddDataItemsFirstAction Instance = new AddDataItemsFirstAction();
        }

        /// <summary>
        /// Builds a modify change for the target at symbol 3.
        /// </summary>
        [Serializable]
        internal sealed class ModifyAction : FSharpFunc<IParseState, object>
        {
            internal ModifyAction()
            {
            }

            public override object Invoke(IParseState parseState)
            {
                Identifier target = (Identifier)parseState.GetInput(3);
                Property properties = UnboxGeneric<Property>(parseState.GetInput(6));
                FSharpList<Trigger> triggers = UnboxGeneric<FSharpList<Trigger>>(parseState.GetInput(7));
                // The properties at symbol 6 and the triggers at symbol 7 are combined by
                // ParserHelper.PropertiesAndTriggers into one Property. The Modify case stores
                // only that merged value, not a separate trigger list.
                Property merged = global::ParserHelper.PropertiesAndTriggers(properties, triggers);
                return ConcreteDataSetChange.NewModify((target, merged));
            }

            internal static readonly ModifyAction Instance = new ModifyAction();
        }

        /// <summary>
        /// Terminator for column lists; it returns the shared ReportColumnsEmpty case.
        /// </summary>
        [Serializable]
        internal sealed class EmptyReportColumnsAction : FSharpFunc<IParseState, object>
        {
            internal EmptyReportColumnsAction()
            {
            }

            public override object Invoke(IParseState parseState)
            {
                return ReportColumns.ReportColumnsEmpty;
            }

            internal static readonly EmptyReportColumnsAction Instance = new EmptyReportColumnsAction();
        }

        /// <summary>
        /// Prepends one column to an already-built column list; the types show the rule reads a
        /// single column followed by more columns.
        /// </summary>
        [Serializable]
        internal sealed class ReportColumnsSequenceAction : FSharpFunc<IParseState, object>
        {
            internal ReportColumnsSequenceAction()
            {
            }

            public override object Invoke(IParseState parseState)
            {
                ReportColumn column = UnboxGeneric<ReportColumn>(parseState.GetInput(1));
                ReportColumns rest = UnboxGeneric<ReportColumns>(parseState.GetInput(2));
                // Unlike the label and change sequences, the left side is a single ReportColumn,
                // so it is first wrapped with NewReportColumn. For columns a and b, the parse
                // yields Sequence(Column a, Sequence(Column b, Empty)).
                return ReportColumns.NewReportColumnsSequence((ReportColumns.NewReportColumn(column), rest));
            }

            internal static readonly ReportColumnsSequenceAction Instance = new ReportColumnsSequenceAction();
        }

        /// <summary>
        /// Returns null, which an FSharpOption cast reads as None, without reading the parse state.
        /// </summary>
        [Serializable]
        internal sealed class NullChangeAction : FSharpFunc<IParseState, object>
        {
            internal NullChangeAction()
            {
            }

            public override object Invoke(IParseState parseState)
            {
                return null;
            }

            internal static readonly NullChangeAction Instance = new NullChangeAction();
        }

        /// <summary>
        /// Builds a request page extension. Symbol 1 is the keyword text, symbol 3 carries the
        /// properties, symbols 4 and 5 the optional layout and actions, and symbol 6 a pair of
        /// members and triggers. The positions of symbols 1, 2 and 7 are recorded.
        /// </summary>
        [Serializable]
        internal sealed class RequestPageExtensionAction : FSharpFunc<IParseState, object>
        {
            internal RequestPageExtensionAction()
            {
            }

            public override object Invoke(IParseState parseState)
            {
                string keyword = (string)parseState.GetInput(1);
                Property properties = UnboxGeneric<Property>(parseState.GetInput(3));
                // Layout and actions are cast directly to FSharpOption, so a null input from a
                // Null action arrives as None and is passed on unchanged.
                FSharpOption<PageExtensionLayout> layout = (FSharpOption<PageExtensionLayout>)parseState.GetInput(4);
                FSharpOption<PageExtensionActions> actions = (FSharpOption<PageExtensionActions>)parseState.GetInput(5);
                // Item1 is the tuple of variable declarations, procedure, event and positions, and
                // Item2 is the trigger list. They are split so that CreateRequestPageExtension
                // receives members and triggers as separate arguments.
                var membersAndTriggers = UnboxGeneric<Tuple<Tuple<FSharpList<VariableDeclarations>, ProcedureDeclaration, EventDeclaration, ImmutableArray<Position>>, FSharpList<Trigger>>>(parseState.GetInput(6));
                FSharpList<Trigger> triggers = membersAndTriggers.Item2;
                var members = membersAndTriggers.Item1;
                // The keyword text itself becomes the name identifier, carrying the position of
                // symbol 1.
                Identifier name = new Identifier(keyword, global::ParserHelper.TokenPosition.Of(1, "keyword", parseState));
                ImmutableArray<Position> positions = global::ParserHelper.TokenPositions.Of(1, "T_REQUESTPAGE", 2, "T_LCURLY", 7, "T_RCURLY", parseState);
                // The helper's tuple is wrapped in Some, so the rule above sees an option, just as
                // it would see None from a Null action.
                return FSharpOption<Tuple<Property, FSharpOption<PageExtensionLayout>, FSharpOption<PageExtensionActions>, Tuple<FSharpList<VariableDeclarations>, ProcedureDeclaration, EventDeclaration, ImmutableArray<Position>>, Identifier, ImmutableArray<Position>>>.Some(
                    global::ParserHelper.CreateRequestPageExtension(properties, layout, actions, members, triggers, name, positions));
            }

            internal static readonly RequestPageExtensionAction Instance = new RequestPageExtensionAction();
        }

        /// <summary>
        /// Returns null, which the FSharpOption cast in RequestPageExtensionAction reads as a
        /// missing layout.
        /// </summary>
        [Serializable]
        internal sealed class NullLayoutAction : FSharpFunc<IParseState, object>
        {
            internal NullLayoutAction()
            {
            }

            public override object Invoke(IParseState parseState)
            {
                return null;
            }

            internal static readonly NullLayoutAction Instance = new NullLayoutAction();
        }

        /// <summary>
        /// Wraps the control change tree at symbol 3 in PageExtensionLayout and returns it as Some,
        /// matching the option type that RequestPageExtensionAction reads at its fourth symbol.
        /// </summary>
        [Serializable]
        internal sealed class PageExtensionLayoutAction : FSharpFunc<IParseState, object>
        {
            internal PageExtensionLayoutAction()
            {
            }

            public override object Invoke(IParseState parseState)
            {
                ControlChange change = UnboxGeneric<ControlChange>(parseState.GetInput(3));
                PageExtensionLayout layout = PageExtensionLayout.NewPageExtensionLayout(change);
                return FSharpOption<PageExtensionLayout>.Some(layout);
            }

            internal static readonly PageExtensionLayoutAction Instance = new PageExtensionLayoutAction();
        }

        /// <summary>
        /// Terminator for control change lists; it returns the shared ControlChangeEmpty case.
        /// </summary>
        [Serializable]
        internal sealed class EmptyControlChangeAction : FSharpFunc<IParseState, object>
        {
            internal EmptyControlChangeAction()
            {
            }

            public override object Invoke(IParseState parseState)
            {
                return ControlChange.ControlChangeEmpty;
            }

            internal static readonly EmptyControlChangeAction Instance = new EmptyControlChangeAction();
        }

        /// <summary>
        /// Pairs the two control changes at symbols 1 and 2 into a ControlChangeSequence node.
        /// </summary>
        [Serializable]
        internal sealed class ControlChangeSequenceAction : FSharpFunc<IParseState, object>
        {
            internal ControlChangeSequenceAction()
            {
            }

            public override object Invoke(IParseState parseState)
            {
                ControlChange first = UnboxGeneric<ControlChange>(parseState.GetInput(1));
                ControlChange second = UnboxGeneric<ControlChange>(parseState.GetInput(2));
                return ControlChange.NewControlChangeSequence((first, second));
            }

            internal static readonly ControlChangeSequenceAction Instance = new ControlChangeSequenceAction();
        }

        /// <summary>
        /// Lifts one concrete control change into a ControlChange and attaches the positions of
        /// symbol 1.
        /// </summary>
        [Serializable]
        internal sealed class ControlChangeAction : FSharpFunc<IParseState, object>
        {
            internal ControlChangeAction()
            {
            }

            public override object Invoke(IParseState parseState)
            {
                ConcreteControlChange change = UnboxGeneric<ConcreteControlChange>(parseState.GetInput(1));
                ImmutableArray<Position> positions = global::ParserHelper.TokenPositions.Of(1, "ConcreteControlChange", parseState);
                return ControlChange.NewControlChange((change, positions));
            }

            internal static readonly ControlChangeAction Instance = new ControlChangeAction();
        }

        /// <summary>
        /// As with data items, the four add-control actions read the target at symbol 3 and the
        /// control at symbol 6, and they differ only in the stored Positioning; this one stores
        /// After.
        /// </summary>
        [Serializable]
        internal sealed class AddControlAfterAction : FSharpFunc<IParseState, object>
        {
            internal AddControlAfterAction()
            {
            }

            public override object Invoke(IParseState parseState)
            {
                Identifier target = (Identifier)parseState.GetInput(3);
                PageControl control = UnboxGeneric<PageControl>(parseState.GetInput(6));
                return ConcreteControlChange.NewAdd((Positioning.After, target, control));
            }

            internal static readonly AddControlAfterAction Instance = new AddControlAfterAction();
        }

        /// <summary>
        /// Same as AddControlAfterAction, but it stores Positioning.Before.
        /// </summary>
        [Serializable]
        internal sealed class AddControlBeforeAction : FSharpFunc<IParseState, object>
        {
            internal AddControlBeforeAction()
            {
            }

            public override object Invoke(IParseState parseState)
            {
                Identifier target = (Identifier)parseState.GetInput(3);
                PageControl control = UnboxGeneric<PageControl>(parseState.GetInput(6));
                return ConcreteControlChange.NewAdd((Positioning.Before, target, control));
            }

            internal static readonly AddControlBeforeAction Instance = new AddControlBeforeAction();
        }

        /// <summary>
        /// Same as AddControlAfterAction, but it stores Positioning.Last.
        /// </summary>
        [Serializable]
        internal sealed class AddControlLastAction : FSharpFunc<IParseState, object>
        {
            internal AddControlLastAction()
            {
            }

            public override object Invoke(IParseState parseState)
            {
                Identifier target = (Identifier)parseState.GetInput(3);
                PageControl control = UnboxGeneric<PageControl>(parseState.GetInput(6));
                return ConcreteControlChange.NewAdd((Positioning.Last, target, control));
            }

            internal static readonly AddControlLastAction Instance = new AddControlLastAction();
        }

        /// <summary>
        /// Same as AddControlAfterAction, but it stores Positioning.First.
        /// </summary>
        [Serializable]
        internal sealed class AddControlFirstAction : FSharpFunc<IParseState, object>
        {
            internal AddControlFirstAction()
            {
            }

            public override object Invoke(IParseState parseState)
            {
                Identifier target = (Identifier)parseState.GetInput(3);
                PageControl control = UnboxGeneric<PageControl>(parseState.GetInput(6));
                return ConcreteControlChange.NewAdd((Positioning.First, target, control));
            }

            internal static readonly AddControlFirstAction Instance = new AddControlFirstAction();
        }

        /// <summary>
        /// Hands the target, properties and triggers to
        /// ParserHelper.CreateConcreteControlChangeModify, which builds the whole node; unlike
        /// ModifyAction, no merging happens in this class.
        /// </summary>
        [Serializable]
        internal sealed class ModifyControlAction : FSharpFunc<IParseState, object>
        {
            internal ModifyControlAction()
            {
            }

            public override object Invoke(IParseState parseState)
            {
                Identifier target = (Identifier)parseState.GetInput(3);
                Property properties = UnboxGeneric<Property>(parseState.GetInput(6));
                FSharpList<Trigger> triggers = UnboxGeneric<FSharpList<Trigger>>(parseState.GetInput(7));
                return global::ParserHelper.CreateConcreteControlChangeModify(target, properties, triggers);
            }

            internal static readonly ModifyControlAction Instance = new ModifyControlAction();
        }

        /// <summary>
        /// Builds a move change from the target at symbol 3 and the identifier list at symbol 5.
        /// </summary>
        [Serializable]
        internal sealed class MoveControlAction : FSharpFunc<IParseState, object>
        {
            internal MoveControlAction()
            {
            }

            public override object Invoke(IParseState parseState)
            {
                Identifier target = (Identifier)parseState.GetInput(3);
                FSharpList<Identifier> controls = UnboxGeneric<FSharpList<Identifier>>(parseState.GetInput(5));
                // Positioning is fixed to After on every call, since this class has no variants
                // for the other positions.
                return ConcreteControlChange.NewMove((Positioning.After, target, controls));
            }

            internal static readonly MoveControlAction Instance = new MoveControlAction();
        }
    }
}
