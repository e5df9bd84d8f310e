/*
 * Supplies F# function objects, generic over a context type c, that combine already-folded results
 * for syntax parts: properties, fields, keys, field groups, code sections, query elements, xmlport
 * schemas, page layouts, procedures, events and enum values. Each one returns Unit. Each folder
 * either returns null, which is how F# represents the unit value at runtime, or the ResultValue of
 * one of its accumulator arguments. The Factory/Step and Factory/Closure pairs split one
 * application in two: the factory's Invoke takes the first five arguments and returns a
 * one-argument closure that captures them, and that closure receives the last argument. Each
 * folder class exposes one shared static Instance.
 */
using System;
using System.Collections.Immutable;
using System.Diagnostics;
using Microsoft.FSharp.Collections;
using Microsoft.FSharp.Core;
using Vallavan.Syntax;

namespace Vallavan.Folder
{
  public static partial class SuperCombiner
  {
    internal sealed partial class ObjectRefAccumulator<c>
    {
      /// <summary>
      /// Ignores the positions and returns the ResultValue of the rebacc accumulator held by this
      /// instance, so the rebound result becomes the value of the whole call.
      /// </summary>
      public override Unit Invoke(ImmutableArray<Position> p)
      {
        return rebacc.ResultValue;
      }
    }

    /// <summary>
    /// Five-argument stage of a curried function: supplying the context and the property, field,
    /// key and optional field-group accumulators yields a function that still waits for the
    /// code-section accumulator.
    /// </summary>
    [Serializable]
    internal sealed class FoldAccumulatorFactory<c> : OptimizedClosures.FSharpFunc<c, Folded<Property, Unit>, Folded<Fields, Unit>, Folded<Keys, Unit>, FSharpOption<Folded<FieldGroups, Unit>>, FSharpFunc<Folded<Tuple<FSharpList<VariableDeclarations>, ProcedureDeclaration, EventDeclaration, ImmutableArray<Position>>, Unit>, Unit>>
    {
      /// <summary>
      /// DebuggerNonUserCode lets the debugger step over this member instead of stopping inside it.
      /// </summary>
      [DebuggerNonUserCode]
      internal FoldAccumulatorFactory() { }

      /// <summary>
      /// OptimizedClosures lets callers pass all five arguments in one call instead of building
      /// four intermediate closures.
      /// </summary>
      [DebuggerNonUserCode]
      public override FSharpFunc<Folded<Tuple<FSharpList<VariableDeclarations>, ProcedureDeclaration, EventDeclaration, ImmutableArray<Position>>, Unit>, Unit> Invoke(c ctx, Folded<Property, Unit> pacc, Folded<Fields, Unit> facc, Folded<Keys, Unit> kacc, FSharpOption<Folded<FieldGroups, Unit>> gacc)
      {
        // Captures every argument together with this factory; no folding happens until the
        // returned step is invoked.
        return new FoldAccumulatorStep<c>(this, ctx, pacc, facc, kacc, gacc);
      }

      /// <summary>
      /// Holds no state of its own, so one instance for each closed type c can be shared by all
      /// callers.
      /// </summary>
      internal static readonly FoldAccumulatorFactory<c> Instance = new FoldAccumulatorFactory<c>();
    }

    /// <summary>
    /// Second stage of FoldAccumulatorFactory: it holds the five captured arguments until the
    /// code-section accumulator arrives.
    /// </summary>
    [Serializable]
    internal sealed class FoldAccumulatorStep<c> : FSharpFunc<Folded<Tuple<FSharpList<VariableDeclarations>, ProcedureDeclaration, EventDeclaration, ImmutableArray<Position>>, Unit>, Unit>
    {
      /// <summary>
      /// Hidden from debugger variable windows; it only links back to the factory that created this
      /// step.
      /// </summary>
      [DebuggerBrowsable(DebuggerBrowsableState.Never)]
      public FoldAccumulatorFactory<c> Factory;
      /// <summary>
      /// The context value that was given to the factory.
      /// </summary>
      public c ctx;
      /// <summary>
      /// Accumulators that were captured for properties, fields and keys, in that order.
      /// </summary>
      public Folded<Property, Unit> pacc;
      public Folded<Fields, Unit> facc;
      public Folded<Keys, Unit> kacc;
      /// <summary>
      /// FSharpOption, so a missing field-group part is null or None and not a folded value.
      /// </summary>
      public FSharpOption<Folded<FieldGroups, Unit>> gacc;

