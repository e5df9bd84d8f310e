/*
 * Builds F# async workflows for two jobs: fetching and parsing the extension list over HTTP, and
 * downloading one file to disk. For the list, ExtensionListFetch logs and starts a string request,
 * and ExtensionListResponseBinder either throws on a failed response or runs the parsing
 * computation under a try-with. For a download, DownloadResponseBinder picks a safe file name and
 * wraps the delayed work in DownloadTryWith. DownloadToTempFile opens a temporary file,
 * DownloadCopy streams the body into it, and DownloadFinalizer closes it and moves it onto the
 * destination. Each step is a closure object whose fields hold the values it captured when it was
 * built.
 */
using System;
using System.Diagnostics;
using System.IO;
using System.Net.Http;
using System.Net.Http.Headers;
using System.Threading;
using System.Threading.Tasks;
using Microsoft.FSharp.Collections;
using Microsoft.FSharp.Control;
using Microsoft.FSharp.Core;
using Vallavan.FileSystem;

namespace IxdaRio.BcService;

/// <summary>
/// Defines a client for downloading extensions from BC service tier.
/// </summary>
public static partial class BcServiceClient
{
    /// <summary>
    /// Async body that completes at once with the list captured at construction, without starting
    /// any other work.
    /// </summary>
    [Serializable]
    internal sealed class ExtensionListReturn : FSharpFunc<AsyncActivation<FSharpList<ALExtension>>, AsyncReturn>
    {
        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        public FSharpList<ALExtension> value;

        [DebuggerNonUserCode]
        internal ExtensionListReturn(FSharpList<ALExtension> value)
        {
            this.value = value;
        }

        public override AsyncReturn Invoke(AsyncActivation<FSharpList<ALExtension>> ctxt)
        {
            return AsyncActivation<FSharpList<ALExtension>>.Success(ctxt, value);
        }
    }

    [Serializable]
    internal sealed partial class ExtensionListFallback : FSharpFunc<Exception,
        FSharpOption<FSharpAsync<FSharpList<ALExtension>>>>
    {
        public Context @this;
        [DebuggerNonUserCode]
        internal ExtensionListFallback(Context @this)
        {
            this.@this = @this;
        }

        /// <summary>
        /// Always returns Some, so every exception raised by the parsing computation is handled
        /// here and replaced by the workflow from RethrowExtensionListError. Exceptions thrown
        /// earlier, by the response binder itself, never reach this handler.
        /// </summary>
        public override FSharpOption<FSharpAsync<FSharpList<ALExtension>>> Invoke(
            Exception x)
        {
            return FSharpOption<FSharpAsync<FSharpList<ALExtension>>>.Some(
                RethrowExtensionListError(@this, x));
        }
    }

    [Serializable]
    internal sealed partial class ExtensionListTryWith : FSharpFunc<AsyncActivation<FSharpList<ALExtension>>, AsyncReturn>
    {
        public Context @this;

        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        public FSharpAsync<FSharpList<ALExtension>> computation;
        [DebuggerNonUserCode]
        internal ExtensionListTryWith(Context @this, FSharpAsync<FSharpList<ALExtension>> computation)
        {
            this.@this = @this;
            this.computation = computation;
        }

        /// <summary>
        /// A new handler is built on each run so it carries the current context.
        /// AsyncPrimitives.TryWith runs the stored computation and sends any exception from it to
        /// that handler.
        /// </summary>
        public override AsyncReturn Invoke(AsyncActivation<FSharpList<ALExtension>> ctxt)
        {
            FSharpFunc<Exception, FSharpOption<FSharpAsync<FSharpList<ALExtension>>>>
                exnWrapper = new ExtensionListFallback(@this);
            return AsyncPrimitives.TryWith(ctxt, computation, exnWrapper);
        }
    }

    /// <summary>
    /// Same behaviour as ExtensionListReturn: succeeds straight away with the stored list.
    /// </summary>
    [Serializable]
    internal sealed class ExtensionListPure : FSharpFunc<AsyncActivation<FSharpList<ALExtension>>, AsyncReturn>
    {
        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        public FSharpList<ALExtension> value;

