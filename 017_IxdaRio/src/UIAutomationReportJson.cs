/*
 * Turns a report into a JSON string inside an F# async workflow: the report writes into a fresh
 * MemoryStream, whose bytes are then decoded as UTF-8, and Using disposes the stream once the
 * workflow ends.
 */
using Microsoft.FSharp.Control;
using Microsoft.FSharp.Core;
using Serilog;
using System.IO;
using System.Text;

namespace IxdaRio;

internal static class UIAutomationReportJson {
    public static FSharpAsync<string> ToJsonStringAsync(
        this UIAutomationReport report,
        bool verboseErrors,
        ILogger logger) {
            FSharpAsyncBuilder async = ExtraTopLevelOperators.DefaultAsyncBuilder;
            // Delay holds off creating the stream and writing until the async is run, so each run
            // starts with an empty stream.
            return async.Delay(FSharpFunc<Unit, FSharpAsync<string>>.FromConverter(unit =>
                async.Using(new MemoryStream(), FSharpFunc<MemoryStream, FSharpAsync<string>>.FromConverter(memoryStream =>
                    async.Bind(
                        report.WriteJsonAsync(memoryStream, verboseErrors, logger),
                        FSharpFunc<Unit, FSharpAsync<string>>.FromConverter(written =>
                            async.Return(Encoding.UTF8.GetString(memoryStream.ToArray()))))))));
    }
}
