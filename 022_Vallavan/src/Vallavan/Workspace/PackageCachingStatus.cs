/*
 * Models the progress of caching one package as a closed set of eleven cases, each identified by
 * an integer tag from 0 to 10. The six cases without data (tags 0 to 4 and 10) are shared static
 * instances, while the five cases with data (tags 5 to 9) are nested subclasses built through the
 * New… factory methods. Equality and hashing first handle null and, in the comparer overload,
 * mismatched tags, then pass the comparison to PackageCommitOperations helpers. WriteDescriptor
 * turns the current case into log text, and ToString uses F# structured formatting instead.
 */
using System;
using System.Collections;
using Microsoft.FSharp.Collections;
using Microsoft.FSharp.Core;
using Vallavan;
using Vallavan.Basis;
using Vallavan.FileSystem;
using Vallavan.Workspace;

namespace Vallavan.Workspace;

/// <summary>
/// The SumType mapping lets F# reflection and pattern matching treat this class as a union, with
/// the nested subclasses below as its data-carrying cases.
/// </summary>
[Serializable]
[CompilationMapping(SourceConstructFlags.SumType)]
public class PackageCachingStatus : IEquatable<PackageCachingStatus>, IStructuralEquatable
{
    /// <summary>
    /// Being internal, this constructor lets only this assembly create instances; other callers
    /// must go through the static properties and New… factories, which keep each tag paired with
    /// its matching subclass.
    /// </summary>
    internal PackageCachingStatus(int tag)
    {
        _tag = tag;
    }

    /// <summary>
    /// The tag alone decides the case, and WriteDescriptor casts this to a nested subclass based
    /// only on it, so tags 5 to 9 must only ever be set by the matching subclass constructor.
    /// </summary>
    internal readonly int _tag;

    /// <summary>
    /// Each tag value equals the case number in the UnionCase and Field attributes below, for
    /// example PartitioningSymbolFile is 9 in both; changing one without the other would make them
    /// disagree.
    /// </summary>
    private const int Tag_Starting = 0;
    private const int Tag_SeekingZipHeader = 1;
    private const int Tag_SearchingForPackageManifestFile = 2;
    private const int Tag_ExtracingPackageManifestFile = 3;
    private const int Tag_ParsingPackageManifest = 4;
    private const int Tag_ParsingPackageManifestResult = 5;
    private const int Tag_PackageTransactionCommit = 6;
    private const int Tag_ExtractingPackageFiles = 7;
    private const int Tag_ExtractingPackageFile = 8;
    private const int Tag_PartitioningSymbolFile = 9;
    private const int Tag_MountedPackage = 10;

    /// <summary>
    /// Each data-free case gets a single instance created once, so properties such as Starting
    /// return the same object on every call and two such values with equal tags are also the same
    /// reference.
    /// </summary>
    internal static readonly PackageCachingStatus _unique_Starting = new PackageCachingStatus(Tag_Starting);
    internal static readonly PackageCachingStatus _unique_SeekingZipHeader = new PackageCachingStatus(Tag_SeekingZipHeader);
    internal static readonly PackageCachingStatus _unique_SearchingForPackageManifestFile = new PackageCachingStatus(Tag_SearchingForPackageManifestFile);
    internal static readonly PackageCachingStatus _unique_ExtracingPackageManifestFile = new PackageCachingStatus(Tag_ExtracingPackageManifestFile);
    internal static readonly PackageCachingStatus _unique_ParsingPackageManifest = new PackageCachingStatus(Tag_ParsingPackageManifest);
    internal static readonly PackageCachingStatus _unique_MountedPackage = new PackageCachingStatus(Tag_MountedPackage);

    /// <summary>
    /// Gets the <c>Starting</c> instance.
    /// </summary>
    public static PackageCachingStatus Starting { [CompilationMapping(SourceConstructFlags.UnionCase, 0)] get { return _unique_Starting; } }

    /// <summary>
    /// Gets whether the instance is a <c>Starting_</c> instance.
    /// </summary>
    public bool IsStarting { get { return Tag == Tag_Starting; } }

