/*
 * Counts load events (scanned, parsed, indexed and failed) and reports a fresh progress snapshot
 * to the progress sink after every count. The reported stage comes from the stored state rather
 * than being tracked separately: an explicit final stage wins, otherwise it depends on whether the
 * total is known and whether anything has been indexed yet.
 */
namespace Vallavan.Index;

using System;
using Microsoft.FSharp.Core;

[Serializable]
[Sealed]
[CompilationMapping(SourceConstructFlags.ObjectType)]
internal sealed partial class LoadProgressTracker
{
	internal System.IProgress<LoadProgress> progress;

	internal int scanned;

	internal int parsed;

	internal int indexed;

	internal int failed;

	internal FSharpValueOption<uint> total;

	internal FSharpValueOption<LoadStage> finalStage;

	internal void Scanned()
	{
		LoadProgressTracker loadProgressTracker = this;
		// The increment is atomic so workers running concurrently can call these methods without
		// losing counts, and the report follows so each event produces one snapshot.
		System.Threading.Interlocked.Increment(ref scanned);
		this.progress.Report(loadProgressTracker.snapshot());
	}

	internal void Parsed()
	{
		LoadProgressTracker loadProgressTracker = this;
		System.Threading.Interlocked.Increment(ref parsed);
		this.progress.Report(loadProgressTracker.snapshot());
	}

	internal void Indexed()
	{
		LoadProgressTracker loadProgressTracker = this;
		System.Threading.Interlocked.Increment(ref indexed);
		this.progress.Report(loadProgressTracker.snapshot());
	}

	internal void Failed()
	{
		LoadProgressTracker loadProgressTracker = this;
		System.Threading.Interlocked.Increment(ref failed);
		this.progress.Report(loadProgressTracker.snapshot());
	}

	internal LoadProgress snapshot()
	{
		FSharpValueOption<LoadStage> fSharpValueOption = this.finalStage;
		LoadStage item;
		// Stage precedence: finalStage if set; else Scanning while total is unknown; else Indexing
		// once indexed > 0; else Parsing. For example, with total known, parsed = 3 and indexed =
		// 0, the stage is Parsing.
		if (fSharpValueOption.IsSome)
		{
			item = fSharpValueOption.Item;
		}
		else if (this.total.IsNone)
		{
			item = LoadStage.Scanning;
		}
		else if (this.indexed > 0)
		{
			item = LoadStage.Indexing;
		}
		else
		{
			item = LoadStage.Parsing;
		}

		var scannedCount = this.scanned;
		var totalKnown = this.total.IsSome;
		var parsedProgress = new Vallavan.Basis.ProgressIndex((uint)this.parsed, this.total);
		var indexedProgress = new Vallavan.Basis.ProgressIndex((uint)this.indexed, this.total);
		return new LoadProgress(item, scannedCount, totalKnown, parsedProgress, indexedProgress, this.failed);
	}
}
