/*
 * Reads settings and source text for the workspace. ParsePackageCachePaths takes the
 * "al.packageCachePath" setting as either a single string or a list of strings and runs each entry
 * through PackageCachePathFilter. That filter turns blank entries into "." and drops entries that
 * PathSyntax.IsValidPath rejects. The async helpers build an F# async that yields a Source's
 * content. Text sources complete at once with their stored string. Access sources first read the
 * running async's cancellation token, then open the file through IFileAccessor and read it to the
 * end with a StreamReader; Using blocks dispose both the stream and the reader when the read ends.
 */
using Microsoft.FSharp.Control;
using Microsoft.FSharp.Core;
using Vallavan.FileSystem;
using Vallavan.Workspace;
using System;
using System.Threading;

namespace Vallavan.Workspace
{
    [Microsoft.FSharp.Core.RequireQualifiedAccessAttribute]
    [Microsoft.FSharp.Core.CompilationMappingAttribute(Microsoft.FSharp.Core.SourceConstructFlags.Module)]
    public static class SettingsJsonParser
    {
        /// <summary>
        /// A missing property, or a value that is neither a string nor a string list, gives an
        /// empty list. For ["", "cache"], where "cache" passes IsValidPath, the result is [".",
        /// "cache"].
        /// </summary>
        public static Microsoft.FSharp.Collections.FSharpList<string> ParsePackageCachePaths(System.Text.Json.JsonElement element)
        {
            var filter = PackageCachePathFilter.Instance;

            Microsoft.FSharp.Collections.FSharpList<string> paths;

            {
                // Looks up the property by name; a Tag of 1 means it was found, and the JSON value
                // is then in Item.
                var property = Vallavan.Basis.JsonActivePatterns.__n06f61b6fa5afbf76684ab855("al.packageCachePath", element);

                Microsoft.FSharp.Collections.FSharpList<string> result;

                if (property.Tag == 1)
                {
                    System.Text.Json.JsonElement value = property.Item;

                    Microsoft.FSharp.Collections.FSharpList<string> last;

                    {
                        // Tried first, so a plain string value becomes a one-item list.
                        var single = Vallavan.Basis.JsonActivePatterns.__n671b1d3bd15c3ed2261499d0(value);

                        if (single.Tag == 1)
                        {
                            string s = single.Item;
                            last = Microsoft.FSharp.Collections.FSharpList<string>.Cons(s, Microsoft.FSharp.Collections.FSharpList<string>.Empty);
                        }
                        else
                        {
                            // Otherwise the value is tried as a list of strings; if that also
                            // fails, the result is empty rather than an error.
                            var list = Vallavan.Basis.JsonActivePatterns.__na3d722a116d5d7dbcdec46af(value);

                            Microsoft.FSharp.Collections.FSharpList<string> listResult;

                            if (list.Tag == 1)
                            {
                                Microsoft.FSharp.Collections.FSharpList<string> r = list.Item;
                                listResult = r;
                            }
                            else
                            {
                                listResult = Microsoft.FSharp.Collections.FSharpList<string>.Empty;
                            }

                            last = listResult;
                        }
                    }

                    result = last;
                }
                else
                {
                    result = Microsoft.FSharp.Collections.FSharpList<string>.Empty;
                }

                paths = result;
            }

            // Choose keeps the Some results of the filter in their original order and drops the
            // None ones, so invalid paths disappear without any report.
            return Microsoft.FSharp.Collections.ListModule.Choose<string, string>(filter, paths);
        }

        /// <summary>
        /// Maps one configured path to Some path or None. It holds no state, so a single shared
        /// Instance serves every call.
        /// </summary>
        [Serializable]
        internal sealed class PackageCachePathFilter : Microsoft.FSharp.Core.FSharpFunc<string, Microsoft.FSharp.Core.FSharpOption<string>>
        {
            internal static readonly PackageCachePathFilter Instance;

            [System.Diagnostics.DebuggerNonUserCodeAttribute()]
            static PackageCachePathFilter()
            {
                PackageCachePathFilter.Instance = new PackageCachePathFilter();
            }

            [System.Diagnostics.DebuggerNonUserCodeAttribute()]
            internal PackageCachePathFilter()
            {
            }

