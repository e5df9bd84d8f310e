/*
 * Commands for expanding or collapsing tree nodes, either all of them or by modules, objects or
 * pinned entries.
 */
namespace IxdaRio.Mvvm.ViewModels.Tree;

public enum ExpansionCommand
{
    ExpandAll,
    CollapseAll,
    ExpandModules,
    ExpandObjects,
    ExpandPinned,
}
