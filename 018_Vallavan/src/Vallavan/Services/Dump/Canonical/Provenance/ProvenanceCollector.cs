/*
 * Gathers the provenance inputs for a dump: collect walks a single file or a directory tree,
 * labels each file by extension, builds one input record per kept file, and adds the build version
 * and commit, the runtime and OS descriptions and an optional mirror descriptor. The mirror
 * descriptor comes from tryDetectMirror, then DetectMirrorAt, then ReadMirrorEntry, which read the
 * mirror's XML files through the small xeText, xeInt, xeBool, renderObjectRanges, readStatus and
 * mirroredObjectCount helpers. tryDetectMirror turns any failure along that path into None.
 * scopeText separately renders a bit-flag scope as text. No state is shared between calls, and
 * each call reads the file system and environment again.
 */
namespace Vallavan.Services.Dump.Canonical.Provenance;

using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.IO;
using System.Linq;
using System.Runtime.InteropServices;
using System.Xml.Linq;
using Microsoft.FSharp.Collections;
using Microsoft.FSharp.Core;

[CompilationMapping(SourceConstructFlags.Module)]
public static partial class ProvenanceCollector
{
    /// <summary>
    /// Label classify gives to files whose extension is .txt in any letter case.
    /// </summary>
    [Literal]
    [DebuggerBrowsable(DebuggerBrowsableState.Never)]
    internal const string KindObjectText = "objectText";

    /// <summary>
    /// Label for every other file, including files with no extension.
    /// </summary>
    [Literal]
    [DebuggerBrowsable(DebuggerBrowsableState.Never)]
    internal const string KindOther = "other";

    /// <summary>
    /// Chooses the kind by extension alone, e.g. "src/Tab18.TXT" gives ".TXT", lowered to ".txt",
    /// so objectText, while "Makefile" has no extension and gives other.
    /// </summary>
    internal static string classify(string path)
    {
        string Ext = Path.GetExtension(path);

        if (string.IsNullOrEmpty(Ext))
            { return KindOther; }
        else
            {
                // Lowering first lets ".TXT" or ".Txt" match the ordinal comparison below.
                string K = Ext.ToLowerInvariant();

                if (string.Equals(K, ".txt", StringComparison.Ordinal))
                    { return KindObjectText; }
                else
                    { return KindOther; }
            }
    }

    /// <summary>
    /// Only the empty string counts as unrecorded, so both labels classify returns pass this test.
    /// </summary>
    internal static bool isRecorded(string kind) => !string.Equals(kind, string.Empty, StringComparison.Ordinal);

    // ---------------------------------------------------------------------
    // (F, Provenance-only) PRISM_BUILD_COMMIT
    //
    // Trimmed, lower-cased build commit read from the process environment.
    // "" if unset or empty.
    // ---------------------------------------------------------------------
    internal static string prismCommit()
    {
        string Raw = Environment.GetEnvironmentVariable("PRISM_BUILD_COMMIT");

        // A value of spaces alone passes this test yet trims to "", matching the unset result; "
        // ABC12 " becomes "abc12".
        if (Raw is not null and not "")
            { return Raw.Trim().ToLowerInvariant(); }
        else
            { return ""; }
    }

    [CompilationArgumentCounts(new[] { 1, 1 })]
    public static string scopeText(int scope, IEnumerable<Tuple<int, string>> parts)
    {
        // Keep the parts whose bit is set in scope, sorted ordinally by text and
        // '|'-joined; "none" when no part is set.
        FSharpList<string> Ordered = ListModule.OfSeq(parts.Where(P => (scope & P.Item1) != 0).Select(P => P.Item2).OrderBy(S => S, StringComparer.Ordinal));

        // Example: scope 5 with parts (1,"b"), (2,"c"), (4,"a") keeps b and a, sorts them and
        // returns "a|b"; scope 0 or no parts gives "none".
        if (Ordered.IsEmpty)
            { return "none"; }
        else
            { return string.Join("|", Ordered); }
    }

    [CompilationArgumentCounts(new[] { 1, 1, 1 })]
    internal static bool xeBool(XElement parent, string name, bool defaultValue)
    {
        // bool.TryParse ignores letter case and surrounding spaces, so "True" or " false " parse;
        // anything it rejects, null included, gives defaultValue.
        string Value = xeText(parent, name);

        if (bool.TryParse(Value, out bool Result))
            { return Result; }
        else
            { return defaultValue; }
    }

