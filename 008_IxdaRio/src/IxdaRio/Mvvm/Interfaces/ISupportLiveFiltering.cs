/*
 * Adds a static list of property names alongside the static filter test.
 */
namespace IxdaRio.Mvvm.Interfaces;

using System.Collections.Generic;

public interface ISupportLiveFiltering<in TNode> : ISupportFiltering<TNode>
{
    static abstract IEnumerable<string> LiveFilteringPropertyNames { get; }
}
