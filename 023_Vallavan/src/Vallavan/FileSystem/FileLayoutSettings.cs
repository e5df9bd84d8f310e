/*
 * Holds an immutable record of five layout options: path, recursion depth, metadata flag, sort
 * flag and header text. It provides F#-style structural equality, hashing, ordering and printing.
 * Equals compares the fields in declaration order and stops at the first mismatch. Comparison is
 * handed to FileSystemHelpers.FileLayoutSettingsComparer. Full gives a preset with metadata and
 * sorting enabled.
 */
using System;
using System.Collections;
using System.Diagnostics;
using System.Diagnostics.CodeAnalysis;
using Microsoft.FSharp.Core;

namespace Vallavan.FileSystem;

[Serializable]
[CompilationMapping(SourceConstructFlags.RecordType)]
public sealed class FileLayoutSettings :
    IEquatable<FileLayoutSettings>,
    IStructuralEquatable,
    IComparable<FileLayoutSettings>,
    IComparable,
    IStructuralComparable
{
    [DebuggerBrowsable(DebuggerBrowsableState.Never)]
    internal FilePath PathValue;
    [DebuggerBrowsable(DebuggerBrowsableState.Never)]
    internal PathRecursionDepth RecursionDepthValue;
    [DebuggerBrowsable(DebuggerBrowsableState.Never)]
    internal bool MetadataIncluded;
    [DebuggerBrowsable(DebuggerBrowsableState.Never)]
    internal bool SortedOrder;
    [DebuggerBrowsable(DebuggerBrowsableState.Never)]
    internal string HeaderText;

    [CompilationMapping(SourceConstructFlags.Field, 0)]
    public FilePath Path =>
        this.PathValue;

    [CompilationMapping(SourceConstructFlags.Field, 1)]
    public PathRecursionDepth RecursionDepth =>
        this.RecursionDepthValue;

    [CompilationMapping(SourceConstructFlags.Field, 2)]
    public bool IncludeMetadata =>
        this.MetadataIncluded;

    [CompilationMapping(SourceConstructFlags.Field, 3)]
    public bool Sorted =>
        this.SortedOrder;

    [CompilationMapping(SourceConstructFlags.Field, 4)]
    public string Header =>
        this.HeaderText;

    /// <summary>
    /// DynamicDependency keeps all fields and properties of this type when the app is trimmed, so
    /// reflection-based printing such as %+A still finds them.
    /// </summary>
    [DynamicDependency(
        DynamicallyAccessedMemberTypes.PublicFields
            | DynamicallyAccessedMemberTypes.NonPublicFields
            | DynamicallyAccessedMemberTypes.PublicProperties
            | DynamicallyAccessedMemberTypes.NonPublicProperties,
        typeof(FileLayoutSettings))]
    public FileLayoutSettings(
        FilePath path,
        PathRecursionDepth recursionDepth,
        bool includeMetadata,
        bool sorted,
        string header)
    {
        this.PathValue = path;
        this.RecursionDepthValue = recursionDepth;
        this.MetadataIncluded = includeMetadata;
        this.SortedOrder = sorted;
        this.HeaderText = header;
    }

    /// <summary>
    /// %+A prints the record in F# structured form, field names included.
    /// </summary>
    public override string ToString() =>
        ExtraTopLevelOperators.PrintFormatToString<FSharpFunc<FileLayoutSettings, string>>(
                new PrintfFormat<
                    FSharpFunc<FileLayoutSettings, string>,
                        Unit,
                        string,
                        string,
                        FileLayoutSettings>("%+A"))
            .Invoke(this);

    /// <summary>
    /// A null argument sorts after nothing: any instance compares greater than null.
    /// </summary>
    public int CompareTo(FileLayoutSettings obj) =>
        this is null
            ? obj is null
                ? 0
                : -1
            : obj is null
                ? 1
                : FileSystemHelpers.FileLayoutSettingsComparer.CompareFileLayoutSettings(
                    this,
                    obj,
                    null);

    /// <summary>
    /// The cast throws InvalidCastException when obj is another type.
    /// </summary>
    public int CompareTo(object obj) =>
        this.CompareTo((FileLayoutSettings)obj);

    public int CompareTo(object obj, IComparer comp) =>
        this is null
            ? (FileLayoutSettings)obj is null
                ? 0
                : -1
            : (FileLayoutSettings)obj is null
                ? 1
                : FileSystemHelpers.FileLayoutSettingsComparer.CompareFileLayoutSettingsWithComparer(
                    comp,
                    this,
                    (FileLayoutSettings)obj,
                    null);

    /// <summary>
    /// Folds the fields in reverse declaration order, header first and path last; each step adds
    /// the field hash plus the running hash shifted left 6 and right 2 to a fixed constant. With a
    /// null header, the first step gives -1640531527 + (0 + 0 + 0) = -1640531527.
    /// </summary>
    public int GetHashCode(IEqualityComparer comp)
    {
        if (this is null)
            return 0;
        int hash = 0;
        // A null header hashes as 0, matching String.Equals treating two nulls as equal.
        hash = -1640531527
            + ((this.HeaderText is null ? 0 : this.HeaderText.GetHashCode()) + ((hash << 6) + (hash >> 2)));
        // Booleans contribute 1 or 0. From here on the shifts and sums go outside the int range
        // and wrap under unchecked arithmetic.
        hash = -1640531527
            + ((this.SortedOrder ? 1 : 0) + ((hash << 6) + (hash >> 2)));
        hash = -1640531527
            + ((this.MetadataIncluded ? 1 : 0) + ((hash << 6) + (hash >> 2)));
        // The recursion depth and path use the supplied comparer, while Equals compares the path
        // by its item string with ordinal String.Equals.
        hash = -1640531527
            + (this.RecursionDepthValue.GetHashCode(comp) + ((hash << 6) + (hash >> 2)));
        hash = -1640531527
            + (this.PathValue.GetHashCode(comp) + ((hash << 6) + (hash >> 2)));
        return hash;
    }
    /// <summary>
    /// Uses the F# generic equality comparer, so plain hashing matches the structural form.
    /// </summary>
    public sealed override int GetHashCode() =>
        this.GetHashCode(LanguagePrimitives.GenericEqualityComparer);

    /// <summary>
    /// Path and header are compared with ordinal, case-sensitive String.Equals. The comparer is
    /// passed only to the recursion depth comparison.
    /// </summary>
    public bool Equals(FileLayoutSettings obj, IEqualityComparer comp) =>
        this is null
            ? obj is null
            : obj is null
                ? false
                : global::System.String.Equals(
                    this.PathValue.item,
                    obj.PathValue.item)
                    ? this.RecursionDepthValue.Equals(
                        obj.RecursionDepthValue,
                        comp)
                            ? this.MetadataIncluded == obj.MetadataIncluded
                                ? this.SortedOrder == obj.SortedOrder
                                    ? global::System.String.Equals(
                                        this.HeaderText,
                                        obj.HeaderText)
                                    : false
                                : false
                            : false
                    : false;

    /// <summary>
    /// Returns false for any obj that is not a FileLayoutSettings, including null.
    /// </summary>
    public bool Equals(object obj, IEqualityComparer comp) =>
        this is FileLayoutSettings self && obj is FileLayoutSettings that
            ? self.Equals(that, comp)
            : false;

    /// <summary>
    /// Each read builds a new instance: empty path, Bottom recursion depth, metadata and sorting
    /// on, and no header.
    /// </summary>
    public static FileLayoutSettings Full =>
        new FileLayoutSettings(
            FilePath.NewFilePath(""),
            PathRecursionDepth.Bottom,
            true,
            true,
            null);

    /// <summary>
    /// Same field order and string rules as the comparer overload, but the recursion depth uses its
    /// own default Equals.
    /// </summary>
    public bool Equals(FileLayoutSettings obj) =>
        this is null
            ? obj is null
            : obj is null
                ? false
                : global::System.String.Equals(
                    this.PathValue.item,
                    obj.PathValue.item)
                    ? this.RecursionDepthValue.Equals(obj.RecursionDepthValue)
                        ? this.MetadataIncluded == obj.MetadataIncluded
                            ? this.SortedOrder == obj.SortedOrder
                                ? global::System.String.Equals(
                                    this.HeaderText,
                                    obj.HeaderText)
                                : false
                            : false
                        : false
                    : false;

    /// <summary>
    /// The as cast turns an object of another type into null, which then compares unequal.
    /// </summary>
    public sealed override bool Equals(object obj) =>
        this.Equals(
            obj as FileLayoutSettings);
}
