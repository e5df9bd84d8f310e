/*
 * Combines the sequences already folded from the children of page-related syntax nodes into one
 * result sequence for each node. It does this with small F# closure objects that a fold can call
 * with all of their arguments at once. Each closure ignores its Unit context, reads ResultValue
 * from the Folded children, and either returns one of them unchanged or joins them with Seq.append
 * in argument order, so earlier children's results come first. Optional children arrive as
 * FSharpOption, whose None is null, and add nothing when absent. Stateless closures share one
 * static Instance per type argument, while PageExtensionCombinerFactory2 captures its inputs in a
 * new PageExtensionCombiner that then waits for the keyword identifier and positions.
 */
using System;
using System.Collections.Generic;
using System.Collections.Immutable;
using Microsoft.FSharp.Collections;
using Microsoft.FSharp.Core;
using Vallavan.Syntax;

#nullable enable

namespace Vallavan.Folder;

public static partial class SuperCombiner {
  internal sealed partial class PageCombinerClosure2<r> : OptimizedClosures.FSharpFunc<Identifier, ImmutableArray<Position>, IEnumerable<r>> {
    /// <summary>
    /// Builds the result lazily in a fixed order: property results, then layout results if present,
    /// then action results if present, then the results of the declarations tuple. For example,
    /// with property results [a], no layout, action results [b] and declaration results [c], it
    /// yields a, b, c. The keyword identifier and positions are taken only to fit the two-argument
    /// shape and do not change the output.
    /// </summary>
    public override IEnumerable<r> Invoke(Identifier keywordId, ImmutableArray<Position> p) {
      // F# represents an option that is None as null, so this test picks the Some case before
      // .Value is read.
      IEnumerable<r> withLayout = placc != null
        ? SeqModule.Append(pacc.ResultValue, placc.Value.ResultValue)
        : pacc.ResultValue;
      IEnumerable<r> withActions = paacc != null
        ? SeqModule.Append(withLayout, paacc.Value.ResultValue)
        : withLayout;
      return SeqModule.Append(withActions, cacc.ResultValue);
    }
  }

  /// <summary>
  /// Takes the context and the folded children of a page extension and returns a function that
  /// still needs the keyword identifier and positions, so those two can be supplied later.
  /// </summary>
  [Serializable]
  internal sealed class PageExtensionCombinerFactory2<r> : OptimizedClosures.FSharpFunc<Unit, Folded<Property, IEnumerable<r>>, FSharpOption<Folded<PageExtensionLayout, IEnumerable<r>>>, FSharpOption<Folded<PageExtensionActions, IEnumerable<r>>>, Folded<Tuple<FSharpList<VariableDeclarations>, ProcedureDeclaration, EventDeclaration, ImmutableArray<Position>>, IEnumerable<r>>, FSharpFunc<Identifier, FSharpFunc<ImmutableArray<Position>, IEnumerable<r>>>> {
    internal PageExtensionCombinerFactory2() {
    }

    /// <summary>
    /// Each call allocates a new combiner that holds these Folded values, and nothing is enumerated
    /// at this point.
    /// </summary>
    public override FSharpFunc<Identifier, FSharpFunc<ImmutableArray<Position>, IEnumerable<r>>> Invoke(Unit ctx, Folded<Property, IEnumerable<r>> pacc, FSharpOption<Folded<PageExtensionLayout, IEnumerable<r>>> pelacc, FSharpOption<Folded<PageExtensionActions, IEnumerable<r>>> peaacc, Folded<Tuple<FSharpList<VariableDeclarations>, ProcedureDeclaration, EventDeclaration, ImmutableArray<Position>>, IEnumerable<r>> cacc) {
      return new PageExtensionCombiner<r>(this, ctx, pacc, pelacc, peaacc, cacc);
    }

    /// <summary>
    /// One shared instance per type argument r is enough because the factory has no fields.
    /// </summary>
    internal static readonly PageExtensionCombinerFactory2<r> Instance = new PageExtensionCombinerFactory2<r>();
  }