      [DebuggerNonUserCode]
      internal FoldAccumulatorStep(FoldAccumulatorFactory<c> factory, c ctx, Folded<Property, Unit> pacc, Folded<Fields, Unit> facc, Folded<Keys, Unit> kacc, FSharpOption<Folded<FieldGroups, Unit>> gacc)
      {
        Factory = factory;
        this.ctx = ctx;
        this.pacc = pacc;
        this.facc = facc;
        this.kacc = kacc;
        this.gacc = gacc;
      }

      /// <summary>
      /// Takes the code-section accumulator and does nothing with it; the captured fields are not
      /// read here either.
      /// </summary>
      public override Unit Invoke(Folded<Tuple<FSharpList<VariableDeclarations>, ProcedureDeclaration, EventDeclaration, ImmutableArray<Position>>, Unit> cacc)
      {
        // null is the unit value, so the call only completes the fold step.
        return null;
      }
    }

    /// <summary>
    /// Five-argument stage for a table binding: it takes the context, an integer id, a name, the
    /// table-body accumulator and the system-field accumulator, then waits for the source
    /// positions.
    /// </summary>
    [Serializable]
    internal sealed class TableBindingFactory<c> : OptimizedClosures.FSharpFunc<c, int, string, Folded<Tuple<Property, Fields, Keys, FSharpOption<FieldGroups>, Tuple<FSharpList<VariableDeclarations>, ProcedureDeclaration, EventDeclaration, ImmutableArray<Position>>>, Unit>, Folded<FSharpList<SystemField>, Unit>, FSharpFunc<ImmutableArray<Position>, Unit>>
    {
      [DebuggerNonUserCode]
      internal TableBindingFactory() { }

      [DebuggerNonUserCode]
      public override FSharpFunc<ImmutableArray<Position>, Unit> Invoke(c ctx, int id, string name, Folded<Tuple<Property, Fields, Keys, FSharpOption<FieldGroups>, Tuple<FSharpList<VariableDeclarations>, ProcedureDeclaration, EventDeclaration, ImmutableArray<Position>>>, Unit> tbacc, Folded<FSharpList<SystemField>, Unit> sfsacc)
      {
        // The closure keeps copies of id and name. For example, Invoke(ctx, 3, "T", tbacc, sfsacc)
        // returns a step whose id is 3 and whose name is "T".
        return new TableBindingStep<c>(this, ctx, id, name, tbacc, sfsacc);
      }

      /// <summary>
      /// Shared stateless instance for each c.
      /// </summary>
      internal static readonly TableBindingFactory<c> Instance = new TableBindingFactory<c>();
    }

    /// <summary>
    /// Position-taking stage of TableBindingFactory; its fields mirror the factory's arguments.
    /// </summary>
    [Serializable]
    internal sealed class TableBindingStep<c> : FSharpFunc<ImmutableArray<Position>, Unit>
    {
      [DebuggerBrowsable(DebuggerBrowsableState.Never)]
      public TableBindingFactory<c> Factory;
      public c ctx;
      public int id;
      public string name;
      public Folded<Tuple<Property, Fields, Keys, FSharpOption<FieldGroups>, Tuple<FSharpList<VariableDeclarations>, ProcedureDeclaration, EventDeclaration, ImmutableArray<Position>>>, Unit> tbacc;
      /// <summary>
      /// Holds the argument that was passed as sfsacc, under a different name.
      /// </summary>
      public Folded<FSharpList<SystemField>, Unit> SystemFieldAccess;

