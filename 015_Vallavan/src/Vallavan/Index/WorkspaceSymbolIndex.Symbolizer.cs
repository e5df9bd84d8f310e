/*
 * Turns an object symbol number back into its qualified reference for the symbolizer.
 */
using Vallavan.Workspace;

namespace Vallavan.Index;

public sealed partial class WorkspaceSymbolIndex
{
    QualifiedObjectReference IObjectSymbolizerContext.ObjectReference(int symbol) => QualifiedObjectReference(symbol);
}