        [DebuggerNonUserCode]
        internal ExtensionListPure(FSharpList<ALExtension> value)
        {
            this.value = value;
        }

        public override AsyncReturn Invoke(AsyncActivation<FSharpList<ALExtension>> ctxt)
        {
            return AsyncActivation<FSharpList<ALExtension>>.Success(ctxt, value);
        }
    }

    /// <summary>
    /// Succeeds immediately with the list given to the constructor.
    /// </summary>
    [Serializable]
    internal sealed class ExtensionListResult : FSharpFunc<AsyncActivation<FSharpList<ALExtension>>, AsyncReturn>
    {
        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        public FSharpList<ALExtension> value;

        [DebuggerNonUserCode]
        internal ExtensionListResult(FSharpList<ALExtension> value)
        {
            this.value = value;
        }

        public override AsyncReturn Invoke(AsyncActivation<FSharpList<ALExtension>> ctxt)
        {
            return AsyncActivation<FSharpList<ALExtension>>.Success(ctxt, value);
        }
    }

    /// <summary>
    /// Succeeds immediately with the list given to the constructor.
    /// </summary>
    [Serializable]
    internal sealed class ExtensionListValue : FSharpFunc<AsyncActivation<FSharpList<ALExtension>>, AsyncReturn>
    {
        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        public FSharpList<ALExtension> value;

        [DebuggerNonUserCode]
        internal ExtensionListValue(FSharpList<ALExtension> value)
        {
            this.value = value;
        }

        public override AsyncReturn Invoke(AsyncActivation<FSharpList<ALExtension>> ctxt)
        {
            return AsyncActivation<FSharpList<ALExtension>>.Success(ctxt, value);
        }
    }

    [Serializable]
    internal sealed partial class ExtensionListResponseBinder : FSharpFunc<StringResponse,
        FSharpAsync<FSharpList<ALExtension>>>
    {
        public Context @this;
        [DebuggerNonUserCode]
        internal ExtensionListResponseBinder(Context @this)
        {
            this.@this = @this;
        }

        /// <summary>
        /// Called with the result of the string request. Each failure case ends the workflow by
        /// throwing; only a successful body goes on to parsing.
        /// </summary>
        public override FSharpAsync<FSharpList<ALExtension>> Invoke(StringResponse _arg24)
        {
            switch (_arg24)
            {
                // The message is the fixed text, a colon, then the reason phrase, with no space
                // between them. A null ReasonPhrase is treated as empty by string.Concat, so the
                // message then ends with the colon.
                case StringResponse.HttpFailure httpFailure:
                {
                    HttpResponseMessage item2 = httpFailure.item;
                    Exception ex3 =
                        new Exception(
                            string.Concat("Could no retrieve extension list", ":", item2.ReasonPhrase));
                    throw ex3;
                }

                // Timeout and connection failures keep the original exception as the inner
                // exception, so its details are not lost.
                case StringResponse.TimeoutFailure timeoutFailure:
                {
                    TaskCanceledException ex = timeoutFailure.item;
                    throw new Exception("Could no retrieve extension list", ex);
                }

                case StringResponse.ConnectionFailure connectionFailure:
                {
                    HttpRequestException ex2 = connectionFailure.item;
                    throw new Exception("Could no retrieve extension list", ex2);
                }
            }

            // The cast assumes that Success is the only case left after the three failure cases
            // above.
            StringResponse.Success success = (StringResponse.Success)_arg24;
            string item = success.item;
            // Delay keeps the parsing of the body text from running until the returned async is
            // started. Because it is started inside the try-with below, parse errors go to
            // ExtensionListFallback.
            FSharpAsync<FSharpList<ALExtension>> inner =
                ExtraTopLevelOperators.DefaultAsyncBuilder.Delay<FSharpList<ALExtension>>(
                    new AlExtensionsComputation(item));
            return AsyncPrimitives.MakeAsync<FSharpList<ALExtension>>(
                new ExtensionListTryWith(@this, inner));
        }
    }

