/*
 * Builds the asynchronous steps that download AL extension packages from a service's dev-packages
 * URL, using F# async function objects that run only when the resulting async is started. A
 * request goes from a query-string step, which adds appId, appName and publisher to
 * DevPackagesUrl, to a step that derives a default file name and failure message. It then reads
 * the ambient cancellation token, fetches the stream through Context.GetStreamAsync, and hands the
 * response to DownloadResponseBinder. Per-extension wrappers either count a download once it
 * succeeds and send any exception to SkipMissingSystemApp, or bump the counter and report progress
 * before each download. The counter is an FSharpRef<int> that every step built from one wrapper
 * shares.
 */
namespace IxdaRio.BcService
{
    using System;
    using Microsoft.FSharp.Core;
    using Microsoft.FSharp.Collections;

    public static partial class BcServiceClient
    {
        /// <summary>
        /// Async body that runs the stream-fetch computation and passes its StreamResponse to the
        /// binder. This joins the HTTP fetch to the response-handling step.
        /// </summary>
        [global::System.Serializable]
        internal sealed class BindStreamResponse : global::Microsoft.FSharp.Core.FSharpFunc<global::Microsoft.FSharp.Control.AsyncActivation<global::Microsoft.FSharp.Core.Unit>, global::Microsoft.FSharp.Control.AsyncReturn>
        {
            /// <summary>
            /// Async that yields the StreamResponse, as returned by Context.GetStreamAsync in
            /// ExtensionDownloadStep.
            /// </summary>
            [global::System.Diagnostics.DebuggerBrowsable(global::System.Diagnostics.DebuggerBrowsableState.Never)]
            public global::Microsoft.FSharp.Control.FSharpAsync<global::IxdaRio.BcService.BcServiceClient.StreamResponse> computation;

            /// <summary>
            /// Continuation that receives the StreamResponse; in ExtensionDownloadStep this is a
            /// DownloadResponseBinder.
            /// </summary>
            [global::System.Diagnostics.DebuggerBrowsable(global::System.Diagnostics.DebuggerBrowsableState.Never)]
            public global::Microsoft.FSharp.Core.FSharpFunc<global::IxdaRio.BcService.BcServiceClient.StreamResponse, global::Microsoft.FSharp.Control.FSharpAsync<global::Microsoft.FSharp.Core.Unit>> binder;

            [global::System.Diagnostics.DebuggerNonUserCode]
            internal BindStreamResponse(global::Microsoft.FSharp.Control.FSharpAsync<global::IxdaRio.BcService.BcServiceClient.StreamResponse> computation, global::Microsoft.FSharp.Core.FSharpFunc<global::IxdaRio.BcService.BcServiceClient.StreamResponse, global::Microsoft.FSharp.Control.FSharpAsync<global::Microsoft.FSharp.Core.Unit>> binder)
            {
                this.computation = computation;
                this.binder = binder;
            }

            /// <summary>
            /// Runs when the wrapping async is started. ctxt carries the success, exception and
            /// cancellation continuations and the cancellation token of the whole chain.
            /// </summary>
            public override global::Microsoft.FSharp.Control.AsyncReturn Invoke(global::Microsoft.FSharp.Control.AsyncActivation<global::Microsoft.FSharp.Core.Unit> ctxt)
            {
                // Bind calls the binder only after the computation succeeds. If the fetch throws
                // or is cancelled, control goes to ctxt's exception or cancellation path and the
                // binder never sees a response.
                return global::Microsoft.FSharp.Control.AsyncPrimitives.Bind<global::Microsoft.FSharp.Core.Unit, global::IxdaRio.BcService.BcServiceClient.StreamResponse>(ctxt, this.computation, this.binder);
            }
        }

        [global::System.Serializable]
        internal sealed partial class ExtensionDownloadStep : global::Microsoft.FSharp.Core.FSharpFunc<global::System.Threading.CancellationToken, global::Microsoft.FSharp.Control.FSharpAsync<global::Microsoft.FSharp.Core.Unit>>
        {
            /// <summary>
            /// Client context used to fetch the stream and passed on to the response binder.
            /// </summary>
            public global::IxdaRio.BcService.BcServiceClient.Context @this;

            /// <summary>
            /// Destination for the downloaded package. It is not used here and is only forwarded to
            /// DownloadResponseBinder.
            /// </summary>
            public global::Vallavan.FileSystem.IFileProvider fileProvider;

            /// <summary>
            /// HTTP client passed to GetStreamAsync.
            /// </summary>
            public global::System.Net.Http.HttpClient client;

            /// <summary>
            /// Full package URI, already carrying the appId, appName and publisher query built in
            /// AppendQueryAsync.
            /// </summary>
            public global::System.Uri uri;

            /// <summary>
            /// File name such as Pub_Base_1.2.3.4.app, forwarded to the response binder.
            /// </summary>
            public string defaultFileName;

            /// <summary>
            /// Message forwarded to the response binder, built as "Could not download extension "
            /// followed by defaultFileName.
            /// </summary>
            public string failMsg;
            [global::System.Diagnostics.DebuggerNonUserCode]
            internal ExtensionDownloadStep(global::IxdaRio.BcService.BcServiceClient.Context @this, global::Vallavan.FileSystem.IFileProvider fileProvider, global::System.Net.Http.HttpClient client, global::System.Uri uri, string defaultFileName, string failMsg)
            {
                this.@this = @this;
                this.fileProvider = fileProvider;
                this.client = client;
                this.uri = uri;
                this.defaultFileName = defaultFileName;
                this.failMsg = failMsg;
            }

