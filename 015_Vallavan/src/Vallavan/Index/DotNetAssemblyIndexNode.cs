/*
 * Holds an assembly node's list of .NET type nodes; the constructor leaves the list unset, so it
 * is assigned later from within the assembly and DotNetTypes returns it as stored.
 */
using Microsoft.FSharp.Collections;

namespace Vallavan.Index;

/// <summary>
/// A assembly element available from .NET
/// packages.
/// </summary>
public sealed class DotNetAssemblyIndexNode<TMetadata> : AbstractContainerIndexNode<TMetadata>
{
    internal DotNetAssemblyIndexNode(Identifier identifier, Microsoft.FSharp.Core.FSharpOption<TMetadata> context) : base(identifier, context)
    {
    }
    internal FSharpList<DotNetTypeIndexNode<TMetadata>> dotNetTypes;

    public FSharpList<DotNetTypeIndexNode<TMetadata>> DotNetTypes => dotNetTypes;
}
