/*
 * Supplies F# function objects for ExceptionMessageViewModel: one shared predicate that accepts
 * any argument, and one action that ignores its argument and invokes the model's close function.
 */
using Microsoft.FSharp.Core;
using IxdaRio.ViewModel;

namespace AttributeFilters {
internal static class ExceptionMessageHelpers {
  internal sealed class AlwaysTruePredicate : FSharpFunc<object, bool> {
    internal AlwaysTruePredicate() { }
    public override bool Invoke(object d) {
      return true;
    }
    internal static readonly AlwaysTruePredicate Instance = new AlwaysTruePredicate();
  }

  internal sealed class CloseExceptionAction : FSharpFunc<object, Unit> {
    public ExceptionMessageViewModel @this;
    public override Unit Invoke(object e) {
      return this.@this.close.Invoke(null);
    }
  }
}
}
