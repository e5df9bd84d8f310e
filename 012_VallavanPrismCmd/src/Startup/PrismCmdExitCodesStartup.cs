using Microsoft.FSharp.Collections;
using Vallavan.PrismCmd;

namespace Vallavan.PrismCmd.Startup;

/// <summary>Startup values of <c>Vallavan.PrismCmd.PrismCmdExitCodes</c>.</summary>
internal static class PrismCmdExitCodesStartup
{
    /// <summary>The help text: a header line and one line per exit code.</summary>
    internal static readonly string HelpText;

    /// <summary>One <c>ExitLineFormatter</c> line per exit code, joined by newlines.</summary>
    internal static readonly string CodeListText;

    /// <summary>Every exit code, ordered by its numeric value.</summary>
    internal static readonly PrismCmdExit[] AllCodes;

    static PrismCmdExitCodesStartup()
    {
        AllCodes = ArrayModule.SortBy(PrismCmdExitCodes.ExitCodeValue.Instance, (PrismCmdExit[])System.Enum.GetValues(typeof(PrismCmdExit)));
        CodeListText = string.Join("\n", ArrayModule.Map(PrismCmdExitCodes.ExitLineFormatter.Instance, AllCodes));
        HelpText = "Exit codes:\n" + CodeListText;
    }
}
