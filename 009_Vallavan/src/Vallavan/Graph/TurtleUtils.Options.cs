/*
 * Holds the settings for building a code graph index as an immutable F#-style record of twelve
 * fields, with structural equality, hashing and "%+A" text formatting. The fields are internal so
 * that the helpers in the other TurtleUtils part can read them directly: ComputeHash builds both
 * hash codes, and AreEqual and AreEqualWithComparer finish the two equality checks after this
 * class has compared the leading fields itself. Both equality paths cover every field, each
 * compared once.
 */
using System;
using System.Collections;
using Microsoft.FSharp.Core;
using HashCompare = Microsoft.FSharp.Core.LanguagePrimitives.HashCompare;

namespace Vallavan.Graph
{
	public static partial class TurtleUtils
	{
		/// <summary>
		///   Options for the construction of a code graph index.
		/// </summary>
		///
		[Serializable]
		[CompilationMapping(SourceConstructFlags.RecordType)]
		public sealed class Options : IEquatable<Options>, IStructuralEquatable
		{
			internal GraphDetailingOptions detailingOptions;
			internal Vallavan.Index.WorkspaceSymbolIndex symbolIndex;
			internal string outputPath;
			internal bool isStreamAsync;
			/// <summary>
			/// Optional; compared and hashed through the F# generic helpers like the other
			/// reference-typed fields.
			/// </summary>
			internal FSharpOption<CodeGraphCounter> counter;
			/// <summary>
			/// Unsigned, so no negative bound can be passed; when hashed it is cast unchecked to
			/// int, so values above int.MaxValue wrap rather than throw.
			/// </summary>
			internal uint maxDegreeOfLoadParallelism;
			internal uint maxDegreeOfTranslateParallelism;
			internal bool saveMetricsToOutputPath;
			internal FSharpOption<SuperEdgeMaterialization> superEdgeMaterialization;
			internal IProgress<WorkspaceCodeGraphTranslatorProgress> progress;
			internal System.Threading.CancellationToken cancellationToken;
			internal Serilog.ILogger logger;

			[CompilationMapping(SourceConstructFlags.Field, 0)]
			public GraphDetailingOptions DetailingOptions => detailingOptions;
			[CompilationMapping(SourceConstructFlags.Field, 1)]
			public Vallavan.Index.WorkspaceSymbolIndex SymbolIndex => symbolIndex;
			[CompilationMapping(SourceConstructFlags.Field, 2)]
			public string OutputPath => outputPath;

			/// <summary>
			///   A value that dictates whether the output streams are opened for asynchronous I/O.
			/// </summary>
			///
			[CompilationMapping(SourceConstructFlags.Field, 3)]
			public bool IsStreamAsync => isStreamAsync;

			[CompilationMapping(SourceConstructFlags.Field, 4)]
			public FSharpOption<CodeGraphCounter> Counter => counter;

			/// <summary>
			///   The bound degree of parallelism for loading indexed files.
			/// </summary>
			///
			[CompilationMapping(SourceConstructFlags.Field, 5)]
			public uint MaxDegreeOfLoadParallelism => maxDegreeOfLoadParallelism;

			/// <summary>
			///   The bound degree of parallelism for translating indexed files.
			/// </summary>
			///
			[CompilationMapping(SourceConstructFlags.Field, 6)]
			public uint MaxDegreeOfTranslateParallelism => maxDegreeOfTranslateParallelism;


			/// <summary>
			///   A value that dictates the suitability to save the collected metrics to the output path.
			/// </summary>
			///
			[CompilationMapping(SourceConstructFlags.Field, 7)]
			public bool SaveMetricsToOutputPath => saveMetricsToOutputPath;


			[CompilationMapping(SourceConstructFlags.Field, 8)]
			public FSharpOption<SuperEdgeMaterialization> SuperEdgeMaterialization => superEdgeMaterialization;


			[CompilationMapping(SourceConstructFlags.Field, 9)]
			public IProgress<WorkspaceCodeGraphTranslatorProgress> Progress => progress;

			[CompilationMapping(SourceConstructFlags.Field, 10)]
			public System.Threading.CancellationToken CancellationToken => cancellationToken;

