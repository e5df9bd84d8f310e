/*
 * Builds lazy sequences of file stamps for a workspace, either from a file provider or from an
 * in-memory map of workspace files. Both take a file path pattern to choose which files are
 * included. The provider route leaves out files whose stamp lookup returns None.
 */
using System.Collections.Generic;
using Microsoft.FSharp.Collections;
using Microsoft.FSharp.Core;
using Vallavan.FileSystem;

namespace Vallavan.Workspace;

[RequireQualifiedAccess]
public static class WorkspaceFileUtils
{
	public static IEnumerable<FileStamp> ListWorkspaceFilestamps(
		IFileProvider fileProvider,
		bool dummyFileStamps,
		FilePathPattern pattern)
	{
		// Choose with the identity function unwraps each Some and drops each None, so only files
		// with a stamp come out.
		return SeqModule
			.Choose(
				FSharpFunc<FSharpOption<FileStamp>, FSharpOption<FileStamp>>.FromConverter(x => x),
				SeqModule.Map(
					FSharpFunc<FilePath, FSharpOption<FileStamp>>.FromConverter(x =>
						dummyFileStamps
						? FSharpOption<FileStamp>.Some(
							new FileStamp(
								x, null, System.DateTimeOffset.Now,
								0, System.DateTimeOffset.MinValue))
						: IFileProviderExtensions.TryGetFileStamp(fileProvider, x)),
					IFileProviderExtensions.EnumerateMatchingFiles(fileProvider, FilePath.Empty, PathRecursionDepth.Bottom, pattern)
				)
			);
	}

	public static IEnumerable<FileStamp> Filestamps(
		FSharpMap<FilePath, WorkspaceFile> fileMap, FilePathPattern pattern)
	{
		// Compiled once and reused for every file; matching tests only the file name, not the full
		// path.
		var accept = pattern.Compile;

		return SeqModule
			.Map(
				FSharpFunc<WorkspaceFile, FileStamp>.FromConverter(f => WorkspaceFileExtensions.GetFileStamp(f)),
				SeqModule.Filter(
					FSharpFunc<WorkspaceFile, bool>.FromConverter(
						x => accept.Invoke(WorkspaceFileExtensions.GetFileStamp(x).filePath.Name)),
					SeqModule.Map(
						FSharpFunc<KeyValuePair<FilePath, WorkspaceFile>, WorkspaceFile>
							.FromConverter(kv => kv.Value),
						fileMap
					)
				)
			);
	}
}
