/*
 * Lists where an adorner can be placed: inside, outside, or at the mouse.
 */
namespace IxdaRio.Mvvm;

public enum AdornerPlacement
{
    Inside,
    Outside,
    Mouse
}