      [DebuggerNonUserCode]
      internal TableBindingStep(TableBindingFactory<c> factory, c ctx, int id, string name, Folded<Tuple<Property, Fields, Keys, FSharpOption<FieldGroups>, Tuple<FSharpList<VariableDeclarations>, ProcedureDeclaration, EventDeclaration, ImmutableArray<Position>>>, Unit> tbacc, Folded<FSharpList<SystemField>, Unit> sfsacc)
      {
        Factory = factory;
        this.ctx = ctx;
        this.id = id;
        this.name = name;
        this.tbacc = tbacc;
        SystemFieldAccess = sfsacc;
      }

      /// <summary>
      /// Receives the positions and returns unit without reading the captured accumulators.
      /// </summary>
      public override Unit Invoke(ImmutableArray<Position> p)
      {
        return null;
      }
    }

    /// <summary>
    /// Five-argument stage for an object binding that also carries an ObjectReference; it returns a
    /// closure that is waiting for positions.
    /// </summary>
    [Serializable]
    internal sealed class ObjectBindingFactory<c> : OptimizedClosures.FSharpFunc<c, int, string, ObjectReference, Folded<Tuple<Property, Fields, Keys, FSharpOption<FieldGroups>, Tuple<FSharpList<VariableDeclarations>, ProcedureDeclaration, EventDeclaration, ImmutableArray<Position>>>, Unit>, FSharpFunc<ImmutableArray<Position>, Unit>>
    {
      [DebuggerNonUserCode]
      internal ObjectBindingFactory() { }

      /// <summary>
      /// The argument is named bid here, but it is stored in the ObjectReference field of the
      /// closure.
      /// </summary>
      [DebuggerNonUserCode]
      public override FSharpFunc<ImmutableArray<Position>, Unit> Invoke(c ctx, int id, string name, ObjectReference bid, Folded<Tuple<Property, Fields, Keys, FSharpOption<FieldGroups>, Tuple<FSharpList<VariableDeclarations>, ProcedureDeclaration, EventDeclaration, ImmutableArray<Position>>>, Unit> tbacc)
      {
        return new ObjectBindingClosure<c>(this, ctx, id, name, bid, tbacc);
      }

      internal static readonly ObjectBindingFactory<c> Instance = new ObjectBindingFactory<c>();
    }

    /// <summary>
    /// Closure created by ObjectBindingFactory; it keeps the id, name, reference and table-body
    /// accumulator.
    /// </summary>
    [Serializable]
    internal sealed class ObjectBindingClosure<c> : FSharpFunc<ImmutableArray<Position>, Unit>
    {
      [DebuggerBrowsable(DebuggerBrowsableState.Never)]
      public ObjectBindingFactory<c> Factory;
      public c ctx;
      public int id;
      public string name;
      public ObjectReference ObjectReference;
      public Folded<Tuple<Property, Fields, Keys, FSharpOption<FieldGroups>, Tuple<FSharpList<VariableDeclarations>, ProcedureDeclaration, EventDeclaration, ImmutableArray<Position>>>, Unit> tbacc;

      [DebuggerNonUserCode]
      internal ObjectBindingClosure(ObjectBindingFactory<c> factory, c ctx, int id, string name, ObjectReference bid, Folded<Tuple<Property, Fields, Keys, FSharpOption<FieldGroups>, Tuple<FSharpList<VariableDeclarations>, ProcedureDeclaration, EventDeclaration, ImmutableArray<Position>>>, Unit> tbacc)
      {
        Factory = factory;
        this.ctx = ctx;
        this.id = id;
        this.name = name;
        ObjectReference = bid;
        this.tbacc = tbacc;
      }

      public override Unit Invoke(ImmutableArray<Position> p)
      {
        // The result of the binding is the ResultValue of the captured table-body accumulator, so
        // folding the body determines the outcome.
        return tbacc.ResultValue;
      }
    }

