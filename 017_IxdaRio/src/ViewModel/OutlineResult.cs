/*
 * Holds the result of writing an outline as an immutable F# record: the top-level nodes as a tree,
 * a flat list of nodes, and the combined node-type flags, all set once by the constructor. Rewrite
 * sends the tree's top-level nodes through a fresh OutlineWriter in Filter mode and returns that
 * writer's Output. The result can therefore be filtered again against other view settings and a
 * shared state.
 */
namespace IxdaRio.ViewModel
{
  using System;
  using System.Diagnostics;
  using System.Diagnostics.CodeAnalysis;
  using static Microsoft.FSharp.Core.ExtraTopLevelOperators;
  using Microsoft.FSharp.Core;
  using Microsoft.FSharp.Collections;
  using Serilog;

  /// <summary>
  /// The class has no Equals or GetHashCode override, and NoEquality and NoComparison keep F# from
  /// adding structural ones, so two results compare by reference.
  /// </summary>
  [global::Microsoft.FSharp.Core.CompilationMapping(global::Microsoft.FSharp.Core.SourceConstructFlags.RecordType)]
  [Serializable]
  [global::Microsoft.FSharp.Core.NoEquality]
  [global::Microsoft.FSharp.Core.NoComparison]
  public sealed class OutlineResult
  {
    [DebuggerBrowsable(DebuggerBrowsableState.Never)]
    internal Microsoft.FSharp.Collections.FSharpList<global::IxdaRio.ViewModel.OutlineViewModel> tree;

    [DebuggerBrowsable(DebuggerBrowsableState.Never)]
    internal Microsoft.FSharp.Collections.FSharpList<global::IxdaRio.ViewModel.OutlineViewModel> list;

    [DebuggerBrowsable(DebuggerBrowsableState.Never)]
    internal global::IxdaRio.ViewModel.OutlineNodeTypes nodeTypes;

    [global::Microsoft.FSharp.Core.CompilationMapping(global::Microsoft.FSharp.Core.SourceConstructFlags.Field, 0)]
    public Microsoft.FSharp.Collections.FSharpList<global::IxdaRio.ViewModel.OutlineViewModel> Tree
    {
      [DebuggerNonUserCode]
      get
      {
        return tree;
      }
    }

    [global::Microsoft.FSharp.Core.CompilationMapping(global::Microsoft.FSharp.Core.SourceConstructFlags.Field, 1)]
    public Microsoft.FSharp.Collections.FSharpList<global::IxdaRio.ViewModel.OutlineViewModel> List
    {
      [DebuggerNonUserCode]
      get
      {
        return list;
      }
    }

    [global::Microsoft.FSharp.Core.CompilationMapping(global::Microsoft.FSharp.Core.SourceConstructFlags.Field, 2)]
    public global::IxdaRio.ViewModel.OutlineNodeTypes NodeTypes
    {
      [DebuggerNonUserCode]
      get
      {
        return nodeTypes;
      }
    }

    [DynamicDependency((global::System.Diagnostics.CodeAnalysis.DynamicallyAccessedMemberTypes.PublicFields | global::System.Diagnostics.CodeAnalysis.DynamicallyAccessedMemberTypes.PublicProperties | global::System.Diagnostics.CodeAnalysis.DynamicallyAccessedMemberTypes.NonPublicFields | global::System.Diagnostics.CodeAnalysis.DynamicallyAccessedMemberTypes.NonPublicProperties), typeof(OutlineResult))]
    public OutlineResult(Microsoft.FSharp.Collections.FSharpList<OutlineViewModel> tree, Microsoft.FSharp.Collections.FSharpList<OutlineViewModel> list, OutlineNodeTypes nodeTypes)
    {
      this.tree = tree;
      this.list = list;
      this.nodeTypes = nodeTypes;
    }

    public override string ToString()
    {
      // "%+A" prints the record structurally, with its field names and nested values.
      return global::Microsoft.FSharp.Core.ExtraTopLevelOperators.PrintFormatToString<global::Microsoft.FSharp.Core.FSharpFunc<OutlineResult, string>>(new global::Microsoft.FSharp.Core.PrintfFormat<global::Microsoft.FSharp.Core.FSharpFunc<OutlineResult, string>, global::Microsoft.FSharp.Core.Unit, string, string, OutlineResult>("%+A")).Invoke(this);
    }

    public global::IxdaRio.ViewModel.OutlineResult Rewrite(ObjectViewSettingsViewModel objectViewSettings, OutlineSharedStateViewModel sharedState, ILogger logger)
    {
      // Filter makes StopWriteOutline ask objectViewSettings whether to write or skip each node,
      // instead of writing every node as Baseline does.
      OutlineWriter outlineWriter = new OutlineWriter(objectViewSettings, sharedState, OutlineWriterBehavior.Filter, logger);
      // An F# list ends in an empty node whose TailOrNull is null, so the loop stops there. An
      // empty tree makes no calls and returns the fresh writer's Output.
      for (FSharpList<OutlineViewModel> fSharpList = tree; fSharpList.TailOrNull != null; fSharpList = fSharpList.TailOrNull)
      {
        outlineWriter.WriteOutline(fSharpList.HeadOrDefault);
      }

      return outlineWriter.Output;
    }
  }
}
