/*
 * Looks up an installed product by scanning the 32-bit uninstall registry hive for an exact
 * display name, and builds an async workflow that uninstalls a product code with msiexec.
 * InstalledProductCode returns the name of the first matching uninstall subkey, or None if no
 * subkey matches or any registry step throws. RemoveMsi captures the caller's async cancellation
 * token and passes it, with the product code and logger, to RemoveWithCancellation. That class
 * builds the command, and RunUninstallCommand starts it later, returning the process id, the
 * execution task and a linked cancellation source.
 */
using System;
using System.Diagnostics;
using System.Threading;
using Microsoft.FSharp.Core;
using Microsoft.FSharp.Collections;
using Microsoft.FSharp.Control;
using Microsoft.Win32;
using Serilog;
using CliWrap;
using Vallavan.Basis;

namespace IxdaRio
{
    [RequireQualifiedAccess]
    [CompilationMapping(SourceConstructFlags.Module)]
    public static partial class MsiHandler
    {
        internal static bool IsPrismEntry(RegistryKey uninstall, string key)
        {
            RegistryKey subKey = uninstall.OpenSubKey(key);
            // A missing DisplayName falls back to an empty string, so it never matches; the
            // comparison is exact and case-sensitive.
            return string.Equals(((object)subKey.GetValue("DisplayName", (object)string.Empty)).ToString(), "Prism for AL Standard Edition (SE)");
        }

        public static FSharpOption<string> InstalledProductCode()
        {
            FSharpOption<string> result;
            try
            {
                // If this key is absent, OpenSubKey returns null and the next line throws, which
                // the catch turns into None.
                RegistryKey uninstall = Registry.LocalMachine.OpenSubKey("SOFTWARE\\WOW6432Node\\Microsoft\\Windows\\CurrentVersion\\Uninstall");
                string[] names1 = uninstall.GetSubKeyNames();
                // TryFind stops at the first matching subkey, so with duplicates the earliest name
                // in GetSubKeyNames order wins.
                result = ArrayModule.TryFind<string>(FSharpFunc<string, bool>.FromConverter(key => IsPrismEntry(uninstall, key)), names1);
            }
            catch (Exception)
            {
                // Null is how F# represents None.
                result = null;
            }
            return result;
        }

        public static FSharpAsync<ProcessToken> RemoveMsi(string productCode, ILogger logger)
        {
            // Because of Delay, nothing is logged or run until the async is started, and each
            // start launches a fresh msiexec process.
            return ExtraTopLevelOperators.DefaultAsyncBuilder.Delay<ProcessToken>(
                FSharpFunc<Unit, FSharpAsync<ProcessToken>>.FromConverter(_ =>
                {
                    logger.Debug<string>("Attempting to remove msi {productCode}", productCode);
                    // Binding FSharpAsync.CancellationToken yields the token of whoever starts the
                    // workflow, so cancelling that caller reaches the uninstall process.
                    return ExtraTopLevelOperators.DefaultAsyncBuilder.Bind<CancellationToken, ProcessToken>(
                        FSharpAsync.CancellationToken,
                        new RemoveWithCancellation(productCode, logger));
                }));
        }

        [Serializable]
        internal sealed partial class RemoveWithCancellation : FSharpFunc<CancellationToken, FSharpAsync<ProcessToken>>
        {
            public string productCode;
            public ILogger logger;

            [DebuggerNonUserCode]
            internal RemoveWithCancellation(string productCode, ILogger logger)
            {
                this.productCode = productCode;
                this.logger = logger;
            }

            /// <summary>
            /// Builds the msiexec uninstall command for the product code; it runs when the returned
            /// async is started.
            /// </summary>
            public override FSharpAsync<ProcessToken> Invoke(CancellationToken cancellationToken)
            {
                // Passing the arguments as an array lets CliWrap quote each one; /x uninstalls the
                // product and /passive shows progress without prompting.
                Command cmd = Cli.Wrap("msiexec").WithArguments(new[] { "/x", productCode, "/passive" });
                return ExtraTopLevelOperators.DefaultAsyncBuilder.Delay<ProcessToken>(new RunUninstallCommand(logger, cancellationToken, cmd));
            }
        }

        [Serializable]
        internal sealed partial class RunUninstallCommand : FSharpFunc<Unit, FSharpAsync<ProcessToken>>
        {
            public ILogger logger;
            public CancellationToken cancellationToken;
            public Command cmd;

            [DebuggerNonUserCode]
            internal RunUninstallCommand(ILogger logger, CancellationToken cancellationToken, Command cmd)
            {
                this.logger = logger;
                this.cancellationToken = cancellationToken;
                this.cmd = cmd;
            }

            /// <summary>
            /// Starts the command; the token's completion is the end of the process and its
            /// cancellation source (linked to the ambient token) stops it.
            /// </summary>
            public override FSharpAsync<ProcessToken> Invoke(Unit unitVar)
            {
                logger.Debug<string>("Running {command}", cmd.ToString());
                // The linked source cancels when the ambient token does, and it is handed to the
                // ProcessToken so its holder can cancel this process alone.
                CancellationTokenSource cancellation = CancellationTokenSource.CreateLinkedTokenSource(cancellationToken);
                var execution = cmd.ExecuteAsync(cancellation.Token);
                // This returns as soon as the process starts; waiting for msiexec to exit is left
                // to the task inside the token.
                return ExtraTopLevelOperators.DefaultAsyncBuilder.Return(new ProcessToken(execution.ProcessId, execution.Task, cancellation));
            }
        }
    }

    /// <summary>
    /// Both flags are false, and as literals they are inlined into any code that reads them.
    /// </summary>
    [RequireQualifiedAccess]
    [CompilationMapping(SourceConstructFlags.Module)]
    public static class VallavanSiteSymbols
    {
        [Literal]
        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        public const bool IsDevelopment = false;

        [Literal]
        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        public const bool IsTest = false;
    }
}
