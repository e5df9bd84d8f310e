namespace IxdaRio.Mvvm.Messaging;

/// <summary>
/// Marks a channel token of <see cref="PrismMessenger"/>: the application channel or one workspace's channel.
/// </summary>
public interface IPrismChannelToken
{
}