    /// <summary>
    /// Combines the property, query-element and code-section accumulators in one four-argument
    /// call.
    /// </summary>
    [Serializable]
    internal sealed class QueryElementFolder<c> : OptimizedClosures.FSharpFunc<c, Folded<Property, Unit>, Folded<QueryElements, Unit>, Folded<Tuple<FSharpList<VariableDeclarations>, ProcedureDeclaration, EventDeclaration, ImmutableArray<Position>>, Unit>, Unit>
    {
      [DebuggerNonUserCode]
      internal QueryElementFolder() { }

      public override Unit Invoke(c ctx, Folded<Property, Unit> pacc, Folded<QueryElements, Unit> eacc, Folded<Tuple<FSharpList<VariableDeclarations>, ProcedureDeclaration, EventDeclaration, ImmutableArray<Position>>, Unit> cacc)
      {
        // Returns unit without inspecting any of the accumulators.
        return null;
      }

      internal static readonly QueryElementFolder<c> Instance = new QueryElementFolder<c>();
    }

    /// <summary>
    /// Query binding in a single call: id, name, the accumulator for the binding's tuple and its
    /// positions are passed together, without a separate closure stage.
    /// </summary>
    [Serializable]
    internal sealed class QueryBindingFolder<c> : OptimizedClosures.FSharpFunc<c, int, string, Folded<Tuple<Property, QueryElements, Tuple<FSharpList<VariableDeclarations>, ProcedureDeclaration, EventDeclaration, ImmutableArray<Position>>>, Unit>, ImmutableArray<Position>, Unit>
    {
      [DebuggerNonUserCode]
      internal QueryBindingFolder() { }

      public override Unit Invoke(c ctx, int id, string name, Folded<Tuple<Property, QueryElements, Tuple<FSharpList<VariableDeclarations>, ProcedureDeclaration, EventDeclaration, ImmutableArray<Position>>>, Unit> qbacc, ImmutableArray<Position> p)
      {
        // Passes through the ResultValue of the query-body accumulator.
        return qbacc.ResultValue;
      }

      internal static readonly QueryBindingFolder<c> Instance = new QueryBindingFolder<c>();
    }

    /// <summary>
    /// Combines the property accumulator, an optional schema accumulator, an optional accumulator
    /// for the nested layout/actions tuple and the code-section accumulator.
    /// </summary>
    [Serializable]
    internal sealed class PageLayoutFolder<c> : OptimizedClosures.FSharpFunc<c, Folded<Property, Unit>, FSharpOption<Folded<XmlPortSchema, Unit>>, FSharpOption<Folded<Tuple<Property, FSharpOption<PageLayout>, FSharpOption<PageActions>, Tuple<FSharpList<VariableDeclarations>, ProcedureDeclaration, EventDeclaration, ImmutableArray<Position>>, Identifier, ImmutableArray<Position>>, Unit>>, Folded<Tuple<FSharpList<VariableDeclarations>, ProcedureDeclaration, EventDeclaration, ImmutableArray<Position>>, Unit>, Unit>
    {
      [DebuggerNonUserCode]
      internal PageLayoutFolder() { }

      /// <summary>
      /// Both option parameters may be None, and the method does not read either one, so absence
      /// has no effect on the result.
      /// </summary>
      public override Unit Invoke(c ctx, Folded<Property, Unit> pacc, FSharpOption<Folded<XmlPortSchema, Unit>> sacc, FSharpOption<Folded<Tuple<Property, FSharpOption<PageLayout>, FSharpOption<PageActions>, Tuple<FSharpList<VariableDeclarations>, ProcedureDeclaration, EventDeclaration, ImmutableArray<Position>>, Identifier, ImmutableArray<Position>>, Unit>> rpacc, Folded<Tuple<FSharpList<VariableDeclarations>, ProcedureDeclaration, EventDeclaration, ImmutableArray<Position>>, Unit> cacc)
      {
        return null;
      }

      internal static readonly PageLayoutFolder<c> Instance = new PageLayoutFolder<c>();
    }

