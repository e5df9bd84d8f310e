/*
 * Supplies the per-node handlers of a fold over syntax trees, each an F# closure object whose
 * result is the F# unit value. Each handler either ignores its inputs and returns null, which is
 * how compiled F# code represents unit, or returns the ResultValue of one accumulator argument. In
 * the second case, folding a node yields the unit carried by the chosen child. Stateless handlers
 * are shared through a static readonly Instance created once per constructed TContext type, while
 * the two stateful classes hold captured arguments for a later call. Deriving from
 * OptimizedClosures lets callers pass several arguments in one Invoke rather than one at a time.
 */
using System;
using System.Collections.Immutable;
using Microsoft.FSharp.Collections;
using Microsoft.FSharp.Core;
using Vallavan.Syntax;

namespace Vallavan.Folder {
  public static partial class SuperCombiner {
    /// <summary>
    /// Holds six values captured before a type declaration's positions are supplied, acting as a
    /// one-argument function over those positions; the public fields keep the captured state
    /// reachable by serialization.
    /// </summary>
    [Serializable]
    internal sealed class PositionContinuation<TContext> : FSharpFunc<ImmutableArray<Position>, Unit> {
      public TypeDeclarationBuilder2<TContext> Owner;
      public TContext ctx;
      public Folded<FSharpList<Annotation>, Unit> annosacc;
      public Identifier id;
      public Folded<TypeDefinition, Unit> tacc;
      public VariableScope scope;

      /// <summary>
      /// Stores each argument unchanged; nothing is checked, so null values are kept as given.
      /// </summary>
      internal PositionContinuation(TypeDeclarationBuilder2<TContext> owner, TContext ctx, Folded<FSharpList<Annotation>, Unit> annosacc, Identifier id, Folded<TypeDefinition, Unit> tacc, VariableScope scope) {
        Owner = owner;
        this.ctx = ctx;
        this.annosacc = annosacc;
        this.id = id;
        this.tacc = tacc;
        this.scope = scope;
      }

      /// <summary>
      /// Returns unit regardless of the captured fields or p; a default ImmutableArray is accepted
      /// because p is never read.
      /// </summary>
      public override Unit Invoke(ImmutableArray<Position> p) {
        return null;
      }
    }

    /// <summary>
    /// Handles a variable declaration with an optional access modifier by passing through the
    /// folded declaration's result.
    /// </summary>
    [Serializable]
    internal sealed class VariableAccumulatorSelector<TContext> : OptimizedClosures.FSharpFunc<TContext, FSharpOption<VariableAccessModifier>, Folded<VariableDeclaration, Unit>, ImmutableArray<Position>, Unit> {
      internal VariableAccumulatorSelector() {
      }

      /// <summary>
      /// Only vacc is read; ctx, the modifier and the positions have no effect, so for Some or None
      /// the output is vacc.ResultValue.
      /// </summary>
      public override Unit Invoke(TContext ctx, FSharpOption<VariableAccessModifier> vam, Folded<VariableDeclaration, Unit> vacc, ImmutableArray<Position> p) {
        return vacc.ResultValue;
      }

      /// <summary>
      /// A static field in a generic class is separate per type argument, so TContext of int and of
      /// string each get their own single instance; sharing one is possible because the class has
      /// no fields.
      /// </summary>
      internal static readonly VariableAccumulatorSelector<TContext> Instance = new VariableAccumulatorSelector<TContext>();
    }

    /// <summary>
    /// Combines a variable declaration group with the folded list of groups, yielding unit without
    /// reading either accumulator.
    /// </summary>
    [Serializable]
    internal sealed class VariableDeclarationsCombiner<TContext> : OptimizedClosures.FSharpFunc<TContext, Folded<VariableDeclarations, Unit>, Folded<FSharpList<VariableDeclarations>, Unit>, Unit> {
      internal VariableDeclarationsCombiner() {
      }