  /// <summary>
  /// Closure returned by the factory, whose fields keep the captured children until the two
  /// remaining arguments are applied.
  /// </summary>
  [Serializable]
  internal sealed class PageExtensionCombiner<r> : OptimizedClosures.FSharpFunc<Identifier, ImmutableArray<Position>, IEnumerable<r>> {
    /// <summary>
    /// Reference back to the factory that created this combiner; Invoke does not read it.
    /// </summary>
    public PageExtensionCombinerFactory2<r> Owner;
    public Unit ctx;
    public Folded<Property, IEnumerable<r>> pacc;
    /// <summary>
    /// Optional layout and action children; null stands for None, and such a child adds nothing to
    /// the result.
    /// </summary>
    public FSharpOption<Folded<PageExtensionLayout, IEnumerable<r>>> pelacc;
    public FSharpOption<Folded<PageExtensionActions, IEnumerable<r>>> peaacc;
    public Folded<Tuple<FSharpList<VariableDeclarations>, ProcedureDeclaration, EventDeclaration, ImmutableArray<Position>>, IEnumerable<r>> cacc;

    internal PageExtensionCombiner(PageExtensionCombinerFactory2<r> owner, Unit ctx, Folded<Property, IEnumerable<r>> pacc, FSharpOption<Folded<PageExtensionLayout, IEnumerable<r>>> pelacc, FSharpOption<Folded<PageExtensionActions, IEnumerable<r>>> peaacc, Folded<Tuple<FSharpList<VariableDeclarations>, ProcedureDeclaration, EventDeclaration, ImmutableArray<Position>>, IEnumerable<r>> cacc) {
      Owner = owner;
      this.ctx = ctx;
      this.pacc = pacc;
      this.pelacc = pelacc;
      this.peaacc = peaacc;
      this.cacc = cacc;
    }

    /// <summary>
    /// Uses the same order as PageCombinerClosure2: properties, optional layout, optional actions,
    /// then declarations. Seq.append defers work, so no child sequence is walked until the returned
    /// sequence is enumerated.
    /// </summary>
    public override IEnumerable<r> Invoke(Identifier keywordId, ImmutableArray<Position> p) {
      IEnumerable<r> withLayout = pelacc != null
        ? SeqModule.Append(pacc.ResultValue, pelacc.Value.ResultValue)
        : pacc.ResultValue;
      IEnumerable<r> withActions = peaacc != null
        ? SeqModule.Append(withLayout, peaacc.Value.ResultValue)
        : withLayout;
      return SeqModule.Append(withActions, cacc.ResultValue);
    }
  }

  /// <summary>
  /// Uses the folded result of a concrete control change as the node's result and discards the
  /// positions argument.
  /// </summary>
  [Serializable]
  internal sealed class ConcreteControlChangeSelector2<r> : OptimizedClosures.FSharpFunc<Unit, Folded<ConcreteControlChange, IEnumerable<r>>, ImmutableArray<Position>, IEnumerable<r>> {
    internal ConcreteControlChangeSelector2() {
    }

    public override IEnumerable<r> Invoke(Unit ctx, Folded<ConcreteControlChange, IEnumerable<r>> cccacc, ImmutableArray<Position> p) {
      return cccacc.ResultValue;
    }

    internal static readonly ConcreteControlChangeSelector2<r> Instance = new ConcreteControlChangeSelector2<r>();
  }

  /// <summary>
  /// Puts the identifier's results before those of the page control; the Positioning value is
  /// ignored.
  /// </summary>
  [Serializable]
  internal sealed class IdentifierPageControlAppender<r> : OptimizedClosures.FSharpFunc<Unit, Positioning, Folded<Identifier, IEnumerable<r>>, Folded<PageControl, IEnumerable<r>>, IEnumerable<r>> {
    internal IdentifierPageControlAppender() {
    }

    public override IEnumerable<r> Invoke(Unit ctx, Positioning p, Folded<Identifier, IEnumerable<r>> aidacc, Folded<PageControl, IEnumerable<r>> pcacc) {
      return SeqModule.Append(aidacc.ResultValue, pcacc.ResultValue);
    }

    internal static readonly IdentifierPageControlAppender<r> Instance = new IdentifierPageControlAppender<r>();
  }

