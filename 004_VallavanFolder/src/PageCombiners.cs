/*
 * Bundles sixty-three curried functions into one immutable F#-style record, so a caller can pass a
 * single object that carries one function for each page, page-extension and request-page shape
 * named in the argument types. Each function takes a context of type C first and, after its other
 * arguments, returns a Res. Many of those arguments are typed Folded<…, Res>, so every function's
 * inputs are tied to the same Res the others produce. The constructor stores each argument in a
 * readonly backing field, the f-prefixed properties hand those fields back unchanged, and ToString
 * prints the record with F# structured formatting. Nothing here invokes a function; when and in
 * what order they run is decided by code that reads the record.
 */
using System;
using Microsoft.FSharp.Core;
using Microsoft.FSharp.Collections;
using Vallavan.Syntax;
using System.Collections.Immutable;
namespace Vallavan.Folder {

  /// <summary>
  /// The RecordType mapping makes F# reflection and %A printing treat the f-prefixed properties as
  /// record fields, ordered by their CompilationMapping indexes 0 through 62. C and Res are
  /// unconstrained. Because every function must return the same Res, one instance fixes a single
  /// result type for all sixty-three entries, and a caller wanting two different results needs two
  /// instances.
  /// </summary>
  [CompilationMapping(SourceConstructFlags.RecordType)]
  [Serializable]
  public sealed class PageCombiners<C, Res> {
    /// <summary>
    /// Hidden from the debugger so its variables view lists each function once, through the
    /// matching property; every backing field below carries the same attribute for that reason.
    /// This is one of seven functions typed FSharpFunc&lt;C, Res&gt;, which receive only the
    /// context. That makes them the only entries able to produce a Res without any Folded input.
    /// </summary>
    [System.Diagnostics.DebuggerBrowsable(System.Diagnostics.DebuggerBrowsableState.Never)]
    internal readonly FSharpFunc<C, Res> PageControlEmptyFunc;

    /// <summary>
    /// Takes two arguments of the identical type Folded&lt;PageControl, Res&gt; after the context.
    /// With the empty function above it forms an empty-plus-join pair for control runs. Both
    /// arguments share a type, so the compiler cannot catch them being swapped at a call site; the
    /// left-right order is purely a convention between caller and supplier.
    /// </summary>
    [System.Diagnostics.DebuggerBrowsable(System.Diagnostics.DebuggerBrowsableState.Never)]
    internal readonly FSharpFunc<C, FSharpFunc<Folded<PageControl, Res>, FSharpFunc<Folded<PageControl, Res>, Res>>> PageControlSequenceFunc;

    /// <summary>
    /// The backing field is named ConcretePageControlFunc, but the constructor parameter and the
    /// public property are both called fPageControl. A text search for one name will not find the
    /// other. The folded concrete control is applied first and the ImmutableArray&lt;Position&gt;
    /// last.
    /// </summary>
    [System.Diagnostics.DebuggerBrowsable(System.Diagnostics.DebuggerBrowsableState.Never)]
    internal readonly FSharpFunc<C, FSharpFunc<Folded<ConcretePageControl, Res>, FSharpFunc<ImmutableArray<Position>, Res>>> ConcretePageControlFunc;

    /// <summary>
    /// Takes folded control content followed by a whole array of positions. FieldControlFunc, by
    /// contrast, ends in a single Position, so the two position arguments are not interchangeable.
    /// </summary>
    [System.Diagnostics.DebuggerBrowsable(System.Diagnostics.DebuggerBrowsableState.Never)]
    internal readonly FSharpFunc<C, FSharpFunc<Folded<PageControl, Res>, FSharpFunc<ImmutableArray<Position>, Res>>> PageControlsFunc;

    /// <summary>
    /// Has exactly the same type as RealPageActionFunc, CustomActionFunc, SystemActionFunc and
    /// FileUploadActionFunc: context, then a plain Identifier, then folded properties. The compiler
    /// therefore cannot tell these five apart if constructor arguments are passed in the wrong
    /// slots.
    /// </summary>
    [System.Diagnostics.DebuggerBrowsable(System.Diagnostics.DebuggerBrowsableState.Never)]
    internal readonly FSharpFunc<C, FSharpFunc<Identifier, FSharpFunc<Folded<Property, Res>, Res>>> LabelControlFunc;

    /// <summary>
    /// After the context it takes four arguments in a fixed order: identifier, folded expression,
    /// folded properties, and one Position. Plain Invoke applies one argument per call, so a full
    /// application is five calls, f.Invoke(c).Invoke(id).Invoke(expr).Invoke(props).Invoke(pos).
    /// FSharpFunc.InvokeFast from FSharp.Core can apply several arguments in one call.
    /// </summary>
    [System.Diagnostics.DebuggerBrowsable(System.Diagnostics.DebuggerBrowsableState.Never)]
    internal readonly FSharpFunc<C, FSharpFunc<Identifier, FSharpFunc<Folded<Expression, Res>, FSharpFunc<Folded<Property, Res>, FSharpFunc<Position, Res>>>>> FieldControlFunc;

    /// <summary>
    /// Takes two plain Identifier arguments back to back, so swapping them at a call site still
    /// compiles. SystemPartControlFunc has the identical signature, which means these two fields
    /// differ only by constructor position and property name.
    /// </summary>
    [System.Diagnostics.DebuggerBrowsable(System.Diagnostics.DebuggerBrowsableState.Never)]
    internal readonly FSharpFunc<C, FSharpFunc<Identifier, FSharpFunc<Identifier, FSharpFunc<Folded<Property, Res>, Res>>>> ChartPartControlFunc;

    [System.Diagnostics.DebuggerBrowsable(System.Diagnostics.DebuggerBrowsableState.Never)]
    internal readonly FSharpFunc<C, FSharpFunc<Identifier, FSharpFunc<Identifier, FSharpFunc<Folded<Property, Res>, Res>>>> SystemPartControlFunc;

    /// <summary>
    /// The ObjectReference arrives unwrapped, between the identifier and the folded properties.
    /// UserControlFunc has exactly this type, so the two can be exchanged in the constructor
    /// without any compile error.
    /// </summary>
    [System.Diagnostics.DebuggerBrowsable(System.Diagnostics.DebuggerBrowsableState.Never)]
    internal readonly FSharpFunc<C, FSharpFunc<Identifier, FSharpFunc<ObjectReference, FSharpFunc<Folded<Property, Res>, Res>>>> PagePartFunc;

    [System.Diagnostics.DebuggerBrowsable(System.Diagnostics.DebuggerBrowsableState.Never)]
    internal readonly FSharpFunc<C, FSharpFunc<Identifier, FSharpFunc<ObjectReference, FSharpFunc<Folded<Property, Res>, Res>>>> UserControlFunc;

    /// <summary>
    /// This is the only control-level function that receives both folded controls and folded
    /// actions. Its Res can therefore depend on nested controls and nested actions at once.
    /// Arguments follow the context in this order: a plain PageGroupKind, the identifier, folded
    /// properties, folded controls, folded actions. That is six Invoke calls in all.
    /// </summary>
    [System.Diagnostics.DebuggerBrowsable(System.Diagnostics.DebuggerBrowsableState.Never)]
    internal readonly FSharpFunc<C, FSharpFunc<PageGroupKind, FSharpFunc<Identifier, FSharpFunc<Folded<Property, Res>, FSharpFunc<Folded<PageControl, Res>, FSharpFunc<Folded<PageAction, Res>, Res>>>>>> PageGroupControlFunc;

    /// <summary>
    /// The base result for control areas is kept separate from the page-control base, so the two
    /// nesting levels may yield different Res values. Its type matches the other six empty
    /// functions exactly.
    /// </summary>
    [System.Diagnostics.DebuggerBrowsable(System.Diagnostics.DebuggerBrowsableState.Never)]
    internal readonly FSharpFunc<C, Res> PageControlAreaEmptyFunc;

    /// <summary>
    /// Joins two folded control areas, mirroring the control-level sequence function one level up.
    /// As there, both arguments have the same type, so their order is only a convention.
    /// </summary>
    [System.Diagnostics.DebuggerBrowsable(System.Diagnostics.DebuggerBrowsableState.Never)]
    internal readonly FSharpFunc<C, FSharpFunc<Folded<PageControlArea, Res>, FSharpFunc<Folded<PageControlArea, Res>, Res>>> PageControlAreaSequenceFunc;

