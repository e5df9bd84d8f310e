/*
 * Static abstract filter test, callable through a generic type parameter without an instance.
 */
namespace IxdaRio.Mvvm.Interfaces;

public interface ISupportFiltering<in TNode>
{
    static abstract bool IsAccepted(TNode node);
}
