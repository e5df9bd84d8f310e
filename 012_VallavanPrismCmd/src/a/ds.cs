using Microsoft.FSharp.Collections;
using Vallavan.PrismCmd;

namespace a;

/// <summary>Startup values of <c>Vallavan.PrismCmd.PrismCmdExitCodes</c>.</summary>
internal static class ds
{
    /// <summary>The help text: a header line and one line per exit code.</summary>
    internal static readonly string og;

    /// <summary>One <c>ExitLineFormatter</c> line per exit code, joined by newlines.</summary>
    internal static readonly string oh;

    /// <summary>Every exit code, ordered by its numeric value.</summary>
    internal static readonly PrismCmdExit[] oi;

    static ds()
    {
        oi = ArrayModule.SortBy(PrismCmdExitCodes.ExitCodeValue.Instance, (PrismCmdExit[])System.Enum.GetValues(typeof(PrismCmdExit)));
        oh = string.Join("\n", ArrayModule.Map(PrismCmdExitCodes.ExitLineFormatter.Instance, oi));
        og = "Exit codes:\n" + oh;
    }
}
