/*
 * Supplies the combining functions for a fold over the syntax tree in which every node's
 * accumulated result is a sequence of r. Leaf cases are thunks that ignore their arguments and
 * return a sequence captured at construction. Composite cases read the ResultValue of the child
 * Folded accumulators and join them in a fixed order with SeqModule.Append, which only enumerates
 * its inputs when the result is enumerated. Most stateless combiners are shared through a static
 * Instance per c and r pair. The two curried builders capture their first arguments in a closure,
 * which is then applied to the remaining arguments to finish the combination.
 */
namespace Vallavan.Folder {
  using System;
  using System.Diagnostics;
  using Microsoft.FSharp.Core;
  using Microsoft.FSharp.Collections;
  using System.Collections.Generic;
  using System.Collections.Immutable;
  using Vallavan.Syntax;

  /// <summary>Represents the combining functions to an accumulated result of a fold.</summary>
  public static partial class SuperCombiner
  {
  /// <summary>
  /// Leaf combiner for nodes that carry text and positions. It ignores the context, the text and
  /// the positions, and hands back the same captured sequence object on every call.
  /// </summary>
  [Serializable()]
  internal sealed class ConstantSequenceWithTextFunc<c, r> : OptimizedClosures.FSharpFunc<c, string, ImmutableArray<Position>, IEnumerable<r>>
  {
    /// <summary>
    /// The sequence every Invoke returns. It is public and mutable, so assigning it changes what
    /// later calls on this instance yield.
    /// </summary>
    [DebuggerBrowsable(DebuggerBrowsableState.Never)]
    public IEnumerable<r> initial;
    internal ConstantSequenceWithTextFunc(IEnumerable<r> initial) : base()
{
  this.initial = initial;
}
    public override IEnumerable<r> Invoke(c ctx, string s, ImmutableArray<Position> p) => this.initial;
  }
  /// <summary>
  /// Same constant behaviour as the text variant, for nodes that carry only positions.
  /// </summary>
  [Serializable()]
  internal sealed class ConstantSequenceWithPositionsFunc<c, r> : OptimizedClosures.FSharpFunc<c, ImmutableArray<Position>, IEnumerable<r>>
  {
    [DebuggerBrowsable(DebuggerBrowsableState.Never)]
    public IEnumerable<r> initial;
    internal ConstantSequenceWithPositionsFunc(IEnumerable<r> initial) : base()
{
  this.initial = initial;
}
    public override IEnumerable<r> Invoke(c ctx, ImmutableArray<Position> p) => this.initial;
  }
  /// <summary>
  /// Context-only thunk: any context value yields the captured sequence unchanged.
  /// </summary>
  [Serializable()]
  internal sealed class ConstantSequenceFunc2<c, r> : FSharpFunc<c, IEnumerable<r>>
  {
    [DebuggerBrowsable(DebuggerBrowsableState.Never)]
    public IEnumerable<r> initial;
    internal ConstantSequenceFunc2(IEnumerable<r> initial) : base()
{
  this.initial = initial;
}
    public override IEnumerable<r> Invoke(c ctx) => this.initial;
  }
  /// <summary>
  /// Combines the folded results of two variable declaration and scope pairs.
  /// </summary>
  [Serializable()]
  internal sealed class AppendVariableScopeSequences<c, r> : OptimizedClosures.FSharpFunc<c, Folded<System.Tuple<VariableDeclaration, VariableScope>, IEnumerable<r>>, Folded<System.Tuple<VariableDeclaration, VariableScope>, IEnumerable<r>>, IEnumerable<r>>
  {
    internal AppendVariableScopeSequences() : base()
{
}
    /// <summary>
    /// The first pair's items come first. If d1acc yields [a] and d2acc yields [b], the result
    /// enumerates a then b.
    /// </summary>
    public override IEnumerable<r> Invoke(c ctx, Folded<System.Tuple<VariableDeclaration, VariableScope>, IEnumerable<r>> d1acc, Folded<System.Tuple<VariableDeclaration, VariableScope>, IEnumerable<r>> d2acc) => SeqModule.Append<r>(d1acc.ResultValue, d2acc.ResultValue);
    /// <summary>
    /// The class has no fields, so one shared instance per c and r pair serves every call.
    /// </summary>
    internal static readonly AppendVariableScopeSequences<c, r> Instance = new AppendVariableScopeSequences<c, r>();
  }
  /// <summary>
  /// First stage of a curried combiner. It takes context, annotations, identifier, type and scope,
  /// and returns a function that still needs the positions.
  /// </summary>
  [Serializable()]
  internal sealed class AnnotatedTypeBuilder<c, r> : OptimizedClosures.FSharpFunc<c, Folded<FSharpList<Annotation>, IEnumerable<r>>, Identifier, Folded<TypeDefinition, IEnumerable<r>>, VariableScope, FSharpFunc<ImmutableArray<Position>, IEnumerable<r>>>
  {
    internal AnnotatedTypeBuilder() : base()
{
}
    [System.Diagnostics.DebuggerNonUserCodeAttribute()]
    public override FSharpFunc<ImmutableArray<Position>, IEnumerable<r>> Invoke(c ctx, Folded<FSharpList<Annotation>, IEnumerable<r>> annosacc, Identifier id, Folded<TypeDefinition, IEnumerable<r>> tacc, VariableScope scope) => new AnnotatedTypeClosure2<c, r>(this, ctx, annosacc, id, tacc, scope);
    internal static readonly AnnotatedTypeBuilder<c, r> Instance = new AnnotatedTypeBuilder<c, r>();
  }
  /// <summary>
  /// Second stage of AnnotatedTypeBuilder. It holds the captured arguments until the positions
  /// arrive.
  /// </summary>
  [Serializable()]
  internal sealed class AnnotatedTypeClosure2<c, r> : FSharpFunc<ImmutableArray<Position>, IEnumerable<r>>
  {
    [DebuggerBrowsable(DebuggerBrowsableState.Never)]
    public AnnotatedTypeBuilder<c, r> Binder;
    public c ctx;
    public Folded<FSharpList<Annotation>, IEnumerable<r>> annosacc;
    public Identifier id;
    public Folded<TypeDefinition, IEnumerable<r>> tacc;
    public VariableScope scope;
    internal AnnotatedTypeClosure2(
      AnnotatedTypeBuilder<c, r> binder,
      c ctx,
      Folded<FSharpList<Annotation>, IEnumerable<r>> annosacc,
      Identifier id,
      Folded<TypeDefinition, IEnumerable<r>> tacc,
      VariableScope scope
    ) : base()
{
  this.Binder = binder;
  this.ctx = ctx;
  this.annosacc = annosacc;
  this.id = id;
  this.tacc = tacc;
  this.scope = scope;
}
    /// <summary>
    /// Only the annotations and type results are used: annotations come first, then the type's
    /// items. The identifier, scope, context and positions stored here do not affect the output.
    /// </summary>
    public override IEnumerable<r> Invoke(ImmutableArray<Position> p) { return SeqModule.Append<r>(this.annosacc.ResultValue, this.tacc.ResultValue);}
  }
  /// <summary>
  /// Passes through the declaration's folded result. The optional access modifier, the context and
  /// the positions add nothing, whether the modifier is present or not.
  /// </summary>
  [Serializable()]
  internal sealed class VariableAccessSelector2<c, r> : OptimizedClosures.FSharpFunc<c, FSharpOption<VariableAccessModifier>, Folded<VariableDeclaration, IEnumerable<r>>, ImmutableArray<Position>, IEnumerable<r>>
  {
    internal VariableAccessSelector2() : base()
{
}
    public override IEnumerable<r> Invoke(c ctx, FSharpOption<VariableAccessModifier> vam, Folded<VariableDeclaration, IEnumerable<r>> vacc, ImmutableArray<Position> p) => vacc.ResultValue;
    internal static readonly VariableAccessSelector2<c, r> Instance = new VariableAccessSelector2<c, r>();
  }
  /// <summary>
  /// Joins a single declarations group with the folded result of the following list, keeping the
  /// head group's items in front.
  /// </summary>
  [Serializable()]
  internal sealed class VariableDeclarationsAppender<c, r> : OptimizedClosures.FSharpFunc<c, Folded<VariableDeclarations, IEnumerable<r>>, Folded<FSharpList<VariableDeclarations>, IEnumerable<r>>, IEnumerable<r>>
  {
    internal VariableDeclarationsAppender() : base()
{
}
    public override IEnumerable<r> Invoke(c ctx, Folded<VariableDeclarations, IEnumerable<r>> vdsacc, Folded<FSharpList<VariableDeclarations>, IEnumerable<r>> vdssacc) => SeqModule.Append<r>(vdsacc.ResultValue, vdssacc.ResultValue);
    internal static readonly VariableDeclarationsAppender<c, r> Instance = new VariableDeclarationsAppender<c, r>();
  }
  /// <summary>
  /// Context-only thunk returning the sequence supplied at construction.
  /// </summary>
  [Serializable()]
  internal sealed class InitialSequenceThunk2<c, r> : FSharpFunc<c, IEnumerable<r>>
  {
    [DebuggerBrowsable(DebuggerBrowsableState.Never)]
    public IEnumerable<r> initial;
    internal InitialSequenceThunk2(IEnumerable<r> initial) : base()
{
  this.initial = initial;
}
    public override IEnumerable<r> Invoke(c ctx) => this.initial;
  }
  /// <summary>
  /// Joins two parameter declaration results in argument order and ignores the positions.
  /// </summary>
  [Serializable()]
  internal sealed class ParameterDeclarationAppender<c, r> : OptimizedClosures.FSharpFunc<c, Folded<ParameterDeclaration, IEnumerable<r>>, Folded<ParameterDeclaration, IEnumerable<r>>, ImmutableArray<Position>, IEnumerable<r>>
  {
    internal ParameterDeclarationAppender() : base()
{
}
    public override IEnumerable<r> Invoke(c ctx, Folded<ParameterDeclaration, IEnumerable<r>> d1acc, Folded<ParameterDeclaration, IEnumerable<r>> d2acc, ImmutableArray<Position> p) => SeqModule.Append<r>(d1acc.ResultValue, d2acc.ResultValue);
    internal static readonly ParameterDeclarationAppender<c, r> Instance = new ParameterDeclarationAppender<c, r>();
  }
  /// <summary>
  /// Only the parameter's type contributes items. The evaluation kind and the identifier are
  /// discarded.
  /// </summary>
  [Serializable()]
  internal sealed class ParameterEvaluationSelector2<c, r> : OptimizedClosures.FSharpFunc<c, ParameterEvaluation, Identifier, Folded<TypeDefinition, IEnumerable<r>>, ImmutableArray<Position>, IEnumerable<r>>
  {
    internal ParameterEvaluationSelector2() : base()
{
}
    public override IEnumerable<r> Invoke(c ctx, ParameterEvaluation pe, Identifier id, Folded<TypeDefinition, IEnumerable<r>> tacc, ImmutableArray<Position> p) => tacc.ResultValue;
    internal static readonly ParameterEvaluationSelector2<c, r> Instance = new ParameterEvaluationSelector2<c, r>();
  }
  /// <summary>
  /// Combines a statement block from an optional variable section and a statement, with a captured
  /// sequence placed in front of both.
  /// </summary>
  [Serializable()]
  internal sealed class StatementBlockAppender<c, r> : OptimizedClosures.FSharpFunc<c, FSharpOption<Folded<VariableDeclarations, IEnumerable<r>>>, Folded<Statement, IEnumerable<r>>, ImmutableArray<Position>, IEnumerable<r>>
  {
    [DebuggerBrowsable(DebuggerBrowsableState.Never)]
    public IEnumerable<r> initial;
    internal StatementBlockAppender(IEnumerable<r> initial) : base()
{
  this.initial = initial;
}
    /// <summary>
    /// An F# None option is represented as null, hence the reference check. With None the result is
    /// initial followed by the statement's items; with Some v it is initial, then v's items, then
    /// the statement's items.
    /// </summary>
    public override IEnumerable<r> Invoke(c ctx, FSharpOption<Folded<VariableDeclarations, IEnumerable<r>>> vacc, Folded<Statement, IEnumerable<r>> sacc, ImmutableArray<Position> p) => SeqModule.Append<r>((object)vacc == null ? this.initial : SeqModule.Append<r>(this.initial, vacc.Value.ResultValue), sacc.ResultValue);
  }
  /// <summary>
  /// Passes through the type definition's result regardless of whether an identifier is present.
  /// </summary>
  [Serializable()]
  internal sealed class OptionalIdentifierSelector2<c, r> : OptimizedClosures.FSharpFunc<c, FSharpOption<Identifier>, Folded<TypeDefinition, IEnumerable<r>>, IEnumerable<r>>
  {
    internal OptionalIdentifierSelector2() : base()
{
}
    public override IEnumerable<r> Invoke(c ctx, FSharpOption<Identifier> idOpt, Folded<TypeDefinition, IEnumerable<r>> tdacc) => tdacc.ResultValue;
    internal static readonly OptionalIdentifierSelector2<c, r> Instance = new OptionalIdentifierSelector2<c, r>();
  }
  /// <summary>
  /// First stage of a three-step curried combiner. It takes context, annotations, procedure scope,
  /// identifier and parameters, and leaves the return type and positions for later.
  /// </summary>
  [Serializable()]
  internal sealed class ProcedureHeaderBuilder2<c, r> : OptimizedClosures.FSharpFunc<c, Folded<FSharpList<Annotation>, IEnumerable<r>>, ProcedureScope, Identifier, Folded<ParameterDeclaration, IEnumerable<r>>, FSharpFunc<Folded<FSharpOption<ReturnType>, IEnumerable<r>>, FSharpFunc<ImmutableArray<Position>, IEnumerable<r>>>>
  {
    internal ProcedureHeaderBuilder2() : base()
{
}
    [System.Diagnostics.DebuggerNonUserCodeAttribute()]
    public override FSharpFunc<Folded<FSharpOption<ReturnType>, IEnumerable<r>>, FSharpFunc<ImmutableArray<Position>, IEnumerable<r>>> Invoke(c ctx, Folded<FSharpList<Annotation>, IEnumerable<r>> annoacc, ProcedureScope ps, Identifier id, Folded<ParameterDeclaration, IEnumerable<r>> pdacc) => new ProcedureBodyClosure<c, r>(this, ctx, annoacc, ps, id, pdacc);
    internal static readonly ProcedureHeaderBuilder2<c, r> Instance = new ProcedureHeaderBuilder2<c, r>();
  }
  /// <summary>
  /// Two-argument continuation of ProcedureHeaderBuilder2. It receives the folded optional return
  /// type and the positions together.
  /// </summary>
  [Serializable()]
  internal sealed class ProcedureBodyClosure<c, r> : OptimizedClosures.FSharpFunc<Folded<FSharpOption<ReturnType>, IEnumerable<r>>, ImmutableArray<Position>, IEnumerable<r>>
  {
    [DebuggerBrowsable(DebuggerBrowsableState.Never)]
    public ProcedureHeaderBuilder2<c, r> Binder;
    public c ctx;
    public Folded<FSharpList<Annotation>, IEnumerable<r>> annoacc;
    public ProcedureScope ps;
    public Identifier id;
    public Folded<ParameterDeclaration, IEnumerable<r>> pdacc;
    internal ProcedureBodyClosure(
      ProcedureHeaderBuilder2<c, r> binder,
      c ctx,
      Folded<FSharpList<Annotation>, IEnumerable<r>> annoacc,
      ProcedureScope ps,
      Identifier id,
      Folded<ParameterDeclaration, IEnumerable<r>> pdacc
    ) : base()
{
  this.Binder = binder;
  this.ctx = ctx;
  this.annoacc = annoacc;
  this.ps = ps;
  this.id = id;
  this.pdacc = pdacc;
}
    /// <summary>
    /// Fixed order is annotations, then parameters, then return type. For example, [a], [p1, p2]
    /// and an empty return-type result give a, p1, p2.
    /// </summary>
    public override IEnumerable<r> Invoke(Folded<FSharpOption<ReturnType>, IEnumerable<r>> rtoacc, ImmutableArray<Position> p) { return SeqModule.Append<r>(SeqModule.Append<r>(this.annoacc.ResultValue, this.pdacc.ResultValue), rtoacc.ResultValue);}
  }
  /// <summary>
  /// Context-only thunk returning the sequence supplied at construction.
  /// </summary>
  [Serializable()]
  internal sealed class ReturnInitialSequenceThunk<c, r> : FSharpFunc<c, IEnumerable<r>>
  {
    [DebuggerBrowsable(DebuggerBrowsableState.Never)]
    public IEnumerable<r> initial;
    internal ReturnInitialSequenceThunk(IEnumerable<r> initial) : base()
{
  this.initial = initial;
}
    public override IEnumerable<r> Invoke(c ctx) => this.initial;
  }
  /// <summary>
  /// Joins two procedure declaration results, keeping the first procedure's items ahead of the
  /// second's.
  /// </summary>
  [Serializable()]
  internal sealed class ProcedureDeclarationAppender<c, r> : OptimizedClosures.FSharpFunc<c, Folded<ProcedureDeclaration, IEnumerable<r>>, Folded<ProcedureDeclaration, IEnumerable<r>>, IEnumerable<r>>
  {
    internal ProcedureDeclarationAppender() : base()
{
}
    public override IEnumerable<r> Invoke(c ctx, Folded<ProcedureDeclaration, IEnumerable<r>> pd1acc, Folded<ProcedureDeclaration, IEnumerable<r>> pd2acc) => SeqModule.Append<r>(pd1acc.ResultValue, pd2acc.ResultValue);
    internal static readonly ProcedureDeclarationAppender<c, r> Instance = new ProcedureDeclarationAppender<c, r>();
  }
  /// <summary>
  /// Combines a whole procedure from its folded header and its optional folded body.
  /// </summary>
  [Serializable()]
  internal sealed class ProcedureBodyCombiner<c, r> : OptimizedClosures.FSharpFunc<c, ProcedureDeclaration, Folded<System.Tuple<FSharpList<Annotation>, ProcedureScope, Identifier, ParameterDeclaration, FSharpOption<ReturnType>, ImmutableArray<Position>>, IEnumerable<r>>, FSharpOption<Folded<System.Tuple<FSharpOption<VariableDeclarations>, Statement, ImmutableArray<Position>>, IEnumerable<r>>>, ImmutableArray<Position>, IEnumerable<r>>
  {
    internal ProcedureBodyCombiner() : base()
{
}
    /// <summary>
    /// The node itself and the positions are not read. A missing body (null option) yields the
    /// header's items alone; otherwise the body's items follow the header's.
    /// </summary>
    public override IEnumerable<r> Invoke(c ctx, ProcedureDeclaration node, Folded<System.Tuple<FSharpList<Annotation>, ProcedureScope, Identifier, ParameterDeclaration, FSharpOption<ReturnType>, ImmutableArray<Position>>, IEnumerable<r>> phacc, FSharpOption<Folded<System.Tuple<FSharpOption<VariableDeclarations>, Statement, ImmutableArray<Position>>, IEnumerable<r>>> pbacc, ImmutableArray<Position> p) { IEnumerable<r> header = phacc.ResultValue; return (object)pbacc == null ? header : SeqModule.Append<r>(header, pbacc.Value.ResultValue);}
    internal static readonly ProcedureBodyCombiner<c, r> Instance = new ProcedureBodyCombiner<c, r>();
  }
  /// <summary>
  /// Joins annotations and parameters, with annotations first. The identifier and positions
  /// contribute nothing.
  /// </summary>
  [Serializable()]
  internal sealed class AnnotationParameterAppender<c, r> : OptimizedClosures.FSharpFunc<c, Folded<FSharpList<Annotation>, IEnumerable<r>>, Identifier, Folded<ParameterDeclaration, IEnumerable<r>>, ImmutableArray<Position>, IEnumerable<r>>
  {
    internal AnnotationParameterAppender() : base()
{
}
    public override IEnumerable<r> Invoke(c ctx, Folded<FSharpList<Annotation>, IEnumerable<r>> annosacc, Identifier id, Folded<ParameterDeclaration, IEnumerable<r>> pdacc, ImmutableArray<Position> p) => SeqModule.Append<r>(annosacc.ResultValue, pdacc.ResultValue);
    internal static readonly AnnotationParameterAppender<c, r> Instance = new AnnotationParameterAppender<c, r>();
  }
  /// <summary>
  /// Context-only thunk. It returns exactly the sequence it was constructed with, so whether the
  /// result is empty depends entirely on the caller's argument.
  /// </summary>
  [Serializable()]
  internal sealed class EmptySequenceThunk<c, r> : FSharpFunc<c, IEnumerable<r>>
  {
    [DebuggerBrowsable(DebuggerBrowsableState.Never)]
    public IEnumerable<r> initial;
    internal EmptySequenceThunk(IEnumerable<r> initial) : base()
{
  this.initial = initial;
}
    public override IEnumerable<r> Invoke(c ctx) => this.initial;
  }
  /// <summary>
  /// Joins two event declaration results in order, first then second.
  /// </summary>
  [Serializable()]
  internal sealed class EventDeclarationAppender<c, r> : OptimizedClosures.FSharpFunc<c, Folded<EventDeclaration, IEnumerable<r>>, Folded<EventDeclaration, IEnumerable<r>>, IEnumerable<r>>
  {
    internal EventDeclarationAppender() : base()
{
}
    public override IEnumerable<r> Invoke(c ctx, Folded<EventDeclaration, IEnumerable<r>> ed1acc, Folded<EventDeclaration, IEnumerable<r>> ed2acc) => SeqModule.Append<r>(ed1acc.ResultValue, ed2acc.ResultValue);
    internal static readonly EventDeclarationAppender<c, r> Instance = new EventDeclarationAppender<c, r>();
  }
  [Serializable()]
  internal sealed partial class EventHeaderSelector3<c, r> : OptimizedClosures.FSharpFunc<c, Folded<System.Tuple<FSharpList<Annotation>, Identifier, ParameterDeclaration, ImmutableArray<Position>>, IEnumerable<r>>, IEnumerable<r>>
  {
    internal EventHeaderSelector3() : base()
{
}
    /// <summary>
    /// Returns the folded event header's sequence as is; the context is not used.
    /// </summary>
    public override IEnumerable<r> Invoke(c ctx, Folded<System.Tuple<FSharpList<Annotation>, Identifier, ParameterDeclaration, ImmutableArray<Position>>, IEnumerable<r>> ehacc) => ehacc.ResultValue;
  }
  }
}
