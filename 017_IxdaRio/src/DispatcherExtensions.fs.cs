/*
 * Builds an F# async that yields a SynchronizationContext captured by work run through the
 * dispatcher. CaptureUiContextFunc.Invoke creates an empty reference cell and hands it to
 * StoreContextFunc. It passes that function to InvokeAsync on this.@this at DataBind priority. It
 * then binds the resulting unit computation to CaptureContextFunc, which reads the cell and wraps
 * its contents in ReturnContextFunc, an async step that completes immediately. The cell is the
 * only state the steps share, and the order matters: it is read only after the dispatcher
 * computation has finished. Whatever was stored in the cell by then becomes the result.
 */
using System;
using System.Collections.Concurrent;
using System.Collections.Immutable;
using System.Diagnostics;
using System.Diagnostics.CodeAnalysis;
using System.Reactive;
using System.Reflection;
using System.Runtime.CompilerServices;
using System.Threading;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Threading;
using Microsoft.FSharp.Collections;
using Microsoft.FSharp.Control;
using Microsoft.FSharp.Core;
using Microsoft.FSharp.Linq;
using Microsoft.FSharp.Reflection;

using AsyncPrimitives = Microsoft.FSharp.Control.AsyncPrimitives;
using CompilationArgumentCountsAttribute = Microsoft.FSharp.Core.CompilationArgumentCountsAttribute;
using CompilationMappingAttribute = Microsoft.FSharp.Core.CompilationMappingAttribute;
using SourceConstructFlags = Microsoft.FSharp.Core.SourceConstructFlags;
using Unit = Microsoft.FSharp.Core.Unit;

namespace IxdaRio
{
  [CompilationMapping(SourceConstructFlags.Module)]
  [AutoOpen]
  public static partial class DispatcherExtensions
  {
    [global::System.Serializable]
    internal sealed class ReturnContextFunc : FSharpFunc<AsyncActivation<SynchronizationContext>, AsyncReturn>
    {
      /// <summary>
      /// This context was fixed when the instance was built, so every run of this step returns the
      /// same value.
      /// </summary>
      public SynchronizationContext value;

      [DebuggerNonUserCode]
      internal ReturnContextFunc(SynchronizationContext value)
      {
        this.value = value;
      }

      public override AsyncReturn Invoke(AsyncActivation<SynchronizationContext> ctxt)
      {
        // The continuation succeeds straight away with the stored context, and no further
        // asynchronous work is started.
        return AsyncActivation<SynchronizationContext>.Success(ctxt, value);
      }
    }

    [global::System.Serializable]
    internal sealed class CaptureContextFunc : FSharpFunc<Unit, FSharpAsync<SynchronizationContext>>
    {
      /// <summary>
      /// This is the cell shared with StoreContextFunc, and it is read here only when the binder
      /// runs.
      /// </summary>
      public FSharpRef<SynchronizationContext> uiContext;

      [DebuggerNonUserCode]
      internal CaptureContextFunc(FSharpRef<SynchronizationContext> uiContext)
      {
        this.uiContext = uiContext;
      }

      public override FSharpAsync<SynchronizationContext> Invoke(Unit _arg2)
      {
        // The cell is read only inside Invoke, which Bind calls after the dispatcher computation
        // completes. Reading it any earlier would see the initial null.
        SynchronizationContext contents = uiContext.contents;
        ReturnContextFunc next = new ReturnContextFunc(contents);
        return AsyncPrimitives.MakeAsync<SynchronizationContext>(next);
      }
    }

    [global::System.Serializable]
    internal sealed class BindContextFunc : FSharpFunc<AsyncActivation<SynchronizationContext>, AsyncReturn>
    {
      /// <summary>
      /// This is the unit computation that runs first, and its completion triggers the binder.
      /// </summary>
      public FSharpAsync<Unit> computation;

      public FSharpFunc<Unit, FSharpAsync<SynchronizationContext>> binder;

      [DebuggerNonUserCode]
      internal BindContextFunc(FSharpAsync<Unit> computation, FSharpFunc<Unit, FSharpAsync<SynchronizationContext>> binder)
      {
        this.computation = computation;
        this.binder = binder;
      }

      public override AsyncReturn Invoke(AsyncActivation<SynchronizationContext> ctxt)
      {
        // Bind runs computation under the current activation, then passes its unit result to
        // binder and continues with the async that binder returns.
        return AsyncPrimitives.Bind<SynchronizationContext, Unit>(ctxt, computation, binder);
      }
    }

    [global::System.Serializable]
    internal sealed partial class CaptureUiContextFunc : FSharpFunc<Unit, FSharpAsync<SynchronizationContext>>
    {
      public override FSharpAsync<SynchronizationContext> Invoke(Unit unitVar)
      {
        // The cell starts as null, so the final result is null if nothing writes to it before the
        // dispatcher computation completes.
        FSharpRef<SynchronizationContext> uiContext = new FSharpRef<SynchronizationContext>(null);
        FSharpFunc<Unit, Unit> arg = new StoreContextFunc(uiContext);
        FSharpAsync<Unit> computation = DispatcherExtensions.InvokeAsync(this.@this, arg, DispatcherPriority.DataBind);
        CaptureContextFunc binder = new CaptureContextFunc(uiContext);
        // MakeAsync wraps the bind step, so the binder runs only when the returned async is
        // started and reaches that point.
        return AsyncPrimitives.MakeAsync<SynchronizationContext>(new BindContextFunc(computation, binder));
      }
    }
  }
}