    [CompilationArgumentCounts(new[] { 1, 1, 1 })]
    internal static int xeInt(XElement parent, string name, int defaultValue)
    {
        // int.TryParse uses the current culture; "7045" parses, while null, empty, non-numeric or
        // out-of-range text gives defaultValue.
        string Value = xeText(parent, name);

        if (int.TryParse(Value, out int Result))
            { return Result; }
        else
            { return defaultValue; }
    }

    // ---------------------------------------------------------------------
    // E. CanonicalText object-range selection
    //
    // `;`-joined `Low..High` over the <ObjectRange> children of <ObjectRanges>,
    // in document order; ranges with neither bound are dropped.
    // ---------------------------------------------------------------------
    internal static string renderObjectRanges(XElement mirrorEl)
    {
        XElement? RangesEl = mirrorEl.Element(XName.Get("ObjectRanges"));

        if (RangesEl is not null)
        {
            // The selector is lazy and runs only when string.Join enumerates it below.
            IEnumerable<string> Rendered = RangesEl.Elements(XName.Get("ObjectRange")).Select(R =>
                {
                    string Low = xeText(R, "Low");
                    string High = xeText(R, "High");

                    // Examples: Low "50000" with empty High gives "50000.."; empty Low with High
                    // "99" gives "..99"; both "18" collapse to "18"; both empty give "", which the
                    // filter removes.
                    if (string.Equals(Low, string.Empty, StringComparison.Ordinal) && string.Equals(High, string.Empty, StringComparison.Ordinal))
                        { return ""; }
                    else if (!string.Equals(High, string.Empty, StringComparison.Ordinal) && string.Equals(Low, string.Empty, StringComparison.Ordinal))
                        { return ".." + High; }
                    else if (string.Equals(High, string.Empty, StringComparison.Ordinal))
                        { return Low + ".."; }
                    else
                        { if (string.Equals(Low, High, StringComparison.Ordinal)) { return Low; } else { return Low + ".." + High; } }
                }).Where(S => !string.Equals(S, string.Empty, StringComparison.Ordinal));

            // Example: ranges 1 to 10 and an open-ended 50000 render as "1..10;50000.."; an
            // ObjectRanges element with no ranges gives "".
            return string.Join(";", Rendered);
        }
        else
            { return ""; }
    }

    internal static int mirroredObjectCount(string mirroredObjectsXmlPath)
    {
        try
        {
            // A missing or unreadable file or malformed XML throws here and becomes 0 in the
            // catch; otherwise only direct MirroredObject children of the root are counted.
            XDocument Doc = XDocument.Load(mirroredObjectsXmlPath);
            XElement? Root = Doc.Root;

            if (Root is null)
                { return 0; }
            else
                { return Root.Elements(XName.Get("MirroredObject")).Count(); }
        }
        catch (Exception)
        {
            return 0;
        }
    }

    /// <summary>
    /// Returns (Status, Timestamp) from the root element, with both empty when the file is absent,
    /// has no root or fails to load.
    /// </summary>
    internal static Tuple<string, string> readStatus(string statusXmlPath)
    {
        if (!File.Exists(statusXmlPath))
            { return Tuple.Create(string.Empty, string.Empty); }
        else
            {
                try
                {
                    XDocument Doc = XDocument.Load(statusXmlPath);
                    XElement? Root = Doc.Root;

                    if (Root is null)
                        { return Tuple.Create(string.Empty, string.Empty); }
                    else
                        { return Tuple.Create(xeText(Root, "Status"), xeText(Root, "Timestamp")); }
                }
                catch (Exception)
                {
                    return Tuple.Create(string.Empty, string.Empty);
                }
            }
    }

    internal static FSharpOption<ProvenanceStreams.MirrorDescriptor> tryDetectMirror(string workspacePath)
    {
        try
        {
            // A null or empty path gives None without touching the disk; any exception from
            // DetectMirrorAt or ReadMirrorEntry, such as a malformed Mirrors.xml, also gives None.
            if (string.IsNullOrEmpty(workspacePath))
                { return null; }
            else
                { return DetectMirrorAt(workspacePath, null); }
        }
        catch (Exception)
        {
            return null;
        }
    }