      /// <summary>
      /// Neither vdsacc nor vdssacc is dereferenced, so null inputs raise no exception here.
      /// </summary>
      public override Unit Invoke(TContext ctx, Folded<VariableDeclarations, Unit> vdsacc, Folded<FSharpList<VariableDeclarations>, Unit> vdssacc) {
        return null;
      }

      internal static readonly VariableDeclarationsCombiner<TContext> Instance = new VariableDeclarationsCombiner<TContext>();
    }

    /// <summary>
    /// Maps a context alone to unit.
    /// </summary>
    [Serializable]
    internal sealed class ContextVoidFunction<TContext> : FSharpFunc<TContext, Unit> {
      internal ContextVoidFunction() {
      }

      /// <summary>
      /// ctx is ignored; the result is null, the unit value.
      /// </summary>
      public override Unit Invoke(TContext ctx) {
        return null;
      }

      internal static readonly ContextVoidFunction<TContext> Instance = new ContextVoidFunction<TContext>();
    }

    /// <summary>
    /// Pairs two folded parameter declarations with their positions and yields unit.
    /// </summary>
    [Serializable]
    internal sealed class ParameterDeclarationCombiner<TContext> : OptimizedClosures.FSharpFunc<TContext, Folded<ParameterDeclaration, Unit>, Folded<ParameterDeclaration, Unit>, ImmutableArray<Position>, Unit> {
      internal ParameterDeclarationCombiner() {
      }

      /// <summary>
      /// Nothing is read from d1acc, d2acc or p, so swapping the two parameters does not change the
      /// result.
      /// </summary>
      public override Unit Invoke(TContext ctx, Folded<ParameterDeclaration, Unit> d1acc, Folded<ParameterDeclaration, Unit> d2acc, ImmutableArray<Position> p) {
        return null;
      }

      internal static readonly ParameterDeclarationCombiner<TContext> Instance = new ParameterDeclarationCombiner<TContext>();
    }

    /// <summary>
    /// Handles a single parameter by passing through the result folded from its type.
    /// </summary>
    [Serializable]
    internal sealed class ParameterEvaluationSelector<TContext> : OptimizedClosures.FSharpFunc<TContext, ParameterEvaluation, Identifier, Folded<TypeDefinition, Unit>, ImmutableArray<Position>, Unit> {
      internal ParameterEvaluationSelector() {
      }

      /// <summary>
      /// Only tacc is read; pe and id are ignored, so two parameters differing just in those give
      /// the same unit.
      /// </summary>
      public override Unit Invoke(TContext ctx, ParameterEvaluation pe, Identifier id, Folded<TypeDefinition, Unit> tacc, ImmutableArray<Position> p) {
        return tacc.ResultValue;
      }

      internal static readonly ParameterEvaluationSelector<TContext> Instance = new ParameterEvaluationSelector<TContext>();
    }

    /// <summary>
    /// Combines a statement with its optional variable declarations, returning unit whether vacc is
    /// Some or None.
    /// </summary>
    [Serializable]
    internal sealed class StatementCombiner<TContext> : OptimizedClosures.FSharpFunc<TContext, FSharpOption<Folded<VariableDeclarations, Unit>>, Folded<Statement, Unit>, ImmutableArray<Position>, Unit> {
      internal StatementCombiner() {
      }

      /// <summary>
      /// The option is not matched, so neither case needs a value inside it.
      /// </summary>
      public override Unit Invoke(TContext ctx, FSharpOption<Folded<VariableDeclarations, Unit>> vacc, Folded<Statement, Unit> sacc, ImmutableArray<Position> p) {
        return null;
      }

      internal static readonly StatementCombiner<TContext> Instance = new StatementCombiner<TContext>();
    }

    /// <summary>
    /// Handles an optionally named type definition by passing through the type's folded result.
    /// </summary>
    [Serializable]
    internal sealed class OptionalIdentifierSelector<TContext> : OptimizedClosures.FSharpFunc<TContext, FSharpOption<Identifier>, Folded<TypeDefinition, Unit>, Unit> {
      internal OptionalIdentifierSelector() {
      }

