using Microsoft.FSharp.Core;
using Vallavan.Folder;

namespace Folding
{
    /// <summary>The shared walk-only set (Unit context and result), built once.</summary>
    internal static class CombinerRegistry
    {
        internal static readonly Combiners<Unit, Unit> UnitCombiners = SuperCombiner.ContextUnitCombiners<Unit>(null);
    }

    namespace CombinerTallies
    {
        /// <summary>
        /// The int sets over a Unit context: IntCombiners adds the children's tallies, OtherIntCombiners
        /// keeps the largest; leaves give 0.
        /// </summary>
        internal static class CombinerRegistry
        {
            internal static readonly Combiners<Unit, int> IntCombiners =
                SuperCombiner.CreateCombiners<Unit, int>(null, 0, FuncConvert.FromFunc((int a) => FuncConvert.FromFunc((int b) => a + b)));

            internal static readonly Combiners<Unit, int> OtherIntCombiners =
                SuperCombiner.CreateCombiners<Unit, int>(null, 0, FuncConvert.FromFunc((int a) => FuncConvert.FromFunc((int b) => System.Math.Max(a, b))));
        }
    }
}
