/*
 * Holds four values, set once by the primary constructor and exposed read-only. By their names
 * they are free and in-use byte counts for a large and a small pool. ToString prints them in F#
 * record syntax.
 */
using System;
using Microsoft.FSharp.Core;

/// <summary>
/// Anonymous record {LargePoolFreeBytes; LargePoolInUseBytes; SmallPoolFreeBytes; SmallPoolInUseBytes}
/// (type parameters follow the field names in alphabetical order).
/// </summary>
[Serializable]
[CompilationMapping(SourceConstructFlags.RecordType)]
internal sealed class RecyclableMemoryStreamStatistics<TLargePoolFreeBytes, TLargePoolInUseBytes, TSmallPoolFreeBytes, TSmallPoolInUseBytes>(
    TLargePoolFreeBytes LargePoolFreeBytes,
    TLargePoolInUseBytes LargePoolInUseBytes,
    TSmallPoolFreeBytes SmallPoolFreeBytes,
    TSmallPoolInUseBytes SmallPoolInUseBytes)
{
    /// <summary>
    /// Each property is initialized from the matching constructor parameter and has no setter.
    /// </summary>
    public TLargePoolFreeBytes LargePoolFreeBytes { get; } = LargePoolFreeBytes;
    public TLargePoolInUseBytes LargePoolInUseBytes { get; } = LargePoolInUseBytes;
    public TSmallPoolFreeBytes SmallPoolFreeBytes { get; } = SmallPoolFreeBytes;
    public TSmallPoolInUseBytes SmallPoolInUseBytes { get; } = SmallPoolInUseBytes;

    /// <summary>
    /// The doubled braces print literal braces. Values 1, 2, 3 and 4 give "{ LargePoolFreeBytes =
    /// 1; LargePoolInUseBytes = 2; SmallPoolFreeBytes = 3; SmallPoolInUseBytes = 4 }".
    /// </summary>
    public override string ToString() =>
        $"{{ LargePoolFreeBytes = {LargePoolFreeBytes}; LargePoolInUseBytes = {LargePoolInUseBytes}; SmallPoolFreeBytes = {SmallPoolFreeBytes}; SmallPoolInUseBytes = {SmallPoolInUseBytes} }}";
}
