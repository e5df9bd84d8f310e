/*
 * Wire form of a source position, with the URIs as text and the coordinates as integers.
 */
namespace Vallavan.Remoting.Interface.Models.Rpc;

public sealed class RpcObjectDefinition
{
    public string Workspace { get; set; }

    public string File { get; set; }

    public int Line { get; set; }

    public int Character { get; set; }

    public string Word { get; set; }

    public int WordOffset { get; set; }
}