            /// <summary>
            /// Continuation of DownloadBindCancellationToken, so cancellationToken is the token of
            /// the running async at the moment this step starts. The token goes to the response
            /// binder, not to GetStreamAsync.
            /// </summary>
            public override global::Microsoft.FSharp.Control.FSharpAsync<global::Microsoft.FSharp.Core.Unit> Invoke(global::System.Threading.CancellationToken cancellationToken)
            {
                // Gets the fetch as an async value. Bind below starts it.
                global::Microsoft.FSharp.Control.FSharpAsync<global::IxdaRio.BcService.BcServiceClient.StreamResponse> computation = this.@this.GetStreamAsync(this.client, this.uri);
                // Captures everything the response stage needs, including the token read just
                // before, so that stage can honour cancellation while handling the stream.
                global::Microsoft.FSharp.Core.FSharpFunc<global::IxdaRio.BcService.BcServiceClient.StreamResponse, global::Microsoft.FSharp.Control.FSharpAsync<global::Microsoft.FSharp.Core.Unit>> binder = new global::IxdaRio.BcService.BcServiceClient.DownloadResponseBinder(this.@this, this.fileProvider, this.defaultFileName, this.failMsg, cancellationToken);
                // Wraps fetch-then-handle as one async, so this step completes only when the
                // response binder's async completes.
                return global::Microsoft.FSharp.Control.AsyncPrimitives.MakeAsync(new global::IxdaRio.BcService.BcServiceClient.BindStreamResponse(computation, binder));
            }
        }

        /// <summary>
        /// Async body that first reads the current cancellation token and then passes it to
        /// ExtensionDownloadStep.
        /// </summary>
        [global::System.Serializable]
        internal sealed class DownloadBindCancellationToken : global::Microsoft.FSharp.Core.FSharpFunc<global::Microsoft.FSharp.Control.AsyncActivation<global::Microsoft.FSharp.Core.Unit>, global::Microsoft.FSharp.Control.AsyncReturn>
        {
            /// <summary>
            /// In ResolveDownloadAsync this is FSharpAsync.CancellationToken, which yields the
            /// token of the async it runs in.
            /// </summary>
            [global::System.Diagnostics.DebuggerBrowsable(global::System.Diagnostics.DebuggerBrowsableState.Never)]
            public global::Microsoft.FSharp.Control.FSharpAsync<global::System.Threading.CancellationToken> computation;

            /// <summary>
            /// Receives the token; in ResolveDownloadAsync this is an ExtensionDownloadStep.
            /// </summary>
            [global::System.Diagnostics.DebuggerBrowsable(global::System.Diagnostics.DebuggerBrowsableState.Never)]
            public global::Microsoft.FSharp.Core.FSharpFunc<global::System.Threading.CancellationToken, global::Microsoft.FSharp.Control.FSharpAsync<global::Microsoft.FSharp.Core.Unit>> binder;

            [global::System.Diagnostics.DebuggerNonUserCode]
            internal DownloadBindCancellationToken(global::Microsoft.FSharp.Control.FSharpAsync<global::System.Threading.CancellationToken> computation, global::Microsoft.FSharp.Core.FSharpFunc<global::System.Threading.CancellationToken, global::Microsoft.FSharp.Control.FSharpAsync<global::Microsoft.FSharp.Core.Unit>> binder)
            {
                this.computation = computation;
                this.binder = binder;
            }

            public override global::Microsoft.FSharp.Control.AsyncReturn Invoke(global::Microsoft.FSharp.Control.AsyncActivation<global::Microsoft.FSharp.Core.Unit> ctxt)
            {
                // Bind runs the token read inside ctxt, so the token seen by the binder is the one
                // this chain was started with.
                return global::Microsoft.FSharp.Control.AsyncPrimitives.Bind<global::Microsoft.FSharp.Core.Unit, global::System.Threading.CancellationToken>(ctxt, this.computation, this.binder);
            }
        }

        [global::System.Serializable]
        internal sealed partial class ResolveDownloadAsync : global::Microsoft.FSharp.Core.FSharpFunc<global::Microsoft.FSharp.Core.Unit, global::Microsoft.FSharp.Control.FSharpAsync<global::Microsoft.FSharp.Core.Unit>>
        {
            /// <summary>
            /// Client context forwarded to the download step.
            /// </summary>
            public global::IxdaRio.BcService.BcServiceClient.Context @this;

            public global::Vallavan.FileSystem.IFileProvider fileProvider;

            public global::System.Net.Http.HttpClient client;

            /// <summary>
            /// Source of the publisher, display name and version used to build the default file
            /// name.
            /// </summary>
            public global::IxdaRio.BcService.BcServiceClient.ALExtension @extension;

            /// <summary>
            /// Builder whose query AppendQueryAsync has already set. Its Uri is read only when this
            /// step runs, so the query appended earlier is included.
            /// </summary>
            public global::System.UriBuilder PackageUriBuilder;
            [global::System.Diagnostics.DebuggerNonUserCode]
            internal ResolveDownloadAsync(global::IxdaRio.BcService.BcServiceClient.Context @this, global::Vallavan.FileSystem.IFileProvider fileProvider, global::System.Net.Http.HttpClient client, global::IxdaRio.BcService.BcServiceClient.ALExtension @extension, global::System.UriBuilder PackageUriBuilder)
            {
                this.@this = @this;
                this.fileProvider = fileProvider;
                this.client = client;
                this.@extension = @extension;
                this.PackageUriBuilder = PackageUriBuilder;
            }

            /// <summary>
            /// Derives the file name and failure message for one extension, then builds the
            /// token-read and download chain.
            /// </summary>
            public override global::Microsoft.FSharp.Control.FSharpAsync<global::Microsoft.FSharp.Core.Unit> Invoke(global::Microsoft.FSharp.Core.Unit unitVar)
            {
                // Takes the final URI, query included, from the builder.
                global::System.Uri uri = this.PackageUriBuilder.Uri;
                string suffix;
                if (this.@extension.extensionVersion.Equals(new global::System.Version(0, 0, 0, 0)))
                {
                    suffix = "";
                }
                else
                {
                    suffix = global::Microsoft.FSharp.Core.PrintfModule.PrintFormatToStringThen<string>(new global::Microsoft.FSharp.Core.PrintfFormat<string, global::Microsoft.FSharp.Core.Unit, string, string, global::System.Version>("_%P()", new object[] { this.@extension.extensionVersion }, null));
                }
                string defaultFileName = global::Microsoft.FSharp.Core.PrintfModule.PrintFormatToStringThen<string>(new global::Microsoft.FSharp.Core.PrintfFormat<string, global::Microsoft.FSharp.Core.Unit, string, string, global::System.Tuple<string, string, string>>("%P()_%P()%P().app", new object[] { this.@extension.extensionPublisher, this.@extension.displayName, suffix }, null));
                // The message names the computed file name, so it shows which package failed even
                // when the server sends no name.
                string failMsg = "Could not download extension " + defaultFileName;
                // Reading the token as an async step, rather than taking it as a parameter, picks
                // up whatever token the caller started the whole chain with.
                global::Microsoft.FSharp.Control.FSharpAsync<global::System.Threading.CancellationToken> computation = global::Microsoft.FSharp.Control.FSharpAsync.CancellationToken;
                global::Microsoft.FSharp.Core.FSharpFunc<global::System.Threading.CancellationToken, global::Microsoft.FSharp.Control.FSharpAsync<global::Microsoft.FSharp.Core.Unit>> binder = new global::IxdaRio.BcService.BcServiceClient.ExtensionDownloadStep(this.@this, this.fileProvider, this.client, uri, defaultFileName, failMsg);
                // Runs the token read, then ExtensionDownloadStep with that token. The returned
                // async finishes when the download step finishes.
                return global::Microsoft.FSharp.Control.AsyncPrimitives.MakeAsync(new global::IxdaRio.BcService.BcServiceClient.DownloadBindCancellationToken(computation, binder));
            }
        }