  /// <summary>
  /// Puts the identifier's results before the property's results.
  /// </summary>
  [Serializable]
  internal sealed class IdentifierPropertyAppender<r> : OptimizedClosures.FSharpFunc<Unit, Folded<Identifier, IEnumerable<r>>, Folded<Property, IEnumerable<r>>, IEnumerable<r>> {
    internal IdentifierPropertyAppender() {
    }

    public override IEnumerable<r> Invoke(Unit ctx, Folded<Identifier, IEnumerable<r>> aidacc, Folded<Property, IEnumerable<r>> pacc) {
      return SeqModule.Append(aidacc.ResultValue, pacc.ResultValue);
    }

    internal static readonly IdentifierPropertyAppender<r> Instance = new IdentifierPropertyAppender<r>();
  }

  /// <summary>
  /// Puts the identifier's results before the results folded from the identifier list, and ignores
  /// the Positioning argument.
  /// </summary>
  [Serializable]
  internal sealed class IdentifierIdentifierListAppender<r> : OptimizedClosures.FSharpFunc<Unit, Positioning, Folded<Identifier, IEnumerable<r>>, Folded<FSharpList<Identifier>, IEnumerable<r>>, IEnumerable<r>> {
    internal IdentifierIdentifierListAppender() {
    }

    public override IEnumerable<r> Invoke(Unit ctx, Positioning psng, Folded<Identifier, IEnumerable<r>> aidacc, Folded<FSharpList<Identifier>, IEnumerable<r>> cidsacc) {
      return SeqModule.Append(aidacc.ResultValue, cidsacc.ResultValue);
    }

    internal static readonly IdentifierIdentifierListAppender<r> Instance = new IdentifierIdentifierListAppender<r>();
  }

  /// <summary>
  /// Returns the sequence given at construction on every call, whatever the Unit argument, so a
  /// fixed sequence can be passed where an F# function from Unit is required.
  /// </summary>
  [Serializable]
  internal sealed class ConstantSequenceFunction<r> : FSharpFunc<Unit, IEnumerable<r>> {
    /// <summary>
    /// Returned as is on every call. The field is public, so a later assignment changes what
    /// following calls return.
    /// </summary>
    public IEnumerable<r> initial;

    internal ConstantSequenceFunction(IEnumerable<r> initial) {
      this.initial = initial;
    }

    public override IEnumerable<r> Invoke(Unit ctx) {
      return initial;
    }
  }

  /// <summary>
  /// Concatenates two control-change results, first before second. Appending is associative and an
  /// empty side adds nothing, so a chain of these keeps left-to-right order however it is nested.
  /// For example, [x] then [] then [y] gives x, y.
  /// </summary>
  [Serializable]
  internal sealed class ControlChangeAppender<r> : OptimizedClosures.FSharpFunc<Unit, Folded<ControlChange, IEnumerable<r>>, Folded<ControlChange, IEnumerable<r>>, IEnumerable<r>> {
    internal ControlChangeAppender() {
    }

    public override IEnumerable<r> Invoke(Unit ctx, Folded<ControlChange, IEnumerable<r>> cc1acc, Folded<ControlChange, IEnumerable<r>> cc2acc) {
      return SeqModule.Append(cc1acc.ResultValue, cc2acc.ResultValue);
    }

    internal static readonly ControlChangeAppender<r> Instance = new ControlChangeAppender<r>();
  }

  /// <summary>
  /// Passes a single control change's folded result through unchanged.
  /// </summary>
  [Serializable]
  internal sealed class ControlChangeIdentity<r> : OptimizedClosures.FSharpFunc<Unit, Folded<ControlChange, IEnumerable<r>>, IEnumerable<r>> {
    internal ControlChangeIdentity() {
    }

    public override IEnumerable<r> Invoke(Unit ctx, Folded<ControlChange, IEnumerable<r>> ccacc) {
      return ccacc.ResultValue;
    }

    internal static readonly ControlChangeIdentity<r> Instance = new ControlChangeIdentity<r>();
  }

  /// <summary>
  /// Passes a concrete action change's folded result through unchanged and drops the positions.
  /// </summary>
  [Serializable]
  internal sealed class ConcreteActionChangeIdentity<r> : OptimizedClosures.FSharpFunc<Unit, Folded<ConcreteActionChange, IEnumerable<r>>, ImmutableArray<Position>, IEnumerable<r>> {
    internal ConcreteActionChangeIdentity() {
    }