    /// <summary>
    /// Joins the request and the response binder: AsyncPrimitives.Bind runs the computation and
    /// passes its StringResponse to the binder, which supplies the rest of the workflow.
    /// </summary>
    [Serializable]
    internal sealed class ExtensionListBind : FSharpFunc<
        AsyncActivation<FSharpList<ALExtension>>, AsyncReturn>
    {
        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        public FSharpAsync<StringResponse> computation;

        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        public FSharpFunc<StringResponse, FSharpAsync<FSharpList<ALExtension>>> binder;

        [DebuggerNonUserCode]
        internal ExtensionListBind(
            FSharpAsync<StringResponse> computation,
            FSharpFunc<StringResponse, FSharpAsync<FSharpList<ALExtension>>> binder)
        {
            this.computation = computation;
            this.binder = binder;
        }

        public override AsyncReturn Invoke(AsyncActivation<FSharpList<ALExtension>> ctxt)
        {
            return AsyncPrimitives.Bind(ctxt, computation, binder);
        }
    }

    [Serializable]
    internal sealed partial class ExtensionListFetch : FSharpFunc<Unit, FSharpAsync<FSharpList<ALExtension>>>
    {
        public Context @this;

        public HttpClient client;

        public Uri extensionsUrl;
        [DebuggerNonUserCode]
        internal ExtensionListFetch(Context @this, HttpClient client, Uri extensionsUrl)
        {
            this.@this = @this;
            this.client = client;
            this.extensionsUrl = extensionsUrl;
        }

        /// <summary>
        /// Entry step of the extension-list workflow. It runs once per start of the async, so every
        /// start logs and sends a new request.
        /// </summary>
        public override FSharpAsync<FSharpList<ALExtension>> Invoke(Unit unitVar)
        {
            @this.logger.Debug("{descriptor} Retrieving extension list", descriptor);
            // Only the request is created here; nothing is sent until ExtensionListBind runs it.
            FSharpAsync<StringResponse> computation =
                @this.GetStringAsync(client, extensionsUrl);
            FSharpFunc<StringResponse, FSharpAsync<FSharpList<ALExtension>>> binder =
                new ExtensionListResponseBinder(@this);
            return AsyncPrimitives.MakeAsync<FSharpList<ALExtension>>(
                new ExtensionListBind(computation, binder));
        }
    }

    /// <summary>
    /// Turns a key/value pair into one query-string term, escaping the key and the value
    /// separately. For example ("a b", "c&amp;d") becomes "a%20b=c%26d", so an "=" or "&amp;"
    /// inside a value cannot split the term.
    /// </summary>
    [Serializable]
    internal sealed class QueryFormatter : FSharpFunc<Tuple<string, string>, string>
    {
        [DebuggerNonUserCode]
        internal QueryFormatter()
        {
        }

        public override string Invoke(Tuple<string, string> tupledArg)
        {
            string key = tupledArg.Item1;
            string value = tupledArg.Item2;
            return string.Concat(Uri.EscapeDataString(key), "=", Uri.EscapeDataString(value));
        }

        /// <summary>
        /// The formatter holds no state, so a single shared instance is enough.
        /// </summary>
        internal static readonly QueryFormatter Instance = new QueryFormatter();
    }

    /// <summary>
    /// Last step of a download. It runs only after the copy has finished without error.
    /// </summary>
    [Serializable]
    internal sealed class DownloadFinalizer : FSharpFunc<Unit, FSharpAsync<Unit>>
    {
        public IFileProvider fileProvider;

        public FilePath destinationFile;

        public FileName tmpFile;

        public Stream outStream;

        [DebuggerNonUserCode]
        internal DownloadFinalizer(IFileProvider fileProvider, FilePath destinationFile,
            FileName tmpFile, Stream outStream)
        {
            this.fileProvider = fileProvider;
            this.destinationFile = destinationFile;
            this.tmpFile = tmpFile;
            this.outStream = outStream;
        }

        public override FSharpAsync<Unit> Invoke(Unit _arg31)
        {
            // Closing first flushes any buffered bytes and releases the write handle, so the moved
            // file contains everything that was copied.
            outStream.Close();
            // The destination is only ever written by this move. A failed or cancelled copy skips
            // it, so the destination is never replaced by a partial file.
            fileProvider.Move(tmpFile, destinationFile);
            return ExtraTopLevelOperators.DefaultAsyncBuilder.Zero();
        }
    }