        /// <summary>
        /// Continuation that ignores its unit input and returns a computation it already holds.
        /// SequenceAsync uses it to run a second async after the first.
        /// </summary>
        [global::System.Serializable]
        internal sealed class ReturnAsync : global::Microsoft.FSharp.Core.FSharpFunc<global::Microsoft.FSharp.Core.Unit, global::Microsoft.FSharp.Control.FSharpAsync<global::Microsoft.FSharp.Core.Unit>>
        {
            [global::System.Diagnostics.DebuggerBrowsable(global::System.Diagnostics.DebuggerBrowsableState.Never)]
            public global::Microsoft.FSharp.Control.FSharpAsync<global::Microsoft.FSharp.Core.Unit> computation2;

            [global::System.Diagnostics.DebuggerNonUserCode]
            internal ReturnAsync(global::Microsoft.FSharp.Control.FSharpAsync<global::Microsoft.FSharp.Core.Unit> computation2)
            {
                this.computation2 = computation2;
            }

            public override global::Microsoft.FSharp.Control.FSharpAsync<global::Microsoft.FSharp.Core.Unit> Invoke(global::Microsoft.FSharp.Core.Unit unitVar0)
            {
                // The same async instance is returned on every call; it is built once, in
                // AppendQueryAsync.
                return this.computation2;
            }
        }

        /// <summary>
        /// Async body that runs computation1 and then the async produced by part2, completing with
        /// unit.
        /// </summary>
        [global::System.Serializable]
        internal sealed class SequenceAsync : global::Microsoft.FSharp.Core.FSharpFunc<global::Microsoft.FSharp.Control.AsyncActivation<global::Microsoft.FSharp.Core.Unit>, global::Microsoft.FSharp.Control.AsyncReturn>
        {
            [global::System.Diagnostics.DebuggerBrowsable(global::System.Diagnostics.DebuggerBrowsableState.Never)]
            public global::Microsoft.FSharp.Control.FSharpAsync<global::Microsoft.FSharp.Core.Unit> computation1;

            [global::System.Diagnostics.DebuggerBrowsable(global::System.Diagnostics.DebuggerBrowsableState.Never)]
            public global::Microsoft.FSharp.Core.FSharpFunc<global::Microsoft.FSharp.Core.Unit, global::Microsoft.FSharp.Control.FSharpAsync<global::Microsoft.FSharp.Core.Unit>> part2;

            [global::System.Diagnostics.DebuggerNonUserCode]
            internal SequenceAsync(global::Microsoft.FSharp.Control.FSharpAsync<global::Microsoft.FSharp.Core.Unit> computation1, global::Microsoft.FSharp.Core.FSharpFunc<global::Microsoft.FSharp.Core.Unit, global::Microsoft.FSharp.Control.FSharpAsync<global::Microsoft.FSharp.Core.Unit>> part2)
            {
                this.computation1 = computation1;
                this.part2 = part2;
            }

            public override global::Microsoft.FSharp.Control.AsyncReturn Invoke(global::Microsoft.FSharp.Control.AsyncActivation<global::Microsoft.FSharp.Core.Unit> ctxt)
            {
                // If computation1 fails, part2 is never invoked and the failure goes to ctxt.
                return global::Microsoft.FSharp.Control.AsyncPrimitives.Bind<global::Microsoft.FSharp.Core.Unit, global::Microsoft.FSharp.Core.Unit>(ctxt, this.computation1, this.part2);
            }
        }

        [global::System.Serializable]
        internal sealed partial class AppendQueryAsync : global::Microsoft.FSharp.Core.FSharpFunc<global::Microsoft.FSharp.Core.Unit, global::Microsoft.FSharp.Control.FSharpAsync<global::Microsoft.FSharp.Core.Unit>>
        {
            /// <summary>
            /// Client context forwarded down the chain to the stream fetch and response handling.
            /// </summary>
            public global::IxdaRio.BcService.BcServiceClient.Context @this;

            /// <summary>
            /// Supplies DevPackagesUrl, the base address for package downloads.
            /// </summary>
            public global::IxdaRio.BcService.BcServiceInfo.ServiceInfo serviceInfo;

            public global::Vallavan.FileSystem.IFileProvider fileProvider;

            public global::System.Net.Http.HttpClient client;

            /// <summary>
            /// Supplies appId, appName and publisher for the query, and is passed on for the file
            /// name.
            /// </summary>
            public global::IxdaRio.BcService.BcServiceClient.ALExtension @extension;
            [global::System.Diagnostics.DebuggerNonUserCode]
            internal AppendQueryAsync(global::IxdaRio.BcService.BcServiceClient.Context @this, global::IxdaRio.BcService.BcServiceInfo.ServiceInfo serviceInfo, global::Vallavan.FileSystem.IFileProvider fileProvider, global::System.Net.Http.HttpClient client, global::IxdaRio.BcService.BcServiceClient.ALExtension @extension)
            {
                this.@this = @this;
                this.serviceInfo = serviceInfo;
                this.fileProvider = fileProvider;
                this.client = client;
                this.@extension = @extension;
            }

