/*
 * Builds the F# closure objects that fold report and page-extension syntax nodes into one result
 * of type r. The selector closures, PageResultSelector and PageRecordSelector, return the result
 * already folded for a node's body and ignore its context, name, id and positions. The folder
 * closures take their arguments in two stages. RenderingFolder and DataSetChangesFolder receive
 * the context and the first group of child results, then return a second-stage object that holds
 * those values until the labels and code results arrive. LabelsFolder and
 * PageExtensionAnalysisFoldContinuation merge the held results from left to right with the curried
 * combine function, skipping any child that is None.
 */
using global::System;
using global::System.Collections;
using global::System.Collections.Generic;
using global::System.Collections.Immutable;
using global::System.Linq;
using global::System.Reflection;
using global::System.Text;
using global::Microsoft.FSharp.Collections;
using global::Microsoft.FSharp.Core;
using Microsoft.FSharp.Quotations;
using Vallavan.Syntax;

namespace Vallavan.Folder
{
  public static partial class SuperCombiner
  {
    internal sealed partial class PageExtensionAnalysisFoldContinuation<c, r> : global::Microsoft.FSharp.Core.FSharpFunc<global::Microsoft.FSharp.Core.FSharpOption<Folded<PageExtensionAnalysisViews, r>>, r>
    {
      /// <summary>
      /// Merges in a fixed order: the property result first, then pelaccOpt, peaaccOpt and pvaccOpt
      /// when present, then avsaccOpt when present. With integer addition as combine, p=1,
      /// pelaccOpt None, peaaccOpt=2, pvaccOpt None and avsaccOpt=3, the result is
      /// combine(combine(1,2),3)=6. With a non-commutative combine such as list append, the order
      /// decides the output, so reordering these steps changes the results.
      /// </summary>
      public override r Invoke(global::Microsoft.FSharp.Core.FSharpOption<global::Vallavan.Folder.Folded<global::Vallavan.Syntax.PageExtensionAnalysisViews, r>> avsaccOpt)
      {
        // The function is read once into a local, so every merge below uses the same curried r ->
        // r -> r function.
        global::Microsoft.FSharp.Core.FSharpFunc<r, global::Microsoft.FSharp.Core.FSharpFunc<r, r>> combineResults = 
        this.CombineFolder.combine;
        // The property result is the seed. It is not optional, so the merge has a starting value
        // even when every optional child is None.
        r result = this.pacc.ResultValue;
        // F# represents the None case of an option as null in .NET, so this null check is how an
        // absent child is skipped instead of merged.
        if (this.pelaccOpt != null)
        {
          // InvokeFast applies the curried combine to both arguments in one call, with the
          // accumulated value on the left and the new child result on the right.
          result = global::Microsoft.FSharp.Core.FSharpFunc<r, r>.InvokeFast<r>(
          combineResults, result, this.pelaccOpt.Value.ResultValue);
        }
        if (this.peaaccOpt != null)
        {
          result = global::Microsoft.FSharp.Core.FSharpFunc<r, r>.InvokeFast<r>(
          combineResults, result, this.peaaccOpt.Value.ResultValue);
        }
        if (this.pvaccOpt != null)
        {
          result = global::Microsoft.FSharp.Core.FSharpFunc<r, r>.InvokeFast<r>(
          combineResults, result, this.pvaccOpt.Value.ResultValue);
        }
        // Without an analysis-views result, the merge built so far is returned as it stands.
        if (avsaccOpt == null)
        {
          return result;
        }
        // The analysis-views result is merged last, so it is the right-hand argument of the
        // outermost combine call.
        return global::Microsoft.FSharp.Core.FSharpFunc<r, r>.InvokeFast<r>(
        combineResults, result, avsaccOpt.Value.ResultValue);
      }
    }

