/*
 * Declares whole-number scale factors in which each member equals its multiplier.
 */
namespace Vallavan.Controls
{
    public enum DpiScale
    {
        X1 = 1,
        X2 = 2,
        X3 = 3,
        X4 = 4,
    }
}