      /// <summary>
      /// idOpt is ignored, so a None name and a Some name fold to the same tdacc.ResultValue.
      /// </summary>
      public override Unit Invoke(TContext ctx, FSharpOption<Identifier> idOpt, Folded<TypeDefinition, Unit> tdacc) {
        return tdacc.ResultValue;
      }

      internal static readonly OptionalIdentifierSelector<TContext> Instance = new OptionalIdentifierSelector<TContext>();
    }

    /// <summary>
    /// Takes the first five of a procedure header's seven arguments and returns a closure for the
    /// return type and positions; OptimizedClosures in FSharp.Core takes at most five arguments per
    /// Invoke, so the full shape is split across two objects.
    /// </summary>
    [Serializable]
    internal sealed class ProcedureHeaderBuilder<TContext> : OptimizedClosures.FSharpFunc<TContext, Folded<FSharpList<Annotation>, Unit>, ProcedureScope, Identifier, Folded<ParameterDeclaration, Unit>, FSharpFunc<Folded<FSharpOption<ReturnType>, Unit>, FSharpFunc<ImmutableArray<Position>, Unit>>> {
      internal ProcedureHeaderBuilder() {
      }

      /// <summary>
      /// Allocates a new completer on every call, because unlike this shared instance the result
      /// must carry these five arguments.
      /// </summary>
      public override FSharpFunc<Folded<FSharpOption<ReturnType>, Unit>, FSharpFunc<ImmutableArray<Position>, Unit>> Invoke(TContext ctx, Folded<FSharpList<Annotation>, Unit> annoacc, ProcedureScope ps, Identifier id, Folded<ParameterDeclaration, Unit> pdacc) {
        // Passing this as owner links the completer back to the shared builder instance.
        return new ProcedureReturnTypeCompleter<TContext>(this, ctx, annoacc, ps, id, pdacc);
      }

      internal static readonly ProcedureHeaderBuilder<TContext> Instance = new ProcedureHeaderBuilder<TContext>();
    }

    /// <summary>
    /// Holds the five header parts captured by ProcedureHeaderBuilder until the return type and
    /// positions arrive in a second Invoke.
    /// </summary>
    [Serializable]
    internal sealed class ProcedureReturnTypeCompleter<TContext> : OptimizedClosures.FSharpFunc<Folded<FSharpOption<ReturnType>, Unit>, ImmutableArray<Position>, Unit> {
      public ProcedureHeaderBuilder<TContext> Owner;
      public TContext ctx;
      public Folded<FSharpList<Annotation>, Unit> annoacc;
      public ProcedureScope Scope;
      public Identifier id;
      public Folded<ParameterDeclaration, Unit> pdacc;

      internal ProcedureReturnTypeCompleter(ProcedureHeaderBuilder<TContext> owner, TContext ctx, Folded<FSharpList<Annotation>, Unit> annoacc, ProcedureScope ps, Identifier id, Folded<ParameterDeclaration, Unit> pdacc) {
        Owner = owner;
        this.ctx = ctx;
        this.annoacc = annoacc;
        Scope = ps;
        this.id = id;
        this.pdacc = pdacc;
      }

      /// <summary>
      /// Finishes the header fold by returning unit; neither the captured fields nor the two new
      /// arguments are read.
      /// </summary>
      public override Unit Invoke(Folded<FSharpOption<ReturnType>, Unit> rtoacc, ImmutableArray<Position> p) {
        return null;
      }
    }

    /// <summary>
    /// Another context-only handler yielding unit, with the same behavior as ContextVoidFunction.
    /// </summary>
    [Serializable]
    internal sealed class ContextUnitThunk<TContext> : FSharpFunc<TContext, Unit> {
      internal ContextUnitThunk() {
      }

      public override Unit Invoke(TContext ctx) {
        return null;
      }

      internal static readonly ContextUnitThunk<TContext> Instance = new ContextUnitThunk<TContext>();
    }

