/*
 * These closures are the int-count step of a fold over syntax objects such as tables, queries and
 * xmlports. Each part of an object is first folded into a Folded value whose ResultValue is that
 * part's count, and these classes add those counts into one total. The factories take several
 * arguments in one call and return a closure holding them, which is later applied to a position
 * array. Every Invoke shown here ignores its Unit context and position arguments, and no class
 * changes its state after it is built.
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
  /// Closure that answers with a count already folded for one object; the position array it
  /// receives has no effect on the result.
  /// </summary>
  [Serializable]
  internal sealed class RebuildCountClosure : FSharpFunc<ImmutableArray<Position>, int>
  {
    public ObjectReferenceFoldStep2 parentFactory;
    public Unit ctx;
    public int id;
    public string name;
    public ObjectReference oref;
    /// <summary>
    /// Folded count for the whole tuple of property, optional data-set changes, optional nested
    /// layout-and-actions block, optional rendering, optional labels and code section; its
    /// ResultValue is the total this closure returns.
    /// </summary>
    public Folded<Tuple<Property, FSharpOption<DataSetChanges>, FSharpOption<Tuple<Property, FSharpOption<PageExtensionLayout>, FSharpOption<PageExtensionActions>, Tuple<FSharpList<VariableDeclarations>, ProcedureDeclaration, EventDeclaration, ImmutableArray<Position>>, Identifier, ImmutableArray<Position>>>, FSharpOption<Rendering>, FSharpOption<Labels>, Tuple<FSharpList<VariableDeclarations>, ProcedureDeclaration, EventDeclaration, ImmutableArray<Position>>>, int> rebacc;

    internal RebuildCountClosure(
      ObjectReferenceFoldStep2 parentFactory,
      Unit ctx,
      int id,
      string name,
      ObjectReference oref,
      Folded<Tuple<Property, FSharpOption<DataSetChanges>, FSharpOption<Tuple<Property, FSharpOption<PageExtensionLayout>, FSharpOption<PageExtensionActions>, Tuple<FSharpList<VariableDeclarations>, ProcedureDeclaration, EventDeclaration, ImmutableArray<Position>>, Identifier, ImmutableArray<Position>>>, FSharpOption<Rendering>, FSharpOption<Labels>, Tuple<FSharpList<VariableDeclarations>, ProcedureDeclaration, EventDeclaration, ImmutableArray<Position>>>, int> rebacc)
    {
      this.parentFactory = parentFactory;
      this.ctx = ctx;
      this.id = id;
      this.name = name;
      this.oref = oref;
      this.rebacc = rebacc;
    }

    /// <summary>
    /// Gives rebacc.ResultValue as is, so two calls with different position arrays return the same
    /// number.
    /// </summary>
    public override int Invoke(ImmutableArray<Position> p) => rebacc.ResultValue;
  }

  /// <summary>
  /// Takes the context and the property, fields, keys and optional field-group counts in one
  /// five-argument call, then returns a closure that waits for the code-section count before
  /// summing.
  /// </summary>
  [Serializable]
  internal sealed class CombinedAccumulatorFactory : OptimizedClosures.FSharpFunc<Unit, Folded<Property, int>, Folded<Fields, int>, Folded<Keys, int>, FSharpOption<Folded<FieldGroups, int>>, FSharpFunc<Folded<Tuple<FSharpList<VariableDeclarations>, ProcedureDeclaration, EventDeclaration, ImmutableArray<Position>>, int>, int>>
  {
    internal CombinedAccumulatorFactory()
    {
    }

    /// <summary>
    /// Nothing is computed here: the four counts are only stored in the new closure, so they are
    /// added when that closure is invoked.
    /// </summary>
    public override FSharpFunc<Folded<Tuple<FSharpList<VariableDeclarations>, ProcedureDeclaration, EventDeclaration, ImmutableArray<Position>>, int>, int> Invoke(
      Unit ctx,
      Folded<Property, int> pacc,
      Folded<Fields, int> facc,
      Folded<Keys, int> kacc,
      FSharpOption<Folded<FieldGroups, int>> gacc)
      => new SumAccumulatorClosure(this, ctx, pacc, facc, kacc, gacc);

    /// <summary>
    /// The factory has no fields, so one shared instance serves every call.
    /// </summary>
    internal static readonly CombinedAccumulatorFactory Instance = new CombinedAccumulatorFactory();
  }

  /// <summary>
  /// Second half of the two-step application begun by CombinedAccumulatorFactory: holds the four
  /// counts given first and adds the code-section count when invoked.
  /// </summary>
  [Serializable]
  internal sealed class SumAccumulatorClosure : FSharpFunc<Folded<Tuple<FSharpList<VariableDeclarations>, ProcedureDeclaration, EventDeclaration, ImmutableArray<Position>>, int>, int>
  {
    public CombinedAccumulatorFactory parentFactory;
    public Unit ctx;
    public Folded<Property, int> pacc;
    public Folded<Fields, int> facc;
    public Folded<Keys, int> kacc;
    /// <summary>
    /// Optional field-group count; F# represents None as null, so a null here means the object has
    /// no field groups and adds nothing.
    /// </summary>
    public FSharpOption<Folded<FieldGroups, int>> gacc;

    internal SumAccumulatorClosure(
      CombinedAccumulatorFactory parentFactory,
      Unit ctx,
      Folded<Property, int> pacc,
      Folded<Fields, int> facc,
      Folded<Keys, int> kacc,
      FSharpOption<Folded<FieldGroups, int>> gacc)
    {
      this.parentFactory = parentFactory;
      this.ctx = ctx;
      this.pacc = pacc;
      this.facc = facc;
      this.kacc = kacc;
      this.gacc = gacc;
    }

    /// <summary>
    /// Adds the five counts with None counted as zero; for example property 2, fields 10, keys 1,
    /// no field groups and code 3 give 16.
    /// </summary>
    public override int Invoke(Folded<Tuple<FSharpList<VariableDeclarations>, ProcedureDeclaration, EventDeclaration, ImmutableArray<Position>>, int> cacc)
      =>
        pacc.ResultValue + facc.ResultValue + kacc.ResultValue +
        (gacc is null ? 0 : gacc.Value.ResultValue) +
        cacc.ResultValue;
  }

  /// <summary>
  /// Takes the context, id, name, the folded table count and the folded system-field list count,
  /// and returns a closure over positions that adds the two.
  /// </summary>
  [Serializable]
  internal sealed class SystemFieldCountFactory : OptimizedClosures.FSharpFunc<Unit, int, string, Folded<Tuple<Property, Fields, Keys, FSharpOption<FieldGroups>, Tuple<FSharpList<VariableDeclarations>, ProcedureDeclaration, EventDeclaration, ImmutableArray<Position>>>, int>, Folded<FSharpList<SystemField>, int>, FSharpFunc<ImmutableArray<Position>, int>>
  {
    internal SystemFieldCountFactory()
    {
    }

    public override FSharpFunc<ImmutableArray<Position>, int> Invoke(
      Unit ctx,
      int id,
      string name,
      Folded<Tuple<Property, Fields, Keys, FSharpOption<FieldGroups>, Tuple<FSharpList<VariableDeclarations>, ProcedureDeclaration, EventDeclaration, ImmutableArray<Position>>>, int> tbacc,
      Folded<FSharpList<SystemField>, int> sfsacc)
      => new TableAndSystemFieldCount(this, ctx, id, name, tbacc, sfsacc);

    internal static readonly SystemFieldCountFactory Instance = new SystemFieldCountFactory();
  }

  /// <summary>
  /// Closure holding a table's folded count together with the count of its system fields.
  /// </summary>
  [Serializable]
  internal sealed class TableAndSystemFieldCount : FSharpFunc<ImmutableArray<Position>, int>
  {
    public SystemFieldCountFactory parentFactory;
    public Unit ctx;
    public int id;
    public string name;
    public Folded<Tuple<Property, Fields, Keys, FSharpOption<FieldGroups>, Tuple<FSharpList<VariableDeclarations>, ProcedureDeclaration, EventDeclaration, ImmutableArray<Position>>>, int> tbacc;
    /// <summary>
    /// Count folded over the list of system fields; it is added on top of tbacc rather than
    /// included in it.
    /// </summary>
    public Folded<FSharpList<SystemField>, int> systemFieldAccumulator;

    internal TableAndSystemFieldCount(
      SystemFieldCountFactory parentFactory,
      Unit ctx,
      int id,
      string name,
      Folded<Tuple<Property, Fields, Keys, FSharpOption<FieldGroups>, Tuple<FSharpList<VariableDeclarations>, ProcedureDeclaration, EventDeclaration, ImmutableArray<Position>>>, int> tbacc,
      Folded<FSharpList<SystemField>, int> systemFieldAccumulator)
    {
      this.parentFactory = parentFactory;
      this.ctx = ctx;
      this.id = id;
      this.name = name;
      this.tbacc = tbacc;
      this.systemFieldAccumulator = systemFieldAccumulator;
    }

    /// <summary>
    /// Adds the table count to the system-field count; for example a table count of 16 and two
    /// system fields counted as 2 give 18, whatever positions are passed.
    /// </summary>
    public override int Invoke(ImmutableArray<Position> p)
      => tbacc.ResultValue + systemFieldAccumulator.ResultValue;
  }

  /// <summary>
  /// Takes the context, id, name, an object reference and the folded table count, and returns a
  /// closure over positions whose result comes only from the table count.
  /// </summary>
  [Serializable]
  internal sealed class ObjectBindingFactory2 : OptimizedClosures.FSharpFunc<Unit, int, string, ObjectReference, Folded<Tuple<Property, Fields, Keys, FSharpOption<FieldGroups>, Tuple<FSharpList<VariableDeclarations>, ProcedureDeclaration, EventDeclaration, ImmutableArray<Position>>>, int>, FSharpFunc<ImmutableArray<Position>, int>>
  {
    internal ObjectBindingFactory2()
    {
    }

    public override FSharpFunc<ImmutableArray<Position>, int> Invoke(
      Unit ctx,
      int id,
      string name,
      ObjectReference bid,
      Folded<Tuple<Property, Fields, Keys, FSharpOption<FieldGroups>, Tuple<FSharpList<VariableDeclarations>, ProcedureDeclaration, EventDeclaration, ImmutableArray<Position>>>, int> tbacc)
      => new TableCountClosure(this, ctx, id, name, bid, tbacc);

    internal static readonly ObjectBindingFactory2 Instance = new ObjectBindingFactory2();
  }

  /// <summary>
  /// Closure returning a table's folded count; the stored id, name and object reference do not
  /// change the number.
  /// </summary>
  [Serializable]
  internal sealed class TableCountClosure : FSharpFunc<ImmutableArray<Position>, int>
  {
    public ObjectBindingFactory2 parentFactory;
    public Unit ctx;
    public int id;
    public string name;
    public ObjectReference objectBinding;
    public Folded<Tuple<Property, Fields, Keys, FSharpOption<FieldGroups>, Tuple<FSharpList<VariableDeclarations>, ProcedureDeclaration, EventDeclaration, ImmutableArray<Position>>>, int> tbacc;

    internal TableCountClosure(
      ObjectBindingFactory2 parentFactory,
      Unit ctx,
      int id,
      string name,
      ObjectReference objectBinding,
      Folded<Tuple<Property, Fields, Keys, FSharpOption<FieldGroups>, Tuple<FSharpList<VariableDeclarations>, ProcedureDeclaration, EventDeclaration, ImmutableArray<Position>>>, int> tbacc)
    {
      this.parentFactory = parentFactory;
      this.ctx = ctx;
      this.id = id;
      this.name = name;
      this.objectBinding = objectBinding;
      this.tbacc = tbacc;
    }

    /// <summary>
    /// Gives tbacc.ResultValue unchanged, so the object reference adds nothing to the total.
    /// </summary>
    public override int Invoke(ImmutableArray<Position> p) => tbacc.ResultValue;
  }

  /// <summary>
  /// Sums a query's property, element and code-section counts in one three-argument call and
  /// returns an int directly instead of a closure.
  /// </summary>
  [Serializable]
  internal sealed class QueryCombinedCountFunction : OptimizedClosures.FSharpFunc<Unit, Folded<Property, int>, Folded<QueryElements, int>, Folded<Tuple<FSharpList<VariableDeclarations>, ProcedureDeclaration, EventDeclaration, ImmutableArray<Position>>, int>, int>
  {
    internal QueryCombinedCountFunction()
    {
    }

    /// <summary>
    /// For example property 1, elements 7 and code 4 give 12.
    /// </summary>
    public override int Invoke(
      Unit ctx,
      Folded<Property, int> pacc,
      Folded<QueryElements, int> eacc,
      Folded<Tuple<FSharpList<VariableDeclarations>, ProcedureDeclaration, EventDeclaration, ImmutableArray<Position>>, int> cacc)
      => pacc.ResultValue + eacc.ResultValue + cacc.ResultValue;

    internal static readonly QueryCombinedCountFunction Instance = new QueryCombinedCountFunction();
  }

  /// <summary>
  /// Takes all five arguments, positions included, in one call and returns the query's folded count
  /// without building an intermediate closure.
  /// </summary>
  [Serializable]
  internal sealed class QueryBindingCountFunction : OptimizedClosures.FSharpFunc<Unit, int, string, Folded<Tuple<Property, QueryElements, Tuple<FSharpList<VariableDeclarations>, ProcedureDeclaration, EventDeclaration, ImmutableArray<Position>>>, int>, ImmutableArray<Position>, int>
  {
    internal QueryBindingCountFunction()
    {
    }

    /// <summary>
    /// Only qbacc is read; id, name and positions do not affect the result.
    /// </summary>
    public override int Invoke(
      Unit ctx,
      int id,
      string name,
      Folded<Tuple<Property, QueryElements, Tuple<FSharpList<VariableDeclarations>, ProcedureDeclaration, EventDeclaration, ImmutableArray<Position>>>, int> qbacc,
      ImmutableArray<Position> p)
      => qbacc.ResultValue;

    internal static readonly QueryBindingCountFunction Instance = new QueryBindingCountFunction();
  }

  /// <summary>
  /// Sums an xmlport's property count, optional schema count, optional nested page-style block
  /// count and code-section count.
  /// </summary>
  [Serializable]
  internal sealed class OptionalPortCombiner : OptimizedClosures.FSharpFunc<Unit, Folded<Property, int>, FSharpOption<Folded<XmlPortSchema, int>>, FSharpOption<Folded<Tuple<Property, FSharpOption<PageLayout>, FSharpOption<PageActions>, Tuple<FSharpList<VariableDeclarations>, ProcedureDeclaration, EventDeclaration, ImmutableArray<Position>>, Identifier, ImmutableArray<Position>>, int>>, Folded<Tuple<FSharpList<VariableDeclarations>, ProcedureDeclaration, EventDeclaration, ImmutableArray<Position>>, int>, int>
  {
    internal OptionalPortCombiner()
    {
    }

    public override int Invoke(
      Unit ctx,
      Folded<Property, int> pacc,
      FSharpOption<Folded<XmlPortSchema, int>> sacc,
      FSharpOption<Folded<Tuple<Property, FSharpOption<PageLayout>, FSharpOption<PageActions>, Tuple<FSharpList<VariableDeclarations>, ProcedureDeclaration, EventDeclaration, ImmutableArray<Position>>, Identifier, ImmutableArray<Position>>, int>> rpacc,
      Folded<Tuple<FSharpList<VariableDeclarations>, ProcedureDeclaration, EventDeclaration, ImmutableArray<Position>>, int> cacc)
    {
      // Starts from the property count, which is always present, and adds each optional part only
      // when it is Some.
      var a = pacc.ResultValue;
      if (sacc is not null) a += sacc.Value.ResultValue;
      // A null option is None, so a missing schema or nested block adds zero; for example property
      // 3, no schema, nested block 5 and code 2 give 10.
      if (rpacc is not null) a += rpacc.Value.ResultValue;
      return a + cacc.ResultValue;
    }

    internal static readonly OptionalPortCombiner Instance = new OptionalPortCombiner();
  }

  /// <summary>
  /// Returns an xmlport's folded count from one five-argument call; the positions and the stored id
  /// and name do not change it.
  /// </summary>
  [Serializable]
  internal sealed class XmlPortCountFunction : OptimizedClosures.FSharpFunc<Unit, int, string, Folded<Tuple<Property, FSharpOption<XmlPortSchema>, FSharpOption<Tuple<Property, FSharpOption<PageLayout>, FSharpOption<PageActions>, Tuple<FSharpList<VariableDeclarations>, ProcedureDeclaration, EventDeclaration, ImmutableArray<Position>>, Identifier, ImmutableArray<Position>>>, Tuple<FSharpList<VariableDeclarations>, ProcedureDeclaration, EventDeclaration, ImmutableArray<Position>>>, int>, ImmutableArray<Position>, int>
  {
    internal XmlPortCountFunction()
    {
    }

    /// <summary>
    /// Only xbacc.ResultValue is used, so this count already includes the schema and nested-block
    /// counts folded into it.
    /// </summary>
    public override int Invoke(
      Unit ctx,
      int id,
      string name,
      Folded<Tuple<Property, FSharpOption<XmlPortSchema>, FSharpOption<Tuple<Property, FSharpOption<PageLayout>, FSharpOption<PageActions>, Tuple<FSharpList<VariableDeclarations>, ProcedureDeclaration, EventDeclaration, ImmutableArray<Position>>, Identifier, ImmutableArray<Position>>>, Tuple<FSharpList<VariableDeclarations>, ProcedureDeclaration, EventDeclaration, ImmutableArray<Position>>>, int> xbacc,
      ImmutableArray<Position> p)
      => xbacc.ResultValue;

    internal static readonly XmlPortCountFunction Instance = new XmlPortCountFunction();
  }
}
