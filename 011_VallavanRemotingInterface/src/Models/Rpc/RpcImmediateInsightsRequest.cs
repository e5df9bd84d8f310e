/*
 * Init-only record that carries an immediate-insights request entirely as strings.
 */
namespace Vallavan.Remoting.Interface.Models.Rpc;

public record RpcImmediateInsightsRequest
{
    public string Workspace { init; get; }

    public string File { init; get; }

    public string ModuleId { init; get; }

    public string ObjectTypeName { init; get; }

    public string ObjectName { init; get; }
}
