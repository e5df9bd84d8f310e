/*
 * Builds F# function objects for a fold over report-shaped syntax, and each chain of calls ends in
 * a unit result. Every call takes a context of type c first, then values already wrapped in
 * Folded. The two accumulator factories take five arguments at once and return a two-argument
 * closure that holds those five values; applying that closure to the labels and code-block results
 * yields unit. The selector hands back the unit result held on the folded record it receives. The
 * object-reference factory stores its five arguments in a closure that still needs a position
 * array. The factories keep no state, so one shared Instance serves each closed generic type.
 */
using System;
using System.Collections.Immutable;
using System.Diagnostics;
using Microsoft.FSharp.Core;
using Microsoft.FSharp.Collections;
using Vallavan.Syntax;
namespace Vallavan.Folder {
  public static partial class SuperCombiner {
    /// <summary>
    /// Takes context, property, dataset, request-page and rendering accumulators in one call
    /// through the optimized five-argument Invoke, so callers avoid building a closure after every
    /// argument.
    /// </summary>
    [Serializable]
    internal sealed class AccumulatorFactory<c> : OptimizedClosures.FSharpFunc<c, Folded<Property, Unit>, FSharpOption<Folded<DataSet, Unit>>, FSharpOption<Folded<Tuple<Property, FSharpOption<PageLayout>, FSharpOption<PageActions>, Tuple<FSharpList<VariableDeclarations>, ProcedureDeclaration, EventDeclaration, ImmutableArray<Position>>, Identifier, ImmutableArray<Position>>, Unit>>, FSharpOption<Folded<Rendering, Unit>>, FSharpFunc<FSharpOption<Folded<Labels, Unit>>, FSharpFunc<Folded<Tuple<FSharpList<VariableDeclarations>, ProcedureDeclaration, EventDeclaration, ImmutableArray<Position>>, Unit>, Unit>>> {
      [DebuggerNonUserCode]
      internal AccumulatorFactory() {
      }

      /// <summary>
      /// Returns the captured closure typed as a curried function; LabelsAccumulator derives from
      /// the two-argument OptimizedClosures base, which is itself an FSharpFunc of the first
      /// argument returning an FSharpFunc, so FSharpFunc.InvokeFast can apply both remaining
      /// arguments in one step.
      /// </summary>
      [DebuggerNonUserCode]
      public override FSharpFunc<FSharpOption<Folded<Labels, Unit>>, FSharpFunc<Folded<Tuple<FSharpList<VariableDeclarations>, ProcedureDeclaration, EventDeclaration, ImmutableArray<Position>>, Unit>, Unit>> Invoke(c ctx, Folded<Property, Unit> pacc, FSharpOption<Folded<DataSet, Unit>> dsacc, FSharpOption<Folded<Tuple<Property, FSharpOption<PageLayout>, FSharpOption<PageActions>, Tuple<FSharpList<VariableDeclarations>, ProcedureDeclaration, EventDeclaration, ImmutableArray<Position>>, Identifier, ImmutableArray<Position>>, Unit>> rpacc, FSharpOption<Folded<Rendering, Unit>> reacc) {
        // Passes this factory along with all five values; the option arguments may be null, since
        // F# represents None as null, and they are stored as given.
        return new LabelsAccumulator<c>(this, ctx, pacc, dsacc, rpacc, reacc);
      }
      /// <summary>
      /// Static readonly fields in a generic class exist once per type argument, so
      /// AccumulatorFactory&lt;int&gt; and AccumulatorFactory&lt;string&gt; each get their own
      /// shared instance.
      /// </summary>
      internal static readonly AccumulatorFactory<c> Instance = new AccumulatorFactory<c>();
    }
    /// <summary>
    /// Second stage of AccumulatorFactory: it carries the five earlier arguments until the labels
    /// option and the code-block accumulator arrive.
    /// </summary>
    [Serializable]
    internal sealed class LabelsAccumulator<c> : OptimizedClosures.FSharpFunc<FSharpOption<Folded<Labels, Unit>>, Folded<Tuple<FSharpList<VariableDeclarations>, ProcedureDeclaration, EventDeclaration, ImmutableArray<Position>>, Unit>, Unit> {
      /// <summary>
      /// Hidden from debugger variable windows so inspecting the closure shows only the captured
      /// data.
      /// </summary>
      [DebuggerBrowsable(DebuggerBrowsableState.Never)]
      public AccumulatorFactory<c> Factory;
      /// <summary>
      /// Captured in the order Invoke received them, which is the order the constructor below
      /// expects.
      /// </summary>
      public c ctx;
      public Folded<Property, Unit> pacc;
      public FSharpOption<Folded<DataSet, Unit>> dsacc;
      public FSharpOption<Folded<Tuple<Property, FSharpOption<PageLayout>, FSharpOption<PageActions>, Tuple<FSharpList<VariableDeclarations>, ProcedureDeclaration, EventDeclaration, ImmutableArray<Position>>, Identifier, ImmutableArray<Position>>, Unit>> rpacc;
      public FSharpOption<Folded<Rendering, Unit>> reacc;
      /// <summary>
      /// Plain field assignment with no checks, so a null pacc or null options are kept as is.
      /// </summary>
      [DebuggerNonUserCode]
      internal LabelsAccumulator(AccumulatorFactory<c> factory, c ctx, Folded<Property, Unit> pacc, FSharpOption<Folded<DataSet, Unit>> dsacc, FSharpOption<Folded<Tuple<Property, FSharpOption<PageLayout>, FSharpOption<PageActions>, Tuple<FSharpList<VariableDeclarations>, ProcedureDeclaration, EventDeclaration, ImmutableArray<Position>>, Identifier, ImmutableArray<Position>>, Unit>> rpacc, FSharpOption<Folded<Rendering, Unit>> reacc) {
        Factory = factory;
        this.ctx = ctx;
        this.pacc = pacc;
        this.dsacc = dsacc;
        this.rpacc = rpacc;
        this.reacc = reacc;
      }

