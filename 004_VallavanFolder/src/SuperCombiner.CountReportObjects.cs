/*
 * Supplies the callbacks that a fold over reports and report extensions calls to reduce each node
 * to an int, mostly by passing through or adding up the integers already folded for its children.
 * ObjectReferenceFolder and RenderingFoldSelector return their child's result and ignore names,
 * ids, references and positions. PropertyFoldStep and DataSetChangesFoldStep work in two stages:
 * the fold first applies five arguments, which are stored in a counter object, and later applies
 * the labels and procedure-block results, which the counter adds to the stored ones.
 * ObjectReferenceFoldStep2 likewise defers its work to RebuildCountClosure. Each step is reused
 * through a static Instance field.
 */
using System;
using System.Collections.Immutable;
using System.Diagnostics;
using Microsoft.FSharp.Core;
using Vallavan.Syntax;
using ProcedureBlock = System.Tuple<Microsoft.FSharp.Collections.FSharpList<Vallavan.Syntax.VariableDeclarations>, Vallavan.Syntax.ProcedureDeclaration, Vallavan.Syntax.EventDeclaration, System.Collections.Immutable.ImmutableArray<Vallavan.Syntax.Position>>;
using PageCustomization = System.Tuple<Vallavan.Syntax.Property, Microsoft.FSharp.Core.FSharpOption<Vallavan.Syntax.PageExtensionLayout>, Microsoft.FSharp.Core.FSharpOption<Vallavan.Syntax.PageExtensionActions>, Microsoft.FSharp.Core.FSharpOption<Vallavan.Syntax.PageExtensionViews>, Microsoft.FSharp.Core.FSharpOption<Vallavan.Syntax.PageExtensionAnalysisViews>>;
using RequestPage = System.Tuple<Vallavan.Syntax.Property, Microsoft.FSharp.Core.FSharpOption<Vallavan.Syntax.PageLayout>, Microsoft.FSharp.Core.FSharpOption<Vallavan.Syntax.PageActions>, System.Tuple<Microsoft.FSharp.Collections.FSharpList<Vallavan.Syntax.VariableDeclarations>, Vallavan.Syntax.ProcedureDeclaration, Vallavan.Syntax.EventDeclaration, System.Collections.Immutable.ImmutableArray<Vallavan.Syntax.Position>>, Vallavan.Syntax.Identifier, System.Collections.Immutable.ImmutableArray<Vallavan.Syntax.Position>>;
using ExtensionRequestPage = System.Tuple<Vallavan.Syntax.Property, Microsoft.FSharp.Core.FSharpOption<Vallavan.Syntax.PageExtensionLayout>, Microsoft.FSharp.Core.FSharpOption<Vallavan.Syntax.PageExtensionActions>, System.Tuple<Microsoft.FSharp.Collections.FSharpList<Vallavan.Syntax.VariableDeclarations>, Vallavan.Syntax.ProcedureDeclaration, Vallavan.Syntax.EventDeclaration, System.Collections.Immutable.ImmutableArray<Vallavan.Syntax.Position>>, Vallavan.Syntax.Identifier, System.Collections.Immutable.ImmutableArray<Vallavan.Syntax.Position>>;
using ReportBody = System.Tuple<Vallavan.Syntax.Property, Microsoft.FSharp.Core.FSharpOption<Vallavan.Syntax.DataSet>, Microsoft.FSharp.Core.FSharpOption<System.Tuple<Vallavan.Syntax.Property, Microsoft.FSharp.Core.FSharpOption<Vallavan.Syntax.PageLayout>, Microsoft.FSharp.Core.FSharpOption<Vallavan.Syntax.PageActions>, System.Tuple<Microsoft.FSharp.Collections.FSharpList<Vallavan.Syntax.VariableDeclarations>, Vallavan.Syntax.ProcedureDeclaration, Vallavan.Syntax.EventDeclaration, System.Collections.Immutable.ImmutableArray<Vallavan.Syntax.Position>>, Vallavan.Syntax.Identifier, System.Collections.Immutable.ImmutableArray<Vallavan.Syntax.Position>>>, Microsoft.FSharp.Core.FSharpOption<Vallavan.Syntax.Rendering>, Microsoft.FSharp.Core.FSharpOption<Vallavan.Syntax.Labels>, System.Tuple<Microsoft.FSharp.Collections.FSharpList<Vallavan.Syntax.VariableDeclarations>, Vallavan.Syntax.ProcedureDeclaration, Vallavan.Syntax.EventDeclaration, System.Collections.Immutable.ImmutableArray<Vallavan.Syntax.Position>>>;
using ReportExtensionBody = System.Tuple<Vallavan.Syntax.Property, Microsoft.FSharp.Core.FSharpOption<Vallavan.Syntax.DataSetChanges>, Microsoft.FSharp.Core.FSharpOption<System.Tuple<Vallavan.Syntax.Property, Microsoft.FSharp.Core.FSharpOption<Vallavan.Syntax.PageExtensionLayout>, Microsoft.FSharp.Core.FSharpOption<Vallavan.Syntax.PageExtensionActions>, System.Tuple<Microsoft.FSharp.Collections.FSharpList<Vallavan.Syntax.VariableDeclarations>, Vallavan.Syntax.ProcedureDeclaration, Vallavan.Syntax.EventDeclaration, System.Collections.Immutable.ImmutableArray<Vallavan.Syntax.Position>>, Vallavan.Syntax.Identifier, System.Collections.Immutable.ImmutableArray<Vallavan.Syntax.Position>>>, Microsoft.FSharp.Core.FSharpOption<Vallavan.Syntax.Rendering>, Microsoft.FSharp.Core.FSharpOption<Vallavan.Syntax.Labels>, System.Tuple<Microsoft.FSharp.Collections.FSharpList<Vallavan.Syntax.VariableDeclarations>, Vallavan.Syntax.ProcedureDeclaration, Vallavan.Syntax.EventDeclaration, System.Collections.Immutable.ImmutableArray<Vallavan.Syntax.Position>>>;

