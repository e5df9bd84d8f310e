/*
 * Wire form of a find-usages request, with the URIs and the module Guid carried as plain strings.
 */
namespace Vallavan.Remoting.Interface.Models.Rpc;

public sealed class RpcFindObjectUsagesRequest
{
    public string Workspace { get; set; }

    public string File { get; set; }
    
    public string ModuleId { get; set; }
    
    public string ObjectTypeName { get; set; }
    
    public string ObjectName { set; get; }
}