      /// <summary>
      /// Example: applying the closure to None for the labels and to any folded code block returns
      /// null, whatever values were captured.
      /// </summary>
      public override Unit Invoke(FSharpOption<Folded<Labels, Unit>> lsacc, Folded<Tuple<FSharpList<VariableDeclarations>, ProcedureDeclaration, EventDeclaration, ImmutableArray<Position>>, Unit> cacc) {
        // In compiled F#, the single unit value is represented by null, so returning null here is
        // returning unit.
        return null;
      }
    }

    /// <summary>
    /// Five-argument function over context, an integer id, a name, the folded report body and a
    /// position array, producing unit.
    /// </summary>
    [Serializable]
    internal sealed class DataSetSelector<c> : OptimizedClosures.FSharpFunc<c, int, string, Folded<Tuple<Property, FSharpOption<DataSet>, FSharpOption<Tuple<Property, FSharpOption<PageLayout>, FSharpOption<PageActions>, Tuple<FSharpList<VariableDeclarations>, ProcedureDeclaration, EventDeclaration, ImmutableArray<Position>>, Identifier, ImmutableArray<Position>>>, FSharpOption<Rendering>, FSharpOption<Labels>, Tuple<FSharpList<VariableDeclarations>, ProcedureDeclaration, EventDeclaration, ImmutableArray<Position>>>, Unit>, ImmutableArray<Position>, Unit> {
      [DebuggerNonUserCode]
      internal DataSetSelector() {
      }

      /// <summary>
      /// Only rbacc is read; ctx, id, name and p do not affect the result.
      /// </summary>
      public override Unit Invoke(c ctx, int id, string name, Folded<Tuple<Property, FSharpOption<DataSet>, FSharpOption<Tuple<Property, FSharpOption<PageLayout>, FSharpOption<PageActions>, Tuple<FSharpList<VariableDeclarations>, ProcedureDeclaration, EventDeclaration, ImmutableArray<Position>>, Identifier, ImmutableArray<Position>>>, FSharpOption<Rendering>, FSharpOption<Labels>, Tuple<FSharpList<VariableDeclarations>, ProcedureDeclaration, EventDeclaration, ImmutableArray<Position>>>, Unit> rbacc, ImmutableArray<Position> p) {
        // The body record's Folded type carries Unit as its result parameter, so this returns that
        // stored unit, which is null in compiled form.
        return rbacc.ResultValue;
      }

      /// <summary>
      /// Shared per closed type just like the accumulator factories, because the selector has no
      /// fields.
      /// </summary>
      internal static readonly DataSetSelector<c> Instance = new DataSetSelector<c>();
    }

    /// <summary>
    /// Same shape as AccumulatorFactory, but the dataset slot takes DataSetChanges and the
    /// request-page tuple uses the page-extension layout and actions types.
    /// </summary>
    [Serializable]
    internal sealed class ChangesAccumulatorFactory<c> : OptimizedClosures.FSharpFunc<c, Folded<Property, Unit>, FSharpOption<Folded<DataSetChanges, Unit>>, FSharpOption<Folded<Tuple<Property, FSharpOption<PageExtensionLayout>, FSharpOption<PageExtensionActions>, Tuple<FSharpList<VariableDeclarations>, ProcedureDeclaration, EventDeclaration, ImmutableArray<Position>>, Identifier, ImmutableArray<Position>>, Unit>>, FSharpOption<Folded<Rendering, Unit>>, FSharpFunc<FSharpOption<Folded<Labels, Unit>>, FSharpFunc<Folded<Tuple<FSharpList<VariableDeclarations>, ProcedureDeclaration, EventDeclaration, ImmutableArray<Position>>, Unit>, Unit>>> {
      [DebuggerNonUserCode]
      internal ChangesAccumulatorFactory() {
      }

