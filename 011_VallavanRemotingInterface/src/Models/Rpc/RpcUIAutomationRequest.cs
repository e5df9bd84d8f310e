/*
 * Wire form of a UI automation request, with the URIs sent as strings.
 */
namespace Vallavan.Remoting.Interface.Models.Rpc;

public sealed class RpcUIAutomationRequest
{
    public string Workspace { get; set; }

    public string File { get; set; }
    
    public bool InDepth { get; set; }
}
