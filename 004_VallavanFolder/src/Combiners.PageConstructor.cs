/*
 * Defines the constructor, the view-change properties and the text formatting of a generic record
 * of curried F# functions, one for each page, action, view and change syntax form, that together
 * map page syntax onto a single result type r. Every function takes a c value first and returns r,
 * and subtrees arrive as Folded<X, r> values. Callers apply a function one argument at a time
 * through FSharpFunc.Invoke, passing the c value first and then the remaining arguments in
 * declaration order. Instances keep no state beyond the functions captured at construction.
 */
using System;
using System.Collections.Immutable;
using Microsoft.FSharp.Collections;
using Microsoft.FSharp.Core;
using Vallavan.Syntax;

namespace Vallavan.Folder;

public static partial class Combiners
{
    public sealed partial class PageCombiners<c, r>
    {
        /// <summary>
        /// Each parameter is curried, so a combiner with three arguments after c is invoked as
        /// f.Invoke(c).Invoke(a).Invoke(b).Invoke(d). Argument order within each signature is fixed
        /// by the type, and swapping two arguments of the same type, such as the two sides of a
        /// Sequence, still compiles.
        /// </summary>
        public PageCombiners(
            FSharpFunc<c, r> fPageControlEmpty,
            FSharpFunc<c, FSharpFunc<Folded<PageControl, r>, FSharpFunc<Folded<PageControl, r>, r>>> fPageControlSequence,
            FSharpFunc<c, FSharpFunc<Folded<ConcretePageControl, r>, FSharpFunc<ImmutableArray<Position>, r>>> fPageControl,
            FSharpFunc<c, FSharpFunc<Folded<PageControl, r>, FSharpFunc<ImmutableArray<Position>, r>>> fPageControls,
            FSharpFunc<c, FSharpFunc<Identifier, FSharpFunc<Folded<Property, r>, r>>> fLabelControl,
            FSharpFunc<c, FSharpFunc<Identifier, FSharpFunc<Folded<Expression, r>, FSharpFunc<Folded<Property, r>, FSharpFunc<Position, r>>>>> fFieldControl,
            FSharpFunc<c, FSharpFunc<Identifier, FSharpFunc<Identifier, FSharpFunc<Folded<Property, r>, r>>>> fChartPartControl,
            FSharpFunc<c, FSharpFunc<Identifier, FSharpFunc<Identifier, FSharpFunc<Folded<Property, r>, r>>>> fSystemPartControl,
            FSharpFunc<c, FSharpFunc<Identifier, FSharpFunc<ObjectReference, FSharpFunc<Folded<Property, r>, r>>>> fPagePart,
            FSharpFunc<c, FSharpFunc<Identifier, FSharpFunc<ObjectReference, FSharpFunc<Folded<Property, r>, r>>>> fUserControl,
            FSharpFunc<c, FSharpFunc<PageGroupKind, FSharpFunc<Identifier, FSharpFunc<Folded<Property, r>, FSharpFunc<Folded<PageControl, r>, FSharpFunc<Folded<PageAction, r>, r>>>>>> fPageGroupControl,
            FSharpFunc<c, r> fPageControlAreaEmpty,
            FSharpFunc<c, FSharpFunc<Folded<PageControlArea, r>, FSharpFunc<Folded<PageControlArea, r>, r>>> fPageControlAreaSequence,
            FSharpFunc<c, FSharpFunc<Identifier, FSharpFunc<Folded<PageControl, r>, FSharpFunc<Folded<Property, r>, r>>>> fPageControlArea,
            FSharpFunc<c, r> fPageActionEmpty,
            FSharpFunc<c, FSharpFunc<Folded<PageAction, r>, FSharpFunc<Folded<PageAction, r>, r>>> fPageActionSequence,
            FSharpFunc<c, FSharpFunc<Identifier, FSharpFunc<Folded<Property, r>, r>>> fRealPageAction,
            FSharpFunc<c, FSharpFunc<Identifier, r>> fActionSeparator,
            FSharpFunc<c, FSharpFunc<Identifier, FSharpFunc<Folded<Property, r>, FSharpFunc<Folded<PageAction, r>, r>>>> fPageActionGroup,
            FSharpFunc<c, FSharpFunc<Identifier, FSharpFunc<Folded<Identifier, r>, FSharpFunc<Folded<Property, r>, r>>>> fActionRef,
            FSharpFunc<c, FSharpFunc<Identifier, FSharpFunc<Folded<Property, r>, r>>> fCustomAction,
            FSharpFunc<c, FSharpFunc<Folded<ConcretePageAction, r>, FSharpFunc<ImmutableArray<Position>, r>>> fPageAction,
            FSharpFunc<c, r> fPageActionAreaEmpty,
            FSharpFunc<c, FSharpFunc<Folded<PageActionArea, r>, FSharpFunc<Folded<PageActionArea, r>, r>>> fPageActionAreaSequence,
            FSharpFunc<c, FSharpFunc<Identifier, FSharpFunc<Folded<PageAction, r>, FSharpFunc<Folded<Property, r>, r>>>> fPageActionArea,
            FSharpFunc<c, FSharpFunc<Identifier, FSharpFunc<Folded<Property, r>, FSharpFunc<FSharpOption<Folded<PageExtensionLayout, r>>, FSharpFunc<ImmutableArray<Position>, r>>>>> fPageView,
            FSharpFunc<c, FSharpFunc<Folded<Tuple<Identifier, Property, FSharpOption<PageExtensionLayout>, ImmutableArray<Position>>, r>, FSharpFunc<Folded<FSharpList<Tuple<Identifier, Property, FSharpOption<PageExtensionLayout>, ImmutableArray<Position>>>, r>, r>>> fPageViewList,
            FSharpFunc<c, FSharpFunc<Folded<PageActionArea, r>, FSharpFunc<ImmutableArray<Position>, r>>> fPageActions,
            FSharpFunc<c, FSharpFunc<Folded<PageControlArea, r>, FSharpFunc<ImmutableArray<Position>, r>>> fPageLayout,
            FSharpFunc<c, FSharpFunc<Folded<FSharpList<Tuple<Identifier, Property, FSharpOption<PageExtensionLayout>, ImmutableArray<Position>>>, r>, r>> fPageViews,
            FSharpFunc<c, FSharpFunc<Folded<Property, r>, FSharpFunc<FSharpOption<Folded<PageLayout, r>>, FSharpFunc<FSharpOption<Folded<PageActions, r>>, FSharpFunc<Folded<Tuple<FSharpList<VariableDeclarations>, ProcedureDeclaration, EventDeclaration, ImmutableArray<Position>>, r>, FSharpFunc<Identifier, FSharpFunc<ImmutableArray<Position>, r>>>>>>> fRequestPage,
            FSharpFunc<c, FSharpFunc<Folded<Property, r>, FSharpFunc<FSharpOption<Folded<PageExtensionLayout, r>>, FSharpFunc<FSharpOption<Folded<PageExtensionActions, r>>, FSharpFunc<Folded<Tuple<FSharpList<VariableDeclarations>, ProcedureDeclaration, EventDeclaration, ImmutableArray<Position>>, r>, FSharpFunc<Identifier, FSharpFunc<ImmutableArray<Position>, r>>>>>>> fRequestPageExtension,
            FSharpFunc<c, FSharpFunc<Folded<ConcreteControlChange, r>, FSharpFunc<ImmutableArray<Position>, r>>> fControlChange,
            FSharpFunc<c, FSharpFunc<Positioning, FSharpFunc<Folded<Identifier, r>, FSharpFunc<Folded<PageControl, r>, r>>>> fControlAddChange,
            FSharpFunc<c, FSharpFunc<Folded<Identifier, r>, FSharpFunc<Folded<Property, r>, r>>> fControlModifyChange,
            FSharpFunc<c, FSharpFunc<Positioning, FSharpFunc<Folded<Identifier, r>, FSharpFunc<Folded<FSharpList<Identifier>, r>, r>>>> fControlMoveChange,
            FSharpFunc<c, r> fControlChangeEmpty,
            FSharpFunc<c, FSharpFunc<Folded<ControlChange, r>, FSharpFunc<Folded<ControlChange, r>, r>>> fControlChangeSequence,
            FSharpFunc<c, FSharpFunc<Folded<ControlChange, r>, r>> fPageExtensionLayout,
            FSharpFunc<c, FSharpFunc<Folded<ConcreteActionChange, r>, FSharpFunc<ImmutableArray<Position>, r>>> fActionChange,
            FSharpFunc<c, FSharpFunc<Positioning, FSharpFunc<Folded<Identifier, r>, FSharpFunc<Folded<PageAction, r>, r>>>> fActionAddChange,
            FSharpFunc<c, FSharpFunc<Folded<Identifier, r>, FSharpFunc<Folded<Property, r>, r>>> fActionModifyChange,
            FSharpFunc<c, FSharpFunc<Positioning, FSharpFunc<Folded<Identifier, r>, FSharpFunc<Folded<FSharpList<Identifier>, r>, r>>>> fActionMoveChange,
            FSharpFunc<c, r> fActionChangeEmpty,
            FSharpFunc<c, FSharpFunc<Folded<ActionChange, r>, FSharpFunc<Folded<ActionChange, r>, r>>> fActionChangeSequence,
            FSharpFunc<c, FSharpFunc<Folded<ActionChange, r>, r>> fPageExtensionActions,
            FSharpFunc<c, FSharpFunc<Folded<ConcreteViewChange, r>, FSharpFunc<ImmutableArray<Position>, r>>> fViewChange,
            FSharpFunc<c, FSharpFunc<Positioning, FSharpFunc<Folded<FSharpOption<Identifier>, r>, FSharpFunc<Folded<FSharpList<Tuple<Identifier, Property, FSharpOption<PageExtensionLayout>, ImmutableArray<Position>>>, r>, FSharpFunc<Identifier, r>>>>> fViewAddChange,
            FSharpFunc<c, FSharpFunc<Folded<Identifier, r>, FSharpFunc<Folded<Property, r>, r>>> fViewModifyChange,
            FSharpFunc<c, FSharpFunc<Positioning, FSharpFunc<Folded<FSharpOption<Identifier>, r>, FSharpFunc<Folded<FSharpList<Identifier>, r>, FSharpFunc<Identifier, r>>>>> fViewMoveChange,
            FSharpFunc<c, r> fViewChangeEmpty,
            FSharpFunc<c, FSharpFunc<Folded<ViewChange, r>, FSharpFunc<Folded<ViewChange, r>, r>>> fViewChangeSequence,
            FSharpFunc<c, FSharpFunc<Folded<ViewChange, r>, r>> fPageExtensionViews
        )
        {
            // Values are stored without validation, so a null combiner is kept and only fails with
            // NullReferenceException when something invokes it. The control kinds come as an Empty
            // that needs only c, a Sequence joining two folded PageControl sides, and position
            // wrappers that add an ImmutableArray<Position> after the folded inner node.
            this.fPageControlEmpty = fPageControlEmpty;
            this.fPageControlSequence = fPageControlSequence;
            this.fPageControl = fPageControl;
            this.fPageControls = fPageControls;
            // The concrete control forms start with an Identifier. Field controls also take a
            // folded Expression and a single Position, parts and user controls take an
            // ObjectReference, and groups take a PageGroupKind followed by folded child controls
            // and folded actions.
            this.fLabelControl = fLabelControl;
            this.fFieldControl = fFieldControl;
            this.fChartPartControl = fChartPartControl;
            this.fSystemPartControl = fSystemPartControl;
            this.fPagePart = fPagePart;
            this.fUserControl = fUserControl;
            this.fPageGroupControl = fPageGroupControl;
            // Control areas repeat the Empty and Sequence pattern, and each area takes its
            // Identifier, folded controls and then folded properties. That order differs from
            // label controls, where properties come right after the Identifier.
            this.fPageControlAreaEmpty = fPageControlAreaEmpty;
            this.fPageControlAreaSequence = fPageControlAreaSequence;
            this.fPageControlArea = fPageControlArea;
            // Actions use the same Empty and Sequence pair. fActionSeparator is the only action
            // combiner that takes nothing beyond its Identifier, and fActionRef takes a second,
            // folded Identifier before its properties.
            this.fPageActionEmpty = fPageActionEmpty;
            this.fPageActionSequence = fPageActionSequence;
            this.fRealPageAction = fRealPageAction;
            this.fActionSeparator = fActionSeparator;
            this.fPageActionGroup = fPageActionGroup;
            this.fActionRef = fActionRef;
            this.fCustomAction = fCustomAction;
            this.fPageAction = fPageAction;
            // Action areas mirror control areas: Empty, Sequence, and per area an Identifier,
            // folded actions, then folded properties.
            this.fPageActionAreaEmpty = fPageActionAreaEmpty;
            this.fPageActionAreaSequence = fPageActionAreaSequence;
            this.fPageActionArea = fPageActionArea;
            // fPageView takes its layout as FSharpOption, so a view without a layout arrives as
            // None, which is null at runtime. Code reading it should test IsSome before reading
            // Value.
            this.fPageView = fPageView;
            // fPageViewList takes a folded tuple and then a folded list of the same tuple type,
            // giving a head-then-tail shape. The tuple holds the same Identifier, Property,
            // optional layout and positions that fPageView receives unfolded.
            this.fPageViewList = fPageViewList;
            this.fPageActions = fPageActions;
            this.fPageLayout = fPageLayout;
            this.fPageViews = fPageViews;
            // Both request-page forms take folded properties, an optional folded layout and an
            // optional folded actions part, a folded tuple of variables, procedure, event and
            // positions, then a plain Identifier and positions. They differ only in using the
            // extension layout and extension actions types.
            this.fRequestPage = fRequestPage;
            this.fRequestPageExtension = fRequestPageExtension;
            // Control changes follow one scheme: add and move start with a Positioning and a
            // folded anchor Identifier, and modify takes no Positioning. Add carries the folded
            // control, move carries a folded list of identifiers, and modify carries folded
            // properties.
            this.fControlChange = fControlChange;
            this.fControlAddChange = fControlAddChange;
            this.fControlModifyChange = fControlModifyChange;
            this.fControlMoveChange = fControlMoveChange;
            // fControlChangeEmpty and fControlChangeSequence give change lists the same
            // unit-and-join shape as the other list kinds, and fPageExtensionLayout wraps the
            // folded result of the whole list.
            this.fControlChangeEmpty = fControlChangeEmpty;
            this.fControlChangeSequence = fControlChangeSequence;
            this.fPageExtensionLayout = fPageExtensionLayout;
            // Action changes repeat the control-change signatures exactly, with PageAction in
            // place of PageControl for the add case.
            this.fActionChange = fActionChange;
            this.fActionAddChange = fActionAddChange;
            this.fActionModifyChange = fActionModifyChange;
            this.fActionMoveChange = fActionMoveChange;
            this.fActionChangeEmpty = fActionChangeEmpty;
            this.fActionChangeSequence = fActionChangeSequence;
            this.fPageExtensionActions = fPageExtensionActions;
            // View changes differ from the other change kinds in two ways. The anchor is a folded
            // optional Identifier, so it can be absent, and add and move take one further plain
            // Identifier as their last argument.
            this.fViewChange = fViewChange;
            this.fViewAddChange = fViewAddChange;
            this.fViewModifyChange = fViewModifyChange;
            this.fViewMoveChange = fViewMoveChange;
            this.fViewChangeEmpty = fViewChangeEmpty;
            this.fViewChangeSequence = fViewChangeSequence;
            this.fPageExtensionViews = fPageExtensionViews;
        }