            public override Microsoft.FSharp.Core.FSharpOption<string> Invoke(string str)
            {
                // Null, empty and whitespace-only entries are not dropped but replaced by ".", so
                // such an entry still yields a path.
                bool flag = string.IsNullOrWhiteSpace(str);

                Microsoft.FSharp.Core.FSharpOption<string> last;

                if (flag)
                {
                    last = new Microsoft.FSharp.Core.FSharpOption<string>(".");
                }
                else
                {
                    bool isValid = Vallavan.FileSystem.PathSyntax.IsValidPath(str);
                    Microsoft.FSharp.Core.FSharpOption<string> result;

                    if (isValid)
                    {
                        result = new Microsoft.FSharp.Core.FSharpOption<string>(str);
                    }
                    else
                    {
                        // null is the F# None value, which makes Choose skip this entry.
                        result = null;
                    }

                    last = result;
                }

                return last;
            }
        }
    }
}


namespace PackageCacheHelpers
{
    static class AsyncFileReading
    {
        /// <summary>
        /// Async body that completes at once with the captured text, with no I/O and no waiting.
        /// </summary>
        [Serializable]
        internal sealed class ConstantTextAsync : Microsoft.FSharp.Core.FSharpFunc<Microsoft.FSharp.Control.AsyncActivation<string>, Microsoft.FSharp.Control.AsyncReturn>
        {
            public string text;

            [System.Diagnostics.DebuggerNonUserCodeAttribute()]
            internal ConstantTextAsync(string text)
            {
                this.text = text;
            }

            public override Microsoft.FSharp.Control.AsyncReturn Invoke(Microsoft.FSharp.Control.AsyncActivation<string> ctxt)
            {
                return Microsoft.FSharp.Control.AsyncActivation<string>.Success(ctxt, this.text);
            }
        }
        /// <summary>
        /// Reads all remaining text from a reader; the token given at construction lets the read be
        /// cancelled.
        /// </summary>
        [Serializable]
        internal sealed class ReadTextAsync : Microsoft.FSharp.Core.FSharpFunc<System.IO.StreamReader, Microsoft.FSharp.Control.FSharpAsync<string>>
        {
            public System.Threading.CancellationToken cancellationToken;

            [System.Diagnostics.DebuggerNonUserCodeAttribute()]
            internal ReadTextAsync(System.Threading.CancellationToken cancellationToken)
            {
                this.cancellationToken = cancellationToken;
            }

            public override Microsoft.FSharp.Control.FSharpAsync<string> Invoke(System.IO.StreamReader reader)
            {
                // AwaitTask turns the .NET task into an F# async, so a fault or cancellation of
                // ReadToEndAsync surfaces in the async.
                return Microsoft.FSharp.Control.FSharpAsync.AwaitTask<string>(reader.ReadToEndAsync(this.cancellationToken));
            }
        }
        /// <summary>
        /// Wraps a stream in a StreamReader and reads it inside a Using block, so the reader is
        /// disposed once the read finishes or fails.
        /// </summary>
        [Serializable]
        internal sealed class ReadStreamAsync : Microsoft.FSharp.Core.FSharpFunc<System.IO.Stream, Microsoft.FSharp.Control.FSharpAsync<string>>
        {
            public System.Threading.CancellationToken cancellationToken;

            [System.Diagnostics.DebuggerNonUserCodeAttribute()]
            internal ReadStreamAsync(System.Threading.CancellationToken cancellationToken)
            {
                this.cancellationToken = cancellationToken;
            }

            public override Microsoft.FSharp.Control.FSharpAsync<string> Invoke(System.IO.Stream stream)
            {
                System.IO.StreamReader reader = new System.IO.StreamReader(stream);

                return Microsoft.FSharp.Core.ExtraTopLevelOperators.DefaultAsyncBuilder.Using<System.IO.StreamReader, string>(reader, new AsyncFileReading.ReadTextAsync(cancellationToken));
            }
        }
        /// <summary>
        /// Second half of the Access path: given the running async's cancellation token, it opens
        /// the file and reads it.
        /// </summary>
        [Serializable]
        internal sealed class OpenFileAsync : Microsoft.FSharp.Core.FSharpFunc<System.Threading.CancellationToken, Microsoft.FSharp.Control.FSharpAsync<string>>
        {
            public Vallavan.FileSystem.IFileAccessor accessor;

            [System.Diagnostics.DebuggerNonUserCodeAttribute()]
            internal OpenFileAsync(Vallavan.FileSystem.IFileAccessor accessor)
            {
                this.accessor = accessor;
            }