namespace Vallavan.Folder {
  public static partial class SuperCombiner
  {
    internal sealed partial class ObjectReferenceFolder :
       OptimizedClosures.FSharpFunc<Unit, string, ObjectReference,
        Folded<PageCustomization, int>, ImmutableArray<Position>, int>
    {
      /// <summary>
      /// Returns the count already folded for the page customization unchanged, so a customization
      /// contributes exactly its children's total. The context, name, reference and positions do
      /// not affect the result.
      /// </summary>
      public override int Invoke(Unit ctx,
        string name,
        ObjectReference @ref,
        Folded<PageCustomization, int> cbacc,
        ImmutableArray<Position> p)
      {
        return cbacc.ResultValue;
      }

      /// <summary>
      /// The folder holds no state, so one shared instance serves every call.
      /// </summary>
      internal static readonly ObjectReferenceFolder Instance =
        new ObjectReferenceFolder();
    }

    /// <summary>
    /// This is the first stage of the report-body reducer. The fold supplies the context and the
    /// property, data set, request page and rendering results here. It gets back a function that
    /// still needs the labels and procedure-block results.
    /// </summary>
    [Serializable]
    internal sealed class PropertyFoldStep :
       OptimizedClosures.FSharpFunc<Unit, Folded<Property, int>,
        FSharpOption<Folded<DataSet, int>>,
        FSharpOption<Folded<RequestPage, int>>,
        FSharpOption<Folded<Rendering, int>>,
        FSharpFunc<FSharpOption<Folded<Labels, int>>,
          FSharpFunc<Folded<ProcedureBlock, int>, int>>>
    {
      [DebuggerNonUserCode()]
      internal PropertyFoldStep()
      {
      }

      [DebuggerNonUserCode()]
      public override FSharpFunc<FSharpOption<Folded<Labels, int>>,
        FSharpFunc<Folded<ProcedureBlock, int>, int>> Invoke(Unit ctx,
        Folded<Property, int> pacc,
        FSharpOption<Folded<DataSet, int>> dsacc,
        FSharpOption<Folded<RequestPage, int>> rpacc,
        FSharpOption<Folded<Rendering, int>> reacc)
      {
        // The five arguments are captured in a new counter rather than summed now, because the
        // labels and procedure results arrive in a later application. A fresh object per call
        // keeps the partial results of different reports apart.
        return new PropertyFoldCounter(this, ctx, pacc, dsacc, rpacc,
          reacc);
      }

      /// <summary>
      /// The step itself keeps nothing between calls, since all per-call data lives in the counter
      /// it creates, so one instance is shared.
      /// </summary>
      internal static readonly PropertyFoldStep Instance =
        new PropertyFoldStep();
    }