            /// <summary>
            /// Builds the package URI for one extension and returns an async that resolves the file
            /// name and downloads.
            /// </summary>
            public override global::Microsoft.FSharp.Control.FSharpAsync<global::Microsoft.FSharp.Core.Unit> Invoke(global::Microsoft.FSharp.Core.Unit unitVar)
            {
                // A fresh builder is made from DevPackagesUrl on every call, so repeated runs
                // never stack query parameters onto one another.
                global::System.UriBuilder ub = new global::System.UriBuilder(this.serviceInfo.DevPackagesUrl);
                // Maps each name/value pair with QueryFormatter into one string and joins the
                // results with "&". The order stays appId, appName, publisher.
                string query = global::Microsoft.FSharp.Core.StringModule.Concat("&", global::Microsoft.FSharp.Collections.SeqModule.Map(global::IxdaRio.BcService.BcServiceClient.QueryFormatter.Instance, global::Microsoft.FSharp.Collections.ListModule.OfArray(new global::System.Tuple<string, string>[3]
                {
                    new global::System.Tuple<string, string>("appId", this.@extension.extensionId.ToString()),
                    new global::System.Tuple<string, string>("appName", this.@extension.displayName),
                    new global::System.Tuple<string, string>("publisher", this.@extension.extensionPublisher),
                })));
                global::Microsoft.FSharp.Control.FSharpAsync<global::Microsoft.FSharp.Core.Unit> computation1;
                // Keeps any query already on DevPackagesUrl. The new pairs go after it, joined by
                // "&", rather than replacing it.
                if (string.IsNullOrEmpty(ub.Query))
                {
                    ub.Query = query;
                    // The query is set now, while this Invoke runs, not when the returned async
                    // runs. The async for this branch does nothing.
                    computation1 = ExtraTopLevelOperators.DefaultAsyncBuilder.Zero();
                }
                else
                {
                    ub.Query = ub.Query + "&" + query;
                    // Same as the empty-query branch: the URI edit happens eagerly and the async
                    // part is a no-op.
                    computation1 = ExtraTopLevelOperators.DefaultAsyncBuilder.Zero();
                }

                global::Microsoft.FSharp.Control.FSharpAsync<global::Microsoft.FSharp.Core.Unit> computation1_ = computation1;
                // Delay defers ResolveDownloadAsync until this point in the chain is reached, so
                // file-name work and the token read happen only when the chain actually runs.
                global::Microsoft.FSharp.Control.FSharpAsync<global::Microsoft.FSharp.Core.Unit> computation2 = ExtraTopLevelOperators.DefaultAsyncBuilder.Delay<global::Microsoft.FSharp.Core.Unit>(new global::IxdaRio.BcService.BcServiceClient.ResolveDownloadAsync(this.@this, this.fileProvider, this.client, this.@extension, ub));
                global::Microsoft.FSharp.Core.FSharpFunc<global::Microsoft.FSharp.Core.Unit, global::Microsoft.FSharp.Control.FSharpAsync<global::Microsoft.FSharp.Core.Unit>> part2 = new global::IxdaRio.BcService.BcServiceClient.ReturnAsync(computation2);
                // Runs the no-op from the branch above, then the delayed resolve-and-download
                // async.
                return global::Microsoft.FSharp.Control.AsyncPrimitives.MakeAsync(new global::IxdaRio.BcService.BcServiceClient.SequenceAsync(computation1_, part2));
            }
        }

        /// <summary>
        /// Continuation that increments the shared download counter and completes at once.
        /// </summary>
        [global::System.Serializable]
        internal sealed class IncrementCounter : global::Microsoft.FSharp.Core.FSharpFunc<global::Microsoft.FSharp.Core.Unit, global::Microsoft.FSharp.Control.FSharpAsync<global::Microsoft.FSharp.Core.Unit>>
        {
            /// <summary>
            /// Counter shared with the other steps built from the same ExtensionInstaller. Updates
            /// here are visible to whoever holds the same ref.
            /// </summary>
            public global::Microsoft.FSharp.Core.FSharpRef<int> count;

            [global::System.Diagnostics.DebuggerNonUserCode]
            internal IncrementCounter(global::Microsoft.FSharp.Core.FSharpRef<int> count)
            {
                this.count = count;
            }

            public override global::Microsoft.FSharp.Control.FSharpAsync<global::Microsoft.FSharp.Core.Unit> Invoke(global::Microsoft.FSharp.Core.Unit _arg36)
            {
                // Counts one more extension; this is reached only after the preceding download
                // completed.
                this.count.contents = this.count.contents + 1;
                return ExtraTopLevelOperators.DefaultAsyncBuilder.Zero();
            }
        }

        /// <summary>
        /// Async body that runs one unit async and then a unit continuation; InstallThenCount uses
        /// it for download then count.
        /// </summary>
        [global::System.Serializable]
        internal sealed class BindUnitAsync : global::Microsoft.FSharp.Core.FSharpFunc<global::Microsoft.FSharp.Control.AsyncActivation<global::Microsoft.FSharp.Core.Unit>, global::Microsoft.FSharp.Control.AsyncReturn>
        {
            [global::System.Diagnostics.DebuggerBrowsable(global::System.Diagnostics.DebuggerBrowsableState.Never)]
            public global::Microsoft.FSharp.Control.FSharpAsync<global::Microsoft.FSharp.Core.Unit> computation;

            [global::System.Diagnostics.DebuggerBrowsable(global::System.Diagnostics.DebuggerBrowsableState.Never)]
            public global::Microsoft.FSharp.Core.FSharpFunc<global::Microsoft.FSharp.Core.Unit, global::Microsoft.FSharp.Control.FSharpAsync<global::Microsoft.FSharp.Core.Unit>> binder;

            [global::System.Diagnostics.DebuggerNonUserCode]
            internal BindUnitAsync(global::Microsoft.FSharp.Control.FSharpAsync<global::Microsoft.FSharp.Core.Unit> computation, global::Microsoft.FSharp.Core.FSharpFunc<global::Microsoft.FSharp.Core.Unit, global::Microsoft.FSharp.Control.FSharpAsync<global::Microsoft.FSharp.Core.Unit>> binder)
            {
                this.computation = computation;
                this.binder = binder;
            }

