using CommunityToolkit.Mvvm.Messaging;
using Serilog;
using Vallavan.Basis;
using IxdaRio.Mvvm.Messaging.Tokens;
using Vallavan.Workspace;
using System;
using static CommunityToolkit.Mvvm.Messaging.IMessengerExtensions;

namespace IxdaRio.Mvvm.Messaging;

/// <summary>
/// Project-default messenger already wired with the right channel token.
/// </summary>
public sealed class PrismMessenger
{
    /// <summary>
    /// Shared by every instance, so log entries from all channels carry this class as their source
    /// context.
    /// </summary>
    private static readonly ILogger trace = Log.Logger.ForContext<PrismMessenger>();

    /// <summary>
    /// Every channel uses this one weak messenger, so tokens alone keep channels apart and
    /// recipients are not kept alive.
    /// </summary>
    private static readonly IMessenger defaultMessenger
        = CommunityToolkit.Mvvm.Messaging.WeakReferenceMessenger.Default;

    /// <summary>
    /// A record struct compares equal to any other instance, so this single value reaches every
    /// application subscriber.
    /// </summary>
    private static readonly ApplicationToken applicationToken = new();

    /// <summary>
    /// Lazy makes the application messenger a single instance that is built on first use.
    /// </summary>
    private static readonly Lazy<PrismMessenger> applicationMessenger
         = new(
             () => new PrismMessenger(
                 defaultMessenger,
                 applicationToken));

    /// <summary>
    /// The application-wide messenger. All Register/Send calls go through
    /// the underlying shared <see cref="WeakReferenceMessenger.Default"/>,
    /// but tagged with <see cref="ApplicationToken"/>.
    /// </summary>
    public static PrismMessenger Application => applicationMessenger.Value;

    /// <summary>
    /// Workspace-scoped messenger. Subscribers register a recipient plus the
    /// specific <see cref="WorkspaceId"/> they care about. Sends carry the
    /// same id and reach only subscribers with that id.
    /// </summary>
    public static PrismMessenger Workspace(WorkspaceId workspaceId)
    {
        // WorkspaceToken compares by Id, so tokens built by separate calls with the same id reach
        // the same subscribers.
        WorkspaceToken token = new(workspaceId);
        return new PrismMessenger(defaultMessenger, token);
    }

    /// <summary>
    /// Set once in the constructor; Send, Register and Unregister choose their messenger overload
    /// by its runtime type.
    /// </summary>
    public IPrismChannelToken ChannelToken { get; init; }

    private readonly IMessenger messenger;

    private PrismMessenger(IMessenger messenger, IPrismChannelToken token)
    {
        this.messenger = messenger;
        ChannelToken = token;
    }

    public void Send<TMessage>(TMessage message)
        where TMessage : class, IPrismMessage
    {
        trace.Debug(
            "PrismMessenger.Send<{MessageType}> on {Channel}",
            typeof(TMessage).Name, ChannelToken);

        // Dispatch based on the token's type to pick the matching messenger
        // overload. Pattern-match avoids any object-cast branch dance.
        switch (ChannelToken)
        {
            // The token type argument must be the concrete type, because the messenger matches
            // registrations by both message type and token type.
            case ApplicationToken appToken:
                messenger.Send<TMessage, ApplicationToken>(message, appToken);
                break;
            case WorkspaceToken workspaceToken:
                messenger.Send<TMessage, WorkspaceToken>(message, workspaceToken);
                break;
        }
    }

    public void Register(object recipient)
    {
        trace.Debug(
            "PrismMessenger.Register on {Channel}", ChannelToken);

        switch (ChannelToken)
        {
            // RegisterAll subscribes every IRecipient<T> interface the recipient implements, on
            // this token only.
            case ApplicationToken appToken:
                messenger.RegisterAll(recipient, appToken);
                break;
            case WorkspaceToken workspaceToken:
                // Also subscribe to app-token messages so workspace
                // subscribers see broadcast traffic from the application
                // channel (e.g. ApplicationClosingMessage).
                messenger.RegisterAll(recipient, applicationToken);
                // Workspace recipients end up on two channels: the application token and their own
                // workspace id.
                messenger.RegisterAll(recipient, workspaceToken);
                break;
        }
    }

    public void Unregister(object recipient)
    {
        trace.Debug(
            "PrismMessenger.Unregister on {Channel}", ChannelToken);
        switch (ChannelToken)
        {
            case ApplicationToken appToken:
                messenger.UnregisterAll(recipient, appToken);
                break;
            // Both registrations made by Register are removed, including the application-channel
            // one.
            case WorkspaceToken workspaceToken:
                messenger.UnregisterAll(recipient, applicationToken);
                messenger.UnregisterAll(recipient, workspaceToken);
                break;
        }
    }
}
