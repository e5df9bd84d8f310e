using System;
using Microsoft.FSharp.Core;
using Vallavan.Workspace;

namespace Vallavan.Index
{
    [AutoOpen]
    public static partial class ObjectLookupActionExtensions
    {
        public static ObjectLookupAction ResolveObjectLookupAction(WorkspaceSymbolIndex symbols, QualifiedObjectReference objectRef)
        {
            // Context-free lookup: the reference is resolved without an enclosing scope.
            FSharpValueOption<int> symbolId = symbols.TryContextFreeObjectSymbol(objectRef);
            if (!symbolId.IsSome)
            {
                // An unknown reference is a hard failure here rather than an empty result.
                throw new Exception($"Could not resolve object reference {objectRef}");
            }
            return ResolveObjectLookupAction(symbols, symbolId.Item);
        }
    }
}