    /// <summary>
    /// Merges two folded procedure declarations into unit.
    /// </summary>
    [Serializable]
    internal sealed class ProcedureDeclarationCombiner<TContext> : OptimizedClosures.FSharpFunc<TContext, Folded<ProcedureDeclaration, Unit>, Folded<ProcedureDeclaration, Unit>, Unit> {
      internal ProcedureDeclarationCombiner() {
      }

      public override Unit Invoke(TContext ctx, Folded<ProcedureDeclaration, Unit> pd1acc, Folded<ProcedureDeclaration, Unit> pd2acc) {
        return null;
      }

      internal static readonly ProcedureDeclarationCombiner<TContext> Instance = new ProcedureDeclarationCombiner<TContext>();
    }

    /// <summary>
    /// Folds a whole procedure from its node, its header tuple accumulator, an optional body
    /// accumulator and positions.
    /// </summary>
    [Serializable]
    internal sealed class ProcedureTupleCombiner<TContext> : OptimizedClosures.FSharpFunc<TContext, ProcedureDeclaration, Folded<Tuple<FSharpList<Annotation>, ProcedureScope, Identifier, ParameterDeclaration, FSharpOption<ReturnType>, ImmutableArray<Position>>, Unit>, FSharpOption<Folded<Tuple<FSharpOption<VariableDeclarations>, Statement, ImmutableArray<Position>>, Unit>>, ImmutableArray<Position>, Unit> {
      internal ProcedureTupleCombiner() {
      }

      public override Unit Invoke(TContext ctx, ProcedureDeclaration node, Folded<Tuple<FSharpList<Annotation>, ProcedureScope, Identifier, ParameterDeclaration, FSharpOption<ReturnType>, ImmutableArray<Position>>, Unit> phacc, FSharpOption<Folded<Tuple<FSharpOption<VariableDeclarations>, Statement, ImmutableArray<Position>>, Unit>> pbacc, ImmutableArray<Position> p) {
        // The discard still evaluates phacc.ResultValue, so any work or exception in that getter
        // happens before unit is returned; pbacc being None or Some makes no difference.
        _ = phacc.ResultValue;
        return null;
      }

      internal static readonly ProcedureTupleCombiner<TContext> Instance = new ProcedureTupleCombiner<TContext>();
    }

    /// <summary>
    /// Folds one parameter declaration from its annotations, identifier, a nested parameter
    /// declaration accumulator and positions, giving unit.
    /// </summary>
    [Serializable]
    internal sealed class ParameterDeclarationBuilder<TContext> : OptimizedClosures.FSharpFunc<TContext, Folded<FSharpList<Annotation>, Unit>, Identifier, Folded<ParameterDeclaration, Unit>, ImmutableArray<Position>, Unit> {
      internal ParameterDeclarationBuilder() {
      }

      public override Unit Invoke(TContext ctx, Folded<FSharpList<Annotation>, Unit> annosacc, Identifier id, Folded<ParameterDeclaration, Unit> pdacc, ImmutableArray<Position> p) {
        return null;
      }

      internal static readonly ParameterDeclarationBuilder<TContext> Instance = new ParameterDeclarationBuilder<TContext>();
    }

    /// <summary>
    /// Context-only handler yielding unit, behaving the same as ContextVoidFunction and
    /// ContextUnitThunk.
    /// </summary>
    [Serializable]
    internal sealed class ContextActionThunk<TContext> : FSharpFunc<TContext, Unit> {
      internal ContextActionThunk() {
      }

      public override Unit Invoke(TContext ctx) {
        return null;
      }

      internal static readonly ContextActionThunk<TContext> Instance = new ContextActionThunk<TContext>();
    }

    /// <summary>
    /// Merges two folded event declarations into unit.
    /// </summary>
    [Serializable]
    internal sealed class EventDeclarationCombiner<TContext> : OptimizedClosures.FSharpFunc<TContext, Folded<EventDeclaration, Unit>, Folded<EventDeclaration, Unit>, Unit> {
      internal EventDeclarationCombiner() {
      }

      public override Unit Invoke(TContext ctx, Folded<EventDeclaration, Unit> ed1acc, Folded<EventDeclaration, Unit> ed2acc) {
        return null;
      }