    /// <summary>
    /// Sequences two unit workflows: the copy runs first, then the finalizer.
    /// </summary>
    [Serializable]
    internal sealed class DownloadBind : FSharpFunc<AsyncActivation<Unit>, AsyncReturn>
    {
        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        public FSharpAsync<Unit> computation;

        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        public FSharpFunc<Unit, FSharpAsync<Unit>> binder;

        [DebuggerNonUserCode]
        internal DownloadBind(
            FSharpAsync<Unit> computation, FSharpFunc<Unit, FSharpAsync<Unit>> binder)
        {
            this.computation = computation;
            this.binder = binder;
        }

        public override AsyncReturn Invoke(AsyncActivation<Unit> ctxt)
        {
            return AsyncPrimitives.Bind(ctxt, computation, binder);
        }
    }

    [Serializable]
    internal sealed class DownloadCopy : FSharpFunc<Stream, FSharpAsync<Unit>>
    {
        public IFileProvider fileProvider;

        public CancellationToken cancellationToken;

        public Stream responseStream;

        public FilePath destinationFile;

        public FileName tmpFile;

        [DebuggerNonUserCode]
        internal DownloadCopy(IFileProvider fileProvider,
            CancellationToken cancellationToken, Stream responseStream, FilePath destinationFile,
            FileName tmpFile)
        {
            this.fileProvider = fileProvider;
            this.cancellationToken = cancellationToken;
            this.responseStream = responseStream;
            this.destinationFile = destinationFile;
            this.tmpFile = tmpFile;
        }

        /// <summary>
        /// Receives the opened temporary-file stream from Using. The copy watches the cancellation
        /// token, and the finalizer is chained after it through DownloadBind.
        /// </summary>
        public override FSharpAsync<Unit> Invoke(Stream outStream)
        {
            // AwaitTask turns the task-based copy into an F# async, so a failure or cancellation
            // in the copy ends the workflow at this point.
            FSharpAsync<Unit> computation = FSharpAsync.AwaitTask(
                responseStream.CopyToAsync(outStream, cancellationToken));
            FSharpFunc<Unit, FSharpAsync<Unit>> binder =
                new DownloadFinalizer(fileProvider, destinationFile, tmpFile, outStream);
            return AsyncPrimitives.MakeAsync<Unit>(
                new DownloadBind(computation, binder));
        }
    }

    /// <summary>
    /// Writes the download to a temporary file next to the target name, then lets DownloadCopy and
    /// DownloadFinalizer fill it and move it into place.
    /// </summary>
    [Serializable]
    internal sealed class DownloadToTempFile : FSharpFunc<Unit, FSharpAsync<Unit>>
    {
        public IFileProvider fileProvider;

        public CancellationToken cancellationToken;

        public Stream responseStream;

        public string fileName;

        public FilePath destinationFile;

        [DebuggerNonUserCode]
        internal DownloadToTempFile(IFileProvider fileProvider,
            CancellationToken cancellationToken, Stream responseStream, string fileName,
            FilePath destinationFile)
        {
            this.fileProvider = fileProvider;
            this.cancellationToken = cancellationToken;
            this.responseStream = responseStream;
            this.fileName = fileName;
            this.destinationFile = destinationFile;
        }

        public override FSharpAsync<Unit> Invoke(Unit unitVar)
        {
            // The temporary name is the chosen file name with a suffix added, so "App.app" is
            // written as "App.app.download" until the copy finishes.
            FileName tmpFile = FileName.FromFileName(
                string.Concat(fileName, ".download"));
            FSharpFunc<Stream, FSharpAsync<Unit>> body = new DownloadCopy(
                fileProvider, cancellationToken, responseStream, destinationFile, tmpFile);
            // The file is opened with its old content dropped, so bytes left in an earlier temporary
            // file of the same name never stay in front of the new content. Using disposes the stream
            // on both success and failure, after the finalizer has already closed it on success.
            return ExtraTopLevelOperators.DefaultAsyncBuilder.Using<Stream, Unit>(IFileProviderExtensions.OpenWriteTruncated(fileProvider, tmpFile), body);
        }
    }

