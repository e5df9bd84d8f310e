/*
 * Carries the state shown by the RDF graph generation window through write-only properties that
 * store a value and raise its change notification. Cancelling signals the token source held in cts
 * and also closes the window bound to this model.
 */
using System.Threading;
using Microsoft.FSharp.Collections;
using Microsoft.FSharp.Control;
using Microsoft.FSharp.Core;
using Vallavan.Basis;
using Vallavan.Graph;
using System.Windows.Input;
using Unit = Microsoft.FSharp.Core.Unit;

namespace IxdaRio.ViewModel;

public partial class GenerateRdfGraphViewModel : ViewModel
{
  internal IApp application;
  /// <summary>
  /// Null once CancelCommand has run; the command treats null as already cancelled.
  /// </summary>
  internal CancellationTokenSource cts;
  internal string phase;
  internal string majorPhase;
  internal ProgressIndex syntaxProgress;
  internal ProgressIndex nameResolutionProgress;
  internal ProgressIndex totalProgress;

  internal bool hasSyntaxTranslationStarted;
  internal bool hasNameResolutionTranslationStarted;
  internal bool isStartingServer;

  internal int nodeCount;
  internal int edgeCount;

  public string Phase { set => this.Set(ref this.phase, value); }

  public string MajorPhase { set => this.Set(ref this.majorPhase, value); }

  public ProgressIndex SyntaxProgress { set => this.Set(ref this.syntaxProgress, value); }

  public ProgressIndex NameResolutionProgress { set => this.Set(ref this.nameResolutionProgress, value); }

  public bool IsStartingServer { set => this.Set(ref this.isStartingServer, value); }

  public ProgressIndex TotalProgress { set => this.Set(ref this.totalProgress, value); }
  
  public int NodeCount { set => this.Set(ref this.nodeCount, value); }

  public int EdgeCount { set => this.Set(ref this.edgeCount, value); }

  public bool HasSyntaxTranslationStarted { set => this.Set(ref this.hasSyntaxTranslationStarted, value); }
  
  public bool HasNameResolutionTranslationStarted { set => this.Set(ref this.hasNameResolutionTranslationStarted, value); }

  /// <summary>
  /// Builds a new command on each read, but every instance acts on the same cts field, so
  /// cancellation still happens at most once.
  /// </summary>
  public ICommand CancelCommand => FuncCommand.New(FuncConvert.FromFunc<object, Unit>(
    _ =>
    {
      // Cancel acts only once: cts is nulled afterwards, so a second invocation does nothing.
      if (this.cts == null)
      {
        return default;
      }

      // Cancel has to come before Dispose, since cancelling a disposed source throws
      // ObjectDisposedException.
      this.cts.Cancel();
      this.cts.Dispose();
      this.cts = null;
      // The window that shows this model is closed.
      System.Linq.Enumerable.FirstOrDefault(System.Linq.Enumerable.OfType<IxdaRio.Windows.GenerateRdfGraphWindow>(System.Windows.Application.Current.Windows), w => w.DataContext == this)?.Close();

      // When no open window has this model as its DataContext, the lookup yields null and nothing
      // is closed; the command returns the default Unit either way.
      return default;
    }));
}
