/*
 * Holds the fixed names and file extensions for packages, translations, symbols and the package
 * cache, plus the default package cache folder under local application data.
 */
namespace Vallavan.Workspace;

using System;
using System.Diagnostics;
using System.IO;
using Microsoft.FSharp.Core;
using Vallavan.Basis;
using String = System.String;

/// <summary>
/// F# callers must write PackageConstants before each member, so these short names do not spill
/// into opened scopes.
/// </summary>
[RequireQualifiedAccess]
public static class PackageConstants
{
    /// <summary>
    /// Each const value is copied into calling assemblies at compile time, so changing one needs
    /// those callers rebuilt; DebuggerBrowsable Never hides these constants from debugger views.
    /// </summary>
    [DebuggerBrowsable(DebuggerBrowsableState.Never)]
    public const String PackageCacheScopeName = @"packages";

    [DebuggerBrowsable(DebuggerBrowsableState.Never)]
    public const String PackageFileExtension = @".app";

    [DebuggerBrowsable(DebuggerBrowsableState.Never)]
    public const String ALCompilationUnitFileExtension = @".al";

    [DebuggerBrowsable(DebuggerBrowsableState.Never)]
    public const String TranslationFileExtension = @".xlf";

    /// <summary>
    /// This and the snapshot extension start with the plain translation extension, so a name ending
    /// in .xlf.lz4 does not end with .xlf.
    /// </summary>
    [DebuggerBrowsable(DebuggerBrowsableState.Never)]
    public const String LZ4TranslationFileExtension = @".xlf.lz4";

    [DebuggerBrowsable(DebuggerBrowsableState.Never)]
    public const String TranslationFileIndexExtension = @".xlf.snapshot";

    [DebuggerBrowsable(DebuggerBrowsableState.Never)]
    public const String PrismSymbolCompilationUnitFileExtension = @".prism-symbol";

    [DebuggerBrowsable(DebuggerBrowsableState.Never)]
    public const String PackagesDirectoryName = @".alpackages";

    [DebuggerBrowsable(DebuggerBrowsableState.Never)]
    public const String PackageManifestFileName = @"NavxManifest.xml";

    [DebuggerBrowsable(DebuggerBrowsableState.Never)]
    public const String SymbolReferenceFileName = @"SymbolReference.json";

    /// <summary>
    /// Unlike the extensions around it, this suffix has no leading dot.
    /// </summary>
    [DebuggerBrowsable(DebuggerBrowsableState.Never)]
    public const String SymbolReferencePartitionSuffix = @"partition";

    [DebuggerBrowsable(DebuggerBrowsableState.Never)]
    public const String PackageCacheCommitFileName = @".prism-commit";

    [DebuggerBrowsable(DebuggerBrowsableState.Never)]
    public const String PackageCacheDirectoryName = "PackageCache";

    /// <summary>
    /// Read from the local application data path on each use, so a changed data folder setting
    /// (XDG_DATA_HOME on Linux) is followed.
    /// </summary>
    public static String DefaultPackageCacheDirectory => Path.Join(PrismEnv.LocalApplicationDataPath, PackageCacheDirectoryName);
}
