/*
 * Models the VS Code setting al.packageCachePath as two immutable record types with F#-style
 * structural equality, ordering and hashing, and reads that setting out of settings JSON.
 * VsCodeSettingsSerializer parses the input into a JsonDocument with lenient options and hands the
 * root element to parsePaths. It then wraps the optional result in a VsCodeSettings. parsePaths
 * accepts either a single string or an array of strings and yields an AlPackageCachePathSetting
 * holding an F# list of paths. The async overloads wrap their work in a delayed F# async
 * computation, so nothing is read until the returned async is started.
 */
namespace Vallavan.Workspace;

using System;
using System.Collections;
using System.IO;
using System.Text.Json;
using Microsoft.FSharp.Collections;
using Microsoft.FSharp.Control;
using Microsoft.FSharp.Core;
using Vallavan.FileSystem;

/// <summary>	Encapsulates 'al.packagecachepath'. </summary>
///
/// <param name="paths">	The paths. </param>
[CompilationMapping(SourceConstructFlags.RecordType)]
public sealed class AlPackageCachePathSetting(FSharpList<string> paths)
    : IEquatable<AlPackageCachePathSetting>,
      IStructuralEquatable,
      IComparable<AlPackageCachePathSetting>,
      IComparable,
      IStructuralComparable
{
    /// <summary>
    /// Backing store for Paths; the equality, hash and comparison members all work on this list
    /// directly.
    /// </summary>
    internal FSharpList<string> pathsValue = paths;

    [CompilationMapping(SourceConstructFlags.Field, 0)]
    public FSharpList<string> Paths => pathsValue;

    /// <summary>
    /// The %+A format prints the record and its path list in F# structured-text form.
    /// </summary>
    public override string ToString()
        => ExtraTopLevelOperators.PrintFormatToString(
            new PrintfFormat<
                FSharpFunc<AlPackageCachePathSetting, string>,
                Unit,
                string,
                string,
                AlPackageCachePathSetting
            >("%+A")
        ).Invoke(this);

    /// <summary>
    /// Orders by the path lists: F# list comparison goes element by element using generic
    /// comparison, which is ordinal for strings, and a list that is a prefix of the other sorts
    /// first, so ["a"] comes before ["a"; "b"]. A null argument returns 1, placing any instance
    /// after null.
    /// </summary>
    public int CompareTo(AlPackageCachePathSetting obj)
    {
        if (obj is null)
            return 1;

        return pathsValue.CompareTo(obj.pathsValue, LanguagePrimitives.GenericComparer);
    }

    /// <summary>
    /// Casts and delegates; a non-null argument of another type throws InvalidCastException, while
    /// null reaches the null check in the typed overload.
    /// </summary>
    public int CompareTo(object obj)
        => CompareTo((AlPackageCachePathSetting)obj);

    /// <summary>
    /// Same ordering as the typed CompareTo, but the list elements are compared through the
    /// caller-supplied comparer, so a structural comparison of an enclosing record passes its
    /// comparer down.
    /// </summary>
    public int CompareTo(object obj, IComparer comp)
    {
        var other = (AlPackageCachePathSetting)obj;

        if (other is null)
            return 1;

        return pathsValue.CompareTo(other.pathsValue, comp);
    }

    /// <summary>
    /// Adds a fixed constant to the list's structural hash under the given comparer, so settings
    /// with equal path lists hash alike.
    /// </summary>
    public int GetHashCode(IEqualityComparer comp)
        => -1640531527 + pathsValue.GetHashCode(comp);

    /// <summary>
    /// Routes through the F# generic equality comparer, giving the same value as the structural
    /// overload called with that comparer.
    /// </summary>
    public sealed override int GetHashCode()
        => GetHashCode(LanguagePrimitives.GenericEqualityComparer);

    /// <summary>
    /// False for null; otherwise the two path lists must match element by element, in the same
    /// order and count, under the supplied comparer.
    /// </summary>
    public bool Equals(AlPackageCachePathSetting obj, IEqualityComparer comp)
        => obj is not null
        && pathsValue.Equals(obj.pathsValue, comp);

    public bool Equals(object obj, IEqualityComparer comp)
        => obj is AlPackageCachePathSetting _objTyped
        && Equals(_objTyped, comp);

    /// <summary>
    /// Default equality uses F# ER semantics on the lists: equal strings in the same order and
    /// count; null gives false.
    /// </summary>
    public bool Equals(AlPackageCachePathSetting obj)
        => obj is not null
        && LanguagePrimitives
            .HashCompare
            .GenericEqualityERIntrinsic(pathsValue, obj.pathsValue);

    public sealed override bool Equals(object obj)
        => obj is AlPackageCachePathSetting _objTyped
        && Equals(_objTyped);
}

