namespace Vallavan.Controls;

/// <summary>
/// Arguments of an <see cref="AdornerEventHandler"/> event.
/// </summary>
public class AdornerEventArgs : EventArgs
{
}
