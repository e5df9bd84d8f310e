/*
 * Holds one curried F# function per page-related syntax form, each taking a context of type c
 * first and producing a result of type r. A fold over page syntax can call the matching entry for
 * each node it visits. Child nodes arrive as Folded<T, r> values rather than raw syntax, and many
 * entries also take the node's Identifier, a Positioning, or its positions. Empty and Sequence
 * entries come in pairs: the Empty form takes only the context, and the Sequence form takes two
 * folded values of the same kind. Every member is a get-only auto property, so it can be assigned
 * only during construction.
 */
using System;
using System.Collections.Immutable;

using Microsoft.FSharp.Collections;
using Microsoft.FSharp.Core;

using static Vallavan.Syntax;

namespace Vallavan.Folder;

public static partial class Combiners {

    [Serializable]
    public sealed partial class PageCombiners<c, r> {

        /// <summary>
        /// Wraps a folded concrete control with its position array; fPageAction, fControlChange and
        /// fActionChange follow the same three-argument shape for their own concrete forms.
        /// </summary>
        public FSharpFunc<c, FSharpFunc<Folded<ConcretePageControl, r>, FSharpFunc<ImmutableArray<Position>, r>>> fPageControl { get; }
        public FSharpFunc<c, FSharpFunc<Folded<PageControl, r>, FSharpFunc<ImmutableArray<Position>, r>>> fPageControls { get; }
        public FSharpFunc<c, FSharpFunc<Identifier, FSharpFunc<Folded<Property, r>, r>>> fLabelControl { get; }
        /// <summary>
        /// Unlike the other control entries, this one takes a folded Expression between the
        /// identifier and the properties, and it ends with a single Position instead of an
        /// ImmutableArray&lt;Position&gt;.
        /// </summary>
        public FSharpFunc<c, FSharpFunc<Identifier, FSharpFunc<Folded<Expression, r>, FSharpFunc<Folded<Property, r>, FSharpFunc<Position, r>>>>> fFieldControl { get; }
        public FSharpFunc<c, FSharpFunc<Identifier, FSharpFunc<Identifier, FSharpFunc<Folded<Property, r>, r>>>> fChartPartControl { get; }
        public FSharpFunc<c, FSharpFunc<Identifier, FSharpFunc<Identifier, FSharpFunc<Folded<Property, r>, r>>>> fSystemPartControl { get; }
        public FSharpFunc<c, FSharpFunc<Identifier, FSharpFunc<ObjectReference, FSharpFunc<Folded<Property, r>, r>>>> fPagePart { get; }
        public FSharpFunc<c, FSharpFunc<Identifier, FSharpFunc<ObjectReference, FSharpFunc<Folded<Property, r>, r>>>> fUserControl { get; }
        /// <summary>
        /// Takes the most arguments of the control entries: a raw PageGroupKind, then the
        /// identifier, folded properties, folded nested controls and folded actions, applied in
        /// that order before yielding r.
        /// </summary>
        public FSharpFunc<c, FSharpFunc<PageGroupKind, FSharpFunc<Identifier, FSharpFunc<Folded<Property, r>, FSharpFunc<Folded<PageControl, r>, FSharpFunc<Folded<PageAction, r>, r>>>>>> fPageGroupControl { get; }
        /// <summary>
        /// Gives r from the context alone, for an area with no parts; fPageControlAreaSequence
        /// below joins two folded areas.
        /// </summary>
        public FSharpFunc<c, r> fPageControlAreaEmpty { get; }
        public FSharpFunc<c, FSharpFunc<Folded<PageControlArea, r>, FSharpFunc<Folded<PageControlArea, r>, r>>> fPageControlAreaSequence { get; }
        public FSharpFunc<c, FSharpFunc<Identifier, FSharpFunc<Folded<PageControl, r>, FSharpFunc<Folded<Property, r>, r>>>> fPageControlArea { get; }
        public FSharpFunc<c, r> fPageActionEmpty { get; }
        public FSharpFunc<c, FSharpFunc<Folded<PageAction, r>, FSharpFunc<Folded<PageAction, r>, r>>> fPageActionSequence { get; }
        public FSharpFunc<c, FSharpFunc<Identifier, FSharpFunc<Folded<Property, r>, r>>> fRealPageAction { get; }
        /// <summary>
        /// A separator carries only its identifier, so no folded properties are passed.
        /// </summary>
        public FSharpFunc<c, FSharpFunc<Identifier, r>> fActionSeparator { get; }
        public FSharpFunc<c, FSharpFunc<Identifier, FSharpFunc<Folded<Property, r>, FSharpFunc<Folded<PageAction, r>, r>>>> fPageActionGroup { get; }
        /// <summary>
        /// The second argument is a Folded&lt;Identifier, r&gt;, already folded, whereas most
        /// entries here take a raw Identifier.
        /// </summary>
        public FSharpFunc<c, FSharpFunc<Identifier, FSharpFunc<Folded<Identifier, r>, FSharpFunc<Folded<Property, r>, r>>>> fActionRef { get; }
        public FSharpFunc<c, FSharpFunc<Identifier, FSharpFunc<Folded<Property, r>, r>>> fCustomAction { get; }
        public FSharpFunc<c, FSharpFunc<Folded<ConcretePageAction, r>, FSharpFunc<ImmutableArray<Position>, r>>> fPageAction { get; }
        public FSharpFunc<c, r> fPageActionAreaEmpty { get; }
        public FSharpFunc<c, FSharpFunc<Folded<PageActionArea, r>, FSharpFunc<Folded<PageActionArea, r>, r>>> fPageActionAreaSequence { get; }
        public FSharpFunc<c, FSharpFunc<Identifier, FSharpFunc<Folded<PageAction, r>, FSharpFunc<Folded<Property, r>, r>>>> fPageActionArea { get; }
        /// <summary>
        /// The layout argument is an FSharpOption of a folded extension layout, so the function
        /// must handle the None case.
        /// </summary>
        public FSharpFunc<c, FSharpFunc<Identifier, FSharpFunc<Folded<Property, r>, FSharpFunc<FSharpOption<Folded<PageExtensionLayout, r>>, FSharpFunc<ImmutableArray<Position>, r>>>>> fPageView { get; }
        /// <summary>
        /// Combines a folded head view tuple with the folded remainder of the list, giving a
        /// head-and-tail fold over the views that fPageViews receives.
        /// </summary>
        public FSharpFunc<c, FSharpFunc<Folded<Tuple<Identifier, Property, FSharpOption<PageExtensionLayout>, ImmutableArray<Position>>, r>, FSharpFunc<Folded<FSharpList<Tuple<Identifier, Property, FSharpOption<PageExtensionLayout>, ImmutableArray<Position>>>, r>, r>>> fPageViewList { get; }
        public FSharpFunc<c, FSharpFunc<Folded<PageActionArea, r>, FSharpFunc<ImmutableArray<Position>, r>>> fPageActions { get; }
        public FSharpFunc<c, FSharpFunc<Folded<PageControlArea, r>, FSharpFunc<ImmutableArray<Position>, r>>> fPageLayout { get; }
        public FSharpFunc<c, FSharpFunc<Folded<FSharpList<Tuple<Identifier, Property, FSharpOption<PageExtensionLayout>, ImmutableArray<Position>>>, r>, r>> fPageViews { get; }
        /// <summary>
        /// Argument order is folded properties, optional folded layout, optional folded actions, a
        /// folded tuple of variable declarations, procedure, event and positions, then the
        /// identifier and the positions.
        /// </summary>
        public FSharpFunc<c, FSharpFunc<Folded<Property, r>, FSharpFunc<FSharpOption<Folded<PageLayout, r>>, FSharpFunc<FSharpOption<Folded<PageActions, r>>, FSharpFunc<Folded<Tuple<FSharpList<VariableDeclarations>, ProcedureDeclaration, EventDeclaration, ImmutableArray<Position>>, r>, FSharpFunc<Identifier, FSharpFunc<ImmutableArray<Position>, r>>>>>>> fRequestPage { get; }
        /// <summary>
        /// Same argument order as fRequestPage, but the optional layout and actions are the
        /// page-extension forms.
        /// </summary>
        public FSharpFunc<c, FSharpFunc<Folded<Property, r>, FSharpFunc<FSharpOption<Folded<PageExtensionLayout, r>>, FSharpFunc<FSharpOption<Folded<PageExtensionActions, r>>, FSharpFunc<Folded<Tuple<FSharpList<VariableDeclarations>, ProcedureDeclaration, EventDeclaration, ImmutableArray<Position>>, r>, FSharpFunc<Identifier, FSharpFunc<ImmutableArray<Position>, r>>>>>>> fRequestPageExtension { get; }
        public FSharpFunc<c, FSharpFunc<Folded<ConcreteControlChange, r>, FSharpFunc<ImmutableArray<Position>, r>>> fControlChange { get; }
        /// <summary>
        /// The Positioning is passed raw, ahead of the folded anchor identifier and the folded
        /// control being added.
        /// </summary>
        public FSharpFunc<c, FSharpFunc<Positioning, FSharpFunc<Folded<Identifier, r>, FSharpFunc<Folded<PageControl, r>, r>>>> fControlAddChange { get; }
        public FSharpFunc<c, FSharpFunc<Folded<Identifier, r>, FSharpFunc<Folded<Property, r>, r>>> fControlModifyChange { get; }
        /// <summary>
        /// The moved items arrive as a single folded list of identifiers, not folded one by one.
        /// </summary>
        public FSharpFunc<c, FSharpFunc<Positioning, FSharpFunc<Folded<Identifier, r>, FSharpFunc<Folded<FSharpList<Identifier>, r>, r>>>> fControlMoveChange { get; }
        public FSharpFunc<c, r> fControlChangeEmpty { get; }
        public FSharpFunc<c, FSharpFunc<Folded<ControlChange, r>, FSharpFunc<Folded<ControlChange, r>, r>>> fControlChangeSequence { get; }
        /// <summary>
        /// Receives only the folded control changes, with no identifier or positions.
        /// </summary>
        public FSharpFunc<c, FSharpFunc<Folded<ControlChange, r>, r>> fPageExtensionLayout { get; }
        public FSharpFunc<c, FSharpFunc<Folded<ConcreteActionChange, r>, FSharpFunc<ImmutableArray<Position>, r>>> fActionChange { get; }
        public FSharpFunc<c, FSharpFunc<Positioning, FSharpFunc<Folded<Identifier, r>, FSharpFunc<Folded<PageAction, r>, r>>>> fActionAddChange { get; }
        public FSharpFunc<c, FSharpFunc<Folded<Identifier, r>, FSharpFunc<Folded<Property, r>, r>>> fActionModifyChange { get; }
        public FSharpFunc<c, FSharpFunc<Positioning, FSharpFunc<Folded<Identifier, r>, FSharpFunc<Folded<FSharpList<Identifier>, r>, r>>>> fActionMoveChange { get; }
        public FSharpFunc<c, r> fActionChangeEmpty { get; }
        public FSharpFunc<c, FSharpFunc<Folded<ActionChange, r>, FSharpFunc<Folded<ActionChange, r>, r>>> fActionChangeSequence { get; }
        /// <summary>
        /// Mirrors fPageExtensionLayout for action changes, taking only the folded changes.
        /// </summary>
        public FSharpFunc<c, FSharpFunc<Folded<ActionChange, r>, r>> fPageExtensionActions { get; }

    }

}