      internal static readonly EventDeclarationCombiner<TContext> Instance = new EventDeclarationCombiner<TContext>();
    }

    /// <summary>
    /// Folds an event by passing through the result of its header accumulator, a tuple of
    /// annotations, identifier, parameters and positions.
    /// </summary>
    [Serializable]
    internal sealed class EventHeaderSelector<TContext> : OptimizedClosures.FSharpFunc<TContext, Folded<Tuple<FSharpList<Annotation>, Identifier, ParameterDeclaration, ImmutableArray<Position>>, Unit>, Unit> {
      internal EventHeaderSelector() {
      }

      /// <summary>
      /// Only ehacc is used, so the event's result equals its header's result.
      /// </summary>
      public override Unit Invoke(TContext ctx, Folded<Tuple<FSharpList<Annotation>, Identifier, ParameterDeclaration, ImmutableArray<Position>>, Unit> ehacc) {
        return ehacc.ResultValue;
      }

      internal static readonly EventHeaderSelector<TContext> Instance = new EventHeaderSelector<TContext>();
    }

    /// <summary>
    /// Joins the variable, procedure and event accumulators of a declaration section into unit
    /// without reading any of them.
    /// </summary>
    [Serializable]
    internal sealed class DeclarationMerger<TContext> : OptimizedClosures.FSharpFunc<TContext, Folded<FSharpList<VariableDeclarations>, Unit>, Folded<ProcedureDeclaration, Unit>, Folded<EventDeclaration, Unit>, ImmutableArray<Position>, Unit> {
      internal DeclarationMerger() {
      }

      public override Unit Invoke(TContext ctx, Folded<FSharpList<VariableDeclarations>, Unit> vdsacc, Folded<ProcedureDeclaration, Unit> pdacc, Folded<EventDeclaration, Unit> edacc, ImmutableArray<Position> p) {
        return null;
      }

      internal static readonly DeclarationMerger<TContext> Instance = new DeclarationMerger<TContext>();
    }

    /// <summary>
    /// Handles a type definition built on a qualified name by passing through the name's folded
    /// result.
    /// </summary>
    [Serializable]
    internal sealed class QualifiedNameSelector3<TContext> : OptimizedClosures.FSharpFunc<TContext, TypeDefinition, Folded<QualifiedName, Unit>, ImmutableArray<Position>, Unit> {
      internal QualifiedNameSelector3() {
      }

      /// <summary>
      /// td and p are ignored, so only qnacc decides the output.
      /// </summary>
      public override Unit Invoke(TContext ctx, TypeDefinition td, Folded<QualifiedName, Unit> qnacc, ImmutableArray<Position> p) {
        return qnacc.ResultValue;
      }

      internal static readonly QualifiedNameSelector3<TContext> Instance = new QualifiedNameSelector3<TContext>();
    }

    /// <summary>
    /// Handles a type listing optional identifiers by passing through the result folded over that
    /// list.
    /// </summary>
    [Serializable]
    internal sealed class EnumValuesSelector<TContext> : OptimizedClosures.FSharpFunc<TContext, TypeDefinition, Folded<FSharpList<FSharpOption<Identifier>>, Unit>, ImmutableArray<Position>, Unit> {
      internal EnumValuesSelector() {
      }

      /// <summary>
      /// td is ignored, so an empty list accumulator and a long one each give whatever their own
      /// ResultValue holds.
      /// </summary>
      public override Unit Invoke(TContext ctx, TypeDefinition td, Folded<FSharpList<FSharpOption<Identifier>>, Unit> valuesacc, ImmutableArray<Position> p) {
        return valuesacc.ResultValue;
      }

      internal static readonly EnumValuesSelector<TContext> Instance = new EnumValuesSelector<TContext>();
    }

    /// <summary>
    /// Maps an option value to unit without inspecting it.
    /// </summary>
    [Serializable]
    internal sealed class OptionValueHandler2<TContext> : OptimizedClosures.FSharpFunc<TContext, OptionValue, Unit> {
      internal OptionValueHandler2() {
      }

