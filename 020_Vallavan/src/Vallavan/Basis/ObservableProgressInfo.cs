using System;
using System.Diagnostics;
using Microsoft.FSharp.Core;

namespace Vallavan.Basis;

/// <summary>
/// Mutable progress state of one piece of work. Every change of the title or the index is
/// reported to Progress as a ProgressInfo.
/// </summary>
[CompilationMapping(SourceConstructFlags.ObjectType)]
public sealed class ObservableProgressInfo
{
    readonly object gate = new object();
    string title = "";
    ProgressIndex progressIndex = ProgressIndex.ZeroOfUnknown;

    /// <summary>Where the reports go; none are sent while it is null.</summary>
    public IProgress<ProgressInfo> Progress { get; set; }

    /// <summary>
    /// While true, reaching the total is a fault (checked in debug builds): the work is expected
    /// to go on after the current stage.
    /// </summary>
    public bool AssertIncomplete { get; set; }

    public string Title
    {
        get { lock (gate) return title; }
        set => Update(value, null);
    }

    public ProgressIndex ProgressIndex
    {
        get { lock (gate) return progressIndex; }
        set => Update(null, value);
    }

    public FSharpValueOption<uint> Total
    {
        get { lock (gate) return progressIndex.Total; }
        set => Change(p => new ProgressIndex(p.Index, value), null);
    }

    public void SetTotal(uint total) => Total = FSharpValueOption<uint>.NewValueSome(total);

    public void Increment() => Change(p => p.Increment, null);

    /// <summary>Moves on by one and shows what the new step is about.</summary>
    public void Step(string stepTitle) => Change(p => p.Increment, stepTitle);

    /// <summary>Jumps to the given index with a new title.</summary>
    public void GoTo(uint index, string stepTitle) => Change(p => new ProgressIndex(index, p.Total), stepTitle);

    /// <summary>Moves the index to the total.</summary>
    public void Complete() => Change(p => p.Completed, null);

    void Change(Func<ProgressIndex, ProgressIndex> change, string newTitle)
    {
        ProgressInfo report;
        lock (gate)
        {
            progressIndex = change(progressIndex);
            if (newTitle != null)
                title = newTitle;
            report = new ProgressInfo(title, progressIndex);
        }
        Send(report);
    }

    void Update(string newTitle, ProgressIndex? newIndex)
    {
        ProgressInfo report;
        lock (gate)
        {
            if (newTitle != null)
                title = newTitle;
            if (newIndex.HasValue)
                progressIndex = newIndex.Value;
            report = new ProgressInfo(title, progressIndex);
        }
        Send(report);
    }

    void Send(ProgressInfo report)
    {
        Debug.Assert(!AssertIncomplete || !report.Progress.HasCompleted, "Progress reached its total while it was marked incomplete.");
        Progress?.Report(report);
    }

    public override string ToString() => $"{Title} ({ProgressIndex})";
}
