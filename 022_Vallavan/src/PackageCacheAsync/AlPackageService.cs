/*
 * Provides structural comparison, hashing and equality for package path setting resolutions, and
 * helpers that read editor settings files. The four comparison and equality functions switch on
 * the first value's tag and cast the second value to the same case, so both arguments must share a
 * tag. A synchronous reader pulls the package cache path from one settings file and turns any
 * failure into a logged None. Async parsers build VsCodeSettings from a file or byte buffer using
 * lenient JSON options.
 */
using System;
using System.Collections;
using System.IO;
using System.Text.Json;
using Microsoft.FSharp.Collections;
using Microsoft.FSharp.Control;
using Microsoft.FSharp.Core;
using Vallavan.Basis;
using Vallavan.FileSystem;
using Vallavan.Workspace;
using Resolution = Vallavan.Workspace.PackagePathSettingResolution;

namespace PackageCacheAsync
{
	/// <summary>
	/// Structural comparison, hashing and equality for package path setting resolutions.
	/// </summary>
	internal static class PackagePathSettingComparers
	{
		/// <summary>
		/// Uses the F# generic comparer for list and depth payloads, while Default and the
		/// PrismSpecial name are always compared ordinally. The unit argument carries no data.
		/// </summary>
		internal static int CompareResolutions(Resolution self, Resolution other, Unit unitVar)
		{
			IComparer comparer = LanguagePrimitives.GenericComparer;
			switch (self.Tag)
			{
				case Resolution.Tags.ModuleVSCodeSettings:
				{
					// Casting other to the same case as self throws InvalidCastException if the
					// two tags differ.
					FSharpList<string> first = ((Resolution.ModuleVSCodeSettings)self).Item;
					FSharpList<string> second = ((Resolution.ModuleVSCodeSettings)other).Item;
					return first.CompareTo(second, comparer);
				}
				case Resolution.Tags.WorkspaceFile:
				{
					FSharpList<string> first = ((Resolution.WorkspaceFile)self).Item;
					FSharpList<string> second = ((Resolution.WorkspaceFile)other).Item;
					return first.CompareTo(second, comparer);
				}
				case Resolution.Tags.VSCodeUserSettings:
				{
					FSharpList<string> first = ((Resolution.VSCodeUserSettings)self).Item;
					FSharpList<string> second = ((Resolution.VSCodeUserSettings)other).Item;
					return first.CompareTo(second, comparer);
				}
				case Resolution.Tags.Default:
					return string.CompareOrdinal(((Resolution.Default)self).Item, ((Resolution.Default)other).Item);
				// Every tag not matched above is treated as PrismSpecial. Its name is compared
				// first, and the depth decides only when the names are equal.
				default:
				{
					var prism = (Resolution.PrismSpecial)self;
					var otherPrism = (Resolution.PrismSpecial)other;
					int result = string.CompareOrdinal(prism.Item1, otherPrism.Item1);
					if (result != 0)
					{
						return result;
					}
					PathRecursionDepth depth = prism.Item2;
					PathRecursionDepth otherDepth = otherPrism.Item2;
					return depth.CompareTo(otherDepth, comparer);
				}
			}
		}

		/// <summary>
		/// Same ordering as CompareResolutions, but list and depth payloads use the caller's
		/// comparer. Strings are still compared ordinally, whatever comp is.
		/// </summary>
		internal static int CompareResolutionsWithComparer(IComparer comp, Resolution self, Resolution other, Unit unitVar)
		{
			switch (self.Tag)
			{
				case Resolution.Tags.ModuleVSCodeSettings:
				{
					FSharpList<string> first = ((Resolution.ModuleVSCodeSettings)self).Item;
					FSharpList<string> second = ((Resolution.ModuleVSCodeSettings)other).Item;
					return first.CompareTo(second, comp);
				}
				case Resolution.Tags.WorkspaceFile:
				{
					FSharpList<string> first = ((Resolution.WorkspaceFile)self).Item;
					FSharpList<string> second = ((Resolution.WorkspaceFile)other).Item;
					return first.CompareTo(second, comp);
				}
				case Resolution.Tags.VSCodeUserSettings:
				{
					FSharpList<string> first = ((Resolution.VSCodeUserSettings)self).Item;
					FSharpList<string> second = ((Resolution.VSCodeUserSettings)other).Item;
					return first.CompareTo(second, comp);
				}
				case Resolution.Tags.Default:
					return string.CompareOrdinal(((Resolution.Default)self).Item, ((Resolution.Default)other).Item);
				default:
				{
					var prism = (Resolution.PrismSpecial)self;
					var otherPrism = (Resolution.PrismSpecial)other;
					int result = string.CompareOrdinal(prism.Item1, otherPrism.Item1);
					if (result != 0)
					{
						return result;
					}
					PathRecursionDepth depth = prism.Item2;
					PathRecursionDepth otherDepth = otherPrism.Item2;
					return depth.CompareTo(otherDepth, comp);
				}
			}
		}

		private const int HashSeed = -1640531527;