/// <summary>	Encapsulates Visual Studio Code Settings. </summary>
[CompilationMapping(SourceConstructFlags.RecordType)]
public sealed class VsCodeSettings(FSharpOption<AlPackageCachePathSetting> alPackageCachePath)
    : IEquatable<VsCodeSettings>,
      IStructuralEquatable,
      IComparable<VsCodeSettings>,
      IComparable,
      IStructuralComparable
{
    /// <summary>
    /// FSharpOption represents None as null, so a settings object without the key stores null here.
    /// </summary>
    internal FSharpOption<AlPackageCachePathSetting> alPackageCachePathValue = alPackageCachePath;

    [CompilationMapping(SourceConstructFlags.Field, 0)]
    public FSharpOption<AlPackageCachePathSetting> AlPackageCachePath => alPackageCachePathValue;

    public override string ToString()
        => ExtraTopLevelOperators.PrintFormatToString(
            new PrintfFormat<
                FSharpFunc<VsCodeSettings, string>,
                Unit,
                string,
                string,
                VsCodeSettings
            >("%+A")
        ).Invoke(this);

    /// <summary>
    /// F# generic comparison on the option: None sorts before Some, and two Some values compare by
    /// their AlPackageCachePathSetting, that is, by their path lists.
    /// </summary>
    public int CompareTo(VsCodeSettings obj)
    {
        if (obj is null)
            return 1;

        return LanguagePrimitives
            .HashCompare
            .GenericComparisonWithComparerIntrinsic(
                LanguagePrimitives.GenericComparer,
                alPackageCachePathValue,
                obj.alPackageCachePathValue
            );
    }

    public int CompareTo(object obj)
        => CompareTo((VsCodeSettings)obj);

    public int CompareTo(object obj, IComparer comp)
    {
        var other = (VsCodeSettings)obj;

        if (other is null)
            return 1;

        return LanguagePrimitives
            .HashCompare
            .GenericComparisonWithComparerIntrinsic(
                comp,
                alPackageCachePathValue,
                other.alPackageCachePathValue
            );
    }

    /// <summary>
    /// Hashes the option through the comparer, which also covers the null None case, and offsets it
    /// by the same constant used in AlPackageCachePathSetting.
    /// </summary>
    public int GetHashCode(IEqualityComparer comp)
        => -1640531527
            + LanguagePrimitives
                .HashCompare
                .GenericHashWithComparerIntrinsic(comp, alPackageCachePathValue);

    public sealed override int GetHashCode()
        => GetHashCode(LanguagePrimitives.GenericEqualityComparer);

    /// <summary>
    /// Equal when both options are None, or when both are Some with equal path lists.
    /// </summary>
    public bool Equals(VsCodeSettings obj, IEqualityComparer comp)
        => obj is not null
        && LanguagePrimitives
            .HashCompare
            .GenericEqualityWithComparerIntrinsic(
                comp,
                alPackageCachePathValue,
                obj.alPackageCachePathValue
            );

    public bool Equals(object obj, IEqualityComparer comp)
        => obj is VsCodeSettings _objTyped
        && Equals(_objTyped, comp);

    public bool Equals(VsCodeSettings obj)
        => obj is not null
        && LanguagePrimitives
            .HashCompare
            .GenericEqualityERIntrinsic(
                alPackageCachePathValue,
                obj.alPackageCachePathValue
            );

    public sealed override bool Equals(object obj)
        => obj is VsCodeSettings _objTyped
        && Equals(_objTyped);
}

