/*
 * Wraps two ActivationViewModel operations as F# function objects that ignore their argument: one
 * calls TryActivate and returns unit, and the other forwards to the model's close function.
 */
using IxdaRio.Mvvm.ViewModels.Windows;
using Microsoft.FSharp.Core;
using IxdaRio.ViewModel;

namespace AttributeFilters {
internal static class ActivationHelpers {
  internal sealed class TryActivateAction : FSharpFunc<object, Unit> {
    public ActivationViewModel @this;
    public override Unit Invoke(object _arg1) {
      this.@this.TryActivate();
      return null;
    }
  }

  internal sealed class CloseActivationAction : FSharpFunc<object, Unit> {
    public ActivationViewModel @this;
    public override Unit Invoke(object _arg2) {
      return this.@this.close.Invoke(null);
    }
  }
}
}
