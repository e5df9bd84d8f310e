/*
 * Receives ViewPortWatcher's viewport-overlap result together with the element's Visibility.
 */
namespace IxdaRio.Mvvm;

using System.Windows;

public interface IViewPortAware
{
    void SetIsInViewPort(bool isInViewPort, Visibility visibility);
}
