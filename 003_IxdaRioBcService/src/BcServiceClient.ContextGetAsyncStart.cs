/*
 * Holds the constructor for the partial Context class, a helper that reports download progress
 * only when a sink was supplied, and two F# function objects from unit to an async response. Each
 * function object stores a Context, an HttpClient and a Uri. Its Invoke calls the context's string
 * fetch or stream fetch only when the function is applied, so the work behind that call is put off
 * until then.
 */
using System;
using System.Diagnostics;
using System.Net.Http;
using Microsoft.FSharp.Control;
using Microsoft.FSharp.Core;
using static IxdaRio.BcService.BcCredentialManager;

namespace IxdaRio.BcService
{
    public static partial class BcServiceClient
    {
        public partial class Context
        {
            /// <summary>
            /// Stores the logger and the credential manager on the instance so the other parts of
            /// Context can use them.
            /// </summary>
            public Context(Serilog.ILogger logger, CredentialManager credentialManager)
            {
                this.logger = logger;
                this.credentialManager = credentialManager;
            }
        }

        /// <summary>Reports one step of a download, when the caller asked for progress.</summary>
        internal static void trackDownloadProgress(FSharpOption<IProgress<DownloadProgress>> progress, int count, int totalCount, string fileName)
        {
            // An F# None option is null at runtime, so a caller that asked for no progress skips
            // the report entirely.
            if (progress != null)
            {
                // Value unwraps the Some. Each call builds a new DownloadProgress from the running
                // count, the total and the current file name.
                progress.Value.Report(new DownloadProgress(count, totalCount, fileName));
            }
        }

        /// <summary>
        /// An F# function from unit to an async string response that keeps its three arguments as
        /// public fields until it is applied.
        /// </summary>
        [Serializable]
        internal sealed class GetStringAsyncStart : FSharpFunc<Unit, FSharpAsync<StringResponse>>
        {
            /// <summary>
            /// The context whose GetToStringAsync is called, together with the client and the URL
            /// that it is given.
            /// </summary>
            public Context @this;
            public HttpClient client;
            public Uri url;

            [DebuggerNonUserCode]
            internal GetStringAsyncStart(Context @this, HttpClient client, Uri url)
            {
                this.@this = @this;
                this.client = client;
                this.url = url;
            }

            /// <summary>
            /// The unit argument is ignored. The captured context, client and URL go straight to
            /// GetToStringAsync.
            /// </summary>
            public override FSharpAsync<StringResponse> Invoke(Unit unitVar) => @this.GetToStringAsync(client, url);
        }

        /// <summary>
        /// The same deferred shape as GetStringAsyncStart, but it produces a stream response.
        /// </summary>
        [Serializable]
        internal sealed class GetStreamAsyncStart : FSharpFunc<Unit, FSharpAsync<StreamResponse>>
        {
            public Context @this;
            public HttpClient client;
            public Uri url;

            [DebuggerNonUserCode]
            internal GetStreamAsyncStart(Context @this, HttpClient client, Uri url)
            {
                this.@this = @this;
                this.client = client;
                this.url = url;
            }

            /// <summary>
            /// Applying the function calls GetToStreamAsync with the stored client and URL.
            /// </summary>
            public override FSharpAsync<StreamResponse> Invoke(Unit unitVar) => @this.GetToStreamAsync(client, url);
        }
    }
}
