/*
 * Checks a dump directory on disk against the manifest that Manifest.load reads from it, and
 * returns a VerifyResult. verify walks each manifest section and stream, measures each stream
 * file's hash and line count, and passes any difference through streamIssue to get a StreamIssue.
 * It also feeds the measured values into Manifest.buildSection and Manifest.compose to get a fresh
 * root hash to compare with the stored one. Finally it lists every .ndjson file under the root by
 * stream name and flags those the manifest omits. StreamIssue, StreamReport and VerifyResult are
 * record-like data types whose equality, ordering and hashing are written out field by field, with
 * static helpers in Verify doing the per-case work.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Diagnostics;
using System.Diagnostics.CodeAnalysis;
using System.Runtime.CompilerServices;
using Microsoft.FSharp.Collections;
using Microsoft.FSharp.Core;

namespace Vallavan.Services.Dump.Canonical {
  /// <summary>
  /// Verify a dump directory against its manifest. Every stream listed in the manifest is checked for
  /// presence, body line count and SHA-256; the root hash is recomputed from the actual streams, and
  /// .ndjson files that the manifest does not list are reported as extras.
  /// </summary>
  [CompilationMapping(SourceConstructFlags.Module)]
  public static class Verify {

    /// <summary>
    /// Classifies one stream by comparing the manifest's values with measured ones. It returns
    /// null, which FSharpOption uses for None, when both match; otherwise it returns one case
    /// naming exactly what differs. Example: expected 10 lines and hash "x" against actual 9 lines
    /// and hash "x" gives StreamCountMismatch(10, 9); if the actual hash were "y" it would give
    /// StreamCountAndShaMismatch(10, 9, "x", "y").
    /// </summary>
    internal static FSharpOption<StreamIssue> streamIssue(
      int expectedCount,
      int actualCount,
      string expectedSha,
      string actualSha) {
      var countOk = expectedCount == actualCount;
      // Ordinal comparison makes hex letter case significant, so "AB" and "ab" count as a hash
      // mismatch.
      var shaOk = string.Equals(expectedSha, actualSha, StringComparison.Ordinal);
      if (countOk && shaOk) {
        return null;
      }

      // Reaching here means at least one check failed, so a matching hash implies that only the
      // count is wrong.
      if (shaOk) {
        return FSharpOption<StreamIssue>.Some(StreamIssue.NewStreamCountMismatch(expectedCount, actualCount));
      }

      if (countOk) {
        return FSharpOption<StreamIssue>.Some(StreamIssue.NewStreamShaMismatch(expectedSha, actualSha));
      }

      // Both checks failed; all four values are kept so a report can show both differences.
      return FSharpOption<StreamIssue>.Some(
        StreamIssue.NewStreamCountAndShaMismatch(expectedCount, actualCount, expectedSha, actualSha));
    }

    /// <summary>
    /// Counts the body lines of an .ndjson stream: the first line is never counted, and empty lines
    /// after it are skipped. Example: the lines "h", "{a}", "", "{b}" give 2. File.ReadAllLines
    /// loads the whole file and throws if it can't be read, and a trailing newline does not add an
    /// extra empty line.
    /// </summary>
    internal static int countNdjsonBodyLines(string path) {
      var lines = System.IO.File.ReadAllLines(path);
      // Covers both an empty file and a file with nothing after its first line.
      if (lines.Length <= 1) {
        return 0;
      }

      var count = 0;
      for (var i = 1; i < lines.Length; i++) {
        // Only truly empty lines are skipped; a line holding just spaces is counted.
        if (String.IsNullOrEmpty(lines[i])) {
          continue;
        }

        count++;
      }

      return count;
    }

    /// <summary>
    /// Turns a file path into a stream name: the path relative to dumpRoot, with '/' separators and
    /// the .ndjson extension removed. Example on Unix: root "/d" and file "/d/users/a.ndjson" give
    /// rootFull "/d/" and the name "users/a". A file outside the root keeps its full path, still
    /// with '/' separators and without the extension.
    /// </summary>
    internal static string relativeStreamName(string dumpRoot, string file) {
      var fileFull = System.IO.Path.GetFullPath(file);
      var rootBase = System.IO.Path.GetFullPath(dumpRoot);
      // The trailing separator stops a sibling such as "/dump2/x" from matching the root "/dump"
      // as a prefix.
      var rootFull =
        rootBase.EndsWith(System.IO.Path.DirectorySeparatorChar.ToString())
          ? rootBase
          : rootBase + System.IO.Path.DirectorySeparatorChar.ToString();
      // The ordinal StartsWith means a root written with different letter case than the file path
      // is not stripped.
      var normalized =
        fileFull.StartsWith(rootFull, StringComparison.Ordinal)
          ? fileFull.Substring(rootFull.Length)
          : fileFull;
      var withSlashes = normalized.Replace(System.IO.Path.DirectorySeparatorChar, '/');
      // Only an exact lowercase ".ndjson" suffix is removed; "a.NDJSON" would keep its suffix.
      if (withSlashes.EndsWith(".ndjson", StringComparison.Ordinal)) {
        return withSlashes.Substring(0, withSlashes.Length - ".ndjson".Length);
      }

      return withSlashes;
    }

    /// <summary>
    /// Lists every .ndjson file under dumpRoot, including subdirectories, as stream names from
    /// relativeStreamName. The names are sorted ordinally, so the order does not depend on the
    /// order the file system returns them in. A missing directory gives an empty array rather than
    /// an exception.
    /// </summary>
    internal static string[] enumerateNdjsonFiles(string dumpRoot) {
      if (!System.IO.Directory.Exists(dumpRoot)) {
        return Array.Empty<string>();
      }

      var files = System.IO.Directory.EnumerateFiles(dumpRoot, "*.ndjson", System.IO.SearchOption.AllDirectories);
      // The mapping is lazy and runs only when ToArray forces the sequence; SortWith is a stable
      // sort.
      return SeqModule.ToArray(
        SeqModule.SortWith(
          FuncConvert.FromFunc<string, string, int>(string.CompareOrdinal),
          SeqModule.Map(FuncConvert.FromFunc<string, string>(f => relativeStreamName(dumpRoot, f)), files)));
    }

    /// <summary>
    /// Runs the full check. Manifest.load reads the manifest first. Then every stream listed in
    /// every section gets a StreamReport, and the per-stream count and hash feed
    /// Manifest.buildSection so that Manifest.compose yields a recomputed root. AllOk is true only
    /// when no report has an issue, no unlisted .ndjson file exists, and the recomputed root equals
    /// the stored rootSha256.
    /// </summary>
    public static VerifyResult verify(string dumpRoot) {
      var doc = Manifest.load(dumpRoot);

      var processed = new List<StreamReport>();
      var recomputed = new List<Manifest.ManifestSection>();
      // The order of doc.sections decides the order of the recomputed sections handed to
      // Manifest.compose.
      foreach (var sectionEntry in doc.sections) {
        // Built once per section, mapping each stream name to the (count, sha) pair the recomputed
        // section is built from. A stream listed twice in one section overwrites its earlier entry
        // here but still gets two reports.
        var counts = new Dictionary<string, (int, string)>(StringComparer.Ordinal);
        foreach (var entry in sectionEntry.streams) {
          // Manifest stream names use '/', which is mapped to the local separator before the
          // .ndjson extension is appended.
          var path = System.IO.Path.Combine(dumpRoot, entry.stream.Replace('/', System.IO.Path.DirectorySeparatorChar) + ".ndjson");
          // relativePath keeps '/' separators, so reports read and sort the same way on every
          // platform.
          var relativePath = entry.stream + ".ndjson";
          if (!System.IO.File.Exists(path)) {
            // For a missing file, the manifest's own count and hash go into the recomputed
            // section, so the stream still takes part in the recomputed root. The StreamMissing
            // issue alone is what marks the result as not OK.
            processed.Add(new StreamReport(sectionEntry.name, entry.stream, relativePath, FSharpOption<StreamIssue>.Some(StreamIssue.StreamMissing)));
            counts[entry.stream] = (entry.count, entry.sha256);
            continue;
          }

          // Hashing.sha256HexNdjsonBody and countNdjsonBodyLines each read the file on their own.
          var actualSha = Hashing.sha256HexNdjsonBody(path);
          var actualCount = countNdjsonBodyLines(path);
          var issue = streamIssue(entry.count, actualCount, entry.sha256, actualSha);
          processed.Add(new StreamReport(sectionEntry.name, entry.stream, relativePath, issue));
          // The measured values, not the manifest's, go into the recomputed section, so a content
          // change shows up both in this report and in the root comparison.
          counts[entry.stream] = (actualCount, actualSha);
        }

        // A section is rebuilt even when all of its streams are missing, using the manifest values
        // stored in counts.
        recomputed.Add(Manifest.buildSection(sectionEntry.name, counts));
      }

      // Only rootSha256 of the composed document is used.
      var recomputedDoc = Manifest.compose(recomputed);
      var recomputedRoot = recomputedDoc.rootSha256;
      // Reports are ordered ordinally by RelativePath, whatever the section or manifest order.
      var sortedStreams = SeqModule.ToArray(SeqModule.SortWith(FuncConvert.FromFunc<StreamReport, StreamReport, int>((a, b) => string.CompareOrdinal(a.RelativePath, b.RelativePath)), processed));

      // Names from all sections go into one set, so a file is an extra only if no section lists
      // it.
      var manifestStreams = new HashSet<string>(StringComparer.Ordinal);
      foreach (var s in doc.sections) {
        foreach (var entry in s.streams) {
          manifestStreams.Add(entry.stream);
        }
      }

      // Both sides are stream names with '/' separators and no .ndjson suffix, so a listed stream
      // and its file compare equal. The extras are returned in that form, in the sorted order from
      // enumerateNdjsonFiles.
      var extras = ArrayModule.Filter(FuncConvert.FromFunc<string, bool>(s => !manifestStreams.Contains(s)), enumerateNdjsonFiles(dumpRoot));

      // IsOk is true only for reports whose issue is None.
      var allStreamsOk = ArrayModule.ForAll(FuncConvert.FromFunc<StreamReport, bool>(r => r.IsOk), sortedStreams);
      // A root mismatch on its own makes the result not OK, even when every stream report is
      // clean.
      var allOk = allStreamsOk && extras.Length == 0 && string.Equals(doc.rootSha256, recomputedRoot);

      // The stored root is returned next to the recomputed one; AllOk already records whether they
      // match.
      return new VerifyResult(doc.rootSha256, recomputedRoot, allOk, doc.schemaVersion, sortedStreams, extras);
    }

    /// <summary>
    /// Orders two issues of the same case field by field: hashes ordinally, counts numerically,
    /// expected before actual, and for the combined case counts before hashes. Callers must pass
    /// two issues with the same tag, because the cast of obj throws InvalidCastException otherwise.
    /// unitVar is not read.
    /// </summary>
    internal static int CompareIssuesGeneric(StreamIssue @this, StreamIssue obj, Unit unitVar) {
      if (@this is StreamIssue.StreamShaMismatch sha) {
        var tobj = (StreamIssue.StreamShaMismatch)obj;
        var cr = string.CompareOrdinal(sha._expected, tobj._expected);
        if (cr != 0) {
          return cr;
        }
        return string.CompareOrdinal(sha._actual, tobj._actual);
      }
      if (@this is StreamIssue.StreamCountMismatch count) {
        var tobj = (StreamIssue.StreamCountMismatch)obj;
        var cr = count._expected.CompareTo(tobj._expected);
        if (cr != 0) {
          return cr;
        }
        return count._actual.CompareTo(tobj._actual);
      }
      if (@this is StreamIssue.StreamCountAndShaMismatch both) {
        var tobj = (StreamIssue.StreamCountAndShaMismatch)obj;
        var cr = both._expectedCount.CompareTo(tobj._expectedCount);
        if (cr != 0) {
          return cr;
        }
        var cr2 = both._actualCount.CompareTo(tobj._actualCount);
        if (cr2 != 0) {
          return cr2;
        }
        var cr3 = string.CompareOrdinal(both._expectedSha, tobj._expectedSha);
        if (cr3 != 0) {
          return cr3;
        }
        return string.CompareOrdinal(both._actualSha, tobj._actualSha);
      }
      // Only StreamMissing reaches here; it carries no data, so any two are equal.
      return 0;
    }

    /// <summary>
    /// Uses the same field order as CompareIssuesGeneric. It serves the IComparer overload of
    /// CompareTo, which does not pass its comparer in.
    /// </summary>
    internal static int CompareIssuesOrdinal(StreamIssue @this, StreamIssue objTemp, Unit unitVar) {
      if (@this is StreamIssue.StreamShaMismatch sha) {
        var tobj = (StreamIssue.StreamShaMismatch)objTemp;
        var cr = string.CompareOrdinal(sha._expected, tobj._expected);
        if (cr != 0) {
          return cr;
        }
        return string.CompareOrdinal(sha._actual, tobj._actual);
      }
      if (@this is StreamIssue.StreamCountMismatch count) {
        var tobj = (StreamIssue.StreamCountMismatch)objTemp;
        var cr = count._expected.CompareTo(tobj._expected);
        if (cr != 0) {
          return cr;
        }
        return count._actual.CompareTo(tobj._actual);
      }
      if (@this is StreamIssue.StreamCountAndShaMismatch both) {
        var tobj = (StreamIssue.StreamCountAndShaMismatch)objTemp;
        var cr = both._expectedCount.CompareTo(tobj._expectedCount);
        if (cr != 0) {
          return cr;
        }
        var cr2 = both._actualCount.CompareTo(tobj._actualCount);
        if (cr2 != 0) {
          return cr2;
        }
        var cr3 = string.CompareOrdinal(both._expectedSha, tobj._expectedSha);
        if (cr3 != 0) {
          return cr3;
        }
        return string.CompareOrdinal(both._actualSha, tobj._actualSha);
      }
      return 0;
    }

    /// <summary>
    /// Hashes one issue by mixing its fields into a seed equal to the case's tag, starting with the
    /// last field. Each step is num = -1640531527 + (field + (num &lt;&lt; 6) + (num &gt;&gt; 2)),
    /// in wrapping int arithmetic. Example for StreamCountMismatch: the seed 2 gives (2 &lt;&lt; 6)
    /// + (2 &gt;&gt; 2) = 128, so the first step yields -1640531527 + actual + 128. A null string
    /// contributes 0.
    /// </summary>
    internal static int IssueHashCode(StreamIssue @this, Unit unitVar) {
      if (@this is StreamIssue.StreamShaMismatch sha) {
        var num = 1;
        num = -1640531527 + ((sha._actual?.GetHashCode() ?? 0) + ((num << 6) + (num >> 2)));
        num = -1640531527 + ((sha._expected?.GetHashCode() ?? 0) + ((num << 6) + (num >> 2)));
        return num;
      }
      if (@this is StreamIssue.StreamCountMismatch count) {
        var num = 2;
        num = -1640531527 + (count._actual + ((num << 6) + (num >> 2)));
        num = -1640531527 + (count._expected + ((num << 6) + (num >> 2)));
        return num;
      }
      if (@this is StreamIssue.StreamCountAndShaMismatch both) {
        var num = 3;
        num = -1640531527 + ((both._actualSha?.GetHashCode() ?? 0) + ((num << 6) + (num >> 2)));
        num = -1640531527 + ((both._expectedSha?.GetHashCode() ?? 0) + ((num << 6) + (num >> 2)));
        num = -1640531527 + (both._actualCount + ((num << 6) + (num >> 2)));
        num = -1640531527 + (both._expectedCount + ((num << 6) + (num >> 2)));
        return num;
      }
      // StreamMissing has no fields, so its hash is just its tag, 0.
      return @this._tag;
    }

    /// <summary>
    /// Field-by-field equality for two issues already known to share a tag; Equals(StreamIssue,
    /// IEqualityComparer) checks the tags first, and a different case would make the cast throw.
    /// string.Equals here is ordinal.
    /// </summary>
    internal static bool IssuesEqual(StreamIssue @this, StreamIssue obj, Unit unitVar) {
      if (@this is StreamIssue.StreamShaMismatch sha) {
        var tobj = (StreamIssue.StreamShaMismatch)obj;
        return string.Equals(sha._expected, tobj._expected) && string.Equals(sha._actual, tobj._actual);
      }
      if (@this is StreamIssue.StreamCountMismatch count) {
        var tobj = (StreamIssue.StreamCountMismatch)obj;
        return count._expected == tobj._expected && count._actual == tobj._actual;
      }
      if (@this is StreamIssue.StreamCountAndShaMismatch both) {
        var tobj = (StreamIssue.StreamCountAndShaMismatch)obj;
        return both._expectedCount == tobj._expectedCount && both._actualCount == tobj._actualCount && string.Equals(both._expectedSha, tobj._expectedSha) && string.Equals(both._actualSha, tobj._actualSha);
      }
      return true;
    }

    /// <summary>
    /// Works like IssuesEqual but checks the tags itself, so two issues of different cases give
    /// false instead of an exception. Equals(StreamIssue) uses it.
    /// </summary>
    internal static bool IssuesEqualTagged(StreamIssue @this, StreamIssue obj, Unit unitVar) {
      var tag1 = @this._tag;
      var tag2 = obj._tag;
      if (tag1 != tag2) {
        return false;
      }
      if (@this is StreamIssue.StreamShaMismatch sha) {
        var tobj = (StreamIssue.StreamShaMismatch)obj;
        return string.Equals(sha._expected, tobj._expected) && string.Equals(sha._actual, tobj._actual);
      }
      if (@this is StreamIssue.StreamCountMismatch count) {
        var tobj = (StreamIssue.StreamCountMismatch)obj;
        return count._expected == tobj._expected && count._actual == tobj._actual;
      }
      if (@this is StreamIssue.StreamCountAndShaMismatch both) {
        var tobj = (StreamIssue.StreamCountAndShaMismatch)obj;
        return both._expectedCount == tobj._expectedCount && both._actualCount == tobj._actualCount && string.Equals(both._expectedSha, tobj._expectedSha) && string.Equals(both._actualSha, tobj._actualSha);
      }
      return true;
    }

    /// <summary>
    /// Orders two results whose manifest roots are already known to be equal, since
    /// VerifyResult.CompareTo compares those first. It compares the recomputed root ordinally, then
    /// AllOk with false before true, then the schema version, then the stream reports and extra
    /// names through F# generic structural comparison.
    /// </summary>
    internal static int CompareResultsGeneric(VerifyResult @this, VerifyResult obj, Unit unitVar) {
      var cr = string.CompareOrdinal(@this.recomputedRootSha, obj.recomputedRootSha);
      if (cr != 0) {
        return cr;
      }
      var cr2 = @this.allOkFlag.CompareTo(obj.allOkFlag);
      if (cr2 != 0) {
        return cr2;
      }
      var cr3 = @this.schemaVersionNumber.CompareTo(obj.schemaVersionNumber);
      if (cr3 != 0) {
        return cr3;
      }
      var cr4 = LanguagePrimitives.HashCompare.GenericComparisonWithComparerIntrinsic(LanguagePrimitives.GenericComparer, @this.streamReports, obj.streamReports);
      if (cr4 != 0) {
        return cr4;
      }
      return LanguagePrimitives.HashCompare.GenericComparisonWithComparerIntrinsic(LanguagePrimitives.GenericComparer, @this.extraFilePaths, obj.extraFilePaths);
    }

    /// <summary>
    /// Uses the same order as CompareResultsGeneric but passes the caller's comparer to the two
    /// array comparisons; the string, bool and int fields are compared directly.
    /// </summary>
    internal static int CompareResultsWithComparer(IComparer comp, VerifyResult @this, VerifyResult objTemp, Unit unitVar) {
      var cr = string.CompareOrdinal(@this.recomputedRootSha, objTemp.recomputedRootSha);
      if (cr != 0) {
        return cr;
      }
      var cr2 = @this.allOkFlag.CompareTo(objTemp.allOkFlag);
      if (cr2 != 0) {
        return cr2;
      }
      var cr3 = @this.schemaVersionNumber.CompareTo(objTemp.schemaVersionNumber);
      if (cr3 != 0) {
        return cr3;
      }
      var cr4 = LanguagePrimitives.HashCompare.GenericComparisonWithComparerIntrinsic(comp, @this.streamReports, objTemp.streamReports);
      if (cr4 != 0) {
        return cr4;
      }
      return LanguagePrimitives.HashCompare.GenericComparisonWithComparerIntrinsic(comp, @this.extraFilePaths, objTemp.extraFilePaths);
    }

    /// <summary>
    /// Union-style description of what is wrong with one stream, with four cases by tag: 0
    /// StreamMissing, 1 StreamShaMismatch, 2 StreamCountMismatch, 3 StreamCountAndShaMismatch. The
    /// three cases that carry data are nested subclasses; StreamMissing is an instance of this base
    /// class with tag 0. A stream with no problem is represented by a None option, not by a case
    /// here.
    /// </summary>
    [Serializable]
    [DebuggerDisplay("{__DebugDisplay(),nq}")]
    [CompilationMapping(SourceConstructFlags.SumType)]
    public class StreamIssue : IEquatable<StreamIssue>, IStructuralEquatable, IComparable<StreamIssue>, IComparable, IStructuralComparable {
      /// <summary>
      /// The case number is set once by the constructor; every Is* property, comparison, equality
      /// check and hash starts from it.
      /// </summary>
      [DebuggerBrowsable(DebuggerBrowsableState.Never)]
      internal readonly int _tag;

      /// <summary>
      /// Single shared StreamMissing instance, since the case carries no data; the StreamMissing
      /// property always returns this object.
      /// </summary>
      [DebuggerBrowsable(DebuggerBrowsableState.Never)]
      internal static readonly StreamIssue _unique_StreamMissing = new StreamIssue(0);

      /// <summary>
      /// Internal, so outside code gets cases only through the static members here.
      /// DynamicDependency tells the .NET trimmer to keep this type's fields, properties and nested
      /// types whenever this constructor is kept.
      /// </summary>
      [DynamicDependency(DynamicallyAccessedMemberTypes.PublicFields | DynamicallyAccessedMemberTypes.NonPublicFields | DynamicallyAccessedMemberTypes.PublicNestedTypes | DynamicallyAccessedMemberTypes.NonPublicNestedTypes | DynamicallyAccessedMemberTypes.PublicProperties | DynamicallyAccessedMemberTypes.NonPublicProperties, typeof(StreamIssue))]
      [DebuggerNonUserCode]
      internal StreamIssue(int _tag) {
        this._tag = _tag;
      }

      [DebuggerNonUserCode]
      [DebuggerBrowsable(DebuggerBrowsableState.Never)]
      public static StreamIssue StreamMissing {
        [CompilationMapping(SourceConstructFlags.UnionCase, 0)]
        [DebuggerNonUserCode]
        get => _unique_StreamMissing;
      }

      [DebuggerNonUserCode]
      [DebuggerBrowsable(DebuggerBrowsableState.Never)]
      public bool IsStreamMissing => Tag == 0;

      /// <summary>
      /// Factory for tag 1; the new StreamShaMismatch is returned typed as its base.
      /// </summary>
      [CompilationMapping(SourceConstructFlags.UnionCase, 1)]
      [DebuggerNonUserCode]
      public static StreamIssue NewStreamShaMismatch(string _expected, string _actual) => new StreamShaMismatch(_expected, _actual);

      [DebuggerNonUserCode]
      [DebuggerBrowsable(DebuggerBrowsableState.Never)]
      public bool IsStreamShaMismatch => Tag == 1;

      [CompilationMapping(SourceConstructFlags.UnionCase, 2)]
      [DebuggerNonUserCode]
      public static StreamIssue NewStreamCountMismatch(int _expected, int _actual) => new StreamCountMismatch(_expected, _actual);

      [DebuggerNonUserCode]
      [DebuggerBrowsable(DebuggerBrowsableState.Never)]
      public bool IsStreamCountMismatch => Tag == 2;

      /// <summary>
      /// Counts come before hashes, the same order in which the fields are compared.
      /// </summary>
      [CompilationMapping(SourceConstructFlags.UnionCase, 3)]
      [DebuggerNonUserCode]
      public static StreamIssue NewStreamCountAndShaMismatch(int _expectedCount, int _actualCount, string _expectedSha, string _actualSha) => new StreamCountAndShaMismatch(_expectedCount, _actualCount, _expectedSha, _actualSha);

      [DebuggerNonUserCode]
      [DebuggerBrowsable(DebuggerBrowsableState.Never)]
      public bool IsStreamCountAndShaMismatch => Tag == 3;

      /// <summary>
      /// The value the Is* properties test; it also decides ordering between different cases.
      /// </summary>
      [DebuggerBrowsable(DebuggerBrowsableState.Never)]
      [DebuggerNonUserCode]
      public int Tag {
        [DebuggerNonUserCode]
        get => _tag;
      }
      /// <summary>
      /// Debugger display text built with F# structured printf formatting; verify does not use it.
      /// </summary>
      [SpecialName]
      [DebuggerNonUserCode]
      internal object __DebugDisplay() => ExtraTopLevelOperators.PrintFormatToString(new PrintfFormat<FSharpFunc<StreamIssue, string>, Unit, string, string, string>("%+0.8A")).Invoke(this);

      /// <summary>
      /// Uses F# "%+A" structured formatting, which prints the case name together with its fields.
      /// </summary>
      public override string ToString() => ExtraTopLevelOperators.PrintFormatToString(new PrintfFormat<FSharpFunc<StreamIssue, string>, Unit, string, string, StreamIssue>("%+A")).Invoke(this);

      /// <summary>
      /// Orders issues first by case tag, StreamMissing &lt; StreamShaMismatch &lt;
      /// StreamCountMismatch &lt; StreamCountAndShaMismatch, and within one case by fields. A null
      /// argument sorts before any issue. Tags range over 0 to 3, so tag1 - tag2 cannot overflow.
      /// </summary>
      public int CompareTo(StreamIssue obj) {
        if (this == null) {
          if (obj == null) {
            return 0;
          }
          else {
            return -1;
          }
        }
        if (obj == null) {
          return 1;
        }
        var tag1 = _tag;
        var tag2 = obj._tag;
        if (tag1 == tag2) {
          return CompareIssuesGeneric(this, obj, null);
        }
        return tag1 - tag2;
      }
      /// <summary>
      /// A non-StreamIssue argument makes the cast throw InvalidCastException; null takes the null
      /// branch of CompareTo(StreamIssue).
      /// </summary>
      public int CompareTo(object obj) {
        return CompareTo((StreamIssue)obj);
      }
      /// <summary>
      /// The comparer is not forwarded; fields are compared ordinally or numerically, exactly as in
      /// CompareTo(StreamIssue).
      /// </summary>
      public int CompareTo(object obj, IComparer comp) {
        var tageobj = (StreamIssue)obj;
        if (this == null) {
          if (tageobj == null) {
            return 0;
          }
          else {
            return -1;
          }
        }
        if (tageobj == null) {
          return 1;
        }
        var tag1 = _tag;
        var tag2 = tageobj._tag;
        if (tag1 == tag2) {
          return CompareIssuesOrdinal(this, tageobj, null);
        }
        return tag1 - tag2;
      }
      /// <summary>
      /// The comparer is ignored, so this gives the same value as GetHashCode().
      /// </summary>
      public int GetHashCode(IEqualityComparer comp) {
        if (this == null) {
          return 0;
        }
        return IssueHashCode(this, null);
      }
      public sealed override int GetHashCode() {
        return GetHashCode(LanguagePrimitives.GenericEqualityComparer);
      }
      /// <summary>
      /// The tags are compared before IssuesEqual is called, because that helper casts obj to this
      /// issue's case. The comparer argument is not used.
      /// </summary>
      public bool Equals(StreamIssue obj, IEqualityComparer comp) {
        if (this == null) {
          return obj == null;
        }
        if (obj == null) {
          return false;
        }
        if (_tag == obj._tag) {
          return IssuesEqual(this, obj, null);
        }
        else {
          return false;
        }
      }
      /// <summary>
      /// Any object that is not a StreamIssue, including null, is unequal.
      /// </summary>
      public bool Equals(object obj, IEqualityComparer comp) {
        var tempThis = this;
        var objTemp = obj as StreamIssue;
        if (objTemp != null) {
          return tempThis.Equals(objTemp, comp);
        }
        else {
          return false;
        }
      }
      /// <summary>
      /// Delegates to IssuesEqualTagged, which checks the tags itself. Issues that are equal here
      /// also hash alike, since IssueHashCode reads the same fields.
      /// </summary>
      public bool Equals(StreamIssue obj) {
        if (this == null) {
          return obj == null;
        }
        if (obj == null) {
          return false;
        }
        return IssuesEqualTagged(this, obj, null);
      }
      public sealed override bool Equals(object obj) {
        var objTemp = obj as StreamIssue;
        if (objTemp != null) {
          return Equals(objTemp);
        }
        else {
          return false;
        }
      }

      /// <summary>
      /// Case 1: the hashes differ while the counts match. Both hashes are kept as given.
      /// </summary>
      [Serializable]
      [SpecialName]
      [DebuggerTypeProxy(typeof(StreamShaMismatchView))]
      [DebuggerDisplay("{__DebugDisplay(),nq}")]
      public class StreamShaMismatch : StreamIssue {
        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        internal readonly string _expected;
        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        internal readonly string _actual;

        [DynamicDependency(DynamicallyAccessedMemberTypes.PublicFields | DynamicallyAccessedMemberTypes.NonPublicFields | DynamicallyAccessedMemberTypes.PublicProperties | DynamicallyAccessedMemberTypes.NonPublicProperties, typeof(StreamIssue))]
        [DebuggerNonUserCode]
        internal StreamShaMismatch(string _expected, string _actual) : base(1) {
          this._expected = _expected;
          this._actual = _actual;
        }

        [CompilationMapping(SourceConstructFlags.Field, 1, 0)]
        [DebuggerNonUserCode]
        public string expected {
          [DebuggerNonUserCode]
          get => _expected;
        }

        [CompilationMapping(SourceConstructFlags.Field, 1, 1)]
        [DebuggerNonUserCode]
        public string actual {
          [DebuggerNonUserCode]
          get => _actual;
        }
      }
      /// <summary>
      /// Case 2: the counts differ while the hashes match.
      /// </summary>
      [Serializable]
      [SpecialName]
      [DebuggerTypeProxy(typeof(StreamCountMismatchView))]
      [DebuggerDisplay("{__DebugDisplay(),nq}")]
      public class StreamCountMismatch : StreamIssue {
        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        internal readonly int _expected;
        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        internal readonly int _actual;

        [DynamicDependency(DynamicallyAccessedMemberTypes.PublicFields | DynamicallyAccessedMemberTypes.NonPublicFields | DynamicallyAccessedMemberTypes.PublicProperties | DynamicallyAccessedMemberTypes.NonPublicProperties, typeof(StreamIssue))]
        [DebuggerNonUserCode]
        internal StreamCountMismatch(int _expected, int _actual) : base(2) {
          this._expected = _expected;
          this._actual = _actual;
        }

        [CompilationMapping(SourceConstructFlags.Field, 2, 0)]
        [DebuggerNonUserCode]
        public int expected {
          [DebuggerNonUserCode]
          get => _expected;
        }

        [CompilationMapping(SourceConstructFlags.Field, 2, 1)]
        [DebuggerNonUserCode]
        public int actual {
          [DebuggerNonUserCode]
          get => _actual;
        }
      }
      /// <summary>
      /// Case 3: both the counts and the hashes differ.
      /// </summary>
      [Serializable]
      [SpecialName]
      [DebuggerTypeProxy(typeof(StreamCountAndShaMismatchView))]
      [DebuggerDisplay("{__DebugDisplay(),nq}")]
      public class StreamCountAndShaMismatch : StreamIssue {
        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        internal readonly int _expectedCount;
        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        internal readonly int _actualCount;
        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        internal readonly string _expectedSha;
        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        internal readonly string _actualSha;

        [DynamicDependency(DynamicallyAccessedMemberTypes.PublicFields | DynamicallyAccessedMemberTypes.NonPublicFields | DynamicallyAccessedMemberTypes.PublicProperties | DynamicallyAccessedMemberTypes.NonPublicProperties, typeof(StreamIssue))]
        [DebuggerNonUserCode]
        internal StreamCountAndShaMismatch(int _expectedCount, int _actualCount, string _expectedSha, string _actualSha) : base(3) {
          this._expectedCount = _expectedCount;
          this._actualCount = _actualCount;
          this._expectedSha = _expectedSha;
          this._actualSha = _actualSha;
        }

        [CompilationMapping(SourceConstructFlags.Field, 3, 0)]
        [DebuggerNonUserCode]
        public int expectedCount {
          [DebuggerNonUserCode]
          get => _expectedCount;
        }

        [CompilationMapping(SourceConstructFlags.Field, 3, 1)]
        [DebuggerNonUserCode]
        public int actualCount {
          [DebuggerNonUserCode]
          get => _actualCount;
        }

        [CompilationMapping(SourceConstructFlags.Field, 3, 2)]
        [DebuggerNonUserCode]
        public string expectedSha {
          [DebuggerNonUserCode]
          get => _expectedSha;
        }

        [CompilationMapping(SourceConstructFlags.Field, 3, 3)]
        [DebuggerNonUserCode]
        public string actualSha {
          [DebuggerNonUserCode]
          get => _actualSha;
        }
      }

      /// <summary>
      /// Debugger proxy for StreamShaMismatch, named by its DebuggerTypeProxy attribute, that shows
      /// the two hidden fields as properties.
      /// </summary>
      [SpecialName]
      internal class StreamShaMismatchView {
        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        internal StreamShaMismatch _obj;
        [DynamicDependency(DynamicallyAccessedMemberTypes.PublicFields | DynamicallyAccessedMemberTypes.NonPublicFields | DynamicallyAccessedMemberTypes.PublicProperties | DynamicallyAccessedMemberTypes.NonPublicProperties, typeof(StreamIssue))]
        [DebuggerNonUserCode]
        public StreamShaMismatchView(StreamShaMismatch obj) {
          _obj = obj;
        }
        [CompilationMapping(SourceConstructFlags.Field, 1, 0)]
        [DebuggerNonUserCode]
        public string expected {
          [DebuggerNonUserCode]
          get => _obj._expected;
        }

        [CompilationMapping(SourceConstructFlags.Field, 1, 1)]
        [DebuggerNonUserCode]
        public string actual {
          [DebuggerNonUserCode]
          get => _obj._actual;
        }
      }
      /// <summary>
      /// Debugger proxy for StreamCountMismatch that shows its two counts.
      /// </summary>
      [SpecialName]
      internal class StreamCountMismatchView {
        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        internal StreamCountMismatch _obj;
        [DynamicDependency(DynamicallyAccessedMemberTypes.PublicFields | DynamicallyAccessedMemberTypes.NonPublicFields | DynamicallyAccessedMemberTypes.PublicProperties | DynamicallyAccessedMemberTypes.NonPublicProperties, typeof(StreamIssue))]
        [DebuggerNonUserCode]
        public StreamCountMismatchView(StreamCountMismatch obj) {
          _obj = obj;
        }
        [CompilationMapping(SourceConstructFlags.Field, 2, 0)]
        [DebuggerNonUserCode]
        public int expected {
          [DebuggerNonUserCode]
          get => _obj._expected;
        }

        [CompilationMapping(SourceConstructFlags.Field, 2, 1)]
        [DebuggerNonUserCode]
        public int actual {
          [DebuggerNonUserCode]
          get => _obj._actual;
        }
      }
      /// <summary>
      /// Debugger proxy for StreamCountAndShaMismatch that shows its four fields.
      /// </summary>
      [SpecialName]
      internal class StreamCountAndShaMismatchView {
        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        internal StreamCountAndShaMismatch _obj;
        [DynamicDependency(DynamicallyAccessedMemberTypes.PublicFields | DynamicallyAccessedMemberTypes.NonPublicFields | DynamicallyAccessedMemberTypes.PublicProperties | DynamicallyAccessedMemberTypes.NonPublicProperties, typeof(StreamIssue))]
        [DebuggerNonUserCode]
        public StreamCountAndShaMismatchView(StreamCountAndShaMismatch obj) {
          _obj = obj;
        }
        [CompilationMapping(SourceConstructFlags.Field, 3, 0)]
        [DebuggerNonUserCode]
        public int expectedCount {
          [DebuggerNonUserCode]
          get => _obj._expectedCount;
        }

        [CompilationMapping(SourceConstructFlags.Field, 3, 1)]
        [DebuggerNonUserCode]
        public int actualCount {
          [DebuggerNonUserCode]
          get => _obj._actualCount;
        }

        [CompilationMapping(SourceConstructFlags.Field, 3, 2)]
        [DebuggerNonUserCode]
        public string expectedSha {
          [DebuggerNonUserCode]
          get => _obj._expectedSha;
        }

        [CompilationMapping(SourceConstructFlags.Field, 3, 3)]
        [DebuggerNonUserCode]
        public string actualSha {
          [DebuggerNonUserCode]
          get => _obj._actualSha;
        }
      }
    }

    /// <summary>
    /// One entry of the verify output per manifest stream: section and stream name from the
    /// manifest, the path with '/' separators, and an optional issue. Equality, hashing and
    /// ordering cover all four fields.
    /// </summary>
    [Serializable]
    [CompilationMapping(SourceConstructFlags.RecordType)]
    public sealed class StreamReport : IEquatable<StreamReport>, IStructuralEquatable, IComparable<StreamReport>, IComparable, IStructuralComparable {
      [DynamicDependency(DynamicallyAccessedMemberTypes.PublicFields | DynamicallyAccessedMemberTypes.NonPublicFields | DynamicallyAccessedMemberTypes.PublicProperties | DynamicallyAccessedMemberTypes.NonPublicProperties, typeof(StreamReport))]
      public StreamReport(string section, string stream, string relativePath, FSharpOption<StreamIssue> issue) {
        this.sectionName = section;
        this.streamName = stream;
        this.reportRelativePath = relativePath;
        this.reportIssue = issue;
      }

      [DebuggerBrowsable(DebuggerBrowsableState.Never)]
      internal string sectionName;
      [DebuggerBrowsable(DebuggerBrowsableState.Never)]
      internal string streamName;
      [DebuggerBrowsable(DebuggerBrowsableState.Never)]
      internal string reportRelativePath;
      [DebuggerBrowsable(DebuggerBrowsableState.Never)]
      internal FSharpOption<StreamIssue> reportIssue;

      [CompilationMapping(SourceConstructFlags.Field, 0)]
      [DebuggerNonUserCode]
      public string Section => sectionName;

      [CompilationMapping(SourceConstructFlags.Field, 1)]
      [DebuggerNonUserCode]
      public string Stream => streamName;

      [CompilationMapping(SourceConstructFlags.Field, 2)]
      [DebuggerNonUserCode]
      public string RelativePath => reportRelativePath;

      [CompilationMapping(SourceConstructFlags.Field, 3)]
      [DebuggerNonUserCode]
      public FSharpOption<StreamIssue> Issue => reportIssue;

      public override string ToString() => ExtraTopLevelOperators.PrintFormatToString(new PrintfFormat<FSharpFunc<StreamReport, string>, Unit, string, string, StreamReport>("%+A")).Invoke(this);

      /// <summary>
      /// Orders by section, then stream name, then relative path, all ordinally, then by issue
      /// through F# generic comparison of the options. The separate &lt; 0 and &gt; 0 branches both
      /// return the difference unchanged. A null argument sorts first.
      /// </summary>
      public int CompareTo(StreamReport obj) {
        if (this == null) {
          if (obj == null) {
            return 0;
          }
          else {
            return -1;
          }
        }
        if (obj == null) {
          return 1;
        }
        var cr = string.CompareOrdinal(sectionName, obj.sectionName);
        if (cr < 0) {
          return cr;
        }
        else if (cr > 0) {
          return cr;
        }
        else {
          var cr2 = string.CompareOrdinal(streamName, obj.streamName);
          if (cr2 < 0) {
            return cr2;
          }
          else if (cr2 > 0) {
            return cr2;
          }
          else {
            var cr3 = string.CompareOrdinal(reportRelativePath, obj.reportRelativePath);
            if (cr3 < 0) {
              return cr3;
            }
            else if (cr3 > 0) {
              return cr3;
            }
            else {
              return LanguagePrimitives.HashCompare.GenericComparisonWithComparerIntrinsic(LanguagePrimitives.GenericComparer, reportIssue, obj.reportIssue);
            }
          }
        }
      }
      public int CompareTo(object obj) {
        return CompareTo((StreamReport)obj);
      }
      /// <summary>
      /// Uses the same order, but passes the caller's comparer to the comparison of the issue
      /// options.
      /// </summary>
      public int CompareTo(object obj, IComparer comp) {
        var tageobj = (StreamReport)obj;
        if (this == null) {
          if (tageobj == null) {
            return 0;
          }
          else {
            return -1;
          }
        }
        if (tageobj == null) {
          return 1;
        }
        var cr = string.CompareOrdinal(sectionName, tageobj.sectionName);
        if (cr < 0) {
          return cr;
        }
        else if (cr > 0) {
          return cr;
        }
        else {
          var cr2 = string.CompareOrdinal(streamName, tageobj.streamName);
          if (cr2 < 0) {
            return cr2;
          }
          else if (cr2 > 0) {
            return cr2;
          }
          else {
            var cr3 = string.CompareOrdinal(reportRelativePath, tageobj.reportRelativePath);
            if (cr3 < 0) {
              return cr3;
            }
            else if (cr3 > 0) {
              return cr3;
            }
            else {
              return LanguagePrimitives.HashCompare.GenericComparisonWithComparerIntrinsic(comp, reportIssue, tageobj.reportIssue);
            }
          }
        }
      }
      /// <summary>
      /// Mixes the fields in reverse order, issue first, into a seed of 0 using the same step as
      /// IssueHashCode. The comparer is applied only to the issue.
      /// </summary>
      public int GetHashCode(IEqualityComparer comp) {
        if (this == null) {
          return 0;
        }
        var num = 0;
        num = -1640531527 + (LanguagePrimitives.HashCompare.GenericHashWithComparerIntrinsic(comp, reportIssue) + ((num << 6) + (num >> 2)));
        num = -1640531527 + ((reportRelativePath?.GetHashCode() ?? 0) + ((num << 6) + (num >> 2)));
        num = -1640531527 + ((streamName?.GetHashCode() ?? 0) + ((num << 6) + (num >> 2)));
        num = -1640531527 + ((sectionName?.GetHashCode() ?? 0) + ((num << 6) + (num >> 2)));
        return num;
      }
      public sealed override int GetHashCode() {
        return GetHashCode(LanguagePrimitives.GenericEqualityComparer);
      }
      /// <summary>
      /// String fields are compared ordinally, and the issue is compared only when section, stream
      /// and path all match.
      /// </summary>
      public bool Equals(StreamReport obj, IEqualityComparer comp) {
        if (this == null) {
          return obj == null;
        }
        if (obj == null) {
          return false;
        }
        if (string.Equals(sectionName, obj.sectionName)) {
          if (string.Equals(streamName, obj.streamName)) {
            if (string.Equals(reportRelativePath, obj.reportRelativePath)) {
              return LanguagePrimitives.HashCompare.GenericEqualityWithComparerIntrinsic(comp, reportIssue, obj.reportIssue);
            }
            else {
              return false;
            }
          }
          else {
            return false;
          }
        }
        else {
          return false;
        }
      }
      public bool Equals(object obj, IEqualityComparer comp) {
        var objTemp = obj as StreamReport;
        if (objTemp != null) {
          return Equals(objTemp, comp);
        }
        else {
          return false;
        }
      }
      /// <summary>
      /// The issue is an FSharpOption, where None is null, so a null reportIssue means the stream
      /// matched the manifest; AllOk in verify requires this for every report.
      /// </summary>
      public bool IsOk => reportIssue == null;

      /// <summary>
      /// Makes the same checks as the comparer overload, using F# generic equality for the issue.
      /// </summary>
      public bool Equals(StreamReport obj) {
        if (this == null) {
          return obj == null;
        }
        if (obj == null) {
          return false;
        }
        if (string.Equals(sectionName, obj.sectionName)) {
          if (string.Equals(streamName, obj.streamName)) {
            if (string.Equals(reportRelativePath, obj.reportRelativePath)) {
              return LanguagePrimitives.HashCompare.GenericEqualityERIntrinsic(reportIssue, obj.reportIssue);
            }
            else {
              return false;
            }
          }
          else {
            return false;
          }
        }
        else {
          return false;
        }
      }
      public sealed override bool Equals(object obj) {
        var objTemp = obj as StreamReport;
        if (objTemp != null) {
          return Equals(objTemp);
        }
        else {
          return false;
        }
      }
    }

    /// <summary>
    /// Outcome of verify: both root hashes, the overall flag, the manifest's schema version, the
    /// per-stream reports sorted by path, and the names of unlisted .ndjson streams. The
    /// constructor stores the arrays it is given directly, so later changes to those arrays change
    /// what equality and hashing see.
    /// </summary>
    [Serializable]
    [CompilationMapping(SourceConstructFlags.RecordType)]
    public sealed class VerifyResult : IEquatable<VerifyResult>, IStructuralEquatable, IComparable<VerifyResult>, IComparable, IStructuralComparable {
      [DynamicDependency(DynamicallyAccessedMemberTypes.PublicFields | DynamicallyAccessedMemberTypes.NonPublicFields | DynamicallyAccessedMemberTypes.PublicProperties | DynamicallyAccessedMemberTypes.NonPublicProperties, typeof(VerifyResult))]
      public VerifyResult(string manifestRootSha256, string recomputedRootSha256, bool allOk, int schemaVersion, StreamReport[] streams, string[] extraFiles) {
        this.manifestRootSha = manifestRootSha256;
        this.recomputedRootSha = recomputedRootSha256;
        this.allOkFlag = allOk;
        this.schemaVersionNumber = schemaVersion;
        this.streamReports = streams;
        this.extraFilePaths = extraFiles;
      }

      [DebuggerBrowsable(DebuggerBrowsableState.Never)]
      internal string manifestRootSha;
      [DebuggerBrowsable(DebuggerBrowsableState.Never)]
      internal string recomputedRootSha;
      [DebuggerBrowsable(DebuggerBrowsableState.Never)]
      internal bool allOkFlag;
      [DebuggerBrowsable(DebuggerBrowsableState.Never)]
      internal int schemaVersionNumber;
      [DebuggerBrowsable(DebuggerBrowsableState.Never)]
      internal StreamReport[] streamReports;
      [DebuggerBrowsable(DebuggerBrowsableState.Never)]
      internal string[] extraFilePaths;

      [CompilationMapping(SourceConstructFlags.Field, 0)]
      [DebuggerNonUserCode]
      public string ManifestRootSha256 => manifestRootSha;

      [CompilationMapping(SourceConstructFlags.Field, 1)]
      [DebuggerNonUserCode]
      public string RecomputedRootSha256 => recomputedRootSha;

      [CompilationMapping(SourceConstructFlags.Field, 2)]
      [DebuggerNonUserCode]
      public bool AllOk => allOkFlag;

      [CompilationMapping(SourceConstructFlags.Field, 3)]
      [DebuggerNonUserCode]
      public int SchemaVersion => schemaVersionNumber;

      [CompilationMapping(SourceConstructFlags.Field, 4)]
      [DebuggerNonUserCode]
      public StreamReport[] Streams => streamReports;

      [CompilationMapping(SourceConstructFlags.Field, 5)]
      [DebuggerNonUserCode]
      public string[] ExtraFiles => extraFilePaths;

      public override string ToString() => ExtraTopLevelOperators.PrintFormatToString(new PrintfFormat<FSharpFunc<VerifyResult, string>, Unit, string, string, VerifyResult>("%+A")).Invoke(this);

      /// <summary>
      /// Orders by manifest root first and hands the remaining fields to CompareResultsGeneric. A
      /// null argument sorts first.
      /// </summary>
      public int CompareTo(VerifyResult obj) {
        if (this == null) {
          if (obj == null) {
            return 0;
          }
          else {
            return -1;
          }
        }
        if (obj == null) {
          return 1;
        }
        var cr = string.CompareOrdinal(manifestRootSha, obj.manifestRootSha);
        if (cr < 0) {
          return cr;
        }
        else if (cr > 0) {
          return cr;
        }
        else {
          return CompareResultsGeneric(this, obj, null);
        }
      }
      public int CompareTo(object obj) {
        return CompareTo((VerifyResult)obj);
      }
      /// <summary>
      /// Same order, with the caller's comparer passed on to the array comparisons in
      /// CompareResultsWithComparer.
      /// </summary>
      public int CompareTo(object obj, IComparer comp) {
        var tageobj = (VerifyResult)obj;
        if (this == null) {
          if (tageobj == null) {
            return 0;
          }
          else {
            return -1;
          }
        }
        if (tageobj == null) {
          return 1;
        }
        var cr = string.CompareOrdinal(manifestRootSha, tageobj.manifestRootSha);
        if (cr < 0) {
          return cr;
        }
        else if (cr > 0) {
          return cr;
        }
        else {
          return CompareResultsWithComparer(comp, this, tageobj, null);
        }
      }
      /// <summary>
      /// Mixes the six fields from last to first into a seed of 0, where AllOk contributes 1 or 0
      /// and the schema version its raw value. The comparer reaches only the two arrays, which are
      /// hashed through F# generic hashing.
      /// </summary>
      public int GetHashCode(IEqualityComparer comp) {
        if (this == null) {
          return 0;
        }
        var num = 0;
        num = -1640531527 + (LanguagePrimitives.HashCompare.GenericHashWithComparerIntrinsic(comp, extraFilePaths) + ((num << 6) + (num >> 2)));
        num = -1640531527 + (LanguagePrimitives.HashCompare.GenericHashWithComparerIntrinsic(comp, streamReports) + ((num << 6) + (num >> 2)));
        num = -1640531527 + (schemaVersionNumber + ((num << 6) + (num >> 2)));
        num = -1640531527 + ((allOkFlag ? 1 : 0) + ((num << 6) + (num >> 2)));
        num = -1640531527 + ((recomputedRootSha?.GetHashCode() ?? 0) + ((num << 6) + (num >> 2)));
        num = -1640531527 + ((manifestRootSha?.GetHashCode() ?? 0) + ((num << 6) + (num >> 2)));
        return num;
      }
      public sealed override int GetHashCode() {
        return GetHashCode(LanguagePrimitives.GenericEqualityComparer);
      }
      /// <summary>
      /// Checks the fields in declaration order and returns false at the first mismatch; the arrays
      /// are compared last, through the supplied comparer.
      /// </summary>
      public bool Equals(VerifyResult obj, IEqualityComparer comp) {
        if (this == null) {
          return obj == null;
        }
        if (obj == null) {
          return false;
        }
        if (string.Equals(manifestRootSha, obj.manifestRootSha)) {
          if (string.Equals(recomputedRootSha, obj.recomputedRootSha)) {
            if (allOkFlag == obj.allOkFlag) {
              if (schemaVersionNumber == obj.schemaVersionNumber) {
                if (LanguagePrimitives.HashCompare.GenericEqualityWithComparerIntrinsic(comp, streamReports, obj.streamReports)) {
                  return LanguagePrimitives.HashCompare.GenericEqualityWithComparerIntrinsic(comp, extraFilePaths, obj.extraFilePaths);
                }
                else {
                  return false;
                }
              }
              else {
                return false;
              }
            }
            else {
              return false;
            }
          }
          else {
            return false;
          }
        }
        else {
          return false;
        }
      }
      public bool Equals(object obj, IEqualityComparer comp) {
        var objTemp = obj as VerifyResult;
        if (objTemp != null) {
          return Equals(objTemp, comp);
        }
        else {
          return false;
        }
      }
      /// <summary>
      /// Uses the same field order, and the arrays use F# structural equality, so two results with
      /// equal contents in distinct arrays are equal.
      /// </summary>
      public bool Equals(VerifyResult obj) {
        if (this == null) {
          return obj == null;
        }
        if (obj == null) {
          return false;
        }
        if (string.Equals(manifestRootSha, obj.manifestRootSha)) {
          if (string.Equals(recomputedRootSha, obj.recomputedRootSha)) {
            if (allOkFlag == obj.allOkFlag) {
              if (schemaVersionNumber == obj.schemaVersionNumber) {
                if (LanguagePrimitives.HashCompare.GenericEqualityERIntrinsic(streamReports, obj.streamReports)) {
                  return LanguagePrimitives.HashCompare.GenericEqualityERIntrinsic(extraFilePaths, obj.extraFilePaths);
                }
                else {
                  return false;
                }
              }
              else {
                return false;
              }
            }
            else {
              return false;
            }
          }
          else {
            return false;
          }
        }
        else {
          return false;
        }
      }
      public sealed override bool Equals(object obj) {
        var objTemp = obj as VerifyResult;
        if (objTemp != null) {
          return Equals(objTemp);
        }
        else {
          return false;
        }
      }
    }
  }
}
