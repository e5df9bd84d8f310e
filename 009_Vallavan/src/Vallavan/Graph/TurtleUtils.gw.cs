/*
 * Supplies two F# function objects for the Turtle writer: a factory opening one numbered .ttl file
 * per call, and a filter accepting everything. Each opened stream joins a shared
 * CompositeDisposable, so disposing it closes every file created.
 */
using System;
using System.Diagnostics;
using System.IO;
using System.Reactive.Disposables;
using Microsoft.FSharp.Core;
using Vallavan.Workspace;

namespace Vallavan.Graph
{
	static partial class TurtleUtils
	{
		[Serializable]
		internal sealed class PerFileStreamFactory : FSharpFunc<int, Stream>
		{
			public Options options;
			public CompositeDisposable streams;

			[DebuggerNonUserCode]
			internal PerFileStreamFactory(Options options, CompositeDisposable streams)
			{
				this.options = options;
				this.streams = streams;
			}

			public override Stream Invoke(int fileNumber)
			{
				// E.g. fileNumber 3 gives "03.ttl" under OutputPath; 123 gives "123.ttl".
				var path = Path.Combine(options.OutputPath, fileNumber.ToString("D2") + ".ttl");
				var streamOptions = FileStreamOptions.DefaultFileStreamOptions;
				
				if (this.options.IsStreamAsync)
					streamOptions.Options |= FileOptions.Asynchronous;
				else
					streamOptions.Options &= ~FileOptions.Asynchronous;

				// FileMode.Create in the default options truncates any existing file of that name.
				var streamUnderlying = new FileStream(path, streamOptions);
				streams.Add(streamUnderlying);
				// Every file is a Turtle document of its own, so each declares the prefixes.
				using (var prefixes = new StreamWriter(streamUnderlying, leaveOpen: true))
					RdfNamespaces.WriteAllTurtlePrefixes(prefixes);

				// Disposing the writer flushed the prefixes without closing the stream, so callers
				// write after them.
				return streamUnderlying;
			}
		}

		[Serializable]
		internal sealed class AcceptAllFilter : FSharpFunc<QualifiedObjectReference, bool>
		{
			internal static readonly AcceptAllFilter Instance = new AcceptAllFilter();

			[DebuggerNonUserCode]
			internal AcceptAllFilter()
			{
			}

			/// <summary>
			/// Returns true for every reference, so it filters nothing.
			/// </summary>
			public override bool Invoke(QualifiedObjectReference _arg1)
			{
				return true;
			}
		}
	}
}