    /// <summary>
    /// Gets the <c>SeekingZipHeader</c> instance.
    /// </summary>
    public static PackageCachingStatus SeekingZipHeader { [CompilationMapping(SourceConstructFlags.UnionCase, 1)] get { return _unique_SeekingZipHeader; } }

    /// <summary>
    /// Gets whether the instance is a <c>SeekingZipHeader_</c> instance.
    /// </summary>
    public bool IsSeekingZipHeader { get { return Tag == Tag_SeekingZipHeader; } }

    /// <summary>
    /// Gets the <c>SearchingForPackageManifestFile</c> instance.
    /// </summary>
    public static PackageCachingStatus SearchingForPackageManifestFile { [CompilationMapping(SourceConstructFlags.UnionCase, 2)] get { return _unique_SearchingForPackageManifestFile; } }

    /// <summary>
    /// Gets whether the instance is a <c>SearchingForPackageManifestFile_</c> instance.
    /// </summary>
    public bool IsSearchingForPackageManifestFile { get { return Tag == Tag_SearchingForPackageManifestFile; } }

    /// <summary>
    /// Gets the <c>ExtracingPackageManifestFile</c> instance.
    /// </summary>
    public static PackageCachingStatus ExtracingPackageManifestFile { [CompilationMapping(SourceConstructFlags.UnionCase, 3)] get { return _unique_ExtracingPackageManifestFile; } }

    /// <summary>
    /// Gets whether the instance is a <c>ExtracingPackageManifestFile_</c> instance.
    /// </summary>
    public bool IsExtracingPackageManifestFile { get { return Tag == Tag_ExtracingPackageManifestFile; } }

    /// <summary>
    /// Gets the <c>ParsingPackageManifest</c> instance.
    /// </summary>
    public static PackageCachingStatus ParsingPackageManifest { [CompilationMapping(SourceConstructFlags.UnionCase, 4)] get { return _unique_ParsingPackageManifest; } }

    /// <summary>
    /// Gets whether the instance is a <c>ParsingPackageManifest_</c> instance.
    /// </summary>
    public bool IsParsingPackageManifest { get { return Tag == Tag_ParsingPackageManifest; } }

    /// <summary>
    /// Creates a <c>ParsingPackageManifestResult</c> instance.
    /// </summary>
    [CompilationMapping(SourceConstructFlags.UnionCase, 5)]
    public static PackageCachingStatus NewParsingPackageManifestResult(FSharpResult<ModuleDefinition, Exception> item) { return new ParsingPackageManifestResult(item); }

    /// <summary>
    /// Gets whether the instance is a <c>ParsingPackageManifestResult_</c> instance.
    /// </summary>
    public bool IsParsingPackageManifestResult { get { return Tag == Tag_ParsingPackageManifestResult; } }

    /// <summary>
    /// Creates a <c>PackageTransactionCommit</c> instance.
    /// </summary>
    [CompilationMapping(SourceConstructFlags.UnionCase, 6)]
    public static PackageCachingStatus NewPackageTransactionCommit(FSharpResult<PackageCommit, Exception> item) { return new PackageTransactionCommit(item); }

    /// <summary>
    /// Gets whether the instance is a <c>PackageTransactionCommit_</c> instance.
    /// </summary>
    public bool IsPackageTransactionCommit { get { return Tag == Tag_PackageTransactionCommit; } }

    /// <summary>
    /// Creates an <c>ExtractingPackageFiles</c> instance.
    /// </summary>
    [CompilationMapping(SourceConstructFlags.UnionCase, 7)]
    public static PackageCachingStatus NewExtractingPackageFiles(int item) { return new ExtractingPackageFiles(item); }

    /// <summary>
    /// Gets whether the instance is a <c>ExtractingPackageFiles_</c> instance.
    /// </summary>
    public bool IsExtractingPackageFiles { get { return Tag == Tag_ExtractingPackageFiles; } }

    /// <summary>
    /// Creates an <c>ExtractingPackageFile</c> instance.
    /// </summary>
    [CompilationMapping(SourceConstructFlags.UnionCase, 8)]
    public static PackageCachingStatus NewExtractingPackageFile(FilePath item1, ProgressIndex item2) { return new ExtractingPackageFile(item1, item2); }