    /// <summary>
    /// Binding-level fold whose body tuple contains the properties, an optional schema, an optional
    /// nested layout tuple and code sections.
    /// </summary>
    [Serializable]
    internal sealed class PortSchemaFolder<c> : OptimizedClosures.FSharpFunc<c, int, string, Folded<Tuple<Property, FSharpOption<XmlPortSchema>, FSharpOption<Tuple<Property, FSharpOption<PageLayout>, FSharpOption<PageActions>, Tuple<FSharpList<VariableDeclarations>, ProcedureDeclaration, EventDeclaration, ImmutableArray<Position>>, Identifier, ImmutableArray<Position>>>, Tuple<FSharpList<VariableDeclarations>, ProcedureDeclaration, EventDeclaration, ImmutableArray<Position>>>, Unit>, ImmutableArray<Position>, Unit>
    {
      [DebuggerNonUserCode]
      internal PortSchemaFolder() { }

      public override Unit Invoke(c ctx, int id, string name, Folded<Tuple<Property, FSharpOption<XmlPortSchema>, FSharpOption<Tuple<Property, FSharpOption<PageLayout>, FSharpOption<PageActions>, Tuple<FSharpList<VariableDeclarations>, ProcedureDeclaration, EventDeclaration, ImmutableArray<Position>>, Identifier, ImmutableArray<Position>>>, Tuple<FSharpList<VariableDeclarations>, ProcedureDeclaration, EventDeclaration, ImmutableArray<Position>>>, Unit> xbacc, ImmutableArray<Position> p)
      {
        // Returns the ResultValue of xbacc, the folded body, and ignores the id, the name and the
        // positions.
        return xbacc.ResultValue;
      }

      internal static readonly PortSchemaFolder<c> Instance = new PortSchemaFolder<c>();
    }

    /// <summary>
    /// Combines the accumulators for properties, procedure declarations and event declarations.
    /// </summary>
    [Serializable]
    internal sealed class ProcedureEventFolder<c> : OptimizedClosures.FSharpFunc<c, Folded<Property, Unit>, Folded<ProcedureDeclaration, Unit>, Folded<EventDeclaration, Unit>, Unit>
    {
      [DebuggerNonUserCode]
      internal ProcedureEventFolder() { }

      public override Unit Invoke(c ctx, Folded<Property, Unit> pacc, Folded<ProcedureDeclaration, Unit> pdacc, Folded<EventDeclaration, Unit> edacc)
      {
        // Unit result; none of the three accumulators is read.
        return null;
      }

      internal static readonly ProcedureEventFolder<c> Instance = new ProcedureEventFolder<c>();
    }

    /// <summary>
    /// Named binding for a tuple of properties, procedures and events; unlike the others it takes
    /// no integer id.
    /// </summary>
    [Serializable]
    internal sealed class ProcedureBindingFolder<c> : OptimizedClosures.FSharpFunc<c, string, Folded<Tuple<Property, ProcedureDeclaration, EventDeclaration>, Unit>, ImmutableArray<Position>, Unit>
    {
      [DebuggerNonUserCode]
      internal ProcedureBindingFolder() { }

      public override Unit Invoke(c ctx, string name, Folded<Tuple<Property, ProcedureDeclaration, EventDeclaration>, Unit> bacc, ImmutableArray<Position> p)
      {
        // The ResultValue of the body accumulator becomes the result of the binding.
        return bacc.ResultValue;
      }

      internal static readonly ProcedureBindingFolder<c> Instance = new ProcedureBindingFolder<c>();
    }

    /// <summary>
    /// Combines a property accumulator with an enum-value accumulator.
    /// </summary>
    [Serializable]
    internal sealed class EnumValueFolder<c> : OptimizedClosures.FSharpFunc<c, Folded<Property, Unit>, Folded<EnumValue, Unit>, Unit>
    {
      [DebuggerNonUserCode]
      internal EnumValueFolder() { }

      public override Unit Invoke(c ctx, Folded<Property, Unit> pacc, Folded<EnumValue, Unit> vacc)
      {
        // Returns unit and does not read either accumulator.
        return null;
      }

      /// <summary>
      /// One shared instance for each c, as with the other folders in this class.
      /// </summary>
      internal static readonly EnumValueFolder<c> Instance = new EnumValueFolder<c>();
    }
  }
}
