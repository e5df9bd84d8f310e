/*
 * Defines an F# function object that takes a Serilog logger and writes one Debug event naming the
 * TurtleWriterPoolPolicy and describing the writer chain held in a shared reference cell.
 */
using Microsoft.FSharp.Core;

using Serilog;
using Serilog.Events;

using Vallavan.Graph;

namespace Helpers
{
    internal static class PoolPolicyLogging
    {
        internal sealed class WriterCreatedLogAction : FSharpFunc<ILogger, Unit>
        {
            /// <summary>
            /// The cell is read when Invoke runs, not when the object is built, so the writer
            /// described is whichever one the cell holds at logging time.
            /// </summary>
            public FSharpRef<ICodeGraphWriter> result;

            internal WriterCreatedLogAction(FSharpRef<ICodeGraphWriter> result)
            {
                this.result = result;
            }

            public override Unit Invoke(ILogger logger)
            {
                // This check means the writer chain is only described when Debug output is
                // enabled.
                if (logger.IsEnabled(LogEventLevel.Debug))
                {
                    logger.Debug<string, string>(
                        "{policy} create: {writerTypeNameStack}",
                        "TurtleWriterPoolPolicy",
                        ICodeGraphWriterStackExtensions.DescribeWriterChain(result.Value));
                }

                return null;
            }
        }
    }
}