    /// <summary>
    /// Takes folded controls before folded properties, which is the reverse of PageActionGroupFunc,
    /// where properties come before actions. Because the Folded element types differ, putting them
    /// in the wrong order is a compile error rather than a silent mix-up. The positions array is
    /// applied last.
    /// </summary>
    [System.Diagnostics.DebuggerBrowsable(System.Diagnostics.DebuggerBrowsableState.Never)]
    internal readonly FSharpFunc<C, FSharpFunc<Identifier, FSharpFunc<Folded<PageControl, Res>, FSharpFunc<Folded<Property, Res>, FSharpFunc<ImmutableArray<Position>, Res>>>>> PageControlAreaFunc;

    /// <summary>
    /// Base result for an action run, with the same type as every other empty function.
    /// </summary>
    [System.Diagnostics.DebuggerBrowsable(System.Diagnostics.DebuggerBrowsableState.Never)]
    internal readonly FSharpFunc<C, Res> PageActionEmptyFunc;

    /// <summary>
    /// Joins two folded actions. It is shaped like the control sequence function but with
    /// PageAction elements.
    /// </summary>
    [System.Diagnostics.DebuggerBrowsable(System.Diagnostics.DebuggerBrowsableState.Never)]
    internal readonly FSharpFunc<C, FSharpFunc<Folded<PageAction, Res>, FSharpFunc<Folded<PageAction, Res>, Res>>> PageActionSequenceFunc;

    [System.Diagnostics.DebuggerBrowsable(System.Diagnostics.DebuggerBrowsableState.Never)]
    internal readonly FSharpFunc<C, FSharpFunc<Identifier, FSharpFunc<Folded<Property, Res>, Res>>> RealPageActionFunc;

    /// <summary>
    /// Gets only the context and an identifier, with no properties and no folded children. Its Res
    /// can only reflect that identifier and C.
    /// </summary>
    [System.Diagnostics.DebuggerBrowsable(System.Diagnostics.DebuggerBrowsableState.Never)]
    internal readonly FSharpFunc<C, FSharpFunc<Identifier, Res>> ActionSeparatorFunc;

    /// <summary>
    /// Receives nested actions as Folded&lt;PageAction, Res&gt;, so groups can contain further
    /// actions, and groups among them. Properties precede the nested actions.
    /// </summary>
    [System.Diagnostics.DebuggerBrowsable(System.Diagnostics.DebuggerBrowsableState.Never)]
    internal readonly FSharpFunc<C, FSharpFunc<Identifier, FSharpFunc<Folded<Property, Res>, FSharpFunc<Folded<PageAction, Res>, Res>>>> PageActionGroupFunc;

    /// <summary>
    /// Unlike most functions here, it receives a second identifier wrapped as Folded&lt;Identifier,
    /// Res&gt;, placed between the plain identifier and the folded properties. A caller must supply
    /// that value in folded form rather than as a raw Identifier.
    /// </summary>
    [System.Diagnostics.DebuggerBrowsable(System.Diagnostics.DebuggerBrowsableState.Never)]
    internal readonly FSharpFunc<C, FSharpFunc<Identifier, FSharpFunc<Folded<Identifier, Res>, FSharpFunc<Folded<Property, Res>, Res>>>> ActionRefFunc;

    [System.Diagnostics.DebuggerBrowsable(System.Diagnostics.DebuggerBrowsableState.Never)]
    internal readonly FSharpFunc<C, FSharpFunc<Identifier, FSharpFunc<Folded<Property, Res>, Res>>> CustomActionFunc;

    [System.Diagnostics.DebuggerBrowsable(System.Diagnostics.DebuggerBrowsableState.Never)]
    internal readonly FSharpFunc<C, FSharpFunc<Identifier, FSharpFunc<Folded<Property, Res>, Res>>> SystemActionFunc;

    [System.Diagnostics.DebuggerBrowsable(System.Diagnostics.DebuggerBrowsableState.Never)]
    internal readonly FSharpFunc<C, FSharpFunc<Identifier, FSharpFunc<Folded<Property, Res>, Res>>> FileUploadActionFunc;

    /// <summary>
    /// Mirrors the control side: a folded concrete action followed by its positions array. It takes
    /// the same two-step shape as ConcretePageControlFunc.
    /// </summary>
    [System.Diagnostics.DebuggerBrowsable(System.Diagnostics.DebuggerBrowsableState.Never)]
    internal readonly FSharpFunc<C, FSharpFunc<Folded<ConcretePageAction, Res>, FSharpFunc<ImmutableArray<Position>, Res>>> PageActionFunc;

    /// <summary>
    /// Base result for action areas. It stays distinct from the action-level base even though the
    /// two types are identical.
    /// </summary>
    [System.Diagnostics.DebuggerBrowsable(System.Diagnostics.DebuggerBrowsableState.Never)]
    internal readonly FSharpFunc<C, Res> PageActionAreaEmptyFunc;

    [System.Diagnostics.DebuggerBrowsable(System.Diagnostics.DebuggerBrowsableState.Never)]
    internal readonly FSharpFunc<C, FSharpFunc<Folded<PageActionArea, Res>, FSharpFunc<Folded<PageActionArea, Res>, Res>>> PageActionAreaSequenceFunc;

    /// <summary>
    /// Argument order is identifier, folded actions, folded properties, positions. This matches the
    /// ordering PageControlAreaFunc uses for controls.
    /// </summary>
    [System.Diagnostics.DebuggerBrowsable(System.Diagnostics.DebuggerBrowsableState.Never)]
    internal readonly FSharpFunc<C, FSharpFunc<Identifier, FSharpFunc<Folded<PageAction, Res>, FSharpFunc<Folded<Property, Res>, FSharpFunc<ImmutableArray<Position>, Res>>>>> PageActionAreaFunc;

    /// <summary>
    /// The layout argument is an FSharpOption around a folded extension layout. F# represents None
    /// as null, so code consuming this argument should test IsSome or IsNone rather than
    /// dereferencing the option directly. The positions array comes last.
    /// </summary>
    [System.Diagnostics.DebuggerBrowsable(System.Diagnostics.DebuggerBrowsableState.Never)]
    internal readonly FSharpFunc<C, FSharpFunc<Identifier, FSharpFunc<Folded<Property, Res>, FSharpFunc<FSharpOption<Folded<PageExtensionLayout, Res>>, FSharpFunc<ImmutableArray<Position>, Res>>>>> PageViewFunc;

    /// <summary>
    /// Follows a head-and-tail pattern: a folded single view tuple and then a folded list of the
    /// same tuple type. Inside the tuple, Property and the optional layout appear unfolded, whereas
    /// PageViewFunc receives folded properties. The tuple element order is Identifier, Property,
    /// optional layout, positions.
    /// </summary>
    [System.Diagnostics.DebuggerBrowsable(System.Diagnostics.DebuggerBrowsableState.Never)]
    internal readonly FSharpFunc<C, FSharpFunc<Folded<Tuple<Identifier, Property, FSharpOption<PageExtensionLayout>, ImmutableArray<Position>>, Res>, FSharpFunc<Folded<FSharpList<Tuple<Identifier, Property, FSharpOption<PageExtensionLayout>, ImmutableArray<Position>>>, Res>, Res>>> PageViewListFunc;

    /// <summary>
    /// Takes identifier, folded properties and positions. It has no layout argument, unlike
    /// PageViewFunc.
    /// </summary>
    [System.Diagnostics.DebuggerBrowsable(System.Diagnostics.DebuggerBrowsableState.Never)]
    internal readonly FSharpFunc<C, FSharpFunc<Identifier, FSharpFunc<Folded<Property, Res>, FSharpFunc<ImmutableArray<Position>, Res>>>> AnalysisViewFunc;

    /// <summary>
    /// The same head-and-tail pattern as the page-view list, but over AnalysisView elements.
    /// Neither list function has an empty companion in this record.
    /// </summary>
    [System.Diagnostics.DebuggerBrowsable(System.Diagnostics.DebuggerBrowsableState.Never)]
    internal readonly FSharpFunc<C, FSharpFunc<Folded<AnalysisView, Res>, FSharpFunc<Folded<FSharpList<AnalysisView>, Res>, Res>>> AnalysisViewListFunc;

    /// <summary>
    /// Wraps one folded action area together with positions. PageLayoutFunc does the same for a
    /// control area, and the two differ only in the Folded element type.
    /// </summary>
    [System.Diagnostics.DebuggerBrowsable(System.Diagnostics.DebuggerBrowsableState.Never)]
    internal readonly FSharpFunc<C, FSharpFunc<Folded<PageActionArea, Res>, FSharpFunc<ImmutableArray<Position>, Res>>> PageActionsFunc;

