using System.IO;
using System.Reactive.Disposables;
using System.Threading.Tasks;
using Microsoft.Extensions.ObjectPool;
using Microsoft.FSharp.Core;
using Serilog;

namespace Vallavan.Graph
{
	public static partial class TurtleUtils
	{
		/// <summary>
		/// Translates the workspace of the symbol index into Turtle files (01.ttl, 02.ttl, ...) in
		/// the output path: one file per pooled writer, node ids unique over all files. The files
		/// are complete and closed when the task ends.
		/// </summary>
		public static async Task<WorkspaceCodeGraphIndex> BuildFilesAsync(Options options)
		{
			Directory.CreateDirectory(options.OutputPath);
			using var streams = new CompositeDisposable();
			var policy = new TurtleWriterPoolPolicy(
				options.SuperEdgeMaterialization,
				new NodeIdGenerator(),
				options.Logger == null ? null : FSharpOption<ILogger>.Some(options.Logger),
				new PerFileStreamFactory(options, streams),
				options.Counter);
			var translatorOptions = new WorkspaceCodeGraphTranslatorOptions(
				options.DetailingOptions,
				options.SymbolIndex,
				AcceptAllFilter.Instance,
				new DefaultObjectPool<ICodeGraphWriter>(policy),
				options.MaxDegreeOfLoadParallelism,
				options.MaxDegreeOfTranslateParallelism,
				options.Progress,
				WorkspaceCodeGraphTranslatorOptions.DefaultExceptionHandler,
				options.Logger,
				options.CancellationToken);
			// Writers flush when they go back to the pool, so the streams hold every triple here.
			return await new WorkspaceCodeGraphTranslator(translatorOptions).Translate();
		}
	}
}
