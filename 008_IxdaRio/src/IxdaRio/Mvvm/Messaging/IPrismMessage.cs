namespace IxdaRio.Mvvm.Messaging;

/// <summary>
/// Marks a record that may travel through <see cref="PrismMessenger"/>.
/// </summary>
public interface IPrismMessage
{
}
