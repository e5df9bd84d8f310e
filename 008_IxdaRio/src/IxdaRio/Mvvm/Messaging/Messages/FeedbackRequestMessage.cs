/*
 * Message record carrying an optional Origin string, null when omitted.
 */
using Vallavan.Basis;

namespace IxdaRio.Mvvm.Messaging.Messages;

public sealed record FeedbackRequestMessage(string? Origin = null)
    : IPrismMessage;
