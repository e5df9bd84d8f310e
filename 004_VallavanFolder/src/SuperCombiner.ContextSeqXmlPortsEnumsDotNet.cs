/*
 * Supplies the callbacks that a fold over the syntax tree uses to merge child results into one
 * lazy sequence of TResult, for query elements, XML port nodes, enum values, .NET assemblies and
 * type declarations. The appenders and passthroughs read ResultValue from the Folded children they
 * are given. A passthrough returns one child's result unchanged, and an appender joins two or
 * three with SeqModule.Append, in argument order. The context, identifiers, references and
 * positions they receive do not change the output. Field-free callbacks are shared through a
 * static Instance. Binders capture their arguments in a binding object that runs once positions
 * arrive, and the constant classes return a fixed starting sequence for any context.
 */
namespace Vallavan.Folder;

using System.Collections.Generic;
using System.Collections.Immutable;
using Vallavan.Syntax;
using Microsoft.FSharp.Core;
using Microsoft.FSharp.Collections;

[AutoOpen]
public static partial class SuperCombiner {
  /// <summary>
  /// Joins the results of two sibling query elements. As a subclass of the multi-argument
  /// OptimizedClosures.FSharpFunc, it lets F# callers pass all three arguments in one Invoke call
  /// instead of applying them one at a time.
  /// </summary>
  internal sealed class QueryElementAppender<TContext, TResult> : OptimizedClosures.FSharpFunc<TContext, Folded<QueryElement, IEnumerable<TResult>>, Folded<QueryElement, IEnumerable<TResult>>, IEnumerable<TResult>> {
    internal QueryElementAppender() {
    }

    /// <summary>
    /// Order is kept. If e1acc yields [a] and e2acc yields [b, c], the result yields a, b, c.
    /// Append is lazy, so no child is enumerated here, and each enumeration of the result
    /// enumerates both children again.
    /// </summary>
    public override IEnumerable<TResult> Invoke(TContext ctx, Folded<QueryElement, IEnumerable<TResult>> e1acc, Folded<QueryElement, IEnumerable<TResult>> e2acc) {
      return SeqModule.Append<TResult>(e1acc.ResultValue, e2acc.ResultValue);
    }

    /// <summary>
    /// The class has no fields, so one shared object is enough. C# keeps a separate static field,
    /// and so a separate instance, for each closed TContext/TResult pair.
    /// </summary>
    internal static readonly QueryElementAppender<TContext, TResult> Instance = new QueryElementAppender<TContext, TResult>();
  }

  /// <summary>
  /// Passes the folded result of the wrapped abstract query element up unchanged. The position
  /// array p has no effect on the output.
  /// </summary>
  internal sealed class AbstractQueryElementPassthrough<TContext, TResult> : OptimizedClosures.FSharpFunc<TContext, Folded<AbstractQueryElement, IEnumerable<TResult>>, ImmutableArray<Position>, IEnumerable<TResult>> {
    internal AbstractQueryElementPassthrough() {
    }

    public override IEnumerable<TResult> Invoke(TContext ctx, Folded<AbstractQueryElement, IEnumerable<TResult>> aqeacc, ImmutableArray<Position> p) {
      return aqeacc.ResultValue;
    }

    internal static readonly AbstractQueryElementPassthrough<TContext, TResult> Instance = new AbstractQueryElementPassthrough<TContext, TResult>();
  }

  /// <summary>
  /// Takes the first five arguments and returns a function that still needs the position array, so
  /// the work is split into two applications. The returned binding captures every argument needed
  /// for the second step.
  /// </summary>
  internal sealed class IdentifierReferenceBinder<TContext, TResult> : OptimizedClosures.FSharpFunc<TContext, Identifier, ObjectReference, Folded<QueryElement, IEnumerable<TResult>>, Folded<Property, IEnumerable<TResult>>, FSharpFunc<ImmutableArray<Position>, IEnumerable<TResult>>> {
    internal IdentifierReferenceBinder() {
    }

    public override FSharpFunc<ImmutableArray<Position>, IEnumerable<TResult>> Invoke(TContext ctx, Identifier id, ObjectReference tref, Folded<QueryElement, IEnumerable<TResult>> qeacc, Folded<Property, IEnumerable<TResult>> pracc) {
      return new IdentifierReferenceBinding<TContext, TResult>(this, ctx, id, tref, qeacc, pracc);
    }