    [Serializable]
    internal sealed class PropertyFoldCounter :
       OptimizedClosures.FSharpFunc<FSharpOption<Folded<Labels, int>>,
        Folded<ProcedureBlock, int>, int>
    {
      /// <summary>
      /// These fields hold the arguments captured from the first stage. Each option field is null
      /// when the fold found no such section, because F# represents None as null.
      /// </summary>
      [DebuggerBrowsable(DebuggerBrowsableState.Never)]
      public PropertyFoldStep ParentStep;
      public Unit ctx;
      public Folded<Property, int> pacc;
      public FSharpOption<Folded<DataSet, int>> dsacc;
      public FSharpOption<Folded<RequestPage, int>> rpacc;
      public FSharpOption<Folded<Rendering, int>> reacc;

      [DebuggerNonUserCode()]
      internal PropertyFoldCounter(PropertyFoldStep parent, Unit ctx,
        Folded<Property, int> pacc,
        FSharpOption<Folded<DataSet, int>> dsacc,
        FSharpOption<Folded<RequestPage, int>> rpacc,
        FSharpOption<Folded<Rendering, int>> reacc)
      {
        this.ParentStep = parent;
        this.ctx = ctx;
        this.pacc = pacc;
        this.dsacc = dsacc;
        this.rpacc = rpacc;
        this.reacc = reacc;
      }

      /// <summary>
      /// Starts from the property result, adds each optional result that is present, and then adds
      /// the procedure-block result. Absent sections add nothing. For example, pacc 3, data set
      /// Some 5, request page None, rendering Some 1, labels None and procedure block 2 give
      /// 3+5+1+2 = 11.
      /// </summary>
      public override int Invoke(FSharpOption<Folded<Labels, int>> lsacc,
        Folded<ProcedureBlock, int> cacc)
      {
        int total = pacc.ResultValue;
        // The cast to object makes this a plain reference test, so a non-null value means Some,
        // and only then is Value read.
        if ((object) dsacc != null){
          total = total + dsacc.Value.ResultValue;
        }
        if ((object) rpacc != null){
          total = total + rpacc.Value.ResultValue;
        }
        if ((object) reacc != null){
          total = total + reacc.Value.ResultValue;
        }
        if ((object) lsacc != null){
          total = total + lsacc.Value.ResultValue;
        }
        // The procedure-block result is not optional, so it is always added last.
        return total + cacc.ResultValue;
      }
    }

    [Serializable]
    internal sealed class RenderingFoldSelector :
       OptimizedClosures.FSharpFunc<Unit, int, string,
        Folded<ReportBody, int>, ImmutableArray<Position>, int>
    {
      [DebuggerNonUserCode()]
      internal RenderingFoldSelector()
      {
      }

      /// <summary>
      /// Returns the report body's folded count unchanged, so a report's total equals its body's
      /// total. The integer id, the name and the positions are ignored.
      /// </summary>
      public override int Invoke(Unit ctx, int id,
        string name,
        Folded<ReportBody, int> rbacc,
        ImmutableArray<Position> p)
      {
        return rbacc.ResultValue;
      }

      internal static readonly RenderingFoldSelector Instance =
        new RenderingFoldSelector();
    }

    /// <summary>
    /// This is the report-extension counterpart of PropertyFoldStep and has the same two-stage
    /// shape. It takes data-set changes and an extension request page in place of a data set and a
    /// request page.
    /// </summary>
    [Serializable]
    internal sealed class DataSetChangesFoldStep :
       OptimizedClosures.FSharpFunc<Unit, Folded<Property, int>,
        FSharpOption<Folded<DataSetChanges, int>>,
        FSharpOption<Folded<ExtensionRequestPage, int>>,
        FSharpOption<Folded<Rendering, int>>,
        FSharpFunc<FSharpOption<Folded<Labels, int>>,
          FSharpFunc<Folded<ProcedureBlock, int>, int>>>
    {
      [DebuggerNonUserCode()]
      internal DataSetChangesFoldStep()
      {
      }

      [DebuggerNonUserCode()]
      public override FSharpFunc<FSharpOption<Folded<Labels, int>>,
        FSharpFunc<Folded<ProcedureBlock, int>, int>> Invoke(Unit ctx,
        Folded<Property, int> pacc,
        FSharpOption<Folded<DataSetChanges, int>> dscacc,
        FSharpOption<Folded<ExtensionRequestPage, int>> rpeacc,
        FSharpOption<Folded<Rendering, int>> reacc)
      {
        // As in PropertyFoldStep, the arguments are captured in a fresh counter, so nothing is
        // summed until the labels and procedure-block results are applied.
        return new DataSetChangesFoldCounter(this, ctx,
          pacc, dscacc, rpeacc, reacc);
      }

      internal static readonly DataSetChangesFoldStep Instance =
        new DataSetChangesFoldStep();
    }

