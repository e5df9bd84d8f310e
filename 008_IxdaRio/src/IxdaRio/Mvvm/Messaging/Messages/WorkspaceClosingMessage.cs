/*
 * Dataless message record; its type alone signals workspace closing.
 */
using Vallavan.Basis;

namespace IxdaRio.Mvvm.Messaging.Messages;

public sealed record WorkspaceClosingMessage : IPrismMessage;