            public override global::Microsoft.FSharp.Control.AsyncReturn Invoke(global::Microsoft.FSharp.Control.AsyncActivation<global::Microsoft.FSharp.Core.Unit> ctxt)
            {
                // Any failure of computation skips the binder and goes to ctxt's exception path.
                return global::Microsoft.FSharp.Control.AsyncPrimitives.Bind<global::Microsoft.FSharp.Core.Unit, global::Microsoft.FSharp.Core.Unit>(ctxt, this.computation, this.binder);
            }
        }

        [global::System.Serializable]
        internal sealed partial class InstallThenCount : global::Microsoft.FSharp.Core.FSharpFunc<global::Microsoft.FSharp.Core.Unit, global::Microsoft.FSharp.Control.FSharpAsync<global::Microsoft.FSharp.Core.Unit>>
        {
            /// <summary>
            /// Client context passed to DownloadExtensionAsync.
            /// </summary>
            public global::IxdaRio.BcService.BcServiceClient.Context @this;

            public global::IxdaRio.BcService.BcServiceInfo.ServiceInfo serviceInfo;

            public global::Vallavan.FileSystem.IFileProvider fileProvider;

            public global::System.Net.Http.HttpClient client;

            /// <summary>
            /// Shared counter of extensions whose download finished without an exception.
            /// </summary>
            public global::Microsoft.FSharp.Core.FSharpRef<int> count;

            /// <summary>
            /// Extension handled by this single step.
            /// </summary>
            public global::IxdaRio.BcService.BcServiceClient.ALExtension app;
            [global::System.Diagnostics.DebuggerNonUserCode]
            internal InstallThenCount(global::IxdaRio.BcService.BcServiceClient.Context @this, global::IxdaRio.BcService.BcServiceInfo.ServiceInfo serviceInfo, global::Vallavan.FileSystem.IFileProvider fileProvider, global::System.Net.Http.HttpClient client, global::Microsoft.FSharp.Core.FSharpRef<int> count, global::IxdaRio.BcService.BcServiceClient.ALExtension app)
            {
                this.@this = @this;
                this.serviceInfo = serviceInfo;
                this.fileProvider = fileProvider;
                this.client = client;
                this.count = count;
                this.app = app;
            }

            /// <summary>
            /// Runs when the Delay in ExtensionInstaller starts it, so each run calls
            /// DownloadExtensionAsync afresh.
            /// </summary>
            public override global::Microsoft.FSharp.Control.FSharpAsync<global::Microsoft.FSharp.Core.Unit> Invoke(global::Microsoft.FSharp.Core.Unit unitVar)
            {
                // Builds the full download chain for this extension.
                global::Microsoft.FSharp.Control.FSharpAsync<global::Microsoft.FSharp.Core.Unit> computation1 = global::IxdaRio.BcService.BcServiceClient.DownloadExtensionAsync(this.@this, this.serviceInfo, this.fileProvider, this.client, this.app);
                // Counter step that runs only after the download succeeds.
                global::Microsoft.FSharp.Core.FSharpFunc<global::Microsoft.FSharp.Core.Unit, global::Microsoft.FSharp.Control.FSharpAsync<global::Microsoft.FSharp.Core.Unit>> part2 = new global::IxdaRio.BcService.BcServiceClient.IncrementCounter(this.count);
                // A failed download never reaches IncrementCounter, so count.contents counts only
                // successful downloads.
                return global::Microsoft.FSharp.Control.AsyncPrimitives.MakeAsync(new global::IxdaRio.BcService.BcServiceClient.BindUnitAsync(computation1, part2));
            }
        }

        [global::System.Serializable]
        internal sealed partial class HandleErrorOption : global::Microsoft.FSharp.Core.FSharpFunc<global::System.Exception, global::Microsoft.FSharp.Core.FSharpOption<global::Microsoft.FSharp.Control.FSharpAsync<global::Microsoft.FSharp.Core.Unit>>>
        {
            /// <summary>
            /// Exception filter for TryDownloadAsync. It pairs the failing extension with the
            /// context so SkipMissingSystemApp can decide what to do.
            /// </summary>
            public global::IxdaRio.BcService.BcServiceClient.Context @this;

            public global::IxdaRio.BcService.BcServiceClient.ALExtension app;
            [global::System.Diagnostics.DebuggerNonUserCode]
            internal HandleErrorOption(global::IxdaRio.BcService.BcServiceClient.Context @this, global::IxdaRio.BcService.BcServiceClient.ALExtension app)
            {
                this.@this = @this;
                this.app = app;
            }

            /// <summary>
            /// Returns Some for every exception, so this filter accepts all of them. What happens
            /// next is up to the async that SkipMissingSystemApp returns.
            /// </summary>
            public override global::Microsoft.FSharp.Core.FSharpOption<global::Microsoft.FSharp.Control.FSharpAsync<global::Microsoft.FSharp.Core.Unit>> Invoke(global::System.Exception x)
            {
                // The handler async takes the place of the failed download; if it completes
                // normally, the extension's step completes normally too.
                return global::Microsoft.FSharp.Core.FSharpOption<global::Microsoft.FSharp.Control.FSharpAsync<global::Microsoft.FSharp.Core.Unit>>.Some(global::IxdaRio.BcService.BcServiceClient.SkipMissingSystemApp(this.@this, this.app, x));
            }
        }

        [global::System.Serializable]
        internal sealed partial class TryDownloadAsync : global::Microsoft.FSharp.Core.FSharpFunc<global::Microsoft.FSharp.Control.AsyncActivation<global::Microsoft.FSharp.Core.Unit>, global::Microsoft.FSharp.Control.AsyncReturn>
        {
            /// <summary>
            /// Async body that runs one extension's download-and-count and hands any exception to
            /// HandleErrorOption.
            /// </summary>
            public global::IxdaRio.BcService.BcServiceClient.Context @this;

            public global::IxdaRio.BcService.BcServiceClient.ALExtension app;

