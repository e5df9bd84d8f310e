using Microsoft.FSharp.Core;
using Vallavan.Index;

namespace Vallavan.Graph
{
  [AutoOpen]
  public static class WorkspaceSymbolIndexExtensions
  {
    /// <summary>
    /// Invokes the action with the open page node of the object, if there is one.
    /// </summary>
    public static void TryInvokeOpenPage(WorkspaceSymbolIndex @this, int objOrExtension, DispatchIndex dispatchIndex, WorkspaceSymbolIndex symbols, FSharpFunc<long, Unit> action)
    {
      // If an extension does not resolve to exactly one basis object, nothing happens: no basis
      // object means no page.
      FSharpValueOption<int> basisObject = @this.TryExactlyOneBasisObject(objOrExtension);
      if (basisObject.IsNone)
        return;
      // The action runs at most once, and only when the dispatch index has an open-page node for
      // the basis object.
      FSharpValueOption<long> pageNode = dispatchIndex.TryGetOpenPage(basisObject.Item, symbols);
      if (pageNode.IsNone)
        return;
      else
        {
          action.Invoke(pageNode.Item);
          return;
        }
    }
  }
}