    // ---------------------------------------------------------------------
    // G. Orchestrator — the single provenance-block constructor.
    //
    // Only an `objects` directory inside a mirror folder gets a mirror
    // descriptor; any failure while reading the mirror collapses to null
    // with no exception reaching the caller.
    // ---------------------------------------------------------------------
    [CompilationArgumentCounts(new[] { 1, 1, 1 })]
    public static ProvenanceStreams.ProvenanceInputs collect(string workspacePath, int objectCount, string dumpScopeText)
    {
        // An existing file takes the file branch; anything else, even a path that does not exist,
        // is reported as Directory.
        bool IsFile2 = File.Exists(workspacePath);
        string KndOf = IsFile2 ? "ObjectTextFile" : "Directory";

        // Root is a ref cell so the lambda below reads the value set in the branches: for a file
        // its containing directory, for a directory the directory itself.
        FSharpRef<string> Root = new(null);
        string TargetName;
        if (IsFile2)
            {
                string P = Path.GetDirectoryName(Path.GetFullPath(workspacePath));
                Root.contents = P; TargetName = Path.GetFileName(workspacePath);
            }
        else{ if (Directory.Exists(workspacePath))
                {
                    string P = Path.GetFullPath(workspacePath);
                    // Trailing separators are trimmed first because GetFileName of "C:\ws\src\" is
                    // empty; after trimming it gives "src".
                    Root.contents = P; TargetName = Path.GetFileName(P.TrimEnd(Path.DirectorySeparatorChar, Path.AltDirectorySeparatorChar));
                }
            else { Root.contents = ""; TargetName = ""; } }
        // A path that is neither a file nor a directory leaves Root and TargetName empty and
        // yields no files, so the record array is empty.
        string[] Files;
        // Directories are scanned recursively with a pattern matching every file; records keep
        // enumeration order, which is not sorted here.
        if (IsFile2)
            { Files = [workspacePath]; }
        else if (Directory.Exists(workspacePath))
            { Files = Directory.EnumerateFiles(workspacePath, "*.*", SearchOption.AllDirectories).ToArray(); }
        else
            { Files = []; }

        // Choose keeps the Some results and drops None; each kept file gets a path relative to
        // Root.contents, built from its full path so relative input paths resolve the same way
        // Root did.
        ProvenanceStreams.InputRecord[] Recs = ArrayModule.Choose(FuncConvert.FromFunc<string, FSharpOption<ProvenanceStreams.InputRecord>>(full =>
        {
            string Kind = classify(full);

            if (!string.Equals(Kind, string.Empty, StringComparison.Ordinal))
                { string Rel = Normalization.workspaceRelative(Root.contents, Path.GetFullPath(full)); return FSharpOption<ProvenanceStreams.InputRecord>.Some(buildRecord(Kind, Rel, full)); }
            else
                { return null; }
        }), Files);

        string FrameworkDescription = RuntimeInformation.FrameworkDescription;
        string OsDescription = RuntimeInformation.OSDescription;

        // Mirror detection gets the original workspacePath and needs an existing directory, so a
        // single-file workspace always gets None.
        return new ProvenanceStreams.ProvenanceInputs(Recs, prismVersion(), prismCommit(), dumpScopeText, KndOf, TargetName, objectCount, FrameworkDescription, OsDescription, tryDetectMirror(workspacePath));
    }

