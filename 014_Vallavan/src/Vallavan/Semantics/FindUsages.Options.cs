/*
 * Gives the option fields of FindUsageOptions extra internal names, so the search closures can
 * read one value by whichever name they use. Each alias is a getter, so it always returns the
 * current field value.
 */
using Microsoft.FSharp.Core;
using Vallavan.Index;
using Vallavan.Syntax;

namespace Vallavan.Semantics
{
    public static partial class FindUsages
    {
        /// <summary>The option fields under the other names the search closures read them by.</summary>
        public sealed partial class FindUsageOptions
        {
            internal WorkspaceSymbolIndex dkb => workspaceSymbols;
            internal WorkspaceSymbolIndex Index => workspaceSymbols;
            internal WorkspaceSymbolIndex symbolIndex => workspaceSymbols;
            internal WorkspaceSymbolIndex WorkspaceSymbolIndex => workspaceSymbols;
            /// <summary>
            /// Two aliases of one target object id; a ValueNone id reads as ValueNone through both.
            /// </summary>
            internal FSharpValueOption<int> targetObject => targetObjectId;
            internal FSharpValueOption<int> targetBasisObjectSymbol => targetObjectId;
            internal DeclarationSearch target => targetDeclarations;
            internal AlObject sourceObject => sourceAlObject;
            internal System.Guid vfId => sourceModuleGuid;
            internal System.Guid sourcePackage => sourceModuleGuid;
        }
    }
}
