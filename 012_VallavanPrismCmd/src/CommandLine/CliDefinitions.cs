/*
 * Holds the command-line tool's shared command, argument and option objects and an error counter
 * as static fields, all hidden from debugger variable views.
 */
namespace CommandLine
{
    using System.CommandLine;
    using System.Diagnostics;

    /// <summary>
    /// Command, argument and option definitions of the command-line interface.
    /// </summary>
    internal static class CliDefinitions
    {
        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        internal static readonly Command MainCommand;

        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        internal static readonly Command WorkspaceCommand;

        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        internal static readonly Argument<string> InputPathArgument;

        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        internal static readonly Option<string> OutputPathOption;

        /// <summary>
        /// Typed as int, so System.CommandLine converts the option's token to an integer and
        /// reports a parse error for non-numeric input.
        /// </summary>
        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        internal static readonly Option<int> LimitOption;

        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        internal static readonly Option<string> FormatOption;

        /// <summary>
        /// Unlike the other fields this is writable, so its count is shared and changeable across
        /// the whole assembly.
        /// </summary>
        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        internal static int ErrorCount;
    }
}
