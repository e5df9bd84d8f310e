/*
 * Turns PrismCmdExit values into readable text and plain numbers. A value's DescriptionAttribute
 * is preferred, and its enum name is used when the attribute is absent. Two singleton FSharpFunc
 * classes hold the per-code line format and the enum-to-int conversion.
 */
using System.ComponentModel;
using System.Reflection;
using Microsoft.FSharp.Collections;
using Microsoft.FSharp.Core;

namespace Vallavan.PrismCmd;

public static class PrismCmdExitCodes
{
    internal static string exitDescription(PrismCmdExit c)
    {
        // The enum field is looked up by the value's name so that its attributes can be read.
        var m = typeof(PrismCmdExit).GetField(c.ToString());
        var desc = m.GetCustomAttribute<DescriptionAttribute>() is { } d ? FSharpOption<string>.Some(d.Description) : null;
        return desc != null ? desc.Value : c.ToString();
    }

    public static string helpText => Startup.PrismCmdExitCodesStartup.HelpText;

    internal static string codeListText => Startup.PrismCmdExitCodesStartup.CodeListText;

    internal static PrismCmdExit[] allCodes => Startup.PrismCmdExitCodesStartup.AllCodes;

    [System.Serializable]
    internal sealed class ExitLineFormatter : FSharpFunc<PrismCmdExit, string>
    {
        [System.Diagnostics.DebuggerNonUserCodeAttribute]
        internal ExitLineFormatter()
        {
        }

        public override string Invoke(PrismCmdExit c)
        {
            // The code is right-aligned in four columns, so code 2 gives "     2  " followed by
            // the description.
            return string.Format("  {0,4}  {1}", (int) c, PrismCmdExitCodes.exitDescription(c));
        }

        internal static readonly PrismCmdExitCodes.ExitLineFormatter Instance = new PrismCmdExitCodes.ExitLineFormatter();
    }

    [System.Serializable]
    internal sealed class ExitCodeValue : FSharpFunc<PrismCmdExit, int>
    {
        [System.Diagnostics.DebuggerNonUserCodeAttribute]
        internal ExitCodeValue()
        {
        }

        /// <summary>
        /// Returns the numeric value of the exit code.
        /// </summary>
        public override int Invoke(PrismCmdExit value)
        {
            return (int) value;
        }

        internal static readonly PrismCmdExitCodes.ExitCodeValue Instance = new PrismCmdExitCodes.ExitCodeValue();
    }
}
