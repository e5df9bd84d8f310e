using System;
using System.IO;
using System.Threading;
using CanonicalVerify = Vallavan.Services.Dump.Canonical.Verify;
using Vallavan.Services.Dump.Canonical;

namespace Vallavan.PrismCmd;

public static partial class Verify
{
    /// <summary>
    /// Checks the dump root, renders the report as text or JSON to the output file (stdout when none is given)
    /// and returns 0 when every stream checks out, 1 otherwise.
    /// </summary>
    internal static int runVerify(string dumpDir, string outputFile, string format, bool quiet, CancellationToken ct)
    {
        var root = requireDumpRoot(dumpDir);
        var kind = parseFormat(format);
        if (!quiet)
            Console.Error.WriteLine($"Verifying canonical dump {root} ...");
        ct.ThrowIfCancellationRequested();
        CanonicalVerify.VerifyResult result = CanonicalVerify.verify(root);
        ct.ThrowIfCancellationRequested();
        var report = kind == "json"
            ? VerifyReport.renderJson(result)
            : VerifyReport.renderText(new VerifyReport.RenderOptions(quiet), result);
        if (string.IsNullOrEmpty(outputFile))
        {
            Console.Out.Write(report);
        }
        else
        {
            var path = Path.GetFullPath(outputFile);
            var dir = Path.GetDirectoryName(path);
            if (!string.IsNullOrEmpty(dir))
                Directory.CreateDirectory(dir);
            File.WriteAllText(path, report);
            if (!quiet)
                Console.Error.WriteLine($"Report written to: {path}");
        }
        return result.AllOk ? 0 : 1;
    }
}