    [System.Diagnostics.DebuggerBrowsable(System.Diagnostics.DebuggerBrowsableState.Never)]
    internal readonly FSharpFunc<C, FSharpFunc<Folded<PageControlArea, Res>, FSharpFunc<ImmutableArray<Position>, Res>>> PageLayoutFunc;

    /// <summary>
    /// Takes a single folded list of view tuples and no positions. The same holds for
    /// AnalysisViewsFunc, which takes a folded AnalysisView list.
    /// </summary>
    [System.Diagnostics.DebuggerBrowsable(System.Diagnostics.DebuggerBrowsableState.Never)]
    internal readonly FSharpFunc<C, FSharpFunc<Folded<FSharpList<Tuple<Identifier, Property, FSharpOption<PageExtensionLayout>, ImmutableArray<Position>>>, Res>, Res>> PageViewsFunc;

    [System.Diagnostics.DebuggerBrowsable(System.Diagnostics.DebuggerBrowsableState.Never)]
    internal readonly FSharpFunc<C, FSharpFunc<Folded<FSharpList<AnalysisView>, Res>, Res>> AnalysisViewsFunc;

    /// <summary>
    /// Takes six arguments after the context, in this order: folded properties, optional folded
    /// layout, optional folded actions, a folded tuple of variable declarations, procedure, event
    /// and positions, then a plain Identifier, then a positions array. Full application is seven
    /// Invoke calls. Positions reach it twice, once inside the tuple and once as the final
    /// argument.
    /// </summary>
    [System.Diagnostics.DebuggerBrowsable(System.Diagnostics.DebuggerBrowsableState.Never)]
    internal readonly FSharpFunc<C, FSharpFunc<Folded<Property, Res>, FSharpFunc<FSharpOption<Folded<PageLayout, Res>>, FSharpFunc<FSharpOption<Folded<PageActions, Res>>, FSharpFunc<Folded<Tuple<FSharpList<VariableDeclarations>, ProcedureDeclaration, EventDeclaration, ImmutableArray<Position>>, Res>, FSharpFunc<Identifier, FSharpFunc<ImmutableArray<Position>, Res>>>>>>> RequestPageFunc;

    /// <summary>
    /// Same six-argument order as RequestPageFunc. The only difference is that the optional layout
    /// and actions use PageExtensionLayout and PageExtensionActions, so the two fields cannot be
    /// swapped without a compile error.
    /// </summary>
    [System.Diagnostics.DebuggerBrowsable(System.Diagnostics.DebuggerBrowsableState.Never)]
    internal readonly FSharpFunc<C, FSharpFunc<Folded<Property, Res>, FSharpFunc<FSharpOption<Folded<PageExtensionLayout, Res>>, FSharpFunc<FSharpOption<Folded<PageExtensionActions, Res>>, FSharpFunc<Folded<Tuple<FSharpList<VariableDeclarations>, ProcedureDeclaration, EventDeclaration, ImmutableArray<Position>>, Res>, FSharpFunc<Identifier, FSharpFunc<ImmutableArray<Position>, Res>>>>>>> RequestPageExtensionFunc;

    /// <summary>
    /// Takes a folded concrete control change plus positions, using the same two-step shape as the
    /// concrete control and action functions.
    /// </summary>
    [System.Diagnostics.DebuggerBrowsable(System.Diagnostics.DebuggerBrowsableState.Never)]
    internal readonly FSharpFunc<C, FSharpFunc<Folded<ConcreteControlChange, Res>, FSharpFunc<ImmutableArray<Position>, Res>>> ControlChangeFunc;

    /// <summary>
    /// The Positioning value is passed plain. The anchor identifier is folded, and the control
    /// being added is passed as Folded&lt;PageControl, Res&gt;, so added controls go through the
    /// same folded path as controls on a page.
    /// </summary>
    [System.Diagnostics.DebuggerBrowsable(System.Diagnostics.DebuggerBrowsableState.Never)]
    internal readonly FSharpFunc<C, FSharpFunc<Positioning, FSharpFunc<Folded<Identifier, Res>, FSharpFunc<Folded<PageControl, Res>, Res>>>> ControlAddChangeFunc;

    /// <summary>
    /// Takes a folded target identifier and folded properties. ActionModifyChangeFunc and
    /// ViewModifyChangeFunc have exactly this type, so the compiler cannot catch a mix-up among
    /// these three in the constructor.
    /// </summary>
    [System.Diagnostics.DebuggerBrowsable(System.Diagnostics.DebuggerBrowsableState.Never)]
    internal readonly FSharpFunc<C, FSharpFunc<Folded<Identifier, Res>, FSharpFunc<Folded<Property, Res>, Res>>> ControlModifyChangeFunc;

    /// <summary>
    /// Takes Positioning, a folded anchor and a folded list of the identifiers being moved. Its
    /// type is identical to ActionMoveChangeFunc.
    /// </summary>
    [System.Diagnostics.DebuggerBrowsable(System.Diagnostics.DebuggerBrowsableState.Never)]
    internal readonly FSharpFunc<C, FSharpFunc<Positioning, FSharpFunc<Folded<Identifier, Res>, FSharpFunc<Folded<FSharpList<Identifier>, Res>, Res>>>> ControlMoveChangeFunc;

    /// <summary>
    /// Base and join functions for control changes. These mirror the empty and sequence pairs used
    /// for controls and actions.
    /// </summary>
    [System.Diagnostics.DebuggerBrowsable(System.Diagnostics.DebuggerBrowsableState.Never)]
    internal readonly FSharpFunc<C, Res> ControlChangeEmptyFunc;

    [System.Diagnostics.DebuggerBrowsable(System.Diagnostics.DebuggerBrowsableState.Never)]
    internal readonly FSharpFunc<C, FSharpFunc<Folded<ControlChange, Res>, FSharpFunc<Folded<ControlChange, Res>, Res>>> ControlChangeSequenceFunc;

    /// <summary>
    /// Takes one folded control change, which is typically the result of joining changes with the
    /// sequence function above. It adds no positions of its own.
    /// </summary>
    [System.Diagnostics.DebuggerBrowsable(System.Diagnostics.DebuggerBrowsableState.Never)]
    internal readonly FSharpFunc<C, FSharpFunc<Folded<ControlChange, Res>, Res>> PageExtensionLayoutFunc;

    /// <summary>
    /// Action changes repeat the control-change family one for one: concrete change, add, modify,
    /// move, empty, sequence and extension wrapper. Add takes a Folded&lt;PageAction, Res&gt; in
    /// place of a folded control.
    /// </summary>
    [System.Diagnostics.DebuggerBrowsable(System.Diagnostics.DebuggerBrowsableState.Never)]
    internal readonly FSharpFunc<C, FSharpFunc<Folded<ConcreteActionChange, Res>, FSharpFunc<ImmutableArray<Position>, Res>>> ActionChangeFunc;

    [System.Diagnostics.DebuggerBrowsable(System.Diagnostics.DebuggerBrowsableState.Never)]
    internal readonly FSharpFunc<C, FSharpFunc<Positioning, FSharpFunc<Folded<Identifier, Res>, FSharpFunc<Folded<PageAction, Res>, Res>>>> ActionAddChangeFunc;

    [System.Diagnostics.DebuggerBrowsable(System.Diagnostics.DebuggerBrowsableState.Never)]
    internal readonly FSharpFunc<C, FSharpFunc<Folded<Identifier, Res>, FSharpFunc<Folded<Property, Res>, Res>>> ActionModifyChangeFunc;

    [System.Diagnostics.DebuggerBrowsable(System.Diagnostics.DebuggerBrowsableState.Never)]
    internal readonly FSharpFunc<C, FSharpFunc<Positioning, FSharpFunc<Folded<Identifier, Res>, FSharpFunc<Folded<FSharpList<Identifier>, Res>, Res>>>> ActionMoveChangeFunc;

    [System.Diagnostics.DebuggerBrowsable(System.Diagnostics.DebuggerBrowsableState.Never)]
    internal readonly FSharpFunc<C, Res> ActionChangeEmptyFunc;

    [System.Diagnostics.DebuggerBrowsable(System.Diagnostics.DebuggerBrowsableState.Never)]
    internal readonly FSharpFunc<C, FSharpFunc<Folded<ActionChange, Res>, FSharpFunc<Folded<ActionChange, Res>, Res>>> ActionChangeSequenceFunc;

    /// <summary>
    /// Wraps a single folded action change, just as PageExtensionLayoutFunc does for control
    /// changes.
    /// </summary>
    [System.Diagnostics.DebuggerBrowsable(System.Diagnostics.DebuggerBrowsableState.Never)]
    internal readonly FSharpFunc<C, FSharpFunc<Folded<ActionChange, Res>, Res>> PageExtensionActionsFunc;

