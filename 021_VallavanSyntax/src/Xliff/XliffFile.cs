/*
 * Holds the parsed form of an XLIFF 1.2 document as read-only data: an XliffDocument keeps the
 * version, the declared encoding and the accepted XliffFile entries, and each XliffFile keeps its
 * header fields, the set of object nodes its units reference, and its body. OptionalValue turns a
 * missing XAttribute into ValueNone, so parsers can pass attributes straight into these types.
 * XliffSnapshotComparison orders file snapshots field by field. The XliffPathBuilder constructor
 * starts a path with no node names and a text buffer of the given capacity.
 */
using System;
using System.Collections;
using System.Collections.Immutable;
using System.Diagnostics;
using System.Xml.Linq;
using Microsoft.FSharp.Core;
using Vallavan.Basis;

namespace Vallavan.Syntax.Xliff
{
    public static partial class XliffXmlExtensions
    {
        /// <summary>
        /// The attribute's text, or ValueNone when the attribute is absent.
        /// </summary>
        public static FSharpValueOption<string> OptionalValue(XAttribute a) =>
            a is null ? FSharpValueOption<string>.ValueNone : FSharpValueOption<string>.NewValueSome(a.Value);
    }

    /// <summary>
    /// One &lt;file&gt; of an XLIFF 1.2 document.
    /// </summary>
    [Serializable]
    [DebuggerDisplay("{Original} {SourceLanguage} -> {TargetLanguage}")]
    public sealed partial class XliffFile
    {
        internal readonly string original;
        internal readonly LanguageTag sourceLanguage;
        internal readonly string datatype;
        /// <summary>
        /// ValueNone when the file declares no target-language attribute, as the readers build it.
        /// </summary>
        internal readonly FSharpValueOption<LanguageTag> targetLanguage;
        /// <summary>
        /// ReadFiles fills this with the first node of each unit id and snapshots it; the streaming
        /// reader passes SnapshotHashSet.Empty.
        /// </summary>
        internal readonly SnapshotHashSet<TranslationNodeId> objects;
        /// <summary>
        /// XliffBody.Unknown when only the file header was read, as both streaming readers do.
        /// </summary>
        internal readonly XliffBody body;

        public XliffFile(string original, LanguageTag sourceLanguage, string datatype, FSharpValueOption<LanguageTag> targetLanguage,
            SnapshotHashSet<TranslationNodeId> objects, XliffBody body)
        {
            this.original = original;
            this.sourceLanguage = sourceLanguage;
            this.datatype = datatype;
            this.targetLanguage = targetLanguage;
            this.objects = objects;
            this.body = body;
        }

        public string Original => original;
        public LanguageTag SourceLanguage => sourceLanguage;
        public string Datatype => datatype;
        public FSharpValueOption<LanguageTag> TargetLanguage => targetLanguage;
        /// <summary>The objects (root translation nodes) the file holds units for.</summary>
        public SnapshotHashSet<TranslationNodeId> Objects => objects;
        public XliffBody Body => body;
    }

    /// <summary>
    /// An XLIFF 1.2 document: version, declared encoding and its accepted files.
    /// </summary>
    [Serializable]
    public sealed class XliffDocument
    {
        internal readonly string version;
        internal readonly string encoding;
        internal readonly ImmutableArray<XliffFile> filesValue;

        public XliffDocument(string version, string encoding, ImmutableArray<XliffFile> files)
        {
            this.version = version;
            this.encoding = encoding;
            this.filesValue = files;
        }

        public string Version => version;
        public string Encoding => encoding;
        public ImmutableArray<XliffFile> Files => filesValue;
    }

    /// <summary>
    /// Field-wise ordering of file snapshots: original, datatype, languages, then root names.
    /// </summary>
    internal static class XliffSnapshotComparison
    {
        /// <summary>
        /// Passes a null comparer; the comparison below never uses it.
        /// </summary>
        internal static int CompareFileSnapshots(XliffFileSnapshot a, XliffFileSnapshot b, Unit unitVar) =>
            CompareFileSnapshotsWithComparer(null, a, b, unitVar);

        internal static int CompareFileSnapshotsWithComparer(IComparer comp, XliffFileSnapshot a, XliffFileSnapshot b, Unit unitVar)
        {
            // string.CompareOrdinal ranks null below any string, so a missing field sorts first.
            var c = string.CompareOrdinal(a.originalValue, b.originalValue);
            if (c == 0) c = string.CompareOrdinal(a.dataType, b.dataType);
            if (c == 0) c = string.CompareOrdinal(a.sourceLang, b.sourceLang);
            if (c == 0) c = string.CompareOrdinal(a.targetLang, b.targetLang);
            // The first differing header field decides; root names only break ties between equal
            // headers.
            if (c != 0) return c;
            // A default ImmutableArray throws on Length or indexing, so it is read as empty here.
            var x = a.rootNameList.IsDefault ? ImmutableArray<string>.Empty : a.rootNameList;
            var y = b.rootNameList.IsDefault ? ImmutableArray<string>.Empty : b.rootNameList;
            for (var i = 0; i < Math.Min(x.Length, y.Length); i++)
            {
                c = string.CompareOrdinal(x[i], y[i]);
                if (c != 0) return c;
            }
            // When one list is a prefix of the other, the shorter sorts first: ["A"] against ["A",
            // "B"] gives -1.
            return x.Length.CompareTo(y.Length);
        }
    }
}

namespace Vallavan.Syntax.Xliff
{
    public sealed partial class XliffPathBuilder
    {
        /// <summary>An empty path with room for capacity characters of key text.</summary>
        public XliffPathBuilder(int capacity)
        {
            // Both start empty.
            names = new System.Collections.Generic.List<XliffNodeName>();
            sb = new System.Text.StringBuilder(capacity);
        }
    }
}