    /// <summary>
    /// Gets whether the instance is a <c>ExtractingPackageFile_</c> instance.
    /// </summary>
    public bool IsExtractingPackageFile { get { return Tag == Tag_ExtractingPackageFile; } }

    /// <summary>
    /// Creates a <c>PartitioningSymbolFile</c> instance.
    /// </summary>
    [CompilationMapping(SourceConstructFlags.UnionCase, 9)]
    public static PackageCachingStatus NewPartitioningSymbolFile(FilePath _objectPath, ProgressIndex item2) { return new PartitioningSymbolFile(_objectPath, item2); }

    /// <summary>
    /// Gets whether the instance is a <c>PartitioningSymbolFile_</c> instance.
    /// </summary>
    public bool IsPartitioningSymbolFile { get { return Tag == Tag_PartitioningSymbolFile; } }

    /// <summary>
    /// Gets the <c>MountedPackage</c> instance.
    /// </summary>
    public static PackageCachingStatus MountedPackage { [CompilationMapping(SourceConstructFlags.UnionCase, 10)] get { return _unique_MountedPackage; } }

    /// <summary>
    /// Gets whether the instance is a <c>MountedPackage_</c> instance.
    /// </summary>
    public bool IsMountedPackage { get { return Tag == Tag_MountedPackage; } }

    /// <summary>
    /// Gets the case tag of the instance.
    /// </summary>
    public int Tag { get { return _tag; } }

    /// <inheritdoc/>
    public override string ToString()
    {
        // Formats the value with F# "%+A" structured printing, so the text comes from the union's
        // cases and fields rather than from the wording used by WriteDescriptor.
        return global::Microsoft.FSharp.Core.ExtraTopLevelOperators.PrintFormatToString<global::Microsoft.FSharp.Core.FSharpFunc<global::Vallavan.Workspace.PackageCachingStatus, string>>(new global::Microsoft.FSharp.Core.PrintfFormat<global::Microsoft.FSharp.Core.FSharpFunc<global::Vallavan.Workspace.PackageCachingStatus, string>, global::Microsoft.FSharp.Core.Unit, string, string, global::Vallavan.Workspace.PackageCachingStatus>("%+A")).Invoke(this);
    }

    /// <inheritdoc cref="GetHashCode()"/>
    public int GetHashCode(IEqualityComparer comp)
    {
        // For a non-null instance, the hash comes entirely from HashCachingStatus, which receives
        // the same comparer the caller supplied.
        if (this != null)
        {
            return global::PackageCacheAsync.PackageCommitOperations.HashCachingStatus(comp, this, null);
        }
        else
        {
            return 0;
        }
    }

    /// <inheritdoc/>
    public sealed override int GetHashCode()
    {
        // Uses F#'s generic equality comparer, so the plain hash follows the same comparer path as
        // the comparer overloads.
        return GetHashCode(global::Microsoft.FSharp.Core.LanguagePrimitives.GenericEqualityComparer);
    }

    /// <inheritdoc cref="Equals(object, IEqualityComparer)"/>
    public bool Equals(PackageCachingStatus obj, IEqualityComparer comp)
    {
        if (this != null)
        {
            if (obj != null)
            {
                // Comparing tags first rejects different cases without calling the helper; for
                // example Starting (0) against MountedPackage (10) returns false here.
                int tag = _tag;
                int tag2 = obj._tag;
                if (tag == tag2)
                {
                    // Only values of the same case reach the helper, so it compares payloads of
                    // one known shape using the supplied comparer.
                    return global::PackageCacheAsync.PackageCommitOperations.CachingStatusEqualsWith(this, obj, comp, null);
                }
                else
                {
                    return false;
                }
            }
            else
            {
                return false;
            }
        }
        else
        {
            // Two nulls count as equal, while a null and a non-null value count as unequal.
            if (obj == null)
            {
                return true;
            }
            else
            {
                return false;
            }
        }
    }

    /// <inheritdoc/>
    public bool Equals(object obj, IEqualityComparer comp)
    {
        // Anything that is not a PackageCachingStatus, including null, fails the pattern and
        // compares unequal.
        if (obj is PackageCachingStatus obj2)
        {
            return Equals(obj2, comp);
        }
        else
        {
            return false;
        }
    }