    /// <summary>
    /// Async body that completes at once with a unit result.
    /// </summary>
    [Serializable]
    internal sealed class ConstantUnit : FSharpFunc<AsyncActivation<Unit>, AsyncReturn>
    {
        [DebuggerNonUserCode]
        internal ConstantUnit()
        {
        }

        public override AsyncReturn Invoke(AsyncActivation<Unit> ctxt)
        {
            return AsyncActivation<Unit>.Success(ctxt, null);
        }

        internal static readonly ConstantUnit Instance = new ConstantUnit();
    }

    [Serializable]
    internal sealed partial class DownloadFailureHandler : FSharpFunc<Exception, FSharpOption<FSharpAsync<Unit>>>
    {
        public Context @this;

        public string failMsg;

        public FilePath destinationFile;
        [DebuggerNonUserCode]
        internal DownloadFailureHandler(Context @this, string failMsg, FilePath destinationFile)
        {
            this.@this = @this;
            this.failMsg = failMsg;
            this.destinationFile = destinationFile;
        }

        /// <summary>
        /// Always returns Some, so any exception from opening, copying or moving is replaced by the
        /// workflow that RethrowSaveFileError builds from the failure message and the destination.
        /// </summary>
        public override FSharpOption<FSharpAsync<Unit>> Invoke(Exception x)
        {
            return FSharpOption<FSharpAsync<Unit>>.Some(
                RethrowSaveFileError(@this, failMsg, destinationFile, x));
        }
    }

    [Serializable]
    internal sealed partial class DownloadTryWith : FSharpFunc<AsyncActivation<Unit>, AsyncReturn>
    {
        public Context @this;

        public string failMsg;

        public FilePath destinationFile;

        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        public FSharpAsync<Unit> computation;
        [DebuggerNonUserCode]
        internal DownloadTryWith(Context @this, string failMsg, FilePath destinationFile, FSharpAsync<Unit> computation)
        {
            this.@this = @this;
            this.failMsg = failMsg;
            this.destinationFile = destinationFile;
            this.computation = computation;
        }

        /// <summary>
        /// Runs the delayed download under a try-with whose handler captures the failure message
        /// and destination for that handler's use.
        /// </summary>
        public override AsyncReturn Invoke(AsyncActivation<Unit> ctxt)
        {
            FSharpFunc<Exception, FSharpOption<FSharpAsync<Unit>>> exnWrapper =
                new DownloadFailureHandler(@this, failMsg, destinationFile);
            return AsyncPrimitives.TryWith(ctxt, computation, exnWrapper);
        }
    }

    /// <summary>
    /// Completes immediately with a unit result.
    /// </summary>
    [Serializable]
    internal sealed class EmptyUnit : FSharpFunc<AsyncActivation<Unit>, AsyncReturn>
    {
        [DebuggerNonUserCode]
        internal EmptyUnit()
        {
        }

        public override AsyncReturn Invoke(AsyncActivation<Unit> ctxt)
        {
            return AsyncActivation<Unit>.Success(ctxt, null);
        }

        internal static readonly EmptyUnit Instance = new EmptyUnit();
    }

    /// <summary>
    /// Completes immediately with a unit result.
    /// </summary>
    [Serializable]
    internal sealed class CompletedUnit : FSharpFunc<AsyncActivation<Unit>, AsyncReturn>
    {
        [DebuggerNonUserCode]
        internal CompletedUnit()
        {
        }

        public override AsyncReturn Invoke(AsyncActivation<Unit> ctxt)
        {
            return AsyncActivation<Unit>.Success(ctxt, null);
        }

        internal static readonly CompletedUnit Instance = new CompletedUnit();
    }

    /// <summary>
    /// Completes immediately with a unit result.
    /// </summary>
    [Serializable]
    internal sealed class NoOpUnit : FSharpFunc<AsyncActivation<Unit>, AsyncReturn>
    {
        [DebuggerNonUserCode]
        internal NoOpUnit()
        {
        }

