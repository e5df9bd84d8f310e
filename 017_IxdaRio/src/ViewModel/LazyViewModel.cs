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
    /// <summary>
    /// Null means there is no evaluator, and Value is then null.
    /// </summary>
    internal Lazy<object>? eval;

    /// <summary>
    /// The first read runs the lazy evaluation; later reads return the cached result.
    /// </summary>
    public object? Value => this.eval?.Value;
  }
}