    internal static readonly IdentifierReferenceBinder<TContext, TResult> Instance = new IdentifierReferenceBinder<TContext, TResult>();
  }

  /// <summary>
  /// Closure state built by IdentifierReferenceBinder. The public fields keep the captured
  /// arguments until the position array is supplied.
  /// </summary>
  internal sealed class IdentifierReferenceBinding<TContext, TResult> : FSharpFunc<ImmutableArray<Position>, IEnumerable<TResult>> {
    public IdentifierReferenceBinder<TContext, TResult> Binder;
    public TContext ctx;
    public Identifier id;
    public ObjectReference tref;
    public Folded<QueryElement, IEnumerable<TResult>> QueryElementAccumulator;
    public Folded<Property, IEnumerable<TResult>> pracc;

    internal IdentifierReferenceBinding(IdentifierReferenceBinder<TContext, TResult> binder, TContext ctx, Identifier id, ObjectReference tref, Folded<QueryElement, IEnumerable<TResult>> qeacc, Folded<Property, IEnumerable<TResult>> pracc) {
      Binder = binder;
      this.ctx = ctx;
      this.id = id;
      this.tref = tref;
      QueryElementAccumulator = qeacc;
      this.pracc = pracc;
    }

    /// <summary>
    /// The position array, id and tref are not read. The result is the query-element result
    /// followed by the property result.
    /// </summary>
    public override IEnumerable<TResult> Invoke(ImmutableArray<Position> _arg1) {
      return SeqModule.Append<TResult>(QueryElementAccumulator.ResultValue, pracc.ResultValue);
    }
  }

  /// <summary>
  /// Joins a field's result with its property result, field part first. Here the field was folded
  /// as an optional identifier, so a field without a name can still contribute.
  /// </summary>
  internal sealed class FieldPropertyAppender<TContext, TResult> : OptimizedClosures.FSharpFunc<TContext, Identifier, Folded<FSharpOption<Identifier>, IEnumerable<TResult>>, Folded<Property, IEnumerable<TResult>>, ImmutableArray<Position>, IEnumerable<TResult>> {
    internal FieldPropertyAppender() {
    }

    public override IEnumerable<TResult> Invoke(TContext ctx, Identifier id, Folded<FSharpOption<Identifier>, IEnumerable<TResult>> fieldacc, Folded<Property, IEnumerable<TResult>> pracc, ImmutableArray<Position> _arg2) {
      return SeqModule.Append<TResult>(fieldacc.ResultValue, pracc.ResultValue);
    }

    internal static readonly FieldPropertyAppender<TContext, TResult> Instance = new FieldPropertyAppender<TContext, TResult>();
  }

  /// <summary>
  /// Same join as FieldPropertyAppender, but the field accumulator is folded over a plain
  /// Identifier instead of an option. The name and the position array are ignored.
  /// </summary>
  internal sealed class NamedFieldPropertyAppender<TContext, TResult> : OptimizedClosures.FSharpFunc<TContext, Identifier, Folded<Identifier, IEnumerable<TResult>>, Folded<Property, IEnumerable<TResult>>, ImmutableArray<Position>, IEnumerable<TResult>> {
    internal NamedFieldPropertyAppender() {
    }

    public override IEnumerable<TResult> Invoke(TContext ctx, Identifier name, Folded<Identifier, IEnumerable<TResult>> fieldacc, Folded<Property, IEnumerable<TResult>> pracc, ImmutableArray<Position> _arg3) {
      return SeqModule.Append<TResult>(fieldacc.ResultValue, pracc.ResultValue);
    }

    internal static readonly NamedFieldPropertyAppender<TContext, TResult> Instance = new NamedFieldPropertyAppender<TContext, TResult>();
  }

  /// <summary>
  /// Returns the inner XML port node's result as is. The positions in p do not affect it.
  /// </summary>
  internal sealed class XmlPortNodePassthrough<TContext, TResult> : OptimizedClosures.FSharpFunc<TContext, Folded<XmlPortNode, IEnumerable<TResult>>, ImmutableArray<Position>, IEnumerable<TResult>> {
    internal XmlPortNodePassthrough() {
    }