    /// <summary>
    /// Writes a readable description of the status to the log writer.
    /// </summary>
    public void WriteDescriptor(ILogWriter writer)
    {
        // Each data-carrying case reads its payload through a cast to its subclass, which holds
        // because the tag is set only by that subclass's constructor.
        switch (Tag)
        {
            case Tag_Starting:
                writer.Text("Starting");
                break;
            case Tag_SeekingZipHeader:
                writer.Text("Seeking zip header");
                break;
            case Tag_SearchingForPackageManifestFile:
                writer.Text("Searching for package manifest file");
                break;
            case Tag_ExtracingPackageManifestFile:
                writer.Text("Extracting package manifest file");
                break;
            case Tag_ParsingPackageManifest:
                writer.Text("Parsing package manifest");
                break;
            case Tag_ParsingPackageManifestResult:
                {
                    FSharpResult<ModuleDefinition, Exception> obj = ((global::Vallavan.Workspace.PackageCachingStatus.ParsingPackageManifestResult)this).item;
                    // An Error result logs only the exception's message, while an Ok result logs
                    // the module's id, publisher and name as named values and then " ok".
                    if (obj.IsError)
                    {
                        Exception error = obj.ErrorValue;
                        writer.Text("Package manifest parse error ");
                        writer.Var("error", error.Message);
                    }
                    else
                    {
                        writer.Text("Parsing package manifest ");
                        writer.Var("id", obj.ResultValue.moduleId);
                        writer.Var("publisher", obj.ResultValue.modulePublisher);
                        writer.Var("name", obj.ResultValue.moduleName);
                        writer.Text(" ok");
                    }
                    break;
                }
            case Tag_PackageTransactionCommit:
                // The commit payload is not read, so this fixed text is written whatever the
                // result holds.
                writer.Text("Package transaction commit ok");
                break;
            case Tag_ExtractingPackageFiles:
                {
                    // For example, a payload of 12 writes "Extracting ", the named value count =
                    // 12, then " files from package".
                    int item = ((global::Vallavan.Workspace.PackageCachingStatus.ExtractingPackageFiles)this).item;
                    writer.Text("Extracting ");
                    writer.Var("count", item);
                    writer.Text(" files from package");
                    break;
                }
            case Tag_ExtractingPackageFile:
                {
                    // item1 is the file and item2 its progress; only the file's Name and the
                    // progress's PercentageString are logged, not the full path.
                    PackageCachingStatus.ExtractingPackageFile Item = (global::Vallavan.Workspace.PackageCachingStatus.ExtractingPackageFile)this;
                    ProgressIndex item2 = Item.item2;
                    FilePath item3 = Item.item1;
                    writer.Text("Extracing package file ");
                    writer.Var("percentage", item2.PercentageString);
                    writer.Text(": ");
                    writer.Var("path", item3.Name);
                    break;
                }
            case Tag_PartitioningSymbolFile:
                {
                    // The same layout as the single-file extraction case, except the path comes
                    // from the objectPath field.
                    PackageCachingStatus.PartitioningSymbolFile Item2 = (global::Vallavan.Workspace.PackageCachingStatus.PartitioningSymbolFile)this;
                    ProgressIndex item4 = Item2.item2;
                    FilePath item5 = Item2.objectPath;
                    writer.Text("Partitioning symbol file ");
                    writer.Var("percentage", item4.PercentageString);
                    writer.Text(": ");
                    writer.Var("path", item5.Name);
                    break;
                }
            // Tag 10 lands here, and so would any tag outside 0 to 9, because MountedPackage has
            // no case label of its own.
            default:
                writer.Text("Mounted package");
                break;
        }
    }

    /// <inheritdoc/>
    public bool Equals(PackageCachingStatus obj)
    {
        // Unlike the comparer overload, this path does no tag check of its own; two non-null
        // values go straight to CachingStatusEquals.
        if (this != null)
        {
            if (obj != null)
            {
                return global::PackageCacheAsync.PackageCommitOperations.CachingStatusEquals(this, obj, null);
            }
            else
            {
                return false;
            }
        }
        else
        {
            // Two nulls count as equal, while a null and a non-null value count as unequal,
            // matching the comparer overload.
            if (obj == null)
            {
                return true;
            }
            else
            {
                return false;
            }
        }
    }

