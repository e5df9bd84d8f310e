/*
 * Three-way criteria of none, all or some; None is the default value.
 */
namespace IxdaRio.Mvvm;

public enum VisibilityCriteria
{
    None,
    All,
    Some
}
