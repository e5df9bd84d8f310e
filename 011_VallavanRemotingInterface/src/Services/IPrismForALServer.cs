/*
 * Server contract that takes the Rpc string models, which the typed Models classes produce through
 * ToRpc. Each operation except GetVersionAsync reports an Ok or Busy status. GetVersionAsync and
 * CloseAsync take no cancellation token, while the others require one.
 */
using System.Threading;
using System.Threading.Tasks;
using Vallavan.Remoting.Interface.Models;
using Vallavan.Remoting.Interface.Models.Rpc;

namespace Vallavan.Remoting.Interface.Services;

public interface IPrismForALServer
{
    /// <summary>
    /// Call names for the server operations. Both GotoDefinitionAsync overloads share the single
    /// name "GotoDefinition".
    /// </summary>
    static class Methods
    {
        public const string Close = "Close";
        public const string GetVersion = "GetVersion";
        public const string GotoDefinition = "GotoDefinition";
        public const string UIAutomation = "UIAutomation";
        public const string TracingFailFast = "TracingFailFast";
        public const string FindObjectUsages = "FindObjectUsages";
        public const string ImmediateInsights = "ImmediateInsights";
    }

    Task<int> GetVersionAsync();
    Task<PrismForALStatus> CloseAsync();

    Task<PrismForALStatus> GotoDefinitionAsync(RpcObjectDefinition rpcObjectDefinition,
        CancellationToken cancellationToken);

    /// <summary>
    /// Takes the six RpcObjectDefinition values as separate arguments instead of as one object.
    /// </summary>
    Task<PrismForALStatus> GotoDefinitionAsync(string workspaceUri, string fileUri, int line, int character,
        string word, int wordOffset, CancellationToken cancellationToken);

    Task<PrismForALStatus> UIAutomationAsync(RpcUIAutomationRequest uiAutomationRequest, CancellationToken cancellationToken);
    Task<PrismForALStatus> TracingFailFastAsync(RpcTracingFailFastRequest tracingFailFastRequest, CancellationToken cancellationToken);
    Task<PrismForALStatus> FindObjectUsagesAsync(RpcFindObjectUsagesRequest findObjectUsagesRequest, CancellationToken cancellationToken);
    Task<PrismForALStatus> ImmediateInsightsAsync(RpcImmediateInsightsRequest immediateInsightsRequest, CancellationToken cancellationToken);
}