            /// <summary>
            /// Delayed download-then-count async built by ExtensionInstaller.
            /// </summary>
            [global::System.Diagnostics.DebuggerBrowsable(global::System.Diagnostics.DebuggerBrowsableState.Never)]
            public global::Microsoft.FSharp.Control.FSharpAsync<global::Microsoft.FSharp.Core.Unit> computation;
            [global::System.Diagnostics.DebuggerNonUserCode]
            internal TryDownloadAsync(global::IxdaRio.BcService.BcServiceClient.Context @this, global::IxdaRio.BcService.BcServiceClient.ALExtension app, global::Microsoft.FSharp.Control.FSharpAsync<global::Microsoft.FSharp.Core.Unit> computation)
            {
                this.@this = @this;
                this.app = app;
                this.computation = computation;
            }

            public override global::Microsoft.FSharp.Control.AsyncReturn Invoke(global::Microsoft.FSharp.Control.AsyncActivation<global::Microsoft.FSharp.Core.Unit> ctxt)
            {
                // TryWith catches exceptions thrown from the computation, including during the
                // download. Token cancellation in F# async is reported through the cancellation
                // continuation rather than as an exception, so it is not given to the handler.
                return global::Microsoft.FSharp.Control.AsyncPrimitives.TryWith<global::Microsoft.FSharp.Core.Unit>(ctxt, this.computation, new global::IxdaRio.BcService.BcServiceClient.HandleErrorOption(this.@this, this.app));
            }
        }

        [global::System.Serializable]
        internal sealed partial class ExtensionInstaller : global::Microsoft.FSharp.Core.FSharpFunc<global::IxdaRio.BcService.BcServiceClient.ALExtension, global::Microsoft.FSharp.Control.FSharpAsync<global::Microsoft.FSharp.Core.Unit>>
        {
            /// <summary>
            /// Per-extension function. Each call returns an async that downloads one extension,
            /// counts it on success and recovers from errors through SkipMissingSystemApp.
            /// </summary>
            public global::IxdaRio.BcService.BcServiceClient.Context @this;

            public global::IxdaRio.BcService.BcServiceInfo.ServiceInfo serviceInfo;

            public global::Vallavan.FileSystem.IFileProvider fileProvider;

            public global::System.Net.Http.HttpClient client;

            /// <summary>
            /// One ref shared by every extension this instance handles, so after all runs it holds
            /// the total of successful downloads.
            /// </summary>
            public global::Microsoft.FSharp.Core.FSharpRef<int> count;
            [global::System.Diagnostics.DebuggerNonUserCode]
            internal ExtensionInstaller(global::IxdaRio.BcService.BcServiceClient.Context @this, global::IxdaRio.BcService.BcServiceInfo.ServiceInfo serviceInfo, global::Vallavan.FileSystem.IFileProvider fileProvider, global::System.Net.Http.HttpClient client, global::Microsoft.FSharp.Core.FSharpRef<int> count)
            {
                this.@this = @this;
                this.serviceInfo = serviceInfo;
                this.fileProvider = fileProvider;
                this.client = client;
                this.count = count;
            }

            /// <summary>
            /// Called once per extension. It only builds the async; nothing is downloaded until
            /// that async is run.
            /// </summary>
            public override global::Microsoft.FSharp.Control.FSharpAsync<global::Microsoft.FSharp.Core.Unit> Invoke(global::IxdaRio.BcService.BcServiceClient.ALExtension app)
            {
                // Delay postpones the DownloadExtensionAsync call until the async runs, so
                // building many of these does no work up front.
                global::Microsoft.FSharp.Control.FSharpAsync<global::Microsoft.FSharp.Core.Unit> computation = ExtraTopLevelOperators.DefaultAsyncBuilder.Delay<global::Microsoft.FSharp.Core.Unit>(new global::IxdaRio.BcService.BcServiceClient.InstallThenCount(this.@this, this.serviceInfo, this.fileProvider, this.client, this.count, app));
                // Puts the try/with around the delayed download, so even a failure while building
                // the download chain is caught.
                return global::Microsoft.FSharp.Control.AsyncPrimitives.MakeAsync(new global::IxdaRio.BcService.BcServiceClient.TryDownloadAsync(this.@this, app, computation));
            }
        }

        /// <summary>
        /// Continuation that ignores its input and returns an async that does nothing; a single
        /// shared instance serves all callers.
        /// </summary>
        [global::System.Serializable]
        internal sealed class EmptyAsync : global::Microsoft.FSharp.Core.FSharpFunc<global::Microsoft.FSharp.Core.Unit, global::Microsoft.FSharp.Control.FSharpAsync<global::Microsoft.FSharp.Core.Unit>>
        {
            /// <summary>
            /// It captures nothing, so one instance can be reused for every extension.
            /// </summary>
            internal static readonly global::IxdaRio.BcService.BcServiceClient.EmptyAsync Instance = new global::IxdaRio.BcService.BcServiceClient.EmptyAsync();

            [global::System.Diagnostics.DebuggerNonUserCode]
            internal EmptyAsync()
            {
            }

            public override global::Microsoft.FSharp.Control.FSharpAsync<global::Microsoft.FSharp.Core.Unit> Invoke(global::Microsoft.FSharp.Core.Unit _arg39)
            {
                return ExtraTopLevelOperators.DefaultAsyncBuilder.Zero();
            }
        }

        /// <summary>
        /// Async body that runs one unit async and then a unit continuation; ExtensionDownloader
        /// pairs it with EmptyAsync.
        /// </summary>
        [global::System.Serializable]
        internal sealed class ChainUnitAsync : global::Microsoft.FSharp.Core.FSharpFunc<global::Microsoft.FSharp.Control.AsyncActivation<global::Microsoft.FSharp.Core.Unit>, global::Microsoft.FSharp.Control.AsyncReturn>
        {
            [global::System.Diagnostics.DebuggerBrowsable(global::System.Diagnostics.DebuggerBrowsableState.Never)]
            public global::Microsoft.FSharp.Control.FSharpAsync<global::Microsoft.FSharp.Core.Unit> computation;