        /// <summary>
        /// These properties are get-only and set only in the constructor, so the combiner held for
        /// each view-change form cannot be replaced after construction.
        /// </summary>
        public FSharpFunc<c, FSharpFunc<Folded<ConcreteViewChange, r>, FSharpFunc<ImmutableArray<Position>, r>>> fViewChange { get; }

        /// <summary>
        /// The views added by this combiner use the same tuple list type as fPageViewList and
        /// fPageViews, so the folded list argument carries the result of folding that list.
        /// </summary>
        public FSharpFunc<c, FSharpFunc<Positioning, FSharpFunc<Folded<FSharpOption<Identifier>, r>, FSharpFunc<Folded<FSharpList<Tuple<Identifier, Property, FSharpOption<PageExtensionLayout>, ImmutableArray<Position>>>, r>, FSharpFunc<Identifier, r>>>>> fViewAddChange { get; }

        public FSharpFunc<c, FSharpFunc<Folded<Identifier, r>, FSharpFunc<Folded<Property, r>, r>>> fViewModifyChange { get; }

        /// <summary>
        /// The move combiner takes a Positioning, an optional folded anchor, the folded identifiers
        /// being moved, and a trailing Identifier. Its argument order matches fViewAddChange except
        /// for the list element type.
        /// </summary>
        public FSharpFunc<c, FSharpFunc<Positioning, FSharpFunc<Folded<FSharpOption<Identifier>, r>, FSharpFunc<Folded<FSharpList<Identifier>, r>, FSharpFunc<Identifier, r>>>>> fViewMoveChange { get; }

