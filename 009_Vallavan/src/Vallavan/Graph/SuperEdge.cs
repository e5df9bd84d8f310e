/*
 * Combinable edge flags: Contains and ProceduralFlow are separate bits, and None is zero.
 */
using System;

namespace Vallavan.Graph
{
    [global::System.FlagsAttribute]
    [global::System.Serializable]
    public enum SuperEdge: int
    {
        None = 0,
        Contains = 1,
        ProceduralFlow = 2,
    }
}
