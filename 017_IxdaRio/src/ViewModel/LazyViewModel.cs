/*
 * Wraps a deferred computation as a view model. Each constructor stores a Lazy<object>, and Value
 * forces it on first read and then keeps returning the cached result.
 */
using System;
using System.Windows;

using Microsoft.FSharp.Core;
using Microsoft.FSharp.Collections;
using Microsoft.FSharp.Reflection;

namespace IxdaRio.ViewModel
{
  //---------------------------------------------------------------------------
  //---------------------------------------------------------------------------
  //---------------------------------------------------------------------------
  [Serializable]
  public sealed class LazyViewModel
    : ViewModel
  {
    internal Lazy<object>? eval;

    public LazyViewModel(Lazy<object> eval)
    {
      this.eval = eval;
    }

    /// <summary>
    /// The function runs once, on the first read of Value.
    /// </summary>
    public LazyViewModel(FSharpFunc<Unit, object> eval)
    {
      // F# passes unit as null, so Invoke(null) calls the function with (). A null function leaves
      // eval null, so Value returns null instead of throwing.
      this.eval = eval == null ? null : new Lazy<object>(() => eval.Invoke(null));
    }

    public object? Value => this.eval?.Value;
  }
}
