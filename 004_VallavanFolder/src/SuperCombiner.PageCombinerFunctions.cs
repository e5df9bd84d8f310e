/*
 * Supplies a generic factory for page, page extension, control, action and view constructs, each
 * returning a combiner over a context of type c and already folded child results, with F# Unit as
 * every result type. Most combiners ignore their inputs and return null, which is how F#
 * represents the unit value in .NET. The Eval and Concrete combiners instead return the
 * ResultValue of their one folded child, so that child's result passes up unchanged. The End
 * combiners are built as FSharpFunc values rather than Func delegates, and the two page-level
 * combiners are curried.
 */
using System;
using System.Collections.Immutable;
using Microsoft.FSharp.Collections;
using Microsoft.FSharp.Core;
using Vallavan.Syntax;

namespace Vallavan.Folder;

public static partial class SuperCombiner
{
    /// <summary>
    /// Curried in three stages: the context and four folded inputs come first, then the keyword
    /// identifier, then the positions, and only the last application yields the unit value, null.
    /// The layout and actions inputs are FSharpOption values, so a caller passes None when either
    /// is absent.
    /// </summary>
    public static Func<c, Folded<Property, Unit>, FSharpOption<Folded<PageLayout, Unit>>, FSharpOption<Folded<PageActions, Unit>>, Folded<Tuple<FSharpList<VariableDeclarations>, ProcedureDeclaration, EventDeclaration, ImmutableArray<Position>>, Unit>, Func<Identifier, Func<ImmutableArray<Position>, Unit>>> superPageCombiner<c>() =>
        (ctx, pacc, placc, paacc, cacc) => keywordId => p => null!;

    /// <summary>
    /// Uses the same three-stage currying as superPageCombiner, with folded extension layout and
    /// extension actions in place of page layout and actions.
    /// </summary>
    public static Func<c, Folded<Property, Unit>, FSharpOption<Folded<PageExtensionLayout, Unit>>, FSharpOption<Folded<PageExtensionActions, Unit>>, Folded<Tuple<FSharpList<VariableDeclarations>, ProcedureDeclaration, EventDeclaration, ImmutableArray<Position>>, Unit>, Func<Identifier, Func<ImmutableArray<Position>, Unit>>> superPageExtensionCombiner<c>() =>
        (ctx, pacc, pelacc, peaacc, cacc) => keywordId => p => null!;

    /// <summary>
    /// Ignores the context and positions and returns the folded change's ResultValue, so the
    /// concrete change's own result is what the caller receives.
    /// </summary>
    public static Func<c, Folded<ConcreteControlChange, Unit>, ImmutableArray<Position>, Unit> superConcreteControlChangeCombiner<c>() =>
        (ctx, cccacc, p) => cccacc.ResultValue;

    public static Func<c, Positioning, Folded<Identifier, Unit>, Folded<PageControl, Unit>, Unit> superPageControlCombiner<c>() =>
        (ctx, p, aidacc, pcacc) => null!;

    public static Func<c, Folded<Identifier, Unit>, Folded<Property, Unit>, Unit> superPageLayoutCombiner<c>() =>
        (ctx, aidacc, pacc) => null!;

    public static Func<c, Positioning, Folded<Identifier, Unit>, Folded<FSharpList<Identifier>, Unit>, Unit> superPageLayoutPartCombiner<c>() =>
        (ctx, psng, aidacc, cidsacc) => null!;

    /// <summary>
    /// Built with FSharpFunc.FromConverter so F# code can apply it as a native function value; it
    /// takes only the context because it has no folded children.
    /// </summary>
    public static FSharpFunc<c, Unit> superControlChangeEndCombiner<c>() =>
        FSharpFunc<c, Unit>.FromConverter(ctx => null!);

    public static Func<c, Folded<ControlChange, Unit>, Folded<ControlChange, Unit>, Unit> superControlChangeCombiner<c>() =>
        (ctx, cc1acc, cc2acc) => null!;

