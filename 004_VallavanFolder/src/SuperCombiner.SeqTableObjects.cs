/*
 * Builds the result sequences for folded record, table and extension syntax objects, where each
 * part of an object has already been folded into a result sequence. The part results are joined
 * with Seq.append in the order the parts appear in the matching tuple alias, and an optional part
 * is skipped when it is None. Most classes come in pairs of F# function objects. A singleton
 * multi-argument function takes the leading arguments and returns a closure that stores them and
 * waits for the position array, and only that closure's Invoke builds the sequence. Because
 * Seq.append is lazy, the part sequences are not enumerated until the combined result is.
 */
namespace Vallavan.Folder
{
  using System;
  using System.Collections.Generic;
  using System.Collections.Immutable;
  using Microsoft.FSharp.Collections;
  using Microsoft.FSharp.Core;
  using Vallavan.Syntax;
  using ProcedureParts = System.Tuple<
    Microsoft.FSharp.Collections.FSharpList<Vallavan.Syntax.VariableDeclarations>,
    Vallavan.Syntax.ProcedureDeclaration,
    Vallavan.Syntax.EventDeclaration,
    System.Collections.Immutable.ImmutableArray<Vallavan.Syntax.Position>>;
  using ExtensionParts = System.Tuple<
    Vallavan.Syntax.Property,
    Microsoft.FSharp.Core.FSharpOption<Vallavan.Syntax.PageExtensionLayout>,
    Microsoft.FSharp.Core.FSharpOption<Vallavan.Syntax.PageExtensionActions>,
    System.Tuple<
      Microsoft.FSharp.Collections.FSharpList<Vallavan.Syntax.VariableDeclarations>,
      Vallavan.Syntax.ProcedureDeclaration,
      Vallavan.Syntax.EventDeclaration,
      System.Collections.Immutable.ImmutableArray<Vallavan.Syntax.Position>>,
    Vallavan.Syntax.Identifier,
    System.Collections.Immutable.ImmutableArray<Vallavan.Syntax.Position>>;
  using RecordParts = System.Tuple<
    Vallavan.Syntax.Property,
    Microsoft.FSharp.Core.FSharpOption<Vallavan.Syntax.DataSetChanges>,
    Microsoft.FSharp.Core.FSharpOption<System.Tuple<
      Vallavan.Syntax.Property,
      Microsoft.FSharp.Core.FSharpOption<Vallavan.Syntax.PageExtensionLayout>,
      Microsoft.FSharp.Core.FSharpOption<Vallavan.Syntax.PageExtensionActions>,
      System.Tuple<
        Microsoft.FSharp.Collections.FSharpList<Vallavan.Syntax.VariableDeclarations>,
        Vallavan.Syntax.ProcedureDeclaration,
        Vallavan.Syntax.EventDeclaration,
        System.Collections.Immutable.ImmutableArray<Vallavan.Syntax.Position>>,
      Vallavan.Syntax.Identifier,
      System.Collections.Immutable.ImmutableArray<Vallavan.Syntax.Position>>>,
    Microsoft.FSharp.Core.FSharpOption<Vallavan.Syntax.Rendering>,
    Microsoft.FSharp.Core.FSharpOption<Vallavan.Syntax.Labels>,
    System.Tuple<
      Microsoft.FSharp.Collections.FSharpList<Vallavan.Syntax.VariableDeclarations>,
      Vallavan.Syntax.ProcedureDeclaration,
      Vallavan.Syntax.EventDeclaration,
      System.Collections.Immutable.ImmutableArray<Vallavan.Syntax.Position>>>;
  using TableParts = System.Tuple<
    Vallavan.Syntax.Property,
    Vallavan.Syntax.Fields,
    Vallavan.Syntax.Keys,
    Microsoft.FSharp.Core.FSharpOption<Vallavan.Syntax.FieldGroups>,
    System.Tuple<
      Microsoft.FSharp.Collections.FSharpList<Vallavan.Syntax.VariableDeclarations>,
      Vallavan.Syntax.ProcedureDeclaration,
      Vallavan.Syntax.EventDeclaration,
      System.Collections.Immutable.ImmutableArray<Vallavan.Syntax.Position>>>;