    public override IEnumerable<TResult> Invoke(TContext ctx, Folded<XmlPortNode, IEnumerable<TResult>> nacc, ImmutableArray<Position> p) {
      return nacc.ResultValue;
    }

    internal static readonly XmlPortNodePassthrough<TContext, TResult> Instance = new XmlPortNodePassthrough<TContext, TResult>();
  }

  /// <summary>
  /// Lifts a starting sequence into a function of the context. Invoke returns the exact object
  /// passed to the constructor for every ctx, so any later change in what that sequence yields
  /// shows up in each call.
  /// </summary>
  internal sealed class ConstantQuerySequence<TContext, TResult> : FSharpFunc<TContext, IEnumerable<TResult>> {
    public IEnumerable<TResult> initial;

    internal ConstantQuerySequence(IEnumerable<TResult> initial) {
      this.initial = initial;
    }

    public override IEnumerable<TResult> Invoke(TContext ctx) {
      return initial;
    }
  }

  /// <summary>
  /// Joins the results of two sibling XML port nodes, left then right, with the same lazy,
  /// order-keeping append as QueryElementAppender.
  /// </summary>
  internal sealed class XmlPortNodeAppender<TContext, TResult> : OptimizedClosures.FSharpFunc<TContext, Folded<XmlPortNode, IEnumerable<TResult>>, Folded<XmlPortNode, IEnumerable<TResult>>, IEnumerable<TResult>> {
    internal XmlPortNodeAppender() {
    }

    public override IEnumerable<TResult> Invoke(TContext ctx, Folded<XmlPortNode, IEnumerable<TResult>> e1acc, Folded<XmlPortNode, IEnumerable<TResult>> e2acc) {
      return SeqModule.Append<TResult>(e1acc.ResultValue, e2acc.ResultValue);
    }

    internal static readonly XmlPortNodeAppender<TContext, TResult> Instance = new XmlPortNodeAppender<TContext, TResult>();
  }

  /// <summary>
  /// Unwraps the abstract form of an XML port node by returning its folded result unchanged.
  /// Positions are ignored.
  /// </summary>
  internal sealed class AbstractXmlPortNodePassthrough<TContext, TResult> : OptimizedClosures.FSharpFunc<TContext, Folded<AbstractXmlPortNode, IEnumerable<TResult>>, ImmutableArray<Position>, IEnumerable<TResult>> {
    internal AbstractXmlPortNodePassthrough() {
    }

    public override IEnumerable<TResult> Invoke(TContext ctx, Folded<AbstractXmlPortNode, IEnumerable<TResult>> nacc, ImmutableArray<Position> p) {
      return nacc.ResultValue;
    }

    internal static readonly AbstractXmlPortNodePassthrough<TContext, TResult> Instance = new AbstractXmlPortNodePassthrough<TContext, TResult>();
  }

  /// <summary>
  /// For a node that carries a name and a table reference, the node results come before the
  /// property results. Neither name nor table is read.
  /// </summary>
  internal sealed class XmlPortPropertyAppender<TContext, TResult> : OptimizedClosures.FSharpFunc<TContext, Identifier, ObjectReference, Folded<XmlPortNode, IEnumerable<TResult>>, Folded<Property, IEnumerable<TResult>>, IEnumerable<TResult>> {
    internal XmlPortPropertyAppender() {
    }

    public override IEnumerable<TResult> Invoke(TContext ctx, Identifier name, ObjectReference table, Folded<XmlPortNode, IEnumerable<TResult>> nacc, Folded<Property, IEnumerable<TResult>> pacc) {
      return SeqModule.Append<TResult>(nacc.ResultValue, pacc.ResultValue);
    }

    internal static readonly XmlPortPropertyAppender<TContext, TResult> Instance = new XmlPortPropertyAppender<TContext, TResult>();
  }

  /// <summary>
  /// Variant of XmlPortPropertyAppender for nodes without a table reference. It performs the same
  /// node-then-property join.
  /// </summary>
  internal sealed class NamedXmlPortPropertyAppender<TContext, TResult> : OptimizedClosures.FSharpFunc<TContext, Identifier, Folded<XmlPortNode, IEnumerable<TResult>>, Folded<Property, IEnumerable<TResult>>, IEnumerable<TResult>> {
    internal NamedXmlPortPropertyAppender() {
    }