    /// <summary>
    /// A five-argument closure that returns only the result already folded for the extension's body
    /// tuple of property and optional layout, actions, views and analysis views.
    /// </summary>
    [global::System.Serializable]
    internal sealed class PageResultSelector<c, r> : global::Microsoft.FSharp.Core.OptimizedClosures.FSharpFunc<c, string, global::Vallavan.Syntax.ObjectReference, global::Vallavan.Folder.Folded<global::System.Tuple<global::Vallavan.Syntax.Property, global::Microsoft.FSharp.Core.FSharpOption<global::Vallavan.Syntax.PageExtensionLayout>, global::Microsoft.FSharp.Core.FSharpOption<global::Vallavan.Syntax.PageExtensionActions>, global::Microsoft.FSharp.Core.FSharpOption<global::Vallavan.Syntax.PageExtensionViews>, global::Microsoft.FSharp.Core.FSharpOption<global::Vallavan.Syntax.PageExtensionAnalysisViews>>, r>, global::System.Collections.Immutable.ImmutableArray<global::Vallavan.Syntax.Position>, r>
    {
      [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
      internal PageResultSelector()
      {
      }

      public override r Invoke(c ctx, string name, global::Vallavan.Syntax.ObjectReference @ref, global::Vallavan.Folder.Folded<global::System.Tuple<global::Vallavan.Syntax.Property, global::Microsoft.FSharp.Core.FSharpOption<global::Vallavan.Syntax.PageExtensionLayout>, global::Microsoft.FSharp.Core.FSharpOption<global::Vallavan.Syntax.PageExtensionActions>, global::Microsoft.FSharp.Core.FSharpOption<global::Vallavan.Syntax.PageExtensionViews>, global::Microsoft.FSharp.Core.FSharpOption<global::Vallavan.Syntax.PageExtensionAnalysisViews>>, r> cbacc, global::System.Collections.Immutable.ImmutableArray<global::Vallavan.Syntax.Position> p)
      {
        return cbacc.ResultValue;
      }

      /// <summary>
      /// The closure has no fields, so one shared instance for each pair of type arguments serves
      /// every call and no closure is allocated per node.
      /// </summary>
      internal static readonly global::Vallavan.Folder.SuperCombiner.PageResultSelector<c, r> Instance = 
      new global::Vallavan.Folder.SuperCombiner.PageResultSelector<c, r>();
    }

    /// <summary>
    /// The first stage of the report fold. Applied to the context, the property result, the
    /// optional dataset result, the optional rpacc result and the optional rendering result, it
    /// returns a LabelsFolder that still needs the labels and code results.
    /// </summary>
    [global::System.Serializable]
    internal sealed class RenderingFolder<c, r> : global::Microsoft.FSharp.Core.OptimizedClosures.FSharpFunc<c, global::Vallavan.Folder.Folded<global::Vallavan.Syntax.Property, r>, global::Microsoft.FSharp.Core.FSharpOption<global::Vallavan.Folder.Folded<global::Vallavan.Syntax.DataSet, r>>, global::Microsoft.FSharp.Core.FSharpOption<global::Vallavan.Folder.Folded<global::System.Tuple<global::Vallavan.Syntax.Property, global::Microsoft.FSharp.Core.FSharpOption<global::Vallavan.Syntax.PageLayout>, global::Microsoft.FSharp.Core.FSharpOption<global::Vallavan.Syntax.PageActions>, global::System.Tuple<global::Microsoft.FSharp.Collections.FSharpList<global::Vallavan.Syntax.VariableDeclarations>, global::Vallavan.Syntax.ProcedureDeclaration, global::Vallavan.Syntax.EventDeclaration, global::System.Collections.Immutable.ImmutableArray<global::Vallavan.Syntax.Position>>, global::Vallavan.Syntax.Identifier, global::System.Collections.Immutable.ImmutableArray<global::Vallavan.Syntax.Position>>, r>>, global::Microsoft.FSharp.Core.FSharpOption<global::Vallavan.Folder.Folded<global::Vallavan.Syntax.Rendering, r>>, global::Microsoft.FSharp.Core.FSharpFunc<global::Microsoft.FSharp.Core.FSharpOption<global::Vallavan.Folder.Folded<global::Vallavan.Syntax.Labels, r>>, global::Microsoft.FSharp.Core.FSharpFunc<global::Vallavan.Folder.Folded<global::System.Tuple<global::Microsoft.FSharp.Collections.FSharpList<global::Vallavan.Syntax.VariableDeclarations>, global::Vallavan.Syntax.ProcedureDeclaration, global::Vallavan.Syntax.EventDeclaration, global::System.Collections.Immutable.ImmutableArray<global::Vallavan.Syntax.Position>>, r>, r>>>
    {
      // The curried r -> r -> r merge function, handed on to every LabelsFolder this closure
      // creates.
      public global::Microsoft.FSharp.Core.FSharpFunc<r, global::Microsoft.FSharp.Core.FSharpFunc<r, r>> combine;

