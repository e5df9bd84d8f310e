/*
 * Names the fixed folders and files of a dump directory and maps a slash-separated stream name to
 * its .ndjson file, creating the parent folders before a write.
 */
using System.IO;

namespace Vallavan.Services.Dump.Canonical
{
    public static class OutputLayout
    {
        public const string SymbolIndexRoot = "symbolIndex";
        public const string DiagnosticsRoot = "diagnostics";
        public const string TranslationRoot = "translation";
        public const string ProvenanceRoot = "provenance";
        public const string ManifestFileName = "manifest.json";
        public const string ChecksumsFileName = "_checksums.txt";
        public const string ProvenanceEnvironmentFile = "provenance/environment.json";
        public const string ProvenanceMirrorFile = "provenance/mirror.json";

        public static string resolveStreamFile(string dumpRoot, string streamRelative)
        {
            // "symbolIndex/types" becomes dumpRoot/symbolIndex/types.ndjson with the platform
            // separator.
            return Path.Combine(dumpRoot, streamRelative.Replace('/', Path.DirectorySeparatorChar) + ".ndjson");
        }

        public static void ensureParentDirectory(string streamFilePath)
        {
            string dir = Path.GetDirectoryName(streamFilePath);

            // A bare file name has no directory part, so nothing is created.
            if (string.IsNullOrEmpty(dir))
            {
                return;
            }

            // Creates every missing level, and an existing folder is not an error.
            Directory.CreateDirectory(dir);
        }
    }
}