    public override IEnumerable<TResult> Invoke(TContext ctx, Identifier name, Folded<XmlPortNode, IEnumerable<TResult>> nacc, Folded<Property, IEnumerable<TResult>> pacc) {
      return SeqModule.Append<TResult>(nacc.ResultValue, pacc.ResultValue);
    }

    internal static readonly NamedXmlPortPropertyAppender<TContext, TResult> Instance = new NamedXmlPortPropertyAppender<TContext, TResult>();
  }

  /// <summary>
  /// Like IdentifierReferenceBinder, but the deferred argument is a single Position rather than an
  /// array. The binding it returns joins three child results instead of two.
  /// </summary>
  internal sealed class ExpressionPositionBinder<TContext, TResult> : OptimizedClosures.FSharpFunc<TContext, Identifier, Folded<Expression, IEnumerable<TResult>>, Folded<XmlPortNode, IEnumerable<TResult>>, Folded<Property, IEnumerable<TResult>>, FSharpFunc<Position, IEnumerable<TResult>>> {
    internal ExpressionPositionBinder() {
    }

    public override FSharpFunc<Position, IEnumerable<TResult>> Invoke(TContext ctx, Identifier name, Folded<Expression, IEnumerable<TResult>> eacc, Folded<XmlPortNode, IEnumerable<TResult>> nacc, Folded<Property, IEnumerable<TResult>> pacc) {
      return new ExpressionPositionBinding<TContext, TResult>(this, ctx, name, eacc, nacc, pacc);
    }

    internal static readonly ExpressionPositionBinder<TContext, TResult> Instance = new ExpressionPositionBinder<TContext, TResult>();
  }

  /// <summary>
  /// Captured state of ExpressionPositionBinder, held until the position is supplied.
  /// </summary>
  internal sealed class ExpressionPositionBinding<TContext, TResult> : FSharpFunc<Position, IEnumerable<TResult>> {
    public ExpressionPositionBinder<TContext, TResult> Binder;
    public TContext ctx;
    public Identifier name;
    public Folded<Expression, IEnumerable<TResult>> eacc;
    public Folded<XmlPortNode, IEnumerable<TResult>> nacc;
    public Folded<Property, IEnumerable<TResult>> pacc;

    internal ExpressionPositionBinding(ExpressionPositionBinder<TContext, TResult> binder, TContext ctx, Identifier name, Folded<Expression, IEnumerable<TResult>> eacc, Folded<XmlPortNode, IEnumerable<TResult>> nacc, Folded<Property, IEnumerable<TResult>> pacc) {
      Binder = binder;
      this.ctx = ctx;
      this.name = name;
      this.eacc = eacc;
      this.nacc = nacc;
      this.pacc = pacc;
    }

    /// <summary>
    /// The nested appends give expression results, then node results, then property results. With
    /// eacc yielding [e], nacc yielding [n1, n2] and pacc yielding nothing, the output yields e,
    /// n1, n2. epos is not read.
    /// </summary>
    public override IEnumerable<TResult> Invoke(Position epos) {
      return SeqModule.Append<TResult>(SeqModule.Append<TResult>(eacc.ResultValue, nacc.ResultValue), pacc.ResultValue);
    }
  }

  /// <summary>
  /// Returns only the property result. The context and name are ignored.
  /// </summary>
  internal sealed class PropertyPassthrough2<TContext, TResult> : OptimizedClosures.FSharpFunc<TContext, Identifier, Folded<Property, IEnumerable<TResult>>, IEnumerable<TResult>> {
    internal PropertyPassthrough2() {
    }

    public override IEnumerable<TResult> Invoke(TContext ctx, Identifier name, Folded<Property, IEnumerable<TResult>> pacc) {
      return pacc.ResultValue;
    }

    internal static readonly PropertyPassthrough2<TContext, TResult> Instance = new PropertyPassthrough2<TContext, TResult>();
  }

  /// <summary>
  /// Two-part counterpart of ExpressionPositionBinding with no node accumulator. It takes the
  /// position as a fifth argument directly instead of through a binding object, and ignores it.
  /// </summary>
  internal sealed class ExpressionPropertyAppender2<TContext, TResult> : OptimizedClosures.FSharpFunc<TContext, Identifier, Folded<Expression, IEnumerable<TResult>>, Folded<Property, IEnumerable<TResult>>, Position, IEnumerable<TResult>> {
    internal ExpressionPropertyAppender2() {
    }