    public override IEnumerable<r> Invoke(Unit ctx, Folded<ConcreteActionChange, IEnumerable<r>> cacacc, ImmutableArray<Position> p) {
      return cacacc.ResultValue;
    }

    internal static readonly ConcreteActionChangeIdentity<r> Instance = new ConcreteActionChangeIdentity<r>();
  }

  /// <summary>
  /// Puts the identifier's results before the page action's results, and ignores the Positioning
  /// value.
  /// </summary>
  [Serializable]
  internal sealed class IdentifierPageActionAppender<r> : OptimizedClosures.FSharpFunc<Unit, Positioning, Folded<Identifier, IEnumerable<r>>, Folded<PageAction, IEnumerable<r>>, IEnumerable<r>> {
    internal IdentifierPageActionAppender() {
    }

    public override IEnumerable<r> Invoke(Unit ctx, Positioning p, Folded<Identifier, IEnumerable<r>> aidacc, Folded<PageAction, IEnumerable<r>> paacc) {
      return SeqModule.Append(aidacc.ResultValue, paacc.ResultValue);
    }

    internal static readonly IdentifierPageActionAppender<r> Instance = new IdentifierPageActionAppender<r>();
  }

  /// <summary>
  /// Same two-argument shape as IdentifierPropertyAppender and gives the same output: identifier
  /// results first, then property results.
  /// </summary>
  [Serializable]
  internal sealed class IdentifierPropertyConcatenator<r> : OptimizedClosures.FSharpFunc<Unit, Folded<Identifier, IEnumerable<r>>, Folded<Property, IEnumerable<r>>, IEnumerable<r>> {
    internal IdentifierPropertyConcatenator() {
    }

    public override IEnumerable<r> Invoke(Unit ctx, Folded<Identifier, IEnumerable<r>> aidacc, Folded<Property, IEnumerable<r>> pacc) {
      return SeqModule.Append(aidacc.ResultValue, pacc.ResultValue);
    }

    internal static readonly IdentifierPropertyConcatenator<r> Instance = new IdentifierPropertyConcatenator<r>();
  }

  /// <summary>
  /// Puts the identifier's results before those of the identifier list; psng is not used.
  /// </summary>
  [Serializable]
  internal sealed class PositionedIdentifierListAppender<r> : OptimizedClosures.FSharpFunc<Unit, Positioning, Folded<Identifier, IEnumerable<r>>, Folded<FSharpList<Identifier>, IEnumerable<r>>, IEnumerable<r>> {
    internal PositionedIdentifierListAppender() {
    }

    public override IEnumerable<r> Invoke(Unit ctx, Positioning psng, Folded<Identifier, IEnumerable<r>> aidacc, Folded<FSharpList<Identifier>, IEnumerable<r>> idsacc) {
      return SeqModule.Append(aidacc.ResultValue, idsacc.ResultValue);
    }

    internal static readonly PositionedIdentifierListAppender<r> Instance = new PositionedIdentifierListAppender<r>();
  }

  /// <summary>
  /// Returns its stored sequence on each call, like ConstantSequenceFunction.
  /// </summary>
  [Serializable]
  internal sealed class ConstantSequenceThunk2<r> : FSharpFunc<Unit, IEnumerable<r>> {
    public IEnumerable<r> initial;

    internal ConstantSequenceThunk2(IEnumerable<r> initial) {
      this.initial = initial;
    }

    public override IEnumerable<r> Invoke(Unit ctx) {
      return initial;
    }
  }

  /// <summary>
  /// Concatenates two action-change results, first before second, in the same way as
  /// ControlChangeAppender does for control changes.
  /// </summary>
  [Serializable]
  internal sealed class ActionChangeAppender<r> : OptimizedClosures.FSharpFunc<Unit, Folded<ActionChange, IEnumerable<r>>, Folded<ActionChange, IEnumerable<r>>, IEnumerable<r>> {
    internal ActionChangeAppender() {
    }

    public override IEnumerable<r> Invoke(Unit ctx, Folded<ActionChange, IEnumerable<r>> ac1acc, Folded<ActionChange, IEnumerable<r>> ac2acc) {
      return SeqModule.Append(ac1acc.ResultValue, ac2acc.ResultValue);
    }