  public static partial class SuperCombiner
  {
    internal sealed partial class ExtensionCombinerClosure<r>
      : OptimizedClosures.FSharpFunc<FSharpOption<Folded<Labels, IEnumerable<r>>>, Folded<ProcedureParts, IEnumerable<r>>, IEnumerable<r>>
    {
      /// <summary>
      /// Joins the record parts in tuple order: property, data-set changes, extension, rendering,
      /// labels, then procedure parts. For example, if the parts yield [a], None, [b], None, [c]
      /// and [d], the result enumerates a, b, c, d.
      /// </summary>
      public override IEnumerable<r> Invoke(FSharpOption<Folded<Labels, IEnumerable<r>>> lsacc, Folded<ProcedureParts, IEnumerable<r>> cacc)
      {
        // F# represents None as null, so a null option adds nothing and the previous sequence
        // passes through unchanged. Each later step chains on the one before.
        IEnumerable<r> withDataSetChanges = dscacc is null
          ? pacc.ResultValue
          : SeqModule.Append<r>(pacc.ResultValue, dscacc.Value.ResultValue);
        IEnumerable<r> withExtension = rpeacc is null
          ? withDataSetChanges
          : SeqModule.Append<r>(withDataSetChanges, rpeacc.Value.ResultValue);
        IEnumerable<r> withRendering = reacc is null
          ? withExtension
          : SeqModule.Append<r>(withExtension, reacc.Value.ResultValue);
        IEnumerable<r> withLabels = lsacc is null
          ? withRendering
          : SeqModule.Append<r>(withRendering, lsacc.Value.ResultValue);
        // Procedure parts always close the sequence, so they come after labels even when every
        // optional part is absent.
        return SeqModule.Append<r>(withLabels, cacc.ResultValue);
      }
    }

    /// <summary>
    /// First stage for a record object: it takes every argument except the positions.
    /// </summary>
    [Serializable]
    internal sealed class RecordCaptureFunction<r>
      : OptimizedClosures.FSharpFunc<Unit, int, string, ObjectReference, Folded<RecordParts, IEnumerable<r>>, FSharpFunc<ImmutableArray<Position>, IEnumerable<r>>>
    {
      /// <summary>
      /// One shared instance per r. The class has no fields, so every call goes through the same
      /// object.
      /// </summary>
      internal static readonly RecordCaptureFunction<r> Instance = new RecordCaptureFunction<r>();

      internal RecordCaptureFunction()
      {
      }

      /// <summary>
      /// Bundles the arguments into a closure instead of computing anything. The sequence is
      /// produced only when positions are supplied.
      /// </summary>
      public override FSharpFunc<ImmutableArray<Position>, IEnumerable<r>> Invoke(Unit ctx, int id, string name, ObjectReference oref, Folded<RecordParts, IEnumerable<r>> rebacc) =>
        new RecordCaptureClosure<r>(this, ctx, id, name, oref, rebacc);
    }

    /// <summary>
    /// Second stage for a record: it holds the captured arguments until the position array arrives.
    /// </summary>
    [Serializable]
    internal sealed class RecordCaptureClosure<r> : FSharpFunc<ImmutableArray<Position>, IEnumerable<r>>
    {
      public RecordCaptureFunction<r> Owner;
      public Unit ctx;
      public int id;
      public string name;
      public ObjectReference oref;
      /// <summary>
      /// Already-folded record body. Its result is the only captured value that Invoke reads.
      /// </summary>
      public Folded<RecordParts, IEnumerable<r>> rebacc;

      internal RecordCaptureClosure(RecordCaptureFunction<r> owner, Unit ctx, int id, string name, ObjectReference oref, Folded<RecordParts, IEnumerable<r>> rebacc)
      {
        Owner = owner;
        this.ctx = ctx;
        this.id = id;
        this.name = name;
        this.oref = oref;
        this.rebacc = rebacc;
      }

      /// <summary>
      /// Returns the record body's result regardless of p. The id, name, oref and ctx fields add no
      /// items.
      /// </summary>
      public override IEnumerable<r> Invoke(ImmutableArray<Position> p) => rebacc.ResultValue;
    }

    /// <summary>
    /// First stage for a table's main parts: property, fields, keys and optional field groups. The
    /// procedure parts are left for the returned closure.
    /// </summary>
    [Serializable]
    internal sealed class FieldSequenceFunction<r>
      : OptimizedClosures.FSharpFunc<Unit, Folded<Property, IEnumerable<r>>, Folded<Fields, IEnumerable<r>>, Folded<Keys, IEnumerable<r>>,
          FSharpOption<Folded<FieldGroups, IEnumerable<r>>>, FSharpFunc<Folded<ProcedureParts, IEnumerable<r>>, IEnumerable<r>>>
    {
      internal static readonly FieldSequenceFunction<r> Instance = new FieldSequenceFunction<r>();

      internal FieldSequenceFunction()
      {
      }

      public override FSharpFunc<Folded<ProcedureParts, IEnumerable<r>>, IEnumerable<r>> Invoke(Unit ctx, Folded<Property, IEnumerable<r>> pacc,
        Folded<Fields, IEnumerable<r>> facc, Folded<Keys, IEnumerable<r>> kacc, FSharpOption<Folded<FieldGroups, IEnumerable<r>>> gacc) =>
          new FieldSequenceClosure<r>(this, ctx, pacc, facc, kacc, gacc);
    }

    /// <summary>
    /// Second stage, which appends the procedure parts to the captured table parts.
    /// </summary>
    [Serializable]
    internal sealed class FieldSequenceClosure<r> : FSharpFunc<Folded<ProcedureParts, IEnumerable<r>>, IEnumerable<r>>
    {
      public FieldSequenceFunction<r> Owner;
      public Unit ctx;
      public Folded<Property, IEnumerable<r>> pacc;
      public Folded<Fields, IEnumerable<r>> facc;
      public Folded<Keys, IEnumerable<r>> kacc;
      public FSharpOption<Folded<FieldGroups, IEnumerable<r>>> gacc;