		/// <summary>
		/// Mixes value into hash with shifts and an add of HashSeed. Arithmetic is unchecked, so
		/// overflow wraps instead of throwing. Example: hash 1 and value 0 give HashSeed + 64 + 0.
		/// </summary>
		private static int Combine(int hash, int value)
		{
			return HashSeed + (value + ((hash << 6) + (hash >> 2)));
		}

		/// <summary>
		/// Each list case and Default start from a distinct constant (1 to 4), so equal payloads
		/// under different cases usually hash differently. PrismSpecial starts from 0 and folds in
		/// depth before name.
		/// </summary>
		internal static int GetResolutionHashCode(IEqualityComparer comp, Resolution self, Unit unitVar)
		{
			int hash;
			switch (self.Tag)
			{
				case Resolution.Tags.ModuleVSCodeSettings:
					hash = 1;
					return Combine(hash, ((Resolution.ModuleVSCodeSettings)self).Item.GetHashCode(comp));
				case Resolution.Tags.WorkspaceFile:
					hash = 2;
					return Combine(hash, ((Resolution.WorkspaceFile)self).Item.GetHashCode(comp));
				case Resolution.Tags.VSCodeUserSettings:
					hash = 3;
					return Combine(hash, ((Resolution.VSCodeUserSettings)self).Item.GetHashCode(comp));
				case Resolution.Tags.Default:
				{
					hash = 4;
					string text = ((Resolution.Default)self).Item;
					// A null Default string hashes as 0, which keeps the null case from throwing.
					return Combine(hash, text == null ? 0 : text.GetHashCode());
				}
				default:
				{
					var prism = (Resolution.PrismSpecial)self;
					hash = 0;
					// Order matters here: depth is combined before the name. Swapping the two
					// steps changes every PrismSpecial hash.
					hash = Combine(hash, prism.Item2.GetHashCode(comp));
					string name = prism.Item1;
					hash = Combine(hash, name == null ? 0 : name.GetHashCode());
					return hash;
				}
			}
		}

		/// <summary>
		/// Lists and depth use comp, but the string fields use ordinal string.Equals regardless of
		/// comp. Differing tags make the casts below throw rather than return false.
		/// </summary>
		internal static bool ResolutionsEqual(Resolution self, Resolution other, IEqualityComparer comp, Unit unitVar)
		{
			switch (self.Tag)
			{
				case Resolution.Tags.ModuleVSCodeSettings:
				{
					FSharpList<string> first = ((Resolution.ModuleVSCodeSettings)self).Item;
					FSharpList<string> second = ((Resolution.ModuleVSCodeSettings)other).Item;
					return first.Equals(second, comp);
				}
				case Resolution.Tags.WorkspaceFile:
				{
					FSharpList<string> first = ((Resolution.WorkspaceFile)self).Item;
					FSharpList<string> second = ((Resolution.WorkspaceFile)other).Item;
					return first.Equals(second, comp);
				}
				case Resolution.Tags.VSCodeUserSettings:
				{
					FSharpList<string> first = ((Resolution.VSCodeUserSettings)self).Item;
					FSharpList<string> second = ((Resolution.VSCodeUserSettings)other).Item;
					return first.Equals(second, comp);
				}
				case Resolution.Tags.Default:
					return string.Equals(((Resolution.Default)self).Item, ((Resolution.Default)other).Item);
				default:
				{
					var prism = (Resolution.PrismSpecial)self;
					var otherPrism = (Resolution.PrismSpecial)other;
					// Depths are compared only when the names already match, so unequal names
					// return false without touching Item2.
					if (string.Equals(prism.Item1, otherPrism.Item1))
					{
						PathRecursionDepth depth = prism.Item2;
						PathRecursionDepth otherDepth = otherPrism.Item2;
						return depth.Equals(otherDepth, comp);
					}
					return false;
				}
			}
		}

		/// <summary>
		/// Reads the package cache path setting from a settings file, logging and ignoring failures.
		/// </summary>
		internal sealed class SettingsFileReader : FSharpFunc<Unit, FSharpOption<AlPackageCachePathSetting>>
		{
			public PackageCachePathSettingResolver resolver;
			public FilePath settingsFilePath;
			public IFileAccessor settingsFileAccessor;

			/// <summary>
			/// Returns None when the file does not exist, and also when opening or deserializing
			/// throws. The exception is logged with the resolver's name and the file name, so a bad
			/// settings file never propagates an error to the caller.
			/// </summary>
			public override FSharpOption<AlPackageCachePathSetting> Invoke(Unit unitVar)
			{
				try
				{
					if (settingsFileAccessor.Exists)
					{
						using System.IO.Stream settingsStream = settingsFileAccessor.OpenRead();
						VsCodeSettings settings = VsCodeSettingsSerializer.Deserialize(settingsStream);
						return settings.alPackageCachePathValue;
					}
				}
				catch (Exception e)
				{
					ILoggerExtensions.LogException(resolver.options.LogSink, e, "{resolver:l} failed trying to process {path}.", new object[] { resolver.name, settingsFilePath.Name });
				}
				return null;
			}
		}
	}

