/*
 * Holds one shared empty immutable node list and a static counter.
 */
namespace Support;

using System.Collections.Immutable;
using Vallavan.Graph;

internal static class EmptyNodeCache
{
	internal static readonly ImmutableList<SyntaxNode> EmptyNodes = ImmutableList<SyntaxNode>.Empty;

	internal static int NodeCount;
}
