namespace Vallavan.Index;

using System;
using Microsoft.FSharp.Core;

internal sealed partial class LoadProgressTracker
{
	internal LoadProgressTracker(IProgress<LoadProgress> progress)
	{
		this.progress = progress;
		this.total = FSharpValueOption<uint>.ValueNone;
		this.finalStage = FSharpValueOption<LoadStage>.ValueNone;
	}

	/// <summary>The scan is over: <paramref name="count"/> objects are to be parsed and indexed.</summary>
	internal void ScanCompleted(int count)
	{
		this.total = FSharpValueOption<uint>.NewValueSome((uint)count);
		this.progress.Report(this.snapshot());
	}

	/// <summary>Every object is indexed; dependencies are being resolved.</summary>
	internal void Resolving()
	{
		this.finalStage = FSharpValueOption<LoadStage>.NewValueSome(LoadStage.Resolving);
		this.progress.Report(this.snapshot());
	}

	internal void Complete()
	{
		this.finalStage = FSharpValueOption<LoadStage>.NewValueSome(LoadStage.Complete);
		this.progress.Report(this.snapshot());
	}
}
