/*
 * Defines an observable, disposable event source that also accepts F# handlers, either synchronous
 * or async, and hands back each subscription asynchronously.
 */
#nullable disable
using System;
using System.Reactive;
using System.Collections.Immutable;

using Microsoft.FSharp.Control;

using Microsoft.FSharp.Core;
using Unit = Microsoft.FSharp.Core.Unit;
using Microsoft.FSharp.Collections;

using Vallavan.FileSystem;
using Vallavan.Syntax;

using Serilog;


namespace Vallavan.Workspace
{
    [CompilationMappingAttribute(SourceConstructFlags.ObjectType)]
    [Interface]
    public interface IEventAgent<T> : System.IObservable<T>, IDisposable
    {
        /// <summary>
        /// The IDisposable handle comes from running the returned async, not from the call itself.
        /// </summary>
        FSharpAsync<IDisposable> 
            Subscribe(FSharpFunc<T, Unit> handler);

        FSharpAsync<IDisposable>
            Subscribe(FSharpFunc<T, FSharpAsync<Unit>> handler);
        
        FSharpAsync<Unit> Cycle 
        { 
            get; 
        }

        ILogger Logger { get; }
    }
}
