/*
 * Holds a computation that can be swapped out. Assigning Evaluator replaces the Lazy<object> and
 * raises change notifications, so bindings re-read Value, which forces the new evaluator.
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
  public sealed class UpdatableLazyViewModel
    : ViewModel
  {
    internal Lazy<object>? eval;

    public object? Value => this.eval?.Value;

    public Lazy<object>? Evaluator
    {
      get => this.eval;

      set
      {
        // The comparison is by reference, so reassigning the same Lazy instance raises no
        // notifications.
        if (ReferenceEquals(value, eval)) return;

        this.eval = value;
        this.OnPropertyChanged(nameof(Evaluator));
        // Value is derived from eval, so it is announced as well; otherwise bindings would keep
        // the old result.
        this.OnPropertyChanged(nameof(Value));
      }
    }
  }
}