      /// <summary>
      /// Argument order matters because ChangesAccumulator assigns its fields by position: context,
      /// property, dataset changes, request-page extension, rendering.
      /// </summary>
      [DebuggerNonUserCode]
      public override FSharpFunc<FSharpOption<Folded<Labels, Unit>>, FSharpFunc<Folded<Tuple<FSharpList<VariableDeclarations>, ProcedureDeclaration, EventDeclaration, ImmutableArray<Position>>, Unit>, Unit>> Invoke(c ctx, Folded<Property, Unit> pacc, FSharpOption<Folded<DataSetChanges, Unit>> dscacc, FSharpOption<Folded<Tuple<Property, FSharpOption<PageExtensionLayout>, FSharpOption<PageExtensionActions>, Tuple<FSharpList<VariableDeclarations>, ProcedureDeclaration, EventDeclaration, ImmutableArray<Position>>, Identifier, ImmutableArray<Position>>, Unit>> rpeacc, FSharpOption<Folded<Rendering, Unit>> reacc) {
        // Each call allocates a new closure, so two calls with the same arguments give distinct
        // objects.
        return new ChangesAccumulator<c>(this, ctx, pacc, dscacc, rpeacc, reacc);
      }
      internal static readonly ChangesAccumulatorFactory<c> Instance = new ChangesAccumulatorFactory<c>();
    }
    /// <summary>
    /// Holds the extension-side accumulators until the labels and code-block results are supplied.
    /// </summary>
    [Serializable]
    internal sealed class ChangesAccumulator<c> : OptimizedClosures.FSharpFunc<FSharpOption<Folded<Labels, Unit>>, Folded<Tuple<FSharpList<VariableDeclarations>, ProcedureDeclaration, EventDeclaration, ImmutableArray<Position>>, Unit>, Unit> {
      /// <summary>
      /// Back-reference to the creating factory; hidden in the debugger and not read by Invoke
      /// below.
      /// </summary>
      [DebuggerBrowsable(DebuggerBrowsableState.Never)]
      public ChangesAccumulatorFactory<c> Factory;
      public c ctx;
      public Folded<Property, Unit> pacc;
      public FSharpOption<Folded<DataSetChanges, Unit>> dscacc;
      public FSharpOption<Folded<Tuple<Property, FSharpOption<PageExtensionLayout>, FSharpOption<PageExtensionActions>, Tuple<FSharpList<VariableDeclarations>, ProcedureDeclaration, EventDeclaration, ImmutableArray<Position>>, Identifier, ImmutableArray<Position>>, Unit>> rpeacc;
      public FSharpOption<Folded<Rendering, Unit>> reacc;
      [DebuggerNonUserCode]
      internal ChangesAccumulator(ChangesAccumulatorFactory<c> factory, c ctx, Folded<Property, Unit> pacc, FSharpOption<Folded<DataSetChanges, Unit>> dscacc, FSharpOption<Folded<Tuple<Property, FSharpOption<PageExtensionLayout>, FSharpOption<PageExtensionActions>, Tuple<FSharpList<VariableDeclarations>, ProcedureDeclaration, EventDeclaration, ImmutableArray<Position>>, Identifier, ImmutableArray<Position>>, Unit>> rpeacc, FSharpOption<Folded<Rendering, Unit>> reacc) {
        Factory = factory;
        this.ctx = ctx;
        this.pacc = pacc;
        this.dscacc = dscacc;
        this.rpeacc = rpeacc;
        this.reacc = reacc;
      }

      /// <summary>
      /// The labels option may be null for None; since neither argument is read, any pair is
      /// accepted.
      /// </summary>
      public override Unit Invoke(FSharpOption<Folded<Labels, Unit>> lsacc, Folded<Tuple<FSharpList<VariableDeclarations>, ProcedureDeclaration, EventDeclaration, ImmutableArray<Position>>, Unit> cacc) {
        // Null is unit, matching LabelsAccumulator, so both report and extension paths end
        // identically.
        return null;
      }
    }