    internal static FSharpOption<ProvenanceStreams.MirrorDescriptor> ReadMirrorEntry(DirectoryInfo mirrorDir, string metaPath, string statusPath, string registryPath, Unit unitVar)
    {
        // The mirror folder's own name must parse as a GUID; that GUID is the key looked up in the
        // registry.
        if (!System.Guid.TryParse(mirrorDir.Name, out Guid Guid))
            { return null; }
        else
            {
                // Load failures here are not caught locally; they reach tryDetectMirror, which
                // returns None.
                XDocument RegistryDoc = XDocument.Load(registryPath);
                XElement? RegistryRoot = RegistryDoc.Root;

                if (RegistryRoot is null)
                    { return null; }
                else
                    {
                        // Matching compares parsed GUIDs rather than text, so case or brace
                        // differences still match; the first match wins and entries whose Guid
                        // text does not parse are skipped.
                        FSharpOption<XElement> Found = SeqModule.TryFind(FuncConvert.FromFunc<XElement, bool>(M => Guid.TryParse(xeText(M, "Guid"), out Guid ParsedGuid) && ParsedGuid.Equals(Guid)), RegistryRoot.Elements(XName.Get("Mirror")));

                        if (Found is null)
                            { return null; }
                        else
                            {
                                XElement RecordEl = Found.Value;
                                string Name1 = xeText(RecordEl, "Name");
                                string DbServer = xeText(RecordEl, "DbServer");
                                string DbName = xeText(RecordEl, "DbName");
                                // Example: blank Name with DbServer "sql01" and DbName "Prod"
                                // gives "sql01.Prod"; if either of those is also blank,
                                // "<unnamed>".
                                string DisplayName = !string.IsNullOrWhiteSpace(Name1) ? Name1 : !string.IsNullOrWhiteSpace(DbServer) && !string.IsNullOrWhiteSpace(DbName) ? DbServer + "." + DbName : "<unnamed>";
                                Tuple<string, string> Status = readStatus(statusPath);
                                // readStatus returns (Status, Timestamp), so Item2 is the sync
                                // time and Item1 the result.
                                string LastSyncedAt = Status.Item2;
                                string LastSyncedResult = Status.Item1;

                                // The GUID is written in "D" form (lowercase, hyphenated) whatever
                                // the folder name's form; a missing or unparsable port or sync
                                // flag falls back to 7045 and true.
                                return FSharpOption<ProvenanceStreams.MirrorDescriptor>.Some(new ProvenanceStreams.MirrorDescriptor(Guid.ToString("D"), Name1, DisplayName, DbServer, DbName, xeText(RecordEl, "NavServerName"), xeText(RecordEl, "NavServerInstance"), xeInt(RecordEl, "NavServerManagementPort", 7045), xeText(RecordEl, "NavAdapter"), xeText(RecordEl, "Encoding"), xeBool(RecordEl, "SynchronizationEnabled", true), renderObjectRanges(RecordEl), versionExclusionsCount(RecordEl), mirroredObjectCount(metaPath), LastSyncedResult, LastSyncedAt));
                            }
                    }
            }
    }

    internal static FSharpOption<ProvenanceStreams.MirrorDescriptor> DetectMirrorAt(string workspacePath, Unit unitVar)
    {
        // Expected layout: the workspace is the objects folder, its parent is the mirror folder
        // with MirroredObjects.xml and optionally MirrorStatus.xml, and that folder's parent holds
        // Mirrors.xml.
        string Full = Path.GetFullPath(workspacePath);

        if (!Directory.Exists(Full))
            { return null; }
        else
            {
                DirectoryInfo ObjectsDir = new(Full);

                // The comparison is ordinal, so a folder named "Objects" does not qualify.
                if (!string.Equals(ObjectsDir.Name, "objects", StringComparison.Ordinal))
                    { return null; }
                else
                    {
                        DirectoryInfo? MirrorDir = ObjectsDir.Parent;

                        if (MirrorDir is null)
                            { return null; }
                        else
                            {
                                string MetaPath = Path.Combine(MirrorDir.FullName, "MirroredObjects.xml");
                                string StatusPath = Path.Combine(MirrorDir.FullName, "MirrorStatus.xml");

                                // The status file is not checked because readStatus returns an
                                // empty pair when it is absent.
                                if (!File.Exists(MetaPath))
                                    { return null; }
                                else
                                    {
                                        DirectoryInfo? RegistryDataDir = MirrorDir.Parent;

                                        if (RegistryDataDir is null)
                                            { return null; }
                                        else
                                            {
                                                string RegistryPath = Path.Combine(RegistryDataDir.FullName, "Mirrors.xml");

                                                if (!File.Exists(RegistryPath))
                                                    { return null; }
                                                else
                                                    { return ReadMirrorEntry(MirrorDir, MetaPath, StatusPath, RegistryPath, null); }
                                            }
                                    }
                            }
                    }
            }
    }
}
