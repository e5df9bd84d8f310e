/*
 * Converts the outcome of GetAsync into a string or stream result, building F# async workflows
 * from C# with the default async builder. Both methods follow the same chain: the work is
 * deferred, the ambient cancellation token is fetched, GetAsync runs, and each MessageResponse
 * case is mapped to the matching StringResponse or StreamResponse case. Only Success reads the
 * response body; the three failure cases pass their item across unchanged.
 */
using System;
using System.Net.Http;
using System.Threading;
using Microsoft.FSharp.Control;
using Microsoft.FSharp.Core;

namespace IxdaRio.BcService
{
    public static partial class BcServiceClient
    {
        partial class Context
        {
            internal FSharpAsync<StringResponse> GetToStringAsync(HttpClient client, Uri url)
            {
                var builder = ExtraTopLevelOperators.DefaultAsyncBuilder;
                // Delay means nothing, GetAsync included, runs until the returned async is
                // started, and each start repeats the whole request.
                return builder.Delay(FuncConvert.FromFunc((Unit _) =>
                    builder.Bind(FSharpAsync.CancellationToken, FuncConvert.FromFunc((CancellationToken cancellationToken) =>
                        builder.Bind(GetAsync(client, url), FuncConvert.FromFunc((MessageResponse msg) =>
                        {
                            switch (msg)
                            {
                                case MessageResponse.Success res:
                                    // The whole body is read into one string, and the token from
                                    // the surrounding async is passed on so that cancelling the
                                    // workflow also stops the read.
                                    return builder.Bind(
                                        FSharpAsync.AwaitTask(res.item.Content.ReadAsStringAsync(cancellationToken)),
                                        FuncConvert.FromFunc((string str) => builder.Return(StringResponse.NewSuccess(str))));
                                case MessageResponse.HttpFailure failure:
                                    return builder.Return(StringResponse.NewHttpFailure(failure.item));
                                case MessageResponse.TimeoutFailure timeout:
                                    return builder.Return(StringResponse.NewTimeoutFailure(timeout.item));
                                // The default branch casts to ConnectionFailure, so it relies on
                                // that being the only case left; any other case would throw
                                // InvalidCastException here.
                                default:
                                    var connectionFailure = (MessageResponse.ConnectionFailure)msg;
                                    return builder.Return(StringResponse.NewConnectionFailure(connectionFailure.item));
                            }
                        }))))));
            }

            internal FSharpAsync<StreamResponse> GetToStreamAsync(HttpClient client, Uri url)
            {
                var builder = ExtraTopLevelOperators.DefaultAsyncBuilder;
                return builder.Delay(FuncConvert.FromFunc((Unit _) =>
                    builder.Bind(FSharpAsync.CancellationToken, FuncConvert.FromFunc((CancellationToken cancellationToken) =>
                        builder.Bind(GetAsync(client, url), FuncConvert.FromFunc((MessageResponse msg) =>
                        {
                            switch (msg)
                            {
                                case MessageResponse.Success res:
                                    // The stream is passed to StreamResponseBuilder together with
                                    // the HttpResponseMessage it came from, and that builder forms
                                    // the Success result.
                                    return builder.Bind(
                                        FSharpAsync.AwaitTask(res.item.Content.ReadAsStreamAsync(cancellationToken)),
                                        new StreamResponseBuilder(res.item));
                                case MessageResponse.HttpFailure failure:
                                    return builder.Return(StreamResponse.NewHttpFailure(failure.item));
                                case MessageResponse.TimeoutFailure timeout:
                                    return builder.Return(StreamResponse.NewTimeoutFailure(timeout.item));
                                // As in GetToStringAsync, any case not matched above is cast to
                                // ConnectionFailure.
                                default:
                                    var connectionFailure = (MessageResponse.ConnectionFailure)msg;
                                    return builder.Return(StreamResponse.NewConnectionFailure(connectionFailure.item));
                            }
                        }))))));
            }
        }
    }
}