    /// <summary>
    /// View changes follow the same family layout as control and action changes. The add and move
    /// variants, however, differ in shape from theirs.
    /// </summary>
    [System.Diagnostics.DebuggerBrowsable(System.Diagnostics.DebuggerBrowsableState.Never)]
    internal readonly FSharpFunc<C, FSharpFunc<Folded<ConcreteViewChange, Res>, FSharpFunc<ImmutableArray<Position>, Res>>> ViewChangeFunc;

    /// <summary>
    /// Here the anchor is Folded&lt;FSharpOption&lt;Identifier&gt;, Res&gt;, so it may be absent,
    /// unlike the required anchor in control and action adds. The added content is a folded list of
    /// view tuples, and a plain Identifier is applied last.
    /// </summary>
    [System.Diagnostics.DebuggerBrowsable(System.Diagnostics.DebuggerBrowsableState.Never)]
    internal readonly FSharpFunc<C, FSharpFunc<Positioning, FSharpFunc<Folded<FSharpOption<Identifier>, Res>, FSharpFunc<Folded<FSharpList<Tuple<Identifier, Property, FSharpOption<PageExtensionLayout>, ImmutableArray<Position>>>, Res>, FSharpFunc<Identifier, Res>>>>> ViewAddChangeFunc;

    [System.Diagnostics.DebuggerBrowsable(System.Diagnostics.DebuggerBrowsableState.Never)]
    internal readonly FSharpFunc<C, FSharpFunc<Folded<Identifier, Res>, FSharpFunc<Folded<Property, Res>, Res>>> ViewModifyChangeFunc;

    /// <summary>
    /// Shares its type with AnalysisViewMoveChangeFunc: Positioning, an optional folded anchor, a
    /// folded identifier list, and a trailing plain Identifier.
    /// </summary>
    [System.Diagnostics.DebuggerBrowsable(System.Diagnostics.DebuggerBrowsableState.Never)]
    internal readonly FSharpFunc<C, FSharpFunc<Positioning, FSharpFunc<Folded<FSharpOption<Identifier>, Res>, FSharpFunc<Folded<FSharpList<Identifier>, Res>, FSharpFunc<Identifier, Res>>>>> ViewMoveChangeFunc;

    [System.Diagnostics.DebuggerBrowsable(System.Diagnostics.DebuggerBrowsableState.Never)]
    internal readonly FSharpFunc<C, Res> ViewChangeEmptyFunc;

    [System.Diagnostics.DebuggerBrowsable(System.Diagnostics.DebuggerBrowsableState.Never)]
    internal readonly FSharpFunc<C, FSharpFunc<Folded<ViewChange, Res>, FSharpFunc<Folded<ViewChange, Res>, Res>>> ViewChangeSequenceFunc;

    [System.Diagnostics.DebuggerBrowsable(System.Diagnostics.DebuggerBrowsableState.Never)]
    internal readonly FSharpFunc<C, FSharpFunc<Folded<ViewChange, Res>, Res>> PageExtensionViewsFunc;

    /// <summary>
    /// Has the same shape as ViewAddChangeFunc except that the folded list holds AnalysisView
    /// values.
    /// </summary>
    [System.Diagnostics.DebuggerBrowsable(System.Diagnostics.DebuggerBrowsableState.Never)]
    internal readonly FSharpFunc<C, FSharpFunc<Positioning, FSharpFunc<Folded<FSharpOption<Identifier>, Res>, FSharpFunc<Folded<FSharpList<AnalysisView>, Res>, FSharpFunc<Identifier, Res>>>>> AnalysisViewAddChangeFunc;

    /// <summary>
    /// This is the only modify function that also ends in a positions array, so it needs one more
    /// Invoke call than the control, action and view modify functions.
    /// </summary>
    [System.Diagnostics.DebuggerBrowsable(System.Diagnostics.DebuggerBrowsableState.Never)]
    internal readonly FSharpFunc<C, FSharpFunc<Folded<Identifier, Res>, FSharpFunc<Folded<Property, Res>, FSharpFunc<ImmutableArray<Position>, Res>>>> AnalysisViewModifyChangeFunc;

    [System.Diagnostics.DebuggerBrowsable(System.Diagnostics.DebuggerBrowsableState.Never)]
    internal readonly FSharpFunc<C, FSharpFunc<Positioning, FSharpFunc<Folded<FSharpOption<Identifier>, Res>, FSharpFunc<Folded<FSharpList<Identifier>, Res>, FSharpFunc<Identifier, Res>>>>> AnalysisViewMoveChangeFunc;

    /// <summary>
    /// Analysis-view changes use a head-and-tail list function instead of an empty-plus-sequence
    /// pair. This record has no base function for an empty run of these changes.
    /// </summary>
    [System.Diagnostics.DebuggerBrowsable(System.Diagnostics.DebuggerBrowsableState.Never)]
    internal readonly FSharpFunc<C, FSharpFunc<Folded<AnalysisViewChange, Res>, FSharpFunc<Folded<FSharpList<AnalysisViewChange>, Res>, Res>>> AnalysisViewChangeListFunc;

    /// <summary>
    /// Takes one folded list of analysis-view changes. It is the analysis counterpart of the three
    /// extension wrappers above.
    /// </summary>
    [System.Diagnostics.DebuggerBrowsable(System.Diagnostics.DebuggerBrowsableState.Never)]
    internal readonly FSharpFunc<C, FSharpFunc<Folded<FSharpList<AnalysisViewChange>, Res>, Res>> PageExtensionAnalysisViewsFunc;

    /// <summary>
    /// Each property returns the stored function reference without invoking it. The
    /// CompilationMapping index is the record-field position that F# reflection uses.
    /// FSharpValue.MakeRecord passes field values to the constructor in index order, so each index
    /// must match its parameter's position.
    /// </summary>
    [CompilationMapping(SourceConstructFlags.Field, 0)]
    public FSharpFunc<C, Res> fPageControlEmpty { get => this.PageControlEmptyFunc; }

    [CompilationMapping(SourceConstructFlags.Field, 1)]
    public FSharpFunc<C, FSharpFunc<Folded<PageControl, Res>, FSharpFunc<Folded<PageControl, Res>, Res>>> fPageControlSequence { get => this.PageControlSequenceFunc; }

    /// <summary>
    /// Returns ConcretePageControlFunc, not a field named after the property.
    /// </summary>
    [CompilationMapping(SourceConstructFlags.Field, 2)]
    public FSharpFunc<C, FSharpFunc<Folded<ConcretePageControl, Res>, FSharpFunc<ImmutableArray<Position>, Res>>> fPageControl { get => this.ConcretePageControlFunc; }

    [CompilationMapping(SourceConstructFlags.Field, 3)]
    public FSharpFunc<C, FSharpFunc<Folded<PageControl, Res>, FSharpFunc<ImmutableArray<Position>, Res>>> fPageControls { get => this.PageControlsFunc; }

    [CompilationMapping(SourceConstructFlags.Field, 4)]
    public FSharpFunc<C, FSharpFunc<Identifier, FSharpFunc<Folded<Property, Res>, Res>>> fLabelControl { get => this.LabelControlFunc; }

    [CompilationMapping(SourceConstructFlags.Field, 5)]
    public FSharpFunc<C, FSharpFunc<Identifier, FSharpFunc<Folded<Expression, Res>, FSharpFunc<Folded<Property, Res>, FSharpFunc<Position, Res>>>>> fFieldControl { get => this.FieldControlFunc; }

    [CompilationMapping(SourceConstructFlags.Field, 6)]
    public FSharpFunc<C, FSharpFunc<Identifier, FSharpFunc<Identifier, FSharpFunc<Folded<Property, Res>, Res>>>> fChartPartControl { get => this.ChartPartControlFunc; }

    [CompilationMapping(SourceConstructFlags.Field, 7)]
    public FSharpFunc<C, FSharpFunc<Identifier, FSharpFunc<Identifier, FSharpFunc<Folded<Property, Res>, Res>>>> fSystemPartControl { get => this.SystemPartControlFunc; }

    [CompilationMapping(SourceConstructFlags.Field, 8)]
    public FSharpFunc<C, FSharpFunc<Identifier, FSharpFunc<ObjectReference, FSharpFunc<Folded<Property, Res>, Res>>>> fPagePart { get => this.PagePartFunc; }

    [CompilationMapping(SourceConstructFlags.Field, 9)]
    public FSharpFunc<C, FSharpFunc<Identifier, FSharpFunc<ObjectReference, FSharpFunc<Folded<Property, Res>, Res>>>> fUserControl { get => this.UserControlFunc; }

