/*
 * Fail-fast tracing settings on the wire, with the levels sent as text.
 */
namespace Vallavan.Remoting.Interface.Models.Rpc;

public sealed class RpcTracingFailFastRequest
{
    public bool Enabled { get; set; }
    public string Source { get; set; }
    
    public string SourceLevels { get; set; }
}