			[CompilationMapping(SourceConstructFlags.Field, 11)]
			public Serilog.ILogger Logger => logger;

			/// <summary>
			/// Stores each argument as given, with no validation or null checks; the record exposes
			/// no setters, so a different option set means constructing a new instance.
			/// </summary>
			public Options(GraphDetailingOptions detailingOptions, Vallavan.Index.WorkspaceSymbolIndex symbolIndex, string outputPath, bool isStreamAsync, FSharpOption<CodeGraphCounter> counter, uint maxDegreeOfLoadParallelism, uint maxDegreeOfTranslateParallelism, bool saveMetricsToOutputPath, FSharpOption<SuperEdgeMaterialization> superEdgeMaterialization, IProgress<WorkspaceCodeGraphTranslatorProgress> progress, System.Threading.CancellationToken cancellationToken, Serilog.ILogger logger)
			{
				this.detailingOptions = detailingOptions;
				this.symbolIndex = symbolIndex;
				this.outputPath = outputPath;
				this.isStreamAsync = isStreamAsync;
				this.counter = counter;
				this.maxDegreeOfLoadParallelism = maxDegreeOfLoadParallelism;
				this.maxDegreeOfTranslateParallelism = maxDegreeOfTranslateParallelism;
				this.saveMetricsToOutputPath = saveMetricsToOutputPath;
				this.superEdgeMaterialization = superEdgeMaterialization;
				this.progress = progress;
				this.cancellationToken = cancellationToken;
				this.logger = logger;
			}

			/// <summary>
			/// Builds the text with F#'s structured "%+A" formatter applied to this instance; the
			/// format object is created on every call.
			/// </summary>
			public override string ToString()
			{
				return ExtraTopLevelOperators.PrintFormatToString<FSharpFunc<Options, string>>(
					new PrintfFormat<FSharpFunc<Options, string>, Unit, string, string, Options>("%+A")).Invoke(this);
			}

			/// <summary>
			/// Delegates to ComputeHash, which mixes all twelve fields using the given comparer,
			/// keeping hashes consistent with Equals(Options, IEqualityComparer).
			/// </summary>
			public int GetHashCode(IEqualityComparer comp)
			{
				return ComputeHash(comp, this, null);
			}

			/// <summary>
			/// Uses F#'s default generic equality comparer for the comparer-based fields.
			/// </summary>
			public override int GetHashCode()
			{
				return GetHashCode(LanguagePrimitives.GenericEqualityComparer);
			}

			/// <summary>
			/// Checks detailingOptions, symbolIndex and outputPath here and hands the other nine
			/// fields to AreEqualWithComparer; &amp;&amp; short-circuits, so the first differing
			/// field ends the comparison. outputPath uses ordinal string.Equals and ignores comp.
			/// </summary>
			public bool Equals(Options obj, IEqualityComparer comp)
			{
				if (obj is null)
					return false;

				return detailingOptions.Equals(obj.detailingOptions, comp)
					&& HashCompare.GenericEqualityWithComparerIntrinsic(comp, symbolIndex, obj.symbolIndex)
					&& string.Equals(outputPath, obj.outputPath)
					&& AreEqualWithComparer(this, obj, comp, null);
			}

			/// <summary>
			/// Any object that is not an Options, null included, yields false.
			/// </summary>
			public bool Equals(object obj, IEqualityComparer comp)
			{
				return obj is Options other && Equals(other, comp);
			}

			/// <summary>
			/// Here outputPath is left to AreEqual, which compares it with the nine later fields
			/// using F# generic equality instead of a supplied comparer.
			/// </summary>
			public bool Equals(Options obj)
			{
				if (obj is null)
					return false;

				return detailingOptions.Equals(obj.detailingOptions)
					&& HashCompare.GenericEqualityERIntrinsic(symbolIndex, obj.symbolIndex)
					&& AreEqual(this, obj, null);
			}

			/// <summary>
			/// Routes through the typed Equals, so hash-based collections use the same
			/// field-by-field rule.
			/// </summary>
			public override bool Equals(object obj)
			{
				return obj is Options other && Equals(other);
			}
		}
	}
}
