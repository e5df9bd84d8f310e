/*
 * Turns a Source into an asynchronous computation that yields its text. Sources holding a file
 * accessor are opened and read when the computation runs. Sources that already hold text return it
 * directly.
 */
using System.IO;
using System.Threading;
using Microsoft.FSharp.Control;
using Microsoft.FSharp.Core;
using Vallavan.FileSystem;
using Vallavan.Workspace;

namespace PackageCacheAsync;

internal static class SourceTextReaders
{
    public static FSharpAsync<string> ReadAllTextAsync(this Source src)
    {
        FSharpAsyncBuilder builder = ExtraTopLevelOperators.DefaultAsyncBuilder;
        // Delay defers the whole switch, so no file is opened until the returned async is started,
        // and each start opens and reads the file again.
        return builder.Delay(FuncConvert.FromFunc<Unit, FSharpAsync<string>>(unit =>
        {
            switch (src)
            {
                case Source.Access accessSrc:
                {
                    IFileAccessor accessor = accessSrc.Item;
                    // The running async's cancellation token is handed to ReadToEndAsync. The
                    // nested Using calls dispose the reader and then the stream once reading
                    // finishes or throws.
                    return builder.Bind(
                        FSharpAsync.CancellationToken,
                        FuncConvert.FromFunc<CancellationToken, FSharpAsync<string>>(cancellationToken =>
                            builder.Using(
                                accessor.OpenRead(),
                                FuncConvert.FromFunc<Stream, FSharpAsync<string>>(stream =>
                                    builder.Using(
                                        new StreamReader(stream),
                                        FuncConvert.FromFunc<StreamReader, FSharpAsync<string>>(reader =>
                                            FSharpAsync.AwaitTask(reader.ReadToEndAsync(cancellationToken))))))));
                }
                default:
                {
                    var textSrc = (Source.Text)src;
                    return builder.Return(textSrc.Item);
                }
            }
        }));
    }
}