            [global::System.Diagnostics.DebuggerBrowsable(global::System.Diagnostics.DebuggerBrowsableState.Never)]
            public global::Microsoft.FSharp.Core.FSharpFunc<global::Microsoft.FSharp.Core.Unit, global::Microsoft.FSharp.Control.FSharpAsync<global::Microsoft.FSharp.Core.Unit>> binder;

            [global::System.Diagnostics.DebuggerNonUserCode]
            internal ChainUnitAsync(global::Microsoft.FSharp.Control.FSharpAsync<global::Microsoft.FSharp.Core.Unit> computation, global::Microsoft.FSharp.Core.FSharpFunc<global::Microsoft.FSharp.Core.Unit, global::Microsoft.FSharp.Control.FSharpAsync<global::Microsoft.FSharp.Core.Unit>> binder)
            {
                this.computation = computation;
                this.binder = binder;
            }

            /// <summary>
            /// The result is whatever the download yields. Since the continuation is a no-op,
            /// failures of the download pass through unchanged.
            /// </summary>
            public override global::Microsoft.FSharp.Control.AsyncReturn Invoke(global::Microsoft.FSharp.Control.AsyncActivation<global::Microsoft.FSharp.Core.Unit> ctxt)
            {
                return global::Microsoft.FSharp.Control.AsyncPrimitives.Bind<global::Microsoft.FSharp.Core.Unit, global::Microsoft.FSharp.Core.Unit>(ctxt, this.computation, this.binder);
            }
        }

        [global::System.Serializable]
        internal sealed partial class ExtensionDownloader : global::Microsoft.FSharp.Core.FSharpFunc<global::IxdaRio.BcService.BcServiceClient.ALExtension, global::Microsoft.FSharp.Control.FSharpAsync<global::Microsoft.FSharp.Core.Unit>>
        {
            /// <summary>
            /// Client context passed to DownloadExtensionAsync.
            /// </summary>
            public global::IxdaRio.BcService.BcServiceClient.Context @this;

            public global::IxdaRio.BcService.BcServiceInfo.ServiceInfo serviceInfo;

            public global::Vallavan.FileSystem.IFileProvider fileProvider;

            /// <summary>
            /// Optional progress sink; with None, trackDownloadProgress has nothing to report to.
            /// </summary>
            public FSharpOption<IProgress<global::IxdaRio.BcService.BcServiceClient.DownloadProgress>> progress;

            public global::System.Net.Http.HttpClient client;

            /// <summary>
            /// Shared position counter, incremented once per extension as each step is built.
            /// </summary>
            public global::Microsoft.FSharp.Core.FSharpRef<int> count;

            /// <summary>
            /// Number of extensions expected, used as the denominator of progress reports.
            /// </summary>
            public int totalCount;
            [global::System.Diagnostics.DebuggerNonUserCode]
            internal ExtensionDownloader(global::IxdaRio.BcService.BcServiceClient.Context @this, global::IxdaRio.BcService.BcServiceInfo.ServiceInfo serviceInfo, global::Vallavan.FileSystem.IFileProvider fileProvider, FSharpOption<IProgress<global::IxdaRio.BcService.BcServiceClient.DownloadProgress>> progress, global::System.Net.Http.HttpClient client, global::Microsoft.FSharp.Core.FSharpRef<int> count, int totalCount)
            {
                this.@this = @this;
                this.serviceInfo = serviceInfo;
                this.fileProvider = fileProvider;
                this.progress = progress;
                this.client = client;
                this.count = count;
                this.totalCount = totalCount;
            }

            /// <summary>
            /// Reports progress and returns the download async for one extension. Unlike
            /// ExtensionInstaller, no try/with is added here, so a failure propagates to the
            /// caller.
            /// </summary>
            public override global::Microsoft.FSharp.Control.FSharpAsync<global::Microsoft.FSharp.Core.Unit> Invoke(global::IxdaRio.BcService.BcServiceClient.ALExtension alExtension)
            {
                // The increment happens when Invoke is called, before the download runs, whether
                // or not the download later succeeds. With totalCount 3, the first call reports 1
                // of 3.
                this.count.contents = this.count.contents + 1;
                // Reports the new position and the display name, so progress names the extension
                // about to be downloaded.
                global::IxdaRio.BcService.BcServiceClient.trackDownloadProgress(this.progress, this.count.contents, this.totalCount, alExtension.displayName);
                global::Microsoft.FSharp.Control.FSharpAsync<global::Microsoft.FSharp.Core.Unit> computation = global::IxdaRio.BcService.BcServiceClient.DownloadExtensionAsync(this.@this, this.serviceInfo, this.fileProvider, this.client, alExtension);
                // The continuation only completes; the chain's outcome is the download's own.
                global::Microsoft.FSharp.Core.FSharpFunc<global::Microsoft.FSharp.Core.Unit, global::Microsoft.FSharp.Control.FSharpAsync<global::Microsoft.FSharp.Core.Unit>> part2 = global::IxdaRio.BcService.BcServiceClient.EmptyAsync.Instance;
                return global::Microsoft.FSharp.Control.AsyncPrimitives.MakeAsync(new global::IxdaRio.BcService.BcServiceClient.ChainUnitAsync(computation, part2));
            }
        }

        [global::System.Serializable]
        internal sealed partial class LogCompletion : global::Microsoft.FSharp.Core.FSharpFunc<global::Microsoft.FSharp.Core.Unit, global::Microsoft.FSharp.Control.FSharpAsync<global::Microsoft.FSharp.Core.Unit>>
        {
            /// <summary>
            /// Context that provides the logger.
            /// </summary>
            public global::IxdaRio.BcService.BcServiceClient.Context @this;

            /// <summary>
            /// Count shown in the message. It is the number passed in, not the shared counter.
            /// </summary>
            public int totalCount;
            [global::System.Diagnostics.DebuggerNonUserCode]
            internal LogCompletion(global::IxdaRio.BcService.BcServiceClient.Context @this, int totalCount)
            {
                this.@this = @this;
                this.totalCount = totalCount;
            }