/// <summary>	Encapsulates methods to handle a Visual Studio Code Settings JSON file. </summary>
public partial class VsCodeSettingsSerializer
{
    /// <summary>	
    ///     Gets the JSON document options as required by the extension.
    /// </summary>
    ///
    /// <value>	The Json document options. </value>
    public static JsonDocumentOptions JsonDocumentOptions
    {
        // Builds a new options value on each access, so no caller can alter a shared instance.
        get
        {
            var opts = default(JsonDocumentOptions);
            // Skipping comments and allowing trailing commas lets settings files that contain
            // either parse instead of throwing JsonException.
            opts.CommentHandling = JsonCommentHandling.Skip;
            opts.AllowTrailingCommas = true;

            return opts;
        }
    }

    /// <summary>
    ///     Reads "al.packageCachePath" of a settings object: one path, or an array of paths. None when the
    ///     setting is absent or of another kind.
    /// </summary>
    public static FSharpOption<AlPackageCachePathSetting> parsePaths(JsonElement settings)
    {
        // A root that is not an object, or an object without this exact key, yields None, which is
        // null for FSharpOption. TryGetProperty matches the name case-sensitively.
        if (settings.ValueKind != JsonValueKind.Object || !settings.TryGetProperty("al.packageCachePath", out var value))
            return null;
        switch (value.ValueKind)
        {
            // A lone string becomes a one-element list.
            case JsonValueKind.String:
                return FSharpOption<AlPackageCachePathSetting>.Some(new AlPackageCachePathSetting(FSharpList<string>.Cons(value.GetString(), FSharpList<string>.Empty)));
            case JsonValueKind.Array:
                // Only string entries are kept and any others are dropped without error. For
                // example ["a", 1, "b"] gives ["a"; "b"], and an empty array gives Some with an
                // empty list rather than None.
                var paths = new System.Collections.Generic.List<string>();
                foreach (var item in value.EnumerateArray())
                    if (item.ValueKind == JsonValueKind.String)
                        paths.Add(item.GetString());
                return FSharpOption<AlPackageCachePathSetting>.Some(new AlPackageCachePathSetting(ListModule.OfSeq(paths)));
            // A number, boolean, null or object under the key is treated as if the setting were
            // absent.
            default:
                return null;
        }
    }

    /// <summary>	
    ///     Deserialize an VS Code Settings file from a stream.
    /// </summary>
    ///
    /// <param name="stream">	The stream. </param>
    ///
    /// <returns>	VsCodeSettings. </returns>
    public static VsCodeSettings Deserialize(Stream stream)
    {
        // Parse throws JsonException on malformed JSON even with these lenient options, and the
        // exception reaches the caller.
        var doc = JsonDocument.Parse(stream, JsonDocumentOptions);

        // The settings object is the document root, so parsePaths receives the root element
        // directly.
        return new VsCodeSettings(parsePaths(doc.RootElement));
    }

    /// <summary>	
    ///     Deserialize an VS Code Settings file from a read-only buffer asynchronously.
    /// </summary>
    ///
    /// <param name="memory">	The memory. </param>
    ///
    /// <returns>	An asynchronous result containing the VsCodeSettings. </returns>
    public static FSharpAsync<VsCodeSettings> DeserializeAsync(ReadOnlyMemory<byte> memory)
        => ExtraTopLevelOperators.DefaultAsyncBuilder.Delay<VsCodeSettings>(
            new PackageCacheAsync.VsCodeSettingsLoader.MemoryParser(memory)
        );

    /// <summary>	
    ///     Deserialize an VS Code Settings file from its file path asynchronously.
    /// </summary>
    ///
    /// <param name="path">	The path. </param>
    ///
    /// <returns>	An asynchronous result containing the VsCodeSettings. </returns>
    public static FSharpAsync<VsCodeSettings> DeserializeAsync(FilePath path)
        => ExtraTopLevelOperators.DefaultAsyncBuilder.Delay<VsCodeSettings>(
            new PackageCacheAsync.VsCodeSettingsLoader.FileReader(path)
        );
}
