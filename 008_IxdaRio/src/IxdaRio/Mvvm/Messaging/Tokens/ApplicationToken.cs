/*
 * Fieldless record struct: all instances compare equal, so they name one channel.
 */
namespace IxdaRio.Mvvm.Messaging.Tokens;

public readonly record struct ApplicationToken : IPrismChannelToken;