        public FSharpFunc<c, r> fViewChangeEmpty { get; }

        /// <summary>
        /// This combiner joins two folded ViewChange sides, and fViewChangeEmpty supplies the value
        /// for the empty case.
        /// </summary>
        public FSharpFunc<c, FSharpFunc<Folded<ViewChange, r>, FSharpFunc<Folded<ViewChange, r>, r>>> fViewChangeSequence { get; }

        /// <summary>
        /// Takes the folded view-change list and produces the view part of a page extension, the
        /// same role that fPageExtensionLayout and fPageExtensionActions play for control and
        /// action changes.
        /// </summary>
        public FSharpFunc<c, FSharpFunc<Folded<ViewChange, r>, r>> fPageExtensionViews { get; }

        /// <summary>
        /// The format type arguments make "%+A" yield a function from PageCombiners&lt;c, r&gt; to
        /// string, which Invoke(this) then applies. F# structured formatting renders the record's
        /// members, and function values print as type names rather than their bodies.
        /// </summary>
        public override string ToString() =>
            ExtraTopLevelOperators.PrintFormatToString(
                new PrintfFormat<FSharpFunc<PageCombiners<c, r>, string>, Unit, string, string, PageCombiners<c, r>>("%+A"))
            .Invoke(this);
    }
}