      [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
      internal RenderingFolder(global::Microsoft.FSharp.Core.FSharpFunc<r, global::Microsoft.FSharp.Core.FSharpFunc<r, r>> combine)
      {
        this.combine = combine;
      }

      [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
      public override global::Microsoft.FSharp.Core.FSharpFunc<global::Microsoft.FSharp.Core.FSharpOption<global::Vallavan.Folder.Folded<global::Vallavan.Syntax.Labels, r>>, global::Microsoft.FSharp.Core.FSharpFunc<global::Vallavan.Folder.Folded<global::System.Tuple<global::Microsoft.FSharp.Collections.FSharpList<global::Vallavan.Syntax.VariableDeclarations>, global::Vallavan.Syntax.ProcedureDeclaration, global::Vallavan.Syntax.EventDeclaration, global::System.Collections.Immutable.ImmutableArray<global::Vallavan.Syntax.Position>>, r>, r>> Invoke(c ctx, global::Vallavan.Folder.Folded<global::Vallavan.Syntax.Property, r> pacc, global::Microsoft.FSharp.Core.FSharpOption<global::Vallavan.Folder.Folded<global::Vallavan.Syntax.DataSet, r>> dsacc, global::Microsoft.FSharp.Core.FSharpOption<global::Vallavan.Folder.Folded<global::System.Tuple<global::Vallavan.Syntax.Property, global::Microsoft.FSharp.Core.FSharpOption<global::Vallavan.Syntax.PageLayout>, global::Microsoft.FSharp.Core.FSharpOption<global::Vallavan.Syntax.PageActions>, global::System.Tuple<global::Microsoft.FSharp.Collections.FSharpList<global::Vallavan.Syntax.VariableDeclarations>, global::Vallavan.Syntax.ProcedureDeclaration, global::Vallavan.Syntax.EventDeclaration, global::System.Collections.Immutable.ImmutableArray<global::Vallavan.Syntax.Position>>, global::Vallavan.Syntax.Identifier, global::System.Collections.Immutable.ImmutableArray<global::Vallavan.Syntax.Position>>, r>> rpacc, global::Microsoft.FSharp.Core.FSharpOption<global::Vallavan.Folder.Folded<global::Vallavan.Syntax.Rendering, r>> reacc)
      {
        // Nothing is merged at this point. The arguments are held unchanged in the new object, and
        // passing this lets the second stage reach combine through its RenderingFolder field.
        return new global::Vallavan.Folder.SuperCombiner.LabelsFolder<c, r>(this.combine, 
        this, ctx, pacc, dsacc, rpacc, reacc);
      }
    }

    /// <summary>
    /// The second stage of the report fold. It holds the first-stage arguments and merges them once
    /// the labels and code results are supplied.
    /// </summary>
    [global::System.Serializable]
    internal sealed class LabelsFolder<c, r> : global::Microsoft.FSharp.Core.OptimizedClosures.FSharpFunc<global::Microsoft.FSharp.Core.FSharpOption<global::Vallavan.Folder.Folded<global::Vallavan.Syntax.Labels, r>>, global::Vallavan.Folder.Folded<global::System.Tuple<global::Microsoft.FSharp.Collections.FSharpList<global::Vallavan.Syntax.VariableDeclarations>, global::Vallavan.Syntax.ProcedureDeclaration, global::Vallavan.Syntax.EventDeclaration, global::System.Collections.Immutable.ImmutableArray<global::Vallavan.Syntax.Position>>, r>, r>
    {
      /// <summary>
      /// The same function object as RenderingFolder.combine, because RenderingFolder passes
      /// this.combine together with itself.
      /// </summary>
      public global::Microsoft.FSharp.Core.FSharpFunc<r, global::Microsoft.FSharp.Core.FSharpFunc<r, r>> combine;

      /// <summary>
      /// A back reference to the stage that built this object; the attribute hides it from the
      /// debugger's variable view.
      /// </summary>
      [global::System.Diagnostics.DebuggerBrowsableAttribute(global::System.Diagnostics.DebuggerBrowsableState.Never)]
      public global::Vallavan.Folder.SuperCombiner.RenderingFolder<c, r> RenderingFolder;

      public c ctx;

      /// <summary>
      /// The property result, which seeds the merge in Invoke.
      /// </summary>
      public global::Vallavan.Folder.Folded<global::Vallavan.Syntax.Property, r> pacc;

      /// <summary>
      /// The optional dataset result; null stands for None and is skipped.
      /// </summary>
      public global::Microsoft.FSharp.Core.FSharpOption<global::Vallavan.Folder.Folded<global::Vallavan.Syntax.DataSet, r>> dsacc;

      /// <summary>
      /// The optional result for the tuple of property, optional PageLayout, optional PageActions,
      /// the code tuple, Identifier and positions; it is merged after the dataset result.
      /// </summary>
      public global::Microsoft.FSharp.Core.FSharpOption<global::Vallavan.Folder.Folded<global::System.Tuple<global::Vallavan.Syntax.Property, global::Microsoft.FSharp.Core.FSharpOption<global::Vallavan.Syntax.PageLayout>, global::Microsoft.FSharp.Core.FSharpOption<global::Vallavan.Syntax.PageActions>, global::System.Tuple<global::Microsoft.FSharp.Collections.FSharpList<global::Vallavan.Syntax.VariableDeclarations>, global::Vallavan.Syntax.ProcedureDeclaration, global::Vallavan.Syntax.EventDeclaration, global::System.Collections.Immutable.ImmutableArray<global::Vallavan.Syntax.Position>>, global::Vallavan.Syntax.Identifier, global::System.Collections.Immutable.ImmutableArray<global::Vallavan.Syntax.Position>>, r>> rpacc;

      /// <summary>
      /// The optional rendering result, merged after rpacc and before the labels.
      /// </summary>
      public global::Microsoft.FSharp.Core.FSharpOption<global::Vallavan.Folder.Folded<global::Vallavan.Syntax.Rendering, r>> reacc;

      /// <summary>
      /// Stores each argument in the matching field and merges nothing, so the cost of combining is
      /// paid only when Invoke runs.
      /// </summary>
      [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
      internal LabelsFolder(global::Microsoft.FSharp.Core.FSharpFunc<r, global::Microsoft.FSharp.Core.FSharpFunc<r, r>> combine, global::Vallavan.Folder.SuperCombiner.RenderingFolder<c, r> renderingFolder, c ctx, global::Vallavan.Folder.Folded<global::Vallavan.Syntax.Property, r> pacc, global::Microsoft.FSharp.Core.FSharpOption<global::Vallavan.Folder.Folded<global::Vallavan.Syntax.DataSet, r>> dsacc, global::Microsoft.FSharp.Core.FSharpOption<global::Vallavan.Folder.Folded<global::System.Tuple<global::Vallavan.Syntax.Property, global::Microsoft.FSharp.Core.FSharpOption<global::Vallavan.Syntax.PageLayout>, global::Microsoft.FSharp.Core.FSharpOption<global::Vallavan.Syntax.PageActions>, global::System.Tuple<global::Microsoft.FSharp.Collections.FSharpList<global::Vallavan.Syntax.VariableDeclarations>, global::Vallavan.Syntax.ProcedureDeclaration, global::Vallavan.Syntax.EventDeclaration, global::System.Collections.Immutable.ImmutableArray<global::Vallavan.Syntax.Position>>, global::Vallavan.Syntax.Identifier, global::System.Collections.Immutable.ImmutableArray<global::Vallavan.Syntax.Position>>, r>> rpacc, global::Microsoft.FSharp.Core.FSharpOption<global::Vallavan.Folder.Folded<global::Vallavan.Syntax.Rendering, r>> reacc)
      {
        this.combine = combine;
        this.RenderingFolder = renderingFolder;
        this.ctx = ctx;
        this.pacc = pacc;
        this.dsacc = dsacc;
        this.rpacc = rpacc;
        this.reacc = reacc;
      }

      /// <summary>
      /// The merge order is property, dataset, rpacc, rendering, labels, then code. With string
      /// concatenation as combine and results "P", None, "R", None, "L", "C", the steps give "PR",
      /// then "PRL", then "PRLC".
      /// </summary>
      public override r Invoke(global::Microsoft.FSharp.Core.FSharpOption<global::Vallavan.Folder.Folded<global::Vallavan.Syntax.Labels, r>> lsacc, global::Vallavan.Folder.Folded<global::System.Tuple<global::Microsoft.FSharp.Collections.FSharpList<global::Vallavan.Syntax.VariableDeclarations>, global::Vallavan.Syntax.ProcedureDeclaration, global::Vallavan.Syntax.EventDeclaration, global::System.Collections.Immutable.ImmutableArray<global::Vallavan.Syntax.Position>>, r> cacc)
      {
        // The function is taken from RenderingFolder rather than this.combine. Both hold the same
        // function only while the constructor keeps receiving them from the same RenderingFolder.
        global::Microsoft.FSharp.Core.FSharpFunc<r, global::Microsoft.FSharp.Core.FSharpFunc<r, r>> combineResults = 
        this.RenderingFolder.combine;
        r result = this.pacc.ResultValue;
        if (this.dsacc != null)
        {
          result = global::Microsoft.FSharp.Core.FSharpFunc<r, r>.InvokeFast<r>(
          combineResults, result, this.dsacc.Value.ResultValue);
        }
        if (this.rpacc != null)
        {
          result = global::Microsoft.FSharp.Core.FSharpFunc<r, r>.InvokeFast<r>(
          combineResults, result, this.rpacc.Value.ResultValue);
        }
        if (this.reacc != null)
        {
          result = global::Microsoft.FSharp.Core.FSharpFunc<r, r>.InvokeFast<r>(
          combineResults, result, this.reacc.Value.ResultValue);
        }
        // The labels result arrives as an argument rather than a captured field, but it is still
        // optional and skipped when None.
        if (lsacc != null)
        {
          result = global::Microsoft.FSharp.Core.FSharpFunc<r, r>.InvokeFast<r>(
          combineResults, result, lsacc.Value.ResultValue);
        }
        // The code result cacc is not optional, so it is merged last on every call, and the
        // outcome of that final merge is returned.
        return global::Microsoft.FSharp.Core.FSharpFunc<r, r>.InvokeFast<r>(
        combineResults, result, cacc.ResultValue);
      }
    }

    /// <summary>
    /// A five-argument closure that returns the result already folded for a record body tuple of
    /// property, optional DataSet, optional page tuple, optional Rendering, optional Labels and
    /// code.
    /// </summary>
    [global::System.Serializable]
    internal sealed class PageRecordSelector<c, r> : global::Microsoft.FSharp.Core.OptimizedClosures.FSharpFunc<c, int, string, global::Vallavan.Folder.Folded<global::System.Tuple<global::Vallavan.Syntax.Property, global::Microsoft.FSharp.Core.FSharpOption<global::Vallavan.Syntax.DataSet>, global::Microsoft.FSharp.Core.FSharpOption<global::System.Tuple<global::Vallavan.Syntax.Property, global::Microsoft.FSharp.Core.FSharpOption<global::Vallavan.Syntax.PageLayout>, global::Microsoft.FSharp.Core.FSharpOption<global::Vallavan.Syntax.PageActions>, global::System.Tuple<global::Microsoft.FSharp.Collections.FSharpList<global::Vallavan.Syntax.VariableDeclarations>, global::Vallavan.Syntax.ProcedureDeclaration, global::Vallavan.Syntax.EventDeclaration, global::System.Collections.Immutable.ImmutableArray<global::Vallavan.Syntax.Position>>, global::Vallavan.Syntax.Identifier, global::System.Collections.Immutable.ImmutableArray<global::Vallavan.Syntax.Position>>>, global::Microsoft.FSharp.Core.FSharpOption<global::Vallavan.Syntax.Rendering>, global::Microsoft.FSharp.Core.FSharpOption<global::Vallavan.Syntax.Labels>, global::System.Tuple<global::Microsoft.FSharp.Collections.FSharpList<global::Vallavan.Syntax.VariableDeclarations>, global::Vallavan.Syntax.ProcedureDeclaration, global::Vallavan.Syntax.EventDeclaration, global::System.Collections.Immutable.ImmutableArray<global::Vallavan.Syntax.Position>>>, r>, global::System.Collections.Immutable.ImmutableArray<global::Vallavan.Syntax.Position>, r>
    {
      [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
      internal PageRecordSelector()
      {
      }

      /// <summary>
      /// Only rbacc is read. ctx, id, name and p fit the fold's signature but do not change the
      /// result.
      /// </summary>
      public override r Invoke(c ctx, int id, string name, global::Vallavan.Folder.Folded<global::System.Tuple<global::Vallavan.Syntax.Property, global::Microsoft.FSharp.Core.FSharpOption<global::Vallavan.Syntax.DataSet>, global::Microsoft.FSharp.Core.FSharpOption<global::System.Tuple<global::Vallavan.Syntax.Property, global::Microsoft.FSharp.Core.FSharpOption<global::Vallavan.Syntax.PageLayout>, global::Microsoft.FSharp.Core.FSharpOption<global::Vallavan.Syntax.PageActions>, global::System.Tuple<global::Microsoft.FSharp.Collections.FSharpList<global::Vallavan.Syntax.VariableDeclarations>, global::Vallavan.Syntax.ProcedureDeclaration, global::Vallavan.Syntax.EventDeclaration, global::System.Collections.Immutable.ImmutableArray<global::Vallavan.Syntax.Position>>, global::Vallavan.Syntax.Identifier, global::System.Collections.Immutable.ImmutableArray<global::Vallavan.Syntax.Position>>>, global::Microsoft.FSharp.Core.FSharpOption<global::Vallavan.Syntax.Rendering>, global::Microsoft.FSharp.Core.FSharpOption<global::Vallavan.Syntax.Labels>, global::System.Tuple<global::Microsoft.FSharp.Collections.FSharpList<global::Vallavan.Syntax.VariableDeclarations>, global::Vallavan.Syntax.ProcedureDeclaration, global::Vallavan.Syntax.EventDeclaration, global::System.Collections.Immutable.ImmutableArray<global::Vallavan.Syntax.Position>>>, r> rbacc, global::System.Collections.Immutable.ImmutableArray<global::Vallavan.Syntax.Position> p)
      {
        return rbacc.ResultValue;
      }

      /// <summary>
      /// The closure has no state, so one cached instance for each pair of type arguments replaces
      /// a new allocation per record node.
      /// </summary>
      internal static readonly global::Vallavan.Folder.SuperCombiner.PageRecordSelector<c, r> Instance = 
      new global::Vallavan.Folder.SuperCombiner.PageRecordSelector<c, r>();
    }

    /// <summary>
    /// The first stage of the extension fold. It has the same shape as RenderingFolder, but its
    /// second argument group is an optional DataSetChanges result and an optional tuple with
    /// PageExtensionLayout and PageExtensionActions; it returns an ExtensionFoldSecondStage.
    /// </summary>
    [global::System.Serializable]
    internal sealed class DataSetChangesFolder<c, r> : global::Microsoft.FSharp.Core.OptimizedClosures.FSharpFunc<c, global::Vallavan.Folder.Folded<global::Vallavan.Syntax.Property, r>, global::Microsoft.FSharp.Core.FSharpOption<global::Vallavan.Folder.Folded<global::Vallavan.Syntax.DataSetChanges, r>>, global::Microsoft.FSharp.Core.FSharpOption<global::Vallavan.Folder.Folded<global::System.Tuple<global::Vallavan.Syntax.Property, global::Microsoft.FSharp.Core.FSharpOption<global::Vallavan.Syntax.PageExtensionLayout>, global::Microsoft.FSharp.Core.FSharpOption<global::Vallavan.Syntax.PageExtensionActions>, global::System.Tuple<global::Microsoft.FSharp.Collections.FSharpList<global::Vallavan.Syntax.VariableDeclarations>, global::Vallavan.Syntax.ProcedureDeclaration, global::Vallavan.Syntax.EventDeclaration, global::System.Collections.Immutable.ImmutableArray<global::Vallavan.Syntax.Position>>, global::Vallavan.Syntax.Identifier, global::System.Collections.Immutable.ImmutableArray<global::Vallavan.Syntax.Position>>, r>>, global::Microsoft.FSharp.Core.FSharpOption<global::Vallavan.Folder.Folded<global::Vallavan.Syntax.Rendering, r>>, global::Microsoft.FSharp.Core.FSharpFunc<global::Microsoft.FSharp.Core.FSharpOption<global::Vallavan.Folder.Folded<global::Vallavan.Syntax.Labels, r>>, global::Microsoft.FSharp.Core.FSharpFunc<global::Vallavan.Folder.Folded<global::System.Tuple<global::Microsoft.FSharp.Collections.FSharpList<global::Vallavan.Syntax.VariableDeclarations>, global::Vallavan.Syntax.ProcedureDeclaration, global::Vallavan.Syntax.EventDeclaration, global::System.Collections.Immutable.ImmutableArray<global::Vallavan.Syntax.Position>>, r>, r>>>
    {
      // The curried merge function, handed on to every ExtensionFoldSecondStage this closure
      // creates.
      public global::Microsoft.FSharp.Core.FSharpFunc<r, global::Microsoft.FSharp.Core.FSharpFunc<r, r>> combine;

      [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
      internal DataSetChangesFolder(global::Microsoft.FSharp.Core.FSharpFunc<r, global::Microsoft.FSharp.Core.FSharpFunc<r, r>> combine)
      {
        this.combine = combine;
      }

      [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
      public override global::Microsoft.FSharp.Core.FSharpFunc<global::Microsoft.FSharp.Core.FSharpOption<global::Vallavan.Folder.Folded<global::Vallavan.Syntax.Labels, r>>, global::Microsoft.FSharp.Core.FSharpFunc<global::Vallavan.Folder.Folded<global::System.Tuple<global::Microsoft.FSharp.Collections.FSharpList<global::Vallavan.Syntax.VariableDeclarations>, global::Vallavan.Syntax.ProcedureDeclaration, global::Vallavan.Syntax.EventDeclaration, global::System.Collections.Immutable.ImmutableArray<global::Vallavan.Syntax.Position>>, r>, r>> Invoke(c ctx, global::Vallavan.Folder.Folded<global::Vallavan.Syntax.Property, r> pacc, global::Microsoft.FSharp.Core.FSharpOption<global::Vallavan.Folder.Folded<global::Vallavan.Syntax.DataSetChanges, r>> dscacc, global::Microsoft.FSharp.Core.FSharpOption<global::Vallavan.Folder.Folded<global::System.Tuple<global::Vallavan.Syntax.Property, global::Microsoft.FSharp.Core.FSharpOption<global::Vallavan.Syntax.PageExtensionLayout>, global::Microsoft.FSharp.Core.FSharpOption<global::Vallavan.Syntax.PageExtensionActions>, global::System.Tuple<global::Microsoft.FSharp.Collections.FSharpList<global::Vallavan.Syntax.VariableDeclarations>, global::Vallavan.Syntax.ProcedureDeclaration, global::Vallavan.Syntax.EventDeclaration, global::System.Collections.Immutable.ImmutableArray<global::Vallavan.Syntax.Position>>, global::Vallavan.Syntax.Identifier, global::System.Collections.Immutable.ImmutableArray<global::Vallavan.Syntax.Position>>, r>> rpeacc, global::Microsoft.FSharp.Core.FSharpOption<global::Vallavan.Folder.Folded<global::Vallavan.Syntax.Rendering, r>> reacc)
      {
        // Hands over combine and itself, so the second stage can reach the same merge function
        // through either field. No child results are merged at this point.
        return new global::Vallavan.Folder.SuperCombiner.ExtensionFoldSecondStage<c, r>(this.combine, 
        this, ctx, pacc, dscacc, rpeacc, reacc);
      }
    }

    [global::System.Serializable]
    internal sealed partial class ExtensionFoldSecondStage<c, r> : global::Microsoft.FSharp.Core.OptimizedClosures.FSharpFunc<global::Microsoft.FSharp.Core.FSharpOption<global::Vallavan.Folder.Folded<global::Vallavan.Syntax.Labels, r>>, global::Vallavan.Folder.Folded<global::System.Tuple<global::Microsoft.FSharp.Collections.FSharpList<global::Vallavan.Syntax.VariableDeclarations>, global::Vallavan.Syntax.ProcedureDeclaration, global::Vallavan.Syntax.EventDeclaration, global::System.Collections.Immutable.ImmutableArray<global::Vallavan.Syntax.Position>>, r>, r>
    {
      /// <summary>
      /// The same function object as DataSetChangesFolder.combine, because the first stage passes
      /// both together.
      /// </summary>
      public global::Microsoft.FSharp.Core.FSharpFunc<r, global::Microsoft.FSharp.Core.FSharpFunc<r, r>> combine;

      /// <summary>
      /// A back reference to the first stage that built this object; the attribute hides it from
      /// the debugger's variable view.
      /// </summary>
      [global::System.Diagnostics.DebuggerBrowsableAttribute(global::System.Diagnostics.DebuggerBrowsableState.Never)]
      public global::Vallavan.Folder.SuperCombiner.DataSetChangesFolder<c, r> DataSetChangesFolder;

      public c ctx;

      /// <summary>
      /// The property result captured by the first stage.
      /// </summary>
      public global::Vallavan.Folder.Folded<global::Vallavan.Syntax.Property, r> pacc;

      /// <summary>
      /// The optional DataSetChanges result; null stands for None.
      /// </summary>
      public global::Microsoft.FSharp.Core.FSharpOption<global::Vallavan.Folder.Folded<global::Vallavan.Syntax.DataSetChanges, r>> dscacc;

      /// <summary>
      /// The optional result for the extension tuple of property, optional PageExtensionLayout,
      /// optional PageExtensionActions, the code tuple, Identifier and positions.
      /// </summary>
      public global::Microsoft.FSharp.Core.FSharpOption<global::Vallavan.Folder.Folded<global::System.Tuple<global::Vallavan.Syntax.Property, global::Microsoft.FSharp.Core.FSharpOption<global::Vallavan.Syntax.PageExtensionLayout>, global::Microsoft.FSharp.Core.FSharpOption<global::Vallavan.Syntax.PageExtensionActions>, global::System.Tuple<global::Microsoft.FSharp.Collections.FSharpList<global::Vallavan.Syntax.VariableDeclarations>, global::Vallavan.Syntax.ProcedureDeclaration, global::Vallavan.Syntax.EventDeclaration, global::System.Collections.Immutable.ImmutableArray<global::Vallavan.Syntax.Position>>, global::Vallavan.Syntax.Identifier, global::System.Collections.Immutable.ImmutableArray<global::Vallavan.Syntax.Position>>, r>> rpeacc;

      /// <summary>
      /// The optional rendering result captured by the first stage.
      /// </summary>
      public global::Microsoft.FSharp.Core.FSharpOption<global::Vallavan.Folder.Folded<global::Vallavan.Syntax.Rendering, r>> reacc;

      /// <summary>
      /// Stores each first-stage argument in its matching field and merges nothing, so every held
      /// child result stays available for the later labels and code stage.
      /// </summary>
      [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
      internal ExtensionFoldSecondStage(global::Microsoft.FSharp.Core.FSharpFunc<r, global::Microsoft.FSharp.Core.FSharpFunc<r, r>> combine, global::Vallavan.Folder.SuperCombiner.DataSetChangesFolder<c, r> dataSetChangesFolder, c ctx, global::Vallavan.Folder.Folded<global::Vallavan.Syntax.Property, r> pacc, global::Microsoft.FSharp.Core.FSharpOption<global::Vallavan.Folder.Folded<global::Vallavan.Syntax.DataSetChanges, r>> dscacc, global::Microsoft.FSharp.Core.FSharpOption<global::Vallavan.Folder.Folded<global::System.Tuple<global::Vallavan.Syntax.Property, global::Microsoft.FSharp.Core.FSharpOption<global::Vallavan.Syntax.PageExtensionLayout>, global::Microsoft.FSharp.Core.FSharpOption<global::Vallavan.Syntax.PageExtensionActions>, global::System.Tuple<global::Microsoft.FSharp.Collections.FSharpList<global::Vallavan.Syntax.VariableDeclarations>, global::Vallavan.Syntax.ProcedureDeclaration, global::Vallavan.Syntax.EventDeclaration, global::System.Collections.Immutable.ImmutableArray<global::Vallavan.Syntax.Position>>, global::Vallavan.Syntax.Identifier, global::System.Collections.Immutable.ImmutableArray<global::Vallavan.Syntax.Position>>, r>> rpeacc, global::Microsoft.FSharp.Core.FSharpOption<global::Vallavan.Folder.Folded<global::Vallavan.Syntax.Rendering, r>> reacc)
      {
        this.combine = combine;
        this.DataSetChangesFolder = dataSetChangesFolder;
        this.ctx = ctx;
        this.pacc = pacc;
        this.dscacc = dscacc;
        this.rpeacc = rpeacc;
        this.reacc = reacc;
      }
    }
  }
}
