using System;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Text;
using System.Xml.Linq;

namespace Vallavan.Services.Dump.Canonical.Provenance;

public static partial class ProvenanceCollector
{
    /// <summary>The trimmed text of the named child element, "" when there is none.</summary>
    internal static string xeText(XElement parent, string name) => parent?.Element(name)?.Value.Trim() ?? "";

    /// <summary>The number of version exclusions a mirror record lists.</summary>
    internal static int versionExclusionsCount(XElement mirrorEl) =>
        mirrorEl?.Element("VersionExclusions")?.Elements().Count() ?? 0;

    /// <summary>The informational version of this build, without a source-revision suffix.</summary>
    internal static string prismVersion()
    {
        Assembly assembly = typeof(ProvenanceCollector).Assembly;
        string version = assembly.GetCustomAttribute<AssemblyInformationalVersionAttribute>()?.InformationalVersion
            ?? assembly.GetName().Version?.ToString() ?? "";
        int plus = version.IndexOf('+');
        return plus >= 0 ? version.Substring(0, plus) : version;
    }

    /// <summary>
    /// One input file: its size and SHA-256, and a logical hash that for object text ignores line
    /// ending style (CR LF and LF hash alike), so a checkout that only changes line endings shows
    /// as bytes-only.
    /// </summary>
    internal static ProvenanceStreams.InputRecord buildRecord(string kind, string relPath, string fullPath)
    {
        byte[] bytes = File.ReadAllBytes(fullPath);
        string fileSha = Hashing.sha256HexBytes(bytes);
        if (!string.Equals(kind, KindObjectText, StringComparison.Ordinal))
            return new ProvenanceStreams.InputRecord(relPath, kind, bytes.LongLength, fileSha, fileSha, "bytes");
        string text = Encoding.Latin1.GetString(bytes).Replace("\r\n", "\n");
        return new ProvenanceStreams.InputRecord(relPath, kind, bytes.LongLength, fileSha,
            Hashing.sha256HexBytes(Encoding.Latin1.GetBytes(text)), "lf-normalized");
    }
}
