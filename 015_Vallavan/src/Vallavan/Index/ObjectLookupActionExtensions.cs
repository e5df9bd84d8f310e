using System;
using Microsoft.FSharp.Core;
using Vallavan.Workspace;

namespace Vallavan.Index
{
    [AutoOpen]
    public static partial class ObjectLookupActionExtensions
    {
        /// <summary>
        /// An object from a source file is loaded from its compilation unit, parsed with its module's
        /// preprocessor symbols; any other object (from a package) is read from its metadata.
        /// </summary>
        public static ObjectLookupAction ResolveObjectLookupAction(WorkspaceSymbolIndex symbols, int symbol)
        {
            if (!symbols.compilationUnitsByObject.TryGetValue(symbol, out var unit))
                return ObjectLookupAction.Metadata;
            var module = symbols.TryGetModule(symbols.ModuleId(symbol));
            var preprocessorSymbols = module == null ? Microsoft.FSharp.Collections.SetModule.Empty<Vallavan.Syntax.PreprocessorSymbol>() : module.Value.PreprocessorSymbols;
            return ObjectLookupAction.NewLoad(unit, preprocessorSymbols);
        }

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