    [Serializable]
    internal sealed class DataSetChangesFoldCounter :
       OptimizedClosures.FSharpFunc<FSharpOption<Folded<Labels, int>>,
        Folded<ProcedureBlock, int>, int>
    {
      [DebuggerBrowsable(DebuggerBrowsableState.Never)]
      public DataSetChangesFoldStep ParentStep;
      public Unit ctx;
      public Folded<Property, int> pacc;
      /// <summary>
      /// Like the fields of PropertyFoldCounter, each option here is null when the section is
      /// absent from the extension.
      /// </summary>
      public FSharpOption<Folded<DataSetChanges, int>> dscacc;
      public FSharpOption<Folded<ExtensionRequestPage, int>> rpeacc;
      public FSharpOption<Folded<Rendering, int>> reacc;

      [DebuggerNonUserCode()]
      internal DataSetChangesFoldCounter(DataSetChangesFoldStep parent,
        Unit ctx, Folded<Property, int> pacc,
        FSharpOption<Folded<DataSetChanges, int>> dscacc,
        FSharpOption<Folded<ExtensionRequestPage, int>> rpeacc,
        FSharpOption<Folded<Rendering, int>> reacc)
      {
        this.ParentStep = parent;
        this.ctx = ctx;
        this.pacc = pacc;
        this.dscacc = dscacc;
        this.rpeacc = rpeacc;
        this.reacc = reacc;
      }

      /// <summary>
      /// Sums the same way as PropertyFoldCounter.Invoke: the property result, plus every present
      /// option, plus the procedure-block result. With pacc 2, all four options None and a
      /// procedure block of 4, the result is 6.
      /// </summary>
      public override int Invoke(FSharpOption<Folded<Labels, int>> lsacc,
        Folded<ProcedureBlock, int> cacc)
      {
        int total = pacc.ResultValue;
        if ((object) dscacc != null){
          total = total + dscacc.Value.ResultValue;
        }
        if ((object) rpeacc != null){
          total = total + rpeacc.Value.ResultValue;
        }
        if ((object) reacc != null){
          total = total + reacc.Value.ResultValue;
        }
        if ((object) lsacc != null){
          total = total + lsacc.Value.ResultValue;
        }
        return total + cacc.ResultValue;
      }
    }

    /// <summary>
    /// This is the first stage for a report extension object. It takes the context, id, name,
    /// object reference and folded extension body, and returns a function that still needs the
    /// positions.
    /// </summary>
    [Serializable]
    internal sealed class ObjectReferenceFoldStep2 :
       OptimizedClosures.FSharpFunc<Unit, int, string, ObjectReference,
        Folded<ReportExtensionBody, int>,
        FSharpFunc<ImmutableArray<Position>, int>>
    {
      [DebuggerNonUserCode()]
      internal ObjectReferenceFoldStep2()
      {
      }

      [DebuggerNonUserCode()]
      public override FSharpFunc<ImmutableArray<Position>, int> Invoke(
        Unit ctx, int id, string name,
        ObjectReference oref,
        Folded<ReportExtensionBody, int> rebacc)
      {
        // Hands all five arguments to RebuildCountClosure. The positions reach that closure only
        // when the fold applies the returned function, and the int it yields is the one the fold
        // receives.
        return new RebuildCountClosure(this, ctx, id, name, oref, rebacc);
      }

      /// <summary>
      /// The step keeps no per-call state of its own, so a single instance is reused for every
      /// extension.
      /// </summary>
      internal static readonly ObjectReferenceFoldStep2 Instance =
        new ObjectReferenceFoldStep2();
    }
  }
}
