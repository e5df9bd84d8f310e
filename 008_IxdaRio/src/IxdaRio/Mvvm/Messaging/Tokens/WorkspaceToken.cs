/*
 * Record token compared by its Id, so equal WorkspaceIds share a channel.
 */
using Vallavan.Workspace;

namespace IxdaRio.Mvvm.Messaging.Tokens;

public sealed record WorkspaceToken(WorkspaceId Id) : IPrismChannelToken;
