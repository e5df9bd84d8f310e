/*
 * Provides F# function objects that connect a view model to the HandlerChanged event of a
 * Vallavan.Basis.Execution object. AddHandler and RemoveHandler attach and detach a delegate that
 * HandlerFactory builds from a curried callback, and NotifyChanged forwards to the view model's
 * NotifyExecutionChanged. IsEnabled is true only while the shared Execution instance's handler
 * implementation is an ActiveExecutionPointHandler, and IsDisabled ignores its argument and does
 * nothing.
 */
using Microsoft.FSharp.Control;
using Microsoft.FSharp.Core;
using Vallavan.Basis;

namespace IxdaRio
{
  internal static class Execution 
  {
    /// <summary>
    /// Returns one cached instance per T, so repeated calls reuse the same function object.
    /// </summary>
    internal static FSharpFunc<T, bool> executionIsEnabled<T>() {
      return IsEnabled<T>.Instance;
    }
    
    internal static FSharpFunc<T, Unit> executionIsDisabled<T>() {
      return IsDisabled<T>.Instance;
    }

    internal sealed class AddHandler : FSharpFunc<FSharpHandler<Unit>, Unit>
    {
      public Vallavan.Basis.Execution eventTarget;

      internal AddHandler(Vallavan.Basis.Execution eventTarget) {
        this.eventTarget = eventTarget;
      }

      /// <summary>
      /// To detach later, pass RemoveHandler this same delegate object, because each HandlerFactory
      /// call wraps a new HandlerInvoker and yields a delegate that compares unequal to earlier
      /// ones.
      /// </summary>
      public override Unit Invoke(FSharpHandler<Unit> eventDelegate) {
        eventTarget.HandlerChanged += eventDelegate;
        // Null is how the F# unit value is represented in .NET.
        return null;
      }
    }

    internal sealed class RemoveHandler : FSharpFunc<FSharpHandler<Unit>, Unit>
    {
      public Vallavan.Basis.Execution eventTarget;

      internal RemoveHandler(Vallavan.Basis.Execution eventTarget) {
        this.eventTarget = eventTarget;
      }

      public override Unit Invoke(FSharpHandler<Unit> eventDelegate) {
        eventTarget.HandlerChanged -= eventDelegate;
        return null;
      }
    }

    internal sealed class HandlerInvoker
    {
      public FSharpFunc<object, FSharpFunc<Unit, Unit>> callback;

      public HandlerInvoker(FSharpFunc<object, FSharpFunc<Unit, Unit>> callback) {
        this.callback = callback;
      }

      internal void Invoke(object sender, Unit args) {
        // InvokeFast applies the curried callback to sender and then args in one call, the same as
        // calling callback sender args.
        FSharpFunc<object, Unit>.InvokeFast(callback, sender, args);
      }
    }

    internal sealed class HandlerFactory : FSharpFunc<FSharpFunc<object, FSharpFunc<Unit, Unit>>, FSharpHandler<Unit>>
    {
      internal static readonly HandlerFactory Instance = new HandlerFactory();

      internal HandlerFactory() {
      }

      public override FSharpHandler<Unit> Invoke(FSharpFunc<object, FSharpFunc<Unit, Unit>> callback) {
        return new FSharpHandler<Unit>(new HandlerInvoker(callback).Invoke);
      }
    }

    internal sealed class NotifyChanged : FSharpFunc<Unit, Unit>
    {
      /// <summary>
      /// Has no constructor parameter, so this must be assigned before Invoke runs or the call
      /// throws NullReferenceException.
      /// </summary>
      public IxdaRio.ViewModel.ExecutionViewModel viewModel;

      public override Unit Invoke(Unit _) {
        viewModel.NotifyExecutionChanged();
        return null;
      }
    }

    internal sealed class IsEnabled<T> : FSharpFunc<T, bool>
    {
      internal static readonly IsEnabled<T> Instance = new IsEnabled<T>();

      internal IsEnabled() {
      }

      public override bool Invoke(T _) {
        // Read on every call rather than cached, so the result follows whatever handler the shared
        // instance holds at that moment.
        var handler = Vallavan.Basis.Execution.Instance.HandlerImplementation;
        if (handler is ActiveExecutionPointHandler)
          return true;
        else
          return false;
      }
    }

    internal sealed class IsDisabled<T> : FSharpFunc<T, Unit>
    {
      internal static readonly IsDisabled<T> Instance = new IsDisabled<T>();

      internal IsDisabled() {
      }

      public override Unit Invoke(T _) {
        return null;
      }
    }
  }
}
