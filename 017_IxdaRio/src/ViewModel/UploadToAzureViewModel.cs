/*
 * Holds the observable state of an upload run: phase text, two progress indexes, and element and
 * batch counters. Each value is written through the base Set helper together with its property
 * name. A command cancels the run through the shared CancellationTokenSource.
 */
using System;
using System.Threading;
using System.Windows.Input;
using Vallavan.Basis;
using Microsoft.FSharp.Core;

namespace IxdaRio.ViewModel
{
  [Serializable]
  public class UploadToAzureViewModel : ViewModel
  {
    /// <summary>
    /// Shared with CancelCommand. While it is null, invoking the command has no effect.
    /// </summary>
    internal CancellationTokenSource cts;
    internal string phase;
    internal ProgressIndex syntaxProgress;
    internal ProgressIndex nameResolutionProgress;
    internal long elementCount;
    internal long elementUploadCount;
    internal int batchUploadCount;

    public string Phase
    {
      set => Set(ref phase, value, "Phase");
    }

    public ProgressIndex SyntaxProgress
    {
      set => Set(ref syntaxProgress, value, "SyntaxProgress");
    }

    public ProgressIndex NameResolutionProgress
    {
      set => Set(ref nameResolutionProgress, value, "NameResolutionProgress");
    }

    public long ElementCount
    {
      set => Set(ref elementCount, value, "ElementCount");
    }

    public long ElementUploadCount
    {
      set => Set(ref elementUploadCount, value, "ElementUploadCount");
    }

    public int BatchUploadCount
    {
      set => Set(ref batchUploadCount, value, "BatchUploadCount");
    }

    /// <summary>
    /// Builds a new command on each get. The command cancels whatever cts holds when it is invoked
    /// and does nothing when cts is null.
    /// </summary>
    public ICommand CancelCommand => FuncCommand.New(FuncConvert.FromAction<object>(_ => { cts?.Cancel(); }));
  }
}