    [CompilationMapping(SourceConstructFlags.Field, 10)]
    public FSharpFunc<C, FSharpFunc<PageGroupKind, FSharpFunc<Identifier, FSharpFunc<Folded<Property, Res>, FSharpFunc<Folded<PageControl, Res>, FSharpFunc<Folded<PageAction, Res>, Res>>>>>> fPageGroupControl { get => this.PageGroupControlFunc; }

    [CompilationMapping(SourceConstructFlags.Field, 11)]
    public FSharpFunc<C, Res> fPageControlAreaEmpty { get => this.PageControlAreaEmptyFunc; }

    [CompilationMapping(SourceConstructFlags.Field, 12)]
    public FSharpFunc<C, FSharpFunc<Folded<PageControlArea, Res>, FSharpFunc<Folded<PageControlArea, Res>, Res>>> fPageControlAreaSequence { get => this.PageControlAreaSequenceFunc; }

    [CompilationMapping(SourceConstructFlags.Field, 13)]
    public FSharpFunc<C, FSharpFunc<Identifier, FSharpFunc<Folded<PageControl, Res>, FSharpFunc<Folded<Property, Res>, FSharpFunc<ImmutableArray<Position>, Res>>>>> fPageControlArea { get => this.PageControlAreaFunc; }

    [CompilationMapping(SourceConstructFlags.Field, 14)]
    public FSharpFunc<C, Res> fPageActionEmpty { get => this.PageActionEmptyFunc; }

    [CompilationMapping(SourceConstructFlags.Field, 15)]
    public FSharpFunc<C, FSharpFunc<Folded<PageAction, Res>, FSharpFunc<Folded<PageAction, Res>, Res>>> fPageActionSequence { get => this.PageActionSequenceFunc; }

    [CompilationMapping(SourceConstructFlags.Field, 16)]
    public FSharpFunc<C, FSharpFunc<Identifier, FSharpFunc<Folded<Property, Res>, Res>>> fRealPageAction { get => this.RealPageActionFunc; }

    [CompilationMapping(SourceConstructFlags.Field, 17)]
    public FSharpFunc<C, FSharpFunc<Identifier, Res>> fActionSeparator { get => this.ActionSeparatorFunc; }

    [CompilationMapping(SourceConstructFlags.Field, 18)]
    public FSharpFunc<C, FSharpFunc<Identifier, FSharpFunc<Folded<Property, Res>, FSharpFunc<Folded<PageAction, Res>, Res>>>> fPageActionGroup { get => this.PageActionGroupFunc; }

    [CompilationMapping(SourceConstructFlags.Field, 19)]
    public FSharpFunc<C, FSharpFunc<Identifier, FSharpFunc<Folded<Identifier, Res>, FSharpFunc<Folded<Property, Res>, Res>>>> fActionRef { get => this.ActionRefFunc; }

    [CompilationMapping(SourceConstructFlags.Field, 20)]
    public FSharpFunc<C, FSharpFunc<Identifier, FSharpFunc<Folded<Property, Res>, Res>>> fCustomAction { get => this.CustomActionFunc; }

    [CompilationMapping(SourceConstructFlags.Field, 21)]
    public FSharpFunc<C, FSharpFunc<Identifier, FSharpFunc<Folded<Property, Res>, Res>>> fSystemAction { get => this.SystemActionFunc; }

    [CompilationMapping(SourceConstructFlags.Field, 22)]
    public FSharpFunc<C, FSharpFunc<Identifier, FSharpFunc<Folded<Property, Res>, Res>>> fFileUploadAction { get => this.FileUploadActionFunc; }

    [CompilationMapping(SourceConstructFlags.Field, 23)]
    public FSharpFunc<C, FSharpFunc<Folded<ConcretePageAction, Res>, FSharpFunc<ImmutableArray<Position>, Res>>> fPageAction { get => this.PageActionFunc; }

    [CompilationMapping(SourceConstructFlags.Field, 24)]
    public FSharpFunc<C, Res> fPageActionAreaEmpty { get => this.PageActionAreaEmptyFunc; }

    [CompilationMapping(SourceConstructFlags.Field, 25)]
    public FSharpFunc<C, FSharpFunc<Folded<PageActionArea, Res>, FSharpFunc<Folded<PageActionArea, Res>, Res>>> fPageActionAreaSequence { get => this.PageActionAreaSequenceFunc; }

    [CompilationMapping(SourceConstructFlags.Field, 26)]
    public FSharpFunc<C, FSharpFunc<Identifier, FSharpFunc<Folded<PageAction, Res>, FSharpFunc<Folded<Property, Res>, FSharpFunc<ImmutableArray<Position>, Res>>>>> fPageActionArea { get => this.PageActionAreaFunc; }

    [CompilationMapping(SourceConstructFlags.Field, 27)]
    public FSharpFunc<C, FSharpFunc<Identifier, FSharpFunc<Folded<Property, Res>, FSharpFunc<FSharpOption<Folded<PageExtensionLayout, Res>>, FSharpFunc<ImmutableArray<Position>, Res>>>>> fPageView { get => this.PageViewFunc; }

    [CompilationMapping(SourceConstructFlags.Field, 28)]
    public FSharpFunc<C, FSharpFunc<Folded<Tuple<Identifier, Property, FSharpOption<PageExtensionLayout>, ImmutableArray<Position>>, Res>, FSharpFunc<Folded<FSharpList<Tuple<Identifier, Property, FSharpOption<PageExtensionLayout>, ImmutableArray<Position>>>, Res>, Res>>> fPageViewList { get => this.PageViewListFunc; }

    [CompilationMapping(SourceConstructFlags.Field, 29)]
    public FSharpFunc<C, FSharpFunc<Identifier, FSharpFunc<Folded<Property, Res>, FSharpFunc<ImmutableArray<Position>, Res>>>> fAnalysisView { get => this.AnalysisViewFunc; }

    [CompilationMapping(SourceConstructFlags.Field, 30)]
    public FSharpFunc<C, FSharpFunc<Folded<AnalysisView, Res>, FSharpFunc<Folded<FSharpList<AnalysisView>, Res>, Res>>> fAnalysisViewList { get => this.AnalysisViewListFunc; }

    [CompilationMapping(SourceConstructFlags.Field, 31)]
    public FSharpFunc<C, FSharpFunc<Folded<PageActionArea, Res>, FSharpFunc<ImmutableArray<Position>, Res>>> fPageActions { get => this.PageActionsFunc; }

    [CompilationMapping(SourceConstructFlags.Field, 32)]
    public FSharpFunc<C, FSharpFunc<Folded<PageControlArea, Res>, FSharpFunc<ImmutableArray<Position>, Res>>> fPageLayout { get => this.PageLayoutFunc; }

    [CompilationMapping(SourceConstructFlags.Field, 33)]
    public FSharpFunc<C, FSharpFunc<Folded<FSharpList<Tuple<Identifier, Property, FSharpOption<PageExtensionLayout>, ImmutableArray<Position>>>, Res>, Res>> fPageViews { get => this.PageViewsFunc; }

    [CompilationMapping(SourceConstructFlags.Field, 34)]
    public FSharpFunc<C, FSharpFunc<Folded<FSharpList<AnalysisView>, Res>, Res>> fAnalysisViews { get => this.AnalysisViewsFunc; }

    [CompilationMapping(SourceConstructFlags.Field, 35)]
    public FSharpFunc<C, FSharpFunc<Folded<Property, Res>, FSharpFunc<FSharpOption<Folded<PageLayout, Res>>, FSharpFunc<FSharpOption<Folded<PageActions, Res>>, FSharpFunc<Folded<Tuple<FSharpList<VariableDeclarations>, ProcedureDeclaration, EventDeclaration, ImmutableArray<Position>>, Res>, FSharpFunc<Identifier, FSharpFunc<ImmutableArray<Position>, Res>>>>>>> fRequestPage { get => this.RequestPageFunc; }

    [CompilationMapping(SourceConstructFlags.Field, 36)]
    public FSharpFunc<C, FSharpFunc<Folded<Property, Res>, FSharpFunc<FSharpOption<Folded<PageExtensionLayout, Res>>, FSharpFunc<FSharpOption<Folded<PageExtensionActions, Res>>, FSharpFunc<Folded<Tuple<FSharpList<VariableDeclarations>, ProcedureDeclaration, EventDeclaration, ImmutableArray<Position>>, Res>, FSharpFunc<Identifier, FSharpFunc<ImmutableArray<Position>, Res>>>>>>> fRequestPageExtension { get => this.RequestPageExtensionFunc; }