	/// <summary>
	/// Asynchronous loading of editor settings files.
	/// </summary>
	internal static class VsCodeSettingsLoader
	{
		/// <summary>
		/// Builds a fresh options struct per call. Comments are skipped and trailing commas
		/// accepted, so hand-edited settings files that contain them still parse.
		/// </summary>
		private static JsonDocumentOptions CreateOptions()
		{
			var options = default(JsonDocumentOptions);
			options.CommentHandling = JsonCommentHandling.Skip;
			options.AllowTrailingCommas = true;
			return options;
		}

		/// <summary>
		/// Wraps a value that is already computed into an async computation that completes
		/// immediately with it, without further work.
		/// </summary>
		internal sealed class SuccessContinuation : FSharpFunc<AsyncActivation<VsCodeSettings>, AsyncReturn>
		{
			public VsCodeSettings value;

			internal SuccessContinuation(VsCodeSettings value)
			{
				this.value = value;
			}

			public override AsyncReturn Invoke(AsyncActivation<VsCodeSettings> ctxt)
			{
				return AsyncActivation<VsCodeSettings>.Success(ctxt, value);
			}
		}

		internal sealed class MemoryParser : FSharpFunc<Unit, FSharpAsync<VsCodeSettings>>
		{
			public ReadOnlyMemory<byte> memory;

			internal MemoryParser(ReadOnlyMemory<byte> memory)
			{
				this.memory = memory;
			}

			/// <summary>
			/// Parsing runs synchronously inside Invoke, before the returned async is started. A
			/// malformed buffer therefore throws from Invoke itself rather than through the async.
			/// </summary>
			public override FSharpAsync<VsCodeSettings> Invoke(Unit unitVar)
			{
				JsonDocument document = JsonDocument.Parse(memory, CreateOptions());
				var settings = new VsCodeSettings(VsCodeSettingsSerializer.parsePaths(document.RootElement));
				return AsyncPrimitives.MakeAsync<VsCodeSettings>(new SuccessContinuation(settings));
			}
		}

		internal sealed class SuccessContinuationForStream : FSharpFunc<AsyncActivation<VsCodeSettings>, AsyncReturn>
		{
			public VsCodeSettings value;

			internal SuccessContinuationForStream(VsCodeSettings value)
			{
				this.value = value;
			}

			public override AsyncReturn Invoke(AsyncActivation<VsCodeSettings> ctxt)
			{
				return AsyncActivation<VsCodeSettings>.Success(ctxt, value);
			}
		}

		internal sealed class StreamParser : FSharpFunc<FileStream, FSharpAsync<VsCodeSettings>>
		{
			/// <summary>
			/// Holds no state, so one shared instance serves every file read.
			/// </summary>
			internal static readonly StreamParser Instance = new StreamParser();

			internal StreamParser()
			{
			}

			/// <summary>
			/// Like MemoryParser, it reads and parses the whole stream eagerly. The returned async
			/// only hands back the finished result.
			/// </summary>
			public override FSharpAsync<VsCodeSettings> Invoke(FileStream stream)
			{
				JsonDocument document = JsonDocument.Parse(stream, CreateOptions());
				var settings = new VsCodeSettings(VsCodeSettingsSerializer.parsePaths(document.RootElement));
				return AsyncPrimitives.MakeAsync<VsCodeSettings>(new SuccessContinuationForStream(settings));
			}
		}

		internal sealed class FileReader : FSharpFunc<Unit, FSharpAsync<VsCodeSettings>>
		{
			public FilePath path;

			internal FileReader(FilePath path)
			{
				this.path = path;
			}

			/// <summary>
			/// File.OpenRead runs when Invoke is called, so a missing file throws here. The async
			/// builder's Using disposes the stream once StreamParser's async completes.
			/// </summary>
			public override FSharpAsync<VsCodeSettings> Invoke(Unit unitVar)
			{
				return ExtraTopLevelOperators.DefaultAsyncBuilder.Using<FileStream, VsCodeSettings>(File.OpenRead(path.Name), StreamParser.Instance);
			}
		}

		internal sealed class ValidPathOrDefault : FSharpFunc<string, FSharpOption<string>>
		{
			internal static readonly ValidPathOrDefault Instance = new ValidPathOrDefault();

			internal ValidPathOrDefault()
			{
			}

			/// <summary>
			/// Maps a blank setting to the current directory. Example: null or "  " gives
			/// Some("."), a syntactically valid path gives Some(path) unchanged, and anything
			/// PathSyntax rejects gives None.
			/// </summary>
			public override FSharpOption<string> Invoke(string path)
			{
				if (string.IsNullOrWhiteSpace(path))
				{
					return FSharpOption<string>.Some(".");
				}
				if (PathSyntax.IsValidPath(path.AsSpan()))
				{
					return FSharpOption<string>.Some(path);
				}
				return null;
			}
		}
	}
}
