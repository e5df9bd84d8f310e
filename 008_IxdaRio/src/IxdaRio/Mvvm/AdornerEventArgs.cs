namespace IxdaRio.Mvvm;

/// <summary>
/// Arguments of an <see cref="AdornerEventHandler"/> event.
/// </summary>
public class AdornerEventArgs : EventArgs
{
}