      internal FieldSequenceClosure(FieldSequenceFunction<r> owner, Unit ctx, Folded<Property, IEnumerable<r>> pacc, Folded<Fields, IEnumerable<r>> facc,
        Folded<Keys, IEnumerable<r>> kacc, FSharpOption<Folded<FieldGroups, IEnumerable<r>>> gacc)
      {
        Owner = owner;
        this.ctx = ctx;
        this.pacc = pacc;
        this.facc = facc;
        this.kacc = kacc;
        this.gacc = gacc;
      }

      public override IEnumerable<r> Invoke(Folded<ProcedureParts, IEnumerable<r>> cacc)
      {
        // Property, fields and keys come first, in that order, matching the order in TableParts.
        IEnumerable<r> withKeys = SeqModule.Append<r>(SeqModule.Append<r>(pacc.ResultValue, facc.ResultValue), kacc.ResultValue);
        // Field groups are optional, and None is null, so it contributes no items. For example,
        // with property [p], fields [f1, f2], keys [k], no groups and procedures [q], the result
        // is p, f1, f2, k, q.
        IEnumerable<r> withGroups = gacc is null
          ? withKeys
          : SeqModule.Append<r>(withKeys, gacc.Value.ResultValue);
        return SeqModule.Append<r>(withGroups, cacc.ResultValue);
      }
    }

    /// <summary>
    /// First stage for a table object together with its system fields. It returns a closure that
    /// waits for the positions.
    /// </summary>
    [Serializable]
    internal sealed class TableBindingFunction<r>
      : OptimizedClosures.FSharpFunc<Unit, int, string, Folded<TableParts, IEnumerable<r>>, Folded<FSharpList<SystemField>, IEnumerable<r>>,
          FSharpFunc<ImmutableArray<Position>, IEnumerable<r>>>
    {
      internal static readonly TableBindingFunction<r> Instance = new TableBindingFunction<r>();

      internal TableBindingFunction()
      {
      }

      /// <summary>
      /// Stores id, name, the folded table body and the folded system-field list without evaluating
      /// them.
      /// </summary>
      public override FSharpFunc<ImmutableArray<Position>, IEnumerable<r>> Invoke(Unit ctx, int id, string name, Folded<TableParts, IEnumerable<r>> tbacc,
        Folded<FSharpList<SystemField>, IEnumerable<r>> sfsacc) =>
          new TableBindingClosure<r>(this, ctx, id, name, tbacc, sfsacc);
    }

    /// <summary>
    /// Second stage for the table binding. It produces the table body's items followed by the
    /// system fields' items.
    /// </summary>
    [Serializable]
    internal sealed class TableBindingClosure<r> : FSharpFunc<ImmutableArray<Position>, IEnumerable<r>>
    {
      public TableBindingFunction<r> Owner;
      public Unit ctx;
      public int id;
      public string name;
      public Folded<TableParts, IEnumerable<r>> tbacc;
      /// <summary>
      /// Folded system-field list. Its items come after every table part.
      /// </summary>
      public Folded<FSharpList<SystemField>, IEnumerable<r>> SystemFieldsPart;

      internal TableBindingClosure(TableBindingFunction<r> owner, Unit ctx, int id, string name, Folded<TableParts, IEnumerable<r>> tbacc,
        Folded<FSharpList<SystemField>, IEnumerable<r>> systemFieldsPart)
      {
        Owner = owner;
        this.ctx = ctx;
        this.id = id;
        this.name = name;
        this.tbacc = tbacc;
        SystemFieldsPart = systemFieldsPart;
      }

      /// <summary>
      /// Positions p are not read. The result is the table body sequence followed by the
      /// system-field sequence, appended lazily.
      /// </summary>
      public override IEnumerable<r> Invoke(ImmutableArray<Position> p) =>
        SeqModule.Append<r>(tbacc.ResultValue, SystemFieldsPart.ResultValue);
    }

    /// <summary>
    /// First stage for an object that has a table body and an object reference. It hands the work
    /// to ObjectFoldClosure.
    /// </summary>
    [Serializable]
    internal sealed class FoldContext<r>
      : OptimizedClosures.FSharpFunc<Unit, int, string, ObjectReference, Folded<TableParts, IEnumerable<r>>, FSharpFunc<ImmutableArray<Position>, IEnumerable<r>>>
    {
      internal static readonly FoldContext<r> Instance = new FoldContext<r>();

      internal FoldContext()
      {
      }

      /// <summary>
      /// Passes all five arguments, including bid, to a new ObjectFoldClosure, which becomes the
      /// function waiting for positions.
      /// </summary>
      public override FSharpFunc<ImmutableArray<Position>, IEnumerable<r>> Invoke(Unit ctx, int id, string name, ObjectReference bid, Folded<TableParts, IEnumerable<r>> tbacc) =>
        new ObjectFoldClosure<r>(this, ctx, id, name, bid, tbacc);
    }
  }
}
