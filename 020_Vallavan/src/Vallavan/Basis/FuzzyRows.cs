/*
 * Keeps a per-thread pair of reusable int rows, reallocating both only when the first is missing
 * or too short.
 */
namespace Vallavan.Basis;

using System;
using Microsoft.FSharp.Core;
using static Microsoft.FSharp.Collections.ArrayModule;

[Serializable]
[Microsoft.FSharp.Core.Sealed]
internal sealed class FuzzyRows
{
	[ThreadStatic]
	[DefaultValue]
	internal static int[]? rowBufferA;

	[ThreadStatic]
	[DefaultValue]
	internal static int[]? rowBufferB;

	internal static int[] rowA { get => rowBufferA!; set => rowBufferA = value; }

	internal static int[] rowB { get => rowBufferB!; set => rowBufferB = value; }

	internal static (int[], int[]) Get(
		int size)
	{
		if (ReferenceEquals(rowBufferA, null) || rowBufferA.Length < size)
		{
			// Minimum length is 64, so Get(10) allocates 64; reused rows keep their old contents.
			rowA = ZeroCreate<int>(size < 64 ? 64 : size);
			rowB = ZeroCreate<int>(size < 64 ? 64 : size);
		}
		else { }
		return (rowBufferA!, rowBufferB!);
	}
}
