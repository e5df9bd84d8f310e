/*
 * Names the two tree levels, Module and Object, that expansion refers to.
 */
namespace IxdaRio.Mvvm.ViewModels.Tree;

public enum ExpansionLevel
{
    Module,
    Object,
}