      public override Unit Invoke(TContext ctx, OptionValue ov) {
        return null;
      }

      internal static readonly OptionValueHandler2<TContext> Instance = new OptionValueHandler2<TContext>();
    }

    /// <summary>
    /// Combines one folded optional identifier with the folded list of them, yielding unit without
    /// reading either.
    /// </summary>
    [Serializable]
    internal sealed class OptionalIdentifierListBuilder<TContext> : OptimizedClosures.FSharpFunc<TContext, Folded<FSharpOption<Identifier>, Unit>, Folded<FSharpList<FSharpOption<Identifier>>, Unit>, Unit> {
      internal OptionalIdentifierListBuilder() {
      }

      public override Unit Invoke(TContext ctx, Folded<FSharpOption<Identifier>, Unit> idacc, Folded<FSharpList<FSharpOption<Identifier>>, Unit> idsacc) {
        return null;
      }

      internal static readonly OptionalIdentifierListBuilder<TContext> Instance = new OptionalIdentifierListBuilder<TContext>();
    }

    /// <summary>
    /// Handles an array type by passing through the element type's folded result.
    /// </summary>
    [Serializable]
    internal sealed class ArrayRankSelector<TContext> : OptimizedClosures.FSharpFunc<TContext, TypeDefinition, FSharpList<int>, Folded<TypeDefinition, Unit>, ImmutableArray<Position>, Unit> {
      internal ArrayRankSelector() {
      }

      /// <summary>
      /// dimensions is ignored: a list of 2 and 3 and an empty list both give tdacc.ResultValue.
      /// </summary>
      public override Unit Invoke(TContext ctx, TypeDefinition td, FSharpList<int> dimensions, Folded<TypeDefinition, Unit> tdacc, ImmutableArray<Position> p) {
        return tdacc.ResultValue;
      }

      internal static readonly ArrayRankSelector<TContext> Instance = new ArrayRankSelector<TContext>();
    }

    /// <summary>
    /// Combines the key and value type accumulators of a two-type definition into unit, reading
    /// neither.
    /// </summary>
    [Serializable]
    internal sealed class DictionaryTypeCombiner<TContext> : OptimizedClosures.FSharpFunc<TContext, TypeDefinition, Folded<TypeDefinition, Unit>, Folded<TypeDefinition, Unit>, ImmutableArray<Position>, Unit> {
      internal DictionaryTypeCombiner() {
      }

      public override Unit Invoke(TContext ctx, TypeDefinition td, Folded<TypeDefinition, Unit> keyacc, Folded<TypeDefinition, Unit> valueacc, ImmutableArray<Position> p) {
        return null;
      }

      internal static readonly DictionaryTypeCombiner<TContext> Instance = new DictionaryTypeCombiner<TContext>();
    }

    /// <summary>
    /// Handles a type with one element type by passing through that element's folded result.
    /// </summary>
    [Serializable]
    internal sealed class ElementTypeSelector<TContext> : OptimizedClosures.FSharpFunc<TContext, TypeDefinition, Folded<TypeDefinition, Unit>, ImmutableArray<Position>, Unit> {
      internal ElementTypeSelector() {
      }

      public override Unit Invoke(TContext ctx, TypeDefinition td, Folded<TypeDefinition, Unit> eacc, ImmutableArray<Position> p) {
        return eacc.ResultValue;
      }

      internal static readonly ElementTypeSelector<TContext> Instance = new ElementTypeSelector<TContext>();
    }

    /// <summary>
    /// Maps a type definition alone to unit without reading it.
    /// </summary>
    [Serializable]
    internal sealed class TypeDefinitionHandler<TContext> : OptimizedClosures.FSharpFunc<TContext, TypeDefinition, Unit> {
      internal TypeDefinitionHandler() {
      }

      public override Unit Invoke(TContext ctx, TypeDefinition td) {
        return null;
      }

      internal static readonly TypeDefinitionHandler<TContext> Instance = new TypeDefinitionHandler<TContext>();
    }
  }
}