            public override Microsoft.FSharp.Control.FSharpAsync<string> Invoke(System.Threading.CancellationToken cancellationToken)
            {
                // The file is opened only when the async runs and reaches this step, not when the
                // async is built.
                System.IO.Stream stream = this.accessor.OpenRead();

                // This outer Using disposes the stream after the inner reader block has ended.
                return Microsoft.FSharp.Core.ExtraTopLevelOperators.DefaultAsyncBuilder.Using<System.IO.Stream, string>(stream, new AsyncFileReading.ReadStreamAsync(cancellationToken));
            }
        }
        /// <summary>
        /// Async body that runs computation, feeds its result to binder and continues with the
        /// async that binder returns.
        /// </summary>
        [Serializable]
        internal sealed class BindCancellationAsync : Microsoft.FSharp.Core.FSharpFunc<Microsoft.FSharp.Control.AsyncActivation<string>, Microsoft.FSharp.Control.AsyncReturn>
        {

            /// <summary>
            /// In SourceContentAsync this is FSharpAsync.CancellationToken, which yields the token
            /// of the running async.
            /// </summary>
            [System.Diagnostics.DebuggerBrowsableAttribute(System.Diagnostics.DebuggerBrowsableState.Never)]
            public Microsoft.FSharp.Control.FSharpAsync<System.Threading.CancellationToken> computation;

            [System.Diagnostics.DebuggerBrowsableAttribute(System.Diagnostics.DebuggerBrowsableState.Never)]
            public Microsoft.FSharp.Core.FSharpFunc<System.Threading.CancellationToken, Microsoft.FSharp.Control.FSharpAsync<string>> binder;

            [System.Diagnostics.DebuggerNonUserCodeAttribute()]
            internal BindCancellationAsync(Microsoft.FSharp.Control.FSharpAsync<System.Threading.CancellationToken> computation, Microsoft.FSharp.Core.FSharpFunc<System.Threading.CancellationToken, Microsoft.FSharp.Control.FSharpAsync<string>> binder)
            {
                this.computation = computation;
                this.binder = binder;
            }

            public override Microsoft.FSharp.Control.AsyncReturn Invoke(Microsoft.FSharp.Control.AsyncActivation<string> ctxt)
            {
                return Microsoft.FSharp.Control.AsyncPrimitives.Bind<string, System.Threading.CancellationToken>(ctxt, this.computation, this.binder);
            }
        }
        [Serializable]
        internal sealed class SourceContentAsync : Microsoft.FSharp.Core.FSharpFunc<Microsoft.FSharp.Core.Unit, Microsoft.FSharp.Control.FSharpAsync<string>>
        {
            public Vallavan.Workspace.Source @this;

            public override Microsoft.FSharp.Control.FSharpAsync<string> Invoke(Microsoft.FSharp.Core.Unit unitVar)
            {
                Vallavan.Workspace.Source source = this.@this;

                {
                    // Every Source that is not Access is taken as Text here.
                    if (source is Vallavan.Workspace.Source.Access)
                    {

                        Vallavan.Workspace.Source.Access access = (Vallavan.Workspace.Source.Access)source;
                        Vallavan.FileSystem.IFileAccessor accessor = access.item;
                        FSharpAsync<System.Threading.CancellationToken> computation = Microsoft.FSharp.Control.FSharpAsync.CancellationToken;
                        Microsoft.FSharp.Core.FSharpFunc<System.Threading.CancellationToken, Microsoft.FSharp.Control.FSharpAsync<string>> binder = new AsyncFileReading.OpenFileAsync(accessor);

                        // MakeAsync defers all the work: no token is read and no file is opened
                        // until the async is started.
                        return Microsoft.FSharp.Control.AsyncPrimitives.MakeAsync<string>(new AsyncFileReading.BindCancellationAsync(computation, binder));
                    }
                    else
                    {
                        Vallavan.Workspace.Source.Text text = (Vallavan.Workspace.Source.Text)source;

                        string content = text.item;

                        // Literal text is still returned as an async, which completes with the
                        // stored content as soon as it is started.
                        return Microsoft.FSharp.Control.AsyncPrimitives.MakeAsync<string>(new AsyncFileReading.ConstantTextAsync(content));
                    }
                }
            }
        }
    }
}