    /// <summary>
    /// Indexes 37 to 62 cover the four change families in the order control, action, view, analysis
    /// view, matching the constructor's parameter order.
    /// </summary>
    [CompilationMapping(SourceConstructFlags.Field, 37)]
    public FSharpFunc<C, FSharpFunc<Folded<ConcreteControlChange, Res>, FSharpFunc<ImmutableArray<Position>, Res>>> fControlChange { get => this.ControlChangeFunc; }

    [CompilationMapping(SourceConstructFlags.Field, 38)]
    public FSharpFunc<C, FSharpFunc<Positioning, FSharpFunc<Folded<Identifier, Res>, FSharpFunc<Folded<PageControl, Res>, Res>>>> fControlAddChange { get => this.ControlAddChangeFunc; }

    [CompilationMapping(SourceConstructFlags.Field, 39)]
    public FSharpFunc<C, FSharpFunc<Folded<Identifier, Res>, FSharpFunc<Folded<Property, Res>, Res>>> fControlModifyChange { get => this.ControlModifyChangeFunc; }

    [CompilationMapping(SourceConstructFlags.Field, 40)]
    public FSharpFunc<C, FSharpFunc<Positioning, FSharpFunc<Folded<Identifier, Res>, FSharpFunc<Folded<FSharpList<Identifier>, Res>, Res>>>> fControlMoveChange { get => this.ControlMoveChangeFunc; }

    [CompilationMapping(SourceConstructFlags.Field, 41)]
    public FSharpFunc<C, Res> fControlChangeEmpty { get => this.ControlChangeEmptyFunc; }

    [CompilationMapping(SourceConstructFlags.Field, 42)]
    public FSharpFunc<C, FSharpFunc<Folded<ControlChange, Res>, FSharpFunc<Folded<ControlChange, Res>, Res>>> fControlChangeSequence { get => this.ControlChangeSequenceFunc; }

    [CompilationMapping(SourceConstructFlags.Field, 43)]
    public FSharpFunc<C, FSharpFunc<Folded<ControlChange, Res>, Res>> fPageExtensionLayout { get => this.PageExtensionLayoutFunc; }

    [CompilationMapping(SourceConstructFlags.Field, 44)]
    public FSharpFunc<C, FSharpFunc<Folded<ConcreteActionChange, Res>, FSharpFunc<ImmutableArray<Position>, Res>>> fActionChange { get => this.ActionChangeFunc; }

    [CompilationMapping(SourceConstructFlags.Field, 45)]
    public FSharpFunc<C, FSharpFunc<Positioning, FSharpFunc<Folded<Identifier, Res>, FSharpFunc<Folded<PageAction, Res>, Res>>>> fActionAddChange { get => this.ActionAddChangeFunc; }

    [CompilationMapping(SourceConstructFlags.Field, 46)]
    public FSharpFunc<C, FSharpFunc<Folded<Identifier, Res>, FSharpFunc<Folded<Property, Res>, Res>>> fActionModifyChange { get => this.ActionModifyChangeFunc; }

    [CompilationMapping(SourceConstructFlags.Field, 47)]
    public FSharpFunc<C, FSharpFunc<Positioning, FSharpFunc<Folded<Identifier, Res>, FSharpFunc<Folded<FSharpList<Identifier>, Res>, Res>>>> fActionMoveChange { get => this.ActionMoveChangeFunc; }

    [CompilationMapping(SourceConstructFlags.Field, 48)]
    public FSharpFunc<C, Res> fActionChangeEmpty { get => this.ActionChangeEmptyFunc; }

    [CompilationMapping(SourceConstructFlags.Field, 49)]
    public FSharpFunc<C, FSharpFunc<Folded<ActionChange, Res>, FSharpFunc<Folded<ActionChange, Res>, Res>>> fActionChangeSequence { get => this.ActionChangeSequenceFunc; }

    [CompilationMapping(SourceConstructFlags.Field, 50)]
    public FSharpFunc<C, FSharpFunc<Folded<ActionChange, Res>, Res>> fPageExtensionActions { get => this.PageExtensionActionsFunc; }

    [CompilationMapping(SourceConstructFlags.Field, 51)]
    public FSharpFunc<C, FSharpFunc<Folded<ConcreteViewChange, Res>, FSharpFunc<ImmutableArray<Position>, Res>>> fViewChange { get => this.ViewChangeFunc; }

    [CompilationMapping(SourceConstructFlags.Field, 52)]
    public FSharpFunc<C, FSharpFunc<Positioning, FSharpFunc<Folded<FSharpOption<Identifier>, Res>, FSharpFunc<Folded<FSharpList<Tuple<Identifier, Property, FSharpOption<PageExtensionLayout>, ImmutableArray<Position>>>, Res>, FSharpFunc<Identifier, Res>>>>> fViewAddChange { get => this.ViewAddChangeFunc; }

    [CompilationMapping(SourceConstructFlags.Field, 53)]
    public FSharpFunc<C, FSharpFunc<Folded<Identifier, Res>, FSharpFunc<Folded<Property, Res>, Res>>> fViewModifyChange { get => this.ViewModifyChangeFunc; }

    [CompilationMapping(SourceConstructFlags.Field, 54)]
    public FSharpFunc<C, FSharpFunc<Positioning, FSharpFunc<Folded<FSharpOption<Identifier>, Res>, FSharpFunc<Folded<FSharpList<Identifier>, Res>, FSharpFunc<Identifier, Res>>>>> fViewMoveChange { get => this.ViewMoveChangeFunc; }

    [CompilationMapping(SourceConstructFlags.Field, 55)]
    public FSharpFunc<C, Res> fViewChangeEmpty { get => this.ViewChangeEmptyFunc; }

    [CompilationMapping(SourceConstructFlags.Field, 56)]
    public FSharpFunc<C, FSharpFunc<Folded<ViewChange, Res>, FSharpFunc<Folded<ViewChange, Res>, Res>>> fViewChangeSequence { get => this.ViewChangeSequenceFunc; }

    [CompilationMapping(SourceConstructFlags.Field, 57)]
    public FSharpFunc<C, FSharpFunc<Folded<ViewChange, Res>, Res>> fPageExtensionViews { get => this.PageExtensionViewsFunc; }

    [CompilationMapping(SourceConstructFlags.Field, 58)]
    public FSharpFunc<C, FSharpFunc<Positioning, FSharpFunc<Folded<FSharpOption<Identifier>, Res>, FSharpFunc<Folded<FSharpList<AnalysisView>, Res>, FSharpFunc<Identifier, Res>>>>> fAnalysisViewAddChange { get => this.AnalysisViewAddChangeFunc; }

    [CompilationMapping(SourceConstructFlags.Field, 59)]
    public FSharpFunc<C, FSharpFunc<Folded<Identifier, Res>, FSharpFunc<Folded<Property, Res>, FSharpFunc<ImmutableArray<Position>, Res>>>> fAnalysisViewModifyChange { get => this.AnalysisViewModifyChangeFunc; }

    [CompilationMapping(SourceConstructFlags.Field, 60)]
    public FSharpFunc<C, FSharpFunc<Positioning, FSharpFunc<Folded<FSharpOption<Identifier>, Res>, FSharpFunc<Folded<FSharpList<Identifier>, Res>, FSharpFunc<Identifier, Res>>>>> fAnalysisViewMoveChange { get => this.AnalysisViewMoveChangeFunc; }

    [CompilationMapping(SourceConstructFlags.Field, 61)]
    public FSharpFunc<C, FSharpFunc<Folded<AnalysisViewChange, Res>, FSharpFunc<Folded<FSharpList<AnalysisViewChange>, Res>, Res>>> fAnalysisViewChangeList { get => this.AnalysisViewChangeListFunc; }

    [CompilationMapping(SourceConstructFlags.Field, 62)]
    public FSharpFunc<C, FSharpFunc<Folded<FSharpList<AnalysisViewChange>, Res>, Res>> fPageExtensionAnalysisViews { get => this.PageExtensionAnalysisViewsFunc; }