    /// <inheritdoc/>
    public sealed override bool Equals(object obj)
    {
        // Non-status objects, including null, compare unequal; otherwise the typed overload
        // decides.
        if (obj is PackageCachingStatus obj2)
        {
            return Equals(obj2);
        }
        else
        {
            return false;
        }
    }

    /// <summary>
    /// Tag 5 case, holding the manifest parse outcome as either an Ok ModuleDefinition or an Error
    /// Exception.
    /// </summary>
    [Serializable]
    public class ParsingPackageManifestResult : PackageCachingStatus
    {
        internal readonly FSharpResult<ModuleDefinition, Exception> item;

        internal ParsingPackageManifestResult(FSharpResult<ModuleDefinition, Exception> item) : base(Tag_ParsingPackageManifestResult)
        {
            this.item = item;
        }

        /// <summary>
        /// Field 5, 0 maps Item to the first and only field of union case 5.
        /// </summary>
        [CompilationMapping(SourceConstructFlags.Field, 5, 0)]
        public FSharpResult<ModuleDefinition, Exception> Item { get { return item; } }
    }

    /// <summary>
    /// Tag 6 case, holding the commit outcome as either an Ok PackageCommit or an Error Exception.
    /// </summary>
    [Serializable]
    public class PackageTransactionCommit : PackageCachingStatus
    {
        internal readonly FSharpResult<PackageCommit, Exception> item;

        internal PackageTransactionCommit(FSharpResult<PackageCommit, Exception> item) : base(Tag_PackageTransactionCommit)
        {
            this.item = item;
        }

        [CompilationMapping(SourceConstructFlags.Field, 6, 0)]
        public FSharpResult<PackageCommit, Exception> Item { get { return item; } }
    }

    /// <summary>
    /// Tag 7 case, whose integer WriteDescriptor logs as the count of files being extracted.
    /// </summary>
    [Serializable]
    public class ExtractingPackageFiles : PackageCachingStatus
    {
        internal readonly int item;

        internal ExtractingPackageFiles(int item) : base(Tag_ExtractingPackageFiles)
        {
            this.item = item;
        }

        [CompilationMapping(SourceConstructFlags.Field, 7, 0)]
        public int Item { get { return item; } }
    }

    /// <summary>
    /// Tag 8 case, pairing a file path with a progress index.
    /// </summary>
    [Serializable]
    public class ExtractingPackageFile : PackageCachingStatus
    {
        internal readonly FilePath item1;
        internal readonly ProgressIndex item2;

        internal ExtractingPackageFile(FilePath item1, ProgressIndex item2) : base(Tag_ExtractingPackageFile)
        {
            this.item1 = item1;
            this.item2 = item2;
        }

        /// <summary>
        /// Field 8, 0 and 8, 1 fix the order of the two fields, so item1 is the path and item2 the
        /// progress.
        /// </summary>
        [CompilationMapping(SourceConstructFlags.Field, 8, 0)]
        public FilePath Item1 { get { return item1; } }

        [CompilationMapping(SourceConstructFlags.Field, 8, 1)]
        public ProgressIndex Item2 { get { return item2; } }
    }

    /// <summary>
    /// Tag 9 case, pairing a file path with a progress index like the file extraction case, but
    /// with its first field named objectPath.
    /// </summary>
    [Serializable]
    public class PartitioningSymbolFile : PackageCachingStatus
    {
        internal readonly FilePath _objectPath;
        internal readonly ProgressIndex item2;

        internal PartitioningSymbolFile(FilePath _objectPath, ProgressIndex item2) : base(Tag_PartitioningSymbolFile)
        {
            this._objectPath = _objectPath;
            this.item2 = item2;
        }

        /// <summary>
        /// The public property objectPath exposes the backing field _objectPath, and Field 9, 0
        /// keeps it as the case's first field.
        /// </summary>
        [CompilationMapping(SourceConstructFlags.Field, 9, 0)]
        public FilePath objectPath { get { return _objectPath; } }

        [CompilationMapping(SourceConstructFlags.Field, 9, 1)]
        public ProgressIndex Item2 { get { return item2; } }
    }
}
