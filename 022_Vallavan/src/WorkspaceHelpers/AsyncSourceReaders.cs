/*
 * Turns a workspace Source into an F# async that yields its text. SourceTextAsync chooses the
 * path. For an Access source it builds an async that first reads the running async's cancellation
 * token. It then uses FileTextAsync to open the accessor's stream, wrap it in a StreamReader and
 * read to the end with that token, and Using disposes both afterwards. For a Text source it
 * returns an async that completes at once with the stored string. No stream is opened until the
 * returned async is started.
 */
using FSharp.Control;
using Microsoft.FSharp.Control;
using Microsoft.FSharp.Core;
using Vallavan.FileSystem;
using System.IO;

namespace WorkspaceHelpers
{
    internal static class AsyncSourceReaders
    {
        /// <summary>
        /// Async body that completes immediately by handing text to the success continuation; no
        /// I/O and no cancellation check happen.
        /// </summary>
        [global::System.Serializable]
        internal sealed class ConstantTextAsync : FSharpFunc<AsyncActivation<string>, AsyncReturn>
        {
            public string text;
            [global::System.Diagnostics.DebuggerNonUserCode]
            internal ConstantTextAsync(string text) : base()
            {
                this.text = text;
            }
            public override sealed AsyncReturn Invoke(AsyncActivation<string> ctxt)
            {
                AsyncReturn res;
                res = AsyncActivation<string>.Success(ctxt, text);
                return res;
            }
        }
        /// <summary>
        /// Reads the whole reader with the token captured when the async started, so cancelling the
        /// outer async also cancels the read task.
        /// </summary>
        [global::System.Serializable]
        internal sealed class ReaderTextAsync : FSharpFunc<StreamReader, FSharpAsync<string>>
        {
            public System.Threading.CancellationToken cancellationToken;
            [global::System.Diagnostics.DebuggerNonUserCode]
            internal ReaderTextAsync(System.Threading.CancellationToken cancellationToken) : base()
            {
                this.cancellationToken = cancellationToken;
            }
            public override sealed FSharpAsync<string> Invoke(StreamReader reader)
            {
                return FSharpAsync.AwaitTask(reader.ReadToEndAsync(cancellationToken));
            }
        }
        [global::System.Serializable]
        internal sealed class StreamTextAsync : FSharpFunc<Stream, FSharpAsync<string>>
        {
            public System.Threading.CancellationToken cancellationToken;
            [global::System.Diagnostics.DebuggerNonUserCode]
            internal StreamTextAsync(System.Threading.CancellationToken cancellationToken) : base()
            {
                this.cancellationToken = cancellationToken;
            }
            public override sealed FSharpAsync<string> Invoke(Stream stream)
            {
                // Using disposes the StreamReader when the read completes, fails or is cancelled,
                // and disposing the reader also closes the stream; the reader uses StreamReader's
                // default UTF-8 decoding with byte order mark detection.
                return ExtraTopLevelOperators.DefaultAsyncBuilder.Using<StreamReader, string>(new StreamReader(stream), new AsyncSourceReaders.ReaderTextAsync(cancellationToken));
            }
        }
        [global::System.Serializable]
        internal sealed class FileTextAsync : FSharpFunc<System.Threading.CancellationToken, FSharpAsync<string>>
        {
            public IFileAccessor accessor;
            [global::System.Diagnostics.DebuggerNonUserCode]
            internal FileTextAsync(IFileAccessor accessor) : base()
            {
                this.accessor = accessor;
            }
            public override sealed FSharpAsync<string> Invoke(System.Threading.CancellationToken cancellationToken)
            {
                // accessor.OpenRead is called each time this function runs, so every start of the
                // async opens a fresh stream, which the outer Using disposes afterwards.
                return ExtraTopLevelOperators.DefaultAsyncBuilder.Using<Stream, string>(accessor.OpenRead(), new AsyncSourceReaders.StreamTextAsync(cancellationToken));
            }
        }
        [global::System.Serializable]
        internal sealed class CancellableTextBinding : FSharpFunc<Microsoft.FSharp.Control.AsyncActivation<string>, Microsoft.FSharp.Control.AsyncReturn>
        {
            [global::System.Diagnostics.DebuggerBrowsable(global::System.Diagnostics.DebuggerBrowsableState.Never)]
            public Microsoft.FSharp.Control.FSharpAsync<System.Threading.CancellationToken> computation;
            [global::System.Diagnostics.DebuggerBrowsable(global::System.Diagnostics.DebuggerBrowsableState.Never)]
            public FSharpFunc<System.Threading.CancellationToken, FSharpAsync<string>> binder;
            [global::System.Diagnostics.DebuggerNonUserCode]
            internal CancellableTextBinding(FSharpAsync<System.Threading.CancellationToken> computation, FSharpFunc<System.Threading.CancellationToken, FSharpAsync<string>> binder) : base()
            {
                this.computation = computation;
                this.binder = binder;
            }
            public override sealed AsyncReturn Invoke(AsyncActivation<string> ctxt)
            {
                // Bind runs computation first and passes its result, the current cancellation
                // token, to binder; this order is what lets FileTextAsync see the token of whoever
                // started the async.
                return AsyncPrimitives.Bind<string, System.Threading.CancellationToken>(ctxt, computation, binder);
            }
        }
        [global::System.Serializable]
        internal sealed class SourceTextAsync : FSharpFunc<Microsoft.FSharp.Core.Unit, FSharpAsync<string>>
        {
            /// <summary>
            /// Source whose text is produced; it must be set before Invoke is called.
            /// </summary>
            public Vallavan.Workspace.Source @this;
            public override sealed FSharpAsync<string> Invoke(Microsoft.FSharp.Core.Unit unitVar)
            {
                FSharpAsync<string> res;
                if (@this is Vallavan.Workspace.Source.Access)
                {
                    Vallavan.Workspace.Source.Access _Access = (Vallavan.Workspace.Source.Access)@this;
                    var accessor = _Access.Item;
                    // FSharpAsync.CancellationToken is itself an async, so the token is the one in
                    // effect when the result runs, not when Invoke is called.
                    var computation = FSharpAsync.CancellationToken;
                    var binder = new AsyncSourceReaders.FileTextAsync(accessor);
                    res = AsyncPrimitives.MakeAsync<string>(new AsyncSourceReaders.CancellableTextBinding(computation, binder));
                    return res;
                }
                // Any Source that is not Access is cast to Text, so a value of another case would
                // make this cast throw InvalidCastException.
                Vallavan.Workspace.Source.Text _Text = (Vallavan.Workspace.Source.Text)@this;
                var text = _Text.Item;
                FSharpFunc<AsyncActivation<string>, AsyncReturn> func = new AsyncSourceReaders.ConstantTextAsync(text);
                res = AsyncPrimitives.MakeAsync<string>(func);
                return res;
            }
        }
    }
}
