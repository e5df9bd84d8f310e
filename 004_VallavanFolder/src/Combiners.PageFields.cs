/*
 * Holds callbacks that a fold over page and page-extension syntax can call to build a result of
 * type r under a context of type c. Every field is a curried F# function: the context comes first
 * and r is the final result. The other arguments are identifiers, positions, Positioning values,
 * options and Folded values. Several node kinds come as an Empty field, which needs only the
 * context, and a Sequence field, which takes two Folded values of one element type. Together they
 * give a result for nothing and a way to join two results. The class is marked as an F# record,
 * and the getters expose fields by record index.
 */
using System;
using System.Diagnostics;
using Microsoft.FSharp.Collections;
using Microsoft.FSharp.Core;
using System.Collections.Immutable;
using static Vallavan.Syntax;

namespace Vallavan.Folder;

public static partial class Combiners {
  [CompilationMapping(SourceConstructFlags.RecordType)]
  [Serializable]
  public sealed partial class PageCombiners<c, r> {
    /// <summary>
    /// Result for an empty run of page controls, built from the context alone; it pairs with
    /// pageControlSequence as its neutral case.
    /// </summary>
    internal FSharpFunc<c, r> pageControlEmpty;
    /// <summary>
    /// Joins two folded page controls into one r. A caller applies the context, then the first and
    /// then the second argument, one FSharpFunc layer each.
    /// </summary>
    internal FSharpFunc<c, FSharpFunc<Folded<PageControl, r>, FSharpFunc<Folded<PageControl, r>, r>>> pageControlSequence;
    /// <summary>
    /// Takes the folded concrete control, then the array of positions attached to it.
    /// </summary>
    internal FSharpFunc<c, FSharpFunc<Folded<ConcretePageControl, r>, FSharpFunc<ImmutableArray<Position>, r>>> concretePageControl;
    internal FSharpFunc<c, FSharpFunc<Folded<PageControl, r>, FSharpFunc<ImmutableArray<Position>, r>>> pageControl;
    internal FSharpFunc<c, FSharpFunc<Identifier, FSharpFunc<Folded<Property, r>, r>>> labelControl;
    /// <summary>
    /// Unlike the other control callbacks, this one also takes a folded Expression and ends with a
    /// single Position rather than folded properties.
    /// </summary>
    internal FSharpFunc<c, FSharpFunc<Identifier, FSharpFunc<Folded<Expression, r>, FSharpFunc<Folded<Property, r>, FSharpFunc<Position, r>>>>> fieldControl;
    /// <summary>
    /// Has the same type as userControl, so the compiler will not catch a callback assigned to the
    /// wrong one of the two.
    /// </summary>
    internal FSharpFunc<c, FSharpFunc<Identifier, FSharpFunc<Identifier, FSharpFunc<Folded<Property, r>, r>>>> systemPartControl;
    internal FSharpFunc<c, FSharpFunc<Identifier, FSharpFunc<Identifier, FSharpFunc<Folded<Property, r>, r>>>> userControl;
    /// <summary>
    /// Has the same type as chartPartControl; the same caution about swapped assignments applies.
    /// </summary>
    internal FSharpFunc<c, FSharpFunc<Identifier, FSharpFunc<ObjectReference, FSharpFunc<Folded<Property, r>, r>>>> partControl;
    internal FSharpFunc<c, FSharpFunc<Identifier, FSharpFunc<ObjectReference, FSharpFunc<Folded<Property, r>, r>>>> chartPartControl;
    /// <summary>
    /// Needs six applications: context, group kind, name, folded properties, nested controls,
    /// nested actions.
    /// </summary>
    internal FSharpFunc<c, FSharpFunc<PageGroupKind, FSharpFunc<Identifier, FSharpFunc<Folded<Property, r>, FSharpFunc<Folded<PageControl, r>, FSharpFunc<Folded<PageAction, r>, r>>>>>> groupControl;
    internal FSharpFunc<c, r> controlAreaEmpty;
    internal FSharpFunc<c, FSharpFunc<Folded<PageControlArea, r>, FSharpFunc<Folded<PageControlArea, r>, r>>> controlAreaSequence;
    /// <summary>
    /// Folded controls come before folded properties here, while actionGroup takes properties
    /// before actions, so argument order differs between similar callbacks.
    /// </summary>
    internal FSharpFunc<c, FSharpFunc<Identifier, FSharpFunc<Folded<PageControl, r>, FSharpFunc<Folded<Property, r>, r>>>> controlArea;
    internal FSharpFunc<c, r> pageActionEmpty;
    internal FSharpFunc<c, FSharpFunc<Folded<PageAction, r>, FSharpFunc<Folded<PageAction, r>, r>>> pageActionSequence;
    internal FSharpFunc<c, FSharpFunc<Identifier, FSharpFunc<Folded<Property, r>, r>>> action;
    internal FSharpFunc<c, FSharpFunc<Identifier, r>> separator;
    internal FSharpFunc<c, FSharpFunc<Identifier, FSharpFunc<Folded<Property, r>, FSharpFunc<Folded<PageAction, r>, r>>>> actionGroup;
    internal FSharpFunc<c, FSharpFunc<Identifier, FSharpFunc<Folded<Identifier, r>, FSharpFunc<Folded<Property, r>, r>>>> actionReference;
    internal FSharpFunc<c, FSharpFunc<Identifier, FSharpFunc<Folded<Property, r>, r>>> customAction;
    internal FSharpFunc<c, FSharpFunc<Folded<ConcretePageAction, r>, FSharpFunc<ImmutableArray<Position>, r>>> concretePageAction;
    internal FSharpFunc<c, r> actionAreaEmpty;
    internal FSharpFunc<c, FSharpFunc<Folded<PageActionArea, r>, FSharpFunc<Folded<PageActionArea, r>, r>>> actionAreaSequence;
    internal FSharpFunc<c, FSharpFunc<Identifier, FSharpFunc<Folded<PageAction, r>, FSharpFunc<Folded<Property, r>, r>>>> actionArea;
    /// <summary>
    /// The layout argument is an FSharpOption, so a callback must handle None as well as a folded
    /// layout.
    /// </summary>
    internal FSharpFunc<c, FSharpFunc<Identifier, FSharpFunc<Folded<Property, r>, FSharpFunc<FSharpOption<Folded<PageExtensionLayout, r>>, FSharpFunc<ImmutableArray<Position>, r>>>>> view;
    /// <summary>
    /// Takes a folded head tuple and a folded tail list; views then consumes the folded list as a
    /// whole.
    /// </summary>
    internal FSharpFunc<c, FSharpFunc<Folded<Tuple<Identifier, Property, FSharpOption<PageExtensionLayout>, ImmutableArray<Position>>, r>, FSharpFunc<Folded<FSharpList<Tuple<Identifier, Property, FSharpOption<PageExtensionLayout>, ImmutableArray<Position>>>, r>, r>>> viewCons;
    internal FSharpFunc<c, FSharpFunc<Folded<PageActionArea, r>, FSharpFunc<ImmutableArray<Position>, r>>> actionAreas;
    internal FSharpFunc<c, FSharpFunc<Folded<PageControlArea, r>, FSharpFunc<ImmutableArray<Position>, r>>> controlAreas;
    internal FSharpFunc<c, FSharpFunc<Folded<FSharpList<Tuple<Identifier, Property, FSharpOption<PageExtensionLayout>, ImmutableArray<Position>>>, r>, r>> views;
    /// <summary>
    /// Takes seven arguments in turn. The folded tuple bundles variable declaration lists, a
    /// procedure, an event and positions, and the page's identifier and position array come last.
    /// </summary>
    internal FSharpFunc<c, FSharpFunc<Folded<Property, r>, FSharpFunc<FSharpOption<Folded<PageLayout, r>>, FSharpFunc<FSharpOption<Folded<PageActions, r>>, FSharpFunc<Folded<Tuple<FSharpList<VariableDeclarations>, ProcedureDeclaration, EventDeclaration, ImmutableArray<Position>>, r>, FSharpFunc<Identifier, FSharpFunc<ImmutableArray<Position>, r>>>>>>> page;
    /// <summary>
    /// Has the same shape as page but uses extension layout and extension actions in place of the
    /// page layout and page actions.
    /// </summary>
    internal FSharpFunc<c, FSharpFunc<Folded<Property, r>, FSharpFunc<FSharpOption<Folded<PageExtensionLayout, r>>, FSharpFunc<FSharpOption<Folded<PageExtensionActions, r>>, FSharpFunc<Folded<Tuple<FSharpList<VariableDeclarations>, ProcedureDeclaration, EventDeclaration, ImmutableArray<Position>>, r>, FSharpFunc<Identifier, FSharpFunc<ImmutableArray<Position>, r>>>>>>> pageExtension;
    internal FSharpFunc<c, FSharpFunc<Folded<ConcreteControlChange, r>, FSharpFunc<ImmutableArray<Position>, r>>> concreteControlChange;
    /// <summary>
    /// A Positioning value comes first, then the folded anchor identifier and the folded control
    /// being added.
    /// </summary>
    internal FSharpFunc<c, FSharpFunc<Positioning, FSharpFunc<Folded<Identifier, r>, FSharpFunc<Folded<PageControl, r>, r>>>> addControl;
    internal FSharpFunc<c, FSharpFunc<Folded<Identifier, r>, FSharpFunc<Folded<Property, r>, r>>> modifyControl;
    /// <summary>
    /// The controls being moved arrive as one folded list of identifiers, not one callback call per
    /// control.
    /// </summary>
    internal FSharpFunc<c, FSharpFunc<Positioning, FSharpFunc<Folded<Identifier, r>, FSharpFunc<Folded<FSharpList<Identifier>, r>, r>>>> moveControls;
    internal FSharpFunc<c, r> controlChangeEmpty;
    internal FSharpFunc<c, FSharpFunc<Folded<ControlChange, r>, FSharpFunc<Folded<ControlChange, r>, r>>> controlChangeSequence;
    internal FSharpFunc<c, FSharpFunc<Folded<ControlChange, r>, r>> controlChanges;
    internal FSharpFunc<c, FSharpFunc<Folded<ConcreteActionChange, r>, FSharpFunc<ImmutableArray<Position>, r>>> concreteActionChange;
    internal FSharpFunc<c, FSharpFunc<Positioning, FSharpFunc<Folded<Identifier, r>, FSharpFunc<Folded<PageAction, r>, r>>>> addAction;
    internal FSharpFunc<c, FSharpFunc<Folded<Identifier, r>, FSharpFunc<Folded<Property, r>, r>>> modifyAction;
    internal FSharpFunc<c, FSharpFunc<Positioning, FSharpFunc<Folded<Identifier, r>, FSharpFunc<Folded<FSharpList<Identifier>, r>, r>>>> moveActions;
    internal FSharpFunc<c, r> actionChangeEmpty;
    internal FSharpFunc<c, FSharpFunc<Folded<ActionChange, r>, FSharpFunc<Folded<ActionChange, r>, r>>> actionChangeSequence;
    internal FSharpFunc<c, FSharpFunc<Folded<ActionChange, r>, r>> actionChanges;
    internal FSharpFunc<c, FSharpFunc<Folded<ConcreteViewChange, r>, FSharpFunc<ImmutableArray<Position>, r>>> concreteViewChange;
    /// <summary>
    /// The anchor is an optional identifier, and a plain Identifier comes last, unlike addControl.
    /// </summary>
    internal FSharpFunc<c, FSharpFunc<Positioning, FSharpFunc<Folded<FSharpOption<Identifier>, r>, FSharpFunc<Folded<FSharpList<Tuple<Identifier, Property, FSharpOption<PageExtensionLayout>, ImmutableArray<Position>>>, r>, FSharpFunc<Identifier, r>>>>> addViews;
    internal FSharpFunc<c, FSharpFunc<Folded<Identifier, r>, FSharpFunc<Folded<Property, r>, r>>> modifyView;
    /// <summary>
    /// Has the same argument layout as addViews except that the payload is a folded list of
    /// identifiers.
    /// </summary>
    internal FSharpFunc<c, FSharpFunc<Positioning, FSharpFunc<Folded<FSharpOption<Identifier>, r>, FSharpFunc<Folded<FSharpList<Identifier>, r>, FSharpFunc<Identifier, r>>>>> moveViews;
    internal FSharpFunc<c, r> viewChangeEmpty;
    internal FSharpFunc<c, FSharpFunc<Folded<ViewChange, r>, FSharpFunc<Folded<ViewChange, r>, r>>> viewChangeSequence;
    internal FSharpFunc<c, FSharpFunc<Folded<ViewChange, r>, r>> viewChanges;

    /// <summary>
    /// Record field index 0: returns the stored pageControlEmpty callback itself, with no wrapping.
    /// </summary>
    [CompilationMapping(SourceConstructFlags.Field, 0)]
    public FSharpFunc<c, r> fPageControlEmpty { [DebuggerNonUserCode] get => this.pageControlEmpty; }
    /// <summary>
    /// Record field index 1: returns the stored pageControlSequence callback in the same way.
    /// </summary>
    [CompilationMapping(SourceConstructFlags.Field, 1)]
    public FSharpFunc<c, FSharpFunc<Folded<PageControl, r>, FSharpFunc<Folded<PageControl, r>, r>>> fPageControlSequence { [DebuggerNonUserCode] get => this.pageControlSequence; }
  }
}