    internal static readonly ActionChangeAppender<r> Instance = new ActionChangeAppender<r>();
  }

  /// <summary>
  /// Passes a single action change's folded result through unchanged.
  /// </summary>
  [Serializable]
  internal sealed class ActionChangeIdentity<r> : OptimizedClosures.FSharpFunc<Unit, Folded<ActionChange, IEnumerable<r>>, IEnumerable<r>> {
    internal ActionChangeIdentity() {
    }

    public override IEnumerable<r> Invoke(Unit ctx, Folded<ActionChange, IEnumerable<r>> acacc) {
      return acacc.ResultValue;
    }

    internal static readonly ActionChangeIdentity<r> Instance = new ActionChangeIdentity<r>();
  }

  /// <summary>
  /// Passes a concrete view change's folded result through unchanged and drops the positions.
  /// </summary>
  [Serializable]
  internal sealed class ConcreteViewChangeIdentity<r> : OptimizedClosures.FSharpFunc<Unit, Folded<ConcreteViewChange, IEnumerable<r>>, ImmutableArray<Position>, IEnumerable<r>> {
    internal ConcreteViewChangeIdentity() {
    }

    public override IEnumerable<r> Invoke(Unit ctx, Folded<ConcreteViewChange, IEnumerable<r>> cvcacc, ImmutableArray<Position> p) {
      return cvcacc.ResultValue;
    }

    internal static readonly ConcreteViewChangeIdentity<r> Instance = new ConcreteViewChangeIdentity<r>();
  }

  /// <summary>
  /// Takes five arguments but uses only two: the optional identifier's results come first, then the
  /// view list's results. The Positioning value and the keyword identifier do not affect the
  /// output.
  /// </summary>
  [Serializable]
  internal sealed class OptionalIdentifierViewAppender<r> : OptimizedClosures.FSharpFunc<Unit, Positioning, Folded<FSharpOption<Identifier>, IEnumerable<r>>, Folded<FSharpList<Tuple<Identifier, Property, FSharpOption<PageExtensionLayout>, ImmutableArray<Position>>>, IEnumerable<r>>, Identifier, IEnumerable<r>> {
    internal OptionalIdentifierViewAppender() {
    }

    /// <summary>
    /// The folded value for the optional identifier is always present even when the identifier
    /// itself is None, so its ResultValue can be read without an option check.
    /// </summary>
    public override IEnumerable<r> Invoke(Unit ctx, Positioning p, Folded<FSharpOption<Identifier>, IEnumerable<r>> idOptacc, Folded<FSharpList<Tuple<Identifier, Property, FSharpOption<PageExtensionLayout>, ImmutableArray<Position>>>, IEnumerable<r>> viewacc, Identifier keywordId) {
      return SeqModule.Append(idOptacc.ResultValue, viewacc.ResultValue);
    }

    internal static readonly OptionalIdentifierViewAppender<r> Instance = new OptionalIdentifierViewAppender<r>();
  }

  /// <summary>
  /// Appends the property's results after the identifier's results, with the same output as
  /// IdentifierPropertyAppender.
  /// </summary>
  [Serializable]
  internal sealed class IdentifierPropertyMerger2<r> : OptimizedClosures.FSharpFunc<Unit, Folded<Identifier, IEnumerable<r>>, Folded<Property, IEnumerable<r>>, IEnumerable<r>> {
    internal IdentifierPropertyMerger2() {
    }

    public override IEnumerable<r> Invoke(Unit ctx, Folded<Identifier, IEnumerable<r>> idacc, Folded<Property, IEnumerable<r>> pacc) {
      return SeqModule.Append(idacc.ResultValue, pacc.ResultValue);
    }

    internal static readonly IdentifierPropertyMerger2<r> Instance = new IdentifierPropertyMerger2<r>();
  }

  [Serializable]
  internal sealed partial class IdentifierViewJoiner<r> : OptimizedClosures.FSharpFunc<Unit, Positioning, Folded<FSharpOption<Identifier>, IEnumerable<r>>, Folded<FSharpList<Identifier>, IEnumerable<r>>, Identifier, IEnumerable<r>> {
    internal IdentifierViewJoiner() {
    }
  }
}