    /// <summary>
    /// The DynamicDependency attribute keeps public and non-public fields and properties of this
    /// type under IL trimming. The %+A printer used by ToString, as well as F# record reflection,
    /// reach these members only by reflection. The constructor below performs no validation and
    /// simply copies each argument into its backing field.
    /// </summary>
    [System.Diagnostics.CodeAnalysis.DynamicDependency(System.Diagnostics.CodeAnalysis.DynamicallyAccessedMemberTypes.PublicFields | System.Diagnostics.CodeAnalysis.DynamicallyAccessedMemberTypes.NonPublicFields | System.Diagnostics.CodeAnalysis.DynamicallyAccessedMemberTypes.PublicProperties | System.Diagnostics.CodeAnalysis.DynamicallyAccessedMemberTypes.NonPublicProperties, typeof(PageCombiners<,>))]
    public PageCombiners(
      FSharpFunc<C, Res> fPageControlEmpty,
      FSharpFunc<C, FSharpFunc<Folded<PageControl, Res>, FSharpFunc<Folded<PageControl, Res>, Res>>> fPageControlSequence,
      FSharpFunc<C, FSharpFunc<Folded<ConcretePageControl, Res>, FSharpFunc<ImmutableArray<Position>, Res>>> fPageControl,
      FSharpFunc<C, FSharpFunc<Folded<PageControl, Res>, FSharpFunc<ImmutableArray<Position>, Res>>> fPageControls,
      FSharpFunc<C, FSharpFunc<Identifier, FSharpFunc<Folded<Property, Res>, Res>>> fLabelControl,
      FSharpFunc<C, FSharpFunc<Identifier, FSharpFunc<Folded<Expression, Res>, FSharpFunc<Folded<Property, Res>, FSharpFunc<Position, Res>>>>> fFieldControl,
      FSharpFunc<C, FSharpFunc<Identifier, FSharpFunc<Identifier, FSharpFunc<Folded<Property, Res>, Res>>>> fChartPartControl,
      FSharpFunc<C, FSharpFunc<Identifier, FSharpFunc<Identifier, FSharpFunc<Folded<Property, Res>, Res>>>> fSystemPartControl,
      FSharpFunc<C, FSharpFunc<Identifier, FSharpFunc<ObjectReference, FSharpFunc<Folded<Property, Res>, Res>>>> fPagePart,
      FSharpFunc<C, FSharpFunc<Identifier, FSharpFunc<ObjectReference, FSharpFunc<Folded<Property, Res>, Res>>>> fUserControl,
      FSharpFunc<C, FSharpFunc<PageGroupKind, FSharpFunc<Identifier, FSharpFunc<Folded<Property, Res>, FSharpFunc<Folded<PageControl, Res>, FSharpFunc<Folded<PageAction, Res>, Res>>>>>> fPageGroupControl,
      FSharpFunc<C, Res> fPageControlAreaEmpty,
      FSharpFunc<C, FSharpFunc<Folded<PageControlArea, Res>, FSharpFunc<Folded<PageControlArea, Res>, Res>>> fPageControlAreaSequence,
      FSharpFunc<C, FSharpFunc<Identifier, FSharpFunc<Folded<PageControl, Res>, FSharpFunc<Folded<Property, Res>, FSharpFunc<ImmutableArray<Position>, Res>>>>> fPageControlArea,
      FSharpFunc<C, Res> fPageActionEmpty,
      FSharpFunc<C, FSharpFunc<Folded<PageAction, Res>, FSharpFunc<Folded<PageAction, Res>, Res>>> fPageActionSequence,
      FSharpFunc<C, FSharpFunc<Identifier, FSharpFunc<Folded<Property, Res>, Res>>> fRealPageAction,
      FSharpFunc<C, FSharpFunc<Identifier, Res>> fActionSeparator,
      FSharpFunc<C, FSharpFunc<Identifier, FSharpFunc<Folded<Property, Res>, FSharpFunc<Folded<PageAction, Res>, Res>>>> fPageActionGroup,
      FSharpFunc<C, FSharpFunc<Identifier, FSharpFunc<Folded<Identifier, Res>, FSharpFunc<Folded<Property, Res>, Res>>>> fActionRef,
      FSharpFunc<C, FSharpFunc<Identifier, FSharpFunc<Folded<Property, Res>, Res>>> fCustomAction,
      FSharpFunc<C, FSharpFunc<Identifier, FSharpFunc<Folded<Property, Res>, Res>>> fSystemAction,
      FSharpFunc<C, FSharpFunc<Identifier, FSharpFunc<Folded<Property, Res>, Res>>> fFileUploadAction,
      FSharpFunc<C, FSharpFunc<Folded<ConcretePageAction, Res>, FSharpFunc<ImmutableArray<Position>, Res>>> fPageAction,
      FSharpFunc<C, Res> fPageActionAreaEmpty,
      FSharpFunc<C, FSharpFunc<Folded<PageActionArea, Res>, FSharpFunc<Folded<PageActionArea, Res>, Res>>> fPageActionAreaSequence,
      FSharpFunc<C, FSharpFunc<Identifier, FSharpFunc<Folded<PageAction, Res>, FSharpFunc<Folded<Property, Res>, FSharpFunc<ImmutableArray<Position>, Res>>>>> fPageActionArea,
      FSharpFunc<C, FSharpFunc<Identifier, FSharpFunc<Folded<Property, Res>, FSharpFunc<FSharpOption<Folded<PageExtensionLayout, Res>>, FSharpFunc<ImmutableArray<Position>, Res>>>>> fPageView,
      FSharpFunc<C, FSharpFunc<Folded<Tuple<Identifier, Property, FSharpOption<PageExtensionLayout>, ImmutableArray<Position>>, Res>, FSharpFunc<Folded<FSharpList<Tuple<Identifier, Property, FSharpOption<PageExtensionLayout>, ImmutableArray<Position>>>, Res>, Res>>> fPageViewList,
      FSharpFunc<C, FSharpFunc<Identifier, FSharpFunc<Folded<Property, Res>, FSharpFunc<ImmutableArray<Position>, Res>>>> fAnalysisView,
      FSharpFunc<C, FSharpFunc<Folded<AnalysisView, Res>, FSharpFunc<Folded<FSharpList<AnalysisView>, Res>, Res>>> fAnalysisViewList,
      FSharpFunc<C, FSharpFunc<Folded<PageActionArea, Res>, FSharpFunc<ImmutableArray<Position>, Res>>> fPageActions,
      FSharpFunc<C, FSharpFunc<Folded<PageControlArea, Res>, FSharpFunc<ImmutableArray<Position>, Res>>> fPageLayout,
      FSharpFunc<C, FSharpFunc<Folded<FSharpList<Tuple<Identifier, Property, FSharpOption<PageExtensionLayout>, ImmutableArray<Position>>>, Res>, Res>> fPageViews,
      FSharpFunc<C, FSharpFunc<Folded<FSharpList<AnalysisView>, Res>, Res>> fAnalysisViews,
      FSharpFunc<C, FSharpFunc<Folded<Property, Res>, FSharpFunc<FSharpOption<Folded<PageLayout, Res>>, FSharpFunc<FSharpOption<Folded<PageActions, Res>>, FSharpFunc<Folded<Tuple<FSharpList<VariableDeclarations>, ProcedureDeclaration, EventDeclaration, ImmutableArray<Position>>, Res>, FSharpFunc<Identifier, FSharpFunc<ImmutableArray<Position>, Res>>>>>>> fRequestPage,
      FSharpFunc<C, FSharpFunc<Folded<Property, Res>, FSharpFunc<FSharpOption<Folded<PageExtensionLayout, Res>>, FSharpFunc<FSharpOption<Folded<PageExtensionActions, Res>>, FSharpFunc<Folded<Tuple<FSharpList<VariableDeclarations>, ProcedureDeclaration, EventDeclaration, ImmutableArray<Position>>, Res>, FSharpFunc<Identifier, FSharpFunc<ImmutableArray<Position>, Res>>>>>>> fRequestPageExtension,
      FSharpFunc<C, FSharpFunc<Folded<ConcreteControlChange, Res>, FSharpFunc<ImmutableArray<Position>, Res>>> fControlChange,
      FSharpFunc<C, FSharpFunc<Positioning, FSharpFunc<Folded<Identifier, Res>, FSharpFunc<Folded<PageControl, Res>, Res>>>> fControlAddChange,
      FSharpFunc<C, FSharpFunc<Folded<Identifier, Res>, FSharpFunc<Folded<Property, Res>, Res>>> fControlModifyChange,
      FSharpFunc<C, FSharpFunc<Positioning, FSharpFunc<Folded<Identifier, Res>, FSharpFunc<Folded<FSharpList<Identifier>, Res>, Res>>>> fControlMoveChange,
      FSharpFunc<C, Res> fControlChangeEmpty,
      FSharpFunc<C, FSharpFunc<Folded<ControlChange, Res>, FSharpFunc<Folded<ControlChange, Res>, Res>>> fControlChangeSequence,
      FSharpFunc<C, FSharpFunc<Folded<ControlChange, Res>, Res>> fPageExtensionLayout,
      FSharpFunc<C, FSharpFunc<Folded<ConcreteActionChange, Res>, FSharpFunc<ImmutableArray<Position>, Res>>> fActionChange,
      FSharpFunc<C, FSharpFunc<Positioning, FSharpFunc<Folded<Identifier, Res>, FSharpFunc<Folded<PageAction, Res>, Res>>>> fActionAddChange,
      FSharpFunc<C, FSharpFunc<Folded<Identifier, Res>, FSharpFunc<Folded<Property, Res>, Res>>> fActionModifyChange,
      FSharpFunc<C, FSharpFunc<Positioning, FSharpFunc<Folded<Identifier, Res>, FSharpFunc<Folded<FSharpList<Identifier>, Res>, Res>>>> fActionMoveChange,
      FSharpFunc<C, Res> fActionChangeEmpty,
      FSharpFunc<C, FSharpFunc<Folded<ActionChange, Res>, FSharpFunc<Folded<ActionChange, Res>, Res>>> fActionChangeSequence,
      FSharpFunc<C, FSharpFunc<Folded<ActionChange, Res>, Res>> fPageExtensionActions,
      FSharpFunc<C, FSharpFunc<Folded<ConcreteViewChange, Res>, FSharpFunc<ImmutableArray<Position>, Res>>> fViewChange,
      FSharpFunc<C, FSharpFunc<Positioning, FSharpFunc<Folded<FSharpOption<Identifier>, Res>, FSharpFunc<Folded<FSharpList<Tuple<Identifier, Property, FSharpOption<PageExtensionLayout>, ImmutableArray<Position>>>, Res>, FSharpFunc<Identifier, Res>>>>> fViewAddChange,
      FSharpFunc<C, FSharpFunc<Folded<Identifier, Res>, FSharpFunc<Folded<Property, Res>, Res>>> fViewModifyChange,
      FSharpFunc<C, FSharpFunc<Positioning, FSharpFunc<Folded<FSharpOption<Identifier>, Res>, FSharpFunc<Folded<FSharpList<Identifier>, Res>, FSharpFunc<Identifier, Res>>>>> fViewMoveChange,
      FSharpFunc<C, Res> fViewChangeEmpty,
      FSharpFunc<C, FSharpFunc<Folded<ViewChange, Res>, FSharpFunc<Folded<ViewChange, Res>, Res>>> fViewChangeSequence,
      FSharpFunc<C, FSharpFunc<Folded<ViewChange, Res>, Res>> fPageExtensionViews,
      FSharpFunc<C, FSharpFunc<Positioning, FSharpFunc<Folded<FSharpOption<Identifier>, Res>, FSharpFunc<Folded<FSharpList<AnalysisView>, Res>, FSharpFunc<Identifier, Res>>>>> fAnalysisViewAddChange,
      FSharpFunc<C, FSharpFunc<Folded<Identifier, Res>, FSharpFunc<Folded<Property, Res>, FSharpFunc<ImmutableArray<Position>, Res>>>> fAnalysisViewModifyChange,
      FSharpFunc<C, FSharpFunc<Positioning, FSharpFunc<Folded<FSharpOption<Identifier>, Res>, FSharpFunc<Folded<FSharpList<Identifier>, Res>, FSharpFunc<Identifier, Res>>>>> fAnalysisViewMoveChange,
      FSharpFunc<C, FSharpFunc<Folded<AnalysisViewChange, Res>, FSharpFunc<Folded<FSharpList<AnalysisViewChange>, Res>, Res>>> fAnalysisViewChangeList,
      FSharpFunc<C, FSharpFunc<Folded<FSharpList<AnalysisViewChange>, Res>, Res>> fPageExtensionAnalysisViews) {
      // Plain assignment with no null checks. A null argument is stored as is and appears only as
      // a NullReferenceException when a caller invokes that function. Because many parameters
      // share a type (seven empties, five identifier-plus-properties functions, and several
      // same-typed pairs), parameter position is the only guard against mix-ups.
      this.PageControlEmptyFunc = fPageControlEmpty;
      this.PageControlSequenceFunc = fPageControlSequence;
      // The parameter fPageControl lands in ConcretePageControlFunc, so here the public name and
      // the backing field diverge.
      this.ConcretePageControlFunc = fPageControl;
      this.PageControlsFunc = fPageControls;
      this.LabelControlFunc = fLabelControl;
      this.FieldControlFunc = fFieldControl;
      this.ChartPartControlFunc = fChartPartControl;
      this.SystemPartControlFunc = fSystemPartControl;
      this.PagePartFunc = fPagePart;
      this.UserControlFunc = fUserControl;
      this.PageGroupControlFunc = fPageGroupControl;
      this.PageControlAreaEmptyFunc = fPageControlAreaEmpty;
      this.PageControlAreaSequenceFunc = fPageControlAreaSequence;
      this.PageControlAreaFunc = fPageControlArea;
      this.PageActionEmptyFunc = fPageActionEmpty;
      this.PageActionSequenceFunc = fPageActionSequence;
      this.RealPageActionFunc = fRealPageAction;
      this.ActionSeparatorFunc = fActionSeparator;
      this.PageActionGroupFunc = fPageActionGroup;
      this.ActionRefFunc = fActionRef;
      this.CustomActionFunc = fCustomAction;
      this.SystemActionFunc = fSystemAction;
      this.FileUploadActionFunc = fFileUploadAction;
      this.PageActionFunc = fPageAction;
      this.PageActionAreaEmptyFunc = fPageActionAreaEmpty;
      this.PageActionAreaSequenceFunc = fPageActionAreaSequence;
      this.PageActionAreaFunc = fPageActionArea;
      this.PageViewFunc = fPageView;
      this.PageViewListFunc = fPageViewList;
      this.AnalysisViewFunc = fAnalysisView;
      this.AnalysisViewListFunc = fAnalysisViewList;
      this.PageActionsFunc = fPageActions;
      this.PageLayoutFunc = fPageLayout;
      this.PageViewsFunc = fPageViews;
      this.AnalysisViewsFunc = fAnalysisViews;
      // The two request-page entries sit between the top-level view functions and the change
      // families, and this order matches index 35 and 36 on their properties.
      this.RequestPageFunc = fRequestPage;
      this.RequestPageExtensionFunc = fRequestPageExtension;
      this.ControlChangeFunc = fControlChange;
      this.ControlAddChangeFunc = fControlAddChange;
      this.ControlModifyChangeFunc = fControlModifyChange;
      this.ControlMoveChangeFunc = fControlMoveChange;
      this.ControlChangeEmptyFunc = fControlChangeEmpty;
      this.ControlChangeSequenceFunc = fControlChangeSequence;
      this.PageExtensionLayoutFunc = fPageExtensionLayout;
      this.ActionChangeFunc = fActionChange;
      this.ActionAddChangeFunc = fActionAddChange;
      this.ActionModifyChangeFunc = fActionModifyChange;
      this.ActionMoveChangeFunc = fActionMoveChange;
      this.ActionChangeEmptyFunc = fActionChangeEmpty;
      this.ActionChangeSequenceFunc = fActionChangeSequence;
      this.PageExtensionActionsFunc = fPageExtensionActions;
      this.ViewChangeFunc = fViewChange;
      this.ViewAddChangeFunc = fViewAddChange;
      this.ViewModifyChangeFunc = fViewModifyChange;
      this.ViewMoveChangeFunc = fViewMoveChange;
      this.ViewChangeEmptyFunc = fViewChangeEmpty;
      this.ViewChangeSequenceFunc = fViewChangeSequence;
      this.PageExtensionViewsFunc = fPageExtensionViews;
      this.AnalysisViewAddChangeFunc = fAnalysisViewAddChange;
      this.AnalysisViewModifyChangeFunc = fAnalysisViewModifyChange;
      this.AnalysisViewMoveChangeFunc = fAnalysisViewMoveChange;
      this.AnalysisViewChangeListFunc = fAnalysisViewChangeList;
      // This is the last of sixty-three assignments. A new field needs a parameter, an assignment
      // here, a property, and the next CompilationMapping index, which is 63.
      this.PageExtensionAnalysisViewsFunc = fPageExtensionAnalysisViews;
    }

    /// <summary>
    /// Builds a PrintfFormat for "%+A", where the + flag makes F# structured printing include
    /// non-public members. The format yields an FSharpFunc that is then invoked on this instance.
    /// Every field holds a function, so the text shows function placeholders rather than anything
    /// about what those functions do.
    /// </summary>
    override public string ToString() => ExtraTopLevelOperators.PrintFormatToString(new Microsoft.FSharp.Core.PrintfFormat<FSharpFunc<PageCombiners<C, Res>, string>, Unit, string, string, PageCombiners<C, Res>>("%+A")).Invoke(this);
  }
}
