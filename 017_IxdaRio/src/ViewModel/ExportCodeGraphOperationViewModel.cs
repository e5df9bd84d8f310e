/*
 * Turns progress reports from the code graph translator into bindable state for an export
 * operation. The Handler callback records which of the two translation phases has started and
 * keeps the latest ProgressIndex of each phase, and every report ends by recomputing the overall
 * Progress from both.
 */
using System;
using Microsoft.FSharp.Collections;
using Microsoft.FSharp.Control;
using Microsoft.FSharp.Core;
using Vallavan.Basis;
using Vallavan.Graph;
using Vallavan.Graph.Sparql;
using Unit = Microsoft.FSharp.Core.Unit;

namespace IxdaRio.ViewModel;

public class ExportCodeGraphOperationViewModel : CodeGraphOperationViewModel
{
  internal WorkspaceCodeGraphViewModel parent;
  
  internal ProgressIndex syntaxProgress;
  internal ProgressIndex nameResolutionProgress;

  internal bool hasSyntaxTranslationStarted;
  internal bool hasNameResolutionTranslationStarted;

  internal int nodeCount;
  internal int edgeCount;

  public ProgressIndex SyntaxProgress
  {
    get => this.syntaxProgress;
    set
    {
      // Progress is recomputed only when the value changes, as the sum of both phases.
      if (this.SetAndThen(ref this.syntaxProgress, value))
        this.Progress = this.SyntaxProgress.Add(this.NameResolutionProgress);
    }
  }

  public ProgressIndex NameResolutionProgress
  {
    get => this.nameResolutionProgress;
    set
    {
      if (this.SetAndThen(ref this.nameResolutionProgress, value))
        this.Progress = this.SyntaxProgress.Add(this.NameResolutionProgress);
    }
  }

  public int NodeCount { set => this.Set(ref this.nodeCount, value); }

  public int EdgeCount { set => this.Set(ref this.edgeCount, value); }

  public bool HasSyntaxTranslationStarted { set => this.Set(ref this.hasSyntaxTranslationStarted, value); }

  public bool HasNameResolutionTranslationStarted { set => this.Set(ref this.hasNameResolutionTranslationStarted, value); }

  /// <summary>
  /// Each read builds a new Progress instance, which posts reports to the synchronization context
  /// present at its creation, so reading it on the UI thread makes the updates run there.
  /// </summary>
  public Progress<WorkspaceCodeGraphTranslatorProgress> Handler =>
    new Progress<WorkspaceCodeGraphTranslatorProgress>(progress =>
    {
      // Reports of any other kind change no phase and only recompute Progress after the switch.
      switch (progress)
      {
        case WorkspaceCodeGraphTranslatorProgress.SyntaxTranslated { Item: var syntaxProgress }:

          this.HasSyntaxTranslationStarted = true;
          // This setter assigns Progress from Add, but the Combine assignment after the switch
          // then replaces that value.
          this.SyntaxProgress = syntaxProgress;
          break;

        case WorkspaceCodeGraphTranslatorProgress.NameResolutionTranslated { Item: var index }:

          this.HasNameResolutionTranslationStarted = true;
          this.NameResolutionProgress = index;
          break;
      }

      // NodeCount and EdgeCount are set by the export loop, which polls the graph counter.

      this.Progress = ProgressIndex.Combine(this.SyntaxProgress, this.NameResolutionProgress);
    });
}