    /// <summary>
    /// Five arguments at once: context, id, name, object reference and the folded extension body,
    /// returning a one-argument function that still needs the position array.
    /// </summary>
    [Serializable]
    internal sealed class ObjectRefAccumulatorFactory<c> : OptimizedClosures.FSharpFunc<c, int, string, ObjectReference, Folded<Tuple<Property, FSharpOption<DataSetChanges>, FSharpOption<Tuple<Property, FSharpOption<PageExtensionLayout>, FSharpOption<PageExtensionActions>, Tuple<FSharpList<VariableDeclarations>, ProcedureDeclaration, EventDeclaration, ImmutableArray<Position>>, Identifier, ImmutableArray<Position>>>, FSharpOption<Rendering>, FSharpOption<Labels>, Tuple<FSharpList<VariableDeclarations>, ProcedureDeclaration, EventDeclaration, ImmutableArray<Position>>>, Unit>, FSharpFunc<ImmutableArray<Position>, Unit>> {
      [DebuggerNonUserCode]
      internal ObjectRefAccumulatorFactory() {
      }

      /// <summary>
      /// Unlike the other factories, this returns a plain FSharpFunc that takes a single argument,
      /// so the position array is the final argument applied.
      /// </summary>
      [DebuggerNonUserCode]
      public override FSharpFunc<ImmutableArray<Position>, Unit> Invoke(c ctx, int id, string name, ObjectReference oref, Folded<Tuple<Property, FSharpOption<DataSetChanges>, FSharpOption<Tuple<Property, FSharpOption<PageExtensionLayout>, FSharpOption<PageExtensionActions>, Tuple<FSharpList<VariableDeclarations>, ProcedureDeclaration, EventDeclaration, ImmutableArray<Position>>, Identifier, ImmutableArray<Position>>>, FSharpOption<Rendering>, FSharpOption<Labels>, Tuple<FSharpList<VariableDeclarations>, ProcedureDeclaration, EventDeclaration, ImmutableArray<Position>>>, Unit> rebacc) {
        // The id and name are stored exactly as passed, with no range or null check, so a null
        // name flows through unchanged.
        return new ObjectRefAccumulator<c>(this, ctx, id, name, oref, rebacc);
      }
      /// <summary>
      /// Stateless, hence one cached instance per type argument c.
      /// </summary>
      internal static readonly ObjectRefAccumulatorFactory<c> Instance = new ObjectRefAccumulatorFactory<c>();
    }
    [Serializable]
    internal sealed partial class ObjectRefAccumulator<c> : FSharpFunc<ImmutableArray<Position>, Unit> {
      [DebuggerBrowsable(DebuggerBrowsableState.Never)]
      public ObjectRefAccumulatorFactory<c> Factory;
      /// <summary>
      /// These five fields mirror the factory's Invoke parameters in order, fixed when the closure
      /// is built.
      /// </summary>
      public c ctx;
      public int id;
      public string name;
      public ObjectReference oref;
      /// <summary>
      /// Folded extension body whose tuple holds the property, optional dataset changes, optional
      /// request-page extension, rendering, labels and code-block parts.
      /// </summary>
      public Folded<Tuple<Property, FSharpOption<DataSetChanges>, FSharpOption<Tuple<Property, FSharpOption<PageExtensionLayout>, FSharpOption<PageExtensionActions>, Tuple<FSharpList<VariableDeclarations>, ProcedureDeclaration, EventDeclaration, ImmutableArray<Position>>, Identifier, ImmutableArray<Position>>>, FSharpOption<Rendering>, FSharpOption<Labels>, Tuple<FSharpList<VariableDeclarations>, ProcedureDeclaration, EventDeclaration, ImmutableArray<Position>>>, Unit> rebacc;
      /// <summary>
      /// Assigns every field directly; ObjectRefAccumulator is declared partial, so members added
      /// in another declaration of the class can read these fields.
      /// </summary>
      [DebuggerNonUserCode]
      internal ObjectRefAccumulator(ObjectRefAccumulatorFactory<c> factory, c ctx, int id, string name, ObjectReference oref, Folded<Tuple<Property, FSharpOption<DataSetChanges>, FSharpOption<Tuple<Property, FSharpOption<PageExtensionLayout>, FSharpOption<PageExtensionActions>, Tuple<FSharpList<VariableDeclarations>, ProcedureDeclaration, EventDeclaration, ImmutableArray<Position>>, Identifier, ImmutableArray<Position>>>, FSharpOption<Rendering>, FSharpOption<Labels>, Tuple<FSharpList<VariableDeclarations>, ProcedureDeclaration, EventDeclaration, ImmutableArray<Position>>>, Unit> rebacc) {
        Factory = factory;
        this.ctx = ctx;
        this.id = id;
        this.name = name;
        this.oref = oref;
        this.rebacc = rebacc;
      }
    }
  }
}
