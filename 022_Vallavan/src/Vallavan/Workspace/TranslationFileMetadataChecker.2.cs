/*
 * Compares two TranslationFileMetadata values and reports each mismatch as a MetadataDifference
 * made of a dotted location and the two sides as text. Diff works from the outside in: the file
 * path, the module id, the document-metadata result, then the XLIFF version, the encoding and each
 * file entry by index. It stops early when a mismatch (Ok against Error, or a different file
 * count) leaves nothing to pair up further. Diff is an iterator, so nothing is compared until the
 * caller enumerates it, and stopping the enumeration skips the remaining checks.
 * AssertNonEmptyModuleId is a separate guard that throws.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Microsoft.FSharp.Core;
using Vallavan.FileSystem;
using Vallavan.Syntax.Xliff;

namespace Vallavan.Workspace;

/// <summary>
/// Compares two translation file metadata values member by member (used by the verified snapshot
/// save to check that a snapshot reads back as written).
/// </summary>
public static partial class TranslationFileMetadataChecker
{
    /// <summary>
    /// One mismatch. Left always comes from the first metadata and Right from the second; ToString
    /// gives text such as "Files[0].Datatype: x &lt;&gt; y".
    /// </summary>
    [Serializable]
    public readonly struct MetadataDifference(string location, string left, string right)
    {
        public string Location => location;

        public string Left => left;

        public string Right => right;

        public override string ToString() => $"{location}: {left} <> {right}";
    }

    /// <summary>A snapshot must name the module its file belongs to.</summary>
    internal static void AssertNonEmptyModuleId(Guid moduleId, string filePath)
    {
        // The plain Exception names the file path, so the log shows which snapshot failed.
        if (moduleId == Guid.Empty)
            throw new Exception($"Invalid translation file snapshot - empty module id for file {filePath}");
    }

    /// <summary>
    /// Yields one difference per mismatching member, lazily. Bodies are not compared: snapshots
    /// and metadata loads keep none (XliffBody.Unknown).
    /// </summary>
    public static IEnumerable<MetadataDifference> Diff(TranslationFileMetadata a, TranslationFileMetadata b, IEqualityComparer<FilePath> pathEq)
    {
        // The same instance, or two nulls, yields no differences and skips every member
        // comparison.
        if (Unsafe.referenceEquals(a, b))
            yield break;

        // The caller's comparer decides whether paths that differ only in case count as equal.
        if (!pathEq.Equals(a.File, b.File))
            yield return new("File", a.File.ToString(), b.File.ToString());

        if (a.ModuleId != b.ModuleId)
            yield return new("ModuleId", a.ModuleId.ToString(), b.ModuleId.ToString());

        FSharpResult<XliffDocument, Exception> da = a.DocumentMetadata, db = b.DocumentMetadata;
        if (da.IsOk != db.IsOk)
        {
            // One side parsed and the other failed, so there is nothing further to compare; one
            // difference is reported and enumeration ends.
            yield return new("DocumentMetadata", da.IsOk ? "Ok" : "Error", db.IsOk ? "Ok" : "Error");
            yield break;
        }

        if (da.IsError)
        {
            // Errors are matched only by Message; the exception type and the stack trace do not
            // count.
            if (da.ErrorValue.Message != db.ErrorValue.Message)
                yield return new("DocumentMetadata.Error", da.ErrorValue.Message, db.ErrorValue.Message);
            yield break;
        }

        XliffDocument xa = da.ResultValue, xb = db.ResultValue;
        if (xa.Version != xb.Version)
            yield return new("Version", xa.Version, xb.Version);

        if (xa.Encoding != xb.Encoding)
            yield return new("Encoding", xa.Encoding, xb.Encoding);

        if (xa.Files.Length != xb.Files.Length)
        {
            // With different counts the files cannot be paired by index, so only the counts are
            // reported.
            yield return new("Files.Length", xa.Files.Length.ToString(), xb.Files.Length.ToString());
            yield break;
        }

        for (int i = 0; i < xa.Files.Length; i++)
        {
            // Files are paired by position, so the same files in another order show as differences
            // at each index.
            XliffFile fa = xa.Files[i], fb = xb.Files[i];
            string at = $"Files[{i}]";
            if (fa.Original != fb.Original)
                yield return new($"{at}.Original", fa.Original, fb.Original);

            if (fa.Datatype != fb.Datatype)
                yield return new($"{at}.Datatype", fa.Datatype, fb.Datatype);

            if (!fa.SourceLanguage.Equals(fb.SourceLanguage))
                yield return new($"{at}.SourceLanguage", fa.SourceLanguage.Name, fb.SourceLanguage.Name);

            // TargetLanguage is optional; a missing one prints as "(none)" on that side.
            if (!fa.TargetLanguage.Equals(fb.TargetLanguage))
                yield return new($"{at}.TargetLanguage", LanguageName(fa.TargetLanguage), LanguageName(fb.TargetLanguage));

            // Objects are a set: the order they were added in does not count.
            if (fa.Objects.Items.Length != fb.Objects.Items.Length || !fa.Objects.Items.All(fb.Objects.Items.Contains))
                yield return new($"{at}.Objects", string.Join(", ", fa.Objects.Items), string.Join(", ", fb.Objects.Items));
        }
    }

    internal static string LanguageName(FSharpValueOption<Vallavan.Basis.LanguageTag> language) =>
        language.IsSome ? language.Item.Name : "(none)";
}