            /// <summary>
            /// Writes one debug line at the end of the batch and completes at once.
            /// </summary>
            public override global::Microsoft.FSharp.Control.FSharpAsync<global::Microsoft.FSharp.Core.Unit> Invoke(global::Microsoft.FSharp.Core.Unit unitVar)
            {
                // Picks the plural from totalCount: 1 gives "1 extension", while 0 or 3 give "0
                // extensions" or "3 extensions".
                this.@this.logger.Debug<string, int, string>("{descriptor} Download of symbol files completed ({extensionCount} extension{plural} downloaded)", global::IxdaRio.BcService.BcServiceClient.descriptor, this.totalCount, (this.totalCount != 1) ? "s" : "");
                return ExtraTopLevelOperators.DefaultAsyncBuilder.Zero();
            }
        }

        /// <summary>
        /// Continuation that ignores its unit input and returns a computation it already holds, so
        /// that computation runs next in a sequence.
        /// </summary>
        [global::System.Serializable]
        internal sealed class ResultAsync : global::Microsoft.FSharp.Core.FSharpFunc<global::Microsoft.FSharp.Core.Unit, global::Microsoft.FSharp.Control.FSharpAsync<global::Microsoft.FSharp.Core.Unit>>
        {
            [global::System.Diagnostics.DebuggerBrowsable(global::System.Diagnostics.DebuggerBrowsableState.Never)]
            public global::Microsoft.FSharp.Control.FSharpAsync<global::Microsoft.FSharp.Core.Unit> computation2;

            [global::System.Diagnostics.DebuggerNonUserCode]
            internal ResultAsync(global::Microsoft.FSharp.Control.FSharpAsync<global::Microsoft.FSharp.Core.Unit> computation2)
            {
                this.computation2 = computation2;
            }

            public override global::Microsoft.FSharp.Control.FSharpAsync<global::Microsoft.FSharp.Core.Unit> Invoke(global::Microsoft.FSharp.Core.Unit unitVar0)
            {
                // The same captured async is returned on each call.
                return this.computation2;
            }
        }

        /// <summary>
        /// Async body that runs computation1 and then the async produced by part2.
        /// </summary>
        [global::System.Serializable]
        internal sealed class BindActivationStep : global::Microsoft.FSharp.Core.FSharpFunc<global::Microsoft.FSharp.Control.AsyncActivation<global::Microsoft.FSharp.Core.Unit>, global::Microsoft.FSharp.Control.AsyncReturn>
        {
            [global::System.Diagnostics.DebuggerBrowsable(global::System.Diagnostics.DebuggerBrowsableState.Never)]
            public global::Microsoft.FSharp.Control.FSharpAsync<global::Microsoft.FSharp.Core.Unit> computation1;

            [global::System.Diagnostics.DebuggerBrowsable(global::System.Diagnostics.DebuggerBrowsableState.Never)]
            public global::Microsoft.FSharp.Core.FSharpFunc<global::Microsoft.FSharp.Core.Unit, global::Microsoft.FSharp.Control.FSharpAsync<global::Microsoft.FSharp.Core.Unit>> part2;

            [global::System.Diagnostics.DebuggerNonUserCode]
            internal BindActivationStep(global::Microsoft.FSharp.Control.FSharpAsync<global::Microsoft.FSharp.Core.Unit> computation1, global::Microsoft.FSharp.Core.FSharpFunc<global::Microsoft.FSharp.Core.Unit, global::Microsoft.FSharp.Control.FSharpAsync<global::Microsoft.FSharp.Core.Unit>> part2)
            {
                this.computation1 = computation1;
                this.part2 = part2;
            }

            public override global::Microsoft.FSharp.Control.AsyncReturn Invoke(global::Microsoft.FSharp.Control.AsyncActivation<global::Microsoft.FSharp.Core.Unit> ctxt)
            {
                // part2 runs only if computation1 succeeds; otherwise ctxt receives the failure.
                return global::Microsoft.FSharp.Control.AsyncPrimitives.Bind<global::Microsoft.FSharp.Core.Unit, global::Microsoft.FSharp.Core.Unit>(ctxt, this.computation1, this.part2);
            }
        }

        [global::System.Serializable]
        internal sealed partial class DownloadBatch : global::Microsoft.FSharp.Core.FSharpFunc<global::Microsoft.FSharp.Core.Unit, global::Microsoft.FSharp.Control.FSharpAsync<global::Microsoft.FSharp.Core.Unit>>
        {
            /// <summary>
            /// Context shared by every extension in the batch.
            /// </summary>
            public global::IxdaRio.BcService.BcServiceClient.Context @this;

            /// <summary>
            /// Service whose DevPackagesUrl every download in the batch is built from.
            /// </summary>
            public global::IxdaRio.BcService.BcServiceInfo.ServiceInfo serviceInfo;

            public global::Vallavan.FileSystem.IFileProvider fileProvider;

            /// <summary>
            /// Optional progress sink for the batch, of the type ExtensionDownloader takes.
            /// </summary>
            public FSharpOption<IProgress<global::IxdaRio.BcService.BcServiceClient.DownloadProgress>> progress;

            public global::System.Net.Http.HttpClient client;

            /// <summary>
            /// Extensions to download; an F# list, so it is immutable while the batch runs.
            /// </summary>
            public FSharpList<global::IxdaRio.BcService.BcServiceClient.ALExtension> extensions;

            /// <summary>
            /// Counter ref for the batch, of the type ExtensionDownloader and ExtensionInstaller
            /// share across their steps.
            /// </summary>
            public global::Microsoft.FSharp.Core.FSharpRef<int> count;
            [global::System.Diagnostics.DebuggerNonUserCode]
            internal DownloadBatch(global::IxdaRio.BcService.BcServiceClient.Context @this, global::IxdaRio.BcService.BcServiceInfo.ServiceInfo serviceInfo, global::Vallavan.FileSystem.IFileProvider fileProvider, FSharpOption<IProgress<global::IxdaRio.BcService.BcServiceClient.DownloadProgress>> progress, global::System.Net.Http.HttpClient client, FSharpList<global::IxdaRio.BcService.BcServiceClient.ALExtension> extensions, global::Microsoft.FSharp.Core.FSharpRef<int> count)
            {
                this.@this = @this;
                this.serviceInfo = serviceInfo;
                this.fileProvider = fileProvider;
                this.progress = progress;
                this.client = client;
                this.extensions = extensions;
                this.count = count;
            }
        }
    }
}