    public override IEnumerable<TResult> Invoke(TContext ctx, Identifier name, Folded<Expression, IEnumerable<TResult>> eacc, Folded<Property, IEnumerable<TResult>> pacc, Position epos) {
      return SeqModule.Append<TResult>(eacc.ResultValue, pacc.ResultValue);
    }

    internal static readonly ExpressionPropertyAppender2<TContext, TResult> Instance = new ExpressionPropertyAppender2<TContext, TResult>();
  }

  /// <summary>
  /// Same behaviour as ConstantQuerySequence. The stored sequence is returned whatever context is
  /// passed.
  /// </summary>
  internal sealed class ConstantPortSequence<TContext, TResult> : FSharpFunc<TContext, IEnumerable<TResult>> {
    public IEnumerable<TResult> initial;

    internal ConstantPortSequence(IEnumerable<TResult> initial) {
      this.initial = initial;
    }

    public override IEnumerable<TResult> Invoke(TContext ctx) {
      return initial;
    }
  }

  /// <summary>
  /// Joins the results of two enum values, first value's results first.
  /// </summary>
  internal sealed class EnumValueAppender2<TContext, TResult> : OptimizedClosures.FSharpFunc<TContext, Folded<EnumValue, IEnumerable<TResult>>, Folded<EnumValue, IEnumerable<TResult>>, IEnumerable<TResult>> {
    internal EnumValueAppender2() {
    }

    public override IEnumerable<TResult> Invoke(TContext ctx, Folded<EnumValue, IEnumerable<TResult>> ev1acc, Folded<EnumValue, IEnumerable<TResult>> ev2acc) {
      return SeqModule.Append<TResult>(ev1acc.ResultValue, ev2acc.ResultValue);
    }

    internal static readonly EnumValueAppender2<TContext, TResult> Instance = new EnumValueAppender2<TContext, TResult>();
  }

  /// <summary>
  /// The int id, the name and the positions are all ignored. Only the property result passes
  /// through.
  /// </summary>
  internal sealed class IndexedPropertyPassthrough<TContext, TResult> : OptimizedClosures.FSharpFunc<TContext, int, Identifier, Folded<Property, IEnumerable<TResult>>, ImmutableArray<Position>, IEnumerable<TResult>> {
    internal IndexedPropertyPassthrough() {
    }

    public override IEnumerable<TResult> Invoke(TContext ctx, int id, Identifier name, Folded<Property, IEnumerable<TResult>> pacc, ImmutableArray<Position> p) {
      return pacc.ResultValue;
    }

    internal static readonly IndexedPropertyPassthrough<TContext, TResult> Instance = new IndexedPropertyPassthrough<TContext, TResult>();
  }

  /// <summary>
  /// Returns the stored starting sequence for any context, like the other constant classes here.
  /// </summary>
  internal sealed class ConstantPropertySequence<TContext, TResult> : FSharpFunc<TContext, IEnumerable<TResult>> {
    public IEnumerable<TResult> initial;

    internal ConstantPropertySequence(IEnumerable<TResult> initial) {
      this.initial = initial;
    }

    public override IEnumerable<TResult> Invoke(TContext ctx) {
      return initial;
    }
  }

  /// <summary>
  /// Joins the results of two .NET assemblies in order, lazily.
  /// </summary>
  internal sealed class DotNetAssemblyAppender<TContext, TResult> : OptimizedClosures.FSharpFunc<TContext, Folded<DotNetAssembly, IEnumerable<TResult>>, Folded<DotNetAssembly, IEnumerable<TResult>>, IEnumerable<TResult>> {
    internal DotNetAssemblyAppender() {
    }

    public override IEnumerable<TResult> Invoke(TContext ctx, Folded<DotNetAssembly, IEnumerable<TResult>> a1acc, Folded<DotNetAssembly, IEnumerable<TResult>> a2acc) {
      return SeqModule.Append<TResult>(a1acc.ResultValue, a2acc.ResultValue);
    }

    internal static readonly DotNetAssemblyAppender<TContext, TResult> Instance = new DotNetAssemblyAppender<TContext, TResult>();
  }

