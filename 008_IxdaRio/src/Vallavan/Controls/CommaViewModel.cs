/*
 * Object whose only behaviour is to render as ", " when turned into text.
 */
namespace Vallavan.Controls;

public sealed class CommaViewModel
{
    public override string ToString() => ", ";
}
