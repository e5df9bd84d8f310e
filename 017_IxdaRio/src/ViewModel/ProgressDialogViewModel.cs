using System;
using System.Collections.ObjectModel;
using System.Diagnostics;
using System.Reactive.Linq;
using System.Threading;
using System.Windows.Input;
using Microsoft.FSharp.Core;
using Vallavan.Basis;

namespace IxdaRio.ViewModel
{
/// <summary>
/// A simple progress dialog which reports progress with label and bar.
/// </summary>
[Serializable]
public partial class ProgressDialogViewModel : ViewModel, IDisposable
{
    internal string title;
    internal CancellationTokenSource cts;
    internal Stopwatch clock = new Stopwatch();                     // A stopwatch that runs once the dialog has been started.
                                                                    // Used to compute a remaining time estimate.
    internal FSharpOption<DateTimeOffset> started = null;
    internal FSharpOption<DateTimeOffset> stopped = null;
    internal ProgressIndex progress;
    internal string currentObject;                                  // DESIGN: This is a progress level for currently processed object.
    internal string label = "";                                     // DESIGN: This is a progress level for progress steps on sub-tasks.
    internal FSharpOption<TimeSpan> remainingTime = null;
    internal IDisposable timer = null;
    internal ObservableCollection<string> errors = new ObservableCollection<string>();
    // The context the dialog was made on; the interval ticks are handled there.
    internal SynchronizationContext uiCtx = SynchronizationContext.Current ?? new SynchronizationContext();

    /// Defines the label text where such a text is required.
    public string Label 
    {
        set { this.Set(ref this.label, value, "Label"); }
    }

    /// Starts the progress dialog, which activates some reporting features.
    public void Start()
    {
        // Repeated calls do nothing once started, so the clock and the interval subscription are
        // created only once.
        if (this.started == null)
        {
            this.clock.Start();
            this.started = FSharpOption<DateTimeOffset>.Some(DateTimeOffset.Now);

            // Ticks every half second on the UI context so the time display moves on even when no
            // progress is reported.
            this.timer =
                Observable.Interval(TimeSpan.FromSeconds(0.5)).ObserveOn(uiCtx).Subscribe(_ => 
                    this.HandleTimeElapsed());
        }
    }

    /// Stops the clock and the interval ticks; a second call does nothing.
    public void Stop()
    {
        if (this.stopped == null)
        {
            this.stopped = FSharpOption<DateTimeOffset>.Some(DateTimeOffset.Now);
        }
        this.clock.Stop();
        this.timer?.Dispose();
        this.timer = null;
        this.HandleTimeElapsed();
    }

    public void Dispose()
    {
        this.Stop();
    }

    /// Remaining time at the pace so far: the elapsed time per finished step times the steps left;
    /// no estimate before the first step or without a total.
    internal static FSharpValueOption<TimeSpan> EstimateRemainingTime(ProgressIndex progress, TimeSpan elapsed)
    {
        if (progress.Total.IsNone || progress.Index == 0u)
        {
            return FSharpValueOption<TimeSpan>.ValueNone;
        }
        var left = progress.Total.Value > progress.Index ? progress.Total.Value - progress.Index : 0u;
        return FSharpValueOption<TimeSpan>.NewValueSome(elapsed / progress.Index * left);
    }

    public TimeSpan Elapsed => this.clock.Elapsed;

    public FSharpOption<TimeSpan> RemainingTime => this.remainingTime;

    /// Refreshes the time displays; called on every tick and after each progress change.
    internal void HandleTimeElapsed()
    {
        this.OnPropertyChanged(nameof(Elapsed));
        this.OnPropertyChanged(nameof(RemainingTime));
        this.OnPropertyChanged(nameof(ElapsedPerItem));
    }

    /// Defines the currently active progress state.
    public ProgressIndex Progress 
    {
        get { return this.progress; }
        set
        {
            // The estimate is recomputed only when the value really changes.
            if (this.SetAndThen(ref this.progress, value, "Progress"))
            {
                if (this.clock.IsRunning)
                {
                    // Without a total no remaining time can be estimated, so any earlier estimate
                    // is cleared and not left stale.
                    if (this.progress.Total.IsSome)
                    {
                        var ts = EstimateRemainingTime(this.progress, this.clock.Elapsed);
                        this.remainingTime =
                            ts.IsSome
                                ? FSharpOption<TimeSpan>.Some(ts.Value)
                                : null;
                    }
                    else
                    {
                        this.remainingTime = null;
                    }
                }
                else
                {
                    this.remainingTime = null;
                }

                this.HandleTimeElapsed();
            }
        }
    }


    public FSharpOption<TimeSpan> ElapsedPerItem
    {
        get
        {
            var done = this.progress.Index;
            if (done > 0u)
            {
                // This is the elapsed time divided by the steps done; for example 30 seconds and
                // 10 steps done give 3 seconds. Zero steps done yields no value rather than a
                // division by zero.
                return FSharpOption<TimeSpan>.Some(this.clock.Elapsed / (double)done);
            }
            return null;
        }
    }

        

    /// A label text, which describes the current, or last, processed object when iterating over a list of objects.
    public string CurrentObject 
    {
        set { this.Set(ref this.currentObject, value, "CurrentObject"); }
    }

    /// Increments the 'current step index' by one increment, which provider user feedback.
    public void Increment()
    {
        // Goes through the Progress setter so the remaining-time estimate is updated too.
        this.Progress = this.progress.Increment;
    }


    /// Sets the curent step-index to a concrete value.
    public void SetStep(uint index)
    {
        // Keeps the current total; only the index is replaced.
        this.Progress = 
            new ProgressIndex(index, this.progress.Total);
    }


    /// Sets the total steps required for this progress dialog.
    public void SetTotal(uint value)
    {
        // Keeps the current index; only the total is replaced.
        this.Progress = 
            new ProgressIndex(this.progress.Index, FSharpValueOption<uint>.NewValueSome(value));
    }

    /// Cancels the running operation.
    public ICommand CancelCommand =>
        FuncCommand.New(FuncConvert.FromAction<object>(_ =>
        {
            // Does nothing when no cancellation source was given.
            this.cts?.Cancel();
        }));

    public ICommand CopyCommand =>
        FuncCommand.New(FuncConvert.FromAction<object>(_ => { }));

    /// Formats a given timespan for the needed user feedback.
    internal string fmtTimeSpan(TimeSpan ts)
    {
        // Up to and including 60 seconds is shown in seconds, for example 45.3 seconds; above that
        // it is shown in minutes, so 90 seconds reads 1.5 minutes.
        if (ts.TotalSeconds <= 60.0)
        {
            return $"{ts.TotalSeconds:N1} seconds";
        }
        return $"{ts.TotalMinutes:N1} minutes";
    }
}
}