  /// <summary>
  /// Property results come before type-declaration results, the same order as the arguments. The
  /// identifier and positions do not affect the output.
  /// </summary>
  internal sealed class TypePropertyAppender<TContext, TResult> : OptimizedClosures.FSharpFunc<TContext, Identifier, Folded<Property, IEnumerable<TResult>>, Folded<DotNetTypeDeclaration, IEnumerable<TResult>>, ImmutableArray<Position>, IEnumerable<TResult>> {
    internal TypePropertyAppender() {
    }

    public override IEnumerable<TResult> Invoke(TContext ctx, Identifier id, Folded<Property, IEnumerable<TResult>> pacc, Folded<DotNetTypeDeclaration, IEnumerable<TResult>> tacc, ImmutableArray<Position> p) {
      return SeqModule.Append<TResult>(pacc.ResultValue, tacc.ResultValue);
    }

    internal static readonly TypePropertyAppender<TContext, TResult> Instance = new TypePropertyAppender<TContext, TResult>();
  }

  /// <summary>
  /// Gives the fixed starting sequence for type-level folds, ignoring ctx.
  /// </summary>
  internal sealed class ConstantTypeSequence<TContext, TResult> : FSharpFunc<TContext, IEnumerable<TResult>> {
    public IEnumerable<TResult> initial;

    internal ConstantTypeSequence(IEnumerable<TResult> initial) {
      this.initial = initial;
    }

    public override IEnumerable<TResult> Invoke(TContext ctx) {
      return initial;
    }
  }

  /// <summary>
  /// Joins two type declaration results, first declaration first.
  /// </summary>
  internal sealed class TypeDeclarationAppender<TContext, TResult> : OptimizedClosures.FSharpFunc<TContext, Folded<DotNetTypeDeclaration, IEnumerable<TResult>>, Folded<DotNetTypeDeclaration, IEnumerable<TResult>>, IEnumerable<TResult>> {
    internal TypeDeclarationAppender() {
    }

    public override IEnumerable<TResult> Invoke(TContext ctx, Folded<DotNetTypeDeclaration, IEnumerable<TResult>> t1acc, Folded<DotNetTypeDeclaration, IEnumerable<TResult>> t2acc) {
      return SeqModule.Append<TResult>(t1acc.ResultValue, t2acc.ResultValue);
    }

    internal static readonly TypeDeclarationAppender<TContext, TResult> Instance = new TypeDeclarationAppender<TContext, TResult>();
  }

  /// <summary>
  /// Captures the identifier, expression, optional alias and property accumulator, and defers the
  /// position array to the returned binding. Unlike the other binders, it receives the Expression
  /// itself rather than a Folded result for it.
  /// </summary>
  internal sealed class AliasedPropertyBinder<TContext, TResult> : OptimizedClosures.FSharpFunc<TContext, Identifier, Expression, FSharpOption<Identifier>, Folded<Property, IEnumerable<TResult>>, FSharpFunc<ImmutableArray<Position>, IEnumerable<TResult>>> {
    internal AliasedPropertyBinder() {
    }

    public override FSharpFunc<ImmutableArray<Position>, IEnumerable<TResult>> Invoke(TContext ctx, Identifier id, Expression exp, FSharpOption<Identifier> @alias, Folded<Property, IEnumerable<TResult>> pacc) {
      return new AliasedPropertyBinding<TContext, TResult>(this, ctx, id, exp, @alias, pacc);
    }

    internal static readonly AliasedPropertyBinder<TContext, TResult> Instance = new AliasedPropertyBinder<TContext, TResult>();
  }

  internal sealed partial class AliasedPropertyBinding<TContext, TResult> : FSharpFunc<ImmutableArray<Position>, IEnumerable<TResult>> {
    /// <summary>
    /// Reference to the binder that created this binding, set by the binder when it constructs the
    /// object.
    /// </summary>
    public AliasedPropertyBinder<TContext, TResult> Binder;
    public TContext ctx;
    public Identifier id;
    public Expression exp;
    /// <summary>
    /// Optional alias, held as an F# option. The @ prefix lets the field use the name alias, which
    /// is a contextual keyword in C#.
    /// </summary>
    public FSharpOption<Identifier> @alias;
    /// <summary>
    /// Folded property result captured by the binder.
    /// </summary>
    public Folded<Property, IEnumerable<TResult>> pacc;
  }
}
