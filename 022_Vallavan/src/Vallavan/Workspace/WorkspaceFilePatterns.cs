/*
 * Defines shared file-matching patterns for a workspace. Each single pattern matches either a
 * fixed file name, case-insensitively, or an extension, and Either composes them into broader sets
 * such as every compilation unit or every module or manifest file. Three of them are also wrapped
 * as FileNameFilter values, and GetModulePattern picks a manifest pattern from a ModuleFormats
 * flag set.
 */
using Microsoft.FSharp.Core;
using Vallavan.FileSystem;

namespace Vallavan.Workspace;

public static class WorkspaceFilePatterns
{
	public static FilePathPattern SymbolReferenceFilePathPattern { get; }
		= FilePathPattern.HasLastName("SymbolReference.json", FSharpOption<PathComparison>.Some(PathComparison.CaseInsensitive));

	public static FilePathPattern MountableSymbolReferenceFilePathPattern { get; }
		= FilePathPattern.HasExtension(".prism-symbol");

	public static FilePathPattern ALFilePathPattern { get; }
		= FilePathPattern.HasExtension("al");

	public static FilePathPattern XlfFilePathPattern { get; }
		= FilePathPattern.HasExtension(".xlf");

	public static FilePathPattern LZ4XlfFilePathPattern { get; }
		= FilePathPattern.HasExtension(".xlf.lz4");

	/// <summary>
	/// Static property initializers run in textual order, so each Either pattern must stay below
	/// the patterns it combines; moved above them, it would read them while they still hold their
	/// default value.
	/// </summary>
	public static FilePathPattern CompilationUnitFilePathPattern { get; }
		= FilePathPattern.Either(ALFilePathPattern, MountableSymbolReferenceFilePathPattern);

	public static FilePathPattern ModuleFilePathPattern { get; }
		= FilePathPattern.HasLastName("app.json", FSharpOption<PathComparison>.Some(PathComparison.CaseInsensitive));

	public static FilePathPattern PackageFilePathPattern { get; }
		= FilePathPattern.HasExtension("app");

	public static FilePathPattern PackageManifestFilePathPattern { get; }
		= FilePathPattern.HasLastName("NavxManifest.xml", FSharpOption<PathComparison>.Some(PathComparison.CaseInsensitive));

	public static FilePathPattern PackageCacheCommitFilePathPattern { get; }
		= FilePathPattern.HasLastName(".prism-commit", FSharpOption<PathComparison>.Some(PathComparison.CaseInsensitive));

	public static FilePathPattern ModuleOrPackageManifestFilePathPattern { get; }
		= FilePathPattern.Either(ModuleFilePathPattern, PackageManifestFilePathPattern);

	public static FilePathPattern WorkspaceFilePathPattern { get; }
		= FilePathPattern.Either(CompilationUnitFilePathPattern, ModuleOrPackageManifestFilePathPattern);

	public static FilePathPattern RestrictedPackageContentsFilePathPattern { get; }
		= FilePathPattern.Either(PackageManifestFilePathPattern, SymbolReferenceFilePathPattern);

	public static FilePathPattern ModuleOrPackageFilePathPattern { get; }
		= FilePathPattern.Either(ModuleFilePathPattern, PackageFilePathPattern);

	public static FileNameFilter ModuleFileNameFilter { get; }
		= FileNameFilter.Files(ModuleFilePathPattern);

	public static FileNameFilter PackageManifestFileNameFilter { get; }
		= FileNameFilter.Files(PackageManifestFilePathPattern);

	public static FileNameFilter ModuleOrPackageFileNameFilter { get; }
		= FileNameFilter.Files(ModuleOrPackageFilePathPattern);

	/// <summary>
	/// Example: AppJson together with NavxManifestXml returns the combined manifest pattern,
	/// AppJson alone returns ModuleFilePathPattern, and a set with neither flag falls through to
	/// Rejects. The both-flags case has to be tested first, since either single-flag test would
	/// also pass for it.
	/// </summary>
	public static FilePathPattern GetModulePattern(ModuleFormats acceptedModuleFormats)
	{
		if (acceptedModuleFormats.HasFlag(ModuleFormats.AppJson) && acceptedModuleFormats.HasFlag(ModuleFormats.NavxManifestXml))
		{
			return ModuleOrPackageManifestFilePathPattern;
		}

		if (acceptedModuleFormats.HasFlag(ModuleFormats.AppJson))
		{
			return ModuleFilePathPattern;
		}

		if (acceptedModuleFormats.HasFlag(ModuleFormats.NavxManifestXml))
		{
			return PackageManifestFilePathPattern;
		}

		return FilePathPattern.Rejects;
	}
}