    /// <summary>
    /// Unwraps the single folded control change and returns its result unchanged, in the same way
    /// as the action and view Eval combiners.
    /// </summary>
    public static Func<c, Folded<ControlChange, Unit>, Unit> superControlChangeEvalCombiner<c>() =>
        (ctx, ccacc) => ccacc.ResultValue;

    public static Func<c, Folded<ConcreteActionChange, Unit>, ImmutableArray<Position>, Unit> superConcreteActionChangeCombiner<c>() =>
        (ctx, cacacc, p) => cacacc.ResultValue;

    public static Func<c, Positioning, Folded<Identifier, Unit>, Folded<PageAction, Unit>, Unit> superPageActionCombiner<c>() =>
        (ctx, p, aidacc, paacc) => null!;

    public static Func<c, Folded<Identifier, Unit>, Folded<Property, Unit>, Unit> superPageActionsPartPropertyCombiner<c>() =>
        (ctx, aidacc, pacc) => null!;

    public static Func<c, Positioning, Folded<Identifier, Unit>, Folded<FSharpList<Identifier>, Unit>, Unit> superPageActionsPartControlIdsCombiner<c>() =>
        (ctx, psng, aidacc, idsacc) => null!;

    public static FSharpFunc<c, Unit> superActionChangeEndCombiner<c>() =>
        FSharpFunc<c, Unit>.FromConverter(ctx => null!);

    public static Func<c, Folded<ActionChange, Unit>, Folded<ActionChange, Unit>, Unit> superActionChangeCombiner<c>() =>
        (ctx, ac1acc, ac2acc) => null!;

    public static Func<c, Folded<ActionChange, Unit>, Unit> superActionChangeEvalCombiner<c>() =>
        (ctx, acacc) => acacc.ResultValue;

    public static Func<c, Folded<ConcreteViewChange, Unit>, ImmutableArray<Position>, Unit> superConcreteViewChangeCombiner<c>() =>
        (ctx, cvcacc, p) => cvcacc.ResultValue;

    /// <summary>
    /// Takes the keyword identifier as a fifth ordinary argument rather than curried as in the page
    /// combiners; the optional identifier and the folded view list are not read, and null is
    /// returned.
    /// </summary>
    public static Func<c, Positioning, Folded<FSharpOption<Identifier>, Unit>, Folded<FSharpList<Tuple<Identifier, Property, FSharpOption<PageExtensionLayout>, ImmutableArray<Position>>>, Unit>, Identifier, Unit> superPageExtensionVariantCombiner<c>() =>
        (ctx, p, idOptacc, viewacc, keywordId) => null!;

    public static Func<c, Folded<Identifier, Unit>, Folded<Property, Unit>, Unit> superPageExtensionLayoutPartPropertyCombiner<c>() =>
        (ctx, idacc, pacc) => null!;

    public static Func<c, Positioning, Folded<FSharpOption<Identifier>, Unit>, Folded<FSharpList<Identifier>, Unit>, Identifier, Unit> superPageExtensionLayoutPartControlIdsCombiner<c>() =>
        (ctx, p, idOptacc, viewacc, keywordId) => null!;

    public static FSharpFunc<c, Unit> superViewChangeEndCombiner<c>() =>
        FSharpFunc<c, Unit>.FromConverter(ctx => null!);

    public static Func<c, Folded<ViewChange, Unit>, Folded<ViewChange, Unit>, Unit> superViewChangeCombiner<c>() =>
        (ctx, view1acc, view2acc) => null!;

    /// <summary>
    /// Returns the folded view change's ResultValue, so evaluating a view change yields whatever
    /// its folded child produced.
    /// </summary>
    public static Func<c, Folded<ViewChange, Unit>, Unit> superViewChangeEvalCombiner<c>() =>
        (ctx, viewacc) => viewacc.ResultValue;
}
