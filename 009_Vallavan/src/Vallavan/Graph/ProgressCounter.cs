using System;
using System.Threading;
using Microsoft.FSharp.Core;

namespace Vallavan.Basis;

/// <summary>
/// A counter that parallel dataflow blocks move on; Progress reads it as a ProgressIndex.
/// </summary>
[Serializable]
public sealed class ProgressCounter
{
    internal long index;
    internal long total = -1L;

    /// <summary>The count so far, with the total once it is known.</summary>
    public ProgressIndex Progress
    {
        get
        {
            long t = Interlocked.Read(ref total);
            return new ProgressIndex(
                (uint)Interlocked.Read(ref index),
                t < 0L ? FSharpValueOption<uint>.ValueNone : FSharpValueOption<uint>.NewValueSome((uint)t));
        }
    }
}
