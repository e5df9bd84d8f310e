/*
 * Declares a disposable accumulator over events whose current TAcc is reached through an F# async
 * computation rather than a plain value.
 */
using System;
using System.Collections.Concurrent;
using System.Collections.Immutable;
using System.Runtime.CompilerServices;
using System.Threading.Channels;

using Microsoft.FSharp.Core;
using Microsoft.FSharp.Control;
using Microsoft.FSharp.Collections;
using Microsoft.FSharp.Linq;
using Microsoft.FSharp.NativeInterop;
using Microsoft.FSharp.Quotations;
using Microsoft.FSharp.Reflection;

using FSharp.Control;

using Vallavan.Syntax;
using Vallavan.FileSystem;
using Serilog;
using Serilog.Events;

#nullable enable
namespace Vallavan.Workspace
{
    [CompilationMapping(SourceConstructFlags.ObjectType)]
    [Interface]
    public interface IEventAccumulator<TAcc> : IDisposable
    {  
        /// <summary>
        /// The getter yields the computation; the caller gets the value only by running it.
        /// </summary>
        FSharpAsync<TAcc> Value { get; }
    }
}