        public override AsyncReturn Invoke(AsyncActivation<Unit> ctxt)
        {
            return AsyncActivation<Unit>.Success(ctxt, null);
        }

        internal static readonly NoOpUnit Instance = new NoOpUnit();
    }

    [Serializable]
    internal sealed partial class DownloadResponseBinder : FSharpFunc<StreamResponse,
        FSharpAsync<Unit>>
    {
        public Context @this;

        public IFileProvider fileProvider;

        public string defaultFileName;

        public string failMsg;

        public CancellationToken cancellationToken;
        [DebuggerNonUserCode]
        internal DownloadResponseBinder(Context @this, IFileProvider fileProvider, string defaultFileName, string failMsg, CancellationToken cancellationToken)
        {
            this.@this = @this;
            this.fileProvider = fileProvider;
            this.defaultFileName = defaultFileName;
            this.failMsg = failMsg;
            this.cancellationToken = cancellationToken;
        }

        /// <summary>
        /// Called with the result of the stream request. Failures throw using the caller's failMsg;
        /// success chooses a file name and builds the save workflow.
        /// </summary>
        public override FSharpAsync<Unit> Invoke(StreamResponse _arg29)
        {
            switch (_arg29)
            {
                // The message is failMsg, a colon, then the reason phrase. With a failMsg of "X"
                // and a reason of "Not Found" it reads "X:Not Found".
                case StreamResponse.HttpFailure httpFailure:
                {
                    HttpResponseMessage item3 = httpFailure.item;
                    Exception ex3 = new Exception(string.Concat(failMsg, ":", item3.ReasonPhrase));
                    throw ex3;
                }

                // Timeouts and connection errors become the inner exception of a new exception
                // that carries failMsg.
                case StreamResponse.TimeoutFailure timeoutFailure:
                {
                    TaskCanceledException ex = timeoutFailure.item;
                    throw new Exception(failMsg, ex);
                }

                case StreamResponse.ConnectionFailure connectionFailure:
                {
                    HttpRequestException ex2 = connectionFailure.item;
                    throw new Exception(failMsg, ex2);
                }
            }

            // Success carries the content headers as item1 and the body stream as item2.
            StreamResponse.Success success = (StreamResponse.Success)_arg29;
            Stream item2 = success.item2;
            HttpContentHeaders item = success.item1;
            // The server's suggested name from Content-Disposition is used when present; with no
            // header or no name this is null.
            string fileName = item.ContentDisposition?.FileName;
            // Surrounding quotes are trimmed, and GetFileName drops any directory part that uses
            // the platform's separators. So "\"../x/App.app\"" becomes "App.app", and the file
            // cannot be written outside the provider's folder through that name.
            string fileName3 = fileName == null
                ? defaultFileName
                : System.IO.Path.GetFileName(fileName.Trim('"'));
            // Names that are still unusable fall back to the default. "\"dir/\"" ends up empty,
            // and "\"..\"" stays "..", so both are replaced. The default name itself is not
            // checked.
            if (string.IsNullOrEmpty(fileName3) || fileName3 == "." || fileName3 == "..")
            {
                fileName3 = defaultFileName;
            }
            // The destination is a single path part holding only the chosen name.
            FilePath destinationFile = FilePath.New(new[] { fileName3 });
            FSharpFunc<Unit, FSharpAsync<Unit>> body =
                new DownloadToTempFile(fileProvider, cancellationToken, item2, fileName3,
                    destinationFile);
            // Delay defers opening the temporary file until the async is started. Because it
            // starts inside DownloadTryWith, a failure to open the file is handled the same way as
            // a copy or move failure.
            FSharpAsync<Unit> inner = ExtraTopLevelOperators.DefaultAsyncBuilder.Delay<Unit>(body);
            // HTTP failures were thrown above, before this try-with exists, so they bypass
            // DownloadFailureHandler and go straight to whoever runs the workflow.
            return AsyncPrimitives.MakeAsync<Unit>(
                new DownloadTryWith(@this, failMsg, destinationFile, inner));
        }
    }
}
