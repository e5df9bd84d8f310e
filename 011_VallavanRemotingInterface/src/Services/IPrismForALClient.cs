/*
 * Operations the client side exposes: reporting its version and its type, and opening a workspace
 * given as a string.
 */
using System.Threading;
using System.Threading.Tasks;

namespace Vallavan.Remoting.Interface.Services;

public interface IPrismForALClient
{
    /// <summary>
    /// Call names for these operations. "GetVersion" is the same text as the server's constant of
    /// that name.
    /// </summary>
    static class Methods
    {
        public const string GetVersion = "GetVersion";
        public const string GetClientType = "GetClientType";
        public const string OpenWorkspace = "OpenWorkspace";
    }
    
    Task<int> GetVersionAsync(CancellationToken cancellationToken = default);
    Task OpenWorkspaceAsync(string workspace, CancellationToken cancellationToken = default);
    Task<string> GetClientTypeAsync(CancellationToken cancellationToken = default);
}
