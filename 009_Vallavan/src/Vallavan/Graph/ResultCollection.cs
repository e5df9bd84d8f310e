/*
 * Exposes EmptyNodeCache's shared empty node list under a qualified-access name.
 */
namespace Vallavan.Graph;

using System.Collections.Immutable;
using Microsoft.FSharp.Core;
using Support;

[RequireQualifiedAccess]
public static class ResultCollection
{
	public static ImmutableList<SyntaxNode> Empty => EmptyNodeCache.EmptyNodes;
}
