using Microsoft.FSharp.Core;
using Vallavan.Workspace;
using Index = Vallavan.Index;

namespace IxdaRio.ViewModel
{
    public static partial class CodeViewModels
    {
        /// <summary>
        /// The basis object of the one object the reference names; None when the reference names none or
        /// several objects, or when no single basis object stands.
        /// </summary>
        internal static FSharpOption<QualifiedObjectReference> TryExactlyOneBasisObjectReference(Index.WorkspaceSymbolIndex index, QualifiableObjectReference objectRef)
        {
            FSharpValueOption<int> symbol = index.TryContextFreeObjectSymbol(objectRef);
            if (symbol.IsNone)
                return null;
            FSharpValueOption<int> basis = index.TryExactlyOneBasisObject(symbol.Value);
            return basis.IsSome ? FSharpOption<QualifiedObjectReference>.Some(index.QualifiedObjectReference(basis.Value)) : null;
        }
    }
}
