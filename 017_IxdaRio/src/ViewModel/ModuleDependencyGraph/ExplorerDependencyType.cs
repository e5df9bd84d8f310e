/*
 * Bit flags combined with OR, so System | Propagated is 5, and Default sets no bits.
 */
using System;

namespace IxdaRio.ViewModel.ModuleDependencyGraph
{
    [Serializable]
    [Flags]
    public enum ExplorerDependencyType
    {
        Default = 0,
        System = 1,
        Application = 2,
        Propagated = 4
    }
}
